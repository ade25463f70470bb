/*
 * Holds every language's translation and moves it to and from Translation.xml in a given folder,
 * using XmlSerializer with the root element Translation. Lookups by language return the first
 * match, either as the object or as its list index.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace Nova1200
{
    public class clsTranslations
    {
        /// <summary>
        /// Starts as the running application's product version. Loading replaces it with the stored
        /// value when the file contains one.
        /// </summary>
        public string ProgramVersion = Application.ProductVersion;
        [XmlElement(ElementName = "Translation")]
        public List<clsTranslation> Translations = new List<clsTranslation>();

        public clsTranslations() { }

        public bool SaveTranslation(string pFilePath)
        {
            // pFilePath names the folder, and the file name is joined with a backslash. An
            // existing file there is overwritten.
            using (TextWriter writer = new StreamWriter(pFilePath + "\\Translation.xml"))
            {
                XmlRootAttribute root = new XmlRootAttribute("Translation");
                XmlSerializer serializer = new XmlSerializer(typeof(clsTranslations), root);
                serializer.Serialize(writer, this);
            }
            return true;
        }

        public static clsTranslations LoadTranslation(string pFilePath)
        {
            string fileName = pFilePath + "\\Translation.xml";
            if (File.Exists(fileName))
            {
                XmlSerializer serializer;
                XmlRootAttribute root = new XmlRootAttribute("Translation");

                clsTranslations translation;
                serializer = new XmlSerializer(typeof(clsTranslations), root);

                using (TextReader reader = new StreamReader(fileName))
                {
                    translation = (clsTranslations)serializer.Deserialize(reader);
                }
                return translation;
            }
            else
            {
                // A missing file yields null rather than an empty set, so callers must handle
                // null.
                return null;
            }
        }

        public clsTranslation GetTranslation(string pLanguage)
        {
            foreach (clsTranslation translation in Translations)
            {
                if (translation.Language == pLanguage)
                    return translation;
            }
            return null;
        }

        public int GetTranslationID(string pLanguage)
        {
            // Stays -1 when no translation has the language; an empty list, for example, gives -1.
            int translationID = -1;

            for (int i = 0; i < Translations.Count; i++)
            {
                if (Translations[i].Language == pLanguage)
                {
                    translationID = i;
                    break;
                }
            }
            return translationID;
        }
    }
}
