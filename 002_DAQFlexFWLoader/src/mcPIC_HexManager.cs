/*
 * Parses an Intel HEX file for PIC32 or PIC33 targets into a static virtual flash image and works
 * out the programmed address range and its CRC. LoadHexFile has to be called first: it opens the
 * file and counts its lines, which leaves the reader at the end of the file. Each VerifyFlash_
 * method then rewinds it, pulls records one line at a time through GetNextHexRecord and
 * ConvertAsciiToHex, and copies data records into VirtualFlash. CloseHexFile or Dispose releases
 * the reader.
 */
using System;
using System.IO;

namespace DAQFlexFWLoader
{
    class mcPIC_HexManager : IDisposable
    {
        /// <summary>
        /// 5 MiB (5 &lt;&lt; 20 bytes), static and therefore shared by every instance. Each verify
        /// call rewrites it entirely before use.
        /// </summary>
        internal static byte[] VirtualFlash = new byte[5 << 20];

        internal struct T_HEX_RECORD
        {
            public Byte RecDataLen;
            public UInt32 Address;
            public UInt32 MaxAddress;
            public UInt32 MinAddress;
            public Byte RecType;
            public Byte[] Data;
            public Byte CheckSum;
            public UInt32 ExtSegAddress;
            public UInt32 ExtLinAddress;
        }
        const Byte DATA_RECORD = 0;
        const Byte END_OF_FILE_RECORD = 1;
        const Byte EXT_SEG_ADRS_RECORD = 2;
        const Byte EXT_LIN_ADRS_RECORD = 4;
        const UInt32 BOOT_SECTOR_BEGIN_PIC32 = 0x9FC00000;
        const UInt32 BOOT_SECTOR_BEGIN_PIC33 = 0x7FC000;
        const UInt32 APPLICATION_START = 0x9D000000;
        const Int32 MAX_RECORD_SZ = 255;

        string HexFilePath;
        System.IO.StreamReader HexFilePtr;

        /// <summary>
        /// Turns a KVA0 address into an offset in VirtualFlash, for example 0x9D000200 becomes
        /// 0x200.
        /// </summary>
        UInt32 PA_TO_VFA(UInt32 x)
        {
            x -= APPLICATION_START;
            return x;
        }

        /// <summary>
        /// Sets the top address bit, for example 0x1D000200 becomes 0x9D000200.
        /// </summary>
        UInt32 PA_TO_KVA0(UInt32 x)
        {
            x |= 0x80000000;
            return x;
        }

        public UInt32 HexTotalLines
        { get; set; }

        public UInt32 HexCurrLineNo
        { get; set; }

        /// <summary>
        /// Returns false when no file is open; otherwise rewinds to the start and sets the line
        /// counter back to zero.
        /// </summary>
        public Boolean ResetHexFilePointer()
        {
            if (HexFilePtr == null)
            {
                return false;
            }
            HexFilePtr.BaseStream.Seek(0, SeekOrigin.Begin);
            HexFilePtr.DiscardBufferedData();
            HexCurrLineNo = 0;
            return true;
        }

        /// <summary>
        /// Any exception while opening or counting makes this return false. After a successful call
        /// the reader sits at the end of the file, so a rewind is needed before records are read.
        /// </summary>
        public Boolean LoadHexFile(String path)
        {
            Boolean Flag = false;

            try
            {
                HexFilePtr = File.OpenText(path);
                HexFilePath = path;
                HexTotalLines = 0;

                while (HexFilePtr.ReadLine() != null)
                {
                    HexTotalLines++;
                }
                Flag = true;
            }
            catch (Exception)
            {
            }
            return Flag;
        }

        public void CloseHexFile()
        {
            HexFilePtr.Close();
            HexFilePtr = null;
        }

        /// <summary>
        /// Returns the number of bytes decoded from the next line. It returns 0 at end of file,
        /// after an exception, and for any line that does not start with ':'. The verify loops
        /// therefore stop at the first such line.
        /// </summary>
        public UInt16 GetNextHexRecord(Byte[] HexRec)
        {
            UInt16 RecLen = 0;
            String HexLine;

            try
            {
                HexLine = HexFilePtr.ReadLine();
                if (HexLine == null)
                    return 0;
                if (HexLine.StartsWith(":"))
                {
                    RecLen = ConvertAsciiToHex(HexLine.Substring(1), HexRec);
                    HexCurrLineNo++;
                }
            }
            catch (Exception)
            {
            }
            return RecLen;
        }

        /// <summary>
        /// Decodes hex pairs from the text into bytes; a pair that fails to parse is skipped
        /// without leaving a gap. A final odd character, or bytes that do not fit in the buffer,
        /// throw inside the try and are dropped. For example, "10010000" gives 0x10, 0x01, 0x00,
        /// 0x00 and returns 4.
        /// </summary>
        public UInt16 ConvertAsciiToHex(String VdAscii, Byte[] VdHexRec)
        {
            Int32 i;
            UInt16 Index;

            for (i = 0, Index = 0; i < VdAscii.Length; i += 2)
            {
                try
                {
                    VdHexRec[Index] = Byte.Parse(VdAscii.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
                    Index++;
                }
                catch (Exception)
                {
                }
            }
            return Index;
        }

        public void VerifyFlash_PIC33(out UInt32 startAddr, out UInt32 progLen, out UInt16 crc)
        {
            Int32 i;

            // Set the virtual flash in erased state
            for (i = 0; i < VirtualFlash.Length; i++)
            {
                // Indices 0–2 get 0xFF and index 3 gets 0, and this repeats every four bytes
                // across the whole array.
                VirtualFlash[i] = (Byte)(((i + 1) % 4 == 0) ? 0 : 0xFF);
            }

            // verify the Hex File
            ResetHexFilePointer();

            T_HEX_RECORD HexRecord = new T_HEX_RECORD();
            HexRecord.ExtLinAddress = 0x00000000;
            HexRecord.ExtSegAddress = 0x00000000;
            HexRecord.MaxAddress = 0x00000000;
            HexRecord.MinAddress = 0xFFFFFFFF;
            Byte[] HexRec = new Byte[MAX_RECORD_SZ + 5]; //max data length of a record is 0xFF, plus its length, address, type and checksum
            UInt32 tempMemFlashAddr = 0;
            UInt32 tempMemVirtAddr = 0;
            // Byte layout of a decoded record: [0] is the data length, [1..2] is the big-endian
            // 16-bit address, [3] is the record type, and the data starts at [4].
            while (GetNextHexRecord(HexRec) > 0)
            {
                HexRecord.RecDataLen = HexRec[0];
                HexRecord.RecType = HexRec[3];
                HexRecord.Data = new Byte[HexRecord.RecDataLen];
                Array.ConstrainedCopy(HexRec, 4, HexRecord.Data, 0, HexRecord.RecDataLen);

                switch (HexRecord.RecType)
                {
                    case DATA_RECORD:
                        {
                            // Combines the 16-bit record address with whichever extended base is
                            // currently active; for example offset 0x0100 under a linear base of
                            // 0x00010000 gives 0x00010100.
                            HexRecord.Address = (((UInt32)HexRec[1] << 8) & 0xff00) | (HexRec[2] & 0xffu);
                            HexRecord.Address &= 0xffff;
                            HexRecord.Address += HexRecord.ExtLinAddress + HexRecord.ExtSegAddress;
                            tempMemFlashAddr = HexRecord.Address;

                            // Data at or above the boot sector start is left out of both the
                            // min/max range and the virtual image. Kept data is copied at its
                            // flash address unchanged.
                            if (tempMemFlashAddr < BOOT_SECTOR_BEGIN_PIC33)
                            {
                                if (HexRecord.MaxAddress < (tempMemFlashAddr + HexRecord.RecDataLen))
                                    HexRecord.MaxAddress = tempMemFlashAddr + HexRecord.RecDataLen;
                                if (HexRecord.MinAddress > tempMemFlashAddr)
                                    HexRecord.MinAddress = tempMemFlashAddr;

                                tempMemVirtAddr = tempMemFlashAddr;
                                Array.ConstrainedCopy(HexRecord.Data, 0, VirtualFlash, (int)tempMemVirtAddr, HexRecord.RecDataLen);
                            }
                        }
                        break;
                    case EXT_SEG_ADRS_RECORD:
                        // Follows the code's own shifts: data bytes 0x12 and 0x34 give 0x123400.
                        // It also clears any active linear base.
                        HexRecord.ExtSegAddress = (((UInt32)HexRecord.Data[0] << 16) & 0xff0000) | (((UInt32)HexRecord.Data[1] << 8) & 0xff00);
                        HexRecord.ExtLinAddress = 0;
                        break;
                    case EXT_LIN_ADRS_RECORD:
                        // Data bytes 0x00 and 0x01 give a base of 0x00010000, and the segment base
                        // is cleared.
                        HexRecord.ExtLinAddress = (UInt32)((HexRecord.Data[0] << 24) | (HexRecord.Data[1] << 16));
                        HexRecord.ExtSegAddress = 0;
                        break;
                    // Every other record type, including end-of-file, clears both bases.
                    default:
                        HexRecord.ExtSegAddress = 0;
                        HexRecord.ExtLinAddress = 0;
                        break;
                }
            }
            // MinAddress drops to a multiple of 4, and MaxAddress rises to one. For example, 0x1002
            // becomes 0x1000 and 0x1006 becomes 0x1008, giving progLen 8.
            HexRecord.MinAddress = HexRecord.MinAddress - (HexRecord.MinAddress) % 4;      //make it the next lower value 4th position
            HexRecord.MaxAddress = HexRecord.MaxAddress + (4 - HexRecord.MaxAddress % 4) % 4;
            progLen = HexRecord.MaxAddress - HexRecord.MinAddress;
            // The start address is reported as half the byte address, for example 0x1000 gives
            // 0x800, while progLen and the CRC offset stay in bytes.
            startAddr = HexRecord.MinAddress / 2;
            tempMemVirtAddr = HexRecord.MinAddress;
            crc = mcPIC_FWLoader.CalculateCrc(VirtualFlash, tempMemVirtAddr, progLen);
        }

        public void VerifyFlash_PIC32(out UInt32 startAddr, out UInt32 progLen, out UInt16 crc)
        {
            Int32 i;

            // Set the virtual flash in erased state
            for (i = 0; i < VirtualFlash.Length; i++)
            {
                VirtualFlash[i] = 0xFF;
            }

            // verify the Hex File
            HexFilePtr.BaseStream.Seek(0, SeekOrigin.Begin);
            HexFilePtr.DiscardBufferedData();

            T_HEX_RECORD HexRecord = new T_HEX_RECORD();
            HexRecord.ExtLinAddress = 0x00000000;
            HexRecord.ExtSegAddress = 0x00000000;
            HexRecord.RecDataLen = 0;
            HexRecord.MaxAddress = 0x00000000;
            HexRecord.MinAddress = 0xFFFFFFFF;
            Byte[] HexRec = new Byte[MAX_RECORD_SZ + 5]; //max data length of a record is 0xFF, plus its length, address, type and checksum
            Array.Clear(HexRec, 0, HexRec.Length);
            UInt32 tempMemFlashAddr = 0;
            UInt32 tempMemVirtAddr = 0;
            while (GetNextHexRecord(HexRec) > 0)
            {
                HexRecord.RecDataLen = HexRec[0];
                HexRecord.RecType = HexRec[3];
                HexRecord.Data = new Byte[HexRecord.RecDataLen];
                Array.ConstrainedCopy(HexRec, 4, HexRecord.Data, 0, HexRecord.RecDataLen);

                switch (HexRecord.RecType)
                {
                    case DATA_RECORD:
                        {
                            HexRecord.Address = (((UInt32)HexRec[1] << 8) & 0xff00) | (HexRec[2] & 0xffu);
                            HexRecord.Address &= 0xffff;
                            HexRecord.Address += HexRecord.ExtLinAddress + HexRecord.ExtSegAddress;
                            // The record's physical address is moved into KVA0 form before it is
                            // compared with the boot sector start and recorded as a min or max.
                            tempMemFlashAddr = PA_TO_KVA0(HexRecord.Address);

                            if (tempMemFlashAddr < BOOT_SECTOR_BEGIN_PIC32)
                            {
                                // update the max and min address accessed (so that erase, write
                                // and verification will only be done on the accessed memory
                                if (HexRecord.MaxAddress < (tempMemFlashAddr + HexRecord.RecDataLen))
                                    HexRecord.MaxAddress = tempMemFlashAddr + HexRecord.RecDataLen;
                                if (HexRecord.MinAddress > tempMemFlashAddr)
                                    HexRecord.MinAddress = tempMemFlashAddr;

                                // Converts KVA0 to a virtual flash offset, so 0x9D000200 is stored
                                // at index 0x200.
                                tempMemVirtAddr = PA_TO_VFA(tempMemFlashAddr);
                                Array.ConstrainedCopy(HexRecord.Data, 0, VirtualFlash, (int)tempMemVirtAddr, HexRecord.RecDataLen);
                            }
                        }
                        break;
                    case EXT_SEG_ADRS_RECORD:
                        HexRecord.ExtSegAddress = (((UInt32)HexRecord.Data[0] << 16) & 0xff0000) | (((UInt32)HexRecord.Data[1] << 8) & 0xff00);
                        HexRecord.ExtLinAddress = 0;
                        break;
                    case EXT_LIN_ADRS_RECORD:
                        HexRecord.ExtLinAddress = (UInt32)((HexRecord.Data[0] << 24) | (HexRecord.Data[1] << 16));
                        HexRecord.ExtSegAddress = 0;
                        break;
                    default:
                        HexRecord.ExtSegAddress = 0;
                        HexRecord.ExtLinAddress = 0;
                        break;
                }
                // Clearing the buffer means a shorter record cannot leave bytes from a longer
                // earlier record behind.
                Array.Clear(HexRec, 0, HexRec.Length);
            }

            // since writing memory is done 4-bytes at a time, make sure the geometry of the data works
            HexRecord.MinAddress = HexRecord.MinAddress - (HexRecord.MinAddress) % 4;      //make it the next lower value 4th position
            HexRecord.MaxAddress = HexRecord.MaxAddress + (4 - HexRecord.MaxAddress % 4) % 4;
            progLen = HexRecord.MaxAddress - HexRecord.MinAddress;
            // Unlike the PIC33 path, the start address is returned as the KVA0 byte address, not
            // halved. The CRC is taken from the matching virtual offset.
            startAddr = HexRecord.MinAddress;
            tempMemVirtAddr = PA_TO_VFA(HexRecord.MinAddress);
            crc = mcPIC_FWLoader.CalculateCrc(VirtualFlash, tempMemVirtAddr, progLen);
        }

        /// <summary>
        /// Closes the reader but leaves the field set; CloseHexFile also clears the field.
        /// </summary>
        public void Dispose ()
        {
            if (HexFilePtr != null) HexFilePtr.Close();
        }
    }
}
