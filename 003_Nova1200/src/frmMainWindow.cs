/*
 * Builds the main window from a configuration and translation that the constructor stores before
 * the run and tool setup read them, and points the help provider at the help file in the startup
 * folder. Load translates the parts-catalog and help menu items. The catalog item opens
 * frmPartCatalog as a modal dialog once AskPassword allows it, and the help item opens the main
 * window's topic.
 */
using System;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// The main window that the start opens. Its menu, sample fields, readings and curve are
    /// declared in frmMainWindow.Designer.cs; the test's handlers are in further partial files
    /// (frmMainWindow.*.cs).
    /// </summary>
    public partial class frmMainWindow : Form
    {
        /// <summary>
        /// Every partial file of this form reads both fields, for example AskPassword and
        /// WithBridge, so the constructor sets them before any handler can run.
        /// </summary>
        private clsConfiguration configuration;
        private clsTranslation translation;

        public frmMainWindow(clsConfiguration pConfiguration, clsTranslation pTranslation)
        {
            InitializeComponent();
            this.configuration = pConfiguration;
            this.translation = pTranslation;
            this.helpProvider1.HelpNamespace = Application.StartupPath + this.configuration.HelpNamespace();
            InitializeRun();
            InitializeTools();
        }

        private void frmMainWindow_Load(object sender, EventArgs e)
        {
            this.mnuitmPartsCatalog.Text = Program.Translate(this.configuration, this.translation, Constants.cFormMainWindow, "cMWmnuitmPartsCatalog", Constants.cMWmnuitmPartsCatalog);
            this.mnuitmHelp.Text = Program.Translate(this.configuration, this.translation, Constants.cFormMainWindow, "cMWmnuitmHelp", Constants.cMWmnuitmHelp);
        }

        private void mnuitmPartsCatalog_Click(object sender, EventArgs e)
        {
            if (!AskPassword(true))
            {
                return;
            }
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // disposes it.
            using (frmPartCatalog partCatalog = new frmPartCatalog(this.configuration, this.translation))
            {
                partCatalog.ShowDialog(this);
            }
        }

        private void mnuitmHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, this.helpProvider1.HelpNamespace, HelpNavigator.TopicId, Constants.cHelpMainWindow);
        }
    }
}
