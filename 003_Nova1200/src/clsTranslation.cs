/*
 * Holds one language's translations as forms containing fields, laid out for XmlSerializer with
 * Language and Culture as attributes and the forms as repeated Form elements. GetTranslatedValues
 * reads a field's display text and tooltip; SetTranslatedValues writes them, creating the form or
 * field when absent.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Nova1200
{
    public class clsTranslation
    {
        private string _Language;
        [System.Xml.Serialization.XmlAttribute("Language")]
        public string Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        private string _Culture;
        [System.Xml.Serialization.XmlAttribute("Culture")]
        public string Culture
        {
            get { return _Culture; }
            set { _Culture = value; }
        }

        [XmlElement(ElementName = "Form", Order = 1)]
        public List<clsForm> Forms = new List<clsForm>();

        public clsTranslation() { }

        public clsTranslation (string pLanguage, string pCulture)
        {
            Language = pLanguage;
            Culture = pCulture;
        }

        public bool GetTranslatedValues(string pFormName,string pObjectName, out string pDisplayText, out string pToolTip)
        {
            pDisplayText = null;
            pToolTip = null;

            // Searches forms in order. If a form has the name but not the field, the search
            // continues into any later form with the same name.
            foreach (clsForm form in Forms)
            {
                if (form.FormName == pFormName)
                {
                    foreach (clsField field in form.Fields)
                    {
                        if (field.ObjectName == pObjectName)
                        {
                            pDisplayText = field.DisplayText;
                            pToolTip = field.ToolTipText;
                            // Both outputs come from the first matching field, but only non-empty
                            // display text counts as success; a field with only a tooltip returns
                            // false with pToolTip set.
                            if (pDisplayText == null || pDisplayText == "")
                                return false;
                            else
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool SetTranslatedValues(string pFormName, string pObjectName, string pDisplayText, string pToolTip)
        {
            for (int i = 0; i < Forms.Count; i++)
            {
                if (Forms[i].FormName == pFormName)
                {
                    for (int j = 0; j < Forms[i].Fields.Count; j++)
                    {
                        if (Forms[i].Fields[j].ObjectName == pObjectName)
                        {
                            Forms[i].Fields[j].DisplayText = pDisplayText;
                            Forms[i].Fields[j].ToolTipText = pToolTip;
                            
                            return true;
                        }
                    }
                    // The field is missing from the first form with this name, so it is appended
                    // there.
                    Forms[i].Fields.Add(new clsField(pObjectName, pDisplayText, pToolTip));
                    return true;
                }
            }
            // With no matching form, one is added and the call repeats, which appends the field
            // and returns true. The outer call still returns false, so false means the form was
            // created, not that nothing was stored.
            Forms.Add(new clsForm(pFormName));
            SetTranslatedValues(pFormName, pObjectName, pDisplayText, pToolTip);
            return false;
        }
    }
}
