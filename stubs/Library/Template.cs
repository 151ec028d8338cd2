// Stand-in for the maker's framework (Library): the RTF report template (tokens, logic sections, tables) laid out on a Canvas.
using System;

namespace Library
{
    public class TemplateInfo
    {
        public Packet Comments = new Packet();
        public int PageXSize;
        public int PageYSize;
    }

    public class Template
    {
        public TemplateInfo FileRead(string file) { throw new NotImplementedException(); }
        public void SubToken(string token, string value) { throw new NotImplementedException(); }
        public void DoLogic() { throw new NotImplementedException(); }
        public void DoSub() { throw new NotImplementedException(); }
        public void TableClear() { throw new NotImplementedException(); }
        public void TableEntry(string row) { throw new NotImplementedException(); }
        public void DoTable(string name) { throw new NotImplementedException(); }
        public void ToCanvas(Canvas TheCanvas) { throw new NotImplementedException(); }
    }
}
