using System;
using System.Threading;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// Toggles the alive pin every Timer interval and reports sample insertion changes; the static
    /// fields are shared by all instances.
    /// </summary>
    public class clsWatchDogThread
    {
        private volatile bool _RequestStop;
        public static Thread _thread;
        private static System.ComponentModel.ISynchronizeInvoke _synch;
        private static ProcessStatus _processStatus = null;
        private static SampleStatus _sampleStatus = null;
        private static ErrorHandler _errorMessage = null;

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
            WatchDog = new clsWatchDog();
        }

        public clsWatchDogThread()
        {
            _synch = null;
            _processStatus = null;
            _sampleStatus = null;
            _errorMessage = null;
        }

        public void StartProcess()
        {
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

                // With no settings OpenBoard throws, so the error is reported through the catch.
                if (WatchDog.WatchDogSettings == null)
                    _RequestStop = true;

                if (WatchDog.OpenBoard())
                {
                    UpdateSampleStatus(SampleIsInserted);
                    while (!_RequestStop)
                    {
                        // The alive output alternates each cycle, so one full on/off heartbeat
                        // spans two Timer intervals.
                        pulse = !pulse; //toggle the pulse

                        //if there is no watchdog board then just give a status
                        if (WatchDog.WatchDogSettings.IOBoardModel == eIOBoardModel.None)
                        {
                            UpdateProcessStatus("Watchdog: " + pulse.ToString());
                        }
                        else
                        {
                            WatchDog.WritePin(WatchDog.WatchDogSettings.AlivePin, pulse);
                            SampleIsInserted = WatchDog.ReadPin(WatchDog.WatchDogSettings.SampleSensorPin);
                            // Notifies only on a change, not on every poll.
                            if (SampleIsInserted != lastSampleSensorStatus)
                            {
                                lastSampleSensorStatus = SampleIsInserted;
                                UpdateSampleStatus(SampleIsInserted);
                            }
                        }
                        Thread.Sleep(WatchDog.WatchDogSettings.Timer);
                    }
                    // Only reached after a stop request; an exception skips it and leaves the
                    // board open.
                    WatchDog.CloseBoard();
                }
            }
            catch (Exception ex)
            {
                SendError(ex);
            }
            WatchDog = null;
        }
        
        private static void UpdateProcessStatus(string msg)
        {
            object[] args = new object[] { msg };
            _synch.BeginInvoke(_processStatus, args);
        }

        private static void UpdateSampleStatus(bool msg)
        {
            object[] args = new object[] { msg };
            _synch.BeginInvoke(_sampleStatus, args);
        }

        private static void SendError(Exception ex)
        {
            object[] args = new object[4];
            args[0] = "Watchdog:  " + ex.Source;
            args[1] = ex.Message;
            // Unlike the thermocouple thread, a null inner exception or help link is passed on
            // unchanged.
            args[2] = ex.InnerException == null ? null : ex.InnerException.Message;
            args[3] = ex.HelpLink;
            _synch.BeginInvoke(_errorMessage, args);
        }

        #endregion
        /// <summary>
        /// The setter clamps the rate, which the loop picks up on its next sleep.
        /// </summary>
        public void SetRate(int pRate)
        {
            WatchDog.WatchDogSettings.Timer = pRate;
        }

        public void RequestStop()
        {
            _RequestStop = true;
        }

        public bool CheckStatus()
        {
            if (_thread == null)
                return false;
            if (_thread.ThreadState == System.Threading.ThreadState.Stopped)
                return false;
            else
                return true;
        }
    }
}
