/*
 * Two Windows Forms dialogs. frmPartListReportLetter builds a printable part list. On Load it
 * picks label texts, using translations when they exist. It then fills the PartCatalog data set
 * from XML, counts each part's test files and passes nine parameters to an embedded local report.
 * frmSaveReference asks the user to choose a reference type with three radio buttons. The caller
 * reads the choice from the nullable ReferenceType property once the form has closed.
 */
using System;
using System.Windows.Forms;

namespace Nova1200
{
public  class frmPartListReportLetter : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by the constructor; Load reads DataPath, Language, IncludeDefaultText, company
		/// details and date format from it.
		/// </summary>
		clsConfiguration configuration;
		/// <summary>
		/// Stays null when no translations load or none exist for the configured language; the
		/// constant defaults are then used as they are.
		/// </summary>
		clsTranslation translation;

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (!(components == null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
		private System.Windows.Forms.BindingSource PartBindingSource;

		private PartCatalog PartCatalog;
		
		public frmPartListReportLetter(clsConfiguration pConfiguration) :
			base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

			configuration = pConfiguration;
		}

		private void frmPartListReportLetter_Load(object sender, System.EventArgs e)
		{
			// Each label starts as its constant and is replaced only when the translation holds an
			// entry for its key.
			string lReportPartListHeader = Constants.cReportPartList;
			string lGTLblPartNumber = Constants.cGTlblPartNumber;
			string lPCDescription = Constants.cPCDescription;
			string lPCActive = Constants.cPCActive;
			string lPCTestsPerformed = Constants.cPCTestsPerformed;
			string lDateTimeFormat = configuration.DateTimeFormat;

			string lTranslatedText = null;
			string lToolTip = null;
			clsTranslations lTranslations = clsTranslations.LoadTranslation(System.Windows.Forms.Application.StartupPath);
			if (!(lTranslations == null)) {
				this.translation = lTranslations.GetTranslation(configuration.Language);
				if (!(this.translation == null)) {
					if (this.translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblPartNumber", out lTranslatedText, out lToolTip)) {
						// With IncludeDefaultText, a translated "X" and a default "Y" become
						// "X[Y]"; without it the label is just "X".
						if (configuration.IncludeDefaultText) {
							lGTLblPartNumber = lTranslatedText + "[" + lGTLblPartNumber + "]";
						} else {
							lGTLblPartNumber = lTranslatedText;
						}
					}
					if (this.translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCDescription", out lTranslatedText, out lToolTip)) {
						if (configuration.IncludeDefaultText) {
							lPCDescription = lTranslatedText + "[" + lPCDescription + "]";
						} else {
							lPCDescription = lTranslatedText;
						}
					}
					if (this.translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCActive", out lTranslatedText, out lToolTip)) {
						if (configuration.IncludeDefaultText) {
							lPCActive = lTranslatedText + "[" + lPCActive + "]";
						} else {
							lPCActive = lTranslatedText;
						}
					}
					if (this.translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCTestsPerformed", out lTranslatedText, out lToolTip)) {
						if (configuration.IncludeDefaultText) {
							lPCTestsPerformed = lTranslatedText + "[" + lPCTestsPerformed + "]";
						} else {
							lPCTestsPerformed = lTranslatedText;
						}
					}
					if (this.translation.GetTranslatedValues(Constants.cFormPartCatalog, "cReportPartList", out lTranslatedText, out lToolTip)) {
						if (configuration.IncludeDefaultText) {
							lReportPartListHeader = lTranslatedText + "[" + lReportPartListHeader + "]";
						} else {
							lReportPartListHeader = lTranslatedText;
						}
					}
				}
			}

			// The rows feed the report through PartBindingSource (data source "DataSet1").
			// DataPath is joined without adding a separator, so it must already end with one.
			this.PartCatalog.ReadXml(configuration.DataPath + "PartCatalog.xml");
			foreach ( PartCatalog.PartRow lPart in this.PartCatalog.Part) {
				// Each part's tests sit in a folder named after its part number under DataPath.
				// TestCount is the number of .xml files at the top level of that folder.
				if (System.IO.Directory.Exists(configuration.DataPath + lPart.PartNumber)) {
					//Count the test for this part
					lPart.TestCount = System.IO.Directory.GetFiles(configuration.DataPath + lPart.PartNumber, "*.xml").Length; 
				} else {
					// -1 marks a part with no folder, which keeps it apart from 0, an existing
					// folder with no test files.
					lPart.TestCount = -1;
				}
			}
			// The nine names must match the parameters declared in the embedded report definition;
			// a mismatch makes SetParameters throw, which the catch below reports.
			Microsoft.Reporting.WinForms.ReportParameter[] lReportParameters = new Microsoft.Reporting.WinForms.ReportParameter[9];
			lReportParameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("pCompanyName", configuration.CompanyName, false);
			lReportParameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("pCompanyAddress", configuration.CompanyAddress, false);
			if (!(configuration.CompanyLogo == null)) {
				lReportParameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("pCompanyLogoPath", "file:///" + configuration.CompanyLogo, false);
			} else {
				lReportParameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("pCompanyLogoPath", "", false);
			}

			// Must be set before RefreshReport, or the report may not load the logo from disk.
			this.reportViewer1.LocalReport.EnableExternalImages = true;
			lReportParameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("pLabelReportName", lReportPartListHeader, false);
			lReportParameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("pLabelPartNumber", lGTLblPartNumber, false);
			lReportParameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("pLabelDescription", lPCDescription, false);
			lReportParameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("pLabelIsActive", lPCActive, false);
			lReportParameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("pLabelTestsPerformed", lPCTestsPerformed, false);
			lReportParameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("pDateFormat", lDateTimeFormat, false);
			// Failures in setting parameters or rendering are shown in an error box instead of
			// ending the Load handler with an exception.
			try {
				this.reportViewer1.LocalReport.SetParameters(lReportParameters);
				this.reportViewer1.RefreshReport();
			} catch (System.Exception exc) {
				MessageBox.Show(exc.Message, Constants.cGTError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void frmPartListReportLetter_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// The data set is created in InitializeComponent but is not added to the components
			// container, so it is disposed of here rather than in Dispose.
			if (!(this.PartCatalog == null)) {
				this.PartCatalog.Dispose();
			}
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Microsoft.Reporting.WinForms.ReportDataSource ReportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
			this.PartBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.PartCatalog = new PartCatalog();
			this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
			((System.ComponentModel.ISupportInitialize)(this.PartBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PartCatalog)).BeginInit();
			this.SuspendLayout();
			//
			//PartBindingSource
			//
			this.PartBindingSource.DataMember = "Part";
			this.PartBindingSource.DataSource = this.PartCatalog;
			//
			//PartCatalog
			//
			this.PartCatalog.DataSetName = "PartCatalog";
			this.PartCatalog.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			//
			//reportViewer1
			//
			this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			ReportDataSource1.Name = "DataSet1";
			ReportDataSource1.Value = this.PartBindingSource;
			this.reportViewer1.LocalReport.DataSources.Add(ReportDataSource1);
			this.reportViewer1.LocalReport.ReportEmbeddedResource = "Nova1200.rptPartListLetter.rdlc";
			this.reportViewer1.Location = new System.Drawing.Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.Size = new System.Drawing.Size(856, 546);
			this.reportViewer1.TabIndex = 0;
			//
			//frmPartListReportLetter
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(856, 546);
			this.Controls.Add(this.reportViewer1);
			this.Name = "frmPartListReportLetter";
			this.Text = "frmPartListReport";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPartListReportLetter_FormClosing);
			this.Load += new System.EventHandler(this.frmPartListReportLetter_Load);
			((System.ComponentModel.ISupportInitialize)(this.PartBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PartCatalog)).EndInit();
			this.ResumeLayout(false);

		}
	}
public  class frmSaveReference : System.Windows.Forms.Form
	{
		clsConfiguration configuration;
		clsTranslation translation;

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (!(components == null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton rdbtnLow;
		private System.Windows.Forms.RadioButton rdbtnRelative;
		private System.Windows.Forms.RadioButton rdbtnHigh;
		private System.Windows.Forms.Button btnOk;
		
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnHelp;

		/// <summary>
		/// Null means no choice was made. It is left unchanged when the form is closed any way
		/// other than the buttons.
		/// </summary>
		private System.Nullable<eReferenceType> _ReferenceType = null;
		public System.Nullable<eReferenceType> ReferenceType {
			set {
				this._ReferenceType = value;
			}
			get {
				return this._ReferenceType;
			}
		}

		public frmSaveReference(clsConfiguration pConfiguration, clsTranslation pTranslation) :
			base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

			configuration = pConfiguration;
			this.translation = pTranslation;
			// The help file path is the application's startup folder plus the configuration's
			// relative help namespace; btnHelp_Click uses it.
			this.helpProvider1.HelpNamespace = System.Windows.Forms.Application.StartupPath + this.configuration.HelpNamespace();

		}

		private void frmSaveReference_Load(object sender, System.EventArgs e)
		{
			string lTranslatedText = "";
			string lToolTip = "";

			// Enum member names are the fallback texts. Each translation key is the enum type name
			// plus the member name, e.g. "eReferenceType" + "High" gives "eReferenceTypeHigh".
			this.rdbtnRelative.Text = eReferenceType.Relative.ToString();
			this.rdbtnHigh.Text = eReferenceType.High.ToString();
			this.rdbtnLow.Text = eReferenceType.Low.ToString();
			// Without a translation the radio buttons keep the enum names.
			if (!(this.translation == null)) {
				if (this.translation.GetTranslatedValues(Constants.cFormEnumerations, typeof(eReferenceType).Name + eReferenceType.Relative.ToString(), out lTranslatedText, out lToolTip)) {
					this.rdbtnRelative.Text = lTranslatedText;
				}
				if (this.translation.GetTranslatedValues(Constants.cFormEnumerations, typeof(eReferenceType).Name + eReferenceType.High.ToString(), out lTranslatedText, out lToolTip)) {
					this.rdbtnHigh.Text = lTranslatedText;
				}
				if (this.translation.GetTranslatedValues(Constants.cFormEnumerations, typeof(eReferenceType).Name + eReferenceType.Low.ToString(), out lTranslatedText, out lToolTip)) {
					this.rdbtnLow.Text = lTranslatedText;
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Resetting to null here means a caller sees a cancellation even if ReferenceType had
			// been set before the form was shown.
			this.ReferenceType = null;
			this.Close();
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// The buttons share one parent, so at most one is checked. If none is checked,
			// ReferenceType keeps its earlier value, which is null unless the caller set it.
			if (this.rdbtnRelative.Checked) {
				this.ReferenceType = eReferenceType.Relative;
			} else if (this.rdbtnHigh.Checked) {
				this.ReferenceType = eReferenceType.High;
			} else if (this.rdbtnLow.Checked) {
				this.ReferenceType = eReferenceType.Low;
			}
			this.Close();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Opens the help file at the topic id for this dialog.
			Help.ShowHelp(this, this.helpProvider1.HelpNamespace, HelpNavigator.TopicId, Constants.cHelpSaveReference);
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.rdbtnLow = new System.Windows.Forms.RadioButton();
			this.rdbtnRelative = new System.Windows.Forms.RadioButton();
			this.rdbtnHigh = new System.Windows.Forms.RadioButton();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnHelp = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			//rdbtnLow
			//
			this.rdbtnLow.AutoSize = true;
			this.rdbtnLow.Location = new System.Drawing.Point(28, 13);
			this.rdbtnLow.Name = "rdbtnLow";
			this.rdbtnLow.Size = new System.Drawing.Size(45, 17);
			this.rdbtnLow.TabIndex = 0;
			this.rdbtnLow.TabStop = true;
			this.rdbtnLow.Text = "Low";
			this.rdbtnLow.UseVisualStyleBackColor = true;
			//
			//rdbtnRelative
			//
			this.rdbtnRelative.AutoSize = true;
			this.rdbtnRelative.Location = new System.Drawing.Point(28, 37);
			this.rdbtnRelative.Name = "rdbtnRelative";
			this.rdbtnRelative.Size = new System.Drawing.Size(64, 17);
			this.rdbtnRelative.TabIndex = 1;
			this.rdbtnRelative.TabStop = true;
			this.rdbtnRelative.Text = "Relative";
			this.rdbtnRelative.UseVisualStyleBackColor = true;
			//
			//rdbtnHigh
			//
			this.rdbtnHigh.AutoSize = true;
			this.rdbtnHigh.Location = new System.Drawing.Point(28, 61);
			this.rdbtnHigh.Name = "rdbtnHigh";
			this.rdbtnHigh.Size = new System.Drawing.Size(47, 17);
			this.rdbtnHigh.TabIndex = 2;
			this.rdbtnHigh.TabStop = true;
			this.rdbtnHigh.Text = "High";
			this.rdbtnHigh.UseVisualStyleBackColor = true;
			//
			//btnOk
			//
			this.btnOk.AutoSize = true;
			this.btnOk.Image = global::Nova1200.Properties.Resources.Ok;
			this.btnOk.Location = new System.Drawing.Point(12, 10);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 71);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "Ok";
			this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			//
			//btnCancel
			//
			this.btnCancel.AutoSize = true;
			this.btnCancel.Image = global::Nova1200.Properties.Resources.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(106, 9);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 71);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			//panel1
			//
			this.panel1.Controls.Add(this.btnHelp);
			this.panel1.Controls.Add(this.btnOk);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 90);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(284, 87);
			this.panel1.TabIndex = 5;
			//
			//btnHelp
			//
			this.btnHelp.AutoSize = true;
			this.btnHelp.Image = global::Nova1200.Properties.Resources.help;
			this.btnHelp.Location = new System.Drawing.Point(200, 10);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(75, 71);
			this.btnHelp.TabIndex = 5;
			this.btnHelp.Text = "Help";
			this.btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			//
			//frmSaveReference
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 177);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.rdbtnHigh);
			this.Controls.Add(this.rdbtnRelative);
			this.Controls.Add(this.rdbtnLow);
			this.Name = "frmSaveReference";
			this.Text = "Save Reference";
			this.Load += new System.EventHandler(this.frmSaveReference_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
