/*
 * Drives the watchdog I/O board: opening and checking it, writing and reading digital pins, and
 * closing it. The model in WatchDogSettings selects the behaviour. For None every operation
 * succeeds without hardware; for Phidget1018 the calls go to a Phidgets InterfaceKit.
 * WatchDogSettings must be assigned and OpenBoard called before pins are used, since writes and
 * reads do nothing while boardOpen is false.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Nova1200
{
    public class clsWatchDog
    {
        /// <summary>
        /// Set when OpenBoard succeeds; pin operations and CloseBoard check it.
        /// </summary>
        private bool boardOpen;
        private Phidgets.InterfaceKit ifKit;

        private clsWatchDogSettings _WatchDogSettings;
        public clsWatchDogSettings WatchDogSettings
        {
            get { return _WatchDogSettings; }
            set { _WatchDogSettings = value; }
        }

        public clsWatchDog()
        {
        }

        public bool OpenBoard()
        {
            bool result = false;

            switch (WatchDogSettings.IOBoardModel)
            {
                case eIOBoardModel.None:
                    result = true;
                    boardOpen = true;
                    break;
                case eIOBoardModel.Phidget1018:
                    // SerialNumber is parsed as an integer; a non-numeric value throws
                    // FormatException before any board is opened.
                    int serialNumber = Convert.ToInt32 (WatchDogSettings.SerialNumber);
                    ifKit = new Phidgets.InterfaceKit();
                    ifKit.open (serialNumber);
                    // Waits up to 2000 ms for the board to attach; one that does not is closed
                    // again before the error goes on.
                    try
                    {
                        ifKit.waitForAttachment(2000);
                    }
                    catch
                    {
                        ifKit.close();
                        throw;
                    }
                   if (ifKit.Name != "Phidget InterfaceKit 8/8/8") 
                    {
                        // boardOpen is set first so that CloseBoard really clears the alive pin
                        // and closes the rejected board instead of skipping it.
                        boardOpen = true;
                        CloseBoard();
                        throw new Exception("Invalid Phidget board model specified.");
                    }
                    boardOpen = true;
                    result = true;
                    break;
            }
            // Stays false for any model the switch does not handle.
            return result;
        }

        public bool CloseBoard()
        {
            if (boardOpen)
            {
                switch (WatchDogSettings.IOBoardModel)
                {
                    case eIOBoardModel.None:
                        boardOpen = false;
                        break;
                    case eIOBoardModel.Phidget1018:
                        //sets the alive pin on the phidget watchdog board to off
                        WritePin(WatchDogSettings.AlivePin, false);
                        ifKit.close ();
                        boardOpen = false;
                        break;
                }
            }
            // Returns the state after closing, so false means closed. It stays true only for a
            // model the switch does not handle.
            return boardOpen;
        }

        public bool SetPin(int pin, bool TurnOn)
        {
            return true;
        }

        /// <summary>
        /// Holds the bridge pulse pin on for BridgePulseTimeMS, 3000 ms by default, and blocks the
        /// caller for that long before turning the pin off.
        /// </summary>
        public bool SendBridgePulse()
        {
            bool result = true;
            try
            {
                WritePin(WatchDogSettings.BridgePulsePin, true);
                Thread.Sleep(WatchDogSettings.BridgePulseTimeMS);
                WritePin(WatchDogSettings.BridgePulsePin, false);
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        public bool WritePin(int PinNumber, bool TurnOn)
        {
            bool result = false;
            // Makes up to 10 attempts with no pause between them. Exceptions are swallowed, so a
            // failure shows only as a false return; with the board closed every attempt fails and
            // false is returned.
            for (int trial = 0; trial < 10 && !result; trial++)
            {
                try
                {
                    if (boardOpen)
                    {
                        switch (WatchDogSettings.IOBoardModel)
                        {
                            case eIOBoardModel.None:
                                result = true;
                                break;
                            case eIOBoardModel.Phidget1018:
                                ifKit.outputs[PinNumber]= TurnOn;
                                result = true;
                                break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return result;
        }

        public bool ReadPin(int PinNumber)
        {
            bool result = false;

            // Returns false while the board is closed; with the None model it returns true.
            if (boardOpen)
            {
                switch (WatchDogSettings.IOBoardModel)
                {
                    case eIOBoardModel.None:
                        result=true;
                        break;
                    case eIOBoardModel.Phidget1018:
                        result = ifKit.inputs[PinNumber];
                        break;
                }                
            }
            return result;
        }


    }
}
