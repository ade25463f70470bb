using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace Nova1200
{
    /// <summary>
    /// Class <c>Nova1200.clsConfiguration</c> loads, contains, and saves the application settings
    /// configured by the user.
    /// </summary>
    public class clsConfiguration
    {
        private string _CompanyName;
        private string _CompanyAddress;
        private string _CompanyLogo;
        private string _DataPath;
        private string _NotificationSound;
        private string _Language;
        private bool _IncludeDefaultText;
        private string _DeviceName;
        private string _TestPassword;
        private string _AdministratorPassword;
        private ePasswordPromptMethod _PasswordPrompts;
        private string _DateTimeFormat;
        private eFileNameFormat _FileNameFormat;
        private string _OvenModel;
        private bool _UseLowDValueTangent;
        private bool _AllowEditPassFail;
        private string _LeftBracket;
        private string _RightBracket;
        private string _ReportSeparator;
        /// <summary>
        /// These initial values match the values SetDefaults writes. XmlSerializer overwrites them
        /// when the file contains the elements.
        /// </summary>
        Range _SelfBondLowRange = new Range(50, 130);
        Range _SelfBondHighRange = new Range(202, 260);
        private int _SelfBondOffset = 32;
        private int _StartTimeoutSeconds = 120;
        private ePaperSize _PaperSize;
        private bool _IsAutoPrintOn;
        private bool _IsCalculateFromLowPointOn;
        private eSampleSensorAction _SampleSensorAction;

        private clsBridgeSettings _BridgeSettings;

        private clsBlockSettings _BlockPrimarySettings;
        private clsBlockSettings _BlockSecondarySettings;

        private clsThermocoupleSettings _ThermocoupleSettings;

        private clsWatchDogSettings _WatchDogSettings;

        private bool _lineStylesAreSorted = true;
        private Color _passColor = Color.LightGreen;
        private Color _failOverCureColor = Color.LightCoral;
        private Color _failUnderCureColor = Color.Yellow;
        private Color _failMixedColor = Color.Khaki;
        private Color _failMissingTangentColor = Color.Thistle;
        private bool _PerformWarmUp;
        /// <summary>
        /// Warm-up values are not reset by SetDefaults, so they keep their initial values or the
        /// values loaded from the file.
        /// </summary>
        private int _WarmUpTemperature = 150;
        private int _WarmUpSeconds = 10;


        private List<clsLineStyle> _LineStyles;

        /// <summary>
        /// Property <c>clsConfiguration.CompanyName</c> gets or sets the name of the company
        /// which will receive this device.  This is printed on the certificate of conformance.
        /// </summary>
        public string CompanyName
        {
            get { return _CompanyName; }
            set { _CompanyName = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.CompanyAddress</c> gets or sets the address of the company
        /// which will receive this device.  This is printed on the certificate of conformance.
        /// </summary>
        public string CompanyAddress
        {
            get { return _CompanyAddress; }
            set { _CompanyAddress = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.CompanyLogo</c> gets or sets the image file name
        /// to be displayed on the certificate of conformance.
        /// </summary>
        public string CompanyLogo
        {
            get { return _CompanyLogo; }
            set { _CompanyLogo = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.DataPath</c> gets or sets the path to where the instrument
        /// data files are located.  The path will always contain a slash at the end.
        /// </summary>
        public string DataPath
        {
            get { return _DataPath; }
            // Any number of trailing backslashes are collapsed into exactly one. For example,
            // "C:\Data\\" and "C:\Data" both become "C:\Data\". A lone "\" stays "\". An empty
            // string becomes "\". Null is stored as null, with no slash added.
            set
            {
                if (value != null)
                {
                    // The loop stops at length 1 so that a value made only of slashes still keeps
                    // one character before the final slash is appended. That way "\\\" becomes
                    // "\\".
                    while (value.Length > 1)
                    {
                        if (value.Substring(value.Length - 1, 1) != "\\")
                            break;
                        value = value.Substring(0, value.Length - 1);
                    }
                    value = value + "\\";
                }
                _DataPath = value;
            }
        }

        /// <summary>
        /// Property <c>clsConfiguration.NotificationSound</c> gets or sets the path to the
        /// sound to be played when a cure is complete.
        /// </summary>
        public string NotificationSound
        {
            get { return _NotificationSound; }
            set { _NotificationSound = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.Language</c> gets or sets the language code
        /// to use.
        /// </summary>
        public string Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.IncludeDefaultText</c> sets or gets whether
        /// to use the built-in English text for help and reports if the associated
        /// language files are not found.
        /// </summary>
        public bool IncludeDefaultText
        {
            get { return _IncludeDefaultText; }
            set { _IncludeDefaultText = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.DeviceName</c> gets or sets the name of the device as
        /// stored on the device.  This value shuld be considered constant and not changed by the user.
        /// </summary>
        public string DeviceName
        {
            get { return _DeviceName; }
            set { _DeviceName = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.TestPassword</c> gets or sets the password which is
        /// used to gain access to all non-administrator functions.
        /// </summary>
        public string TestPassword
        {
            get { return _TestPassword; }
            set { _TestPassword = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.AdministratorPassword</c> gets or sets the password
        /// used to access changes which would invalidate the device if used by non-administrators.
        /// </summary>
        public string AdministratorPassword
        {
            get { return _AdministratorPassword; }
            set { _AdministratorPassword = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.PasswordPrompts</c> indicates when a test or administrator
        /// user wishes to access a secure function, are they prompted for a password?
        /// </summary>
        public ePasswordPromptMethod PasswordPrompts
        {
            get { return _PasswordPrompts; }
            set { _PasswordPrompts = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.DateTimeFormat</c> specifies how the date/time should
        /// be displayed as well as the order of sample log entry.  The sample log entry
        /// should be the same has the file names if eFileNameFormat is set to DateTime...
        /// </summary>
        public string DateTimeFormat
        {
            get { return _DateTimeFormat; }
            set { _DateTimeFormat = value; }
        }

        /// <summary>
        /// Property <c>clsConfigruation.FileNameFormat</c> specifies how the sample log entry
        /// file names are generated.
        /// </summary>
        public eFileNameFormat FileNameFormat
        {
            get { return _FileNameFormat; }
            set { _FileNameFormat = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.OvenModel</c> specify the model number of the oven that
        /// operates with this display.  This is set by the company so it is advised against allowing
        /// the customer to change this value.
        /// </summary>
        public string OvenModel
        {
            get { return _OvenModel; }
            set { _OvenModel = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguraiton.UseLowDValueTangent</c> indicates whether to enforce a perpendicular
        /// line or tangent to be drawn across the curve at the lowest rate of cure change.
        /// </summary>
        public bool UseLowDValueTangent
        {
            get { return _UseLowDValueTangent; }
            set { _UseLowDValueTangent = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.AllowEditPassFail</c> specifies whether the tester
        /// has the permission to edit the pass/fail values for the samples.
        /// </summary>
        public bool AllowEditPassFail
        {
            get { return _AllowEditPassFail; }
            set { _AllowEditPassFail = value; }
        }


        /// <summary>
        /// Property <c>clsConfiguration.LeftBracket</c> specifies the left bracket shown to
        /// the left of items displayed in brackets.
        /// </summary>
        public string LeftBracket
        {
            get { return _LeftBracket; }
            set { _LeftBracket = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.RightBracket</c> specifies the right bracket shown to
        /// the right of items displayed in brackets.
        /// </summary>
        public string RightBracket
        {
            get { return _RightBracket; }
            set { _RightBracket = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.ReportSeparator</c> specifies the punctuate and spacing
        /// between the description and the value such as ": ".
        /// </summary>
        public string ReportSeparator
        {
            get { return _ReportSeparator; }
            set { _ReportSeparator = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.SelfBondLowRange</c> is a <c>Nova1200.Range</c> of temperatures
        /// at or above which a peak is treated as an instance of self-bond.  A peak is detected by a negative rate of change
        /// measurement surrounded by positive rate of change measurements.  A minimum time in the self-bond
        /// range is also required.  The range is marked by ranges for independent positive pass/fail, for example 92-130C.
        /// This is measured in Celcius.
        /// </summary>
        public Range SelfBondLowRange
        {
            get { return _SelfBondLowRange; }
            set { _SelfBondLowRange = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.SelfBondHighRange</c> is a <c>Nova1200.Range</c> of temperatures
        /// at or above which a peak is automatically treated as eFailSelfBond.  A peak is detected
        /// by a negative rate of change measurement surrounded by positive rate of change measurements.
        /// A minimum time in the self-bond range is also required.  This range simply indicates when the
        /// peak is so high that it is automatically considered underbake, for example 202-260C.  This is
        /// measured in Celcius.
        /// </summary>
        public Range SelfBondHighRange
        {
            get { return _SelfBondHighRange; }
            set { _SelfBondHighRange = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.SelfBondOffset</c> specifies how many degrees Celcius before
        /// a peak is considered within the curing region such that the displayed tangent line can be
        /// drawn.  For example if the peak is detected at 66C and the SelfBondOffset is 32 then drawing
        /// is started at 34C.
        /// </summary>
        public int SelfBondOffset
        {
            get { return _SelfBondOffset; }
            set { _SelfBondOffset = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.StartTimeoutSeconds</c> specifies how long a cure
        /// can be requested before it automatically stops.
        /// </summary>
        public int StartTimeoutSeconds
        {
            get { return _StartTimeoutSeconds; }
            set { _StartTimeoutSeconds = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.PaperSize</c> specifies the size of paper used
        /// for printed reports.
        /// </summary>
        public ePaperSize PaperSize
        {
            get { return _PaperSize; }
            set { _PaperSize = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.IsAutoPrintOn</c> specifies whether or not to automatically
        /// print the report when the cure is complete.  This will not prompt the user for each printing
        /// and will fail to print if there is a problem with the printer.
        /// </summary>
        public bool IsAutoPrintOn
        {
            get { return _IsAutoPrintOn; }
            set { _IsAutoPrintOn = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.IsCalculateFromLowPointOn</c> specifies whether or not to check
        /// for the pre-gel period measured by Modulus Gradient Removal (MGR) and further adjust the
        /// curve.
        /// </summary>
        public bool IsCalculateFromLowPointOn
        {
            get { return _IsCalculateFromLowPointOn; }
            set { _IsCalculateFromLowPointOn = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.SampleSensorAction</c> specifies whether to stop or
        /// pause the cure when the oven sample sensor comes unplugged.
        /// </summary>
        public eSampleSensorAction SampleSensorAction
        {
            get { return _SampleSensorAction; }
            set { _SampleSensorAction = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.BridgeSettings</c> gets or sets the
        /// <c>Nova1200.clsBridgeSettings</c> which specify user choices around the
        /// Wheatstone Bridge.
        /// </summary>
        public clsBridgeSettings BridgeSettings
        {
            get { return _BridgeSettings; }
            set { _BridgeSettings = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.BlockPrimarySettings</c> gets or sets the
        /// <c>Nova1200.clsBlockSettings</c> which specify user choices around the
        /// primary heater block.
        /// </summary>
        public clsBlockSettings BlockPrimarySettings
        {
            get { return _BlockPrimarySettings; }
            set { _BlockPrimarySettings = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.BlockSecondarySettings</c> gets or sets the
        /// <c>Nova1200.clsBlockSettings</c> which specify user choices around the
        /// seconday heater block.
        /// </summary>
        public clsBlockSettings BlockSecondarySettings
        {
            get { return _BlockSecondarySettings; }
            set { _BlockSecondarySettings = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.ThermocoupleSettings</c> gets or sets the
        /// <c>Nova1200.clsThermocoupleSettings</c> which specify user choices around the
        /// thermocouple sensor.
        /// </summary>
        public clsThermocoupleSettings ThermocoupleSettings
        {
            get { return _ThermocoupleSettings; }
            set { _ThermocoupleSettings = value; }
        }

        /// <summary>
        /// Property <c>clsConfiguration.WatchDogSettings</c> gets or sets the
        /// <c>Nova1200.clsWatchDogSettings</c> which specify user choices around the
        /// WatchDog device.
        /// </summary>
        public clsWatchDogSettings WatchDogSettings
        {
            get { return _WatchDogSettings; }
            set { _WatchDogSettings = value; }
        }

        /// <summary>
        /// Field <c>clsConfiguration.ProgramVersion</c> holds the product version of the application.
        /// </summary>
        public string ProgramVersion = System.Windows.Forms.Application.ProductVersion;

        /// <summary>
        /// Runtime-only state, derived by LoadConfiguration. Defaults to true so that a freshly
        /// defaulted configuration is indexed directly.
        /// </summary>
        [XmlIgnore]
        public bool lineStylesAreSorted
        {
            get { return _lineStylesAreSorted; }
            set { _lineStylesAreSorted = value; }
        }

        /// <summary>
        /// XmlSerializer cannot round-trip Color, so this is excluded and persisted through
        /// PassColorName instead. The same pattern is used for each colour property below.
        /// </summary>
        [XmlIgnore]
        public System.Drawing.Color PassColor
        {
            get { return _passColor; }
            set { _passColor = value; }
        }

        /// <summary>
        /// This is the XML-serialized form of PassColor. ToHtml gives a known colour name such as
        /// "LightGreen" or a hex string such as "#RRGGBB". FromHtml throws on text it cannot parse,
        /// and that makes the whole load fail.
        /// </summary>
        public string PassColorName
        {
            set { _passColor = ColorTranslator.FromHtml(value); }
            get { return ColorTranslator.ToHtml(_passColor); }
        }

        [XmlIgnore]
        public System.Drawing.Color FailOverCureColor
        {
            get { return _failOverCureColor; }
            set { _failOverCureColor = value; }
        }

        public string FailOverCureColorName
        {
            set { _failOverCureColor = ColorTranslator.FromHtml(value); }
            get { return ColorTranslator.ToHtml(_failOverCureColor); }
        }

        [XmlIgnore]
        public System.Drawing.Color FailUnderCureColor
        {
            get { return _failUnderCureColor; }
            set { _failUnderCureColor = value; }
        }

        public string FailUnderCureColorName
        {
            set { _failUnderCureColor = ColorTranslator.FromHtml(value); }
            get { return ColorTranslator.ToHtml(_failUnderCureColor); }
        }

        [XmlIgnore]
        public System.Drawing.Color FailMixedColor
        {
            get { return _failMixedColor; }
            set { _failMixedColor = value; }
        }

        public string FailMixedColorName
        {
            set { _failMixedColor = ColorTranslator.FromHtml(value); }
            get { return ColorTranslator.ToHtml(_failMixedColor); }
        }

        [XmlIgnore]
        public System.Drawing.Color FailMissingTangentColor
        {
            get { return _failMissingTangentColor; }
            set { _failMissingTangentColor = value; }
        }

        public string FailMissingTangentColorName
        {
            set { _failMissingTangentColor = ColorTranslator.FromHtml(value); }
            get { return ColorTranslator.ToHtml(_failMissingTangentColor); }
        }


        public bool PerformWarmUp
        {
            get { return _PerformWarmUp; }
            set { _PerformWarmUp = value; }
        }

        public int WarmUpTemperature
        {
            get { return _WarmUpTemperature; }
            set { _WarmUpTemperature = value; }
        }

        public int WarmUpSeconds
        {
            get { return _WarmUpSeconds; }
            set { _WarmUpSeconds = value; }
        }


        public List<clsLineStyle> LineStyles
        {
            get { return _LineStyles; }
            set { _LineStyles = value; }
        }

        /// <summary>
        /// Method <c>clsConfiguration.SaveConfiguration</c> serializes the current object and writes it
        /// out to file 'Configuration.xml' in the given folder.
        /// </summary>
        /// <param name="pStartupPath">A string containing the folder to write the file to.</param>
        /// <returns>A boolean with True meaning success in writing out the file or False otherwise.</returns>
        public bool SaveConfiguration(string pStartupPath)
        {
            bool lResult = false;
            // A trailing slash on pStartupPath gives a doubled separator, which Windows path
            // handling accepts.
            string lFileName = pStartupPath + "\\Configuration.xml";

            try
            {
                // StreamWriter creates or overwrites the file. If serialization fails partway, the
                // file can be left truncated. It is not written to a temporary file first.
                using (TextWriter lTextWriter = new StreamWriter(lFileName))
                {
                    // The root element name "Nova1200" must match the name LoadConfiguration uses.
                    // Properties marked XmlIgnore are not saved. That includes the Color
                    // properties, which are saved through their *Name string twins instead.
                    XmlSerializer serializer = new XmlSerializer(typeof(clsConfiguration), new XmlRootAttribute("Nova1200"));
                    serializer.Serialize(lTextWriter, this);
                    lResult = true;
                }
            }
            catch (Exception ex)
            {
                // Failures are reported to the user with a modal dialog and then returned as
                // false, so callers only see the boolean result. The dialog requires a UI thread.
                frmErrorMessageBox lMessageBox = new frmErrorMessageBox("clsConfiguration", Constants.cGTError, ex.Message, Constants.cHelpConfiguration);
                lMessageBox.ShowDialog();
                lMessageBox.Dispose();
            }

            return lResult;
        }

        /// <summary>
        /// Method <c>clsConfiguration.HelpNamespace</c> gets the name of the compressed
        /// help file to load.
        /// </summary>
        /// <returns>A string containing portion of the HTML file name which contains the language code.</returns>
        public string HelpNamespace()
        {
            // The leading backslash means the result is meant to be appended to a folder path that
            // has no trailing slash. A null Language gives "\Nova1200..chm".
            return "\\Nova1200." + Language + ".chm";
        }

        /// <summary>
        /// Method <c>clsConfiguration.LoadConfiguration</c> reads a file 'Configuration.xml' in the given
        /// folder and deserializes (converts to a .Net object).
        /// </summary>
        /// <param name="pStartupPath">A string containing the folder holding the file.</param>
        /// <returns>An object <c>Nova1200.clsConfiguration</c> with the previously saved configuration, or null if the file does not exist.</returns>
        public static clsConfiguration LoadConfiguration(string pStartupPath)
        {
            // Deserialize creates its own instance, so this object is replaced when the file
            // exists and set to null when it does not. Callers must handle null, for example by
            // calling SetDefaults and then SaveConfiguration.
            clsConfiguration lConfiguration = new clsConfiguration();
            string lFileName = pStartupPath + "\\Configuration.xml";

            //if the file exists
            if (System.IO.File.Exists(lFileName))
            {
                // The "Nova1200" root name must match the one used in SaveConfiguration, or
                // Deserialize rejects the file. Errors in reading or parsing are not caught here
                // and reach the caller.
                XmlSerializer deserializer = new XmlSerializer(typeof(clsConfiguration), new XmlRootAttribute("Nova1200"));
                //open the file in read-only mode
                using (TextReader textReader = new StreamReader(lFileName))
                {
                    //deserialize the file
                    lConfiguration = (clsConfiguration)deserializer.Deserialize(textReader);
                }

                // Line styles are treated as sorted only when there is exactly one entry per
                // eCurveType value and entry i has curve type i. GetLineStyle depends on this to
                // index the list directly by the enum value. A null LineStyles element in the file
                // leaves the property null, so this line would throw before the check.
                if (lConfiguration.LineStyles.Count == Enum.GetNames(typeof(eCurveType)).Length)
                {
                    for (int i = 0; i < lConfiguration.LineStyles.Count; i++)
                    {
                        // The cast assumes eCurveType values run 0, 1, 2 and so on in declaration
                        // order, matching the order SetDefaultLineStyles adds them.
                        eCurveType lCurveType = (eCurveType)i;
                        if (lConfiguration.LineStyles[i].curveType != lCurveType)
                        {
                            // One out-of-place entry is enough to drop to the non-indexed path.
                            // The flag is XmlIgnore, so it is recomputed on every load and never
                            // read back from the file.
                            lConfiguration.lineStylesAreSorted = false;
                            break;
                        }
                    }
                }
                else
                {
                    // A count mismatch, for example a file saved before curve types were added to
                    // the enum, also marks the list unsorted. FixLineStyles can rebuild it in full
                    // order.
                    lConfiguration.lineStylesAreSorted = false;
                }

            }
            else
            {
                lConfiguration = null;
            }
            return lConfiguration;
        }

        /// <summary>
        /// Method <c>clsConfiguration.SetDefaults</c> sets the user-configurable settings to some
        /// set of safe default values.
        /// </summary>
        public void SetDefaults()
        {
            DataPath = "C:\\Sydenia\\Nova1200\\";
            NotificationSound = "C:\\Sydenia\\Nova1200\\complete.wav";
            Language = Constants.cLanguageDefault;
            IncludeDefaultText = false;
            DeviceName = "Nova1200";
            TestPassword = "test";
            AdministratorPassword = "admin";
            PasswordPrompts = ePasswordPromptMethod.None;
            DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            FileNameFormat = eFileNameFormat.DateSampleNumber;
            OvenModel = Constants.cOvenModelNone;
            WatchDogSettings = new clsWatchDogSettings();
            BridgeSettings = new clsBridgeSettings();
            ThermocoupleSettings = new clsThermocoupleSettings();
            BlockPrimarySettings = new clsBlockSettings();
            BlockSecondarySettings = new clsBlockSettings();
            LeftBracket = "[";
            RightBracket = "]";
            ReportSeparator = ": ";
            // These modify the existing Range objects in place rather than replacing them, so any
            // other holder of the same Range reference sees the change.
            SelfBondHighRange.low = 202;
            SelfBondHighRange.high = 260;
            SelfBondLowRange.low = 50;
            SelfBondLowRange.high = 130;
            SelfBondOffset = 32;
            PassColor = Color.LightGreen;
            // The same as the field initialisers. FailMixedColor and FailMissingTangentColor are
            // not reset here and keep their current values.
            FailOverCureColor = Color.LightCoral;
            FailUnderCureColor = Color.Yellow;

            // A fresh list is created first because SetDefaultLineStyles only appends. Reusing the
            // loaded list would double its length.
            _LineStyles = new List<clsLineStyle>();
            SetDefaultLineStyles(ref _LineStyles);

            IsCalculateFromLowPointOn = false;
        } // SetDefaults()

        /// <summary>
        /// The order of these calls must match the declaration order of eCurveType, because
        /// LoadConfiguration and GetLineStyle treat the list position as the enum value. Any new
        /// curve type must be added here in the same position it has in the enum. The method
        /// appends to the list it is given and never clears it, so calling it on a filled list
        /// produces duplicates and breaks the sorted check.
        /// </summary>
        public void SetDefaultLineStyles(ref List<clsLineStyle> pList)
        {
            pList.Add(new clsLineStyle(eCurveType.CustomTangent, SeriesChartType.Line, Color.Black, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.TrackBarLine, SeriesChartType.Line, Color.Black, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.SolventGuide, SeriesChartType.Line, Color.Brown, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.PassFailLine, SeriesChartType.Line, Color.DarkGreen, ChartDashStyle.Solid, 4, false));
            pList.Add(new clsLineStyle(eCurveType.HelpLineMinimum, SeriesChartType.Line, Color.Black, ChartDashStyle.Dash, 1, true));
            pList.Add(new clsLineStyle(eCurveType.HelpLineMiddle, SeriesChartType.Line, Color.Black, ChartDashStyle.Dash, 1, true));
            pList.Add(new clsLineStyle(eCurveType.HelpLineMaximum, SeriesChartType.Line, Color.Black, ChartDashStyle.Dash, 1, true));
            pList.Add(new clsLineStyle(eCurveType.ActiveTest, SeriesChartType.Spline, Color.Blue, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.ActiveTestTangent, SeriesChartType.Line, Color.Red, ChartDashStyle.Solid, 2, false));
            pList.Add(new clsLineStyle(eCurveType.ActiveTestSelfBondTangent, SeriesChartType.Line, Color.Red, ChartDashStyle.DashDot, 2, false));
            pList.Add(new clsLineStyle(eCurveType.ReferenceTestLow, SeriesChartType.Spline, Color.Green, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.ReferenceTestLowTangent, SeriesChartType.Line, Color.Green, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.ReferenceTestRelative, SeriesChartType.Spline, Color.Green, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.ReferenceTestRelativeTangent, SeriesChartType.Line, Color.Green, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.ReferenceTestHigh, SeriesChartType.Spline, Color.Green, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.ReferenceTestHighTangent, SeriesChartType.Line, Color.Green, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve0, SeriesChartType.Spline, Color.Blue, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve0Tangent, SeriesChartType.Line, Color.Blue, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve0SelfBondTangent, SeriesChartType.Line, Color.Blue, ChartDashStyle.DashDot, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve0ManualTangent, SeriesChartType.Line, Color.Blue, ChartDashStyle.Dash, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve1, SeriesChartType.Spline, Color.Red, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve1Tangent, SeriesChartType.Line, Color.Red, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve1SelfBondTangent, SeriesChartType.Line, Color.Red, ChartDashStyle.DashDot, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve1ManualTangent, SeriesChartType.Line, Color.Red, ChartDashStyle.Dash, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve2, SeriesChartType.Spline, Color.Green, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve2Tangent, SeriesChartType.Line, Color.Green, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve2SelfBondTangent, SeriesChartType.Line, Color.Green, ChartDashStyle.Dash, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve2ManualTangent, SeriesChartType.Line, Color.Green, ChartDashStyle.DashDot, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve3, SeriesChartType.Spline, Color.Black, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve3Tangent, SeriesChartType.Line, Color.Black, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve3SelfBondTangent, SeriesChartType.Line, Color.Black, ChartDashStyle.DashDot, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve3ManualTangent, SeriesChartType.Line, Color.Black, ChartDashStyle.Dash, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve4, SeriesChartType.Spline, Color.Brown, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve4Tangent, SeriesChartType.Line, Color.Brown, ChartDashStyle.Solid, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve4SelfBondTangent, SeriesChartType.Line, Color.Brown, ChartDashStyle.DashDot, 1, false));
            pList.Add(new clsLineStyle(eCurveType.OpenedFileCurve4ManualTangent, SeriesChartType.Line, Color.Brown, ChartDashStyle.Dash, 1, false));
        }

        public clsLineStyle GetLineStyle(eCurveType pCurveType)
        {
            // When sorted, the enum value is the list index, which makes this an O(1) lookup. When
            // not sorted, a thin solid black line is returned for any curve type, and the stored
            // style for that type is ignored.
            if (lineStylesAreSorted)
            {
                return LineStyles[(int)pCurveType];
            }
            return new clsLineStyle(pCurveType, SeriesChartType.Line, Color.Black, ChartDashStyle.Solid, 1, false);
        }

        /// <summary>
        /// Rebuilds the list in full enum order, starting from the defaults and replacing each
        /// default with the first saved style that has the same curve type. Saved duplicates after
        /// the first are dropped, and curve types that are not in the defaults are discarded. The
        /// list is then sorted, so GetLineStyle returns the stored styles again.
        /// </summary>
        public void FixLineStyles()
        {
            List<clsLineStyle> lList = new List<clsLineStyle>();
            // This needs a non-null LineStyles, or the inner loop throws.
            List<clsLineStyle> lExisting = LineStyles;
            SetDefaultLineStyles(ref lList);
            for (int i = 0; i < lList.Count; i++) {
                for (int j = 0; j < lExisting.Count; j++)  {
                    if (lList[i].curveType == lExisting[j].curveType) {
                        // The saved object itself is placed into the new list, so the old list and
                        // the new list share the same clsLineStyle instances.
                        lList[i] = lExisting[j];
                        break;
                    }
                }
            }
            LineStyles = lList;
            lineStylesAreSorted = true;
        }

        
    } // class(clsConfiguration)

    /// <summary>
    /// Class <c>Nova1200.clsControlNameText</c> is used
    /// to easily store control names and display text with XML serialization.
    /// </summary>
    public class clsControlNameText
    {
        private string mControlName;
        private string mControlText;

        public string ControlName { get { return mControlName; } set { mControlName = value; } }
        public string ControlText { get { return mControlText; } set { mControlText = value; } }

        public clsControlNameText()
        {

        }
        public clsControlNameText(string pControlName, string pControlText)
        {
            ControlName = pControlName;
            ControlText = pControlText;
        }

    } // class (clsControlNameText)

    /// <summary>
    /// Class <c>Nova1200.clsField</c> is used
    /// to store information about each control on a given form/window.
    /// </summary>
    public class clsField
    {
        private string mObjectName;
        private string mDisplayText;
        private string mToolTipText;

        /// <summary>
        /// Stored as XML attributes, so a null value is omitted and reads back as null.
        /// </summary>
        [XmlAttribute]
        public string ObjectName { get { return mObjectName; } set { mObjectName = value; } }
        [XmlAttribute]
        public string DisplayText { get { return mDisplayText; } set { mDisplayText = value; } }
        [XmlAttribute]
        public string ToolTipText { get { return mToolTipText; } set { mToolTipText = value; } }

        public clsField()
        {

        }

        public clsField(string pObjectName, string pDisplayText, string pToolTipText)
        {
            ObjectName = pObjectName;
            DisplayText = pDisplayText;
            ToolTipText = pToolTipText;
        }


    } // clsField

    /// <summary>
    /// Class <c>Nova1200.clsForm</c> is used
    /// to store multiple <c>Nova1200.clsField</c>, one for each control on a form,
    /// with XML serialization.  It also stores the form name.
    /// </summary>
    public class clsForm
    {
        private string mFormName;

        [XmlElement(Order = 0)]
        public string FormName { get { return mFormName; } set { mFormName = value; } }

        /// <summary>
        /// Each field is written as a repeated "Field" element directly under the form element,
        /// with no wrapper. Because Order is set on one member, it must be set on every serialized
        /// member of the class.
        /// </summary>
        [XmlElement(ElementName = "Field", Order = 1)]
        public List<clsField> Fields = new List<clsField>();

        /// <summary>
        /// The parameterless constructors on these classes are required by XmlSerializer.
        /// </summary>
        public clsForm() { }

        public clsForm(string pFormName)
        {
            FormName = pFormName;
        }
    } // class(clsForm)
} // namespace 
