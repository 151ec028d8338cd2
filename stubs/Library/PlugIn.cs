// Stand-in for the maker's framework (Library): creates the plug-in class of a given base from a DLL loaded by its exact path.
using System;
using System.IO;
using System.Reflection;

namespace Library
{
    internal static class PlugIn
    {
        internal static T Create<T>(string file) where T : class
        {
            if (!File.Exists(file))
            {
                throw new FileNotFoundException("Plug-in \"" + file + "\" not found", file);
            }
            foreach (Type type in Assembly.LoadFrom(file).GetExportedTypes())
            {
                if (!type.IsAbstract && typeof(T).IsAssignableFrom(type))
                {
                    return (T)Activator.CreateInstance(type);
                }
            }
            throw new Exception("Plug-in \"" + file + "\" holds no " + typeof(T).Name);
        }
    }
}
