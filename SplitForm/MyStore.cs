/*
 * Keeps client illustrations as XML files, each a Store root with one Packet element per tagged
 * packet, under a per-user folder built from TheGate and TheBuild. Load and Save read and write
 * the store folder's name plus ".Store", while LoadDef and SaveDef use one defaults file beside
 * that folder. Select lists the stored files in a FormList with cells drawn from Columns, and its
 * answer is the name that Load takes. Backup zips the whole store folder, and Restore extracts its
 * .Store entries back. Make or MakeDef creates the folder that a write needs.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Library;

namespace SplitForm
{
    // The stored illustrations: one file of tagged packets per client in the per-user folder, plus the defaults.
    public class MyStore
    {
        public string TheGate = string.Empty;
        public string TheBuild = string.Empty;
        public string FileDir = "Storage";
        /// <summary>
        /// Each entry gives a heading, then a packet tag and key joined by "/", and optionally "$"
        /// with a decimal count for dollar text, as Cell reads it.
        /// </summary>
        public ArrayList Columns = new ArrayList();   // "Heading,Tag/Key[,$decimals]"
        private const string Extension = ".Store";

        private string Folder
        {
            get { return WorkPath.FolderBuild(WorkPathType.Local, TheGate, TheBuild); }
        }

        private string StoreFolder
        {
            get { return Folder + FileDir + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// Sits next to the store folder, not inside it: with FileDir "Storage" it is
        /// "Storage.Default" in Folder, while stored files go into Folder's "Storage" subfolder.
        /// </summary>
        private string DefaultFile
        {
            get { return Folder + FileDir + ".Default"; }
        }

        public void MakeDef()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Make()
        {
            Directory.CreateDirectory(StoreFolder);
        }

        // The defaults saved last; before any, a proposal of all its pages.
        public ArrayList LoadDef()
        {
            if (File.Exists(DefaultFile))
            {
                return Read(DefaultFile);
            }
            // With no defaults file yet, one "OptPrint" packet turns on the cover, ledger and
            // report pages.
            Packet pages = new Packet();
            pages.Tag = "OptPrint";
            pages["PageCover"] = 1;
            pages["PageLedger"] = 1;
            pages["PageReport"] = 1;
            return new ArrayList(new object[] { pages });
        }

        public ArrayList Load(string name)
        {
            return Read(StoreFolder + name + Extension);
        }

        public void Save(ArrayList info, string name)
        {
            Write(StoreFolder + name + Extension, info);
        }

        public void SaveDef(ArrayList info)
        {
            Write(DefaultFile, info);
        }

        // Lists the stored illustrations under the Columns; answers the chosen name, or "" when none is chosen.
        public string Select(Form parent, InitFile init, float font_factor)
        {
            string[] headings = new string[Columns.Count];
            for (int i = 0; i < headings.Length; i++)
            {
                headings[i] = ((string)Columns[i]).Split(',')[0];
            }
            FormList form = new FormList(font_factor, "Open", headings);
            // The list dialog saves its settings through the caller's InitFile when it closes.
            form.Init.Parent = init;
            ListView list = form.List;
            list.DoubleClick += delegate { form.DialogResult = DialogResult.OK; };
            string[] files = Directory.GetFiles(StoreFolder, "*" + Extension);
            // All files share one folder, so sorting by path puts them in name order.
            Array.Sort(files);
            foreach (string file in files)
            {
                ArrayList info = Read(file);
                ListViewItem item = null;
                foreach (string column in Columns)
                {
                    // Each Columns entry is split on commas, so a heading cannot itself contain a
                    // comma.
                    string text = Cell(info, column.Split(','));
                    if (item == null)
                    {
                        item = list.Items.Add(text);
                    }
                    else
                    {
                        item.SubItems.Add(text);
                    }
                }
                // The tag keeps the bare name, which is what Load and Save take.
                item.Tag = Path.GetFileNameWithoutExtension(file);
            }
            try
            {
                if (form.ShowDialog(parent) != DialogResult.OK || list.SelectedItems.Count == 0)
                {
                    return string.Empty;
                }
                return (string)list.SelectedItems[0].Tag;
            }
            finally
            {
                // The dialog is disposed whichever way ShowDialog returns, after the selection has
                // been read.
                form.Dispose();
            }
        }

        // Writes every stored illustration into one zip file chosen by the user.
        public void Backup(Form parent, InitFile init, float font_factor)
        {
            string file = BackupFile(new SaveFileDialog(), parent, init);
            if (file.Length > 0)
            {
                // ZipFile.CreateFromDirectory fails when the target exists, so an earlier backup
                // of that name is removed first.
                File.Delete(file);
                // Every file in the store folder goes into the archive.
                ZipFile.CreateFromDirectory(StoreFolder, file);
            }
        }

        // Brings back the illustrations of a backup file, replacing stored ones of the same name.
        public void Restore(Form parent, InitFile init, float font_factor)
        {
            string file = BackupFile(new OpenFileDialog(), parent, init);
            if (file.Length > 0)
            {
                using (ZipArchive zip = ZipFile.OpenRead(file))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        // Only .Store entries, compared without case, are extracted; entry.Name
                        // drops any folder path inside the archive, so each file lands directly in
                        // the store folder and overwrites a file of the same name.
                        if (entry.Name.EndsWith(Extension, StringComparison.OrdinalIgnoreCase))
                        {
                            entry.ExtractToFile(StoreFolder + entry.Name, true);
                        }
                    }
                }
            }
        }

        // The backup file the user chooses in the dialog, starting from (and kept as) StoreBackup; "" when cancelled.
        private static string BackupFile(FileDialog dialog, Form parent, InitFile init)
        {
            dialog.Filter = "Backup Files (*.zip)|*.zip";
            dialog.FileName = init.GetString("StoreBackup");
            if (dialog.ShowDialog(parent) != DialogResult.OK)
            {
                return string.Empty;
            }
            // The chosen path is kept under StoreBackup, so the next backup or restore dialog
            // starts there.
            init.TokenSet("StoreBackup", dialog.FileName);
            return dialog.FileName;
        }

        private static string Cell(ArrayList info, string[] column)
        {
            // The column's second part, "Tag/Key", splits into the packet tag and the key.
            string[] path = column[1].Split('/');
            foreach (Packet packet in info)
            {
                // The first packet whose tag matches, ignoring case, decides the cell; a column
                // that names no packet gives "".
                if (string.Compare(packet.Tag.ToString(), path[0], true) == 0)
                {
                    if (column.Length > 2 && column[2].StartsWith("$"))
                    {
                        // With a third part of "$2", the value is read as a decimal and shown as
                        // dollars with two decimals.
                        return TextForm.SetDollar(packet.GetDecimal(path[1]), int.Parse(column[2].Substring(1)));
                    }
                    return packet.GetString(path[1]);
                }
            }
            return string.Empty;
        }

        private static ArrayList Read(string file)
        {
            ArrayList info = new ArrayList();
            // A missing file reads as an empty list rather than an error.
            if (!File.Exists(file))
            {
                return info;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement element in doc.DocumentElement.SelectNodes("Packet"))
            {
                Packet packet = new Packet();
                // Each Packet element is read back with MarkupIn and gets its Tag attribute
                // restored, mirroring the shape that Write produces.
                packet.MarkupIn(element.OuterXml, "Packet");
                packet.Tag = element.GetAttribute("Tag");
                info.Add(packet);
            }
            return info;
        }

        private static void Write(string file, ArrayList info)
        {
            StringBuilder text = new StringBuilder("<Store>\r\n");
            foreach (Packet packet in info)
            {
                // Each packet becomes one Packet element whose Tag attribute carries packet.Tag,
                // with the packet's own markup inside.
                text.Append("<Packet Tag=\"").Append(packet.Tag).Append("\">\r\n").Append(packet.MarkupOut(false)).Append("</Packet>\r\n");
            }
            File.WriteAllText(file, text.Append("</Store>\r\n").ToString());
        }
    }
}
