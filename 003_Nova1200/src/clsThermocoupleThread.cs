/*
 * Polls a thermocouple on a background thread and reports each reading and any failure to the
 * owner. StartProcess starts ThreadLoop, which waits a second, opens the device, then reads every
 * channel in turn until RequestStop sets the volatile flag. Results and errors are posted through
 * the sync target with BeginInvoke, so the callbacks run on the target's thread rather than the
 * polling thread. CheckStatus reports whether the shared static thread is still running.
 */
using System;
using System.Linq;
using System.Threading;
using System.Diagnostics;

namespace Nova1200
{
    public class clsThermocoupleThread
    {
        private volatile bool _RequestStop;
        /// <summary>
        /// The thread is static, so every instance shares the last thread started. The sync target
        /// and callbacks are the instance's own; without a sync target nothing is posted.
        /// </summary>
        private static Thread _thread;
        private System.ComponentModel.ISynchronizeInvoke _synch;
        private ProcessStatus _status = null;
        private ErrorHandler _errorMessage = null;

        private clsThermocouple _thermocouple;
        public clsThermocouple thermocouple
        {
            get { return _thermocouple; }
            set { _thermocouple = value; }
        }

        public delegate void ErrorHandler(string pSource, string pMessage, string pInnerException, string pHelpLink);
        public delegate void ProcessStatus(DateTime pWhenRead, double pTemperature, eBlock pBlock);


        /// <summary>
        /// Only this constructor creates a thermocouple. After the parameterless one, thermocouple
        /// must be assigned before StartProcess, which reads its settings to name the thread.
        /// </summary>
        public clsThermocoupleThread(System.ComponentModel.ISynchronizeInvoke syn, ProcessStatus notify, ErrorHandler errorMessage)
        {
            _synch = syn;
            _status = notify;
            _errorMessage = errorMessage;
            thermocouple = new clsThermocouple();
        }

        public clsThermocoupleThread()
        {
            _synch = null;
            _status = null;
            _errorMessage = null;
        }

        public void StartProcess()
        {
            try
            {
                _RequestStop = false;
                _thread = new Thread(this.ThreadLoop);
                _thread.IsBackground = true;
                // The name is the block plus "ThermocoupleThread", e.g.
                // "PrimaryThermocoupleThread" for the primary block.
                _thread.Name = thermocouple.ThermocoupleSettings.Block.ToString() + "ThermocoupleThread";
                _thread.Start();
            }
            catch (Exception ex)
            {
                SendError(thermocouple.ThermocoupleSettings.Block, ex);
            }
        }

        #region Thread

        private void ThreadLoop()
        {
            DateTime whenRead;
            double temperature=0;

            try
            {
                Thread.Sleep(1000);
                if (thermocouple.OpenThermocouple())
                {
                    while (!_RequestStop)
                    {
                        // The stop flag is also checked per channel, so a stop request ends the
                        // pass without reading the remaining channels.
                        for (int i = 0; i < thermocouple.ReadChannels.Count() && !_RequestStop; i++)
                        {
                            // Channel 0 is reported as Primary unless this thread belongs to the
                            // Secondary block; every later channel is requested with true and
                            // reported as Secondary. For example, with two channels on a Primary
                            // block, channel 0 goes to Primary and channel 1 to Secondary.
                            if (i > 0 || thermocouple.ThermocoupleSettings.Block == eBlock.Secondary)
                            {
                                thermocouple.RequestReading(thermocouple.ReadChannels[i], out whenRead, out temperature, true);
                                UpdateStatus(whenRead, temperature, eBlock.Secondary);
                            }
                            else
                            {
                                thermocouple.RequestReading(thermocouple.ReadChannels[i], out whenRead, out temperature, false);
                                UpdateStatus(whenRead, temperature, eBlock.Primary);
                            }
                        }
                    }
                }else
                {
                   throw new Exception (string.Format("Couldn't open device type {0}.",thermocouple.ThermocoupleSettings.ThermocoupleModel.ToString()));
                }

            }
            catch (Exception ex)
            {
                SendError(thermocouple.ThermocoupleSettings.Block, ex);
            }

            // Drops the device reference after the loop ends, so a new thermocouple must be
            // assigned before starting again.
            thermocouple = null;
        }

        private void UpdateStatus(DateTime pWhenRead, double pTemperature, eBlock pBlock)
        {
            object[] args = new object[] { pWhenRead, pTemperature, pBlock };
            // Without a sync target the reading is dropped. BeginInvoke returns at once, so the
            // polling thread does not wait for the handler.
            if (_synch != null)
                _synch.BeginInvoke(_status, args);
        }

        private void SendError(eBlock pBlock, Exception ex)
        {
            object[] args = new object[4];
            args[0] = "Thermocouple (" + pBlock.ToString() + ") " + ex.Source;
            args[1] = ex.Message;
            // A missing inner exception or help link becomes an empty string, so the last two
            // handler arguments are never null.
            if (ex.InnerException == null)
                args[2] = "";
            else
                args[2] = ex.InnerException.Message;

            if (ex.HelpLink == null)
                args[3] = "";
            else
                args[3] = ex.HelpLink;
            if (_synch != null)
                _synch.BeginInvoke(_errorMessage, args);
        }

        #endregion

        public void RequestStop()
        {
            _RequestStop = true;
        }

        public bool CheckStatus()
        {
            // Dereferences the static thread, so StartProcess must have been called on some
            // instance first. The result reflects the most recently started thread, not
            // necessarily this instance's.
            if (_thread.ThreadState == System.Threading.ThreadState.Stopped)
                return false;
            else
                return true;
        }
    }
}
