/*
 INI 文件读写
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace StockApp
{
    public class FileIni
    {
        /// <summary>
        /// 写 INI 文件：节中有该键时改写其值，没有时加上(没有该节时在文件末尾加上节)
        /// </summary>
        /// <param name="section">节</param>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        /// <param name="path">文件路径</param>
        public void WriteIni(string section, string key, string value, string path)
        {
            // The whole file is read as UTF-8 lines, edited in this list and written back at the
            // end. A missing file starts as an empty list, so the call creates it.
            List<string> lines = new List<string>();
            if (File.Exists(path))
            {
                lines.AddRange(File.ReadAllLines(path, Encoding.UTF8));
            }
            // sectionLine is the index of the matched header, or -1 while it is not found.
            // insertLine is the slot just after the section's last non-blank line, where a new key
            // goes.
            int sectionLine = -1;
            int insertLine = -1;
            bool written = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // The scan stops at the first header after the matched section, so only the
                    // first section with that name is searched.
                    if (sectionLine >= 0)
                    {
                        //已过了该节
                        break;
                    }
                    // Names are trimmed inside the brackets and compared case-sensitively: "[ Net
                    // ]" matches "Net", but "[net]" does not.
                    if (line.Substring(1, line.Length - 2).Trim() == section)
                    {
                        sectionLine = i;
                        insertLine = i + 1;
                    }
                }
                else if (sectionLine >= 0)
                {
                    // Blank lines do not move insertLine. With the lines [A], x=1, "", [B], a new
                    // key is inserted at index 2, before the blank line.
                    if (line != "")
                    {
                        insertLine = i + 1;
                    }
                    int eq = line.IndexOf('=');
                    if (eq > 0 && line.Substring(0, eq).Trim() == key)
                    {
                        lines[i] = key + "=" + value;
                        written = true;
                        break;
                    }
                }
            }
            if (!written)
            {
                if (sectionLine < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(key + "=" + value);
                }
                else
                {
                    lines.Insert(insertLine, key + "=" + value);
                }
            }
            // The file is written as UTF-8 without a BOM. Only the replaced or added line is
            // rebuilt as key=value with no spaces.
            File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
        }
    }
}
