/*
 * Shows every part in the part catalog XML as a report, with translated column headers and a
 * per-part count of test files. InitializeComponent binds the report's DataSet1 to a BindingSource
 * over the Part table of a typed dataset. Filling that dataset in Load is therefore what supplies
 * the rows, while the headers and company details go in as nine parameters. The dataset is
 * disposed when the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.IO;

namespace Nova1200
{
	public class frmPartListReportA4 : Form
	{
		#region Private Declarations
		/// <summary>
		/// Nova1200 configuration settings
		/// </summary>
		private clsConfiguration configuration;
		/// <summary>
		/// The translation for the current language
		/// </summary>
		private clsTranslation translation;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
		private System.Windows.Forms.BindingSource PartBindingSource;
		/// <summary>
		/// A typed dataset that is filled by Load and disposed in FormClosing; the report reads its
		/// Part rows through PartBindingSource.
		/// </summary>
		private PartCatalog PartCatalog;
		#endregion

		#region Public Methods
		/// <summary>
		/// Initializes a new instance of the <see cref="frmPartListReportA4" /> class with the specified configuration.
		/// </summary>
		/// <param name="pConfiguration">The p configuration.</param>
		public frmPartListReportA4(clsConfiguration pConfiguration)
		{
			this.InitializeComponent();
			this.configuration = pConfiguration;
		}
		#endregion

		#region Event Handling
		#region Form
		/// <summary>
		/// Handles the Load event of the frmPartListReportA4 control and displays the tabular part list.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void frmPartListReportA4_Load(object sender, EventArgs e)
		{
			string Heading = Constants.cReportPartList;
			string PartNumberLabel = Constants.cGTlblPartNumber;
			string DescriptionLabel = Constants.cPCDescription;
			string IsActiveLabel = Constants.cPCActive;
			string TestsPerformedLabel = Constants.cPCTestsPerformed;
			string DateTimeFormat = this.configuration.DateTimeFormat;
			string LabelValue = null;
			string ToolTipValue = null;
			clsTranslations translations = clsTranslations.LoadTranslation(Application.StartupPath);
			if (translations != null)
			{
				this.translation = translations.GetTranslation(this.configuration.Language);
				if (this.translation != null)
				{

					if (this.translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblPartNumber", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							// Here the default text is wrapped in literal square brackets rather
							// than the configured brackets, so translation X with default Y gives
							// "X[Y]".
							PartNumberLabel = LabelValue + "[" + PartNumberLabel + "]";
						}
						else
						{
							PartNumberLabel = LabelValue;
						}
					}
					if (this.translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCDescription", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							DescriptionLabel = LabelValue + "[" + DescriptionLabel + "]";
						}
						else
						{
							DescriptionLabel = LabelValue;
						}
					}
					if (this.translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCActive", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							IsActiveLabel = LabelValue + "[" + IsActiveLabel + "]";
						}
						else
						{
							IsActiveLabel = LabelValue;
						}
					}
					if (this.translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCTestsPerformed", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							TestsPerformedLabel = LabelValue + "[" + TestsPerformedLabel + "]";
						}
						else
						{
							TestsPerformedLabel = LabelValue;
						}
					}
					// The heading key is looked up in the cFormPartCatalog section, not in
					// cFormGeneral.
					if (this.translation.GetTranslatedValues(Constants.cFormPartCatalog, "cReportPartList", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							Heading = LabelValue + "[" + Heading + "]";
						}
						else
						{
							Heading = LabelValue;
						}
					}
				}
			}

			// DataPath is joined by plain concatenation, so it must end with a directory separator
			// for the file name to land inside that folder.
			this.PartCatalog.ReadXml(configuration.DataPath + "PartCatalog.xml");
			// TestCount is the number of .xml files in a folder named after the part number under
			// DataPath, so three result files give 3. A part with no folder gets -1, which sets it
			// apart from a folder holding 0 files.
			foreach (PartCatalog.PartRow Part in this.PartCatalog.Part)
			{
				if (Directory.Exists(configuration.DataPath + Part.PartNumber))
				{
					Part.TestCount = new DirectoryInfo(configuration.DataPath + Part.PartNumber).GetFiles("*.xml").Length;

				}
				else
				{
					Part.TestCount = -1;
				}
			}

			// Only labels and company details go in as parameters (indices 0 to 8); the part rows
			// come through the DataSet1 data source.
			ReportParameter[] rptParams = new ReportParameter[9];
			rptParams[0] = new ReportParameter("pCompanyName", configuration.CompanyName, false);
			rptParams[1] = new ReportParameter("pCompanyAddress", configuration.CompanyAddress, false);
			if (this.configuration.CompanyLogo != null)
				rptParams[2] = new ReportParameter("pCompanyLogoPath", "file:///" + this.configuration.CompanyLogo, false);
			else
				rptParams[2] = new ReportParameter("pCompanyLogoPath", "", false);
			reportViewer1.LocalReport.EnableExternalImages = true; // http://msdn.microsoft.com/en-us/library/microsoft.reporting.forms.localreport.enableexternalimages.aspx
			rptParams[3] = new ReportParameter("pLabelReportName", Heading, false);
			rptParams[4] = new ReportParameter("pLabelPartNumber", PartNumberLabel, false);
			rptParams[5] = new ReportParameter("pLabelDescription", DescriptionLabel, false);
			rptParams[6] = new ReportParameter("pLabelIsActive", IsActiveLabel, false);
			rptParams[7] = new ReportParameter("pLabelTestsPerformed", TestsPerformedLabel, false);
			rptParams[8] = new ReportParameter("pDateFormat", DateTimeFormat, false);

			try
			{
				reportViewer1.LocalReport.SetParameters(rptParams);
				reportViewer1.RefreshReport();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Constants.cGTError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// PartCatalog is created without the components container, so components.Dispose does not
		/// release it; closing the form does.
		/// </summary>
		private void frmPartListReportA4_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.PartCatalog != null)
				this.PartCatalog.Dispose();
		}
		#endregion
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both the dataset and the binding source are in BeginInit while the binding source is
		/// pointed at the Part table and wrapped as report data source DataSet1. That name must
		/// match the data set name in the embedded report definition.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
			this.PartBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.PartCatalog = new Nova1200.PartCatalog();
			this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
			((System.ComponentModel.ISupportInitialize)(this.PartBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PartCatalog)).BeginInit();
			this.SuspendLayout();
			// 
			// PartBindingSource
			// 
			this.PartBindingSource.DataMember = "Part";
			this.PartBindingSource.DataSource = this.PartCatalog;
			// 
			// PartCatalog
			// 
			this.PartCatalog.DataSetName = "PartCatalog";
			this.PartCatalog.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// reportViewer1
			// 
			this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			reportDataSource1.Name = "DataSet1";
			reportDataSource1.Value = this.PartBindingSource;
			this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
			this.reportViewer1.LocalReport.ReportEmbeddedResource = "Nova1200.rptPartListA4.rdlc";
			this.reportViewer1.Location = new System.Drawing.Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.Size = new System.Drawing.Size(856, 546);
			this.reportViewer1.TabIndex = 0;
			// 
			// frmPartListReportA4
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(856, 546);
			this.Controls.Add(this.reportViewer1);
			this.Name = "frmPartListReportA4";
			this.Text = "frmPartListReport";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPartListReportA4_FormClosing);
			this.Load += new System.EventHandler(this.frmPartListReportA4_Load);
			((System.ComponentModel.ISupportInitialize)(this.PartBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PartCatalog)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
