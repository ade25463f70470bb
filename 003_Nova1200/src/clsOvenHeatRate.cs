/*
 * Holds one heat-rate row of an oven model: a JouleHeatRate figure with on and off times in
 * milliseconds, serialized as XML attributes. The default tables in clsOvenModel use rows that are
 * fully off (0 on, 1000 off) and fully on (1000 on, 0 off).
 */
using System.Xml.Serialization;

namespace Nova1200
{
    public class clsOvenHeatRate
    {
        #region "Constructors"
        public clsOvenHeatRate() { }
        /// <summary>
        /// Stores the values as given. No range check is made, so negative times are kept as they
        /// are.
        /// </summary>
        public clsOvenHeatRate(int pJouleHeatRate, int pMilliSecondsTimeOn, int pMilliSecondsTimeOff)
        {
            JouleHeatRate = pJouleHeatRate;
            MilliSecondsTimeOn = pMilliSecondsTimeOn;
            MilliSecondsTimeOff = pMilliSecondsTimeOff;
        }
        #endregion

        #region "Attributes"
        private int _JouleHeatRate;
        private int _MilliSecondsTimeOn;
        private int _MilliSecondsTimeOff;

        #endregion

        #region "Properties"
        [XmlAttribute("JouleHeatRate")]
        public int JouleHeatRate
        {
            get { return _JouleHeatRate; }
            set { _JouleHeatRate = value; }
        }
        [XmlAttribute("MilliSecondsTimeOn")]
        public int MilliSecondsTimeOn
        {
            get { return _MilliSecondsTimeOn; }
            set { _MilliSecondsTimeOn = value; }
        }
        [XmlAttribute("MilliSecondsTimeOff")]
        public int MilliSecondsTimeOff
        {
            get { return _MilliSecondsTimeOff; }
            set { _MilliSecondsTimeOff = value; }
        }
        #endregion

    }
}
