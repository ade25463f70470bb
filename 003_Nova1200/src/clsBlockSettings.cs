
/*
 * Holds the configuration for one block: which IO board model drives it, the board pins used for
 * heating and cooling, the thermocouple channel and a serial number. The model-taking constructor
 * fills in default pins for a known board. ValidIOBoardPins offers the pin choices for the stored
 * model as strings, which callers can parse back into HeatPin or CoolingPin values.
 */
namespace Nova1200
{
    public class clsBlockSettings
    {
        //Private instance variables
        private eIOBoardModel _IOBoardModel;
        private string _SerialNumber;
        private int _HeatPin;
        private int _CoolingPin;
        private eBlock _Block;
        private int _ThermocoupleChannel;
        
        //Public properties
        public eIOBoardModel IOBoardModel
        {
            get
            {
                return _IOBoardModel;
            }
            set
            {
                _IOBoardModel = value;
            }
        }
        public string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                _SerialNumber = value;
            }
        }
        public int HeatPin
        {
            get
            {
                return _HeatPin;
            }
            set
            {
                _HeatPin = value;
            }
        }
        public int CoolingPin
        {
            get
            {
                return _CoolingPin;
            }
            set
            {
                _CoolingPin = value;
            }
        }
        public eBlock Block
        {
            get
            {
                return _Block;
            }
            set
            {
                _Block = value;
            }
        }
        public int ThermocoupleChannel
        {
            get
            {
                return _ThermocoupleChannel;
            }
            set
            {
                _ThermocoupleChannel = value;
            }
        }

        //Constructors
        public clsBlockSettings() { }
        /// <summary>
        /// IOBoardModel is stored first, so a later ValidIOBoardPins call matches it. For None the
        /// pins keep their int default of 0, so HeatPin and CoolingPin are both 0. Neither case
        /// sets SerialNumber, Block or ThermocoupleChannel.
        /// </summary>
        public clsBlockSettings(eIOBoardModel pIOBoardModel)
        {
            IOBoardModel = pIOBoardModel;
            switch (pIOBoardModel)
            {
                case eIOBoardModel.None:
                    break;
                case eIOBoardModel.Phidget1018:
                    HeatPin = 0;
                    CoolingPin = 1;
                    break;
            }
        }


        /// <summary>
        /// Reads the private field, so the result follows whatever model was last set. An enum
        /// value with no case here returns null rather than an empty array, so callers have to
        /// check for null.
        /// </summary>
        public string[] ValidIOBoardPins()
        {
            string[] results = null;
            switch (_IOBoardModel)
            {
                case eIOBoardModel.None:
                    results = new string[] { };
                    break;
                case eIOBoardModel.Phidget1018:
                    results = new string[] { "0", "1", "2", "3", "4", "5", "6", "7" };
                    break;
            }
            return results;
        }

    }
}
