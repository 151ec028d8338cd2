// Stand-in for the maker's framework (Library): the product profile database read from <Profile> XML, addressed by dotted paths.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Library
{
    // Markup: <Profile><Product Key="rec" Field="..."><Sub Qualifier="q" Field="..."/></Product></Profile> gives the paths
    // "rec.Field" and "rec.Sub(q).Field"; a value written yyyy-MM-dd is a DateTime, any other value is text.
    public class ProdProfile
    {
        private readonly SortedDictionary<string, object> data = new SortedDictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public string Root = "";

        // Appends the records of the markup; a record already present takes the new values.
        public void MarkupIn(string xml, string root)
        {
            foreach (XmlNode node in Packet.MarkupRoot(xml, root).ChildNodes)
            {
                XmlElement record = node as XmlElement;
                if (record != null)
                {
                    ReadFields(record, record.GetAttribute("Key"), "Key");
                }
            }
        }

        private void ReadFields(XmlElement element, string path, string skip)
        {
            foreach (XmlAttribute attribute in element.Attributes)
            {
                if (attribute.Name != skip)
                {
                    DateTime date;
                    if (DateTime.TryParseExact(attribute.Value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    {
                        data[path + "." + attribute.Name] = date;
                    }
                    else
                    {
                        data[path + "." + attribute.Name] = attribute.Value;
                    }
                }
            }
            foreach (XmlNode node in element.ChildNodes)
            {
                XmlElement sub = node as XmlElement;
                if (sub != null)
                {
                    ReadFields(sub, path + "." + sub.Name + "(" + sub.GetAttribute("Qualifier") + ")", "Qualifier");
                }
            }
        }

        private string Full(string path)
        {
            if (Root.Length == 0)
            {
                return path;
            }
            return path.Length == 0 ? Root : Root + "." + path;
        }

        private static bool Under(string key, string path)
        {
            return path.Length == 0 || (key.Length > path.Length && key[path.Length] == '.' && key.StartsWith(path, StringComparison.OrdinalIgnoreCase));
        }

        // The names one level below the path ("" = the records), in order.
        public string[] ListRecord(string path)
        {
            string full = Full(path);
            List<string> names = new List<string>();
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string key in data.Keys)
            {
                if (Under(key, full))
                {
                    string rest = full.Length == 0 ? key : key.Substring(full.Length + 1);
                    int depth = 0, end = 0;
                    while (end < rest.Length && (rest[end] != '.' || depth > 0))
                    {
                        depth += rest[end] == '(' ? 1 : rest[end] == ')' ? -1 : 0;
                        end++;
                    }
                    if (seen.Add(rest.Substring(0, end)))
                    {
                        names.Add(rest.Substring(0, end));
                    }
                }
            }
            return names.ToArray();
        }

        // Removes the record or field at the path with everything below it ("" = the current Root).
        public void DropRecord(string path)
        {
            string full = Full(path);
            foreach (string key in new List<string>(data.Keys))
            {
                if (string.Compare(key, full, true) == 0 || (full.Length > 0 && Under(key, full)))
                {
                    data.Remove(key);
                }
            }
        }

        public bool Exists(string path)
        {
            return data.ContainsKey(Full(path));
        }

        public object GetData(string path)
        {
            object value;
            return data.TryGetValue(Full(path), out value) ? value : null;
        }

        public void SetData(string path, object value)
        {
            data[Full(path)] = value;
        }

        public string GetString(string path) { return Packet.AsString(GetData(path)); }
        public int GetInt32(string path) { return Packet.AsInt32(GetData(path)); }
        public decimal GetDecimal(string path) { return Packet.AsDecimal(GetData(path)); }
        public bool GetBoolean(string path) { return Packet.AsBoolean(GetData(path)); }
    }
}
