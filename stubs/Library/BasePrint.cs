// Stand-in for the maker's framework (Library): the base of a print plug-in and its loader by name from the install folder.
using System;

namespace Library
{
    public abstract class BasePrint
    {
        public string VNum = "";
        public string Comment = "";
        public string RPath = "";

        public abstract void DoPrint(Packet DataPerson, Packet DataIn, Packet DataOut, Packet DataOption, Canvas TheCanvas);
    }

    public static class BasePrintLoad
    {
        // Loads <rpath><name>.dll by its exact path and runs DoPrint of the BasePrint it holds.
        public static void Invoke(string rpath, string name, Packet DataPerson, Packet DataIn, Packet DataOut, Packet DataOption, Canvas TheCanvas)
        {
            PlugIn.Create<BasePrint>(rpath + name + ".dll").DoPrint(DataPerson, DataIn, DataOut, DataOption, TheCanvas);
        }
    }
}
