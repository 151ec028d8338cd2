// Stand-in for the maker's framework (Library): resource containers *.NETRes (zip files), addressed as "<file>|<entry>".
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;

namespace Library
{
    public class ResLoad
    {
        public string LoadString(string address)
        {
            using (ZipArchive archive = ZipFile.OpenRead(FilePart(address)))
            using (StreamReader reader = new StreamReader(Find(archive, address).Open()))
            {
                return reader.ReadToEnd();
            }
        }

        // The bytes of an entry.
        internal static byte[] LoadBytes(string address)
        {
            using (ZipArchive archive = ZipFile.OpenRead(FilePart(address)))
            using (Stream entry = Find(archive, address).Open())
            using (MemoryStream bytes = new MemoryStream())
            {
                entry.CopyTo(bytes);
                return bytes.ToArray();
            }
        }

        public void Extract(string address, string target)
        {
            using (ZipArchive archive = ZipFile.OpenRead(FilePart(address)))
            {
                Find(archive, address).ExtractToFile(target, true);
            }
        }

        private static string FilePart(string address)
        {
            int bar = address.LastIndexOf('|');
            if (bar < 0)
            {
                throw new ArgumentException("No entry in resource address \"" + address + "\"");
            }
            return address.Substring(0, bar).Replace('\\', Path.DirectorySeparatorChar);
        }

        // Entry names match without regard to case, with '\' or '/' as separator.
        private static ZipArchiveEntry Find(ZipArchive archive, string address)
        {
            string name = address.Substring(address.LastIndexOf('|') + 1).Replace('\\', '/');
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                if (string.Compare(entry.FullName.Replace('\\', '/'), name, true) == 0)
                {
                    return entry;
                }
            }
            throw new FileNotFoundException("No entry \"" + name + "\" in " + FilePart(address));
        }
    }

    public class ResFile
    {
        public ResFileDir GetDir(string path)
        {
            ResFileDir dir = new ResFileDir();
            using (ZipArchive archive = ZipFile.OpenRead(path.Replace('\\', Path.DirectorySeparatorChar)))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    if (entry.Name.Length > 0)
                    {
                        dir.Directory.Add(new ResFileDirEntry { Name = entry.FullName });
                    }
                }
            }
            return dir;
        }
    }

    public class ResFileDir
    {
        public ArrayList Directory = new ArrayList();
    }

    public class ResFileDirEntry
    {
        public string Name;
    }
}
