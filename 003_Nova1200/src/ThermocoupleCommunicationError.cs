/*
 * Exception for thermocouple communication failures; it prefixes the message with "Communication
 * error: ", keeps the inner exception and names the block in Source.
 */
using System;

namespace Nova1200
{
    public class ThermocoupleCommunicationError : Exception
    {
        private const string startMessage = "Communication error";

        public ThermocoupleCommunicationError(string Message, Exception inner, eBlock block)
            : base(string.Format("{0}: {1}", startMessage, Message), inner)
        {
            this.HelpLink = "ThermocoupleCommunicationError";
            this.Source = "Thermocouple (" + block.ToString() + ")";
        }
    }
}
