/*
 * Shared base for the deferred and immediate product definitions. The constructor copies identity
 * and status values into public fields once, so those fields do not follow later changes to the
 * profile. TheClass and TheType, by contrast, read the record's Class and Type from the remote
 * profile through Remote and Root on every call. Compare gives the ordering used between products:
 * internal ones first, then by company name, class and product name.
 */
#region Using directives

using System;
using System.Text;
using System.Windows.Forms;
using Library;

#endregion

#region Product Support Classes

namespace SplitForm
{
    public abstract class ProductBase
    {
        /// <summary>
        /// Remote and Root together locate the product record; TheClass, TheType and Compare read
        /// the profile through them.
        /// </summary>
        public RemoteItem Remote;
        public string Root;
        /// <summary>
        /// The remaining fields are snapshots taken at construction and are not refreshed from the
        /// profile.
        /// </summary>
        public string TheKey;
        public string ProductIndex;
        public string CompanyName;
        public string ProductName;
        public Packet Legal;
        public bool IsInternal;
        public bool IsGeneric;
        public ProdSanction Sanction;

        public ProductBase(RemoteItem remote_item, string root, string the_key, string p_index, string c_name, string p_name, Packet legal, bool is_internal, bool is_generic, ProdSanction sanction)
        {
            Remote = remote_item;
            Root = root;
            TheKey = the_key;
            ProductIndex = p_index;
            CompanyName = c_name;
            ProductName = p_name;
            Legal = legal;
            IsInternal = is_internal;
            IsGeneric = is_generic;
            Sanction = sanction;
        }

        public string TheDescribe
        {
            get
            {
                return CompanyName + " " + ProductName;
            }
        }

        public string TheClass
        {
            get
            {
                string name_class = string.Empty;

                // Class is trimmed and upper-cased before matching, so " eia " still maps to
                // "Fixed Indexed Annuity".
                switch (Remote.Profile.GetString(Root + ".Class").Trim().ToUpper())
                {
                    case "ANNUITY":
                        // Inside the "ANNUITY" class only the type decides the label: SPIA gives
                        // the guaranteed-income label, and any other type, including an empty one,
                        // gives the traditional fixed label.
                        switch (Remote.Profile.GetString(Root + ".Type").Trim().ToUpper())
                        {
                            case "SPIA":
                                name_class = "Guaranteed Income Annuity";
                                break;
                            default:
                                name_class = "Traditional Fixed Annuity";
                                break;
                        }
                        break;
                    case "EIA":
                        name_class = "Fixed Indexed Annuity";
                        break;
                    case "VA":
                        name_class = "Variable Annuity";
                        break;
                }

                // A class outside the three handled cases returns an empty string rather than
                // failing.
                return name_class;
            }
        }

        public string TheType
        {
            get
            {
                string name_type = string.Empty;

                // Only the three type codes listed get a long name; any other type returns an
                // empty string.
                switch (Remote.Profile.GetString(Root + ".Type").Trim().ToUpper())
                {
                    case "SPIA":
                        name_type = "Single Premium Immediate Annuity";
                        break;
                    case "SPDA":
                        name_type = "Single Premium Deferred Annuity";
                        break;
                    case "FPDA":
                        name_type = "Flexible Premium Deferred Annuity";
                        break;
                }

                return name_type;
            }
        }

        /// <summary>
        /// Name entry is allowed only for internal products and follows IsInternal exactly.
        /// </summary>
        public bool CanEnterName
        {
            get
            {
                bool result = false;
                if (IsInternal == true)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns negative, zero or positive like String.Compare, so it can back a sort
        /// comparison; that must not be null, because its fields are read without a check.
        /// </summary>
        public int Compare(ProductBase that)
        {
            int diff = 0;

            bool this_internal = this.IsInternal;
            bool that_internal = that.IsInternal;
            // Internal status is tested first, so an internal product sorts ahead of any external
            // one whatever its company or name.
            if ((this_internal == true) && (that_internal == false))
            {
                diff = -1;
            }
            else if ((this_internal == false) && (that_internal == true))
            {
                diff = +1;
            }

            if (diff == 0)
            {
                // Ties fall through company name, then raw Class, then product name, all ignoring
                // case; for example two external products from the same company with classes "EIA"
                // and "VA" order by class before their names are compared.
                diff = String.Compare(this.CompanyName, that.CompanyName, true);
                if (diff == 0)
                {
                    // Class is read from each product's own profile and record, because the two
                    // products may come from different remote files.
                    string this_class = this.Remote.Profile.GetString(Root + ".Class").Trim();
                    string that_class = that.Remote.Profile.GetString(that.Root + ".Class").Trim();
                    diff = String.Compare(this_class, that_class, true);
                    if (diff == 0)
                    {
                        diff = String.Compare(this.ProductName, that.ProductName, true);
                    }
                }
            }

            return diff;
        }

    }
}

#endregion
