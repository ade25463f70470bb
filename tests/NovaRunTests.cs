/*
 * Each test builds a new NovaRunFixture, which makes a temporary DataPath holding part P1 and sets
 * the environment that the thermocouple and Phidget boards read. The test then changes the part or
 * the configuration, opens the main window and drives it with menu clicks, key presses and
 * reflection on its private fields. Dialogs raised on the way are answered by WithDialogs, and
 * Pump polls until the window's step, status or a saved file shows the outcome; saved tests are
 * then reloaded with clsTest.LoadTest to check their points and result. Changing environment
 * variables mid-test changes what the devices report while a run is going.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nova1200;
using Xunit;
using static NovaRunFixture;

// The main window's test run (Start, Cancel), Open, Print and Reference, through the real threads
// against the SR715 simulator, the USB-2001-TC simulation and the Phidget boards.
public class NovaRunTests : IDisposable
{
    /// <summary>
    /// xUnit creates one instance of this class per test, so every test gets its own fixture,
    /// temporary folder and part catalog, and its Dispose stops the components, kills the simulator
    /// and deletes the folder.
    /// </summary>
    readonly NovaRunFixture m_run = new NovaRunFixture();

    public void Dispose()
    {
        m_run.Dispose();
    }

    /// <summary>
    /// Tests of P1 are saved in a folder named after the part number under DataPath, and the
    /// assertions count the *.xml files directly in it.
    /// </summary>
    string PartFolder
    {
        get { return Path.Combine(m_run.Dir, "P1"); }
    }

    /// <summary>
    /// Writes a two-point test of P1 by hand to saved.xml, so that Open, Print and Reference can be
    /// tested without starting a run or the simulator.
    /// </summary>
    clsTest SavedTest()
    {
        clsTest test = new clsTest { PartNumber = "P1", Operator = "Ann", SampleNumber = "S-7", TemperatureMax = 50 };
        test.AddPoint(0, 30, 0.0015M, 150);
        test.AddPoint(500, 40, 0.0016M, 150);
        Directory.CreateDirectory(PartFolder);
        string file = Path.Combine(PartFolder, "saved.xml");
        // SaveTest reports failure as false, so a failed write stops the test here and not at a
        // later open.
        Assert.True(test.SaveTest(file));
        return test;
    }

    // D never reaches HelpLineMin, so the steep tangent has too few points: no TgD, Missing.
    [Fact]
    public void RunRecordsPointsCompletesAtTheMaximumSavesCountsCoolsAndFailsMissing()
    {
        // The simulator gives a D of 0.00150 with a step of 0.0001; the assertions below expect
        // every D to be at least 0.0015 and the last to be above the first.
        m_run.StartSimulator("SR715_D=0.00150", "SR715_D_STEP=0.0001");
        // With a pass/fail range set but no TgD found, the graded title becomes the Fail Missing
        // text checked below.
        m_run.ChangePart(p => { p.SetPassFailTemperature = true; p.AddPassFailRange(new clsPassFailTemperature(30, 100)); });
        Form window = m_run.Open();
        Field<TextBox>(window, "txbxSampleID").Text = "S1";
        // Sets input 0 of board 1003, which the fixture configures as the watchdog board with its
        // sample sensor on pin 0, before the run starts.
        Environment.SetEnvironmentVariable("PHIDGETS_INPUTS", "1003:0");
        string prompt = null;
        // The first handler keeps the test prompt's text and the second checks the insert-sample
        // prompt; WithDialogs asserts that both handlers were used.
        WithDialogs(() =>
        {
            Click(window, "mnuitmStart");
            Assert.True(Pump(() => Step(window) == "Testing", 10000));
        }, d => { prompt = TextOf(d); d.DialogResult = DialogResult.OK; }, d => { Assert.Contains(Constants.cMWTInsertSamplePrompt, TextOf(d)); d.DialogResult = DialogResult.OK; });
        // The prompt must equal the format constant filled with the values P1 has after
        // SetDefaults and the fixture's changes.
        Assert.Equal(string.Format(Constants.cMWTTestPartPromptRound, "Linear", "P1", 0.0M, "mm", "Copper"), prompt);
        // While a run is going the Start item carries the Cancel text, and clicking it again
        // cancels, as CancelStopsTheComponentsWithoutSaving does.
        Assert.Equal(Constants.cMWmnuitmCancel, Field<ToolStripMenuItem>(window, "mnuitmStart").Text);
        Assert.Equal(1000, Field<clsIOBoardThread>(window, "ioBoardPrimaryThread").ioboard.heatTimeOn);
        // The run ends by itself at the part's TemperatureMax of 50: from 25 °C rising at 10 °C
        // per second that is reached after about 2.5 s, and the 20 s limit leaves time to cool and
        // save.
        Assert.True(Pump(() => Status(window).Contains("Saved test as"), 20000), Status(window));
        Assert.Equal("", Field<Label>(window, "lblSample").Text);
        Assert.Equal(Constants.cMWgrpbxCurrentReadingsFailMissing, Field<GroupBox>(window, "grpbxCurrentReadings").Text);

        // Single makes sure exactly one test file was written; its name ends in the sample ID
        // typed into txbxSampleID.
        string file = Directory.GetFiles(PartFolder, "*.xml").Single();
        Assert.Contains("_S1.xml", file);
        clsTest test = clsTest.LoadTest(file);
        Assert.Equal("S1", test.SampleNumber);
        // Without a TgD the test fails and TgDTemperatures stays empty.
        Assert.False(test.TestPassed);
        Assert.True(string.IsNullOrEmpty(test.TgDTemperatures));
        Assert.True(test.HeatRate > 0);
        Assert.True(test.TestPoints.Count >= 3);
        // Temperatures start at 25 °C, the fixture's USB2001TC_DEGC.
        Assert.All(test.TestPoints, p => Assert.True(p.DValue >= 0.0015M && p.Capacitance == 150 && p.Temperature >= 25));
        Assert.True(test.TestPoints.Last().DValue > test.TestPoints.First().DValue);
        Assert.True(test.TestPoints.Last().Temperature > test.TestPoints.First().Temperature);
        // The fixture deletes TestsPerformed.xml in the start folder, so one finished run makes
        // the count exactly 1.
        Assert.Equal(1UL, clsTestsPerformed.LoadTestsPerformed(Application.StartupPath).TestsPerformed);

        // Stopping the rise and dropping to 15 °C lets the cooling finish, after which the window
        // shows Ready and the Start text again.
        Environment.SetEnvironmentVariable("USB2001TC_DEGC_PER_S", "0");
        Environment.SetEnvironmentVariable("USB2001TC_DEGC", "15");
        Assert.True(Pump(() => Status(window).EndsWith(Constants.cMWTCurrentStatusReady), 5000), Status(window));
        Assert.Equal(Constants.cMWmnuitmStart, Field<ToolStripMenuItem>(window, "mnuitmStart").Text);
    }

    // D stays flat and then rises, so the tangents meet. Linear passes its range; the Danfoss
    // range lies below the curve, so it fails Over.
    [Theory]
    [InlineData(eTestMethod.Linear, 30, 100, "Test passed", true)]
    [InlineData(eTestMethod.Danfoss, 20, 25, "Test failed (Over Cured)", false)]
    public void TheTgDTemperatureIsGradedShownSavedAndPrinted(eTestMethod method, int passMin, int passMax, string title, bool passed)
    {
        // Sixteen readings of 0.002 form the flat baseline, 0.01 to 0.06 the steep rise and 0.2
        // the end of the curve.
        m_run.StartSimulator("SR715_D=" + string.Join(",", Enumerable.Repeat("0.002", 16)) + ",0.01,0.02,0.03,0.04,0.05,0.06,0.2");
        m_run.ChangePart(p =>
        {
            p.TestMethod = method;
            p.TemperatureMin = "30";
            // At the fixture's 10 °C per second from 25 °C, the maximum of 120 is reached after
            // (120 - 25) / 10 = 9.5 s, inside the 30 s wait below.
            p.TemperatureMax = 120;
            p.HelpLineMid = 0.015M;
            p.SetPassFailTemperature = true;
            p.AddPassFailRange(new clsPassFailTemperature(passMin, passMax));
        });
        Form window = m_run.Open();
        // Two prompts are answered: the test prompt and the insert-sample prompt.
        StartTest(window);
        Assert.True(Pump(() => Status(window).Contains("Saved test as"), 30000), Status(window));
        // The readings group's title carries the grade, the same text the report prints as
        // pCurve0Pass.
        Assert.Equal(title, Field<GroupBox>(window, "grpbxCurrentReadings").Text);

        clsTest test = clsTest.LoadTest(Directory.GetFiles(PartFolder, "*.xml").Single());
        Assert.Equal(passed, test.TestPassed);
        Assert.Contains(test.TgDTemperatures + " °C", Field<Label>(window, "lblCurrentResults").Text);

        // Printed twice, the report grades the same TgD each time.
        for (int i = 0; i < 2; i++)
            WithDialogs(() => Click(window, "mnuitmPrint"), d =>
            {
                // The report viewer's Text holds the report parameters as "name: value", which the
                // assertions search.
                string text = d.Controls.OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single().Text;
                Assert.Contains("pCurve0Results: " + test.TgDTemperatures, text);
                Assert.Contains("pCurve0Pass: " + title, text);
            });
    }

    // Saved tests whose results are known by hand, opened with [F4] Open. Point i is taken at
    // 2i seconds; each line is D over temperature T.
    // Linear, help lines .005 to .1: the baseline through (50, .002) (60, .003) (70, .004) is
    //   D = .002 + .0001(T - 50); the steep line through the points from .005 to .1, (80, .006)
    //   (90, .020), is D = .006 + .0014(T - 80); they meet where .0013 T = .103: T = 79.23.
    //   (From HelpLineMid, which a Linear test reads back as .008, only (90, .020) would be left.)
    // The same with UseLowDValueTangent: the baseline is D = .002, the lowest D before .005; it
    //   meets the steep line at T = 80 - .004 / .0014 = 77.14.
    // Danfoss, help lines .008, .015 and .1: the baseline is D = .002; the steep line from
    //   HelpLineMid, through (90, .02) (100, .04) (110, .06), is D = .02 + .002(T - 90): T = 81.
    //   With (80, .01) from HelpLineMin the rise bends, and the line would meet at 77.06.
    // DF, DwellTime 3: the D at 3 s lies halfway between .002 at 2 s and .006 at 4 s: .004.
    [Theory]
    [InlineData(eTestMethod.Linear, false, "50:.002 60:.003 70:.004 80:.006 90:.020 100:.2", "79.2")]
    [InlineData(eTestMethod.Linear, true, "50:.002 60:.003 70:.004 80:.006 90:.020 100:.2", "77.1")]
    [InlineData(eTestMethod.Danfoss, false, "50:.002 60:.002 70:.002 80:.01 90:.02 100:.04 110:.06 120:.2", "81.0")]
    [InlineData(eTestMethod.DF, false, "50:.001 50:.002 50:.006", ".00400")]
    public void OpenShowsTheResultOfTheSavedPoints(eTestMethod method, bool useLowDValueTangent, string points, string result)
    {
        // HelpLineMin is .005 for Linear and .008 otherwise, as the worked results above assume;
        // DwellTime only matters for DF.
        clsTest test = new clsTest { PartNumber = "P1", TestMethod = method, HelpLineMin = method == eTestMethod.Linear ? 0.005M : 0.008M, HelpLineMid = 0.015M, HelpLineMax = 0.1M, DwellTime = 3 };
        string[] pairs = points.Split(' ');
        // Each "T:D" pair becomes point i at 2000·i ms, so "80:.006" at index 3 is 6000 ms, 80 °C,
        // D .006, all with capacitance 150.
        for (int i = 0; i < pairs.Length; i++)
            test.AddPoint(2000 * i, decimal.Parse(pairs[i].Split(':')[0]), decimal.Parse(pairs[i].Split(':')[1]), 150);
        Directory.CreateDirectory(PartFolder);
        Assert.True(test.SaveTest(Path.Combine(PartFolder, "known.xml")));
        // This flag picks the baseline through the lowest D, giving 77.1 instead of 79.2 for the
        // same points.
        m_run.Configuration.UseLowDValueTangent = useLowDValueTangent;
        Form window = m_run.Open();
        // Mono's open dialog: the file name goes in its empty combo box, then Open.
        WithDialogs(() => PressKey(window, Keys.F4), d =>
        {
            d.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = Path.Combine(PartFolder, "known.xml");
            d.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
        });
        // The shown value is rounded as formatted, 79.23 as 79.2 and .004 as .00400, and the ": "
        // before and " " after keep a longer number from matching.
        Assert.Contains(": " + result + " ", Field<Label>(window, "lblCurrentResults").Text);
    }

    [Fact]
    public void ADFRunRecordsTheDwellTimeAndItsResultIsTheDValueThere()
    {
        m_run.StartSimulator("SR715_D=0.00150", "SR715_D_STEP=0.0001");
        // A DF part with a dwell time of 2 s and a minimum temperature of 60.
        m_run.ChangePart(p => { p.TestMethod = eTestMethod.DF; p.TemperatureMin = "60"; p.DwellTime = 2; });
        Form window = m_run.Open();
        // Three prompts for DF: the test prompt, the DF warning and the insert-sample prompt.
        StartTest(window, 3);
        Assert.True(Pump(() => Status(window).Contains("Saved test as"), 20000), Status(window));

        clsTest test = clsTest.LoadTest(Directory.GetFiles(PartFolder, "*.xml").Single());
        Assert.True(test.TestPoints.Last().MilliSecondsPassed >= 2000);
        // The assertion expects recording to begin only near TemperatureMin: from 25 °C at 10 °C
        // per second, 60 is reached after 3.5 s.
        Assert.InRange(test.TestPoints.First().Temperature, 60, 80);
        // The result is D read at the dwell time of 2 s, written with cDValueFormat.
        Assert.Equal(test.GetDValueAtTime(2).ToString(Constants.cDValueFormat), test.TgDTemperatures);
        Assert.Contains(Constants.cMWlblCurrentResultsDF + ": " + test.TgDTemperatures, Field<Label>(window, "lblCurrentResults").Text);
        WithDialogs(() => Click(window, "mnuitmPrint"), d =>
        {
            string text = d.Controls.OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single().Text;
            Assert.Contains("pLabelResults: " + Constants.cMWlblCurrentResultsDF, text);
            Assert.Contains("pCurve0Results: " + test.TgDTemperatures, text);
        });
    }

    [Fact]
    public void WithTheSensorsStartTestTheDetectedSampleStartsTheRun()
    {
        m_run.StartSimulator();
        // With the sample sensor enabled and StartTest as its action, the run waits for the sample
        // in place of the insert-sample prompt, so only the test prompt is answered below.
        m_run.Configuration.WatchDogSettings.SampleSensorEnabled = true;
        m_run.Configuration.SampleSensorAction = eSampleSensorAction.StartTest;
        Form window = m_run.Open();
        WithDialogs(() => Click(window, "mnuitmStart"), Ok);
        Assert.True(Pump(() => Step(window) == "WaitingForSample", 10000), Step(window));
        // Without the sensor input the step stays WaitingForSample for at least a second.
        Assert.False(Pump(() => Step(window) != "WaitingForSample", 1000));
        // Input 0 of board 1003 is the watchdog's SampleSensorPin, so setting it makes the sensor
        // see the sample.
        Environment.SetEnvironmentVariable("PHIDGETS_INPUTS", "1003:0");
        Assert.True(Pump(() => Step(window) == "Testing", 5000), Step(window));
    }

    [Fact]
    public void TheExitWarningsNoKeepsTheWindowAndItsComponents()
    {
        m_run.StartSimulator();
        Form window = m_run.Open();
        StartTest(window);
        string text = null;
        // Closing during a run asks the exit warning; No keeps the window open and the components
        // running, and the fixture's Dispose stops them.
        WithDialogs(() => window.Close(), d => { text = TextOf(d); d.DialogResult = DialogResult.No; });
        Assert.Equal(Constants.cMWTExitProgramWarning, text);
        Assert.True(window.Visible);
        Assert.True(Field<bool>(window, "componentsRunning"));
    }

    [Fact]
    public void F5ShowsTheTestPromptAndInTheCatalogAddsAPart()
    {
        // No simulator is started; F5 only shows the prompt, which WithDialogs closes after its
        // text is taken.
        Form window = m_run.Open();
        string prompt = null;
        WithDialogs(() => PressKey(window, Keys.F5), d => prompt = TextOf(d));
        Assert.Equal(string.Format(Constants.cMWTTestPartPromptRound, "Linear", "P1", 0.0M, "mm", "Copper"), prompt);

        using (frmPartCatalog catalog = new frmPartCatalog(m_run.Configuration, null))
        {
            catalog.Show();
            // In the catalog F5 switches the form to its Add state, read through the private
            // FormState property.
            PressKey(catalog, Keys.F5);
            Assert.Equal("Add", typeof(frmPartCatalog).GetProperty("FormState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(catalog).ToString());
        }
    }

    // Under a culture with a decimal comma the module's "25.0" still reads 25 °C.
    [Fact]
    public void CancelStopsTheComponentsWithoutSaving()
    {
        m_run.StartSimulator();
        // A slower rise of 1 °C per second keeps the first point within 25 to 45 °C.
        Environment.SetEnvironmentVariable("USB2001TC_DEGC_PER_S", "1");
        // DefaultThreadCurrentCulture applies to threads started afterwards, which is why it is
        // set before Open; the fixture's Dispose resets it to null.
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo("de-DE");
        Form window = m_run.Open();
        StartTest(window);
        Assert.True(Pump(() => Field<clsTest>(window, "currentTest").TestPoints.Count > 0, 10000));
        Assert.InRange(Field<clsTest>(window, "currentTest").TestPoints[0].Temperature, 25, 45);
        // Clicking Start while testing cancels the run.
        Click(window, "mnuitmStart");
        Assert.False(Field<bool>(window, "componentsRunning"));
        // No part folder appears within 1.5 s, so nothing was saved, and the test counter below
        // stays 0.
        Assert.False(Pump(() => Directory.Exists(PartFolder), 1500));
        Assert.Equal(0UL, clsTestsPerformed.LoadTestsPerformed(Application.StartupPath).TestsPerformed);
    }

    [Fact]
    public void OpenRefusesAFileThatIsNotATestAndTakesASavedOne()
    {
        SavedTest();
        Form window = m_run.Open();
        string texts = "";
        // The catalog file is not a test; two dialogs are expected, and their texts are joined so
        // the assertion does not depend on their order.
        WithDialogs(() => Invoke(window, "OpenTest", Path.Combine(m_run.Dir, "PartCatalog.xml")),
            d => texts += TextOf(d), d => texts += TextOf(d));
        Assert.Contains(Constants.cMWTUnableToOpenTestFile, texts);
        // A refused file leaves currentTest null.
        Assert.Null(Field<clsTest>(window, "currentTest"));

        // OpenTest is invoked directly, so no file dialog is needed.
        Invoke(window, "OpenTest", Path.Combine(PartFolder, "saved.xml"));
        Assert.Equal("S-7", Field<clsTest>(window, "currentTest").SampleNumber);
        Assert.NotNull(Field<PictureBox>(window, "pctbxCurve").Image);
    }

    [Theory]
    [InlineData(ePaperSize.A4, typeof(frmTestResultsReportA4))]
    [InlineData(ePaperSize.Letter, typeof(frmTestResultsReportLetter))]
    public void PrintShowsTheCurrentTestInTheResultsReport(ePaperSize paperSize, Type report)
    {
        SavedTest();
        // PaperSize selects which report form Print opens.
        m_run.Configuration.PaperSize = paperSize;
        Form window = m_run.Open();
        Invoke(window, "OpenTest", Path.Combine(PartFolder, "saved.xml"));
        string text = null;
        WithDialogs(() => Click(window, "mnuitmPrint"), d =>
        {
            Assert.IsType(report, d);
            text = d.Controls.OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single().Text;
        });
        Assert.Contains("Ann", text);
        Assert.Contains("S-7", text);
        // The report shows the file as part folder and name joined by a backslash without the
        // extension, whatever separator Path.Combine used.
        Assert.Contains(@"P1\saved", text);
        Assert.Contains("pCurve0CurveLineStyle: Solid", text);
        Assert.Contains("pCurve0TangentColor: Red", text);

        // A test of a single point has no time to work out a heat rate from, and prints.
        clsTest single = new clsTest { PartNumber = "P1" };
        single.AddPoint(0, 30, 0.0015M, 150);
        Assert.True(single.SaveTest(Path.Combine(PartFolder, "single.xml")));
        Invoke(window, "OpenTest", Path.Combine(PartFolder, "single.xml"));
        WithDialogs(() => Click(window, "mnuitmPrint"), d => text = d.Controls.OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single().Text);
        Assert.Contains(@"P1\single", text);
    }

    [Fact]
    public void ReferenceSavesTheChosenTypeOutsideTheCountedFiles()
    {
        SavedTest();
        Form window = m_run.Open();
        Invoke(window, "OpenTest", Path.Combine(PartFolder, "saved.xml"));
        // Deleting the saved file first means any .xml found afterwards in the part folder came
        // from Save Reference.
        File.Delete(Path.Combine(PartFolder, "saved.xml"));
        WithDialogs(() => Click(window, "mnuitmSaveReference"), d =>
        {
            Field<RadioButton>(d, "rdbtnHigh").Checked = true;
            Field<Button>(d, "btnOk").PerformClick();
        });
        Assert.Equal("S-7", clsTest.LoadTest(Path.Combine(PartFolder, "Reference", "High.xml")).SampleNumber);
        // Directory.GetFiles searches only the top folder, so High.xml in the Reference subfolder
        // is not counted.
        Assert.Empty(Directory.GetFiles(PartFolder, "*.xml"));
    }

    // The primary block's board is missing, so its thread ends while the secondary's runs.
    [Fact]
    public void EachBlocksThreadReportsItsOwnStatus()
    {
        // 9999 is none of the fixture's PHIDGETS_BOARDS (1001, 1002, 1003), so the primary block
        // finds no board.
        m_run.Configuration.BlockPrimarySettings.SerialNumber = "9999";
        // A rate of 0 keeps the temperature at 25 °C throughout.
        Environment.SetEnvironmentVariable("USB2001TC_DEGC_PER_S", "0");
        Form window = m_run.Open();
        WithDialogs(() => Click(window, "mnuitmStart"), Ok);
        // The primary thread's CheckStatus turns false within 3 s while the secondary's stays
        // true.
        Assert.True(Pump(() => !Field<clsIOBoardThread>(window, "ioBoardPrimaryThread").CheckStatus(), 3000));
        Assert.True(Field<clsIOBoardThread>(window, "ioBoardSecondaryThread").CheckStatus());
    }

    [Fact]
    public void AThreadErrorIsShownInTheErrorMessageBox()
    {
        // No board has serial 9999, so the watchdog thread fails.
        m_run.Configuration.WatchDogSettings.SerialNumber = "9999";
        Form window = m_run.Open();
        string text = null;
        WithDialogs(() =>
        {
            Click(window, "mnuitmStart");
            // Pumping inside the action keeps WithDialogs' timer alive until the error box has
            // been handled; returning right after the click would dispose the timer first.
            Pump(() => text != null, 5000);
        }, Ok, d =>
        {
            // The first handler (Ok) answers the test prompt, this one the error box.
            Assert.IsType<frmErrorMessageBox>(d);
            text = TextOf(d);
        });
        Assert.Contains("Watchdog", text);
        Assert.Contains("PhidgetException 13", text);
    }
}
