/*
 * Keeps a sliding window of recent temperatures with their timestamps in two queues that Add keeps
 * the same length. Callers can read the average, the newest value, the count, and a rate from the
 * oldest to the newest sample. The window size defaults to 10 and must be at least 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nova1200
{
    public class clsRecentTemperatureQueue
    {
        int queueSize = 10;
        Queue<double> temperatureQueue = new Queue<double>();
        Queue<DateTime> timeQueue = new Queue<DateTime>();

        // Constructors
        public clsRecentTemperatureQueue(int pQueueSize = 10)
        {
            queueSize = pQueueSize;
        }

        // Main Functions
        public double Average()
        {
            // Throws InvalidOperationException until at least one value has been added.
            return temperatureQueue.Average();
        }

        public double Last()
        {
            if (temperatureQueue.Count == 0) { return 0.0; }
            return temperatureQueue.Last();
        }

        public int Count()
        {
            return temperatureQueue.Count();
        }

        /// <summary>
        /// Rate is (newest minus oldest temperature) divided by the seconds between their
        /// timestamps. Example: 100.0 and then 103.0 nine seconds later gives 3/9, about 0.333 per
        /// second. With fewer than two samples it returns 0. Equal first and last times make the
        /// double division give infinity or NaN, not an exception.
        /// </summary>
        public double Rate()
        {
            double returnValue = 0.0;

            if (temperatureQueue.Count > 1)
            {
                DateTime[] allTimes = timeQueue.ToArray<DateTime>();
                double[] allTemperature = temperatureQueue.ToArray<double>();
                TimeSpan elapsedTime = allTimes[allTimes.Count() - 1] - allTimes[0];
                double dSeconds = elapsedTime.TotalSeconds;
                returnValue = (allTemperature[allTemperature.Count()-1] - allTemperature[0]) / dSeconds;
            }
            return returnValue;

        }

        public void Add(double pTemperature, DateTime pTime)
        {
            // The oldest sample leaves both queues together, so each temperature stays paired with
            // its timestamp.
            if (temperatureQueue.Count == queueSize)
            {
                temperatureQueue.Dequeue();
                timeQueue.Dequeue();
            }
            temperatureQueue.Enqueue(pTemperature);
            timeQueue.Enqueue(pTime);
        }
    }
}
