// Stand-in for the maker's framework (Library): the RTF report template (tokens, logic sections, tables) laid out on a Canvas.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Library
{
    public class TemplateInfo
    {
        public Packet Comments = new Packet();
        public int PageXSize;
        public int PageYSize;
    }

    // The RTF subset read: {\fonttbl}, \f \fs \b \i \ul \plain, \pard \ql \qc \qr \li, \par \line \page \tab, \'hh,
    // tables (\trowd \cellx \cell \row), pictures as {\field{\*\fldinst INCLUDEPICTURE "file"}} sized by \picwgoal \pichgoal.
    // Template marks: {\info{\doccomm Key=Value;...}} comments, {\*\if $Token}...{\*\endif} kept only when $Token was set,
    // {\*\table NAME rows1 rows2}header{\*\row row-definition}{\*\endtable} filled by DoTable, rows1 on the first page, rows2 after.
    public class Template
    {
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        private readonly List<string> rows = new List<string>();
        private string text = "";

        public TemplateInfo FileRead(string file)
        {
            text = File.ReadAllText(file, Encoding.GetEncoding(1252));
            tokens.Clear();
            rows.Clear();
            TemplateInfo info = new TemplateInfo { PageXSize = Number(@"\\paperw(\d+)", 12240), PageYSize = Number(@"\\paperh(\d+)", 15840) };
            Match comments = Regex.Match(text, @"\{\\doccomm\s*([^}]*)\}");
            foreach (string pair in comments.Groups[1].Value.Split(';'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0) info.Comments[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
            }
            return info;
        }

        public void SubToken(string token, string value) { tokens[token] = value; }

        public void DoLogic()
        {
            Regex inner = new Regex(@"\{\\\*\\if\s+(\$\w+)\}((?:(?!\{\\\*\\if\s).)*?)\{\\\*\\endif\}", RegexOptions.Singleline);
            for (string last = null; last != text;)
            {
                last = text;
                text = inner.Replace(text, m => tokens.ContainsKey(m.Groups[1].Value) ? m.Groups[2].Value : "");
            }
        }

        public void DoSub()
        {
            text = Regex.Replace(text, @"\$[A-Za-z0-9]+", m => tokens.ContainsKey(m.Value) ? tokens[m.Value] : m.Value);
        }

        public void TableClear() { rows.Clear(); }

        // One row of '~'-separated cells; "" is a blank row.
        public void TableEntry(string row) { rows.Add(row); }

        public void DoTable(string name)
        {
            Regex table = new Regex(@"\{\\\*\\table\s+" + name + @"\s*(\d*)\s*(\d*)\}(.*?)\{\\\*\\row\s*(.*?)\}\s*\{\\\*\\endtable\}", RegexOptions.Singleline);
            text = table.Replace(text, m =>
            {
                int first = m.Groups[1].Value.Length > 0 ? int.Parse(m.Groups[1].Value) : int.MaxValue;
                int next = m.Groups[2].Value.Length > 0 ? int.Parse(m.Groups[2].Value) : first;
                StringBuilder sb = new StringBuilder(m.Groups[3].Value);
                for (int i = 0, onPage = 0; i < rows.Count; i++, onPage++)
                {
                    if (onPage == (i == onPage ? first : next))
                    {
                        sb.Append("\\page ").Append(m.Groups[3].Value);
                        onPage = 0;
                    }
                    sb.Append(m.Groups[4].Value).Append("\\intbl ");
                    if (rows[i].Length > 0) sb.Append(string.Join("\\cell ", rows[i].Split('~'))).Append("\\cell ");
                    sb.Append("\\row\r\n");
                }
                return sb.ToString();
            });
        }

        public void ToCanvas(Canvas canvas)
        {
            Dictionary<int, string> fonts = new Dictionary<int, string>();
            Stack<State> stack = new Stack<State>();
            State state = new State();
            StringBuilder run = new StringBuilder();
            List<string> cells = new List<string>();
            List<int> edges = new List<int>();
            bool inRow = false;
            canvas.CursorY = canvas.MarginTop;

            Action apply = () =>
            {
                canvas.FontName = fonts.ContainsKey(state.Font) ? fonts[state.Font] : "Times New Roman";
                canvas.FontSize = state.Size / 2;
                canvas.FontBold = state.Bold;
                canvas.FontItalic = state.Italic;
                canvas.FontUnder = state.Under;
                canvas.Justify = state.Justify;
                canvas.MarginIndent = state.Indent;
            };
            Action flush = () =>
            {
                if (run.Length == 0) return;
                string piece = run.ToString().Replace("{Bullet}", "\u2022");
                run.Clear();
                if (inRow)
                {
                    cells[cells.Count - 1] += piece;
                    return;
                }
                apply();
                canvas.PutText(piece);
            };

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '{')
                {
                    int end = GroupEnd(i);
                    string group = text.Substring(i, end - i + 1);
                    if (Regex.IsMatch(group, @"^\{\\(\*|fonttbl|info|colortbl|stylesheet|field)"))
                    {
                        flush();
                        if (group.StartsWith("{\\fonttbl"))
                            foreach (Match f in Regex.Matches(group, @"\\f(\d+)(?:\\[a-z]+\d*)*\s*([^;{}\\]+);")) fonts[int.Parse(f.Groups[1].Value)] = f.Groups[2].Value.Trim();
                        Match picture = Regex.Match(group, "^\\{\\\\field.*INCLUDEPICTURE\\s+\"([^\"]*)\"", RegexOptions.Singleline);
                        if (picture.Success)
                            canvas.PutImage(picture.Groups[1].Value.Replace("\\\\", "\\").Replace("\\\\", "\\"), Number(group, @"\\picwgoal(\d+)", 4320), Number(group, @"\\pichgoal(\d+)", 3240));
                        i = end;
                        continue;
                    }
                    flush();
                    stack.Push(state);
                    state = state.Copy();
                }
                else if (c == '}')
                {
                    flush();
                    if (stack.Count > 0) state = stack.Pop();
                }
                else if (c == '\\')
                {
                    Match word = Regex.Match(text.Substring(i, Math.Min(40, text.Length - i)), @"^\\(?:([a-z]+)(-?\d+)? ?|'([0-9a-fA-F]{2})|(.))", RegexOptions.Singleline);
                    i += word.Length - 1;
                    if (word.Groups[3].Success) run.Append((char)int.Parse(word.Groups[3].Value, NumberStyles.HexNumber));
                    else if (word.Groups[4].Success) run.Append(word.Groups[4].Value == "~" ? " " : word.Groups[4].Value == "\r" || word.Groups[4].Value == "\n" ? "" : word.Groups[4].Value);
                    if (!word.Groups[1].Success) continue;
                    int value = word.Groups[2].Success ? int.Parse(word.Groups[2].Value) : 1;
                    switch (word.Groups[1].Value)
                    {
                        case "tab": run.Append("    "); continue;
                        case "bullet": run.Append('\u2022'); continue;
                    }
                    flush();
                    switch (word.Groups[1].Value)
                    {
                        case "f": state.Font = value; break;
                        case "fs": state.Size = value; break;
                        case "b": state.Bold = value != 0; break;
                        case "i": state.Italic = value != 0; break;
                        case "ul": state.Under = value != 0; break;
                        case "ulnone": state.Under = false; break;
                        case "plain": state.Font = 0; state.Size = 24; state.Bold = state.Italic = state.Under = false; break;
                        case "pard": state.Justify = 0; state.Indent = 0; break;
                        case "ql": state.Justify = 0; break;
                        case "qc": state.Justify = 1; break;
                        case "qr": state.Justify = 2; break;
                        case "li": state.Indent = value; break;
                        case "par":
                        case "line": apply(); canvas.NewParagraph(); break;
                        case "page": canvas.NewPage(); break;
                        case "trowd": inRow = true; cells.Clear(); cells.Add(""); edges.Clear(); break;
                        case "cellx": edges.Add(value); break;
                        case "cell": cells.Add(""); break;
                        case "row":
                            cells.RemoveAt(cells.Count - 1);
                            apply();
                            canvas.PutRow(cells.ToArray(), edges.ToArray());
                            inRow = false;
                            break;
                    }
                }
                else if (c != '\r' && c != '\n') run.Append(c);
            }
            flush();
        }

        private int GroupEnd(int start)
        {
            for (int i = start, depth = 0; i < text.Length; i++)
            {
                if (text[i] == '\\') i++;
                else if (text[i] == '{') depth++;
                else if (text[i] == '}' && --depth == 0) return i;
            }
            return text.Length - 1;
        }

        private int Number(string pattern, int fallback) { return Number(text, pattern, fallback); }

        private static int Number(string source, string pattern, int fallback)
        {
            Match m = Regex.Match(source, pattern);
            return m.Success ? int.Parse(m.Groups[1].Value) : fallback;
        }

        private class State
        {
            public int Font, Size = 24, Justify, Indent;
            public bool Bold, Italic, Under;
            public State Copy() { return (State)MemberwiseClone(); }
        }
    }
}
