using System;
using System.Linq;

using System.Xml.Serialization;
using System.Windows.Forms;

namespace Nova1200 {
    /// <summary>
    /// Class that defines the complete information for a cure monitoring test data point.
    /// </summary>
    public class clsTestPoint
    {

        #region Class variables

        // Class variables.
        private long _MilliSecondsPassed;
        /// <summary>
        /// Temperature and DValue are decimal. The interpolation and slope arithmetic in clsTest
        /// stay in decimal until the final conversion to double.
        /// </summary>
        private decimal _Temperature;
        private decimal _DValue;

        // Slope is a tangent calculation of the derivative of d versus T.
        // The 'Slope' parameter is used to plot the tangent line.
        private decimal _Slope;

        // DoubleDifferentiation is the change in the Slope value from one test point to the next.
        // The 'DoubleDifferentiation' parameter is used to determine the best estimation of the tangent asymptote, which is then
        // saved as the full tangent line in the 'Slope' parameter.
        private decimal _DoubleDifferentiation;
        private long _Capacitance;

        #endregion

        #region Properties

        /// <summary>
        /// Transient time to support correlation of temperature to dissipation factor.
        /// </summary>
        /// <value>Milliseconds since the test start event</value>
        /// <returns>Milliseconds since the test start event</returns>
        /// <remarks>A millisecond is 1/1000 of a second</remarks>
        [XmlAttribute("MilliSecondsPassed")]
        public long MilliSecondsPassed
        {
            get { return this._MilliSecondsPassed; }
            set { this._MilliSecondsPassed = value; }
        }

        /// <summary>
        /// Transient temperature to support plotting over time.
        /// </summary>
        /// <value>Temperature</value>
        /// <returns>Temperature</returns>
        /// <remarks>Included here to test temperature timing vs. capacitance.</remarks>
        [XmlAttribute("Temperature")]
        public decimal Temperature
        {
            get { return this._Temperature; }
            set { this._Temperature = value; }
        }

        /// <summary>
        /// Precalculated dissipation value to speed up the plotting process.
        /// </summary>
        /// <value>Calculated dissipation</value>
        /// <returns>Calculated dissipation</returns>
        /// <remarks>The company recommended fixed value equation is been used.  May need something more sophisticated in the future.</remarks>
        [XmlAttribute("DValue")]
        public decimal DValue
        {
            get { return this._DValue; }
            set { this._DValue = value; }
        }

        /// <summary>
        /// Write-only alias that stores into the same field as Slope. Assigning either one replaces
        /// the other.
        /// </summary>
        [XmlAttribute("Tangent")]
        public double Tangent
        {
            set { this._Slope = Convert.ToDecimal(value); }
        }

        /// <summary>
        ///     Slope aka Tangent. This value, in decimal format, is used to store the tangent values as they are calculated, so that
        ///     when the window size is increased, passing the Danfoss asymptotic tangent line, the previous best guess of the Danfoss
        ///     asymptotic tangent line can be saved as the discovered asymptotic tangent line.</summary>
        /// <value>Tangent slope</value>
        /// <returns>Tangent slope</returns>
        [XmlAttribute("Slope")]
        public decimal Slope {
            get { return this._Slope; }
            set { this._Slope = value; }
        }

        /// <summary>
        /// Slope aka Tangent Difference
        /// </summary>
        /// <value>Change in slope</value>
        /// <returns>Change in slope</returns>
        /// <remarks>May need to increment on a second smoothing level, so that the double differentiation is applied based on two tangent values.  This may be used to identify post-cure temperatures.</remarks>
        [XmlAttribute("DoubleDifferentiation")]
        public decimal DoubleDifferentiation
        {
            get { return this._DoubleDifferentiation; }
            set { this._DoubleDifferentiation = value; }
        }

        [XmlAttribute("Capacitance")]
        public long Capacitance
        {
            get { return this._Capacitance; }
            set { this._Capacitance = value; }
        }

        #endregion

        /// <summary>
        /// Constructor to support XML serialization without calling a default constructor.
        /// </summary>
        /// <remarks></remarks>
		
        public clsTestPoint()
        {
            this.MilliSecondsPassed = 0;
            this.Temperature = 0;
            this.DValue = 0;
            this.Capacitance = 0;
            // The default point starts with slope 0. DoubleDifferentiation is not set and stays at
            // 0.
            this.Tangent = 0;

        }

        /// <summary>
        /// Create a test point with all of its parameters.
        /// </summary>
        /// <remarks></remarks>
        public clsTestPoint(long pMilliSecondsPassed, decimal pTemperature, decimal pDValue, long pCapacitance, decimal pTangent)
        {
            // Pre-calculate a tangent value to support plotting the tangent lines which will be helpful in interpreting the test results.
            this.MilliSecondsPassed = pMilliSecondsPassed;
            this.Temperature = pTemperature;
            this.DValue = pDValue;
            this.Capacitance = pCapacitance;
            // The slope comes from the caller, which is AddPoint for measured points.
            // DoubleDifferentiation starts at 0 here too.
            this.Slope = pTangent;
        }

    }
}
