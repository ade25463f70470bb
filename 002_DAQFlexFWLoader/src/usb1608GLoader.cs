/*
 * Firmware loader for USB-1608G family devices, whose image is a raw binary .iic file chosen by
 * product ID. ReadFWFile copies the file into a 64 KiB image from address 0 and sets the program
 * range to the file length. ProgramThread enables memory writes, sets a 16-bit start address, and
 * writes the image in blocks of up to 64 bytes. It then sets the address again, reads the same
 * range back and compares it, and resets the device only if every byte matched. Any failed
 * transfer or mismatch stops the thread with the controls re-enabled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using MeasurementComputing.DAQFlex;

namespace DAQFlexFWLoader
{
    public class usb1608GLoader : Loader
    {
        enum usb1608g_cmds : byte
        {
            reset = 0x42,
            memory = 48,
            memAddress = 49,
            memWriteEnable = 50
        }

        public usb1608GLoader (MainForm form)
            : base(form)
        {
            // Any other PID leaves the file name null, so the image path becomes just the
            // directory, which File.Exists reports as missing, and Program shows the not-found
            // status.
            if (m_device.Pid == (int)productID.USB1608G)
            {
                m_fwImageFileName = "USB-1608G.iic";
            }
            else if (m_device.Pid == (int)productID.USB1608GX)
            {
                m_fwImageFileName = "USB-1608GX.iic";
            }
            else if (m_device.Pid == (int)productID.USB1608GX2AO)
            {
                m_fwImageFileName = "USB-1608GX-2AO.iic";
            }

            m_MemImagesize = 64 * 1024;
            m_MemImage = new byte[m_MemImagesize];

            m_ProgInfo = new ProgramInfoStruct();

            m_MaxProgram = 0x3FFF;
            m_MinProgram = 0;
        }

        protected override bool ReadFWFile()
        {
            int flash_addr = 0;
            int count;
            int mem_addr;

            // The image starts as all 0xFF before the file is read.
            for (mem_addr = 0; mem_addr < m_MemImagesize; mem_addr++)
            {
                m_MemImage[mem_addr] = 0xff;
            }

            m_ProgInfo.ee_start = 0xFFFF;
            m_ProgInfo.ee_end = 0;
            m_ProgInfo.prog_start = 0xFFFF;
            m_ProgInfo.prog_end = 0;
            m_ProgInfo.config_start = 0xFFFF;
            m_ProgInfo.config_end = 0;

            string path = m_fwImagesPath + m_fwImageFileName;

            if (File.Exists(path))
            {
                using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read))
                {
                    byte[] block = new byte[64];

                    // Reads in 64-byte pieces and stops before any piece that would run past the
                    // 64 KiB image. For example, a 10000-byte file takes 156 full reads plus one
                    // 16-byte read, so flash_addr ends at 10000.
                    while ((count = fs.Read(block, 0, block.Length)) > 0 && flash_addr + count <= m_MemImagesize)
                    {
                        block.CopyTo(m_MemImage, flash_addr);
                        flash_addr += count;
                    }
                }

                // The range always starts at 0 and ends at the number of bytes copied.
                m_ProgInfo.prog_start = 0;
                m_ProgInfo.prog_end = (ushort)flash_addr;

                return true;
            }

            return false;
        }

        protected override void ProgramThread()
        {
            Byte[] buf = new Byte[64];
            UInt16 len;
            UInt32 flash_addr, mem_addr;
            UInt16 data_count;
            ErrorCodes status;
            int flashSpaceToAccommodateVerify = 0;


            m_mainForm.EnableControls(false);

            len = 1;
            buf[0] = 0xad;
            // This must succeed before any address or data is sent; otherwise the thread stops
            // with a communications error.
            status = SendCmd((byte)usb1608g_cmds.memWriteEnable, len, buf, 0, 0);
            if (status != ErrorCodes.NoErrors)
            {
                m_mainForm.SetStatus("USB communications error");
                m_mainForm.EnableControls(true);
                return;
            }
            m_mainForm.SetStatus("Firmware update in progress...");

            m_mainForm.ProgressRangeMin((int)m_ProgInfo.prog_start);
            m_mainForm.ProgressRangeMax((int)m_ProgInfo.prog_end);
            m_mainForm.ShowProgress((int)m_ProgInfo.prog_start);

            flashSpaceToAccommodateVerify = (int)(m_ProgInfo.prog_end - m_ProgInfo.prog_start) / 20;

            //Begin Programming
            flash_addr = m_ProgInfo.prog_start;
            mem_addr = m_ProgInfo.prog_start;
            //set program address

            //set address of write to EEPROM location
            len = 2;
            // Only the low 16 bits of the start address are sent, low byte first.
            buf[0] = (byte)flash_addr;
            buf[1] = (byte)(flash_addr >> 8);

            status = SendCmd((byte)usb1608g_cmds.memAddress, len, buf, 0, 0);

            if (status != ErrorCodes.NoErrors)
            {
                m_mainForm.SetStatus("USB communications error");
                m_mainForm.EnableControls(true);
                return;
            }
            // The loop sends full 64-byte blocks and then a final shorter block; a 10000-byte
            // image is 156 blocks of 64 (9984 bytes) followed by one of 16.
            while (flash_addr < m_ProgInfo.prog_end)
            {
                if ((m_ProgInfo.prog_end - flash_addr) >= 64)
                {
                    data_count = 64;
                }
                else
                {
                    data_count = (UInt16)(m_ProgInfo.prog_end - flash_addr);
                }

                Array.Copy(m_MemImage, mem_addr, buf, 0, data_count);
                status = SendCmd((byte)usb1608g_cmds.memory, data_count, buf, 0, 0);

                if (status != ErrorCodes.NoErrors)
                {
                    m_mainForm.SetStatus("USB communications error");
                    m_mainForm.EnableControls(true);
                    return;
                }
                mem_addr += data_count;
                flash_addr += data_count;
                m_mainForm.ShowProgress((int)mem_addr);
            }
            //increase the range to accommodate the space to verify
            m_mainForm.ProgressRangeMin((int)m_ProgInfo.prog_start);
            m_mainForm.ProgressRangeMax((int)m_ProgInfo.prog_end + flashSpaceToAccommodateVerify);
            m_mainForm.ShowProgress((int)m_ProgInfo.prog_start);


            //Begin Verifying
            m_mainForm.SetStatus("Verifying...");

            flash_addr = m_ProgInfo.prog_start;
            mem_addr = m_ProgInfo.prog_start;

            //set address of write to EEPROM location
            len = 2;
            buf[0] = (byte)flash_addr;
            buf[1] = (byte)(flash_addr >> 8);
            status = SendCmd((byte)usb1608g_cmds.memAddress, len, buf, 0, 0);

            if (status != ErrorCodes.NoErrors)
            {
                m_mainForm.SetStatus("USB communications error");
                m_mainForm.EnableControls(true);
                return;
            }

            // Verification starts again from the start address and reads back in the same 64-byte
            // steps as the write.
            while (flash_addr < m_ProgInfo.prog_end)
            {
                if ((m_ProgInfo.prog_end - flash_addr) >= 64)
                {
                    len = 64;
                }
                else
                {
                    len = (UInt16)(m_ProgInfo.prog_end - flash_addr);
                }

                // Query sets len to the number of bytes actually received. Only those bytes are
                // compared and the position moves on by len, so a short read asks for the rest on
                // the next pass.
                status = Query((byte)usb1608g_cmds.memory, ref len, buf, 0, 0);

                if (status != ErrorCodes.NoErrors)
                {
                    m_mainForm.SetStatus("USB communications error");
                    m_mainForm.EnableControls(true);
                    return;
                }

                for (int i = 0; i < len; i++)
                {
                    // A mismatch stops the thread before the reset, with the same status text as a
                    // transfer failure.
                    if (m_MemImage[mem_addr + i] != buf[i])
                    {
                        m_mainForm.SetStatus("USB communications error");
                        m_mainForm.EnableControls(true);
                        return; //verification failed, need to return without reset
                    }
                }

                mem_addr += len;
                flash_addr += len;
                m_mainForm.ShowProgress((int)mem_addr);
            }
            //end of programing


            len = 0;
            m_mainForm.SetStatus("Resetting device. Please wait...");
            // The reset status is not checked. The thread waits 8 seconds for the device to
            // enumerate again, then refreshes the handle and shows the firmware version.
            status = SendCmd((byte)usb1608g_cmds.reset, len, buf, 0, 0);
            Thread.Sleep(8000); //allow 8 seconds for reenumerating device
            m_mainForm.UpdateDeviceHandle();
            m_mainForm.ShowCurrentFirmwareVersion();
            m_mainForm.ProgressEnd();
            m_mainForm.SetStatus("Firmware update completed.");
            m_mainForm.EnableControls(true);
        }
    }
}
