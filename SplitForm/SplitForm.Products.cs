/*
 * Builds the lists of immediate (SPIA) and deferred (SPDA/FPDA) products the client qualifies for,
 * then fills the product group boxes from the selected products. It also copies print options
 * between the DataOptPrint packet and the print checkboxes, keeps the graph and presentation radio
 * buttons in step with what is available, and draws the chosen graph into PictureGraph at a 4:3
 * ratio. Radio groups are passed around as ArrayLists from GraphControl and PresentControl, and
 * their Tag strings are the names, always matched case-insensitively. LoadProdList fills ImmList
 * and DefList, sorts them, re-applies the stored product keys under resolve_lock, and calls
 * ResolveSplit only when both lists are non-empty.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web;
using Microsoft.Win32;

using Library;
using LibraryLife;
#pragma warning disable 0168

namespace SplitForm
  {
  public partial class SplitForm : Library.BaseForm
    {
    /// <summary>
    /// Removes every DataIn value whose name starts with "ProdImm"; the names are listed before the
    /// loop, so dropping entries does not disturb the iteration. The three DumpProdDef methods
    /// below do the same for their own prefixes.
    /// </summary>
    private void DumpProdImm()
      {
      string[] t_list = DataIn.ListValue();
      foreach (string t_root in t_list)
        {
        if (t_root.StartsWith("ProdImm")) DataIn.DropValue(t_root);
        }
      }

    private void DumpProdDef1()
      {
      string[] t_list = DataIn.ListValue();
      foreach (string t_root in t_list)
        {
        if (t_root.StartsWith("ProdDef1")) DataIn.DropValue(t_root);
        }
      }

    private void DumpProdDef2()
      {
      string[] t_list = DataIn.ListValue();
      foreach (string t_root in t_list)
        {
        if (t_root.StartsWith("ProdDef2")) DataIn.DropValue(t_root);
        }
      }

    private void DumpProdDef3()
      {
      string[] t_list = DataIn.ListValue();
      foreach (string t_root in t_list)
        {
        if (t_root.StartsWith("ProdDef3")) DataIn.DropValue(t_root);
        }
      }

    /// <summary>
    /// Copies DataOptPrint into the print controls: each page flag is checked when its stored value
    /// is non-zero, so any value other than 0 counts as on.
    /// </summary>
    private void PushDataOptPrint()
      {
      if (DataOptPrint.GetInt32("PageCover") == 0)
        CheckPrintCover.Checked = false;
      else CheckPrintCover.Checked = true;
      if (DataOptPrint.GetInt32("PageLedger") == 0)
        CheckPrintLedger.Checked = false;
      else CheckPrintLedger.Checked = true;
      if (DataOptPrint.GetInt32("PageReport") == 0)
        CheckPrintReport.Checked = false;
      else CheckPrintReport.Checked = true;
      if (DropPrinter.Enabled)
        {
        // The default printer is selected first, so it stays selected when the stored printer name
        // matches no list entry (for example, a printer that has since been removed).
        DropPrinter.SelectedItem = TheCanvas.DefaultPrinter;
        string t_printer = DataOptPrint.GetString("Printer");
        int t_printers = DropPrinter.Items.Count;
        for (int t_idx = 0; t_idx < t_printers; t_idx++)
          {
          // The match ignores case, and the first matching entry wins.
          if (string.Compare((string) DropPrinter.Items[t_idx], t_printer, true) == 0)
            {
            DropPrinter.SelectedIndex = t_idx;
            break;
            }
          }
        }
      }

    /// <summary>
    /// Rebuilds DataOptPrint from the controls; Reset runs first so no stale keys from an earlier
    /// pull survive.
    /// </summary>
    private void PullDataOptPrint(bool mute)
      {
      DataOptPrint.Reset();
      if (CheckPrintCover.Checked)
        DataOptPrint["PageCover"] = 1;
      else DataOptPrint["PageCover"] = 0;
      if (CheckPrintLedger.Checked)
        DataOptPrint["PageLedger"] = 1;
      else DataOptPrint["PageLedger"] = 0;
      if (CheckPrintReport.Checked)
        DataOptPrint["PageReport"] = 1;
      else DataOptPrint["PageReport"] = 0;
      // GraphList is a comma-separated list of graph names; for each name N, the layout stored in
      // Init under "LayoutN" is copied into DataOptPrint under the same key. An empty list adds no
      // layouts.
      string t_graphs = DataOut.GetString("GraphList");
      if (t_graphs.Length > 0)
        {
        string[] t_list = t_graphs.Split(new char[] {','});
        foreach (string t_item in t_list)
          {
          DataOptPrint["Layout" + t_item] = Init.GetString("Layout" + t_item);
          }
        }
      if (DropPrinter.Enabled) DataOptPrint["Printer"] = (string) DropPrinter.SelectedItem;
      }

    /// <summary>
    /// Fixed, ordered list of the advantage checkboxes; CheckBoxSetText and CheckBoxGetText work on
    /// lists like this one.
    /// </summary>
    private ArrayList ContAdvantage()
      {
      ArrayList t_list = new ArrayList();
      t_list.Add(Check_A_Safety);
      t_list.Add(Check_A_Available);
      t_list.Add(Check_A_Competitive);
      t_list.Add(Check_A_Insured);
      return t_list;
      }

    private ArrayList ContDisadvantage()
      {
      ArrayList t_list = new ArrayList();
      t_list.Add(Check_D_Taxable);
      t_list.Add(Check_D_Penalty);
      return t_list;
      }

    /// <summary>
    /// Sets each checkbox to checked exactly when its caption matches one of the given strings,
    /// ignoring case; every other box is cleared. An empty array clears all of them.
    /// </summary>
    private void CheckBoxSetText(ArrayList control, string[] text)
      {
      int t_count = control.Count;
      for (int t_idx = 0; t_idx < t_count; t_idx++)
        {
        CheckBox t_check = (CheckBox) control[t_idx];
        bool t_checked = false;
        foreach (string t_text in text)
          {
          if (string.Compare(t_check.Text, t_text, true) == 0)
            {
            t_checked = true;
            break;
            }
          }
        t_check.Checked = t_checked;
        }
      }

    /// <summary>
    /// Collects the captions of the checked boxes in list order by joining them with tabs and
    /// splitting once at the end; with nothing checked, the result is an empty array rather than
    /// one empty string.
    /// </summary>
    private string[] CheckBoxGetText(ArrayList control)
      {
      string[] t_text = new string[0];
      string t_temp = string.Empty;
      int t_items = control.Count;
      for (int t_item = 0; t_item < t_items; t_item++)
        {
        CheckBox t_check = (CheckBox) control[t_item];
        if (t_check.Checked)
          {
          if (t_temp.Length > 0) t_temp += '\t';
          t_temp += t_check.Text;
          }
        }
      if (t_temp.Length > 0) t_text = t_temp.Split(new char[] {'\t'});
      return t_text;
      }

    private ArrayList GraphControl()
      {
      ArrayList t_control = new ArrayList();
      t_control.Add(RadioGraph0);
      t_control.Add(RadioGraph1);
      return t_control;
      }

    /// <summary>
    /// Returns the Tag of the first checked radio button, or an empty string when none is checked.
    /// </summary>
    private string GraphNameGet(ArrayList control)
      {
      int t_idx, t_count;
      string t_name = string.Empty;
      t_count = control.Count;
      for (t_idx = 0; t_idx < t_count; t_idx++)
        {
        RadioButton t_radio = (RadioButton) control[t_idx];
        if (t_radio.Checked)
          {
          t_name = (string) t_radio.Tag;
          break;
          }
        }
      return t_name;
      }

    /// <summary>
    /// Checks the radio whose Tag matches name, but only if it is enabled; a blank name, no match
    /// or a disabled match falls back to the first enabled radio. If every radio is disabled,
    /// nothing is checked.
    /// </summary>
    private void GraphNameSet(ArrayList control, string name)
      {
      int t_idx, t_count;
      bool t_none = true;
      t_count = control.Count;
      if (name.Length > 0)
        {
        for (t_idx = 0; t_idx < t_count; t_idx++)
          {
          RadioButton t_radio = (RadioButton) control[t_idx];
          if (string.Compare((string) t_radio.Tag, name, true) == 0)
            {
            if (!t_radio.Enabled) break;
            t_radio.Checked = true;
            t_none = false;
            break;
            }
          }
        }
      if (t_none)
        {
        for (t_idx = 0; t_idx < t_count; t_idx++)
          {
          RadioButton t_radio = (RadioButton) control[t_idx];
          if (t_radio.Enabled)
            {
            t_radio.Checked = true;
            break;
            }
          }
        }
      }

    /// <summary>
    /// Remembers the current choice, unchecks every graph radio and enables only those whose Tag
    /// appears in gname. Restoring the choice afterwards lets GraphNameSet move to the first
    /// enabled graph when the old one has just been disabled.
    /// </summary>
    private void GraphNameList(string[] gname)
      {
      int t_idx, t_count, t_idx2;
      ArrayList t_control = GraphControl();
      string t_graph = GraphNameGet(t_control);
      t_count = t_control.Count;
      for (t_idx = 0; t_idx < t_count; t_idx++)
        {
        RadioButton t_radio = (RadioButton) t_control[t_idx];
        t_radio.Checked = false;
        bool t_missing = true;
        int t_graphs = gname.Length;
        for (t_idx2 = 0; t_idx2 < t_graphs; t_idx2++)
          {
          if (string.Compare((string) t_radio.Tag, gname[t_idx2], true) == 0)
            {
            t_missing = false;
            break;
            }
          }
        if (t_missing) t_radio.Enabled = false;
        else t_radio.Enabled = true;
        }
      GraphNameSet(t_control, t_graph);
      }

    /// <summary>
    /// Fills DataOptGraph with the graph name, its layout from Init and theme 0, then loads
    /// "SplitGraph" into the_graph. In Service mode this goes through the remote service settings;
    /// otherwise it loads locally from RPath. The wait cursor covers the call.
    /// </summary>
    private void GraphInvoke(string g, Graph the_graph)
      {
      DataOptGraph.Reset();
      DataOptGraph["Graph"] = g;
      DataOptGraph["Layout"] = Init.GetString("Layout" + g);
      DataOptGraph["Theme"] = 0;
      this.Cursor = Cursors.WaitCursor;
      if (p_mode == ProxyMode.Service)
        {
        BaseGraphLoad.Service(this, p_setup, ServiceURL, ServiceTimeout, ServiceGate, ServiceKey, "SplitGraph", DataPerson, DataIn, DataOut, DataOptGraph, the_graph);
        }
      else BaseGraphLoad.Invoke(RPath, "SplitGraph", DataPerson, DataIn, DataOut, DataOptGraph, the_graph);
      this.Cursor = Cursors.Default;
      }

    /// <summary>
    /// Disposes the old bitmap before it is dropped, so its GDI resources are freed now rather than
    /// at garbage collection.
    /// </summary>
    private void GraphDispose()
      {
      if (PictureGraph.Image != null)
        {
        PictureGraph.Image.Dispose();
        PictureGraph.Image = null;
        }
      }

    private void GraphDisplay()
      {
      int t_wide = PictureGraph.Size.Width;
      int t_high = PictureGraph.Size.Height;
      // Fits the largest 4:3 area inside the picture box: 800x400 gives wide 400*4/3=533, so
      // 533x400; 300x400 keeps wide 300 and sets high to 300*3/4=225.
      if (t_wide > (t_high * 4 / 3)) t_wide = t_high * 4 / 3;
      else t_high = t_wide * 3 / 4;
      this.Cursor = Cursors.WaitCursor;
      GraphDispose();
      PictureGraph.Image = TheGraph.Draw(t_wide, t_high);
      this.Cursor = Cursors.Default;
      }

    private ArrayList PresentControl()
      {
      ArrayList t_control = new ArrayList();
      t_control.Add(RadioPresent0);
      t_control.Add(RadioPresent1);
      t_control.Add(RadioPresent2);
      t_control.Add(RadioPresent3);
      return t_control;
      }

    /// <summary>
    /// Shows only the presentation options whose RPath + Tag + ".NETPresent" file exists, stacking
    /// them downward from the first radio's original position so that no gaps are left.
    /// </summary>
    private void PresentSetup()
      {
      int t_idx, t_count;
      int t_avail = 0;
      ArrayList t_control = PresentControl();
      Rectangle t_bounds = ((RadioButton) t_control[0]).Bounds;
      t_count = t_control.Count;
      for (t_idx = 0; t_idx < t_count; t_idx++)
        {
        RadioButton t_radio = (RadioButton) t_control[t_idx];
        bool t_exists = File.Exists(RPath + (string) t_radio.Tag + ".NETPresent");
        t_radio.Checked = false;
        if (t_exists)
          {
          t_avail++;
          t_radio.Bounds = t_bounds;
          t_radio.Visible = true;
          t_radio.Enabled = true;
          // Each shown radio takes the next slot one radio-height below the previous one.
          t_bounds.Offset(0, t_bounds.Height);
          }
        else
          {
          t_radio.Enabled = false;
          t_radio.Visible = false;
          // Empty bounds mark a radio as unavailable; PresentNameList relies on this to skip it.
          t_radio.Bounds = Rectangle.Empty;
          }
        TheSizer.Reset(t_radio);
        }
      // With no presentation files at all, the whole tab page is removed and no selection is made.
      if (t_avail == 0)
        {
        TabMain.TabPages.Remove(PagePresent);
        return;
        }
      PresentNameSet(t_control, string.Empty);
      }

    private string PresentNameGet(ArrayList control)
      {
      int t_idx, t_count;
      string t_name = string.Empty;
      t_count = control.Count;
      for (t_idx = 0; t_idx < t_count; t_idx++)
        {
        RadioButton t_radio = (RadioButton) control[t_idx];
        if (t_radio.Checked)
          {
          t_name = (string) t_radio.Tag;
          break;
          }
        }
      return t_name;
      }

    /// <summary>
    /// Same choice rule as GraphNameSet, except that disabled radios are skipped while searching,
    /// so a disabled match also falls through to the first enabled radio.
    /// </summary>
    private void PresentNameSet(ArrayList control, string p)
      {
      int t_idx, t_count;
      bool t_found = false;
      t_count = control.Count;
      if (p.Length > 0)
        {
        for (t_idx = 0; t_idx < t_count; t_idx++)
          {
          RadioButton t_radio = (RadioButton) control[t_idx];
          if (t_radio.Enabled)
            {
            if (string.Compare((string) t_radio.Tag, p, true) == 0)
              {
              t_radio.Checked = true;
              t_found = true;
              break;
              }
            }
          }
        }
      if (!t_found)
        {
        for (t_idx = 0; t_idx < t_count; t_idx++)
          {
          RadioButton t_radio = (RadioButton) control[t_idx];
          if (t_radio.Enabled)
            {
            t_radio.Checked = true;
            break;
            }
          }
        }
      }

    /// <summary>
    /// Enables only the installed presentation radios (non-empty bounds) that appear in pname.
    /// Radios hidden by PresentSetup stay disabled and unchecked. The previous choice is then
    /// restored, or the first enabled radio is used.
    /// </summary>
    private void PresentNameList(string[] pname)
      {
      int t_idx, t_count, t_idx2;
      ArrayList t_control = PresentControl();
      string t_current = PresentNameGet(t_control);
      t_count = t_control.Count;
      for (t_idx = 0; t_idx < t_count; t_idx++)
        {
        RadioButton t_radio = (RadioButton) t_control[t_idx];
        if (!t_radio.Bounds.IsEmpty)
          {
          t_radio.Checked = false;
          bool t_visible = false;
          int t_available = pname.Length;
          for (t_idx2 = 0; t_idx2 < t_available; t_idx2++)
            {
            if (string.Compare((string) t_radio.Tag, pname[t_idx2], true) == 0)
              {
              t_visible = true;
              break;
              }
            }
          if (t_visible) t_radio.Enabled = true;
          else t_radio.Enabled = false;
          }
        }
      PresentNameSet(t_control, t_current);
      }
    /// <summary>
    /// Rebuilds ImmList and DefList from every remote's product profiles for the current client and
    /// principal. A principal of zero or less leaves both lists empty, but the stored keys are
    /// still re-applied below.
    /// </summary>
    private void LoadProdList()
      {
      // Pending UI messages are processed, and NoProduct runs, before the lists are cleared and
      // rebuilt.
      Application.DoEvents();
      NoProduct();
      ImmList.Clear();
      DefList.Clear();
      decimal t_principal = TextForm.GetDecimal(TextAccountValue.Text);
      if (t_principal > 0M)
        {
        Packet t_pin = new Packet();
        Packet t_pdata = new Packet();
        Packet t_pout = new Packet();
        string t_state_code = string.Empty;
        string t_state_name = string.Empty;
        DateTime t_client_dob = new DateTime(0);
        int t_client_age = 0;
        int t_client_sex = 0;
        // Input and Interact modes read the client from the form controls; Output mode reads it
        // from DataPerson. Any other mode leaves the empty defaults.
        switch (Mode)
          {
          case BaseFormMode.Input:
          case BaseFormMode.Interact:
            StateItem t_state = (StateItem) DropClientState.SelectedItem;
            t_state_code = t_state.StateCode;
            t_state_name = t_state.StateName;
            if (CheckClientDOB.Checked) t_client_dob = DateClientDOB.Value;
            t_client_age = TextForm.GetInt32(TextClientAge.Text);
            if (RadioClientSexMale.Checked) t_client_sex = (int) Sex.MALE;
            else t_client_sex = (int) Sex.FEMALE;
            break;
          case BaseFormMode.Output:
            t_state_code = DataPerson.GetString("ClientStateCode");
            t_state_name = DataPerson.GetString("ClientStateName");
            if (DataPerson.TestValue("ClientDOB")) t_client_dob = DataPerson.GetDateTime("ClientDOB");
            t_client_age = DataPerson.GetInt32("ClientAge");
            t_client_sex = DataPerson.GetInt32("ClientSex");
            break;
          }
        t_pin["ClientStateCode"] = t_state_code;
        t_pin["ClientStateName"] = t_state_name;
        // A DOB of zero ticks means no date was given, so ClientDOB is left out of the packet
        // rather than sent as year 1.
        if (t_client_dob.Ticks > 0L) t_pin["ClientDOB"] = t_client_dob;
        t_pin["ClientAge"] = t_client_age;
        t_pin["ClientSex"] = t_client_sex;
        t_pdata["PropStateCode"] = t_state_code;
        t_pdata["PropStateName"] = t_state_name;
        // Start and stop age are both the client's current age, and the premium is the principal
        // from the account value box.
        t_pdata["AgeStart"] = t_client_age;
        t_pdata["AgeStop"] = t_client_age;
        t_pdata["Premium"] = t_principal;
        int t_life_type = 0;
        if (RadioAccountTypeQ.Checked) t_life_type = (int) LifeType.Q;
        else t_life_type = (int) LifeType.NQ;
        t_pdata["Type"] = t_life_type;
        this.Cursor = Cursors.WaitCursor;
        for (int t_remote_idx = 0; t_remote_idx < RemoteList.Count; t_remote_idx++)
          {
          RemoteItem t_remote = (RemoteItem) RemoteList[t_remote_idx];
          // An empty record name lists every product record in the remote profile; PoolItem.Select
          // decides which of them are considered.
          string[] t_list = t_remote.Profile.ListRecord(string.Empty);
          for (int t_prod_idx = 0; t_prod_idx < t_list.Length; t_prod_idx++)
            {
            PoolItem t_pool = new PoolItem(t_remote, t_list[t_prod_idx]);
            if (t_pool.Select)
              {
              string t_key = t_pool.TheKey;
              string t_prod_index = t_pool.ProductIndex;
              string t_company_name = t_pool.CompanyName;
              string t_product_name = t_pool.ProductName;
              Packet t_legal = t_pool.Legal;
              bool t_internal = t_pool.IsInternal;
              bool t_generic = t_pool.IsGeneric;
              ProdSanction t_prod_sanction = t_pool.Sanction;
              // Profile lookups below are relative to this product's record; Root is reset to
              // empty after each selected product.
              t_remote.Profile.Root = t_list[t_prod_idx];
              string t_calc_model = t_remote.Profile.GetString("ObjCalc");
              string t_product_class = t_remote.Profile.GetString("Class");
              string t_product_type_name = t_remote.Profile.GetString("Type"); // FPDA SPDA SPIA etc
              // Only SPIA products go to the immediate list, and only SPDA or FPDA products go to
              // the deferred list; other types are skipped.
              if (string.Compare(t_product_type_name, "SPIA", true) == 0)
                {
                bool t_imm_info_ok = true;
                bool t_imm_state_approval = false;
                int t_imm_age_min = 0;
                int t_imm_age_max = 0;
                decimal t_imm_prem_min = 0M;
                decimal t_imm_prem_max = 0M;
                // Internal products take their limits from the profile; external ones ask their
                // calculation module through ProdCalcLoad "GetInfo". Any exception from that call
                // drops the product.
                if (t_internal)
                  {
                  if (t_remote.Profile.GetInt32("State()." + t_state_code) == 1) t_imm_state_approval = true;
                  t_imm_age_min = t_remote.Profile.GetInt32("Age().IssueMin");
                  t_imm_age_max = t_remote.Profile.GetInt32("Age().IssueMax");
                  t_imm_prem_min = t_remote.Profile.GetDecimal("Outlay().PremSingleMin");
                  t_imm_prem_max = t_remote.Profile.GetDecimal("Outlay().PremSingleMax");
                  }
                else
                  {
                  try
                    {
                    ProdCalcLoad.Invoke(t_remote.RPath, t_calc_model, t_remote.Profile, t_pin, t_pdata, t_pout, "GetInfo");
                    t_imm_state_approval = t_pout.GetBoolean("StateApproval");
                    t_imm_age_min = t_pout.GetInt32("AgeMin");
                    t_imm_age_max = t_pout.GetInt32("AgeMax");
                    t_imm_prem_min = t_pout.GetDecimal("PremSingleMin");
                    t_imm_prem_max = t_pout.GetDecimal("PremSingleMax");
                    }
                  catch
                    {
                    t_imm_info_ok = false;
                    }
                  }
                if (t_imm_info_ok)
                  {
                  // A product is kept only when it is approved in the client's state and the age
                  // falls inside the inclusive issue range; for example, age 65 with a range of 0
                  // to 85 qualifies. The premium limits are stored but not checked here.
                  if (t_imm_state_approval && (t_client_age >= t_imm_age_min) && (t_client_age <= t_imm_age_max))
                    ImmList.Add(new ProductImm(t_remote, t_list[t_prod_idx], t_key, t_prod_index, t_company_name, t_product_name, t_legal,
                      t_internal, t_generic, t_prod_sanction, t_imm_age_min, t_imm_age_max, t_imm_prem_min, t_imm_prem_max));
                  }
                }
              if (string.Compare(t_product_type_name, "SPDA", true) == 0 || string.Compare(t_product_type_name, "FPDA", true) == 0)
                {
                bool t_def_info_ok = true;
                bool t_def_state_approval = false;
                int t_def_age_min = 0;
                int t_def_age_max = 0;
                int t_def_age_expire = 0;
                decimal t_def_prem_min = 0M;
                decimal t_def_prem_max = 0M;
                // The input maximum starts from the class default: MaxIndexed for EIA, MaxVariable
                // for VA, and MaxFixed otherwise. An external module may override it through
                // InputMaxBase.
                decimal t_def_in_max_base = MaxFixed;
                if (string.Compare(t_product_class, "EIA", true) == 0)
                  t_def_in_max_base = MaxIndexed;
                if (string.Compare(t_product_class, "VA", true) == 0)
                  t_def_in_max_base = MaxVariable;
                decimal t_def_in_max_bonus = MaxBonus;
                decimal t_def_rate_guar_curr = 0M;
                decimal t_def_rate_curr = 0M;
                decimal t_def_rate_bonus = 0M;
                decimal t_def_bonus_prem = 0M;
                ArrayList t_def_librs = new ArrayList();
                int t_def_guar_period = 0;
                int t_def_guar_years = 0;
                int t_def_surr_years = 0;
                decimal[] t_def_surr_array = new decimal[0];
                if (t_internal)
                  {
                  if (t_remote.Profile.GetInt32("State()." + t_state_code) == 1) t_def_state_approval = true;
                  t_def_age_min = t_remote.Profile.GetInt32("Age().IssueMin");
                  t_def_age_max = t_remote.Profile.GetInt32("Age().IssueMax");
                  t_def_age_expire = t_remote.Profile.GetInt32("Age().Expire");
                  t_def_prem_min = t_remote.Profile.GetDecimal("Outlay().PremSingleMin");
                  t_def_prem_max = t_remote.Profile.GetDecimal("Outlay().PremSingleMax");
                  t_def_rate_guar_curr = t_remote.Profile.GetDecimal("InterestRate(Guaranteed).Rate");
                  t_def_rate_curr = t_remote.Profile.GetDecimal("InterestRate(Illustrated).Rate");
                  if (t_remote.Profile.Exists("BonusRate().Root")) t_def_rate_bonus = t_remote.Profile.GetDecimal("BonusRate().Rate");
                  if (t_remote.Profile.Exists("BonusPremium().Root")) t_def_bonus_prem = t_remote.Profile.GetDecimal("BonusPremium().Rate");
                  t_def_guar_period = t_remote.Profile.GetInt32("Guarantee().Period");
                  t_def_guar_years = t_remote.Profile.GetInt32("Guarantee().Years");
                  // Counts surrender-charge years from Year_1 until the first zero rate: with
                  // rates 7,6,5,0 the count is 3. The array then holds those rates in year order.
                  int t_def_count = 0;
                  while (t_remote.Profile.GetDecimal("SurrSchedule(1).Year_" + (t_def_count + 1).ToString()) != 0M) t_def_count++;
                  t_def_surr_years = t_def_count;
                  t_def_surr_array = new decimal[t_def_count];
                  for (int t_index = 0; t_index < t_def_count; t_index++)
                    t_def_surr_array[t_index] = t_remote.Profile.GetDecimal("SurrSchedule(1).Year_" + (t_index + 1).ToString());
                  }
                else
                  {
                  try
                    {
                    ProdCalcLoad.Invoke(t_remote.RPath, t_calc_model, t_remote.Profile, t_pin, t_pdata, t_pout, "GetInfo");
                    t_def_state_approval = t_pout.GetBoolean("StateApproval");
                    t_def_age_min = t_pout.GetInt32("AgeMin");
                    t_def_age_max = t_pout.GetInt32("AgeMax");
                    t_def_age_expire = t_pout.GetInt32("AgeExpire");
                    t_def_prem_min = t_pout.GetDecimal("PremSingleMin");
                    t_def_prem_max = t_pout.GetDecimal("PremSingleMax");
                    if (t_pout.TestValue("InputMaxBase")) t_def_in_max_base = t_pout.GetDecimal("InputMaxBase");
                    if (t_pout.TestValue("InputMaxBonus")) t_def_in_max_bonus = t_pout.GetDecimal("InputMaxBonus");
                    t_def_rate_guar_curr = t_pout.GetDecimal("GRate");
                    t_def_rate_curr = t_pout.GetDecimal("IRate");
                    t_def_rate_bonus = t_pout.GetDecimal("BonusRate");
                    t_def_bonus_prem = t_pout.GetDecimal("BonusPremium");
                    // Rider entries come from the optional LIBR array, one LIBRInfo per packet;
                    // internal products never get any.
                    if (t_pout.TestArray("LIBR"))
                      {
                      for (int t_array = t_pout.SizeArray("LIBR"), t_index = 0; t_index < t_array; t_index++)
                        t_def_librs.Add(new LIBRInfo(t_pout.GetPacket("LIBR", t_index)));
                      }
                    t_def_guar_period = t_pout.GetInt32("GuarPeriod");
                    t_def_guar_years = t_pout.GetInt32("GuarYears");
                    t_def_surr_years = t_pout.GetInt32("SurrYears");
                    t_def_surr_array = new decimal[t_def_surr_years];
                    for (int t_index = 0; t_index < t_def_surr_years; t_index++)
                      t_def_surr_array[t_index] = t_pout.GetDecimal("SC", t_client_age + t_index);
                    }
                  catch
                    {
                    t_def_info_ok = false;
                    }
                  }
                if (t_def_info_ok)
                  {
                  if (t_def_state_approval && (t_client_age >= t_def_age_min) && (t_client_age <= t_def_age_max))
                    {
                    // For indexed and variable products, the displayed current rate is replaced
                    // with the form-wide RateIndexed or RateVariable value instead of the
                    // product's illustrated rate.
                    if (string.Compare(t_product_class, "EIA", true) == 0) t_def_rate_curr = RateIndexed;
                    if (string.Compare(t_product_class, "VA", true) == 0) t_def_rate_curr = RateVariable;
                    DefList.Add(new ProductDef(t_remote, t_list[t_prod_idx], t_key, t_prod_index, t_company_name, t_product_name, t_legal,
                      t_internal, t_generic, t_prod_sanction, t_def_age_min, t_def_age_max, t_def_age_expire, t_def_prem_min, t_def_prem_max,
                      t_def_in_max_base, t_def_in_max_bonus, t_def_rate_guar_curr, t_def_rate_curr, t_def_rate_bonus, t_def_bonus_prem,
                      t_def_librs, t_def_guar_period, t_def_guar_years, t_def_surr_years, t_def_surr_array));
                    }
                  }
                }
              t_remote.Profile.Root = string.Empty;
              }
            }
          }
        // Both lists are put in ProductBase.Compare order before any key lookup or display.
        SortProduct(ImmList);
        SortProduct(DefList);
        this.Cursor = Cursors.Default;
        }
      // Each stored key is assigned back to itself while resolve_lock is raised, and only for as
      // many deferred periods as DropPeriods selects; ResolveSplit runs afterwards only when both
      // lists hold products.
      resolve_lock++;
      key_imm = key_imm;
      int t_periods = (int) ((ProfileItem) DropPeriods.SelectedItem).ItemData;
      if (t_periods >= 1) key_def1 = key_def1;
      if (t_periods >= 2) key_def2 = key_def2;
      if (t_periods >= 3) key_def3 = key_def3;
      resolve_lock--;
      if (ImmList.Count > 0 && DefList.Count > 0) ResolveSplit();
      }

    /// <summary>
    /// Bubble sort ascending by ProductBase.Compare. Each pass carries the largest remaining item
    /// to the end, and equal items are never swapped.
    /// </summary>
    private void SortProduct(ArrayList prod_list)
      {
      if (prod_list.Count > 0)
        {
        for (int t_idx1 = prod_list.Count-1; t_idx1 > 0; t_idx1--)
          {
          for (int t_idx2 = 0; t_idx2 < t_idx1; t_idx2++)
            {
            ProductBase t_prod1 = (ProductBase) prod_list[t_idx2];
            ProductBase t_prod2 = (ProductBase) prod_list[t_idx2+1];
            if (t_prod1.Compare(t_prod2) > 0)
              {
              prod_list[t_idx2] = t_prod2;
              prod_list[t_idx2+1] = t_prod1;
              }
            }
          }
        }
      }

    /// <summary>
    /// Returns the product whose key scores highest against the_key under PoolItemID.Compare; ties
    /// keep the earlier product. When no score is above zero, the first product is returned.
    /// </summary>
    private ProductBase FindProduct(ArrayList prod_list, string the_key)
      {
      PoolItemID t_value = new PoolItemID(the_key);
      int t_closest = 0;
      int t_index = 0;
      int t_count = prod_list.Count;
      for (int t_idx = 0; t_idx < t_count; t_idx++)
        {
        int t_result = t_value.Compare(((ProductBase) prod_list[t_idx]).TheKey);
        if (t_closest < t_result)
          {
          t_closest = t_result;
          t_index = t_idx;
          }
        }
      return (ProductBase) prod_list[t_index];
      }

    /// <summary>
    /// The caption is the optional StampInput text, a space, then the product name; Input and
    /// Interact modes append " - NameCompany Edition", while Output mode shows only the name part.
    /// </summary>
    private void SetCaption()
      {
      string t_caption = string.Empty;
      if (BetaRelease.TestValue("StampInput"))
        t_caption += BetaRelease.GetString("StampInput");
      if (t_caption.Length > 0) t_caption += " ";
      t_caption += NameProduct;
      switch (Mode)
        {
        case Library.BaseFormMode.Input:
        case Library.BaseFormMode.Interact:
          t_caption += " - " + NameCompany + " Edition";
          break;
        }
      this.Text = t_caption;
      }

    private void NewPremium()
      {
      // Shows the account value text with "Principal" on a second line; the text is copied as
      // typed, not reformatted.
      LabelPremium.Text = TextAccountValue.Text + "\r\nPrincipal";
      }
    /// <summary>
    /// Fills the immediate-annuity group from prod_imm, or blanks and disables it when there is no
    /// product. The factor checkbox is cleared and ResolveFactor and DefaultFactor run in both
    /// branches, so the factor state is always reset when the product changes.
    /// </summary>
    private void NewProdImm()
      {
      if (prod_imm != null)
        {
        GroupImm.Enabled = true;
        // Company and product names are editable only when the product allows name entry.
        bool t_read_only = !prod_imm.CanEnterName;
        TextImmCompany.ReadOnly = t_read_only;
        TextImmCompany.Text = prod_imm.CompanyName;
        TextImmProduct.ReadOnly = t_read_only;
        TextImmProduct.Text = prod_imm.ProductName;
        PanelImmFactor.Enabled = prod_imm.CanEnterFactor;
        CheckImmFactor.Checked = false;
        ResolveFactor(CheckImmFactor.Checked);
        DefaultFactor();
        LabelImmRangeAge.Text = Bullet + " Age " + prod_imm.AgeMin.ToString() + " to " + prod_imm.AgeMax.ToString();
        LabelImmRangePrem.Text = Bullet + " Premium from " + TextForm.SetDollar(prod_imm.PremMin, 0) + " to " + TextForm.SetDollar(prod_imm.PremMax, 0);
        }
      else
        {
        TextImmCompany.Text = string.Empty;
        TextImmCompany.ReadOnly = true;
        TextImmProduct.Text = string.Empty;
        TextImmProduct.ReadOnly = true;
        PanelImmFactor.Enabled = false;
        CheckImmFactor.Checked = false;
        ResolveFactor(CheckImmFactor.Checked);
        DefaultFactor();
        LabelImmRangeAge.Text = string.Empty;
        LabelImmRangePrem.Text = string.Empty;
        LabelImmPremium.Text = string.Empty;
        LabelImmIncome.Text = string.Empty;
        GroupImm.Enabled = false;
        }
      }
    /// <summary>
    /// Fills the first deferred group from prod_def1, or blanks and disables every field when there
    /// is no product. Rate and bonus fields are editable only where the product allows it, and the
    /// push button follows the rate field.
    /// </summary>
    private void NewProdDef1()
      {
      if (prod_def1 != null)
        {
        GroupDef1.Enabled = true;
        bool t_read_only = !prod_def1.CanEnterName;
        TextDef1Company.ReadOnly = t_read_only;
        TextDef1Company.Text = prod_def1.CompanyName;
        TextDef1Product.ReadOnly = t_read_only;
        TextDef1Product.Text = prod_def1.ProductName;
        t_read_only = !prod_def1.CanEnterRate;
        TextDef1RateCurr.ReadOnly = t_read_only;
        TextDef1RateCurr.Text = TextForm.SetPercent(prod_def1.IRate, 3);
        PushDef1RateCurr.Enabled = !t_read_only;
        t_read_only = !prod_def1.CanEnterBonus;
        TextDef1RateBonus.ReadOnly = t_read_only;
        TextDef1RateBonus.Text = TextForm.SetPercent(prod_def1.BonusRate, 3);
        TextDef1PremBonus.ReadOnly = t_read_only;
        TextDef1PremBonus.Text = TextForm.SetPercent(prod_def1.BonusPrem, 3);
        int t_periods = (int) ((ProfileItem) DropPeriods.SelectedItem).ItemData;
        // The rider panel is used only when the product has LIBR riders and exactly one deferred
        // period is selected; otherwise the rider list is emptied and the panel disabled.
        if (prod_def1.LIBRArray.Count > 0 && t_periods == 1)
          {
          PanelDef1Rider.Enabled = true;
          DropFillRider(DropDef1Rider, prod_def1.LIBRArray);
          ResolveDef1Rider();
          }
        else
          {
          DropDef1Rider.Items.Clear();
          LabelDef1RiderAge.Text = string.Empty;
          PanelDef1Rider.Enabled = false;
          }
        LabelDef1Type.Text = Bullet + " " + prod_def1.TheClass;
        // Shows the inclusive issue-age range and the expiry age, for example "Age 0 to 85, Expire
        // at 95".
        LabelDef1RangeAge.Text = Bullet + " Age " + prod_def1.AgeMin.ToString() + " to " + prod_def1.AgeMax.ToString() + ", Expire at " + prod_def1.AgeExpire.ToString();
        LabelDef1RangePrem.Text = Bullet + " Premium from " + TextForm.SetDollar(prod_def1.PremMin, 0) + " to " + TextForm.SetDollar(prod_def1.PremMax, 0);
        LabelDef1YearGuar.Text = Bullet + " Guaranteed " + prod_def1.YearGuar.ToString() + " Years";
        LabelDef1YearSurr.Text = Bullet + " " + prod_def1.YearSurr.ToString() + " Year Surrender Charge Schedule";
        }
      else
        {
        TextDef1Company.Text = string.Empty;
        TextDef1Company.ReadOnly = true;
        TextDef1Product.Text = string.Empty;
        TextDef1Product.ReadOnly = true;
        TextDef1RateCurr.Text = string.Empty;
        TextDef1RateCurr.ReadOnly = true;
        TextDef1RateBonus.Text = string.Empty;
        TextDef1RateBonus.ReadOnly = true;
        TextDef1PremBonus.Text = string.Empty;
        TextDef1PremBonus.ReadOnly = true;
        DropDef1Rider.Items.Clear();
        LabelDef1RiderAge.Text = string.Empty;
        PanelDef1Rider.Enabled = false;
        LabelDef1Type.Text = string.Empty;
        LabelDef1RangeAge.Text = string.Empty;
        LabelDef1RangePrem.Text = string.Empty;
        LabelDef1YearGuar.Text = string.Empty;
        LabelDef1YearSurr.Text = string.Empty;
        LabelDef1Premium.Text = string.Empty;
        LabelDef1Value.Text = string.Empty;
        LabelDef1Income.Text = string.Empty;
        GroupDef1.Enabled = false;
        }
      }
    }
  }
