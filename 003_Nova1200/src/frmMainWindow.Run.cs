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

        private ToolStripMenuItem mnuitmStart;
        private ToolStripMenuItem mnuitmOpen;
        private ToolStripMenuItem mnuitmPrint;
        private ToolStripMenuItem mnuitmSaveReference;
        private ComboBox cmbxPartNumber;
        private TextBox txtbxOperator;
        private TextBox txtbxSampleID;
        private TextBox txtbxEnamelingMachine;
        private TextBox txtbxComments;
        private Label lblTemperature;
        private Label lblDValue;
        private Label lblCapacitance;
        private Label lblHeatRate;
        private Label lblSample;
        private Label lblCurrentStatus;
        private PictureBox pctbxCurve;

        private string MWText(string pKey, string pDefaultText)
        {
            return Program.Translate(this.configuration, this.translation, Constants.cFormMainWindow, pKey, pDefaultText);
        }

        private ToolStripMenuItem AddMenuItem(string pKey, string pDefaultText, Keys pShortcut, EventHandler pClick)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(MWText(pKey, pDefaultText), null, pClick);
            item.Name = pKey.Replace("cMW", "");
            item.ShortcutKeys = pShortcut;
            this.menuStrip.Items.Add(item);
            return item;
        }

        /// <summary>
        /// Adds the run's menu items and controls; the constructor calls it.
        /// </summary>
        private void InitializeRun()
        {
            this.mnuitmStart = AddMenuItem("cMWmnuitmStart", Constants.cMWmnuitmStart, Keys.F5, this.mnuitmStart_Click);
            this.mnuitmOpen = AddMenuItem("cMWmnuitmOpen", Constants.cMWmnuitmOpen, Keys.F4, this.mnuitmOpen_Click);
            this.mnuitmPrint = AddMenuItem("cMWmnuitmPrint", Constants.cMWmnuitmPrint, Keys.F2, this.mnuitmPrint_Click);
            this.mnuitmSaveReference = AddMenuItem("cMWmnuitmSaveReference", Constants.cMWmnuitmSaveReference, Keys.F9, this.mnuitmSaveReference_Click);

            Panel pnlLeft = new Panel { Dock = DockStyle.Left, Width = 280 };
            this.cmbxPartNumber = new ComboBox { Name = "cmbxPartNumber", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(10, 10), Width = 260 };
            this.cmbxPartNumber.DropDown += (s, e) => LoadPartNumbers();
            GroupBox grpbxSample = new GroupBox { Text = MWText("cMWgrpbxSampleInformation", Constants.cMWgrpbxSampleInformation), Location = new Point(10, 40), Size = new Size(260, 200) };
            this.txtbxOperator = AddField(grpbxSample, 0, MWText("cMWlblOperator", Constants.cMWlblOperator));
            this.txtbxSampleID = AddField(grpbxSample, 1, MWText("cMWlblSampleID", Constants.cMWlblSampleID));
            this.txtbxEnamelingMachine = AddField(grpbxSample, 2, MWText("cMWlblEnamelingMachine", Constants.cMWlblEnamelingMachine));
            this.txtbxComments = AddField(grpbxSample, 3, MWText("cMWlblComments", Constants.cMWlblComments));
            GroupBox grpbxReadings = new GroupBox { Text = MWText("cMWgrpbxCurrentReadings", Constants.cMWgrpbxCurrentReadings), Location = new Point(10, 250), Size = new Size(260, 150) };
            this.lblTemperature = AddReading(grpbxReadings, 0);
            this.lblDValue = AddReading(grpbxReadings, 1);
            this.lblCapacitance = AddReading(grpbxReadings, 2);
            this.lblHeatRate = AddReading(grpbxReadings, 3);
            this.lblSample = AddReading(grpbxReadings, 4);
            this.lblCurrentStatus = new Label { Name = "lblCurrentStatus", Location = new Point(10, 410), Size = new Size(260, 60) };
            pnlLeft.Controls.AddRange(new Control[] { this.cmbxPartNumber, grpbxSample, grpbxReadings, this.lblCurrentStatus });
            this.pctbxCurve = new PictureBox { Name = "pctbxCurve", Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            this.Controls.Add(this.pctbxCurve);
            this.Controls.Add(pnlLeft);
            this.menuStrip.SendToBack();
            this.pctbxCurve.BringToFront();

            LoadPartNumbers();
            ResetReadings();
            DrawCurve();
            ShowStatus(MWText("cMWTCurrentStatusReady", Constants.cMWTCurrentStatusReady));
        }

        private static TextBox AddField(GroupBox pGroup, int pRow, string pLabel)
        {
            pGroup.Controls.Add(new Label { Text = pLabel, Location = new Point(8, 22 + pRow * 44), AutoSize = true });
            TextBox textBox = new TextBox { Location = new Point(8, 38 + pRow * 44), Width = 240 };
            pGroup.Controls.Add(textBox);
            return textBox;
        }

        private static Label AddReading(GroupBox pGroup, int pRow)
        {
            Label label = new Label { Location = new Point(8, 20 + pRow * 24), Size = new Size(244, 22) };
            pGroup.Controls.Add(label);
            return label;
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
            test.Operator = this.txtbxOperator.Text;
            test.SampleNumber = this.txtbxSampleID.Text;
            test.EnamelingMachine = this.txtbxEnamelingMachine.Text;
            test.Comments = this.txtbxComments.Text;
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

        #region Curve

        /// <summary>
        /// Draws the current test's points, D over temperature, in its curve style's colour.
        /// </summary>
        private Bitmap CurveBitmap()
        {
            Bitmap bitmap = new Bitmap(700, 500);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                Rectangle plot = new Rectangle(70, 20, 610, 430);
                graphics.DrawRectangle(Pens.Black, plot);
                graphics.DrawString(MWText("cMWTAxisXTitleLinear", Constants.cMWTAxisXTitleLinear), this.Font, Brushes.Black, 330, 475);
                graphics.DrawString(MWText("cMWTAxisYTitleLinear", Constants.cMWTAxisYTitleLinear), this.Font, Brushes.Black, 5, 5);
                if (this.currentTest == null)
                {
                    return bitmap;
                }
                List<clsTestPoint> points = this.currentTest.TestPoints;
                double tMin = Constants.cMinimumTemperature;
                double tMax = Math.Max(this.currentTest.TemperatureMax, points.Count > 0 ? (double)points.Max(p => p.Temperature) : 0);
                double dMin = points.Count > 0 ? (double)points.Min(p => p.DValue) : 0;
                double dMax = points.Count > 0 ? (double)points.Max(p => p.DValue) : 0.01;
                if (dMax <= dMin)
                {
                    dMax = dMin + 0.001;
                }
                graphics.DrawString(tMin.ToString(), this.Font, Brushes.Black, plot.Left, plot.Bottom + 3);
                graphics.DrawString(tMax.ToString(), this.Font, Brushes.Black, plot.Right - 25, plot.Bottom + 3);
                graphics.DrawString(dMax.ToString("0.00000"), this.Font, Brushes.Black, 5, plot.Top);
                graphics.DrawString(dMin.ToString("0.00000"), this.Font, Brushes.Black, 5, plot.Bottom - 12);
                PointF[] line = points.Select(p => new PointF(
                    plot.Left + (float)(((double)p.Temperature - tMin) / (tMax - tMin) * plot.Width),
                    plot.Bottom - (float)(((double)p.DValue - dMin) / (dMax - dMin) * plot.Height))).ToArray();
                Color color = this.currentTest.curveStyle != null ? this.currentTest.curveStyle.lineColorValue : Color.Blue;
                using (Pen pen = new Pen(color, 2))
                {
                    if (line.Length > 1)
                        graphics.DrawLines(pen, line);
                    else if (line.Length == 1)
                        graphics.DrawEllipse(pen, line[0].X - 2, line[0].Y - 2, 4, 4);
                }
            }
            return bitmap;
        }

        private void DrawCurve()
        {
            Image old = this.pctbxCurve.Image;
            this.pctbxCurve.Image = CurveBitmap();
            if (old != null)
            {
                old.Dispose();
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
