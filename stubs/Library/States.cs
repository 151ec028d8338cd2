// Stand-in for the maker's framework (Library): the US states list for the state drop-downs, and the payment modes.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Library
{
    public enum ModeMT
    {
        Annual = 0,
        SemiAnnual = 1,
        Quarterly = 2,
        Monthly = 3
    }

    public class StateItem
    {
        public string StateCode;
        public string StateName;

        public StateItem(string code, string name)
        {
            StateCode = code;
            StateName = name;
        }

        public override string ToString() { return StateName; }
    }

    public class StateList
    {
        private static readonly string[] States =
        {
            "AL=Alabama", "AK=Alaska", "AZ=Arizona", "AR=Arkansas", "CA=California", "CO=Colorado", "CT=Connecticut",
            "DE=Delaware", "DC=District of Columbia", "FL=Florida", "GA=Georgia", "HI=Hawaii", "ID=Idaho", "IL=Illinois",
            "IN=Indiana", "IA=Iowa", "KS=Kansas", "KY=Kentucky", "LA=Louisiana", "ME=Maine", "MD=Maryland",
            "MA=Massachusetts", "MI=Michigan", "MN=Minnesota", "MS=Mississippi", "MO=Missouri", "MT=Montana",
            "NE=Nebraska", "NV=Nevada", "NH=New Hampshire", "NJ=New Jersey", "NM=New Mexico", "NY=New York",
            "NC=North Carolina", "ND=North Dakota", "OH=Ohio", "OK=Oklahoma", "OR=Oregon", "PA=Pennsylvania",
            "RI=Rhode Island", "SC=South Carolina", "SD=South Dakota", "TN=Tennessee", "TX=Texas", "UT=Utah",
            "VT=Vermont", "VA=Virginia", "WA=Washington", "WV=West Virginia", "WI=Wisconsin", "WY=Wyoming"
        };

        private readonly List<StateItem> items = new List<StateItem>();
        public string Default = "";

        public StateList()
        {
            foreach (string s in States) items.Add(new StateItem(s.Substring(0, 2), s.Substring(3)));
        }

        // A token named by a state code renames that state; an empty value takes it off the list.
        public void Override(InitFile init)
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                if (!init.Exists(items[i].StateCode)) continue;
                string name = init.GetString(items[i].StateCode).Trim();
                if (name.Length == 0) items.RemoveAt(i);
                else items[i].StateName = name;
            }
        }

        // Fills the drop-down with the states and selects the default one (else the first).
        public void DropFill(ComboBox drop)
        {
            drop.Items.Clear();
            int selected = 0;
            foreach (StateItem item in items)
            {
                if (string.Compare(item.StateCode, Default, true) == 0) selected = drop.Items.Count;
                drop.Items.Add(new StateItem(item.StateCode, item.StateName));
            }
            if (drop.Items.Count > 0) drop.SelectedIndex = selected;
        }
    }
}
