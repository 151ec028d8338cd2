// Stand-in for the DataNet host's submitted thumbnail: a small document of stacked and gridded items, written as XML markup.
using System.Collections.Generic;
using System.Security;
using System.Text;

namespace DataNetModule
{
    public enum ThumbXAlign { Right }
    public enum ThumbYAlign { Top }

    public abstract class ThumbItem
    {
        public abstract string Markup();

        public static string DocumentOut(ThumbItem item) { return "<Thumbnail>" + item.Markup() + "</Thumbnail>"; }

        protected static string Element(string name, string attributes, string text)
        {
            return "<" + name + attributes + ">" + SecurityElement.Escape(text ?? "") + "</" + name + ">";
        }
    }

    public class ThumbStack : ThumbItem
    {
        private readonly List<ThumbItem> items = new List<ThumbItem>();

        public void Add(ThumbItem item) { items.Add(item); }

        public override string Markup()
        {
            StringBuilder sb = new StringBuilder("<Stack>");
            foreach (ThumbItem item in items) sb.Append(item.Markup());
            return sb.Append("</Stack>").ToString();
        }
    }

    public class ThumbGrid : ThumbItem
    {
        private readonly SortedDictionary<long, string> cells = new SortedDictionary<long, string>();
        private readonly SortedDictionary<int, int> widths = new SortedDictionary<int, int>();

        public void Set(ThumbItem item, int col, int row) { Set(item, col, row, ""); }

        public void Set(ThumbItem item, int col, int row, ThumbXAlign x, ThumbYAlign y)
        {
            Set(item, col, row, " align=\"" + x + "\" valign=\"" + y + "\"");
        }

        private void Set(ThumbItem item, int col, int row, string align)
        {
            cells[((long)row << 32) + col] = "<Cell col=\"" + col + "\" row=\"" + row + "\"" + align + ">" + item.Markup() + "</Cell>";
        }

        public void FixedWidth(int col, int px) { widths[col] = px; }

        public override string Markup()
        {
            StringBuilder sb = new StringBuilder("<Grid>");
            foreach (KeyValuePair<int, int> w in widths) sb.Append("<Column col=\"" + w.Key + "\" width=\"" + w.Value + "\"/>");
            foreach (string cell in cells.Values) sb.Append(cell);
            return sb.Append("</Grid>").ToString();
        }
    }

    public class ThumbHeading : ThumbItem
    {
        private readonly string text;
        public ThumbHeading(string text) { this.text = text; }
        public override string Markup() { return Element("Heading", "", text); }
    }

    public class ThumbLabel : ThumbItem
    {
        private readonly string text;
        public ThumbLabel(string text) { this.text = text; }
        public override string Markup() { return Element("Label", "", text); }
    }

    public class ThumbText : ThumbItem
    {
        private readonly string text;
        private readonly int size;
        public ThumbText(string text) : this(text, 0) { }
        public ThumbText(string text, int size) { this.text = text; this.size = size; }
        public override string Markup() { return Element("Text", size > 0 ? " size=\"" + size + "\"" : "", text); }
    }

    public class ThumbLink : ThumbItem
    {
        private readonly string text, tip, action;
        public ThumbLink(string text, string tip, string action) { this.text = text; this.tip = tip; this.action = action; }
        public override string Markup()
        {
            return Element("Link", " tip=\"" + SecurityElement.Escape(tip) + "\" action=\"" + SecurityElement.Escape(action) + "\"", text);
        }
    }
}
