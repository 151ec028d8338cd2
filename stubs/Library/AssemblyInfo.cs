// Stand-in for the maker's framework (Library): the calling assembly's version, description and install folder.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Library
{
    public class AssemblyInfo
    {
        public Version Version;
        public string Description;
        public string RPath;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AssemblyInfo()
        {
            Assembly a = Assembly.GetCallingAssembly();
            Version = a.GetName().Version;
            AssemblyDescriptionAttribute d = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(a, typeof(AssemblyDescriptionAttribute));
            Description = d != null ? d.Description : a.GetName().Name;
            RPath = Path.GetDirectoryName(a.Location) + Path.DirectorySeparatorChar;
        }
    }
}
