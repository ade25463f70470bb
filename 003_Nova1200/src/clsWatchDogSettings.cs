/*
 * Holds the watchdog board settings: model, serial number, pin numbers for the alive signal,
 * sample sensor and bridge pulse, the pulse length and the watchdog timer. The model decides which
 * pin numbers are valid.
 */
namespace Nova1200
{
    public class clsWatchDogSettings
    {
        private eIOBoardModel _IOBoardModel;
        public eIOBoardModel IOBoardModel
        {
            get { return _IOBoardModel; }
            set { _IOBoardModel = value; }
        }

        private string _SerialNumber;
        public string SerialNumber
        {
            get { return _SerialNumber; }
            set { _SerialNumber = value; }
        }

        private int _AlivePin;
        public int AlivePin
        {
            get { return _AlivePin; }
            set { _AlivePin = value; }
        }

        private int _SampleSensorPin;
        public int SampleSensorPin
        {
            get { return _SampleSensorPin; }
            set { _SampleSensorPin = value; }
        }

        private bool _SampleSensorEnabled;
        public bool SampleSensorEnabled
        {
            get { return _SampleSensorEnabled; }
            set { _SampleSensorEnabled = value; }
        }

        private int _BridgePulsePin = 1;
        public int BridgePulsePin
        {
            get { return _BridgePulsePin; }
            set { _BridgePulsePin = value; }
        }

        /// <summary>
        /// Default pulse length of 3000 ms, which clsWatchDog.SendBridgePulse uses as its sleep
        /// time.
        /// </summary>
        private int _BridgePulseTimeMS = 3000;
        public int BridgePulseTimeMS
        {
            get { return _BridgePulseTimeMS; }
            set { _BridgePulseTimeMS = value; }
        }

        /// <summary>
        /// Defaults to 2000. The setter clamps the value to 400..10000, so 250 is stored as 400 and
        /// 15000 as 10000.
        /// </summary>
        private int _Timer = 2000;
        public int Timer  //Watchdog timer
        {
            get { return _Timer; }
            set
            {
                if (value < 400)
                    _Timer = 400;
                else if (value >10000)
                    _Timer = 10000;
                else
                    _Timer = value;
            }
        }

        public clsWatchDogSettings()
        {
        }

        public clsWatchDogSettings(eIOBoardModel pIOBoardModel)
        {
            IOBoardModel = pIOBoardModel;
            switch (pIOBoardModel)
            {
                case eIOBoardModel.Phidget1018:
                    AlivePin = 0;
                    break;
            }
        }

        public string[] ValidIOBoardPins()
        {
            string[] numbers = null;
            // Phidget1018 offers pins "0" to "7" and None offers none. Any model the switch does
            // not handle returns null.
            switch (_IOBoardModel)
            {
                case eIOBoardModel.None:
                    numbers = new string[0];
                    break;
                case eIOBoardModel.Phidget1018:
                    numbers = new string[] { "0", "1", "2", "3", "4", "5", "6", "7" };
                    break;
            }
            return numbers;
        }
    }
}
