// Stand-in for the maker's framework (Library): the base of a product dialog and its loader by name from the install folder.
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace Library
{
    // Input: standalone without the store; Interact: standalone with the store; Output: opened by a host with its record.
    public enum BaseFormMode
    {
        Input,
        Interact,
        Output
    }

    // The host's (or the start's) answer to a dialog's command, e.g. "GetFontSize", "WhoIsParent", "Exit".
    public delegate object CallbackBaseFormAction(string command);

    public class BaseForm : Form
    {
        public string VNum = "";
        public string Comment = "";
        public string RPath = "";
        public Packet Info = new Packet();
        public CallbackBaseFormAction DoAction;

        public virtual DialogResult DoForm(Form parent, BaseFormMode mode, Packet dataDescribe, Packet dataPerson, Packet dataIn, Packet dataOut, Packet dataOptPrint, Canvas canvas, ArrayList graphs, InitFile initParent, ProxySetup proxySetup, StateList states)
        {
            return ShowDialog(parent);
        }

        // The factor by which font size 0..4 grows a dialog and its fonts.
        public float GetFontFactor(int size) { return FontSize.Factor(size); }
    }

    public static class BaseFormLoad
    {
        // Creates <name>.<name> from <rpath><name>.dll, hands it the callback and runs its DoForm.
        public static DialogResult Invoke(string rpath, string name, Form parent, BaseFormMode mode, Packet dataDescribe, Packet dataPerson, Packet dataIn, Packet dataOut, Packet dataOptPrint, Canvas canvas, ArrayList graphs, InitFile initParent, ProxySetup proxySetup, StateList states, CallbackBaseFormAction action)
        {
            using (BaseForm form = Create(rpath, name))
            {
                form.DoAction = action;
                return form.DoForm(parent, mode, dataDescribe, dataPerson, dataIn, dataOut, dataOptPrint, canvas, graphs, initParent, proxySetup, states);
            }
        }

        // The dialog's Info packet (product names, service and update settings).
        public static Packet GetInfo(string rpath, string name)
        {
            using (BaseForm form = Create(rpath, name)) return form.Info;
        }

        private static BaseForm Create(string rpath, string name)
        {
            Type type = Assembly.LoadFrom(rpath + name + ".dll").GetType(name + "." + name, true);
            return (BaseForm)Activator.CreateInstance(type);
        }
    }
}
