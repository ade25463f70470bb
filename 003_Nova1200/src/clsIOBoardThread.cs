/*
 * Runs a background thread that drives one I/O board's heat pin through a timed on/off cycle and
 * reports failures to a handler on another thread. StartProcess creates the thread, which runs
 * ThreadLoop. ThreadLoop polls the volatile stop flag and reads amHeating, heatTimeOn and
 * heatTimeOff from the shared ioboard object on each pass. RequestStop, called from another
 * thread, sets that flag and drives both pins low. CheckStatus reports whether the thread is still
 * alive. Every error goes through SendError, which posts it with BeginInvoke on the static sync
 * object.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace Nova1200
{
    public class IOBoardCommunicationError : Exception {
        const string startMessage = "Communication error";
        /// <summary>
        /// The message becomes "Communication error: &lt;Message&gt;", and Source carries the block
        /// name. SendError later puts its own "I/O Board (block)" prefix in front of Source.
        /// </summary>
        public IOBoardCommunicationError(string Message, Exception inner, eBlock block) : base(string.Format("{0}: {1}", startMessage, Message), inner)
        {
            HelpLink = "IOBoardCommunicationError";
            Source = "I/O Board (" + block.ToString() + ")";
        }
    }
    public class clsIOBoardThread
    {
        public delegate void ErrorHandler(string pSource, string pMessage, string pInnerException, string pHelpLink);
        /// <summary>
        /// Volatile, so the worker's loop sees a value that RequestStop sets on another thread
        /// without a stale cached read.
        /// </summary>
        private volatile bool _RequestStop;
        /// <summary>
        /// The sync object and handler are static, so a second instance overwrites the first
        /// instance's values. Each instance has its own thread.
        /// </summary>
        public Thread _thread;
        private static ISynchronizeInvoke _synch;
        private static ErrorHandler _errorMessage;
        public clsIOBoard ioboard;

        public clsIOBoardThread(ISynchronizeInvoke syn, ErrorHandler errorMessage)
        {
            _synch = syn;
            _errorMessage = errorMessage;
            ioboard = new clsIOBoard();
        }

        /// <summary>
        /// ioboard.BlockSettings must already be set, because the thread name reads its Block. A
        /// failure here is sent to the error handler rather than thrown to the caller.
        /// </summary>
        public void StartProcess()
        {
            try
            {
                this._RequestStop = false;
                _thread = new Thread(new ThreadStart(this.ThreadLoop));
                _thread.IsBackground = true;
                _thread.Name = "IOBoardThread(" + ioboard.BlockSettings.Block.ToString() + ")";
                _thread.Start();
            }
            catch (Exception ex)
            {
                SendError(ioboard.BlockSettings.Block, ex);
            }
        }
        /// <summary>
        /// Opens the board, forces heat and cooling off, then repeats the heat cycle until a stop
        /// is requested. The board is closed when the loop ends or fails, and ioboard is cleared
        /// after any exit.
        /// </summary>
        private void ThreadLoop()
        {
            try
            {
                if (ioboard.BlockSettings == null)
                {
                    this._RequestStop = true;
                }

                // If the board fails to open, the heat loop never runs and the thread ends with
                // ioboard cleared.
                if (ioboard.OpenBoard(1000))
                {
                    ioboard.WritePin(ioboard.BlockSettings.HeatPin, false);
                    ioboard.WritePin(ioboard.BlockSettings.CoolingPin, false);
                    while (this._RequestStop == false)
                    {
                        // Each pass holds the heat pin high for heatTimeOn ms and then low for
                        // heatTimeOff ms, and a zero skips that half. For example, 1000/0 keeps
                        // the pin high and checks the stop flag once a second. When not heating,
                        // the loop polls every 100 ms. A stop can therefore take up to one full
                        // on+off period to be seen.
                        if (ioboard.amHeating)
                        {
                            if (ioboard.heatTimeOn > 0)
                            {
                                ioboard.WritePin(ioboard.BlockSettings.HeatPin, true);
                                Thread.Sleep(ioboard.heatTimeOn);
                            }
                            if (ioboard.heatTimeOff > 0)
                            {
                                ioboard.WritePin(ioboard.BlockSettings.HeatPin, false);
                                Thread.Sleep(ioboard.heatTimeOff);
                            }
                        }
                        else
                            Thread.Sleep(100);
                    }
                    ioboard.CloseBoard();
                }
            }
            catch (Exception ex)
            {
                SendError(ioboard.BlockSettings.Block,ex);
                ioboard.CloseBoard();
            }
            // RequestStop checks for this null before it touches the pins.
            ioboard = null;

        }
        /// <summary>
        /// Static, so it uses the sync object and handler stored by the most recently constructed
        /// instance. The four args match ErrorHandler's parameters in order: source, message, inner
        /// message or null, help link. BeginInvoke posts the call without waiting for it.
        /// </summary>
        private static void SendError(eBlock pBlock, Exception ex)
        {
            object[] args = new object[4];

            args[0] = "I/O Board (" + pBlock.ToString() + ") " + ex.Source;
            args[1] = ex.Message;
            args[2] = ex.InnerException == null ? null : ex.InnerException.Message;
            args[3] = ex.HelpLink;
            _synch.BeginInvoke(_errorMessage, args);
        }
        public void RequestStop()
        {
            // A copy, as the worker clears ioboard when it ends.
            clsIOBoard board = ioboard;
            try
            {
                // The flag is set before the pin writes, so the loop still ends if a write throws.
                this._RequestStop = true;
                if (board != null)
                {
                    // The pins go low at once instead of when the worker wakes from its current
                    // Sleep.
                    board.WritePin(board.BlockSettings.HeatPin, false);
                    board.WritePin(board.BlockSettings.CoolingPin, false);
                }
            }
            catch (Exception ex)
            {
                SendError(board.BlockSettings.Block, ex);
            }
        }
         /// <summary>
         /// Returns false if StartProcess never created a thread or the thread has reached Stopped.
         /// Any other state, including sleeping, counts as running.
         /// </summary>
         public bool CheckStatus()
        {
            if (_thread == null)
                return false;
            if (_thread.ThreadState == ThreadState.Stopped)
                return false;
            return true;
        }
    }
}
