/*
 * Exception for watchdog communication failures; the message gets the "Communication error: "
 * prefix, the inner exception is kept, and Source is set to "WatchDog".
 */
using System;

namespace Nova1200
{
    public class WatchDogCommunicationError : Exception
    {
        private const string startMessage = "Communication error";

        public WatchDogCommunicationError(string Message, Exception inner)
            : base(string.Format("{0}: {1}", startMessage, Message), inner)
        {
            this.HelpLink = "WatchDogCommunicationError";
            this.Source = "WatchDog";
        }
    }
}
