// Stand-in for CommonLib.Language (the maker's common library): the UI texts by key, read from Language.txt (key=text lines) beside the library.
using System;
using System.Collections.Generic;
using System.IO;

namespace CommonLib
{
    public class Language
    {
        private static Language m_Instance;
        private readonly Dictionary<string, string> m_dicText = new Dictionary<string, string>();

        private Language()
        {
            string strFile = Path.Combine(Path.GetDirectoryName(typeof(Language).Assembly.Location), "Language.txt");
            if (!File.Exists(strFile)) strFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language.txt");
            if (!File.Exists(strFile)) return;
            foreach (string strLine in File.ReadAllLines(strFile))
            {
                int nPos = strLine.IndexOf('=');
                if (nPos > 0) m_dicText[strLine.Substring(0, nPos).Trim()] = strLine.Substring(nPos + 1);
            }
        }

        public static Language GetInstance()
        {
            return m_Instance ?? (m_Instance = new Language());
        }

        // The text of a key; a key the table lacks is its own text.
        public string GetText(string strKey)
        {
            string strText;
            return m_dicText.TryGetValue(strKey, out strText) ? strText : strKey;
        }
    }
}
