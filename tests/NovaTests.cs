/*
 * Each test gets its own temporary folder, used both as Program.Start's start folder and as
 * DataPath, and drives the forms directly: menu items are clicked through reflection on private
 * fields, and the resulting PartCatalog.xml text or report viewer text is checked. Modal dialogs
 * opened by a click are caught by WithDialogs, whose timer keeps firing during the modal loop,
 * hands each new dialog to the next handler and cancels any dialog a handler leaves open. A
 * handler left unused, or a dialog with no handler left, fails the test. No devices, simulator or
 * environment variables are involved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nova1200;
using Xunit;

// Drives the Nova1200 start, main window, part catalog and its reports, with a temporary folder as
// start folder and DataPath. Modal dialogs are answered by a timer, one handler per dialog.
public class NovaTests : IDisposable
{
    /// <summary>
    /// A new Guid in "N" format gives each test instance a folder of its own.
    /// </summary>
    readonly string m_dir = Path.Combine(Path.GetTempPath(), "nova" + Guid.NewGuid().ToString("N"));
    readonly clsConfiguration m_configuration = new clsConfiguration();

    public NovaTests()
    {
        Directory.CreateDirectory(m_dir);
        m_configuration.SetDefaults();
        // CatalogFile reads PartCatalog.xml from this same folder.
        m_configuration.DataPath = m_dir + "/";
    }

    public void Dispose()
    {
        // The recursive delete also removes part folders and the saved configuration.
        Directory.Delete(m_dir, true);
    }

    static T Field<T>(object form, string name)
    {
        return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    static void Click(Form form, string item)
    {
        Field<ToolStripMenuItem>(form, item).PerformClick();
    }

    // The text of a message box (Mono's MessageBoxForm keeps it in msgbox_text) or of a report viewer.
    static string TextOf(Form dialog)
    {
        FieldInfo message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        if (message != null)
            return (string)message.GetValue(dialog);
        return dialog.Controls.OfType<Microsoft.Reporting.WinForms.ReportViewer>().Single().Text;
    }

    // Runs the action; each modal dialog it opens goes to the next handler, then closes; a dialog
    // beyond the handlers is closed and fails the test.
    static void WithDialogs(Action action, params Action<Form>[] handlers)
    {
        Queue<Action<Form>> queue = new Queue<Action<Form>>(handlers);
        HashSet<Form> seen = new HashSet<Form>();
        string unexpected = null;
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // Only visible modal forms with a handle that have not been handled yet are taken, the
            // last one opened first.
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && f.IsHandleCreated && !seen.Contains(f));
            if (dialog == null)
                return;
            seen.Add(dialog);
            if (queue.Count > 0)
                queue.Dequeue()(dialog);
            else
                unexpected = dialog.Text;
            // A handler that set a result or closed the dialog is left alone; otherwise Cancel
            // ends the modal loop so the action can return.
            if (dialog.Visible && dialog.DialogResult == DialogResult.None)
                dialog.DialogResult = DialogResult.Cancel;
        };
        timer.Start();
        try { action(); }
        finally { timer.Dispose(); }
        Assert.Empty(queue);
        Assert.Null(unexpected);
    }

    frmPartCatalog OpenCatalog()
    {
        frmPartCatalog catalog = new frmPartCatalog(m_configuration, null);
        catalog.Show();
        return catalog;
    }

    /// <summary>
    /// Save writes PartCatalog.xml at once, which the callers read right afterwards; the
    /// description "wire " plus the number is what later assertions look for.
    /// </summary>
    void AddPart(frmPartCatalog catalog, string partNumber)
    {
        Click(catalog, "mnuitmAdd");
        Field<TextBox>(catalog, "txbxPartNumber").Text = partNumber;
        Field<RichTextBox>(catalog, "rchtxtDescription").Text = "wire " + partNumber;
        Click(catalog, "mnuitmSave");
    }

    string CatalogFile()
    {
        return File.ReadAllText(Path.Combine(m_dir, "PartCatalog.xml"));
    }

    [Fact]
    public void StartWritesTheDefaultConfigurationAndRefusesAWrongPassword()
    {
        // With no configuration in the folder, Start saves the defaults, whose TestPassword is
        // "test", and returns the main window.
        Assert.IsType<frmMainWindow>(Program.Start(m_dir));
        clsConfiguration saved = clsConfiguration.LoadConfiguration(m_dir);
        Assert.Equal("test", saved.TestPassword);

        // Prompting at startup makes Start show the password dialog; a wrong password keeps it
        // open with its error label, and Cancel makes Start return null.
        saved.PasswordPrompts = ePasswordPromptMethod.AtStartup;
        saved.SaveConfiguration(m_dir);
        bool errorShown = false;
        frmMainWindow main = null;
        WithDialogs(() => main = Program.Start(m_dir), dialog =>
        {
            dialog.Controls["txbxPassword"].Text = "wrong";
            ((Button)dialog.Controls["btnOk"]).PerformClick();
            errorShown = dialog.Visible && dialog.Controls["lblErrorMessage"].Visible
                && dialog.Controls["lblErrorMessage"].Text == Constants.cGTlblPasswordErrorMessage;
            ((Button)dialog.Controls["btnCancel"]).PerformClick();
        });
        Assert.True(errorShown);
        Assert.Null(main);

        WithDialogs(() => main = Program.Start(m_dir), dialog =>
        {
            dialog.Controls["txbxPassword"].Text = "admin";
            ((Button)dialog.Controls["btnOk"]).PerformClick();
        });
        Assert.NotNull(main);
    }

    [Fact]
    public void PartsCatalogItemOpensTheCatalog()
    {
        m_configuration.SaveConfiguration(m_dir);
        frmMainWindow main = Program.Start(m_dir);
        main.Show();
        Form opened = null;
        // With no parts the catalog opens adding one, which is cancelled before it closes.
        WithDialogs(() => main.MainMenuStrip.Items["mnuitmPartsCatalog"].PerformClick(), dialog => { opened = dialog; Click(dialog, "mnuitmCancel"); });
        main.Close();
        Assert.IsType<frmPartCatalog>(opened);
    }

    [Fact]
    public void AddCopyEditDeleteAndCancelKeepTheCatalogFile()
    {
        frmPartCatalog catalog = OpenCatalog();
        AddPart(catalog, "W-100");
        Assert.Contains("PartNumber=\"W-100\"", CatalogFile());

        // Copy clears the part number but keeps the other fields, so W-200 gets W-100's
        // description.
        Click(catalog, "mnuitmCopy");
        Assert.Equal("", Field<TextBox>(catalog, "txbxPartNumber").Text);
        Field<TextBox>(catalog, "txbxPartNumber").Text = "W-200";
        // HighAccuracy is set only on the copy; the assertion below checks W-100 still saves it as
        // false.
        Field<CheckBox>(catalog, "chkbxHighAccuracy").Checked = true;
        Click(catalog, "mnuitmSave");
        Assert.Contains("PartNumber=\"W-200\" IsActive=\"true\" Description=\"wire W-100\"", CatalogFile());

        ListBox parts = Field<ListBox>(catalog, "lstbxPartNumbers");
        // Adding a number again overwrites its part and lists it once.
        AddPart(catalog, "W-100");
        Assert.Equal(new object[] { "W-100", "W-200" }, parts.Items.Cast<object>());
        // Edit works on the selected list entry, index 0 being W-100.
        parts.SelectedIndex = 0;
        Click(catalog, "mnuitmEdit");
        Field<RichTextBox>(catalog, "rchtxtDescription").Text = "edited";
        Click(catalog, "mnuitmSave");
        Assert.Contains("PartNumber=\"W-100\" IsActive=\"true\" Description=\"edited\"", CatalogFile());
        Assert.Matches("PartNumber=\"W-100\"[^>]*HighAccuracy=\"false\"", CatalogFile());

        Click(catalog, "mnuitmAdd");
        Field<TextBox>(catalog, "txbxPartNumber").Text = "W-300";
        Click(catalog, "mnuitmCancel");
        // Cancelling an add shows the part that was selected before again and writes nothing.
        Assert.Equal("W-100", Field<TextBox>(catalog, "txbxPartNumber").Text);
        Assert.DoesNotContain("W-300", CatalogFile());

        string prompt = null;
        // Index 1 is W-200, as the list order asserted above shows.
        parts.SelectedIndex = 1;
        // Yes confirms the delete prompt.
        WithDialogs(() => Click(catalog, "mnuitmDelete"), dialog => { prompt = TextOf(dialog); dialog.DialogResult = DialogResult.Yes; });
        Assert.Equal(string.Format(Constants.cPCTDeletePartPrompt, "W-200"), prompt);
        Assert.DoesNotContain("W-200", CatalogFile());
        Assert.Equal(new object[] { "W-100" }, parts.Items.Cast<object>());
        catalog.Close();
    }

    [Fact]
    public void RefusesASaveWithBadValuesWithItsMessage()
    {
        frmPartCatalog catalog = OpenCatalog();
        Click(catalog, "mnuitmAdd");
        Field<TextBox>(catalog, "txbxPartNumber").Text = "W-100";
        // A minimum of 0.2 above a maximum of 0.1 is refused.
        Field<NumericUpDown>(catalog, "nmupdnTgDValueMinimum").Value = 0.2M;
        Field<NumericUpDown>(catalog, "nmupdnTgDValueMaximum").Value = 0.1M;
        string message = null;
        WithDialogs(() => Click(catalog, "mnuitmSave"), dialog => message = TextOf(dialog));
        Assert.StartsWith(Constants.cGTTPErrorInvalidTestParameter, message);
        Assert.Contains(Constants.cGTTPErrorTgDMaximumGTTgDMinimum, message);
        // Because the first save was refused, the catalog file was never created.
        Assert.False(File.Exists(Path.Combine(m_dir, "PartCatalog.xml")));
        // Cancel leaves the Add state before the form closes.
        Click(catalog, "mnuitmCancel");
        catalog.Close();
    }

    [Fact]
    public void FieldsFollowTheShapeAndTestMethod()
    {
        frmPartCatalog catalog = OpenCatalog();
        Click(catalog, "mnuitmAdd");
        Field<TextBox>(catalog, "txbxPartNumber").Text = "W-100";
        Field<CheckBox>(catalog, "chkbxSetPassFailTemperature").Checked = true;
        // A rectangular shape hides the diameter and shows the width.
        Field<ComboBox>(catalog, "cmbxShape").Text = "Rectangular";
        Assert.False(Field<Panel>(catalog, "pnlDiameter").Visible);
        Assert.True(Field<Panel>(catalog, "pnlWidth").Visible);
        // The dwell time panel shows for DF only.
        Field<ComboBox>(catalog, "cmbxTestMethod").Text = "DF";
        Assert.True(Field<Panel>(catalog, "pnlDwellTime").Visible);
        Field<ComboBox>(catalog, "cmbxTestMethod").Text = "Danfoss";
        Assert.False(Field<Panel>(catalog, "pnlDwellTime").Visible);
        // A DF part saves no pass/fail ranges, though the hidden box is still checked.
        Field<ComboBox>(catalog, "cmbxTestMethod").Text = "DF";
        Click(catalog, "mnuitmSave");
        Assert.DoesNotContain("PassTemperatureRanges", CatalogFile());
        catalog.Close();
    }

    [Theory]
    [InlineData(ePaperSize.A4, typeof(frmPartDefinitionReportA4), "pSetPassFailTemperature: Set Pass/Fail: False")]
    [InlineData(ePaperSize.Letter, typeof(frmPartDefinitionReportLetter), "pSetSolventGuide: Set Solvent Guide: .00000")]
    public void PrintPartShowsThePartsValues(ePaperSize paperSize, Type form, string line)
    {
        m_configuration.PaperSize = paperSize;
        frmPartCatalog catalog = OpenCatalog();
        AddPart(catalog, "W-100");
        Form report = null;
        string text = null;
        WithDialogs(() => Click(catalog, "mnuitmPrintPart"), dialog => { report = dialog; text = TextOf(dialog); });
        catalog.Close();
        Assert.IsType(form, report);
        // Each report line is the label constant, the configured ReportSeparator and the value.
        Assert.Contains("pLabelPartNumber: " + Constants.cGTlblPartNumber + m_configuration.ReportSeparator + "W-100", text);
        Assert.Contains("pLabelDescription: " + Constants.cPCDescription + m_configuration.ReportSeparator + "wire W-100", text);
        Assert.Contains(line, text);
    }

    [Theory]
    [InlineData(ePaperSize.A4, typeof(frmPartListReportA4))]
    [InlineData(ePaperSize.Letter, typeof(frmPartListReportLetter))]
    public void PrintPartListShowsEachPartWithItsTestCount(ePaperSize paperSize, Type form)
    {
        m_configuration.PaperSize = paperSize;
        frmPartCatalog catalog = OpenCatalog();
        AddPart(catalog, "W-100");
        AddPart(catalog, "W-200");
        // W-100 gets two empty .xml files, listed with a count of 2; W-200 has no folder and is
        // listed with -1.
        Directory.CreateDirectory(Path.Combine(m_dir, "W-100"));
        File.WriteAllText(Path.Combine(m_dir, "W-100", "1.xml"), "");
        File.WriteAllText(Path.Combine(m_dir, "W-100", "2.xml"), "");
        Form report = null;
        string text = null;
        WithDialogs(() => Click(catalog, "mnuitmPrintPartList"), dialog => { report = dialog; text = TextOf(dialog); });
        catalog.Close();
        Assert.IsType(form, report);
        Assert.Contains("W-100 | wire W-100 | True | 2", text);
        Assert.Contains("W-200 | wire W-200 | True | -1", text);
    }
}
