/*
 * Shows one part definition as a report by passing it, as strings, to a ReportViewer that renders
 * an embedded report definition with no data source. The constructor only stores the configuration
 * and the part. All the work happens in the Load handler, so both must be set before the form is
 * shown. Load starts every label from its built-in constant text and swaps in the configured
 * language's translation where one exists. It then joins labels, the configured separator and the
 * part's values into 34 named parameters, which it hands to the viewer before refreshing it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Nova1200
{
	public class frmPartDefinitionReportLetter : Form
	{
		#region Private Declarations
		/// <summary>
		/// Nova1200 configuration data
		/// </summary>
		private clsConfiguration configuration;
		/// <summary>
		/// The part definition
		/// </summary>
		private clsPart partDefinition;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		/// <summary>
		/// Docked to fill the form and pointed at the embedded rptPartDefinitionLetter.rdlc in
		/// InitializeComponent; no data source is added, so everything the report prints arrives
		/// through the parameters set in Load.
		/// </summary>
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
		#endregion

		#region Public Methods
		/// <summary>
		/// Initializes a new instance of the <see cref="frmPartDefinitionReportLetter" /> class with the specified configuration and part definitions.
		/// </summary>
		/// <param name="pConfiguration">The p configuration.</param>
		/// <param name="pPartDefinition">The p part definition.</param>
		public frmPartDefinitionReportLetter(clsConfiguration pConfiguration, clsPart pPartDefinition)
		{
			// InitializeComponent runs first so that reportViewer1 exists and the Load handler is
			// attached before the form can be shown.
			this.InitializeComponent();

			// Neither argument is checked here; Load reads members of both without checks, so both
			// must be non-null by the time the form loads.
			configuration = pConfiguration;
			partDefinition = pPartDefinition;
		}
		#endregion

		#region Event Handling
		#region FormLoad
		/// <summary>
		/// Handles the Load event of the frmPartDefinitionReportLetter control and displays a tabular report of the current part definition.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void frmPartDefinitionReportLetter_Load(object sender, EventArgs e)
		{
			// Used only to format SolventGuide below. The default Language names no culture, so it
			// formats with the current culture.
			System.Globalization.CultureInfo Culture = this.configuration.Language == Constants.cLanguageDefault ? System.Globalization.CultureInfo.CurrentCulture : System.Globalization.CultureInfo.CreateSpecificCulture(this.configuration.Language);
			// Each label below starts as its built-in constant. A label is replaced only when the
			// loaded translation has an entry for it, so a missing translation file, language or
			// key leaves that label in the default text.
			string Heading = Constants.cReportPartDefinition;
			// The date format comes straight from the configuration, is never translated and is
			// passed on unchanged as pDateFormat.
			string DateTimeFormat = this.configuration.DateTimeFormat;
			string PartNumberLabel = Constants.cGTlblPartNumber;
			string HighAccuracyLabel = Constants.cGTlblHighAccuracy;
			string ActiveLabel = Constants.cPCActive;
			string TestMethodLabel = Constants.cGTlblTestMethod;
			string MaterialLabel = Constants.cGTlblMaterial;
			string ShapeLabel = Constants.cGTlblShape;
			string DiameterLabel = Constants.cGTlblDiameter;
			string WidthLabel = Constants.cGTlblWidth;
			string ThicknessLabel = Constants.cGTlblThickness;
			string DwellTimeLabel = Constants.cGTlblDwellTime;
			string DwellTimeUnitLabel = Constants.cGTlblDwellTimeUnit;
			string MinimumLabel = Constants.cGTlblMinimum;
			string MaximumLabel = Constants.cGTlblMaximum;
			string TemperatureLabel = Constants.cGTlblTemperature;
			string TemperatureUnitLabel = Constants.cGTlblTemperatureUnit;
			string DValueLabel = Constants.cGTlblDValue;
			string HelpLineLabel = Constants.cGTlblHelpLine;
			string MiddleLabel = Constants.cGTlblMiddle;
			string ShowGuideLabel = Constants.cPCShowGuide;
			string DescriptionLabel = Constants.cPCDescription;
			string SetPassFailTemperatureLabel = Constants.cGTlblSetPassFailTemperature;
			string SetSolventGuideLabel = Constants.cGTlblSetSolventGuide;

			// Translations are read from the application's startup folder each time the form
			// loads; a null result skips the whole block, leaving every label at its default.
			clsTranslations translations = clsTranslations.LoadTranslation(Application.StartupPath);
			if (translations != null)
			{
				// The translation is chosen by the configured Language; when none matches, the
				// block is skipped and all labels stay default.
				clsTranslation translation = translations.GetTranslation(this.configuration.Language);
				if (translation != null)
				{
					// Both out variables are shared by every lookup below and overwritten by each
					// call; only LabelValue is used afterwards.
					string LabelValue = null;
					string ToolTipValue = null;

					// Every lookup follows the same rule. With IncludeDefaultText on, the
					// translated text is followed by the default constant inside the configured
					// brackets: translation X, default Y and brackets [ and ] give "X[Y]". With it
					// off, the translation alone replaces the default.
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cReportPartDefinition", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							Heading = LabelValue + this.configuration.LeftBracket + Constants.cReportPartDefinition + this.configuration.RightBracket;
						}
						else
						{
							Heading = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblPartNumber", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							PartNumberLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblPartNumber + this.configuration.RightBracket;
						}
						else
						{
							PartNumberLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblHighAccuracy", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							HighAccuracyLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblHighAccuracy + this.configuration.RightBracket;
						}
						else
						{
							HighAccuracyLabel = LabelValue;
						}
					}
					// The Active, Description, pass/fail temperature, show-guide and solvent-guide
					// keys are looked up in the cFormPartCatalog section rather than cFormGeneral,
					// so their translations must be stored under that section.
					if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCActive", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							ActiveLabel = LabelValue + this.configuration.LeftBracket + Constants.cPCActive + this.configuration.RightBracket;
						}
						else
						{
							ActiveLabel = LabelValue;
						}
					}

					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblTestMethod", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							TestMethodLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblTestMethod + this.configuration.RightBracket;
						}
						else
						{
							TestMethodLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMaterial", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							MaterialLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblMaterial + this.configuration.RightBracket;
						}
						else
						{
							MaterialLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblShape", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							ShapeLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblShape + this.configuration.RightBracket;
						}
						else
						{
							ShapeLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblDiameter", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							DiameterLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblDiameter + this.configuration.RightBracket;
						}
						else
						{
							DiameterLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblWidth", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							WidthLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblWidth + this.configuration.RightBracket;
						}
						else
						{
							WidthLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblThickness", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							ThicknessLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblThickness + this.configuration.RightBracket;
						}
						else
						{
							ThicknessLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblDwellTime", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							DwellTimeLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblDwellTime + this.configuration.RightBracket;
						}
						else
						{
							DwellTimeLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblDwellTimeUnit", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							LabelValue = LabelValue + this.configuration.LeftBracket + Constants.cGTlblDwellTimeUnit + this.configuration.RightBracket;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMinimum", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							MinimumLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblMinimum + this.configuration.RightBracket;
						}
						else
						{
							MinimumLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMaximum", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							MaximumLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblMaximum + this.configuration.RightBracket;
						}
						else
						{
							MaximumLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblTemperature", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							TemperatureLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblTemperature + this.configuration.RightBracket;
						}
						else
						{
							TemperatureLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblTemperatureUnit", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							TemperatureUnitLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblTemperatureUnit + this.configuration.RightBracket;
						}
						else
						{
							TemperatureUnitLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblDValue", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							DValueLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblDValue + this.configuration.RightBracket;
						}
						else
						{
							DValueLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblHelpLine", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							HelpLineLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblHelpLine + this.configuration.RightBracket;
						}
						else
						{
							HelpLineLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMiddle", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							MiddleLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblMiddle + this.configuration.RightBracket;
						}
						else
						{
							MiddleLabel = LabelValue;
						}
					}

					if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCDescription", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							DescriptionLabel = LabelValue + this.configuration.LeftBracket + Constants.cPCDescription + this.configuration.RightBracket;
						}
						else
						{
							DescriptionLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cGTlblSetPassFailTemperature", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							SetPassFailTemperatureLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblSetPassFailTemperature + this.configuration.RightBracket;
						}
						else
						{
							SetPassFailTemperatureLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCShowGuide", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							ShowGuideLabel = LabelValue + this.configuration.LeftBracket + Constants.cPCShowGuide + this.configuration.RightBracket;
						}
						else
						{
							ShowGuideLabel = LabelValue;
						}
					}
					if (translation.GetTranslatedValues(Constants.cFormPartCatalog, "cGTlblSetSolventGuide", out LabelValue, out ToolTipValue))
					{
						if (this.configuration.IncludeDefaultText)
						{
							SetSolventGuideLabel = LabelValue + this.configuration.LeftBracket + Constants.cGTlblSetSolventGuide + this.configuration.RightBracket;
						}
						else
						{
							SetSolventGuideLabel = LabelValue;
						}
					}
				}
			}

			// Indices 0 to 33 are filled below, one named parameter each; adding a parameter means
			// growing this array to match.
			ReportParameter[] rptParams = new ReportParameter[34];
			// The third argument, false, marks the parameter as not visible, so the viewer does
			// not prompt the user for it.
			rptParams[0] = new ReportParameter("pLabelReportName", Heading, false);
			rptParams[1] = new ReportParameter("pCompanyName", configuration.CompanyName, false);
			rptParams[2] = new ReportParameter("pCompanyAddress", configuration.CompanyAddress, false);
			if (this.configuration.CompanyLogo != null)
				rptParams[3] = new ReportParameter("pCompanyLogoPath", "file:///" + this.configuration.CompanyLogo, false);
			else
				rptParams[3] = new ReportParameter("pCompanyLogoPath", "", false);

			// The viewer refuses external images unless this is enabled, so the file URI in
			// pCompanyLogoPath would not load without it. It is set before the report is rendered.
			reportViewer1.LocalReport.EnableExternalImages = true; // http://msdn.microsoft.com/en-us/library/microsoft.reporting.forms.localreport.enableexternalimages.aspx

			rptParams[4] = new ReportParameter("pDateFormat", DateTimeFormat, false);

			// Each value row is one string made of label, separator and value. For example, label
			// L, separator ": " and part number 123 give "L: 123", so the report prints the whole
			// row from a single parameter.
			rptParams[5] = new ReportParameter("pLabelPartNumber", PartNumberLabel + configuration.ReportSeparator + partDefinition.PartNumber, false);
			// Booleans and enums are written with ToString, so they print as True/False or as the
			// enum member name, untranslated.
			rptParams[6] = new ReportParameter("pLabelActive", ActiveLabel + this.configuration.ReportSeparator + partDefinition.IsActive.ToString(), false);
			rptParams[7] = new ReportParameter("pLabelTestMethod", TestMethodLabel + this.configuration.ReportSeparator + partDefinition.TestMethod.ToString(), false);
			rptParams[8] = new ReportParameter("pLabelMaterial", MaterialLabel + this.configuration.ReportSeparator + partDefinition.Material.ToString(), false);

			// Only the dimensions that apply to the shape carry a value. Round shows
			// Diameter; every other shape shows Width and Thickness. Rows that do not apply still
			// print their label and separator.
			if (partDefinition.Shape == eWireShape.Round)
			{
				rptParams[9] = new ReportParameter("pLabelShape", ShapeLabel + this.configuration.ReportSeparator + partDefinition.Shape.ToString(), false);
				rptParams[10] = new ReportParameter("pLabelDiameter", DiameterLabel + this.configuration.ReportSeparator + partDefinition.Diameter.ToString(), false);
				rptParams[11] = new ReportParameter("pLabelWidth", WidthLabel + this.configuration.ReportSeparator, false);
				rptParams[12] = new ReportParameter("pLabelThickness", ThicknessLabel + this.configuration.ReportSeparator, false);
			}
			else
			{
				rptParams[9] = new ReportParameter("pLabelShape", ShapeLabel + this.configuration.ReportSeparator + partDefinition.Shape.ToString(), false);
				rptParams[10] = new ReportParameter("pLabelDiameter", DiameterLabel + this.configuration.ReportSeparator, false);
				rptParams[11] = new ReportParameter("pLabelWidth", WidthLabel + this.configuration.ReportSeparator + partDefinition.Width.ToString(), false);
				rptParams[12] = new ReportParameter("pLabelThickness", ThicknessLabel + this.configuration.ReportSeparator + partDefinition.Thickness.ToString(), false);
			}
			// These column headers go out bare, with no separator or value, because their values
			// travel in separate parameters further down.
			rptParams[13] = new ReportParameter("pLabelMinimum", MinimumLabel, false);
			rptParams[14] = new ReportParameter("pLabelMaximum", MaximumLabel, false);
			rptParams[15] = new ReportParameter("pLabelTemperature", TemperatureLabel, false);
			rptParams[16] = new ReportParameter("pLabelTemperatureUnit", TemperatureUnitLabel, false);
			rptParams[17] = new ReportParameter("pLabelDValue", DValueLabel, false);
			// A null Description concatenates as empty text, leaving just the label and the
			// separator.
			rptParams[18] = new ReportParameter("pLabelDescription", DescriptionLabel + this.configuration.ReportSeparator + partDefinition.Description, false);
			// The D-value limits use their parameterless ToString and not the configured Culture,
			// unlike SolventGuide below.
			rptParams[19] = new ReportParameter("pLabelDValueMinimum", partDefinition.TgDMin.ToString(), false);
			rptParams[20] = new ReportParameter("pLabelDValueMaximum", partDefinition.TgDMax.ToString(), false);
			rptParams[21] = new ReportParameter("pLabelTemperatureMinimum", partDefinition.TemperatureMin, false);
			// SolventGuide is the one value formatted with cDValueFormat and the configured
			// Culture, so its decimal separator follows the configured language rather than the
			// machine setting.
			rptParams[22] = new ReportParameter("pSetSolventGuide", SetSolventGuideLabel + this.configuration.ReportSeparator + partDefinition.SolventGuide.ToString(Constants.cDValueFormat, Culture));

			// Ranges are listed only when the part enables pass/fail temperature and has a range
			// list; otherwise the row ends after the separator. Each range prints as min-max
			// inside the configured brackets, with nothing between ranges. For example, 100–120
			// and 150–170 with brackets [ and ] give "[100-120][150-170]". An empty list also
			// yields an empty string.
			string PassTemperatureRanges = "";
			if (partDefinition.SetPassFailTemperature && partDefinition.PassTemperatureRanges != null)
			{
				for (int i = 0; i < partDefinition.PassTemperatureRanges.Count; i++)
				{
					PassTemperatureRanges += configuration.LeftBracket + partDefinition.PassTemperatureRanges[i].PassTemperatureMin.ToString() + "-" + partDefinition.PassTemperatureRanges[i].PassTemperatureMax.ToString() + configuration.RightBracket;
				}
			}
			rptParams[23] = new ReportParameter("pSetPassFail", SetPassFailTemperatureLabel + this.configuration.ReportSeparator + PassTemperatureRanges, false);


			rptParams[24] = new ReportParameter("pShowGuide", ShowGuideLabel + this.configuration.ReportSeparator + partDefinition.ShowGuide.ToString(), false);
			// The guide temperature is sent only when the guide is shown; otherwise a single space
			// is sent in its place.
			if (partDefinition.ShowGuide == true)
			{
				rptParams[25] = new ReportParameter("pShowGuideTemperature", partDefinition.ShowGuideTemperature.ToString(), false);
			}
			else
			{
				rptParams[25] = new ReportParameter("pShowGuideTemperature", " ", false);
			}

			// Indices 26 to 32 depend on the test method. Danfoss fills the maximum temperature,
			// the middle header and all three help-line values, but leaves dwell time empty. DF
			// shows the dwell-time header and blanks the maximum temperature, the middle header
			// and every help-line value. Linear shows the maximum temperature, the dwell-time
			// header and the help-line minimum and maximum, but blanks the middle ones. The
			// help-line header is sent in all three cases.
			switch (partDefinition.TestMethod)
			{
				case eTestMethod.Danfoss:
					{
						rptParams[26] = new ReportParameter("pLabelTemperatureMaximum", partDefinition.TemperatureMax.ToString(), false);
						rptParams[27] = new ReportParameter("pLabelDwellTime", "", false);
						rptParams[28] = new ReportParameter("pLabelMiddle", MiddleLabel, false);
						rptParams[29] = new ReportParameter("pLabelHelpLine", HelpLineLabel, false);
						rptParams[30] = new ReportParameter("pLabelHelpLineMinimum", partDefinition.HelpLineMin.ToString(), false);
						rptParams[31] = new ReportParameter("pLabelHelpLineMiddle", partDefinition.HelpLineMid.ToString(), false);
						rptParams[32] = new ReportParameter("pLabelHelpLineMaximum", partDefinition.HelpLineMax.ToString(), false);
						break;
					}
				case eTestMethod.DF:
					{
						rptParams[26] = new ReportParameter("pLabelTemperatureMaximum", "", false);
						rptParams[27] = new ReportParameter("pLabelDwellTime", DwellTimeLabel, false);
						rptParams[28] = new ReportParameter("pLabelMiddle", "", false);
						rptParams[29] = new ReportParameter("pLabelHelpLine", HelpLineLabel, false);
						rptParams[30] = new ReportParameter("pLabelHelpLineMinimum", "", false);
						rptParams[31] = new ReportParameter("pLabelHelpLineMiddle", "", false);
						rptParams[32] = new ReportParameter("pLabelHelpLineMaximum", "", false);
						break;
					}
				case eTestMethod.Linear:
					{
						rptParams[26] = new ReportParameter("pLabelTemperatureMaximum", partDefinition.TemperatureMax.ToString(), false);
						rptParams[27] = new ReportParameter("pLabelDwellTime", DwellTimeLabel, false);
						rptParams[28] = new ReportParameter("pLabelMiddle", "", false);
						rptParams[29] = new ReportParameter("pLabelHelpLine", HelpLineLabel, false);
						rptParams[30] = new ReportParameter("pLabelHelpLineMinimum", partDefinition.HelpLineMin.ToString(), false);
						rptParams[31] = new ReportParameter("pLabelHelpLineMiddle", "", false);
						rptParams[32] = new ReportParameter("pLabelHelpLineMaximum", partDefinition.HelpLineMax.ToString(), false);
						break;
					}
			}
			// Unlike the others, this parameter's name has no p prefix; names must match the
			// report definition exactly.
			rptParams[33] = new ReportParameter("HighAccuracy", HighAccuracyLabel + this.configuration.ReportSeparator + partDefinition.HighAccuracy.ToString(), false);
			// If setting the parameters or rendering throws, the exception message is shown in an
			// error box titled cGTError and the form stays open.
			try
			{
				reportViewer1.LocalReport.SetParameters(rptParams);
				reportViewer1.RefreshReport();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Constants.cGTError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// This runs after the try block whatever its outcome, so the viewer attempts a render
			// even after an error box.
			this.reportViewer1.RefreshReport();
		}
		#endregion
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on explicit disposal, when disposing is true; the base
			// form then disposes its own controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the docked viewer, points it at the embedded report and attaches the Load
		/// handler. Layout is suspended while the control is added, so the form lays out once.
		/// </summary>
		private void InitializeComponent()
		{
			this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
			this.SuspendLayout();
			// 
			// reportViewer1
			// 
			this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportViewer1.LocalReport.ReportEmbeddedResource = "Nova1200.rptPartDefinitionLetter.rdlc";
			this.reportViewer1.Location = new System.Drawing.Point(0, 0);
			this.reportViewer1.Name = "reportViewer1";
			this.reportViewer1.Size = new System.Drawing.Size(622, 436);
			this.reportViewer1.TabIndex = 0;
			// 
			// frmPartDefinitionReportLetter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(622, 436);
			this.Controls.Add(this.reportViewer1);
			this.Name = "frmPartDefinitionReportLetter";
			this.Text = "frmPartDefinitionReport";
			this.Load += new System.EventHandler(this.frmPartDefinitionReportLetter_Load);
			this.ResumeLayout(false);

		}
	}
}
