/*
 * Maps original strings to translations through two parallel lists kept in step by index. A lookup
 * returns the first match; an unknown original gives index -1, which makes the list indexer throw
 * ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nova1200
{
    public class clsTranslatePairings
    {
        private List<string> originalStringList = new List<string>();
        private List<string> translatedStringList = new List<string>();

        public clsTranslatePairings() 
        {
        }

        public void SetTranslatedPair(string pOriginalString, string pTranslatedString)
        {
            this.originalStringList.Add(pOriginalString);
            this.translatedStringList.Add(pTranslatedString);
        }

        public string GetTranslatedPair(string pOriginalString)
        {
            return this.translatedStringList[this.originalStringList.IndexOf(pOriginalString)];
        }

    }
}
