/*
 * Firmware loader for devices with a main microcontroller and an isolated one, picked by
 * SetMicrocontroller. ReadFWFile parses the chosen Intel HEX file into m_MemImage, records the
 * lowest and highest data addresses in m_ProgInfo, and rounds both to a page boundary.
 * ProgramThread puts the selected controller into update mode, erases it, writes the image in
 * 32-byte blocks from the rounded start, reads it back in the same block size to compare, and only
 * then resets the device. A verify failure stops before the reset. SetMicrocontroller must run
 * before Program, because it fixes both the file name and the controller index sent in the
 * update-mode command.
 */
using System;
using System.Threading;
using System.IO;
using MeasurementComputing.DAQFlex;

namespace DAQFlexFWLoader
{
    public class usb24xxLoader : Loader
    {
        const int USB_PROGRAM_START = 0;
        const int USB_PROGRAM_END = (32 * 1024) - (2 * 1024); //use all except the last 2K
        const int USB_WRITE_BLOCK_SIZE = 64;
        /// <summary>
        /// 64 KiB minus 3 KiB, which is 62464. A main-controller data record is kept only if it
        /// ends at or below this address.
        /// </summary>
        const int USB_2408_PROGRAM_END = (64 * 1024) - (3 * 1024);

        const int ISO_PROGRAM_START = 0;
        /// <summary>
        /// 84 KiB, which is 86016. This is the upper limit for isolated-controller data records; it
        /// fits inside the 128 KiB isolated image.
        /// </summary>
        const int ISO_PROGRAM_END = (84 * 1024);
        const int ISO_WRITE_BLOCK_SIZE = 256;
        enum MicrocontrollerType
        {
            Main = 0,
            Isolated = 1
        }

        /// <summary>
        /// Its value (0 for main, 1 for isolated) is sent as the second byte of the update-mode
        /// command, and it decides which image reader ReadFWFile uses.
        /// </summary>
        MicrocontrollerType m_microcontroller;

        enum usb24xx_cmds : byte
        {
            reset = 0x40,
            updateMode = 0x50,
            updateAddress = 0x51,
            updateData = 0x52,
            updateVersion = 0x53,
            updateErase = 0x54
        }

        /// <summary>
        /// SetMicrocontroller reads m_device.Pid, so the form must already have a device when this
        /// loader is built.
        /// </summary>
        public usb24xxLoader(MainForm form)
            : base(form)
        {
            //set to main microcontroller for base Loader class initialization
            m_hasMultiMicrocontroller = true;
            SetMicrocontroller(0);
            m_ProgInfo = new ProgramInfoStruct();
        }

        /// <summary>
        /// For index 0, a PID other than the two listed leaves the file name as it was, which is
        /// null on the first call, and the image file is then not found. Any index other than 0
        /// selects the isolated controller.
        /// </summary>
        public override void SetMicrocontroller(int microcontrollerIndex)
        {
            if (microcontrollerIndex == 0)
            {
                if (m_device.Pid == (int)productID.USB2408)
                {
                    m_fwImageFileName = "USB-2408_usb.hex";
                }
                else if (m_device.Pid == (int)productID.USB24082AO)
                {
                    m_fwImageFileName = "USB-2408-2AO_usb.hex";
                }
                m_microcontroller = MicrocontrollerType.Main;
            }
            else
            {
                m_fwImageFileName = "USB-2408_iso.hex";
                m_microcontroller = MicrocontrollerType.Isolated;
            }
        }

        /// <summary>
        /// Index 0 queries the main firmware version; any other index adds the /ISO suffix to query
        /// the isolated one.
        /// </summary>
        public override DaqResponse GetFirmwareVersion(int microcontrollerIndex)
        {
            DaqResponse ret;
            if (microcontrollerIndex == 0)
            {
                ret = m_device.SendMessage("?DEV:FWV");
            }
            else
            {
                ret = m_device.SendMessage("?DEV:FWV/ISO");
            }
            return ret;
        }

        protected override bool ReadFWFile()
        {
            if (m_microcontroller == MicrocontrollerType.Isolated)
            {
                return ReadIsolatedFWImage();
            }
            else
            {
                return ReadMainFWImage();
            }
        }

        private bool ReadMainFWImage()
        {
            string path = m_fwImagesPath + m_fwImageFileName;

            UInt32 addr = 0;
            UInt32 data = 0;
            UInt32 ext_addr = 0;
            UInt32 flash_addr = 0;
            int mem_addr = 0;

            // The image covers 64 KiB and starts as all 0xFF, so any byte not covered by a data
            // record is sent as 0xFF.
            m_MemImagesize = 65536;
            m_MemImage = new byte[m_MemImagesize];
            for (mem_addr = 0; mem_addr < m_MemImagesize; mem_addr++)
            {
                m_MemImage[mem_addr] = 0xff;
            }

            // prog_start begins high and prog_end begins low so that the first data record sets
            // both. If the file has no data records, rounding leaves start at 0xFFC0 and end at 0,
            // and the write and verify loops never run.
            m_ProgInfo.ee_start = 0xFFFF;
            m_ProgInfo.ee_end = 0;
            m_ProgInfo.prog_start = 0xFFFF;
            m_ProgInfo.prog_end = 0;
            m_ProgInfo.config_start = 0xFFFF;
            m_ProgInfo.config_end = 0;

            if (File.Exists(path))
            {
                using (StreamReader objReader = File.OpenText(path))
                {
                    string sLine;
                    while ((sLine = objReader.ReadLine()) != null)
                    {
                        if ((sLine.Length != 0) && (sLine.StartsWith(":")))
                        {
                            // Intel HEX text offsets: [1,2) is the byte count, [3,4) is the
                            // address, [7,2) is the record type, and the data begins at 9. The
                            // checksum is not read.
                            string recordType = sLine.Substring(7, 2);
                            if (recordType == "04") // new high address
                            {
                                string strVal = sLine.Substring(9, 4);
                                // A line such as :020000040001F9 sets ext_addr to 0x00010000,
                                // which is added to the 16-bit address of each later data record.
                                ext_addr = UInt32.Parse(strVal, System.Globalization.NumberStyles.AllowHexSpecifier);
                                ext_addr <<= 16;
                                ext_addr &= 0xFFFF0000;
                            }
                            else if (recordType == "01") // EOF
                            {
                            }
                            else if (recordType == "00") //data
                            {
                                string strVal = sLine.Substring(3, 4);
                                addr = UInt32.Parse(strVal, System.Globalization.NumberStyles.AllowHexSpecifier);
                                addr = addr + ext_addr;
                                strVal = sLine.Substring(1, 2);
                                UInt32 count = UInt32.Parse(strVal, System.Globalization.NumberStyles.AllowHexSpecifier);
                                // Records that would reach past the 62464-byte limit are skipped
                                // as a whole.
                                if ((addr + count <= USB_2408_PROGRAM_END) && (addr >= 0))
                                {
                                    flash_addr = addr;
                                    if ((flash_addr + count) > m_ProgInfo.prog_end)
                                    {
                                        m_ProgInfo.prog_end = flash_addr + count;
                                    }
                                    if (flash_addr < m_ProgInfo.prog_start)
                                    {
                                        m_ProgInfo.prog_start = flash_addr;
                                    }
                                    // Copies count bytes from the line into the image starting at
                                    // the record's address; for example, a 16-byte record at
                                    // 0x0100 fills 0x0100–0x010F.
                                    for (mem_addr = 0; mem_addr < count; mem_addr++)
                                    {
                                        strVal = sLine.Substring((2 * mem_addr) + 9, 2);
                                        data = UInt32.Parse(strVal, System.Globalization.NumberStyles.AllowHexSpecifier);
                                        m_MemImage[flash_addr + mem_addr] = (byte)data;
                                    }
                                }
                            }
                            else
                            {
                                //not used - ignored
                            }
                        }
                    }
                }
                // Rounds to 64-byte pages: a start of 0x0123 becomes 0x0100, and an end of 0x1234
                // becomes 0x1234 + 0x3F = 0x1273, which masks down to 0x1240.
                UInt16 page_size = 0x3F;

                //Round program start and end
                m_ProgInfo.prog_start &= (UInt16)~page_size;
                m_ProgInfo.prog_end += page_size;
                m_ProgInfo.prog_end &= (UInt16)~page_size;

                return true;
            }

            return false;
        }

        private bool ReadIsolatedFWImage()
        {
            string path = m_fwImagesPath + m_fwImageFileName;

            UInt32 addr = 0;
            UInt32 data = 0;
            UInt32 ext_addr = 0;
            UInt32 flash_addr = 0;
            int mem_addr = 0;

            // The image covers 128 KiB.
            m_MemImagesize = 128 * 1024;
            m_MemImage = new byte[m_MemImagesize];
            //set  one empty byte for every three bytes to accomodate Iso controller's 24 bit instructions.
            for (mem_addr = 0; mem_addr < m_MemImagesize; mem_addr++)
            {
                // Index 3, 7, 11 and so on get 0 and all other bytes get 0xFF, so for example
                // bytes 0–2 are 0xFF and byte 3 is 0.
                if ((mem_addr != 0) && ((mem_addr + 1) % 4 == 0))
                {
                    m_MemImage[mem_addr] = 0;
                }
                else
                {
                    m_MemImage[mem_addr] = 0xff;
                }
            }

            m_ProgInfo.ee_start = 0xFFFF;
            m_ProgInfo.ee_end = 0;
            m_ProgInfo.prog_start = 0xFFFF;
            m_ProgInfo.prog_end = 0;
            m_ProgInfo.config_start = 0xFFFF;
            m_ProgInfo.config_end = 0;

            if (File.Exists(path))
            {
                using (StreamReader objReader = File.OpenText(path))
                {
                    string sLine;
                    while ((sLine = objReader.ReadLine()) != null)
                    {
                        if ((sLine.Length != 0) && (sLine.StartsWith(":")))
                        {
                            string recordType = sLine.Substring(7, 2);
                            if (recordType == "04") // new high address
                            {
                                string strVal = sLine.Substring(9, 4);
                                ext_addr = UInt32.Parse(strVal, System.Globalization.NumberStyles.AllowHexSpecifier);
                                ext_addr <<= 16;
                                ext_addr &= 0xFFFF0000;
                            }
                            else if (recordType == "01") // EOF
                            {
                            }
                            else if (recordType == "00") //data
                            {
                                string strVal = sLine.Substring(3, 4);
                                addr = UInt32.Parse(strVal, System.Globalization.NumberStyles.AllowHexSpecifier);
                                addr = addr + ext_addr;
                                strVal = sLine.Substring(1, 2);
                                UInt32 count = UInt32.Parse(strVal, System.Globalization.NumberStyles.AllowHexSpecifier);
                                // Records that would reach past 86016 are skipped as a whole.
                                if (((addr + count) <= ISO_PROGRAM_END) && (addr >= 0))
                                {
                                    flash_addr = addr;
                                    if ((flash_addr + count) > m_ProgInfo.prog_end)
                                    {
                                        m_ProgInfo.prog_end = flash_addr + count;
                                    }
                                    if (flash_addr < m_ProgInfo.prog_start)
                                    {
                                        m_ProgInfo.prog_start = flash_addr;
                                    }
                                    for (mem_addr = 0; mem_addr < count; mem_addr++)
                                    {
                                        strVal = sLine.Substring((2 * mem_addr) + 9, 2);
                                        data = UInt32.Parse(strVal, System.Globalization.NumberStyles.AllowHexSpecifier);
                                        // Bytes are stored at the full address, extended part
                                        // included, which prog_start and prog_end keep too.
                                        m_MemImage[addr + mem_addr] = (byte)data;
                                    }
                                }
                            }
                            else
                            {
                                //not used - ignored
                            }
                        }
                    }
                }
                // Rounds to 256-byte pages: an end of 0x1234 becomes 0x1333, which masks down to
                // 0x1300, and a start of 0x0123 becomes 0x0100.
                UInt32 page_size = 0xFF;

                //Round program start and end
                m_ProgInfo.prog_start &= ~page_size;
                m_ProgInfo.prog_end += page_size;
                m_ProgInfo.prog_end &= ~page_size;

                return true;
            }

            return false;
        }
        /// <summary>
        /// Runs on the worker thread that Program starts, and uses the image and range that
        /// ReadFWFile left behind. The command order is update mode, erase, set address, data
        /// blocks, set address again, read-back blocks, then reset.
        /// </summary>
        protected override void ProgramThread()
        {
            Byte[] buf = new Byte[ISO_WRITE_BLOCK_SIZE];
            UInt16 len;
            UInt32 flash_addr;
            UInt16 data_count;
            Boolean PgmErrFlag = false;
            Boolean isVerifyErr = false;
            int flashSpaceToProgram = 0;

            m_mainForm.EnableControls(false);
            // The progress range gets an extra twentieth of the span for verification; for
            // example, 0x0000–0x1000 (4096 bytes) adds 204, so the maximum is 4300.
            flashSpaceToProgram = (int)(m_ProgInfo.prog_end - m_ProgInfo.prog_start) / 20;

            m_mainForm.ProgressRangeMin((int)m_ProgInfo.prog_start);
            m_mainForm.ProgressRangeMax((int)m_ProgInfo.prog_end + flashSpaceToProgram);
            m_mainForm.ShowProgress((int)m_ProgInfo.prog_start);

            // The second byte tells the device which controller to update, using the
            // MicrocontrollerType value.
            len = 2;
            buf[0] = 0xad;
            buf[1] = (byte)m_microcontroller;
            SendCmd((byte)usb24xx_cmds.updateMode, len, buf, 0, 0);

            //first step is to erase the memory
            m_mainForm.SetStatus("Firmware update in progress...");
            //erase
            SendCmd((byte)usb24xx_cmds.updateErase, 0x0, null, 0, 0);

            //read program info
            len = sizeof(UInt32);
            // Reads four bytes into buf. The start address written into buf next overwrites them.
            Query((byte)usb24xx_cmds.updateAddress, ref len, buf, 0, 0);

            //Begin Programming

            //set program address
            buf[0] = (byte)(m_ProgInfo.prog_start & 0xff);
            buf[1] = (byte)((m_ProgInfo.prog_start >> 8) & 0xff);
            buf[2] = (byte)((m_ProgInfo.prog_start >> 16) & 0xff);
            buf[3] = (byte)((m_ProgInfo.prog_start >> 24) & 0xff);
            // The start address is sent as four little-endian bytes, for example 0x1240 goes out
            // as 40 12 00 00.
            SendCmd((byte)usb24xx_cmds.updateAddress, sizeof(UInt32), buf, 0, 0);

            //write program memory 

            data_count = USB_WRITE_BLOCK_SIZE / 2;
            // The address is sent only once, and then the blocks are streamed in order with no new
            // address. Each block is USB_WRITE_BLOCK_SIZE / 2 = 32 bytes, so 0x0000–0x1000 takes
            // 128 blocks.
            flash_addr = m_ProgInfo.prog_start;
            while (flash_addr < m_ProgInfo.prog_end)
            {
                // Because start and end are page-rounded, a whole 32-byte block is always sent,
                // including 0xFF fill past the last data byte.
                Array.Copy(m_MemImage, flash_addr, buf, 0, data_count);
                SendCmd((byte)usb24xx_cmds.updateData, data_count, buf, 0, 0);
                m_mainForm.ShowProgress((int)flash_addr + data_count);
                flash_addr += data_count;
            }

            m_mainForm.ProgressRangeMin((int)m_ProgInfo.prog_start);

            //Begin Verify
            m_mainForm.SetStatus("verifying...");

            //set read/write address
            buf[0] = (byte)(m_ProgInfo.prog_start & 0xff);
            buf[1] = (byte)((m_ProgInfo.prog_start >> 8) & 0xff);
            buf[2] = (byte)((m_ProgInfo.prog_start >> 16) & 0xff);
            buf[3] = (byte)((m_ProgInfo.prog_start >> 24) & 0xff);
            // The address is sent again so that the read-back starts from the same point as the
            // writes.
            SendCmd((byte)usb24xx_cmds.updateAddress, sizeof(UInt32), buf, 0, 0);

            flash_addr = m_ProgInfo.prog_start;

            while (flash_addr < m_ProgInfo.prog_end)
            {
                len = data_count;

                Query((byte)usb24xx_cmds.updateData, ref len, buf, 0, 0);

                for (int i = 0; i < data_count; i++)
                {
                    if (m_MemImage[flash_addr + i] != buf[i])
                    {
                        PgmErrFlag = true;
                        break;
                    }
                }
                // A short read, or any byte that differs from the image, ends verification at the
                // first failing block.
                if ((len < data_count) || (PgmErrFlag == true))
                {
                    isVerifyErr = true;
                    break;
                }

                // With 32-byte steps the low byte reaches zero every eighth block, so progress is
                // updated once per 256 bytes.
                if ((flash_addr & 0x000000FF) == 0)
                {
                    m_mainForm.ShowProgress((int)flash_addr + data_count);
                }
                flash_addr += data_count;
            }
            // On failure the controls are re-enabled and the thread returns without resetting, so
            // the device stays in update mode.
            if (isVerifyErr)
            {
                m_mainForm.SetStatus("Verification error, please retry");
                m_mainForm.EnableControls(true);
                return; //verification failed, need to return without reset
            }
            //end of programing

            len = 0;
            m_mainForm.SetStatus("Resetting device. Please wait...");
            // After the reset the thread waits 5 seconds for the device to enumerate again, then
            // asks the form to refresh its device handle and show the new firmware version.
            SendCmd((byte)usb24xx_cmds.reset, len, buf, 0, 0);  //reset device
            Thread.Sleep(5000); //allow time for reenumerating device
            m_mainForm.UpdateDeviceHandle();
            m_mainForm.ShowCurrentFirmwareVersion();
            m_mainForm.ProgressEnd();
            m_mainForm.SetStatus("Firmware update completed.");
            m_mainForm.EnableControls(true);
        }
    }
}
