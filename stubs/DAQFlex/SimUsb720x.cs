/*
 * Stand-in for the DAQFlex driver library (stubs/DAQFlex): a simulated USB-7202 / USB-7204. In
 * update mode (request 0x50 with 0xAD) it stores data blocks (0x52) at the address last set (0x51)
 * in its program memory (0x0000-0xFFFF) or configuration bytes (0x300000-0x3000FF), reads the last
 * block back (IN 0x52) with its byte sum (IN 0x53), and resets on 0x41 or, for the USB-7202, after
 * writing its flash on 0x54.
 */
using System;

namespace MeasurementComputing.DAQFlex
{
    public class SimUsb720x : SimulatedDevice
    {
        private bool m_updateMode;
        private uint m_address;
        private uint m_blockAddress;
        private int m_blockLength;

        public SimUsb720x(int pid) : base(pid)
        {
            Memory = Filled(0x10000);
            Config = Filled(0x100);
        }

        public byte[] Config { get; private set; }

        private static byte[] Filled(int size)
        {
            byte[] memory = new byte[size];
            for (int i = 0; i < size; i++)
            {
                memory[i] = 0xFF;
            }
            return memory;
        }

        /// <summary>
        /// The memory and offset an address falls in, or null outside both.
        /// </summary>
        private byte[] Area(uint address, out int offset)
        {
            if (address < 0x10000)
            {
                offset = (int)address;
                return Memory;
            }
            offset = (int)(address - 0x300000);
            return address >= 0x300000 && address <= 0x3000FF ? Config : null;
        }

        protected internal override ErrorCodes ControlOut(byte request, ushort value, ushort index, byte[] data)
        {
            if (request == 0x50 && data.Length > 0 && data[0] == 0xAD)
            {
                m_updateMode = true;
                return ErrorCodes.NoErrors;
            }
            if (!m_updateMode)
            {
                return ErrorCodes.UsbIOError;
            }
            switch (request)
            {
                case 0x51:
                    m_address = (uint)(data[0] | data[1] << 8 | data[2] << 16);
                    return ErrorCodes.NoErrors;
                case 0x52:
                    int offset;
                    byte[] area = Area(m_address, out offset);
                    if (area == null || offset + data.Length > area.Length)
                    {
                        return ErrorCodes.UsbIOError;
                    }
                    Array.Copy(data, 0, area, offset, data.Length);
                    m_blockAddress = m_address;
                    m_blockLength = data.Length;
                    m_address += (uint)data.Length;
                    return ErrorCodes.NoErrors;
                case 0x41:
                case 0x54:
                    m_updateMode = false;
                    Reset(Pid, 1000);
                    return ErrorCodes.NoErrors;
            }
            return ErrorCodes.UsbIOError;
        }

        protected internal override byte[] ControlIn(byte request, ushort value, ushort index, int length)
        {
            int offset;
            byte[] area = Area(m_blockAddress, out offset);
            if (!m_updateMode || area == null)
            {
                return null;
            }
            byte[] block = new byte[m_blockLength];
            Array.Copy(area, offset, block, 0, m_blockLength);
            if (request == 0x52)
            {
                return block;
            }
            if (request == 0x53)
            {
                byte sum = 0;
                foreach (byte b in block)
                {
                    sum += b;
                }
                return new byte[] { sum };
            }
            return null;
        }
    }
}
