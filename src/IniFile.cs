using System.Collections.Generic;
using System.IO;

namespace IniRW
{
    public class IniFile
    {
        public string path;

        public IniFile(string INIPath)
        {
            this.path = INIPath;
        }

        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = this.ReadLines();
            int end;
            int index = this.FindKey(lines, Section, Key, out end);

            if (index >= 0)
            {
                lines[index] = Key + "=" + Value;
            }
            else
            {
                if (end < 0)
                {
                    lines.Add("[" + Section + "]");
                    end = lines.Count;
                }
                lines.Insert(end, Key + "=" + Value);
            }
            File.WriteAllLines(this.path, lines.ToArray());
        }

        public string IniReadValue(string Section, string Key)
        {
            List<string> lines = this.ReadLines();
            int end;
            int index = this.FindKey(lines, Section, Key, out end);

            if (index < 0)
                return "";
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        List<string> ReadLines()
        {
            if (!File.Exists(this.path))
                return new List<string>();
            return new List<string>(File.ReadAllLines(this.path));
        }

        // Returns the line of Key in Section, or -1; end is the line after the section's last entry, or -1 when the section is absent.
        int FindKey(List<string> lines, string Section, string Key, out int end)
        {
            bool inSection = false;
            end = -1;

            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = line.Substring(1, line.Length - 2).Trim() == Section;
                    if (inSection)
                        end = i + 1;
                }
                else if (inSection && line.Length > 0)
                {
                    end = i + 1;
                    int eq = line.IndexOf('=');
                    if (eq > 0 && line.Substring(0, eq).Trim() == Key)
                        return i;
                }
            }
            return -1;
        }
    }
}
