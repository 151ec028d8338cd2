/*
 * Defines the deferred product, which adds to ProductBase the age, premium, rate, bonus, period
 * and surrender-charge limits passed in at construction. The class-derived properties IsIndexed
 * and IsVariable read the profile live and, together with Sanction, decide which values the user
 * may enter. LIBRInfo entries built from packets are held in LIBRArray, and GetLIBR looks one up
 * by code.
 */
#region Using directives

using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using Library;

#endregion

#region Deferred Product Support Classes

namespace SplitForm
{
    /// <summary>
    /// Plain holder for one entry read from a packet with the keys Code, Name, AgeFrom and AgeTo.
    /// </summary>
    public class LIBRInfo
    {
        public LIBRInfo(Packet p)
        {
            code = p.GetString("Code");
            name = p.GetString("Name");
            age_from = p.GetInt32("AgeFrom");
            age_to = p.GetInt32("AgeTo");
        }
        public string code;
        public string name;
        public int age_from;
        public int age_to;
    }

    public class ProductDef : ProductBase
    {
        public int AgeMin;
        public int AgeMax;
        public int AgeExpire;
        public decimal PremMin;
        public decimal PremMax;
        public decimal MaxBase;
        public decimal MaxBonus;
        public decimal GRate;
        public decimal IRate;
        public decimal BonusRate;
        public decimal BonusPrem;
        /// <summary>
        /// Each element must be a LIBRInfo, because GetLIBR casts every element it checks.
        /// </summary>
        public System.Collections.ArrayList LIBRArray;
        public int YearPeriod;
        public int YearGuar;
        public int YearSurr;
        /// <summary>
        /// Holds exactly YearSurr entries, one per surrender year.
        /// </summary>
        public decimal[] SCharge;

        public ProductDef(RemoteItem remote_item, string root, string the_key, string p_index, string c_name, string p_name, Packet legal, bool is_internal, bool is_generic, ProdSanction sanction, int age_min, int age_max, int age_expire, decimal prem_min, decimal prem_max, decimal max_base, decimal max_bonus, decimal g_rate, decimal i_rate, decimal bonus_rate, decimal bonus_prem, System.Collections.ArrayList libr_array, int year_period, int year_guar, int year_surr, decimal[] s_charge)
            : base(remote_item, root, the_key, p_index, c_name, p_name, legal, is_internal, is_generic, sanction)
        {
            AgeMin = age_min;
            AgeMax = age_max;
            AgeExpire = age_expire;
            PremMin = prem_min;
            PremMax = prem_max;
            MaxBase = max_base;
            MaxBonus = max_bonus;
            GRate = g_rate;
            IRate = i_rate;
            BonusRate = bonus_rate;
            BonusPrem = bonus_prem;
            LIBRArray = libr_array;
            YearPeriod = year_period;
            YearGuar = year_guar;
            YearSurr = year_surr;
            // Copies the first year_surr charges into a new array, so s_charge must have at least
            // year_surr entries and later changes to the caller's array do not reach this product;
            // a year_surr of zero gives an empty array.
            SCharge = new decimal[year_surr];
            for (int k = 0; k < year_surr; k++)
            {
                SCharge[k] = s_charge[k];
            }
        }

        public bool CanEnterRate
        {
            get
            {
                bool result = false;
                // Indexed and variable classes always allow rate entry; other classes allow it
                // only when Sanction is None, so both High and Low block it.
                if ((IsIndexed) || (IsVariable))
                {
                    result = true;
                }
                else
                {
                    switch (this.Sanction)
                    {
                        case ProdSanction.None:
                            result = true;
                            break;
                    }
                }
                return result;
            }
        }

        public bool CanEnterBonus
        {
            get
            {
                bool result = false;
                // Bonus entry depends only on Sanction, unlike rate entry, so for indexed and
                // variable products it can be blocked while the rate stays editable.
                switch (this.Sanction)
                {
                    case ProdSanction.None:
                        result = true;
                        break;
                }
                return result;
            }
        }

        public bool IsIndexed
        {
            get
            {
                bool result = false;
                // Class is compared ignoring case, so "eia" also counts as indexed.
                if (String.Compare(Remote.Profile.GetString(Root + ".Class"), "EIA", true) == 0)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool IsVariable
        {
            get
            {
                bool result = false;
                if (String.Compare(Remote.Profile.GetString(Root + ".Class"), "VA", true) == 0)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool DoGuaranteed
        {
            get
            {
                bool result = false;

                // True only for external products, the exact opposite of IsInternal.
                if (IsInternal == false)
                {
                    result = true;
                }

                return result;
            }
        }

        /// <summary>
        /// Returns the first entry whose code matches ignoring case, or null when nothing matches;
        /// code must not be null because its Length is read.
        /// </summary>
        public LIBRInfo GetLIBR(string code)
        {
            LIBRInfo lib = null;

            // An empty code skips the search and returns null without touching LIBRArray.
            if (code.Length > 0)
            {
                int n = LIBRArray.Count;
                for (int i = 0; i < n; i++)
                {
                    LIBRInfo l = (LIBRInfo)LIBRArray[i];
                    if (String.Compare(code, l.code, true) == 0)
                    {
                        lib = l;
                        break;
                    }
                }
            }

            return lib;
        }
    }
}

#endregion
