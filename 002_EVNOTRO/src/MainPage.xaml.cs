/*
 * Drives an angle-sensor board through the SensimaDevice calls, mirrors three of its 8-bit
 * registers as rows of lamp buttons, and streams the measured angle to the page. On load it finds
 * and opens the device, reads registers 0x03, 0x04 and 0x05 to colour the lamps and fill the zero
 * and BCT text boxes, then starts a background thread. That thread keeps reading 603-byte frames
 * and turns each one into a mean angle and a resolution estimate. Button clicks and Enter in the
 * text boxes write registers on the UI thread. Before each write they clear onOff under
 * deviceLock, which pauses streaming, and they set it again when done, so register traffic and
 * frame reads share the one handle in turn.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.IO.Ports;
using EVNOTRO;
using System.Windows.Threading;
using System.Threading;
using MPSCircularGauge;
namespace EVNOTRO
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : Page
    {
        static int EQUIV_FIFO_DEPTH = 500 * 5;
        static int MAX_FIFO_BYTESIZE = EQUIV_FIFO_DEPTH * 3;
        /// <summary>
        /// Passed by ref to MA_Open and then handed to every register and data call below. All
        /// device traffic, from both the UI thread and the monitor thread, goes through this one
        /// handle.
        /// </summary>
        IntPtr ftHandle = new IntPtr(4);
        GEN_PARAM _GEN_PARAM;
        ChannelConfig _ChannelConfig;
        MonitorState mstate = new MonitorState();
        ValueClass.RegList _RegList = new ValueClass.RegList();
        /// <summary>
        /// Loop condition of the monitor thread. It is set to true just before the thread starts.
        /// </summary>
        Boolean IsRuning = true;
        /// <summary>
        /// Marked volatile so that the monitor thread sees a change made on the UI thread even when
        /// it tests the flag outside the lock. Handlers clear it inside deviceLock but set it back
        /// to true without taking the lock.
        /// </summary>
        volatile Boolean onOff = true;
        /// <summary>
        /// Guards only the streaming read and the clearing of onOff. The register reads and writes
        /// in the handlers run outside it and rely on onOff being false.
        /// </summary>
        readonly Object deviceLock = new Object();
        /// <summary>
        /// Receives 603 bytes on each streaming read. Bytes 603 to 605 are not written by that
        /// read.
        /// </summary>
        Byte[] frame = new Byte[606];
        /// <summary>
        /// Holds the 200 16-bit values taken from one frame. Each monitor cycle overwrites every
        /// entry, and only the monitor thread touches it.
        /// </summary>
        Int32[] samples = new Int32[200];
        Thread MonitorThead;
        /// <summary>
        /// Device setup waits for the Loaded event, so that the named buttons and text boxes from
        /// the XAML exist before any register value is shown in them.
        /// </summary>
        public MainPage()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);
 
        }
        /// <summary>
        /// Runs once when the page loads. It finds and opens the device, paints all 24 lamps and
        /// the two text boxes from the current register contents, and then starts the monitor
        /// thread. Every UI update here is queued through the dispatcher. Because this handler
        /// already runs on the UI thread, the queued updates are applied only after the handler
        /// returns.
        /// </summary>
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Channel 1, a baud rate of 25,000,000, SPI mode 0 and muted = 1 are filled in before
            // the struct is passed by ref to MA_AutoChannel and then to MA_Open.
            _GEN_PARAM.channel = 1;
            _GEN_PARAM.baudrate = 25 * 1000 * 1000;
            _GEN_PARAM.spimode = 0;
            _GEN_PARAM.muted =1;
            int State = SensimaDevice.MA_AutoChannel(ref _GEN_PARAM);
            // A result of 1 is treated as "no device". The page shows a message, asks the
            // application to shut down and returns, so MA_Open is never called and the monitor
            // thread is never started.
            if (State == 1)
            {
                EVNOTRO.MsgBox.Show("No device connection!", "Attention");
                System.Windows.Application.Current.Shutdown();
                return;
            }
            SensimaDevice.MA_Open(ref ftHandle, _GEN_PARAM, ref _ChannelConfig);
            // The gauge element binds to mstate, so the monitor thread updates it by setting
            // mstate.Freq instead of touching the control directly.
            AngleOut.DataContext = mstate;
            Byte _R03 = 0;
            Byte _state = 0;
            Byte _gpio = 0;
            // Reads the three status registers one after another, with a 30 ms pause after each
            // read. The same pauses follow register reads, and 50 ms pauses follow writes, in
            // every handler below.
            SensimaDevice.MA_ReadReg(ftHandle, 0x03, ref _R03);
            Thread.Sleep(30);
            SensimaDevice.MA_ReadReg(ftHandle, 0x04, ref _state);
            Thread.Sleep(30);
            SensimaDevice.MA_ReadReg(ftHandle, 0x05, ref _gpio);
            Thread.Sleep(30);
            // Register 0x03 maps bit 0 to R18 through bit 7 to R11, in descending button order.
            // For example, _R03 = 0x81 turns R18 and R11 green and leaves R17 to R12 gray.
            if ((_R03 & 0x01) == 0x01)
            {
                R18.Dispatcher.BeginInvoke(
               new Action(delegate()
               {
                   R18.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");
                   
               })
           );
            }
            else
            {
                R18.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R18.SetResourceReference(Button.BackgroundProperty, "StateGraylight");
           })
         );
            }
            if ((_R03 & 0x02) == 0x02)
            {
                R17.Dispatcher.BeginInvoke(
          new Action(delegate()
          {
              R17.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

          })
      );
            }
            else
            {
                R17.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R17.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_R03 & 0x04) == 0x04)
            {
                R16.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R16.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R16.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R16.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_R03 & 0x08) == 0x08)
            {
                R15.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R15.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R15.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R15.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_R03 & 0x10) == 0x10)
            {
                R14.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R14.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R14.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R14.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_R03 & 0x20) == 0x20)
            {
                R13.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R13.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R13.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R13.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_R03 & 0x40) == 0x40)
            {
                R12.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R12.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R12.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R12.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_R03 & 0x80) == 0x80)
            {
                R11.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R11.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R11.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R11.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            // Register 0x04 uses the same layout: bit 0 goes to R28 and bit 7 goes to R21.
            if ((_state & 0x01) == 0x01)
            {
                R28.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R28.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R28.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R28.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_state & 0x02) == 0x02)
            {
                R27.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R27.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R27.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R27.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_state & 0x04) == 0x04)
            {
                R26.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R26.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R26.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R26.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_state & 0x08) == 0x08)
            {
                R25.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R25.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R25.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R25.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_state & 0x10) == 0x10)
            {
                R24.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R24.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R24.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R24.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_state & 0x20) == 0x20)
            {
                R23.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R23.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R23.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R23.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_state & 0x40) == 0x40)
            {
                R22.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R22.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R22.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R22.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_state & 0x80) == 0x80)
            {
                R21.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R21.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R21.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R21.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            // Register 0x05 maps bit 0 to R38 through bit 7 to R31.
            if ((_gpio & 0x01) == 0x01)
            {
                R38.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R38.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R38.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R38.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_gpio & 0x02) == 0x02)
            {
                R37.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R37.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R37.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R37.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_gpio & 0x04) == 0x04)
            {
                R36.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R36.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R36.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R36.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_gpio & 0x08) == 0x08)
            {
                R35.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R35.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R35.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R35.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_gpio & 0x10) == 0x10)
            {
                R34.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R34.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R34.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R34.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_gpio & 0x20) == 0x20)
            {
                R33.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R33.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R33.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R33.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_gpio & 0x40) == 0x40)
            {
                R32.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R32.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R32.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R32.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
            if ((_gpio & 0x80) == 0x80)
            {
                R31.Dispatcher.BeginInvoke(
         new Action(delegate()
         {
             R31.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

         })
     );
            }
            else
            {
                R31.Dispatcher.BeginInvoke(
             new Action(delegate()
             {
                 R31.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

             })
         );
            }
                // Register 0x04 is read a second time, now as the zero setting, so the same byte
                // drives both the R28 to R21 lamps and the degree value in ZeroTextBox.
                Byte _Zero = 0;
                SensimaDevice.MA_ReadReg(ftHandle, 0x04, ref _Zero);
                Thread.Sleep(30);
                // The zero register byte is shown as degrees in steps of 360/256. For example, 128
                // shows as 180.
                double _iZero = Convert.ToDouble(_Zero);
                _iZero = _iZero * 360 / 256;
                ZeroTextBox.Dispatcher.BeginInvoke(
           new Action(delegate()
           {
               ZeroTextBox.Text = Math.Round(_iZero, 3).ToString();

           })
       );
                // Register 0x03 is read again as the BCT value and shown as a plain decimal from 0
                // to 255. The same byte also drives the R18 to R11 lamps.
                Byte _BCT = 0;
                SensimaDevice.MA_ReadReg(ftHandle, 0x03, ref _BCT);
                Thread.Sleep(30);
                BCTTextBox.Dispatcher.BeginInvoke(
                new Action(delegate()
                {
                    BCTTextBox.Text = Convert.ToString(_BCT);

                })
            );
                MonitorThead = new Thread(MonitorThread);


            // As a background thread it does not keep the process alive, so application shutdown
            // is not blocked by the endless monitor loop.
            MonitorThead.IsBackground = true;
            IsRuning = true;
            MonitorThead.Start();
        }
        /**
         * Monitor Thread
         */
        private void MonitorThread(object data)
        {
            // The loop has no delay of its own. Each pass either blocks in MA_ReadData or, while
            // onOff is false, goes straight round again.
            while (IsRuning)
            {
                // onOff is cleared, under deviceLock, by every handler that reads or writes
                // registers. The read below holds the same lock, so the handler waits for a read in
                // progress and no new one starts while the flag is false: register traffic and
                // streaming reads do not overlap on the same handle.
                if (onOff == true)
                {
                    // Any exception in a cycle, from the read, the parsing or the dispatch, is
                    // caught and dropped. That cycle then shows nothing new, and the loop simply
                    // tries again.
                    try
                    {
                        lock (deviceLock)
                        {
                            // The flag is tested again inside the lock because a handler may have
                            // cleared it between the outer test and taking the lock. Using
                            // continue here releases the lock and goes back to the loop test.
                            if (onOff == false) continue;
                            // Reads 603 bytes into frame. The parsing below depends on this exact
                            // count: 3 leading bytes plus 200 groups of 3 bytes each.
                            SensimaDevice.MA_ReadData(ftHandle, frame, 603);
                        }
                        int i = 0;
                        // Skips bytes 0 to 2. Each following 3-byte group supplies its first two
                        // bytes as a big-endian 16-bit value, and the third byte is ignored. For
                        // example, frame[3] = 0x40 and frame[4] = 0x00 give samples[0] = 16384.
                        // The loop visits j = 3, 6, …, 600, which fills exactly 200 samples.
                        for (int j = 3; j < 603; j = j + 3)
                        {
                            samples[i] = (frame[j] << 8) + frame[j + 1];
                            i = i + 1;
                        }
                        double _avg = 0;
                        // Takes the arithmetic mean of the 200 samples. The sum is kept in a
                        // double, so it cannot overflow.
                        for (int ii = 0; ii < 200; ii++)
                        {
                            _avg += samples[ii];
                        }
                        _avg = _avg / 200;
                        double _std = 0;
                       
                        // Computes the population standard deviation, dividing by 200 rather than
                        // 199. This is the sample spread in raw counts that the resolution
                        // estimate below uses.
                        for (int iii = 0; iii < 200; iii++)
                        {
                            _std += (samples[iii] - _avg) * (samples[iii] - _avg);
                        }
                        _std = Math.Sqrt(_std / 200);

               
                        // Maps the mean from 0 to 65536 counts onto 0 to 360 degrees, rounded to
                        // two decimals. For example, a mean of 16384 gives 16384 / 65536 * 360 =
                        // 90, and a mean of 49152 gives 270. The samples are averaged linearly, so
                        // a set that straddles the 0/65535 wrap averages to a value between the
                        // two ends rather than near 0.
                        double _angle = Math.Round(_avg / (Math.Pow(2, 16)) * 360, 2);
                        // The resolution estimate in bits is 16 - log2(6 * sigma), using the
                        // sample spread in raw 16-bit counts. For example, sigma = 1 gives 16 -
                        // 2.585 = 13.4, and sigma = 4 gives 16 - 4.585 = 11.4. A spread of 6 *
                        // sigma under one count, as when all samples are equal, gives the full 16.
                        double _resolution = Math.Round(16 - Math.Log(Math.Max(6 * _std, 1), 2), 1);
                        // The gauge is updated through its bound object straight from this worker
                        // thread, while the two text boxes below are updated through their
                        // dispatchers.
                        mstate.Freq =_angle;
                        mstate.FreqName = "";
                        // The text boxes belong to the UI thread, so their text is set by queuing
                        // a delegate. Each delegate captures this cycle's local values, so a later
                        // cycle cannot change what a queued update shows.
                        angleTextBox.Dispatcher.BeginInvoke(
                       new Action(delegate()
                       {
                           angleTextBox.Text = _angle.ToString();

                       })
                   );
                        resolutionTextBox.Dispatcher.BeginInvoke(
                 new Action(delegate()
                 {
                     resolutionTextBox.Text = _resolution.ToString();

                 })
             );
                    }
                    catch (Exception)
                    {
                       
                    }
                }
              
            }
        }

        /// <summary>
        /// Resets a text box to min when its text does not parse as a double or lies outside [min,
        /// max]. An in-range value is left untouched. For example, with min 0 and max 360, "abc"
        /// and "400" both become "0", while "12.5" stays as it is.
        /// </summary>
        private void isNumberic(TextBox textbox, int min, double max)
        {
            try
            {
                double value;
                if (double.TryParse(textbox.Text, out value))
                {
                    if (value < min || value > max)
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
       
        /// <summary>
        /// Each lamp button toggles its own bit of one register. The R1x buttons use register 0x03,
        /// R2x use 0x04, and R3x use 0x05. For example, R18 is bit 0x01 of 0x03, matching the lamp
        /// mapping used at load.
        /// </summary>
        private void R18_Click(object sender, RoutedEventArgs e)
        {
            changeState(R18,1, 0x03);
        }

        private void R17_Click(object sender, RoutedEventArgs e)
        {
            changeState(R17,0x02, 0x03);
        }
        /// <summary>
        /// Toggles the bits in iState within register iAdd using a read, XOR, write and read-back
        /// sequence. It then recolours only the clicked button and refreshes the zero and BCT text
        /// boxes from registers 0x04 and 0x03. It runs on the UI thread, so the UI is blocked for
        /// the whole sequence of roughly 200 ms of pauses plus device time.
        /// </summary>
        private void changeState(Button button,int iState, int iAdd)
        {

            // Taking the lock waits for any streaming read in progress to finish. Clearing onOff
            // then stops new reads until the end of this method.
            lock (deviceLock) { onOff = false; }
            Byte state= 0;
            SensimaDevice.MA_ReadReg(ftHandle,iAdd,ref state);
            Thread.Sleep(30);
            // XOR flips only the requested bit. For example, register 0x05 with iState 0x02 gives
            // 0x07, and calling it again gives 0x05 back.
            state = (Byte)(state^iState);
            SensimaDevice.MA_WriteReg_Restricted(ftHandle, iAdd, state, 1);
            Thread.Sleep(50);
            Byte state1 = 0;
            SensimaDevice.MA_ReadReg(ftHandle, iAdd, ref state1);
            Thread.Sleep(30);
            // The lamp reflects the value read back, not the value that was written. It is green
            // only if every bit of iState is set in that value. For example, writing 0x07 and
            // reading back 0x07 with iState 0x02 turns it green.
            if ((state1 & iState) == iState)
            {
                button.Dispatcher.BeginInvoke(
           new Action(delegate()
           {
               button.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

           })
       );
            }
            else
            {
                button.Dispatcher.BeginInvoke(
                   new Action(delegate()
                   {
                       button.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                   })
               );
            }
            // The zero and BCT boxes are refreshed after every toggle, because toggling a bit of
            // 0x04 or 0x03 changes those values too. The register 0x05 byte read here is not shown
            // anywhere.
            Byte _Zero = 0;
            Byte _gpio = 0;
            SensimaDevice.MA_ReadReg(ftHandle, 0x04, ref _Zero);
            Thread.Sleep(30);
            SensimaDevice.MA_ReadReg(ftHandle, 0x05, ref _gpio);
            Thread.Sleep(30);
            double _iZero = Convert.ToDouble(_Zero);
            _iZero = _iZero * 360 / 256;
            // Assigned directly rather than through the dispatcher, because this code runs on the
            // UI thread in a click handler. Calling changeState from another thread would break
            // this line.
            ZeroTextBox.Text = Math.Round(_iZero, 3).ToString();
            Byte _BCT = 0;
            SensimaDevice.MA_ReadReg(ftHandle, 0x03, ref _BCT);
            Thread.Sleep(30);
            BCTTextBox.Text = Convert.ToString(_BCT);
            // Resumes streaming. The monitor thread sees the change on its next pass.
            onOff = true;
        }
 
        private void R16_Click(object sender, RoutedEventArgs e)
        {
            changeState(R16,0x04, 0x03);
        }

        private void R15_Click(object sender, RoutedEventArgs e)
        {
            changeState(R15,0x08, 0x03);
        }

        private void R14_Click(object sender, RoutedEventArgs e)
        {
            changeState(R14,0x10, 0x03);
        }
        private void R13_Click(object sender, RoutedEventArgs e)
        {
            changeState(R13,0x20, 0x03);
        }

        private void R12_Click(object sender, RoutedEventArgs e)
        {
            changeState(R12,0x40, 0x03);
        }

        private void R11_Click(object sender, RoutedEventArgs e)
        {
            changeState(R11,0x80, 0x03);
        }

        /// <summary>
        /// Register 0x04 bits back the R28 to R21 lamps. Because that register is also the zero
        /// setting, each toggle here changes the zero angle by a multiple of 360/256 degrees.
        /// </summary>
        private void R28_Click(object sender, RoutedEventArgs e)
        {
            changeState(R28,0x01, 0x04);
        }

        private void R27_Click(object sender, RoutedEventArgs e)
        {
            changeState(R27,0x02, 0x04);
        }

        private void R26_Click(object sender, RoutedEventArgs e)
        {
            changeState(R26,0x04, 0x04);
        }

        private void R25_Click(object sender, RoutedEventArgs e)
        {
            changeState(R25,0x08, 0x04);
        }

        private void R24_Click(object sender, RoutedEventArgs e)
        {
            changeState(R24,0x10, 0x04);
        }

        private void R23_Click(object sender, RoutedEventArgs e)
        {
            changeState(R23,0x20, 0x04);
        }

        private void R22_Click(object sender, RoutedEventArgs e)
        {
            changeState(R22,0x40, 0x04);
        }

        private void R21_Click(object sender, RoutedEventArgs e)
        {
            changeState(R21,0x80, 0x04);
        }

        /// <summary>
        /// R34 and R33 toggle bits 0x10 and 0x20 of register 0x05, the same bits that light them at
        /// load.
        /// </summary>
        private void R34_Click(object sender, RoutedEventArgs e)
        {
            changeState(R34,0x10, 0x05);
        }

        private void R33_Click(object sender, RoutedEventArgs e)
        {
            changeState(R33,0x20, 0x05);
        }
        /// <summary>
        /// When Enter is pressed, converts the degree value in ZeroTextBox into a byte for register
        /// 0x04, writes it and reads it back. It then repaints the register 0x04 and 0x05 lamps and
        /// shows the read-back angle. Streaming is paused for the whole sequence, and onOff is set
        /// true on every return path shown, including both input errors.
        /// </summary>
        private void ZeroTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Pauses streaming before any input check, so each early return below has to set
                // onOff back to true itself.
                lock (deviceLock) { onOff = false; }
                double inputZero = 0;
                bool isNum = double.TryParse(ZeroTextBox.Text,out inputZero);
                if(isNum)
                {
                    // Both 0 and 360 are accepted. 360 is a whole turn, so it writes the same
                    // register value as 0.
                    if(inputZero<0 || inputZero>360)
                    {
                        EVNOTRO.MsgBox.Show("The input range is not correct", "Attention");
                        onOff = true;
                        return;
                    }
                }
                else
                {
                    EVNOTRO.MsgBox.Show("Please verify that you have entered the zero(deg) correctly", "Attention");
                    onOff = true;
                    return;
                }
               
                // 1.40625 equals 360/256, so this snaps the input to the nearest register step.
                // For example, 10 becomes round(7.111) = 7 steps, giving 9.84375. Math.Round
                // rounds exact halves to even, so 0.703125 (0.5 steps) snaps to 0 and 2.109375
                // (1.5 steps) snaps to 2.8125.
                double snappedZero = (Math.Round((inputZero / 1.40625), 0)) * 1.40625;  //Zero is calculated by this formulas
               // The snapped angle is scaled onto 4096 counts a turn, so each step is 16 counts.
               // For example, 90 gives 90/360*4096 = 1024, 45 gives 512 and 358.59375 gives 4080.
               int newZero = (int)Math.Round(snappedZero/360*4096);
                // Only bits 4..11 of the 12-bit value go into the 8-bit register, and the low
                // nibble is dropped. For example, 1024 (0x400) becomes 64, 512 becomes 32 and 4080
                // (0xFF0) becomes 255. 360 gives 4096, whose bits 4..11 are 0, the same as 0.
                Byte _Zero = (Byte)(((newZero & 0xff0) >> 4) & (0x00ff));
                // Writes the zero byte into register 0x04, the same register the R28 to R21 lamp
                // row mirrors.
                SensimaDevice.MA_WriteReg_Restricted(ftHandle, 0x04, _Zero, 1);
                Thread.Sleep(50);
                Byte _gpio = 0;
                // The read-back value overwrites _Zero. From here on, the lamps and the text
                // box show what the sensor actually holds, not what was computed above.
                SensimaDevice.MA_ReadReg(ftHandle, 0x04, ref _Zero);
                Thread.Sleep(30);
                SensimaDevice.MA_ReadReg(ftHandle, 0x05, ref _gpio);
                Thread.Sleep(30);
                // Repaints R28 to R21 from the read-back byte, using the same bit order as at
                // load. The new zero value and these lamps therefore always agree.
                if ((_Zero & 0x01) == 0x01)
                {
                    R28.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R28.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R28.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R28.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_Zero & 0x02) == 0x02)
                {
                    R27.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R27.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R27.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R27.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_Zero & 0x04) == 0x04)
                {
                    R26.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R26.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R26.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R26.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_Zero & 0x08) == 0x08)
                {
                    R25.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R25.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R25.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R25.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_Zero & 0x10) == 0x10)
                {
                    R24.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R24.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R24.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R24.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_Zero & 0x20) == 0x20)
                {
                    R23.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R23.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R23.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R23.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_Zero & 0x40) == 0x40)
                {
                    R22.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R22.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R22.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R22.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_Zero & 0x80) == 0x80)
                {
                    R21.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R21.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R21.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R21.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                // Register 0x05 is re-read and its lamps repainted as well, even though only 0x04
                // was written.
                if ((_gpio & 0x01) == 0x01)
                {
                    R38.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R38.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R38.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R38.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_gpio & 0x02) == 0x02)
                {
                    R37.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R37.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R37.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R37.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_gpio & 0x04) == 0x04)
                {
                    R36.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R36.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R36.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R36.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_gpio & 0x08) == 0x08)
                {
                    R35.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R35.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R35.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R35.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_gpio & 0x10) == 0x10)
                {
                    R34.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R34.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R34.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R34.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_gpio & 0x20) == 0x20)
                {
                    R33.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R33.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R33.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R33.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_gpio & 0x40) == 0x40)
                {
                    R32.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R32.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R32.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R32.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_gpio & 0x80) == 0x80)
                {
                    R31.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R31.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R31.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R31.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                // The read-back byte is shown in the same steps of 360/256. For example, a
                // register value of 64 shows as 90 and 255 shows as 358.594. This is the same
                // scaling used at load and in changeState.
                double _iZero= Convert.ToDouble(_Zero);
                _iZero = _iZero * 360 / 256;
                ZeroTextBox.Dispatcher.BeginInvoke(
           new Action(delegate()
           {
               ZeroTextBox.Text = Math.Round(_iZero, 3).ToString();

           })
       );
                // Streaming resumes only after all the reads above. The UI updates queued through
                // the dispatcher may still be pending at this point.
                onOff = true;
            }
        }

        /// <summary>
        /// When Enter is pressed, validates BCTTextBox as an integer from 0 to 255, writes it to
        /// register 0x03, reads the register back and repaints the R18 to R11 lamps from the value
        /// read back. BCTTextBox keeps the typed text and is not refreshed from the read-back.
        /// </summary>
        private void BCTTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                lock (deviceLock) { onOff = false; }
                int inputBCT = 0;
                // int.TryParse accepts only whole numbers, so "12.5" goes to the error message.
                // The range check that follows lets Convert.ToByte below receive only values from
                // 0 to 255.
                bool isNum = int.TryParse(BCTTextBox.Text,out inputBCT);
                if (isNum)
                {
                    if (inputBCT < 0 || inputBCT > 255)
                    {
                        EVNOTRO.MsgBox.Show("The input range is not correct", "Attention");
                        onOff = true;
                        return;
                    }
                }
                else
                {
                    EVNOTRO.MsgBox.Show("Please verify that you have entered the BCT correctly", "Attention");
                    onOff = true;
                    return;
                }
                // Writes the whole byte at once, unlike the lamp buttons, which flip single bits.
                // For example, entering 129 (0x81) sets the bits behind R18 and R11 and clears the
                // other six.
                SensimaDevice.MA_WriteReg_Restricted(ftHandle, 0x03, Convert.ToByte(inputBCT), 1);
                Thread.Sleep(50);
                Byte _BCT = 0;
                SensimaDevice.MA_ReadReg(ftHandle, 0x03, ref _BCT);
                Thread.Sleep(30);
                // The lamps follow the read-back byte with the same mapping as at load: bit 0 goes
                // to R18 and bit 7 goes to R11.
                if ((_BCT & 0x01) == 0x01)
                {
                    R18.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R18.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R18.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R18.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_BCT & 0x02) == 0x02)
                {
                    R17.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R17.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R17.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R17.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_BCT & 0x04) == 0x04)
                {
                    R16.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R16.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R16.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R16.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_BCT & 0x08) == 0x08)
                {
                    R15.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R15.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R15.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R15.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_BCT & 0x10) == 0x10)
                {
                    R14.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R14.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R14.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R14.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_BCT & 0x20) == 0x20)
                {
                    R13.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R13.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R13.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R13.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_BCT & 0x40) == 0x40)
                {
                    R12.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R12.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R12.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R12.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                if ((_BCT & 0x80) == 0x80)
                {
                    R11.Dispatcher.BeginInvoke(
            new Action(delegate()
            {
                R11.SetResourceReference(Button.BackgroundProperty, "StateGreenlight");

            })
        );
                }
                else
                {
                    R11.Dispatcher.BeginInvoke(
                    new Action(delegate()
                    {
                        R11.SetResourceReference(Button.BackgroundProperty, "StateGraylight");

                    })
                );
                }
                // Resumes streaming after the write and read-back. The early returns above set
                // onOff to true on their own.
                onOff = true;
            }

        }
    }
}
