/*
 * Loads the product records of one resource file into a single ProdProfile and then removes every
 * record that should not be offered. It loads the embedded XML entries, then applies the company
 * filter, then the product filter, then the sale-date and calculator checks. In each pass the
 * profile's Root is pointed at a record before relative keys are read and reset to empty
 * afterwards. The optional progress callback receives 0 to 49 while loading and 50 to 99 while
 * checking, then 100. CanIntegrate and IsValid report on the result.
 */
#region Using directives

using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using System.Data.SqlClient;
using Library;

#endregion

#region Remote Item Support Classes

namespace SplitForm
{
    public class RemoteItem
    {
        /// <summary>
        /// Compared ignoring case with RName by PoolItem.IsGeneric to mark the file of generic
        /// products.
        /// </summary>
        public static string GenericProducts = "Generic.NETRes";

        public string RPath;
        public string RName;
        public string RFile;
        /// <summary>
        /// A non-empty FName is what makes CanIntegrate true.
        /// </summary>
        public string FName;
        public object Tag;
        public ProdProfile Profile;

        /// <summary>
        /// A missing resource file is not an error: the profile stays empty and IsValid returns
        /// false.
        /// </summary>
        public RemoteItem(string r_path, string r_name, string[] c_filter, string[] p_filter, string f_name, object tag, int[] years, LoadProgress progress)
        {
            if (progress != null)
            {
                progress(0);
            }

            RPath = r_path;
            RName = r_name;
            // RFile is plain concatenation, so r_path must already end with a directory separator.
            RFile = r_path + r_name;
            FName = f_name;
            Tag = tag;
            Profile = new ProdProfile();

            if (File.Exists(RFile) == true)
            {
                /*
                 * Load all the application match files contained in the resource file into a single profile.
                 */

                ResFile rin = new ResFile();
                ResFileDir dir_out = rin.GetDir(RFile);

                int n_res = dir_out.Directory.Count;
                for (int i = 0; i < n_res; i++)
                {
                    if (progress != null)
                    {
                        // Integer division keeps loading within 0 to 49; for example entry 3 of 10
                        // reports 15. An empty directory skips the loop, so the division is never
                        // by zero.
                        progress(50 * i / n_res);
                    }

                    ResFileDirEntry entry = (ResFileDirEntry)dir_out.Directory[i];
                    string name_res = entry.Name.ToUpper();
                    // Only entries whose upper-cased name starts with an underscore and ends in
                    // ".XML" are merged into the profile; any other entry is skipped.
                    if ((name_res.StartsWith("_")) && (name_res.EndsWith(".XML")))
                    {
                        ResLoad prod_load = new ResLoad();
                        Profile.MarkupIn(prod_load.LoadString(RFile + "|" + name_res), "Profile");
                    }
                }

                /*
                 * Filter any company exclusions.
                 */

                if ((c_filter != null) && (c_filter.Length > 0))
                {
                    // The record list is taken before any are dropped, so removing records inside
                    // the loop does not shift the names still to be visited.
                    string[] recs_c = Profile.ListRecord(string.Empty);

                    int n_recs = recs_c.Length;
                    for (int c = 0; c < n_recs; c++)
                    {
                        // *** Enter ***
                        Profile.Root = recs_c[c];
                        string name_c = Profile.GetString("Company");

                        bool found = false;
                        for (int k = 0; k < c_filter.Length; k++)
                        {
                            // A record is kept only if its Company matches some filter entry
                            // ignoring case; a null or empty filter keeps every record.
                            if (String.Compare(name_c, c_filter[k], true) == 0)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (found == false)
                        {
                            // With Root set to the current record, DropRecord with an empty path
                            // is called to remove that record.
                            Profile.DropRecord(string.Empty);
                        }

                        // *** Leave ***
                        Profile.Root = string.Empty;
                    }
                }

                /*
                 * Filter any product exclusions.
                 */

                if ((p_filter != null) && (p_filter.Length > 0))
                {
                    string[] recs_p = Profile.ListRecord(string.Empty);

                    int n_recs = recs_p.Length;
                    for (int c = 0; c < n_recs; c++)
                    {
                        // *** Enter ***
                        Profile.Root = recs_p[c];
                        // Product filtering matches on the record's Index value in the same way as
                        // the company filter matches on Company.
                        string name_p = Profile.GetString("Index");

                        bool found = false;
                        for (int k = 0; k < p_filter.Length; k++)
                        {
                            if (String.Compare(name_p, p_filter[k], true) == 0)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (found == false)
                        {
                            Profile.DropRecord(string.Empty);
                        }

                        // *** Leave ***
                        Profile.Root = string.Empty;
                    }
                }

                /*
                 * Filter any product of another class or type.
                 * Filter any product that is not on sale, regardless of on/off symbols.
                 * Filter any external product whose calculator is missing, and any external SPIA that does not load.
                 */

                DateTime date_now = DateTime.Today;

                string[] recs_pool = Profile.ListRecord(string.Empty);

                int n_pools = recs_pool.Length;
                for (int p = 0; p < n_pools; p++)
                {
                    if (progress != null)
                    {
                        // The second half of the meter runs from 50 to 99; for example record 1 of
                        // 4 reports 50 + 12 = 62.
                        progress(50 + (50 * p / n_pools));
                    }

                    Profile.Root = recs_pool[p];

                    // clear means keep: it starts false and becomes true only for an accepted
                    // class and type, and each failed check below resets it to false.
                    bool clear = false;

                    string cls = Profile.GetString("Class");
                    if ((String.Compare(cls, "Annuity", true) == 0) ||
                        (String.Compare(cls, "EIA", true) == 0) ||
                        (String.Compare(cls, "VA", true) == 0))
                    {
                        string typ = Profile.GetString("Type");
                        if ((String.Compare(typ, "SPIA", true) == 0) ||
                            (String.Compare(typ, "SPDA", true) == 0) ||
                            (String.Compare(typ, "FPDA", true) == 0))
                        {
                            clear = true;

                            object obj_on = Profile.GetData("DateOn");
                            object obj_off = Profile.GetData("DateOff");
                            // A missing or non-date DateOn drops the record. DateOff is exclusive,
                            // so a product whose DateOff is today is already dropped.
                            if ((obj_on is DateTime) && (date_now >= (DateTime)obj_on))
                            {
                                if ((obj_off is DateTime) && (date_now >= (DateTime)obj_off))
                                {
                                    clear = false;
                                }
                                else
                                {
                                    string obj_calc = Profile.GetString("ObjCalc");
                                    // An empty ObjCalc drops the record; "Internal" needs no file,
                                    // while any other name needs ObjCalc plus ".DLL" in r_path.
                                    if (obj_calc.Length == 0)
                                    {
                                        clear = false;
                                    }
                                    else if (String.Compare(obj_calc, "Internal", true) != 0)
                                    {
                                        if (File.Exists(r_path + obj_calc + ".DLL") == false)
                                        {
                                            clear = false;
                                        }
                                        else if (String.Compare(typ, "SPIA", true) == 0)
                                        {
                                            // pin and pout are shared by every call in the loop,
                                            // while pin_local is reset each time so it carries
                                            // only the current Prep value.
                                            Packet pin = new Packet();
                                            Packet pin_local = new Packet();
                                            Packet pout = new Packet();

                                            try
                                            {
                                                // External SPIA products are test-loaded once per
                                                // requested year with Prep set to "Certain" plus the
                                                // year; any exception drops the record, and that
                                                // includes a null years array, since the foreach
                                                // then throws inside the try.
                                                foreach (int iprep in years)
                                                {
                                                    pin_local.Reset();
                                                    pin_local["Prep"] = "Certain" + iprep.ToString();
                                                    ProdCalcLoad.Invoke(r_path, obj_calc, Profile, pin, pin_local, pout, "PrepDataIn");
                                                }
                                            }
                                            catch
                                            {
                                                clear = false;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                clear = false;
                            }
                        }
                    }

                    if (clear == false)
                    {
                        Profile.DropRecord(string.Empty);
                    }

                    // Root is reset after each record so later relative reads and the next pass
                    // start from the profile top.
                    Profile.Root = string.Empty;
                }
            }

            // The final 100 is reported even when the file was missing.
            if (progress != null)
            {
                progress(100);
            }
        }

        /// <summary>
        /// FName must not be null, because its Length is read.
        /// </summary>
        public bool CanIntegrate
        {
            get
            {
                if (FName.Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsValid
        {
            get
            {
                // Valid means at least one record survived loading and filtering.
                string[] recs_pool = Profile.ListRecord(string.Empty);

                if (recs_pool.Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}

#endregion
