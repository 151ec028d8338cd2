// Stand-in for the maker's framework (Library): per-user folder (registry), first run, finance, licence and update services.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Library
{
    public enum WorkPathType
    {
        Local
    }

    public static class WorkPath
    {
        // The per-user folder <ApplicationData>/<gate>/<build>/ (created), with a trailing separator.
        public static string FolderBuild(WorkPathType type, string gate, string build)
        {
            string path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), gate), build);
            Directory.CreateDirectory(path);
            return path + Path.DirectorySeparatorChar;
        }
    }

    // What the maker keeps in the Windows registry: the Token=Value file Registry.Init in the per-user folder.
    internal static class RegistryFile
    {
        private static string PathOf(string gate, string build) { return WorkPath.FolderBuild(WorkPathType.Local, gate, build) + "Registry.Init"; }

        public static InitFile Load(string gate, string build)
        {
            InitFile init = new InitFile();
            init.FileLoad(PathOf(gate, build));
            return init;
        }

        public static void Save(string gate, string build, InitFile init) { init.FileSave(PathOf(gate, build)); }
    }

    public static class StartUp
    {
        // True on the first run of this install folder for this user (token StartUp in Registry.Init); marks it run.
        public static bool Run(Form parent, string rpath, Packet info, InitFile init)
        {
            string gate = info.GetString("ServiceGate"), build = info.GetString("UpdateBuild");
            InitFile registry = RegistryFile.Load(gate, build);
            if (registry.GetString("StartUp") == rpath) return false;
            registry["StartUp"] = rpath;
            RegistryFile.Save(gate, build, registry);
            return true;
        }
    }

    public enum ProxyMode
    {
        Plugin = 0,
        Standalone = 1,
        Service = 2
    }

    // HTTP proxy settings handed to service calls; no service is reached here, so it carries none.
    public class ProxySetup
    {
    }

    public static class FileStore
    {
        // The name without the characters a file name cannot hold on Windows or Unix.
        public static string Filter(string name)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in name ?? "")
                if (c >= ' ' && "\\/:*?\"<>|".IndexOf(c) < 0) sb.Append(c);
            return sb.ToString();
        }
    }

    public static class Financial
    {
        // Future value of a present value and a level payment per period at rate (a fraction) over periods.
        public static double FV(double presentValue, double payment, double rate, double periods, bool due)
        {
            if (rate == 0) return presentValue + payment * periods;
            double grow = Math.Pow(1 + rate, periods);
            return presentValue * grow + payment * (grow - 1) / rate * (due ? 1 + rate : 1);
        }
    }

    // The licence record: header fields and the agent data fields the licence fixes.
    public class CredRecord
    {
        public string code = "";
        public string guid = "";
        public string date_on = "";
        public string date_off = "";
        public Dictionary<string, string> data = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private string[] fields = new string[0];

        public void Clear()
        {
            code = guid = date_on = date_off = "";
            data.Clear();
            fields = new string[0];
        }

        // The comma-separated names of the data fields to take from a licence record (none named: all).
        public void Parse(string fieldList)
        {
            List<string> list = new List<string>();
            foreach (string f in (fieldList ?? "").Split(',')) if (f.Trim().Length > 0) list.Add(f.Trim());
            fields = list.ToArray();
        }

        // Reads a record made by MarkupOut; false when there is none.
        public bool MarkupIn(string xml)
        {
            if (string.IsNullOrEmpty(xml)) return false;
            Packet p = new Packet();
            try { p.MarkupIn(xml, "Credential"); }
            catch (Exception) { return false; }
            code = p.GetString("code");
            guid = p.GetString("guid");
            date_on = p.GetString("date_on");
            date_off = p.GetString("date_off");
            data.Clear();
            foreach (string key in p.ListValue())
                if (Array.IndexOf(new[] { "code", "guid", "date_on", "date_off" }, key) < 0 && (fields.Length == 0 || Array.Exists(fields, f => string.Compare(f, key, true) == 0)))
                    data[key] = p.GetString(key);
            return true;
        }

        internal string MarkupOut()
        {
            Packet p = new Packet();
            foreach (KeyValuePair<string, string> kv in data) p[kv.Key] = kv.Value;
            p["code"] = code;
            p["guid"] = guid;
            p["date_on"] = date_on;
            p["date_off"] = date_off;
            return "<Credential>" + p.MarkupOut(false) + "</Credential>";
        }

        public bool HasData(string field) { return GetData(field).Length > 0; }

        public string GetData(string field)
        {
            string v;
            return data.TryGetValue(field, out v) ? v : "";
        }
    }

    public delegate object CallbackCredFormAction(string command);

    public static class Credential
    {
        // The licence server's stand-in: it always refuses, so no licence is ever granted.
        public static DialogResult Register(string url, int timeout, string gate, string key, string build, string nameDatabase, string nameTable, bool validate, string rpath, string formName, Form parent, CredRecord record, int trial, InitFile init, ProxySetup proxy, StateList states, CallbackCredFormAction action)
        {
            throw new Exception("The licence server refused to register " + build + ".");
        }

        public static void Unregister(string gate, string build)
        {
            InitFile registry = RegistryFile.Load(gate, build);
            registry.TokenClear("Credential");
            RegistryFile.Save(gate, build, registry);
        }

        public static void RegistryPut(string gate, string build, CredRecord record)
        {
            InitFile registry = RegistryFile.Load(gate, build);
            registry["Credential"] = record.MarkupOut();
            RegistryFile.Save(gate, build, registry);
        }
    }

    public enum CredRegErrFix
    {
        None,
        CloseApp,
        Update
    }

    public class CredRegErr
    {
        private readonly string text;

        public CredRegErr(string head, string body, string code) { text = ErrText(head, body, code); }

        internal static string ErrText(string head, string body, string code)
        {
            string s = head.Length > 0 ? head : "The licence of this program is not valid.";
            if (body.Length > 0) s += "\r\n\r\n" + body;
            return code.Length > 0 ? s + "\r\n\r\nCode: " + code : s;
        }

        // Yes: look for an update; No: clear the registration and restart; Cancel: nothing.
        public CredRegErrFix Message(Form parent, string error)
        {
            switch (MessageBox.Show(parent, text + "\r\n\r\n" + error + "\r\n\r\nYes: look for an update. No: clear the registration and restart.", "Licence", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
            {
                case DialogResult.Yes: return CredRegErrFix.Update;
                case DialogResult.No: return CredRegErrFix.CloseApp;
                default: return CredRegErrFix.None;
            }
        }
    }

    public enum AppUpdateErrFix
    {
        None,
        CloseApp
    }

    public class AppUpdateErr
    {
        private readonly string text;

        public AppUpdateErr(string head, string body, string code) { text = CredRegErr.ErrText(head, body, code); }

        // Yes: clear the registration and restart; No: nothing.
        public AppUpdateErrFix Message(Form parent, string error)
        {
            DialogResult r = MessageBox.Show(parent, "The update failed: " + error + "\r\n\r\n" + text + "\r\n\r\nClear the registration and restart?", "Internet Update", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            return r == DialogResult.Yes ? AppUpdateErrFix.CloseApp : AppUpdateErrFix.None;
        }
    }

    public enum UpdateAction
    {
        Okay,
        Ask,
        Wait
    }

    public static class AppUpdate
    {
        // The last update check in DateTime ticks (token UpdateLast in Registry.Init); 0 = never.
        public static long LastGet(string gate, string build)
        {
            long ticks;
            return long.TryParse(RegistryFile.Load(gate, build).GetString("UpdateLast"), out ticks) ? ticks : 0;
        }

        public static void LastSet(string gate, string build, long ticks)
        {
            InitFile registry = RegistryFile.Load(gate, build);
            registry.TokenSet("UpdateLast", ticks);
            RegistryFile.Save(gate, build, registry);
        }

        // delay "DayCount=n": ask when n days have passed since the last check, else wait; last -1 (a beta) never asks
        // (Okay), 0 always does. next gets the date of the next check.
        public static UpdateAction UpdateTest(string delay, long last, ref string next)
        {
            next = "";
            if (last == -1) return UpdateAction.Okay;
            if (last <= 0) return UpdateAction.Ask;
            int days = 30;
            foreach (string part in delay.Split(';', ','))
            {
                string[] kv = part.Split('=');
                if (kv.Length == 2 && string.Compare(kv[0].Trim(), "DayCount", true) == 0) days = Packet.AsInt32(kv[1]);
            }
            DateTime due = new DateTime(last).AddDays(days);
            if (DateTime.Now >= due) return UpdateAction.Ask;
            next = due.ToString("d", CultureInfo.InvariantCulture);
            return UpdateAction.Wait;
        }

        public static DialogResult UpdateAsk(Form parent, float fontFactor, ProxySetup proxy, bool atStartup)
        {
            string text = atStartup
                ? "It is time to check the internet for an update of this program.\r\n\r\nCheck now?"
                : "Check the internet for an update of this program?\r\n\r\nThe program closes to check.";
            return MessageBox.Show(parent != null && parent.Visible ? parent : null, text, "Internet Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        // The update service's stand-in: no network; it answers that no newer version is published and hands back
        // no credential data.
        public static string Invoke(Form parent, ProxySetup proxy, string url, int timeout, string gate, string key, string build, string rpath, string guid)
        {
            MessageBox.Show(parent != null && parent.Visible ? parent : null, "No newer version of " + build + " is published.", "Internet Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return "";
        }
    }
}
