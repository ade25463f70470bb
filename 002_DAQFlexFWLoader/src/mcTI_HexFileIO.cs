/*
 * Parses an Intel-HEX text file into address-tagged byte chunks for the firmware loader to send.
 * The expected call order is openIntel_HexForRead, then readIntel_HexFile, then GetNextDataBlock
 * in a loop while moreDataToRead is true, then closeIntel_HexFile. readIntel_HexFile first gathers
 * data records into runs of contiguous addresses. It then cuts each run into chunks of at most
 * blockSize bytes and stores them in hexData. GetNextDataBlock hands those chunks out in order
 * through the nextDataBlockIndex cursor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace DAQFlexFWLoader
{
	#region ASCII Hex-File I/O Class
	/// <summary>
	/// mcTI_HexFileIO class reads an Intel-HEX formatted file
	/// and splits its data into blocks to be sent to the device.
	/// </summary>
	public class mcTI_HexFileIO
	{
	#region Constants ------------------------------------------------------------------------------

		public const int OPERATION_SUCCESSFUL = 0;
		public const int TXT_EOF = -1;
		public const int ERROR_OPENING_FILE = -2;
		public const int NO_DATA_READ = -3;
		/// <summary>
		/// Every run buffer and every chunk buffer is allocated at this size (102400 bytes), so a
		/// single contiguous run must fit within it.
		/// </summary>
		internal const int MAX_HEX_DATA_BLOCK_SIZE = 1024 * 100;

	#endregion
	#region Internal variables ---------------------------------------------------------------------

		private StreamReader file = null;
		private List<DataBlock> hexData = new List<DataBlock>();
		private int currentAddr = 0;
		/// <summary>
		/// Cursor into hexData for GetNextDataBlock; initializeDataToRead sets it to 0 each time a
		/// file is read.
		/// </summary>
		private int nextDataBlockIndex = -1;

	#endregion
	#region Internal structures --------------------------------------------------------------------

		public class DataBlock
		{		
			public int numberOfBytes;
			public int startAddr;
			public byte[] data;
		}

		#endregion
	#region IO Constructor & Destructor ------------------------------------------------------------

		/// <summary>
		/// Constructor of mcTI_HexFileIO class
		/// </summary>
		public mcTI_HexFileIO()
		{			
			file = null;             // Initialize the file object of type StreamReader
			nextDataBlockIndex = -1;
			currentAddr = 0;
		}

		#endregion
		#region General Hex-file I/O Methods -----------------------------------------------------------

		public bool moreDataToRead()
		{
			return (nextDataBlockIndex < this.hexData.Count);
		}

		public void closeIntel_HexFile()
		{
			file.Close();           // Close the Intel-HEX formatted file
			file = null;   
		}

		public int openIntel_HexForRead(string fileName)
		{
			currentAddr = NO_DATA_READ;

			try 
			{
				// File.OpenText throws on a missing or unreadable path; any exception is reported
				// as ERROR_OPENING_FILE and leaves file null.
				file = File.OpenText(fileName);
			}
			catch(Exception)
			{				
				return ERROR_OPENING_FILE;
			}

			return OPERATION_SUCCESSFUL;			
		}

		/// <summary>
		/// This method reads the data records from the currently openned Intel-HEX format
		/// text file up to the End Of File record, groups contiguous data into blocks
		/// and splits these blocks into chunks of at most blockSize bytes.
		/// </summary>
		public void readIntel_HexFile(int blockSize)
		{
			initializeDataToRead();

			List<DataBlock> largeData = new List<DataBlock>();
			DataBlock lastOkData = new DataBlock();
			lastOkData.numberOfBytes = 0; 

			string line, dataRecordType, dataAddr;
			int numberOfBytes = 0, addr = 0, blockCount = 0, currentAddress = -1;

			while((line = file.ReadLine()) != null)                // Begin reading the file
			{                
				if(line.Length == 0)                               // I have an empty line, do nothing
					continue;
				if(!line.StartsWith(":"))                          // If not a proper Intel-HEX formatted statement, continue
					continue;

				// Record layout after the ':' is two hex digits of byte count (chars 1-2), four of
				// address (3-6) and two of record type (7-8), then two hex digits per data byte
				// from char 9. Only types 00 (data) and 01 (end of file) are acted on; any other
				// record type is skipped.
				dataRecordType = line.Substring(7, 2);

				if(dataRecordType == "01")           // If End Of File position
				{					
					// Stores the run being built; if no data record came first, this is the
					// initial empty block with 0 bytes, which the chunking loop skips.
					lastOkData.numberOfBytes = blockCount;
					largeData.Add(lastOkData);

					break;                           // Exit the loop and return
				}
				else
				{						
					if(dataRecordType == "00")  // We got data, format it and construct a LONG integer
					{						
						// Calculate the size of the data portion of this statement
						dataAddr = line.Substring(3, 4);
						addr = Int32.Parse(dataAddr, System.Globalization.NumberStyles.AllowHexSpecifier);

						dataAddr = line.Substring(1, 2);                      // Get the size in bytes of the data records
						numberOfBytes = Int32.Parse(dataAddr, System.Globalization.NumberStyles.AllowHexSpecifier);

						// If there is a break in the data address create a new buffer
						if (currentAddress != addr)
						{
							// -1 means no run has been started yet, so there is nothing to store.
							if (currentAddress != -1)
							{
								lastOkData.numberOfBytes = blockCount;
								largeData.Add(lastOkData);
								blockCount = 0;
							}
							lastOkData = new DataBlock();
							lastOkData.startAddr = addr;
							lastOkData.data = new byte[MAX_HEX_DATA_BLOCK_SIZE];
							currentAddress = addr;
						}
						
						// Extract the data string into an array of bytes
						for(int i = 0; i< numberOfBytes; i++)
						{
							dataAddr = line.Substring((2 * i + 9), 2);           // Get the dataByte									
							lastOkData.data[blockCount] = byte.Parse(dataAddr, System.Globalization.NumberStyles.AllowHexSpecifier);
							blockCount++;
							currentAddress++;												
						}						
					}
				}
			}

			// Break the data into smaller chunks for the device
			if (hexData.Count > 0)
				hexData.Clear();

			DataBlock tmp;
			int remainingBytes = 0;
			int startAddr = 0;
			int startIndex = 0;
			foreach (DataBlock db in largeData)
			{
				remainingBytes = db.numberOfBytes;
				startAddr = db.startAddr;
				startIndex = 0;
				while (remainingBytes > 0)
				{
					tmp = new DataBlock();
					tmp.startAddr = startAddr;
					// Example: a 100-byte run at 0x8000 with blockSize 48 yields chunks of 48, 48
					// and 4 bytes at 0x8000, 0x8030 and 0x8060.
					tmp.numberOfBytes = remainingBytes >= blockSize ? blockSize : remainingBytes;
					tmp.data = new byte[MAX_HEX_DATA_BLOCK_SIZE];
					Array.Copy(db.data, startIndex, tmp.data, 0, tmp.numberOfBytes);
					startAddr += tmp.numberOfBytes;
					remainingBytes -= tmp.numberOfBytes;
					startIndex += tmp.numberOfBytes;
					hexData.Add(tmp);
				}
			}
		}

		public DataBlock GetNextDataBlock()
		{
			DataBlock tmp = new DataBlock();
			tmp.numberOfBytes = 0;
			// Past the last chunk, returns a fresh block with numberOfBytes 0 and null data;
			// callers test numberOfBytes > 0 before using it.
			if (nextDataBlockIndex < hexData.Count)
			{
				tmp = hexData[nextDataBlockIndex];
				nextDataBlockIndex++;
			}
			return tmp;
		}

		/// <summary>
		/// Called at the start of readIntel_HexFile, so each read replaces any chunks from an
		/// earlier read and rewinds the cursor.
		/// </summary>
		public void initializeDataToRead()
		{
			if (hexData.Count > 0)
				hexData.Clear();

			nextDataBlockIndex = 0; 
		}
		#endregion		
	}		
	#endregion
}
