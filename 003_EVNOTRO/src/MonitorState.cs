/*
 * Holds the observable state behind a monitoring view: an enable flag, operation result flags,
 * rail and fault indicator flags, measurement values with text forms, button-press flags and
 * main-view readings. Each notifying property reports changes through the private
 * NotifyPropertyChanged helper, which raises INotifyPropertyChanged.PropertyChanged. Boolean
 * setters and a few others raise the event only when the value really changes, while the double
 * readings and most text setters raise it on every assignment, and CS1–CS6 with their names raise
 * nothing. The str-prefixed text getters shorten the stored text to five characters and keep the
 * shortened form. Setting IsScaning also writes the inverse into IsEnabled.
 */
using System.ComponentModel;


namespace EVNOTRO
{
    /// <summary>
    /// Subscribers to PropertyChanged receive the changed property's name as a string literal taken
    /// from each setter. These literals have to match the property names exactly, character for
    /// character, including names such as Angel, Loo1Vaule and bIsSysExportOk. If a property is
    /// renamed and its literal is not, listeners that look up the name stop hearing about that
    /// property even though the value still changes.
    /// </summary>
    public class MonitorState : INotifyPropertyChanged
    {
        #region 在setting页面是否允许操作的属性
        /// <summary>
        /// Starts true, so operation is allowed before anything else runs. Besides direct
        /// assignment, this flag is also written by the IsScaning setter, which stores the inverse
        /// of the scanning flag here.
        /// </summary>
        private bool bEnabled = true;
        public bool IsEnabled
        {
            get
            {
                return this.bEnabled;
            }
            set
            {
                // Because of the equality guard, assigning the current value raises nothing, and
                // listeners hear only real transitions. Every boolean property in this class uses
                // the same guard.
                if (value != this.bEnabled)
                {
                    this.bEnabled = value;
                    this.NotifyPropertyChanged("IsEnabled");
                }
            }
        }
        #endregion


        #region 文件的“接收/写入/更新”的状态属性
        /// <summary>
        /// Like the other result flags in this region, this starts true. A listener therefore reads
        /// true until some caller assigns false, and it gets exactly one IsImportOk notification
        /// for each flip in either direction.
        /// </summary>
        private bool bImportOk = true;
        public bool IsImportOk
        {
            get
            {
                return this.bImportOk;
            }
            set
            {
                if (value != this.bImportOk)
                {
                    this.bImportOk = value;
                    this.NotifyPropertyChanged("IsImportOk");
                }
            }
        }
        /// <summary>
        /// An independent flag with the same pattern. Changing import state does not touch it, and
        /// it does not touch import state.
        /// </summary>
        private bool bExportOk = true;
        public bool IsExportOk
        {
            get
            {
                return this.bExportOk;
            }
            set
            {
                if (value != this.bExportOk)
                {
                    this.bExportOk = value;
                    this.NotifyPropertyChanged("IsExportOk");
                }
            }
        }
        /// <summary>
        /// Starts true. It is separate from the bIsSysExportOk property below, even though the two
        /// names differ only by a leading letter.
        /// </summary>
        private bool bSysExportOk = true;
        public bool IsSysExportOk
        {
            get
            {
                return this.bSysExportOk;
            }
            set
            {
                if (value != this.bSysExportOk)
                {
                    this.bSysExportOk = value;
                    this.NotifyPropertyChanged("IsSysExportOk");
                }
            }
        }
        /// <summary>
        /// Has its own backing field and its own event string, bIsSysExportOk. Setting this
        /// property never changes IsSysExportOk, and setting IsSysExportOk never changes this one.
        /// Listeners must subscribe by the exact name of the flag they care about.
        /// </summary>
        private bool bbSysExportOk = true;
        public bool bIsSysExportOk
        {
            get
            {
                return this.bbSysExportOk;
            }
            set
            {
                if (value != this.bbSysExportOk)
                {
                    this.bbSysExportOk = value;
                    this.NotifyPropertyChanged("bIsSysExportOk");
                }
            }
        }


        /// <summary>
        /// Starts true, as do IsDignosisOk and the other result flags. The spelling used here is
        /// the one the event string carries.
        /// </summary>
        private bool bDignosis = true;
        public bool IsDignosis
        {
            get
            {
                return this.bDignosis;
            }
            set
            {
                if (value != this.bDignosis)
                {
                    this.bDignosis = value;
                    this.NotifyPropertyChanged("IsDignosis");
                }
            }
        }

        /// <summary>
        /// Has no initializer, so unlike the result flags around it, it starts false. The first
        /// assignment of true therefore raises IsStateOn.
        /// </summary>
        private bool bStateOn;
        public bool IsStateOn
        {
            get
            {
                return this.bStateOn;
            }
            set
            {
                if (value != this.bStateOn)
                {
                    this.bStateOn = value;
                    this.NotifyPropertyChanged("IsStateOn");
                }
            }
        }

        /// <summary>
        /// The two 55 rail flags start false and are independent. Turning one rail on does not
        /// affect the other, and each raises only its own name.
        /// </summary>
        private bool bState55Rail1On;
        public bool IsState55Rail1On
        {
            get
            {
                return this.bState55Rail1On;
            }
            set
            {
                if (value != this.bState55Rail1On)
                {
                    this.bState55Rail1On = value;
                    this.NotifyPropertyChanged("IsState55Rail1On");
                }
            }
        }
        private bool bState55Rail2On;
        public bool IsState55Rail2On
        {
            get
            {
                return this.bState55Rail2On;
            }
            set
            {
                if (value != this.bState55Rail2On)
                {
                    this.bState55Rail2On = value;
                    this.NotifyPropertyChanged("IsState55Rail2On");
                }
            }
        }

        /// <summary>
        /// The IVID, AutoPS, Overshoot and Currentbalance rail flags all start false. Each
        /// Rail1/Rail2 pair is kept in two separate fields with separate event names.
        /// </summary>
        private bool bIVIDRail1On;
        public bool IVIDRail1On
        {
            get
            {
                return this.bIVIDRail1On;
            }
            set
            {
                if (value != this.bIVIDRail1On)
                {
                    this.bIVIDRail1On = value;
                    this.NotifyPropertyChanged("IVIDRail1On");
                }
            }
        }
        private bool bIVIDRail2On;
        public bool IVIDRail2On
        {
            get
            {
                return this.bIVIDRail2On;
            }
            set
            {
                if (value != this.bIVIDRail2On)
                {
                    this.bIVIDRail2On = value;
                    this.NotifyPropertyChanged("IVIDRail2On");
                }
            }
        }

        /// <summary>
        /// Same guarded pattern as the IVID pair. A false-to-true change raises AutoPSRail1On once,
        /// and repeating true raises nothing.
        /// </summary>
        private bool bAutoPSRail1On;
        public bool AutoPSRail1On
        {
            get
            {
                return this.bAutoPSRail1On;
            }
            set
            {
                if (value != this.bAutoPSRail1On)
                {
                    this.bAutoPSRail1On = value;
                    this.NotifyPropertyChanged("AutoPSRail1On");
                }
            }
        }
        private bool bAutoPSRail2On;
        public bool AutoPSRail2On
        {
            get
            {
                return this.bAutoPSRail2On;
            }
            set
            {
                if (value != this.bAutoPSRail2On)
                {
                    this.bAutoPSRail2On = value;
                    this.NotifyPropertyChanged("AutoPSRail2On");
                }
            }
        }
        /// <summary>
        /// The Rail1 overshoot flag is declared before the current-balance pair and its Rail2
        /// partner comes after them. Declaration order has no effect, because each property stands
        /// alone.
        /// </summary>
        private bool bOvershootRRail1On;
        public bool OvershootRRail1On
        {
            get
            {
                return this.bOvershootRRail1On;
            }
            set
            {
                if (value != this.bOvershootRRail1On)
                {
                    this.bOvershootRRail1On = value;
                    this.NotifyPropertyChanged("OvershootRRail1On");
                }
            }
        }
        /// <summary>
        /// Starts false. It notifies under CurrentbalanceRail1On, with that exact capitalisation.
        /// </summary>
        private bool bCurrentbalanceRail1On;
        public bool CurrentbalanceRail1On
        {
            get
            {
                return this.bCurrentbalanceRail1On;
            }
            set
            {
                if (value != this.bCurrentbalanceRail1On)
                {
                    this.bCurrentbalanceRail1On = value;
                    this.NotifyPropertyChanged("CurrentbalanceRail1On");
                }
            }
        }
        /// <summary>
        /// The Rail2 counterpart, with the same default and the same guard.
        /// </summary>
        private bool bCurrentbalanceRail2On;
        public bool CurrentbalanceRail2On
        {
            get
            {
                return this.bCurrentbalanceRail2On;
            }
            set
            {
                if (value != this.bCurrentbalanceRail2On)
                {
                    this.bCurrentbalanceRail2On = value;
                    this.NotifyPropertyChanged("CurrentbalanceRail2On");
                }
            }
        }
        /// <summary>
        /// Completes the overshoot pair. It starts false like its Rail1 partner.
        /// </summary>
        private bool bOvershootRRail2On;
        public bool OvershootRRail2On
        {
            get
            {
                return this.bOvershootRRail2On;
            }
            set
            {
                if (value != this.bOvershootRRail2On)
                {
                    this.bOvershootRRail2On = value;
                    this.NotifyPropertyChanged("OvershootRRail2On");
                }
            }
        }

        /// <summary>
        /// Starts true. It is a different flag from IsDignosis, and each notifies only under its
        /// own name.
        /// </summary>
        private bool bDignosisOk = true;
        public bool IsDignosisOk
        {
            get
            {
                return this.bDignosisOk;
            }
            set
            {
                if (value != this.bDignosisOk)
                {
                    this.bDignosisOk = value;
                    this.NotifyPropertyChanged("IsDignosisOk");
                }
            }
        }
        /// <summary>
        /// The read, system-config, system-command and update result flags all start true and
        /// follow the guarded pattern.
        /// </summary>
        private bool bReadOk = true;
        public bool IsReadOk
        {
            get
            {
                return this.bReadOk;
            }
            set
            {
                if (value != this.bReadOk)
                {
                    this.bReadOk = value;
                    this.NotifyPropertyChanged("IsReadOk");
                }
            }
        }
        /// <summary>
        /// Starts true. A false assignment is announced once and stays false until some caller
        /// assigns true again.
        /// </summary>
        private bool bSysConfigOk = true;
        public bool IsSysConfigOk
        {
            get
            {
                return this.bSysConfigOk;
            }
            set
            {
                if (value != this.bSysConfigOk)
                {
                    this.bSysConfigOk = value;
                    this.NotifyPropertyChanged("IsSysConfigOk");
                }
            }
        }
        /// <summary>
        /// Same pattern. Nothing in this class resets it automatically.
        /// </summary>
        private bool bSysCmdOk = true;
        public bool IsSysCmdOk
        {
            get
            {
                return this.bSysCmdOk;
            }
            set
            {
                if (value != this.bSysCmdOk)
                {
                    this.bSysCmdOk = value;
                    this.NotifyPropertyChanged("IsSysCmdOk");
                }
            }
        }
        /// <summary>
        /// Same pattern. Starts true.
        /// </summary>
        private bool bUpdateOk = true;
        public bool IsUpdateOk
        {
            get
            {
                return this.bUpdateOk;
            }
            set
            {
                if (value != this.bUpdateOk)
                {
                    this.bUpdateOk = value;
                    this.NotifyPropertyChanged("IsUpdateOk");
                }
            }
        }
        /// <summary>
        /// The backing field is called bWriteOk, but the property and its event string are
        /// IsWritingOk. Listeners match on IsWritingOk.
        /// </summary>
        private bool bWriteOk = true;
        public bool IsWritingOk
        {
            get
            {
                return this.bWriteOk;
            }
            set
            {
                if (value != this.bWriteOk)
                {
                    this.bWriteOk = value;
                    this.NotifyPropertyChanged("IsWritingOk");
                }
            }
        }
        #endregion


        #region Loop按钮


        #region 运行状态属性
        /// <summary>
        /// Both loop-rail start flags begin true, while IsVRSettle below begins false. The three
        /// are independent of each other and of the button-press flags.
        /// </summary>
        private bool bLoopRail1Start = true;
        public bool IsLoopRail1Start
        {
            get
            {
                return this.bLoopRail1Start;
            }
            set
            {
                if(value != this.bLoopRail1Start)
                {
                    this.bLoopRail1Start = value;
                    this.NotifyPropertyChanged("IsLoopRail1Start");
                }
            }
        }
        /// <summary>
        /// The Rail2 counterpart of IsLoopRail1Start. It is set and notified separately.
        /// </summary>
        private bool bLoopRail2Start = true;
        public bool IsLoopRail2Start
        {
            get
            {
                return this.bLoopRail2Start;
            }
            set
            {
                if (value != this.bLoopRail2Start)
                {
                    this.bLoopRail2Start = value;
                    this.NotifyPropertyChanged("IsLoopRail2Start");
                }
            }
        }
        /// <summary>
        /// Has no initializer, so it starts false.
        /// </summary>
        private bool bVrSettle;
        public bool IsVRSettle
        {
            get
            {
                return this.bVrSettle;
            }
            set
            {
                if (value != this.bVrSettle)
                {
                    this.bVrSettle = value;
                    this.NotifyPropertyChanged("IsVRSettle");
                }
            }
        }
        #endregion

        #region 状态指示灯属性
        /// <summary>
        /// Every indicator flag in this region starts true. Listeners therefore see all of them set
        /// before any caller assigns them, and the first change each one hears about is a
        /// transition to false.
        /// </summary>
        private bool bVinOV = true;
        public bool IsVinOV
        {
            get
            {
                return this.bVinOV;
            }
            set
            {
                if (value != this.bVinOV)
                {
                    this.bVinOV = value;
                    this.NotifyPropertyChanged("IsVinOV");
                }
            }
        }
        /// <summary>
        /// nindex64 and index64 are two separate flags with separate fields and event names.
        /// Setting one does not set the other to its inverse or to the same value.
        /// </summary>
        private bool bnindex64 = true;
        public bool nindex64
        {
            get
            {
                return this.bnindex64;
            }
            set
            {
                if (value != this.bnindex64)
                {
                    this.bnindex64 = value;
                    this.NotifyPropertyChanged("nindex64");
                }
            }
        }
        /// <summary>
        /// Starts true, with the same guarded setter.
        /// </summary>
        private bool bindex64 = true;
        public bool index64
        {
            get
            {
                return this.bindex64;
            }
            set
            {
                if (value != this.bindex64)
                {
                    this.bindex64 = value;
                    this.NotifyPropertyChanged("index64");
                }
            }
        }
        /// <summary>
        /// This begins the input/output group: UVLO, OV, UV, OT and OC flags, each starting true
        /// and each raising only its own name.
        /// </summary>
        private bool bVinUVLO = true;
        public bool IsVinUVLO
        {
            get
            {
                return this.bVinUVLO;
            }
            set
            {
                if (value != this.bVinUVLO)
                {
                    this.bVinUVLO = value;
                    this.NotifyPropertyChanged("IsVinUVLO");
                }
            }
        }
        /// <summary>
        /// Same pattern.
        /// </summary>
        private bool bVoOV = true;
        public bool IsVoOV
        {
            get
            {
                return this.bVoOV;
            }
            set
            {
                if (value != this.bVoOV)
                {
                    this.bVoOV = value;
                    this.NotifyPropertyChanged("IsVoOV");
                }
            }
        }
        /// <summary>
        /// Same pattern.
        /// </summary>
        private bool bVoUV = true;
        public bool IsVoUV
        {
            get
            {
                return this.bVoUV;
            }
            set
            {
                if (value != this.bVoUV)
                {
                    this.bVoUV = value;
                    this.NotifyPropertyChanged("IsVoUV");
                }
            }
        }
        /// <summary>
        /// Same pattern.
        /// </summary>
        private bool bVoOT = true;
        public bool IsVoOT
        {
            get
            {
                return this.bVoOT;
            }
            set
            {
                if (value != this.bVoOT)
                {
                    this.bVoOT = value;
                    this.NotifyPropertyChanged("IsVoOT");
                }
            }
        }
        /// <summary>
        /// Same pattern.
        /// </summary>
        private bool bVoOC = true;
        public bool IsVoOC
        {
            get
            {
                return this.bVoOC;
            }
            set
            {
                if (value != this.bVoOC)
                {
                    this.bVoOC = value;
                    this.NotifyPropertyChanged("IsVoOC");
                }
            }
        }
        /// <summary>
        /// The invalid-command, invalid-data, memory-error and other-CML flags follow the same
        /// true-by-default, notify-on-change rule.
        /// </summary>
        private bool bInvalidCommand = true;
        public bool IsInvalidCommand
        {
            get
            {
                return this.bInvalidCommand;
            }
            set
            {
                if (value != this.bInvalidCommand)
                {
                    this.bInvalidCommand = value;
                    this.NotifyPropertyChanged("IsInvalidCommand");
                }
            }
        }
        /// <summary>
        /// Same pattern.
        /// </summary>
        private bool bInvalidData = true;
        public bool IsInvalidData
        {
            get
            {
                return this.bInvalidData;
            }
            set
            {
                if (value != this.bInvalidData)
                {
                    this.bInvalidData = value;
                    this.NotifyPropertyChanged("IsInvalidData");
                }
            }
        }
        /// <summary>
        /// Same pattern.
        /// </summary>
        private bool bMemoryError = true;
        public bool IsMemoryError
        {
            get
            {
                return this.bMemoryError;
            }
            set
            {
                if (value != this.bMemoryError)
                {
                    this.bMemoryError = value;
                    this.NotifyPropertyChanged("IsMemoryError");
                }
            }
        }
        /// <summary>
        /// Same pattern.
        /// </summary>
        private bool bOtherCML = true;
        public bool IsOtherCML
        {
            get
            {
                return this.bOtherCML;
            }
            set
            {
                if (value != this.bOtherCML)
                {
                    this.bOtherCML = value;
                    this.NotifyPropertyChanged("IsOtherCML");
                }
            }
        }
        /// <summary>
        /// The 55-suffixed flags are a separate set from IsVinOV and its neighbours. Writing
        /// IsVinOV55 leaves IsVinOV unchanged, and the reverse is also true.
        /// </summary>
        private bool bIsVinOV55 = true;
        public bool IsVinOV55
        {
            get
            {
                return this.bIsVinOV55;
            }
            set
            {
                if (value != this.bIsVinOV55)
                {
                    this.bIsVinOV55 = value;
                    this.NotifyPropertyChanged("IsVinOV55");
                }
            }
        }
        /// <summary>
        /// Same pattern. Starts true.
        /// </summary>
        private bool bIsVinUV55 = true;
        public bool IsVinUV55
        {
            get
            {
                return this.bIsVinUV55;
            }
            set
            {
                if (value != this.bIsVinUV55)
                {
                    this.bIsVinUV55 = value;
                    this.NotifyPropertyChanged("IsVinUV55");
                }
            }
        }
        /// <summary>
        /// Same pattern. Starts true.
        /// </summary>
        private bool bIsPwrinAlt55 = true;
        public bool IsPwrinAlt55
        {
            get
            {
                return this.bIsPwrinAlt55;
            }
            set
            {
                if (value != this.bIsPwrinAlt55)
                {
                    this.bIsPwrinAlt55 = value;
                    this.NotifyPropertyChanged("IsPwrinAlt55");
                }
            }
        }
        /// <summary>
        /// Same pattern. Starts true.
        /// </summary>
        private bool bIsVCCIO = true;
        public bool IsVCCIO
        {
            get
            {
                return this.bIsVCCIO;
            }
            set
            {
                if (value != this.bIsVCCIO)
                {
                    this.bIsVCCIO = value;
                    this.NotifyPropertyChanged("IsVCCIO");
                }
            }
        }
        /// <summary>
        /// Same pattern. Starts true.
        /// </summary>
        private bool bIsVRHOT = true;
        public bool IsVRHOT
        {
            get
            {
                return this.bIsVRHOT;
            }
            set
            {
                if (value != this.bIsVRHOT)
                {
                    this.bIsVRHOT = value;
                    this.NotifyPropertyChanged("IsVRHOT");
                }
            }
        }
        /// <summary>
        /// Same pattern. Starts true.
        /// </summary>
        private bool bIsEeprom55 = true;
        public bool IsEeprom55
        {
            get
            {
                return this.bIsEeprom55;
            }
            set
            {
                if (value != this.bIsEeprom55)
                {
                    this.bIsEeprom55 = value;
                    this.NotifyPropertyChanged("IsEeprom55");
                }
            }
        }
        /// <summary>
        /// The four Rail1 55 flags (ov, uv, ot, oc) start true and are set one at a time. A caller
        /// that needs to update all four must assign each one.
        /// </summary>
        private bool bIsRail1ov55 = true;
        public bool IsRail1ov55
        {
            get
            {
                return this.bIsRail1ov55;
            }
            set
            {
                if (value != this.bIsRail1ov55)
                {
                    this.bIsRail1ov55 = value;
                    this.NotifyPropertyChanged("IsRail1ov55");
                }
            }
        }
        /// <summary>
        /// Same pattern as IsRail1ov55.
        /// </summary>
        private bool bIsRail1uv55 = true;
        public bool IsRail1uv55
        {
            get
            {
                return this.bIsRail1uv55;
            }
            set
            {
                if (value != this.bIsRail1uv55)
                {
                    this.bIsRail1uv55 = value;
                    this.NotifyPropertyChanged("IsRail1uv55");
                }
            }
        }
        /// <summary>
        /// Same pattern as IsRail1ov55.
        /// </summary>
        private bool bIsRail1ot55 = true;
        public bool IsRail1ot55
        {
            get
            {
                return this.bIsRail1ot55;
            }
            set
            {
                if (value != this.bIsRail1ot55)
                {
                    this.bIsRail1ot55 = value;
                    this.NotifyPropertyChanged("IsRail1ot55");
                }
            }
        }
        /// <summary>
        /// Same pattern as IsRail1ov55.
        /// </summary>
        private bool bIsRail1oc55 = true;
        public bool IsRail1oc55
        {
            get
            {
                return this.bIsRail1oc55;
            }
            set
            {
                if (value != this.bIsRail1oc55)
                {
                    this.bIsRail1oc55 = value;
                    this.NotifyPropertyChanged("IsRail1oc55");
                }
            }
        }
        /// <summary>
        /// The four Rail2 55 flags mirror the Rail1 set, with their own fields and names.
        /// </summary>
        private bool bIsRail2ov55 = true;
        public bool IsRail2ov55
        {
            get
            {
                return this.bIsRail2ov55;
            }
            set
            {
                if (value != this.bIsRail2ov55)
                {
                    this.bIsRail2ov55 = value;
                    this.NotifyPropertyChanged("IsRail2ov55");
                }
            }
        }
        /// <summary>
        /// Same pattern as IsRail2ov55.
        /// </summary>
        private bool bIsRail2uv55 = true;
        public bool IsRail2uv55
        {
            get
            {
                return this.bIsRail2uv55;
            }
            set
            {
                if (value != this.bIsRail2uv55)
                {
                    this.bIsRail2uv55 = value;
                    this.NotifyPropertyChanged("IsRail2uv55");
                }
            }
        }
        /// <summary>
        /// Same pattern as IsRail2ov55.
        /// </summary>
        private bool bIsRail2ot55 = true;
        public bool IsRail2ot55
        {
            get
            {
                return this.bIsRail2ot55;
            }
            set
            {
                if (value != this.bIsRail2ot55)
                {
                    this.bIsRail2ot55 = value;
                    this.NotifyPropertyChanged("IsRail2ot55");
                }
            }
        }
        /// <summary>
        /// Same pattern as IsRail2ov55.
        /// </summary>
        private bool bIsRail2oc55 = true;
        public bool IsRail2oc55
        {
            get
            {
                return this.bIsRail2oc55;
            }
            set
            {
                if (value != this.bIsRail2oc55)
                {
                    this.bIsRail2oc55 = value;
                    this.NotifyPropertyChanged("IsRail2oc55");
                }
            }
        }
        #endregion


        #region 数据监测属性

        /// <summary>
        /// The default "0.00" has four characters, so the getter returns it untouched. The text
        /// field and the VIN55 double below are stored independently, so writing one never updates
        /// the other.
        /// </summary>
        private string sVIN55 = "0.00";
        public string strVIN55
        {
            get
            {
                // Only text longer than five characters is shortened. For example, "12.3456"
                // becomes "12.34", and "5.1" is returned as is.
                if (this.sVIN55.Length > 5)
                {
                    // The shortened text is written back into the field, so later reads return the
                    // short form and the original text is gone. No PropertyChanged is raised for
                    // this change, because it happens inside the getter.
                    this.sVIN55 = this.sVIN55.Substring(0, 5);
                    // This drops a dangling decimal point left by the cut. For example, "1234.567"
                    // first becomes "1234." and then "1234", so large values lose all of their
                    // decimals.
                    if (this.sVIN55.Substring(this.sVIN55.Length - 1, 1) == ".")
                    {
                        this.sVIN55 = this.sVIN55.Substring(0, 4);
                    }
                }
                return this.sVIN55;
            }
            set
            {
                this.sVIN55 = value;
                // This check repeats the one inside NotifyPropertyChanged. With no subscribers,
                // neither path raises anything. There is no equality check, so assigning the same
                // text again still raises strVIN55.
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("strVIN55");

                }
            }
        }
        /// <summary>
        /// Unlike the boolean flags, this setter always stores and notifies, even when the value
        /// has not changed. Repeated identical readings therefore raise VIN55 every time.
        /// </summary>
        private double dVIN55;
        public double VIN55
        {
            get
            {
                return dVIN55;
            }
            set
            {
                this.dVIN55 = value;
                if(this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("VIN55");
                }
            }
        }


        /// <summary>
        /// Same rule as strVIN55: five characters at most, a trailing point is removed, and the
        /// stored text is shortened in place. For example, "0.12345" is returned as "0.123".
        /// </summary>
        private string sIIN55 = "0.00";
        public string strIIN55
        {
            get
            {
                if (this.sIIN55.Length > 5)
                {
                    this.sIIN55 = this.sIIN55.Substring(0, 5);
                    if (this.sIIN55.Substring(this.sIIN55.Length - 1, 1) == ".")
                    {
                        this.sIIN55 = this.sIIN55.Substring(0, 4);
                    }
                }
                return this.sIIN55;
            }
            set
            {
                this.sIIN55 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("strIIN55");
                }
            }
        }
        /// <summary>
        /// Stores and notifies on every assignment. It is kept apart from strIIN55.
        /// </summary>
        private double dIIN55;
        public double IIN55
        {
            get
            {
                return dIIN55;
            }
            set
            {
                this.dIIN55 = value;
                if (this.PropertyChanged != null)
                    this.NotifyPropertyChanged("IIN55");
            }
        }


        /// <summary>
        /// Same shortening as strVIN55. For example, "100.25" is cut to "100.2", and "98765.4" is
        /// cut to "98765".
        /// </summary>
        private string sPIN55 = "0.00";
        public string strPIN55
        {
            get
            {
                if (this.sPIN55.Length > 5)
                {
                    this.sPIN55 = this.sPIN55.Substring(0, 5);
                    if (this.sPIN55.Substring(this.sPIN55.Length - 1, 1) == ".")
                    {
                        this.sPIN55 = this.sPIN55.Substring(0, 4);
                    }
                }
                return this.sPIN55;
            }
            set
            {
                this.sPIN55 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("strPIN55");
                }
            }
        }
        /// <summary>
        /// Notifies on every set, with no equality guard.
        /// </summary>
        private double dPIN55;
        public double PIN55
        {
            get
            {
                return dPIN55;
            }
            set
            {
                this.dPIN55 = value;
                if (this.PropertyChanged != null)
                    this.NotifyPropertyChanged("PIN55");
            }
        }


        /// <summary>
        /// The default "0.000" is exactly five characters, so it passes unchanged. "1.2345" becomes
        /// "1.234", so three decimals survive only while the integer part has a single digit.
        /// "12.345" becomes "12.34".
        /// </summary>
        private string sVo55Rail1 = "0.000";
        public string strVo55Rail1
        {
            get
            {
                if (this.sVo55Rail1.Length > 5)
                {
                    this.sVo55Rail1 = this.sVo55Rail1.Substring(0, 5);
                    if (this.sVo55Rail1.Substring(this.sVo55Rail1.Length - 1, 1) == ".")
                    {
                        this.sVo55Rail1 = this.sVo55Rail1.Substring(0, 4);
                    }
                }
                return this.sVo55Rail1;
            }
            set
            {
                this.sVo55Rail1 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("strVo55Rail1");
                }
            }
        }
        /// <summary>
        /// Unconditional store and notify. The string form above is not derived from this value.
        /// </summary>
        private double dVo55Rail1;
        public double Vo55Rail1
        {
            get
            {
                return dVo55Rail1;
            }
            set
            {
                this.dVo55Rail1 = value;
                if (this.PropertyChanged != null)
                    this.NotifyPropertyChanged("Vo55Rail1");
            }
        }


        /// <summary>
        /// Defaults to "0.00". The five-character cut applies, so "25.678" reads back as "25.67".
        /// </summary>
        private string sIo55Rail1 = "0.00";
        public string strIo55Rail1
        {
            get
            {
                if (this.sIo55Rail1.Length > 5)
                {
                    this.sIo55Rail1 = this.sIo55Rail1.Substring(0, 5);
                    if (this.sIo55Rail1.Substring(this.sIo55Rail1.Length - 1, 1) == ".")
                    {
                        this.sIo55Rail1 = this.sIo55Rail1.Substring(0, 4);
                    }
                }
                return this.sIo55Rail1;
            }
            set
            {
                this.sIo55Rail1 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("strIo55Rail1");
                }
            }

        }
        /// <summary>
        /// Stores and notifies on each assignment, including repeats.
        /// </summary>
        private double dIo55Rail1;
        public double Io55Rail1
        {
            get
            {
                return dIo55Rail1;
            }
            set
            {
                this.dIo55Rail1 = value;
                if (this.PropertyChanged != null)
                    this.NotifyPropertyChanged("Io55Rail1");
            }
        }


        /// <summary>
        /// Mirrors strVo55Rail1 for the second rail, including the five-character "0.000" default.
        /// </summary>
        private string sVo55Rail2 = "0.000";
        public string strVo55Rail2
        {
            get
            {
                if (this.sVo55Rail2.Length > 5)
                {
                    this.sVo55Rail2 = this.sVo55Rail2.Substring(0, 5);
                    if (this.sVo55Rail2.Substring(this.sVo55Rail2.Length - 1, 1) == ".")
                    {
                        this.sVo55Rail2 = this.sVo55Rail2.Substring(0, 4);
                    }
                }
                return this.sVo55Rail2;
            }
            set
            {
                this.sVo55Rail2 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("strVo55Rail2");
                }
            }

        }
        /// <summary>
        /// Unconditional store and notify, as for Rail1.
        /// </summary>
        private double dVo55Rail2;
        public double Vo55Rail2
        {
            get
            {
                return dVo55Rail2;
            }
            set
            {
                this.dVo55Rail2 = value;
                if (this.PropertyChanged != null)
                    this.NotifyPropertyChanged("Vo55Rail2");
            }
        }


        /// <summary>
        /// The Rail2 current text follows the same shortening rule as the Rail1 text.
        /// </summary>
        private string sIo55Rail2 = "0.00";
        public string strIo55Rail2
        {
            get
            {
                if (this.sIo55Rail2.Length > 5)
                {
                    this.sIo55Rail2 = this.sIo55Rail2.Substring(0, 5);
                    if (this.sIo55Rail2.Substring(this.sIo55Rail2.Length - 1, 1) == ".")
                    {
                        this.sIo55Rail2 = this.sIo55Rail2.Substring(0, 4);
                    }
                }
                return this.sIo55Rail2;
            }
            set
            {
                this.sIo55Rail2 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("strIo55Rail2");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern. The notification is written inside braces here, but the
        /// behaviour matches the other double setters.
        /// </summary>
        private double dIo55Rail2;
        public double Io55Rail2
        {
            get
            {
                return dIo55Rail2;
            }
            set
            {
                this.dIo55Rail2 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("Io55Rail2");
                }
            }
        }

        /// <summary>
        /// Defaults to "0.0". A sign counts toward the five characters: "-12.345" becomes "-12.3",
        /// and "1234.5" becomes "1234." and then "1234".
        /// </summary>
        private string sTemper55 = "0.0";
        public string strTemper55
        {
            get
            {
                if (this.sTemper55.Length > 5)
                {
                    this.sTemper55 = this.sTemper55.Substring(0, 5);
                    if (this.sTemper55.Substring(this.sTemper55.Length - 1, 1) == ".")
                    {
                        this.sTemper55 = this.sTemper55.Substring(0, 4);
                    }
                }
                return this.sTemper55;
            }
            set
            {
                this.sTemper55 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("strTemper55");
                }
            }
        }
        /// <summary>
        /// Stores and notifies on every set.
        /// </summary>
        private double dTemper55;
        public double Temper55
        {
            get
            {
                return dTemper55;
            }
            set
            {
                this.dTemper55 = value;
                if (this.PropertyChanged != null)
                    this.NotifyPropertyChanged("Temper55");
            }
        }


        private string sEff55 = "0.00";
        public string strEff55
        {
            get
            {
                // Only this text getter checks for null first. A null stored value is returned as
                // null and skips the length test and the cut.
                if (sEff55 != null)
                {
                    if (this.sEff55.Length > 5)
                    {
                        this.sEff55 = this.sEff55.Substring(0, 5);
                        if (this.sEff55.Substring(this.sEff55.Length - 1, 1) == ".")
                        {
                            this.sEff55 = this.sEff55.Substring(0, 4);
                        }
                    }
                }
                return this.sEff55;
            }
            set
            {
                this.sEff55 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("strEff55");
                }
            }
        }
        /// <summary>
        /// Unconditional store and notify.
        /// </summary>
        private double dEff55;
        public double Eff55
        {
            get
            {
                return dEff55;
            }
            set
            {
                this.dEff55 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("Eff55");
                }
            }
        }


        /// <summary>
        /// Rail1 has six CS doubles, CS155Rail1 through CS655Rail1. Each one stores and notifies on
        /// every assignment.
        /// </summary>
        private double dCS155Rail1;
        public double CS155Rail1
        {
            get
            {
                return dCS155Rail1;
            }
            set
            {
                this.dCS155Rail1 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("CS155Rail1");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private double dCS255Rail1;
        public double CS255Rail1
        {
            get
            {
                return dCS255Rail1;
            }
            set
            {
                this.dCS255Rail1 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("CS255Rail1");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private double dCS355Rail1;
        public double CS355Rail1
        {
            get
            {
                return dCS355Rail1;
            }
            set
            {
                this.dCS355Rail1 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("CS355Rail1");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private double dCS455Rail1;
        public double CS455Rail1
        {
            get
            {
                return dCS455Rail1;
            }
            set
            {
                this.dCS455Rail1 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("CS455Rail1");
                }
            }
        }
        /// <summary>
        /// Shares its CS5 prefix with CS555Rail2, but it is a different field. Setting one leaves
        /// the other unchanged.
        /// </summary>
        private double dCS555Rail1;
        public double CS555Rail1
        {
            get
            {
                return dCS555Rail1;
            }
            set
            {
                this.dCS555Rail1 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("CS555Rail1");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private double dCS655Rail1;
        public double CS655Rail1
        {
            get
            {
                return dCS655Rail1;
            }
            set
            {
                this.dCS655Rail1 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("CS655Rail1");
                }
            }
        }


        /// <summary>
        /// Rail2 has only three CS doubles, CS555Rail2, CS655Rail2 and CS755Rail2. Each notifies on
        /// every assignment.
        /// </summary>
        private double dCS555Rail2;
        public double CS555Rail2
        {
            get
            {
                return dCS555Rail2;
            }
            set
            {
                this.dCS555Rail2 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("CS555Rail2");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private double dCS655Rail2;
        public double CS655Rail2
        {
            get
            {
                return dCS655Rail2;
            }
            set
            {
                this.dCS655Rail2 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("CS655Rail2");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private double dCS755Rail2;
        public double CS755Rail2
        {
            get
            {
                return dCS755Rail2;
            }
            set
            {
                this.dCS755Rail2 = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("CS755Rail2");
                }
            }
        }


        /// <summary>
        /// Unlike the other doubles, this one and Loo1Vaule notify only on change. Because NaN
        /// never compares equal, assigning NaN raises Loo2Vaule every time, even when the field
        /// already holds NaN.
        /// </summary>
        private double dLoo2;
        public double Loo2Vaule
        {
            get
            {
                return this.dLoo2;
            }
            set
            {
                if (value != this.dLoo2)
                {
                    this.dLoo2 = value;
                    this.NotifyPropertyChanged("Loo2Vaule");
                }
            }
        }


        /// <summary>
        /// Same change-only guard as Loo2Vaule. Starts at 0, so assigning 0 first raises nothing.
        /// </summary>
        private double dLoo1;
        public double Loo1Vaule
        {
            get
            {
                return this.dLoo1;
            }
            set
            {
                if (value != this.dLoo1)
                {
                    this.dLoo1 = value;
                    this.NotifyPropertyChanged("Loo1Vaule");
                }
            }
        }


        /// <summary>
        /// Starts as "1". The != operator on strings compares their contents, so assigning a new
        /// string with the same characters raises nothing.
        /// </summary>
        private string sPhaseno1 = "1";
        public string Phaseno1Vaule
        {
            get
            {
                return this.sPhaseno1;
            }
            set
            {
                if (value != this.sPhaseno1)
                {
                    this.sPhaseno1 = value;
                    this.NotifyPropertyChanged("Phaseno1Vaule");
                }
            }
        }


        /// <summary>
        /// The Rail2 phase text, with the same "1" default and the same content comparison.
        /// </summary>
        private string sPhaseno2 = "1";
        public string Phaseno2Vaule
        {
            get
            {
                return this.sPhaseno2;
            }
            set
            {
                if (value != this.sPhaseno2)
                {
                    this.sPhaseno2 = value;
                    this.NotifyPropertyChanged("Phaseno2Vaule");
                }
            }
        }


        /// <summary>
        /// Has no initializer, so it starts null. Assigning null first raises nothing, while any
        /// non-null text raises strCpu0Device.
        /// </summary>
        private string sCpu0Device;
        public string strCpu0Device
        {
            get
            {
                return this.sCpu0Device;
            }
            set
            {
                if (value != this.sCpu0Device)
                {
                    this.sCpu0Device = value;
                    this.NotifyPropertyChanged("strCpu0Device");
                }
            }
        }
        #endregion

        #endregion


        #region 是否允许扫描
        /// <summary>
        /// Starts false, and IsEnabled starts true, so the two begin as inverses.
        /// </summary>
        private bool bScaning;
        public bool IsScaning
        {
            get
            {
                return this.bScaning;
            }
            set
            {
                if (value != this.bScaning)
                {
                    this.bScaning = value;
                    // IsEnabled is written before IsScaning is announced. When scanning turns on
                    // from the defaults, listeners hear IsEnabled (true to false) first and then
                    // IsScaning. If IsEnabled already held the inverse, only IsScaning is raised.
                    // Setting IsEnabled directly does not change IsScaning, so the two can drift
                    // apart.
                    this.IsEnabled = !value;
                    this.NotifyPropertyChanged("IsScaning");
                }
            }

        }
        
        #endregion



        #region 按键按下状态的属性

        /// <summary>
        /// The press flags start false and are independent. Pressing one does not clear the others,
        /// so a caller wanting one active button must reset the rest itself.
        /// </summary>
        private bool bInputPressOn;
        public bool IsInputPressOn
        {
            get
            {
                return this.bInputPressOn;
            }
            set
            {
                if (value != this.bInputPressOn)
                {
                    this.bInputPressOn = value;
                    this.NotifyPropertyChanged("IsInputPressOn");
                }
            }
        }

        /// <summary>
        /// Same guarded pattern.
        /// </summary>
        private bool bLoopPressOn;
        public bool IsLoopPressOn
        {
            get
            {
                return this.bLoopPressOn;
            }
            set
            {
                if (value != this.bLoopPressOn)
                {
                    this.bLoopPressOn = value;
                    this.NotifyPropertyChanged("IsLoopPressOn");
                }
            }
        }

        /// <summary>
        /// Same guarded pattern.
        /// </summary>
        private bool bProtectionPressOn;
        public bool IsProtectionPressOn
        {
            get
            {
                return this.bProtectionPressOn;
            }
            set
            {
                if (value != this.bProtectionPressOn)
                {
                    this.bProtectionPressOn = value;
                    this.NotifyPropertyChanged("IsProtectionPressOn");
                }
            }
        }

        /// <summary>
        /// Same guarded pattern.
        /// </summary>
        private bool bAdvancedPressOn;
        public bool IsAdvancedPressOn
        {
            get
            {
                return this.bAdvancedPressOn;
            }
            set
            {
                if (value != this.bAdvancedPressOn)
                {
                    this.bAdvancedPressOn = value;
                    this.NotifyPropertyChanged("IsAdvancedPressOn");
                }
            }
        }

        /// <summary>
        /// Same guarded pattern.
        /// </summary>
        private bool bRegisterPressOn;
        public bool IsRegisterPressOn
        {
            get
            {
                return this.bRegisterPressOn;
            }
            set
            {
                if (value != this.bRegisterPressOn)
                {
                    this.bRegisterPressOn = value;
                    this.NotifyPropertyChanged("IsRegisterPressOn");
                }
            }
        }

        /// <summary>
        /// Same guarded pattern.
        /// </summary>
        private bool bMonitorPressOn;
        public bool IsMonitorPressOn
        {
            get
            {
                return this.bMonitorPressOn;
            }
            set
            {
                if (value != this.bMonitorPressOn)
                {
                    this.bMonitorPressOn = value;
                    this.NotifyPropertyChanged("IsMonitorPressOn");
                }
            }
        }

        /// <summary>
        /// A general press flag, separate from the named ones above. Setting it does not change
        /// them, and they do not change it.
        /// </summary>
        private bool bPressOn;
        public bool IsPressOn
        {
            get
            {
                return this.bPressOn;
            }
            set
            {
                if (value != this.bPressOn)
                {
                    this.bPressOn = value;
                    this.NotifyPropertyChanged("IsPressOn");
                }
            }
        }


        /// <summary>
        /// Starts false and uses the same change-only guard. The event string is barSelected.
        /// </summary>
        private bool bbarSelected;
        public bool barSelected
        {
            get { return this.bbarSelected; }
            set
            {
                if (value != this.bbarSelected)
                {
                    this.bbarSelected = value;
                    this.NotifyPropertyChanged("barSelected");
                }
            }

        }
        #endregion


        /// <summary>
        /// Every notifying setter in the class funnels through this helper. It raises
        /// PropertyChanged with this instance as the sender, and does nothing when there are no
        /// subscribers. The name passed in is not checked against real properties, so a typo in a
        /// literal goes unnoticed at compile time.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        /// <summary>
        /// Raised only through NotifyPropertyChanged. The CS1–CS6 and CS1Name–CS6Name properties
        /// never raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        #region 主界面展示的数据的属性
        /// <summary>
        /// The main-view readings VIN through Efficiency store and notify on every assignment, with
        /// no equality guard.
        /// </summary>
        private double dVIN;
        public double VIN
        {
            get
            {
                return dVIN;
            }
            set
            {
                this.dVIN = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("VIN");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private double dFreq;
        public double Freq
        {
            get
            {
                return dFreq;
            }
            set
            {
                this.dFreq = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("Freq");
                }
            }
        }
        /// <summary>
        /// The property Angel is backed by dAngle, and the event string is Angel.
        /// </summary>
        private double dAngle;
        public double Angel
        {
            get
            {
                return dAngle;
            }
            set
            {
                this.dAngle = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("Angel");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private double dVO;
        public double VO
        {
            get
            {
                return dVO;
            }
            set
            {
                this.dVO = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("VO");
                }
            }
        }
        /// <summary>
        /// The property is Temperature, backed by dTemper. Its event string matches the property
        /// name.
        /// </summary>
        private double dTemper;
        public double Temperature
        {
            get
            {
                return dTemper;
            }
            set
            {
                this.dTemper = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("Temperature");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private double dIIN;
        public double IIN
        {
            get
            {
                return this.dIIN;
            }
            set
            {
                this.dIIN = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("IIN");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private double dIOUT;
        public double IOUT
        {
            get
            {
                return dIOUT;
            }
            set
            {
                this.dIOUT = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("IOUT");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private double dEfficiency;
        public double Efficiency
        {
            get
            {
                return dEfficiency;
            }
            set
            {
                this.dEfficiency = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("Efficiency");
                }
            }
        }
        /// <summary>
        /// The display-name strings start null, except DecayModeName. Their setters notify on every
        /// assignment, with no equality check.
        /// </summary>
        private string sVINName;
        public string VINName
        {
            get
            {
                return sVINName;
            }
            set
            {
                this.sVINName = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("VINName");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private string sFreqName;
        public string FreqName
        {
            get
            {
                return sFreqName;
            }
            set
            {
                this.sFreqName = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("FreqName");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private string sVOName;
        public string VOName
        {
            get
            {
                return sVOName;
            }
            set
            {
                this.sVOName = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("VOName");
                }
            }
        }
        /// <summary>
        /// Held as a double and set independently of DecayModeName. Neither property updates the
        /// other.
        /// </summary>
        private double dDecayMode;
        public double DecayMode
        {
            get
            {
                return dDecayMode;
            }
            set
            {
                this.dDecayMode = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("DecayMode");
                }
            }
        }
        /// <summary>
        /// The only name property with a starting value. A listener reads "Automatic Decay" until
        /// some caller assigns another name.
        /// </summary>
        private string sDecayModeName = "Automatic Decay";
        public string DecayModeName
        {
            get
            {
                return sDecayModeName;
            }
            set
            {
                this.sDecayModeName = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("DecayModeName");
                }
            }
        }
        /// <summary>
        /// A double independent of StepModeName. Unlike DecayModeName, StepModeName starts null.
        /// </summary>
        private double dStepMode;
        public double StepMode
        {
            get
            {
                return dStepMode;
            }
            set
            {
                this.dStepMode = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("StepMode");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private string sStepModeName;
        public string StepModeName
        {
            get
            {
                return sStepModeName;
            }
            set
            {
                this.sStepModeName = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("StepModeName");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private string sTemperatureName;
        public string TemperatureName
        {
            get
            {
                return sTemperatureName;
            }
            set
            {
                this.sTemperatureName = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("TemperatureName");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private string sIINName;
        public string IINName
        {
            get
            {
                return sIINName;
            }
            set
            {
                this.sIINName = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("IINName");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private string sIOUTName;
        public string IOUTName
        {
            get
            {
                return sIOUTName;
            }
            set
            {
                this.sIOUTName = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("IOUTName");
                }
            }
        }
        /// <summary>
        /// Same unconditional pattern.
        /// </summary>
        private string sEfficiencyName;
        public string EfficiencyName
        {
            get
            {
                return sEfficiencyName;
            }
            set
            {
                this.sEfficiencyName = value;
                if (this.PropertyChanged != null)
                {
                    this.NotifyPropertyChanged("EfficiencyName");
                }
            }
        }

        /// <summary>
        /// CS1 through CS6 are plain auto-properties that never raise PropertyChanged. A listener
        /// relying on the event is not told when they change and sees new values only when it reads
        /// them again.
        /// </summary>
        public double CS1 { get; set; }
        public double CS2 { get; set; }
        public double CS3 { get; set; }
        public double CS4 { get; set; }
        public double CS5 { get; set; }
        public double CS6 { get; set; }

        /// <summary>
        /// The CS name strings are also plain auto-properties. They start null and never raise
        /// PropertyChanged.
        /// </summary>
        public string CS1Name { get; set; }
        public string CS2Name { get; set; }
        public string CS3Name { get; set; }
        public string CS4Name { get; set; }
        public string CS5Name { get; set; }
        public string CS6Name { get; set; }

        #endregion

    }
}
