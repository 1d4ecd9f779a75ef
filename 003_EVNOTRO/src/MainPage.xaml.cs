/*
 * Drives a device through JalvonoDevice calls from a WPF page. On load it finds and opens a
 * channel, then shows register 0x04 as eight toggle buttons and as a zero-angle value. It then
 * starts a background loop that reads 603-byte frames and averages their 200 samples into an
 * angle, estimating bits of resolution from their spread. The loop publishes the angle through the
 * bound mstate object and through text boxes via the dispatcher. Button clicks and Enter in the
 * zero box pause the loop through onOff and deviceLock, then read and write the register on the UI
 * thread. They refresh the lights and zero text from what the device reports back, then resume the
 * loop.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using MPSCircularGauge;
using System.Threading;
using System.Windows.Threading;
namespace EVNOTRO
{
    /// <summary>
    /// MainPage.xaml 的交互逻辑
    /// </summary>
    public partial class MainPage : Page
    {
        /// <summary>
        /// Filled at load, then passed by ref to MA_AutoChannel and by value to MA_Open.
        /// </summary>
        GEN_PARAM _GEN_PARAM;
        /// <summary>
        /// Passed by ref to MA_Open; nothing else here reads it.
        /// </summary>
        ChannelConfig _ChannelConfig;

        Thread MonitorThead;
        /// <summary>
        /// Passed by ref to MA_Open, so the open call may replace this starting value; every later
        /// read and write uses it.
        /// </summary>
        IntPtr ftHandle = new IntPtr(4);
        /// <summary>
        /// DataContext of AngleOut; the loop thread sets its Freq and FreqName directly, not
        /// through the dispatcher.
        /// </summary>
        MonitorState mstate = new MonitorState();
        ValueClass.RegList _RegList = new ValueClass.RegList();
        static int EQUIV_FIFO_DEPTH = 2500;
        static int MAX_FIFO_BYTESIZE = EQUIV_FIFO_DEPTH * 3;
        /// <summary>
        /// The loop runs while this is true; it is set true again just before the thread starts.
        /// </summary>
        bool IsRuning = true;
        /// <summary>
        /// Volatile so the loop thread sees the UI thread's writes at once; false makes the loop
        /// skip reading.
        /// </summary>
        volatile bool onOff = true;
        /// <summary>
        /// Held by the loop for each frame read and taken by the UI thread only to clear onOff, so
        /// clearing it waits for a read in progress.
        /// </summary>
        readonly object deviceLock = new object();
        /// <summary>
        /// Receives each 603-byte read, so 3 bytes past the data stay unused; only the loop thread
        /// writes it.
        /// </summary>
        byte[] frame = new byte[606];
        /// <summary>
        /// The 200 decoded values of the latest frame, overwritten on every pass.
        /// </summary>
        int[] samples = new int[200];
        public MainPage()
        {
            InitializeComponent();
            // 窗体加载完成标志
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        /// <summary>
        /// Runs when the page is loaded. If MA_AutoChannel returns 1 the app warns and shuts down.
        /// Otherwise it opens the device, binds AngleOut, shows register 0x04 and starts the loop.
        /// Starting the thread last means the loop only uses ftHandle after MA_Open has run.
        /// </summary>
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // 读取通道信息
            _GEN_PARAM.channel = 1;
            _GEN_PARAM.baudrate = 25000000;
            _GEN_PARAM.spimode = 0;
            _GEN_PARAM.muted = 1;
            // A return of 1 is treated as no device; any other value goes on to open it.
            int i = JalvonoDevice.MA_AutoChannel(ref _GEN_PARAM);
            if (i == 1)
            {
                MsgBox.Show("No device connection!", "Attention");
                // The return stops the handler here, so no register is read and no thread is
                // started while the app shuts down.
                Application.Current.Shutdown();
                return;
            }
            JalvonoDevice.MA_Open(ref ftHandle, _GEN_PARAM, ref _ChannelConfig);

            // 绑定数据源
            AngleOut.DataContext = mstate;
            // 读取工作模式
            byte status = 0x00;
            // Each of the eight bits of this byte drives one button below, bit 0 to R28 up to bit
            // 7 to R21, green when set and gray when clear. For example, 0x05 lights R28 and R26
            // and grays the rest.
            JalvonoDevice.MA_ReadReg(ftHandle, 0x04, ref status);
            Thread.Sleep(30);
            if ((status & 0x01) == 0x01)
            {
                R28.Dispatcher.BeginInvoke(new Action(() => { R28.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
            }
            else
            {
                R28.Dispatcher.BeginInvoke(new Action(() => { R28.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
            }
            if ((status & 0x02) == 0x02)
            {
                R27.Dispatcher.BeginInvoke(new Action(() => { R27.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
            }
            else
            {
                R27.Dispatcher.BeginInvoke(new Action(() => { R27.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
            }
            if ((status & 0x04) == 0x04)
            {
                R26.Dispatcher.BeginInvoke(new Action(() => { R26.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
            }

            else
            {
                R26.Dispatcher.BeginInvoke(new Action(() => { R26.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
            }
            if ((status & 0x08) == 0x08)
            {
                R25.Dispatcher.BeginInvoke(new Action(() => { R25.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
            }

            else
            {
                R25.Dispatcher.BeginInvoke(new Action(() => { R25.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
            }
            if ((status & 0x10) == 0x10)
            {
                R24.Dispatcher.BeginInvoke(new Action(() => { R24.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
            }
            else
            {
                R24.Dispatcher.BeginInvoke(new Action(() => { R24.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
            }
            if ((status & 0x20) == 0x20)
            {
                R23.Dispatcher.BeginInvoke(new Action(() => { R23.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
            }
            else
            {
                R23.Dispatcher.BeginInvoke(new Action(() => { R23.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
            }
            if ((status & 0x40) == 0x40)
            {
                R22.Dispatcher.BeginInvoke(new Action(() => { R22.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
            }
            else
            {
                R22.Dispatcher.BeginInvoke(new Action(() => { R22.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
            }
            if ((status & 0x80) == 0x80)
            {
                R21.Dispatcher.BeginInvoke(new Action(() => { R21.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
            }
            else
            {
                R21.Dispatcher.BeginInvoke(new Action(() => { R21.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
            }

            //读取零点角//
            byte zeroAngle = 0x00;
            // The register byte is shown in steps of 360/256 degrees. For example, 128 becomes
            // 180.
            JalvonoDevice.MA_ReadReg(ftHandle, 0x04, ref zeroAngle);
            Thread.Sleep(30);
            double Zero= zeroAngle;
            Zero *= 360.0 / 256.0;
            // Zero is computed before the call and captured by the lambda, which runs later from
            // the UI thread's queue; rounding to 3 places shows 1.40625 as 1.406.
            ZeroTextBox.Dispatcher.BeginInvoke(new Action(() => { ZeroTextBox.Text = Math.Round(Zero, 3).ToString(); }));

            // 启动采集线程
            MonitorThead = new Thread(new ParameterizedThreadStart(MonitorThread));
            // A background thread does not keep the process alive, so shutdown does not wait for
            // this loop to end.
            MonitorThead.IsBackground = true;
            IsRuning = true;
            MonitorThead.Start();
        }
        /// <summary>
        /// Loops for the life of the process. On each pass while onOff is true it reads one frame
        /// under deviceLock and decodes 200 samples. From them it derives the mean angle and a
        /// resolution figure, then hands both to the UI.
        /// </summary>
        private void MonitorThread(object data)
        {
            while (IsRuning)
            {
                // A register operation on the UI thread clears onOff under deviceLock, which the read
                // holds too, and this loop skips reading while it is false, so the two never use the
                // handle at the same time.
                if (onOff==true)  //onOff控制函数只执行一次
                {
                         try
                        {
                            lock (deviceLock)
                            {
                                // Checked again inside the lock because the UI thread may have
                                // cleared onOff between the outer test and taking the lock;
                                // continue releases the lock and starts the next pass.
                                if (onOff == false) continue;
                                // Only the read is inside the lock; decoding below uses frame
                                // after release, and only this thread writes frame.
                                JalvonoDevice.MA_ReadData(ftHandle, frame, 603);  //一次读取603字节,含header及200个角度值
                            }

                            //以下是角度数据处理
                            int m = 0;
                            // The step is 3 (n += 2 plus n++). Only the first two bytes of each
                            // 3-byte sample are used, high byte first. The last sample starts at n
                            // = 600 and reads frame[601].
                            for (int n = 3; n < 603; n++)
                            {
                                // Example: bytes 0x12 then 0x34 give 0x1234 = 4660.
                                samples[m] = frame[n] * 256 + frame[n + 1];
                                n += 2;
                                m++;
                            }
                            // The mean is summed as a double over all 200 samples, each from 0 to
                            // 65535.
                            double aveangle = 0.0;
                            for (int a = 0; a < 200; a++)
                            {
                                aveangle += samples[a];
                            }
                            aveangle = aveangle / 200;
                            // Accumulates squared deviations from the mean; dividing by 200 below
                            // gives the population variance.
                            double std = 0.0;
                            for (int b = 0; b < 200; b++)
                            {
                                std += (samples[b] - aveangle) * (samples[b] - aveangle);
                            }
                            // After the square root this holds the standard deviation in counts.
                            std = Math.Sqrt(std / 200);

                            // Counts map to degrees as mean / 65536 * 360, so a mean of 16384
                            // gives 90.00 and 65535 gives 359.99.
                            double angle = Math.Round(aveangle / Math.Pow(2, 16) * 360, 2);
                            // Bits of resolution are 16 minus log2 of six standard deviations. A
                            // deviation of 1 count gives 16 - 2.585 = 13.4. Six deviations under one
                            // count, as when all 200 samples are equal, give the full 16.
                            double resolution = Math.Round(16 - Math.Log(Math.Max(std * 6, 1), 2), 1);

                            //绑定指针面板的数值//
                            mstate.Freq = angle;
                            mstate.FreqName = "";  //不显示单位°

                            //更新文本框
                            angleTextBox.Dispatcher.BeginInvoke(new Action(() => { angleTextBox.Text = angle.ToString(); }));
                            resolutionTextBox.Dispatcher.BeginInvoke(new Action(() => { resolutionTextBox.Text = resolution.ToString(); }));
                        }

                        catch (Exception)
                        {
                        }
                }
            }
        }
        /// <summary>
        /// Resets the text box to min when its text is not a number or lies outside min..max, and
        /// leaves a valid value as typed. For example, with min 0 and max 360 both "400" and "abc"
        /// become "0".
        /// </summary>
        private void isNumberic(System.Windows.Controls.TextBox textbox, int min, double max)
        {
            try
            {
                double d;
                bool isNum = double.TryParse(textbox.Text, out d);
                if (isNum == true)
                {
                    if (d < min || d > max)
                        textbox.Text = min.ToString();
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
        /// <summary>
        /// Toggles the iState bits of register iAdd and shows the outcome. It pauses the loop,
        /// reads the register, XORs in the mask and writes it back. It then reads the register
        /// again and colors the button by whether the mask bits are now set. Last, it refreshes
        /// ZeroTextBox from register 0x04 and resumes the loop. It runs on the UI thread, which
        /// sleeps at least 140 ms in total.
        /// </summary>
        private void changeState(Button button, int iState, int iAdd)
        {
            // Clearing onOff under deviceLock waits for a frame read in progress, so the loop does
            // not use the handle during the register calls below.
            lock (deviceLock) { onOff = false; }
            byte state = 0x00;
            JalvonoDevice.MA_ReadReg(ftHandle, iAdd, ref state);
            Thread.Sleep(30);
            // Example: 0x03 with iState 0x02 becomes 0x01; a second click restores the bit.
            state = (byte)(state ^ iState);
            JalvonoDevice.MA_WriteReg_Restricted(ftHandle, iAdd, state, 1);
            Thread.Sleep(50);
            byte state1 = 0x00;
            JalvonoDevice.MA_ReadReg(ftHandle, iAdd, ref state1);
            Thread.Sleep(30);
            // The button follows the value read back after the write, not the value that was
            // written.
            if ((state1 & iState) == iState)
            {
                button.Dispatcher.BeginInvoke(new Action(() => { button.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
            }
            else
            {
                button.Dispatcher.BeginInvoke(new Action(() => { button.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
            }

            //读取零点角。验证写入零点的前后关系
            byte ZeroAngle = 0x00;
            // The zero text is refreshed from the same register, using the same 360/256 steps as
            // at load.
            JalvonoDevice.MA_ReadReg(ftHandle, 0x04, ref ZeroAngle);
            Thread.Sleep(30);
            double Zero = ZeroAngle;
            Zero *= 360.0 / 256.0;
            // Set directly because this method runs on the UI thread.
            ZeroTextBox.Text = Math.Round(Zero, 3).ToString();
            // Set without the lock; onOff being volatile is what lets the loop see it.
            onOff = true;
        }
        /// <summary>
        /// Each button handler toggles its own bit of register 0x04, from R28 with bit 0 to R21
        /// with bit 7, the same order used at load.
        /// </summary>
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

        /// <summary>
        /// On Enter, checks the typed zero angle, writes it to register 0x04 and refreshes the
        /// lights and zero text from the value read back; other keys do nothing.
        /// </summary>
        private void ZeroTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Pauses the loop, waiting for any frame read in progress, before any register
                // access below.
                lock (deviceLock) { onOff = false; }
                double iZero = 0.0;
                bool isNum = double.TryParse(ZeroTextBox.Text, out iZero);
                if (isNum == true)
                {
                    // Both 0 and 360 are accepted; 360 ends as the same byte as 0.
                    if ((iZero < 0.0) || (iZero > 360.0))
                    {
                        MsgBox.Show("The input range is not correct", "Attention");
                        // Each early return sets onOff back to true so the loop resumes.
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

                //写入零点角//
                double theta = System.Math.Round(iZero / 1.40625d, 0) * 1.40625d;
                // Scales to 4096 counts a turn, 16 a step. For example, 90 gives 1024, and 360
                // gives 4096.
                Int32 correction = (Int32)Math.Round(theta / 360.0 * 4096.0, 0);
                // Keeps bits 4..11 as one byte. 1024 (0x400) becomes 0x40 = 64, and 4096 becomes 0,
                // the same as 0 degrees.
                byte zero = (byte)((correction & 0x0ff0) >> 4);
                // Continuing the example of 100, correction is 1136 (0x470), so the byte written
                // is 0x47 = 71.
                JalvonoDevice.MA_WriteReg_Restricted(ftHandle, 0x04, zero, 1);
                Thread.Sleep(50);

                //读取当前工作模式
                byte buf = 0x00;
                // This one read-back byte drives both the eight lights and the zero text below.
                JalvonoDevice.MA_ReadReg(ftHandle, 0x4, ref buf);
                Thread.Sleep(30);
                if ((buf & 0x01) == 0x01)
                {
                    R28.Dispatcher.BeginInvoke(new Action(() => { R28.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
                }
                else
                {
                    R28.Dispatcher.BeginInvoke(new Action(() => { R28.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
                }
                if ((buf & 0x02) == 0x02)
                {
                    R27.Dispatcher.BeginInvoke(new Action(() => { R27.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
                }
                else
                {
                    R27.Dispatcher.BeginInvoke(new Action(() => { R27.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
                }
                if ((buf & 0x04) == 0x04)
                {
                    R26.Dispatcher.BeginInvoke(new Action(() => { R26.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
                }
                else
                {
                    R26.Dispatcher.BeginInvoke(new Action(() => { R26.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
                }
                if ((buf & 0x08) == 0x08)
                {
                    R25.Dispatcher.BeginInvoke(new Action(() => { R25.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
                }
                else
                {
                    R25.Dispatcher.BeginInvoke(new Action(() => { R25.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
                }
                if ((buf & 0x10) == 0x10)
                {
                    R24.Dispatcher.BeginInvoke(new Action(() => { R24.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
                }
                else
                {
                    R24.Dispatcher.BeginInvoke(new Action(() => { R24.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
                }
                if ((buf & 0x20) == 0x20)
                {
                    R23.Dispatcher.BeginInvoke(new Action(() => { R23.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
                }
                else
                {
                    R23.Dispatcher.BeginInvoke(new Action(() => { R23.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
                }
                if ((buf & 0x40) == 0x40)
                {
                    R22.Dispatcher.BeginInvoke(new Action(() => { R22.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
                }
                else
                {
                    R22.Dispatcher.BeginInvoke(new Action(() => { R22.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
                }
                if ((buf & 0x80) == 0x80)
                {
                    R21.Dispatcher.BeginInvoke(new Action(() => { R21.SetResourceReference(Control.BackgroundProperty, "StateGreenlight"); }));
                }
                else
                {
                    R21.Dispatcher.BeginInvoke(new Action(() => { R21.SetResourceReference(Control.BackgroundProperty, "StateGraylight"); }));
                }

                //读取零点角。验证写入零点的前后关系
                double Zero = buf;
                // For example, a byte of 64 is shown as 90, the step a typed 90 was snapped to.
                Zero *= 360.0 / 256.0;
                ZeroTextBox.Dispatcher.BeginInvoke(new Action(() => { ZeroTextBox.Text = Math.Round(Zero, 3).ToString(); }));
                // Resumes the loop only after every device call in this handler has finished.
                onOff = true;
            }
        }
    }
}
