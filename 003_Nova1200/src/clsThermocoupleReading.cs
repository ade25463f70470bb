namespace Nova1200 {
    /// <summary>
    /// Describes a temperature reading to coincide in time with an active test.
    /// </summary>
    /// <remarks>There is a reported difference occasionally between the thermocouple and timer reads.  Storing the thermocouple time read as
    /// a separate value, which can be saved as part of a test temperature curve.</remarks>
    public class clsThermocoupleReading {

        /// <summary>
        /// Time is kept separately from the test points, because the thermocouple read time can
        /// differ from the timer.
        /// </summary>
        private long _MilliSecondsPassed;
        private decimal _Temperature;

        /// <summary>
        /// Records which module, primary or secondary, produced this reading.
        /// </summary>
        private bool _IsPrimaryBlock;

        public long MilliSecondsPassed {
            get { return this._MilliSecondsPassed; }
            set { this._MilliSecondsPassed = value; }
        }

        public decimal Temperature {
            get { return this._Temperature; }
            set { this._Temperature = value; }
        }

        public bool IsPrimaryBlock {
            get { return this._IsPrimaryBlock; }
            set { this._IsPrimaryBlock = value; }
        }

        /// <summary>
        /// Create a reading with its time, temperature and block.
        /// </summary>
        /// <remarks></remarks>
        public clsThermocoupleReading(long pMilliSecondsPassed, decimal pTemperature, bool pIsPrimaryBlock)
        {
            this.MilliSecondsPassed = pMilliSecondsPassed;
            this.Temperature = pTemperature;
            this.IsPrimaryBlock = pIsPrimaryBlock;
        }

    }
}
