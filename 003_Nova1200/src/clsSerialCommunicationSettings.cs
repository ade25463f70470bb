/*
 * Holds serial port settings for XML storage. Every property is written as an attribute named
 * after the property. Values other than TimeOut are kept as strings with no validation, so
 * converting them into port settings is up to the consumer.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Nova1200
{
    public class clsSerialCommunicationSettings
    {
        private string mSerialPort;
        private string mBaudRate;
        private string mDataBits;
        private string mFlowControl;
        private string mParity;
        private string mStopBits;
        private int mTimeOut;

        /// <summary>
        /// An empty XmlAttribute takes the property name as the attribute name, so renaming a
        /// property changes the file format and stops older files from loading into it.
        /// </summary>
        [XmlAttribute()]
        public String SerialPort
        {
            get { return mSerialPort; }
            set { mSerialPort = value; }
        }

        [XmlAttribute()]
        public String BaudRate
        {
            get { return mBaudRate; }
            set { mBaudRate = value; }
        }

        [XmlAttribute()]
        public String DataBits
        {
            get { return mDataBits; }
            set { mDataBits = value; }
        }

        [XmlAttribute()]
        public String FlowControl
        {
            get { return mFlowControl; }
            set { mFlowControl = value; }
        }

        [XmlAttribute()]
        public String Parity
        {
            get { return mParity; }
            set { mParity = value; }
        }

        [XmlAttribute()]
        public String StopBits
        {
            get { return mStopBits; }
            set { mStopBits = value; }
        }

        /// <summary>
        /// Stored as a plain integer with no range check, and 0 is its value when the attribute is
        /// absent.
        /// </summary>
        [XmlAttribute()]
        public int TimeOut
        {
            get { return mTimeOut; }
            set { mTimeOut = value; }
        }
    }
}
