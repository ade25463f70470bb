using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// The main window's test run: Start/Cancel starts the bridge, thermocouple, heater board and
    /// watchdog threads and records a clsTest from the chosen part until the primary block reaches
    /// the part's TemperatureMax; Open, Print and Reference work on the current test. The curve is
    /// drawn on a bitmap of the window's own, which is also the picture the results report shows.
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
        private clsTest currentTest;
        private string currentTestFileName = "";
        private DateTime testStarted;
        private bool componentsRunning;
        private bool testRunning;
        private bool cooling;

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

            LoadPartNumbers();
            ResetReadings();
            DrawCurve();
            ShowStatus(MWText("cMWTCurrentStatusReady", Constants.cMWTCurrentStatusReady));
        }

        private void cmbxPartNumber_DropDown(object sender, EventArgs e)
        {
            LoadPartNumbers();
        }

        private void LoadPartNumbers()
        {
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
            this.recentTemperatures = new clsRecentTemperatureQueue();
            this.recentBridgeReadings = new clsRecentBridgeQueue();
            ShowTemperature();
            ShowBridgeReading(MWText("cMWlblCurrentDValue", Constants.cMWlblCurrentDValue) + ": ");
            this.lblSample.Text = MWText("cMWTNoSample", Constants.cMWTNoSample);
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

        private void mnuitmStart_Click(object sender, EventArgs e)
        {
            if (this.componentsRunning)
            {
                StopComponents();
                ShowStatus(MWText("cMWTCurrentStatusReady", Constants.cMWTCurrentStatusReady));
                return;
            }
            if (!AskPassword(false))
            {
                return;
            }
            clsPart part = null;
            clsPartCatalog catalog = clsPartCatalog.LoadParts(this.configuration.DataPath);
            if (catalog != null && this.cmbxPartNumber.SelectedItem != null)
            {
                part = catalog.GetPart(this.cmbxPartNumber.SelectedItem.ToString());
            }
            if (part == null)
            {
                return;
            }
            ShowStatus(MWText("cMWTCurrentStatusStartingComponents", Constants.cMWTCurrentStatusStartingComponents));
            try
            {
                this.ovenModel = clsOvenModels.LoadOvenModels(Application.StartupPath).GetOvenModel(this.configuration.OvenModel);
                this.testsPerformed = clsTestsPerformed.LoadTestsPerformed(Application.StartupPath);
            }
            catch (Exception ex)
            {
                ThreadError(this.Name, ex.Message, ex.InnerException == null ? null : ex.InnerException.Message, null);
                return;
            }
            this.currentTest = NewTest(part);
            this.currentTestFileName = "";
            this.testStarted = DateTime.Now;
            this.currentTest.StartTime = this.testStarted;
            ResetReadings();
            DrawCurve();
            StartComponents();
            this.testRunning = true;
            if (this.ovenModel != null && this.ovenModel.HeatRates.Count > 0)
            {
                double watts = this.ovenModel.HeatRates.Max(h => h.JouleHeatRate);
                this.ioBoardPrimaryThread.ioboard.SetHeatRate(watts);
                this.ioBoardSecondaryThread.ioboard.SetHeatRate(watts);
            }
            ShowStatus(MWText("cMWTCurrentStatusPerformingTest", Constants.cMWTCurrentStatusPerformingTest));
        }

        private clsTest NewTest(clsPart pPart)
        {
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
                pPart.PassTemperatureRanges.ForEach(r => test.AddPassFailRange(r));
            }
            test.Operator = this.txbxOperator.Text;
            test.SampleNumber = this.txbxSampleID.Text;
            test.EnamelingMachine = this.txbxEnamelingMachine.Text;
            test.Comments = this.txbxComments.Text;
            test.Device = this.configuration.DeviceName;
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
            List<int> channels = new List<int> { this.configuration.BlockPrimarySettings.ThermocoupleChannel };
            if (this.configuration.ThermocoupleSettings.DeviceNameSecondary != null)
            {
                channels.Add(this.configuration.BlockSecondarySettings.ThermocoupleChannel);
            }
            this.thermocoupleThread.thermocouple.ReadChannels = channels.ToArray();

            this.ioBoardPrimaryThread = new clsIOBoardThread(this, this.ThreadError);
            this.ioBoardPrimaryThread.ioboard.BlockSettings = this.configuration.BlockPrimarySettings;
            this.ioBoardPrimaryThread.ioboard.OvenModel = this.ovenModel;
            this.ioBoardSecondaryThread = new clsIOBoardThread(this, this.ThreadError);
            this.ioBoardSecondaryThread.ioboard.BlockSettings = this.configuration.BlockSecondarySettings;
            this.ioBoardSecondaryThread.ioboard.OvenModel = this.ovenModel;

            this.watchDogThread = new clsWatchDogThread(this, this.WatchDogStatus, this.SampleStatus, this.ThreadError);
            this.watchDogThread.WatchDog.WatchDogSettings = this.configuration.WatchDogSettings;

            StartBridgeThread();
            this.thermocoupleThread.StartProcess();
            this.ioBoardPrimaryThread.StartProcess();
            this.ioBoardSecondaryThread.StartProcess();
            this.watchDogThread.StartProcess();
            this.componentsRunning = true;
            this.mnuitmStart.Text = MWText("cMWmnuitmCancel", Constants.cMWmnuitmCancel);
        }

        private void StartBridgeThread()
        {
            this.bridgeThread = new clsBridgeThread(this, this.BridgeStatus, this.BridgeTimedOut, this.ThreadError);
            this.bridgeThread.bridge.BridgeSettings = this.configuration.BridgeSettings;
            this.bridgeThread.StartProcess();
        }

        /// <summary>
        /// Cancel, and the end of cooling: every thread is asked to stop; nothing is saved.
        /// </summary>
        private void StopComponents()
        {
            ShowStatus(MWText("cMWTCurrentStatusStoppingComponents", Constants.cMWTCurrentStatusStoppingComponents));
            this.testRunning = false;
            this.cooling = false;
            this.bridgeThread.RequestStop();
            this.thermocoupleThread.RequestStop();
            this.ioBoardPrimaryThread.RequestStop();
            this.ioBoardSecondaryThread.RequestStop();
            this.watchDogThread.RequestStop();
            this.componentsRunning = false;
            this.mnuitmStart.Text = MWText("cMWmnuitmStart", Constants.cMWmnuitmStart);
        }

        private void CompleteTest()
        {
            this.testRunning = false;
            this.currentTest.CompletedTime = DateTime.Now;
            foreach (clsIOBoardThread thread in new[] { this.ioBoardPrimaryThread, this.ioBoardSecondaryThread })
            {
                clsIOBoard ioboard = thread.ioboard;
                if (ioboard != null)
                {
                    ioboard.StartCooling();
                }
            }
            this.cooling = true;
            ShowStatus(MWText("cMWTCurrentStatusCooling", Constants.cMWTCurrentStatusCooling));

            string folder = this.configuration.DataPath + this.currentTest.PartNumber;
            Directory.CreateDirectory(folder);
            string fileName = folder + "\\" + TestFileName(this.currentTest) + ".xml";
            if (this.currentTest.SaveTest(fileName))
            {
                this.currentTestFileName = fileName;
                this.testsPerformed.TestsPerformed++;
                this.testsPerformed.SaveTestsPerformed(Application.StartupPath);
                ShowStatus(string.Format(MWText("cMWTCurrentStatusSavedFile", Constants.cMWTCurrentStatusSavedFile), fileName));
                if (this.configuration.IsAutoPrintOn)
                {
                    try
                    {
                        using (Form report = NewReport())
                        {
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
        }

        /// <summary>
        /// The test file's name, without folder or extension, as configuration.FileNameFormat
        /// describes it.
        /// </summary>
        private string TestFileName(clsTest pTest)
        {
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
                    string dimension = pTest.Shape == eWireShape.Round ? pTest.Diameter.ToString() : pTest.Width + "x" + pTest.Thickness;
                    return date + "_" + pTest.SampleNumber + "_" + dimension;
                default:
                    return date + "_" + pTest.SampleNumber;
            }
        }

        #endregion

        #region Thread callbacks

        private void BridgeStatus(DateTime pWhenRead, decimal pDValue, long pCapacitance)
        {
            this.recentBridgeReadings.Add(pDValue, pCapacitance, pWhenRead);
            ShowBridgeReading(MWText("cMWlblCurrentDValue", Constants.cMWlblCurrentDValue) + ": " + this.recentBridgeReadings.LastDValue().ToString(Constants.cDValueFormat));
            if (this.testRunning && this.recentTemperatures.Count() > 0)
            {
                this.currentTest.AddPoint((long)(pWhenRead - this.testStarted).TotalMilliseconds, (decimal)this.recentTemperatures.Last(), pDValue, pCapacitance);
                DrawCurve();
            }
        }

        private void BridgeTimedOut(DateTime pWhenRead)
        {
            ShowBridgeReading(MWText("cMWlblCurrentDValue", Constants.cMWlblCurrentDValue) + ": " + MWText("cMWTBridgeTimedOut", Constants.cMWTBridgeTimedOut));
        }

        private void ThermocoupleStatus(DateTime pWhenRead, double pTemperature, eBlock pBlock)
        {
            if (pBlock != eBlock.Primary)
            {
                return;
            }
            this.recentTemperatures.Add(pTemperature, pWhenRead);
            ShowTemperature();
            if (this.testRunning && pTemperature >= this.currentTest.TemperatureMax)
            {
                CompleteTest();
            }
            else if (this.cooling && pTemperature <= Constants.cMinimumTemperature)
            {
                foreach (clsIOBoardThread thread in new[] { this.ioBoardPrimaryThread, this.ioBoardSecondaryThread })
                {
                    clsIOBoard ioboard = thread.ioboard;
                    if (ioboard != null)
                    {
                        ioboard.StopCooling();
                    }
                }
                StopComponents();
                ShowStatus(MWText("cMWTCurrentStatusReady", Constants.cMWTCurrentStatusReady));
            }
        }

        private void WatchDogStatus(string pMessage)
        {
        }

        private void SampleStatus(bool pSampleInserted)
        {
            this.lblSample.Text = pSampleInserted ? "" : MWText("cMWTNoSample", Constants.cMWTNoSample);
        }

        private void ThreadError(string pSource, string pMessage, string pInnerException, string pHelpLink)
        {
            using (frmErrorMessageBox errorMessageBox = new frmErrorMessageBox(pSource, pMessage, pInnerException, pHelpLink))
            {
                errorMessageBox.ShowDialog(this);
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
            if (test == null)
            {
                MessageBox.Show(this, MWText("cMWTUnableToOpenTestFile", Constants.cMWTUnableToOpenTestFile), MWText("cMWTOpenTestFile", Constants.cMWTOpenTestFile), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            test.curveStyle = this.configuration.GetLineStyle(eCurveType.ActiveTest);
            this.currentTest = test;
            this.currentTestFileName = pFileName;
            DrawCurve();
        }

        private Form NewReport()
        {
            string chartPath = Path.Combine(Path.GetTempPath(), "Nova1200Curve.png");
            using (Bitmap bitmap = CurveBitmap())
            {
                bitmap.Save(chartPath, System.Drawing.Imaging.ImageFormat.Png);
            }
            List<clsTestReportParameters> tests = new List<clsTestReportParameters> { new clsTestReportParameters(this.currentTest, this.currentTestFileName, eCurveType.ActiveTest) };
            if (this.configuration.PaperSize == ePaperSize.A4)
            {
                return new frmTestResultsReportA4(this.configuration, this.translation, chartPath, tests);
            }
            return new frmTestResultsReportLetter(this.configuration, this.translation, chartPath, tests);
        }

        private void mnuitmPrint_Click(object sender, EventArgs e)
        {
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
                referenceType = saveReference.ReferenceType;
            }
            if (referenceType == null)
            {
                return;
            }
            string folder = this.configuration.DataPath + this.currentTest.PartNumber + "\\Reference";
            bool saved = false;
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
