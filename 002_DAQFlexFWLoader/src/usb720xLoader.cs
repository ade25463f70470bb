/*
 * Updates a USB-7202 or USB-7204 through vendor requests sent with SendCmd and Query. ReadFWFile
 * parses the Intel HEX image into a 128 KB image prefilled with 0xFF and records the program and
 * configuration ranges in m_ProgInfo. ProgramThread enters update mode and sends each non-empty
 * range as a 3-byte address followed by data blocks of at most 64 bytes. It then flashes
 * (USB-7202) or resets the device, waits, and redetects it. ProgramThread relies on ReadFWFile
 * having filled the image and ranges first.
 */
using System;
using System.IO;
using MeasurementComputing.DAQFlex;
using System.ComponentModel;

namespace DAQFlexFWLoader
{
    public class usb720xLoader : Loader
    {
        public usb720xLoader(MainForm form)
            : base(form)
        {
            // m_device must be open here. Any Pid other than USB7202 selects USB-7204.hex.
            if (m_device.Pid == (int)productID.USB7202)
            {
                m_fwImageFileName = "USB-7202.hex";
            }
            else
            {
                m_fwImageFileName = "USB-7204.hex";
            }

            //Initialize the content of the buffer and read.
            m_MemImagesize = 0x20000;       //128KB memory size
            // 0x20000 bytes hold program data up to 0xFFFF and configuration bytes stored from
            // 0x1C000 upward.
            m_MemImage = new byte[m_MemImagesize];
            m_ProgInfo = (new ProgramInfoStruct());

            //address ranges - in bytes
            m_MaxProgram    = 0xF5FF;
            // ReadFWFile clamps prog_start to this minimum and prog_end to m_MaxProgram.
            m_MinProgram    = 0;
            // ReadFWFile caps ee_end at m_MaxEEPROM + 0x9000, which is 0x9400 with this value.
            m_MaxEEPROM     = 1024;
        }

        /// <summary>
        /// Request codes for SendCmd and Query. ProgramThread sends updateAddress before every
        /// program block, but only once before a run of EEPROM or configuration blocks.
        /// </summary>
        private enum usb720x_cmds : byte
        {
            reset = 0x41,
            updateMode = 0x50,
            updateAddress = 0x51,
            updateData = 0x52,
            updateCheckSum = 0x53,
            updateFlash = 0x54
        } // parameter of vendor set

        /*------------------------------------------------------------------------
        'Description:   This function loads the firmware hex file into the
        '               memory image.
        'Dependency:
        'Arguments:     N/A
        'Return Value:  True/False
        '-----------------------------------------------------------------------*/
        protected override bool ReadFWFile()
        {
            // Reads each line starting with ':' as an Intel HEX record. Characters 1 to 2 give the
            // byte count, 3 to 6 the address, 7 to 8 the record type, and data starts at 9, two
            // hex digits per byte. Type 04 sets the upper address bits and type 00 stores data;
            // other types are skipped. Returns false only when the file does not exist; a
            // malformed line makes Substring or Parse throw.
            Int32 i;
            uint dataAddress = 0;
            uint upperAddress = 0;
            uint byteCount = 0;
            uint address = 0;
            uint dataValue;

            // Unwritten bytes keep 0xFF, so gaps inside a 64-byte block are sent as 0xFF.
            for (i = 0; i < m_MemImagesize; i++)
            {
                m_MemImage[i] = 0xff;
            }
            // A start of 0xFFFF (0xFFFFFFFF for the configuration range, whose image addresses
            // pass 0xFFFF) with an end of 0 marks a range as empty; ProgramThread skips it.
            m_ProgInfo.ee_start = 0xFFFF;
            m_ProgInfo.ee_end = 0;
            m_ProgInfo.prog_start = 0xFFFF;
            m_ProgInfo.prog_end = 0;
            m_ProgInfo.config_start = 0xFFFFFFFF;
            m_ProgInfo.config_end = 0;

            //read all data to variables in the character string
            String recordString;
            string fwImageFullPath = m_fwImagesPath + m_fwImageFileName;

            if (File.Exists(fwImageFullPath))
            {
                using (StreamReader sr = File.OpenText(fwImageFullPath))     // load string
                {
                while ((recordString = sr.ReadLine()) != null)
                {                                                                       // until end of file
                    //eof
                    if ((recordString.Length == 0) || (!(recordString.StartsWith(":"))))
                    {
                        continue;
                    }
                    string subStr = recordString.Substring(7, 2);
                    if (subStr == "04")             // :02000004xxxx
                    {
                        // A type 04 record whose data reads 0030 sets upperAddress to 0x300000 for
                        // the records that follow.
                        subStr = recordString.Substring(9, 4);
                        upperAddress = UInt32.Parse(subStr, System.Globalization.NumberStyles.AllowHexSpecifier);  //hex 2 dec
                        upperAddress <<= 16;
                        upperAddress &= 0xFFFF0000;
                    }
                    else
                    {
                        //according to Microchip Intellec_32,
                        //usually address is set at the file head.
                        //hence, here just a setting comment
                        if (subStr == "01")             // :xx000001xx - eof
                        {
                            continue;
                        }
                        else
                            if (subStr == "00")         // :xx000000xx - program data
                            {
                                //target address
                                subStr = recordString.Substring(3, 4);
                                // Full address is the record's 16-bit offset plus upperAddress;
                                // the record checksum is not read.
                                dataAddress = UInt32.Parse(subStr, System.Globalization.NumberStyles.AllowHexSpecifier);     //hex 2 dec
                                dataAddress += upperAddress;
                                //byte count
                                subStr = recordString.Substring(1, 2);
                                byteCount = UInt32.Parse(subStr, System.Globalization.NumberStyles.AllowHexSpecifier);       //hex 2 dec

                                // Records addressed 0xF00000 to 0xF003FF fail this test and are
                                // not stored, and addresses outside both ranges below are dropped
                                // as well.
                                if ((dataAddress < 0xF00000) || (dataAddress > 0xF003FF))   //0xF00000-0xF003FF -> ee data
                                {
                                    // Configuration bytes are stored at 0x1C000 plus their offset
                                    // from 0x300000, so 0x300005 goes to image index 0x1C005.
                                    if ((dataAddress >= 0x300000) && (dataAddress <= 0x3000FF)) //0x300000-0x3000FF -> conf data
                                    {
                                        // sets the start address based on file type
                                        address = 0x1c000 + (dataAddress - 0x300000);
                                        //check for min and max
                                        if ((address + byteCount) > m_ProgInfo.config_end)
                                        {
                                            m_ProgInfo.config_end = address + byteCount;
                                        }
                                        if (address < m_ProgInfo.config_start)
                                        {
                                            m_ProgInfo.config_start = address;
                                        }
                                        //get the actual data
                                        for (i = 0; i < byteCount; i++)
                                        {
                                            subStr = recordString.Substring(((i * 2) + 9), 2);
                                            dataValue = UInt32.Parse(subStr, System.Globalization.NumberStyles.AllowHexSpecifier);  //hex 2 dec
                                            m_MemImage[address + i] = (byte)dataValue;
                                        }
                                    }
                                    else if ((dataAddress >= 0x000000) && (dataAddress <= 0x00FFFF))
                                    {
                                        //in case of 0x00FFFF (max) disable
                                        address = dataAddress;

                                        //check for min and max
                                        if (address + byteCount > m_ProgInfo.prog_end)
                                        {
                                            // prog_end is one past the last byte written: 16 bytes
                                            // at 0x0100 raise it to at least 0x0110.
                                            m_ProgInfo.prog_end = (ushort)(address + byteCount);
                                        }

                                        if (address < m_ProgInfo.prog_start)
                                        {
                                            m_ProgInfo.prog_start = address;
                                        }

                                        //get the actual data
                                        for (i = 0; i < byteCount; i++)
                                        {
                                            subStr = recordString.Substring(((i * 2) + 9), 2);
                                            dataValue = UInt32.Parse(subStr, System.Globalization.NumberStyles.AllowHexSpecifier);  //hex 2 dec

                                            m_MemImage[address + i] = (byte)dataValue;
                                        }
                                    }
                                }
                            }
                    }
                }
                }

                if (m_ProgInfo.prog_start < m_MinProgram)
                {
                    m_ProgInfo.prog_start = m_MinProgram;
                }

                // ProgramThread later rounds this clamped end up to a 64-byte boundary.
                if (m_ProgInfo.prog_end > m_MaxProgram)
                {
                    m_ProgInfo.prog_end = m_MaxProgram;
                }

                // ee_end is not raised by any record parsed above.
                if (m_ProgInfo.ee_end > (m_MaxEEPROM + 0x9000))
                {
                    m_ProgInfo.ee_end = (UInt16)(m_MaxEEPROM + 0x9000);
                }

                //general result check here
                return true;
            }
            // Missing file: the image and ranges were already reset above.
            return false;
        }

        /*-----------------------------------------------------------------------
        'Description:   This function updates the firmware of the USB-720x.
        '               It goes through the routine of programming and 
        '               resetting the device.
        ' Reference:    virtual void Loader::ProgramThread()
        '-----------------------------------------------------------------------*/
        protected override void ProgramThread()
        {
            // Holds first the 3-byte address, then each data block of up to 64 bytes.
            byte[] DataBuff = new byte[64];

            ushort wLength;
            UInt32 address, glo_addr;
            ushort remaining;
            ushort cksum = 0;        //This variable is for checksum calcuration for Conf
            Int32 ProgCounts = 0;

            m_mainForm.EnableControls(false);

            ErrorCodes result;

            // This command provides an execution timing between HID_InitDevice() and HID_GetInReport().
            // Without this command, HID_GetInReport() fails occasionally, resulting in a program exit caused by exception.
            wLength = 0x01;
            // This request's result decides between programming and showing an error message; a
            // failed address or data request below stops the update with its message too.
            DataBuff[0] = 0xAD;
            result = SendCmd((byte)usb720x_cmds.updateMode, wLength, DataBuff, 0, 0);

            if (result == ErrorCodes.NoErrors) //If there are no errors
            {

                m_mainForm.SetStatus("Firmware update in progress...");

                if (m_ProgInfo.prog_start != 0xFFFF)
                {
                    // to ensure 64 byte boundary for write and verify command
                    m_ProgInfo.prog_start &= 65472;
                    // Together with the start mask above, rounds the range outward to 64-byte
                    // blocks, since 65472 (0xFFC0) clears the low 6 bits. Start 0x0105 and end
                    // 0xF5FF become 0x0100 and 0xF600, giving blocks 0x0100 through 0xF5C0.
                    m_ProgInfo.prog_end += 63;
                    m_ProgInfo.prog_end &= 65472;

                    // Adds 5% of the range to the progress maximum, so the bar stays short of full
                    // until ProgressEnd. A 0x1000-byte range adds 204.
                    ProgCounts = (int)(m_ProgInfo.prog_end - m_ProgInfo.prog_start) / 20;
                    m_mainForm.ProgressRangeMin((int)m_ProgInfo.prog_start);
                    m_mainForm.ProgressRangeMax((int)m_ProgInfo.prog_end + ProgCounts);
                    m_mainForm.ShowProgress((int)m_ProgInfo.prog_start);

                    address = m_ProgInfo.prog_start;
                    glo_addr = m_ProgInfo.prog_start;

                    // address is sent to the device and glo_addr indexes m_MemImage; they start
                    // equal and advance together by 64.
                    while (address < m_ProgInfo.prog_end && result == ErrorCodes.NoErrors)
                    {
                        wLength = 0x03;
                        DataBuff[0] = (byte)(address);
                        DataBuff[1] = (byte)(address >> 8);
                        DataBuff[2] = (byte)(address >> 16);

                        result = SendCmd((byte)usb720x_cmds.updateAddress, wLength, DataBuff, 0, 0);

                        // After rounding, prog_end is at most 0xF600, so this 64-byte copy stays
                        // inside the image.
                        Array.Copy(m_MemImage, glo_addr, DataBuff, 0, 64);
                        wLength = 0x40;
                        if (result == ErrorCodes.NoErrors)
                        {
                            result = SendCmd((byte)usb720x_cmds.updateData, wLength, DataBuff, 0, 0);
                        }

                        glo_addr += 64;
                        address += 64;
                        m_mainForm.ShowProgress((int)glo_addr);
                    }
                }

                // Runs only when ee_start has moved off its 0xFFFF empty marker.
                if (m_ProgInfo.ee_start != 0xFFFF)
                {
                    address = 0xF00000 + (m_ProgInfo.ee_start - 0x10000u);
                    glo_addr = m_ProgInfo.ee_start;
                    remaining = (UInt16)(m_ProgInfo.ee_end - m_ProgInfo.ee_start);

                    wLength = 0x03;
                    DataBuff[0] = (Byte)(address);
                    DataBuff[1] = (Byte)(address >> 8);
                    DataBuff[2] = (Byte)(address >> 16);

                    result = SendCmd((byte)usb720x_cmds.updateAddress, wLength, DataBuff, 0, 0);


                    // remaining counts bytes still to send: 100 bytes go out as 64 then 36, and the last
                    // block's wLength equals the remainder.
                    while (remaining > 0)
                    {
                        if (remaining > 64)
                        {
                            Array.Copy(m_MemImage, glo_addr, DataBuff, 0, 64);
                            wLength = 0x40;
                            remaining -= 0x40;
                            glo_addr += 0x40;
                            address += 0x40;
                        }
                        else
                        {
                            Array.Copy(m_MemImage, glo_addr, DataBuff, 0, remaining);
                            wLength = remaining;
                            glo_addr += remaining;
                            address += remaining;
                            remaining = 0;
                        }
                        result = SendCmd((byte)usb720x_cmds.updateData, wLength, DataBuff, 0, 0);
                    }
                } //m_ProgInfo.ee_start!=0xffff

                // Sent like the EEPROM data, but each block is followed by updateData and
                // updateCheckSum queries.
                if (m_ProgInfo.config_start != 0xFFFFFFFF && result == ErrorCodes.NoErrors)
                {
                    address = 0x00300000 + (m_ProgInfo.config_start - 0x0001c000u);
                    glo_addr = m_ProgInfo.config_start;
                    remaining = (ushort)(m_ProgInfo.config_end - m_ProgInfo.config_start);

                    wLength = 0x03;
                    DataBuff[0] = (byte)(address);
                    DataBuff[1] = (byte)(address >> 8);
                    DataBuff[2] = (byte)(address >> 16);

                    result = SendCmd((byte)usb720x_cmds.updateAddress, wLength, DataBuff, 0, 0);
                    while (remaining > 0 && result == ErrorCodes.NoErrors)
                    {
                        if (remaining > 64)
                        {
                            Array.Copy(m_MemImage, glo_addr, DataBuff, 0, 64);
                            wLength = 0x40;
                            remaining -= 0x40;
                            glo_addr += 0x40;
                            address += 0x40;
                        }
                        else
                        {
                            Array.Copy(m_MemImage, glo_addr, DataBuff, 0, remaining);
                            wLength = remaining;
                            glo_addr += remaining;
                            address += remaining;
                            remaining = 0;
                        }
                        result = SendCmd((byte)usb720x_cmds.updateData, wLength, DataBuff, 0, 0);
                        // when 0x00300010 is set to, clear checksum value
                        for (UInt32 i = 0; i < wLength; i++)
                        {
                            // cksum sums the bytes just sent and is then replaced by the first
                            // byte of the updateCheckSum reply.
                            cksum += DataBuff[i];
                        }
                        wLength = 0x40;
                        // Query takes wLength by reference, so it is reset to 0x40 first. The
                        // replies overwrite DataBuff, which the next block refills from the image.
                        Query((byte)usb720x_cmds.updateData, ref wLength, DataBuff, 0, 0);//0x52
                        Query((byte)usb720x_cmds.updateCheckSum, ref wLength, DataBuff, 0, 0);//0x53
                        cksum = DataBuff[0];

                    }
                }

                if (result != ErrorCodes.NoErrors)
                {
                    // The device is left in update mode, without the reset.
                    m_mainForm.SetStatus(m_device.GetErrorMessage(result));
                    m_mainForm.EnableControls(true);
                    return;
                }

                wLength = 0;
                m_mainForm.SetStatus("Resetting device. Please wait...");
                // USB-7202 gets updateFlash and a 25 s wait; every other model gets reset and a 5
                // s wait, before the handle is refreshed.
                if (m_device.Pid == (int)productID.USB7202)
                {
                    result = SendCmd((byte)usb720x_cmds.updateFlash, wLength, DataBuff, 0, 0);
                    System.Threading.Thread.Sleep(25000);
                }
                else
                {
                    result = SendCmd((byte)usb720x_cmds.reset, wLength, DataBuff, 0, 0);
                    System.Threading.Thread.Sleep(5000);
                }

                //Need to get the new instance of the device.
                m_mainForm.UpdateDeviceHandle();
                m_mainForm.ShowCurrentFirmwareVersion();
                m_mainForm.ProgressEnd();
                m_mainForm.SetStatus("Firmware update completed.");
            }
            else if (result != ErrorCodes.NoErrors)
            {
                // Reached only when the update-mode request failed; the device turns the code into
                // a message.
                m_mainForm.SetStatus(m_device.GetErrorMessage(result));
            }
            m_mainForm.EnableControls(true); //allow the user to interact with the controls.

        }//end of Program Hex file
    }
}
