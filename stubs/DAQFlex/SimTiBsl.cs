/*
 * Stand-in for the DAQFlex driver library (stubs/DAQFlex): a simulated USB-7110 / USB-7112 (MSP430,
 * Memory 0x0000-0xFFFF) and its HID boot-strap loader. Request 0x50 with 0xAD and then the reset
 * request 0x41 make it enumerate as the boot loader, Pid 0x8116. Each output report carries one
 * packet: [0x3F, length, command, A0, A1, A2, data...]. RX_DATA_BLOCK (0x10) and
 * RX_DATA_BLOCK_FAST (0x1B) store the data, ERASE_SEGMENT (0x12) erases the 512-byte segment,
 * CRC_CHECK (0x16) returns the CRC (seeded 0xFFFF) of the memory it holds, and LOAD_PC (0x17)
 * starts the loaded RAM code, which enumerates again as 0x8116. Writing A5 02 to 0x0120 resets it
 * into the application. Replies are input reports [0x3F, length, 0x3A data | 0x3B status...].
 */
using System;
using System.Collections.Generic;

namespace MeasurementComputing.DAQFlex
{
    public class SimTiBsl : SimulatedDevice
    {
        private const int BOOT_PID = 0x8116;

        private readonly int m_appPid;
        private bool m_updateMode;

        public SimTiBsl(int pid) : base(pid)
        {
            m_appPid = pid;
            Memory = new byte[0x10000];
            for (int i = 0; i < Memory.Length; i++)
            {
                Memory[i] = 0xFF;
            }
        }

        public override bool HidListed
        {
            get { return Pid == BOOT_PID; }
        }

        public override bool InDaqList
        {
            get { return Pid == m_appPid; }
        }

        public override int InReportLength
        {
            get { return 64; }
        }

        public override int OutReportLength
        {
            get { return 64; }
        }

        protected internal override ErrorCodes ControlOut(byte request, ushort value, ushort index, byte[] data)
        {
            if (request == 0x50 && value == 0xAD)
            {
                m_updateMode = true;
                return ErrorCodes.NoErrors;
            }
            if (request == 0x41)
            {
                Reset(m_updateMode ? BOOT_PID : m_appPid, 500);
                m_updateMode = false;
                return ErrorCodes.NoErrors;
            }
            return ErrorCodes.UsbIOError;
        }

        protected internal override ErrorCodes HidOutReport(byte[] report, ref int length)
        {
            int n = report[1];
            if (n < 4 || n + 2 > length)
            {
                Reply(0x3B, 0x53);     // packet size zero or too big
                return ErrorCodes.NoErrors;
            }
            byte command = report[2];
            int address = report[3] | report[4] << 8 | report[5] << 16;
            switch (command)
            {
                case 0x10:
                case 0x1B:
                    if (command == 0x1B && address == 0x0120 && n == 6 && report[6] == 0xA5 && report[7] == 0x02)
                    {
                        Reset(m_appPid, 1000);     // forced brown-out reset
                        m_replies.Clear();
                        break;
                    }
                    for (int i = 0; i < n - 4 && address + i < Memory.Length; i++)
                    {
                        Memory[address + i] = report[6 + i];
                    }
                    if (command == 0x10)
                    {
                        Reply(0x3B, 0x00);
                    }
                    break;
                case 0x12:
                    int segment = address & ~0x1FF;
                    for (int i = segment; i < segment + 0x200 && i < Memory.Length; i++)
                    {
                        Memory[i] = 0xFF;
                    }
                    Reply(0x3B, 0x00);
                    break;
                case 0x16:
                    int len = report[6] | report[7] << 8;
                    ushort crc = 0xFFFF;
                    for (int i = address; i < address + len; i++)
                    {
                        byte b = i < Memory.Length ? Memory[i] : (byte)0xFF;
                        int sum = ((crc >> 8) ^ b) & 0xFF;
                        sum ^= sum >> 4;
                        crc = (ushort)((crc << 8) ^ (sum << 12) ^ (sum << 5) ^ sum);
                    }
                    Reply(0x3A, (byte)crc, (byte)(crc >> 8));
                    break;
                case 0x17:
                    Reset(BOOT_PID, 1000);     // the RAM loader takes over USB
                    m_replies.Clear();
                    break;
                default:
                    Reply(0x3B, 0x07);     // unknown command
                    break;
            }
            return ErrorCodes.NoErrors;
        }

        private void Reply(params byte[] data)
        {
            byte[] report = new byte[InReportLength];
            report[0] = 0x3F;
            report[1] = (byte)data.Length;
            Array.Copy(data, 0, report, 2, data.Length);
            m_replies.Enqueue(report);
        }
    }
}
