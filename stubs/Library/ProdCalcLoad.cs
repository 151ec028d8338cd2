// Stand-in for the maker's framework (Library): runs a product calculator plug-in <rpath><objCalc>.DLL on a profile record.
using System;

namespace Library
{
    public static class ProdCalcLoad
    {
        // Any failure (missing DLL, no calculator class, an error in the calculation) is thrown to the caller.
        public static void Invoke(string rpath, string objCalc, ProdProfile profile, Packet person, Packet dataIn, Packet dataOut, string action)
        {
            BaseCalc calc = PlugIn.Create<BaseCalc>(rpath + objCalc + ".DLL");
            calc.RPath = rpath;
            calc.Profile = profile;
            calc.DoCalc(person, dataIn, dataOut, action);
        }
    }
}
