/*
 * Stand-in for the DAQFlex driver library (stubs/DAQFlex): a device's reply to a message, and the
 * exception a failed message raises.
 */
using System;

namespace MeasurementComputing.DAQFlex
{
    public class DaqResponse
    {
        private readonly string m_text;

        /// <summary>
        /// The text holds the whole reply, "NAME=VALUE"; nothing reads the value apart.
        /// </summary>
        public DaqResponse(string text, double? value)
        {
            m_text = text;
        }

        public override string ToString()
        {
            return m_text;
        }
    }

    public class DaqException : Exception
    {
        public DaqException(string message) : base(message)
        {
        }
    }
}
