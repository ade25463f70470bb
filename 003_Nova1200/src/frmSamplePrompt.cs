using System;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// The main window's insert-sample prompt. Unlike a message box, the window can close it with a
    /// DialogResult: OK when the sample sensor detects the sample, Cancel when the start times out.
    /// </summary>
    public class frmSamplePrompt : Form
    {
        private Label lblMessage;
        private Button btnOk;
        private Button btnCancel;

        public frmSamplePrompt(clsConfiguration pConfiguration, clsTranslation pTranslation, string pTitle, string pMessage)
        {
            this.lblMessage = new Label { Text = pMessage, Location = new System.Drawing.Point(12, 9), Size = new System.Drawing.Size(360, 60) };
            this.btnOk = new Button { Name = "btnOk", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(216, 80), Size = new System.Drawing.Size(75, 25) };
            this.btnOk.Text = Program.Translate(pConfiguration, pTranslation, Constants.cFormGeneral, "cGTOk", Constants.cGTOk);
            this.btnCancel = new Button { Name = "btnCancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(297, 80), Size = new System.Drawing.Size(75, 25) };
            this.btnCancel.Text = Program.Translate(pConfiguration, pTranslation, Constants.cFormGeneral, "cGTCancel", Constants.cGTCancel);
            this.Controls.AddRange(new Control[] { this.lblMessage, this.btnOk, this.btnCancel });
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 117);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = pTitle;
        }
    }
}
