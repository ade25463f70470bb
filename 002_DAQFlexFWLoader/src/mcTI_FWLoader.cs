/*
 * Drives a boot-strap-loader (BSL) protocol over USB HID to write and verify device memory. Each
 * command is built in the shared TXBuffer as a command byte, a 3-byte little-endian address and
 * any payload. USB_sendData prefixes the packet's length, and HID_WriteFile sends it as output
 * reports. Replies come back through HID_ReadFile and USB_receiveData into the shared RXBuffer.
 * Data from a file is read through mcTI_HexFileIO, and one command is issued per chunk for
 * writing, erasing and CRC verification. Usb711xFWLoader.ProgramThread runs these steps in
 * sequence: enter update mode, find the boot loader, load and start a RAM loader, re-detect,
 * erase, write, verify by CRC and reset. Because both buffers are shared, commands must not run
 * concurrently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using MeasurementComputing.DAQFlex;
using System.IO;

namespace DAQFlexFWLoader
{
    public class mcTI_FWLoader : Loader
	{
	#region Constants ------------------------------------------------------------------------------

		/// <summary>
		/// Maximum size of the data buffer used in low-level
		/// I/O communication with the device.
		/// </summary>
		private const int MAX_BUFFER_SIZE = 255;

		/// <summary>
		/// HID Device return code -- Operation was successful
		/// </summary>
		private const int HID_DEVICE_SUCCESS =  0;
		/// <summary>
		/// HID Device return code -- Specified device was not found
		/// </summary>
		private const int HID_DEVICE_NOT_FOUND = 1;
		/// <summary>
		/// HID Device return code --  The HID handle has not been
		/// opened for this device
		/// </summary>
		private const int HID_DEVICE_NOT_OPENED = 2;
		/// <summary>
		/// HID Device return code -- The HID handle has already been opened
		/// </summary>
		private const int HID_DEVICE_ALREADY_OPENED = 3;
		/// <summary>
		/// HID Device return code -- No response from device
		/// </summary>
		private const int HID_DEVICE_TRANSFER_TIMEOUT = 4;
		/// <summary>
		/// HID Device return code -- Transfer to device failed.
		/// </summary>
		private const int HID_DEVICE_TRANSFER_FAILED = 5;
		/// <summary>
		/// HID Device return code -- The HID handle has not been opened
		/// for this device
		/// </summary>
		private const int HID_DEVICE_HANDLE_ERROR = 6;
		/// <summary>
		/// HID Device return code -- Unknown/unspecified error condition
		/// </summary>
		private const int HID_DEVICE_UNKNOWN_ERROR = 255;

		private const int BSL_SUCCESS = 0;
		private const int BSL_ACK = 0x00;
		private const int BSL_FAILED = 0x01;
		private const int BSL_DEVICE_NOT_FOUND = 0x01;
		private const int BSL_USB_HANDLE_ERROR = 0x06;

		//DLL Return codes
		protected const int OPERATION_SUCCESSFUL = 0;
		private const int EOF = -1;
		private const int ERROR_OPENING_FILE = -2;
		private const int NO_DATA_READ = -3;

		//USB Text BSL commands.
		private const int RX_DATA_BLOCK = 0x10;
		private const int RX_PASSWORD = 0x11;
		private const int ERASE_SEGMENT = 0x12;
		private const int TOGGLE_INFO=0x13;
		private const int ERASE_BLOCK = 0x14;
		private const int MASS_ERASE=0x15;
		private const int CRC_CHECK = 0x16;
		private const int LOAD_PC=0x17;
		private const int TX_DATA_BLOCK=0x18;
		private const int TX_BSL_VERSION=0x19;
		private const int TX_BUFFER_SIZE=0x1A;
		// New commands
		private const int RX_DATA_BLOCK_FAST=0x1B;
		private const int CHANGE_BAUD_RATE=0x52;
		private const int BAUD430_4800 = 0x1;
		private const int BAUD430_9600 = 0x2;
		private const int BAUD430_19200 = 0x3;
		private const int BAUD430_38400 = 0x4;
		private const int BAUD430_57600 = 0x5;
		private const int BAUD430_115200 = 0x6;
		
		// RX replies
		private const int BSL_DATA_REPLY = 0x3A;
		private const int BSL_MESSAGE_REPLY = 0x3B;	

		//Flash write/erase result values
		private const int FLASH_ACK = 0x00;		// No error
		// Data has been successfully written/erased to/from Flash if flash 
		// ACK status equals 0. 
		private const int SUCCESSFUL_OPERATION = 0x00;
		private const int NO_EXCEPTIONS = 0x00;
		private const int FLASH_WRITE_CHECK_FAILED = 0x01;
		private const int FLASH_FAIL_BIT_SET = 0x02;
		private const int VOLTAGE_CHANGE_DURING_PROGRAM = 0x03;
		private const int BSL_LOCKED  =  0x04;
		private const int BSL_PASSWORD_ERROR  =  0x05;
		private const int BYTE_WRITE_FORBIDDEN =  0x06;
		private const int UNKNOWN_COMMAND =  0x07;
		private const int LENGTH_TOO_BIG_FOR_BUFFER=  0x08;
		private const int HEADER_INCORRECT = 0x51;
		private const int CHECKSUM_INCORRECT = 0x52;
		private const int PACKET_SIZE_ZERO = 0x53;
		private const int PACKET_SIZE_TOO_BIG = 0x54;
		private const int UNKNOWN_ERROR = 0x55;
		private const int UNKNOWN_BAUD_RATE  = 0x56;

		//CRC check results
		private const int CRC_SUCCESS = 0;
        private const int CRC_FAILED = -1;

        // USB frame is size 64 bytes, but for some reason the last cell (64) does not work. Limit the size to 63 
        // to work around the issue.
        private const int MAX_USB_FRAME_SIZE = (64 - 1);

		#endregion
		#region Internal variables ---------------------------------------------------------------------

        /// <summary>
        /// Chunk size for BSL_RX_TXT_File and BSL_RX_TXT. A 48-byte chunk plus the 4 header bytes
        /// makes a 52-byte packet, and with its length byte that is 53 bytes, inside the 63-byte
        /// frame of USB_sendData.
        /// </summary>
        int BSL_bufferSize = 48;        // The default is set
		/// <summary>
		/// Holds the last transmit or receive status inside Flash_CRC_Check.
		/// </summary>
		int answer = 0;
        private HidPlatformInterop m_hidInterface;
		/// <summary>
		/// Reused by every command: each Flash_* call overwrites TXBuffer, and CRC_Check reads the
		/// CRC that Flash_CRC_Check has just left in RXBuffer.
		/// </summary>
		private dataBuffer TXBuffer = new dataBuffer();
		private dataBuffer RXBuffer = new dataBuffer();

		protected bool HIDInitialized { get { return m_hidInterface.DeviceInitialized; } }

		#endregion
		#region Internal struct and classes -----------------------------------------------------------

		public class dataBuffer
		{			
			public int size;
			/// <summary>
			/// 255 bytes; a packet's 4 header bytes plus payload must fit here.
			/// </summary>
			public byte[] data = new byte[MAX_BUFFER_SIZE];		
		}

		/// <summary>
		/// Low-level internal class to hold the TI CRC calculations operation
		/// </summary>
		internal class tiCRC
		{
			/// <summary>
			/// Running 16-bit CRC state, updated one byte at a time.
			/// </summary>
			private UInt16 _crc;

			public tiCRC(UInt16 init)
			{
				_crc = init;
			}
			
			public void CrcInit(UInt16 init)
			{
				_crc = init;
			}

			public void CrcInput(byte data)
			{				
				// Table-free byte update of the CRC-16 with polynomial 0x1021. The high byte of
				// the state is combined with the input, and the result is folded back in with
				// shifts of 12, 5 and 0 bits.
				UInt16 sum = (UInt16)(((_crc >> 8) ^ data) & 0xFF);
				sum ^= (UInt16)(sum >> 4);
				_crc = (UInt16)((_crc << 8) ^ (sum << 12) ^ (sum << 5) ^ sum);
			}		

			public UInt16 GetCrcValue()
			{
				return _crc;
			}
		}
		#endregion
		#region Constructor and destructor
		/// <summary>
		/// Constructor of mcTI_FWLoader class
		/// </summary>
		public mcTI_FWLoader(MainForm form) : base(form)
		{
            // Starts with the HID interface of the device in normal mode; HID_Init later replaces
            // it with the interface of the device found in boot-loader mode.
            m_hidInterface = m_device.DriverInterface.HidPlatformInterop;       
		}
		#endregion
        #region HID device functions -------------------------------------------------------------------
        /// <summary>
        /// Consolidates the search for the HID device in boot loader mode into one function,
        /// tries up to 10 times, waiting 1000ms before each try.
        /// </summary>
        protected bool HID_Init()
        {
            int count = 0;
            var collection = new Dictionary<int, DeviceInfo>();

            // Because the loop test is count++ < 10 evaluated after each pass, the body runs up to
            // 11 times, and each pass sleeps 1 s before searching.
            do
            {
                Thread.Sleep(1000);
                m_hidInterface.GetDevices(collection, DeviceListUsage.Bootloader);
                foreach (var item in collection.Values)
                {
                    if (item.Pid == 0x8116)     // 0x8116 is bootloader PID
                    {
                        // This break leaves only the foreach loop; the do loop ends on the
                        // DeviceInitialized test below.
                        m_hidInterface = PlatformInterop.GetHidPlatformInterop(item, m_device.CriticalParams);
                        break;
                    }
                }

                // If no device with the boot-loader PID is found, m_hidInterface stays the
                // previous interface, and the result reflects that interface's state.
                if (m_hidInterface.DeviceInitialized) break;
            } while (count++ < 10);

            return m_hidInterface.DeviceInitialized;
        }

        protected bool HID_Acquire()
        {
            return m_hidInterface.AcquireDevice();
        }

		/// <summary>
		/// Close the HID handle 
		/// </summary>
		protected void HID_Close()
		{
            m_hidInterface.ReleaseDevice();
		}

		//--------------------------------------------------------------------
		/// <summary>
		/// Writes up to 'bufferSize' bytes from the buffer to the device
		/// as HID output reports.
		/// </summary>
		protected int HID_WriteFile(byte[] buffer, int bufferSize)
		{
            ErrorCodes response = ErrorCodes.NoErrors;
            int count = bufferSize;
            int numBytesToWrite;
            const byte commandOffset = 0;
            const byte byteCountOffset = 1;
            Byte[] bufOut = new Byte[256];
            Byte outByteCount;

            if (!m_hidInterface.DeviceInitialized)
                return (int)ErrorCodes.InvalidUsbHandle;

            int dataIdx = 0;
            // Sends one output report per pass until count bytes are consumed or a report fails.
            // Each report carries at most 63 bytes, so 54 bytes go in one report.
            while (count > 0 && response == ErrorCodes.NoErrors)
            {
                int i;
                for (i = 0; i < bufOut.Length; i++)
                    bufOut[i] = 0;

                // Command mode bit (b7) should always be 0 for BSL
                outByteCount = MAX_USB_FRAME_SIZE;
                // Byte 0 carries the frame size (63), and its top bit stays 0.
                bufOut[commandOffset] = outByteCount;

                numBytesToWrite = (outByteCount <= count) ? outByteCount : count;
                bufOut[byteCountOffset] = (byte)numBytesToWrite;
                Array.Copy(buffer, dataIdx, bufOut, byteCountOffset, numBytesToWrite);

                //The 2nd parameter is the maximum length of buffer will be accessed in the underlying platform lib.
                //So maximux length of underlying platform must be less than 2nd parameter value.
                //In platform HidPlatformInterop.cs, the maximux is may m_byteHIDOutBuffer[m_nOutReportLength].
                //So outReportLength + 1 is the maximum length of m_byteHIDOutBuffer.
                var outReportLength = m_hidInterface.OutReportLength;

                count -= numBytesToWrite;
                dataIdx += numBytesToWrite;
                response = m_hidInterface.HIDOutReport(bufOut, ref outReportLength);
                if (response == ErrorCodes.NoErrors)
                {
                    //Don't allow actual bytes written is greater than the actual size specified in the buffer for outbound tranfer.
                    numBytesToWrite = (numBytesToWrite < outReportLength) ? numBytesToWrite : outReportLength - 1;
                }
            }

            return (int)response;
		}

		//--------------------------------------------------------------------
		/// <summary>
		/// Reads one HID input report from the device and copies up to
		/// buffer.Length bytes of it into the buffer.
		/// </summary>
		protected int HID_ReadFile(byte[] buffer)
		{
            // The local buffer is sized to the device's input report length. HIDInReport updates
            // inReportLength to the received length, and the copy is clamped to the caller's
            // buffer. The method returns 0 on success and otherwise the ErrorCodes value.
            int inReportLength = m_hidInterface.InReportLength;

            byte[] bufIn = new Byte[inReportLength];
            ErrorCodes response = ErrorCodes.NoErrors;
            int numBytesToRead = 0;

            if (!m_hidInterface.DeviceInitialized)
                return (int)ErrorCodes.InvalidUsbHandle;

            response = m_hidInterface.HIDInReport(bufIn, ref inReportLength);

            if (response == ErrorCodes.NoErrors)
            {
                numBytesToRead = (inReportLength < buffer.Length) ? inReportLength : buffer.Length;
                Array.Copy(bufIn, buffer, numBytesToRead);
            }

            return response == ErrorCodes.NoErrors ? 0 : (int)response;
		}


        public byte Flash_RX_DataBlock(mcTI_HexFileIO.DataBlock data)
		{						
			TXBuffer.data[0] = RX_DATA_BLOCK;
			// Address goes out low byte first in 24 bits. For example, 0x12345 is sent as 0x45,
			// 0x23, 0x01.
			TXBuffer.data[1] = (byte) (data.startAddr & 0xFF);
			TXBuffer.data[2] = (byte) ((data.startAddr >> 8) & 0xFF);
			TXBuffer.data[3] = (byte) ((data.startAddr>> 16) & 0xFF);

			// The payload lands after the 4 header bytes. It must fit both TXBuffer's 255 bytes
			// and, once framed by USB_sendData, the 63-byte frame, which limits numberOfBytes to
			// 58.
			for(uint i = 0; i < data.numberOfBytes; i++)
			{	
				TXBuffer.data[4 + i] = data.data[i];
			}

			TXBuffer.size = data.numberOfBytes + 4;

			// Unlike the fast variant, this waits for a reply and returns its status, so a failed
			// write is reported to BSL_RX_TXT_File.
			return getBSL_Response(this.BSL_TX_Packet(TXBuffer));
		}
		
		public byte Flash_RX_DataBlock_Fast(mcTI_HexFileIO.DataBlock data)
		{
			TXBuffer.data[0] = RX_DATA_BLOCK_FAST;
			TXBuffer.data[1] = (byte) (data.startAddr & 0xFF);
			TXBuffer.data[2] = (byte) ((data.startAddr >> 8) & 0xFF);
			TXBuffer.data[3] = (byte) ((data.startAddr >> 16) & 0xFF);

			for(uint i = 0; i < data.numberOfBytes; i++)
			{	
				TXBuffer.data[4 + i] = data.data[i];
			}

			TXBuffer.size = data.numberOfBytes + 4;
			
			// No reply is read, so the device's write status is never seen here.
			BSL_TX_Packet(TXBuffer);
			return 0;         // Transmit only, no response
		}

		public byte Flash_LoadPC(uint addr)
		{			
			TXBuffer.data[0] = LOAD_PC;
			TXBuffer.data[1] = (byte) (addr & 0xFF);
			TXBuffer.data[2] = (byte)((addr >> 8) & 0xFF);
			TXBuffer.data[3] = (byte)((addr>> 16) & 0xFF);

			// Only the 3 address bytes follow the command. Only the transmit status is returned,
			// and no reply is read.
			TXBuffer.size = 4;

			return this.BSL_TX_Packet(TXBuffer);
		}
        
		public byte Flash_eraseSegment(int addr)
		{
			TXBuffer.data[0] = ERASE_SEGMENT;
			TXBuffer.data[1] = (byte) (addr & 0xFF);
			TXBuffer.data[2] = (byte) ((addr >> 8) & 0xFF);
			TXBuffer.data[3] = (byte) ((addr >> 16) & 0xFF);			
			TXBuffer.size = 4;

			// The erase status comes from the reply read by getBSL_Response.
			return this.getBSL_Response(this.BSL_TX_Packet(TXBuffer));
		}


		/// <summary>
		/// A nonzero transmit status is returned unchanged. Otherwise one reply is read into
		/// RXBuffer, where byte 0 is the reply type and byte 1 the BSL status. A nonzero status
		/// byte is returned, and 0 means success.
		/// </summary>
		public byte getBSL_Response(byte PI_response)
		{
			if(PI_response != OPERATION_SUCCESSFUL)
				return PI_response;

			PI_response = this.BSL_RX_Packet(this.RXBuffer);

			if(PI_response != OPERATION_SUCCESSFUL)
				return PI_response;

			if(RXBuffer.data[1] != SUCCESSFUL_OPERATION)
				return RXBuffer.data[1];

			return 0;
		}

		/// <summary>
		/// Sends the file chunk by chunk in BSL_bufferSize pieces. In normal mode, the first chunk
		/// whose reply is nonzero stops the send and its start address is returned. In fast mode,
		/// every chunk is sent without checking. The method returns 0 when all chunks have been
		/// sent.
		/// </summary>
		public int BSL_RX_TXT_File(String fileName, bool fast)
		{
			mcTI_HexFileIO.DataBlock dataBlock = new mcTI_HexFileIO.DataBlock();
			mcTI_HexFileIO hf = new mcTI_HexFileIO();

			hf.openIntel_HexForRead(fileName);
			hf.readIntel_HexFile(BSL_bufferSize);
			while (hf.moreDataToRead())
			{
				dataBlock = hf.GetNextDataBlock();
				if (dataBlock.numberOfBytes > 0)
				{
					if (fast == false)
					{
						if (Flash_RX_DataBlock(dataBlock) != 0)
						{
							return dataBlock.startAddr;
						}
					}
					else
					{
						Flash_RX_DataBlock_Fast(dataBlock);
					}
				}
			}
			hf.closeIntel_HexFile();
			return 0;
		}
	

		public byte BSL_TX_Packet(dataBuffer db)
		{
			// Returns 0, or a failed transfer when USB_sendData reports an error.
			return (byte)(this.USB_sendData(db.data, db.size) == OPERATION_SUCCESSFUL ? OPERATION_SUCCESSFUL : HID_DEVICE_TRANSFER_FAILED);
		}

		public byte BSL_RX_Packet(dataBuffer db)
		{
			// size becomes the reply length byte, clamped by USB_receiveData; it is 0 if the read
			// failed, which is returned as a failed transfer.
			db.size = this.USB_receiveData(db.data);

			return (byte)(db.size > 0 ? OPERATION_SUCCESSFUL : HID_DEVICE_TRANSFER_FAILED);
		}

		public byte Flash_CRC_Check(int addr, int length)
		{
			TXBuffer.data[0] = CRC_CHECK;
			TXBuffer.data[1] =  (byte) (addr & 0xFF);
			TXBuffer.data[2] =  (byte) ((addr >> 8) & 0xFF);
			TXBuffer.data[3] =  (byte) ((addr >> 16) & 0xFF);
			// Length goes out as two little-endian bytes, so a single check covers fewer than
			// 65536 bytes.
			TXBuffer.data[4] =  (byte) (length & 0xFF);
			TXBuffer.data[5] =  (byte) ((length >> 8) & 0xFF);
			TXBuffer.size = 6;

			answer = BSL_TX_Packet(TXBuffer);
			if (answer != 0)
                return (byte)answer;

            // Waits 10 ms after the request before reading the reply.
            Thread.Sleep(10);
			answer = BSL_RX_Packet(RXBuffer);

			if (answer != 0)
                return (byte)answer;

            // Any reply other than a data reply counts as a failure, and its status byte is
            // returned. On success, RXBuffer bytes 1 and 2 hold the device CRC.
            if (RXBuffer.data[0] != BSL_DATA_REPLY)
				return RXBuffer.data[1];

			return 0;
		}

		public int USB_sendData(byte[] buf, int num_bytes)
		{
			const int usb_frame_size = MAX_USB_FRAME_SIZE;
			byte[] buffer = new byte[usb_frame_size];
			// The frame is always 63 bytes, and the unused tail keeps this fill value.
			for (int i = 0; i < usb_frame_size; i++)
				buffer[i] = 0xAC;

			// For example, a 52-byte packet gives frame[0] = 52 and frame[1..52] = the packet.
			// HID_WriteFile is then asked for 54 bytes.
			buffer[0] = (byte) (num_bytes);
			num_bytes++;

			for(int i=1; i < num_bytes;i++)
				buffer[i] = buf[i-1];

			return HID_WriteFile(buffer, num_bytes + 1);
		}

		public int USB_receiveData(byte[] buf)
		{
			int nBytesRead = 0;
			byte[] localBuffer = new byte[64];

			if(HID_ReadFile(localBuffer) == OPERATION_SUCCESSFUL)
			{
				// Byte 1 of the input report is the reply length, and the payload starts at byte
				// 2. The loop copies nBytesRead + 1 bytes, so a length of 4 fills buf[0..4] from
				// report bytes 2..6. The clamp to 61 and to buf.Length - 1 keeps both indexes in
				// range.
				nBytesRead = localBuffer[1];
				int maxBytes = Math.Min(localBuffer.Length - 3, buf.Length - 1);
				if (nBytesRead > maxBytes)
					nBytesRead = maxBytes;
				for (int i = 0; i <= (nBytesRead); i++)
					buf[i] = localBuffer[i+2];
			}

			return nBytesRead;
		}

		public int EraseDataSegment_File(String fileName)
		{
			mcTI_HexFileIO.DataBlock dataBlock = new mcTI_HexFileIO.DataBlock();
			// This local 512 shadows the field, so one erase command is issued per 512-byte chunk
			// start. For example, a 1300-byte run at 0x8000 erases at 0x8000, 0x8200 and 0x8400.
			// Replies are read, but their status is not checked.
			int BSL_bufferSize = 512;

			mcTI_HexFileIO hf = new mcTI_HexFileIO();

			if (hf.openIntel_HexForRead(fileName) == ERROR_OPENING_FILE)
				return ERROR_OPENING_FILE;

			hf.readIntel_HexFile(BSL_bufferSize);
			while (hf.moreDataToRead())
			{
				dataBlock = hf.GetNextDataBlock();
				if (dataBlock.numberOfBytes > 0)
				{
					Flash_eraseSegment(dataBlock.startAddr);
				}
			}
			hf.closeIntel_HexFile();
			return 0;
		}

		public int CRC_Check_File(String fileName)
		{
			mcTI_HexFileIO.DataBlock dataBlock = new mcTI_HexFileIO.DataBlock();
			tiCRC crc = new tiCRC(0);
			// Each CRC covers up to 5000 bytes, which fits the 16-bit length field of
			// Flash_CRC_Check. The method returns 1 on the first mismatch, ERROR_OPENING_FILE if
			// the file cannot be opened, and 0 if every chunk matches.
			int BSL_bufferSize = 5000;
			int crcDevice = 0;
			int crcPC = 0;
			mcTI_HexFileIO hf = new mcTI_HexFileIO();

			if (hf.openIntel_HexForRead(fileName) == ERROR_OPENING_FILE)
				return ERROR_OPENING_FILE;

			hf.readIntel_HexFile(BSL_bufferSize);
			while (hf.moreDataToRead())
			{
				dataBlock = hf.GetNextDataBlock();
				if (dataBlock.numberOfBytes > 0)
				{
					Thread.Sleep(100);
					crcDevice = this.CRC_Check(dataBlock.startAddr, dataBlock.numberOfBytes, 0); //Crc value =0 will give crc value received from device
					// A failed device query yields CRC_FAILED (-1), which never equals a 16-bit
					// host CRC, so it also counts as a mismatch.
					crcPC = Calculate_CRC(dataBlock);
					if (crcDevice != crcPC)
						return 1;
				}
			}
			hf.closeIntel_HexFile();
			return 0;
		}

		public int CRC_Check(int addr, int length, int crcValue)
		{
			if (Flash_CRC_Check(addr, length) == OPERATION_SUCCESSFUL)
			{
				int devCrc;

				// The device CRC arrives low byte first in RXBuffer bytes 1 and 2.
				devCrc = (RXBuffer.data[1]);
				devCrc = (devCrc | (RXBuffer.data[2]<<8));

				// A crcValue of 0 selects returning the raw device CRC; any other value is
				// compared instead, so an expected CRC of exactly 0 cannot be checked this way.
				if(crcValue == 0)
					return devCrc;

				if(devCrc == crcValue)
					return CRC_SUCCESS;
				else
                    return CRC_FAILED;
			}
			else
				return CRC_FAILED;
		}

		public int Calculate_CRC(mcTI_HexFileIO.DataBlock data)
		{			  
			tiCRC crc = new tiCRC(0);
			// Reseeds with 0xFFFF, replacing the constructor's 0. The device result must use the
			// same seed and byte order for CRC_Check_File to match.
			crc.CrcInit(0xFFFF);
			for(int i = 0; i < data.numberOfBytes; i++)			
				crc.CrcInput(data.data[i]);
			
			return crc.GetCrcValue();
		}


		public bool TriggerForcedBOR()
		{
			// Writes two fixed bytes to RAM in fast mode. No reply is read, so the result is
			// always true regardless of what the device does.
			mcTI_HexFileIO.DataBlock dataBlock = new mcTI_HexFileIO.DataBlock();
			
			dataBlock.startAddr = 0x120;	// This is an address in RAM
			dataBlock.numberOfBytes = 0x02;
			dataBlock.data = new byte[512];
			dataBlock.data[0] = 0xA5;
			dataBlock.data[1] = 0x02;

			this.Flash_RX_DataBlock_Fast(dataBlock);

			return true;
		}
		

		public int BSL_RX_TXT(byte[] dataArray, byte fast)
		{
			mcTI_HexFileIO.DataBlock dataBlock = new mcTI_HexFileIO.DataBlock();									
			dataBlock.data = new byte[mcTI_HexFileIO.MAX_HEX_DATA_BLOCK_SIZE];
			System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
			
			int startAddress = NO_DATA_READ;
			int numberOfBytesRead = 0;
			string line;
			
			// The whole input is decoded as UTF-8 and processed as lines split on '\n'.
			line = encoding.GetString(dataArray);

			if (startAddress == NO_DATA_READ)
			{
				// The text must begin with '@' followed by a hex start address on its first line.
				// Parsing then continues from the first newline; empty lines are skipped.
				startAddress = Int32.Parse(line.Substring(1, line.IndexOf('\n') - 1), System.Globalization.NumberStyles.HexNumber);
				line = line.Substring(line.IndexOf('\n'));
			}

			dataBlock.startAddr = startAddress;
			// Counts the bytes collected for the block that starts at dataBlock.startAddr, across
			// lines, until they are sent.
			int recordLineCounter = 0;
			foreach(string dataLine in line.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (startAddress == EOF) 
					break;          // Exit from the loop

				bool dataLineIsValid = true;
				if (recordLineCounter == 0)
					dataBlock.startAddr = startAddress;
				int dataLength = dataLine.Length;
				int i = 0;

				if (dataLineIsValid == false)
				{
					startAddress = EOF;			// Set the EOF flag
				}
				else
				{ 
					// An '@' line sets a new address and a 'q' or 'Q' line ends the input; in both
					// cases the bytes collected so far are flushed by the check below.
					if (dataLine[0] == '@')
					{
						startAddress = Int32.Parse(dataLine.Substring(1), System.Globalization.NumberStyles.HexNumber);
						dataLineIsValid = false;
					}
					else if ((dataLine[0] == 'q') || (dataLine[0]=='Q'))
					{
						dataLineIsValid = false;
						startAddress = EOF;
					}
					else
					{ 
						// Steps three characters per byte: two digits plus one separator.
						for (i = 0; i < (dataLength - 2); i = i + 3)
						{
							dataBlock.data[recordLineCounter] = Byte.Parse(dataLine.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
							recordLineCounter += 1;
							startAddress += 1;
						}						
					}										

					// Check if we have lines to send
					if ((dataLineIsValid == false) || (recordLineCounter >= BSL_bufferSize))
					{
						dataBlock.numberOfBytes = recordLineCounter;
						numberOfBytesRead += recordLineCounter;
						recordLineCounter = 0;
						if (fast == 0)
						{
							if (Flash_RX_DataBlock(dataBlock) != 0)														
								return dataBlock.startAddr;							
						}
						else
							Flash_RX_DataBlock_Fast(dataBlock);
					}
				}
			}
			return 0;
		}
        #endregion        
	}

    public class Usb711xFWLoader : mcTI_FWLoader
	{
		#region Constants
		// FRAM memory constants
        const int USB_PROGRAM_START = 0x00000;
        const int USB_PROGRAM_END = 0x07800;
		const int USB_WRITE_BLOCK_SIZE = 64;
		const int USB_2408_PROGRAM_END = 0xF600;

		// HID command constants
		// Usb711x device uses its own FW loader, not the one from TI.
		private enum Usb711x_cmds : byte 
		{
			blinkLED = 0x40,            // 64 Read and return value of the blinkLED
			reset = 0x41,               // 65
			updateMode = 0x50,          // 80
			updateAddress = 0x51,       // 81
			updateData = 0x52,          // 82
			updateVersion = 0x53,       // 83
			updateErase = 0x54,         // 84       
		}
		#endregion

		#region Internal variable
		/// <summary>
		/// Hex file of the RAM loader, which is sent and started before the main image; both names
		/// are resolved under m_fwImagesPath.
		/// </summary>
		private string m_fwImageFileName_Loader;
		#endregion

		#region Constructor
		public Usb711xFWLoader(MainForm form)
            : base(form)
		{
			m_ProgInfo = new ProgramInfoStruct();
            m_fwImageFileName = "USB-711x.hex";
			m_fwImageFileName_Loader = "USB-711x-RAM.hex";
		}
		#endregion

		#region Internal methods
		//Load FW from file to memory
		protected override bool ReadFWFile()
		{
            // Fills a 64 KiB image with 0xFF. Success depends only on both hex files existing, and
            // false is returned if either is missing.
            m_MemImagesize = 0x10000; // Standard FRAM size for all TI USB devices
			
            m_MemImage = new byte[m_MemImagesize];

			for (int i = 0; i < m_MemImagesize; i++)
				m_MemImage[i] = 0xFF; // All uninitialized memory will be all 1's (erased)

			string programFilePath;

			programFilePath = m_fwImagesPath + m_fwImageFileName_Loader;
			if (File.Exists(programFilePath) == false)
				return false;

			programFilePath = m_fwImagesPath + m_fwImageFileName;
			if (File.Exists(programFilePath) == false)
				return false;			

			return true;
		}

        protected override void ProgramThread()
		{
			m_mainForm.EnableControls(false);

            int stepSize = (int)(m_ProgInfo.prog_end - m_ProgInfo.prog_start) / 20;      // Thats how the progress bar has 20 steps
			m_mainForm.ProgressRangeMin(0);
			m_mainForm.ProgressRangeMax(100);
			m_mainForm.ShowProgress(0);

			// Let the device get into boot loader mode preparing to program
			m_mainForm.SetStatus("Putting the device in boot loader mode...");
			m_mainForm.ShowProgress(5);

			// Force a ramdom sample value to enter programming mode
			this.SendCmd((byte)Usb711x_cmds.updateMode, 0, null, 0xAD, 0);
			// Reboot the device - A new device will appear forcing the current device instance obj
			// to be disconnected so, it is almost required that a new HID communication
			// object is created to communicate to the newly created device
			this.SendCmd((byte)Usb711x_cmds.reset, 0, null, 0, 0);			

			//Force to find the new device in BOOT LOADER MODE
			m_mainForm.SetStatus("Detecting the device in boot loader mode...");			
			m_mainForm.ShowProgress(10);
			Thread.Sleep(1000);				// Give the device some time before requesting it back

			// Replaces m_hidInterface with the boot-loader device's interface; if none is found,
			// the update stops here.
			this.HID_Init();
			m_mainForm.ShowProgress(20);

			if (!this.HIDInitialized)
			{
				m_mainForm.SetStatus("Unable to detect the device in boot loader mode!");
				m_mainForm.EnableControls(true);
				return;
			}

			m_mainForm.SetStatus("Firmware update in progress...");

			string programFilePath;
			// The first file that we will send is the RAM boot loader image
			programFilePath = m_fwImagesPath + m_fwImageFileName_Loader;
			m_mainForm.SetStatus("Sending RAM BSL");
            // Sent in fast mode, so no per-chunk replies are checked for the RAM loader.
            this.BSL_RX_TXT_File(programFilePath, true);      
			
			// Now instruct the MSP430 to change execution to the RAM thus activating the RAM code
            this.Flash_LoadPC(0x2504);
			m_mainForm.SetStatus("Done RAM BSL");
			m_mainForm.ShowProgress(30);

            // Four 1 s waits (progress 35 to 45) pass before the old handle is closed and the
            // device is searched for again.
            Thread.Sleep(1000);
			m_mainForm.SetStatus("Redetecting device ....");
			m_mainForm.ShowProgress(35);
			Thread.Sleep(1000);
			m_mainForm.ShowProgress(40);
			Thread.Sleep(1000);
			m_mainForm.ShowProgress(45);
			Thread.Sleep(1000);
			
			// Releases the current handle before HID_Init searches again.
			this.HID_Close();			

 			// If HID_Init fails, HID_Acquire is tried after each further 1 s wait. count runs from
 			// 2 to 10, so there are at most 9 attempts.
 			int count = 1;
			// HID_Init already opens the device on success or False on failure, don't reopen the device.	
			if (!this.HID_Init())
			{
                do
                {
                    Thread.Sleep(1000);
                    count++;
                }
                while (!this.HID_Acquire() && count < 10);
			}

			this.Flash_eraseSegment(0xFFFF);	// A general command to erase INFO and EMEM

			// Erase, write and CRC verification all read the same image file, each with its own
			// chunk size: 512 bytes for erase, BSL_bufferSize for writing and 5000 bytes for
			// verification.
			programFilePath = m_fwImagesPath + m_fwImageFileName;
			m_mainForm.SetStatus("Erasing memory segments");
			m_mainForm.ShowProgress(60);
			this.EraseDataSegment_File(programFilePath);			

			// Now we download the firmware image
			m_mainForm.SetStatus("Writing firmware image");
			m_mainForm.ShowProgress(70);
			// Because this write uses fast mode, failed writes only show up as a CRC mismatch in
			// the verification step below.
			BSL_RX_TXT_File(programFilePath, true);    // Sends the Data TEXT File using the 'Fast' BSL mode

			// Verify the actual memory image using the CRC embedded in hardware
			m_mainForm.SetStatus("Memory verification....");
			m_mainForm.ShowProgress(80);

			// The forced reset happens only if verification passes; a failed verification leaves
			// the device in its boot loader and stops here with the controls unlocked.
			if (this.CRC_Check_File(programFilePath) != OPERATION_SUCCESSFUL)
			{				
				m_mainForm.SetStatus("Memory verification error");
				m_mainForm.ShowProgress(90);
				m_mainForm.EnableControls(true);
				return;
			}
			else
			{
				m_mainForm.SetStatus("Memory successfully verified");
				m_mainForm.ShowProgress(90);
				
				// Reboot the device and execute the downloaded image
				m_mainForm.SetStatus("Resetting device.....");
				this.TriggerForcedBOR();
				Thread.Sleep(2000);		// Wait some time to reboot again

				// Firmware update completed
				m_mainForm.SetStatus("Firmware update completed.");
				m_mainForm.ShowProgress(100);			
			}

			// Runs after a verified update: the device handle and the displayed firmware version
			// are refreshed, and the controls are re-enabled.
			m_mainForm.UpdateDeviceHandle();
            m_mainForm.ShowCurrentFirmwareVersion(); 
			m_mainForm.ProgressEnd();
            m_mainForm.SetStatus("Firmware update completed.");
            m_mainForm.EnableControls(true);
		}
		#endregion
	}
}
