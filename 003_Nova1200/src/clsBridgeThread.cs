/*
 * Runs a reading loop on one background thread: it opens the bridge, requests readings repeatedly
 * and sorts each result into a status update, a timeout or an error posted to the owner's sync
 * object. Exceptions in a row trigger a reconnect sequence up to a fixed count, after which each
 * further exception is reported instead. StartProcess begins the loop, RequestStop ends it after
 * the current reading, and CheckStatus tells whether the last started thread is still alive.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

namespace Nova1200
{
    /// <summary>
    /// Takes bridge readings on a background thread and posts results, timeouts and errors through
    /// ISynchronizeInvoke. The thread is static, so a second instance replaces that of the first.
    /// Without a sync object (the parameterless constructor) nothing is posted.
    /// </summary>
    public class clsBridgeThread
    {
        /// <summary>
        /// The three delegates match, in order, the argument arrays built by SendError,
        /// UpdateStatus and BridgeTimedOut; a mismatch would fail only when BeginInvoke runs them.
        /// </summary>
        public delegate void ErrorHandler(string pSource, string pMessage, string pInnerException, string pHelpLink);
        public delegate void ProcessStatus(DateTime WhenRead, decimal DValue, long Capacitance);
        public delegate void TimedOut(DateTime WhenRead);

        /// <summary>
        /// Marked volatile so the loop thread sees a RequestStop made on another thread.
        /// </summary>
        private volatile bool _RequestStop = false;
        private static Thread _thread;
        private ISynchronizeInvoke _synch;
        private ProcessStatus _status;
        private TimedOut _timeout;
        private ErrorHandler _errorMessage;

        /// <summary>
        /// With a limit of 5, the first four exceptions in a row trigger a reconnect, and the fifth
        /// and later ones are sent as errors.
        /// </summary>
        const int MaximumTimeoutErrors = 5;

        public clsBridge bridge;

        //Constructors
        public clsBridgeThread(ISynchronizeInvoke syn, ProcessStatus notify, TimedOut timeout, ErrorHandler errorMessage)
        {
            _synch = syn;
            _status = notify;
            _timeout = timeout;
            _errorMessage = errorMessage;
            bridge = new clsBridge();
        }
        public clsBridgeThread()
        {
            _synch = null;
            _status = null;
            _errorMessage = null;
        }

        //Thread Methods
        public void StartProcess()
        {
            try
            {
                _RequestStop = false;
                // A new thread replaces the static reference, so CheckStatus afterwards tracks
                // only this one even if an older loop is still running.
                _thread = new Thread(ThreadLoop);
                _thread.IsBackground = true;
                _thread.Name = "BridgeThread";
                _thread.Start();
            }
            catch (Exception ex)
            {
                SendError(ex);
            }
        }
        private void ThreadLoop()
        {
            int TimeoutErrorCounter = 0;
            DateTime WhenRead = DateTime.Now;

            // A bridge without settings ends the loop at once without posting anything; a failed
            // OpenBridge likewise posts nothing, and the thread ends.
            if (bridge.BridgeSettings == null)
            {
                _RequestStop = true;
            }
            else if (bridge.OpenBridge())
            {
                while (!_RequestStop)
                {
                    try
                    {
                        decimal DValue;
                        long Capacitance;
                        if (bridge.RequestReading(out WhenRead, out DValue, out Capacitance))
                        {
                            //Is the bridge reading Open Loop or Short Ciruit
                            if((Capacitance == Int32.MaxValue) || (Capacitance == Int32.MinValue))
                            {
                                // Clamped capacitance values come back as Int32 limits and are
                                // posted as timeouts, but the counter still resets because the
                                // bridge did answer.
                                BridgeTimedOut(WhenRead);
                            }
                            else
                            {
                                UpdateStatus(WhenRead, DValue, Capacitance);
                            }
                            TimeoutErrorCounter = 0;
                        }
                        else
                        {
                            // An invalid reading without an exception posts a timeout and leaves
                            // TimeoutErrorCounter as it is.
                            BridgeTimedOut(WhenRead);
                        }
                    }

                    catch (Exception ex)
                    {
                        if (TimeoutErrorCounter < MaximumTimeoutErrors - 1) //System has experienced timeouts.  Reset connection and continue to request readings.
                        {
                            TimeoutErrorCounter++;
                            BridgeTimedOut(WhenRead);
                            bridge.Clear();
                            bridge.Reset();
                            bridge.CloseBridge();
                            // The reconnect waits one full reading delay between closing and
                            // reopening. The OpenBridge result is ignored, so the loop keeps
                            // requesting readings either way.
                            Thread.Sleep(bridge.BridgeSettings.ReadingDelayMilliSecs);
                            bridge.OpenBridge();
                        }
                        else  //  Connection has been reset after timeouts.  Report the error.
                        {
                            SendError(ex);
                            TimeoutErrorCounter++;
                        }
                    }
                }
                bridge.CloseBridge();
            }
            // The bridge reference is cleared when the loop ends, so this instance holds no bridge
            // after its thread stops.
            bridge = null;
        }
        private void UpdateStatus(DateTime WhenRead, decimal DValue, long Capacitance)
        {
            Object[] args = new Object[3];
            args[0] = WhenRead;
            args[1] = DValue;
            args[2] = Capacitance;
            // BeginInvoke queues the call on the sync object's thread and returns at once, so the
            // loop never waits for the handler; with no sync object the update is dropped.
            if (_synch != null) { _synch.BeginInvoke(_status, args); }
        }
        private void BridgeTimedOut(DateTime WhenRead)
        {
            Object[] args = new Object[1];
            args[0] = WhenRead;
            if (_synch != null) { _synch.BeginInvoke(_timeout, args); }
        }
        private void SendError(Exception ex)
        {
            Object[] args = new Object[4];
            // A null inner exception or help link becomes an empty string, so handlers receive
            // empty text rather than null for those two.
            args[0] = "Bridge:  " + ex.Source;
            args[1] = ex.Message;
            if(ex.InnerException == null)
            { args[2] = "";}
            else
            { args[2] = ex.InnerException.Message;}
            if(ex.HelpLink == null)
            { args[3] = "";}
            else
            { args[3] = ex.HelpLink;}
            if (_synch != null) { _synch.BeginInvoke(_errorMessage, args); }

        }
        /// <summary>
        /// The flag is checked only between readings, so the loop stops after the current
        /// RequestReading finishes, which can take seconds while it retries.
        /// </summary>
        public void RequestStop()
        {
            _RequestStop = true;
        }
        /// <summary>
        /// Reads the static thread, so it answers for the most recently started loop from any
        /// instance, and returns false before any start.
        /// </summary>
        public bool CheckStatus()
        {
            if (_thread == null) { return false; }
            else
            {
                if(_thread.ThreadState == System.Threading.ThreadState.Stopped){ return false; }
                else { return true; }
            }
        }
    }
}
