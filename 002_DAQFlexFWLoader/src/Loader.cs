/*
 * Reads a firmware image into an in-memory byte image and then programs the device on a background
 * thread, using USB vendor control transfers. Subclasses override ReadFWFile to fill m_MemImage
 * and m_ProgInfo, and override ProgramThread to send that image to the device. Program calls them
 * in that order, so ProgramThread can rely on the image already being loaded. SendCmd and Query
 * are the only way the subclasses talk to the USB layer, and both need m_usbInterface to be set
 * from a non-null device, either in the constructor or in RefreshDaqDevice. Progress and status
 * are reported through the shared MainForm.
 */
using System;
using System.Threading;
using System.IO;

using MeasurementComputing.DAQFlex;


namespace DAQFlexFWLoader
{
    public class Loader
    {
        private const string fwImageDir  = "FirmwareImages";

        protected MainForm                   m_mainForm;
        protected DaqDevice                  m_device;
        protected string                     m_fwImageFileName;
        private UsbPlatformInterop           m_usbInterface;

        protected byte[]                     m_MemImage;
        protected uint                       m_MemImagesize;

        /// <summary>
        /// Built once, when the object is constructed, from the working directory at that moment; a
        /// later change of the current directory does not move it.
        /// </summary>
        protected string                     m_fwImagesPath   = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + fwImageDir +
                                                                Path.DirectorySeparatorChar;
        internal             ProgramInfoStruct  m_ProgInfo;
        protected            UInt16             m_MinProgram;
		protected            UInt16             m_MaxProgram;
        protected            UInt16             m_MaxEEPROM;
        protected            bool               m_hasMultiMicrocontroller;

        /// <summary>
        /// The USB interface is only taken when the form already has a device. Until
        /// RefreshDaqDevice is called, a loader built without a device cannot send commands.
        /// </summary>
        public Loader(MainForm form)
		{
            m_mainForm = form;
            m_device = form.Device;
            if (m_device != null)
            {
                m_usbInterface = (UsbPlatformInterop)m_device.DriverInterface.PlatformInterop;
            }
            m_hasMultiMicrocontroller = false;

		}

        public string FirmwareImagesPath
        {
            get
            {
                return m_fwImagesPath;
            }
        }

        public string FwImageFileName
        {
            get
            {
                return m_fwImageFileName;
            }
        }

        public bool HasMultiMicrocontroller
        {
            get
            {
                return m_hasMultiMicrocontroller;
            }
        }
        
        virtual protected bool ReadFWFile()
        {
            return false;
        }

        public virtual void SetMicrocontroller(int microcontrollerIndex)
        {
            
        }

        /// <summary>
        /// The image is read on the calling thread and only programmed on a new thread if reading
        /// succeeded. The base ReadFWFile always returns false, so a plain Loader only ever reports
        /// the not-found status.
        /// </summary>
        virtual public void Program()
        {
            if (ReadFWFile())  //reads fw image
            {
                Thread t = new Thread(ProgramThread);
                t.Start();
            }
            else
            {
                m_mainForm.SetStatus("Firmware image file not found.");
            }
        }

        /// <summary>
        /// The device must not be null here, because its driver interface is read straight away to
        /// replace the USB interface that SendCmd and Query use.
        /// </summary>
        public void RefreshDaqDevice(DaqDevice device)
        {
            m_device = device;
            m_usbInterface = (UsbPlatformInterop)m_device.DriverInterface.PlatformInterop;
        }

        /// <summary>
        /// Ignores the index and always queries the main firmware version; subclasses with several
        /// microcontrollers override this.
        /// </summary>
        public virtual DaqResponse GetFirmwareVersion(int microcontrollerIndex)
        {
            return m_device.SendMessage("?DEV:FWV");
        }

        /// <summary>
        /// Copies exactly wLength bytes from buf into the setup packet, so buf may be null only
        /// when wLength is 0. Returns the transfer's error code without raising it.
        /// </summary>
        protected ErrorCodes SendCmd(byte cmd, UInt16 wLength, byte[] buf, UInt16 wValue, UInt16 wIndex)
        {
            UsbSetupPacket sp = new UsbSetupPacket(64);
            sp.TransferType = UsbTransferTypes.VendorOut;
            sp.Request = cmd;
            sp.Value = wValue;
            sp.Index = wIndex;
            sp.Length = wLength;
            for (int i = 0; i < wLength; i++)
            {
                sp.Buffer[i] = buf[i];
            }

            return m_usbInterface.UsbControlOutRequest(sp);
        }

        /// <summary>
        /// On entry, count is the number of bytes requested; on success it becomes the number
        /// actually transferred. The bytes received are copied into buf even when the request
        /// fails, so buf must hold at least count bytes.
        /// </summary>
        protected ErrorCodes Query(byte cmd, ref UInt16 count, byte[] buf, UInt16 wValue, UInt16 wIndex)
        {
            ErrorCodes result = ErrorCodes.NoErrors;

            UsbSetupPacket sp = new UsbSetupPacket(count);
            sp.TransferType = UsbTransferTypes.VendorIn;
            sp.Request = cmd;
            sp.Value = wValue;
            sp.Index = wIndex;
            sp.Length = count;

            result = m_usbInterface.UsbControlInRequest(sp);

            if (result == ErrorCodes.NoErrors)
            {
                count = (UInt16)sp.BytesTransfered;
            }
            for (int i = 0; i < sp.BytesTransfered; i ++)
            {
                buf[i] = sp.Buffer[i];
            }
            return result;
        }

        virtual protected void ProgramThread()
        {
        }
    }
}
