using System;
using System.Collections.Generic;
using System.Linq;

namespace Nova1200
{
    /// <summary>
    /// Holds the shared text and limits as public static fields that are not readonly or const, so
    /// any code can change one at run time and every later reader sees the new value. Each string
    /// also serves as its own default English text. Values with {0}, {1} and so on go through
    /// string.Format and need at least that many arguments. For example, cMWTTestPartPromptRound
    /// takes five arguments (0 to 4) and cMWTTestPartPromptRectangle takes six (0 to 5); passing
    /// fewer throws a FormatException. In cDateFormats, the first entry is the format the program
    /// writes, and the later entries only let older files still be read, so reordering the array
    /// changes how new files are written. The temperature limits run from 20 to 500 °C; the hold
    /// limit of 50 and the DF limit of 260 fall inside that range. The "#" in the number formats
    /// drops a leading zero, so cTemperatureFormat turns 0.46 into ".5" and 123.45 into "123.5",
    /// cDValueFormat turns 0.012344 into ".01234", and cCapacitanceFormat rounds 12.6 to "13".
    /// </summary>
    public static class Constants
    {
        /*
         * Public constants
         */
        #region Public constants

        /*
         * Global constants
         */
        #region Global constants

        /// <summary>
        /// Default language
        /// </summary>
        public static string cLanguageDefault = "Default";

        /// <summary>
        /// Default culture to be used on devices where device does not have a value set.
        /// </summary>
        public static string cCultureDefault = "en-US";

        /// <summary>
        /// Oven model value for no oven.
        /// </summary>
        public static string cOvenModelNone = "None";

        /// <summary>
        /// Default model of the oven.
        /// </summary>
        public static string cOvenModelDefault = "Oven01";

        /// <summary>
        /// Maximum permitted temperature for all tests.
        /// </summary>
        public static int cMaximumTemperature = 500;

        /// <summary>
        /// Minimum permitted temperature for all tests.
        /// </summary>
        public static int cMinimumTemperature = 20;

        /// <summary>
        /// Maximum permitted temperature to start the test at for TgD NEMA.
        /// </summary>
        public static int cMaximumHoldTemperature = 50;

        /// <summary>
        /// Maximum permitted temperature to start the test at for DF.
        /// </summary>
        public static int cMaximumDFTemperature = 260;

        /// <summary>
        /// Maximum time step after hold temperture is reached.
        /// </summary>
        public static int cMaximumTimeAboveHold = 300;

        /// <summary>
        /// Date formatting strings.
        /// </summary>
        /// <remarks>First entry is date format used by application.  Remaining entries are for backwards compatiblity of data files.</remarks>
        public static string[] cDateFormats = new string[] { "MM/dd/yyyy HH:mm:ss", "yyyy-MM-dd HH:mm:ss" }; // Default (US), Previous Default

        /// <summary>
        /// Format for temperatures.
        /// </summary>
        public static string cTemperatureFormat = "#.0";

        /// <summary>
        /// Format for D-values.
        /// </summary>
        public static string cDValueFormat = "#.00000";

        /// <summary>
        /// Format for capacitance.
        /// </summary>
        public static string cCapacitanceFormat = "#";

        /// <summary>
        /// Specific gravity of aluminum.
        /// </summary>
        public static double cSpecificGravityAluminum = 2.6;

        /// <summary>
        /// Specific gravity of brass.
        /// </summary>
        public static double cSpecificGravityBrass = 8.58;

        /// <summary>
        /// Specific gravity of copper.
        /// </summary>
        public static double cSpecificGravityCopper = 8.93;

        /// <summary>
        /// Specific heat of aluminum.
        /// </summary>
        public static double cSpecificHeatAluminum = 0.900;

        /// <summary>
        /// Specific heat of brass.
        /// </summary>
        public static double cSpecificHeatBrass = 0.385;

        /// <summary>
        /// Specific heat of copper.
        /// </summary>
        public static double cSpecificHeatCopper = 0.385;

        /// <summary>
        /// Calibration value for ampac certification.
        /// </summary>
        public static string cCalibrationAmpacCertification = "AmpacCertification";

        /// <summary>
        /// Calibration value for calibration currently in use.
        /// </summary>
        public static string cCalibrationCurrent = "InUse";

        /// <summary>
        /// Calibration value for no calibration. (None)
        /// </summary>
        public static string cCalibrationNone = "None";

        /// <summary>
        /// Help topic for the main window.
        /// </summary>
        public static string cHelpMainWindow = "210";

        /// <summary>
        /// Help topic for the save references function.
        /// </summary>
        public static string cHelpSaveReference = "220";

        /// <summary>
        /// Help topic for the part catalog.
        /// </summary>
        public static string cHelpPartCatalog = "230";

        /// <summary>
        /// Help topic for the calibration window.
        /// </summary>
        public static string cHelpCalibration = "240";

        /// <summary>
        /// Help topic for the troubleshoot window.
        /// </summary>
        public static string cHelpTroubleshooting = "250";

        /// <summary>
        /// Help topic for the translation window.
        /// </summary>
        public static string cHelpTranslation = "260";

        /// <summary>
        /// Help topic for the configuration window.
        /// </summary>
        public static string cHelpConfiguration = "270";

        /// <summary>
        /// Help topic for an invalid cinfiguration file.
        /// </summary>
        public static string cHelpInvalidConfigurationFile = "500";

        /// <summary>
        /// Help topic for an invalid translation file.
        /// </summary>
        public static string cHelpInvalidTranslationFile = "510";

        /// <summary>
        /// Help topic for an invalid oven file.
        /// </summary>
        public static string cHelpInvalidOvenFile = "520";

        /// <summary>
        /// Translation key for general terms on forms.
        /// </summary>
        public static string cFormGeneral = "General";

        /// <summary>
        /// Translation key for enumerations.
        /// </summary>
        public static string cFormEnumerations = "Enumerations";

        /// <summary>
        /// Translation key for the main window form.
        /// </summary>
        public static string cFormMainWindow = "Main Window";

        /// <summary>
        /// Translation key for the part catalog form.
        /// </summary>
        public static string cFormPartCatalog = "Part Catalog";

        /// <summary>
        /// Translation key for the calibration form.
        /// </summary>
        public static string cFormCalibration = "Calibration";

        /// <summary>
        /// Translation key for the troubleshoot form.
        /// </summary>
        public static string cFormTroubleShoot = "Troubleshoot";

        /// <summary>
        /// Translation key for the translation form.
        /// </summary>
        public static string cFormTranslation = "Translation";

        /// <summary>
        /// Translation key for the cofiguration form.
        /// </summary>
        public static string cFormConfigure = "Configure";

        /// <summary>
        /// Name of the part list report.
        /// </summary>
        public static string cReportPartList = "Nova1200 Part List";

        /// <summary>
        /// Name of the part definition report.
        /// </summary>
        public static string cReportPartDefinition = "Nova1200 Part Definition";

        /// <summary>
        /// Name of the configuration report.
        /// </summary>
        public static string cReportConfiguration = "Nova1200 Configuration";

        /// <summary>
        /// Name of the calibration report.
        /// </summary>
        public static string cReportCalibration = "Nova1200 Calibration";

        /// <summary>
        /// Name of the test results report.
        /// </summary>
        public static string cReportTestResults = "Nova1200 Test Results";

        /// <summary>
        /// Heading of the test results report.
        /// </summary>
        public static string cReportTestResultsHeading = "Tangent Delta Temperature Curve";
        #endregion


        /*
         * Translation keys
         */
        #region Translation keys

        /// <summary>
        /// Translation key for OK button
        /// </summary>
        public static string cGTOk = "OK";

        /// <summary>
        /// Translation key for Cancel button
        /// </summary>
        public static string cGTCancel = "Cancel";

        /// <summary>
        /// Translation key for Success message box title
        /// </summary>
        public static string cGTSuccess = "Success";

        /// <summary>
        /// Translation key for Error message box title
        /// </summary>
        public static string cGTError = "Error";

        /// <summary>
        /// Translation key for Warning message box title
        /// </summary>
        public static string cGTWarning = "Warning";

        /// <summary>
        /// Translation key for Verification message box title
        /// </summary>
        public static string cGTVerification = "Verification";

        /// <summary>
        /// Translation key for Manual section and buttons
        /// </summary>
        public static string cGTManual = "Manual";
        

        /// <summary>
        /// Translation key for Part Number label
        /// </summary>
        public static string cGTlblPartNumber = "Part Number";

        /// <summary>
        /// Translation key for Test parameters group box title
        /// </summary>
        public static string cGTgrpbxTestParameters = "Test Parameters";

        /// <summary>
        /// Translation key for 5 °C Heat Rate label
        /// </summary>
        public static string cGTlblHighAccuracy = "5 °C Heat Rate";

        /// <summary>
        /// Translation key for Test Method label
        /// </summary>
        public static string cGTlblTestMethod = "Test Method";

        /// <summary>
        /// Translation key for Material label
        /// </summary>
        public static string cGTlblMaterial = "Material";

        /// <summary>
        /// Translation key for Shape label
        /// </summary>
        public static string cGTlblShape = "Shape";

        /// <summary>
        /// Translation key for Diameter label
        /// </summary>
        public static string cGTlblDiameter = "Diameter";

        /// <summary>
        /// Translation key for Width label
        /// </summary>
        public static string cGTlblWidth = "Width";

        /// <summary>
        /// Translation key for Thickness label
        /// </summary>
        public static string cGTlblThickness = "Thickness";

        /// <summary>
        /// Translation key for Dwell Time label
        /// </summary>
        public static string cGTlblDwellTime = "Dwell Time";

        /// <summary>
        /// Translation key for Seconds label
        /// </summary>
        public static string cGTlblDwellTimeUnit = "Seconds";

        /// <summary>
        /// Translation key for Minimum label
        /// </summary>
        public static string cGTlblMinimum = "Minimum";

        /// <summary>
        /// Translation key for Middle label
        /// </summary>
        public static string cGTlblMiddle = "Middle";

        /// <summary>
        /// Translation key for Maximum label
        /// </summary>
        public static string cGTlblMaximum = "Maximum";

        /// <summary>
        /// Translation key for Room Temperature label
        /// </summary>
        public static string cGTRoomTemperature = "Room Temperature";

        /// <summary>
        /// Translation key for Temperature label
        /// </summary>
        public static string cGTlblTemperature = "Temperature";

        /// <summary>
        /// Translation key for Temperature units label
        /// </summary>
        public static string cGTlblTemperatureUnit = "°C";

        /// <summary>
        /// Translation key for D-Value label
        /// </summary>
        public static string cGTlblDValue = "D-Value";

        /// <summary>
        /// Translation key for Help Line label
        /// </summary>
        public static string cGTlblHelpLine = "Help Line";

        /// <summary>
        /// Translation key for Capacitance label
        /// </summary>
        public static string cGTlblCapacitance = "Capacitance";

        /// <summary>
        /// Translation key for Capacitance units label
        /// </summary>
        public static string cGTlblCapacitanceUnit = "pF";

        /// <summary>
        /// Translation key for Pass/Fail Settings group box title
        /// </summary>
        public static string cGTgrpbxPassFailSettings = "Pass/Fail Settings";

        /// <summary>
        /// Translation key for Set Pass/Fail check box
        /// </summary>
        public static string cGTlblSetPassFail = "Set Pass/Fail";

        /// <summary>
        /// Translation key for Number of Ranges label
        /// </summary>
        public static string cGTlblPassFailRanges = "Number of Ranges";

        /// <summary>
        /// Translation key for Pass/Fail Minimum tempreature
        /// </summary>
        public static string cGTlblPassFailMinimum = "Minimum (°C)";

        /// <summary>
        /// Translation key for Pass/Fail Maximum tempreature
        /// </summary>
        public static string cGTlblPassFailMaximum = "Maximum (°C)";

        /// <summary>
        /// Translation key for Set Solvent Guide check box
        /// </summary>
        public static string cGTlblSetSolventGuide = "Set Solvent Guide";

        /// <summary>
        /// Translation key for Serial Communications group box title
        /// </summary>
        public static string cGTSerialCommunications = "Serial Communications";

        /// <summary>
        /// Translation key for Serial Port label
        /// </summary>
        public static string cGTlblSerialPort = "Serial Port";

        /// <summary>
        /// Translation key for Baud Rate label
        /// </summary>
        public static string cGTlblSerialBaudRate = "Baud Rate";

        /// <summary>
        /// Translation key for Data Bits label
        /// </summary>
        public static string cGTlblSerialDataBits = "Data Bits";

        /// <summary>
        /// Translation key for Flow Control label
        /// </summary>
        public static string cGTlblSerialFlowControl = "Flow Control";

        /// <summary>
        /// Translation key for Parity label
        /// </summary>
        public static string cGTlblSerialParity = "Parity";

        /// <summary>
        /// Translation key for Stop Bits label
        /// </summary>
        public static string cGTlblSerialStopBits = "Stop Bits";

        /// <summary>
        /// Translation key for Timeout label
        /// </summary>
        public static string cGTlblSerialTimeout = "Timeout (ms)";

        /// <summary>
        /// Translation key for I/O Board Model label
        /// </summary>
        public static string cGTlblIOBoardModel = "I/O Board Model";

        /// <summary>
        /// Translation key for I/O Board Serial label
        /// </summary>
        public static string cGTlblIOBoardSerialNumber = "I/O Serial Number";

        /// <summary>
        /// Translation key for Heat Pin label
        /// </summary>
        public static string cGTlblHeatPin = "Heat Pin";

        /// <summary>
        /// Translation key for Cooling Pin label
        /// </summary>
        public static string cGTlblCoolingPin = "Cooling Pin";

        /// <summary>
        /// Translation key for Thermocouple Channel label
        /// </summary>
        public static string cGTlblThermocoupleChannel = "Thermocouple Channel";

        /// <summary>
        /// Translation key for Password entry for administrator password label
        /// </summary>
        public static string cGTTPasswordAdministratorInstructions = "Security has been enabled.\nThe selected functionality requires an administrator password to continue.";

        /// <summary>
        /// Translation key for Password entry for either valid password
        /// </summary>
        public static string cGTTPasswordValidPasswordInstructions = "Security has been enabled.\nPlease enter either the administrator or test password to continue.";

        /// <summary>
        /// Translation key for Invalid password entered error message
        /// </summary>
        public static string cGTlblPasswordErrorMessage = "Invalid password entered.  Please try again.";

        /// <summary>
        /// Translation key for set pass/fail label
        /// </summary>
        public static string cGTlblSetPassFailTemperature = "Set Pass/Fail";

        /// <summary>
        /// Translation key for file not found title
        /// </summary>
        public static string cGTFileNotFoundTitle = "File not found.";

        /// <summary>
        /// Translation key for file not found message
        /// </summary>
        public static string cGTFileNotFoundMessage = "{0} file was not found.  Please select a valid audio file.";

        /// <summary>
        /// Translation key for error starting threads message
        /// </summary>
        public static string cGTErrorCloseThreadsWhileStarting = "Error starting device threads.  Please make sure Nova1200 is connected or fix configuration.";

        /// <summary>
        /// Translation key for error closing threads message
        /// </summary>
        public static string cGTErrorCloseThreadsDevice = "Unrecoverable device error.  Please perform the restart procedure.";
        #endregion


        /*
         * Translation keys to be used for validation messages.
         */
        #region Translation keys to be used for validation validation messages.

        /// <summary>
        /// Translation key for Maximum Help Line must be greater than Minimum Help Line validation message.
        /// </summary>
        public static string cGTTPErrorHelpLineMaximumGTHelpLineMinimum = "The maximum help line value must be greater than the minimum help line value.";

        /// <summary>
        /// Translation key for Maximum Help Line must be greater than Middle Help Line validation message.
        /// </summary>
        public static string cGTTPErrorHelpLineMaximumGTHelpLineMiddle = "The maximum help line value must be greater than the middle help line value.";

        /// <summary>
        /// Translation key for Middle Help Line must be greater than Minimum Help Line validation message.
        /// </summary>
        public static string cGTTPErrorHelpLineMiddleGTHelpLineMinimum = "The middle help line value must be greater than the minimum help line value.";

        /// <summary>
        /// Translation key for maximum dvalue must be greater than maximum help line validation message.
        /// </summary>
        public static string cGTTPErrorTgDMaximumGTHelpLineMaximum = "The maximum TgD value must be greater than the maximum help line value.";

        /// <summary>
        /// Translation key for minimum dvalue must be less than minimum help line validation message.
        /// </summary>
        public static string cGTTPErrorTgDMinimumLTHelpLineMinimum = "The minimum TgD value must be less than the minimum help line value.";

        /// <summary>
        /// Translation key for maximum dvalue must be greater than minimum dvalue validation message.
        /// </summary>
        public static string cGTTPErrorTgDMaximumGTTgDMinimum = "The maximum TgD value must be greater than the minimum Tgd value.";

        /// <summary>
        /// Translation key for maximum temperature must be greater than minimum temperature validation message.
        /// </summary>
        public static string cGTTPErrorTemperatureHighGTTemperatureLow = "The maximum temperature must be greater than the minimum temperature.";

        /// <summary>
        /// Translation key for show guide temperature must be less than or equal to maximum temperature validation message.
        /// </summary>
        public static string cGTTPErrorShowGuideTemperatureMax = "The show guide temperature must be less than or equal to the maximum temperature.";

        /// <summary>
        /// Translation key for show guide temperature must be greater than or equal to minimum temperature validation message.
        /// </summary>
        public static string cGTTPErrorShowGuideTemperatureMin = "The show guide temperature must be greater than or equal to the minimum temperature.";

        /// <summary>
        /// Translation key for solvent guide minimum must be more than the minimum dvalue validation message.
        /// </summary>
        public static string cGTTPErrorSetSolventGuideMin = "The minimum value for the solvent guide must be more than the minimum dValue.";

        /// <summary>
        /// Translation key for solvent guide maximum must be less than the maximum dvalue validation message.
        /// </summary>
        public static string cGTTPErrorSetSolventGuideMax = "The maximum value for the solvent guide must be less than the maximum dValue.";

        /// <summary>
        /// Translation key for pass/fail maximum in range {0} must be less than or equal to maximum temperature validation message.
        /// </summary>
        public static string cGTTPErrorSetPassFailTemperatureMax = "The pass fail maximum temperature in range {0} must be less than or equal to the maximum temperature.";

        /// <summary>
        /// Translation key for pass/fail minimum in range {0} must be greater than or equal to minimum temperature validation message.
        /// </summary>
        public static string cGTTPErrorSetPassFailTemperatureMin = "The pass fail minimum temperature in range {0} must be greater than or equal to the minimum temperature.";

        /// <summary>
        /// Translation key for pass/fail minimum in range {0} is in range {1} validation message.
        /// </summary>
        public static string cGTTPErrorSetPassFailRangeMin = "The pass fail minimum temperature in range {0} is in range {1}.";

        /// <summary>
        /// Translation key for pass/fail maximum in range {0} is in range {1} validation message.
        /// </summary>
        public static string cGTTPErrorSetPassFailRangeMax = "The pass fail maximum temperature in range {0} is in range {1}.";

        /// <summary>
        /// Translation key for pass/fail maximum in range {0} must be greater than minimum in range {0} validation message.
        /// </summary>
        public static string cGTTPErrorSetPassFailTemperatureGreater = "The pass fail maximum temperature must be greater than the minimum in range {0}.";

        /// <summary>
        /// Translation key if test parameter are not valid
        /// </summary>
        public static string cGTTPErrorInvalidTestParameter = "Invalid test parameters are specified";
        #endregion


        /*
         * MainWindowTex
         */
        #region MainWindowTex

        /// <summary>
        /// Translationkey for the current ready status.
        /// </summary>
        public static string cMWTCurrentStatusReady = "Ready";

        /// <summary>
        /// Translationkey for the current cooling status.
        /// </summary>
        public static string cMWTCurrentStatusCooling = "Cooling...";

        /// <summary>
        /// Translationkey for the current performing test status.
        /// </summary>
        public static string cMWTCurrentStatusPerformingTest = "Performing test...";

        /// <summary>
        /// Translationkey for the current performing warmup status.
        /// </summary>
        public static string cMWTCurrentStatusPerformingWarmup = "Performing warmup...";

        /// <summary>
        /// Translationkey for the current stabilizing temperature status.
        /// </summary>
        public static string cMWTCurrentStatusStabilizingTemperature = "Stabilizing temperature...";

        /// <summary>
        /// Translationkey for the current saved file status.
        /// </summary>
        public static string cMWTCurrentStatusSavedFile = "Saved test as {0}";

        /// <summary>
        /// Translationkey for the current starting components status.
        /// </summary>
        public static string cMWTCurrentStatusStartingComponents = "Starting components...";

        /// <summary>
        /// Translationkey for the current stoping components status.
        /// </summary>
        public static string cMWTCurrentStatusStoppingComponents = "Stopping components...";

        /// <summary>
        /// Translationkey for the still cooling prompt.
        /// </summary>
        public static string cMWTStillCoolingPrompt = "The unit has not reached room temperature yet.  Please wait.";

        /// <summary>
        /// Translationkey for the no sample title.
        /// </summary>
        public static string cMWTNoSample = "No Sample";

        /// <summary>
        /// Translationkey for the no sample prompt.
        /// </summary>
        public static string cMWTNoSamplePrompt = "A sample was not detected.  Please insert sample.";

        /// <summary>
        /// Translationkey for the wait for sample prompt.
        /// </summary>
        public static string cMWTInsertSamplePrompt = "The unit has reached the proper temperature.  Please insert sample.";

        /// <summary>
        /// Translationkey for the exit program warning.
        /// </summary>
        public static string cMWTExitProgramWarning = "Are you sure you want to exit?";

        /// <summary>
        /// Translationkey for the round test part prompt.
        /// </summary>
        public static string cMWTTestPartPromptRound = "You are performing a {0} test on part {1} with {2} {3} diameter {4} wire.";

        /// <summary>
        /// Translationkey for the rectangle test par prompt.
        /// </summary>
        public static string cMWTTestPartPromptRectangle = "You are performing a {0} test on part {1} with {2} x {3} {4} {5} wire.";

        /// <summary>
        /// Translationkey for the Y-Axis title of linear curves.
        /// </summary>
        public static string cMWTAxisYTitleLinear = "D-Value";

        /// <summary>
        /// Translationkey for the X-Axis title of linear curves.
        /// </summary>
        public static string cMWTAxisXTitleLinear = "Temperature °C";

        /// <summary>
        /// Translationkey for the Y-Axis title of DF curves.
        /// </summary>
        public static string cMWTAxisYTitleDF = "D-Value";

        /// <summary>
        /// Translationkey for the X-Axis title of DF curves.
        /// </summary>
        public static string cMWTAxisXTitleDF = "Seconds";

        /// <summary>
        /// Translationkey for the Y-Axis title of TgD curves.
        /// </summary>
        public static string cMWTAxisYTitleDanfoss = "D-Value";

        /// <summary>
        /// Translationkey for the X-Axis title of TgD curves.
        /// </summary>
        public static string cMWTAxisXTitleDanfoss = "Temperature °C";

        /// <summary>
        /// Translationkey for the open test file dialog header.
        /// </summary>
        public static string cMWTOpenTestFile = "Open test file";

        /// <summary>
        /// Translationkey for the error occurred while saving reference file prompt.
        /// </summary>
        public static string cMWTErrorSavingReferenceFile = "Error saving reference file.";

        /// <summary>
        /// Translationkey for the error occurred while saving test file prompt.
        /// </summary>
        public static string cMWTErrorSavingTestFile = "Error saving test file.";

        /// <summary>
        /// Translationkey for the unable to open test file prompt.
        /// </summary>
        public static string cMWTUnableToOpenTestFile = "Unable to open file.  Invalid test file selected.";

        /// <summary>
        /// Translationkey for the invalid configuration title.
        /// </summary>
        public static string cMWTInvalidConfiguration = "Invalid Configuration";

        /// <summary>
        /// Translationkey for the exception invalid point type specified for PlotTangent().
        /// </summary>
        public static string cMWTExceptionInvalidPointTypeTangent = "Invalid point type specified for PlotTangent().";

        /// <summary>
        /// Translationkey for the exception invalid point type specified for PlotPoint().
        /// </summary>
        public static string cMWTExceptionInvalidPointTypePlot = "Invalid point type specified for PlotPoint().";
        #endregion


        /*
         * MainWindowStrings
         */
        #region MainWindowStrings

        /// <summary>
        /// Translation key for the error reading configuration file.
        /// </summary>
        public static string cMWFErrorInvalidConfigurationFile = "Error parsing configuration file.  Please repair.";

        /// <summary>
        /// Translation key for the error reading translation file.
        /// </summary>
        public static string cMWFErrorInvalidTranslationFile = "Error parsing translation file.  Please repair.";

        /// <summary>
        /// Translation key for the error reading oven file.
        /// </summary>
        public static string cMWFErrorInvalidOvenFile = "Error parsing oven definitions file.  Please repair.";

        /// <summary>
        /// Translationkey for the start menu item.
        /// </summary>
        public static string cMWmnuitmStart = "[F5] Start";

        /// <summary>
        /// Translationkey for the cancel menu item.
        /// </summary>
        public static string cMWmnuitmCancel = "Cancel";

        /// <summary>
        /// Translationkey for the print menu item.
        /// </summary>
        public static string cMWmnuitmPrint = "[F2] Print";

        /// <summary>
        /// Translationkey for the save reference menu item.
        /// </summary>
        public static string cMWmnuitmSaveReference = "[F9] Reference";

        /// <summary>
        /// Translationkey for the reset menu item.
        /// </summary>
        public static string cMWmnuitmReset = "[F6] Reset";

        /// <summary>
        /// Translationkey for the open menu item.
        /// </summary>
        public static string cMWmnuitmOpen = "[F4] Open";

        /// <summary>
        /// Translationkey for the parts catalog menu item.
        /// </summary>
        public static string cMWmnuitmPartsCatalog = "Parts Catalog";

        /// <summary>
        /// Translationkey for the show trackbar menu item.
        /// </summary>
        public static string cMWmnuitmTrackBarShow = "Show Guide";

        /// <summary>
        /// Translationkey for the hide trackbar menu item.
        /// </summary>
        public static string cMWmnuitmTrackBarHide = "Hide Guide";

        /// <summary>
        /// Translationkey for the show custom tangent menu item.
        /// </summary>
        public static string cMWmnuitmCustomTangentShow = "Show Tangent";

        /// <summary>
        /// Translationkey for the hide custom tangent menu item.
        /// </summary>
        public static string cMWmnuitmCustomTangentHide = "Hide Tangent";

        /// <summary>
        /// Translationkey for the about menu item.
        /// </summary>
        public static string cMWmnuitmAbout = "About";

        /// <summary>
        /// Translationkey for the help menu item.
        /// </summary>
        public static string cMWmnuitmHelp = "[F1] Help";

        /// <summary>
        /// Translationkey for the sample information group box title.
        /// </summary>
        public static string cMWgrpbxSampleInformation = "Sample Information";

        /// <summary>
        /// Translationkey for the operator label.
        /// </summary>
        public static string cMWlblOperator = "Operator";

        /// <summary>
        /// Translationkey for the sample ID label.
        /// </summary>
        public static string cMWlblSampleID = "Sample ID";

        /// <summary>
        /// Translationkey for the enameling machine label.
        /// </summary>
        public static string cMWlblEnamelingMachine = "Enameling Machine";

        /// <summary>
        /// Translationkey for the comments label.
        /// </summary>
        public static string cMWlblComments = "Comments";

        /// <summary>
        /// Translationkey for the current readings group box title.
        /// </summary>
        public static string cMWgrpbxCurrentReadings = "Current Readings";

        /// <summary>
        /// Translationkey for the current readings group box title. (Test Passed)
        /// </summary>
        public static string cMWgrpbxCurrentReadingsPassed = "Test passed";

        /// <summary>
        /// Translationkey for the current readings group box title. (Test Failed)
        /// </summary>
        public static string cMWgrpbxCurrentReadingsFailed = "Test failed";

        /// <summary>
        /// Translationkey for the current readings group box title. (Test Failed Missing Tangents)
        /// </summary>
        public static string cMWgrpbxCurrentReadingsFailMissing = "Test failed (Missing Tangents)";

        /// <summary>
        /// Translationkey for the current readings group box title. (Test Failed Over Cured)
        /// </summary>
        public static string cMWgrpbxCurrentReadingsFailOver = "Test failed (Over Cured)";

        /// <summary>
        /// Translationkey for the current readings group box title. (Test Failed Under Cured)
        /// </summary>
        public static string cMWgrpbxCurrentReadingsFailUnder = "Test failed (Under Cured)";

        /// <summary>
        /// Translationkey for the pass fail header label.
        /// </summary>
        public static string cMWlblPassFailHeader = "Pass/Fail";

        /// <summary>
        /// Translationkey for the passed label. (Display Function)
        /// </summary>
        public static string cMWlblPassed = "Pass";

        /// <summary>
        /// Translationkey for the failed label. (Display Function)
        /// </summary>
        public static string cMWlblFailed = "Fail";

        /// <summary>
        /// Translationkey for the current status label.
        /// </summary>
        public static string cMWlblCurrentStatus = "Status";

        /// <summary>
        /// Translationkey for the DF DValue label.
        /// </summary>
        public static string cMWlblCurrentResultsDF = "DF DValue";

        /// <summary>
        /// Translationkey for the DF DValue unit label.
        /// </summary>
        public static string cMWlblCurrentResultsDFUnit = "";

        /// <summary>
        /// Translationkey for the linear temperature DValue label.
        /// </summary>
        public static string cMWlblCurrentResultsLinear = "TgD Temperature";

        /// <summary>
        /// Translationkey for the linear temperature DValue unit label.
        /// </summary>
        public static string cMWlblCurrentResultsLinearUnit = "°C";

        /// <summary>
        /// Translationkey for the Danfoss temperature DValue label.
        /// </summary>
        public static string cMWlblCurrentResultsDanfoss = "TgD Temperature";

        /// <summary>
        /// Translationkey for the Danfoss temperature DValue unit label.
        /// </summary>
        public static string cMWlblCurrentResultsDanfossUnit = "°C";

        /// <summary>
        /// Translationkey for the current start date and time label.
        /// </summary>
        public static string cMWlblCurrentStartedDateTime = "Started";

        /// <summary>
        /// Translationkey for the current completed date and time label.
        /// </summary>
        public static string cMWlblCurrentCompletedDateTime = "Completed";

        /// <summary>
        /// Translationkey for the D-Value label.
        /// </summary>
        public static string cMWlblCurrentDValue = "D-Value";

        /// <summary>
        /// Translationkey for the capacitance label.
        /// </summary>
        public static string cMWlblCurrentCapacitance = "Capacitance";

        /// <summary>
        /// Translationkey for the capacitance unit label.
        /// </summary>
        public static string cMWlblCurrentCapacitanceUnit = "pF";

        /// <summary>
        /// Translationkey for the temperature label.
        /// </summary>
        public static string cMWlblCurrentTemperature = "Temp";

        /// <summary>
        /// Translationkey for the temperature unit label.
        /// </summary>
        public static string cMWlblCurrentTemperatureUnit = "°C";

        /// <summary>
        /// Translationkey for the previously opened file curve label.
        /// </summary>
        public static string cMWlblOpenedFileCurve = "Curve";

        /// <summary>
        /// Translationkey for the previously opened file tangent label.
        /// </summary>
        public static string cMWlblOpenedFileTangent = "Tangent(s)";

        /// <summary>
        /// Translationkey for the previously opened file file name heading label.
        /// </summary>
        public static string cMWlblOpenedFileFileNameHeading = "File Name";

        /// <summary>
        /// Translationkey for the round part dimensions label. 0: Diameter, 1: Units
        /// </summary>
        public static string cMWTDimensionsRound = "Dimensions: {0} {1} diameter wire.";

        /// <summary>
        /// Translationkey for the rectangle part dimensions label. 0: Width, 1: Thickness, 2: Units
        /// </summary>
        public static string cMWTDimensionsRectangle = "Dimensions: {0} x {1} {2} wire.";

        /// <summary>
        /// Translationkey for the bridge timed out message.
        /// </summary>
        public static string cMWTBridgeTimedOut = "Short circuit";

        /// <summary>
        /// Translationkey for the heat rate label.
        /// </summary>
        public static string cMWTHeatRate = "Heat Rate";

        /// <summary>
        /// Translationkey for the heat rate unit.
        /// </summary>
        public static string cMWTHeatRateUnit = "°C/s";

        /// <summary>
        /// Translationkey for the remove sample from DF dwell.
        /// </summary>
        public static string cMWTRemoveSample = "Remove sample while the oven reaches temperature.  The test was cancelled.";

        /// <summary>
        /// Translationkey for the DF start temperature test OK.
        /// </summary>
        public static string cMWTDFStartTempOk = "The sample can be inserted to start the test.";

        /// <summary>
        /// Translationkey for the DF start temperature test warning.
        /// </summary>
        public static string cMWTDFStartTempWarning = "WARNING:  You must wait for the heater block assembly to reach the proper temperature.\nClick Ok to start the test, but wait for the prompt to insert the sample.";

        /// <summary>
        /// Translationkey for the wire fault scope label.
        /// </summary>
        public static string cMWTWireFault = "Wire Fault";

        /// <summary>
        /// Translationkey for the short circuit scope label.
        /// </summary>
        public static string cMWTShortCiruit = "Short Circuit";

        /// <summary>
        /// Translationkey for the primary block scope label.
        /// </summary>
        public static string cMWTPrimaryBlock = "Primary Block.";

        /// <summary>
        /// Translationkey for the secondary block scope label.
        /// </summary>
        public static string cMWTSecondaryBlock = "Secondary Block";

        /// <summary>
        /// Translationkey for the no heat error.
        /// </summary>
        public static string cMWENoHeatError = "A temperature change was not detected while heating.  Please repair the machine.";

        /// <summary>
        /// Translationkey for the heat different error.  0: Heat Pin, 1: Heat Pin
        /// </summary>
        public static string cMWEHeatDifferenceError = "The {0} heating element is heating too much faster than the {1} heating element.  Please repair the machine.";

        /// <summary>
        /// Translationkey for the cool different error.  0: Block, 1: Block
        /// </summary>
        public static string cMWECoolingDifferenceError = "The {0} is cooling much slower than {1}.  The {0} fan is probably going bad.";

        /// <summary>
        /// Translationkey for the bridge timing out canceled test error.
        /// </summary>
        public static string cMWEBridgeCanceledTest = "System cancelled test due to bridge timing out.";
        #endregion


        /*
         * ConfigurationFormStrings
         */
        #region ConfigurationFormStrings

        /// <summary>
        /// Translationkey for the print menu item.
        /// </summary>
        public static string cCFmnuitmPrint = "[F2] Print";

        /// <summary>
        /// Translationkey for the save menu item.
        /// </summary>
        public static string cCFmnuitmSave = "[F3] Save";

        /// <summary>
        /// Translationkey for the check model menu item.
        /// </summary>
        public static string cCFmnuitmCheckModel = "[F6] Check Model";

        /// <summary>
        /// Translationkey for the auto detect menu item.
        /// </summary>
        public static string cCFmnuitmAutoDetect = "[F7] Auto Detect";

        /// <summary>
        /// Translationkey for the help menu item.
        /// </summary>
        public static string cCFmnuitmHelp = "[F1] Help";

        /// <summary>
        /// Translationkey for the general tab page label.
        /// </summary>
        public static string cCFtbpgGeneral = "General";

        /// <summary>
        /// Translationkey for the company tab page.
        /// </summary>
        public static string cCFtbpgCompany = "Company";

        /// <summary>
        /// Translationkey for the bridge tab page label.
        /// </summary>
        public static string cCFtbpgBridge = "Bridge";

        /// <summary>
        /// Translationkey for the watch dog tab page label.
        /// </summary>
        public static string cCFtbpgWatchDog = "Watch Dog";

        /// <summary>
        /// Translationkey for the thermocouple tab page label.
        /// </summary>
        public static string cCFtbpgThermocouple = "Thermocouple";

        /// <summary>
        /// Translationkey for the primary block tab page label.
        /// </summary>
        public static string cCFtbpgPrimaryBlock = "Primary Block";

        /// <summary>
        /// Translationkey for the secondary block tab page label.
        /// </summary>
        public static string cCFtbpgSecondaryBlock = "Secondary Block";

        /// <summary>
        /// Translationkey for the data path label.
        /// </summary>
        public static string cCFlblDataPath = "Data Path";

        /// <summary>
        /// Translationkey for the browse data path button.
        /// </summary>
        public static string cCFbtnBrowseDataPath = "Browse";

        /// <summary>
        /// Translationkey for the notification sound label.
        /// </summary>
        public static string cCFlblNotificationSound = "Notification Sound";

        /// <summary>
        /// Translationkey for the browse notification sound button.
        /// </summary>
        public static string cCFbtnBrowseTestCompleteSound = "Browse";

        /// <summary>
        /// Translationkey for the play notification sound button.
        /// </summary>
        public static string cCFbtnPlay = "Play";

        /// <summary>
        /// Translationkey for the language label.
        /// </summary>
        public static string cCFlblLanguage = "Language";

        /// <summary>
        /// Translationkey for the include default text check box.
        /// </summary>
        public static string cCFchkbxIncludeDefaultText = "Include Default Text";

        /// <summary>
        /// Translationkey for the device name label.
        /// </summary>
        public static string cCFlblDeviceName = "Device Name";

        /// <summary>
        /// Translationkey for the test password label.
        /// </summary>
        public static string cCFlblTestPassword = "Test Password";

        /// <summary>
        /// Translationkey for the administrator password label.
        /// </summary>
        public static string cCFlblAdminPassword = "Administrator Password";

        /// <summary>
        /// Translationkey for the password prompts label.
        /// </summary>
        public static string cCFlblPasswordPrompts = "Password Prompts";

        /// <summary>
        /// Translationkey for the date time format label.
        /// </summary>
        public static string cCFlblDateTimeFormat = "Date Time Format";

        /// <summary>
        /// Translationkey for the file name format label.
        /// </summary>
        public static string cCFlblFileNameFormat = "File Name Format";

        /// <summary>
        /// Translationkey for the oven model label.
        /// </summary>
        public static string cCFlblOvenModel = "Oven Model";

        /// <summary>
        /// Translationkey for the perform warmup check box.
        /// </summary>
        public static string cCFchkbxPerformWarmup = "Perform Warmup";

        /// <summary>
        /// Translationkey for the warmup temperature label.
        /// </summary>
        public static string cCFlblWarmupTemperature = "Warmup Temperature";

        /// <summary>
        /// Translationkey for the warmup seconds label.
        /// </summary>
        public static string cCFlblWarmupSeconds = "Warmup Seconds";

        /// <summary>
        /// Translationkey for the allow edit pass/fail values label.
        /// </summary>
        public static string cCFlblAllowEditPassFail = "Allow Edit Pass/Fail Values";

        /// <summary>
        /// Translationkey for the company name label.
        /// </summary>
        public static string cCFlblCompanyName = "Company Name";

        /// <summary>
        /// Translationkey for the company logo label.
        /// </summary>
        public static string cCFlblCompanyLogo = "Company Logo";

        /// <summary>
        /// Translationkey for the browse company logo button.
        /// </summary>
        public static string cCFbtnBrowseLogo = "Browse";

        /// <summary>
        /// Translationkey for the company address label.
        /// </summary>
        public static string cCFlblCompanyAddress = "Company Address";

        /// <summary>
        /// Translationkey for the brackets label.
        /// </summary>
        public static string cCFlblBrackets = "Brackets";

        /// <summary>
        /// Translationkey for the paper size label.
        /// </summary>
        public static string cCFlblPaperSize = "Paper Size";

        /// <summary>
        /// Translationkey for the auto print on label.
        /// </summary>
        public static string cCFlblAutoPrintOn = "Print after test";

        /// <summary>
        /// Translationkey for the use low DValue tangent calculation check box.
        /// </summary>
        public static string cCFchkbxUseLowDValueTangent = "Use Low DValue Tangent Calculation";

        /// <summary>
        /// Translationkey for the report separate label.
        /// </summary>
        public static string cCFlblReportSeparator = "Report Separator";

        /// <summary>
        /// Translationkey for the bridge model label.
        /// </summary>
        public static string cCFlblBridgeModel = "Bridge Model";

        /// <summary>
        /// Translationkey for the bridge reading delay label.
        /// </summary>
        public static string cCFlblBridgeReadingDelay = "Reading Delay";

        /// <summary>
        /// Translationkey for the watchdog alive pin label.
        /// </summary>
        public static string cCFlblWatchDogAlivePin = "Alive Pin";

        /// <summary>
        /// Translationkey for the watchdog bridge pulse pin label.
        /// </summary>
        public static string cCFlblWatchDogBridgePulsePin = "Bridge Pulse Pin";

        /// <summary>
        /// Translationkey for the watchdog bridge pulse time label.
        /// </summary>
        public static string cCFlblWatchDogBridgePulseTime = "Bridge Pulse Time (MS)";

        /// <summary>
        /// Translationkey for the watchdog timer label.
        /// </summary>
        public static string cCFlblWatchDogTimer = "Time (ms)";

        /// <summary>
        /// Translationkey for the watchdog sample sensor pin label.
        /// </summary>
        public static string cCFlblWatchDogSampleSensorPin = "Sample Sensor Pin";

        /// <summary>
        /// Translationkey for the watchdog sample sensor action label.
        /// </summary>
        public static string cCFlblWatchDogSampleSensorAction = "Sample Sensor Action";

        /// <summary>
        /// Translationkey for the watchdog sample sensor enabled checkbox.
        /// </summary>
        public static string cCFchkbxWatchDogSampleSensorEnabled = "Enable Sample Sensor";

        /// <summary>
        /// Translationkey for the thermocouple model label.
        /// </summary>
        public static string cCFlblThermocoupleModel = "Thermocouple Model";

        /// <summary>
        /// Translationkey for the thermocouple serial number label.
        /// </summary>
        public static string cCFlblThermocoupleSerialNumber = "Thermocouple Serial Number";

        /// <summary>
        /// Translationkey for the theromcouple primary block device name label.
        /// </summary>
        public static string cCFlblThermocoupleDeviceNamePrimary = "Thermocouple Primary Device Name";

        /// <summary>
        /// Translationkey for the thermocouple secondary block device name label.
        /// </summary>
        public static string cCFlblThermocoupleDeviceNameSecondary = "Thermocouple Secondary Device Name";

        /// <summary>
        /// Translationkey for the thermocouple reading delay label.
        /// </summary>
        public static string cCFlblThermocoupleReadingDelay = "Reading Delay";

        /// <summary>
        /// Translationkey for the secondary block I/O board model label.
        /// </summary>
        public static string cCFlblSecondaryBlockIOBoardModel = "I/O Board Model";

        /// <summary>
        /// Translationkey for the secondary block I/O board serial number label.
        /// </summary>
        public static string cCFlblSecondaryBlockIOBoardSerialNumber = "I/O Board Serial Number";

        /// <summary>
        /// Translationkey for the secondary block heat pin label.
        /// </summary>
        public static string cCFlblSecondaryBlockHeatPin = "Heat Pin";

        /// <summary>
        /// Translationkey for the secondary block cooling pin label.
        /// </summary>
        public static string cCFlblSecondaryBlockCoolingPin = "Cooling Pin";

        /// <summary>
        /// Translationkey for the secondary block thermocouple channel label.
        /// </summary>
        public static string cCFlblSecondaryBlockThermocoupleChannel = "Thermocouple Channel";

        /// <summary>
        /// Translationkey for the strings to be displayed after a successful configuration file save.
        /// </summary>
        public static string cCFSaveConfigurationFileSuccess = "Successfully saved configuration.";

        /// <summary>
        /// Translationkey for the error message to be displayed after an unsuccessful configuration file save.
        /// </summary>
        public static string cCFSaveConfigurationFileError = "Error saving configuration file.  Please check directory permissions.";

        /// <summary>
        /// Translationkey for the bridge open success string.
        /// </summary>
        public static string cCFBridgeOpenSuccess = "Successfully opened bridge.";

        /// <summary>
        /// Translationkey for the bridge open failure string.
        /// </summary>
        public static string cCFBridgeOpenFailure = "Failed to open bridge.";

        /// <summary>
        /// Translationkey for the watchdog open success string.
        /// </summary>
        public static string cCFWatchDogOpenSuccess = "Successfully opened watchdog I/O board.";

        /// <summary>
        /// Translationkey for the watchdog open failure string.
        /// </summary>
        public static string cCFWatchDogOpenFailure = "Failed to open watchdog I/O board.";

        /// <summary>
        /// Translationkey for the primary block I/O board open success string.
        /// </summary>
        public static string cCFPrimaryIOBoardOpenSuccess = "Successfully opened primary I/O board.";

        /// <summary>
        /// Translationkey for the primary block I/O board open failure string.
        /// </summary>
        public static string cCFPrimaryIOBoardOpenFailure = "Failed to open primary I/O board.";

        /// <summary>
        /// Translationkey for the secondary block I/O board open success string.
        /// </summary>
        public static string cCFSecondaryIOBoardOpenSuccess = "Successfully opened secondary I/O board.";

        /// <summary>
        /// Translationkey for the secondary block I/O board open failure string.
        /// </summary>
        public static string cCFSecondaryIOBoardOpenFailure = "Failed to open secondary I/O board.";

        /// <summary>
        /// Translationkey for the thermocouple open success string.
        /// </summary>
        public static string cCFThermocoupleOpenSuccess = "Successfully opened thermocouple.";

        /// <summary>
        /// Translationkey for the thermocouple open failure string.
        /// </summary>
        public static string cCFThermocoupleOpenFailure = "Failed to open thermocouple.";
        #endregion

        /*
         * PartCatalogStrings
         */
        #region PartCatalogStrings
        /// <summary>
        /// Translationkey for the copy menu item.
        /// </summary>
        public static string cPCmnuitmCopy = "[F4] Copy";

        /// <summary>
        /// Translationkey for the add menu item.
        /// </summary>
        public static string cPCmnuitmAdd = "[F5] Add";

        /// <summary>
        /// Translationkey for the edit menu item.
        /// </summary>
        public static string cPCmnuitmEdit = "[F6] Edit";

        /// <summary>
        /// Translationkey for the delete menu item.
        /// </summary>
        public static string cPCmnuitmDelete = "[F7] Delete";

        /// <summary>
        /// Translationkey for the save menu item.
        /// </summary>
        public static string cPCmnuitmSave = "[F3] Save";

        /// <summary>
        /// Translationkey for the cancel menu item.
        /// </summary>
        public static string cPCmnuitmCancel = "[F11] Cancel";

        /// <summary>
        /// Translation key for the print part list menu item.
        /// </summary>
        public static string cPCmnuitmPrintPartList = "[Ctrl-F2] Print Part List";

        /// <summary>
        /// Translationkey for the print part menu item.
        /// </summary>
        public static string cPCmnuitmPrintPart = "[F2] Print Part";

        /// <summary>
        /// Translationkey for the help menu item.
        /// </summary>
        public static string cPCmnuitmHelp = "[F1] Help";

        /// <summary>
        /// Translationkey for the part numbers group box title.
        /// </summary>
        public static string cPCgrpbxPartNumbers = "Part Numbers";

        /// <summary>
        /// Translationkey for the active column text.
        /// </summary>
        public static string cPCActive = "Active";

        /// <summary>
        /// Translationkey for the description column text.
        /// </summary>
        public static string cPCDescription = "Description";

        /// <summary>
        /// Translationkey for the cancel first message.
        /// </summary>
        public static string cPCTCancelFirst = "Please cancel or save the current part.";

        /// <summary>
        /// Translationkey fort the delete part prompt.
        /// </summary>
        public static string cPCTDeletePartPrompt = "Delete part {0}?";

        /// <summary>
        /// Translationkey for the tests performed label.
        /// </summary>
        public static string cPCTestsPerformed = "Tests Performed";

        /// <summary>
        /// Translationkey for the show trackbar menu item.
        /// </summary>
        public static string cPCShowGuide = "Show Guide";
        #endregion

        /*
         * CalabrationFormStrings
         */
        #region CalibrationFormStrings
        /// <summary>
        /// Translationkey for the start menu item.
        /// </summary>
        public static string cCALmnuitmStart = "[F5] Start";

        /// <summary>
        /// Translationkey for the cancel menu item.
        /// </summary>
        public static string cCALmnuitmCancel = "Cancel";

        /// <summary>
        /// Translationkey for the print menu item.
        /// </summary>
        public static string cCALmnuitmPrint = "[F2] Print";

        /// <summary>
        /// Translationkey for the save menu item.
        /// </summary>
        public static string cCALmnuitmSave = "[F3] Save";

        /// <summary>
        /// Translationkey for the reset menu item.
        /// </summary>
        public static string cCALmnuitmReset = "[F6] Reset";

        /// <summary>
        /// Translationkey for the help menu item.
        /// </summary>
        public static string cCALmnuitmHelp = "[F1] Help";

        /// <summary>
        /// Translationkey for the bridge calibration tab page.
        /// </summary>
        public static string cCALtbpgBridge = "Bridge";

        /// <summary>
        /// Translationkey for the bridge calibration date/time label.
        /// </summary>
        public static string cCALlblBridgeDateTimeCalibrated = "Calibration Date/Time";

        /// <summary>
        /// Translationkey for the low calibration block label.
        /// </summary>
        public static string cCALlblLowCalibrationBlock = "Low Calibration Block";

        /// <summary>
        /// Translationkey for the bridge calibration low block rating label
        /// </summary>
        public static string cCALlblBridgeLowBlockRating = "Block Rating";

        /// <summary>
        /// Translationkey for the bridge calibration low internal reading label.
        /// </summary>
        public static string cCALlblBridgeLowInternalReading = "Internal Reading";

        /// <summary>
        /// Translationkey for the high calibration block label.
        /// </summary>
        public static string cCALlblHighCalibrationBlock = "High Calibration Block";

        /// <summary>
        /// Translationkey for the bridge calibration high block rating label
        /// </summary>
        public static string cCALlblBridgeHighBlockRating = "Block Rating";

        /// <summary>
        /// Translationkey for the bridge calibration high internal reading label.
        /// </summary>
        public static string cCALlblBridgeHighInternalReading = "Internal Reading";

        /// <summary>
        /// Translationkey for the bridge calibration ampac adjustment label.
        /// </summary>
        public static string cCALlblBridgeAmpac = "Ampac Certification";

        /// <summary>
        /// Translationkey for the bridge calibration currently used adjustment label.
        /// </summary>
        public static string cCALlblBridgeCurrentlyUsed = "Currently Used";

        /// <summary>
        /// Translationkey for the bridge calibration change to adjustment label.
        /// </summary>
        public static string cCALlblBridgeChangeTo = "Change To";

        /// <summary>
        /// Translationkey for the adjustments label.
        /// </summary>
        public static string cCALlblBridgeAdjustments = "Adjustments";

        /// <summary>
        /// Translationkey for the bridge calibration offset label.
        /// </summary>
        public static string cCALlblBridgeOffset = "Offset";

        /// <summary>
        /// Translationkey for the bridge calibration gain label.
        /// </summary>
        public static string cCALlblBridgeGain = "Gain";

        /// <summary>
        /// Translationkey for the thermocouple calibration tab page.
        /// </summary>
        public static string cCALtbpgThermocouple = "Thermocouple";

        /// <summary>
        /// Translationkey for the thermocouple calibration continue button.
        /// </summary>
        public static string cCALbtnContinue = "Continue";

        /// <summary>
        /// Translationkey for the thermocouple calibration low temperature label.
        /// </summary>
        public static string cCALlblTemperatureLow = "Low Temperature";

        /// <summary>
        /// Translationkey for the thermocouple calibration date/time label.
        /// </summary>
        public static string cCALlblThermocoupleDateTimeCalibrated = "Calibration Date/Time";

        /// <summary>
        /// Translationkey for the thermocouple low temperature external reading label.
        /// </summary>
        public static string cCALlblTemperatureLowExternalReading = "External Reading";

        /// <summary>
        /// Translationkey for the thermocouple low temperature block reading label.
        /// </summary>
        public static string cCALlblTemperatureLowBlockReading = "Block Reading";

        /// <summary>
        /// Translationkey for the thermocouple high temperature label.
        /// </summary>
        public static string cCALlblTemperatureHigh = "High Temperature";

        /// <summary>
        /// Translationkey for the thermocouple high temperature external reading label.
        /// </summary>
        public static string cCALlblTemperatureHighExternalReading = "External Reading";

        /// <summary>
        /// Translationkey for the thermocouple high temperature block reading label.
        /// </summary>
        public static string cCALlblTemperatureHighBlockReading = "Block Reading";

        /// <summary>
        /// Translationkey for the thermocouple low temperature adjustments label.
        /// </summary>
        public static string cCALlblTemperatureAdjustments = "Adjustments";

        /// <summary>
        /// Translationkey for the thermocouple temperature offset label.
        /// </summary>
        public static string cCALlblTemperatureOffset = "Offset";

        /// <summary>
        /// Translationkey for the thermocouple temperature gain label.
        /// </summary>
        public static string cCALlblTemperatureGain = "Gain";

        /// <summary>
        /// Translationkey for the thermocouple temperature ampac certification label.
        /// </summary>
        public static string cCALlblTemperatureAmpac = "Ampac Certification";

        /// <summary>
        /// Translationkey for the thermocouple temperature currently used label.
        /// </summary>
        public static string cCALlblTemperatureCurrentlyUsed = "Currently Used";

        /// <summary>
        /// Translationkey for the thermocouple temperature change to label.
        /// </summary>
        public static string cCALlblTemperatureChangeTo = "Change To";

        /// <summary>
        /// Translationkey for the bridge technician label.
        /// </summary>
        public static string cCALlblBridgeTechnician = "Technician";

        /// <summary>
        /// Translationkey for the thermocouple technician label.
        /// </summary>
        public static string cCALlblThermocoupleTechnician = "Technician";

        /// <summary>
        /// Translationkey for the bridge comments label.
        /// </summary>
        public static string cCALgrpbxBridgeComments = "Comments";

        /// <summary>
        /// Translationkey for the thermocouple comments label.
        /// </summary>
        public static string cCALgrpbxThermocoupleComments = "Comments";

        /// <summary>
        /// Translationkey for the status group box title.
        /// </summary>
        public static string cCALgrpbxStatus = "Calibration Status";

        /// <summary>
        /// Translationkey for the blank status.
        /// </summary>
        public static string cCALlblStatusBlank = "";

        /// <summary>
        /// Translationkey for the waiting for input status.
        /// </summary>
        public static string cCALlblStatusWaitingForInput = "Waiting for input";

        /// <summary>
        /// Translationkey for the stablizing status.
        /// </summary>
        public static string cCALlblStatusStabilizing = "Stabilizing ...";

        /// <summary>
        /// Translationkey for the calibrating status.
        /// </summary>
        public static string cCALlblStatusCalibrating = "Calibrating ...";

        /// <summary>
        /// Translationkey for the cooling status.
        /// </summary>
        public static string cCALlblStatusCooling = "Cooling to room temperature ...";

        /// <summary>
        /// Translationkey for the bride calibration procedure.
        /// </summary>
        public static string cCALlblBridgeCalibrationProcedure = "1. Enter low and high calibration block readings" +
            "\n2. Insert low calibration block" +
            "\n3. Click Start" +
            "\n4. Click Ok to insert block." +
            "\n5. Insert high calibration block" +
            "\n6. Click Ok to insert block." +
            "\n7. Save calibration";

        /// <summary>
        /// Translationkey for the thermocouple calibration procedure.
        /// </summary>
        public static string cCALlblThermocoupleCalibrationProcedure = "1. Insert external thermocouple with feet of the isolator facing to the right" +
            "\n2. Press Start" +
            "\n3. When prompted click Ok and enter low primary external temperature" +
            "\n4. Click Continue. Let internal readings finish." +
            "\n5. Insert external thermocouple with feet of the isolator facing to the left, let stabilize" +
            "\n6. When prompted click Ok and enter low secondary external temperature" +
            "\n7. Click Continue.  After internal readings are complete the heat will turn on" +
            "\n8. When prompted click Ok and enter high secondary external temperature" +
            "\n9. Click Continue. Let internal readings finish" +
            "\n10. Insert external thermocouple with feet of the isolator facing to the right, let stabilize" +
            "\n11. When prompted click Ok and enter high primary external temperature" +
            "\n12. Click Continue." +
            "\n13. Save calibration";

        /// <summary>
        /// Translationkey for the calibration block rating enter message.
        /// </summary>
        public static string cCALtxtBridgeBlockRatingEnter = "Please enter low/high calibration block ratings before starting.";

        /// <summary>
        /// Translationkey for the load low calibration block message.
        /// </summary>
        public static string cCALtxtBridgeLoadLowCalibrationBlock = "Please load low calibration block";

        /// <summary>
        /// Translationkey for the load high calibration block message.
        /// </summary>
        public static string cCALtxtBridgeLoadHighCalibrationBlock = "Please load high calibration block";

        /// <summary>
        /// Translationkey for the read low primary block temperature message.
        /// </summary>
        public static string cCALtxtTemperatureReadLowPrimary = "Ready to read primary block low temperature";

        /// <summary>
        /// Translationkey for the read low secondary block temperature message.
        /// </summary>
        public static string cCALtxtTemperatureReadLowSecondary = "Ready to read secondary block low temperature";

        /// <summary>
        /// Translationkey for the read high primary block temperature message.
        /// </summary>
        public static string cCALtxtTemperatureReadHighPrimary = "Ready to read primary block high temperature";

        /// <summary>
        /// Translationkey for the read high secondary block temperature message.
        /// </summary>
        public static string cCALtxtTemperatureReadHighSecondary = "Ready to read secondary block high temperature";

        /// <summary>
        /// Translationkey for the save calibration success message.
        /// </summary>
        public static string cCALtxtSavedCalibration = "Successfully saved calibration setting.";

        /// <summary>
        /// Translationkey for the finished bridge calibration message.
        /// </summary>
        public static string cCALtxtFinishedBridgeCalibration = "Finished bridge calibration.";

        /// <summary>
        /// Translationkey for the finished thermocouple calibration message.
        /// </summary>
        public static string cCALtxtFinishedThermocoupleCalibration = "Finished thermocouple calibration.";
        #endregion
        #endregion
    }
}
