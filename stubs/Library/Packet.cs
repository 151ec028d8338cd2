// Stand-in for the maker's framework (Library): the key/value bag passed between host, dialog and plug-ins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;
using System.Xml;

namespace Library
{
    public class Packet
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<object>> arrays = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);
        public object Tag;

        public object this[string key]
        {
            get { object v; return values.TryGetValue(key, out v) ? v : null; }
            set { values[key] = value; }
        }

        public object this[string key, int index]
        {
            get
            {
                List<object> a;
                return arrays.TryGetValue(key, out a) && index >= 0 && index < a.Count ? a[index] : null;
            }
            set
            {
                List<object> a;
                if (!arrays.TryGetValue(key, out a)) arrays[key] = a = new List<object>();
                while (a.Count <= index) a.Add(null);
                a[index] = value;
            }
        }

        public string GetString(string key) { return AsString(this[key]); }
        public string GetString(string key, int index) { return AsString(this[key, index]); }
        public int GetInt32(string key) { return AsInt32(this[key]); }
        public int GetInt32(string key, int index) { return AsInt32(this[key, index]); }
        public decimal GetDecimal(string key) { return AsDecimal(this[key]); }
        public decimal GetDecimal(string key, int index) { return AsDecimal(this[key, index]); }
        public double GetDouble(string key, int index) { return (double)AsDecimal(this[key, index]); }
        public bool GetBoolean(string key) { return AsBoolean(this[key]); }
        public DateTime GetDateTime(string key) { return AsDateTime(this[key]); }
        public Packet GetPacket(string key) { return this[key] as Packet ?? new Packet(); }
        public Packet GetPacket(string key, int index) { return this[key, index] as Packet ?? new Packet(); }
        public byte[] GetFile(string key) { return this[key] as byte[] ?? new byte[0]; }

        public bool TestValue(string key) { return values.ContainsKey(key); }
        public bool TestArray(string key) { return arrays.ContainsKey(key); }
        public int SizeArray(string key) { List<object> a; return arrays.TryGetValue(key, out a) ? a.Count : 0; }

        public string[] ListValue() { return new List<string>(values.Keys).ToArray(); }

        public void DropValue(string key) { values.Remove(key); arrays.Remove(key); }

        public void DropPacket(Packet other)
        {
            foreach (string k in other.values.Keys) values.Remove(k);
            foreach (string k in other.arrays.Keys) arrays.Remove(k);
        }

        public void Reset() { values.Clear(); arrays.Clear(); }

        public void Import(Packet other) { Import(other, true); }

        // Copies every value and array of the other packet in, replacing values of the same key.
        public void Import(Packet other, bool replace)
        {
            if (other == null) return;
            foreach (KeyValuePair<string, object> kv in other.values)
                if (replace || !values.ContainsKey(kv.Key)) values[kv.Key] = kv.Value;
            foreach (KeyValuePair<string, List<object>> kv in other.arrays)
                if (replace || !arrays.ContainsKey(kv.Key)) arrays[kv.Key] = new List<object>(kv.Value);
        }

        // The packet's contents as XML items; callers wrap them in <Packet>...</Packet>.
        public string MarkupOut(bool indent)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in values)
                ItemOut(sb, "Name=\"" + SecurityElement.Escape(kv.Key) + "\"", kv.Value);
            foreach (KeyValuePair<string, List<object>> kv in arrays)
            {
                sb.Append("<Array Name=\"").Append(SecurityElement.Escape(kv.Key)).Append("\" Size=\"").Append(kv.Value.Count).Append("\">\r\n");
                for (int i = 0; i < kv.Value.Count; i++)
                    if (kv.Value[i] != null) ItemOut(sb, "Index=\"" + i + "\"", kv.Value[i]);
                sb.Append("</Array>\r\n");
            }
            return sb.ToString();
        }

        private static void ItemOut(StringBuilder sb, string attr, object value)
        {
            if (value == null) return;
            string type, text;
            if (value is Packet)
            {
                sb.Append("<Item ").Append(attr).Append(" Type=\"Packet\">\r\n").Append(((Packet)value).MarkupOut(false)).Append("</Item>\r\n");
                return;
            }
            if (value is byte[]) { type = "File"; text = Convert.ToBase64String((byte[])value); }
            else if (value is DateTime) { type = "DateTime"; text = ((DateTime)value).ToString("o", CultureInfo.InvariantCulture); }
            else if (value is bool) { type = "Boolean"; text = value.ToString(); }
            else if (value is int) { type = "Int32"; text = value.ToString(); }
            else if (value is decimal) { type = "Decimal"; text = ((decimal)value).ToString(CultureInfo.InvariantCulture); }
            else if (value is double) { type = "Double"; text = ((double)value).ToString("R", CultureInfo.InvariantCulture); }
            else { type = "String"; text = AsString(value); }
            sb.Append("<Item ").Append(attr).Append(" Type=\"").Append(type).Append("\">").Append(SecurityElement.Escape(text)).Append("</Item>\r\n");
        }

        // Reads text made by MarkupOut inside a root element named root.
        public void MarkupIn(string xml, string root)
        {
            ReadItems(MarkupRoot(xml, root));
        }

        // The root element of the markup, which must be named root.
        internal static XmlElement MarkupRoot(string xml, string root)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlElement top = doc.DocumentElement;
            if (top == null || string.Compare(top.Name, root, true) != 0)
                throw new Exception("Markup has no <" + root + "> root");
            return top;
        }

        private void ReadItems(XmlElement parent)
        {
            foreach (XmlNode n in parent.ChildNodes)
            {
                XmlElement e = n as XmlElement;
                if (e == null) continue;
                if (e.Name == "Item") this[e.GetAttribute("Name")] = ItemIn(e);
                else if (e.Name == "Array")
                {
                    string key = e.GetAttribute("Name");
                    int size;
                    if (int.TryParse(e.GetAttribute("Size"), out size) && size > 0) this[key, size - 1] = this[key, size - 1];
                    else arrays[key] = new List<object>();
                    foreach (XmlNode c in e.ChildNodes)
                        if (c is XmlElement)
                            this[key, int.Parse(((XmlElement)c).GetAttribute("Index"))] = ItemIn((XmlElement)c);
                }
            }
        }

        private static object ItemIn(XmlElement e)
        {
            string text = e.InnerText;
            switch (e.GetAttribute("Type"))
            {
                case "Packet": Packet p = new Packet(); p.ReadItems(e); return p;
                case "File": return Convert.FromBase64String(text);
                case "DateTime": return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                case "Boolean": return bool.Parse(text);
                case "Int32": return int.Parse(text, CultureInfo.InvariantCulture);
                case "Decimal": return decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
                case "Double": return double.Parse(text, CultureInfo.InvariantCulture);
                default: return text;
            }
        }

        internal static string AsString(object v)
        {
            if (v == null) return "";
            if (v is DateTime) return ((DateTime)v).ToString("d", CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        internal static decimal AsDecimal(object v)
        {
            if (v == null || v is Packet || v is byte[]) return 0m;
            if (v is bool) return (bool)v ? 1m : 0m;
            if (v is string) return TextForm.GetDecimal((string)v);
            try { return Convert.ToDecimal(v, CultureInfo.InvariantCulture); }
            catch (Exception) { return 0m; }
        }

        internal static int AsInt32(object v) { return (int)Math.Round(AsDecimal(v)); }

        internal static bool AsBoolean(object v)
        {
            if (v is bool) return (bool)v;
            if (v is string)
            {
                string s = ((string)v).Trim();
                bool b;
                if (bool.TryParse(s, out b)) return b;
                return string.Compare(s, "yes", true) == 0 || AsDecimal(s) != 0m;
            }
            return AsDecimal(v) != 0m;
        }

        internal static DateTime AsDateTime(object v)
        {
            if (v is DateTime) return (DateTime)v;
            DateTime d;
            if (v is string && DateTime.TryParse((string)v, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            return DateTime.MinValue;
        }
    }
}
