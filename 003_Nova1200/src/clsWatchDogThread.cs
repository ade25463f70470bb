/*
 * Runs the watchdog loop on a background thread. StartProcess starts ThreadLoop, which opens the
 * board, then each Timer period flips the alive pin and polls the sample sensor until RequestStop
 * sets the volatile flag. Status text, sample changes and errors go to the owner's delegates
 * through BeginInvoke on the sync object. When the loop exits, by stop or by error, the board is
 * closed and the WatchDog reference is cleared, so a new clsWatchDog with settings must be
 * assigned before a restart.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// Toggles the alive pin every Timer interval and reports sample insertion changes; the static
    /// thread is shared by all instances, and without a sync object nothing is reported.
    /// </summary>
    public class clsWatchDogThread
    {
        private volatile bool _RequestStop;
        public static Thread _thread;
        private System.ComponentModel.ISynchronizeInvoke _synch;
        private ProcessStatus _processStatus = null;
        private SampleStatus _sampleStatus = null;
        private ErrorHandler _errorMessage = null;

        /// <summary>
        /// Kept for the life of the instance across runs; the first run starts by reporting false.
        /// </summary>
        private bool SampleIsInserted = false;

        private clsWatchDog _WatchDog;
        public clsWatchDog WatchDog
        {
            get { return _WatchDog; }
            set { _WatchDog = value; }
        }

        public delegate void ErrorHandler(string pSource, string pMessage, string pInnerException, string pHelpLink);
        public delegate void ProcessStatus(string pMessage);
        public delegate void SampleStatus(bool pSampleInserted);

        public clsWatchDogThread(System.ComponentModel.ISynchronizeInvoke syn, ProcessStatus processStatus, SampleStatus sampleStatus, ErrorHandler errorMessage)
        {
            _synch = syn;
            _processStatus = processStatus;
            _sampleStatus = sampleStatus;
            _errorMessage = errorMessage;
            // WatchDog is created here but its settings are not, so WatchDogSettings must be
            // assigned before StartProcess.
            WatchDog = new clsWatchDog();
        }

        public clsWatchDogThread()
        {
            _synch = null;
            _processStatus = null;
            _sampleStatus = null;
            _errorMessage = null;
            WatchDog = new clsWatchDog();
        }

        public void StartProcess()
        {
            _RequestStop = false;
            _thread = new Thread (this.ThreadLoop);
            _thread.IsBackground = true;
            _thread.Name = "WatchDogThread";
            _thread.Start();
        }

        #region Thread

        private void ThreadLoop()
        {
            try
            {
                bool pulse = false;
                bool lastSampleSensorStatus = SampleIsInserted;

                if (WatchDog.WatchDogSettings == null)
                    _RequestStop = true;

                if (WatchDog.OpenBoard())
                {
                    // The owner gets the starting sample state once, before any pin is read; after
                    // that only changes are reported.
                    UpdateSampleStatus(SampleIsInserted);
                    while (!_RequestStop)
                    {
                        // Pulse flips each period, so at the default Timer of 2000 the alive pin
                        // holds each level for 2 s and completes a high-low cycle every 4 s.
                        pulse = !pulse; //toggle the pulse

                        //if there is no watchdog board then just give a status
                        if (WatchDog.WatchDogSettings.IOBoardModel == eIOBoardModel.None)
                        {
                            // With no board there is no pin to drive, so the toggling only shows
                            // up as "Watchdog: True" or "Watchdog: False", and the sample sensor
                            // is not read.
                            UpdateProcessStatus("Watchdog: " + pulse.ToString());
                        }
                        else
                        {
                            WatchDog.WritePin(WatchDog.WatchDogSettings.AlivePin, pulse);
                            SampleIsInserted = WatchDog.ReadPin(WatchDog.WatchDogSettings.SampleSensorPin);
                            if (SampleIsInserted != lastSampleSensorStatus)
                            {
                                lastSampleSensorStatus = SampleIsInserted;
                                UpdateSampleStatus(SampleIsInserted);
                            }
                        }
                        // Timer is read on each pass, so a SetRate call takes effect from the next
                        // sleep.
                        Thread.Sleep(WatchDog.WatchDogSettings.Timer);
                    }
                    // Only reached after a stop request; after an exception the catch closes the
                    // board.
                    WatchDog.CloseBoard();
                }
            }
            catch (Exception ex)
            {
                SendError(ex);
                WatchDog.CloseBoard();
            }
            WatchDog = null;
        }
        
        private void UpdateProcessStatus(string msg)
        {
            object[] args = new object[] { msg };
            if (_synch != null)
                _synch.BeginInvoke(_processStatus, args);
        }

        private void UpdateSampleStatus(bool pSampleInserted)
        {
            object[] args = new object[] { pSampleInserted };
            if (_synch != null)
                _synch.BeginInvoke(_sampleStatus, args);
        }

        private void SendError(Exception ex)
        {
            object[] args = new object[4];
            args[0] = "Watchdog:  " + ex.Source;
            args[1] = ex.Message;
            // Unlike the thermocouple thread, a missing inner exception or help link is passed on
            // as null.
            args[2] = ex.InnerException == null ? null : ex.InnerException.Message;
            args[3] = ex.HelpLink;
            if (_synch != null)
                _synch.BeginInvoke(_errorMessage, args);
        }

        #endregion
        public void SetRate(int pRate)
        {
            // Goes through the Timer setter, so the rate is clamped to 400..10000 ms.
            WatchDog.WatchDogSettings.Timer = pRate;
        }

        public void RequestStop()
        {
            _RequestStop = true;
        }

        public bool CheckStatus()
        {
            // The thread is static, so this reports the last thread started by any instance. It
            // returns false when none has been started.
            if (_thread == null)
                return false;
            if (_thread.ThreadState == System.Threading.ThreadState.Stopped)
                return false;
            else
                return true;
        }
    }
}
