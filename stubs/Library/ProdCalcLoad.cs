// Stand-in for the maker's framework (Library): runs a product calculator plug-in <rpath><objCalc>.DLL on a profile record.
using System;
using System.Reflection;

namespace Library
{
    public static class ProdCalcLoad
    {
        // Any failure (missing DLL, no calculator class, an error in the calculation) is thrown to the caller.
        public static void Invoke(string rpath, string objCalc, ProdProfile profile, Packet person, Packet dataIn, Packet dataOut, string action)
        {
            Assembly assembly = Assembly.LoadFrom(rpath + objCalc + ".DLL");
            foreach (Type type in assembly.GetExportedTypes())
            {
                if (type.IsClass && !type.IsAbstract && typeof(BaseCalc).IsAssignableFrom(type))
                {
                    BaseCalc calc = (BaseCalc)Activator.CreateInstance(type);
                    calc.RPath = rpath;
                    calc.Profile = profile;
                    calc.DoCalc(person, dataIn, dataOut, action);
                    return;
                }
            }
            throw new Exception("No calculator in " + rpath + objCalc + ".DLL");
        }
    }
}
