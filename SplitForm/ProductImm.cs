/*
 * Defines the immediate product, which adds age and premium limits to ProductBase and one
 * permission check. CanEnterFactor allows factor entry only when the product has no sanction.
 */
#region Using directives

using System.Windows.Forms;
using Library;

#endregion

#region Immediate Product Support Classes

namespace SplitForm
{
    public class ProductImm : ProductBase
    {
        public int AgeMin;
        public int AgeMax;
        public decimal PremMin;
        public decimal PremMax;

        public ProductImm(RemoteItem remote_item, string root, string the_key, string p_index, string c_name, string p_name, Packet legal, bool is_internal, bool is_generic, ProdSanction sanction, int age_min, int age_max, decimal prem_min, decimal prem_max)

            : base(remote_item, root, the_key, p_index, c_name, p_name, legal, is_internal, is_generic, sanction)
        {
            AgeMin = age_min;
            AgeMax = age_max;
            PremMin = prem_min;
            PremMax = prem_max;
        }

        public bool CanEnterFactor
        {
            get
            {
                bool result = false;
                // Only Sanction None allows factor entry; High and Low both return false.
                switch (this.Sanction)
                {
                    case ProdSanction.None:
                        result = true;
                        break;
                }
                return result;
            }
        }
    }
}

#endregion
