using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// The main window's tools: Troubleshoot, Calibrate (with the calibration history) and Auto
    /// Detect, and the password prompts that PasswordPrompts AsNeeded asks for.
    /// </summary>
    public partial class frmMainWindow
    {
        private void InitializeTools()
        {
            this.mnuitmTroubleshoot.Text = MWText("cFormTroubleShoot", Constants.cFormTroubleShoot);
            this.mnuitmCalibrate.Text = MWText("cFormCalibration", Constants.cFormCalibration);
            this.mnuitmAutoDetect.Text = MWText("cCFmnuitmAutoDetect", Constants.cCFmnuitmAutoDetect);
        }

        /// <summary>
        /// With PasswordPrompts AsNeeded, asks for the administrator password, or for either
        /// password when pAdministrator is false; true when the function may go on.
        /// </summary>
        private bool AskPassword(bool pAdministrator)
        {
            if (this.configuration.PasswordPrompts != ePasswordPromptMethod.AsNeeded)
            {
                return true;
            }
            if (pAdministrator)
            {
                return frmPassword.Ask(this.configuration, this.translation, Program.Translate(this.configuration, this.translation, Constants.cFormGeneral, "cGTTPasswordAdministratorInstructions", Constants.cGTTPasswordAdministratorInstructions), this.configuration.AdministratorPassword);
            }
            return frmPassword.Ask(this.configuration, this.translation, Program.Translate(this.configuration, this.translation, Constants.cFormGeneral, "cGTTPasswordValidPasswordInstructions", Constants.cGTTPasswordValidPasswordInstructions), this.configuration.TestPassword, this.configuration.AdministratorPassword);
        }

        /// <summary>
        /// Runs pAction on a bridge opened for it; a running bridge thread is stopped for that time,
        /// so that the two don't share the port, and started again after.
        /// </summary>
        private T WithBridge<T>(Func<clsBridge, T> pAction)
        {
            bool restart = this.componentsRunning;
            if (restart)
            {
                this.bridgeThread.RequestStop();
                while (this.bridgeThread.CheckStatus())
                {
                    System.Threading.Thread.Sleep(50);
                }
            }
            clsBridge bridge = new clsBridge();
            bridge.BridgeSettings = this.configuration.BridgeSettings;
            try
            {
                bridge.OpenBridge();
                return pAction(bridge);
            }
            finally
            {
                bridge.CloseBridge();
                if (restart)
                {
                    StartBridgeThread();
                }
            }
        }

        private void mnuitmTroubleshoot_Click(object sender, EventArgs e)
        {
            try
            {
                string result = WithBridge(b => b.Troubleshoot());
                MessageBox.Show(this, result, Constants.cFormTroubleShoot);
                if (this.componentsRunning && this.thermocoupleThread != null)
                {
                    this.thermocoupleThread.thermocouple.Troubleshoot();
                }
                else
                {
                    // Idle, the thermocouple is opened for it with the configured settings, as
                    // its thread opens it, and closed again.
                    clsThermocouple thermocouple = new clsThermocouple();
                    thermocouple.ThermocoupleSettings = this.configuration.ThermocoupleSettings;
                    thermocouple.OpenThermocouple();
                    thermocouple.Troubleshoot();
                    thermocouple.CloseThermocouple();
                }
            }
            catch (Exception ex)
            {
                ThreadError("clsBridge.Troubleshoot()", ex.Message, null, Constants.cHelpTroubleshooting);
            }
        }

        /// <summary>
        /// Calibrates the bridge; when it passes, the bridge's gain and offset become a new entry
        /// of the calibration history in the start folder.
        /// </summary>
        private void mnuitmCalibrate_Click(object sender, EventArgs e)
        {
            if (!AskPassword(true))
            {
                return;
            }
            try
            {
                if (WithBridge(b => b.Calibrate()))
                {
                    clsCalibrations calibrations = clsCalibrations.LoadCalibrations(Application.StartupPath);
                    clsCalibrationBridge calibration = new clsCalibrationBridge();
                    calibration.Completed = DateTime.Now;
                    calibration.Gain = this.configuration.BridgeSettings.CalibrationGain;
                    calibration.Offset = this.configuration.BridgeSettings.CalibrationOffset;
                    calibrations.AddBridgeCalibration(calibration);
                    calibrations.SaveCalibrations(Application.StartupPath);
                }
            }
            catch (Exception ex)
            {
                ThreadError("clsBridge.Calibrate()", ex.Message, null, Constants.cHelpCalibration);
            }
        }

        private void mnuitmAutoDetect_Click(object sender, EventArgs e)
        {
            if (!AskPassword(true))
            {
                return;
            }
            clsIOBoard ioboard = new clsIOBoard();
            List<string> boards = ioboard.GetIOBoardList(3);
            string[] thermocouples = new clsThermocouple().GetDeviceNames(3);
            string[] ports = SerialPort.GetPortNames();
            MessageBox.Show(this, "I/O boards: " + string.Join(", ", boards) + "\nThermocouples: " + (thermocouples == null ? "" : string.Join(", ", thermocouples)) + "\nSerial ports: " + string.Join(", ", ports), Constants.cCFmnuitmAutoDetect);
        }
    }
}
