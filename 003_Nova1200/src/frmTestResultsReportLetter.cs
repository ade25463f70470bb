/*
 * Builds a printable letter-format report of up to five thermal test runs in the embedded local
 * report shown by reportViewer1. LoadReport runs from the form's Load event or from AutoPrint. It
 * replaces each label with its translated text where a translation exists, derives the heat rate
 * from the first test's points, fills a fixed 62-element ReportParameter array and passes it to
 * the LocalReport. Header, sample and test-parameter fields come from tests[0] alone, while
 * indices 0 to 4 each fill one block of seven curve parameters. CheckPassFail grades one test's
 * TgD values against its pass temperature ranges and writes each range's status back into the
 * shared test objects.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// Report form for the results of 5 tests
    /// </summary>
    public partial class frmTestResultsReportLetter : Form
    {
        #region Class Variables
        /// <summary>
        /// Supplies the company header, the bracket and separator strings, the date format and the
        /// IncludeDefaultText switch, all read again on every LoadReport call.
        /// </summary>
        private clsConfiguration configuration;
        private clsTranslation translation;
        /// <summary>
        /// Holds the caller's list itself, so the test objects are shared with the caller and
        /// CheckPassFail's PassFail states stay visible to it. Index 0 feeds the report header,
        /// indices 0 to 4 feed the five curve blocks, and entries past index 4 are never read.
        /// </summary>
        private List<clsTestReportParameters> tests;
        private string chartImageFileName;

        /// <summary>
        /// Verdict texts returned by CheckPassFail. They are taken straight from Constants and do
        /// not pass through the translation lookups that LoadReport applies to its labels.
        /// </summary>
        private String defCurrentReadingsFailMissing = Constants.cMWgrpbxCurrentReadingsFailMissing;
        private String defCurrentReadingsFailOver = Constants.cMWgrpbxCurrentReadingsFailOver;
        private String defCurrentReadingsFailUnder = Constants.cMWgrpbxCurrentReadingsFailUnder;
        private String defCurrentReadingsPassed = Constants.cMWgrpbxCurrentReadingsPassed;
        private String defCurrentReadingsFailed = Constants.cMWgrpbxCurrentReadingsFailed;

        /// <summary>
        /// Receives the message of an exception caught while LoadReport builds or applies the
        /// parameters. The method does not rethrow, so after a failure this text is the only record
        /// of what went wrong.
        /// </summary>
        private string lastErrorMessage = "";
        #endregion
        #region Constructor
        /// <summary>
        /// Only stores the arguments, so no report work happens until Load fires or AutoPrint is
        /// called, and pTests must be complete by then. chartPath is later made into a file URI by
        /// plain string prefixing, so it has to be a local file path.
        /// </summary>
        public frmTestResultsReportLetter(clsConfiguration pConfiguration, clsTranslation pTranslation, string chartPath, List<clsTestReportParameters> pTests)
        {
            InitializeComponent();
            configuration = pConfiguration;
            translation = pTranslation;
            tests = pTests;
            chartImageFileName = chartPath;
        }
        #endregion
        #region Events
        /// <summary>
        /// Wired to Load in the designer partial, so the report is built when the form is first
        /// shown rather than in the constructor.
        /// </summary>
        private void frmTestReportLetter_Load(object sender, EventArgs e)
        {
            LoadReport();
        }
        #endregion
        #region Load Report
        /// <summary>
        /// Works in four stages: start every label from its Constants default, replace it with the
        /// translated text where one exists, compute the heat rate, then fill and apply the
        /// parameter array. With an empty test list the first read of tests[0] inside the try
        /// throws. The catch then stores the message, SetParameters is skipped and only the final
        /// refresh runs.
        /// </summary>
        private void LoadReport()
        {
            // Every label below starts as its untranslated Constants text. That text is what the
            // report shows when translation is null or a lookup for that key fails.
            string reportName = Constants.cReportTestResults;
            string reportHeading = Constants.cReportTestResultsHeading;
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
            string labelShape = Constants.cGTlblShape;
            string labelResultsDanfoss = Constants.cMWlblCurrentResultsDanfoss;
            string unitResultsDanfoss = Constants.cMWlblCurrentResultsDanfossUnit;
            string labelResultsDF = Constants.cMWlblCurrentResultsDF;
            string unitResultsDF = Constants.cMWlblCurrentResultsDFUnit;
            string labelResultsLinear = Constants.cMWlblCurrentResultsLinear;
            string unitResultsLinear = Constants.cMWlblCurrentResultsLinearUnit;
            string labelCurve = Constants.cMWlblOpenedFileCurve;
            string labelTangent = Constants.cMWlblOpenedFileTangent;
            string labelFileName = Constants.cMWlblOpenedFileFileNameHeading;
            String sampleInformation = Constants.cMWgrpbxSampleInformation;
            String heatRate = Constants.cMWTHeatRate;
            String heatRateUnit = Constants.cMWTHeatRateUnit;
            String helplines = Constants.cGTlblHelpLine;
            // Plain fallbacks for the wire shape. They match the eWireShape member names, which
            // are also used as lookup keys and bracketed defaults further down.
            String round = "Round";
            String rectangular = "Rectangular";

            // Stays 0 for DF tests, an empty test list or a test with no points or no time passed at
            // its last point.
            decimal dHeatRate = 0;
            String resultFail = Constants.cMWlblFailed;
            String resultPass = Constants.cMWlblPassed;
            // Header text of the pass/fail column, sent as pLabelPassFail.
            string resultLabel = Constants.cMWlblPassFailHeader;


            // Each block below follows one pattern: GetTranslatedValues looks up a section and
            // key, and the default is replaced only when it returns true. With IncludeDefaultText
            // the translated text is followed by the default in the configured brackets, so
            // translated T, default D and brackets [ and ] give T[D]. Without it, T alone is used.
            // The tooltip output is ignored throughout.
            if (translation != null)
            {
                string translationValue;
                string toolTip;
                // Keys are the Constants member names written as string literals, not the
                // constants' values. Renaming a Constants member or adding a new label therefore
                // needs the matching key string changed by hand here.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cReportTestResults", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        reportName = translationValue + configuration.LeftBracket + Constants.cReportTestResults + configuration.RightBracket;
                    }
                    else
                    {
                        reportName = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cReportTestResultsHeading", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        reportHeading = translationValue + configuration.LeftBracket + Constants.cReportTestResultsHeading + configuration.RightBracket;
                    }
                    else
                    {
                        reportHeading = translationValue;
                    }
                }
                // The date, operator, sample, machine and comments labels are looked up under the
                // main window section, while part number and test parameters use the general
                // section. A key searched under the wrong section is not found, and the default
                // text stays.
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentStartedDateTime", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelStartedDateTime = translationValue + configuration.LeftBracket + Constants.cMWlblCurrentStartedDateTime + configuration.RightBracket;
                    }
                    else
                    {
                        labelStartedDateTime = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentCompletedDateTime", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelCompletedDateTime = translationValue + configuration.LeftBracket + Constants.cMWlblCurrentCompletedDateTime + configuration.RightBracket;
                    }
                    else
                    {
                        labelCompletedDateTime = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblPartNumber", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelPartNumber = translationValue + configuration.LeftBracket + Constants.cGTlblPartNumber + configuration.RightBracket;
                    }
                    else
                    {
                        labelPartNumber = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblOperator", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelOperator = translationValue + configuration.LeftBracket + Constants.cMWlblOperator + configuration.RightBracket;
                    }
                    else
                    {
                        labelOperator = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblSampleID", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelSampleID = translationValue + configuration.LeftBracket + Constants.cMWlblSampleID + configuration.RightBracket;
                    }
                    else
                    {
                        labelSampleID = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblEnamelingMachine", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelEnamelingMachine = translationValue + configuration.LeftBracket + Constants.cMWlblEnamelingMachine + configuration.RightBracket;
                    }
                    else
                    {
                        labelEnamelingMachine = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblComments", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelComments = translationValue + configuration.LeftBracket + Constants.cMWlblComments + configuration.RightBracket;
                    }
                    else
                    {
                        labelComments = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTgrpbxTestParameters", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelTestParameters = translationValue + configuration.LeftBracket + Constants.cGTgrpbxTestParameters + configuration.RightBracket;
                    }
                    else
                    {
                        labelTestParameters = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblTestMethod", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelTestMethod = translationValue + configuration.LeftBracket + Constants.cGTlblTestMethod + configuration.RightBracket;
                    }
                    else
                    {
                        labelTestMethod = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMaterial", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelMaterial = translationValue + configuration.LeftBracket + Constants.cGTlblMaterial + configuration.RightBracket;
                    }
                    else
                    {
                        labelMaterial = translationValue;
                    }
                }
                // With IncludeDefaultText the bracketed default is appended to the translated
                // format text. Any placeholders in that appended default are therefore filled by
                // the same string.Format call as well.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cMWTDimensionsRound", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelDimensionsRound = translationValue + configuration.LeftBracket + Constants.cMWTDimensionsRound + configuration.RightBracket;
                    }
                    else
                    {
                        labelDimensionsRound = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cMWTDimensionsRectangle", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelDimensionsRectangular = translationValue + configuration.LeftBracket + Constants.cMWTDimensionsRectangle + configuration.RightBracket;
                    }
                    else
                    {
                        labelDimensionsRectangular = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblShape", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelShape = translationValue + configuration.LeftBracket + Constants.cGTlblShape + configuration.RightBracket;
                    }
                    else
                    {
                        labelShape = translationValue;
                    }
                }

                // Each result label and its unit are translated separately and joined with a
                // single space when pLabelResults is built. The DF and Linear pairs below follow
                // the same pattern.
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentResultsDanfoss", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelResultsDanfoss = translationValue + configuration.LeftBracket + Constants.cMWlblCurrentResultsDanfoss + configuration.RightBracket;
                    }
                    else
                    {
                        labelResultsDanfoss = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentResultsDanfossUnit", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        unitResultsDanfoss = translationValue + configuration.LeftBracket + Constants.cMWlblCurrentResultsDanfossUnit + configuration.RightBracket;
                    }
                    else
                    {
                        unitResultsDanfoss = translationValue;
                    }
                }

                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentResultsDF", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelResultsDF = translationValue + configuration.LeftBracket + Constants.cMWlblCurrentResultsDF + configuration.RightBracket;
                    }
                    else
                    {
                        labelResultsDF = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentResultsDFUnit", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        unitResultsDF = translationValue + configuration.LeftBracket + Constants.cMWlblCurrentResultsDFUnit + configuration.RightBracket;
                    }
                    else
                    {
                        unitResultsDF = translationValue;
                    }
                }
                
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentResultsLinear", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelResultsLinear = translationValue + configuration.LeftBracket + Constants.cMWlblCurrentResultsLinear + configuration.RightBracket;
                    }
                    else
                    {
                        labelResultsLinear = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblCurrentResultsLinearUnit", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        unitResultsLinear = translationValue + configuration.LeftBracket + Constants.cMWlblCurrentResultsLinearUnit + configuration.RightBracket;
                    }
                    else
                    {
                        unitResultsLinear = translationValue;
                    }
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cMWlblOpenedFileCurve", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelCurve = translationValue + configuration.LeftBracket + Constants.cMWlblOpenedFileCurve + configuration.RightBracket;
                    }
                    else
                    {
                        labelCurve = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cMWlblOpenedFileTangent", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelTangent = translationValue + configuration.LeftBracket + Constants.cMWlblOpenedFileTangent + configuration.RightBracket;
                    }
                    else
                    {
                        labelTangent = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cMWlblOpenedFileFileNameHeading", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        labelFileName = translationValue + configuration.LeftBracket + Constants.cMWlblOpenedFileFileNameHeading + configuration.RightBracket;
                    }
                    else
                    {
                        labelFileName = translationValue;
                    }
                }
                // Prefix placed before the slash-separated help-line temperatures, which are only
                // shown for methods other than DF.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblHelpLine", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        helplines = translationValue + configuration.LeftBracket + Constants.cGTlblHelpLine + configuration.RightBracket;
                    }
                    else
                    {
                        helplines = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWgrpbxSampleInformation", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        sampleInformation = translationValue + configuration.LeftBracket + Constants.cMWgrpbxSampleInformation + configuration.RightBracket;
                    }
                    else
                    {
                        sampleInformation = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWTHeatRate", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        heatRate = translationValue + configuration.LeftBracket + Constants.cMWTHeatRate + configuration.RightBracket;
                    }
                    else
                    {
                        heatRate = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWTHeatRateUnit", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        heatRateUnit = translationValue + configuration.LeftBracket + Constants.cMWTHeatRateUnit + configuration.RightBracket;
                    }
                    else
                    {
                        heatRateUnit = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblFailed", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        resultFail = translationValue + configuration.LeftBracket + Constants.cMWlblFailed + configuration.RightBracket;
                    }
                    else
                    {
                        resultFail = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblPassed", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        resultPass = translationValue + configuration.LeftBracket + Constants.cMWlblPassed + configuration.RightBracket;
                    }
                    else
                    {
                        resultPass = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormMainWindow, "cMWlblPassFailHeader", out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        resultLabel = translationValue + configuration.LeftBracket + Constants.cMWlblPassFailHeader + configuration.RightBracket;
                    }
                    else
                    {
                        resultLabel = translationValue;
                    }
                }

                // Enumeration texts are keyed by type name plus member name, so eWireShape
                // followed by Round gives the key eWireShapeRound, looked up under the
                // enumerations section. The bracketed default here is the member name itself.
                if (translation.GetTranslatedValues(Constants.cFormEnumerations, typeof(eWireShape).Name + eWireShape.Round.ToString(), out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        round = translationValue + configuration.LeftBracket + eWireShape.Round.ToString() + configuration.RightBracket;
                    }
                    else
                    {
                        round = translationValue;
                    }
                }
                if (translation.GetTranslatedValues(Constants.cFormEnumerations, typeof(eWireShape).Name + eWireShape.Rectangular.ToString(), out translationValue, out toolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        rectangular = translationValue + configuration.LeftBracket + eWireShape.Rectangular.ToString() + configuration.RightBracket;
                    }
                    else
                    {
                        rectangular = translationValue;
                    }
                }
            }

            // The heat rate uses only tests[0]: the temperature rise from the first to the last
            // point, divided by the last point's elapsed seconds and rounded to two decimals. With
            // a first point at 25, a last point at 265 and 120000 ms, the result is 240 / 120 =
            // 2.00. The divisor is the last point's MilliSecondsPassed itself, not its difference
            // from the first point's time. The > 0 test keeps the division away from zero.
            if ((tests.Count > 0) && (tests[0].test.TestMethod != eTestMethod.DF) && (tests[0].test.TestPoints.Count > 0) && (tests[0].test.TestPoints[tests[0].test.TestPoints.Count - 1].MilliSecondsPassed > 0))
            {
                dHeatRate = Math.Round(((tests[0].test.TestPoints[tests[0].test.TestPoints.Count - 1].Temperature - tests[0].test.TestPoints[0].Temperature) / (Convert.ToDecimal(tests[0].test.TestPoints[tests[0].test.TestPoints.Count - 1].MilliSecondsPassed) / 1000)), 2);
            }


            // Sized for 27 shared parameters (slots 0 to 26) plus five curve blocks of seven: 27 +
            // 5 × 7 = 62. Curve n occupies slots 27 + 7n to 33 + 7n, so curve 2 uses 41 to 47.
            // Adding a parameter means resizing the array and shifting every later offset.
            ReportParameter[] rptParameter = new ReportParameter[62];
            // Holds the verdict for the curve currently being filled and is overwritten for each
            // curve.
            string resultString = "";

            try
            {
                // The third argument marks the parameter as not visible, so the viewer shows no
                // prompt for it.
                rptParameter[0] = new ReportParameter("pCompanyName", configuration.CompanyName, false);
                rptParameter[1] = new ReportParameter("pCompanyAddress", configuration.CompanyAddress, false);

                if (configuration.CompanyLogo != null)
                {
                    rptParameter[2] = new ReportParameter("pCompanyLogoPath", "file:///" + configuration.CompanyLogo, false);
                }
                else
                {
                    rptParameter[2] = new ReportParameter("pCompanyLogoPath", "", false);
                }
                // LocalReport does not load external images unless this is enabled, and both the
                // logo and the chart are passed as file URIs. It must be set before the report
                // renders.
                reportViewer1.LocalReport.EnableExternalImages = true;
                rptParameter[3] = new ReportParameter("pLabelReportName", reportName, false);
                rptParameter[4] = new ReportParameter("pLabelReportNameHeader", reportHeading, false);
                // Header lines are built as label, configured separator and value. With a
                // separator of ": ", the started line reads the label, a colon and the start time
                // formatted by configuration.DateTimeFormat.
                rptParameter[5] = new ReportParameter("pLabelStartedDateTime", labelStartedDateTime + configuration.ReportSeparator + tests[0].test.StartTime.ToString(configuration.DateTimeFormat), false);
                rptParameter[6] = new ReportParameter("pLabelCompletedDateTime", labelCompletedDateTime + configuration.ReportSeparator + tests[0].test.CompletedTime.ToString(configuration.DateTimeFormat), false);
                rptParameter[7] = new ReportParameter("pLabelPartNumber", labelPartNumber + configuration.ReportSeparator + tests[0].test.PartNumber, false);
                rptParameter[8] = new ReportParameter("pLabelOperator", labelOperator + configuration.ReportSeparator + tests[0].test.Operator, false);
                rptParameter[9] = new ReportParameter("pLabelSampleID", labelSampleID + configuration.ReportSeparator + tests[0].test.SampleNumber, false);
                rptParameter[10] = new ReportParameter("pLabelEnamelingMachine", labelEnamelingMachine + configuration.ReportSeparator + tests[0].test.EnamelingMachine, false);
                rptParameter[11] = new ReportParameter("pLabelComments", labelComments + configuration.ReportSeparator + tests[0].test.Comments, false);
                rptParameter[12] = new ReportParameter("pLabelTestParameters", labelTestParameters, false);
                // TestMethod and Material are shown by their enum member names, and those names
                // are not looked up in the translation.
                rptParameter[13] = new ReportParameter("pLabelTestMethod", labelTestMethod + configuration.ReportSeparator + tests[0].test.TestMethod.ToString(), false);
                rptParameter[14] = new ReportParameter("pLabelMaterial", labelMaterial + configuration.ReportSeparator + tests[0].test.Material.ToString(), false);

                string sDimensions = "";
                // Every shape other than Round takes the rectangular branch.
                if (tests[0].test.Shape == eWireShape.Round)
                {
                    // labelDimensionsRound is used as a format string receiving the diameter and then the
                    // unit. labelDimensionsRectangular below receives width, thickness and unit in that order, so a
                    // translated text needs its placeholders in the same order to show the values.
                    sDimensions = string.Format(labelDimensionsRound, tests[0].test.Diameter.ToString(), "mm");
                    // The unit is the literal mm, not a translated text.
                    rptParameter[15] = new ReportParameter("pLabelDimensions", sDimensions, false);
                    rptParameter[16] = new ReportParameter("pLabelWireShape", labelShape + configuration.ReportSeparator + round, false);
                }
                else
                {
                    sDimensions = string.Format(labelDimensionsRectangular, tests[0].test.Width.ToString(), tests[0].test.Thickness.ToString(), "mm");
                    rptParameter[15] = new ReportParameter("pLabelDimensions", sDimensions, false);
                    rptParameter[16] = new ReportParameter("pLabelWireShape", labelShape + configuration.ReportSeparator + rectangular, false);
                }
                // Slots 17 to 19 depend on the method of tests[0]. The first case joins min, mid
                // and max help lines with slashes, so 100, 150 and 200 become 100/150/200. Linear
                // shows only min/max, and DF sends empty help-line and heat-rate texts. The
                // methods other than DF print dHeatRate as computed above.
                switch (tests[0].test.TestMethod)
                {
                    case eTestMethod.Danfoss:
                        rptParameter[17] = new ReportParameter("pLabelHelpLines", helplines + configuration.ReportSeparator + tests[0].test.HelpLineMin.ToString() + "/" + tests[0].test.HelpLineMid.ToString() + "/" + tests[0].test.HelpLineMax.ToString(), false);
                        rptParameter[18] = new ReportParameter("pLabelHeatRate", heatRate + configuration.ReportSeparator + dHeatRate.ToString() + " " + heatRateUnit, false);
                        rptParameter[19] = new ReportParameter("pLabelResults", labelResultsDanfoss + " " + unitResultsDanfoss, false);
                        break;
                    case eTestMethod.DF:
                        rptParameter[17] = new ReportParameter("pLabelHelpLines", "", false);
                        rptParameter[18] = new ReportParameter("pLabelHeatRate", "", false);
                        rptParameter[19] = new ReportParameter("pLabelResults", labelResultsDF + " " + unitResultsDF, false);
                        break;
                    case eTestMethod.Linear:
                        rptParameter[17] = new ReportParameter("pLabelHelpLines", helplines + configuration.ReportSeparator + tests[0].test.HelpLineMin.ToString() + "/" + tests[0].test.HelpLineMax.ToString(), false);
                        rptParameter[18] = new ReportParameter("pLabelHeatRate", heatRate + configuration.ReportSeparator + dHeatRate.ToString() + " " + heatRateUnit, false);
                        rptParameter[19] = new ReportParameter("pLabelResults", labelResultsLinear + " " + unitResultsLinear, false);
                        break;
                    default:
                        break;
                }

                // Joins the part number and the bare file name with a backslash, so part A1 and
                // file C:\data\run7.xml give A1\run7.
                string simpleFileName = tests[0].test.PartNumber + "\\" + Path.GetFileNameWithoutExtension(tests[0].filename);

                rptParameter[20] = new ReportParameter("pLabelSampleInformation", sampleInformation, false);
                rptParameter[21] = new ReportParameter("pLabelSimpleFileName", simpleFileName, false);
                rptParameter[22] = new ReportParameter("pChartImage", "file:///" + chartImageFileName, false);
                rptParameter[23] = new ReportParameter("pLabelCurve", labelCurve, false);
                rptParameter[24] = new ReportParameter("pLabelTangent", labelTangent, false);
                rptParameter[25] = new ReportParameter("pLabelFileName", labelFileName, false);
                rptParameter[26] = new ReportParameter("pLabelPassFail", resultLabel, false);


                // Each pass of the loop fills the fixed block for its index. A block whose index
                // has no test gets name-only parameters, except that the Pass slot of curves 1 to
                // 4 receives an empty string instead.
                for (int i = 0; i < 5; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (tests.Count > 0)
                            {
                                // Colour values are passed through unchanged, and line styles are
                                // passed as their ToString text.
                                rptParameter[27] = new ReportParameter("pCurve0CurveColor", tests[i].test.curveStyle.lineColor, false);
                                rptParameter[28] = new ReportParameter("pCurve0CurveLineStyle", tests[i].test.curveStyle.lineStyle.ToString(), false);
                                rptParameter[29] = new ReportParameter("pCurve0TangentColor", tests[i].test.tangentStyle.lineColor, false);
                                rptParameter[30] = new ReportParameter("pCurve0TangentLineStyle", tests[i].test.tangentStyle.lineStyle.ToString(), false);
                                // Long paths are shortened with a path ellipsis before display;
                                // see CompactPath.
                                string simpleFilename = CompactPath(tests[i].filename);
                                rptParameter[31] = new ReportParameter("pCurve0FileName", simpleFilename, false);
                                // TgDTemperatures is sent as it is. The pass/fail grading uses the
                                // numeric TgDValues list of the same test instead.
                                rptParameter[32] = new ReportParameter("pCurve0Results", tests[i].test.TgDTemperatures, false);
                                // Also rewrites the PassFail state of this test's ranges. It
                                // returns an empty string when pass/fail checking is off for the
                                // test, which leaves the report cell blank.
                                resultString = CheckPassFail(0);
                                rptParameter[33] = new ReportParameter("pCurve0Pass", resultString);
                            }
                            else
                            {
                                rptParameter[27] = new ReportParameter("pCurve0CurveColor");
                                rptParameter[28] = new ReportParameter("pCurve0CurveLineStyle");
                                rptParameter[29] = new ReportParameter("pCurve0TangentColor");
                                rptParameter[30] = new ReportParameter("pCurve0TangentLineStyle");
                                rptParameter[31] = new ReportParameter("pCurve0FileName");
                                rptParameter[32] = new ReportParameter("pCurve0Results");
                                rptParameter[33] = new ReportParameter("pCurve0Pass");
                            }
                            break;
                        case 1:
                            if (tests.Count > 1)
                            {
                                // Same layout as curve 0, shifted seven slots to 34 to 40; cases 2
                                // to 4 shift by seven again each time.
                                rptParameter[34] = new ReportParameter("pCurve1CurveColor", tests[i].test.curveStyle.lineColor, false);
                                rptParameter[35] = new ReportParameter("pCurve1CurveLineStyle", tests[i].test.curveStyle.lineStyle.ToString(), false);
                                rptParameter[36] = new ReportParameter("pCurve1TangentColor", tests[i].test.tangentStyle.lineColor, false);
                                rptParameter[37] = new ReportParameter("pCurve1TangentLineStyle", tests[i].test.tangentStyle.lineStyle.ToString(), false);
                                string simpleFilename = CompactPath(tests[i].filename);
                                rptParameter[38] = new ReportParameter("pCurve1FileName", simpleFilename, false);
                                rptParameter[39] = new ReportParameter("pCurve1Results", tests[i].test.TgDTemperatures, false);
                                resultString = CheckPassFail(1);
                                rptParameter[40] = new ReportParameter("pCurve1Pass", resultString);
                            }
                            else
                            {
                                rptParameter[34] = new ReportParameter("pCurve1CurveColor");
                                rptParameter[35] = new ReportParameter("pCurve1CurveLineStyle");
                                rptParameter[36] = new ReportParameter("pCurve1TangentColor");
                                rptParameter[37] = new ReportParameter("pCurve1TangentLineStyle");
                                rptParameter[38] = new ReportParameter("pCurve1FileName");
                                rptParameter[39] = new ReportParameter("pCurve1Results");
                                rptParameter[40] = new ReportParameter("pCurve1Pass", "");
                            }
                            break;
                        case 2:
                            if (tests.Count > 2)
                            {
                                rptParameter[41] = new ReportParameter("pCurve2CurveColor", tests[i].test.curveStyle.lineColor, false);
                                rptParameter[42] = new ReportParameter("pCurve2CurveLineStyle", tests[i].test.curveStyle.lineStyle.ToString(), false);
                                rptParameter[43] = new ReportParameter("pCurve2TangentColor", tests[i].test.tangentStyle.lineColor, false);
                                rptParameter[44] = new ReportParameter("pCurve2TangentLineStyle", tests[i].test.tangentStyle.lineStyle.ToString(), false);
                                string simpleFilename = CompactPath(tests[i].filename);
                                rptParameter[45] = new ReportParameter("pCurve2FileName", simpleFilename, false);
                                rptParameter[46] = new ReportParameter("pCurve2Results", tests[i].test.TgDTemperatures, false);
                                resultString = CheckPassFail(2);
                                rptParameter[47] = new ReportParameter("pCurve2Pass", resultString);
                            }
                            else
                            {
                                rptParameter[41] = new ReportParameter("pCurve2CurveColor");
                                rptParameter[42] = new ReportParameter("pCurve2CurveLineStyle");
                                rptParameter[43] = new ReportParameter("pCurve2TangentColor");
                                rptParameter[44] = new ReportParameter("pCurve2TangentLineStyle");
                                rptParameter[45] = new ReportParameter("pCurve2FileName");
                                rptParameter[46] = new ReportParameter("pCurve2Results");
                                rptParameter[47] = new ReportParameter("pCurve2Pass", "");
                            }
                            break;
                        case 3:
                            if (tests.Count > 3)
                            {
                                rptParameter[48] = new ReportParameter("pCurve3CurveColor", tests[i].test.curveStyle.lineColor, false);
                                rptParameter[49] = new ReportParameter("pCurve3CurveLineStyle", tests[i].test.curveStyle.lineStyle.ToString(), false);
                                rptParameter[50] = new ReportParameter("pCurve3TangentColor", tests[i].test.tangentStyle.lineColor, false);
                                rptParameter[51] = new ReportParameter("pCurve3TangentLineStyle", tests[i].test.tangentStyle.lineStyle.ToString(), false);
                                string simpleFilename = CompactPath(tests[i].filename);
                                rptParameter[52] = new ReportParameter("pCurve3FileName", simpleFilename, false);
                                rptParameter[53] = new ReportParameter("pCurve3Results", tests[i].test.TgDTemperatures, false);
                                resultString = CheckPassFail(3);
                                rptParameter[54] = new ReportParameter("pCurve3Pass", resultString);
                            }
                            else
                            {
                                rptParameter[48] = new ReportParameter("pCurve3CurveColor");
                                rptParameter[49] = new ReportParameter("pCurve3CurveLineStyle");
                                rptParameter[50] = new ReportParameter("pCurve3TangentColor");
                                rptParameter[51] = new ReportParameter("pCurve3TangentLineStyle");
                                rptParameter[52] = new ReportParameter("pCurve3FileName");
                                rptParameter[53] = new ReportParameter("pCurve3Results");
                                rptParameter[54] = new ReportParameter("pCurve3Pass", "");
                            }
                            break;
                        case 4:
                            if (tests.Count > 4)
                            {
                                rptParameter[55] = new ReportParameter("pCurve4CurveColor", tests[i].test.curveStyle.lineColor, false);
                                rptParameter[56] = new ReportParameter("pCurve4CurveLineStyle", tests[i].test.curveStyle.lineStyle.ToString(), false);
                                rptParameter[57] = new ReportParameter("pCurve4TangentColor", tests[i].test.tangentStyle.lineColor, false);
                                rptParameter[58] = new ReportParameter("pCurve4TangentLineStyle", tests[i].test.tangentStyle.lineStyle.ToString(), false);
                                string simpleFilename = CompactPath(tests[i].filename);
                                rptParameter[59] = new ReportParameter("pCurve4FileName", simpleFilename, false);
                                rptParameter[60] = new ReportParameter("pCurve4Results", tests[i].test.TgDTemperatures, false);
                                resultString = CheckPassFail(4);
                                rptParameter[61] = new ReportParameter("pCurve4Pass", resultString);
                            }
                            else
                            {
                                rptParameter[55] = new ReportParameter("pCurve4CurveColor");
                                rptParameter[56] = new ReportParameter("pCurve4CurveLineStyle");
                                rptParameter[57] = new ReportParameter("pCurve4TangentColor");
                                rptParameter[58] = new ReportParameter("pCurve4TangentLineStyle");
                                rptParameter[59] = new ReportParameter("pCurve4FileName");
                                rptParameter[60] = new ReportParameter("pCurve4Results");
                                rptParameter[61] = new ReportParameter("pCurve4Pass", "");
                            }
                            break;

                        default:
                            break;
                    }
                }

                // All 62 parameters are applied in one call, and the report is then rendered.
                reportViewer1.LocalReport.SetParameters(rptParameter);
                reportViewer1.RefreshReport();
            }
            catch (Exception e)
            {
                lastErrorMessage = e.Message;
            }

            // Runs whether or not the try block completed, so the viewer refreshes even after a
            // caught exception.
            this.reportViewer1.RefreshReport();
        }
        #endregion
        #region CompactPath
        /// <summary>
        /// Shortens a path for display by letting WinForms apply path ellipsis for a 10-point font
        /// within 385 pixels of width. ModifyString makes MeasureText write the shortened text into
        /// the string it receives, so a String.Copy duplicate is passed instead of the caller's
        /// string. The shortened text is ended by a null character, and everything from the first
        /// \0 onwards is cut off. When no shortening is needed, the copy comes back unchanged.
        /// </summary>
        private String CompactPath(String pFilepath)
        {
            String retVal = "";
            String tempString = String.Copy(pFilepath);
            Font tFont = new Font("Arial", 10);
            TextFormatFlags flags = TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis;
            // Measure string 
            TextRenderer.MeasureText(tempString, tFont, new Size(385, 0), flags);
            // A \0 at position 0 is treated the same as no \0 at all, so the whole copied string
            // is returned in that case.
            if (tempString.IndexOf("\0") > 0)
            {
                retVal = tempString.Substring(0, tempString.IndexOf("\0"));
            }
            else
            {
                retVal = tempString;
            }
            return retVal;
        }
        #endregion
        #region CheckPassFail
        /// <summary>
        /// Grades one test in three passes over its ranges: exact matches, then nearest misses,
        /// then counting. Each TgD value can satisfy at most one range, so two overlapping ranges
        /// need two values. It returns an empty string unless SetPassFailTemperature is on and the
        /// range list exists. pTestNumber must be a valid index into tests.
        /// </summary>
        public String CheckPassFail(int pTestNumber)
        {
            string retVal = "";
            if (tests[pTestNumber].test.SetPassFailTemperature && (tests[pTestNumber].test.PassTemperatureRanges != null))
            {
                // States left by an earlier call are cleared here. LoadReport can run more than
                // once, from Load and from AutoPrint, and the later passes look for NotSet.
                for (int i = 0; i < tests[pTestNumber].test.PassTemperatureRanges.Count; i++)
                {
                    tests[pTestNumber].test.PassTemperatureRanges[i].PassFail = clsPassFailTemperature.eHighLowPass.NotSet;
                }

                // Results are removed from this copy as ranges claim them; the test's own TgDValues
                // stay whole for the next report.
                List<double> results = new List<double>(tests[pTestNumber].test.TgDValues);
                // First pass: ranges, in list order, each claim the first remaining value inside
                // min..max with both ends inclusive. The claimed value is removed, so no later
                // range can use it. Order matters: with ranges [100,130] and [120,140] and a
                // single value 125, only the first range passes.
                for (int i = 0; i < tests[pTestNumber].test.PassTemperatureRanges.Count; i++)
                {
                    for (int j = 0; j < results.Count; j++)
                    {
                        if ((results[j] >= tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMin) && (results[j] <= tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMax))
                        {
                            tests[pTestNumber].test.PassTemperatureRanges[i].PassFail = clsPassFailTemperature.eHighLowPass.Pass;
                            results.RemoveAt(j);
                            break;
                        }
                    }
                }
                // Second pass, only for ranges still NotSet: among the leftover values, the one
                // closest outside the range is picked, a value below min giving Low and one above
                // max giving High. That value is removed so another failing range cannot reuse it.
                for (int i = 0; i < tests[pTestNumber].test.PassTemperatureRanges.Count; i++)
                {
                    if (tests[pTestNumber].test.PassTemperatureRanges[i].PassFail == clsPassFailTemperature.eHighLowPass.NotSet)
                    {
                        // A distance must be under 999 to count. A range with no leftover value,
                        // or whose nearest leftover value lies 999 or more away, stays NotSet and
                        // is marked Missing in the third pass.
                        double deltaTemp = 999;
                        int deleteResult = -1;
                        for (int j = 0; j < results.Count; j++)
                        {
                            // Low or High is reassigned each time a closer value turns up, so
                            // after the scan the state matches the value at deleteResult.
                            if (tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMin > (results[j]) && (tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMin - (results[j])) < deltaTemp)
                            {
                                deltaTemp = tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMin - results[j];
                                deleteResult = j;
                                tests[pTestNumber].test.PassTemperatureRanges[i].PassFail = clsPassFailTemperature.eHighLowPass.Low;
                            }
                            if (tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMax < (results[j]) && ((results[j]) - tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMax) < deltaTemp)
                            {
                                deltaTemp = results[j] - tests[pTestNumber].test.PassTemperatureRanges[i].PassTemperatureMax;
                                deleteResult = j;
                                tests[pTestNumber].test.PassTemperatureRanges[i].PassFail = clsPassFailTemperature.eHighLowPass.High;
                            }
                        }
                        if (deleteResult >= 0)
                        {
                            // Only one value is removed per range, after the scan, so ranges
                            // handled later see a list shorter by one.
                            results.RemoveAt(deleteResult);
                        }
                    }
                }
                // Third pass: any range that is not Pass clears passTest. With an empty range list
                // nothing is counted, and the test is reported as passed.
                bool passTest = true;
                int countPass = 0;
                int countFailUnder = 0;
                int countFailOver = 0;
                int countFailMissing = 0;
                for (int i = 0; i < tests[pTestNumber].test.PassTemperatureRanges.Count; i++)
                {
                    if (tests[pTestNumber].test.PassTemperatureRanges[i].PassFail == clsPassFailTemperature.eHighLowPass.NotSet)
                    {
                        // Missing is written back into the range object, so the shared test shows
                        // which range had no usable value.
                        tests[pTestNumber].test.PassTemperatureRanges[i].PassFail = clsPassFailTemperature.eHighLowPass.Missing;
                        countFailMissing++;
                        passTest = false;
                    }
                    else if (tests[pTestNumber].test.PassTemperatureRanges[i].PassFail == clsPassFailTemperature.eHighLowPass.Low)
                    {
                        countFailUnder++;
                        passTest = false;
                    }
                    else if (tests[pTestNumber].test.PassTemperatureRanges[i].PassFail == clsPassFailTemperature.eHighLowPass.High)
                    {
                        countFailOver++;
                        passTest = false;
                    }
                    else if (tests[pTestNumber].test.PassTemperatureRanges[i].PassFail == clsPassFailTemperature.eHighLowPass.Pass)
                    {
                        countPass++;
                    }


                }
                // Verdicts are tried in order: all passed, then any missing, then all Low, then
                // all High, else the general failed text. For example, ranges [100,120] and
                // [150,170] with values 115 and 175 give Pass and then High. One pass plus one
                // over falls through to the general failed text.
                if (passTest == true)
                {
                    retVal = defCurrentReadingsPassed;
                }
                else if (countFailMissing > 0)
                {
                    retVal = defCurrentReadingsFailMissing;
                }
                else if (countFailUnder > 0 && countPass == 0 && countFailOver == 0)
                {
                    // Reached only when every range is Low, since missing is already excluded and
                    // no range passed or was over.
                    retVal = defCurrentReadingsFailUnder;
                }
                else if (countFailOver > 0 && countPass == 0 && countFailUnder == 0)
                {
                    // Likewise reached only when every range is High.
                    retVal = defCurrentReadingsFailOver;
                }
                else
                {
                    retVal = defCurrentReadingsFailed;
                }

            }
            // Empty unless the grading block ran.
            return retVal;
        }
        #endregion
        #region AutoPrint
        /// <summary>
        /// Builds the report itself, because the Load event only fires when the form is shown. It
        /// then hands the viewer's LocalReport to clsReportPrintDocument and calls Print. If the
        /// form is also shown, LoadReport runs again and CheckPassFail regrades the same ranges
        /// from scratch.
        /// </summary>
        public void AutoPrint()
        {
            LoadReport();

            clsReportPrintDocument rpt = new clsReportPrintDocument(reportViewer1.LocalReport);

            rpt.Print();
        }
        #endregion
    }
}
