// Stand-in for the DataNet host's source-funds table: the funds record a person's source-funds tag names.
using System.Collections.Generic;
using Library;

namespace DataNetModule
{
    public class FundsList
    {
        // The host's funds records by tag (keys type, balance, rate_min).
        public static readonly Dictionary<string, Packet> Records = new Dictionary<string, Packet>();
        public int Count;
        public string type;
        public decimal balance, rate_min;

        public FundsList(string tag)
        {
            Packet record;
            if (!Records.TryGetValue(tag, out record)) return;
            Count = 1;
            type = record.GetString("type");
            balance = record.GetDecimal("balance");
            rate_min = record.GetDecimal("rate_min");
        }
    }
}
