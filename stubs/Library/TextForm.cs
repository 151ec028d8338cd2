// Stand-in for the maker's framework (Library): text <-> number for the screens and reports; rates are in percent units.
using System;
using System.Globalization;

namespace Library
{
    public static class TextForm
    {
        public static string SetDollar(decimal value, int decimals)
        {
            string s = "$" + Math.Abs(value).ToString("N" + decimals, CultureInfo.InvariantCulture);
            return value < 0 ? "-" + s : s;
        }

        public static string SetDollar(double value, int decimals) { return SetDollar((decimal)value, decimals); }

        public static string SetPercent(decimal value, int decimals)
        {
            return value.ToString("N" + decimals, CultureInfo.InvariantCulture) + "%";
        }

        public static string SetReal(decimal value, int decimals)
        {
            return value.ToString("F" + decimals, CultureInfo.InvariantCulture);
        }

        public static string SetInteger(int value) { return value.ToString(CultureInfo.InvariantCulture); }

        // Reads "$1,234.00", "3.000%", "(12)" or a plain number; anything else is 0.
        public static decimal GetDecimal(string text)
        {
            if (text == null) return 0m;
            string s = text.Replace("$", "").Replace(",", "").Replace("%", "").Trim();
            bool negative = s.StartsWith("(") && s.EndsWith(")");
            if (negative) s = s.Substring(1, s.Length - 2);
            decimal d;
            if (!decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return 0m;
            return negative ? -d : d;
        }

        public static int GetInt32(string text) { return (int)Math.Round(GetDecimal(text)); }
    }
}
