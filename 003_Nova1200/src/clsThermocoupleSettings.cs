/*
 * Holds the thermocouple configuration for one block: device model, block, device names, a reading
 * delay and a gain and offset pair for each of the primary and secondary readings. The model
 * drives two derived answers: whether the device names count as specified, and which channel names
 * are valid. Set the model before relying on either.
 */
namespace Nova1200
{
    public class clsThermocoupleSettings
    {
        private eThermocoupleModel _ThermocoupleModel;
        public eThermocoupleModel ThermocoupleModel
        {
            get { return _ThermocoupleModel; }
            set { _ThermocoupleModel = value; }
        }

        private int _ReadingDelay = 200;
        public int ReadingDelay
        {
            get { return _ReadingDelay; }
            set { _ReadingDelay = value; }
        }

        private eBlock _Block;
        public eBlock Block
        {
            get { return _Block; }
            set { _Block = value; }
        }

        private string _DeviceNamePrimary;
        public string DeviceNamePrimary
        {
            get { return _DeviceNamePrimary; }
            set { _DeviceNamePrimary = value; }
        }

        /// <summary>
        /// True only for the MCUSB2001TC model. Under the XmlSerializer naming convention, a public
        /// bool named after a property plus "Specified" decides whether that property is written,
        /// so the device names are left out for other models.
        /// </summary>
        public bool DeviceNamePrimarySpecified
        {
            get
            {
                if (_ThermocoupleModel == eThermocoupleModel.MCUSB2001TC)
                    return true;
                return false;
            }
        }

        private string _DeviceNameSecondary;
        public string DeviceNameSecondary
        {
            get { return _DeviceNameSecondary; }
            set { _DeviceNameSecondary = value; }
        }

        /// <summary>
        /// Same rule as DeviceNamePrimarySpecified, applied to the secondary device name.
        /// </summary>
        public bool DeviceNameSecondarySpecified
        {
            get
            {
                if (_ThermocoupleModel == eThermocoupleModel.MCUSB2001TC)
                    return true;
                return false;
            }
        }

        private double _CalibrationOffsetPrimary;
        public double CalibrationOffsetPrimary
        {
            get { return _CalibrationOffsetPrimary; }
            set { _CalibrationOffsetPrimary = value; }
        }

        private double _CalibrationGainPrimary = 1;
        public double CalibrationGainPrimary
        {
            get { return _CalibrationGainPrimary; }
            set { _CalibrationGainPrimary = value; }
        }

        private double _CalibrationOffsetSecondary;
        public double CalibrationOffsetSecondary
        {
            get { return _CalibrationOffsetSecondary; }
            set { _CalibrationOffsetSecondary = value; }
        }

        private double _CalibrationGainSecondary = 1;
        public double CalibrationGainSecondary
        {
            get { return _CalibrationGainSecondary; }
            set { _CalibrationGainSecondary = value; }
        }

        public clsThermocoupleSettings()
        {
        }

        public clsThermocoupleSettings(eThermocoupleModel pThermocoupleModel)
        {
            ThermocoupleModel = pThermocoupleModel;
        }

        /// <summary>
        /// Returns an empty array for None and the single channel "1" for MCUSB2001TC. Any model
        /// the switch does not match returns null, so callers must check for null before iterating.
        /// </summary>
        public string[] ValidChannels()
        {
            string[] channels = null;
            switch (_ThermocoupleModel)
            {
                case eThermocoupleModel.None:
                    channels = new string[0];
                    break;
                case eThermocoupleModel.MCUSB2001TC:
                    channels = new string[] { "1" };
                    break;
            }
            return channels;
        }
    }
}
