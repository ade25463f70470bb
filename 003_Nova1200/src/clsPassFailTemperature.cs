/*
 * Holds one pass/fail temperature band with clamped bounds and a result state. clsPart keeps a
 * list of these and orders them by minimum. A maximum outside the allowed limits becomes
 * cMaximumTemperature and a minimum becomes cMinimumTemperature; nothing checks that minimum is at
 * most maximum.
 */
using System.Xml.Serialization;

namespace Nova1200
{
    public class clsPassFailTemperature
    {
        private int _PassTemperatureMax = 300;
        private int _PassTemperatureMin;
        [XmlAttribute("PassTemperatureMax")]
        public int PassTemperatureMax {
            get { return _PassTemperatureMax;  }
            set {
                if (value >= Constants.cMinimumTemperature && value <= Constants.cMaximumTemperature) {
                    _PassTemperatureMax = value;
                } else {
                    _PassTemperatureMax = Constants.cMaximumTemperature;
                }
            }
        }

        [XmlAttribute("PassTemperatureMin")]
        public int PassTemperatureMin {
            get { return _PassTemperatureMin; }
            set {
                if (value >= Constants.cMinimumTemperature && value <= Constants.cMaximumTemperature) {
                    _PassTemperatureMin = value;
                } else {
                    _PassTemperatureMin = Constants.cMinimumTemperature;
                }
            }
        }

        private eHighLowPass _PassFail;

        [XmlAttribute("PassFail")]
        public eHighLowPass PassFail {
            get { return _PassFail; }
            set { _PassFail = value; }
        }
        /// <summary>
        /// PassFail is written only when it is not NotSet, so an unset result leaves no attribute.
        /// </summary>
        public bool PassFailSpecified {
            get { return _PassFail != eHighLowPass.NotSet; }
        }

        /// <summary>
        /// Assigns through the setters so the clamping applies. For example, a maximum of 0 becomes
        /// cMaximumTemperature unless 0 is within range.
        /// </summary>
        public clsPassFailTemperature(int pMinimum, int pMaximum) {
            this.PassTemperatureMin = pMinimum;
            this.PassTemperatureMax = pMaximum;
        }

        /// <summary>
        /// Needed by XmlSerializer; the maximum starts at 300 and the minimum at 0.
        /// </summary>
        public clsPassFailTemperature()
        {

        }

        public enum eHighLowPass
        {
            NotSet,
            Low,
            High,
            Pass,
            Missing,
            Fail,
            Checking
        }

    }
}
