/*
 * The tests click the main window's Troubleshoot, Calibrate and Auto Detect menu items against a
 * simulator started through NovaRunFixture. They check the text of the dialogs those clicks raise,
 * or the calibration history saved under the application's startup path. Each test starts the
 * simulator and sets configuration before Open creates the window. Environment variables set
 * partway through a test change what the simulated devices report on the next click.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nova1200;
using Xunit;
using static NovaRunFixture;

// The main window's Troubleshoot, Calibrate and Auto Detect against the stand-ins, and the
// password that PasswordPrompts AsNeeded asks for.
public class NovaToolsTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own fixture, which Dispose
    /// releases.
    /// </summary>
    readonly NovaRunFixture m_run = new NovaRunFixture();

    public void Dispose()
    {
        m_run.Dispose();
    }

    /// <summary>
    /// The failing and refused calibrations expect this to return null, so no history may exist
    /// when nothing was calibrated.
    /// </summary>
    static clsCalibrations History()
    {
        return clsCalibrations.LoadCalibrations(Application.StartupPath, false);
    }

    [Fact]
    public void TroubleshootShowsTheBridgesRawReadingIdleAndWhileTheComponentsRun()
    {
        m_run.StartSimulator("SR715_D=0.00234");
        Environment.SetEnvironmentVariable("USB2001TC_DEGC_PER_S", "0");
        Form window = m_run.Open();
        string text = null;
        // Idle, no error box follows the reading: the thermocouple is opened for it.
        WithDialogs(() => Click(window, "mnuitmTroubleshoot"), d => text = TextOf(d));
        Assert.Contains("Value returned from bridge:1.5000E-10,0.00234", text);
        StartTest(window);
        // Waits up to 10000 for a first test point, so the second Troubleshoot runs while the
        // components are running.
        Assert.True(Pump(() => Field<clsTest>(window, "currentTest").TestPoints.Count > 0, 10000));
        WithDialogs(() => Click(window, "mnuitmTroubleshoot"), d => text = TextOf(d));
        Assert.Contains("Value returned from bridge:1.5000E-10,0.00234", text);
        Assert.Contains("DValue:0.00234", text);
        // Points must keep growing after Troubleshoot, showing that the reading did not stop the
        // running test.
        int points = Field<clsTest>(window, "currentTest").TestPoints.Count;
        Assert.True(Pump(() => Field<clsTest>(window, "currentTest").TestPoints.Count > points, 10000));
    }

    [Fact]
    public void CalibrateAddsTheBridgesGainAndOffsetToTheHistory()
    {
        m_run.StartSimulator();
        // Set before Open; the current bridge entry must then carry exactly these values, with
        // examination "1".
        m_run.Configuration.BridgeSettings.CalibrationGain = 1.02M;
        m_run.Configuration.BridgeSettings.CalibrationOffset = 0.0001M;
        Form window = m_run.Open();
        Click(window, "mnuitmCalibrate");
        clsCalibrationBridge entry = History().GetBridgeCalibration(Constants.cCalibrationCurrent);
        Assert.Equal("1", entry.Examination);
        Assert.Equal(1.02M, entry.Gain);
        Assert.Equal(0.0001M, entry.Offset);
    }

    [Fact]
    public void AFailingCalibrationStepShowsItsMessageAndAddsNoEntry()
    {
        // The simulator argument makes a calibration step fail, and the dialog must show the open
        // circuit message.
        m_run.StartSimulator("SR715_CAL=0,3,0");
        Form window = m_run.Open();
        string text = null;
        WithDialogs(() => Click(window, "mnuitmCalibrate"), d => text = TextOf(d));
        Assert.Contains("The open circuit impedance was too low.", text);
        Assert.Null(History());
    }

    [Fact]
    public void AWrongPasswordStopsCalibrate()
    {
        m_run.StartSimulator();
        m_run.Configuration.PasswordPrompts = ePasswordPromptMethod.AsNeeded;
        Form window = m_run.Open();
        bool errorShown = false;
        WithDialogs(() => Click(window, "mnuitmCalibrate"), d =>
        {
            Assert.Contains(Constants.cGTTPasswordAdministratorInstructions, TextOf(d));
            d.Controls["txbxPassword"].Text = m_run.Configuration.TestPassword;
            ((Button)d.Controls["btnOk"]).PerformClick();
            // Checked before Cancel: the rejected password keeps the dialog open with its error
            // label shown.
            errorShown = d.Visible && d.Controls["lblErrorMessage"].Visible && d.Controls["lblErrorMessage"].Text == Constants.cGTlblPasswordErrorMessage;
            ((Button)d.Controls["btnCancel"]).PerformClick();
        });
        Assert.True(errorShown);
        Assert.Null(History());
    }

    [Fact]
    public void AutoDetectListsTheBoardsThermocouplesAndSerialPorts()
    {
        m_run.StartSimulator();
        Form window = m_run.Open();
        string text = null;
        WithDialogs(() => Click(window, "mnuitmAutoDetect"), d => text = TextOf(d));
        // Thermocouple and Link come from the statically imported NovaRunFixture.
        Assert.Contains("1001, 1002, 1003", text);
        Assert.Contains(Thermocouple + ", USB-2001-TC::01ABCDF0", text);
        Assert.Contains(Link, text);
        // A single thermocouple and two boards are listed as well.
        Environment.SetEnvironmentVariable("DAQFLEX_DEVICES", "USB-2001-TC:01ABCDEF");
        Environment.SetEnvironmentVariable("PHIDGETS_BOARDS", "1001,1002");
        WithDialogs(() => Click(window, "mnuitmAutoDetect"), d => text = TextOf(d));
        // After the overrides, the lists are separated by newlines rather than repeated entries.
        Assert.Contains("I/O boards: 1001, 1002\nThermocouples: " + Thermocouple + "\n", text);
    }
}
