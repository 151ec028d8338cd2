// Stand-in for the DataNet host program: person records in memory, the Split module loaded from Split.dll, typed commands.
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataNetModule;
using Library;

namespace DataNet
{
    public class Host : ModuleHost
    {
        private const string Help = "person FIRST LAST AGE [M|F] [STATE] | funds TYPE BALANCE RATE | add | edit | select ID | list | draw FILE.png"
            + " | setup | preview | viewgraph N | submit | menu [N] | cut | paste | quit";
        public readonly Module Module;
        public readonly InitFile Settings = new InitFile();
        // The persons, the module's illustrations and the product illustrations added under persons, by ID.
        private readonly Dictionary<string, Packet> persons = new Dictionary<string, Packet>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, ModuleData> Records = new Dictionary<string, ModuleData>(StringComparer.OrdinalIgnoreCase);
        public readonly Dictionary<string, Packet> Children = new Dictionary<string, Packet>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> parents = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Packet> systems = new Dictionary<string, Packet>(StringComparer.OrdinalIgnoreCase);
        private readonly TextWriter output;
        private readonly string rpath, settingsFile;
        private ModuleData adding;
        private string person = "";
        private int count;
        private bool exit;
        public string CurrentID { get; private set; }

        public Host(TextWriter output)
        {
            this.output = output;
            rpath = new AssemblyInfo().RPath;
            settingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DataNet") + Path.DirectorySeparatorChar + "DataNet.Init";
            Settings.FileLoad(settingsFile);
            // The installed product systems (<install folder>Systems.Init) as masters of the host's module table.
            foreach (SysItem item in Integrate.GetSystems("LibProdForm"))
            {
                Packet master = new Packet();
                master["FormType"] = item.FormType;
                master["AssemblyFile"] = item.EName;
                master["RPath"] = item.RPath;
                master["FormName"] = item.FormName;
                master["AssemblyType"] = "EXTERNAL";
                master["Info"] = item.Info;
                item.Info["UpdateBuild"] = item.UpdateBuild;
                systems[item.EName] = master;
            }
            Module = (Module)System.Reflection.Assembly.LoadFrom(rpath + "Split.dll").CreateInstance("Split.ModSplit");
            Module.Host = this;
            Module.Type = "Split";
            Module.ActiveForm = new Form { Text = "DataNet", StartPosition = FormStartPosition.Manual, Bounds = Screen.PrimaryScreen.WorkingArea };
            output.WriteLine("module " + Module.Type + ": " + Module.Comment + " by " + Module.Company + ", code " + Module.Code
                + ", table " + Module.Table + ", extension " + Module.Extension + ", node " + Module.TreeNode);
            foreach (MyParent p in Module.ListParent)
                output.WriteLine("  added under " + p.Pattern + " by menu \"" + p.Add.MenuPath + "\"");
        }

        [STAThread]
        public static void Main()
        {
            Host host = new Host(Console.Out);
            Console.WriteLine(Help);
            string line;
            while ((line = Console.ReadLine()) != null && host.Command(line)) { }
        }

        // Runs one typed command; false once the host is to end.
        public bool Command(string line)
        {
            string[] s = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (s.Length == 0) return true;
            try
            {
                switch (s[0].ToLower())
                {
                    case "quit":
                        return false;
                    case "person":
                        Packet p = new Packet();
                        p["ClientNameFirst"] = s[1];
                        p["ClientNameLast"] = s[2];
                        p["ClientName"] = s[1] + " " + s[2];
                        p["ClientNameReverse"] = s[2] + ", " + s[1];
                        p["ClientAge"] = int.Parse(s[3]);
                        p["ClientSex"] = s.Length > 4 && s[4].ToUpper() == "M" ? 0 : 1;
                        p["ClientStateCode"] = s.Length > 5 ? s[5].ToUpper() : "";
                        person = "P" + ++count;
                        persons[person] = p;
                        output.WriteLine("person " + person + ": " + p.GetString("ClientName"));
                        break;
                    case "funds":
                        // The person's source-funds record, named by the tag the host hands the module.
                        Packet funds = new Packet();
                        funds["type"] = s[1];
                        funds["balance"] = decimal.Parse(s[2]);
                        funds["rate_min"] = decimal.Parse(s[3]);
                        FundsList.Records["Funds." + person] = funds;
                        persons[person]["SourceFunds"] = "Funds." + person;
                        break;
                    case "add":
                        if (!persons.ContainsKey(person)) throw new Exception("Select a person first");
                        adding = new ModuleData("S" + ++count, Module.ListData);
                        parents[adding.ID] = person;
                        CurrentID = adding.ID;
                        Module.DoAdd(new Packet());
                        if (adding != null) { parents.Remove(adding.ID); adding = null; CurrentID = null; output.WriteLine("not added"); }
                        else Changed();
                        break;
                    case "select":
                        if (persons.ContainsKey(s[1])) person = s[1];
                        else if (Records.ContainsKey(s[1])) { CurrentID = s[1]; Module.OnEnter(); }
                        else throw new Exception("No record " + s[1]);
                        break;
                    case "list":
                        foreach (KeyValuePair<string, Packet> pair in persons)
                        {
                            output.WriteLine(pair.Key + " " + pair.Value.GetString("ClientName"));
                            foreach (ModuleData d in Records.Values)
                                if (parents[d.ID] == pair.Key) output.WriteLine("  " + d.ID + " " + Module.MakeTheTag(d));
                            foreach (KeyValuePair<string, Packet> c in Children)
                                if (parents[c.Key] == pair.Key) output.WriteLine("  " + c.Key + " " + c.Value.GetString("Type"));
                        }
                        break;
                    case "edit":
                        ModuleData data = GetData(Current());
                        if (Module.OpenTheData(data)) { SetData(data); Changed(); }
                        break;
                    case "draw":
                        ModuleDraw draw = new ModuleDraw();
                        Module.MakeTheDraw(GetData(Current()), draw);
                        draw.Image.Save(s[1], ImageFormat.Png);
                        output.WriteLine("node " + draw.Image.Width + "x" + draw.Image.Height + " written to " + s[1]);
                        foreach (string link in draw.Links)
                            output.WriteLine("  link " + Regex.Replace(link, "~[^~]*~", " "));
                        break;
                    case "setup":
                        output.WriteLine(Module.DoSetup() ? "setup saved" : "setup cancelled");
                        break;
                    case "submit":
                        Current();
                        if (!(bool)Module.DoAction("CanSubmit")) throw new Exception("The module cannot submit");
                        Packet submit = (Packet)Module.DoAction("GetSubmit");
                        output.WriteLine("node: " + submit.GetString("Node"));
                        output.WriteLine("thumbnail: " + submit.GetString("Thumbnail"));
                        output.WriteLine("data: " + submit.GetString("DataPacket"));
                        output.WriteLine("canvas: " + submit.GetString("TheCanvas").Length + " base64 characters");
                        break;
                    case "menu":
                        Current();
                        Module.OnEnter();
                        if (s.Length == 1)
                            for (int i = 0; i < Module.ListMenu.Count; i++)
                            {
                                MyMenu m = (MyMenu)Module.ListMenu[i];
                                output.WriteLine(m.Text == "-" ? "  ---" : "  " + (i + 1) + " " + m.Text + (m.Action.Length == 0 ? " (disabled)" : ""));
                            }
                        else
                        {
                            MyMenu m = (MyMenu)Module.ListMenu[int.Parse(s[1]) - 1];
                            if (m.Action.Length == 0) throw new Exception("\"" + m.Text + "\" is not available");
                            Module.DoAction(m.Action);
                        }
                        break;
                    case "cut":
                        Current();
                        output.WriteLine(Module.CanCut() ? "cut" : "cut refused");
                        break;
                    case "paste":
                        Current();
                        output.WriteLine(Module.CanPaste() ? "pasted" : "paste refused");
                        break;
                    default:
                        // A module action (Preview, ViewGraph N, AddImmediate, AddDeferred1..3, ...).
                        Current();
                        object result = Module.DoAction(line.Trim());
                        if (result != null) output.WriteLine(result);
                        break;
                }
            }
            catch (Exception e)
            {
                output.WriteLine("error: " + e.Message);
            }
            return !exit;
        }

        private string Current()
        {
            if (CurrentID == null || !Records.ContainsKey(CurrentID)) throw new Exception("Select an illustration first");
            return CurrentID;
        }

        private void Changed()
        {
            Module.OnNewData();
            output.WriteLine("record " + CurrentID + " \"" + Module.MakeTheTag(Records[CurrentID]) + "\" under " + parents[CurrentID]);
        }

        public ModuleData GetData(string id)
        {
            if (adding != null && adding.ID == id) return adding;
            return Records[id].Copy();
        }

        public void SetData(ModuleData data)
        {
            if (adding != null && adding.ID == data.ID) adding = null;
            Records[data.ID] = data.Copy();
        }

        public string WhoIsParent(string id) { return parents[id]; }

        // Module types that can be added under a record of this kind: the Split module and the installed product systems.
        public string[] WhatCanAddTo(string pattern)
        {
            List<string> keys = new List<string>();
            foreach (MyParent p in Module.ListParent)
                if (string.Compare(p.Pattern, pattern, true) == 0) keys.Add(Module.Type);
            if (string.Compare(pattern, "Person.*", true) == 0) keys.AddRange(systems.Keys);
            return keys.ToArray();
        }

        public object MasterAction(string key, string command)
        {
            if (string.Compare(command, "GetInfo", true) != 0) return null;
            if (string.Compare(key, Module.Type, true) != 0) return systems.ContainsKey(key) ? systems[key] : new Packet();
            Packet master = new Packet();
            master.Import(Module.Info);
            master["AssemblyFile"] = Module.Type;
            master["RPath"] = Module.RPath;
            master["AssemblyType"] = "INTERNAL";
            return master;
        }

        public object ModuleAction(string id, string command)
        {
            switch (command.ToLower())
            {
                case "sourcefunds":
                    return persons[id]["SourceFunds"];
                case "getpacket":
                    Packet p = new Packet();
                    p.Import(persons[id]);
                    return p;
            }
            return null;
        }

        public void ModuleAdd(string idParent, string type, Packet data)
        {
            Packet child = new Packet();
            child.Import(data);
            child["Type"] = type;
            string id = "C" + ++count;
            Children[id] = child;
            parents[id] = idParent;
            output.WriteLine("child " + id + " under " + idParent + ", " + type + ": " + child.MarkupOut(false));
        }

        public object SystemAction(string command)
        {
            string[] s = command.Split(' ');
            switch (s[0].ToLower())
            {
                case "getinitparent":
                    return Settings;
                case "getproxysetup":
                    return new ProxySetup();
                case "getstatelist":
                    return new StateList();
                case "getfontfactor":
                    return 1f;
                case "getupdatebuild":
                    return new AssemblyInfo().Version.ToString();
                case "whoisparent":
                    return "DataNetForm";
                case "getupdatelast":
                    // The host's own record of its last update check: 0 before the first.
                    long last;
                    return long.TryParse(Settings.GetString("UpdateLast"), out last) ? last : 0L;
                case "internetupdate":
                    // The host's update service stand-in calls no network: no newer version is published.
                    output.WriteLine("Internet update: no newer version of DataNet is published.");
                    Settings.TokenSet("UpdateLast", DateTime.Now.Ticks);
                    Directory.CreateDirectory(Path.GetDirectoryName(settingsFile));
                    Settings.FileSave(settingsFile);
                    return null;
                case "exit":
                    exit = true;
                    return null;
            }
            return null;
        }
    }
}
