/*
 * The loader's window. It lists the connected devices, opens the one picked, chooses its loader by
 * Pid and shows its firmware version and image file; Update runs the loader's Program. The loaders
 * report back from their worker thread through the public members below: the device work
 * (UpdateDeviceHandle, reading the version) runs on the calling thread, so a DaqException reaches
 * the caller as it is, and only the control updates are marshalled to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MeasurementComputing.DAQFlex;

namespace DAQFlexFWLoader
{
    public partial class MainForm : Form
    {
        private DaqDevice                    m_device;
        /// <summary>
        /// The name the device was opened by; UpdateDeviceHandle opens it again by this name.
        /// </summary>
        private string                       m_deviceName;
        private Loader                       m_loader;
        /// <summary>
        /// Boards found in update mode when no application device is listed, by their list name.
        /// </summary>
        private Dictionary<string, int>      m_bootLoaderPids = new Dictionary<string, int>();
        private int                          m_microcontrollerIndex;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The open device; null for a board found only in update mode.
        /// </summary>
        public DaqDevice Device
        {
            get { return m_device; }
        }

        public string DeviceName
        {
            set { m_deviceName = value; }
        }

        public void SetStatus(string status)
        {
            RunOnUiThread(() => m_status.Text = status);
        }

        public void EnableControls(bool enable)
        {
            RunOnUiThread(() =>
            {
                m_deviceList.Enabled = enable;
                m_microcontrollerList.Enabled = enable;
                m_updateButton.Enabled = enable && m_loader != null;
            });
        }

        public void ProgressRangeMin(int min)
        {
            RunOnUiThread(() => m_progressBar.Minimum = min);
        }

        public void ProgressRangeMax(int max)
        {
            RunOnUiThread(() => m_progressBar.Maximum = max);
        }

        public void ShowProgress(int value)
        {
            RunOnUiThread(() => m_progressBar.Value = Math.Max(m_progressBar.Minimum, Math.Min(m_progressBar.Maximum, value)));
        }

        public void ProgressEnd()
        {
            RunOnUiThread(() => m_progressBar.Value = m_progressBar.Maximum);
        }

        /// <summary>
        /// Opens the device again by its name after it re-enumerated and hands it to the loader. A
        /// device not back yet raises a DaqException to the caller.
        /// </summary>
        public void UpdateDeviceHandle()
        {
            DaqDevice device = DaqDeviceManager.CreateDevice(m_deviceName);
            if (m_device != null)
            {
                DaqDeviceManager.ReleaseDevice(m_device);
            }
            m_device = device;
            m_loader.RefreshDaqDevice(device);
        }

        /// <summary>
        /// Shows the version of the chosen microcontroller, the text after '=' in the reply.
        /// </summary>
        public void ShowCurrentFirmwareVersion()
        {
            string version = m_loader.GetFirmwareVersion(m_microcontrollerIndex).ToString();
            RunOnUiThread(() => m_firmwareVersion.Text = version.Substring(version.IndexOf('=') + 1));
        }

        private void RunOnUiThread(MethodInvoker action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            m_deviceList.Items.AddRange(DaqDeviceManager.GetDeviceNames(DeviceNameFormat.NameAndSerno));
            if (m_deviceList.Items.Count == 0)
            {
                // No application device: a board left in update mode is looked for as the FS-Plus
                // loader does, and is updated with no device open.
                Dictionary<int, DeviceInfo> boards = new Dictionary<int, DeviceInfo>();
                PlatformInterop.GetHidPlatformInterop().GetHIDDevices(boards, DeviceListUsage.Loader);
                foreach (DeviceInfo board in boards.Values)
                {
                    string name = ((productID)board.Pid).ToString();
                    m_bootLoaderPids[name] = board.Pid;
                    m_deviceList.Items.Add(name);
                }
            }
        }

        private void m_deviceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_loader = null;
            m_firmwareVersion.Text = "";
            m_imageFileName.Text = "";
            m_microcontrollerIndex = 0;
            string name = (string)m_deviceList.SelectedItem;
            int pid;
            try
            {
                if (m_device != null)
                {
                    DaqDeviceManager.ReleaseDevice(m_device);
                    m_device = null;
                }
                if (!m_bootLoaderPids.TryGetValue(name, out pid))
                {
                    m_device = DaqDeviceManager.CreateDevice(name);
                    pid = m_device.Pid;
                }
                m_deviceName = name;
                m_loader = CreateLoader(pid);
                if (m_loader != null)
                {
                    m_imageFileName.Text = m_loader.FwImageFileName;
                    ShowCurrentFirmwareVersion();
                }
            }
            catch (DaqException ex)
            {
                SetStatus(ex.Message);
            }
            bool multi = m_loader != null && m_loader.HasMultiMicrocontroller;
            m_microcontrollerLabel.Visible = multi;
            m_microcontrollerList.Visible = multi;
            m_microcontrollerList.SelectedIndex = multi ? 0 : -1;
            m_updateButton.Enabled = m_loader != null;
        }

        private void m_microcontrollerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_loader != null && m_microcontrollerList.SelectedIndex >= 0)
            {
                m_microcontrollerIndex = m_microcontrollerList.SelectedIndex;
                m_loader.SetMicrocontroller(m_microcontrollerIndex);
                m_imageFileName.Text = m_loader.FwImageFileName;
                ShowCurrentFirmwareVersion();
            }
        }

        private void m_updateButton_Click(object sender, EventArgs e)
        {
            m_loader.SetMicrocontroller(m_microcontrollerIndex);
            m_loader.Program();
        }

        /// <summary>
        /// The loader for a Pid as productID names them; null for a device no loader updates.
        /// </summary>
        private Loader CreateLoader(int pid)
        {
            switch ((productID)pid)
            {
                case productID.USB7202:
                case productID.USB7204:
                    return new usb720xLoader(this);
                case productID.USB1608G:
                case productID.USB1608GX:
                case productID.USB1608GX2AO:
                    return new usb1608GLoader(this);
                case productID.USB2408:
                case productID.USB24082AO:
                    return new usb24xxLoader(this);
                case productID.USB7110:
                case productID.USB7112:
                    return new Usb711xFWLoader(this);
                case productID.USB1208FSPLUS:
                case productID.USB1208FSPLUSFWLOADER:
                    return new mcUSB1608FS_FWLoader(this, "USB-1208FS-Plus.hex", mcPIC_FWLoader.EPICType.PIC32);
                case productID.USB1408FSPLUS:
                case productID.USB1408FSPLUSFWLOADER:
                    return new mcUSB1608FS_FWLoader(this, "USB-1408FS-Plus.hex", mcPIC_FWLoader.EPICType.PIC32);
                case productID.USB1608FSPLUS:
                case productID.USB1608FSPLUSFWLOADER:
                    return new mcUSB1608FS_FWLoader(this, "USB-1608FS-Plus.hex", mcPIC_FWLoader.EPICType.PIC32);
            }
            return null;
        }
    }
}
