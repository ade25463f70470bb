/*
 * Stand-in for the DAQFlex driver library (stubs/DAQFlex): the simulated devices behind it. The
 * environment variable DAQFLEX_DEVICES lists the connected devices as PRODUCT:SERIAL pairs joined
 * by commas, e.g. "USB-2408:01A2B3C4,USB-2001-TC:00112233"; a third field gives the firmware
 * version that the device reports (default 1.00), e.g. "USB-2408:01A2B3C4:1.02". An FS-Plus board
 * in its boot loader is named by the loader's name for it, e.g. "USB1608FSPLUSFWLOADER:01F2A3B4".
 * It is read again whenever its value changes; a device keeps its object, and so its memory, for
 * as long as the list names it. Each product family is a subclass in its own file; Create maps a
 * product name to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MeasurementComputing.DAQFlex
{
    public abstract class SimulatedDevice
    {
        public const string DevicesVariable = "DAQFLEX_DEVICES";

        private static readonly object s_lock = new object();
        private static string s_lastSetting;
        private static List<SimulatedDevice> s_devices = new List<SimulatedDevice>();

        /// <summary>
        /// The FS-Plus boards in their boot loaders, by the names the loader lists them with, and
        /// the products they are.
        /// </summary>
        private static readonly Dictionary<string, string> s_bootLoaderNames = new Dictionary<string, string>
        {
            { "USB1208FSPLUSFWLOADER", "USB-1208FS-Plus" },
            { "USB1408FSPLUSFWLOADER", "USB-1408FS-Plus" },
            { "USB1608FSPLUSFWLOADER", "USB-1608FS-Plus" }
        };

        private DateTime m_backAt = DateTime.MinValue;

        protected SimulatedDevice(int pid)
        {
            Pid = pid;
        }

        /// <summary>
        /// One line per product: the subclass that plays it, with its Pid; bootLoader (0x8000 or 0)
        /// is added to the Pid of a board that starts in its boot loader. Unknown products are not
        /// connected.
        /// </summary>
        private static SimulatedDevice Create(string product, int bootLoader)
        {
            switch (product)
            {
                case "USB-7204": return new SimUsb720x(0x00F0);
                case "USB-7202": return new SimUsb720x(0x00F2);
                case "USB-1608G": return new SimUsb1608G(0x0110);
                case "USB-1608GX": return new SimUsb1608G(0x0111);
                case "USB-1608GX-2AO": return new SimUsb1608G(0x0112);
                case "USB-2408": return new SimUsb24xx(0x00FD);
                case "USB-2408-2AO": return new SimUsb24xx(0x00FE);
                case "USB-1208FS-Plus": return new SimPicBootloader(0x00E8 | bootLoader);
                case "USB-1408FS-Plus": return new SimPicBootloader(0x00E9 | bootLoader);
                case "USB-1608FS-Plus": return new SimPicBootloader(0x00EA | bootLoader);
                case "USB-7110": return new SimTiBsl(0x0116);
                case "USB-7112": return new SimTiBsl(0x0117);
                case "USB-2001-TC": return new SimUsb2001Tc(0x00F9);
                default: return null;
            }
        }

        public string Product { get; private set; }
        public string Serial { get; private set; }
        /// <summary>
        /// The Pid it enumerates with now; Reset may change it, e.g. into a boot loader.
        /// </summary>
        public int Pid { get; private set; }
        /// <summary>
        /// What ?DEV:FWV answers, as DAQFLEX_DEVICES gives it.
        /// </summary>
        public string FirmwareVersion { get; private set; }
        /// <summary>
        /// Counts the enumerations: handles opened under an earlier one are stale.
        /// </summary>
        public int Generation { get; private set; }

        /// <summary>
        /// The device's flash or program memory as the requests sent to it have left it.
        /// </summary>
        public byte[] Memory { get; protected set; }

        /// <summary>
        /// False while the device is away re-enumerating after a reset.
        /// </summary>
        public bool Present
        {
            get { return DateTime.Now >= m_backAt; }
        }

        /// <summary>
        /// Listed by DaqDeviceManager (an application that speaks DAQFlex messages).
        /// </summary>
        public virtual bool InDaqList
        {
            get { return true; }
        }

        /// <summary>
        /// Listed by HidPlatformInterop.GetDevices, e.g. while in a HID boot loader.
        /// </summary>
        public virtual bool HidListed
        {
            get { return false; }
        }

        public virtual int InReportLength
        {
            get { return 65; }
        }

        public virtual int OutReportLength
        {
            get { return 65; }
        }

        /// <summary>
        /// The connected devices, after reading DAQFLEX_DEVICES again if it changed; devices away
        /// re-enumerating are left out.
        /// </summary>
        public static List<SimulatedDevice> Connected()
        {
            lock (s_lock)
            {
                string setting = Environment.GetEnvironmentVariable(DevicesVariable) ?? "";
                if (setting != s_lastSetting)
                {
                    List<SimulatedDevice> devices = new List<SimulatedDevice>();
                    foreach (string entry in setting.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] parts = entry.Trim().Split(new[] { ':' }, 3);
                        string product;
                        bool inBootLoader = s_bootLoaderNames.TryGetValue(parts[0], out product);
                        product = product ?? parts[0];
                        string serial = parts.Length > 1 ? parts[1] : "";
                        SimulatedDevice device = s_devices.FirstOrDefault(d => d.Product == product && d.Serial == serial)
                                                 ?? Create(product, inBootLoader ? 0x8000 : 0);
                        if (device != null && !devices.Contains(device))
                        {
                            device.Product = product;
                            device.Serial = serial;
                            device.FirmwareVersion = parts.Length > 2 ? parts[2] : "1.00";
                            devices.Add(device);
                        }
                    }
                    s_devices = devices;
                    s_lastSetting = setting;
                }
                return s_devices.Where(d => d.Present).ToList();
            }
        }

        /// <summary>
        /// For tests and tries: the connected device with this serial number, even while away.
        /// </summary>
        public static SimulatedDevice Find(string serial)
        {
            Connected();
            lock (s_lock)
            {
                return s_devices.FirstOrDefault(d => d.Serial == serial);
            }
        }

        /// <summary>
        /// The device drops off the bus for awayMs and comes back as a new enumeration under pid:
        /// every handle opened before is stale.
        /// </summary>
        protected void Reset(int pid, int awayMs)
        {
            Pid = pid;
            Generation++;
            m_backAt = DateTime.Now.AddMilliseconds(awayMs);
        }

        /// <summary>
        /// Answers a DAQFlex message; null means the device does not know it.
        /// </summary>
        protected internal virtual string OnMessage(string message)
        {
            if (message == "?DEV:FWV")
            {
                return "DEV:FWV=" + FirmwareVersion;
            }
            return null;
        }

        /// <summary>
        /// A vendor control OUT request carrying data (wLength bytes).
        /// </summary>
        protected internal virtual ErrorCodes ControlOut(byte request, ushort value, ushort index, byte[] data)
        {
            return ErrorCodes.UsbIOError;
        }

        /// <summary>
        /// A vendor control IN request for up to length bytes; null fails the transfer.
        /// </summary>
        protected internal virtual byte[] ControlIn(byte request, ushort value, ushort index, int length)
        {
            return null;
        }

        protected internal virtual ErrorCodes HidOutReport(byte[] report, ref int length)
        {
            return ErrorCodes.UsbIOError;
        }

        /// <summary>
        /// The input reports a HID device has queued, handed out one a read; none fails the read.
        /// </summary>
        protected readonly Queue<byte[]> m_replies = new Queue<byte[]>();

        protected internal virtual ErrorCodes HidInReport(byte[] report, ref int length)
        {
            if (m_replies.Count == 0)
            {
                length = 0;
                return ErrorCodes.UsbIOError;
            }
            byte[] reply = m_replies.Dequeue();
            length = Math.Min(Math.Min(reply.Length, report.Length), InReportLength);
            Array.Copy(reply, report, length);
            return ErrorCodes.NoErrors;
        }

        protected internal virtual void OnHidRelease()
        {
        }
    }
}
