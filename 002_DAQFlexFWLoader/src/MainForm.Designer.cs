/*
 * Layout of the loader's window: the device list, its firmware version, the microcontroller choice
 * (shown only for loaders with several), the image file, the Update button, the progress bar and
 * the status line.
 */
namespace DAQFlexFWLoader
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_deviceLabel = new System.Windows.Forms.Label();
            this.m_deviceList = new System.Windows.Forms.ComboBox();
            this.m_versionLabel = new System.Windows.Forms.Label();
            this.m_firmwareVersion = new System.Windows.Forms.Label();
            this.m_microcontrollerLabel = new System.Windows.Forms.Label();
            this.m_microcontrollerList = new System.Windows.Forms.ComboBox();
            this.m_imageLabel = new System.Windows.Forms.Label();
            this.m_imageFileName = new System.Windows.Forms.Label();
            this.m_updateButton = new System.Windows.Forms.Button();
            this.m_progressBar = new System.Windows.Forms.ProgressBar();
            this.m_status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_deviceLabel
            // 
            this.m_deviceLabel.Location = new System.Drawing.Point(12, 15);
            this.m_deviceLabel.Size = new System.Drawing.Size(110, 20);
            this.m_deviceLabel.Text = "Device:";
            // 
            // m_deviceList
            // 
            this.m_deviceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_deviceList.Location = new System.Drawing.Point(125, 12);
            this.m_deviceList.Name = "m_deviceList";
            this.m_deviceList.Size = new System.Drawing.Size(290, 21);
            this.m_deviceList.SelectedIndexChanged += new System.EventHandler(this.m_deviceList_SelectedIndexChanged);
            // 
            // m_versionLabel
            // 
            this.m_versionLabel.Location = new System.Drawing.Point(12, 45);
            this.m_versionLabel.Size = new System.Drawing.Size(110, 20);
            this.m_versionLabel.Text = "Firmware version:";
            // 
            // m_firmwareVersion
            // 
            this.m_firmwareVersion.Location = new System.Drawing.Point(125, 45);
            this.m_firmwareVersion.Name = "m_firmwareVersion";
            this.m_firmwareVersion.Size = new System.Drawing.Size(290, 20);
            // 
            // m_microcontrollerLabel
            // 
            this.m_microcontrollerLabel.Location = new System.Drawing.Point(12, 75);
            this.m_microcontrollerLabel.Size = new System.Drawing.Size(110, 20);
            this.m_microcontrollerLabel.Text = "Microcontroller:";
            this.m_microcontrollerLabel.Visible = false;
            // 
            // m_microcontrollerList
            // 
            this.m_microcontrollerList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_microcontrollerList.Items.AddRange(new object[] { "Main", "Isolated" });
            this.m_microcontrollerList.Location = new System.Drawing.Point(125, 72);
            this.m_microcontrollerList.Name = "m_microcontrollerList";
            this.m_microcontrollerList.Size = new System.Drawing.Size(120, 21);
            this.m_microcontrollerList.Visible = false;
            this.m_microcontrollerList.SelectedIndexChanged += new System.EventHandler(this.m_microcontrollerList_SelectedIndexChanged);
            // 
            // m_imageLabel
            // 
            this.m_imageLabel.Location = new System.Drawing.Point(12, 105);
            this.m_imageLabel.Size = new System.Drawing.Size(110, 20);
            this.m_imageLabel.Text = "Image file:";
            // 
            // m_imageFileName
            // 
            this.m_imageFileName.Location = new System.Drawing.Point(125, 105);
            this.m_imageFileName.Name = "m_imageFileName";
            this.m_imageFileName.Size = new System.Drawing.Size(290, 20);
            // 
            // m_updateButton
            // 
            this.m_updateButton.Enabled = false;
            this.m_updateButton.Location = new System.Drawing.Point(12, 135);
            this.m_updateButton.Name = "m_updateButton";
            this.m_updateButton.Size = new System.Drawing.Size(100, 25);
            this.m_updateButton.Text = "Update";
            this.m_updateButton.Click += new System.EventHandler(this.m_updateButton_Click);
            // 
            // m_progressBar
            // 
            this.m_progressBar.Location = new System.Drawing.Point(125, 137);
            this.m_progressBar.Name = "m_progressBar";
            this.m_progressBar.Size = new System.Drawing.Size(290, 21);
            // 
            // m_status
            // 
            this.m_status.Location = new System.Drawing.Point(12, 172);
            this.m_status.Name = "m_status";
            this.m_status.Size = new System.Drawing.Size(403, 20);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(427, 204);
            this.Controls.Add(this.m_deviceLabel);
            this.Controls.Add(this.m_deviceList);
            this.Controls.Add(this.m_versionLabel);
            this.Controls.Add(this.m_firmwareVersion);
            this.Controls.Add(this.m_microcontrollerLabel);
            this.Controls.Add(this.m_microcontrollerList);
            this.Controls.Add(this.m_imageLabel);
            this.Controls.Add(this.m_imageFileName);
            this.Controls.Add(this.m_updateButton);
            this.Controls.Add(this.m_progressBar);
            this.Controls.Add(this.m_status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "DAQFlex Firmware Loader";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label m_deviceLabel;
        private System.Windows.Forms.ComboBox m_deviceList;
        private System.Windows.Forms.Label m_versionLabel;
        private System.Windows.Forms.Label m_firmwareVersion;
        private System.Windows.Forms.Label m_microcontrollerLabel;
        private System.Windows.Forms.ComboBox m_microcontrollerList;
        private System.Windows.Forms.Label m_imageLabel;
        private System.Windows.Forms.Label m_imageFileName;
        private System.Windows.Forms.Button m_updateButton;
        private System.Windows.Forms.ProgressBar m_progressBar;
        private System.Windows.Forms.Label m_status;
    }
}
