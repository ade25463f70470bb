/*
 * Start and end offsets into the memory image for EEPROM, program and configuration data.
 */
using System;

namespace DAQFlexFWLoader
{
    struct ProgramInfoStruct
    {
        public UInt16 ee_start;
        public UInt16 ee_end;
        public UInt32 prog_start;
        public UInt32 prog_end;
        public UInt32 config_start;
        public UInt32 config_end;
    }
}
