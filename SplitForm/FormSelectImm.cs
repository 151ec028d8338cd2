/*
 * Fills one row per product with its company, the Row columns and the product's key in the Tag,
 * coloured by sanction, and preselects the row whose key matches the key passed in. A double-click
 * closes with OK, and KeySelected reads the selected row's key back.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Library;

namespace SplitForm
{
    // Picks one immediate annuity from the products offered; KeySelected is the chosen product's key.
    public class FormSelectImm : FormList
    {
        /// <summary>
        /// KeySelected returns this when no row is selected, so closing with nothing picked keeps
        /// the starting key.
        /// </summary>
        private string key_start;

        public FormSelectImm(float font_factor, ArrayList products, string key)
            : this(font_factor, products, key, "Select Immediate Annuity", new string[] { "Company", "Product", "Issue Ages", "Premium" })
        {
        }

        /// <summary>
        /// Row is virtual and is called here, so a subclass such as FormSelectDef supplies its own
        /// columns through this constructor.
        /// </summary>
        protected FormSelectImm(float font_factor, ArrayList products, string key, string caption, string[] columns)
            : base(font_factor, caption, columns)
        {
            key_start = key;
            foreach (ProductBase product in products)
            {
                ListViewItem item = List.Items.Add(product.CompanyName);
                item.SubItems.AddRange(Row(product));
                item.Tag = product.TheKey;
                item.ForeColor = PoolItem.ColorProduct[(int)product.Sanction];
                item.Selected = product.TheKey == key;
            }
            List.DoubleClick += delegate { DialogResult = DialogResult.OK; };
        }

        protected virtual string[] Row(ProductBase product)
        {
            ProductImm imm = (ProductImm)product;
            // Ages and premiums are shown as ranges, such as "60 to 85".
            return new string[] { imm.ProductName, imm.AgeMin + " to " + imm.AgeMax, TextForm.SetDollar(imm.PremMin, 0) + " to " + TextForm.SetDollar(imm.PremMax, 0) };
        }

        public string KeySelected
        {
            get { return List.SelectedItems.Count > 0 ? (string)List.SelectedItems[0].Tag : key_start; }
        }
    }
}
