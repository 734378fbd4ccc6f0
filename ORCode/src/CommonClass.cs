/*
 * Reads and writes INI-style files by scanning their text, and loads five OpenApi settings from
 * Config.ini beside the executable the first time the class is used. Both public methods read the
 * whole file into lines and call FindKey, which walks the lines once and reports the key's line
 * and where the wanted section's content ends. Reading takes the text after the '=' or the
 * default; writing replaces the line, inserts into the section or appends a new section, then
 * rewrites the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ORCode
{
    /// <summary>
    /// 配置文件读写（托管实现，Mono 下没有 kernel32），以及 Config.ini 中 [OpenApi] 的账号信息
    /// </summary>
    public class CommonClass
    {
        /// <summary>
        /// These are filled once by the static initializer, in declaration order; a missing file or
        /// key leaves an empty string.
        /// </summary>
        public static string m_ApiUrl = ReadOpenApi("ApiUrl");
        public static string m_appKey = ReadOpenApi("AppKey");
        public static string m_appSecret = ReadOpenApi("AppSecret");
        public static string m_userName = ReadOpenApi("UserName");
        public static string m_userToken = ReadOpenApi("UserToken");

        private static string ReadOpenApi(string key)
        {
            StringBuilder sb = new StringBuilder(256);
            GetPrivateProfileString("OpenApi", key, "", sb, 256, Path.Combine(Application.StartupPath, "Config.ini"));
            return sb.ToString();
        }

        /// <summary>
        /// 读取 section 中 key 的值，没有时取 def；节名和键名不区分大小写
        /// </summary>
        public static int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
        {
            string value = def;
            if (File.Exists(filePath))
            {
                string[] lines = File.ReadAllLines(filePath);
                int sectionEnd;
                int index = FindKey(lines, section, key, out sectionEnd);
                // The value is the text after the first '=', so "a=b=c" yields "b=c", and
                // surrounding spaces are trimmed.
                if (index >= 0)
                    value = lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
            }
            // Clearing first means earlier contents of retVal never survive, whether or not the
            // key is found.
            retVal.Clear().Append(value);
            return value.Length;
        }

        /// <summary>
        /// 写入 section 中 key 的值，没有该键、该节或该文件时新建
        /// </summary>
        public static bool WritePrivateProfileString(string section, string key, string val, string filePath)
        {
            List<string> lines = File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath)) : new List<string>();
            int sectionEnd;
            int index = FindKey(lines, section, key, out sectionEnd);
            // The key is written as the caller spells it and replaces the old spelling; writing
            // path=/b over Path=/a leaves path=/b.
            string line = key + "=" + val;
            // Inserting at sectionEnd places the key after the section's last non-blank line,
            // ahead of any blank lines and the next header.
            if (index >= 0)
                lines[index] = line;
            else if (sectionEnd >= 0)
                lines.Insert(sectionEnd, line);
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(line);
            }
            File.WriteAllLines(filePath, lines);
            return true;
        }

        // 返回 key 所在行，没有时返回 -1；sectionEnd 为该节最后一个非空行之后，没有该节时为 -1
        private static int FindKey(IList<string> lines, string section, string key, out int sectionEnd)
        {
            sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("["))
                {
                    // A later header for the same section sets sectionEnd again, so with duplicate
                    // sections new keys go into the last one, while a key already in the first one
                    // is still found there.
                    inSection = string.Equals(line.Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                        sectionEnd = i + 1;
                }
                else if (inSection && line != "")
                {
                    // Any non-blank line extends the section, even one without '='; requiring eq >
                    // 0 means a line starting with '=' never matches a key.
                    sectionEnd = i + 1;
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return i;
                }
            }
            return -1;
        }
    }
}
