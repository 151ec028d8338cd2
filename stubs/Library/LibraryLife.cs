// Stand-in for the maker's framework (LibraryLife): person names and the life-insurance codes of a client and an account.
namespace LibraryLife
{
    public enum Sex
    {
        MALE = 0,
        FEMALE = 1
    }

    public enum LifeType
    {
        NQ = 0,
        Q = 1
    }

    public enum Targeting
    {
        PRINCIPAL = 0,
        ACCOUNT = 1
    }

    public static class PersonName
    {
        // "First Middle Last", leaving out empty parts.
        public static string NameFull(string first, string middle, string last)
        {
            return Join(Join(first, middle, " "), last, " ");
        }

        // "Last, First Middle", leaving out empty parts.
        public static string NameFullReverse(string first, string middle, string last)
        {
            return Join(last, Join(first, middle, " "), ", ");
        }

        private static string Join(string a, string b, string separator)
        {
            a = (a ?? "").Trim();
            b = (b ?? "").Trim();
            if (a.Length == 0) return b;
            return b.Length == 0 ? a : a + separator + b;
        }
    }
}
