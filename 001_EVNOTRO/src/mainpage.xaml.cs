namespace EVNOTRO
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using ValueClass;

    /// <summary>
    /// MainPage.xaml 的交互逻辑
    /// </summary>
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public class MainPage : Page, IComponentConnector
    {
        #region 变量       
        private static int EQUIV_FIFO_DEPTH = 2500;
        private static int MAX_FIFO_BYTESIZE = EQUIV_FIFO_DEPTH * 3;
        private GEN_PARAM _GEN_PARAM;
        private ChannelConfig _ChannelConfig;
        #endregion

        private IntPtr ftHandle=new IntPtr(4);
        internal MainPage Page;
        internal Image image1;
        internal Image image2;
        internal TextBox angleTextBox;
        internal TextBox resolutionTextBox;
        internal TextBox ZeroTextBox;
        internal TextBox BCTTextBox;
        internal Button R11;
        internal Button R12;
        internal Button R13;
        internal Button R14;
        internal Button R15;
        internal Button R16;
        internal Button R17;
        internal Button R18;
        internal Button R21;
        internal Button R22;
        internal Button R23;
        internal Button R24;
        internal Button R25;
        internal Button R26;
        internal Button R27;
        internal Button R28;
        internal Button R31;
        internal Button R32;
        internal Button R33;
        internal Button R34;
        internal Button R35;
        internal Button R36;
        internal Button R37;
        internal Button R38;
        internal MPSCircularGauge.CircularGaugeControl AngleOut;
        Thread MonitorThead;
        MonitorState mstate = new MonitorState();
        RegList _RegList = new RegList();
        bool _contentLoaded;
        bool IsRuning = true;
        private volatile bool onOff = true;
        private readonly object deviceLock = new object();
        public MainPage()
        {
            this.InitializeComponent();

            Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            _GEN_PARAM.channel = 1;
            _GEN_PARAM.baudrate = 25000000;
            _GEN_PARAM.spimode = 0;
            _GEN_PARAM.muted = 1;

            int num = JalvonoDevice.MA_AutoChannel(ref _GEN_PARAM);
            if (num==1)
            {
                MsgBox.Show("No device connection!", "Attention");
                Application.Current.Shutdown();
                return;
            }

            JalvonoDevice.MA_Open(ref ftHandle, _GEN_PARAM, ref _ChannelConfig);

            //绑定显示控件到数据
            AngleOut.DataContext = mstate;


            byte data1 = 0;
            byte data2 = 0;
            byte data3 = 0;
            JalvonoDevice.MA_ReadReg(ftHandle, 0x03, ref data1);
            Thread.Sleep(30);
            JalvonoDevice.MA_ReadReg(ftHandle, 0x04, ref data2);
            Thread.Sleep(30);
            JalvonoDevice.MA_ReadReg(ftHandle, 0x05, ref data3);
            Thread.Sleep(30);

            #region 0x03 Address
            if ((data1 & 0x01) == 1)
            {
                R18.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R18.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R18.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R18.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }

            if ((data1 & 0x02) == 2)
            {
                R17.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R17.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R17.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R17.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }

            if ((data1 & 0x04) == 0x04)
            {
                R16.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R16.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R16.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R16.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }

            if ((data1 & 0x08) == 0x08)
            {
                R15.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R15.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R15.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R15.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }


            if ((data1 & 0x10) == 0x10)
            {
                R14.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R14.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R14.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R14.SetResourceReference(Control.BackgroundProperty, "StateGraylight");

                }));
            }


            if ((data1 & 0x20) == 0x20)
            {
                R13.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R13.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R13.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R13.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }


            if ((data1 & 0x40) == 0x40)
            {
                R12.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R12.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R12.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R12.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }

            if ((data1 & 0x80) == 0x80)
            {
                R11.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R11.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R11.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R11.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }
            #endregion
            ////////////////////////////////////////////////////////////////
            #region 0x04 Address
            if ((data2 & 0x01) == 1)
            {
                R28.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R28.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R28.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R28.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }

            if ((data2 & 0x02) == 2)
            {
                R27.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R27.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R27.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R27.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }

            if ((data2 & 0x04) == 0x04)
            {
                R26.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R26.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R26.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R26.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }

            if ((data2 & 0x08) == 0x08)
            {
                R25.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R25.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R25.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R25.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }


            if ((data2 & 0x10) == 0x10)
            {
                R24.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R24.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R24.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R24.SetResourceReference(Control.BackgroundProperty, "StateGraylight");

                }));
            }


            if ((data2 & 0x20) == 0x20)
            {
                R23.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R23.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R23.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R23.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }


            if ((data2 & 0x40) == 0x40)
            {
                R22.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R22.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R22.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R22.SetResourceReference(Control.BackgroundProperty, "StateGraylight");

                }));
            }

            if ((data2 & 0x80) == 0x80)
            {
                R21.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R21.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R21.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R21.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }
            #endregion
            ////////////////////////////////////////////////////////////////
            #region 0x05 Addrsee
            if ((data3 & 0x01) == 1)
            {
                R38.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R38.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R38.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R38.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }

            if ((data3 & 0x02) == 2)
            {
                R37.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R37.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R37.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R37.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }

            if ((data3 & 0x04) == 0x04)
            {
                R36.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R36.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R36.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R36.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }

            if ((data3 & 0x08) == 0x08)
            {
                R35.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R35.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R35.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R35.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }


            if ((data3 & 0x10) == 0x10)
            {
                R34.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R34.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R34.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R34.SetResourceReference(Control.BackgroundProperty, "StateGraylight");

                }));
            }


            if ((data3 & 0x20) == 0x20)
            {
                R33.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R33.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R33.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R33.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }


            if ((data3 & 0x40) == 0x40)
            {
                R32.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R32.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R32.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R32.SetResourceReference(Control.BackgroundProperty, "StateGraylight");

                }));
            }

            if ((data3 & 0x80) == 0x80)
            {
                R31.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R31.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                R31.Dispatcher.BeginInvoke(new Action(() =>
                {
                    R31.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }
            #endregion
            byte ZeroDegh = 0;
            byte ZeroDegl = 0;
            JalvonoDevice.MA_ReadReg(ftHandle, 0x04, ref ZeroDegh);
            Thread.Sleep(30);
            JalvonoDevice.MA_ReadReg(ftHandle, 0x05, ref ZeroDegl);
            Thread.Sleep(30);
            double iZero = (ZeroDegh << 4) + (ZeroDegl & 0x0F);
            iZero = iZero * 360.0 / 4095.0;
            ZeroTextBox.Dispatcher.BeginInvoke(new Action(() =>
            {
                ZeroTextBox.Text = Math.Round(iZero, 3).ToString();
            }));
            byte bct = 0;
            JalvonoDevice.MA_ReadReg(ftHandle, 0x03, ref bct);
            Thread.Sleep(30);
            BCTTextBox.Dispatcher.BeginInvoke(new Action(() =>
            {
                BCTTextBox.Text = bct.ToString();
            }));

            MonitorThead = new Thread(new ParameterizedThreadStart(MonitorThread));
            MonitorThead.IsBackground = true;
            IsRuning = true;
            MonitorThead.Start();
        }

        byte[] frame = new byte[606];
        int[] samples = new int[200];
        private void MonitorThread(object data)
        {
            while (IsRuning)
            {
                if (onOff)
                {
                    try
                    {
                        //处理函数在锁内清除onOff，读取期间不会同时访问设备
                        lock (deviceLock)
                        {
                            if (!onOff) continue;
                            JalvonoDevice.MA_ReadData(ftHandle, frame, 603);
                        }
                        int j = 0;
                        for (int m = 3; m < 3 + 600; m++)
                        {
                            samples[j] = (frame[m] << 8) + frame[m + 1];
                            m = m + 2;
                            j = j + 1;
                        }
                        double avg = 0;
                        for (int i = 0; i < 200; i++)
                        {
                            avg = avg + samples[i];
                        }
                        avg = avg / 200;


                        double std = 0;
                        for (int i = 0; i < 200; i++)
                        {
                            std = std + (samples[i] - avg) * (samples[i] - avg);
                        }
                        std = Math.Sqrt(std / 200);

                        double angle =Math.Round(avg / Math.Pow(2, 16) * 360, 2);
                        double resolution = Math.Round(16-Math.Log(Math.Max(6 * std, 1), 2),1);
                        mstate.Freq = angle;
                        mstate.FreqName = "";

                        angleTextBox.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            angleTextBox.Text = angle.ToString();
                        }));
                        resolutionTextBox.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            resolutionTextBox.Text = resolution.ToString();
                        })); 
                    }
                    catch (Exception)
                    {

                    }

                }
            }
        }

        /// <summary>
        /// 限定Textbox最小最大值,先判断是否为数字
        /// </summary>
        /// <param name="textbox">Textbox文本框</param>
        /// <param name="min">最小的数值</param>
        /// <param name="max">最大的数值</param>
        private void isNumberic(TextBox textbox, int min, double max)
        {
            try
            {
                double res;
                bool isnumberic = double.TryParse(textbox.Text, out res);
                if (isnumberic)
                {
                    if (res < min || res > max)
                    {
                        textbox.Text = min.ToString();
                    }
                }
                else
                {
                    textbox.Text = min.ToString();
                }
            }
            catch (Exception)
            {
                textbox.Text = min.ToString();
            }
        }

        private void R18_Click(object sender, RoutedEventArgs e)
        {
            changeState(R18, 0x01, 0x03);
        }

        private void R17_Click(object sender, RoutedEventArgs e)
        {
            changeState(R17, 0x02, 0x03);
        }

        private void changeState(Button button, int iState, int iAdd)
        {
            lock (deviceLock) { onOff = false; }
            //读取当前寄存器值
            byte state = 0;
            JalvonoDevice.MA_ReadReg(ftHandle, iAdd, ref state);
            Thread.Sleep(30);
            //取反设置寄存器对应位
            state = (byte)(state ^ iState);
            JalvonoDevice.MA_WriteReg_Restricted(ftHandle, iAdd, state, 1);
            Thread.Sleep(50);
            //回读寄存器，验证是否成功设置
            byte ret = 0;
            JalvonoDevice.MA_ReadReg(ftHandle, iAdd, ref ret);
            Thread.Sleep(30);
            //按钮显示绿色或者灰色
            if ((ret & iState) == iState)
            {
                button.Dispatcher.BeginInvoke(new Action(() =>
                {
                    button.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                }));
            }
            else
            {
                button.Dispatcher.BeginInvoke(new Action(() =>
                {
                    button.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                }));
            }

            //设置成功后刷新Zero(deg)和BCT(LSBs)，需要读取对应寄存器值并显示
            byte ZeroDegh = 0;
            byte ZeroDegl = 0;
            JalvonoDevice.MA_ReadReg(ftHandle, 0x04, ref ZeroDegh);
            Thread.Sleep(30);
            JalvonoDevice.MA_ReadReg(ftHandle, 0x05, ref ZeroDegl);
            Thread.Sleep(30);
            double iZero = (ZeroDegh << 4) + (ZeroDegl & 0x0F);
            iZero = iZero * 360.0 / 4095.0;
            ZeroTextBox.Text = Math.Round(iZero, 3).ToString();

            byte bct = 0;
            JalvonoDevice.MA_ReadReg(ftHandle, 0x03, ref bct);
            Thread.Sleep(30);
            BCTTextBox.Text = bct.ToString();
            onOff = true;
        }

        private void R16_Click(object sender, RoutedEventArgs e)
        {
            changeState(R16, 0x04, 0x03);
        }

        private void R15_Click(object sender, RoutedEventArgs e)
        {
            changeState(R15, 0x08, 0x03);
        }

        private void R14_Click(object sender, RoutedEventArgs e)
        {
            changeState(R14, 0x10, 0x03);
        }

        private void R13_Click(object sender, RoutedEventArgs e)
        {
            changeState(R13, 0x20, 0x03);
        }

        private void R12_Click(object sender, RoutedEventArgs e)
        {
            changeState(R12, 0x40, 0x03);
        }

        private void R11_Click(object sender, RoutedEventArgs e)
        {
            changeState(R11, 0x80, 0x03);
        }

        private void R28_Click(object sender, RoutedEventArgs e)
        {
            changeState(R28, 0x01, 0x04);
        }

        private void R27_Click(object sender, RoutedEventArgs e)
        {
            changeState(R27, 0x02, 0x04);
        }

        private void R26_Click(object sender, RoutedEventArgs e)
        {
            changeState(R26, 0x04, 0x04);
        }

        private void R25_Click(object sender, RoutedEventArgs e)
        {
            changeState(R25, 0x08, 0x04);
        }

        private void R24_Click(object sender, RoutedEventArgs e)
        {
            changeState(R24, 0x10, 0x04);
        }

        private void R23_Click(object sender, RoutedEventArgs e)
        {
            changeState(R23, 0x20, 0x04);
        }

        private void R22_Click(object sender, RoutedEventArgs e)
        {
            changeState(R22, 0x40, 0x04);
        }

        private void R21_Click(object sender, RoutedEventArgs e)
        {
            changeState(R21, 0x80, 0x04);
        }

        private void R38_Click(object sender, RoutedEventArgs e)
        {
            changeState(R38, 0x01, 0x05);
        }

        private void R37_Click(object sender, RoutedEventArgs e)
        {
            changeState(R37, 0x02, 0x05);
        }

        private void R36_Click(object sender, RoutedEventArgs e)
        {
            changeState(R36, 0x04, 0x05);
        }

        private void R35_Click(object sender, RoutedEventArgs e)
        {
            changeState(R35, 0x08, 0x05);
        }

        private void R34_Click(object sender, RoutedEventArgs e)
        {
            changeState(R34, 0x10, 0x05);
        }

        private void R33_Click(object sender, RoutedEventArgs e)
        {
            changeState(R33, 0x20, 0x05);
        }

        private void ZeroTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                lock (deviceLock) { onOff = false; }
                //写入0x04、0x05寄存器值。先从输入框读取Zero值，并转化为实际的int数值，然后再写入到寄存器中。
                double data = 0;
                bool isNum = double.TryParse(ZeroTextBox.Text, out data);
                if (isNum)
                {
                    if (data < 0 || data > 360)
                    {
                        MsgBox.Show("The input range is not correct", "Attention");
                        onOff = true;
                        return;
                    }
                }
                else
                {
                    MsgBox.Show("Please verify that you have entered the zero(deg) correctly", "Attention");
                    onOff = true;
                    return;
                }

                int correction = (int)Math.Round(data / 360.0 * 4095.0, 0);
                byte ZeroDegh = (byte)((correction & 0x0FF0) >> 4);
                JalvonoDevice.MA_WriteReg_Restricted(ftHandle, 0x04, ZeroDegh, 1);
                Thread.Sleep(50);
                byte R05 = 0;
                JalvonoDevice.MA_ReadReg(ftHandle, 0x05, ref R05);
                Thread.Sleep(30);
                byte ZeroDegl = (byte)(correction & 0x000F);
                ZeroDegl = (byte)(ZeroDegl + (R05 & 0xF0));
                JalvonoDevice.MA_WriteReg_Restricted(ftHandle, 0x05, ZeroDegl, 1);
                Thread.Sleep(50);
                //回读寄存器并刷新按钮状态
                JalvonoDevice.MA_ReadReg(ftHandle, 0x04, ref ZeroDegh);
                Thread.Sleep(30);
                JalvonoDevice.MA_ReadReg(ftHandle, 0x05, ref ZeroDegl);
                Thread.Sleep(30);

                #region 0x04 Address
                if ((ZeroDegh & 0x01) == 1)
                {
                    R28.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R28.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R28.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R28.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }

                if ((ZeroDegh & 0x02) == 2)
                {
                    R27.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R27.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R27.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R27.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }

                if ((ZeroDegh & 0x04) == 0x04)
                {
                    R26.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R26.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R26.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R26.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }

                if ((ZeroDegh & 0x08) == 0x08)
                {
                    R25.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R25.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R25.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R25.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }


                if ((ZeroDegh & 0x10) == 0x10)
                {
                    R24.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R24.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R24.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R24.SetResourceReference(Control.BackgroundProperty, "StateGraylight");

                    }));
                }


                if ((ZeroDegh & 0x20) == 0x20)
                {
                    R23.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R23.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R23.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R23.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }


                if ((ZeroDegh & 0x40) == 0x40)
                {
                    R22.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R22.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R22.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R22.SetResourceReference(Control.BackgroundProperty, "StateGraylight");

                    }));
                }

                if ((ZeroDegh & 0x80) == 0x80)
                {
                    R21.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R21.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R21.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R21.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }
                #endregion
                ////////////////////////////////////////////////////////////////
                #region 0x05 Addrsee
                if ((ZeroDegl & 0x01) == 1)
                {
                    R38.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R38.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R38.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R38.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }

                if ((ZeroDegl & 0x02) == 2)
                {
                    R37.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R37.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R37.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R37.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }

                if ((ZeroDegl & 0x04) == 0x04)
                {
                    R36.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R36.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R36.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R36.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }

                if ((ZeroDegl & 0x08) == 0x08)
                {
                    R35.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R35.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R35.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R35.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }


                if ((ZeroDegl & 0x10) == 0x10)
                {
                    R34.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R34.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R34.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R34.SetResourceReference(Control.BackgroundProperty, "StateGraylight");

                    }));
                }


                if ((ZeroDegl & 0x20) == 0x20)
                {
                    R33.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R33.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R33.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R33.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }


                if ((ZeroDegl & 0x40) == 0x40)
                {
                    R32.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R32.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R32.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R32.SetResourceReference(Control.BackgroundProperty, "StateGraylight");

                    }));
                }

                if ((ZeroDegl & 0x80) == 0x80)
                {
                    R31.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R31.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R31.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R31.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }
                #endregion
                onOff = true;
            }
        }

        private void BCTTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                lock (deviceLock) { onOff = false; }
                //写入0x03寄存器值。先从输入框读取BCT值，并转化为数值实际的int数值，然后再写入到寄存器中。
                int data = 0;
                bool isNum = int.TryParse(BCTTextBox.Text, out data);
                if (isNum)
                {
                    if (data < 0 || data > 255)
                    {
                        MsgBox.Show("The input range is not correct", "Attention");
                        onOff = true;
                        return;
                    }
                }
                else
                {
                    MsgBox.Show("Please verify that you have entered the BCT correctly", "Attention");
                    onOff = true;
                    return;
                }
                JalvonoDevice.MA_WriteReg_Restricted(ftHandle, 0x03, (byte)data, 1);
                Thread.Sleep(50);
                byte rdend = 0;
                JalvonoDevice.MA_ReadReg(ftHandle, 0x03, ref rdend);
                Thread.Sleep(30);
                #region 0x03 Address
                if ((rdend & 0x01) == 1)
                {
                    R18.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R18.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R18.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R18.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }

                if ((rdend & 0x02) == 2)
                {
                    R17.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R17.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R17.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R17.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }

                if ((rdend & 0x04) == 0x04)
                {
                    R16.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R16.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R16.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R16.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }

                if ((rdend & 0x08) == 0x08)
                {
                    R15.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R15.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R15.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R15.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }


                if ((rdend & 0x10) == 0x10)
                {
                    R14.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R14.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R14.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R14.SetResourceReference(Control.BackgroundProperty, "StateGraylight");

                    }));
                }


                if ((rdend & 0x20) == 0x20)
                {
                    R13.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R13.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R13.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R13.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }


                if ((rdend & 0x40) == 0x40)
                {
                    R12.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R12.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R12.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R12.SetResourceReference(Control.BackgroundProperty, "StateGraylight");

                    }));
                }

                if ((rdend & 0x80) == 0x80)
                {
                    R11.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R11.SetResourceReference(Control.BackgroundProperty, "StateGreenlight");
                    }));
                }
                else
                {
                    R11.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        R11.SetResourceReference(Control.BackgroundProperty, "StateGraylight");
                    }));
                }
                #endregion
                onOff = true;
            }
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                Uri resourceLocator = new Uri("/MA;component/mainpage.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }
        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never), GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.Page = (MainPage)target;
                    break;
                case 2:
                    this.image1 = (Image)target;
                    break;
                case 3:
                    this.image2 = (Image)target;
                    break;
                case 4:
                    this.angleTextBox = (TextBox)target;
                    break;
                case 5:
                    this.resolutionTextBox = (TextBox)target;
                    break;
                case 6:
                    this.ZeroTextBox = (TextBox)target;
                    this.ZeroTextBox.KeyDown += new KeyEventHandler(this.ZeroTextBox_KeyDown);
                    break;
                case 7:
                    this.BCTTextBox = (TextBox)target;
                    this.BCTTextBox.KeyDown += new KeyEventHandler(this.BCTTextBox_KeyDown);
                    break;
                case 8:
                    this.R11 = (Button)target;
                    this.R11.Click += new RoutedEventHandler(this.R11_Click);
                    break;
                case 9:
                    this.R12 = (Button)target;
                    this.R12.Click += new RoutedEventHandler(this.R12_Click);
                    break;
                case 10:
                    this.R13 = (Button)target;
                    this.R13.Click += new RoutedEventHandler(this.R13_Click);
                    break;
                case 11:
                    this.R14 = (Button)target;
                    this.R14.Click += new RoutedEventHandler(this.R14_Click);
                    break;
                case 12:
                    this.R15 = (Button)target;
                    this.R15.Click += new RoutedEventHandler(this.R15_Click);
                    break;
                case 13:
                    this.R16 = (Button)target;
                    this.R16.Click += new RoutedEventHandler(this.R16_Click);
                    break;
                case 14:
                    this.R17 = (Button)target;
                    this.R17.Click += new RoutedEventHandler(this.R17_Click);
                    break;
                case 15:
                    this.R18 = (Button)target;
                    this.R18.Click += new RoutedEventHandler(this.R18_Click);
                    break;
                case 16:
                    this.R21 = (Button)target;
                    this.R21.Click += new RoutedEventHandler(this.R21_Click);
                    break;
                case 17:
                    this.R22 = (Button)target;
                    this.R22.Click += new RoutedEventHandler(this.R22_Click);
                    break;
                case 18:
                    this.R23 = (Button)target;
                    this.R23.Click += new RoutedEventHandler(this.R23_Click);
                    break;
                case 19:
                    this.R24 = (Button)target;
                    this.R24.Click += new RoutedEventHandler(this.R24_Click);
                    break;
                case 20:
                    this.R25 = (Button)target;
                    this.R25.Click += new RoutedEventHandler(this.R25_Click);
                    break;
                case 21:
                    this.R26 = (Button)target;
                    this.R26.Click += new RoutedEventHandler(this.R26_Click);
                    break;
                case 22:
                    this.R27 = (Button)target;
                    this.R27.Click += new RoutedEventHandler(this.R27_Click);
                    break;
                case 23:
                    this.R28 = (Button)target;
                    this.R28.Click += new RoutedEventHandler(this.R28_Click);
                    break;
                case 24:
                    this.R31 = (Button)target;
                    break;
                case 25:
                    this.R32 = (Button)target;
                    break;
                case 26:
                    this.R33 = (Button)target;
                    this.R33.Click += new RoutedEventHandler(this.R33_Click);
                    break;
                case 27:
                    this.R34 = (Button)target;
                    this.R34.Click += new RoutedEventHandler(this.R34_Click);
                    break;
                case 28:
                    this.R35 = (Button)target;
                    this.R35.Click += new RoutedEventHandler(this.R35_Click);
                    break;
                case 29:
                    this.R36 = (Button)target;
                    this.R36.Click += new RoutedEventHandler(this.R36_Click);
                    break;
                case 30:
                    this.R37 = (Button)target;
                    this.R37.Click += new RoutedEventHandler(this.R37_Click);
                    break;
                case 31:
                    this.R38 = (Button)target;
                    this.R38.Click += new RoutedEventHandler(this.R38_Click);
                    break;
                case 32:
                    this.AngleOut = (MPSCircularGauge.CircularGaugeControl)target;
                    break;
                default:
                    this._contentLoaded = true;
                    break;
            }
        }
    }
}
