/*
 * Defines a Windows Forms window for maintaining a part catalog, with a part-number list in the
 * left split panel and a part's details and test parameters in the right. The private FormState
 * property holds one of three modes (List, Add, Edit). Setting it also switches which menu items
 * are enabled, which split panel accepts input and which control gets focus. In List mode it reads
 * PartCatalog.Parts to decide whether the copy, edit, delete and print items can be used. The
 * constructor stores the configuration and translation objects the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Nova1200
{
    public partial class frmPartCatalog : Form
    {
        /// <summary>
        /// Catalog whose Parts sequence the List mode of FormState counts. The constructor shown
        /// does not assign it, so it must be set before FormState is set to List, or that setter
        /// throws a NullReferenceException.
        /// </summary>
        clsPartCatalog PartCatalog;
        /// <summary>
        /// Stored as passed to the constructor, with no null check, so the form shares the caller's
        /// object rather than a copy.
        /// </summary>
        clsConfiguration configuration;
        /// <summary>
        /// Kept by reference in the same way as configuration, without checking for null.
        /// </summary>
        clsTranslation translation;

        /// <summary>
        /// These four string lists start empty for each form instance and are not filled by any
        /// code shown here.
        /// </summary>
        private List<string> teWireMaterial = new List<string>();
        private List<string> teWireShape = new List<string>();
        private List<string> teTestMethod = new List<string>();
        private List<string> teDimensionUnit = new List<string>();

        /// <summary>
        /// Each message is copied from a Constants field into an instance field. The form can then
        /// reassign its own text without changing Constants or other forms.
        /// </summary>
        private string defError = Constants.cGTError;
        private string defCancelFirst = Constants.cPCTCancelFirst;
        private string defWarning = Constants.cGTWarning;
        private string defDeletePartPrompt = Constants.cPCTDeletePartPrompt;
        private string defTestsPerformed = Constants.cPCTestsPerformed;
        private string defRoomTemperature = Constants.cGTRoomTemperature;
        /// <summary>
        /// These messages describe ordering rules between the help-line and TgD limits, and each
        /// name states which value must exceed which. No check shown here uses them yet.
        /// </summary>
        private string defErrorHelpLineMaximumGTHelpLineMinimum = Constants.cGTTPErrorHelpLineMaximumGTHelpLineMinimum;
        private string defErrorHelpLineMaximumGTHelpLineMiddle = Constants.cGTTPErrorHelpLineMaximumGTHelpLineMiddle;
        private string defErrorHelpLineMiddleGTHelpLineMinimum = Constants.cGTTPErrorHelpLineMiddleGTHelpLineMinimum;
        private string defErrorTgDMaximumGTHelpLineMaximum = Constants.cGTTPErrorTgDMaximumGTHelpLineMaximum;
        private string defErrorTgDMinimumLTHelpLineMinimum = Constants.cGTTPErrorTgDMinimumLTHelpLineMinimum;
        private string defErrorTgDMaximumGTTgDMinimum = Constants.cGTTPErrorTgDMaximumGTTgDMinimum;
        private string defErrorTemperatureHighGTTemperatureLow = Constants.cGTTPErrorTemperatureHighGTTemperatureLow;
        /// <summary>
        /// These messages cover the pass/fail, show-guide and solvent-guide settings. Like the
        /// others, they are plain defaults until something reassigns them.
        /// </summary>
        private string defErrorSetPassFailTemperatureMin = Constants.cGTTPErrorSetPassFailTemperatureMin;
        private string defErrorSetPassFailTemperatureMax = Constants.cGTTPErrorSetPassFailTemperatureMax;
        private string defErrorSetPassFailRangeMin = Constants.cGTTPErrorSetPassFailRangeMin;
        private string defErrorSetPassFailRangeMax = Constants.cGTTPErrorSetPassFailRangeMax;
        private string defErrorSetPassFailMaxGreater = Constants.cGTTPErrorSetPassFailTemperatureGreater;
        private string defErrorShowGuideTemperatureMin = Constants.cGTTPErrorShowGuideTemperatureMin;
        private string defErrorShowGuideTemperatureMax = Constants.cGTTPErrorShowGuideTemperatureMax;
        private string defErrorSetSolventGuideMax = Constants.cGTTPErrorSetSolventGuideMax;
        private string defErrorSetSolventGuideMin = Constants.cGTTPErrorSetSolventGuideMin;
        private string defErrorInvalidTestParameters = Constants.cGTTPErrorInvalidTestParameter;
        /// <summary>
        /// A fixed "en-US" culture formats and parses numbers the same way on every machine. For
        /// example, 1.5 becomes "1.5" rather than the "1,5" a German locale would give.
        /// </summary>
        private CultureInfo defCulture = CultureInfo.CreateSpecificCulture("en-US");

        /// <summary>
        /// Holds 0, the int default, until code assigns it.
        /// </summary>
        private int specifiedTemperatureMinimum; // the minimum temperature that will be used as the minimum value for the down-up temperature for a given part.

        #region Controls
        /// <summary>
        /// The FormState setter enables and disables several of these controls. It therefore works
        /// only after the controls exist, which is why the constructor calls InitializeComponent
        /// first.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.GroupBox grpbxPartNumbers;
        private System.Windows.Forms.ListBox lstbxPartNumbers;
        private System.Windows.Forms.GroupBox grpbxTestParameters;
        private System.Windows.Forms.TableLayoutPanel tbllytMinMax;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.Label lblDValue;
        private System.Windows.Forms.Label lblHelpLine;
        private System.Windows.Forms.Label lblMinimum;
        private System.Windows.Forms.Label lblMaximum;
        private System.Windows.Forms.NumericUpDown nmupdnTemperatureMaximum;
        private System.Windows.Forms.Panel pnlDwellTime;
        private System.Windows.Forms.Label lblDwellTime;
        private System.Windows.Forms.Panel pnlThickness;
        private System.Windows.Forms.Label lblThickness;
        private System.Windows.Forms.Panel pnlDiameter;
        private System.Windows.Forms.Label lblDiameter;
        private System.Windows.Forms.Panel pnlShape;
        private System.Windows.Forms.Label lblShape;
        private System.Windows.Forms.ComboBox cmbxShape;
        private System.Windows.Forms.Panel pnlMaterial;
        private System.Windows.Forms.Label lblMaterial;
        private System.Windows.Forms.ComboBox cmbxMaterial;
        private System.Windows.Forms.GroupBox grpbxDescription;
        private System.Windows.Forms.RichTextBox rchtxtDescription;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlTestMethod;
        private System.Windows.Forms.ComboBox cmbxTestMethod;
        private System.Windows.Forms.Label lblTestMethod;
        private System.Windows.Forms.Panel pnlWidth;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.Panel pnlIsActive;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pnlPartNumber;
        private System.Windows.Forms.TextBox txbxPartNumber;
        private System.Windows.Forms.Label lblPartNumber;
        private System.Windows.Forms.CheckBox chkbxActive;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuitmCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuitmAdd;
        private System.Windows.Forms.ToolStripMenuItem mnuitmEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuitmDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuitmPrintPart;
        private System.Windows.Forms.ToolStripMenuItem mnuitmSave;
        private System.Windows.Forms.ToolStripMenuItem mnuitmCancel;
        private System.Windows.Forms.ToolStripMenuItem mnuitmHelp;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.Label lblDwellTimeUnit;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.ToolStripMenuItem mnuitmPrintPartList;
        /// <summary>
        /// Unlike the other limits, the minimum temperature is a DomainUpDown. The user steps
        /// through a list of items instead of a numeric range with bounds and increments.
        /// </summary>
        private System.Windows.Forms.DomainUpDown dmnupdnTemperatureMinimum;
        private System.Windows.Forms.Label lblThicknessUnit;
        private System.Windows.Forms.Label lblWidthDimensionUnits;
        private System.Windows.Forms.Label lblDiameterWidthUnit;
        private System.Windows.Forms.NumericUpDown nmupdnTgDValueMinimum;
        private System.Windows.Forms.NumericUpDown nmupdnTgDValueMaximum;
        private System.Windows.Forms.NumericUpDown nmupdnHelpLineMaximum;
        private System.Windows.Forms.NumericUpDown nmupdnHelpLineMinimum;
        private System.Windows.Forms.NumericUpDown nmupdnDwellTime;
        private System.Windows.Forms.NumericUpDown nmupdnThickness;
        private System.Windows.Forms.NumericUpDown nmupdnWidth;
        private System.Windows.Forms.NumericUpDown nmupdnDiameter;
        private System.Windows.Forms.Label lblTemperatureUnit;
        private System.Windows.Forms.Label lblMiddle;
        private System.Windows.Forms.NumericUpDown nmupdnHelpLineMiddle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkbxHighAccuracy;
        /// <summary>
        /// The pass-temperature boxes form ten min/max pairs numbered 0 to 9, one pair per row
        /// label lblPassFailRange0 to lblPassFailRange9. Their declaration order here is mixed, so
        /// match them by suffix, not by position.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMax0;
        private System.Windows.Forms.CheckBox chkbxShowGuide;
        private System.Windows.Forms.NumericUpDown nmupdnShowGuide;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMin1;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMin2;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMin3;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMin4;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMin5;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMin6;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMin7;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMax1;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMax2;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMax3;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMax4;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMax5;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMax6;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMax7;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMin8;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMax8;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMin9;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMax9;
        private System.Windows.Forms.GroupBox grpbxPassFailSettings;
        private System.Windows.Forms.Panel pnlPassFailHeader;
        private System.Windows.Forms.Label lblPassFailRanges;
        private System.Windows.Forms.NumericUpDown nmupdnPassFailRanges;
        private System.Windows.Forms.CheckBox chkbxSetPassFailTemperature;
        private System.Windows.Forms.Panel pnlShowGuide;
        private System.Windows.Forms.Label lblShowGuideUnit;
        private System.Windows.Forms.TableLayoutPanel tblPassFailRanges;
        private System.Windows.Forms.NumericUpDown nmupdnPassTemperatureMin0;
        private System.Windows.Forms.Label lblPassFailRange;
        private System.Windows.Forms.Label lblPassFailMinimum;
        private System.Windows.Forms.Label lblPassFailMaximum;
        private System.Windows.Forms.Label lblPassFailRange0;
        private System.Windows.Forms.Label lblPassFailRange1;
        private System.Windows.Forms.Label lblPassFailRange2;
        private System.Windows.Forms.Label lblPassFailRange4;
        private System.Windows.Forms.Label lblPassFailRange5;
        private System.Windows.Forms.Label lblPassFailRange6;
        private System.Windows.Forms.Label lblPassFailRange8;
        private System.Windows.Forms.Label lblPassFailRange9;
        private System.Windows.Forms.Label lblPassFailRange3;
        private System.Windows.Forms.Label lblPassFailRange7;
        private System.Windows.Forms.Panel pnlSolventGuide;
        private System.Windows.Forms.NumericUpDown nmupdnSolventGuide;
        private System.Windows.Forms.CheckBox chkbxSetSolventGuide;
        #endregion Controls

        #region Form State
        /// <summary>
        /// The three editing modes. Each one fixes which menu commands and which split panel the
        /// user may use.
        /// </summary>
        private enum eFormState
        {
            List,
            Add,
            Edit,
        }
        /// <summary>
        /// Backing field that starts as List, the enum's first member with value 0, without running
        /// the setter. The menu and panel states of List are only applied once FormState is first
        /// assigned.
        /// </summary>
        private eFormState _FormState;
        /// <summary>
        /// The setter stores the new mode before applying it, so the getter already reports the new
        /// mode while the controls are being changed. Assigning the same mode again reapplies all
        /// settings and moves focus again.
        /// </summary>
        private eFormState FormState
        {
            // Shield Controls as defined for each state.
            get { return _FormState; }
            set
            {
                _FormState = value;
                switch (_FormState)
                {
                    case eFormState.List:
                        mnuitmAdd.Enabled = true;
                        // Enumerable.Count() walks Parts if it is not a collection. With an empty
                        // catalog, Add is the only menu command left enabled in List mode, because
                        // copying, editing, deleting or printing would need a selected part.
                        if (PartCatalog.Parts.Count() > 0)
                        {
                            mnuitmCopy.Enabled = true;
                            mnuitmEdit.Enabled = true;
                            mnuitmDelete.Enabled = true;
                            mnuitmPrintPart.Enabled = true;
                            mnuitmPrintPartList.Enabled = true;
                        }
                        else
                        {
                            mnuitmCopy.Enabled = false;
                            mnuitmEdit.Enabled = false;
                            mnuitmDelete.Enabled = false;
                            mnuitmPrintPart.Enabled = false;
                            mnuitmPrintPartList.Enabled = false;
                        }
                        // Nothing is pending in List mode, so Save and Cancel are disabled until
                        // Add or Edit begins.
                        mnuitmCancel.Enabled = false;
                        mnuitmSave.Enabled = false;
                        // The part list is usable but the detail fields are not, so details can
                        // only be changed after entering Add or Edit.
                        splitContainer.Panel1.Enabled = true;
                        splitContainer.Panel2.Enabled = false;
                        // Focus returns to the list so the user can pick a part straight away.
                        ActiveControl = lstbxPartNumbers;
                        break;
                    // While adding, the list panel is disabled so the selection cannot change
                    // under the pending entry. Save and Cancel are the only commands left, so the
                    // user must finish or abandon the entry first.
                    case eFormState.Add:
                        mnuitmAdd.Enabled = false;
                        mnuitmCopy.Enabled = false;
                        mnuitmEdit.Enabled = false;
                        mnuitmDelete.Enabled = false;
                        mnuitmCancel.Enabled = true;
                        mnuitmSave.Enabled = true;
                        mnuitmPrintPart.Enabled = false;
                        mnuitmPrintPartList.Enabled = false;
                        splitContainer.Panel1.Enabled = false;
                        splitContainer.Panel2.Enabled = true;
                        // The part-number panel is enabled here because a new part needs a number
                        // typed in. Edit mode disables the same panel, so it must be re-enabled
                        // explicitly whenever Add is entered.
                        pnlPartNumber.Enabled = true;
                        // Focus goes to the part-number text box, the first field a new part
                        // needs.
                        ActiveControl = txbxPartNumber;
                        break;
                    // Edit uses the same menu and panel settings as Add except for the part-number
                    // panel and the focused control.
                    case eFormState.Edit:
                        mnuitmAdd.Enabled = false;
                        mnuitmCopy.Enabled = false;
                        mnuitmEdit.Enabled = false;
                        mnuitmDelete.Enabled = false;
                        mnuitmCancel.Enabled = true;
                        mnuitmSave.Enabled = true;
                        mnuitmPrintPart.Enabled = false;
                        mnuitmPrintPartList.Enabled = false;
                        splitContainer.Panel1.Enabled = false;
                        splitContainer.Panel2.Enabled = true;
                        // While editing an existing part, its number is locked and cannot be
                        // changed. Only the other detail fields stay editable.
                        pnlPartNumber.Enabled = false;
                        // Focus starts on the Active check box, the first editable field once the
                        // part number is locked.
                        ActiveControl = chkbxActive;
                        break;
                }
            }
        }
        #endregion Form State

        #region Constructor
        /// <summary>
        /// FormState is not set here, so the List-mode menu states are not applied yet. PartCatalog
        /// also stays null until something assigns it.
        /// </summary>
        public frmPartCatalog(clsConfiguration pConfiguration, clsTranslation pTranslation)
        {
            // This call must come before any use of FormState, because that setter changes menu
            // items, panels and ActiveControl, which have to exist first.
            InitializeComponent();
            configuration = pConfiguration;
            translation = pTranslation;
        }
        #endregion Constructor
    }
}
