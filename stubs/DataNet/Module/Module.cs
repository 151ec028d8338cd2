// Stand-in for the DataNet host's plug-in API: the module base class, its record, registration items and host services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Library;

namespace DataNetModule
{
    // What the host program does for a module (the host implements it).
    public interface ModuleHost
    {
        string CurrentID { get; }
        string[] WhatCanAddTo(string pattern);
        object MasterAction(string key, string command);
        object SystemAction(string command);
        object ModuleAction(string id, string command);
        void ModuleAdd(string idParent, string type, Packet data);
        ModuleData GetData(string id);
        void SetData(ModuleData data);
        string WhoIsParent(string id);
    }

    public abstract class Module
    {
        public ModuleHost Host;
        public Form ActiveForm;
        public string RPath, VNum, Comment, Company, Table, Extension, TreeNode, Type;
        public int Code;
        public string[] SortBy;
        public Packet Info = new Packet();
        public ArrayList ListParent = new ArrayList();
        public ArrayList ListData = new ArrayList();
        public ArrayList ListMenu = new ArrayList();

        public string GetID() { return Host.CurrentID; }
        public ModuleData GetData(string id) { return Host.GetData(id); }
        public void SetData(ModuleData data) { Host.SetData(data); }
        public string WhoIsParent(string id) { return Host.WhoIsParent(id); }
        public string[] WhatCanAddTo(string pattern) { return Host.WhatCanAddTo(pattern); }
        public object MasterAction(string key, string command) { return Host.MasterAction(key, command); }
        public object SystemAction(string command) { return Host.SystemAction(command); }
        public object ModuleAction(string id, string command) { return Host.ModuleAction(id, command); }
        public void ModuleAdd(string idParent, string type, Packet data) { Host.ModuleAdd(idParent, type, data); }

        public abstract void OnEnter();
        public virtual void OnNewData() { }
        public abstract void DoAdd(Packet data);
        public abstract object DoAction(string command);
        public abstract bool DoSetup();
        public abstract bool CanCut();
        public abstract bool CanPaste();
        public abstract string MakeTheTag(ModuleData data);
        public abstract void MakeTheDraw(ModuleData data, ModuleDraw draw);
        public abstract bool OpenTheData(ModuleData data);
    }

    // One record of the module's table: the fields its ListData declares.
    public class ModuleData
    {
        public string ID;
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, int> lengths = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        public ModuleData(string id, ArrayList schema)
        {
            ID = id;
            foreach (DataText field in schema)
            {
                fields[field.Field] = "";
                lengths[field.Field] = field.Length;
            }
        }

        public ModuleData Copy()
        {
            ModuleData copy = new ModuleData(ID, new ArrayList());
            foreach (KeyValuePair<string, object> field in fields)
                copy.fields[field.Key] = field.Value;
            foreach (KeyValuePair<string, int> length in lengths)
                copy.lengths[length.Key] = length.Value;
            return copy;
        }

        public object GetField(string field)
        {
            if (!fields.ContainsKey(field)) throw new Exception("No field \"" + field + "\" in the record");
            return fields[field];
        }

        public void SetField(string field, object value)
        {
            GetField(field);
            string text = value as string;
            if (text != null && lengths[field] > 0 && text.Length > lengths[field]) value = text.Substring(0, lengths[field]);
            fields[field] = value;
        }
    }

    public class MyAdd
    {
        public string MenuPath;
        public MyAdd(string menuPath) { MenuPath = menuPath; }
    }

    public class MyParent
    {
        public string Pattern;
        public MyAdd Add;
        public MyParent(string pattern, MyAdd add) { Pattern = pattern; Add = add; }
    }

    public class MyMenu
    {
        public string Text, Action;
        public MyMenu(string text, string action) { Text = text; Action = action; }
    }

    public class DataText
    {
        public string Field;
        public int Length;
        public DataText(string field) { Field = field; }
    }

    public class DataString : DataText
    {
        public DataString(string field, int length) : base(field) { Length = length; }
    }
}
