/*
 * Wraps one product record of a loaded RemoteItem profile, named by Root, and reads its company,
 * product, legal and status values from that profile on every property access, so nothing is
 * cached. TheKey combines a checksum of the resource file path with the record's company and
 * product indexes, giving a string that can be saved and matched again on a later load. Select
 * reads and writes a flag kept in the same profile, so a change made through one PoolItem is seen
 * by every other wrapper of the same record.
 */
#region Using directives

using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Library;

#endregion

#region Transferable Pool Item

namespace SplitForm
{
    /// <summary>
    /// Holds only a reference to the remote item and the record name, so instances are cheap and
    /// are created on the fly while walking Profile.ListRecord.
    /// </summary>
    public class PoolItem
    {
        /// <summary>
        /// Entry 0 is the system control-text color at alpha 160 of 255, so it draws partly
        /// transparent; the other two entries are opaque.
        /// </summary>
        public static Color[] ColorProduct = { Color.FromArgb(160, Color.FromKnownColor(KnownColor.ControlText)), Color.Blue, Color.DarkGreen };

        public RemoteItem Remote;
        public string Root;

        public PoolItem(RemoteItem remote_item, string root)
        {
            Remote = remote_item;
            Root = root;
        }

        /// <summary>
        /// The key depends on the full resource path RFile, so moving or renaming the resource file
        /// gives every record new keys and saved selections no longer match.
        /// </summary>
        public string TheKey
        {
            get
            {
                /*
                 * Generate a unique key for the PoolItem suitable for identifying a PoolItem removed from the profile.
                 */

                Library.CRC32 crc = new Library.CRC32();
                // Start, DoData and Stop must run in this order; CRC is read only after Stop.
                crc.Start();
                crc.DoData(new UTF8Encoding().GetBytes(Remote.RFile));
                crc.Stop();
                // Hex is upper case and left-padded to eight characters, so a checksum of 0x1A2B
                // gives "00001A2B" and every key part has the same width.
                string crc_hex = crc.CRC.ToString("X").PadLeft(8, '0');

                return new PoolItemID(crc_hex, this.CompanyIndex, this.ProductIndex).TheKey;
            }
        }

        public string CompanyName
        {
            get
            {
                // Profile paths are built by appending a suffix to the record name in Root, so
                // Root must be a record name taken from ListRecord.
                return Remote.Profile.GetString(Root + ".Company().Name");
            }
        }

        public string ProductName
        {
            get
            {
                return Remote.Profile.GetString(Root + ".Name");
            }
        }

        /// <summary>
        /// A new packet is built on each read, so callers can change the result without touching
        /// the profile.
        /// </summary>
        public Library.Packet Legal
        {
            get
            {
                Library.Packet result = new Library.Packet();

                result["CompanyName"] = Remote.Profile.GetString(Root + ".Company().Name");
                result["CompanyAddress"] = Remote.Profile.GetString(Root + ".Company().Address");
                result["CompanyLocale"] = Remote.Profile.GetString(Root + ".Company().Locale");
                result["CompanyPhone"] = Remote.Profile.GetString(Root + ".Company().Phone");

                return result;
            }
        }

        public string CompanyIndex
        {
            get
            {
                return Remote.Profile.GetString(Root + ".Company");
            }
        }

        public string ProductIndex
        {
            get
            {
                return Remote.Profile.GetString(Root + ".Index");
            }
        }

        public bool IsInternal
        {
            get
            {
                bool result = false;
                // The match ignores case, so "internal" or "INTERNAL" in ObjCalc also marks the
                // product as internal.
                if (string.Compare(Remote.Profile.GetString(Root + ".ObjCalc"), "Internal", true) == 0)
                {
                    result = true;
                }
                return result;
            }
        }

        public bool IsGeneric
        {
            get
            {
                bool result = false;
                // Generic depends on the resource file name, not on the record, so every record
                // from that file gives the same answer.
                if (string.Compare(Remote.RName, RemoteItem.GenericProducts, true) == 0)
                {
                    result = true;
                }
                return result;
            }
        }

        public ProdSanction Sanction
        {
            get
            {
                ProdSanction result = ProdSanction.None;
                // The order sets precedence: a remote that can integrate gives High even when
                // LockDown is set; LockDown gives Low only when the key exists and is nonzero, and
                // any other case gives None.
                if (Remote.CanIntegrate)
                {
                    result = ProdSanction.High;
                }
                else if ((Remote.Profile.Exists(Root + ".LockDown")) && (Remote.Profile.GetInt32(Root + ".LockDown") != 0))
                {
                    result = ProdSanction.Low;
                }
                return result;
            }
        }

        /// <summary>
        /// The stored ".Root" flag holds the opposite of the selection, so a product counts as
        /// selected when that flag is false.
        /// </summary>
        public bool Select
        {
            get
            {
                // *** Inverted semantics from legacy ***
                return !Remote.Profile.GetBoolean(Root + ".Root");
            }
            set
            {
                // *** Inverted semantics from legacy ***
                Remote.Profile.SetData(Root + ".Root", !value);
            }
        }
    }
}

#endregion
