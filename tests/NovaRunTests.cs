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
    readonly NovaRunFixture m_run = new NovaRunFixture();

    public void Dispose()
    {
        m_run.Dispose();
    }

    string PartFolder
    {
        get { return Path.Combine(m_run.Dir, "P1"); }
    }

    clsTest SavedTest()
    {
        clsTest test = new clsTest { PartNumber = "P1", Operator = "Ann", SampleNumber = "S-7", TemperatureMax = 50 };
        test.AddPoint(0, 30, 0.0015M, 150);
        test.AddPoint(500, 40, 0.0016M, 150);
        Directory.CreateDirectory(PartFolder);
        string file = Path.Combine(PartFolder, "saved.xml");
        Assert.True(test.SaveTest(file));
        return test;
    }

    [Fact]
    public void RunRecordsPointsCompletesAtTheMaximumSavesCountsAndCools()
    {
        m_run.StartSimulator("SR715_D=0.00150", "SR715_D_STEP=0.0001");
        Form window = m_run.Open();
        Field<TextBox>(window, "txbxSampleID").Text = "S1";
        Environment.SetEnvironmentVariable("PHIDGETS_INPUTS", "1003:0");
        Click(window, "mnuitmStart");
        Assert.Equal(Constants.cMWmnuitmCancel, Field<ToolStripMenuItem>(window, "mnuitmStart").Text);
        Assert.Equal(1000, Field<clsIOBoardThread>(window, "ioBoardPrimaryThread").ioboard.heatTimeOn);
        Assert.Equal(Constants.cMWTNoSample, Field<Label>(window, "lblSample").Text);
        Assert.True(Pump(() => Status(window).Contains("Saved test as"), 20000), Status(window));
        Assert.Equal("", Field<Label>(window, "lblSample").Text);

        string file = Directory.GetFiles(PartFolder, "*.xml").Single();
        Assert.Contains("_S1.xml", file);
        clsTest test = clsTest.LoadTest(file);
        Assert.Equal("S1", test.SampleNumber);
        Assert.True(test.TestPoints.Count >= 3);
        Assert.All(test.TestPoints, p => Assert.True(p.DValue >= 0.0015M && p.Capacitance == 150 && p.Temperature >= 25));
        Assert.True(test.TestPoints.Last().DValue > test.TestPoints.First().DValue);
        Assert.True(test.TestPoints.Last().Temperature > test.TestPoints.First().Temperature);
        Assert.Equal(1UL, clsTestsPerformed.LoadTestsPerformed(Application.StartupPath).TestsPerformed);

        Environment.SetEnvironmentVariable("USB2001TC_DEGC_PER_S", "0");
        Environment.SetEnvironmentVariable("USB2001TC_DEGC", "15");
        Assert.True(Pump(() => Status(window).EndsWith(Constants.cMWTCurrentStatusReady), 5000), Status(window));
        Assert.Equal(Constants.cMWmnuitmStart, Field<ToolStripMenuItem>(window, "mnuitmStart").Text);
    }

    [Fact]
    public void CancelStopsTheComponentsWithoutSaving()
    {
        m_run.StartSimulator();
        Environment.SetEnvironmentVariable("USB2001TC_DEGC_PER_S", "1");
        Form window = m_run.Open();
        Click(window, "mnuitmStart");
        Assert.True(Pump(() => Field<clsTest>(window, "currentTest").TestPoints.Count > 0, 10000));
        Click(window, "mnuitmStart");
        Assert.False(Field<bool>(window, "componentsRunning"));
        Assert.False(Pump(() => Directory.Exists(PartFolder), 1500));
        Assert.Equal(0UL, clsTestsPerformed.LoadTestsPerformed(Application.StartupPath).TestsPerformed);
    }

    [Fact]
    public void OpenRefusesAFileThatIsNotATestAndTakesASavedOne()
    {
        SavedTest();
        Form window = m_run.Open();
        string texts = "";
        WithDialogs(() => Invoke(window, "OpenTest", Path.Combine(m_run.Dir, "PartCatalog.xml")),
            d => texts += TextOf(d), d => texts += TextOf(d));
        Assert.Contains(Constants.cMWTUnableToOpenTestFile, texts);
        Assert.Null(Field<clsTest>(window, "currentTest"));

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
        Assert.Contains(@"P1\saved", text);
    }

    [Fact]
    public void ReferenceSavesTheChosenTypeOutsideTheCountedFiles()
    {
        SavedTest();
        Form window = m_run.Open();
        Invoke(window, "OpenTest", Path.Combine(PartFolder, "saved.xml"));
        File.Delete(Path.Combine(PartFolder, "saved.xml"));
        WithDialogs(() => Click(window, "mnuitmSaveReference"), d =>
        {
            Field<RadioButton>(d, "rdbtnHigh").Checked = true;
            Field<Button>(d, "btnOk").PerformClick();
        });
        Assert.Equal("S-7", clsTest.LoadTest(Path.Combine(PartFolder, "Reference", "High.xml")).SampleNumber);
        Assert.Empty(Directory.GetFiles(PartFolder, "*.xml"));
    }

    [Fact]
    public void AThreadErrorIsShownInTheErrorMessageBox()
    {
        m_run.Configuration.WatchDogSettings.SerialNumber = "9999";
        Form window = m_run.Open();
        string text = null;
        WithDialogs(() =>
        {
            Click(window, "mnuitmStart");
            Pump(() => text != null, 5000);
        }, d =>
        {
            Assert.IsType<frmErrorMessageBox>(d);
            text = TextOf(d);
        });
        Assert.Contains("Watchdog", text);
        Assert.Contains("PhidgetException 13", text);
    }
}
