using System;
using System.Windows.Forms;

namespace Nova1200
{
    /// <summary>
    /// The start: loads the configuration and the translation from the start folder, asks for a
    /// password when the configuration says so, and opens the main window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmMainWindow mainWindow = Start(Application.StartupPath);
            if (mainWindow != null)
            {
                Application.Run(mainWindow);
            }
        }

        /// <summary>
        /// Everything before the main window runs; null when no valid password was given.
        /// </summary>
        public static frmMainWindow Start(string pStartupPath)
        {
            // Without a Configuration.xml the defaults are used and written as the new file.
            clsConfiguration configuration = clsConfiguration.LoadConfiguration(pStartupPath);
            if (configuration == null)
            {
                configuration = new clsConfiguration();
                configuration.SetDefaults();
                configuration.SaveConfiguration(pStartupPath);
            }

            // A missing translation file or language leaves the translation null: English texts.
            clsTranslation translation = null;
            clsTranslations translations = clsTranslations.LoadTranslation(pStartupPath);
            if (translations != null)
            {
                translation = translations.GetTranslation(configuration.Language);
            }

            if (configuration.PasswordPrompts == ePasswordPromptMethod.AtStartup)
            {
                string instructions = Translate(configuration, translation, Constants.cFormGeneral, "cGTTPasswordValidPasswordInstructions", Constants.cGTTPasswordValidPasswordInstructions);
                if (!frmPassword.Ask(configuration, translation, instructions, configuration.TestPassword, configuration.AdministratorPassword))
                {
                    return null;
                }
            }
            return new frmMainWindow(configuration, translation);
        }

        /// <summary>
        /// The text of a translation key: the translation, with the default text in the configured
        /// brackets after it when IncludeDefaultText is set, or the default text when there is no
        /// translation.
        /// </summary>
        public static string Translate(clsConfiguration pConfiguration, clsTranslation pTranslation, string pFormName, string pKey, string pDefaultText)
        {
            string translatedText;
            string translatedToolTip;
            if (pTranslation == null || !pTranslation.GetTranslatedValues(pFormName, pKey, out translatedText, out translatedToolTip))
            {
                return pDefaultText;
            }
            if (pConfiguration.IncludeDefaultText)
            {
                return translatedText + pConfiguration.LeftBracket + pDefaultText + pConfiguration.RightBracket;
            }
            return translatedText;
        }
    }
}
