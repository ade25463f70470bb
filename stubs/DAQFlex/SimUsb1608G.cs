/*
 * Stand-in for the DAQFlex driver library (stubs/DAQFlex): a simulated USB-1608G / GX / GX-2AO.
 * After request 0x32 with 0xAD enables writes, it keeps a 16-bit address (0x31) that data written
 * (0x30) and read back (IN 0x30) advance through its 64 KiB memory, and resets on 0x42.
 */
using System;

namespace MeasurementComputing.DAQFlex
{
    public class SimUsb1608G : SimulatedDevice
    {
        private bool m_writeEnabled;
        private int m_address;

        public SimUsb1608G(int pid) : base(pid)
        {
            Memory = new byte[0x10000];
        }

        protected internal override ErrorCodes ControlOut(byte request, ushort value, ushort index, byte[] data)
        {
            switch (request)
            {
                case 0x32:
                    m_writeEnabled = data.Length > 0 && data[0] == 0xAD;
                    return m_writeEnabled ? ErrorCodes.NoErrors : ErrorCodes.UsbIOError;
                case 0x31:
                    m_address = data[0] | data[1] << 8;
                    return ErrorCodes.NoErrors;
                case 0x30:
                    if (!m_writeEnabled || m_address + data.Length > Memory.Length)
                    {
                        return ErrorCodes.UsbIOError;
                    }
                    Array.Copy(data, 0, Memory, m_address, data.Length);
                    m_address += data.Length;
                    return ErrorCodes.NoErrors;
                case 0x42:
                    m_writeEnabled = false;
                    Reset(Pid, 1000);
                    return ErrorCodes.NoErrors;
            }
            return ErrorCodes.UsbIOError;
        }

        protected internal override byte[] ControlIn(byte request, ushort value, ushort index, int length)
        {
            if (request != 0x30)
            {
                return null;
            }
            length = Math.Min(length, Memory.Length - m_address);
            byte[] data = new byte[length];
            Array.Copy(Memory, m_address, data, 0, length);
            m_address += length;
            return data;
        }
    }
}
