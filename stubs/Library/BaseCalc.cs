// Stand-in for the maker's framework (Library): the base of a calculator plug-in.
namespace Library
{
    public abstract class BaseCalc
    {
        public string VNum = "";
        public string Comment = "";
        public string RPath = "";
        public ProdProfile Profile;

        public abstract void DoCalc(Packet DataPerson, Packet DataIn, Packet DataOut, string Action);
    }
}
