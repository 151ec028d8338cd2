// Stand-in for the maker's framework (Library): a Token=Value settings file; lookups fall back to the Parent chain.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Library
{
    public class InitFile
    {
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public InitFile Parent;

        public string this[string token]
        {
            get
            {
                string v;
                if (tokens.TryGetValue(token, out v)) return v;
                return Parent != null ? Parent[token] : "";
            }
            set { tokens[token] = value ?? ""; }
        }

        public void FileLoad(string path) { FileText(File.Exists(path) ? File.ReadAllText(path) : ""); }

        public void FileSave(string path)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in tokens)
                sb.Append(kv.Key).Append('=').Append(kv.Value.Replace("\\", "\\\\").Replace("\r", "").Replace("\n", "\\n")).Append("\r\n");
            File.WriteAllText(path, sb.ToString());
        }

        // Reads Token=Value lines (\n a line break, \\ a backslash); blank lines and lines starting with ';' are skipped.
        public void FileText(string text)
        {
            tokens.Clear();
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.TrimEnd('\r');
                int eq = line.IndexOf('=');
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith(";") || eq <= 0) continue;
                tokens[line.Substring(0, eq).Trim()] = Regex.Replace(line.Substring(eq + 1), @"\\[\\n]", m => m.Value == "\\n" ? "\r\n" : "\\");
            }
        }

        // The file's own tokens, in the order read.
        internal IEnumerable<string> Tokens { get { return tokens.Keys; } }

        public bool Exists(string token) { return tokens.ContainsKey(token) || (Parent != null && Parent.Exists(token)); }
        public string GetString(string token) { return this[token]; }
        public int GetInt32(string token) { return Packet.AsInt32(this[token]); }
        public decimal GetDecimal(string token) { return Packet.AsDecimal(this[token]); }
        public bool GetBoolean(string token) { return Packet.AsBoolean(this[token]); }

        public void TokenSet(string token, object value) { this[token] = Convert.ToString(value, CultureInfo.InvariantCulture); }
        public void TokenClear() { tokens.Clear(); }
        public void TokenClear(string token) { tokens.Remove(token); }

        public string TokenAssert(string token)
        {
            if (!Exists(token)) throw new Exception("Missing setting \"" + token + "\"");
            return token;
        }

        // Window placement kept under the form's name.
        public void FormLoad(Form form)
        {
            string key = "Form" + form.Name;
            if (!Exists(key)) return;
            string[] p = GetString(key).Split(',');
            if (p.Length != 4) return;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new System.Drawing.Rectangle(Packet.AsInt32(p[0]), Packet.AsInt32(p[1]), Packet.AsInt32(p[2]), Packet.AsInt32(p[3]));
        }

        public void FormSave(Form form)
        {
            if (form.WindowState != FormWindowState.Normal) return;
            System.Drawing.Rectangle b = form.Bounds;
            TokenSet("Form" + form.Name, b.X + "," + b.Y + "," + b.Width + "," + b.Height);
        }
    }
}
