/*
 * Reuses FormSelectImm's list, selection and KeySelected, changing only the caption, the columns
 * and the row text; each product passed must be a ProductDef, since Row casts it.
 */
using System;
using System.Collections;
using Library;

namespace SplitForm
{
    // Picks one deferred annuity from the products offered; KeySelected is the chosen product's key.
    public class FormSelectDef : FormSelectImm
    {
        public FormSelectDef(float font_factor, ArrayList products, string key)
            : base(font_factor, products, key, "Select Deferred Annuity", new string[] { "Company", "Product", "Class", "Rate", "Guaranteed", "Surrender Charge" })
        {
        }

        protected override string[] Row(ProductBase product)
        {
            ProductDef def = (ProductDef)product;
            // The rate gets three decimals, and the guarantee and surrender periods get a " Years"
            // suffix.
            return new string[] { def.ProductName, def.TheClass, TextForm.SetPercent(def.IRate, 3), def.YearGuar + " Years", def.YearSurr + " Years" };
        }
    }
}
