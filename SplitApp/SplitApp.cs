using System;
using System.Collections;
using System.Windows.Forms;
using Library;

namespace SplitApp
{
    // Opens the dialog SplitForm standalone, with a splash form as its parent and empty packets.
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Form splash = new Form();
            splash.Tag = "Splash";
            BaseFormLoad.Invoke(new AssemblyInfo().RPath, "SplitForm", splash, BaseFormMode.Interact,
                new Packet(), new Packet(), new Packet(), new Packet(), new Packet(), new Canvas(), new ArrayList(),
                null, null, null, null);
        }
    }
}
