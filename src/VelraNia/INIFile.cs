/*
 * Reads and writes one INI file ("[Section]" lines, then "Key=Value" lines; ';' starts a comment
 * line). Sections and keys match without case, spaces around keys and values are ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace VelraNia
{
    public class INIFile
    {
        private string m_sPath;

        /// <summary>
        /// '\' in the path also works where it is not the folder separator.
        /// </summary>
        public INIFile(string sPath)
        {
            m_sPath = sPath.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// The value of Key in Section; empty when the file, the section or the key is missing.
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(m_sPath))
            {
                return string.Empty;
            }

            bool bInSection = false;
            foreach (string sLine in File.ReadAllLines(m_sPath))
            {
                string sSection;
                if (IsSection(sLine, out sSection))
                {
                    bInSection = String.Compare(sSection, Section, true) == 0;
                }
                else if (bInSection && IsKey(sLine, Key))
                {
                    return sLine.Substring(sLine.IndexOf('=') + 1).Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Sets Key in Section: replaces the key's line, or adds the key at the end of the section,
        /// or adds the section at the end of the file. The file and its folders are created when
        /// missing.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = new List<string>();
            if (File.Exists(m_sPath))
            {
                lines.AddRange(File.ReadAllLines(m_sPath));
            }

            string sNewLine = Key + "=" + Value;
            int nSectionEnd = -1;
            bool bInSection = false;
            bool bDone = false;
            for (int i = 0; i < lines.Count && !bDone; i++)
            {
                string sSection;
                if (IsSection(lines[i], out sSection))
                {
                    if (bInSection)
                    {
                        break;
                    }
                    bInSection = String.Compare(sSection, Section, true) == 0;
                    nSectionEnd = bInSection ? i + 1 : nSectionEnd;
                }
                else if (bInSection)
                {
                    if (IsKey(lines[i], Key))
                    {
                        // The key keeps the spelling it has in the file.
                        lines[i] = lines[i].Substring(0, lines[i].IndexOf('=')).Trim() + "=" + Value;
                        bDone = true;
                    }
                    else if (lines[i].Trim().Length > 0)
                    {
                        nSectionEnd = i + 1;
                    }
                }
            }

            if (!bDone)
            {
                if (nSectionEnd >= 0)
                {
                    lines.Insert(nSectionEnd, sNewLine);
                }
                else
                {
                    lines.Add("[" + Section + "]");
                    lines.Add(sNewLine);
                }
            }

            string sFolder = Path.GetDirectoryName(m_sPath);
            if (!string.IsNullOrEmpty(sFolder))
            {
                Directory.CreateDirectory(sFolder);
            }
            File.WriteAllLines(m_sPath, lines.ToArray(), new UTF8Encoding(false));
        }

        private static bool IsSection(string sLine, out string sSection)
        {
            string s = sLine.Trim();
            sSection = string.Empty;
            if (s.StartsWith("[") && s.EndsWith("]"))
            {
                sSection = s.Substring(1, s.Length - 2).Trim();
                return true;
            }
            return false;
        }

        private static bool IsKey(string sLine, string Key)
        {
            int nEqual = sLine.IndexOf('=');
            if (nEqual < 0 || sLine.TrimStart().StartsWith(";"))
            {
                return false;
            }
            return String.Compare(sLine.Substring(0, nEqual).Trim(), Key.Trim(), true) == 0;
        }
    }
}
