// Stand-in for the maker's framework (Library): a calculator's trace file; an empty path turns it off.
using System;
using System.IO;

namespace Library
{
    public class Debug
    {
        private readonly string path;

        public Debug(string path) { this.path = path ?? ""; }

        private void Write(string line)
        {
            if (path.Length > 0) File.AppendAllText(path, line + Environment.NewLine);
        }

        public void Exception(string message) { Write("Error: " + message); }
        public void EndOfData() { Write("End of data " + DateTime.Now.ToString("s")); }
    }
}
