/*
 * Reads and updates single values in an INI-style text file. Each call rereads the whole file and
 * nothing is cached between calls; a write edits the list of lines in memory and then rewrites the
 * entire file through Save. The lock is static, so calls on every instance in this process run one
 * at a time, even for different paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// INI配置文件读写（[节] 下每行一个 键=值，节名和键名不区分大小写）
    /// </summary>
    public class IniFile
    {
        /// <summary>
        /// 同一进程内读写文件的锁
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// 文件路径
        /// </summary>
        private string path;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="INIPath">文件路径</param>
        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        /// <summary>
        /// 写INI文件：改写已有的键，没有时加在节末尾，没有节时加在文件末尾
        /// </summary>
        /// <param name="Section">节名</param>
        /// <param name="Key">键名</param>
        /// <param name="Value">值</param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            lock (locker)
            {
                // A missing file starts as an empty list, so the first write creates the file with
                // one section and one key.
                List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
                int sectionLine = -1;
                // Starts at the header line so that an empty section gets the new key right below
                // its header.
                int lastLine = -1;
                for (int i = 0; i < lines.Count; i++)
                {
                    string line = lines[i].Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        if (sectionLine >= 0)
                        {
                            // Reaching any header after the matching one ends the scan, so only
                            // the first occurrence of a repeated section is searched or extended.
                            break;
                        }
                        if (IsName(line.Substring(1, line.Length - 2), Section))
                        {
                            sectionLine = i;
                            lastLine = i;
                        }
                    }
                    else if (sectionLine >= 0)
                    {
                        int index = line.IndexOf('=');
                        // index > 0 needs some key text before the first '=', so lines such as
                        // "=x" or lines without '=' never match; values may themselves contain
                        // '='.
                        if (index > 0 && IsName(line.Substring(0, index), Key))
                        {
                            // The line is rebuilt from Key as passed, so "account = 1" written
                            // with Key "Account" and Value "2" becomes "Account=2".
                            lines[i] = Key + "=" + Value;
                            Save(lines);
                            return;
                        }
                        // Blank lines do not move lastLine, so a new key goes after the last
                        // filled line: ["[A]","x=1","","[B]"] plus y=2 gives
                        // ["[A]","x=1","y=2","","[B]"].
                        if (line.Length > 0)
                        {
                            lastLine = i;
                        }
                    }
                }
                if (sectionLine < 0)
                {
                    // A new section is appended at the very end, with no blank line before it.
                    lines.Add("[" + Section + "]");
                    lines.Add(Key + "=" + Value);
                }
                else
                {
                    lines.Insert(lastLine + 1, Key + "=" + Value);
                }
                Save(lines);
            }
        }

        /// <summary>
        /// 读INI文件，文件、节或键不存在时返回空字符串
        /// </summary>
        /// <param name="Section">节名</param>
        /// <param name="Key">键名</param>
        /// <returns>值</returns>
        public string IniReadValue(string Section, string Key)
        {
            lock (locker)
            {
                if (!File.Exists(path))
                {
                    return string.Empty;
                }
                bool inSection = false;
                foreach (string raw in File.ReadAllLines(path))
                {
                    string line = raw.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        // Every header resets inSection, so if a section name repeats, the search
                        // carries on into its later occurrences as well.
                        inSection = IsName(line.Substring(1, line.Length - 2), Section);
                    }
                    else if (inSection)
                    {
                        int index = line.IndexOf('=');
                        if (index > 0 && IsName(line.Substring(0, index), Key))
                        {
                            // The value is trimmed; a line "Key=" returns an empty string, the
                            // same result as a missing key.
                            return line.Substring(index + 1).Trim();
                        }
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 比较节名或键名
        /// </summary>
        private static bool IsName(string text, string name)
        {
            // Only the file text is trimmed, not name, so a name passed with outer spaces never
            // matches.
            return string.Equals(text.Trim(), name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        private void Save(List<string> lines)
        {
            // UTF8Encoding(false) writes the file without a byte order mark.
            File.WriteAllLines(path, lines.ToArray(), new UTF8Encoding(false));
        }
    }
}
