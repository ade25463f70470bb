/*
 * Prepares the part catalog form when it loads. Every label and menu item first gets its default
 * text. If a translation is present, it then replaces texts and tooltips and the entries of the
 * three enum name lists, after which the combo boxes and the minimum-temperature list are filled
 * and the stored parts are read and listed. The lists teWireShape, teWireMaterial and teTestMethod
 * stay in enum order, so the selection handlers and DisplayCurrentPart can move between shown text
 * and enum value by list position. GetControlList returns the keys and defaults for this form's
 * own strings. DisplayCurrentPart copies one part into the controls and reports any failure in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

namespace Nova1200
{
	public partial class frmPartCatalog : Form
    {
        #region Form Control Events

        /// <summary>
        /// The steps run in a fixed order: default texts, then translations, then list filling,
        /// then the stored parts. A later step relies on an earlier one, since the lists are filled
        /// from the translated names and the room-temperature entry is added after its translation.
        /// configuration is dereferenced with no null check, so it must be set; translation may be
        /// null.
        /// </summary>
        private void frmPartsCatalog_Load(object sender, EventArgs e)
        {
            // The help namespace is the startup folder with the configured relative name appended
            // directly, so that name has to carry its own leading separator.
            helpProvider1.HelpNamespace = Application.StartupPath + configuration.HelpNamespace();

            // Each control first gets its default from Constants. A translation lookup further
            // down may overwrite that text, and a control whose lookup fails keeps it.
            mnuitmCopy.Text = Constants.cPCmnuitmCopy;
            mnuitmAdd.Text = Constants.cPCmnuitmAdd;
            mnuitmEdit.Text = Constants.cPCmnuitmEdit;
            mnuitmDelete.Text = Constants.cPCmnuitmDelete;
            mnuitmSave.Text = Constants.cPCmnuitmSave;
            mnuitmCancel.Text = Constants.cPCmnuitmCancel;
            mnuitmPrintPartList.Text = Constants.cPCmnuitmPrintPartList;
            mnuitmPrintPart.Text = Constants.cPCmnuitmPrintPart;
            mnuitmHelp.Text = Constants.cPCmnuitmHelp;
            grpbxPartNumbers.Text = Constants.cPCgrpbxPartNumbers;

            // Part number and high accuracy take general-section constants and Active takes a
            // catalog constant, which matches the sections their lookups use further down.
            lblPartNumber.Text = Constants.cGTlblPartNumber;
            chkbxHighAccuracy.Text = Constants.cGTlblHighAccuracy;
            chkbxActive.Text = Constants.cPCActive;

            // These test-parameter texts are keyed in the general section, so they are left out of
            // GetControlList, which lists only this form's own keys.
            grpbxTestParameters.Text = Constants.cGTgrpbxTestParameters;
            lblTestMethod.Text = Constants.cGTlblTestMethod;
            lblMaterial.Text = Constants.cGTlblMaterial;
            lblShape.Text = Constants.cGTlblShape;
            lblDiameter.Text = Constants.cGTlblDiameter;
            lblWidth.Text = Constants.cGTlblWidth;
            lblThickness.Text = Constants.cGTlblThickness;
            lblDwellTime.Text = Constants.cGTlblDwellTime;
            lblDwellTimeUnit.Text = Constants.cGTlblDwellTimeUnit;
            lblMinimum.Text = Constants.cGTlblMinimum;
            lblMaximum.Text = Constants.cGTlblMaximum;
            lblTemperature.Text = Constants.cGTlblTemperature;
            lblTemperatureUnit.Text = Constants.cGTlblTemperatureUnit;
            lblDValue.Text = Constants.cGTlblDValue;

            // The pass/fail and solvent-guide controls get no default here. They keep their
            // designer text, which the translation block later uses as the bracketed default.
            lblHelpLine.Text = Constants.cGTlblHelpLine;
            grpbxDescription.Text = Constants.cPCDescription;
            chkbxShowGuide.Text = Constants.cPCShowGuide;

            // Names are added in Enum.GetNames order. A list position equals the enum value only
            // while the enum values run 0, 1, 2 … without gaps, and the code elsewhere casts
            // between the two.
            teWireShape.AddRange(Enum.GetNames(typeof(eWireShape)));
            // List AddRange appends, so each list holds one set of names only if this runs once
            // per form instance. A second run would add every name again, and IndexOf would still
            // find the first copy.
            teWireMaterial.AddRange(Enum.GetNames(typeof(eWireMaterial)));
            // cmbxTestMethod_SelectedIndexChanged casts the IndexOf result on this list directly
            // to eTestMethod, so entries must stay in the order GetNames returns them.
            teTestMethod.AddRange(Enum.GetNames(typeof(eTestMethod)));


            #region TranslationValues

            // When translation is null, every label keeps the default text set above, and the
            // enumeration lists keep the raw enum names.
            if (translation != null)
            {
                // These two variables are reused by every lookup below. Each successful lookup
                // overwrites both, so read them only inside the branch whose call returned true.
                string translatedControlText;
                // Because these are out arguments, C# requires every call to assign both,
                // including a call that returns false.
                string translatedToolTip;

                // A false return skips the branch, leaving the default text and any designer
                // tooltip in place.
                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCmnuitmCopy", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        // With IncludeDefaultText, the shown text is the translation followed by
                        // the default in the configured brackets, so both languages are visible.
                        // Without it, only the translation is shown. In either case the tooltip is
                        // taken from the translation.
                        mnuitmCopy.Text = translatedControlText + configuration.LeftBracket + Constants.cPCmnuitmCopy + configuration.RightBracket;
                    }
                    else
                    {
                        mnuitmCopy.Text = translatedControlText;
                    }
                    // A menu item carries its own ToolTipText, so the ToolTip component is not
                    // involved here. The assignment happens even when the translated tooltip is
                    // empty, which then clears any tooltip set in the designer.
                    mnuitmCopy.ToolTipText = translatedToolTip;
                }

                // A translation T with default D and IncludeDefaultText set gives T + LeftBracket
                // + D + RightBracket. With brackets " (" and ")" that reads "T (D)", and without
                // the setting it reads just "T".
                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCmnuitmAdd", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        mnuitmAdd.Text = translatedControlText + configuration.LeftBracket + Constants.cPCmnuitmAdd + configuration.RightBracket;
                    }
                    else
                    {
                        mnuitmAdd.Text = translatedControlText;
                    }
                    mnuitmAdd.ToolTipText = translatedToolTip;
                }

                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCmnuitmEdit", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        mnuitmEdit.Text = translatedControlText + configuration.LeftBracket + Constants.cPCmnuitmEdit + configuration.RightBracket;
                    }
                    else
                    {
                        mnuitmEdit.Text = translatedControlText;
                    }
                    mnuitmEdit.ToolTipText = translatedToolTip;
                }

                // This sets only the menu caption. The confirmation text for deleting is
                // defDeletePartPrompt, which is translated near the end of this block.
                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCmnuitmDelete", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        mnuitmDelete.Text = translatedControlText + configuration.LeftBracket + Constants.cPCmnuitmDelete + configuration.RightBracket;
                    }
                    else
                    {
                        mnuitmDelete.Text = translatedControlText;
                    }
                    mnuitmDelete.ToolTipText = translatedToolTip;
                }

                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCmnuitmSave", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        mnuitmSave.Text = translatedControlText + configuration.LeftBracket + Constants.cPCmnuitmSave + configuration.RightBracket;
                    }
                    else
                    {
                        mnuitmSave.Text = translatedControlText;
                    }
                    mnuitmSave.ToolTipText = translatedToolTip;
                }

                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCmnuitmCancel", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        mnuitmCancel.Text = translatedControlText + configuration.LeftBracket + Constants.cPCmnuitmCancel + configuration.RightBracket;
                    }
                    else
                    {
                        mnuitmCancel.Text = translatedControlText;
                    }
                    mnuitmCancel.ToolTipText = translatedToolTip;
                }

                // Both print items use catalog-section keys, and each key is also listed in
                // GetControlList.
                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCmnuitmPrintPartList", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        mnuitmPrintPartList.Text = translatedControlText + configuration.LeftBracket + Constants.cPCmnuitmPrintPartList + configuration.RightBracket;
                    }
                    else
                    {
                        mnuitmPrintPartList.Text = translatedControlText;
                    }
                    mnuitmPrintPartList.ToolTipText = translatedToolTip;
                }

                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCmnuitmPrintPart", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        mnuitmPrintPart.Text = translatedControlText + configuration.LeftBracket + Constants.cPCmnuitmPrintPart + configuration.RightBracket;
                    }
                    else
                    {
                        mnuitmPrintPart.Text = translatedControlText;
                    }
                    mnuitmPrintPart.ToolTipText = translatedToolTip;
                }

                // Only the caption and tooltip change here. The help file location was already set
                // on helpProvider1 at the start of Load.
                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCmnuitmHelp", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        mnuitmHelp.Text = translatedControlText + configuration.LeftBracket + Constants.cPCmnuitmHelp + configuration.RightBracket;
                    }
                    else
                    {
                        mnuitmHelp.Text = translatedControlText;
                    }
                    mnuitmHelp.ToolTipText = translatedToolTip;
                }

                // The first non-menu control. From here on, tooltips are attached through the
                // shared ToolTip component.
                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCgrpbxPartNumbers", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        grpbxPartNumbers.Text = translatedControlText + configuration.LeftBracket + Constants.cPCgrpbxPartNumbers + configuration.RightBracket;
                    }
                    else
                    {
                        grpbxPartNumbers.Text = translatedControlText;
                    }
                    // Group boxes and labels have no ToolTipText property like menu items, so
                    // their tooltips go through the shared toolTip component.
                    toolTip.SetToolTip(grpbxPartNumbers, translatedToolTip);
                }

                // This key is looked up in the general section, unlike the catalog keys above. For
                // that reason it does not appear in GetControlList, whose keys all start with cPC.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblPartNumber", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblPartNumber.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblPartNumber + configuration.RightBracket;
                    }
                    else
                    {
                        lblPartNumber.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblPartNumber, translatedToolTip);
                }

                // The high-accuracy checkbox uses a label key, cGTlblHighAccuracy, which is the
                // same constant used for its default text above.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblHighAccuracy", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        chkbxHighAccuracy.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblHighAccuracy + configuration.RightBracket;
                    }
                    else
                    {
                        chkbxHighAccuracy.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(chkbxHighAccuracy, translatedToolTip);
                }

                // Active is a catalog-only key, so it is one of the entries GetControlList
                // returns.
                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCActive", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        chkbxActive.Text = translatedControlText + configuration.LeftBracket + Constants.cPCActive + configuration.RightBracket;
                    }
                    else
                    {
                        chkbxActive.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(chkbxActive, translatedToolTip);
                }

                // SetToolTip on a group box shows the tooltip only over the box's own area, not
                // over the child controls, which each get their own entries below.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTgrpbxTestParameters", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        grpbxTestParameters.Text = translatedControlText + configuration.LeftBracket + Constants.cGTgrpbxTestParameters + configuration.RightBracket;
                    }
                    else
                    {
                        grpbxTestParameters.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(grpbxTestParameters, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblTestMethod", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblTestMethod.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblTestMethod + configuration.RightBracket;
                    }
                    else
                    {
                        lblTestMethod.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblTestMethod, translatedToolTip);
                }

                // Only the labels are translated here. The entries of the material and shape combo
                // boxes come from the enumerations section in the loops further down.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMaterial", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblMaterial.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblMaterial + configuration.RightBracket;
                    }
                    else
                    {
                        lblMaterial.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblMaterial, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblShape", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblShape.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblShape + configuration.RightBracket;
                    }
                    else
                    {
                        lblShape.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblShape, translatedToolTip);
                }

                // Diameter, width and thickness labels are translated whether or not their panels
                // are visible. cmbxShape_SelectedIndexChanged only changes visibility, so each
                // text is already in place when its panel appears.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblDiameter", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblDiameter.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblDiameter + configuration.RightBracket;
                    }
                    else
                    {
                        lblDiameter.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblDiameter, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblWidth", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblWidth.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblWidth + configuration.RightBracket;
                    }
                    else
                    {
                        lblWidth.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblWidth, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblThickness", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblThickness.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblThickness + configuration.RightBracket;
                    }
                    else
                    {
                        lblThickness.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblThickness, translatedToolTip);
                }

                // The dwell-time label and its unit label are looked up separately, so one can be
                // translated while the other keeps its default.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblDwellTime", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblDwellTime.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblDwellTime + configuration.RightBracket;
                    }
                    else
                    {
                        lblDwellTime.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblDwellTime, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblDwellTimeUnit", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblDwellTimeUnit.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblDwellTimeUnit + configuration.RightBracket;
                    }
                    else
                    {
                        lblDwellTimeUnit.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblDwellTimeUnit, translatedToolTip);
                }

                // The minimum and maximum labels each take their own general-section key.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMinimum", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblMinimum.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblMinimum + configuration.RightBracket;
                    }
                    else
                    {
                        lblMinimum.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblMinimum, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMaximum", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblMaximum.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblMaximum + configuration.RightBracket;
                    }
                    else
                    {
                        lblMaximum.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblMaximum, translatedToolTip);
                }

                // After this, only the temperature label carries the translated text. The
                // room-temperature entry of the minimum list is built in the next lookup.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblTemperature", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblTemperature.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblTemperature + configuration.RightBracket;
                    }
                    else
                    {
                        lblTemperature.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblTemperature, translatedToolTip);
                }

                // defRoomTemperature is a field, not a control, and becomes the last item of the
                // minimum-temperature list. DisplayCurrentPart compares a stored TemperatureMin
                // with each item's text, so a stored room-temperature entry matches only when it
                // equals the text built here, brackets included.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTRoomTemperature", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        defRoomTemperature = translatedControlText + configuration.LeftBracket + Constants.cGTRoomTemperature + configuration.RightBracket;
                    }
                    else
                    {
                        defRoomTemperature = translatedControlText;
                    }
                    // The room-temperature tooltip goes on the minimum-temperature control,
                    // because that control is where the room-temperature entry appears.
                    toolTip.SetToolTip(dmnupdnTemperatureMinimum, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblTemperatureUnit", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblTemperatureUnit.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblTemperatureUnit + configuration.RightBracket;
                    }
                    else
                    {
                        lblTemperatureUnit.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblTemperatureUnit, translatedToolTip);
                }

                // The D value label is only renamed. The values themselves are read and written
                // through the TgD controls in DisplayCurrentPart.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblDValue", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblDValue.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblDValue + configuration.RightBracket;
                    }
                    else
                    {
                        lblDValue.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblDValue, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblHelpLine", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblHelpLine.Text = translatedControlText + configuration.LeftBracket + Constants.cGTlblHelpLine + configuration.RightBracket;
                    }
                    else
                    {
                        lblHelpLine.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblHelpLine, translatedToolTip);
                }

                // The pass/fail keys are general-section keys and are missing from GetControlList,
                // like the other cGT keys.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblSetPassFail", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        // This entry and the pass/fail and solvent-guide entries below take the
                        // default from the control's current designer text, not from Constants.
                        // They must run before anything else changes that text, or the bracketed
                        // default would be wrong.
                        chkbxSetPassFailTemperature.Text = translatedControlText + configuration.LeftBracket + chkbxSetPassFailTemperature.Text + configuration.RightBracket;
                    }
                    else
                    {
                        chkbxSetPassFailTemperature.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(chkbxSetPassFailTemperature, translatedToolTip);
                }

                // With a translation T and IncludeDefaultText, the group box reads T + LeftBracket
                // + its designer text + RightBracket.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTgrpbxPassFailSettings", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        grpbxPassFailSettings.Text = translatedControlText + configuration.LeftBracket + grpbxPassFailSettings.Text + configuration.RightBracket;
                    }
                    else
                    {
                        grpbxPassFailSettings.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(grpbxPassFailSettings, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblPassFailRanges", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblPassFailRanges.Text = translatedControlText + configuration.LeftBracket + lblPassFailRanges.Text + configuration.RightBracket;
                    }
                    else
                    {
                        lblPassFailRanges.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblPassFailRanges, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblPassFailMinimum", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblPassFailMinimum.Text = translatedControlText + configuration.LeftBracket + lblPassFailMinimum.Text + configuration.RightBracket;
                    }
                    else
                    {
                        lblPassFailMinimum.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblPassFailMinimum, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblPassFailMaximum", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        lblPassFailMaximum.Text = translatedControlText + configuration.LeftBracket + lblPassFailMaximum.Text + configuration.RightBracket;
                    }
                    else
                    {
                        lblPassFailMaximum.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(lblPassFailMaximum, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblSetSolventGuide", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        // If this block ran a second time on the same form, the current text would
                        // already contain the bracketed form, and the default would nest, for
                        // example "T[T[D]]" with brackets "[" and "]".
                        chkbxSetSolventGuide.Text = translatedControlText + configuration.LeftBracket + chkbxSetSolventGuide.Text + configuration.RightBracket;
                    }
                    else
                    {
                        chkbxSetSolventGuide.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(chkbxSetSolventGuide, translatedToolTip);
                }

                // Description and show guide go back to Constants for the bracketed default, as
                // the earlier catalog keys do, so their text does not depend on the designer.
                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCDescription", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        grpbxDescription.Text = translatedControlText + configuration.LeftBracket + Constants.cPCDescription + configuration.RightBracket;
                    }
                    else
                    {
                        grpbxDescription.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(grpbxDescription, translatedToolTip);
                }

                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCShowGuide", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        chkbxShowGuide.Text = translatedControlText + configuration.LeftBracket + Constants.cPCShowGuide + configuration.RightBracket;
                    }
                    else
                    {
                        chkbxShowGuide.Text = translatedControlText;
                    }
                    toolTip.SetToolTip(chkbxShowGuide, translatedToolTip);
                }

                // The message strings below are kept only for dialogs, so their tooltips are
                // ignored. Without a translation they keep whatever value they were given at
                // declaration.
                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTError", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        // defError is the title of the error box shown by the catch in
                        // DisplayCurrentPart. Before this point it holds its declared value.
                        defError = translatedControlText + configuration.LeftBracket + Constants.cGTError + configuration.RightBracket;
                    }
                    else
                    {
                        defError = translatedControlText;
                    }
                }

                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCTCancelFirst", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        // With IncludeDefaultText the message also keeps the Constants default in
                        // brackets, so the text shown in the dialog contains both languages.
                        defCancelFirst = translatedControlText + configuration.LeftBracket + Constants.cPCTCancelFirst + configuration.RightBracket;
                    }
                    else
                    {
                        defCancelFirst = translatedControlText;
                    }
                }

                if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTWarning", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        // Same scheme for the warning title. The translated tooltip that the call
                        // returns is discarded.
                        defWarning = translatedControlText + configuration.LeftBracket + Constants.cGTWarning + configuration.RightBracket;
                    }
                    else
                    {
                        defWarning = translatedControlText;
                    }
                }

                if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCTDeletePartPrompt", out translatedControlText, out translatedToolTip))
                {
                    if (configuration.IncludeDefaultText)
                    {
                        // defDeletePartPrompt is translated here, before any part can be selected
                        // or deleted.
                        defDeletePartPrompt = translatedControlText + configuration.LeftBracket + Constants.cPCTDeletePartPrompt + configuration.RightBracket;
                    }
                    else
                    {
                        defDeletePartPrompt = translatedControlText;
                    }
                }

                // Translations replace list entries in place by position. Any name without a
                // translation keeps its raw enum name, so the lists never change length.
                int teIndex = 0;
                // The loop walks Enum.GetNames again rather than the list, so each key is built
                // from the real member name. For eWireShape.Round the key is "eWireShapeRound".
                foreach (var item in Enum.GetNames(typeof(eWireShape)))
                {
                    // The lookup key is the enum type name followed by the member name, in the
                    // enumerations section.
                    if (translation.GetTranslatedValues(Constants.cFormEnumerations, typeof(eWireShape).Name + item, out translatedControlText, out translatedToolTip))
                    {
                        // The write goes by position. teIndex and the foreach stay in step because
                        // the list was filled from the same GetNames call order.
                        teWireShape[teIndex] = translatedControlText;
                    }
                    // The index advances even after a failed lookup, so an untranslated name keeps
                    // its slot and the entries that follow stay aligned.
                    teIndex++;
                }

                // The index is reset for each list. Without the reset it would start at the
                // previous enum's count, and the List indexer would throw
                // ArgumentOutOfRangeException or write into the wrong slot.
                teIndex = 0;
                foreach (var item in Enum.GetNames(typeof(eWireMaterial)))
                {
                    // Keys are "eWireMaterial" followed by the member name, the same scheme used
                    // for shapes.
                    if (translation.GetTranslatedValues(Constants.cFormEnumerations, typeof(eWireMaterial).Name + item, out translatedControlText, out translatedToolTip))
                    {
                        teWireMaterial[teIndex] = translatedControlText;
                    }
                    teIndex++;
                }

                //Setting up translated values for the drop down box text
                teIndex = 0;
                foreach (var item in Enum.GetNames(typeof(eTestMethod)))
                {
                    // These translated names are what cmbxTestMethod shows and what its selection
                    // handler looks up with IndexOf.
                    if (translation.GetTranslatedValues(Constants.cFormEnumerations, typeof(eTestMethod).Name + item, out translatedControlText, out translatedToolTip))
                    {
                        // If two members translate to the same text, IndexOf in the selection
                        // handlers returns the first member's position for both.
                        teTestMethod[teIndex] = translatedControlText;
                    }

                    teIndex++;
                }

            }

            #endregion

            #region AssignTranslatedValuesToControls
            // The combo boxes are filled only after the translation pass, so they show translated
            // names. Their item order stays the enum name order, which the IndexOf casts in the
            // selection handlers and the indexing in DisplayCurrentPart rely on.
            cmbxMaterial.Items.AddRange(teWireMaterial.ToArray());
            // ToArray hands the combo box a separate array, so changes made to teWireShape after
            // this point do not show in the combo box.
            cmbxShape.Items.AddRange(teWireShape.ToArray());

            cmbxTestMethod.Items.AddRange(teTestMethod.ToArray());

            // Fills the minimum-temperature list with whole degrees from cMinimumTemperature up to
            // the Maximum of nmupdnTemperatureMaximum, highest first. For example, a minimum of 20
            // and a maximum of 250 give 231 items, 250 down to 20. The count is max - min + 1, so
            // it depends on the designer Maximum already being set when Load runs.
            dmnupdnTemperatureMinimum.Items.AddRange(Enumerable.Range(Constants.cMinimumTemperature, Convert.ToInt32(nmupdnTemperatureMaximum.Maximum) - Constants.cMinimumTemperature + 1).Reverse().ToArray());
            // The room-temperature text is added after the numbers, so it is always the last item.
            // This runs after the translation block so that the translated defRoomTemperature is
            // the one added.
            dmnupdnTemperatureMinimum.Items.Add(defRoomTemperature);

            #endregion

            #region DisplayExistingPartData

            // A null result from LoadParts is replaced by an empty catalog, so the code below can
            // always read Parts.
            PartCatalog = clsPartCatalog.LoadParts(configuration.DataPath);
            // LoadParts reads from configuration.DataPath.
            if (PartCatalog == null)
            {
                // The Count check below reads Parts on this new catalog, so Parts must not be null
                // on an empty catalog.
                PartCatalog = new clsPartCatalog();
            }

            // With no stored parts, the form goes straight into adding a part and returns. This
            // skips filling the list, syncing the pass/fail controls and setting FormState to
            // List.
            if (PartCatalog.Parts.Count == 0)
            {
                //If there are no parts, start adding a new one
                mnuitmAdd_Click(this, null);
                // mnuitmAdd_Click was just called with a null EventArgs, so that handler must not
                // read e. Whatever form state it set remains in effect.
                return;
            }

            // List positions match catalog positions, because parts are added in catalog order.
            for (int indx = 0; indx < PartCatalog.Parts.Count(); indx++)
            {
                // Only PartNumber is shown. Parts with the same number appear as separate rows and
                // can be told apart only by position.
                lstbxPartNumbers.Items.Add(PartCatalog.Parts[indx].PartNumber);
            }
            // The list is non-empty here, so index 0 always exists.
            lstbxPartNumbers.SelectedIndex = 0;


            // Called with null arguments to bring the pass/fail controls in line with the checkbox
            // state, so that handler must not use its sender or event arguments.
            chkbxSetPassFailTemperature_CheckStateChanged(null, null);
            // FormState is set last, so any handler raised by the selection or the pass/fail sync
            // above still sees the value it had before.
            FormState = eFormState.List;


            #endregion
        }


        #endregion Form Control Events

        #region PublicMethods

        /// <summary>
        /// Returns the translation keys for this form's own strings together with their default
        /// texts. Keys shared through the general section are not included. Each key must match the
        /// string passed to GetTranslatedValues in Load.
        /// </summary>
        public void GetControlList(out List<clsControlNameText> pControlList)
        {
            // A new list is built on every call, so each caller gets its own list to fill or
            // change.
            pControlList = new List<clsControlNameText>();

            // Each entry pairs a key with the default text Load falls back to, and with
            // IncludeDefaultText Load also shows that default in brackets after the translation.
            pControlList.Add(new clsControlNameText("cPCmnuitmCopy", Constants.cPCmnuitmCopy));
            pControlList.Add(new clsControlNameText("cPCmnuitmAdd", Constants.cPCmnuitmAdd));
            pControlList.Add(new clsControlNameText("cPCmnuitmEdit", Constants.cPCmnuitmEdit));
            pControlList.Add(new clsControlNameText("cPCmnuitmDelete", Constants.cPCmnuitmDelete));
            pControlList.Add(new clsControlNameText("cPCmnuitmSave", Constants.cPCmnuitmSave));
            pControlList.Add(new clsControlNameText("cPCmnuitmCancel", Constants.cPCmnuitmCancel));
            pControlList.Add(new clsControlNameText("cPCmnuitmPrintPartList", Constants.cPCmnuitmPrintPartList));
            pControlList.Add(new clsControlNameText("cPCmnuitmPrintPart", Constants.cPCmnuitmPrintPart));
            pControlList.Add(new clsControlNameText("cPCmnuitmHelp", Constants.cPCmnuitmHelp));
            pControlList.Add(new clsControlNameText("cPCgrpbxPartNumbers", Constants.cPCgrpbxPartNumbers));
            pControlList.Add(new clsControlNameText("cPCActive", Constants.cPCActive));
            pControlList.Add(new clsControlNameText("cPCDescription", Constants.cPCDescription));

            pControlList.Add(new clsControlNameText("cPCTCancelFirst", Constants.cPCTCancelFirst));
            pControlList.Add(new clsControlNameText("cPCTDeletePartPrompt", Constants.cPCTDeletePartPrompt));
            pControlList.Add(new clsControlNameText("cPCTestsPerformed", Constants.cPCTestsPerformed));
            pControlList.Add(new clsControlNameText("cPCShowGuide", Constants.cPCShowGuide));
        }


        #endregion PublicMethods

        #region Form Control Events
        private void cmbxShape_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The shown text is mapped back to its enum position, so this works in any language.
            // Every shape other than Round is treated as width and thickness.
            if (teWireShape.IndexOf(cmbxShape.Text) == (int)eWireShape.Round)
            {
                // Only visibility changes here. Hidden fields keep their values, which
                // DisplayCurrentPart also leaves untouched for the shape it does not use.
                pnlDiameter.Visible = true;
                pnlThickness.Visible = false;
                pnlWidth.Visible = false;
            }
            else
            {
                // When cmbxShape.Text is not in teWireShape, IndexOf returns -1, which never
                // equals Round, so this branch shows width and thickness.
                pnlDiameter.Visible = false;
                pnlThickness.Visible = true;
                pnlWidth.Visible = true;
            }
        }

        private void cmbxTestMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // IndexOf returns -1 when the text is not in the list, and the cast then gives the
            // eTestMethod value -1.
            eTestMethod testMethod = (eTestMethod)teTestMethod.IndexOf(cmbxTestMethod.Text);

            // enableFieldsBasedOnTest can receive -1 when the text matches no entry, so it has to
            // handle a value that is not a named member.
            enableFieldsBasedOnTest(testMethod);

        }

        #endregion Form Control Events


        /// <summary>
        /// Copies a part into the controls. Any exception stops the copy partway through and shows
        /// an error instead of throwing, so the controls can be left partly showing the previous
        /// part.
        /// </summary>
        private void DisplayCurrentPart(clsPart pPart)
        {
            // pPart must be non-null. A null part throws on the first read and is reported by the
            // catch like any other error.
            try
            {

                txbxPartNumber.Text = pPart.PartNumber;
                // Each help-line value must lie within its NumericUpDown's Minimum and Maximum. A
                // value outside that range throws here, and the part number above has then already
                // changed while everything below still shows the previous part.
                nmupdnHelpLineMaximum.Value = pPart.HelpLineMax;
                nmupdnHelpLineMiddle.Value = pPart.HelpLineMid;
                nmupdnHelpLineMinimum.Value = pPart.HelpLineMin;
                rchtxtDescription.Text = pPart.Description;

                // The stored enum value is used as an index into the translated list, so an
                // out-of-range value throws and is caught below.
                cmbxShape.Text = teWireShape[(int)pPart.Shape];
                // Only the size fields that fit the shape are written. The others keep whatever
                // the previously shown part left in them.
                if (pPart.Shape == eWireShape.Round)
                {
                    nmupdnDiameter.Value = pPart.Diameter;
                }
                else
                {
                    nmupdnWidth.Value = pPart.Width;
                    nmupdnThickness.Value = pPart.Thickness;
                }

                // Setting Text on a combo box can select the matching item and raise
                // cmbxTestMethod_SelectedIndexChanged, so the fields for this method are switched
                // before the DF-only dwell time is written.
                cmbxTestMethod.Text = teTestMethod[(int)pPart.TestMethod];

                // Dwell time is written only for the DF method. For other methods the control
                // keeps its previous value.
                if (pPart.TestMethod == eTestMethod.DF)
                {
                    nmupdnDwellTime.Value = pPart.DwellTime;
                }

                chkbxActive.Checked = pPart.IsActive;
                chkbxHighAccuracy.Checked = pPart.HighAccuracy;

                // Material uses the same enum-to-list index as shape and test method. A stored
                // value that is 0 or above but not below the list count throws
                // ArgumentOutOfRangeException.
                cmbxMaterial.Text = teWireMaterial[(int)pPart.Material];

                // Setting a NumericUpDown Value outside its Minimum or Maximum throws
                // ArgumentOutOfRangeException, which ends in the catch below.
                nmupdnTemperatureMaximum.Value = Convert.ToDecimal(pPart.TemperatureMax);
                // The stored minimum is a string and is matched against each item's text,
                // including the room-temperature entry. If nothing matches, the previous selection
                // stays.
                for (int indx = 0; indx < dmnupdnTemperatureMinimum.Items.Count; indx++)
                {
                    // The items are boxed whole numbers plus the room-temperature text, compared
                    // as strings. "20" matches the item 20, but "020" or " 20" match nothing.
                    if (dmnupdnTemperatureMinimum.Items[indx].ToString() == pPart.TemperatureMin)
                    {
                        // The first match wins. The numbers come before the room-temperature text,
                        // so if that text equals a number's text, the number is selected.
                        dmnupdnTemperatureMinimum.SelectedIndex = indx;
                        break;
                    }
                }

                // If either D value is out of its control's range, the copy stops here, and the
                // pass/fail and guide controls still show the previous part.
                nmupdnTgDValueMaximum.Value = pPart.TgDMax;
                nmupdnTgDValueMinimum.Value = pPart.TgDMin;

                // Checking the box can raise its CheckStateChanged handler, the same one Load
                // calls with null arguments, before the ranges below are written.
                chkbxSetPassFailTemperature.Checked = pPart.SetPassFailTemperature;
                if (pPart.SetPassFailTemperature == true)
                {
                    // A null list goes to the else branch and is cleared the same way as a part
                    // without pass/fail temperatures.
                    if (pPart.PassTemperatureRanges != null)
                    {
                        // The range count is set before the values so that the row controls for
                        // each range exist in the right number. Only the first ten ranges have
                        // controls, and any further ones fall to the default branch and are
                        // dropped.
                        nmupdnPassFailRanges.Value = pPart.PassTemperatureRanges.Count;
                        // With 3 stored ranges, only cases 0, 1 and 2 run. With 12, the count
                        // control was already set to 12, which throws if its Maximum is lower,
                        // before this loop starts.
                        for (int indx = 0; indx < pPart.PassTemperatureRanges.Count; indx++)
                        {
                            // The switch maps a range index to its fixed pair of min and max
                            // controls. Each stored value must fit that pair's own limits.
                            switch (indx)
                            {
                                case 0:
                                    nmupdnPassTemperatureMin0.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMin;
                                    nmupdnPassTemperatureMax0.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMax;
                                    break;
                                case 1:
                                    nmupdnPassTemperatureMin1.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMin;
                                    nmupdnPassTemperatureMax1.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMax;
                                    break;
                                case 2:
                                    nmupdnPassTemperatureMin2.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMin;
                                    nmupdnPassTemperatureMax2.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMax;
                                    break;
                                case 3:
                                    nmupdnPassTemperatureMin3.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMin;
                                    nmupdnPassTemperatureMax3.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMax;
                                    break;
                                case 4:
                                    nmupdnPassTemperatureMin4.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMin;
                                    nmupdnPassTemperatureMax4.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMax;
                                    break;
                                case 5:
                                    nmupdnPassTemperatureMin5.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMin;
                                    nmupdnPassTemperatureMax5.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMax;
                                    break;
                                case 6:
                                    nmupdnPassTemperatureMin6.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMin;
                                    nmupdnPassTemperatureMax6.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMax;
                                    break;
                                case 7:
                                    nmupdnPassTemperatureMin7.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMin;
                                    nmupdnPassTemperatureMax7.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMax;
                                    break;
                                case 8:
                                    nmupdnPassTemperatureMin8.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMin;
                                    nmupdnPassTemperatureMax8.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMax;
                                    break;
                                case 9:
                                    nmupdnPassTemperatureMin9.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMin;
                                    nmupdnPassTemperatureMax9.Value = pPart.PassTemperatureRanges[indx].PassTemperatureMax;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // NumericUpDown raises ValueChanged only when the value actually changes.
                        // The handler is called directly so the range controls update even when
                        // the count was already 0.
                        nmupdnPassFailRanges.Value = 0;
                        nmupdnPassFailRanges_ValueChanged(null, null);
                    }
                }
                else
                {
                    // Same as above for parts without pass/fail temperatures, so ranges left over
                    // from the previous part are cleared.
                    nmupdnPassFailRanges.Value = 0;
                    nmupdnPassFailRanges_ValueChanged(null, null);
                }

                chkbxShowGuide.Checked = pPart.ShowGuide;
                // The guide temperature is written even when the guide is unchecked, so the value
                // survives toggling.
                nmupdnShowGuide.Value = pPart.ShowGuideTemperature;

                // The solvent-guide value is written whether or not the box is checked, as with
                // the show-guide value.
                chkbxSetSolventGuide.Checked = pPart.SetSolventGuide;
                nmupdnSolventGuide.Value = pPart.SolventGuide;
            }
            catch (Exception exc)
            {
                // The title uses defError, which is translated only when a translation was loaded.
                MessageBox.Show(exc.Message, defError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
