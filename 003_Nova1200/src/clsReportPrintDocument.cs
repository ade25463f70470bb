using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using Microsoft.Reporting.WinForms;

namespace Nova1200
{
    /// <summary>
    /// Prints a local report without its viewer: the report is rendered to page images when
    /// printing begins, and each printed page draws the next image.
    /// </summary>
    public class clsReportPrintDocument : PrintDocument
    {
        private LocalReport report;
        private List<Stream> pages = new List<Stream>();
        private int currentPage;

        public clsReportPrintDocument(LocalReport pReport)
        {
            this.report = pReport;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            Warning[] warnings;
            this.pages.Clear();
            this.currentPage = 0;
            this.report.Render("Image", "<DeviceInfo><OutputFormat>PNG</OutputFormat></DeviceInfo>", CreateStream, out warnings);
        }

        private Stream CreateStream(string pName, string pExtension, System.Text.Encoding pEncoding, string pMimeType, bool pWillSeek)
        {
            Stream stream = new MemoryStream();
            this.pages.Add(stream);
            return stream;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Stream page = this.pages[this.currentPage++];
            page.Position = 0;
            using (Image image = Image.FromStream(page))
            {
                e.Graphics.DrawImage(image, e.PageBounds);
            }
            e.HasMorePages = this.currentPage < this.pages.Count;
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            foreach (Stream page in this.pages)
            {
                page.Dispose();
            }
            this.pages.Clear();
        }
    }
}
