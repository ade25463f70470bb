using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Xml.Serialization;

using System.Windows.Forms;

namespace Nova1200 {
    /// <summary>
    /// Class that stores information about a Nova 1200 cure monitoring test.
    /// </summary>
    /// <remarks></remarks>
    public class clsTest {

    #region Class variables

        // Class variables.
        string _PartNumber;
        string _Description;

        /// <summary>
        /// Shape decides which size fields reach the XML file. Diameter is written only for round
        /// wire; width and thickness only for rectangular wire.
        /// </summary>
        eWireShape _Shape;
        /// <summary>
        /// Nullable, so a size that was never entered stays distinct from a size of zero.
        /// </summary>
        Decimal? _Diameter;
        Decimal? _Width;
        Decimal? _Thickness;

        eTestMethod _TestMethod;

        Boolean _IsActive = true; // Default to in use.

        String _Operator;
        String _Comments;
        String _SampleNumber;
        string _EnamelingMachine;

        Boolean _TestPassed;

        String _Device;
        DateTime _StartTime;
        DateTime _CompletedTime;

        /// <summary>
        /// Defaults for a new test. SetDefaults uses the same 300 and "50", but it zeroes the TgD
        /// and help-line limits instead of using the values here.
        /// </summary>
        Int32 _TemperatureMax = 300;
        /// <summary>
        /// Held as a string, unlike TemperatureMax, so the XML file carries it as text.
        /// </summary>
        string _TemperatureMin = "50";

        eWireMaterial _Material = eWireMaterial.Copper;

        Int32 _DwellTime = 60;
        Decimal _TgDMax = 0.6M;
        Decimal _TgDMin = 0.01M;

        Decimal _HelpLineMin = 0.008M;
        Decimal _HelpLineMid = 0.008M;
        Decimal _HelpLineMax = 0.1M;

        // This is a comma separated list of the temperature values in °C that correspond to each Tg(D) data point on the graph.  Tg(D) data points are collected after each swipe.
        String _TgDTemperatures;

        // This is the list of TgD values collected in swipes one through four.
        List<Double> _TgDValues = new List<Double>();

        // This is the list of points for each TgD value measured.  There can never be more points than there are TgD values, in the case where only the first three
        // asymptote lines are identifiable.  The fourth would coincide with the first three lines.  Once a test has been completed, the number of points should be the
        // same as the number of TgD values.
        List<Int32> _TgDValuePoints = new List<Int32>();

        /// <summary>
        /// Stored on the test and saved with it. Its value comes from the caller.
        /// </summary>
        UInt64 _MachineTestNumber = 0;

        Decimal _HeatRate;
        Boolean _SetSolventGuide;

        Decimal _SolventGuide = 0.0M;

        Boolean _SetPassFailTemperature;

        Int32 _PassTemperatureMax;
        Int32 _PassTemperatureMin;

        List<clsPassFailTemperature> _PassTemperatureRanges;

        Boolean _DanfossTangentFound;

        Boolean _ManualTangentSaved;
        Int32 _ManualTangentLowTemperature;
        Int32 _ManualTangentHighTemperature;

        // This may seem frivolus, but when an experienced NOVA 1200 user first attempted to open a generated report,
        // he proceeded to open the newly saved file and got an error that the file was in use.  He then reset the
        // computer, and that resolved the issue, but it brought up the point that somehow the file was in use.  I
        // had misassumed that perhaps the reference to it for viewing lingered for over 1 second, but he was viewing it
        // wel over 20 seconds after it was saved objectively, so something else is holding onto it.  In the case of saving
        // and viewing in the frmTest the FileSaved is declared as a global in that form, so that it's only reset when a
        // new file is created or the current one is saved.  In the case of viewing reports in frmViewLibraryReport and
        // frmReports, the FileSaved value is a property of the test, so it should always be false (unless there is an error
        // causing it to be another value somewhere that I've missed or that it gets reset spuriously).
        Boolean _FileSaved;

    #endregion  

    #region Properties

        public string PartNumber {
            get { return this._PartNumber; }
            set { this._PartNumber = value; }
        }

        /// <summary>
        /// If true, this test will be displayed in the library list.  Otherwise, it only appears in the reports list. This property is not saved to the file, it's only called by
        /// the library.  Therefore, it appears unassigned to all tests loaded from the report list.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool IsActive
        {
            get { return this._IsActive; }
            set { this._IsActive = value; }
        }

        public string Description {
            get { return this._Description; }
            set { this._Description = value; }
        }

        public eWireShape Shape {
            get { return this._Shape; }
            set { this._Shape = value; }
        }

        /// <summary>
        /// Returns the stored value unchanged, including null.
        /// </summary>
        public Nullable<decimal> Diameter {
            get {
                if (_Diameter.HasValue) {
                    return _Diameter.Value;
                } else {
                    return null;
                }
            }
            set { this._Diameter = value; }
        }

        /// <summary>
        /// XmlSerializer looks for a Boolean named after a property plus "Specified". When that
        /// Boolean is false, the property is left out of the file. These members have no setter, so
        /// loading never changes them.
        /// </summary>
        public Boolean DiameterSpecified {
            get { return this._Shape == eWireShape.Round; }
        }

        public Nullable<decimal> Width
        {
            get { return this._Width; }
            set { this._Width = value; }
        }

        /// <summary>
        /// Width is only written for rectangular wire, even if a value is held for round wire.
        /// </summary>
        public Boolean WidthSpecified {
            get { return this._Shape == eWireShape.Rectangular; }
        }

        public Nullable<decimal> Thickness {
            get { return this._Thickness; }
            set { this._Thickness = value; }
        }

        /// <summary>
        /// Same rule as WidthSpecified. Thickness is only written for rectangular wire.
        /// </summary>
        public Boolean ThicknessSpecified {
            get { return this._Shape == eWireShape.Rectangular; }
        }

        public Int32 TemperatureMax {
            get { return this._TemperatureMax; }
            set { this._TemperatureMax = value; }
        }

        public String TemperatureMin {
            get { return this._TemperatureMin; }
            set { this._TemperatureMin = value; }
        }

        public eWireMaterial Material {
            get { return this._Material; }
            set { this._Material = value; }
        }

        public Int32 DwellTime {
            get { return this._DwellTime; }
            set { this._DwellTime = value; }
        }

        public Decimal TgDMax {
            get { return this._TgDMax; }
            set { this._TgDMax = value; }
        }

        public Decimal TgDMin {
            get { return this._TgDMin; }
            set { this._TgDMin = value; }
        }

        public eTestMethod TestMethod {
            get { return this._TestMethod; }
            set { this._TestMethod = value; }
        }

        public Decimal HelpLineMin {
            get { return this._HelpLineMin; }
            set { this._HelpLineMin = value; }
        }

        public Decimal HelpLineMid {
            get { return this._HelpLineMid; }
            set { this._HelpLineMid = value; }
        }

        /// <summary>
        /// HelpLineMid is only written for the Danfoss method. For other methods the file omits it,
        /// and loading leaves the field at its initial 0.008.
        /// </summary>
        public Boolean HelpLineMidSpecified
        {
            get { return this._TestMethod == eTestMethod.Danfoss; }
        }

        public Decimal HelpLineMax {
            get { return this._HelpLineMax; }
            set { this._HelpLineMax = value; }
        }

        public String Operator 
        {
            get { return this._Operator; }
            set { this._Operator = value; }
        }

        public String Comments {
            get { return this._Comments; }
            set { this._Comments = value; }
        }

        public String SampleNumber {
            get { return this._SampleNumber; }
            set { this._SampleNumber = value; }
        }

        public String EnamelingMachine {
            get { return this._EnamelingMachine; }
            set { this._EnamelingMachine = value; }
        }

        public Boolean TestPassed {
            get { return this._TestPassed; }
            set { this._TestPassed = value; }
        }

        public string Device {
            get { return this._Device; }
            set { this._Device = value; }
        }

        public DateTime StartTime {
            get { return this._StartTime; }
            set { this._StartTime = value; }
        }

        public DateTime CompletedTime {
            get { return this._CompletedTime; }
            set { this._CompletedTime = value; }
        }

        public string TgDTemperatures{
            get { return this._TgDTemperatures; }
            set { this._TgDTemperatures = value; }
        }

        // Temporarily removing serialization of these, as it can cause exceptions due to excess serialization of tangent data.
        [XmlIgnore]
        public List<Double> TgDValues {
            get { return this._TgDValues; }
            set { this._TgDValues = value; }
        }

        /// <summary>
        /// Neither TgD list is saved. A loaded test starts with the empty lists created by the
        /// field initialisers, because the serializer builds the object through the default
        /// constructor.
        /// </summary>
        [XmlIgnore]
        public List<Int32> TgDValuesPoints {
            get { return this._TgDValuePoints; }
            set { this._TgDValuePoints = value; }
        }

        public UInt64 MachineTestNumber {
            get { return this._MachineTestNumber; }
            set { this._MachineTestNumber = value; }
        }

        public Decimal HeatRate {
            get { return this._HeatRate; }
            set { this._HeatRate = value; }
        }

        [XmlAttribute("SetSolventGuide")]
        public Boolean SetSolventGuide {
            get { return this._SetSolventGuide; }
            set {
                // The guard checks the method held at the moment of assignment. TestMethod must
                // therefore be set before this property. Attributes are read before child
                // elements, so during loading the guard sees the method the object had before
                // loading, not the one in the file.
                if (this._TestMethod == eTestMethod.DF) {
                    this._SetSolventGuide = false;
                } else {
                    this._SetSolventGuide = value;
                }
            }
        }

        // The following properties are designed to work with the serialization process, such that when these values are false,
        // the data entries are ignored per the XmlElement and XmlAttribute parameters.  For this to work, all properties must be
        // public and marked with xxxSpecified tags using a copy of the variable name, where List<T> and *[] must be initialized first.
        // Finally, the class must be marked as being able to serialize.
        public Boolean SetSolventGuideSpecified {
            // The flag itself is left out of files for the DF method.
            get { return this._TestMethod != eTestMethod.DF; }
        }

        [XmlAttribute("SolventGuide")]
        public decimal SolventGuide {
            get { return _SolventGuide; }
            set { _SolventGuide = value; }
        }

        /// <summary>
        /// The guide value is written only while SetSolventGuide is true. With the flag off, a
        /// non-zero guide is dropped on save.
        /// </summary>
        public Boolean SolventGuideSpecified {
            get { return this._SetSolventGuide; }
        }

        public Boolean SetPassFailTemperature {
            get { return this._SetPassFailTemperature; }
            set { this._SetPassFailTemperature = value; }
        }

        public Int32 PassTemperatureMax {
            get { return this._PassTemperatureMax; }
            set { 
                // Values outside the minimum and maximum constants are ignored without any error.
                // With exactly one range, its maximum is updated. Otherwise a new range (0, value)
                // is appended, so a test that already has two ranges gets a third. Older library
                // files with a bare PassTemperatureMax element are loaded through this path. They
                // are never written back, because the Specified member always returns false.
                if (value >= Constants.cMinimumTemperature && value <= Constants.cMaximumTemperature) {
                    if (this._PassTemperatureRanges != null && this._PassTemperatureRanges.Count == 1) {
                        this._PassTemperatureRanges[0].PassTemperatureMax = value;
                    } else {
                        this.AddPassFailRange(new clsPassFailTemperature(0, value));
                    }
                }
            }
        }

        // Deprecated, but required for accessing the deprecated Library entries.
        /// <summary>True if the deprecated value PassTemperatureMax was set and needs to be saved to a report</summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks>
        /// These properties should never return true, but cannot be deleted, as it interferes with
        /// the deserialization of the file.  However, deserialization will happen before these
        /// values are accessed, there will be an opportunity to set them to false via the code.
        /// If they remain true, they will be serialized, which is not desired.
        /// </remarks>
        public Boolean PassTemperatureMaxSpecified { get { return (false); } }

        public Int32 PassTemperatureMin {
            get { return this._PassTemperatureMin; }
            set { 
                // Mirrors PassTemperatureMax. An in-range value either updates the single range or
                // appends (value, 0).
                if (value >= Constants.cMinimumTemperature && value <= Constants.cMaximumTemperature) {
                    if (this._PassTemperatureRanges != null && this._PassTemperatureRanges.Count == 1) {
                        this._PassTemperatureRanges[0].PassTemperatureMin = value;
                    } else {
                        this.AddPassFailRange(new clsPassFailTemperature(value, 0));
                    }
                }
            }
        }

        // Deprecated, Required for accessing the deprecated Library entries.
        /// <summary>True if the deprecated value PassTemperatureMin was set and needs to be saved to a report</summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks>
        /// These properties should never return true, but cannot be deleted, as it interferes with
        /// the deserialization of the file.  However, deserialization will happen before these
        /// values are accessed, there will be an opportunity to set them to false via the code.
        /// If they remain true, they will be serialized, which is not desired.
        /// </remarks>
        public Boolean PassTemperatureMinSpecified { get { return (false); } }


        /// <summary>
        /// May be null until the first range is added through AddPassFailRange or the two setters
        /// above.
        /// </summary>
        public List<clsPassFailTemperature> PassTemperatureRanges {
            get { return this._PassTemperatureRanges; }
            set { this._PassTemperatureRanges = value; }
        }

        public bool DanfossTangentFound {
            get { return this._DanfossTangentFound; }
            set { this._DanfossTangentFound = value; }
        }

        // Deprecated, Required for accessing the deprecated Library entries.
        /// <summary>True if the deprecated value DanfossTangentFound was set and needs to be saved to a report</summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks>
        /// These properties should never return true, but cannot be deleted, as it interferes with
        /// the deserialization of the file.  However, deserialization will happen before these
        /// values are accessed, there will be an opportunity to set them to false via the code.
        /// If they remain true, they will be serialized, which is not desired.
        /// </remarks>
        public bool DanfossTangentFoundSpecified { get { return (false); } }

        public bool ManualTangentSaved {
            get { return this._ManualTangentSaved; }
            set { this._ManualTangentSaved = value; }
        }

        public int ManualTangentLowTemperature {
            get { return this._ManualTangentLowTemperature; }
            set { this._ManualTangentLowTemperature = value; }
        }

        public int ManualTangentHighTemperature {
            get { return _ManualTangentHighTemperature; }
            set { _ManualTangentHighTemperature = value; }
        }

        /// <summary>
        /// Never written to the file, because FileSavedSpecified always returns false. A loaded
        /// test keeps false.
        /// </summary>
        public Boolean FileSaved {
            get { return this._FileSaved; }
            set { this._FileSaved = value; }
        }

        /// <summary>True if the value FileSaved needs to be saved to a report</summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks>
        /// These properties should never return true, but cannot be deleted, as it interferes with
        /// the deserialization of the file.  However, deserialization will happen before these
        /// values are accessed, there will be an opportunity to set them to false via the code.
        /// If they remain true, they will be serialized, which is not desired.
        /// </remarks>
        public Boolean FileSavedSpecified { get { return (false); } }

        /// <summary>
        /// Saved as the list of point elements. Assigning replaces the whole list. AddPoint and the
        /// interpolation methods expect points in the order they were taken.
        /// </summary>
        public List<clsTestPoint> TestPoints {
            get { return this._TestPoints; }
            set { this._TestPoints = value; }
        }

    #endregion

    #region Variables

        /// <summary>Version of the Nova 1200 program that saved the test file.  Not currently used.</summary>
        /// <remarks>The string is assigned to the value of the program version at compile time,
        /// which indicates the version that created the test file.</remarks>
        public string ProgramVersion = Application.ProductVersion;

        /// <summary>Color the asymptote curve lines</summary>
        [XmlIgnore]
        public clsLineStyle curveStyle;
        /// <summary>Color the tangent lines</summary>
        [XmlIgnore]
        public clsLineStyle tangentStyle;
        /// <summary>
        /// Line styles are display state only. They are not saved, and they are null after loading
        /// or copying.
        /// </summary>
        [XmlIgnore]
        public clsLineStyle selfBondTangentStyle;
        [XmlIgnore]
        public clsLineStyle manualTangentStyle;

        // Collection of data points.
        List<clsTestPoint> _TestPoints = new List<clsTestPoint>();

        #endregion

        /// <summary>
        /// Default constructor that creates an empty test.
        /// </summary>
        /// <remarks>
        /// Empty to support XML serialization.
        /// </remarks>
        public clsTest()
        {
        }

        /// <summary>
        /// create a test point that is added to the active test.
        /// </summary>
        /// <param name="pMilliSecondsPassed">Time from test start to test point.</param>
        /// <param name="pTemperature">Temperature at test point.</param>
        /// <param name="pDValue">Completely calculated Dissipation factor at test point.</param>
        /// <param name="pCapacitance">Capacitance reading at test point.</param>
        public void AddPoint(long pMilliSecondsPassed, decimal pTemperature, decimal pDValue, long pCapacitance)
        {

            // These are used to calculate tangent values.
            decimal slope = 0;
            decimal deltaD = 0;
            decimal deltaT = 0;

            // Make sure that more than "x" number of points have passed.  This is largely a historical operand dating back to
            // the original N1200 where a problem with the random nature of the first points  involved sampling at a very slow rate.  Without
            // calculating at least 10 points, the precision of the tangent values was highly inconsistent.
            int x = 10;

            // The slope is measured against the point ten places back. Example: with 15 points
            // stored, index 5 is the reference, so slope = (D_new - D[5]) / (T_new - T[5]). With 10 or
            // fewer points stored, the slope stays 0.
            if (this.TestPoints.Count() > x)
            {
                // The tenth point back is used rather than the last one. This spreads the
                // difference over ten samples.
                deltaD = (pDValue - this.TestPoints[this.TestPoints.Count() - x].DValue);
                deltaT = (pTemperature - this.TestPoints[this.TestPoints.Count() - x].Temperature);

                // Avoid a divide by zero exception.
                if (deltaT > 0)
                {
                    // A flat or falling temperature gives deltaT <= 0. The point is then stored
                    // with slope 0 rather than a negative or infinite one.
                    slope = deltaD / deltaT;
                }
            }
            // Check for repeats.
            // If two points are requested for the same millisecond, ignore the subsequent request.
            if (this.TestPoints.Count > 0)
            {
                // The repeat check starts with the second point, which is dropped when it has the
                // same time as the first.
                if (pMilliSecondsPassed == this.TestPoints[this.TestPoints.Count() - 1].MilliSecondsPassed) {
                    slope = 0;
                    // The repeated point is dropped completely. Its temperature and D value are
                    // lost.
                    return;
                }
            }

            // A point's slope is fixed when it is added. Later points do not change it.
            this.TestPoints.Add(new clsTestPoint(pMilliSecondsPassed, pTemperature, pDValue, pCapacitance, slope));
        }

        /// <summary>
        /// Save the test as an XML file.
        /// </summary>
        /// <param name="pFilename">The fully qualified path and file name.</param>
        public bool SaveTest(string pFilename)
        {
            // Serialize and save the file.
            // There can also be issues caused by leaving a file reference open after an error, requiring a reboot.  Attempt to close it (avoid
            // trying to open another reference to the file) if there's an error.
            try {
                // The using block closes and flushes the writer before the file length is read
                // below. Without it, the length could still be zero.
                using (TextWriter testWriter = new StreamWriter(pFilename)) {

                    // The root name "Test" must match the one in LoadTest, or saved files cannot
                    // be loaded back.
                    XmlSerializer serializer = new XmlSerializer(typeof(clsTest), new XmlRootAttribute("Test"));
                    serializer.Serialize(testWriter, this);

                }
                FileInfo fInfo = new FileInfo(pFilename);
                // An empty file counts as a failed save. An exception shows a message box and also
                // returns false.
                if (fInfo.Length > 0) {
                    return true;
                } else {
                    return false;
                }

            } catch (Exception x) {
                MessageBox.Show(x.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;

        }

        /// <summary>
        /// Create an identical copy of the prototype test, with its test points only when asked for.
        /// </summary>
        /// <returns>A copy of the prototype?</returns>
        /// <remarks></remarks>
        public clsTest CopyTest(bool includeTestPoints = false)
        {
            // Copies only the wire, limit, method and operator fields listed here. Pass ranges,
            // solvent guide, dwell time, heat rate, times, tangent data and TgD lists keep their
            // defaults. The copy's point list is empty unless includeTestPoints is true.
            clsTest tempTest = new clsTest();
            tempTest.PartNumber = this.PartNumber;
            tempTest.TestPassed = this.TestPassed;
            tempTest.Description = this.Description;
            tempTest.Shape = this.Shape;
            tempTest.Diameter = this.Diameter;
            tempTest.Thickness = this.Thickness;
            tempTest.Width = this.Width;
            tempTest.Material = this.Material;
            tempTest.TemperatureMax = this.TemperatureMax;
            tempTest.TemperatureMin = this.TemperatureMin;
            tempTest.TgDMax = this.TgDMax;
            tempTest.TgDMin = this.TgDMin;
            tempTest.TestMethod = this.TestMethod;
            tempTest.HelpLineMin = this.HelpLineMin;
            tempTest.HelpLineMid = this.HelpLineMid;
            tempTest.HelpLineMax = this.HelpLineMax;
            tempTest.EnamelingMachine = this.EnamelingMachine;
            tempTest.Operator = this.Operator;
            tempTest.Comments = this.Comments;
            tempTest.SampleNumber = this.SampleNumber;
            tempTest.Device = this.Device;

            tempTest.TestPoints.Clear();
            if (includeTestPoints)
            {
                tempTest.TestPoints.AddRange(this.TestPoints);
            }
            return tempTest;
        }

        /// <summary>
        /// Load a test from an XML file
        /// </summary>
        /// <param name="pFileName">The path and filename of the file to load</param>
        public static clsTest LoadTest(string pFileName)
        {
            try
            {
                // All three failures return null: a missing file silently, an empty file with a
                // warning, and an unreadable file with an error box. Callers must check for null.
                if (File.Exists(pFileName))
                {
                    FileInfo fInfo = new FileInfo(pFileName);
                    if (fInfo.Length > 0)
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(clsTest), new XmlRootAttribute("Test"));

                        using (TextReader testReader = new StreamReader(pFileName))
                        {
                            return (clsTest)serializer.Deserialize(testReader);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Detected invalid file (" + pFileName + ").  It must be longer than zero bytes.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return null;
        }

        /// <summary>
        /// Resets the descriptive fields and clears the points. Pass ranges and solvent settings
        /// are not touched.
        /// </summary>
        private void SetDefaults()
        {
            PartNumber = "";
            TestPassed = false;

            Description = "";
            Shape = eWireShape.Round;
            // Sizes become 0 rather than null. They therefore read as entered values.
            Diameter = 0;
            Thickness = 0;
            Width = 0;

            Material = eWireMaterial.Copper;
            TemperatureMax = 300;
            TemperatureMin = "50";

            TgDMax = 0.0M;
            TgDMin = 0.0M;
            TestMethod = eTestMethod.Linear;
            HelpLineMin = 0.0M;
            HelpLineMid = 0.0M;
            HelpLineMax = 0.0M;

            EnamelingMachine = "";
            Operator = "";
            Comments = "";
            SampleNumber = "";
            Device = "";

            TestPoints.Clear();
        }

        /// <summary>
        /// Interpolates the d-value at a specific temperature from a list of test points, or returns 0 if not between
        /// </summary>
        /// <param name="pTemperature">The temperature to interpolate</param>
        /// <returns>Value of the interpolated correlating D value</returns>
        /// <remarks>If there are no test points found for the temperature, it returns 0.</remarks>
        public double GetDValueAtTemperature(int pTemperature)
        {
            // Points must rise in temperature. The bounds check means point 0 can never be hotter
            // than the target. When the first hotter point is found, i is at least 1, so i - 1 is
            // valid.
            if ((TestPoints.Count > 0) && (TestPoints[0].Temperature <= pTemperature) && (TestPoints[TestPoints.Count - 1].Temperature >= pTemperature))
            {
                for (int i = 0; i < TestPoints.Count; ++i)
                {
                    // An exact match returns that point's own D value, not an average of
                    // neighbours.
                    if (TestPoints[i].Temperature == pTemperature) {
                        return Convert.ToDouble(TestPoints[i].DValue);
                    }

                    if (TestPoints[i].Temperature > pTemperature)
                    {
                        // Linear interpolation between the two neighbouring points. Example: (100
                        // °C, 0.2) and (110 °C, 0.4) at 105 °C gives a fraction of 0.5 and D =
                        // 0.3.
                        decimal fraction = (pTemperature - TestPoints[i - 1].Temperature) / (TestPoints[i].Temperature - TestPoints[i - 1].Temperature);
                        return Convert.ToDouble(TestPoints[i - 1].DValue + (TestPoints[i].DValue - TestPoints[i - 1].DValue) * fraction);
                    }
                }
            }

            // A target outside the recorded range returns 0. That result cannot be told apart from
            // a real D of 0.
            return 0;
        }

        /// <summary>
        ///     Interpolates the d-value at a specific number of seconds into a test from a list of test points, or returns 0 if not between.</summary>
        /// <param name="pSeconds">
        ///     The number of seconds into the test where we want a d-value</param>
        /// <returns>
        ///     Value of d interpolated at the exact time, or 0.0</returns>
        /// <remarks>If there are no test points found for the time, it returns 0.</remarks>
        public double GetDValueAtTime(int pSeconds)
        {
            long ms = pSeconds * 1000;

            // Same bounds rule as GetDValueAtTemperature, applied to time. Points must be in
            // rising time order.
            if ((this.TestPoints.Count > 0) && (TestPoints[0].MilliSecondsPassed <= ms) && (TestPoints[this.TestPoints.Count - 1].MilliSecondsPassed >= ms))
            {
                for (int i = 0; i < this.TestPoints.Count; ++i)
                {
                    if (TestPoints[i].MilliSecondsPassed == ms)
                    {
                        return Convert.ToDouble(TestPoints[i].DValue);
                    }

                    if (TestPoints[i].MilliSecondsPassed > ms)
                    {
                        // The cast to decimal keeps the fraction. Without it, long division would
                        // truncate every fraction below 1 to 0. Example: 1500 ms between points at
                        // 1000 and 2000 gives 0.5.
                        decimal fraction = (decimal)(ms - TestPoints[i - 1].MilliSecondsPassed) / (TestPoints[i].MilliSecondsPassed - TestPoints[i - 1].MilliSecondsPassed);
                        return Convert.ToDouble(TestPoints[i - 1].DValue + (TestPoints[i].DValue - TestPoints[i - 1].DValue) * fraction);
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Creates the list on first use. Ranges are appended without any check for duplicates or
        /// overlap, and the method always returns true.
        /// </summary>
        public bool AddPassFailRange(clsPassFailTemperature pPassFail)
        {
            if (this._PassTemperatureRanges == null) {
                this._PassTemperatureRanges = new List<clsPassFailTemperature>();
            }


            this._PassTemperatureRanges.Add(pPassFail);
            return true;
        }
        
    }
}
