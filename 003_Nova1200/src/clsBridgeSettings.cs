/*
 * Holds the serial and calibration settings for one bridge, plus a small exception type for bridge
 * communication failures. clsBridge reads the model, port parameters, timeout and reading delay
 * when it opens the port, and applies CalibrationGain and CalibrationOffset to every D value it
 * returns. The Valid* methods list, as strings, the choices a caller may offer for the current
 * model. The model-taking constructor fills in working defaults, including the first port the
 * system reports.
 */
using System;
using System.IO.Ports;

namespace Nova1200
{
    public class clsBridgeSettings
    {
        //Private instance variables
        private eBridgeModel _BridgeModel;
        private string _SerialPortName;
        private int _BaudRate = 9600;
        private int _DataBits = 8;
        private Handshake _FlowControl = Handshake.None;
        private Parity _ParityMethod = Parity.None;
        private StopBits _StopBitsUsed = StopBits.One;
        /// <summary>
        /// These field defaults apply to the parameterless constructor and differ from the model
        /// constructor: timeout 500 ms and reading delay 850 ms here, against 100 ms and 800 ms
        /// there.
        /// </summary>
        private int _TimeoutMilliSecs = 500;
        /// <summary>
        /// clsBridge halves this for each poll sleep, so 850 gives 425 ms per sleep.
        /// </summary>
        private int _ReadingDelayMilliSecs = 850;
        /// <summary>
        /// Gain 1 and offset 0 make the calibration step in clsBridge.RequestReading leave D
        /// unchanged: D × 1 − 0 = D.
        /// </summary>
        private decimal _CalibrationGain = 1;
        private decimal _CalibrationOffset;



        //Public get and set properties
        public eBridgeModel BridgeModel
        {
            get { return _BridgeModel; }
            set { _BridgeModel = value; }
        }

        public string SerialPortName
        {
            get
            {
                return _SerialPortName;
            }
            set
            {
                _SerialPortName = value;
            }
        }
        public int BaudRate
        {
            get
            {
                return _BaudRate;
            }
            set
            {
                _BaudRate = value;
            }
        }
        public int DataBits
        {
            get
            {
                return _DataBits;
            }
            set
            {
                _DataBits = value;
            }
        }
        public Handshake FlowControl
        {
            get
            {
                return _FlowControl;
            }
            set
            {
                _FlowControl = value;
            }
        }
        public Parity ParityMethod
        {
            get
            {
                return _ParityMethod;
            }
            set
            {
                _ParityMethod = value;
            }
        }
        public StopBits StopBitsUsed
        {
            get
            {
                return _StopBitsUsed;
            }
            set
            {
                _StopBitsUsed = value;
            }
        }
        public int TimeoutMilliSecs
        {
            get
            {
                return _TimeoutMilliSecs;
            }
            set
            {
                _TimeoutMilliSecs = value;
            }
        }
        public int ReadingDelayMilliSecs
        {
            get
            {
                return _ReadingDelayMilliSecs;
            }
            set
            {
                _ReadingDelayMilliSecs = value;
            }
        }

        /// <summary>
        /// Like the other Valid* methods, this switches on the stored model and returns null, not
        /// an empty array, for an enum value with no case.
        /// </summary>
        public string[] ValidBaudRates()
        {
            string[] results = null;
            switch (_BridgeModel)
            {
                case eBridgeModel.None:
                    results = new string[] { };
                    break;
                case eBridgeModel.StandardRegisterSCM9B5321:
                    results = new string[] { "9600", "19200" };
                    break;
            }
            return results;
        }
        public string[] ValidDataBits()
        {
            string[] results = null;
            switch (_BridgeModel)
            {
                case eBridgeModel.None:
                    results = new string[] { };
                    break;
                case eBridgeModel.StandardRegisterSCM9B5321:
                    results = new string[] { "7", "8" };
                    break;
            }
            return results;
        }
        public string[] ValidFlowControl()
        {
            string[] results = null;
            switch (_BridgeModel)
            {
                case eBridgeModel.None:
                    results = new string[] { };
                    break;
                case eBridgeModel.StandardRegisterSCM9B5321:
                    // Entries are enum names from ToString, so a caller can turn a choice back
                    // into the enum with Enum.Parse.
                    results = new string[] {  Handshake.None.ToString(),
                                                Handshake.RequestToSend.ToString(),
                                                Handshake.RequestToSendXOnXOff.ToString(),
                                                Handshake.XOnXOff.ToString()};

                    break;
            }
            return results;
        }
        public string[] ValidParity()
        {
            string[] results = null;
            switch (_BridgeModel)
            {
                case eBridgeModel.None:
                    results = new string[] { };
                    break;
                case eBridgeModel.StandardRegisterSCM9B5321:
                    results = new string[] {   Parity.Even.ToString(),
                                                Parity.Mark.ToString(),
                                                Parity.None.ToString(),
                                                Parity.Odd.ToString(),
                                                Parity.Space.ToString()};
                    break;
            }
            return results;
        }
        public string[] ValidStopBits()
        {
            string[] results = null;
            switch (_BridgeModel)
            {
                case eBridgeModel.None:
                    results = new string[] { };
                    break;
                case eBridgeModel.StandardRegisterSCM9B5321:
                    results = new string[] {   StopBits.None.ToString(),
                                                StopBits.One.ToString(),
                                                StopBits.OnePointFive.ToString(),
                                                StopBits.Two.ToString()};
                    break;
            }
            return results;
        }

        //Constructor of class
        public clsBridgeSettings() { }
        /// <summary>
        /// For None only the model is stored and the declared field defaults stay. For the serial
        /// model the port settings are set explicitly, with a shorter 100 ms timeout and an 800 ms
        /// reading delay, while calibration values keep their defaults.
        /// </summary>
        public clsBridgeSettings(eBridgeModel pBridgeModel)
        {
            switch (pBridgeModel)
            {
                case eBridgeModel.None:
                    BridgeModel = pBridgeModel;
                    break;

                case eBridgeModel.StandardRegisterSCM9B5321:
                    // With no serial ports present, SerialPortName stays null and
                    // clsBridge.OpenBridge then finds no match and opens no port.
                    string[] PortNames = SerialPort.GetPortNames();
                    BridgeModel = pBridgeModel;
                    if (PortNames.Length > 0)
                    {
                        SerialPortName = PortNames[0];
                    }
                    BaudRate = 9600;
                    DataBits = 8;
                    FlowControl = Handshake.None;
                    ParityMethod = Parity.None;
                    StopBitsUsed = StopBits.One;
                    TimeoutMilliSecs = 100;
                    ReadingDelayMilliSecs = 800;
                    break;
            }
        }

        /// <summary>
        /// Subtracted after the gain is applied, in the units of the D value.
        /// </summary>
        public decimal CalibrationOffset
        {
            get
            {
                return _CalibrationOffset;
            }
            set
            {
                _CalibrationOffset = value;
            }
        }
        public decimal CalibrationGain
        {
            get
            {
                return _CalibrationGain;
            }
            set
            {
                _CalibrationGain = value;
            }
        }
    }

    public class BridgeCommunicationError : Exception
    {
        private const string startMessage = "Communication error";

        /// <summary>
        /// The message is the fixed prefix, a colon and the given text, so "port lost" becomes
        /// "Communication error: port lost". HelpLink and Source are set here because
        /// clsBridgeThread.SendError copies both into the error it posts.
        /// </summary>
        public BridgeCommunicationError(string Message, Exception inner)
            : base(String.Format("{0}: {1}", startMessage, Message), inner)
        {
            this.HelpLink = "WatchDogCommunicationError";
            this.Source = "Bridge";
        }
    }
}
