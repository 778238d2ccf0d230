using System;
using System.IO;
using System.Windows.Forms;

namespace EvvaVel
{
    /// <summary>
    /// Reads the program's INI files the way the Windows profile API does: section and key names
    /// are matched without regard to case, the first match wins, and a missing section or key reads
    /// as "". A bare file name is taken from the program's folder, where InitINI looks for it.
    /// </summary>
    public class IniFile
    {
        private readonly string m_strPath;

        public IniFile(string strPath)
        {
            m_strPath = Path.IsPathRooted(strPath) ? strPath : Path.Combine(Application.StartupPath, strPath);
        }

        public string IniReadValue(string strSection, string strKey)
        {
            bool bInSection = false;
            foreach (string strRawLine in File.ReadAllLines(m_strPath))
            {
                string strLine = strRawLine.Trim();
                int iEquals = strLine.IndexOf('=');

                if (strLine.StartsWith("[") && strLine.EndsWith("]"))
                {
                    bInSection = string.Equals(strLine.Substring(1, strLine.Length - 2).Trim(), strSection, StringComparison.OrdinalIgnoreCase);
                }
                else if (bInSection && iEquals > 0 && !strLine.StartsWith(";") &&
                    string.Equals(strLine.Substring(0, iEquals).Trim(), strKey, StringComparison.OrdinalIgnoreCase))
                {
                    return strLine.Substring(iEquals + 1).Trim();
                }
            }
            return "";
        }
    }
}
