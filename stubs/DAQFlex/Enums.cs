/*
 * Stand-in for the DAQFlex driver library (stubs/DAQFlex): the enumerations its callers use.
 */
namespace MeasurementComputing.DAQFlex
{
    /// <summary>
    /// NoErrors is 0; every other code is a failure.
    /// </summary>
    public enum ErrorCodes
    {
        NoErrors = 0,
        InvalidUsbHandle = 1,
        ERR_INTERFACE_NOT_OPEN = 2,
        UsbIOError = 3
    }

    public enum DeviceNameFormat
    {
        NameOnly,
        NameAndSerno
    }

    public enum UsbTransferTypes
    {
        VendorOut,
        VendorIn
    }

    public enum DeviceListUsage
    {
        Loader,
        Bootloader
    }
}
