/*
 * Stand-in for the report viewer (stubs/ReportViewer), the renderer of Microsoft.Reporting.WinForms,
 * with the members that 003_Nova1200 calls. It loads the report definition (.rdlc) that the caller
 * embeds, takes only the parameters that the definition declares, and shows the parameter values
 * and the rows of its data sets as text; Render draws that text on page images for printing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public string Name { get; set; }
        public List<string> Values { get; } = new List<string>();
        public bool Visible { get; set; } = true;

        public ReportParameter(string name)
        {
            Name = name;
        }

        public ReportParameter(string name, string value) : this(name, value, true)
        {
        }

        public ReportParameter(string name, string value, bool visible)
        {
            Name = name;
            Values.Add(value);
            Visible = visible;
        }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    /// <summary>
    /// Empty here; the library's Warning carries the code, message and severity of each problem.
    /// </summary>
    public class Warning
    {
    }

    public delegate Stream CreateStreamCallback(string name, string extension, Encoding encoding, string mimeType, bool willSeek);

    public class LocalReport
    {
        private const int LinesPerPage = 60;
        private string embeddedResource;
        private Assembly resourceAssembly;
        private readonly Dictionary<string, ReportParameter> parameters = new Dictionary<string, ReportParameter>();

        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
        public bool EnableExternalImages { get; set; }

        /// <summary>
        /// The manifest resource name of the definition, looked up in the assembly that sets it.
        /// </summary>
        public string ReportEmbeddedResource
        {
            get { return embeddedResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                embeddedResource = value;
                resourceAssembly = Assembly.GetCallingAssembly();
            }
        }

        private XElement Definition()
        {
            using (Stream stream = resourceAssembly == null ? null : resourceAssembly.GetManifestResourceStream(embeddedResource))
            {
                if (stream == null)
                {
                    throw new InvalidOperationException("The report definition '" + embeddedResource + "' has not been specified");
                }
                return XElement.Load(stream);
            }
        }

        private static IEnumerable<XElement> Named(XElement root, string name)
        {
            return root.Descendants().Where(e => e.Name.LocalName == name);
        }

        public void SetParameters(IEnumerable<ReportParameter> newParameters)
        {
            List<string> declared = Named(Definition(), "ReportParameter").Select(e => (string)e.Attribute("Name")).ToList();
            foreach (ReportParameter parameter in newParameters)
            {
                if (parameter == null)
                {
                    throw new ArgumentNullException("parameters");
                }
                if (!declared.Contains(parameter.Name))
                {
                    throw new ArgumentException("An attempt was made to set a report parameter '" + parameter.Name + "' that is not defined in this report.");
                }
                parameters[parameter.Name] = parameter;
            }
        }

        /// <summary>
        /// The report as text: each declared parameter with its value, then each data set's fields
        /// and the rows of the data source of the same name.
        /// </summary>
        public List<string> RenderText()
        {
            XElement definition = Definition();
            List<string> lines = new List<string>();
            foreach (XElement declared in Named(definition, "ReportParameter"))
            {
                string name = (string)declared.Attribute("Name");
                ReportParameter parameter;
                parameters.TryGetValue(name, out parameter);
                lines.Add(name + ": " + (parameter == null ? "" : string.Join(", ", parameter.Values)));
            }
            foreach (XElement dataSet in Named(definition, "DataSet"))
            {
                List<XElement> fields = Named(dataSet, "Field").ToList();
                lines.Add("");
                lines.Add(string.Join(" | ", fields.Select(f => (string)f.Attribute("Name"))));
                ReportDataSource source = DataSources.FirstOrDefault(d => d.Name == (string)dataSet.Attribute("Name"));
                IEnumerable rows = source == null ? null : (source.Value as IListSource)?.GetList() ?? source.Value as IEnumerable;
                foreach (object row in rows ?? new object[0])
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(row);
                    lines.Add(string.Join(" | ", fields.Select(f => properties.Find(Named(f, "DataField").First().Value, false)?.GetValue(row))));
                }
            }
            return lines;
        }

        /// <summary>
        /// Draws the text, LinesPerPage lines a page, on one PNG image per page.
        /// </summary>
        public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
        {
            // format and deviceInfo are ignored in this stub: every page is a PNG of plain text,
            // LinesPerPage lines long, whereas the library renders the report layout in the format
            // and device settings it is given.
            List<string> lines = RenderText();
            for (int page = 0; page * LinesPerPage < lines.Count || page == 0; page++)
            {
                Stream stream = createStream("page" + (page + 1), "png", null, "image/png", true);
                using (Bitmap image = new Bitmap(850, 1100))
                using (Graphics graphics = Graphics.FromImage(image))
                using (Font font = new Font(FontFamily.GenericMonospace, 9))
                {
                    graphics.Clear(Color.White);
                    string text = string.Join(Environment.NewLine, lines.Skip(page * LinesPerPage).Take(LinesPerPage));
                    graphics.DrawString(text, font, Brushes.Black, 40, 40);
                    image.Save(stream, ImageFormat.Png);
                }
            }
            // Always empty here, unlike the library, which returns the warnings that processing
            // raised.
            warnings = new Warning[0];
        }
    }

    /// <summary>
    /// Shows the rendered text of its LocalReport in a read-only text box.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private readonly TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };

        public LocalReport LocalReport { get; } = new LocalReport();

        public ReportViewer()
        {
            Controls.Add(text);
        }

        public override string Text
        {
            get { return text.Text; }
            set { text.Text = value; }
        }

        /// <summary>
        /// Runs at once on the calling thread in this stub; the library's viewer processes the
        /// report in the background and shows it later.
        /// </summary>
        public void RefreshReport()
        {
            try
            {
                text.Text = string.Join(Environment.NewLine, LocalReport.RenderText());
                text.Select(0, 0);
            }
            catch (Exception ex)
            {
                text.Text = "An error occurred during local report processing." + Environment.NewLine + ex.Message;
            }
        }
    }
}
