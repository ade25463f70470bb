/*
 * Runs a test on the oven and keeps the window's readings up to date. Start loads the part, builds
 * a new clsTest and starts the device threads; from then on their callbacks move runStep through
 * warm-up, stabilizing, waiting for the sample, testing and cooling. During Testing each bridge
 * reading becomes a point that pairs its D value with the latest primary temperature, timed from
 * testStarted. CompleteTest computes the result, saves the test as XML and can print it. The
 * threads must exist before StopComponents, ForEachIOBoard or the closing wait touch them. Open,
 * Print and Save Reference work on currentTest.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// The main window's test run: Start/Cancel starts the bridge, thermocouple, heater board and
    /// watchdog threads, brings the oven to the part's start temperature, and once the sample is
    /// in records a clsTest until the primary block reaches the part's TemperatureMax (DF: for its
    /// DwellTime); Open, Print and Reference work on the current test. The curve and the result
    /// are in frmMainWindow.Result.cs.
    /// </summary>
    public partial class frmMainWindow
    {
        private clsOvenModel ovenModel;
        private clsTestsPerformed testsPerformed;
        private clsBridgeThread bridgeThread;
        private clsThermocoupleThread thermocoupleThread;
        private clsIOBoardThread ioBoardPrimaryThread;
        private clsIOBoardThread ioBoardSecondaryThread;
        private clsWatchDogThread watchDogThread;
        private clsRecentTemperatureQueue recentTemperatures;
        private clsRecentBridgeQueue recentBridgeReadings;
        /// <summary>
        /// The test shown, drawn and recorded. Start replaces it with a new test and Open with a
        /// loaded one. It is null until one of them runs, which the Print, Save Reference and curve
        /// code check for.
        /// </summary>
        private clsTest currentTest;
        /// <summary>
        /// Stays "" until the test is saved or opened. The report gets it as the test's file name.
        /// </summary>
        private string currentTestFileName = "";
        /// <summary>
        /// The zero of every point's time: BridgeStatus takes its milliseconds as the time from
        /// here to each reading.
        /// </summary>
        private DateTime testStarted;
        /// <summary>
        /// True from StartComponents to StopComponents. While true, the Start item acts as Cancel
        /// and closing the window asks first.
        /// </summary>
        private bool componentsRunning;
        private eRunStep runStep = eRunStep.Idle;
        /// <summary>
        /// Set at the end of a warm-up and never cleared in this code, so with PerformWarmUp only
        /// the first run after the window opens warms up.
        /// </summary>
        private bool warmUpDone;
        /// <summary>
        /// When the primary block first reached WarmUpTemperature. It is null until then, and each
        /// warm-up starts with it reset.
        /// </summary>
        private DateTime? warmUpReached;
        /// <summary>
        /// Makes the "still cooling" prompt, and the switch to cooling, happen once per stabilizing
        /// step. It also tells the stabilizing step to stop the cooling it started.
        /// </summary>
        private bool stillCoolingShown;
        /// <summary>
        /// The start of the sample timeout, which is compared with StartTimeoutSeconds.
        /// </summary>
        private DateTime sampleWaitStarted;
        /// <summary>
        /// The sample sensor's last state. WaitForSample reads it, so a sample that was in before
        /// the wait began can start the test at once.
        /// </summary>
        private bool sampleInserted;
        /// <summary>
        /// Non-null only while the insert-sample dialog is open. SampleStatus, the timeout and
        /// StopComponents close the dialog by setting its DialogResult.
        /// </summary>
        private frmSamplePrompt samplePrompt;

        /// <summary>
        /// The steps of a run: the warm-up before the first test, the oven brought to the part's
        /// start temperature, the wait for the sample, the test that records points, and cooling.
        /// </summary>
        private enum eRunStep { Idle, WarmUp, Stabilizing, WaitingForSample, Testing, Cooling }

        /// <summary>
        /// Every text on the window goes through here. The key and its built-in text go to
        /// Program.Translate under the main window's form name.
        /// </summary>
        private string MWText(string pKey, string pDefaultText)
        {
            return Program.Translate(this.configuration, this.translation, Constants.cFormMainWindow, pKey, pDefaultText);
        }

        /// <summary>
        /// Sets the run's translated texts and its first readings; the constructor calls it.
        /// </summary>
        private void InitializeRun()
        {
            this.mnuitmStart.Text = MWText("cMWmnuitmStart", Constants.cMWmnuitmStart);
            this.mnuitmOpen.Text = MWText("cMWmnuitmOpen", Constants.cMWmnuitmOpen);
            this.mnuitmPrint.Text = MWText("cMWmnuitmPrint", Constants.cMWmnuitmPrint);
            this.mnuitmSaveReference.Text = MWText("cMWmnuitmSaveReference", Constants.cMWmnuitmSaveReference);
            this.grpbxSampleInformation.Text = MWText("cMWgrpbxSampleInformation", Constants.cMWgrpbxSampleInformation);
            this.lblOperator.Text = MWText("cMWlblOperator", Constants.cMWlblOperator);
            this.lblSampleID.Text = MWText("cMWlblSampleID", Constants.cMWlblSampleID);
            this.lblEnamelingMachine.Text = MWText("cMWlblEnamelingMachine", Constants.cMWlblEnamelingMachine);
            this.lblComments.Text = MWText("cMWlblComments", Constants.cMWlblComments);
            this.grpbxCurrentReadings.Text = MWText("cMWgrpbxCurrentReadings", Constants.cMWgrpbxCurrentReadings);

            // The part list is filled first, so a part is selected before any run can start.
            LoadPartNumbers();
            // ResetReadings creates the reading queues that ShowTemperature and the callbacks
            // read, so it has to come before anything shows a reading.
            ResetReadings();
            DrawCurve();
            ShowStatus(MWText("cMWTCurrentStatusReady", Constants.cMWTCurrentStatusReady));
        }

        /// <summary>
        /// The list is reloaded each time it drops down, so it always matches the catalog under
        /// DataPath at that moment.
        /// </summary>
        private void cmbxPartNumber_DropDown(object sender, EventArgs e)
        {
            LoadPartNumbers();
        }

        private void LoadPartNumbers()
        {
            // The selection is kept so that the reload below can restore it.
            object selected = this.cmbxPartNumber.SelectedItem;
            clsPartCatalog catalog = null;
            try
            {
                catalog = clsPartCatalog.LoadParts(this.configuration.DataPath);
            }
            catch (UnauthorizedAccessException)
            {
                // A DataPath that can't be created, such as the default one without rights to it,
                // leaves the list empty until the parts catalog is opened.
            }
            this.cmbxPartNumber.Items.Clear();
            if (catalog != null)
            {
                this.cmbxPartNumber.Items.AddRange(catalog.Parts.Select(p => (object)p.PartNumber).ToArray());
            }
            // The earlier part stays selected if it is still in the catalog; otherwise the first
            // part is chosen. An empty catalog leaves nothing selected.
            if (selected != null && this.cmbxPartNumber.Items.Contains(selected))
            {
                this.cmbxPartNumber.SelectedItem = selected;
            }
            else if (this.cmbxPartNumber.Items.Count > 0)
            {
                this.cmbxPartNumber.SelectedIndex = 0;
            }
        }

        private void ShowStatus(string pStatus)
        {
            this.lblCurrentStatus.Text = MWText("cMWlblCurrentStatus", Constants.cMWlblCurrentStatus) + ": " + pStatus;
        }

        private void ResetReadings()
        {
            // New queues drop the readings of the previous run, so its rate and last values do not
            // carry over into the new one.
            this.recentTemperatures = new clsRecentTemperatureQueue();
            this.recentBridgeReadings = new clsRecentBridgeQueue();
            ShowTemperature();
            ShowBridgeReading(MWText("cMWlblCurrentDValue", Constants.cMWlblCurrentDValue) + ": ");
            this.lblSample.Text = MWText("cMWTNoSample", Constants.cMWTNoSample);
            ShowResult();
        }

        private void ShowTemperature()
        {
            this.lblTemperature.Text = MWText("cMWlblCurrentTemperature", Constants.cMWlblCurrentTemperature) + ": " + this.recentTemperatures.Last().ToString(Constants.cTemperatureFormat) + " " + MWText("cMWlblCurrentTemperatureUnit", Constants.cMWlblCurrentTemperatureUnit);
            this.lblHeatRate.Text = MWText("cMWTHeatRate", Constants.cMWTHeatRate) + ": " + this.recentTemperatures.Rate().ToString("0.00") + " " + MWText("cMWTHeatRateUnit", Constants.cMWTHeatRateUnit);
        }

        private void ShowBridgeReading(string pDValueText)
        {
            this.lblDValue.Text = pDValueText;
            this.lblCapacitance.Text = MWText("cMWlblCurrentCapacitance", Constants.cMWlblCurrentCapacitance) + ": " + this.recentBridgeReadings.LastCapacitance().ToString(Constants.cCapacitanceFormat) + " " + MWText("cMWlblCurrentCapacitanceUnit", Constants.cMWlblCurrentCapacitanceUnit);
        }

        #region Start and Cancel

        /// <summary>
        /// This one item is Start and Cancel in one: while the components run, a click cancels the
        /// run.
        /// </summary>
        private void mnuitmStart_Click(object sender, EventArgs e)
        {
            if (this.componentsRunning)
            {
                CancelTest();
                return;
            }
            // A refused password returns before anything has changed.
            if (!AskPassword(false))
            {
                return;
            }
            clsPart part = null;
            // The part is looked up again here, by the number in the list, so the test uses the
            // catalog's current settings.
            clsPartCatalog catalog = clsPartCatalog.LoadParts(this.configuration.DataPath);
            if (catalog != null && this.cmbxPartNumber.SelectedItem != null)
            {
                part = catalog.GetPart(this.cmbxPartNumber.SelectedItem.ToString());
            }
            // Without a part, or after the operator cancels a prompt, no thread is started and the
            // current test is kept.
            if (part == null || !ConfirmTest(part))
            {
                return;
            }
            ShowStatus(MWText("cMWTCurrentStatusStartingComponents", Constants.cMWTCurrentStatusStartingComponents));
            try
            {
                // If the oven model or the test count fails to load, the error is shown and Start
                // returns before the current test is replaced.
                this.ovenModel = clsOvenModels.LoadOvenModels(Application.StartupPath).GetOvenModel(this.configuration.OvenModel);
                this.testsPerformed = clsTestsPerformed.LoadTestsPerformed(Application.StartupPath);
            }
            catch (Exception ex)
            {
                ThreadError(this.Name, ex.Message, ex.InnerException == null ? null : ex.InnerException.Message, null);
                return;
            }
            // NewTest reads testsPerformed for the test number, so it has to come after the load
            // above.
            this.currentTest = NewTest(part);
            this.currentTestFileName = "";
            ResetReadings();
            DrawCurve();
            StartComponents();
            // The steps go on as the thermocouple's readings come in (ThermocoupleStatus).
            if (this.configuration.PerformWarmUp && !this.warmUpDone)
            {
                // Warm-up runs only when it is configured and has not yet been done since the
                // window opened. Otherwise the run goes straight to stabilizing.
                this.runStep = eRunStep.WarmUp;
                this.warmUpReached = null;
                ShowStatus(MWText("cMWTCurrentStatusPerformingWarmup", Constants.cMWTCurrentStatusPerformingWarmup));
            }
            else
            {
                BeginStabilizing();
            }
        }

        /// <summary>
        /// The oven goes to the part's start temperature (ThermocoupleStatus).
        /// </summary>
        private void BeginStabilizing()
        {
            this.runStep = eRunStep.Stabilizing;
            this.stillCoolingShown = false;
            ShowStatus(MWText("cMWTCurrentStatusStabilizingTemperature", Constants.cMWTCurrentStatusStabilizingTemperature));
        }

        /// <summary>
        /// The test prompt with the method, part, dimensions and material, and for DF the warning
        /// to wait for the start temperature; false when the operator cancels.
        /// </summary>
        private bool ConfirmTest(clsPart pPart)
        {
            // A round part's prompt shows its diameter; any other shape shows width and thickness.
            // Both prompts use "mm" as the unit.
            string prompt = pPart.Shape == eWireShape.Round
                ? string.Format(MWText("cMWTTestPartPromptRound", Constants.cMWTTestPartPromptRound), pPart.TestMethod, pPart.PartNumber, pPart.Diameter, "mm", pPart.Material)
                : string.Format(MWText("cMWTTestPartPromptRectangle", Constants.cMWTTestPartPromptRectangle), pPart.TestMethod, pPart.PartNumber, pPart.Width, pPart.Thickness, "mm", pPart.Material);
            if (MessageBox.Show(this, prompt, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return false;
            }
            // A DF test needs a second OK, on the start-temperature warning; any other method is
            // confirmed by the first prompt alone.
            return pPart.TestMethod != eTestMethod.DF
                || MessageBox.Show(this, MWText("cMWTDFStartTempWarning", Constants.cMWTDFStartTempWarning), this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
        }

        /// <summary>
        /// The part's TemperatureMin, where the test starts; a minimum that is not a number (Room
        /// Temperature) is the lowest temperature, where cooling also ends.
        /// </summary>
        private int StartTemperature()
        {
            int temperature;
            // For example, a TemperatureMin of "180" gives 180, while "Room Temperature" does not
            // parse and gives cMinimumTemperature.
            return int.TryParse(this.currentTest.TemperatureMin, out temperature) ? temperature : Constants.cMinimumTemperature;
        }

        private clsTest NewTest(clsPart pPart)
        {
            // The part's settings are copied into the test, so later changes to the catalog do not
            // alter a test already started.
            clsTest test = new clsTest();
            test.PartNumber = pPart.PartNumber;
            test.Description = pPart.Description;
            test.Shape = pPart.Shape;
            test.Diameter = pPart.Diameter;
            test.Width = pPart.Width;
            test.Thickness = pPart.Thickness;
            test.Material = pPart.Material;
            test.TemperatureMax = pPart.TemperatureMax;
            test.TemperatureMin = pPart.TemperatureMin;
            test.DwellTime = pPart.DwellTime;
            test.TgDMax = pPart.TgDMax;
            test.TgDMin = pPart.TgDMin;
            test.TestMethod = pPart.TestMethod;
            test.HelpLineMin = pPart.HelpLineMin;
            test.HelpLineMid = pPart.HelpLineMid;
            test.HelpLineMax = pPart.HelpLineMax;
            test.SetSolventGuide = pPart.SetSolventGuide;
            test.SolventGuide = pPart.SolventGuide;
            test.SetPassFailTemperature = pPart.SetPassFailTemperature;
            if (pPart.PassTemperatureRanges != null)
            {
                // Each pass range is added through AddPassFailRange, one by one, rather than by
                // sharing the part's list.
                pPart.PassTemperatureRanges.ForEach(r => test.AddPassFailRange(r));
            }
            test.Operator = this.txbxOperator.Text;
            test.SampleNumber = this.txbxSampleID.Text;
            test.EnamelingMachine = this.txbxEnamelingMachine.Text;
            test.Comments = this.txbxComments.Text;
            test.Device = this.configuration.DeviceName;
            // The next number after the saved count: with 41 tests performed this test is 42. The
            // count only goes up after a successful save, so a test that fails to save leaves its
            // number to the next one.
            test.MachineTestNumber = this.testsPerformed.TestsPerformed + 1;
            test.curveStyle = this.configuration.GetLineStyle(eCurveType.ActiveTest);
            test.tangentStyle = this.configuration.GetLineStyle(eCurveType.ActiveTestTangent);
            test.selfBondTangentStyle = this.configuration.GetLineStyle(eCurveType.ActiveTestSelfBondTangent);
            test.manualTangentStyle = this.configuration.GetLineStyle(eCurveType.CustomTangent);
            return test;
        }

        private void StartComponents()
        {
            this.thermocoupleThread = new clsThermocoupleThread(this, this.ThermocoupleStatus, this.ThreadError);
            this.thermocoupleThread.thermocouple.ThermocoupleSettings = this.configuration.ThermocoupleSettings;
            // The primary block's channel is always read. The secondary block's channel is added
            // only when a secondary thermocouple device name is set.
            List<int> channels = new List<int> { this.configuration.BlockPrimarySettings.ThermocoupleChannel };
            if (this.configuration.ThermocoupleSettings.DeviceNameSecondary != null)
            {
                channels.Add(this.configuration.BlockSecondarySettings.ThermocoupleChannel);
            }
            this.thermocoupleThread.thermocouple.ReadChannels = channels.ToArray();

            // Both I/O board threads are created whether or not there is a secondary thermocouple,
            // so that Heat and Cool always reach two boards.
            this.ioBoardPrimaryThread = new clsIOBoardThread(this, this.ThreadError);
            this.ioBoardPrimaryThread.ioboard.BlockSettings = this.configuration.BlockPrimarySettings;
            this.ioBoardPrimaryThread.ioboard.OvenModel = this.ovenModel;
            this.ioBoardSecondaryThread = new clsIOBoardThread(this, this.ThreadError);
            this.ioBoardSecondaryThread.ioboard.BlockSettings = this.configuration.BlockSecondarySettings;
            this.ioBoardSecondaryThread.ioboard.OvenModel = this.ovenModel;

            this.watchDogThread = new clsWatchDogThread(this, this.WatchDogStatus, this.SampleStatus, this.ThreadError);
            this.watchDogThread.WatchDog.WatchDogSettings = this.configuration.WatchDogSettings;

            // The bridge starts first, then the thermocouple, both I/O boards and the watchdog.
            // Readings may arrive as soon as each thread starts.
            StartBridgeThread();
            this.thermocoupleThread.StartProcess();
            this.ioBoardPrimaryThread.StartProcess();
            this.ioBoardSecondaryThread.StartProcess();
            this.watchDogThread.StartProcess();
            this.componentsRunning = true;
            // From here on the Start item reads Cancel, until StopComponents sets it back.
            this.mnuitmStart.Text = MWText("cMWmnuitmCancel", Constants.cMWmnuitmCancel);
        }

        private void StartBridgeThread()
        {
            this.bridgeThread = new clsBridgeThread(this, this.BridgeStatus, this.BridgeTimedOut, this.BridgeError);
            this.bridgeThread.bridge.BridgeSettings = this.configuration.BridgeSettings;
            this.bridgeThread.StartProcess();
        }

        /// <summary>
        /// Both blocks' heaters at the oven model's highest heat rate, or off.
        /// </summary>
        private void Heat(bool pOn)
        {
            // The highest JouleHeatRate among the oven model's heat rates. With no model or no
            // heat rates it is 0.
            double watts = this.ovenModel != null && this.ovenModel.HeatRates.Count > 0 ? this.ovenModel.HeatRates.Max(h => h.JouleHeatRate) : 0;
            // Switching on sends that wattage to both boards; switching off sends -1.
            ForEachIOBoard(b => b.SetHeatRate(pOn ? watts : -1));
        }

        private void Cool(bool pOn)
        {
            ForEachIOBoard(b => { if (pOn) b.StartCooling(); else b.StopCooling(); });
        }

        /// <summary>
        /// Runs pAction on each block's I/O board that its thread still holds.
        /// </summary>
        private void ForEachIOBoard(Action<clsIOBoard> pAction)
        {
            // Reads each thread's ioboard, so it must run only after StartComponents has created
            // both threads. A board its thread no longer holds is skipped.
            foreach (clsIOBoardThread thread in new[] { this.ioBoardPrimaryThread, this.ioBoardSecondaryThread })
            {
                clsIOBoard ioboard = thread.ioboard;
                if (ioboard != null)
                {
                    pAction(ioboard);
                }
            }
        }

        /// <summary>
        /// The oven is at the start temperature: the insert-sample prompt (for DF cMWTDFStartTempOk).
        /// With the sample sensor's StartTest a detected sample starts the run without it, and with
        /// AcceptTestParameters a detected sample closes it as OK (SampleStatus). A sample that is
        /// not in within StartTimeoutSeconds stops the test (ThermocoupleStatus).
        /// </summary>
        private void WaitForSample()
        {
            // runStep is set before the modal dialog opens, so the callbacks that arrive while it
            // is open act on the wait: the sample sensor and the timeout.
            this.runStep = eRunStep.WaitingForSample;
            this.sampleWaitStarted = DateTime.Now;
            string prompt = this.currentTest.TestMethod == eTestMethod.DF ? MWText("cMWTDFStartTempOk", Constants.cMWTDFStartTempOk) : MWText("cMWTInsertSamplePrompt", Constants.cMWTInsertSamplePrompt);
            // In StartTest mode no dialog opens; the prompt goes to the status line. A sample
            // already in starts the test now, and otherwise SampleStatus starts it when the sample
            // arrives.
            if (this.configuration.WatchDogSettings.SampleSensorEnabled && this.configuration.SampleSensorAction == eSampleSensorAction.StartTest)
            {
                ShowStatus(prompt);
                if (this.sampleInserted)
                {
                    StartTest();
                }
                return;
            }
            DialogResult result;
            // The dialog's DialogResult can be set from SampleStatus, the timeout or
            // StopComponents as well as by the operator.
            using (this.samplePrompt = new frmSamplePrompt(this.configuration, this.translation, this.Text, prompt))
            {
                result = this.samplePrompt.ShowDialog(this);
            }
            this.samplePrompt = null;
            // If the run moved on while the dialog was open, such as after a Cancel, a bridge
            // error or the timeout's CancelTest, its result is ignored. This way the run is not
            // started or cancelled a second time.
            if (this.runStep != eRunStep.WaitingForSample)
            {
                return;
            }
            // OK starts the test. Any other result, including the Cancel that the timeout sets,
            // cancels it.
            if (result == DialogResult.OK)
            {
                StartTest();
            }
            else
            {
                CancelTest();
            }
        }

        /// <summary>
        /// The sample is in: points are recorded from now on, heating to TemperatureMax, or for DF
        /// holding the start temperature for DwellTime seconds.
        /// </summary>
        private void StartTest()
        {
            // runStep becomes Testing together with the new testStarted, so that BridgeStatus
            // records only readings timed from this moment.
            this.runStep = eRunStep.Testing;
            this.testStarted = DateTime.Now;
            this.currentTest.StartTime = this.testStarted;
            // A DF test is not heated here; ThermocoupleStatus holds it at the start temperature
            // instead.
            if (this.currentTest.TestMethod != eTestMethod.DF)
            {
                Heat(true);
            }
            // Shows the start time that was just set.
            ShowResult();
            ShowStatus(MWText("cMWTCurrentStatusPerformingTest", Constants.cMWTCurrentStatusPerformingTest));
        }

        /// <summary>
        /// Stops the test as Cancel does and shows the window ready again.
        /// </summary>
        private void CancelTest()
        {
            StopComponents();
            ShowStatus(MWText("cMWTCurrentStatusReady", Constants.cMWTCurrentStatusReady));
        }

        /// <summary>
        /// Cancel, and the end of cooling: every thread is asked to stop; nothing is saved.
        /// </summary>
        private void StopComponents()
        {
            // runStep becomes Idle before the threads are asked to stop, so callbacks still in
            // flight no longer move the run. An open sample dialog is closed as Cancel, and
            // WaitForSample then sees Idle and does nothing more.
            ShowStatus(MWText("cMWTCurrentStatusStoppingComponents", Constants.cMWTCurrentStatusStoppingComponents));
            this.runStep = eRunStep.Idle;
            if (this.samplePrompt != null)
            {
                this.samplePrompt.DialogResult = DialogResult.Cancel;
            }
            // RequestStop only asks each thread to stop. frmMainWindow_FormClosing waits for them
            // with CheckStatus.
            this.bridgeThread.RequestStop();
            this.thermocoupleThread.RequestStop();
            this.ioBoardPrimaryThread.RequestStop();
            this.ioBoardSecondaryThread.RequestStop();
            this.watchDogThread.RequestStop();
            this.componentsRunning = false;
            this.mnuitmStart.Text = MWText("cMWmnuitmStart", Constants.cMWmnuitmStart);
        }

        /// <summary>
        /// The end of the test: its result, cooling, the saved file and the notification sound.
        /// </summary>
        private void CompleteTest()
        {
            // Cooling is set first, so BridgeStatus stops adding points and later temperatures go
            // to the cooling step. For DF this also ends the recording right after the point that
            // reached the dwell time.
            this.runStep = eRunStep.Cooling;
            this.currentTest.CompletedTime = DateTime.Now;
            Cool(true);
            ShowStatus(MWText("cMWTCurrentStatusCooling", Constants.cMWTCurrentStatusCooling));
            // The result is worked out before ShowResult and DrawCurve, so the finished test shows
            // its value, its tangents and its pass/fail title.
            CalculateResult(this.currentTest);
            ShowResult();
            DrawCurve();

            // DataPath is joined to the part number without a separator, so it must end with one:
            // "C:\Data\" with part P1 gives the folder "C:\Data\P1".
            string folder = this.configuration.DataPath + this.currentTest.PartNumber;
            Directory.CreateDirectory(folder);
            string fileName = folder + "\\" + TestFileName(this.currentTest) + ".xml";
            // Only a successful save records the file name and raises and saves the test count. A
            // failed save leaves both as they were and shows an error status.
            if (this.currentTest.SaveTest(fileName))
            {
                this.currentTestFileName = fileName;
                this.testsPerformed.TestsPerformed++;
                this.testsPerformed.SaveTestsPerformed(Application.StartupPath);
                ShowStatus(string.Format(MWText("cMWTCurrentStatusSavedFile", Constants.cMWTCurrentStatusSavedFile), fileName));
                // Auto-print runs only after a successful save. Its errors are shown in the error
                // box, and the finish goes on.
                if (this.configuration.IsAutoPrintOn)
                {
                    try
                    {
                        using (Form report = NewReport())
                        {
                            // NewReport returns one of the two report forms, chosen by PaperSize,
                            // so the cast matches the form it made.
                            if (report is frmTestResultsReportA4)
                                ((frmTestResultsReportA4)report).AutoPrint();
                            else
                                ((frmTestResultsReportLetter)report).AutoPrint();
                        }
                    }
                    catch (Exception ex)
                    {
                        ThreadError(this.Name, ex.Message, null, null);
                    }
                }
            }
            else
            {
                ShowStatus(MWText("cMWTErrorSavingTestFile", Constants.cMWTErrorSavingTestFile));
            }
            // The sound plays whether or not the save succeeded. SoundPlayer.Play does not wait
            // for the sound to end.
            if (!string.IsNullOrEmpty(this.configuration.NotificationSound) && File.Exists(this.configuration.NotificationSound))
            {
                new SoundPlayer(this.configuration.NotificationSound).Play();
            }
        }

        /// <summary>
        /// The test file's name, without folder or extension, as configuration.FileNameFormat
        /// describes it.
        /// </summary>
        private string TestFileName(clsTest pTest)
        {
            // The start time, sortable from year down to second, is used by the date formats
            // below.
            string date = pTest.StartTime.ToString("yyyyMMdd_HHmmss");
            switch (this.configuration.FileNameFormat)
            {
                case eFileNameFormat.SampleNumber:
                    return pTest.SampleNumber;
                case eFileNameFormat.DeviceSampleNumber:
                    return pTest.Device + "_" + pTest.SampleNumber;
                case eFileNameFormat.TestNumber:
                    return pTest.MachineTestNumber.ToString();
                case eFileNameFormat.DateSampleNumberDimension:
                    // A round part adds its diameter, such as "_S7_0.5"; any other shape adds
                    // width x thickness, such as "_S7_2x1".
                    string dimension = pTest.Shape == eWireShape.Round ? pTest.Diameter.ToString() : pTest.Width + "x" + pTest.Thickness;
                    return date + "_" + pTest.SampleNumber + "_" + dimension;
                // DateSampleNumber, and any other format, give the start time and the sample
                // number.
                default:
                    return date + "_" + pTest.SampleNumber;
            }
        }

        #endregion

        #region Thread callbacks

        private void BridgeStatus(DateTime pWhenRead, decimal pDValue, long pCapacitance)
        {
            // Every reading is shown, even when no test is running.
            this.recentBridgeReadings.Add(pDValue, pCapacitance, pWhenRead);
            ShowBridgeReading(MWText("cMWlblCurrentDValue", Constants.cMWlblCurrentDValue) + ": " + this.recentBridgeReadings.LastDValue().ToString(Constants.cDValueFormat));
            // Before the first StartTest, testStarted is DateTime.MinValue. That is harmless here
            // because nothing is recorded outside Testing.
            long milliSeconds = (long)(pWhenRead - this.testStarted).TotalMilliseconds;
            // A reading taken before the sample went in but handed on after it is not recorded.
            if (this.runStep == eRunStep.Testing && milliSeconds >= 0 && this.recentTemperatures.Count() > 0)
            {
                // The point pairs this D value with the primary block's last temperature. No point
                // is recorded until a temperature has arrived.
                this.currentTest.AddPoint(milliSeconds, (decimal)this.recentTemperatures.Last(), pDValue, pCapacitance);
                // The curve is redrawn for each new point.
                DrawCurve();
                // A DF test ends with the first point at or after its dwell time.
                if (this.currentTest.TestMethod == eTestMethod.DF && milliSeconds >= this.currentTest.DwellTime * 1000L)
                {
                    CompleteTest();
                }
            }
        }

        private void BridgeTimedOut(DateTime pWhenRead)
        {
            // A timeout only changes the D text; the run goes on.
            ShowBridgeReading(MWText("cMWlblCurrentDValue", Constants.cMWlblCurrentDValue) + ": " + MWText("cMWTBridgeTimedOut", Constants.cMWTBridgeTimedOut));
        }

        /// <summary>
        /// The bridge thread's error after its repeated timeouts stops a test as Cancel does.
        /// </summary>
        private void BridgeError(string pSource, string pMessage, string pInnerException, string pHelpLink)
        {
            // With no test heating or recording, the error is only shown.
            if (this.runStep == eRunStep.Idle || this.runStep == eRunStep.Cooling)
            {
                ThreadError(pSource, pMessage, pInnerException, pHelpLink);
                return;
            }
            // The run is cancelled before the modal error box appears, so it does not go on while
            // the box waits. The box then shows the translated cancel message with the thread's
            // own message as the detail.
            CancelTest();
            ThreadError(pSource, MWText("cMWEBridgeCanceledTest", Constants.cMWEBridgeCanceledTest), pMessage, pHelpLink);
        }

        /// <summary>
        /// The primary block's temperature takes the run from step to step: the warm-up, the start
        /// temperature, the start timeout, the end of the test and the end of cooling.
        /// </summary>
        private void ThermocoupleStatus(DateTime pWhenRead, double pTemperature, eBlock pBlock)
        {
            // Only the primary block's readings drive the run and the display. A secondary reading
            // is not even shown.
            if (pBlock != eBlock.Primary)
            {
                return;
            }
            this.recentTemperatures.Add(pTemperature, pWhenRead);
            ShowTemperature();
            // currentTest is read only outside Idle, where a test has surely been built; at Idle
            // it can still be null.
            bool df = this.runStep != eRunStep.Idle && this.currentTest.TestMethod == eTestMethod.DF;
            switch (this.runStep)
            {
                case eRunStep.WarmUp:
                    // Heats to WarmUpTemperature and holds it there for WarmUpSeconds.
                    Heat(pTemperature < this.configuration.WarmUpTemperature);
                    // The time is taken at the first reading at or above WarmUpTemperature. With
                    // 200 and a WarmUpSeconds of 600, the first reading 600 s or more after that
                    // point ends the warm-up; meanwhile the heater switches on for each reading
                    // below 200.
                    if (this.warmUpReached == null && pTemperature >= this.configuration.WarmUpTemperature)
                    {
                        this.warmUpReached = pWhenRead;
                    }
                    if (this.warmUpReached != null && (pWhenRead - this.warmUpReached.Value).TotalSeconds >= this.configuration.WarmUpSeconds)
                    {
                        this.warmUpDone = true;
                        Heat(false);
                        BeginStabilizing();
                    }
                    break;
                case eRunStep.Stabilizing:
                    if (df)
                    {
                        // The empty oven heats to the start temperature.
                        Heat(pTemperature < StartTemperature());
                        // DF waits for the sample once the start temperature is reached, and goes
                        // on holding it in the next step.
                        if (pTemperature >= StartTemperature())
                        {
                            WaitForSample();
                        }
                    }
                    else if (pTemperature > StartTemperature())
                    {
                        if (!this.stillCoolingShown)
                        {
                            this.stillCoolingShown = true;
                            Heat(false);
                            Cool(true);
                            MessageBox.Show(this, MWText("cMWTStillCoolingPrompt", Constants.cMWTStillCoolingPrompt), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        // At or below the start temperature the cooling started above stops: with
                        // a start of 180, a reading of 185 keeps the oven cooling, while 180
                        // starts the wait for the sample.
                        if (this.stillCoolingShown)
                        {
                            Cool(false);
                        }
                        Heat(false);
                        WaitForSample();
                    }
                    break;
                case eRunStep.WaitingForSample:
                    if (df)
                    {
                        // DF keeps holding the start temperature while it waits.
                        Heat(pTemperature < StartTemperature());
                    }
                    // The timeout is measured against the clock, not the reading's time, and is
                    // checked only when a primary reading arrives.
                    if ((DateTime.Now - this.sampleWaitStarted).TotalSeconds >= this.configuration.StartTimeoutSeconds)
                    {
                        // With the dialog open, closing it as Cancel lets WaitForSample cancel the
                        // test. Without it, as in StartTest mode, the test is cancelled here.
                        if (this.samplePrompt != null)
                        {
                            this.samplePrompt.DialogResult = DialogResult.Cancel;
                        }
                        else
                        {
                            CancelTest();
                        }
                    }
                    break;
                case eRunStep.Testing:
                    if (df)
                    {
                        // A DF test is held at the start temperature by switching the heater on
                        // and off; it ends in BridgeStatus at its dwell time.
                        Heat(pTemperature < StartTemperature());
                    }
                    else if (pTemperature >= this.currentTest.TemperatureMax)
                    {
                        CompleteTest();
                    }
                    break;
                case eRunStep.Cooling:
                    // Cooling ends at cMinimumTemperature or below. The test was already saved in
                    // CompleteTest, so stopping the components here loses nothing.
                    if (pTemperature <= Constants.cMinimumTemperature)
                    {
                        Cool(false);
                        CancelTest();
                    }
                    break;
            }
        }

        private void WatchDogStatus(string pMessage)
        {
        }

        /// <summary>
        /// With the sample sensor on: a sample in the DF oven while it heats cancels the test, a
        /// sample in answers the insert-sample prompt as SampleSensorAction says, and a sample
        /// that goes missing during the test is reported.
        /// </summary>
        private void SampleStatus(bool pSampleInserted)
        {
            // The state and label are kept up to date even when the sensor is disabled in the
            // settings, but only an enabled sensor acts on the run.
            this.sampleInserted = pSampleInserted;
            this.lblSample.Text = pSampleInserted ? "" : MWText("cMWTNoSample", Constants.cMWTNoSample);
            if (!this.configuration.WatchDogSettings.SampleSensorEnabled)
            {
                return;
            }
            // A DF sample must not go in while the oven is still heating to its start temperature,
            // so the test is cancelled and the operator is told to remove it.
            if (pSampleInserted && this.runStep == eRunStep.Stabilizing && this.currentTest.TestMethod == eTestMethod.DF)
            {
                CancelTest();
                MessageBox.Show(this, MWText("cMWTRemoveSample", Constants.cMWTRemoveSample), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (pSampleInserted && this.runStep == eRunStep.WaitingForSample)
            {
                // AcceptTestParameters closes the open dialog as OK, which makes WaitForSample
                // start the test. StartTest mode, which has no dialog, starts the test directly.
                // Any other combination does nothing.
                if (this.samplePrompt != null && this.configuration.SampleSensorAction == eSampleSensorAction.AcceptTestParameters)
                {
                    this.samplePrompt.DialogResult = DialogResult.OK;
                }
                else if (this.samplePrompt == null && this.configuration.SampleSensorAction == eSampleSensorAction.StartTest)
                {
                    StartTest();
                }
            }
            else if (!pSampleInserted && this.runStep == eRunStep.Testing)
            {
                MessageBox.Show(this, MWText("cMWTNoSamplePrompt", Constants.cMWTNoSamplePrompt), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void ThreadError(string pSource, string pMessage, string pInnerException, string pHelpLink)
        {
            // The error box is modal and owned by the window.
            using (frmErrorMessageBox errorMessageBox = new frmErrorMessageBox(pSource, pMessage, pInnerException, pHelpLink))
            {
                errorMessageBox.ShowDialog(this);
            }
        }

        /// <summary>
        /// Closing while the components run asks first; Yes stops them, which switches the
        /// heaters off, and No keeps the window open.
        /// </summary>
        private void frmMainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With nothing running, the window closes without asking.
            if (!this.componentsRunning)
            {
                return;
            }
            if (MessageBox.Show(this, MWText("cMWTExitProgramWarning", Constants.cMWTExitProgramWarning), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                StopComponents();
                // The threads end before the window goes, so that none reports to a closed window.
                while (this.bridgeThread.CheckStatus() || this.thermocoupleThread.CheckStatus() || this.ioBoardPrimaryThread.CheckStatus() || this.ioBoardSecondaryThread.CheckStatus() || this.watchDogThread.CheckStatus())
                {
                    // Polls every 50 ms until no thread's CheckStatus returns true.
                    System.Threading.Thread.Sleep(50);
                }
            }
            else
            {
                // No keeps the window open, and the run goes on.
                e.Cancel = true;
            }
        }

        #endregion

        #region Open, Print and Reference

        private void mnuitmOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = MWText("cMWTOpenTestFile", Constants.cMWTOpenTestFile);
                dialog.Filter = "XML (*.xml)|*.xml";
                // The dialog starts in DataPath, the folder above the part folders where
                // CompleteTest saves tests.
                dialog.InitialDirectory = this.configuration.DataPath;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    OpenTest(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Makes the saved test in pFileName the current test; a file that is not a test is refused.
        /// </summary>
        private void OpenTest(string pFileName)
        {
            clsTest test = clsTest.LoadTest(pFileName);
            // LoadTest returns null for a file it cannot read as a test; the current test then
            // stays as it was.
            if (test == null)
            {
                MessageBox.Show(this, MWText("cMWTUnableToOpenTestFile", Constants.cMWTUnableToOpenTestFile), MWText("cMWTOpenTestFile", Constants.cMWTOpenTestFile), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The loaded test takes this configuration's curve and tangent colours, so it is drawn
            // like a live test.
            test.curveStyle = this.configuration.GetLineStyle(eCurveType.ActiveTest);
            test.tangentStyle = this.configuration.GetLineStyle(eCurveType.ActiveTestTangent);
            this.currentTest = test;
            // With this file name, a report of the loaded test names the file it came from.
            this.currentTestFileName = pFileName;
            // The TgD lists are not saved: the result is worked out again from the points.
            CalculateResult(test);
            ShowResult();
            DrawCurve();
        }

        private Form NewReport()
        {
            // The same temporary file is written again for each report; the report reads the curve
            // from it.
            string chartPath = Path.Combine(Path.GetTempPath(), "Nova1200Curve.png");
            using (Bitmap bitmap = CurveBitmap())
            {
                bitmap.Save(chartPath, System.Drawing.Imaging.ImageFormat.Png);
            }
            // The report gets only the current test, as the active curve.
            List<clsTestReportParameters> tests = new List<clsTestReportParameters> { new clsTestReportParameters(this.currentTest, this.currentTestFileName, eCurveType.ActiveTest) };
            if (this.configuration.PaperSize == ePaperSize.A4)
            {
                return new frmTestResultsReportA4(this.configuration, this.translation, chartPath, tests);
            }
            return new frmTestResultsReportLetter(this.configuration, this.translation, chartPath, tests);
        }

        private void mnuitmPrint_Click(object sender, EventArgs e)
        {
            // Without a test there is nothing to print.
            if (this.currentTest == null)
            {
                return;
            }
            using (Form report = NewReport())
            {
                report.ShowDialog(this);
            }
        }

        /// <summary>
        /// Saves the current test as the part's reference of the chosen type, in the part folder's
        /// Reference subfolder, which the part list's test count leaves out.
        /// </summary>
        private void mnuitmSaveReference_Click(object sender, EventArgs e)
        {
            if (this.currentTest == null)
            {
                return;
            }
            eReferenceType? referenceType;
            using (frmSaveReference saveReference = new frmSaveReference(this.configuration, this.translation))
            {
                saveReference.ShowDialog(this);
                // ReferenceType stays null when no type was chosen, and then nothing is saved.
                referenceType = saveReference.ReferenceType;
            }
            if (referenceType == null)
            {
                return;
            }
            // Part P1 gives DataPath + "P1\Reference", and the file is named after the reference
            // type.
            string folder = this.configuration.DataPath + this.currentTest.PartNumber + "\\Reference";
            bool saved = false;
            // An exception while saving is handled as a failed save, and both bring the error
            // message below.
            try
            {
                Directory.CreateDirectory(folder);
                saved = this.currentTest.SaveTest(folder + "\\" + referenceType.Value + ".xml");
            }
            catch (Exception)
            {
            }
            if (!saved)
            {
                MessageBox.Show(this, MWText("cMWTErrorSavingReferenceFile", Constants.cMWTErrorSavingReferenceFile), Constants.cGTError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
