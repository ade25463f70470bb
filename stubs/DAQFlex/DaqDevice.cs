/*
 * Stand-in for the DAQFlex driver library (stubs/DAQFlex): the device manager and an open device.
 * Devices are the simulated ones that DAQFLEX_DEVICES lists (see SimulatedDevice). A DaqDevice is
 * a handle: once its device resets and comes back, or once it is released, the handle is stale and
 * the device must be created again by its name.
 */
using System;
using System.Linq;

namespace MeasurementComputing.DAQFlex
{
    public static class DaqDeviceManager
    {
        public static string[] GetDeviceNames()
        {
            return GetDeviceNames(DeviceNameFormat.NameOnly);
        }

        /// <summary>
        /// NameAndSerno names read "PRODUCT::SERIAL". Devices in a boot loader are not listed.
        /// </summary>
        public static string[] GetDeviceNames(DeviceNameFormat format)
        {
            return SimulatedDevice.Connected().Where(d => d.InDaqList)
                .Select(d => format == DeviceNameFormat.NameAndSerno ? d.Product + "::" + d.Serial : d.Product)
                .ToArray();
        }

        /// <summary>
        /// Takes either name form; a bare product name opens the first such device.
        /// </summary>
        public static DaqDevice CreateDevice(string name)
        {
            foreach (SimulatedDevice d in SimulatedDevice.Connected())
            {
                if (d.InDaqList && (name == d.Product || name == d.Product + "::" + d.Serial))
                {
                    return new DaqDevice(d);
                }
            }
            throw new DaqException("Device " + name + " was not found.");
        }

        public static void ReleaseDevice(DaqDevice device)
        {
            device.m_released = true;
        }
    }

    public class CriticalParams
    {
    }

    public class DriverInterface
    {
        public PlatformInterop PlatformInterop { get; internal set; }
        public HidPlatformInterop HidPlatformInterop { get; internal set; }
    }

    public class DaqDevice
    {
        internal readonly SimulatedDevice m_sim;
        internal readonly int m_generation;
        internal bool m_released;

        internal DaqDevice(SimulatedDevice sim)
        {
            m_sim = sim;
            m_generation = sim.Generation;
            Pid = sim.Pid;
            DriverInterface = new DriverInterface();
            DriverInterface.PlatformInterop = new UsbPlatformInterop(this);
            DriverInterface.HidPlatformInterop = new HidPlatformInterop(sim, m_generation);
            CriticalParams = new CriticalParams();
        }

        public int Pid { get; private set; }
        public DriverInterface DriverInterface { get; private set; }
        public CriticalParams CriticalParams { get; private set; }

        /// <summary>
        /// True while the device this handle opened is still there (connected, as DAQFLEX_DEVICES
        /// lists it) under the same enumeration.
        /// </summary>
        internal bool IsValid
        {
            get { return !m_released && m_sim.Present && m_sim.Generation == m_generation && SimulatedDevice.Connected().Contains(m_sim); }
        }

        /// <summary>
        /// The reply is "NAME=VALUE" as the device computes it; a device that has gone, or that
        /// does not know the message, raises a DaqException.
        /// </summary>
        public DaqResponse SendMessage(string message)
        {
            string reply;
            lock (m_sim)
            {
                if (!IsValid)
                {
                    throw new DaqException(GetErrorMessage(ErrorCodes.InvalidUsbHandle));
                }
                reply = m_sim.OnMessage(message);
            }
            if (reply == null)
            {
                throw new DaqException("Invalid command: " + message);
            }
            double value = 0;
            int eq = reply.IndexOf('=');
            bool isNumber = eq >= 0 && double.TryParse(reply.Substring(eq + 1), System.Globalization.NumberStyles.Float,
                                                       System.Globalization.CultureInfo.InvariantCulture, out value);
            return new DaqResponse(reply, isNumber ? value : (double?)null);
        }

        public string GetErrorMessage(ErrorCodes errorCode)
        {
            switch (errorCode)
            {
                case ErrorCodes.NoErrors: return "No errors.";
                case ErrorCodes.InvalidUsbHandle: return "The device is not connected or its handle is no longer valid.";
                case ErrorCodes.ERR_INTERFACE_NOT_OPEN: return "The device interface is not open.";
                default: return "The USB transfer failed.";
            }
        }
    }
}
