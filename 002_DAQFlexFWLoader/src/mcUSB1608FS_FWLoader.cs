/*
 * Loader for the USB-1608FS-Plus on the mcPIC update path; it adds only the request that moves the
 * running application into update mode.
 */
using MeasurementComputing.DAQFlex;

namespace DAQFlexFWLoader
{
    class mcUSB1608FS_FWLoader : mcPIC_FWLoader
    {
        /// <summary>
        /// picType picks the HexManager CRC routine used by Verify and the READ_CRC frame.
        /// </summary>
        public mcUSB1608FS_FWLoader(MainForm form, string fwImageFileName, EPICType picType)
            : base(form, picType)
        {
            m_fwImageFileName = fwImageFileName;
        }

        /*-------------------------------------------------------------------------
         * This method put USB1608FS-Plus firmware(appllication) into DFU mode.
         *--------------------------------------------------------------------------*/
        internal override void SendDFU()
        {
            // When FW Loader starts, USB interfaces are already claimed.
            // We have to use something that just sends the request w/o claiming.
            SendCmd(0x50, 0, null, 0xADAD, 0);
        }


    }// End of class
}
