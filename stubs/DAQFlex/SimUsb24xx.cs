/*
 * Stand-in for the DAQFlex driver library (stubs/DAQFlex): a simulated USB-2408 / USB-2408-2AO
 * with a main microcontroller (Memory, 64 KiB) and an isolated one (IsoMemory, 128 KiB of 24-bit
 * words, each stored as 3 bytes and a 0), both of which report its FirmwareVersion. Request 0x50
 * with 0xAD enters update mode for the controller named by its second byte (0 main, 1 isolated);
 * then 0x54 erases it, 0x51 sets a 32-bit address (IN 0x51 reads it), data written (0x52) and
 * read back (IN 0x52) advance it, and 0x40 resets the device.
 */
using System;

namespace MeasurementComputing.DAQFlex
{
    public class SimUsb24xx : SimulatedDevice
    {
        private byte[] m_target;
        private int m_address;

        public SimUsb24xx(int pid) : base(pid)
        {
            Memory = new byte[0x10000];
            IsoMemory = new byte[0x20000];
            Erase(Memory);
            Erase(IsoMemory);
        }

        public byte[] IsoMemory { get; private set; }

        private void Erase(byte[] memory)
        {
            for (int i = 0; i < memory.Length; i++)
            {
                memory[i] = (byte)(memory == IsoMemory && i % 4 == 3 ? 0 : 0xFF);
            }
        }

        protected internal override string OnMessage(string message)
        {
            if (message == "?DEV:FWV/ISO")
            {
                return "DEV:FWV/ISO=" + FirmwareVersion;
            }
            return base.OnMessage(message);
        }

        protected internal override ErrorCodes ControlOut(byte request, ushort value, ushort index, byte[] data)
        {
            if (request == 0x50 && data.Length == 2 && data[0] == 0xAD)
            {
                m_target = data[1] == 0 ? Memory : IsoMemory;
                return ErrorCodes.NoErrors;
            }
            if (m_target == null)
            {
                return ErrorCodes.UsbIOError;
            }
            switch (request)
            {
                case 0x54:
                    Erase(m_target);
                    return ErrorCodes.NoErrors;
                case 0x51:
                    m_address = BitConverter.ToInt32(data, 0);
                    return ErrorCodes.NoErrors;
                case 0x52:
                    if (m_address < 0 || m_address + data.Length > m_target.Length)
                    {
                        return ErrorCodes.UsbIOError;
                    }
                    Array.Copy(data, 0, m_target, m_address, data.Length);
                    m_address += data.Length;
                    return ErrorCodes.NoErrors;
                case 0x40:
                    m_target = null;
                    Reset(Pid, 1000);
                    return ErrorCodes.NoErrors;
            }
            return ErrorCodes.UsbIOError;
        }

        protected internal override byte[] ControlIn(byte request, ushort value, ushort index, int length)
        {
            if (m_target == null)
            {
                return null;
            }
            if (request == 0x51)
            {
                return BitConverter.GetBytes(m_address);
            }
            if (request == 0x52 && m_address >= 0)
            {
                length = Math.Max(0, Math.Min(length, m_target.Length - m_address));
                byte[] data = new byte[length];
                Array.Copy(m_target, m_address, data, 0, length);
                m_address += length;
                return data;
            }
            return null;
        }
    }
}
