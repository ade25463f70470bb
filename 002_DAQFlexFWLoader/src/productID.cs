/*
 * USB product IDs that the loaders compare with a device's Pid. Each FS-Plus loader ID is its
 * application ID with bit 0x8000 set, which HID_Init relies on when matching the update-mode
 * device.
 */
namespace DAQFlexFWLoader
{
    enum productID
    {
        // mcPIC-based
        USB7204 = 0x00F0, //USB-7204   application
        /// <summary>
        /// usb720xLoader uses USB-7202.hex and the updateFlash step only for this value; any other
        /// Pid takes the USB-7204 path.
        /// </summary>
        USB7202 = 0x00F2, //USB-7202   application
        // bcFX2-based
        USB1608G = 0x0110, //USB-1608G  application
        USB1608GX = 0x0111, //USB-1608GX application
        USB1608GX2AO = 0x0112, //USB-1608GX-2AO application
        USB2408 = 0x00FD, //USB-2408 application
        USB24082AO = 0x00FE, //USB-2408_2AO application
        USB7110 = 0x0116, //USB-7110 application
        USB7112 = 0x0117, //USB-7112 application
        USB711XBOOT = 0x8096, //USB_711x_Boot
        //mcUSB-1xxx FS plus family
        USB1208FSPLUS = 0xE8, //USB-1208FS-Plus Application
        USB1208FSPLUSFWLOADER = 0x80E8, //USB-1208FS-Plus FW loader
        USB1408FSPLUS = 0xE9, //USB-1408FS-Plus Application
        USB1408FSPLUSFWLOADER = 0x80E9, //USB-1408FS-Plus FW loader
        USB1608FSPLUS = 0xEA, //USB-1608FS-Plus Application
        USB1608FSPLUSFWLOADER = 0x80EA  //USB-1608FS-Plus FW loader
    }
}
