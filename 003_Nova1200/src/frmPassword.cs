/*
 * Shows a modal password dialog and reports whether the user typed one of the accepted passwords.
 * Ask builds the form, shows it, disposes it and turns the dialog result into a bool. The OK
 * button has no DialogResult of its own, so the dialog closes with OK only when btnOk_Click finds
 * a match. A miss leaves it open with the error line shown, and Cancel or Escape end it without
 * OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// Asks for a password: shows the instructions and accepts only one of the given passwords.
    /// A wrong password shows the error message and asks again; Cancel gives up.
    /// </summary>
    public class frmPassword : Form
    {
        private Label lblInstructions;
        private TextBox txbxPassword;
        private Label lblErrorMessage;
        private Button btnOk;
        private Button btnCancel;
        /// <summary>
        /// Accepted passwords, matched exactly and case-sensitively; an empty list means no entry
        /// can succeed.
        /// </summary>
        private string[] passwords;

        public frmPassword(clsConfiguration pConfiguration, clsTranslation pTranslation, string pInstructions, params string[] pPasswords)
        {
            this.passwords = pPasswords;
            this.lblInstructions = new Label { Text = pInstructions, Location = new System.Drawing.Point(12, 9), Size = new System.Drawing.Size(360, 45) };
            this.txbxPassword = new TextBox { Name = "txbxPassword", PasswordChar = '*', Location = new System.Drawing.Point(12, 60), Size = new System.Drawing.Size(360, 20) };
            this.lblErrorMessage = new Label { Name = "lblErrorMessage", Visible = false, Location = new System.Drawing.Point(12, 88), Size = new System.Drawing.Size(360, 20), ForeColor = System.Drawing.Color.Red };
            // Translated once here but hidden until the first wrong attempt.
            this.lblErrorMessage.Text = Program.Translate(pConfiguration, pTranslation, Constants.cFormGeneral, "cGTlblPasswordErrorMessage", Constants.cGTlblPasswordErrorMessage);
            this.btnOk = new Button { Name = "btnOk", Location = new System.Drawing.Point(216, 115), Size = new System.Drawing.Size(75, 25) };
            this.btnOk.Text = Program.Translate(pConfiguration, pTranslation, Constants.cFormGeneral, "cGTOk", Constants.cGTOk);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel = new Button { Name = "btnCancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(297, 115), Size = new System.Drawing.Size(75, 25) };
            this.btnCancel.Text = Program.Translate(pConfiguration, pTranslation, Constants.cFormGeneral, "cGTCancel", Constants.cGTCancel);
            this.Controls.AddRange(new Control[] { this.lblInstructions, this.txbxPassword, this.lblErrorMessage, this.btnOk, this.btnCancel });
            // Enter goes through btnOk_Click and the same match check, while Escape maps to
            // btnCancel, whose DialogResult closes the dialog.
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(384, 152);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Application.ProductName;
        }

        /// <summary>
        /// Shows the dialog; true once one of the passwords was entered.
        /// </summary>
        public static bool Ask(clsConfiguration pConfiguration, clsTranslation pTranslation, string pInstructions, params string[] pPasswords)
        {
            using (frmPassword password = new frmPassword(pConfiguration, pTranslation, pInstructions, pPasswords))
            {
                // Any result other than OK, including closing the window from its frame, counts as
                // a refusal.
                return password.ShowDialog() == DialogResult.OK;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Default string equality: with "abc" accepted, "ABC" or "abc " fails.
            if (this.passwords.Contains(this.txbxPassword.Text))
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.lblErrorMessage.Visible = true;
                // Selecting the wrong entry lets the next typing replace it; the error line stays
                // visible from the first miss on.
                this.txbxPassword.SelectAll();
                this.txbxPassword.Focus();
            }
        }
    }
}
