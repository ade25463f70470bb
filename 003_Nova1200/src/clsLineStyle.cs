/*
 * Holds the chart series appearance for one curve type and is serialized as XML attributes. The
 * color lives in memory as a Color (lineColorValue, which is not serialized). It is written and
 * read as text through lineColor. The two constructors differ only in whether the color comes in
 * as a Color or as a name.
 */
using System.Xml.Serialization;

namespace Nova1200
{
    public class clsLineStyle
    {
        public clsLineStyle() { }
        /// <summary>
        /// The Color is stored directly, without passing through the name parsing in lineColor.
        /// </summary>
        public clsLineStyle(eCurveType pCurveType, System.Windows.Forms.DataVisualization.Charting.SeriesChartType pLineType, System.Drawing.Color pLineColor, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle pLineStyle, int pLineWeight, bool pShowLabel)
        {
            this.curveType = pCurveType;
            this.lineType = pLineType;
            this.lineColorValue = pLineColor;
            this.lineStyle = pLineStyle;
            this.lineWeight = pLineWeight;
            this.showLabel = pShowLabel;
        }
        /// <summary>
        /// The string is assigned through lineColor, so it goes through the name-or-hex parsing
        /// there.
        /// </summary>
        public clsLineStyle(eCurveType pCurveType, System.Windows.Forms.DataVisualization.Charting.SeriesChartType pLineType, string pLineColor, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle pLineStyle, int pLineWeight, bool pShowLabel)
        {
            this.curveType = pCurveType;
            this.lineType = pLineType;
            this.lineColor = pLineColor;
            this.lineStyle = pLineStyle;
            this.lineWeight = pLineWeight;
            this.showLabel = pShowLabel;
        }

        /// <summary>
        /// These defaults stay in effect when XmlSerializer builds the object with the
        /// parameterless constructor and an attribute is absent.
        /// </summary>
        private eCurveType _curveType = eCurveType.ActiveTest;
        private System.Windows.Forms.DataVisualization.Charting.SeriesChartType _lineType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Spline;
        private System.Drawing.Color _lineColorValue = System.Drawing.Color.Black;
        private System.Windows.Forms.DataVisualization.Charting.ChartDashStyle _lineStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
        private int _lineWeight = 1;
        private bool _showLabel = false;

        [XmlAttribute("curveType")]
        public eCurveType curveType
        {
            get { return _curveType; }
            set { _curveType = value; }
        }
        [XmlAttribute("lineType")]
        public System.Windows.Forms.DataVisualization.Charting.SeriesChartType lineType
        {
            get { return _lineType; }
            set { _lineType = value; }
        }
        [XmlIgnore()]
        public System.Drawing.Color lineColorValue
        {
            get { return _lineColorValue; }
            set { _lineColorValue = value; }
        }
        /// <summary>
        /// Stores the color by name. A custom color's name is its ARGB value in hex, which
        /// Color.FromName does not know, so it is read back as that value.
        /// </summary>
        [XmlAttribute("lineColor")]
        public string lineColor
        {
            get
            {
                // A known color yields its name, for example "Red". A color made with FromArgb
                // yields its ARGB value as eight hex digits.
                return _lineColorValue.Name;
            }
            set
            {
                // Example: "ff0080c0" is not a known name, so it is parsed as hex. int.TryParse
                // with HexNumber accepts eight digits and wraps them to a negative int, and
                // FromArgb rebuilds the opaque color from it. Text that is neither a known name
                // nor valid hex keeps the color FromName returned.
                System.Drawing.Color sysColor = System.Drawing.Color.FromName(value);
                int argb;
                if (!sysColor.IsKnownColor && int.TryParse(value, System.Globalization.NumberStyles.HexNumber, null, out argb))
                    sysColor = System.Drawing.Color.FromArgb(argb);
                _lineColorValue = sysColor;
            }
        }
        [XmlAttribute("lineStyle")]
        public System.Windows.Forms.DataVisualization.Charting.ChartDashStyle lineStyle
        {
            get { return _lineStyle; }
            set { _lineStyle = value; }
        }
        [XmlAttribute("lineWeight")]
        public int lineWeight
        {
            get { return _lineWeight; }
            set { _lineWeight = value; }
        }
        [XmlAttribute("showLabel")]
        public bool showLabel
        {
            get { return _showLabel; }
            set { _showLabel = value; }
        }

    }
}
