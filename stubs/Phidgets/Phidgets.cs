/*
 * Stand-in for the Phidgets driver library (stubs/Phidgets): the InterfaceKit I/O board, the device
 * manager and the driver's exception, with the members that 003_Nova1200 calls. The attached boards
 * are the serial numbers listed, comma-separated, in the environment variable PHIDGETS_BOARDS; each
 * board has 8 outputs kept in memory and 8 inputs that read false unless PHIDGETS_INPUTS lists them
 * at the time they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Phidgets
{
    public class PhidgetException : Exception
    {
        public PhidgetException(string message) : base(message)
        {
        }
    }

    public class Phidget
    {
        public int SerialNumber { get; protected set; }
        public string Name { get; protected set; }

        /// <summary>
        /// The serial numbers of the attached boards, from PHIDGETS_BOARDS.
        /// </summary>
        internal static List<int> Attached()
        {
            string boards = Environment.GetEnvironmentVariable("PHIDGETS_BOARDS") ?? "";
            return boards.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
        }
    }

    /// <summary>
    /// One InterfaceKit 8/8/8; open() then waitForAttachment() attaches it to the board asked for.
    /// </summary>
    public class InterfaceKit : Phidget
    {
        private int wanted = -1;
        private bool opened;
        private readonly bool[] outputStates = new bool[8];

        public InterfaceKitDigitalOutputCollection outputs { get; }
        public InterfaceKitDigitalInputCollection inputs { get; }

        public InterfaceKit()
        {
            outputs = new InterfaceKitDigitalOutputCollection(outputStates);
            inputs = new InterfaceKitDigitalInputCollection(this);
        }

        public void open()
        {
            open(-1);
        }

        public void open(int serialNumber)
        {
            wanted = serialNumber;
            opened = true;
        }

        /// <summary>
        /// Attaches the board asked for, or the first one when none was named.
        /// </summary>
        public void waitForAttachment(int milliseconds)
        {
            List<int> boards = Attached();
            int found = boards.FirstOrDefault(b => wanted == -1 || b == wanted);
            if (!opened || !boards.Contains(found))
            {
                System.Threading.Thread.Sleep(Math.Min(milliseconds, 100));
                throw new PhidgetException("PhidgetException 13 (Given timeout has been exceeded.)");
            }
            SerialNumber = found;
            Name = "Phidget InterfaceKit 8/8/8";
        }

        /// <summary>
        /// An input reads true while PHIDGETS_INPUTS, read again at every reading, lists it as a
        /// SERIAL:INPUT pair, e.g. "1003:0".
        /// </summary>
        internal bool Input(int index)
        {
            string on = "," + (Environment.GetEnvironmentVariable("PHIDGETS_INPUTS") ?? "").Replace(" ", "") + ",";
            return on.Contains("," + SerialNumber + ":" + index + ",");
        }

        public void close()
        {
            opened = false;
        }
    }

    public class InterfaceKitDigitalOutputCollection
    {
        private readonly bool[] states;

        internal InterfaceKitDigitalOutputCollection(bool[] states)
        {
            this.states = states;
        }

        public bool this[int index]
        {
            get { return states[index]; }
            set { states[index] = value; }
        }
    }

    public class InterfaceKitDigitalInputCollection
    {
        private readonly InterfaceKit kit;

        internal InterfaceKitDigitalInputCollection(InterfaceKit kit)
        {
            this.kit = kit;
        }

        public bool this[int index]
        {
            get { return kit.Input(index); }
        }
    }

    /// <summary>
    /// Lists the attached boards while open.
    /// </summary>
    public class Manager
    {
        private bool opened;

        public List<Phidget> Devices
        {
            get { return opened ? Attached().Select(s => (Phidget)new Board(s)).ToList() : new List<Phidget>(); }
        }

        public void open()
        {
            opened = true;
        }

        public void close()
        {
            opened = false;
        }

        private static List<int> Attached()
        {
            return Phidget.Attached();
        }

        private class Board : Phidget
        {
            public Board(int serialNumber)
            {
                SerialNumber = serialNumber;
                Name = "Phidget InterfaceKit 8/8/8";
            }
        }
    }
}
