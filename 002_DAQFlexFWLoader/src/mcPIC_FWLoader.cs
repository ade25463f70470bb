/*
 * Updates a PIC-based device over HID with a framed bootloader protocol. ProgramThread loads the
 * hex image through HexManager and has a subclass switch the device into update mode. It then
 * waits for the update-mode HID device, erases, programs and verifies flash, jumps to the
 * application and redetects the device. BuildTxFrame turns each command into TxPacket,
 * HID_WriteFile splits it into reports, HID_ReadFile reads the reply and BuildRxFrame unwraps it
 * into RxData. These buffers and the decoder state are shared instance fields, so only one command
 * may be outstanding at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.IO;
using System.Threading;
using MeasurementComputing.DAQFlex;

namespace DAQFlexFWLoader
{
    /// <summary>
    /// Represents a base class for all mcPIC type Firmware loader
    /// </summary>
    abstract class mcPIC_FWLoader : Loader
    {
        /// <summary>
        /// Selects which HexManager CRC routine VerifyFlash calls; any value other than PIC33 takes
        /// the PIC32 routine.
        /// </summary>
        public enum EPICType
        {
            PIC32 = 0,
            PIC33,
        }
        /// <summary>
        /// Contains the HID Device Status.
        /// </summary>
        #region HIDDeviceStatus

        private const int HID_DEVICE_SUCCESS = 0;
        private const int HID_DEVICE_NOT_FOUND = 1;
        private const int HID_DEVICE_NOT_OPENED = 2;
        private const int HID_DEVICE_ALREADY_OPENED = 3;
        private const int HID_DEVICE_TRANSFER_TIMEOUT = 4;
        private const int HID_DEVICE_TRANSFER_FAILED = 5;
        private const int HID_DEVICE_HANDLE_ERROR = 6;
        private const int HID_DEVICE_UNKNOWN_ERROR = 255;

        #endregion/*HID Device Status*/

        /// <summary>
        /// Contains the read,erase,program and verify commands to be
        /// used by the selected device.
        /// </summary>
        #region commands
        public const int READ_BOOT_INFO = 0x01;
        public const int ERASE_FLASH = 0x02;
        public const int PROGRAM_FLASH = 0x03;
        public const int READ_CRC = 0x04;
        /// <summary>
        /// Runapplication sends this command without reading any reply.
        /// </summary>
        public const int JMP_TO_APP = 0x05;
        #endregion/*commands*/

        /// <summary>
        /// Special characters
        /// </summary>
        #region SpecialChar
        private const byte SOH = 0x01;
        /// <summary>
        /// Each packet starts with SOH and ends with EOT, and any payload or CRC byte equal to SOH,
        /// EOT or DLE is sent preceded by DLE.
        /// </summary>
        private const byte EOT = 0x04;
        private const byte DLE = 0x10;
        #endregion/*Special Char*/

        /// <summary>
        /// Reference to HidInterface object
        /// </summary>
        private HidPlatformInterop m_hidInterface;

        /// <summary>
        /// Unframed outgoing bytes: the command byte, its payload and a 2-byte CRC, low byte first.
        /// </summary>
        protected byte[] Buff = new byte[1000]; // To construct the tx data
        /// <summary>
        /// The same bytes after SOH/EOT framing and DLE escaping, which can make it up to twice the
        /// length of Buff plus two.
        /// </summary>
        protected byte[] TxPacket = new byte[1000]; // Tx packet containing protocol specific chars.
        /// <summary>
        /// Decoded reply without delimiters or escape bytes, still ending with its 2-byte CRC.
        /// </summary>
        protected byte[] RxData = new byte[255]; // To construct Rx data
        /// <summary>
        /// Set by BuildRxFrame when a frame passes its CRC check; callers clear it before each
        /// read.
        /// </summary>
        private bool RxFrameValid; //Will toggle to true if frame is valid
        /// <summary>
        /// Set by BuildTxFrame; it stays 0 when no frame is built.
        /// </summary>
        protected ushort TxPacketLen; // Length of the Transmit packet
        /// <summary>
        /// Reset only by an unescaped SOH or by the overflow guard in BuildRxFrame, never by the
        /// callers.
        /// </summary>
        protected ushort RxDataLen; //Length of the Recieve data
        /// <summary>
        /// Read only by VerifyFlash.
        /// </summary>
        protected EPICType PICType; // Specify the PIC type - PIC32/PIC33

        /// <summary>
        /// Persists across BuildRxFrame calls, so a DLE that ends one chunk escapes the first byte
        /// of the next.
        /// </summary>
        private bool rxEscape; //To hold the escape character
        /// <summary>
        /// Serves hex records to BuildTxFrame and the range and CRC to VerifyFlash, after
        /// ProgramThread has loaded the file.
        /// </summary>
        protected mcPIC_HexManager HexManager = new mcPIC_HexManager(); /*Instantiate HexManager Object*/
        /// <summary>
        /// Sixteen entries indexed by a 4-bit value, used by CalculateCrc to process one nibble per
        /// lookup.
        /// </summary>
        private static ushort[] crc_table = { 0x0000, 0x1021, 0x2042, 0x3063, 
                                                0x4084, 0x50a5, 0x60c6, 0x70e7, 
                                                0x8108, 0x9129, 0xa14a, 0xb16b, 
                                                0xc18c, 0xd1ad, 0xe1ce, 0xf1ef };

        /// <summary>
        /// picType is stored before choosing the HID interop. The interop chosen here is only a
        /// starting point, because HID_Init replaces it with the update-mode device's interop.
        /// </summary>
        public mcPIC_FWLoader(MainForm form, EPICType picType)
            : base(form)
        {
            PICType = picType;

            if (m_device == null)
            {   // FW Loader case.
                // Standalone loader: with no DAQFlex device open, the HID interop is found by
                // listing devices for loader use.
                m_hidInterface       = PlatformInterop.GetHidPlatformInterop();
                Dictionary<int,DeviceInfo> hidInformations = new Dictionary<int,DeviceInfo>();
                m_hidInterface.GetHIDDevices(hidInformations, DeviceListUsage.Loader);
                if(hidInformations.Count > 0)
                {
                    // Binds to the entry stored under key 0. If no devices are listed, the
                    // parameterless interop stays in place until HID_Init rebinds it.
                    m_hidInterface = PlatformInterop.GetHidPlatformInterop(hidInformations[0]);
                }
            }
            else
            {   // Test & Config case.
                // Test and configuration use: the open device's own HID interop is reused.
                m_hidInterface = m_device.DriverInterface.HidPlatformInterop;
            }
        }

        /****************************************************************************
                Public class methods
        ****************************************************************************/
        /*------------------------------------------------------------------------
        'Description:   This function does whatever is necessary to "force" an miniLAB1008 device that
        '               is detached to switch over to detecting firmware update mode.  
        '               
        'Dependency:    Device must be inherited from mcPIC_FWLoader class.
        '
        'Arguments:     N/A
        'Return Value:  N/A
        '---------------------------------------------------------------------------*/
        internal abstract void SendDFU();

        /*-------------------------------------------------------------------------
         * This method retrieves the firmware version
         *--------------------------------------------------------------------------*/
        public override DaqResponse GetFirmwareVersion(int microcontrollerIndex)
        {
            DaqResponse response;

            // ?DEV:FWV is sent as a DAQFlex message, and microcontrollerIndex is not used.
            if (m_device != null)
            {
                response = m_device.SendMessage("?DEV:FWV");
            }
            else
            {
                // With no open device, a placeholder response with text Unknown and value -1 is
                // returned.
                response = new DaqResponse("Unknown",-1);
            }

            return response;
        }

        /*****************************************************************************
                Protected class methods
        ****************************************************************************/
        /*------------------------------------------------------------------------
        'Description:   This function checks whether the firmware image file exists.
        'Dependency:
        'Arguments:     N/A
        'Return Value:  True/False
        '-----------------------------------------------------------------------*/
        protected override bool ReadFWFile()
        {
            // Only checks that the file exists; the image is parsed by HexManager.LoadHexFile at
            // the start of ProgramThread.
            string fwImageFullPath = FirmwareImagesPath + FwImageFileName;
            return File.Exists(fwImageFullPath);
        }

        /*------------------------------------------------------------------------
        'Description:   The method that performs the actual firmware update loop
        '               verifies and exits the loop.
        'Dependency:    This function must be called in an asynchronous thread.
        '               Also, it depends on the syncronousSend that should not be 
        '               called while this fucntion is executing.
        '               If it is going to haappen, synchronizing structure should
        '               be constructed.
        'Arguments:     N/A
        'Return Value:  N/A
        '-----------------------------------------------------------------------*/
        protected override void ProgramThread()
        {
            // Counts HID detection attempts.
            int hidInitAttempts = 0;

            m_mainForm.EnableControls(false);
            // Progress runs from 0 to 100 with fixed marks at 7, 10, 20, 40, 80 and 90, then
            // ProgressEnd on success.
            m_mainForm.ProgressRangeMin(0);
            m_mainForm.ProgressRangeMax(100);
            m_mainForm.ShowProgress(0);
            
            
            string fwImageFullPath = FirmwareImagesPath + FwImageFileName;
            // Every early return after this point closes the hex file and re-enables the controls.
            if (!HexManager.LoadHexFile(fwImageFullPath))
            {
                m_mainForm.SetStatus("Firmware image file not found.");
                m_mainForm.EnableControls(true);
                return;
            }
            
            //Step#1: Put the device in firmware update mode
            m_mainForm.SetStatus("Putting the device in firmware update mode.");
            m_mainForm.ShowProgress(7);

            // At this point, m_device is null in case of FW Loader.
            if (m_device != null)
            {
                // In standalone use no switch request is sent, so the device must already be in
                // update mode to be detected.
                SendDFU();
            }

            //Step#2: Detect the device in firmware update mode
            m_mainForm.SetStatus("Detecting the device in firmware update mode...");
            m_mainForm.ShowProgress(10);
            
            Thread.Sleep(1000);
            
            //Retry HID initialization up to 7 times.
            do
            {
                // Each attempt waits 1 s and calls HID_Init, which itself polls up to 11 times 1 s
                // apart. Detection can therefore take roughly 85 s before giving up.
                hidInitAttempts++;
                Thread.Sleep(1000);//wait 1sec
                HID_Init();
            } while(!HIDInitialized && hidInitAttempts < 7);

            m_mainForm.ShowProgress(20);
            
            // HIDInitialized reflects the interop HID_Init bound last.
            if (!HIDInitialized)
            {
                m_mainForm.SetStatus("Unable to detect the device in firmware update mode!");
                HexManager.CloseHexFile();
                m_mainForm.EnableControls(true);
                return;
            }

            // Set after HID_Init because HID_Init replaces m_hidInterface; values set earlier
            // would stay on the discarded interop. They apply to the erase, program and verify
            // transfers.
            m_hidInterface.InReportTimeOut = 10000;
            m_hidInterface.OutReportTimeOut = 10000;
            //Step#4: Erasing the Flash
            m_mainForm.SetStatus("Firmware update in progress...");
            Thread.Sleep(100);
            m_mainForm.SetStatus("Erasing the device .....");
            // Succeeds when any valid frame comes back; the reply content is not inspected.
            if (!EraseDevice())
            {
                m_mainForm.SetStatus("Error erasing the device.");
                Thread.Sleep(100);//So that the user can view the message
                HexManager.CloseHexFile();
                m_mainForm.EnableControls(true);
                return;
            }
            m_mainForm.SetStatus("Flash Erased");
            m_mainForm.ShowProgress(40);

            //Give the user some time to read the message
            Thread.Sleep(100);

            //Step#5: Programming the device
            HexManager.ResetHexFilePointer();
            m_mainForm.SetStatus("Programming the device .....");
            // Sends records in order from the rewound hex file until none remain.
            if (!ProgramDevice())
            {
                m_mainForm.SetStatus("Error programming the device.");
                HexManager.CloseHexFile(); //Close the hex file
                m_mainForm.EnableControls(true);
                return;
            }
            m_mainForm.SetStatus("Programming completed");
            m_mainForm.ShowProgress(80);

            //Delay 0.5 Sec so that the user can read the 'Programming Completed' message
            Thread.Sleep(500);

            //Step#6: Verify the content of the Flash
            m_mainForm.SetStatus("Verifying. Please wait....");
            Thread.Sleep(500);
            // Compares the CRC the device reports with the CRC HexManager computes from the file.
            if (!Verify())
            {
                m_mainForm.SetStatus("Verification error.");
                HexManager.CloseHexFile();
                m_mainForm.EnableControls(true);
                return;
            }
            m_mainForm.SetStatus("Verification successful.");
            HexManager.CloseHexFile();
            Thread.Sleep(500);


            // The device reboots into its application firmware.
            m_mainForm.ShowProgress(90);
            m_mainForm.SetStatus("Redetecting device ....");
            // Sends JMP_TO_APP without waiting for a reply, then releases the HID device; the 3 s
            // sleep follows before redetection.
            Runapplication();
            HID_Close();

            // give time to device to go back into application firmware.
            Thread.Sleep(3000);

            // Work around for Tropicbird driver.
            if (m_device == null)
            {
                // Standalone case: the main form's device name is set to the first name
                // DaqDeviceManager lists.
                string[] deviceEntries = DaqDeviceManager.GetDeviceNames();
                if (deviceEntries.Length > 0)
                {
                    m_mainForm.DeviceName = deviceEntries[0];
                }
            }

            // Do not use DaqDevice.ConnectToDevice() to avoid device firmware version mis-match exception.
            // Also cannot use DaqDevice.IsConnect().
            int retryCount = 0;
            {
                // Up to 10 attempts, 200 ms apart; a DaqException means the device did not answer
                // yet. retryCount ends at 10 only if every attempt threw.
                for( retryCount=0; retryCount<10; retryCount++)
                {
                    try
                    { m_mainForm.UpdateDeviceHandle();          // This creates device object, which cannot be used to establish comm.
                      m_mainForm.ShowCurrentFirmwareVersion();  // This establish comm (only when firmware mis-match, bulk endpoint populates).
                    }
                    catch (DaqException)
                    {
                        Thread.Sleep(200);
                        continue;
                    }
                    break;
                }
            }
            // On failure the status keeps the redetect message and ProgressEnd is not called, but
            // the controls are still re-enabled.
            if (retryCount < 10 ) //  device was fond after HID_CMD_JMP_TO_APP
            {   m_mainForm.ProgressEnd();
                m_mainForm.SetStatus("Firmware update completed.");
            }
            m_mainForm.EnableControls(true); 
        } /*End of ProgramThread Method*/


        /*-----------------------------------------------------------------------
        'Description:  This functions checks the status of the HID interface
        '
        '---------------------------------------------------------------------*/
        protected bool HIDInitialized
        {
            // Reads whichever interop HID_Init bound last, so the value follows reassignments of
            // m_hidInterface.
            get { return m_hidInterface.DeviceInitialized; }
        }

        /*------------------------------------------------------------------------
        'Description:   This function checks whether miniLAB1008 is in firmware 
        '               update mode and initializes the HID interface with the
        '               device PID & VID artributes.
        '-----------------------------------------------------------------------*/
        protected bool HID_Init()
        {
            // Polls the device list up to 11 times, 1 s apart, because the do-while tests
            // retryCount++ < 10 after each pass. Standalone use takes the first listed device
            // without checking its Pid. Otherwise it accepts only a Pid equal to the device Pid
            // with bit 0x8000 set (0x00EA becomes 0x80EA) and waits 3 s more before binding.
            // Returns whether the bound interface is initialized.
            int retryCount = 0;
            Dictionary<int,DeviceInfo> hidInformations = new Dictionary<int,DeviceInfo>();
            do
            {
                Thread.Sleep(1000);

                m_hidInterface.GetDevices(hidInformations);
                foreach( DeviceInfo hidInformation in hidInformations.Values)
                {
                    if (m_device == null)
                    {   // Fw Loader case.
                        m_hidInterface = PlatformInterop.GetHidPlatformInterop(hidInformation);
                        break;
                    }
                    else if (hidInformation.Pid == (m_device.Pid | 0x8000))
                    {   //Test/Conf.
                        Thread.Sleep(3000);
                        m_hidInterface = PlatformInterop.GetHidPlatformInterop(hidInformation);
                        break;
                    }
                }
                if ( m_hidInterface.DeviceInitialized )
                {
                    break;
                }
                
            } while (retryCount++ < 10); 

            return m_hidInterface.DeviceInitialized;
        }

        /*------------------------------------------------------------------------
        'Description:   Acquires the set device. This method aquires exclusive
        '               access for read/write operations to the device.
        '----------------------------------------------------------------------*/
        protected bool HID_Acquire()
        {
            return m_hidInterface.AcquireDevice();
        }

        /*-----------------------------------------------------------------------
        'Description:   Releases exclusive access to the HIDAPI device
        '---------------------------------------------------------------------*/
        protected void HID_Close()
        {
            // Called by ProgramThread right after the jump command.
            m_hidInterface.ReleaseDevice();
        }

        /*-----------------------------------------------------------------------
        'Description:   This method synchronously transmits the contents of buffer
        '
        'Arguments:     Buffer - Date to be sent
        '               bufferSize - Array size
        'Return Value:  The error code or number of bytes written 
        '-----------------------------------------------------------------------*/
        protected int HID_WriteFile(byte[] buffer, int bufferSize)
        {
            // Sends buffer as a series of output reports and returns -1 if the interface is not
            // initialized. Otherwise it returns the ErrorCodes value of the last transfer, and
            // sending stops at the first error.
            ErrorCodes errorCode = ErrorCodes.NoErrors;
            int outLen = bufferSize;
            int bytesWritten = 0;
            // Reports are built in this 256-byte array, so OutReportLength must not exceed 256.
            byte[] outBuffer = new byte[256];

            if (!m_hidInterface.DeviceInitialized)
            {
                return -1;
            }

            int bufferpos = 0;
            int reportSize = m_hidInterface.OutReportLength;
            
            while (outLen > 0 && errorCode == ErrorCodes.NoErrors)
            {
                // Clear buffer
                for (int i = 0; i < outBuffer.Length; ++i)
                {
                    // Report bytes past the payload keep this fill value, 255.
                    outBuffer[i] = 0xFF;
                }

                // First byte is always 0
                outBuffer[0] = 0x00;

                // Byte 0 of each report is 0 and carries no data, so a report holds at most
                // reportSize-1 payload bytes. With 65-byte reports, 150 bytes go out as 64, 64 and
                // 22.
                int sendCount = reportSize > outLen ? outLen : reportSize-1;
                Array.Copy(buffer, bufferpos, outBuffer, 1, sendCount);

                int transferSize = reportSize;
                outLen -= sendCount;
                bufferpos += sendCount;

                // transferSize is always the full report length, so every report is sent at full
                // size whatever its payload.
                errorCode = m_hidInterface.HIDOutReport(outBuffer, ref transferSize);
                if( errorCode == ErrorCodes.NoErrors)
                {
                    bytesWritten = (sendCount < transferSize) ? (sendCount - 1) : (transferSize - 1);
                    if( bytesWritten < 0)
                    {
                        bytesWritten = 0;
                    }
                }
            }
            return (int)errorCode;
        }
        /////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// HID_ReadFile()
        /// </summary>
        /// <param name="buffer">Buffer object to which the received data is stored.</param>
        /// <return>Received bytes.</return>
        protected int HID_ReadFile(byte[] buffer)
        {
            // Reads one input report and copies it without its first byte into buffer.
            int inLen = m_hidInterface.InReportLength;
            byte[] inBuffer = new byte[inLen];
            ErrorCodes errorCode = ErrorCodes.NoErrors;
            int rxDataPos = 0;

            if (!m_hidInterface.DeviceInitialized)
            {
                // Returns an error code value, not a byte count, when the interface is not
                // initialized.
                return (int)ErrorCodes.ERR_INTERFACE_NOT_OPEN;//device not initialized..return
            }

            errorCode = m_hidInterface.HIDInReport(inBuffer, ref inLen);

            // After the occurrence of the timeout in HID_ReadFile, the code proceeds to the lower line.
            // then nothing happens due to the value of 'errorCode'
            // and it returns with a value of 0.
            if (errorCode == ErrorCodes.NoErrors && inLen > 0)
            {
                // Copies at most min(inLen, buffer.Length) - 1 bytes: a 65-byte report into a
                // 255-byte buffer yields 64. A failed or timed-out read, or one returning a single
                // byte, gives 0, which callers treat as no data yet.
                rxDataPos = inLen < buffer.Length ? (inLen - 1) : (buffer.Length - 1);
                if (rxDataPos > 0)
                {
                    Array.Copy(inBuffer, 1, buffer, 0, rxDataPos);
                }
                else
                {
                    rxDataPos = 0;
                }
            }
            return rxDataPos;
        }

        /*-------------------------------------------------------------------------
        ' Description:   This method is used to construct the protocol specific
        '                Tx packet from the data command.
        '-----------------------------------------------------------------------*/
        protected bool BuildTxFrame(byte cmd)
        {
            // Fills Buff with the command byte, any payload and a CRC of those bytes, then frames
            // Buff into TxPacket. Returns false for an unknown command, or when PROGRAM_FLASH
            // finds no more records, which is how ProgramDevice detects the end.
            ushort crc;
            uint len;
            uint startAddr;
            ushort dataLen = 0,hexLen;
            ushort i;
            // Records appended after the first, so one PROGRAM_FLASH frame carries up to 11 hex
            // records.
            uint nRecCnt = 10;
            TxPacketLen = 0;

            byte[] Rec = new byte[Buff.Length];//Holds the record read from the hex file

            switch (cmd)
            {
                case READ_BOOT_INFO: //Read BOOT INFO - Bootloader Information command.

                    Buff[dataLen++] = cmd; // Data0
                    break;

                case ERASE_FLASH: //Erase Flash - Erases the device Program memory
                    Buff[dataLen++] = cmd; // Data0
                    break;

                case JMP_TO_APP: //Jump to application - Jumps to the application code
                    Buff[dataLen++] = cmd; // Data0
                    break;

                case PROGRAM_FLASH: //Program Flash - programs the Program memory of the device
                    Buff[dataLen++] = cmd; //Data0
                    //Get the first hex record
                    hexLen = HexManager.GetNextHexRecord(Rec);
                    //if the hexlen is 0 ie end of file, then return
                    if (hexLen == 0)
                    {
                        // End of file: no frame is built and TxPacketLen stays 0.
                        return false;
                    }

                    //Copy the bytes read from the hex file,
                    //to the actual Tx buffer to be sent.
                    Array.Copy(Rec, 0, Buff, dataLen, hexLen);
                    dataLen += hexLen; //Update the current top of the buffer.

                    //We will normaly bundle 10 more records, before sending the buffer,
                    //to improve the programming time.
                    for (; nRecCnt > 0; nRecCnt--)
                    {
                        // Once the file is exhausted a record length of 0 adds nothing, so the
                        // last frame may hold fewer than 11 records.
                        hexLen = HexManager.GetNextHexRecord(Rec);
                        //Append subsequent records to the buffer
                        Array.Copy(Rec, 0, Buff, dataLen, hexLen);
                        dataLen += hexLen;
                    }
                    break;

                case READ_CRC:        //Read CRC - Calculate the CRC
                    Buff[dataLen++] = cmd; //Data0

                    // Payload from the hex file: start address and length as 4 bytes each, then
                    // the CRC as 2 bytes, all low byte first. A start address of 0x00012345 goes
                    // out as 45 23 01 00.
                    VerifyFlash(out startAddr, out len, out crc);

                    Buff[dataLen++] = (byte)(startAddr);
                    Buff[dataLen++] = (byte)(startAddr >> 8);
                    Buff[dataLen++] = (byte)(startAddr >> 16);
                    Buff[dataLen++] = (byte)(startAddr >> 24);

                    Buff[dataLen++] = (byte)(len);
                    Buff[dataLen++] = (byte)(len >> 8);
                    Buff[dataLen++] = (byte)(len >> 16);
                    Buff[dataLen++] = (byte)(len >> 24);

                    Buff[dataLen++] = (byte)(crc);
                    Buff[dataLen++] = (byte)(crc >> 8);

                    break;

                default:
                    return false;
            }

            //Calculate the Cyclic Redunduncy check and append.
            crc = CalculateCrc(Buff, 0, dataLen);
            //Append the CRC to the end of the packet.
            Buff[dataLen++] = (byte)(crc);
            Buff[dataLen++] = (byte)(crc >> 8);

            //Construct the protocol specific packet
            TxPacket[TxPacketLen++] = SOH;
            // DLE escaping: if the erase frame's CRC low byte were 0x10, it would go out as SOH 02
            // DLE 10 hh EOT.
            for (i = 0; i < dataLen; i++)
            {
                if ((Buff[i] == EOT) || (Buff[i] == SOH) || (Buff[i] == DLE))
                {
                    TxPacket[TxPacketLen++] = DLE;
                }
                TxPacket[TxPacketLen++] = Buff[i];
            }
            TxPacket[TxPacketLen++] = EOT;
            return true; //The packet is fully constructed
        }/*---END OF BuildTxFrame()---*/

        /*-----------------------------------------------------------------------
        ' Description:   This method is used to calculate the startAddress,
        '                length of the data and the crc of the flash content 
        '                and stores the result in the variable whose address is 
        '                passed in startAddr,length and crc as the first, second
        '                and third parameters respectively.
        '-----------------------------------------------------------------------*/
        protected void VerifyFlash(out uint startAddr, out uint len, out ushort crc)
        {
            // Fills start address, length and CRC from the loaded image; PIC32 and any unlisted
            // value share the default branch.
            switch (PICType)
            {
                case EPICType.PIC32:
                default: HexManager.VerifyFlash_PIC32(out startAddr, out len, out crc); break;
                case EPICType.PIC33: HexManager.VerifyFlash_PIC33(out startAddr, out len, out crc); break;
            }
        }

        /*-----------------------------------------------------------------------
        ' Description:   This method is used to re-construct the Data sent by
        '                the device by removing the protocol specific chars.
        ' Arguments:     InBuff: The data to process
        '                inBuffLen: Number of bytes of data, to process
        '-----------------------------------------------------------------------*/
        protected void BuildRxFrame(byte[] buff, ushort buffLen)
        {
            // Decodes bytes until a valid frame is found, ignoring any bytes after it. An
            // unescaped SOH restarts the frame and a DLE makes the next byte literal. Example: SOH
            // 02 L H EOT leaves RxData = {02, L, H} and RxDataLen 3. It is valid if CalculateCrc
            // of {02} equals L | H << 8.
            ushort crc;
            int i = 0;

            while (buffLen > 0 && (!RxFrameValid))
            {
                buffLen--; //Decrement the number of bytes to process

                //If greater than the allowable limit, just drop the data
                //and reset the recieve pointer to top.
                if (RxDataLen >= (RxData.Length - 2))
                {
                    RxDataLen = 0;
                }

                //Process the recieve character
                switch (buff[i])
                {
                    case SOH: //Start of frame detected
                        if (rxEscape)
                        {
                            RxData[RxDataLen++] = buff[i];
                            rxEscape = false;
                        }
                        else
                        {
                            RxDataLen = 0; //Every start of packet, resets the receive pointer
                        }
                        break;

                    case EOT: //End of frame detected
                        if (rxEscape)
                        {
                            RxData[RxDataLen++] = buff[i];
                            rxEscape = false;
                        }
                        else if(RxDataLen > 1)
                        {
                            //Extract CRC;
                            crc = (ushort)(RxData[RxDataLen - 2] & 0xFF);
                            crc |= (ushort)((RxData[RxDataLen - 1] << 8) & 0xFF00);
                            
                            // The CRC covers all bytes except the last two. At least one data byte
                            // must precede them for the frame to count, and a mismatch leaves it
                            // invalid so decoding continues.
                            if (CalculateCrc(RxData, 0, (uint)(RxDataLen - 2)) == crc)
                            {
                                if (RxDataLen > 2)
                                {
                                    RxFrameValid = true;
                                }
                            }
                        }
                        break;

                    case DLE: //escape character detected
                        if (rxEscape)
                        {
                            RxData[RxDataLen++] = buff[i];
                            rxEscape = false;
                        }
                        else
                        {
                            // A DLE sets the escape state and is itself not stored.
                            rxEscape = true;
                        }
                        break;

                    default: //All non protocol specific characters
                        RxData[RxDataLen++] = buff[i];
                        rxEscape = false;
                        break;
                }
                i++;
            }
        }/*---END OF BuildRxFrame()---*/

        /*------------------------------------------------------------------------
        'Description:   Erases the target device
        'Arguments:     N/A
        'Return Value:  Returns true if the device is successfully erased
        '-----------------------------------------------------------------------*/
        protected bool EraseDevice()
        {
            // Sends ERASE_FLASH and polls up to 50 times with a 1 ms pause. Only the first
            // non-empty read is decoded, so the acknowledgement must fit in that one report.
            ushort rxLen = 0;
            byte[] rxData = new byte[255];
            int timeOut = 50; // Delay = 1ms

            //Construct the frame
            BuildTxFrame(ERASE_FLASH);
            for (int i = 0; i < TxPacketLen; i++)
            {
                // Debug.WriteLine is compiled only into DEBUG builds, so this trace costs nothing
                // in release builds.
                System.Diagnostics.Debug.WriteLine(string.Format("TX:0x{0:x}", TxPacket[i]));
            }
            HID_WriteFile(TxPacket, TxPacketLen);//Send the erase command
            //Run the blocking read routine
            RxFrameValid = false;
            // RxFrameValid is cleared before polling because BuildRxFrame decodes nothing while it
            // is true.
            do
            {
                Thread.Sleep(1); //Delay 1ms while we wait for the receive OR timeout
                rxLen = (ushort)HID_ReadFile(rxData);//Read for any recieved data
                timeOut--;
            } while (rxLen == 0 && (timeOut > 0));

            BuildRxFrame(rxData, rxLen); //Re-construct the original frame
    
            if (RxFrameValid == true)
            {
                return true;
            }

            return false;
        }/*---END OF EraseDevice()---*/

        /*-------------------------------------------------------------------------------
        'Description:   Programs the device.
        'Arguments:     N/A
        'Return Value:  Returns true if the device is programmed succesfully.
        '---------------------------------------------------------------------------*/
        protected bool ProgramDevice()
        {
            // Sends frames until BuildTxFrame reports end of file, waiting up to 10 polls of 1 ms
            // for each reply. A missing or invalid reply returns false. Reaching the end returns
            // true, including for a file with no records.
            ushort rxLen;
            byte[] rxData = new byte[255];
            int timeOut = 10; // Delay = 1ms

            while (BuildTxFrame(PROGRAM_FLASH))
            {
                for (int i = 0; i < TxPacketLen; i++)
                {
                    System.Diagnostics.Debug.WriteLine(string.Format("TX:0x{0:x}", TxPacket[i]));
                }
                HID_WriteFile(TxPacket, TxPacketLen);
                //Run the blocking read routine
                RxFrameValid = false;
                // Restored for every frame so each one gets the full 10 polls.
                timeOut = 10; // Delay = 1ms
                do
                {
                    Thread.Sleep(1);//Delay 1ms while we wait for the recieve OR timeout
                    rxLen = (ushort)HID_ReadFile(rxData);//Read for any recieved data
                    timeOut--;
                } while (rxLen == 0 && (timeOut > 0));

                BuildRxFrame(rxData, rxLen); //Re-construct the original frame

                if (RxFrameValid != true)
                {
                    return false;
                }
            }
            return true;
        }/* END OF ProgramDevice METHOD*/

        /*-----------------------------------------------------------------------------
        'Description:   Verifies if the Device has been programmed correctly
        '
        'Arguments:     N/A
        'Return Value:  True/False
        '-------------------------------------------------------------------------*/
        protected bool Verify()
        {
            // The device's CRC is read from reply bytes 1 and 2, low byte first, and compared with
            // the file CRC that CalculateFlashCRC computes again. Reply byte 0 is not checked.
            ushort rxLen = 0,crc;
            byte[] rxData = new byte[255];
            int timeOut = 10; // Delay = 1ms

            //Construct the read CRC frame frame
            BuildTxFrame(READ_CRC);
            //Send the Read CRC command
            HID_WriteFile(TxPacket, TxPacketLen);
            //Run the blocking read routine
            RxFrameValid = false;
            do
            {
                Thread.Sleep(1);//Delay 1ms while we wait for the recieve OR timeout
                rxLen = (ushort)HID_ReadFile(rxData);//Read for any recieved data
                timeOut--;
            } while (rxLen == 0 && (timeOut > 0));

            BuildRxFrame(rxData, rxLen); //Re-construct the original frame

            if (RxFrameValid == true)
            { 
                //Extract the CRC
                crc = (ushort)(RxData[2] << 8 & 0xFF00 | RxData[1] & 0xFF);

                //Extract the CRC and compare it with the actual CRC of the Hex File.
                if (crc == CalculateFlashCRC())
                {
                    return true;
                }
                return false;
            }
            
            return false;		
        }/*---END OF Verify()---*/

        /*-----------------------------------------------------------------------
        'Description:   This method is used to run the application on the device.
        'Arguments:     N/A
        'Reture Value:  N/A
        '-----------------------------------------------------------------------*/
        protected void Runapplication()
        {
            // The write's result is not checked and no reply is read.
            BuildTxFrame(JMP_TO_APP);
            HID_WriteFile(TxPacket, TxPacketLen);
        }/*---END OF Runapplication()---*/

        /*-----------------------------------------------------------------------
        'Description:   This function is used to calculate the CRC of the 
        '               currently loaded Hex file.
        'Arguments:     N/A
        'Return Value:  Returns the ushort value of the CRC
        '-----------------------------------------------------------------------*/
        protected ushort CalculateFlashCRC()
        {
            // Recomputes the range and CRC from the loaded image on each call and returns only the
            // CRC.
            uint startAddr, len;
            ushort crc = 0;

            VerifyFlash(out startAddr, out len, out crc);
            return crc;
        }/*-----END OF CalculateFlashCRC()-----*/

        /*-----------------------------------------------------------------------
        'Description:   This method is used to calculate the 16-bit CRC of a given 'sequence of bytes.
        'Arguments:     Data - the sequence of bytes for which the CRC must be calculated.
        '               startIdx - the starting index of within the bytes seqence, specified by 'Data, at which this method begins processing.
        '               Len - the number of bytes that needs to be processed.
        'Return Value:  the 16-bit CRC value of the sequence of bytes specified by Data.
        '-----------------------------------------------------------------------*/
        internal static ushort CalculateCrc(byte[] data, uint startIdx, uint len)
        {
            // Starts from 0 and processes each byte as its high nibble, then its low nibble. The
            // top 4 bits of Crc, xored with the nibble, index crc_table, and the entry is xored
            // with Crc shifted left by 4. The byte 0x01 leaves Crc 0 after its high nibble, and
            // its low nibble then gives crc_table[1]. An empty range returns 0.
            UInt32 DataNib1, DataNib0;
            ushort Crc = 0;

            for (int i = 0; i < len; i++)
            {
                DataNib1 = (UInt32)(Crc >> 12 ^ data[startIdx + i] >> 4);
                Crc = (ushort)(crc_table[DataNib1 & 0x0F] ^ Crc << 4);

                // The whole byte is xored here; the & 0x0F mask below keeps only its low nibble.
                DataNib0 = (UInt32)(Crc >> 12 ^ data[startIdx + i]);
                Crc = (ushort)(crc_table[DataNib0 & 0x0F] ^ Crc << 4);
            }
            return (ushort)(Crc & 0xFFFF);

        }/*-----END OF CalculateCRC()-----*/

    } // End of class
}
