/*
 * Builds an A4 print preview of a single part definition. The constructor stores the configuration
 * and the part, and the Load handler, wired in the designer, reads both. It starts from default
 * label texts in Constants and swaps in the translation for the configured language when one is
 * found. It then joins each label with the part's values into 34 hidden parameters for the
 * embedded A4 report and refreshes the viewer to render it. Every value reaches the report as a
 * string parameter, so what the report shows depends on how each value is formatted here.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Nova1200
{
	public partial class frmPartDefinitionReportA4 : Form
	{
		/// <summary>
		/// Settings read during Load: language, bracket and separator strings, company details,
		/// date format and whether default text is appended to translations.
		/// </summary>
		private clsConfiguration configuration;
		/// <summary>
		/// The part whose values fill the report. It is only read, never changed, and it must be
		/// set before Load runs because every parameter after index 4 dereferences it.
		/// </summary>
		private clsPart partDefinition;

		/// <summary>
		/// Both arguments are stored as given. Nothing is read until the Load event, so a null
		/// argument shows up there as an exception rather than here.
		/// </summary>
		public frmPartDefinitionReportA4(clsConfiguration pConfiguration, clsPart pPartDefinition)
		{
			// This must run first: it creates reportViewer1, binds the embedded report definition
			// and hooks the Load handler that uses the two fields set below.
			InitializeComponent();

			this.configuration = pConfiguration;
			this.partDefinition = pPartDefinition;
		}

		/// <summary>
		/// Runs once when the form loads. There are three stages: resolve the label texts, build
		/// the parameter array, then push the parameters to the viewer and render.
		/// </summary>
		private void frmPartDefinitionReportA4_Load(object sender, EventArgs e)
		{
			// Make local copies of the language strings
			string labelReportName = Constants.cReportPartDefinition;
			// This is the first use of configuration, so a null configuration fails here before
			// any translation work is done.
			string dateFormat = configuration.DateTimeFormat;
			string labelPartNumber = Constants.cGTlblPartNumber;
			string labelHighAccuracy = Constants.cGTlblHighAccuracy;
			string labelActive = Constants.cPCActive;
			string labelTestMethod = Constants.cGTlblTestMethod;
			string labelMaterial = Constants.cGTlblMaterial;
			string labelShape = Constants.cGTlblShape;
			string labelDiameter = Constants.cGTlblDiameter;
			string labelWidth = Constants.cGTlblWidth;
			string labelThickness = Constants.cGTlblThickness;
			string labelDwellTime = Constants.cGTlblDwellTime;
			string labelDwellTimeUnit = Constants.cGTlblDwellTimeUnit;
			string labelMinimum = Constants.cGTlblMinimum;
			string labelMaximum = Constants.cGTlblMaximum;
			string labelTemperature = Constants.cGTlblTemperature;
			string labelTemperatureUnit = Constants.cGTlblTemperatureUnit;
			string labelDValue = Constants.cGTlblDValue;
			string labelHelpLine = Constants.cGTlblHelpLine;
			string labelMiddle = Constants.cGTlblMiddle;
			string labelShowGuide = Constants.cPCShowGuide;
			string labelDescription = Constants.cPCDescription;
			string labelSetPassFailTemperature = Constants.cGTlblSetPassFailTemperature;
			string labelSetSolventGuide = Constants.cGTlblSetSolventGuide;

			// We'll need the translations
			clsTranslations translations = clsTranslations.LoadTranslation(Application.StartupPath);
			// A null result means no translations could be loaded from the application folder. In
			// that case every label keeps its default text from Constants.
			if (translations != null)
			{
				// Get the right translation
				clsTranslation actualTranslation = translations.GetTranslation(configuration.Language);
				// If the configured language has no translation, the defaults are kept too. Each
				// lookup below is independent, so a missing key leaves only that one label at its
				// default.
				if (actualTranslation != null)
				{
					// Both out variables are reused by every lookup. The tooltip text is required
					// by the method signature, but this report does not use it.
					string newTranslation = null;
					string translatedToolTip = null;

					// The first argument selects the section of the translation and the second is
					// the key. Keys match the constant names, and most labels come from the
					// general section.
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cReportPartDefinition", out newTranslation, out translatedToolTip))
					{
						// With default text on, the label is the translation followed by the
						// default in brackets. For translation "T", default "D", LeftBracket "["
						// and RightBracket "]", the label becomes "T[D]".
						if (configuration.IncludeDefaultText)
						{
							labelReportName = newTranslation + configuration.LeftBracket + Constants.cReportPartDefinition + configuration.RightBracket;
						}
						else
						{
							// With default text off, the translated text fully replaces the
							// default.
							labelReportName = newTranslation;
						}
					}
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblPartNumber", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelPartNumber = newTranslation + configuration.LeftBracket + Constants.cGTlblPartNumber + configuration.RightBracket;
						}
						else
						{
							labelPartNumber = newTranslation;
						}
					}
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblHighAccuracy", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelHighAccuracy = newTranslation + configuration.LeftBracket + Constants.cGTlblHighAccuracy + configuration.RightBracket;
						}
						else
						{
							labelHighAccuracy = newTranslation;
						}
					}
					// Unlike the labels around it, the active label is read from the part catalog
					// section.
					if (actualTranslation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCActive", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelActive = newTranslation + configuration.LeftBracket + Constants.cPCActive + configuration.RightBracket;
						}
						else
						{
							labelActive = newTranslation;
						}
					}
					// The test method label follows the same rule as the others. The method itself
					// also drives the choice of fields further down.
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblTestMethod", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelTestMethod = newTranslation + configuration.LeftBracket + Constants.cGTlblTestMethod + configuration.RightBracket;
						}
						else
						{
							labelTestMethod = newTranslation;
						}
					}
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMaterial", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelMaterial = newTranslation + configuration.LeftBracket + Constants.cGTlblMaterial + configuration.RightBracket;
						}
						else
						{
							labelMaterial = newTranslation;
						}
					}
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblShape", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelShape = newTranslation + configuration.LeftBracket + Constants.cGTlblShape + configuration.RightBracket;
						}
						else
						{
							labelShape = newTranslation;
						}
					}
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblDiameter", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelDiameter = newTranslation + configuration.LeftBracket + Constants.cGTlblDiameter + configuration.RightBracket;
						}
						else
						{
							labelDiameter = newTranslation;
						}
					}
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblWidth", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelWidth = newTranslation + configuration.LeftBracket + Constants.cGTlblWidth + configuration.RightBracket;
						}
						else
						{
							labelWidth = newTranslation;
						}
					}
					// Thickness and width are translated even for round parts, because their lines
					// are printed either way.
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblThickness", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelThickness = newTranslation + configuration.LeftBracket + Constants.cGTlblThickness + configuration.RightBracket;
						}
						else
						{
							labelThickness = newTranslation;
						}
					}
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblDwellTime", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelDwellTime = newTranslation + configuration.LeftBracket + Constants.cGTlblDwellTime + configuration.RightBracket;
						}
						else
						{
							labelDwellTime = newTranslation;
						}
					}
					actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblDwellTimeUnit", out newTranslation, out translatedToolTip);
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMinimum", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelMinimum = newTranslation + configuration.LeftBracket + Constants.cGTlblMinimum + configuration.RightBracket;
						}
						else
						{
							labelMinimum = newTranslation;
						}
					}
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMaximum", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelMaximum = newTranslation + configuration.LeftBracket + Constants.cGTlblMaximum + configuration.RightBracket;
						}
						else
						{
							labelMaximum = newTranslation;
						}
					}
					// This label and the temperature unit and D value labels below become column
					// headings. They are passed to the report without a separator or value.
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblTemperature", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelTemperature = newTranslation + configuration.LeftBracket + Constants.cGTlblTemperature + configuration.RightBracket;
						}
						else
						{
							labelTemperature = newTranslation;
						}
					}
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblTemperatureUnit", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelTemperatureUnit = newTranslation + configuration.LeftBracket + Constants.cGTlblTemperatureUnit + configuration.RightBracket;
						}
						else
						{
							labelTemperatureUnit = newTranslation;
						}
					}
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblDValue", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelDValue = newTranslation + configuration.LeftBracket + Constants.cGTlblDValue + configuration.RightBracket;
						}
						else
						{
							labelDValue = newTranslation;
						}
					}
					// The help line label is passed for every handled test method. Only its values
					// differ by method.
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblHelpLine", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelHelpLine = newTranslation + configuration.LeftBracket + Constants.cGTlblHelpLine + configuration.RightBracket;
						}
						else
						{
							labelHelpLine = newTranslation;
						}
					}
					if (actualTranslation.GetTranslatedValues(Constants.cFormGeneral, "cGTlblMiddle", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelMiddle = newTranslation + configuration.LeftBracket + Constants.cGTlblMiddle + configuration.RightBracket;
						}
						else
						{
							labelMiddle = newTranslation;
						}
					}
					// The description label comes from the part catalog section, like the active
					// label.
					if (actualTranslation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCDescription", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelDescription = newTranslation + configuration.LeftBracket + Constants.cPCDescription + configuration.RightBracket;
						}
						else
						{
							labelDescription = newTranslation;
						}
					}
					// This label is read from the part catalog section despite its general prefix.
					// It is used for both pass/fail parameters, 22 and 23.
					if (actualTranslation.GetTranslatedValues(Constants.cFormPartCatalog, "cGTlblSetPassFailTemperature", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelSetPassFailTemperature = newTranslation + configuration.LeftBracket + Constants.cGTlblSetPassFailTemperature + configuration.RightBracket;
						}
						else
						{
							labelSetPassFailTemperature = newTranslation;
						}
					}
					// The show guide label, like the others, keeps its default when this lookup
					// fails.
					if (actualTranslation.GetTranslatedValues(Constants.cFormPartCatalog, "cPCShowGuide", out newTranslation, out translatedToolTip))
					{
						if (configuration.IncludeDefaultText)
						{
							labelShowGuide = newTranslation + configuration.LeftBracket + Constants.cPCShowGuide + configuration.RightBracket;
						}
						else
						{
							labelShowGuide = newTranslation;
						}
					}
					actualTranslation.GetTranslatedValues(Constants.cFormPartCatalog, "cGTlblSetSolventGuide", out newTranslation, out translatedToolTip);
				}
			}

			// Set the values
			ReportParameter[] rptParams = new ReportParameter[34];

			// Each name must match a parameter defined in the report definition. The third
			// argument, false, hides the parameter from the viewer's parameter prompt area.
			rptParams[0] = new ReportParameter("pLabelReportName", labelReportName, false);
			rptParams[1] = new ReportParameter("pCompanyName", configuration.CompanyName, false);
			rptParams[2] = new ReportParameter("pCompanyAddress", configuration.CompanyAddress, false);

			// The logo path is optional. Without it the report receives an empty string.
			if (configuration.CompanyLogo != null)
			{
				rptParams[3] = new ReportParameter("pCompanyLogoPath", "file:///" + configuration.CompanyLogo, false);
			}
			else
			{
				rptParams[3] = new ReportParameter("pCompanyLogoPath", "", false);
			}
			// The viewer loads no images from outside the report unless this is set, so the logo
			// would not appear without it.
			this.reportViewer1.LocalReport.EnableExternalImages = true;

			rptParams[4] = new ReportParameter("pDateFormat", dateFormat, false);

			// General
			rptParams[5] = new ReportParameter("pLabelPartNumber", labelPartNumber + configuration.ReportSeparator + partDefinition.PartNumber, false);
			// Booleans print as "True" or "False", untranslated, after the translated label and
			// separator.
			rptParams[6] = new ReportParameter("pLabelActive", labelActive + configuration.ReportSeparator + partDefinition.IsActive.ToString(), false);
			// Enum values print as their member names, so eTestMethod.Danfoss gives "Danfoss".
			rptParams[7] = new ReportParameter("pLabelTestMethod", labelTestMethod + configuration.ReportSeparator + partDefinition.TestMethod.ToString(), false);
			rptParams[8] = new ReportParameter("pLabelMaterial", labelMaterial + configuration.ReportSeparator + partDefinition.Material.ToString(), false);
			// Round parts fill only the diameter. Other shapes fill width and thickness and
			// leave the diameter blank. The unused lines still print their label and separator.
			if (partDefinition.Shape == eWireShape.Round)
			{
				rptParams[9] = new ReportParameter("pLabelShape", labelShape + configuration.ReportSeparator + partDefinition.Shape.ToString(), false);
				rptParams[10] = new ReportParameter("pLabelDiameter", labelDiameter + configuration.ReportSeparator + partDefinition.Diameter.ToString(), false);
				rptParams[11] = new ReportParameter("pLabelWidth", labelWidth + configuration.ReportSeparator, false);
				rptParams[12] = new ReportParameter("pLabelThickness", labelThickness + configuration.ReportSeparator, false);
			}
			else
			{
				rptParams[9] = new ReportParameter("pLabelShape", labelShape + configuration.ReportSeparator + partDefinition.Shape.ToString(), false);
				rptParams[10] = new ReportParameter("pLabelDiameter", labelDiameter + configuration.ReportSeparator, false);
				rptParams[11] = new ReportParameter("pLabelWidth", labelWidth + configuration.ReportSeparator + partDefinition.Width.ToString(), false);
				rptParams[12] = new ReportParameter("pLabelThickness", labelThickness + configuration.ReportSeparator + partDefinition.Thickness.ToString(), false);
			}
			// Parameters 13 to 17 carry bare headings. The matching numbers follow as separate
			// parameters, such as the D value limits at 19 and 20.
			rptParams[13] = new ReportParameter("pLabelMinimum", labelMinimum, false);
			rptParams[14] = new ReportParameter("pLabelMaximum", labelMaximum, false);
			rptParams[15] = new ReportParameter("pLabelTemperature", labelTemperature, false);
			rptParams[16] = new ReportParameter("pLabelTemperatureUnit", labelTemperatureUnit, false);
			rptParams[17] = new ReportParameter("pLabelDValue", labelDValue, false);
			rptParams[18] = new ReportParameter("pLabelDescription", labelDescription + configuration.ReportSeparator + partDefinition.Description, false);

			// The D value limits are sent without a label. The report places them under the D
			// value heading set at 17.
			rptParams[19] = new ReportParameter("pLabelDValueMinimum", partDefinition.TgDMin.ToString(), false);
			rptParams[20] = new ReportParameter("pLabelDValueMaximum", partDefinition.TgDMax.ToString(), false);

			rptParams[21] = new ReportParameter("pLabelTemperatureMinimum", partDefinition.TemperatureMin, false);

			// This only shows whether pass/fail temperatures are set. The ranges themselves go
			// into parameter 23.
			rptParams[22] = new ReportParameter("pSetPassFailTemperature", labelSetPassFailTemperature + configuration.ReportSeparator + partDefinition.SetPassFailTemperature.ToString(), false);
			// The ranges string stays empty when the flag is false or the list is null. Parameter
			// 23 then shows only the label and separator.
			string passTemperatureRanges = "";
			if (partDefinition.SetPassFailTemperature == true && partDefinition.PassTemperatureRanges != null)
			{
				// Ranges are appended in list order, and an empty list gives the same result as no
				// list.
				for (int i = 0; i < partDefinition.PassTemperatureRanges.Count; i++)
				{
					// Each range becomes min-max between the configured brackets, with nothing
					// between ranges. With "(" and ")", ranges 20 to 30 and 40 to 50 give
					// "(20)(40)" as "(20-30)(40-50)".
					passTemperatureRanges += configuration.LeftBracket + partDefinition.PassTemperatureRanges[i].PassTemperatureMin.ToString() + "-" + partDefinition.PassTemperatureRanges[i].PassTemperatureMax.ToString() + configuration.RightBracket;
				}
			}
			rptParams[23] = new ReportParameter("pSetPassFail", labelSetPassFailTemperature + configuration.ReportSeparator + passTemperatureRanges, false);
			// The guide flag prints as "True" or "False", and its temperature goes into a separate
			// parameter.
			rptParams[24] = new ReportParameter("pShowGuide", labelShowGuide + configuration.ReportSeparator + partDefinition.ShowGuide.ToString(), false);
			if (partDefinition.ShowGuide == true)
			{
				// The guide temperature is only shown when the guide is switched on.
				rptParams[25] = new ReportParameter("pShowGuideTemperature", partDefinition.ShowGuideTemperature.ToString(), false);
			}
			else
			{
				// When the guide is off, a single space is sent in place of a temperature.
				rptParams[25] = new ReportParameter("pShowGuideTemperature", " ", false);
			}

			// The test method decides which fields appear. Danfoss shows maximum temperature, the
			// middle label and all three help line values, with no dwell time. DF shows the dwell
			// time and help line labels only. Linear shows maximum temperature, dwell time and the
			// minimum and maximum help lines. Blank fields are still supplied as empty strings so
			// the report gets every parameter.
			switch (partDefinition.TestMethod)
			{
				case eTestMethod.Danfoss:
					rptParams[26] = new ReportParameter("pLabelTemperatureMaximum", partDefinition.TemperatureMax.ToString(), false);
					// Danfoss blanks the dwell time label with an empty string rather than leaving
					// the slot out, so the report still receives the parameter.
					rptParams[27] = new ReportParameter("pLabelDwellTime", "", false);
					rptParams[28] = new ReportParameter("pLabelMiddle", labelMiddle, false);
					rptParams[29] = new ReportParameter("pLabelHelpLine", labelHelpLine, false);
					rptParams[30] = new ReportParameter("pLabelHelpLineMinimum", partDefinition.HelpLineMin.ToString(), false);
					rptParams[31] = new ReportParameter("pLabelHelpLineMiddle", partDefinition.HelpLineMid.ToString(), false);
					rptParams[32] = new ReportParameter("pLabelHelpLineMaximum", partDefinition.HelpLineMax.ToString(), false);
					break;
				// DF leaves parameters 26, 28 and 30 to 32 empty. The help line heading still
				// prints, but without values.
				case eTestMethod.DF:
					rptParams[26] = new ReportParameter("pLabelTemperatureMaximum", "", false);
					rptParams[27] = new ReportParameter("pLabelDwellTime", labelDwellTime, false);
					rptParams[28] = new ReportParameter("pLabelMiddle", "", false);
					rptParams[29] = new ReportParameter("pLabelHelpLine", labelHelpLine, false);
					rptParams[30] = new ReportParameter("pLabelHelpLineMinimum", "", false);
					rptParams[31] = new ReportParameter("pLabelHelpLineMiddle", "", false);
					rptParams[32] = new ReportParameter("pLabelHelpLineMaximum", "", false);
					break;
				// Linear fills the help line minimum and maximum and blanks the middle, because
				// the middle label is blank for this method.
				case eTestMethod.Linear:
					rptParams[26] = new ReportParameter("pLabelTemperatureMaximum", partDefinition.TemperatureMax.ToString(), false);
					rptParams[27] = new ReportParameter("pLabelDwellTime", labelDwellTime, false);
					rptParams[28] = new ReportParameter("pLabelMiddle", "", false);
					rptParams[29] = new ReportParameter("pLabelHelpLine", labelHelpLine, false);
					rptParams[30] = new ReportParameter("pLabelHelpLineMinimum", partDefinition.HelpLineMin.ToString(), false);
					rptParams[31] = new ReportParameter("pLabelHelpLineMiddle", "", false);
					rptParams[32] = new ReportParameter("pLabelHelpLineMaximum", partDefinition.HelpLineMax.ToString(), false);
					break;
			}

			// This is the last slot of the array. Its name has no p prefix, and it must still
			// match the report definition exactly.
			rptParams[33] = new ReportParameter("HighAccuracy", labelHighAccuracy + configuration.ReportSeparator + partDefinition.HighAccuracy.ToString(), false);

			// An error while setting parameters is caught and shown. The viewer is refreshed
			// below in either case.
			try
			{
				// The whole array is applied in one call. If a name is not defined in the report
				// or a value is rejected, this throws, and the following refresh is skipped.
				this.reportViewer1.LocalReport.SetParameters(rptParams);
				this.reportViewer1.RefreshReport();

			}
			catch (Exception ex)
			{
				// The exception text is shown in an error box with the translated-free error
				// caption from Constants. The form stays open.
				MessageBox.Show(ex.Message, Constants.cGTError, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// After a successful set the report is refreshed a second time. After a failure this
			// is the only refresh, so the viewer still renders with whatever parameters it holds.
			this.reportViewer1.RefreshReport();

		}
	}
}
