// Stand-in for the maker's framework (Library): the product systems installed beside this one and their illustration form loader.
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace Library
{
    public class SysItem
    {
        public string EName = "";
        public string RPath = "";
        public string FormName = "";
        public string FormType = "";
        public string UpdateBuild = "";
        public Packet Info = new Packet();
        public object Tag;
    }

    public static class Integrate
    {
        // Reads the InitFile <install folder>Systems.Init, one token per installed system:
        // <EName>=<FormType>|<folder relative to the install folder>|<FormName>|<UpdateBuild>|<Profiles>|<CompanyIndex>|<ProductIndex>
        // and lists those of the form type. No file: no systems.
        public static ArrayList GetSystems(string formType)
        {
            ArrayList list = new ArrayList();
            string install = Path.GetDirectoryName(typeof(Integrate).Assembly.Location) + Path.DirectorySeparatorChar;
            InitFile systems = new InitFile();
            systems.FileLoad(install + "Systems.Init");
            foreach (string name in systems.Tokens)
            {
                string[] p = (systems[name] + "||||||").Split('|');
                if (string.Compare(p[0].Trim(), formType, true) != 0) continue;
                SysItem item = new SysItem();
                item.EName = name;
                item.FormType = p[0].Trim();
                item.RPath = Path.GetFullPath(Path.Combine(install, p[1].Trim().Replace('\\', Path.DirectorySeparatorChar))).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                item.FormName = p[2].Trim();
                item.UpdateBuild = p[3].Trim();
                item.Info["Profiles"] = p[4].Trim();
                item.Info["CompanyIndex"] = p[5].Trim();
                item.Info["ProductIndex"] = p[6].Trim();
                item.Tag = item.EName;
                list.Add(item);
            }
            return list;
        }
    }

    public enum ProdFormMode
    {
        XLDirect
    }

    public delegate object CallbackProdFormAction(string command);

    // The base of a sibling system's product illustration form.
    public abstract class BaseProdForm : Form
    {
        public virtual DialogResult DoForm(Form parent, ProdFormMode mode, Packet fullIn, Packet externIn, Packet prodIn, Packet prodDataIn, Packet prodDataOut, Packet moreIn, Canvas canvas, ArrayList graphs, InitFile initParent, ProxySetup proxySetup, StateList states, CallbackProdFormAction action)
        {
            return ShowDialog(parent);
        }
    }

    public static class ProdFormLoad
    {
        // Loads <rpath><formName>.dll by its exact path and runs DoForm of the BaseProdForm it holds.
        public static DialogResult Invoke(string rpath, string formName, Form parent, ProdFormMode mode, Packet fullIn, Packet externIn, Packet prodIn, Packet prodDataIn, Packet prodDataOut, Packet moreIn, Canvas canvas, ArrayList graphs, InitFile initParent, ProxySetup proxySetup, StateList states, CallbackProdFormAction action)
        {
            using (BaseProdForm form = PlugIn.Create<BaseProdForm>(rpath + formName + ".dll"))
                return form.DoForm(parent, mode, fullIn, externIn, prodIn, prodDataIn, prodDataOut, moreIn, canvas, graphs, initParent, proxySetup, states, action);
        }
    }
}
