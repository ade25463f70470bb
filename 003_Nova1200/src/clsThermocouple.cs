/*
 * Drives one or two USB DAQ thermocouple blocks through the DAQFlex library, and offers a
 * no-hardware mode (model None) that opens without any device and reads a fixed 5. The settings
 * object picks the model, the device names, the reading delay and the per-block calibration. The
 * open flag and the two device handles are state shared by every method. Assigning new settings
 * first closes whatever is open. OpenThermocouple must succeed before RequestReading returns real
 * values. Opening and reading each retry up to ten times before the last exception reaches the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MeasurementComputing.DAQFlex;

namespace Nova1200 {
    public class clsThermocouple {

    #region Variables

        /// <summary>
        /// Set by OpenThermocouple and cleared by CloseThermocouple; RequestReading and
        /// Troubleshoot only do real work while it is true.
        /// </summary>
        private bool thermocoupleOpen = false;

        /// <summary>
        /// Created once in OpenThermocouple and reused by later attempts and calls while non-null;
        /// CloseThermocouple releases them and sets them back to null, so the next open creates
        /// fresh handles. The secondary stays null unless the settings name a second device.
        /// </summary>
        private DaqDevice devicePrimary;
        private DaqDevice deviceSecondary;

        private clsThermocoupleSettings _ThermocoupleSettings;


    #endregion

    #region Properties
        public clsThermocoupleSettings ThermocoupleSettings {
            get { return this._ThermocoupleSettings; }
            set {
                // Closing must come before the assignment, because CloseThermocouple chooses its
                // release path from the model in the settings still held, so handles opened under
                // the old settings are released first.
                if (this.thermocoupleOpen || this.devicePrimary != null || this.deviceSecondary != null)
                {
                    this.CloseThermocouple();
                }
                this._ThermocoupleSettings = value;
            }
        }

        private int[] _ReadChannels = new int[0];
        public int[] ReadChannels
        {
            get { return this._ReadChannels; }
            set { this._ReadChannels = value; }
        }
        #endregion

        public clsThermocouple()
        {
        }

        public bool OpenThermocouple()
        {
            // The loop stops as soon as the flag is set. An attempt that throws waits 500 ms. An
            // attempt that ends unopened without throwing, such as a model matching neither case,
            // retries at once, so ten such passes end quickly and return false.
            for (int i = 0; i < 10 && !this.thermocoupleOpen; ++i)
            {
                try
                {
                    switch (this.ThermocoupleSettings.ThermocoupleModel)
                    {
                        // Nothing to open, so the test counts as open at once; it pairs with the
                        // fixed reading in RequestReading.
                        case eThermocoupleModel.None:
                            this.thermocoupleOpen = true;
                            break;
                        case eThermocoupleModel.MCUSB2001TC:
                            {
                                // Identifying overlapping instances of the MCUSB or MCUSBDAC.
                                string[] supportedDevices = DaqDeviceManager.GetDeviceNames(DeviceNameFormat.NameAndSerno);
                                // Every throw in this case lands in the catch below, so missing
                                // hardware is tried ten times, with nine 500 ms waits (4.5 s),
                                // before the last exception reaches the caller.
                                if (supportedDevices.Length == 0)
                                {
                                    throw new Exception("Thermocouple " + this.ThermocoupleSettings.Block + ":  No DAQ accessible board found in system.");
                                }

                                // Check the primary block.
                                if (!supportedDevices.Contains(this.ThermocoupleSettings.DeviceNamePrimary) || this.ThermocoupleSettings.DeviceNamePrimary == null)
                                {
                                    throw new Exception("Thermocouple " + this.ThermocoupleSettings.Block + ":  Device name (" + this.ThermocoupleSettings.DeviceNamePrimary + ") was not found.");
                                }

                                // Check the secondary block, if configured.
                                if (this.ThermocoupleSettings.DeviceNameSecondary != null)
                                {
                                    if (!supportedDevices.Contains(this.ThermocoupleSettings.DeviceNameSecondary))
                                    {
                                        throw new Exception("Thermocouple " + this.ThermocoupleSettings.Block + ":  Device name (" + this.ThermocoupleSettings.DeviceNameSecondary + ") was not found.");
                                    }
                                }

                                // Identify the instance name of the device.
                                if (this.devicePrimary == null) {
                                    this.devicePrimary = DaqDeviceManager.CreateDevice(this.ThermocoupleSettings.DeviceNamePrimary);
                                }

                                if (this.devicePrimary != null)
                                {
                                    // Sends the sensor type setting and an LED flash command to
                                    // the block, with the command text passed exactly as written.
                                    this.devicePrimary.SendMessage("AI{0}:SENSOR=TC/K");
                                    this.devicePrimary.SendMessage("DEV:FlashLED/5");
                                    // The flag is set when either device is configured. A primary
                                    // that could not be created only shows a message and does not
                                    // throw, so that case does not go through the catch delay.
                                    this.thermocoupleOpen = true;
                                }
                                else
                                {
                                    System.Windows.Forms.MessageBox.Show("Thermocouple " + this.ThermocoupleSettings.Block + ":  Device " + this.ThermocoupleSettings.DeviceNamePrimary + " could not be opened.");
                                }


                                // If there's a secondary block configured, configure it.
                                if (this.ThermocoupleSettings.DeviceNameSecondary != null)
                                {
                                    if (this.deviceSecondary == null)
                                    {
                                        this.deviceSecondary = DaqDeviceManager.CreateDevice(this.ThermocoupleSettings.DeviceNameSecondary);
                                    }

                                    if (this.deviceSecondary != null)
                                    {
                                        this.deviceSecondary.SendMessage("AI{0}:SENSOR=TC/K");
                                        this.deviceSecondary.SendMessage("DEV:FlashLED/5");
                                        this.thermocoupleOpen = true;
                                    }
                                    else
                                    {
                                        System.Windows.Forms.MessageBox.Show("Thermocouple " + this.ThermocoupleSettings.Block + ":  Device " + this.ThermocoupleSettings.DeviceNamePrimary + " could not be opened.");
                                    }
                                }

                            }
                            break;
                    }
                }
                catch (Exception)
                {
                    if (i < 9)
                    {
                        // A failed attempt waits 500 ms before retrying. The last failed attempt
                        // throws its error.
                        System.Threading.Thread.Sleep(500);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            return (this.thermocoupleOpen);
        }

        public bool CloseThermocouple()
        {
            // With no settings there is nothing to release, and the result just reflects the
            // current flag.
            if (this.ThermocoupleSettings != null)
            {
                switch (this.ThermocoupleSettings.ThermocoupleModel)
                {
                    case eThermocoupleModel.None:
                        this.thermocoupleOpen = false;
                        break;
                    case eThermocoupleModel.MCUSB2001TC:
                        if (this.devicePrimary != null)
                        {
                            DaqDeviceManager.ReleaseDevice(this.devicePrimary);
                            this.devicePrimary = null;
                            // Each release is followed by a 200 ms pause, so closing two blocks
                            // takes about 400 ms.
                            System.Threading.Thread.Sleep(200);
                        }
                        if (this.deviceSecondary != null)
                        {
                            DaqDeviceManager.ReleaseDevice(this.deviceSecondary);
                            this.deviceSecondary = null;
                            System.Threading.Thread.Sleep(200);
                        }
                        this.thermocoupleOpen = false;
                        break;
                }
            }

            // True means the thermocouple is now closed.
            return (!this.thermocoupleOpen);
        }

        public bool Reset()
        {
            bool success = false;
            // No device action is taken; both listed models report success, and any other model
            // reports false. Null settings throw here.
            switch (this.ThermocoupleSettings.ThermocoupleModel)
            {
                case eThermocoupleModel.None:
                    success = true;
                    break;
                case eThermocoupleModel.MCUSB2001TC:
                    success = true;
                    break;
            }

            return success;
        }

        public bool RequestReading(int pChannel, out DateTime pTimeread, out double pTemperature, bool readSecondary = false)
        {
            bool success = false;
            // Outputs are preset so that a false return still leaves defined values, though the
            // calibration step below may still change the temperature.
            pTemperature = 0;
            pTimeread = DateTime.MinValue;

            // Stops at the first parsed reading. While the flag is false no device is queried and
            // nothing throws, so all ten passes run without delay and false is returned.
            for (int i = 0; i < 10 && !success; ++i)
            {
                try
                {
                    if (this.thermocoupleOpen)
                    {
                        switch (this.ThermocoupleSettings.ThermocoupleModel)
                        {
                            case eThermocoupleModel.None:
                                // Return a fake temperature of 5.
                                System.Threading.Thread.Sleep(700);
                                pTemperature = 5;
                                pTimeread = DateTime.Now;
                                success = true;
                                break;
                            case eThermocoupleModel.MCUSB2001TC:
                                {
                                    string command = "?AI{0}:VALUE/DEGC";

                                    // The time stamp is taken just before the query is sent, not
                                    // when the reply arrives.
                                    pTimeread = DateTime.Now;
                                    MeasurementComputing.DAQFlex.DaqResponse response;
                                    if (readSecondary)
                                    {
                                        response = this.deviceSecondary.SendMessage(command);
                                    } else {
                                        response = this.devicePrimary.SendMessage(command);
                                    }


                                    // Instead of specific comms and cmd responses, just look for the "=".  Same thing, presumably.
                                    string teststring = response.ToString();
                                    // IndexOf gives -1 when there is no "=", so startpos becomes 0
                                    // and the attempt fails. Example: reply text ending in
                                    // "=23.456" is parsed with the invariant culture (decimal
                                    // point) and rounded to 23.5. Text that does not parse throws
                                    // and is retried through the catch.
                                    int startpos = teststring.IndexOf("=") + 1;

                                    if (startpos > 0) {
                                        string substring = teststring.Substring(startpos);
                                        pTemperature = Math.Round(Convert.ToDouble(substring, System.Globalization.CultureInfo.InvariantCulture), 1);
                                        success = true;
                                    }
                                    else
                                    {
                                        pTemperature = 0;
                                    }

                                    // The configured delay follows every query, whether or not it
                                    // parsed.
                                    System.Threading.Thread.Sleep(this.ThermocoupleSettings.ReadingDelay);
                                }
                                    break;
                        }
                    }

                    // Scale and adjust the value into °C according to thermocouple configuration.
                    if (readSecondary) {
                        // Calibration runs on every attempt, including failed ones, where it acts
                        // on 0, and in the no-hardware mode, where it acts on 5. Example: reading
                        // 100.0, gain 1.01, offset 2 gives 99.0. No rounding is applied after
                        // calibration.
                        pTemperature = (pTemperature * this.ThermocoupleSettings.CalibrationGainSecondary - this.ThermocoupleSettings.CalibrationOffsetSecondary);
                    } else {
                        pTemperature = (pTemperature * this.ThermocoupleSettings.CalibrationGainPrimary - this.ThermocoupleSettings.CalibrationOffsetPrimary);
                    }
                }
                catch (Exception) {
                    // Failures, including a null secondary handle when readSecondary is true, wait
                    // ReadingDelay ms and retry; the tenth failure rethrows.
                    if (i < 9) {
                        System.Threading.Thread.Sleep(this.ThermocoupleSettings.ReadingDelay);
                    } else {
                        throw;
                    }
                }
            }
            return (success);
        }

        public bool Troubleshoot()
        {
            bool success = false;
            // Only the flag is checked and no hardware is queried. When the thermocouple is not
            // open, a modal error dialog is shown and disposed before false is returned.
            if (this.thermocoupleOpen)
            {
                switch (this.ThermocoupleSettings.ThermocoupleModel)
                {
                    case eThermocoupleModel.None:
                        success = true;
                        break;
                    case eThermocoupleModel.MCUSB2001TC:
                        success = true;
                        break;
                }
            }
            else
            {
                frmErrorMessageBox errorMessageBox = new frmErrorMessageBox("clsThermocouple.Troubleshoot()", "Thermocouple not initialized.", null, null);
                errorMessageBox.ShowDialog();
                errorMessageBox.Dispose();
                success = false;
            }
            return (success);
        }

        /// <summary>
        /// Search the system for accessible thermocouples to support mapping to an instance name.
        /// </summary>
        /// <param name="pTimeoutSeconds">How long to try to find a device before giving up.</param>
        /// <returns>List of devices, if any.</returns>
        public string[] GetDeviceNames(int pTimeoutSeconds)
        {
            int secondsWaited = 0;
            string[] deviceNameList;
            List<string> deviceNames = null;

            try
            {
                // Get the device names that may be attached to the system.
                do
                {
                    // Polls once a second until at least one name is listed, for up to
                    // pTimeoutSeconds polls. Only names beginning with "USB-2001-TC:" are kept.
                    deviceNameList = DaqDeviceManager.GetDeviceNames(DeviceNameFormat.NameAndSerno);

                    // The do-while polls at least once even when pTimeoutSeconds is 0 or less.
                    // Example: timeout 3 with no devices polls three times, each followed by a 1 s
                    // sleep, and ends after about 3 s with null.
                    if (deviceNameList.Length < 1)
                    {
                        System.Threading.Thread.Sleep(1000);
                        secondsWaited++;
                    }
                    else
                    {
                        int count = deviceNameList.Length;
                        for (int i = 0; i < count; i++)
                        {
                            if (deviceNameList[i].Substring(0, 12) == "USB-2001-TC:")
                            {
                                if (deviceNames == null) {
                                    deviceNames = new List<string>();
                                }
                                deviceNames.Add(deviceNameList[i]);
                            }
                        }
                        // The first non-empty list ends polling even if none of its names match;
                        // in that case null is returned.
                        break;
                    }
                } while (secondsWaited < pTimeoutSeconds);

            }
            catch (Exception)
            {
                throw;
            }

            // Callers get null, not an empty array, on timeout or when no name matched.
            if (deviceNames != null) {
                return deviceNames.ToArray();
            } else {
                return null;
            }
        }

    }
}
