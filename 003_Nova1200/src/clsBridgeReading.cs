/*
 * Stores one bridge measurement: a millisecond count, the D value and the capacitance as a whole
 * number.
 */
namespace Nova1200
{
    public class clsBridgeReading
    {
        //Instance Variables
        private long _MilliSecondsPassed;
        private decimal _DValue;
        private long _Capacitance;

        //Get and Set properties
        public long MilliSecondsPassed
        {
            get { return _MilliSecondsPassed; }
            set { _MilliSecondsPassed = value; }
        }
        public decimal DValue
        {
            get { return _DValue; }
            set { _DValue = value; }
        }
        public long Capacitance
        {
            get
            {
                return _Capacitance;
            }
            set
            {
                _Capacitance = value;
            }
        }

        /// <summary>
        /// Assigns through the properties, so all three values are taken straight from the
        /// arguments with no conversion.
        /// </summary>
        public clsBridgeReading(long pMilliSecondsPassed, decimal pDValue, long pCapacitance)
        {
            MilliSecondsPassed = pMilliSecondsPassed;
            DValue = pDValue;
            Capacitance = pCapacitance;
        }
    }
}
