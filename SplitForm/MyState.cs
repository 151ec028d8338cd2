using System;
using System.Windows.Forms;
using Library;

namespace SplitForm
{
    // The client's state of residence, which decides the products that may be offered.
    public class MyState
    {
        public string Default = string.Empty;
        public string StateCode = string.Empty;

        public bool Changed(StateItem item)
        {
            // A null item stands for the default state.
            string code = item == null ? Default : item.StateCode;
            // Case is ignored, so a change in letter case alone is not reported, though the new
            // spelling is kept.
            bool changed = string.Compare(code, StateCode, true) != 0;
            StateCode = code;
            return changed;
        }

        // The drop-down's item of the state code; the default state's item, else the first, when none matches.
        public StateItem GetStateItem(ComboBox drop, string code)
        {
            StateItem found = null;
            foreach (string wanted in new string[] { code, Default })
            {
                foreach (object item in drop.Items)
                {
                    // Once found is set it is kept, so a match on the code wins over one on
                    // Default.
                    if (found == null && item is StateItem && string.Compare(((StateItem)item).StateCode, wanted, true) == 0)
                    {
                        found = (StateItem)item;
                    }
                }
            }
            if (found == null && drop.Items.Count > 0)
            {
                // Null when the list is empty or its first item is not a StateItem.
                found = drop.Items[0] as StateItem;
            }
            return found;
        }
    }
}
