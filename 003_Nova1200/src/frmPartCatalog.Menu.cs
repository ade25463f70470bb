/*
 * Menu and list-box handlers for the part catalog form. Save builds a new clsPart from the form's
 * controls and checks it with CheckTestParameters. In Add mode it inserts the part at its sorted
 * position in PartCatalog.Parts; in Edit mode it replaces the selected entry. It then writes the
 * catalog with SaveParts and returns the form to List state. Throughout, the list box and
 * PartCatalog.Parts are used as parallel lists, so the list box's SelectedIndex is also the index
 * into Parts. Add, Copy, Edit and Cancel only switch FormState or what is displayed, and the form
 * cannot close unless FormState is List.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// For adding, editing, or removing parts from the part catalog
    /// </summary>
    public partial class frmPartCatalog : Form
    {
        /// <summary>
        /// Save pressed, edits are kept
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuitmSave_Click(object sender, EventArgs e)
        {
            // Ends as the position of the saved part in Parts, and is then used to select that
            // part in the list box.
            int iIndex = 0;
            clsPart tmpPart = new clsPart();
            string errorMessage;
            try
            {
                tmpPart.PartNumber = this.txbxPartNumber.Text;
                tmpPart.HelpLineMax = this.nmupdnHelpLineMaximum.Value;
                tmpPart.HelpLineMid = this.nmupdnHelpLineMiddle.Value;
                tmpPart.HelpLineMin = this.nmupdnHelpLineMinimum.Value;
                tmpPart.Description = this.rchtxtDescription.Text;
                // The enum value is the position of the combo text in teWireShape, so that list
                // must keep the same order as eWireShape.
                tmpPart.Shape = (eWireShape)this.teWireShape.IndexOf(this.cmbxShape.Text);
                // Only the dimensions that belong to the shape are copied: Diameter for round
                // wire, Width and Thickness for other shapes. The rest keep whatever a new clsPart
                // starts with.
                if (tmpPart.Shape == eWireShape.Round)
                {
                    tmpPart.Diameter = this.nmupdnDiameter.Value;
                }
                else
                {
                    tmpPart.Width = this.nmupdnWidth.Value;
                    tmpPart.Thickness = this.nmupdnThickness.Value;
                }

                // Like the shape, the test method is the position of the combo text in
                // teTestMethod, cast to eTestMethod.
                tmpPart.TestMethod = (eTestMethod)teTestMethod.IndexOf(this.cmbxTestMethod.Text);
                // For DF, the pass/fail temperatures are zeroed. The checkbox is hidden for DF but
                // may still be checked, so the ranges below follow the part's flag, which the
                // SetPassFailTemperature setter keeps false for DF.
                if (tmpPart.TestMethod == eTestMethod.DF)
                {
                    // Do not save the pass/fail data
                    tmpPart.DwellTime = Convert.ToInt32(this.nmupdnDwellTime.Value);
                    tmpPart.SetPassFailTemperature = false;
                    tmpPart.PassTemperatureMin = 0;
                    tmpPart.PassTemperatureMax = 0;
                }
                else
                {
                    // Dwell time is kept only for DF. For other methods the single pass/fail pair
                    // comes from row 0 of the range controls, but only while the checkbox is
                    // ticked.
                    tmpPart.DwellTime = 0;
                    if (this.chkbxSetPassFailTemperature.Checked)
                    {
                        // Convert.ToInt16 throws an OverflowException for values outside the Int16
                        // range. The catch below shows that exception and nothing is saved.
                        tmpPart.PassTemperatureMin = Convert.ToInt16(this.nmupdnPassTemperatureMin0.Value);
                        tmpPart.PassTemperatureMax = Convert.ToInt16(this.nmupdnPassTemperatureMax0.Value);
                    }
                    else
                    {
                        tmpPart.PassTemperatureMin = 0;
                        tmpPart.PassTemperatureMax = 0;
                    }
                }

                tmpPart.IsActive = this.chkbxActive.Checked;
                tmpPart.Material = (eWireMaterial)teWireMaterial.IndexOf(this.cmbxMaterial.Text);
                tmpPart.TemperatureMax = Convert.ToInt32(this.nmupdnTemperatureMaximum.Value);
                // The minimum temperature is stored as the domain up-down's text, not as a number.
                // It is parsed separately further down for the parameter check.
                tmpPart.TemperatureMin = this.dmnupdnTemperatureMinimum.Text;
                tmpPart.TgDMax = this.nmupdnTgDValueMaximum.Value;
                tmpPart.TgDMin = this.nmupdnTgDValueMinimum.Value;

                tmpPart.HighAccuracy = this.chkbxHighAccuracy.Checked;
                tmpPart.SetSolventGuide = this.chkbxSetSolventGuide.Checked;
                tmpPart.SolventGuide = this.nmupdnSolventGuide.Value;

                tmpPart.SetPassFailTemperature = this.chkbxSetPassFailTemperature.Checked;
                // The range list is rebuilt only when the flag is set. Otherwise
                // PassTemperatureRanges is left as a new clsPart has it.
                if (tmpPart.SetPassFailTemperature)
                {
                    tmpPart.PassTemperatureRanges = new List<clsPassFailTemperature>();
                    tmpPart.PassTemperatureRanges.Clear();
                    // The count control decides how many rows are read. For example, a value of 3
                    // adds rows 0, 1 and 2. The switch maps each index 0 to 9 to its own pair of
                    // up-downs, so any index above 9 adds nothing. The (int) casts truncate the
                    // decimal values.
                    for (int i = 0; i < (int)nmupdnPassFailRanges.Value; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                tmpPart.AddPassFailRange(new clsPassFailTemperature((int)nmupdnPassTemperatureMin0.Value, (int)nmupdnPassTemperatureMax0.Value));
                                break;
                            case 1:
                                tmpPart.AddPassFailRange(new clsPassFailTemperature((int)nmupdnPassTemperatureMin1.Value, (int)nmupdnPassTemperatureMax1.Value));
                                break;
                            case 2:
                                tmpPart.AddPassFailRange(new clsPassFailTemperature((int)nmupdnPassTemperatureMin2.Value, (int)nmupdnPassTemperatureMax2.Value));
                                break;
                            case 3:
                                tmpPart.AddPassFailRange(new clsPassFailTemperature((int)nmupdnPassTemperatureMin3.Value, (int)nmupdnPassTemperatureMax3.Value));
                                break;
                            case 4:
                                tmpPart.AddPassFailRange(new clsPassFailTemperature((int)nmupdnPassTemperatureMin4.Value, (int)nmupdnPassTemperatureMax4.Value));
                                break;
                            case 5:
                                tmpPart.AddPassFailRange(new clsPassFailTemperature((int)nmupdnPassTemperatureMin5.Value, (int)nmupdnPassTemperatureMax5.Value));
                                break;
                            case 6:
                                tmpPart.AddPassFailRange(new clsPassFailTemperature((int)nmupdnPassTemperatureMin6.Value, (int)nmupdnPassTemperatureMax6.Value));
                                break;
                            case 7:
                                tmpPart.AddPassFailRange(new clsPassFailTemperature((int)nmupdnPassTemperatureMin7.Value, (int)nmupdnPassTemperatureMax7.Value));
                                break;
                            case 8:
                                tmpPart.AddPassFailRange(new clsPassFailTemperature((int)nmupdnPassTemperatureMin8.Value, (int)nmupdnPassTemperatureMax8.Value));
                                break;
                            case 9:
                                tmpPart.AddPassFailRange(new clsPassFailTemperature((int)nmupdnPassTemperatureMin9.Value, (int)nmupdnPassTemperatureMax9.Value));
                                break;
                        }
                    }

                    // The ranges are sorted once, after every row has been added.
                    tmpPart.SortPassTemperatureRanges();
                }

                tmpPart.ShowGuide = this.chkbxShowGuide.Checked;
                tmpPart.ShowGuideTemperature = Convert.ToInt32(this.nmupdnShowGuide.Value);

                // The out parameter writes straight into the form's specifiedTemperatureMinimum
                // field. Text that is not a whole number is checked as 0.
                if (!Int32.TryParse(this.dmnupdnTemperatureMinimum.Text, out this.specifiedTemperatureMinimum))
                {
                    this.specifiedTemperatureMinimum = 0;
                }

                errorMessage = "";
                // The check reads the control values directly rather than tmpPart. On failure the
                // message is shown and the handler returns, so the form stays in Add or Edit mode
                // and the user can correct the values.
                if (!this.CheckTestParameters(tmpPart.TestMethod, true, specifiedTemperatureMinimum, this.nmupdnTemperatureMaximum.Value, this.nmupdnTgDValueMinimum.Value, this.nmupdnTgDValueMaximum.Value, this.nmupdnHelpLineMinimum.Value, this.nmupdnHelpLineMiddle.Value, this.nmupdnHelpLineMaximum.Value, out errorMessage))
                {
                    MessageBox.Show(this.defErrorInvalidTestParameters + this.configuration.ReportSeparator + errorMessage, this.defError, MessageBoxButtons.OK);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any conversion or assignment error ends up here. The form keeps its current
                // state and nothing reaches Parts or the file.
                MessageBox.Show(ex.Message, this.defError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Like a failed parameter check, an exception shown above returns early, so a partly
            // filled tmpPart is never stored or saved.
            if (this.FormState == eFormState.Add)
            {
                // BinarySearch relies on Parts already being sorted by clsPart's comparison. The
                // insert logic below keeps that order.
                if (this.PartCatalog.Parts.Count > 0)
                {
                    iIndex = this.PartCatalog.Parts.BinarySearch(tmpPart);
                    if (iIndex < 0)
                    {
                        // A negative result is the bitwise complement of the insertion point, so
                        // negating it gives insertion point + 1. For example, an insertion point
                        // of 2 comes back as -3, which becomes 3. The part is then inserted at 3 -
                        // 1 = 2, and iIndex is decremented to 2.
                        iIndex = -iIndex;
                        // This branch is taken only when the insertion point equals Count. For
                        // example, with 4 parts the search returns -5, which becomes 5, and 5 > 4,
                        // so the part is appended.
                        if (iIndex > this.PartCatalog.Parts.Count())
                        {
                            // Add it to the end of the list.
                            this.PartCatalog.Parts.Add(tmpPart);
                            iIndex = this.PartCatalog.Parts.Count - 1;
                        }
                        else
                        {
                            // The adjusted index is one past the insertion point, which is why
                            // both the insert position and iIndex are reduced by one.
                            if (iIndex > 0)
                            {
                                this.PartCatalog.Parts.Insert(iIndex - 1, tmpPart);
                                iIndex--;
                            }
                            else
                            {
                                this.PartCatalog.Parts.Insert(iIndex, tmpPart);
                            }
                        }
                    }
                    else
                    {
                        // It already existed, so just overwrite it.
                        this.PartCatalog.Parts[iIndex] = tmpPart;
                    }

                    // The list box is sorted, so a new number lands at the part's position in
                    // Parts. An overwritten part's number is listed already.
                    if (this.lstbxPartNumbers.Items.Count < this.PartCatalog.Parts.Count)
                    {
                        this.lstbxPartNumbers.Items.Add(tmpPart.PartNumber);
                    }
                    // Selecting the saved part keeps the list box selection on the same index as
                    // the part in Parts.
                    this.lstbxPartNumbers.SelectedIndex = iIndex;
                }
                else
                {
                    // When the catalog is empty there is nothing to search, so the part becomes
                    // entry 0 in both lists.
                    this.PartCatalog.Parts.Add(tmpPart);
                    iIndex = this.PartCatalog.Parts.Count - 1;
                    this.lstbxPartNumbers.Items.Add(tmpPart.PartNumber);
                    this.lstbxPartNumbers.SelectedIndex = iIndex;
                }
            }
            else
            {
                // Edit mode replaces the part in place at the selected index. It relies on the
                // list box and Parts sharing indexes; no search or re-sort happens here.
                PartCatalog.Parts[lstbxPartNumbers.SelectedIndex] = tmpPart;
            }

            // Now Try the write
            this.PartCatalog.SaveParts(configuration.DataPath);

            // The form goes back to List mode only after the catalog has been written.
            FormState = eFormState.List;
        }

        /// <summary>
        /// Copy Pressed, nothing changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuitmCopy_Click(object sender, EventArgs e)
        {
            // All displayed values stay as they are; only the part number is cleared. Saving in
            // Add mode then stores a new part with the copied settings under whatever number the
            // user enters.
            this.txbxPartNumber.Text = "";
            FormState = eFormState.Add;
        }

        /// <summary>
        /// Add pressed, clear out the info
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuitmAdd_Click(object sender, EventArgs e)
        {
            // The default part is only displayed at this point. It is not added to Parts until
            // Save succeeds.
            clsPart NewPart = new clsPart();
            NewPart.SetDefaults();
            DisplayCurrentPart(NewPart);
            FormState = eFormState.Add;
            this.txbxPartNumber.Focus();
        }

        /// <summary>
        /// Delete pressed, remove the current part from the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuitmDelete_Click(object sender, EventArgs e)
        {
            // The prompt names the selected part, so this handler needs a valid selection in the
            // list box.
            if (MessageBox.Show(string.Format(this.defDeletePartPrompt, this.PartCatalog.Parts[lstbxPartNumbers.SelectedIndex].PartNumber),
                this.defWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
            {
                int index = lstbxPartNumbers.SelectedIndex;
                // The same index is removed from the list box and from Parts so that the two lists
                // stay aligned.
                lstbxPartNumbers.Items.RemoveAt(index);
                PartCatalog.Parts.RemoveAt(index);
                // After a removal the following item moves into the same index, so it becomes the
                // selection. For example, with 3 items, deleting index 1 leaves index 1 selected.
                // Deleting index 2 leaves 2 items, so the last one (index 1) is selected. If no
                // items remain, the form returns to List mode.
                if (index < lstbxPartNumbers.Items.Count)
                {
                    lstbxPartNumbers.SelectedIndex = index;
                }
                else
                {
                    if (lstbxPartNumbers.Items.Count > 0)
                    {
                        lstbxPartNumbers.SelectedIndex = lstbxPartNumbers.Items.Count - 1;
                    }
                    else
                    {
                        FormState = eFormState.List;
                    }
                }

                // Now Try the write
                this.PartCatalog.SaveParts(this.configuration.DataPath);
            }
        }

        /// <summary>
        /// Cancel Pressed, remove any changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuitmCancel_Click(object sender, EventArgs e)
        {
            // Edits live only in the controls until Save, so redisplaying the selected part from
            // Parts discards them. The handler is called directly because the selected index has
            // not changed, so the list box would not raise the event on its own.
            FormState = eFormState.List;
            lstbxPartNumbers_SelectedIndexChanged(this, e);
        }

        /// <summary>
        /// Help pressed, bring up the help system
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuitmHelp_Click(object sender, EventArgs e)
        {
            // Opens the part catalog topic in the help file set on helpProvider1.
            Help.ShowHelp(this, helpProvider1.HelpNamespace, HelpNavigator.TopicId, Constants.cHelpPartCatalog);
        }

        /// <summary>
        /// Edit pressed, allow changes to the current part
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuitmEdit_Click(object sender, EventArgs e)
        {
            // Only the form state changes here; the displayed part's values stay on screen for
            // editing.
            FormState = eFormState.Edit;
        }

        /// <summary>
        /// Print the definition of the selected part on the configured paper size
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuitmPrintPart_Click(object sender, EventArgs e)
        {
            // The configured paper size chooses which report form to use. Each report is shown
            // modally for the selected part and disposed once it closes.
            if (this.configuration.PaperSize == ePaperSize.A4)
            {
                frmPartDefinitionReportA4 reportA4 = new frmPartDefinitionReportA4(this.configuration, this.PartCatalog.Parts[lstbxPartNumbers.SelectedIndex]);
                reportA4.ShowDialog();
                reportA4.Dispose();
            }
            else
            {
                frmPartDefinitionReportLetter reportLetter = new frmPartDefinitionReportLetter(this.configuration, this.PartCatalog.Parts[lstbxPartNumbers.SelectedIndex]);
                reportLetter.ShowDialog();
                reportLetter.Dispose();
            }
        }

        /// <summary>
        /// Print the list of parts on the configured paper size
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuitmPrintPartList_Click(object sender, EventArgs e)
        {
            if (this.configuration.PaperSize == ePaperSize.A4)
            {
                // The list report receives only the configuration, not a part.
                frmPartListReportA4 reportA4 = new frmPartListReportA4(this.configuration);
                reportA4.ShowDialog();
                reportA4.Dispose();
            }
            else
            {
                frmPartListReportLetter reportLetter = new frmPartListReportLetter(this.configuration);
                reportLetter.ShowDialog();
                reportLetter.Dispose();
            }
        }

        /// <summary>
        /// When an item is selected from the list box, populate the text fields with the information about the part.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstbxPartNumbers_SelectedIndexChanged(object sender, EventArgs e)
        {
            //
            // if the index is valid then put the data into the associated visual elements
            //
            if (lstbxPartNumbers.SelectedIndex >= 0)
            {
                // A SelectedIndex of -1 (nothing selected) is skipped, so the displayed fields
                // keep their current values.
                DisplayCurrentPart(PartCatalog.Parts[lstbxPartNumbers.SelectedIndex]);
            }
        }

        /// <summary>
        /// Called before the screen closes, used to show warnings if the screen is not in a state that's allowed to close
        /// </summary>
        private void frmPartsCatalog_FormClosing(object sender, FormClosingEventArgs e)
        {
            //
            // Do not allow the screen to be closed unless the state of the screen is in a show (list) mode
            //
            if (this.FormState != eFormState.List)
            {
                // Setting e.Cancel keeps the form open. The user has to save or cancel first,
                // which returns FormState to List.
                MessageBox.Show(this.defCancelFirst, this.defWarning, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
            }
        }

        #region Enable/Disable
        /// <summary>
        /// Enable the fields that can be used with a given test method.
        /// </summary>
        /// <param name="pTestMethod"></param>
        private void enableFieldsBasedOnTest(eTestMethod pTestMethod)
        {
            // Any test method not listed here leaves every control as it was. The three
            // ColumnStyles control the min/middle/max help-line columns.
            switch (pTestMethod)
            {
                case eTestMethod.Danfoss:
                    pnlDwellTime.Visible = false;
                    nmupdnTemperatureMaximum.Enabled = true;
                    lblHelpLine.Enabled = true;
                    nmupdnHelpLineMaximum.Enabled = true;
                    nmupdnHelpLineMinimum.Enabled = true;
                    nmupdnHelpLineMiddle.Visible = true;
                    chkbxHighAccuracy.Enabled = true;
                    lblMiddle.Visible = true;

                    // Danfoss uses all three help-line values, so each column takes an equal share
                    // of the width.
                    ColumnStyle cs1 = new ColumnStyle(SizeType.Percent, 33.00F);
                    ColumnStyle cs2 = new ColumnStyle(SizeType.Percent, 33.00F);
                    ColumnStyle cs3 = new ColumnStyle(SizeType.Percent, 33.00F);

                    this.tbllytMinMax.ColumnStyles[this.tbllytMinMax.GetColumn(this.lblMinimum)] = cs1;
                    this.tbllytMinMax.ColumnStyles[this.tbllytMinMax.GetColumn(this.lblMiddle)] = cs2;
                    this.tbllytMinMax.ColumnStyles[this.tbllytMinMax.GetColumn(this.lblMaximum)] = cs3;

                    this.chkbxSetPassFailTemperature.Visible = true;
                    this.nmupdnPassTemperatureMin0.Visible = true;
                    this.nmupdnPassTemperatureMax0.Visible = true;

                    this.pnlShowGuide.Visible = true;
                    this.grpbxPassFailSettings.Visible = true;

                    this.pnlSolventGuide.Visible = true;

                    break;
                case eTestMethod.DF:
                    // DF shows dwell time and hides or disables temperature maximum, help lines,
                    // high accuracy, pass/fail and the guides. This matches Save, which zeroes the
                    // pass/fail data for DF.
                    pnlDwellTime.Visible = true;
                    nmupdnTemperatureMaximum.Enabled = false;
                    lblHelpLine.Enabled = false;
                    nmupdnHelpLineMaximum.Enabled = false;
                    nmupdnHelpLineMinimum.Enabled = false;
                    nmupdnHelpLineMiddle.Visible = false;
                    chkbxHighAccuracy.Enabled = false;
                    lblMiddle.Visible = false;

                    ColumnStyle cs4 = new ColumnStyle(SizeType.Percent, 50.00F);
                    // An Absolute width of 0 collapses the middle column, leaving the minimum and
                    // maximum columns at 50% each.
                    ColumnStyle cs5 = new ColumnStyle(SizeType.Absolute, 0);
                    ColumnStyle cs6 = new ColumnStyle(SizeType.Percent, 50.00F);

                    this.tbllytMinMax.ColumnStyles[this.tbllytMinMax.GetColumn(this.lblMinimum)] = cs4;
                    this.tbllytMinMax.ColumnStyles[this.tbllytMinMax.GetColumn(this.lblMiddle)] = cs5;
                    this.tbllytMinMax.ColumnStyles[this.tbllytMinMax.GetColumn(this.lblMaximum)] = cs6;

                    this.chkbxSetPassFailTemperature.Visible = false;
                    this.nmupdnPassTemperatureMin0.Visible = false;
                    this.nmupdnPassTemperatureMax0.Visible = false;

                    this.pnlShowGuide.Visible = false;
                    this.grpbxPassFailSettings.Visible = false;

                    this.pnlSolventGuide.Visible = false;

                    break;
                case eTestMethod.Linear:
                    pnlDwellTime.Visible = false;
                    nmupdnTemperatureMaximum.Enabled = true;
                    lblHelpLine.Enabled = true;
                    nmupdnHelpLineMaximum.Enabled = true;
                    nmupdnHelpLineMinimum.Enabled = true;
                    // Linear matches Danfoss except that it hides the middle help line and
                    // collapses its column the same way DF does.
                    nmupdnHelpLineMiddle.Visible = false;
                    chkbxHighAccuracy.Enabled = true;
                    lblMiddle.Visible = false;

                    ColumnStyle cs7 = new ColumnStyle(SizeType.Percent, 50.00F);
                    ColumnStyle cs8 = new ColumnStyle(SizeType.Absolute, 0);
                    ColumnStyle cs9 = new ColumnStyle(SizeType.Percent, 50.00F);

                    this.tbllytMinMax.ColumnStyles[this.tbllytMinMax.GetColumn(this.lblMinimum)] = cs7;
                    this.tbllytMinMax.ColumnStyles[this.tbllytMinMax.GetColumn(this.lblMiddle)] = cs8;
                    this.tbllytMinMax.ColumnStyles[this.tbllytMinMax.GetColumn(this.lblMaximum)] = cs9;

                    this.chkbxSetPassFailTemperature.Visible = true;
                    this.nmupdnPassTemperatureMin0.Visible = true;
                    this.nmupdnPassTemperatureMax0.Visible = true;

                    this.pnlShowGuide.Visible = true;
                    this.grpbxPassFailSettings.Visible = true;

                    this.pnlSolventGuide.Visible = true;
                    break;
            }
        }

        #endregion
    }
}
