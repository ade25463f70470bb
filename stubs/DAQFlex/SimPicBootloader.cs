/*
 * Stand-in for the DAQFlex driver library (stubs/DAQFlex): a simulated USB-1208FS-Plus,
 * USB-1408FS-Plus or USB-1608FS-Plus (PIC32) and its HID boot loader. Request 0x50 with 0xADAD
 * (or EnterBootLoader) makes it enumerate as a HID device under its Pid | 0x8000; created under
 * that Pid, it starts in the boot loader, as a board whose update was cut short. The boot loader
 * reassembles the frames SOH, command, payload, CRC (2 bytes, low first), EOT, with DLE before any
 * SOH, EOT or DLE, from the output reports; it answers each command with one framed input report:
 * 02 erases the program flash (Memory, physical 0x1D000000 on), 03 writes the binary Intel-HEX
 * records that follow, 04 returns the CRC of the flash over the start (KVA0 or physical) and length
 * asked for, and 05 jumps back to the application, which enumerates again.
 */
using System;
using System.Collections.Generic;

namespace MeasurementComputing.DAQFlex
{
    public class SimPicBootloader : SimulatedDevice
    {
        private const byte SOH = 0x01;
        private const byte EOT = 0x04;
        private const byte DLE = 0x10;
        private const uint FLASH_START = 0x1D000000;

        private static readonly ushort[] s_crcTable = { 0x0000, 0x1021, 0x2042, 0x3063, 0x4084, 0x50a5, 0x60c6, 0x70e7,
                                                        0x8108, 0x9129, 0xa14a, 0xb16b, 0xc18c, 0xd1ad, 0xe1ce, 0xf1ef };

        private readonly int m_appPid;
        private readonly List<byte> m_frame = new List<byte>();
        private bool m_inFrame;
        private bool m_escape;
        /// <summary>
        /// The address base that the last type 04 or 02 record set; it holds across frames.
        /// </summary>
        private uint m_baseAddress;

        public SimPicBootloader(int pid) : base(pid)
        {
            m_appPid = pid & 0x7FFF;
            Memory = new byte[0x40000];
            Erase();
        }

        /// <summary>
        /// The boot loader is listed as HID and the application is not.
        /// </summary>
        public override bool HidListed
        {
            get { return Pid != m_appPid; }
        }

        public override bool InDaqList
        {
            get { return Pid == m_appPid; }
        }

        /// <summary>
        /// Leaves the application for the boot loader, as a board whose update was cut short is
        /// found.
        /// </summary>
        public void EnterBootLoader()
        {
            m_frame.Clear();
            m_inFrame = false;
            m_replies.Clear();
            Reset(m_appPid | 0x8000, 500);
        }

        private void Erase()
        {
            for (int i = 0; i < Memory.Length; i++)
            {
                Memory[i] = 0xFF;
            }
        }

        private static ushort Crc(IList<byte> data, int start, int length)
        {
            ushort crc = 0;
            for (int i = start; i < start + length; i++)
            {
                crc = (ushort)(s_crcTable[((crc >> 12) ^ (data[i] >> 4)) & 0x0F] ^ (crc << 4));
                crc = (ushort)(s_crcTable[((crc >> 12) ^ data[i]) & 0x0F] ^ (crc << 4));
            }
            return crc;
        }

        protected internal override ErrorCodes ControlOut(byte request, ushort value, ushort index, byte[] data)
        {
            if (request == 0x50 && value == 0xADAD && !HidListed)
            {
                EnterBootLoader();
                return ErrorCodes.NoErrors;
            }
            return ErrorCodes.UsbIOError;
        }

        protected internal override ErrorCodes HidOutReport(byte[] report, ref int length)
        {
            for (int i = 1; i < length; i++)
            {
                byte b = report[i];
                if (m_escape)
                {
                    m_frame.Add(b);
                    m_escape = false;
                }
                else if (b == SOH)
                {
                    m_frame.Clear();
                    m_inFrame = true;
                }
                else if (!m_inFrame)
                {
                    continue;
                }
                else if (b == DLE)
                {
                    m_escape = true;
                }
                else if (b == EOT)
                {
                    m_inFrame = false;
                    OnFrame();
                }
                else
                {
                    m_frame.Add(b);
                }
            }
            return ErrorCodes.NoErrors;
        }

        /// <summary>
        /// A frame whose CRC is wrong is dropped unanswered.
        /// </summary>
        private void OnFrame()
        {
            int n = m_frame.Count - 2;
            if (n < 1 || Crc(m_frame, 0, n) != (m_frame[n] | m_frame[n + 1] << 8))
            {
                return;
            }
            byte command = m_frame[0];
            switch (command)
            {
                case 0x02:
                    Erase();
                    Reply(command);
                    break;
                case 0x03:
                    Program(1, n);
                    Reply(command);
                    break;
                case 0x04:
                    if (n < 9)
                    {
                        return;
                    }
                    uint start = BitConverter.ToUInt32(m_frame.ToArray(), 1);
                    int len = BitConverter.ToInt32(m_frame.ToArray(), 5);
                    byte[] flash = new byte[len];
                    for (int i = 0; i < len; i++)
                    {
                        long offset = ((start + i) & 0x1FFFFFFF) - FLASH_START;
                        flash[i] = offset >= 0 && offset < Memory.Length ? Memory[offset] : (byte)0xFF;
                    }
                    ushort crc = Crc(flash, 0, len);
                    Reply(command, (byte)crc, (byte)(crc >> 8));
                    break;
                case 0x05:
                    Reset(m_appPid, 1000);
                    break;
            }
        }

        /// <summary>
        /// Writes the records [length, address high, address low, type, data..., checksum] found
        /// between from and to; type 04 sets the upper 16 address bits, type 02 a segment base, type 01
        /// (end of file) clears it.
        /// </summary>
        private void Program(int from, int to)
        {
            int i = from;
            while (i + 5 <= to)
            {
                int len = m_frame[i];
                uint address = (uint)(m_frame[i + 1] << 8 | m_frame[i + 2]);
                byte type = m_frame[i + 3];
                if (i + 5 + len > to)
                {
                    return;
                }
                if (type == 0)
                {
                    for (int k = 0; k < len; k++)
                    {
                        long offset = ((m_baseAddress + address + k) & 0x1FFFFFFF) - FLASH_START;
                        if (offset >= 0 && offset < Memory.Length)
                        {
                            Memory[offset] = m_frame[i + 4 + k];
                        }
                    }
                }
                else if (type == 4 && len == 2)
                {
                    m_baseAddress = (uint)(m_frame[i + 4] << 24 | m_frame[i + 5] << 16);
                }
                else if (type == 1)
                {
                    m_baseAddress = 0;
                }
                else if (type == 2 && len == 2)
                {
                    m_baseAddress = (uint)(m_frame[i + 4] << 8 | m_frame[i + 5]) << 4;
                }
                i += 5 + len;
            }
        }

        /// <summary>
        /// Queues one input report: report ID 0, then the framed command and data with their CRC.
        /// </summary>
        private void Reply(params byte[] data)
        {
            ushort crc = Crc(data, 0, data.Length);
            List<byte> body = new List<byte>(data) { (byte)crc, (byte)(crc >> 8) };
            List<byte> report = new List<byte> { 0, SOH };
            foreach (byte b in body)
            {
                if (b == SOH || b == EOT || b == DLE)
                {
                    report.Add(DLE);
                }
                report.Add(b);
            }
            report.Add(EOT);
            while (report.Count < InReportLength)
            {
                report.Add(0xFF);
            }
            m_replies.Enqueue(report.ToArray());
        }
    }
}
