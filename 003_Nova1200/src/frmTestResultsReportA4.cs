/*
 * Builds and shows an A4 test-results report for up to five tests, and can print it without
 * showing it. The constructor stores the configuration, translation table, chart image path and
 * test list. LoadReport then resolves each caption (translated where possible), takes the header
 * fields and heat rate from the first test, and fills 62 report parameters: 27 header values plus
 * seven for each of five curve slots. For every test present, CheckPassFail grades its TgD values
 * against its pass temperature ranges and writes a mark into each range. It reads the result
 * strings that LoadReport has just translated, so LoadReport must set them first. LoadReport runs
 * from the form's Load event or from AutoPrint, which then sends the viewer's LocalReport to
 * clsReportPrintDocument.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Microsoft.Reporting.WinForms;


namespace Nova1200
{
    public partial class frmTestResultsReportA4 : Form
    {
        int m_currentPageIndex;
        IList<Stream> m_streams;
        /// <summary>
        /// Supplies company details, the bracket and separator strings and the date format. It is
        /// read without a null check.
        /// </summary>
        clsConfiguration configuration;
        /// <summary>
        /// May be null, in which case every caption keeps its untranslated default.
        /// </summary>
        clsTranslation translation;
        /// <summary>
        /// Entry 0 supplies every header field and the heat rate. Entries 0 to 4 fill the five
        /// curve slots, and any entries after the fifth are ignored.
        /// </summary>
        List<clsTestReportParameters> tests;
        string chartImageFileName;
        /// <summary>
        /// The five result strings start as Constants defaults. LoadReport may replace them with
        /// translated text, and CheckPassFail returns one of them, so a CheckPassFail call made
        /// before LoadReport returns the untranslated text.
        /// </summary>
        string defCurrentReadingsFailMissing = Constants.cMWgrpbxCurrentReadingsFailMissing;
        string defCurrentReadingsFailOver = Constants.cMWgrpbxCurrentReadingsFailOver;
        string defCurrentReadingsFailUnder = Constants.cMWgrpbxCurrentReadingsFailUnder;
        string defCurrentReadingsPassed = Constants.cMWgrpbxCurrentReadingsPassed;
        string defCurrentReadingsFailed = Constants.cMWgrpbxCurrentReadingsFailed;
        /// <summary>
        /// Holds the message of the last exception caught in LoadReport. It is never cleared
        /// between loads.
        /// </summary>
        string lastErrorMessage = "";

        /// <summary>
        /// Keeps references to the arguments rather than copies. The pass/fail marks that
        /// CheckPassFail writes into a test's temperature ranges are therefore visible through the
        /// caller's list.
        /// </summary>
        public frmTestResultsReportA4(clsConfiguration pConfiguration, clsTranslation pTranslation, string chartPath, List<clsTestReportParameters> pTests)
        {
            // Must run before anything touches reportViewer1, because the viewer is created here.
            // It also hooks the Load event that starts LoadReport.
            InitializeComponent();
            configuration = pConfiguration;
            translation = pTranslation;
            tests = pTests;
            chartImageFileName = chartPath;
        }

        /// <summary>
        /// Runs when the form is first shown and fills the viewer. AutoPrint calls LoadReport
        /// directly instead.
        /// </summary>
        private void frmTestReportA4_Load(object sender, EventArgs e)
        {
            // pass inn enough information to let the
            // report print the current reading
            // as well as the others
            LoadReport();
        }

        /// <summary>
        /// Works in four stages: resolve captions, compute the heat rate, fill the parameter array,
        /// then hand it to the viewer and refresh. Exceptions in the filling stage are caught, so
        /// the method itself does not throw from there. It returns nothing and leaves its results
        /// in the viewer and in the tests' range marks.
        /// </summary>
        void LoadReport()
        {
            // Every caption starts as its untranslated default and is replaced only when its
            // translation lookup succeeds.
            string reportName = Constants.cReportTestResults;
            string reportNameHeader = Constants.cReportTestResultsHeading;
            string companyName = configuration.CompanyName;
            string companyAddress = configuration.CompanyAddress;
            string companyLogo = configuration.CompanyLogo;
            string labelStartedDateTime = Constants.cMWlblCurrentStartedDateTime;
            string labelCompletedDateTime = Constants.cMWlblCurrentCompletedDateTime;
            string labelPartNumber = Constants.cGTlblPartNumber;
            string labelOperator = Constants.cMWlblOperator;
            string labelSampleID = Constants.cMWlblSampleID;
            string labelEnamelingMachine = Constants.cMWlblEnamelingMachine;
            string labelComments = Constants.cMWlblComments;
            string labelTestParameters = Constants.cGTgrpbxTestParameters;
            string labelTestMethod = Constants.cGTlblTestMethod;
            string labelMaterial = Constants.cGTlblMaterial;
            string labelDimensionsRound = Constants.cMWTDimensionsRound;
            string labelDimensionsRectangular = Constants.cMWTDimensionsRectangle;
            string labelWireShape = Constants.cGTlblShape;
            string labelResultsDanfoss = Constants.cMWlblCurrentResultsDanfoss;
            string labelResultsDanfossUnit = Constants.cMWlblCurrentResultsDanfossUnit;
            string labelResultsDF = Constants.cMWlblCurrentResultsDF;
            string labelResultsDFUnit = Constants.cMWlblCurrentResultsDFUnit;
            string labelResultsLinear = Constants.cMWlblCurrentResultsLinear;
            string labelResultsLinearUnit = Constants.cMWlblCurrentResultsLinearUnit;
            string labelCurve = Constants.cMWlblOpenedFileCurve;
            string labelTangent = Constants.cMWlblOpenedFileTangent;
            string labelFileName = Constants.cMWlblOpenedFileFileNameHeading;
            string labelSampleInformation = Constants.cMWgrpbxSampleInformation;
            string labelHeatRate = Constants.cMWTHeatRate;
            string labelHeatRateUnit = Constants.cMWTHeatRateUnit;
            string labelHelpLine = Constants.cGTlblHelpLine;
            // The two shape names start from plain English literals rather than Constants, so they
            // show in English when there is no translation.
            string labelWireShapeRound = "Round";
            string labelWireShapeRectangle = "Rectangular";
            // Stays 0 for DF tests, an empty test list, or a test with no points or no time passed
            // at its last point.
            decimal heatRateValue = 0;
            string labelFailed = Constants.cMWlblFailed;
            string labelPassed = Constants.cMWlblPassed;
            string labelPassFail = Constants.cMWlblPassFailHeader;
            // Shared out-buffers for every lookup. Each successful call overwrites them, so value
            // only means something right after its own lookup.
            string value = null;
            string toolTip = null;

            // Translate the controls if set
            if (translation != null)
            {
                // Each lookup uses the same rule. When IncludeDefaultText is on, the result is the
                // translation followed by the default text in brackets. With brackets "(" and ")",
                // translation T and default D give "T(D)". When it is off, the translation alone
                // is used.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cReportTestResults", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        reportName = value + configuration.LeftBracket + Constants.cReportTestResults + configuration.RightBracket;
                    else
                        reportName = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cReportTestResultsHeading", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        reportNameHeader = value + configuration.LeftBracket + Constants.cReportTestResultsHeading + configuration.RightBracket;
                    else
                        reportNameHeader = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentStartedDateTime", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelStartedDateTime = value + configuration.LeftBracket + Constants.cMWlblCurrentStartedDateTime + configuration.RightBracket;
                    else
                        labelStartedDateTime = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentCompletedDateTime", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelCompletedDateTime = value + configuration.LeftBracket + Constants.cMWlblCurrentCompletedDateTime + configuration.RightBracket;
                    else
                        labelCompletedDateTime = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblPartNumber", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelPartNumber = value + configuration.LeftBracket + Constants.cGTlblPartNumber + configuration.RightBracket;
                    else
                        labelPartNumber = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblOperator", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelOperator = value + configuration.LeftBracket + Constants.cMWlblOperator + configuration.RightBracket;
                    else
                        labelOperator = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblSampleID", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelSampleID = value + configuration.LeftBracket + Constants.cMWlblSampleID + configuration.RightBracket;
                    else
                        labelSampleID = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblEnamelingMachine", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelEnamelingMachine = value + configuration.LeftBracket + Constants.cMWlblEnamelingMachine + configuration.RightBracket;
                    else
                        labelEnamelingMachine = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblComments", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelComments = value + configuration.LeftBracket + Constants.cMWlblComments + configuration.RightBracket;
                    else
                        labelComments = value;
                }
                // This heading goes to the report on its own, with no separator or value after it.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTgrpbxTestParameters", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelTestParameters = value + configuration.LeftBracket + Constants.cGTgrpbxTestParameters + configuration.RightBracket;
                    else
                        labelTestParameters = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblTestMethod", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelTestMethod = value + configuration.LeftBracket + Constants.cGTlblTestMethod + configuration.RightBracket;
                    else
                        labelTestMethod = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMaterial", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelMaterial = value + configuration.LeftBracket + Constants.cGTlblMaterial + configuration.RightBracket;
                    else
                        labelMaterial = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cMWTDimensionsRound", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelDimensionsRound = value + configuration.LeftBracket + Constants.cMWTDimensionsRound + configuration.RightBracket;
                    else
                        labelDimensionsRound = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cMWTDimensionsRectangle", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelDimensionsRectangular = value + configuration.LeftBracket + Constants.cMWTDimensionsRectangle + configuration.RightBracket;
                    else
                        labelDimensionsRectangular = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblShape", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelWireShape = value + configuration.LeftBracket + Constants.cGTlblShape + configuration.RightBracket;
                    else
                        labelWireShape = value;
                }
                // Captions and units for all three methods are translated, but only the pair
                // matching the first test's method reaches the report.
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentResultsDanfoss", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelResultsDanfoss = value + configuration.LeftBracket + Constants.cMWlblCurrentResultsDanfoss + configuration.RightBracket;
                    else
                        labelResultsDanfoss = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentResultsDanfossUnit", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelResultsDanfossUnit = value + configuration.LeftBracket + Constants.cMWlblCurrentResultsDanfossUnit + configuration.RightBracket;
                    else
                        labelResultsDanfossUnit = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentResultsDF", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelResultsDF = value + configuration.LeftBracket + Constants.cMWlblCurrentResultsDF + configuration.RightBracket;
                    else
                        labelResultsDF = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentResultsDFUnit", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelResultsDFUnit = value + configuration.LeftBracket + Constants.cMWlblCurrentResultsDFUnit + configuration.RightBracket;
                    else
                        labelResultsDFUnit = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentResultsLinear", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelResultsLinear = value + configuration.LeftBracket + Constants.cMWlblCurrentResultsLinear + configuration.RightBracket;
                    else
                        labelResultsLinear = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentResultsLinearUnit", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelResultsLinearUnit = value + configuration.LeftBracket + Constants.cMWlblCurrentResultsLinearUnit + configuration.RightBracket;
                    else
                        labelResultsLinearUnit = value;
                }
                // Builds the combined text in value first and then assigns it. The result matches
                // the if/else form used by the other lookups.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cMWlblOpenedFileCurve", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        value = value + configuration.LeftBracket + Constants.cMWlblOpenedFileCurve + configuration.RightBracket;
                    }
                    labelCurve = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cMWlblOpenedFileTangent", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        value = value + configuration.LeftBracket + Constants.cMWlblOpenedFileTangent + configuration.RightBracket;
                    }
                    labelTangent = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cMWlblOpenedFileFileNameHeading", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        value = value + configuration.LeftBracket + Constants.cMWlblOpenedFileFileNameHeading + configuration.RightBracket;
                    }
                    labelFileName = value;
                }
                // The help-line caption is shared by Danfoss and Linear tests, which differ only
                // in how many help-line values follow it.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblHelpLine", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelHelpLine = value + configuration.LeftBracket + Constants.cGTlblHelpLine + configuration.RightBracket;
                    else
                        labelHelpLine = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWgrpbxSampleInformation", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelSampleInformation = value + configuration.LeftBracket + Constants.cMWgrpbxSampleInformation + configuration.RightBracket;
                    else
                        labelSampleInformation = value;
                }
                // On the report, the heat-rate caption is followed by the separator, the number, a
                // space and this unit.
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWTHeatRate", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelHeatRate = value + configuration.LeftBracket + Constants.cMWTHeatRate + configuration.RightBracket;
                    else
                        labelHeatRate = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWTHeatRateUnit", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelHeatRateUnit = value + configuration.LeftBracket + Constants.cMWTHeatRateUnit + configuration.RightBracket;
                    else
                        labelHeatRateUnit = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblFailed", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        value = value + configuration.LeftBracket + Constants.cMWlblFailed + configuration.RightBracket;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblPassed", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        value = value + configuration.LeftBracket + Constants.cMWlblPassed + configuration.RightBracket;
                    }
                }
                // This header becomes the pLabelPassFail parameter above the per-curve pass
                // columns.
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblPassFailHeader", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelPassFail = value + configuration.LeftBracket + Constants.cMWlblPassFailHeader + configuration.RightBracket;
                    else
                        labelPassFail = value;
                }
                // Enumeration keys are the enum type name followed by the member name, so the
                // round shape is looked up as "eWireShapeRound" in the enumerations section.
                if (translation.GetTranslatedValues(Constants.cFormEnumerations, typeof(eWireShape).Name + eWireShape.Round.ToString(), out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelWireShapeRound = value + configuration.LeftBracket + Nova1200.eWireShape.Round.ToString() + configuration.RightBracket;
                    else
                        labelWireShapeRound = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormEnumerations, typeof(eWireShape).Name + eWireShape.Rectangular.ToString(), out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelWireShapeRectangle = value + configuration.LeftBracket + Nova1200.eWireShape.Rectangular.ToString() + configuration.RightBracket;
                    else
                        labelWireShapeRectangle = value;
                }

                // These assignments change fields rather than locals. They must finish before the
                // curve loop calls CheckPassFail, which returns one of these strings.
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWgrpbxCurrentReadingsFailMissing", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        defCurrentReadingsFailMissing = value + configuration.LeftBracket + Constants.cMWgrpbxCurrentReadingsFailMissing + configuration.RightBracket;
                    else
                        defCurrentReadingsFailMissing = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWgrpbxCurrentReadingsFailOver", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        defCurrentReadingsFailOver = value + configuration.LeftBracket + Constants.cMWgrpbxCurrentReadingsFailOver + configuration.RightBracket;
                    else
                        defCurrentReadingsFailOver = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWgrpbxCurrentReadingsFailUnder", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        defCurrentReadingsFailUnder = value + configuration.LeftBracket + Constants.cMWgrpbxCurrentReadingsFailUnder + configuration.RightBracket;
                    else
                        defCurrentReadingsFailUnder = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWgrpbxCurrentReadingsPassed", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        defCurrentReadingsPassed = value + configuration.LeftBracket + Constants.cMWgrpbxCurrentReadingsPassed + configuration.RightBracket;
                    else
                        defCurrentReadingsPassed = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWgrpbxCurrentReadingsFailed", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        defCurrentReadingsFailed = value + configuration.LeftBracket + Constants.cMWgrpbxCurrentReadingsFailed + configuration.RightBracket;
                    else
                        defCurrentReadingsFailed = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblFailed", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        value = value + configuration.LeftBracket + Constants.cMWlblFailed + configuration.RightBracket;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblPassed", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        value = value + configuration.LeftBracket + Constants.cMWlblPassed + configuration.RightBracket;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblPassFailHeader", out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelPassFail = value + configuration.LeftBracket + Constants.cMWlblPassFailHeader + configuration.RightBracket;
                    else
                        labelPassFail = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormEnumerations, typeof(eWireShape).Name + eWireShape.Round.ToString(), out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelWireShapeRound = value + configuration.LeftBracket + Nova1200.eWireShape.Round.ToString() + configuration.RightBracket;
                    else
                        labelWireShapeRound = value;
                }
                if (translation.GetTranslatedValues(Constants.cFormEnumerations, typeof(eWireShape).Name + eWireShape.Rectangular.ToString(), out value, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                        labelWireShapeRectangle = value + configuration.LeftBracket + Nova1200.eWireShape.Rectangular.ToString() + configuration.RightBracket;
                    else
                        labelWireShapeRectangle = value;
                }
            }

            // Evaluated left to right, so tests[0] and its TestPoints are read only when present.
            // DF tests, tests without points and a last point at 0 ms keep a heat rate of 0.
            if (tests.Count > 0 && tests[0].test.TestMethod != eTestMethod.DF && tests[0].test.TestPoints.Count > 0 && tests[0].test.TestPoints[tests[0].test.TestPoints.Count - 1].MilliSecondsPassed > 0)
            {
                // The heat rate is (last temperature − first temperature) divided by the last
                // point's elapsed seconds, rounded to two places. For example, 20 → 220 over
                // 100000 ms gives 200 / 100 = 2.00 temperature units per second. The elapsed time
                // is the last point's own value, not its difference from the first point.
                // Math.Round on a decimal rounds midpoints to even, so 2.345 becomes 2.34.
                heatRateValue = Math.Round(((tests[0].test.TestPoints[tests[0].test.TestPoints.Count - 1].Temperature - tests[0].test.TestPoints[0].Temperature) / (Convert.ToDecimal(tests[0].test.TestPoints[tests[0].test.TestPoints.Count - 1].MilliSecondsPassed) / 1000)), 2);
            }

            // The layout is fixed: slots 0–26 hold header and caption values, and slots 27–61 hold
            // five curve groups of seven, starting at 27, 34, 41, 48 and 55. The names given here
            // must match the parameters declared in the embedded report definition.
            ReportParameter[] rptParams = new ReportParameter[62];

            // Reused for each curve's pass/fail text. Every slot that uses it overwrites it first.
            string resultString = "";
            // With an empty test list, the first tests[0] access below throws
            // ArgumentOutOfRangeException. Control then jumps to the catch and no parameters are
            // set. A caption containing stray braces makes String.Format throw FormatException,
            // which ends the same way.
            try
            {
                // Set the top report details
                // Global Values
                rptParams[0] = new ReportParameter("pCompanyName", configuration.CompanyName, false);
                rptParams[1] = new ReportParameter("pCompanyAddress", configuration.CompanyAddress, false);
                if (configuration.CompanyLogo != null)
                    rptParams[2] = new ReportParameter("pCompanyLogoPath", @"file:///" + configuration.CompanyLogo, false);
                else
                    rptParams[2] = new ReportParameter("pCompanyLogoPath", "", false);
                reportViewer1.LocalReport.EnableExternalImages = true;

                rptParams[3] = new ReportParameter("pLabelReportName", reportName, false);
                rptParams[4] = new ReportParameter("pLabelReportNameHeader", reportNameHeader, false);
                // Each header line is caption + ReportSeparator + value from the first test. Start
                // and completion times are formatted with the configured DateTimeFormat string.
                rptParams[5] = new ReportParameter("pLabelStartedDateTime", labelStartedDateTime + configuration.ReportSeparator + tests[0].test.StartTime.ToString(configuration.DateTimeFormat), false);
                rptParams[6] = new ReportParameter("pLabelCompletedDateTime", labelCompletedDateTime + configuration.ReportSeparator + tests[0].test.CompletedTime.ToString(configuration.DateTimeFormat), false);
                rptParams[7] = new ReportParameter("pLabelPartNumber", labelPartNumber + configuration.ReportSeparator + tests[0].test.PartNumber, false);
                rptParams[8] = new ReportParameter("pLabelOperator", labelOperator + configuration.ReportSeparator + tests[0].test.Operator, false);
                rptParams[9] = new ReportParameter("pLabelSampleID", labelSampleID + configuration.ReportSeparator + tests[0].test.SampleNumber, false);
                rptParams[10] = new ReportParameter("pLabelEnamelingMachine", labelEnamelingMachine + configuration.ReportSeparator + tests[0].test.EnamelingMachine, false);
                rptParams[11] = new ReportParameter("pLabelComments", labelComments + configuration.ReportSeparator + tests[0].test.Comments, false);
                rptParams[12] = new ReportParameter("pLabelTestParameters", labelTestParameters, false);
                rptParams[13] = new ReportParameter("pLabelTestMethod", labelTestMethod + configuration.ReportSeparator + tests[0].test.TestMethod.ToString(), false);
                rptParams[14] = new ReportParameter("pLabelMaterial", labelMaterial + configuration.ReportSeparator + tests[0].test.Material.ToString(), false);

                String dimensions = "";
                // Every shape other than Round is shown as rectangular and uses width and
                // thickness.
                if (tests[0].test.Shape == eWireShape.Round)
                {
                    // The caption is used as a format string. The diameter is argument 0 and "mm"
                    // is argument 1. In the rectangular branch, width is 0, thickness is 1 and
                    // "mm" is 2.
                    dimensions = String.Format(labelDimensionsRound, tests[0].test.Diameter.ToString(), "mm");
                    rptParams[15] = new ReportParameter("pLabelDimensions", dimensions, false);
                    rptParams[16] = new ReportParameter("pLabelWireShape", labelWireShape + configuration.ReportSeparator + labelWireShapeRound, false);
                }
                else
                {
                    dimensions = String.Format(labelDimensionsRectangular, tests[0].test.Width.ToString(), tests[0].test.Thickness.ToString(), "mm");
                    rptParams[15] = new ReportParameter("pLabelDimensions", dimensions, false);
                    rptParams[16] = new ReportParameter("pLabelWireShape", labelWireShape + configuration.ReportSeparator + labelWireShapeRectangle, false);
                }
                // Only these three methods are handled. For any other TestMethod value, slots
                // 17–19 are never assigned.
                switch (tests[0].test.TestMethod)
                {
                    case eTestMethod.Danfoss:
                        // Danfoss lists three help lines as min/mid/max, for example "10/20/30",
                        // while Linear lists min/max.
                        rptParams[17] = new ReportParameter("pLabelHelpLines", labelHelpLine + configuration.ReportSeparator + tests[0].test.HelpLineMin.ToString() + @"/" + tests[0].test.HelpLineMid.ToString() + @"/" + tests[0].test.HelpLineMax.ToString(), false);
                        rptParams[18] = new ReportParameter("pLabelHeatRate", labelHeatRate + configuration.ReportSeparator + heatRateValue.ToString() + " " + labelHeatRateUnit, false);
                        // Results
                        rptParams[19] = new ReportParameter("pLabelResults", labelResultsDanfoss + " " + labelResultsDanfossUnit, false);
                        break;
                    case eTestMethod.DF:
                        // DF tests get empty help-line and heat-rate parameters, matching the heat
                        // rate that was left at 0 for them.
                        rptParams[17] = new ReportParameter("pLabelHelpLines", "", false);
                        rptParams[18] = new ReportParameter("pLabelHeatRate", "", false);
                        // Results
                        rptParams[19] = new ReportParameter("pLabelResults", labelResultsDF + " " + labelResultsDFUnit, false);
                        break;
                    case eTestMethod.Linear:
                        rptParams[17] = new ReportParameter("pLabelHelpLines", labelHelpLine + configuration.ReportSeparator + tests[0].test.HelpLineMin.ToString() + @"/" + tests[0].test.HelpLineMax.ToString(), false);
                        rptParams[18] = new ReportParameter("pLabelHeatRate", labelHeatRate + configuration.ReportSeparator + heatRateValue.ToString() + " " + labelHeatRateUnit, false);
                        // Results
                        rptParams[19] = new ReportParameter("pLabelResults", labelResultsLinear + " " + labelResultsLinearUnit, false);
                        break;
                }

                // Combines the part number with the first test's file name, dropping folder and
                // extension. Part number A1 and file C:\data\run7.xyz give "A1\run7".
                string trimmedFileName = tests[0].test.PartNumber + @"\" +Path.GetFileNameWithoutExtension(tests[0].filename);
                rptParams[20] = new ReportParameter("pLabelSampleInformation", labelSampleInformation, false);
                rptParams[21] = new ReportParameter("pLabelSimpleFileName", trimmedFileName, false);
                
                // The chart path is sent as is behind the URI prefix. Whether it renders depends
                // on EnableExternalImages, set above.
                rptParams[22] = new ReportParameter("pChartImage",  @"file:///" + chartImageFileName, false);

                rptParams[23] = new ReportParameter("pLabelCurve", labelCurve, false);
                rptParams[24] = new ReportParameter("pLabelTangent", labelTangent, false);
                rptParams[25] = new ReportParameter("pLabelFileName", labelFileName, false);
                rptParams[26] = new ReportParameter("pLabelPassFail", labelPassFail, false);

                // Slot j uses tests[j] only when the list has more than j entries. Otherwise its
                // seven parameters are created with no value, except the pass parameter of slots
                // 1–4, which gets an empty string.
                for (int j = 0; j < 5; j++)
                {
                    switch (j)
                    {
                        case 0:
                            if (tests.Count > 0)
                            {
                                rptParams[27] = new ReportParameter("pCurve0CurveColor", tests[j].test.curveStyle.lineColor, false);
                                rptParams[28] = new ReportParameter("pCurve0CurveLineStyle", tests[j].test.curveStyle.lineStyle.ToString(), false);
                                rptParams[29] = new ReportParameter("pCurve0TangentColor", tests[j].test.tangentStyle.lineColor, false);
                                rptParams[30] = new ReportParameter("pCurve0TangentLineStyle", tests[j].test.tangentStyle.lineStyle.ToString(), false);
                                // Shortens the full path to fit the report column. The short
                                // header file name comes from trimmedFileName instead.
                                string simpleFilename = this.CompactPath(tests[j].filename);
                                rptParams[31] = new ReportParameter("pCurve0FileName", simpleFilename, false);
                                // TgDTemperatures is passed through unchanged as the result text
                                // for this curve.
                                rptParams[32] = new ReportParameter("pCurve0Results", tests[j].test.TgDTemperatures, false);
                                // Besides returning text, this overwrites the PassFail mark on
                                // each of the test's temperature ranges. It returns an empty
                                // string when pass/fail temperatures are not set for the test.
                                resultString = CheckPassFail(0);
                                rptParams[33] = new ReportParameter("pCurve0Pass", resultString);
                            }
                            else
                            {
                                // The name-only constructor creates the parameter with no value,
                                // so the report gets an empty value for this unused curve.
                                rptParams[27] = new ReportParameter("pCurve0CurveColor");
                                rptParams[28] = new ReportParameter("pCurve0CurveLineStyle");
                                rptParams[29] = new ReportParameter("pCurve0TangentColor");
                                rptParams[30] = new ReportParameter("pCurve0TangentLineStyle");
                                rptParams[31] = new ReportParameter("pCurve0FileName");
                                rptParams[32] = new ReportParameter("pCurve0Results");
                                rptParams[33] = new ReportParameter("pCurve0Pass");
                            }
                            break;
                        case 1:
                            if (tests.Count > 1)
                            {
                                rptParams[34] = new ReportParameter("pCurve1CurveColor", tests[j].test.curveStyle.lineColor, false);
                                rptParams[35] = new ReportParameter("pCurve1CurveLineStyle", tests[j].test.curveStyle.lineStyle.ToString(), false);
                                rptParams[36] = new ReportParameter("pCurve1TangentColor", tests[j].test.tangentStyle.lineColor, false);
                                rptParams[37] = new ReportParameter("pCurve1TangentLineStyle", tests[j].test.tangentStyle.lineStyle.ToString(), false);
                                string simpleFilename = this.CompactPath(tests[j].filename);
                                rptParams[38] = new ReportParameter("pCurve1FileName", simpleFilename, false);
                                rptParams[39] = new ReportParameter("pCurve1Results", tests[j].test.TgDTemperatures, false);
                                resultString = CheckPassFail(1);
                                rptParams[40] = new ReportParameter("pCurve1Pass", resultString);
                            }
                            else
                            {
                                rptParams[34] = new ReportParameter("pCurve1CurveColor");
                                rptParams[35] = new ReportParameter("pCurve1CurveLineStyle");
                                rptParams[36] = new ReportParameter("pCurve1TangentColor");
                                rptParams[37] = new ReportParameter("pCurve1TangentLineStyle");
                                rptParams[38] = new ReportParameter("pCurve1FileName");
                                rptParams[39] = new ReportParameter("pCurve1Results");
                                rptParams[40] = new ReportParameter("pCurve1Pass", "");
                            }
                            break;
                        case 2:
                            if (tests.Count > 2)
                            {
                                rptParams[41] = new ReportParameter("pCurve2CurveColor", tests[j].test.curveStyle.lineColor, false);
                                rptParams[42] = new ReportParameter("pCurve2CurveLineStyle", tests[j].test.curveStyle.lineStyle.ToString(), false);
                                rptParams[43] = new ReportParameter("pCurve2TangentColor", tests[j].test.tangentStyle.lineColor, false);
                                rptParams[44] = new ReportParameter("pCurve2TangentLineStyle", tests[j].test.tangentStyle.lineStyle.ToString(), false);
                                string simpleFilename = this.CompactPath(tests[j].filename);
                                rptParams[45] = new ReportParameter("pCurve2FileName", simpleFilename, false);
                                rptParams[46] = new ReportParameter("pCurve2Results", tests[j].test.TgDTemperatures, false);
                                resultString = CheckPassFail(2);
                                rptParams[47] = new ReportParameter("pCurve2Pass", resultString);
                            }
                            else
                            {
                                rptParams[41] = new ReportParameter("pCurve2CurveColor");
                                rptParams[42] = new ReportParameter("pCurve2CurveLineStyle");
                                rptParams[43] = new ReportParameter("pCurve2TangentColor");
                                rptParams[44] = new ReportParameter("pCurve2TangentLineStyle");
                                rptParams[45] = new ReportParameter("pCurve2FileName");
                                rptParams[46] = new ReportParameter("pCurve2Results");
                                rptParams[47] = new ReportParameter("pCurve2Pass", "");
                            }
                            break;
                        case 3:
                            if (tests.Count > 3)
                            {
                                rptParams[48] = new ReportParameter("pCurve3CurveColor", tests[j].test.curveStyle.lineColor, false);
                                rptParams[49] = new ReportParameter("pCurve3CurveLineStyle", tests[j].test.curveStyle.lineStyle.ToString(), false);
                                rptParams[50] = new ReportParameter("pCurve3TangentColor", tests[j].test.tangentStyle.lineColor, false);
                                rptParams[51] = new ReportParameter("pCurve3TangentLineStyle", tests[j].test.tangentStyle.lineStyle.ToString(), false);
                                string simpleFilename = this.CompactPath(tests[j].filename);
                                rptParams[52] = new ReportParameter("pCurve3FileName", simpleFilename, false);
                                rptParams[53] = new ReportParameter("pCurve3Results", tests[j].test.TgDTemperatures, false);
                                resultString = CheckPassFail(3);
                                rptParams[54] = new ReportParameter("pCurve3Pass", resultString);
                            }
                            else
                            {
                                rptParams[48] = new ReportParameter("pCurve3CurveColor");
                                rptParams[49] = new ReportParameter("pCurve3CurveLineStyle");
                                rptParams[50] = new ReportParameter("pCurve3TangentColor");
                                rptParams[51] = new ReportParameter("pCurve3TangentLineStyle");
                                rptParams[52] = new ReportParameter("pCurve3FileName");
                                rptParams[53] = new ReportParameter("pCurve3Results");
                                rptParams[54] = new ReportParameter("pCurve3Pass", "");
                            }
                            break;
                        case 4:
                        // Slot 4 shares its branch with default. Since j only runs from 0 to 4,
                        // the default label is never reached on its own.
                        default:
                            if (tests.Count > 4)
                            {
                                rptParams[55] = new ReportParameter("pCurve4CurveColor", tests[j].test.curveStyle.lineColor, false);
                                rptParams[56] = new ReportParameter("pCurve4CurveLineStyle", tests[j].test.curveStyle.lineStyle.ToString(), false);
                                rptParams[57] = new ReportParameter("pCurve4TangentColor", tests[j].test.tangentStyle.lineColor, false);
                                rptParams[58] = new ReportParameter("pCurve4TangentLineStyle", tests[j].test.tangentStyle.lineStyle.ToString(), false);
                                string simpleFilename = this.CompactPath(tests[j].filename);
                                rptParams[59] = new ReportParameter("pCurve4FileName", simpleFilename, false);
                                rptParams[60] = new ReportParameter("pCurve4Results", tests[j].test.TgDTemperatures, false);
                                resultString = CheckPassFail(4);
                                rptParams[61] = new ReportParameter("pCurve4Pass", resultString);
                            }
                            else
                            {
                                rptParams[55] = new ReportParameter("pCurve4CurveColor");
                                rptParams[56] = new ReportParameter("pCurve4CurveLineStyle");
                                rptParams[57] = new ReportParameter("pCurve4TangentColor");
                                rptParams[58] = new ReportParameter("pCurve4TangentLineStyle");
                                rptParams[59] = new ReportParameter("pCurve4FileName");
                                rptParams[60] = new ReportParameter("pCurve4Results");
                                rptParams[61] = new ReportParameter("pCurve4Pass", "");
                            }
                            break;
                    }
                }
                // All 62 parameters are sent in one call. An error from a name the report does not
                // declare is caught below, like the others.
                this.reportViewer1.LocalReport.SetParameters(rptParams);

                this.reportViewer1.RefreshReport();
            }
            catch (Exception e)
            {
                // The error text is kept in lastErrorMessage. The refresh below still runs, so the
                // viewer shows the report even after a failure.
                lastErrorMessage = e.Message;
            }

            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Shortens a path by replacing middle folders with an ellipsis, keeping the drive and file
        /// name, so the text fits 385 pixels in 10-point Arial. A path that already fits comes back
        /// unchanged.
        /// </summary>
        private string CompactPath(string pFilepath)
        {
            string resultString = "";
            // A separate copy is needed because ModifyString makes TextRenderer write the
            // shortened text into the string's own buffer. Without the copy, the caller's file
            // name, or an interned string equal to it, would be altered.
            string tempString = String.Copy(pFilepath);

            // Setup a Font object to use to determine string length:
            Font f = new Font("Arial", 10);

            // Setup the TextFormatFlags to use to define the type of ellipsis:
            TextFormatFlags tff = TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis;

            // The returned size is ignored. Only the in-place rewrite of tempString matters. A
            // height of 0 leaves only the 385-pixel width to constrain the text.
            TextRenderer.MeasureText(tempString, f, new Size(385, 0), tff);
            // The shortened text is written into the same buffer and ended with a null character,
            // leaving the old tail after it. Cutting at the first null keeps only the new text.
            if (tempString.IndexOf("\0") > 0)
                resultString = tempString.Substring(0, tempString.IndexOf("\0"));
            else
                resultString = tempString;
            return resultString;
        }
        /// <summary>
        /// Grades one test in three passes over its ranges. First, each range in list order claims
        /// the first unused TgD value inside it, and that value is consumed. Then each range still
        /// NotSet claims the nearest unused value outside it and is marked Low or High. Finally,
        /// the marks are summarised into one of the five result strings. It returns an empty string
        /// when the check is off or there are no ranges.
        /// </summary>
        public string CheckPassFail(int pTestNumber)
        {
            string resultString = "";
            // Both conditions are needed. A null range list is skipped, and an empty one leaves
            // pass true, so the result is the passed text.
            if (tests[pTestNumber].test.SetPassFailTemperature && tests[pTestNumber].test.PassTemperatureRanges != null)
            {
                // Initilize each range to not set
                for (int i = 0; i < tests[pTestNumber].test.PassTemperatureRanges.Count; i++)
                    tests[pTestNumber].test.PassTemperatureRanges[i].PassFail = clsPassFailTemperature.eHighLowPass.NotSet;

                // Check to see measured values that are withing range
                List<double> tgdValues = new List<double>(tests[pTestNumber].test.TgDValues);
                // Ranges are bounded inclusively. With ranges [100,110] and [105,115] and values
                // 108 and 112, the first range takes 108 and the second takes 112. Order matters,
                // because a value used by an earlier range is no longer available to later ones.
                for (int i = 0; i < tests[pTestNumber].test.PassTemperatureRanges.Count; i++)
                {
                    // Removing at j and then breaking straight away keeps the index loop valid
                    // after the list shrinks.
                    for (int j = 0; j < tgdValues.Count; j++)
                    {
                        if (tgdValues[j] >=
                            tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMin &&
                            tgdValues[j] <=
                            tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMax)
                        {
                            tests[pTestNumber].test.PassTemperatureRanges[i].PassFail = clsPassFailTemperature.eHighLowPass.Pass;
                            tgdValues.RemoveAt(j);
                            break;
                        }
                    }
                }

                for (int i = 0; i < tests[pTestNumber].test.PassTemperatureRanges.Count; i++)
                {
                    if (tests[pTestNumber].test.PassTemperatureRanges[i].PassFail == clsPassFailTemperature.eHighLowPass.NotSet)
                    {
                        // Only values less than 999 degrees outside the range can be claimed. A
                        // range whose nearest unused value is farther away stays NotSet and later
                        // becomes Missing.
                        double lowestDiff = 999;
                        int lowestDiffIndex = -1;
                        for (int j = 0; j < tgdValues.Count; j++)
                        {
                            // A value below the minimum marks the range Low, and one above the
                            // maximum marks it High. When min ≤ max, at most one of the two tests
                            // matches a given value. The closest value on either side wins, and
                            // each new closest value rewrites the mark.
                            if (tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMin >
                                tgdValues[j] &&
                                tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMin - tgdValues[j] < lowestDiff)
                            {
                                lowestDiff = tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMin - tgdValues[j];
                                lowestDiffIndex = j;
                                tests[pTestNumber].test.PassTemperatureRanges[i].PassFail = clsPassFailTemperature.eHighLowPass.Low;
                            }
                            if (tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMax <
                                tgdValues[j] &&
                                tgdValues[j] - tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMax < lowestDiff)
                            {
                                lowestDiff = tgdValues[j] - tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMax;
                                lowestDiffIndex = j;
                                tests[pTestNumber].test.PassTemperatureRanges[i].PassFail = clsPassFailTemperature.eHighLowPass.High;
                            }
                        }
                        // The claimed value is consumed, so a later unmatched range cannot claim
                        // the same reading.
                        if (lowestDiffIndex >= 0)
                            tgdValues.RemoveAt(lowestDiffIndex);
                    }
                }

                // Check to see if all are pass - if true then test Passed
                bool pass = true;
                int lowCount = 0;
                int highCount = 0;
                int passCount = 0;
                int notSetCount = 0;
                // The scan stops at the first range that is not Pass, so at most one failing range
                // is counted. Only that first NotSet range is re-marked Missing, and any later
                // NotSet ranges keep NotSet.
                for (int i = 0; i < tests[pTestNumber].test.PassTemperatureRanges.Count; i++)
                {
                    if (tests[pTestNumber].test.PassTemperatureRanges[i].PassFail == clsPassFailTemperature.eHighLowPass.NotSet)
                    {
                        tests[pTestNumber].test.PassTemperatureRanges[i].PassFail = clsPassFailTemperature.eHighLowPass.Missing;
                        notSetCount++;
                        pass = false;
                        break;
                    }
                    else if (tests[pTestNumber].test.PassTemperatureRanges[i].PassFail == clsPassFailTemperature.eHighLowPass.Pass)
                    {
                        passCount++;
                    }
                    else if (tests[pTestNumber].test.PassTemperatureRanges[i].PassFail == clsPassFailTemperature.eHighLowPass.Low)
                    {
                        lowCount++;
                        pass = false;
                        break;
                    }
                    else if (tests[pTestNumber].test.PassTemperatureRanges[i].PassFail == clsPassFailTemperature.eHighLowPass.High)
                    {
                        highCount++;
                        pass = false;
                        break;
                    }
                }
                // Ranges [100,110] and [150,160] with values 105 and 170 give Pass then High. That
                // means passCount 1 and highCount 1, so the general failed text is returned. A
                // single range [100,110] with value 95 gives Low with nothing passed, so the
                // under-range text is returned.
                if (pass)
                    resultString = defCurrentReadingsPassed;
                else
                {
                    if (notSetCount > 0)
                        resultString = defCurrentReadingsFailMissing;
                    else if (lowCount > 0 && passCount == 0 && highCount == 0)
                        resultString = defCurrentReadingsFailUnder;
                    else if (highCount > 0 && passCount == 0 && lowCount == 0)
                        resultString = defCurrentReadingsFailOver;
                    else
                        resultString = defCurrentReadingsFailed;                }

            }
            return resultString;
        }

        /// <summary>
        /// Fills the viewer without the form being shown and prints its local report. Each call
        /// reruns LoadReport, which resets and recomputes the range marks, so repeated calls grade
        /// the tests the same way.
        /// </summary>
        public void AutoPrint()
        {
            LoadReport();
            clsReportPrintDocument printDocument = new clsReportPrintDocument(this.reportViewer1.LocalReport);
            printDocument.Print();
        }
    }
}
