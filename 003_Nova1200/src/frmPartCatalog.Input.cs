/*
 * Handles input on the part catalog form. It keeps numeric spinners to the right decimal
 * separator, or to none. It shows or hides up to ten pass/fail temperature range rows, and zeroes
 * the hidden ones, to match a count spinner. It enables the guide spinners from their check boxes
 * and joins error messages into one string. Unchecking the pass/fail check box sets the count
 * spinner to zero, and that change can feed the row handler, which then hides and zeroes every
 * row. Disposal releases the designer's component container before the base form.
 */
using System;
using System.Data.SqlClient;
using System.Timers;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// Class frmPartCatalog.
    /// Implements the <see cref="System.Windows.Forms.Form" />
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Form" />
    public partial class frmPartCatalog : Form
    {
        /// <summary>
        /// Adds the error message.
        /// </summary>
        /// <param name="pOriginalErrorMessage">The pOriginalErrorMessage<see cref="string" /></param>
        /// <param name="pNewError">The pNewError<see cref="string" /></param>
        /// <returns>The <see cref="string" /></returns>
        private string addErrorMessage(string pOriginalErrorMessage, string pNewError)
        {
            // Starts empty and is replaced by one of the two branches below, so the initial value
            // is never returned as is.
            string newMessage = "";
            // Only an exact empty string counts as "no earlier errors". A null original goes to
            // the else branch, and string concatenation treats null as empty, so null plus "B"
            // gives "\nB" with a leading newline.
            if (pOriginalErrorMessage == "")
            {
                newMessage = pNewError;
            }
            else
            {
                // Each new error goes on its own line. For example, "A" then "B" gives "A\nB", and
                // a third call with "C" gives "A\nB\nC". This lets callers build the whole message
                // by calling this repeatedly on one string.
                newMessage = pOriginalErrorMessage + "\n" + pNewError;
            }

            return newMessage;
        }

        /// <summary>
        /// Handles the <see cref="E:KeyPress" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs" /> instance containing the event data.</param>
        private void nmupdnDecimal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Both comma and period are checked, so the user can type either separator key no
            // matter which one the culture uses.
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                // When the typed character already matches defCulture's decimal separator, the
                // keystroke is left alone and passes through unchanged.
                if (e.KeyChar.ToString() != defCulture.NumberFormat.NumberDecimalSeparator)
                {
                    // Marks the typed key as handled so the control never receives it. A single
                    // keystroke therefore cannot put both separator characters into the text.
                    e.Handled = true;
                    // Sends the culture's own separator as a new keystroke to the active control.
                    // That keystroke raises KeyPress again, and because it now equals the
                    // separator it passes the check above. For example, under a culture whose
                    // separator is a comma, typing "." arrives as ",".
                    SendKeys.Send(defCulture.NumberFormat.NumberDecimalSeparator);
                }
            }
        }

        /// <summary>
        /// Handles the <see cref="E:KeyPress" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs" /> instance containing the event data.</param>
        private void nmupdnInteger_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Swallows both separator characters, so a decimal point cannot be typed into an
            // integer spinner. Other keys, including digits, pass through untouched.
            if (e.KeyChar == ',' || e.KeyChar == '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the <see cref="E:ValueChanged" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void nmupdnPassFailRanges_ValueChanged(object sender, EventArgs e)
        {
            // One counter is shared by both loops. The first loop shows the rows below the count
            // and the second hides the rest, so between them every one of the ten rows gets a
            // state.
            int i;
            // The cast truncates the decimal Value, so 2.9 would show two rows. Rows 0 to count-1
            // are made visible. Their current Min/Max values are kept, not reset.
            for (i = 0; i < (int)nmupdnPassFailRanges.Value; i++)
            {
                // The switch has cases 0 to 9 only. Any index of 10 or more, reached if the
                // spinner allows a count above ten, matches no case and changes nothing.
                switch (i)
                {
                    case 0:
                        lblPassFailRange0.Visible = true;
                        nmupdnPassTemperatureMin0.Visible = true;
                        nmupdnPassTemperatureMax0.Visible = true;
                        break;
                    case 1:
                        lblPassFailRange1.Visible = true;
                        nmupdnPassTemperatureMin1.Visible = true;
                        nmupdnPassTemperatureMax1.Visible = true;
                        break;
                    case 2:
                        lblPassFailRange2.Visible = true;
                        nmupdnPassTemperatureMin2.Visible = true;
                        nmupdnPassTemperatureMax2.Visible = true;
                        break;
                    case 3:
                        lblPassFailRange3.Visible = true;
                        nmupdnPassTemperatureMin3.Visible = true;
                        nmupdnPassTemperatureMax3.Visible = true;
                        break;
                    case 4:
                        lblPassFailRange4.Visible = true;
                        nmupdnPassTemperatureMin4.Visible = true;
                        nmupdnPassTemperatureMax4.Visible = true;
                        break;
                    case 5:
                        lblPassFailRange5.Visible = true;
                        nmupdnPassTemperatureMin5.Visible = true;
                        nmupdnPassTemperatureMax5.Visible = true;
                        break;
                    case 6:
                        lblPassFailRange6.Visible = true;
                        nmupdnPassTemperatureMin6.Visible = true;
                        nmupdnPassTemperatureMax6.Visible = true;
                        break;
                    case 7:
                        lblPassFailRange7.Visible = true;
                        nmupdnPassTemperatureMin7.Visible = true;
                        nmupdnPassTemperatureMax7.Visible = true;
                        break;
                    case 8:
                        lblPassFailRange8.Visible = true;
                        nmupdnPassTemperatureMin8.Visible = true;
                        nmupdnPassTemperatureMax8.Visible = true;
                        break;
                    case 9:
                        lblPassFailRange9.Visible = true;
                        nmupdnPassTemperatureMin9.Visible = true;
                        nmupdnPassTemperatureMax9.Visible = true;
                        break;
                }
            }

            // Starts at the count and runs to 9. With a count of 3, rows 0–2 stay shown from the
            // first loop and rows 3–9 are hidden here. A count of 0 hides all ten rows, and a
            // count of 10 or more skips this loop.
            for (i = (int)nmupdnPassFailRanges.Value; i < 10; i++)
            {
                switch (i)
                {
                    case 0:
                        // Hidden rows are reset to zero before they are hidden, so they don't keep
                        // old limits and show up again with stale values when the count rises.
                        // Setting Value requires 0 to lie within each spinner's Minimum..Maximum.
                        // NumericUpDown throws ArgumentOutOfRangeException otherwise.
                        nmupdnPassTemperatureMin0.Value = 0M;
                        nmupdnPassTemperatureMax0.Value = 0M;
                        lblPassFailRange0.Visible = false;
                        nmupdnPassTemperatureMin0.Visible = false;
                        nmupdnPassTemperatureMax0.Visible = false;
                        break;
                    case 1:
                        nmupdnPassTemperatureMin1.Value = 0M;
                        nmupdnPassTemperatureMax1.Value = 0M;
                        lblPassFailRange1.Visible = false;
                        nmupdnPassTemperatureMin1.Visible = false;
                        nmupdnPassTemperatureMax1.Visible = false;
                        break;
                    case 2:
                        nmupdnPassTemperatureMin2.Value = 0M;
                        nmupdnPassTemperatureMax2.Value = 0M;
                        lblPassFailRange2.Visible = false;
                        nmupdnPassTemperatureMin2.Visible = false;
                        nmupdnPassTemperatureMax2.Visible = false;
                        break;
                    case 3:
                        nmupdnPassTemperatureMin3.Value = 0M;
                        nmupdnPassTemperatureMax3.Value = 0M;
                        lblPassFailRange3.Visible = false;
                        nmupdnPassTemperatureMin3.Visible = false;
                        nmupdnPassTemperatureMax3.Visible = false;
                        break;
                    case 4:
                        nmupdnPassTemperatureMin4.Value = 0M;
                        nmupdnPassTemperatureMax4.Value = 0M;
                        lblPassFailRange4.Visible = false;
                        nmupdnPassTemperatureMin4.Visible = false;
                        nmupdnPassTemperatureMax4.Visible = false;
                        break;
                    case 5:
                        nmupdnPassTemperatureMin5.Value = 0M;
                        nmupdnPassTemperatureMax5.Value = 0M;
                        lblPassFailRange5.Visible = false;
                        nmupdnPassTemperatureMin5.Visible = false;
                        nmupdnPassTemperatureMax5.Visible = false;
                        break;
                    case 6:
                        nmupdnPassTemperatureMin6.Value = 0M;
                        nmupdnPassTemperatureMax6.Value = 0M;
                        lblPassFailRange6.Visible = false;
                        nmupdnPassTemperatureMin6.Visible = false;
                        nmupdnPassTemperatureMax6.Visible = false;
                        break;
                    case 7:
                        nmupdnPassTemperatureMin7.Value = 0M;
                        nmupdnPassTemperatureMax7.Value = 0M;
                        lblPassFailRange7.Visible = false;
                        nmupdnPassTemperatureMin7.Visible = false;
                        nmupdnPassTemperatureMax7.Visible = false;
                        break;
                    case 8:
                        nmupdnPassTemperatureMin8.Value = 0M;
                        nmupdnPassTemperatureMax8.Value = 0M;
                        lblPassFailRange8.Visible = false;
                        nmupdnPassTemperatureMin8.Visible = false;
                        nmupdnPassTemperatureMax8.Visible = false;
                        break;
                    case 9:
                        nmupdnPassTemperatureMin9.Value = 0M;
                        nmupdnPassTemperatureMax9.Value = 0M;
                        lblPassFailRange9.Visible = false;
                        nmupdnPassTemperatureMin9.Visible = false;
                        nmupdnPassTemperatureMax9.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Handles the <see cref="E:CheckStateChanged" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void chkbxSetPassFailTemperature_CheckStateChanged(object sender, EventArgs e)
        {
            // Checking the box shows the range count spinner and the table that holds the rows. It
            // does not change the count, so the rows keep whatever visibility the row handler last
            // set.
            if (chkbxSetPassFailTemperature.Checked)
            {
                lblPassFailRanges.Visible = true;
                nmupdnPassFailRanges.Visible = true;
                tblPassFailRanges.Visible = true;
            }
            else
            {
                // The count is set to zero before the controls are hidden. If this changes the
                // value, ValueChanged fires, and when the row handler is attached it zeroes and
                // hides all ten rows. A later re-check then starts with no ranges.
                nmupdnPassFailRanges.Value = 0M;
                lblPassFailRanges.Visible = false;
                nmupdnPassFailRanges.Visible = false;
                tblPassFailRanges.Visible = false;
            }
        }

        /// <summary>
        /// Handles the <see cref="E:CheckStateChanged" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void chkbxShowGuide_CheckStateChanged(object sender, EventArgs e)
        {
            // Enabled simply follows the check box. The spinner's value is left as it is in both
            // states.
            nmupdnShowGuide.Enabled = chkbxShowGuide.Checked;
        }

        /// <summary>
        /// Handles the <see cref="E:CheckStateChanged" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void chkbxSetSolventGuide_CheckStateChanged(object sender, EventArgs e)
        {
            // Does the same as the show-guide handler, for the solvent guide spinner: only Enabled
            // changes, never the value.
            nmupdnSolventGuide.Enabled = chkbxSetSolventGuide.Checked;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only
        /// unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components is checked for null because it holds the designer's container and may not
            // exist. It is disposed only when disposing is true, that is, from an explicit Dispose
            // call and not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always calls the base form's Dispose with the same flag, whatever happened above, so
            // the form's own handle and child controls are released.
            base.Dispose(disposing);
        }
    }
}
