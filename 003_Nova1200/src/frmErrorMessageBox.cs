using System;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// Dialog that shows an error: where it came from (the title), its message, the inner message
    /// and the help topic, when given, below it.
    /// </summary>
    public class frmErrorMessageBox : Form
    {
        private Label lblMessage;
        private Button btnOk;

        public frmErrorMessageBox(string pSource, string pMessage, string pInnerMessage, string pHelpTopic)
        {
            this.lblMessage = new Label();
            this.btnOk = new Button();
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Padding = new Padding(10);
            this.lblMessage.Text = pMessage;
            if (!string.IsNullOrEmpty(pInnerMessage))
            {
                this.lblMessage.Text += Environment.NewLine + Environment.NewLine + pInnerMessage;
            }
            if (!string.IsNullOrEmpty(pHelpTopic))
            {
                this.lblMessage.Text += Environment.NewLine + Environment.NewLine + "Help topic " + pHelpTopic;
            }
            this.btnOk.Text = Constants.cGTOk;
            this.btnOk.Dock = DockStyle.Bottom;
            this.btnOk.DialogResult = DialogResult.OK;
            this.Text = pSource;
            this.ClientSize = new System.Drawing.Size(400, 180);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.AcceptButton = this.btnOk;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
