/*
 * Stand-in for the DAQFlex driver library (stubs/DAQFlex): the USB vendor control transfers and
 * the HID reports of a device, passed on to the simulated device they are bound to.
 */
using System;
using System.Collections.Generic;

namespace MeasurementComputing.DAQFlex
{
    public class PlatformInterop
    {
        /// <summary>
        /// An interop bound to no device: it can list HID devices but is not initialized.
        /// </summary>
        public static HidPlatformInterop GetHidPlatformInterop()
        {
            return new HidPlatformInterop(null, 0);
        }

        public static HidPlatformInterop GetHidPlatformInterop(DeviceInfo deviceInfo)
        {
            return new HidPlatformInterop(deviceInfo.m_sim, deviceInfo.m_generation);
        }

        public static HidPlatformInterop GetHidPlatformInterop(DeviceInfo deviceInfo, CriticalParams criticalParams)
        {
            return GetHidPlatformInterop(deviceInfo);
        }
    }

    public class UsbSetupPacket
    {
        public UsbSetupPacket(int size)
        {
            Buffer = new byte[size];
        }

        public UsbTransferTypes TransferType { get; set; }
        public byte Request { get; set; }
        public ushort Value { get; set; }
        public ushort Index { get; set; }
        public ushort Length { get; set; }
        public byte[] Buffer { get; private set; }
        public int BytesTransfered { get; set; }
    }

    public class UsbPlatformInterop : PlatformInterop
    {
        private readonly DaqDevice m_device;

        internal UsbPlatformInterop(DaqDevice device)
        {
            m_device = device;
        }

        public ErrorCodes UsbControlOutRequest(UsbSetupPacket packet)
        {
            lock (m_device.m_sim)
            {
                if (!m_device.IsValid)
                {
                    return ErrorCodes.InvalidUsbHandle;
                }
                byte[] data = new byte[packet.Length];
                Array.Copy(packet.Buffer, data, packet.Length);
                ErrorCodes result = m_device.m_sim.ControlOut(packet.Request, packet.Value, packet.Index, data);
                packet.BytesTransfered = result == ErrorCodes.NoErrors ? packet.Length : 0;
                return result;
            }
        }

        public ErrorCodes UsbControlInRequest(UsbSetupPacket packet)
        {
            lock (m_device.m_sim)
            {
                packet.BytesTransfered = 0;
                if (!m_device.IsValid)
                {
                    return ErrorCodes.InvalidUsbHandle;
                }
                byte[] data = m_device.m_sim.ControlIn(packet.Request, packet.Value, packet.Index, packet.Length);
                if (data == null)
                {
                    return ErrorCodes.UsbIOError;
                }
                packet.BytesTransfered = Math.Min(Math.Min(data.Length, packet.Length), packet.Buffer.Length);
                Array.Copy(data, packet.Buffer, packet.BytesTransfered);
                return ErrorCodes.NoErrors;
            }
        }
    }

    /// <summary>
    /// Identifies a device listed as HID, under the enumeration it was listed in.
    /// </summary>
    public class DeviceInfo
    {
        internal SimulatedDevice m_sim;
        internal int m_generation;

        public int Pid { get; internal set; }
    }

    public class HidPlatformInterop : PlatformInterop
    {
        private readonly SimulatedDevice m_sim;
        private readonly int m_generation;

        internal HidPlatformInterop(SimulatedDevice sim, int generation)
        {
            m_sim = sim;
            m_generation = generation;
        }

        public int InReportTimeOut { get; set; }
        public int OutReportTimeOut { get; set; }

        public int InReportLength
        {
            get { return m_sim == null ? 0 : m_sim.InReportLength; }
        }

        public int OutReportLength
        {
            get { return m_sim == null ? 0 : m_sim.OutReportLength; }
        }

        /// <summary>
        /// True while the bound device is there, listed as HID, under the enumeration it was
        /// bound in.
        /// </summary>
        public bool DeviceInitialized
        {
            get
            {
                if (m_sim == null)
                {
                    return false;
                }
                lock (m_sim)
                {
                    return m_sim.Present && m_sim.Generation == m_generation && m_sim.HidListed;
                }
            }
        }

        /// <summary>
        /// Lists the connected devices that show themselves as HID, keyed 0, 1, ... in turn.
        /// </summary>
        public void GetDevices(Dictionary<int, DeviceInfo> devices)
        {
            devices.Clear();
            foreach (SimulatedDevice d in SimulatedDevice.Connected())
            {
                lock (d)
                {
                    if (d.HidListed)
                    {
                        devices.Add(devices.Count, new DeviceInfo { m_sim = d, m_generation = d.Generation, Pid = d.Pid });
                    }
                }
            }
        }

        public void GetDevices(Dictionary<int, DeviceInfo> devices, DeviceListUsage usage)
        {
            GetDevices(devices);
        }

        public void GetHIDDevices(Dictionary<int, DeviceInfo> devices, DeviceListUsage usage)
        {
            GetDevices(devices);
        }

        public bool AcquireDevice()
        {
            return DeviceInitialized;
        }

        public void ReleaseDevice()
        {
            if (m_sim != null)
            {
                lock (m_sim)
                {
                    m_sim.OnHidRelease();
                }
            }
        }

        /// <summary>
        /// report[0] is the report ID; length is the report's length on entry and the bytes sent
        /// on return.
        /// </summary>
        public ErrorCodes HIDOutReport(byte[] report, ref int length)
        {
            if (!DeviceInitialized)
            {
                return ErrorCodes.InvalidUsbHandle;
            }
            lock (m_sim)
            {
                return m_sim.HidOutReport(report, ref length);
            }
        }

        /// <summary>
        /// Fills report (byte 0 the report ID) and sets length to the bytes received.
        /// </summary>
        public ErrorCodes HIDInReport(byte[] report, ref int length)
        {
            if (!DeviceInitialized)
            {
                return ErrorCodes.InvalidUsbHandle;
            }
            lock (m_sim)
            {
                return m_sim.HidInReport(report, ref length);
            }
        }
    }
}
