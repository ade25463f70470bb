/*
 * Keeps a sliding window of the latest bridge readings in three parallel queues, and Add keeps
 * them the same length by dequeuing from all three together. The window size defaults to 10. The
 * averages throw on an empty window, while the Last methods return zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Nova1200
{

    // Calculates the average values of the recent D and Capacitance value of the last 10 wires 
    public class clsRecentBridgeQueue
    {
        int queueSize = 10;
        Queue<decimal> DValueQueue = new Queue<decimal>();
        Queue<long> CapacitanceQueue = new Queue<long>();
        Queue<DateTime> timeQueue = new Queue<DateTime>();

        // Constructors
        public clsRecentBridgeQueue(int pQueueSize = 10)
        {
            queueSize = pQueueSize;
        }

        // Main Functions
        public decimal AverageDValue()
        {
            // Enumerable.Average throws InvalidOperationException when no value has been added
            // yet.
            return DValueQueue.Average();
        }

        public double AverageCapacitance()
        {
            return CapacitanceQueue.Average();
        }
        public decimal LastDValue()
        {
            if (DValueQueue.Count == 0) { return 0.0M; }
            return DValueQueue.Last();
        }

        public long LastCapacitance()
        {
            if (CapacitanceQueue.Count == 0) { return 0; }
            return CapacitanceQueue.Last();
        }
        public void Add(decimal pDValue, long pCapacitance, DateTime pTime)
        {
            // Only DValueQueue is checked, which is valid because every Add changes all three
            // queues together.
            if (DValueQueue.Count == queueSize)
            {
                DValueQueue.Dequeue();
                CapacitanceQueue.Dequeue();
                timeQueue.Dequeue();
            }
            DValueQueue.Enqueue(pDValue);
            CapacitanceQueue.Enqueue(pCapacitance);
            timeQueue.Enqueue(pTime);
        }

    }
}
