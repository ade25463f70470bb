/*
 * Drives a capacitance bridge over a serial port, returning capacitance in picofarads and a
 * calibrated D value. OpenBridge has to succeed first: it checks that the configured port exists,
 * opens it with the values from BridgeSettings, checks the identification reply and sends a fixed
 * setup sequence. RequestReading, Troubleshoot and Calibrate then share the open SerialPort, while
 * Clear, Reset and CloseBridge recover or release it. The None model needs no hardware: it opens
 * at once, returns zero readings after a short sleep and never touches a port. BridgeSettings has
 * to be assigned before any call, since every method switches on its model.
 */
using System;
using System.IO.Ports;
using System.Linq;

namespace Nova1200
{
    public class clsBridge
    {
        //Private objects and variables
        SerialPort serialPort;
        /// <summary>
        /// Set by OpenBridge and cleared by CloseBridge or a failed OpenBridge. Troubleshoot and
        /// Calibrate refuse to use the port while it is false.
        /// </summary>
        bool bridgeOpen;

        //Private variables based on bridge model
        //For SCM9B5321
        private int requestReadingDelay = 400;  //The time in milliseconds to wait before requesting another reading from the bridge.

        //Public Member Variables
        private clsBridgeSettings _BridgeSettings;
        /// <summary>
        /// Every method reads this on each call, so changing the model or port name while the
        /// bridge is open affects the next call but not the settings already applied to the open
        /// port.
        /// </summary>
        public clsBridgeSettings BridgeSettings
        {
            get
            {
                return _BridgeSettings;
            }
            set
            {
                _BridgeSettings = value;
            }
        }

        //Constructors of class
        public clsBridge() { }

        /// <summary>
        /// Returns bridgeOpen after the attempt. For the serial model, a port name absent from
        /// SerialPort.GetPortNames leaves bridgeOpen at its previous value. An exception from
        /// serialPort.Open is not caught here and reaches the caller.
        /// </summary>
        public bool OpenBridge()
        {
            switch (BridgeSettings.BridgeModel)
            {
                case eBridgeModel.None:
                    bridgeOpen = true;
                    break;

                case eBridgeModel.StandardRegisterSCM9B5321:
                    // Linear search with an exact, case-sensitive string comparison; both the loop
                    // condition and the break end it at the first match.
                    bool FoundPortInList = false;
                    string[] ArrayOfPortNames = SerialPort.GetPortNames();
                    if (ArrayOfPortNames != null)
                    {
                        for (int APNIndex = 0; APNIndex < ArrayOfPortNames.Count() && !FoundPortInList; APNIndex++)
                        {
                            if (ArrayOfPortNames[APNIndex] == BridgeSettings.SerialPortName)
                            {
                                FoundPortInList = true;
                                break;
                            }
                        }
                    }
                    if (FoundPortInList)
                    {
                        // One SerialPort object is reused across reopen cycles. An already open
                        // one is closed first because settings such as PortName cannot be changed
                        // while the port is open.
                        if (serialPort == null)
                        {
                            serialPort = new global::System.IO.Ports.SerialPort();
                        }
                        else if (serialPort.IsOpen)
                        {
                            serialPort.Close();
                        }

                        // Write and read timeouts share TimeoutMilliSecs; they bound the blocking
                        // ReadLine and Write calls used by every later method.
                        serialPort.PortName = BridgeSettings.SerialPortName;
                        serialPort.BaudRate = BridgeSettings.BaudRate;
                        serialPort.DataBits = BridgeSettings.DataBits;
                        serialPort.Handshake = BridgeSettings.FlowControl;
                        serialPort.Parity = BridgeSettings.ParityMethod;
                        serialPort.StopBits = BridgeSettings.StopBitsUsed;
                        serialPort.WriteTimeout = _BridgeSettings.TimeoutMilliSecs;
                        serialPort.ReadTimeout = BridgeSettings.TimeoutMilliSecs;

                        serialPort.Open();
                        serialPort.DtrEnable = true;
                        serialPort.RtsEnable = true;
                        // The reading delay is split in half because RequestReading sleeps once
                        // after its command and once more before each read check. With 800 ms each
                        // sleep is 400 ms, and integer division turns 851 into 425.
                        requestReadingDelay = BridgeSettings.ReadingDelayMilliSecs / 2;
                        try
                        {
                            // Stale bytes are dropped so ReadLine returns the reply to *IDN? and
                            // not leftover output. The reply has to start with the exact
                            // 30-character identity prefix compared below, or the port is
                            // released.
                            serialPort.DiscardInBuffer();
                            serialPort.Write("*IDN?\n");
                            // On a wrong identity, break leaves the switch rather than just the
                            // try, so the method returns false with the port closed and set to
                            // null.
                            if (serialPort.ReadLine().Substring(0, 30) != "StanfordResearchSystems,SR715,")
                            {
                                serialPort.Close();
                                serialPort = null;
                                bridgeOpen = false;
                                break;
                            }
                            // The *ESE? reply is read and discarded. The sleeps that follow space
                            // out commands that get no reply to wait for; they add up to 1075 ms
                            // on every successful open.
                            serialPort.Write("*ESE?\n");
                            System.Threading.Thread.Sleep(500);
                            serialPort.ReadLine();
                            System.Threading.Thread.Sleep(25);
                            serialPort.Write("*PSC1\n");
                            System.Threading.Thread.Sleep(250);
                            serialPort.Write("*RST\n");
                            System.Threading.Thread.Sleep(100);
                            serialPort.Write("*CLS\n");
                            System.Threading.Thread.Sleep(25);
                            serialPort.Write("MMOD1\n");
                            System.Threading.Thread.Sleep(25);
                            serialPort.Write("RATE2\n");
                            System.Threading.Thread.Sleep(25);
                            serialPort.Write("PMOD3\n");
                            System.Threading.Thread.Sleep(25);
                            serialPort.Write("OUTF1\n");
                            System.Threading.Thread.Sleep(25);
                            serialPort.Write("FREQ2\n");
                            System.Threading.Thread.Sleep(25);
                            serialPort.Write("CONV1\n");
                            System.Threading.Thread.Sleep(25);
                            serialPort.Write("VOLT1.0\n");
                            System.Threading.Thread.Sleep(25);
                            serialPort.Write("RNGH0\n");
                            // bridgeOpen becomes true only after the whole sequence has been
                            // written without an exception.
                            bridgeOpen = true;
                        }
                        catch
                        {
                            // A timeout or short reply ends here. The port is closed and dropped,
                            // and bridgeOpen is cleared.
                            if (serialPort != null)
                            {
                                serialPort.Close();
                            }
                            serialPort = null;
                            bridgeOpen = false;
                        }

                    }
                    break;
            }
            return bridgeOpen;
        }

        /// <summary>
        /// Returns true when the bridge ends up closed. For the serial model, a null or already
        /// closed port leaves bridgeOpen true, so the result is false. *RST is written before
        /// Close, so a write timeout throws out of this method with the port still open.
        /// </summary>
        public bool CloseBridge()
        {
            // A bridge not marked open is treated as already closed, and the method returns true
            // without touching the port.
            if (bridgeOpen)
            {
                switch (BridgeSettings.BridgeModel)
                {
                    case eBridgeModel.None:
                        bridgeOpen = false;
                        break;

                    case eBridgeModel.StandardRegisterSCM9B5321:
                        if (serialPort != null)
                        {
                            if (serialPort.IsOpen)
                            {
                                serialPort.Write("*RST\n");
                                serialPort.Close();
                                bridgeOpen = false;
                            }
                        }
                        break;
                }
            }
            return !bridgeOpen;
        }

        /// <summary>
        /// Drops unread input and unsent output on an open port. The None model reports false and
        /// the serial model reports true even with no open port, so the result does not show
        /// whether anything was discarded.
        /// </summary>
        public bool Clear()
        {
            bool IsClear = false;
            switch (BridgeSettings.BridgeModel)
            {
                case eBridgeModel.None:
                    IsClear = false;
                    break;

                case eBridgeModel.StandardRegisterSCM9B5321:
                    if (serialPort != null)
                    {
                        if (serialPort.IsOpen)
                        {
                            serialPort.DiscardInBuffer();
                            serialPort.DiscardOutBuffer();
                        }
                    }
                    IsClear = true;
                    break;
            }
            return IsClear;
        }

        /// <summary>
        /// Writes *RST and returns true only when the port exists and is open; the None model
        /// returns false.
        /// </summary>
        public bool Reset()
        {
            bool IsReset = false;
            switch (BridgeSettings.BridgeModel)
            {
                case eBridgeModel.None:
                    IsReset = false;
                    break;

                case eBridgeModel.StandardRegisterSCM9B5321:
                    if (serialPort != null)
                    {
                        if (serialPort.IsOpen)
                        {
                            serialPort.Write("*RST\n");
                            IsReset = true;
                        }
                    }
                    break;
            }
            return IsReset;
        }

        /// <summary>
        /// Polls for one comma-separated reply of at least two fields: the first field is
        /// capacitance in farads and the second is the D value. All out values are set before any
        /// work, so a failed or None reading returns them zeroed. The calibration step at the end
        /// runs on every path, so an invalid reading still yields −CalibrationOffset. Example: a
        /// raw D of 0.03 with gain 2 and offset 0.01 gives 0.06 − 0.01 = 0.05. Exceptions are
        /// rethrown to the caller.
        /// </summary>
        public bool RequestReading(out DateTime timeread, out decimal dvalue, out long capacitance)
        {
            bool validReading = false;
            timeread = System.DateTime.Now;
            dvalue = 0;
            capacitance = 0;

            try
            {
                switch (BridgeSettings.BridgeModel)
                {
                    case eBridgeModel.None:
                        dvalue = 0;
                        capacitance = 0;
                        // Without this sleep, a caller that loops on readings would spin with no
                        // delay between them.
                        System.Threading.Thread.Sleep(750);
                        validReading = true;
                        break;

                    case eBridgeModel.StandardRegisterSCM9B5321:
                        string returnString = "";
                        decimal decValue = 0;
                        Double capacitanceValue = 0;
                        // Old replies are dropped so the line read below belongs to this command.
                        // One half-delay passes after the write and another before each check, so
                        // the first check comes after the full ReadingDelayMilliSecs. Ten retries
                        // allow at most 11 half-delays, 4.4 seconds at 400 ms.
                        serialPort.DiscardInBuffer();
                        serialPort.Write("STRT; *WAI;XALL?\n");
                        System.Threading.Thread.Sleep(requestReadingDelay);

                        // The loop ends on the first non-empty line, whether it parses or not.
                        // timeread is refreshed on each pass so it stamps the pass that read the
                        // reply.
                        for (int Retries = 0; ((Retries < 10) && (returnString == "")); Retries++)
                        {
                            timeread = System.DateTime.Now;
                            System.Threading.Thread.Sleep(requestReadingDelay);
                            int bytesToRead = serialPort.BytesToRead;
                            // Fewer than 11 waiting bytes counts as not yet ready. Otherwise
                            // ReadLine blocks until a newline or ReadTimeout, and a timeout throws
                            // out of the method.
                            if (bytesToRead > 10)
                            {
                                returnString = serialPort.ReadLine();
                                // ReadLine strips only the NewLine string, so a reply ending in
                                // \r\n keeps its \r, which is removed here before splitting.
                                if (returnString.Substring(returnString.Length - 1, 1) == "\r")
                                {
                                    returnString = returnString.Substring(0, returnString.Length - 1);
                                }
                                string[] split = returnString.Split(',');
                                // A line with fewer than two fields still ends the loop because
                                // returnString is non-empty, and validReading stays false.
                                if (split.Count() >= 2)
                                {
                                    // Both fields are parsed with en-US culture, so a period is
                                    // the decimal separator whatever the machine's locale.
                                    if (Double.TryParse(split[0], System.Globalization.NumberStyles.Any, global::System.Globalization.CultureInfo.GetCultureInfo("en-US"), out capacitanceValue))
                                    {
                                        // Values above 9e9 or below −9e9 are clamped to the Int32
                                        // limits, which clsBridgeThread posts as timeouts instead
                                        // of values. Otherwise farads become picofarads: 1.5e-10 F
                                        // × 1e12 = 150, and Convert.ToInt64 rounds to the nearest
                                        // whole number, ties to even.
                                        if (capacitanceValue > 9000000000d)
                                        {
                                            capacitance = Int32.MaxValue;
                                        }
                                        else if (capacitanceValue < -9000000000)
                                        {
                                            capacitance = Int32.MinValue;
                                        }
                                        else
                                        {
                                            //The output from the bridge is in Farads.  
                                            //The lines below adjust the output to picoFarads.
                                            capacitanceValue = capacitanceValue * 1000000000000;

                                            //The line below converts the return from a double to an integer.
                                            capacitance = System.Convert.ToInt64(capacitanceValue);
                                        }
                                    }
                                    else
                                    {
                                        capacitance = 0;
                                    }

                                    if (decimal.TryParse(split[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out decValue))
                                    {
                                        // decimal.Round rounds half to even, so 0.123455 becomes
                                        // 0.12346 and 0.123445 becomes 0.12344, before calibration
                                        // is applied.
                                        dvalue = decimal.Round(decValue, 5);
                                    }
                                    else
                                    {
                                        dvalue = 0;
                                    }
                                    // The reading counts as valid once two fields exist, even if
                                    // one or both failed to parse and became 0.
                                    validReading = true;
                                }
                            }
                            else
                            {
                                validReading = false;
                            }
                        }
                        if (returnString == "")
                        {
                            validReading = false;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            //Adjust the value based on the calibration offset and gain, adjustment values determined by calibration
            dvalue = (dvalue * BridgeSettings.CalibrationGain) - BridgeSettings.CalibrationOffset;
            return validReading;
        }

        /// <summary>
        /// Takes one reading and returns a text report of the raw line and its parsed fields.
        /// Unlike RequestReading, it reads once without checking BytesToRead, shows capacitance in
        /// farads and applies no calibration. A ReadLine timeout throws to the caller.
        /// </summary>
        public string Troubleshoot()
        {
            string ResultMessage = "";
            switch (BridgeSettings.BridgeModel)
            {
                case eBridgeModel.None:
                    ResultMessage = "No troubleshoot messages.";
                    break;

                case eBridgeModel.StandardRegisterSCM9B5321:
                    string receivedMessage = "";
                    Double receivedCapacitance = 0;
                    Double parsedValue = 0;
                    Double receivedDValue = 0;

                    if (bridgeOpen)
                    {
                        receivedMessage = "";
                        receivedCapacitance = 0;
                        parsedValue = 0;
                        receivedDValue = 0;
                        serialPort.DiscardInBuffer();
                        serialPort.Write("STRT; *WAI;XALL?\n");
                        // Two half-delays in a row wait the full ReadingDelayMilliSecs before the
                        // single read.
                        System.Threading.Thread.Sleep(requestReadingDelay);

                        System.Threading.Thread.Sleep(requestReadingDelay);
                        receivedMessage = serialPort.ReadLine();
                        // The report quotes the line before its trailing \r is removed.
                        ResultMessage = "Value returned from bridge:" + receivedMessage;
                        if (receivedMessage.Substring(receivedMessage.Length - 1, 1) == "\r")
                        {
                            receivedMessage = receivedMessage.Substring(0, receivedMessage.Length - 1);
                        }
                        string[] split = receivedMessage.Split(',');
                        if (split.Length >= 2)
                        {
                            if (Double.TryParse(split[0], System.Globalization.NumberStyles.Any, global::System.Globalization.CultureInfo.GetCultureInfo("en-US"), out parsedValue))
                            {
                                receivedCapacitance = parsedValue;
                            }
                            else
                            {
                                receivedCapacitance = 0;
                            }

                            if (Double.TryParse(split[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.GetCultureInfo("en-US"), out parsedValue))
                            {
                                receivedDValue = parsedValue;
                            }
                            else
                            {
                                receivedDValue = 0;
                            }
                            // Concatenating doubles uses the current culture, so the decimal
                            // separator shown follows the machine's locale even though parsing
                            // used en-US.
                            ResultMessage = ResultMessage + "\nCapacitance:" + receivedCapacitance;
                            ResultMessage = ResultMessage + "\nDValue:" + receivedDValue + "\n";
                        }
                        else
                        {
                            ResultMessage = ResultMessage + "\nUnable to split string.\n";
                        }
                    }
                    else
                    {
                        ResultMessage = "Bridge was not opened first.";
                    }
                        break;
            }
            return ResultMessage;
        }

        //Communicates to the bridge that a new calibration will be taking place
        public bool Calibrate()
        {
            // Sends three calibration queries, *CAL?0, *CAL?1 and *CAL?2, in that order. Each is
            // answered by a line whose first character is a status code. A status other than "0"
            // shows a modal error box and sets success to false, yet the later queries still run.
            // Codes 1 to 4 pick a message; any other code reuses the previous message or an empty
            // one. The None model reports success at once.
            bool success = false;
            string message = "";
            switch (BridgeSettings.BridgeModel)
            {
                case eBridgeModel.None:
                    success = true;
                    break;

                case eBridgeModel.StandardRegisterSCM9B5321:
                    string status = "";
                    string results = "";
                    if (bridgeOpen)
                    {
                        success = true;
                        serialPort.Write("*CAL?0\n");
                        // ReadLine waits up to ReadTimeout. A timeout, or an empty reply that
                        // makes Substring throw, leaves the method by exception.
                        status = serialPort.ReadLine().Substring(0, 1);
                        if (status != "0")
                        {
                            if (status == "1")
                            {
                                results = "Short Ciruit calibration:  Measurement Error (overload, etc.)";
                            }
                            else if (status == "2")
                            {
                                results = "Short Ciruit calibration:  The short circuit impedance was too high.";
                            }
                            else if (status == "3")
                            {
                                results = "Short Ciruit calibration:  Open Cirucit Calibration Error.  The open circuit impedance was too low.";
                            }
                            else if (status == "4")
                            {
                                results = "Short Ciruit calibration:  Standard Resistor Calibration Error.  The standard resistor calibration value was out of range.";
                            }
                            
                                    // ShowDialog blocks this thread until the box is closed, so
                                    // the remaining queries wait on the user.
                                    frmErrorMessageBox frmErrorMessageBoxToOpen = new frmErrorMessageBox("clsBridge.Troubleshoot()", results, null, null);
                                    frmErrorMessageBoxToOpen.ShowDialog();
                                    frmErrorMessageBoxToOpen.Dispose();
                            success = false;
                        }
                        serialPort.Write("*CAL?1\n");
                        status = serialPort.ReadLine().Substring(0, 1);
                        if (status != "0")
                        {
                            if (status == "1")
                            {
                                results = "Short Ciruit calibration:  Measurement Error (overload, etc.)";
                            }
                            else if (status == "2")
                            {
                                results = "Short Ciruit calibration:  The short circuit impedance was too high.";
                            }
                            else if (status == "3")
                            {
                                results = "Short Ciruit calibration:  Open Cirucit Calibration Error.  The open circuit impedance was too low.";
                            }
                            else if (status == "4")
                            {
                                results = "Short Ciruit calibration:  Standard Resistor Calibration Error.  The standard resistor calibration value was out of range.";
                            }

                            frmErrorMessageBox frmErrorMessageBoxToOpen = new frmErrorMessageBox("clsBridge.Troubleshoot()", results, null, null);
                            frmErrorMessageBoxToOpen.ShowDialog();
                            frmErrorMessageBoxToOpen.Dispose();
                            success = false;
                        }
                        serialPort.Write("*CAL?2\n");
                        status = serialPort.ReadLine().Substring(0, 1);
                        if (status != "0")
                        {
                            if (status == "1")
                            {
                                results = "Short Ciruit calibration:  Measurement Error (overload, etc.)";
                            }
                            else if (status == "2")
                            {
                                results = "Short Ciruit calibration:  The short circuit impedance was too high.";
                            }
                            else if (status == "3")
                            {
                                results = "Short Ciruit calibration:  Open Cirucit Calibration Error.  The open circuit impedance was too low.";
                            }
                            else if (status == "4")
                            {
                                results = "Short Ciruit calibration:  Standard Resistor Calibration Error.  The standard resistor calibration value was out of range.";
                            }

                            frmErrorMessageBox frmErrorMessageBoxToOpen = new frmErrorMessageBox("clsBridge.Troubleshoot()", results, null, null);
                            frmErrorMessageBoxToOpen.ShowDialog();
                            frmErrorMessageBoxToOpen.Dispose();
                            success = false;
                        }

                    }
                    else
                    {
                        message = "Bridge was not opened first.";
                        
                            // Calling without a prior successful OpenBridge reports through the
                            // same kind of box and returns false.
                            frmErrorMessageBox frmErrorMessageBoxToOpen = new frmErrorMessageBox("clsBridge.Troubleshoot()", message, null, null);
                            frmErrorMessageBoxToOpen.ShowDialog();
                            frmErrorMessageBoxToOpen.Dispose();
                        success = false;
                    }
                    break;
            }

            return success;
        }

    }
}
