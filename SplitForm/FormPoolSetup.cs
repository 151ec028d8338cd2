/*
 * Lists one check-box row for each record root that each remote source's profile returns, wrapping
 * the root in a PoolItem stored in the row's Tag. Rows are coloured by the item's sanction and
 * start checked from its Select flag.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SplitForm
{
    // The product pool: every product of every loaded source, checked when it may be offered; OK keeps the checks.
    public class FormPoolSetup : FormList
    {
        public FormPoolSetup(float font_factor, ArrayList remote_list)
            : base(font_factor, "Product Pool", new string[] { "Company", "Product", "Type", "Source" })
        {
            List.CheckBoxes = true;
            foreach (RemoteItem remote in remote_list)
            {
                foreach (string root in remote.Profile.ListRecord(string.Empty))
                {
                    PoolItem pool = new PoolItem(remote, root);
                    ListViewItem item = List.Items.Add(pool.CompanyName);
                    item.SubItems.AddRange(new string[] { pool.ProductName, remote.Profile.GetString(root + ".Type"), remote.RName });
                    // The sanction, cast to int, indexes the colour table.
                    item.ForeColor = PoolItem.ColorProduct[(int)pool.Sanction];
                    item.Checked = pool.Select;
                    item.Tag = pool;
                }
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Only OK writes the checks back; any other close leaves every PoolItem's Select as it
            // was.
            if (DialogResult == DialogResult.OK)
            {
                foreach (ListViewItem item in List.Items)
                {
                    ((PoolItem)item.Tag).Select = item.Checked;
                }
            }
            base.OnFormClosed(e);
        }
    }
}
