/*
 * Handles the split form's actions for opening the external illustration system, resizing the
 * print preview, running a presentation, and saving and restoring which pool products are
 * selected. Each Integrate handler builds a set of Packets from DataPerson, DataIn and DataOut and
 * passes them to ProdFormLoad.Invoke, using the path and form name of that product's remote item.
 * PoolSetupIn and PoolSetupOut round-trip the selection through tab-separated key lists in an init
 * file, keyed by PoolItem.TheKey. DoCredential and DoInternetUpdate register the application from
 * settings in a Credential.Init resource and offer a relaunch or an update when registration
 * fails. ProgressMeter maps a percentage onto a sub-range of a popup meter.
 */
#region Using directives

using System;
using System.Text;
using System.Resources;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using Library;

#endregion

#region Split Form

namespace SplitForm
{
    public partial class SplitForm : BaseForm
    {
        #region Private Protected Data

        /// <summary>
        /// Builds a new context menu on each click; the immediate entry is always listed, and
        /// deferred entries 1 to 3 appear only up to NumPeriods, so a value of 2 lists Immediate,
        /// Deferred 1 and Deferred 2.
        /// </summary>
        private void PushIllustration_Click(object sender, EventArgs e)
        { 
            ContextMenu cmenu = new ContextMenu();

            int n = DataIn.GetInt32("NumPeriods");

            MenuItem menu_imm = new MenuItem();
            menu_imm.Text = "Immediate Annuity";
            menu_imm.Click += new EventHandler(IntegrateImm);
            // An entry whose remote item has no form name stays listed but disabled; an enabled
            // entry shows the product name in quotes.
            if (prod_imm.Remote.CanIntegrate)
            {
                    menu_imm.Text = menu_imm.Text + "  \"" + prod_imm.ProductName + "\"";
            }
            else
            {
                menu_imm.Enabled = false;
            }
            cmenu.MenuItems.Add(menu_imm);

            if (n >= 1)
            {
                MenuItem menu_def1 = new MenuItem();
                menu_def1.Text = "Deferred Annuity 1";
                menu_def1.Click += new EventHandler(IntegrateDef1);
                if (prod_def1.Remote.CanIntegrate)
                {
                    menu_def1.Text = menu_def1.Text + "  \"" + prod_def1.ProductName + "\"";
                }
                else
                {
                    menu_def1.Enabled = false;
                }
                cmenu.MenuItems.Add(menu_def1);
            }

            if (n >= 2)
            {
                MenuItem menu_def2 = new MenuItem();
                menu_def2.Text = "Deferred Annuity 2";
                menu_def2.Click += new EventHandler(IntegrateDef2);
                if (prod_def2.Remote.CanIntegrate)
                {
                    menu_def2.Text = menu_def2.Text + "  \"" + prod_def2.ProductName + "\"";
                }
                else
                {
                    menu_def2.Enabled = false;
                }
                cmenu.MenuItems.Add(menu_def2);
            }

            if (n >= 3)
            {
                MenuItem menu_def3 = new MenuItem();
                menu_def3.Text = "Deferred Annuity 3";
                menu_def3.Click += new EventHandler(IntegrateDef3);
                if (prod_def3.Remote.CanIntegrate)
                {
                    menu_def3.Text = menu_def3.Text + "  \"" + prod_def3.ProductName + "\"";
                }
                else
                {
                    menu_def3.Enabled = false;
                }
                cmenu.MenuItems.Add(menu_def3);
            }

            // The cursor is converted to client coordinates because ContextMenu.Show positions the
            // menu relative to the control passed to it.
            Point here = this.PointToClient(Cursor.Position);
            cmenu.Show(this, here);
        }

        /// <summary>
        /// Sends the immediate product to the illustration system. The product is identified by
        /// ProductIndex in full_in, the person data goes in prod_in, and prod_data_in starts from
        /// the stored ProdImmDataIn packet before the overrides below are applied.
        /// </summary>
        private void IntegrateImm(object sender, EventArgs e)
        {
            try
            {
                Packet extern_in = new Library.Packet();

                Packet full_in = new Library.Packet();
                full_in["ProductIndex"] = prod_imm.ProductIndex;

                Packet prod_in = new Library.Packet();
                prod_in.Import(DataPerson);

                Packet prod_data_in = new Packet();
                prod_data_in.Import(DataOut.GetPacket("ProdImmDataIn"));
                prod_data_in["Type"] = DataIn.GetInt32("Type");
                // Premium and CostBasis both take the same ProdImmPrem value, and ModePay reuses
                // the split income mode.
                prod_data_in["Premium"] = DataOut.GetDecimal("ProdImmPrem");
                prod_data_in["CostBasis"] = DataOut.GetDecimal("ProdImmPrem");
                prod_data_in["ModePay"] = DataIn.GetInt32("SplitIncMode");

                Packet prod_data_out = new Packet();

                Packet more_in = new Packet();

                string r_path = prod_imm.Remote.RPath;
                string f_name = prod_imm.Remote.FName;
                // The remote item's RPath and FName choose which form to load; the empty packets,
                // the new Canvas and the empty list are fresh for each call.
                ProdFormLoad.Invoke(r_path, f_name, this, ProdFormMode.XLDirect, full_in, extern_in, prod_in, prod_data_in, prod_data_out, more_in, new Canvas(), new System.Collections.ArrayList(), null, p_setup, s_list, null);
            }
            catch (Exception error)
            {
                // Any failure inside the handler, including a missing DataOut key, ends in the
                // same warning box and nothing further.
                MessageBox.Show(this, "Could not invoke the illustration system.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sends deferred product 1 to the illustration system; it differs from the immediate case
        /// in its premium key and in the optional LIBR values.
        /// </summary>
        private void IntegrateDef1(object sender, EventArgs e)
        {
            try
            {
                Packet extern_in = new Packet();

                Packet full_in = new Packet();
                full_in["ProductIndex"] = prod_def1.ProductIndex;

                Packet prod_in = new Packet();
                prod_in.Import(DataPerson);

                Packet prod_data_in = new Packet();
                prod_data_in["Type"] = DataIn.GetInt32("Type");
                prod_data_in["Premium"] = DataOut.GetDecimal("ProdDef1Prem");

                // The LIBR keys are added only when a code was entered; without one, prod_data_in
                // holds just Type and Premium.
                string LIBRCode = DataIn.GetString("ProdDef1LIBRCode");
                if (LIBRCode.Length > 0)
                {
                    int LIBRMode = DataIn.GetInt32("SplitIncMode");

                    int ClientAge = DataPerson.GetInt32("ClientAge");
                    int YearPeriod = DataOut.GetInt32("ProdDef1Years");
                    // The LIBR age is the client's current age plus the deferral years; for
                    // example 60 plus 10 gives 70.
                    int WillAge = ClientAge + YearPeriod;

                    prod_data_in["LIBRCode"] = LIBRCode;
                    prod_data_in["LIBRMode"] = LIBRMode;
                    prod_data_in["LIBRAge"] = WillAge;
                }

                Packet prod_data_out = new Packet();

                Packet more_in = new Packet();

                string r_path = prod_def1.Remote.RPath;
                string f_name = prod_def1.Remote.FName;
                ProdFormLoad.Invoke(r_path, f_name, this, ProdFormMode.XLDirect, full_in, extern_in, prod_in, prod_data_in, prod_data_out, more_in, new Canvas(), new System.Collections.ArrayList(), null, p_setup, s_list, null);
            }
            catch (Exception error)
            {
                MessageBox.Show(this, "Could not invoke the illustration system.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same steps as IntegrateDef1, but reads the ProdDef2 keys and uses prod_def2.
        /// </summary>
        private void IntegrateDef2(object sender, EventArgs e)
        {
            try
            {
                Packet extern_in = new Packet();

                Packet full_in = new Packet();
                full_in["ProductIndex"] = prod_def2.ProductIndex;

                Packet prod_in = new Packet();
                prod_in.Import(DataPerson);

                Packet prod_data_in = new Packet();
                prod_data_in["Type"] = DataIn.GetInt32("Type");
                prod_data_in["Premium"] = DataOut.GetDecimal("ProdDef2Prem");

                string LIBRCode = DataIn.GetString("ProdDef2LIBRCode");
                if (LIBRCode.Length > 0)
                {
                    int LIBRMode = DataIn.GetInt32("SplitIncMode");

                    int ClientAge = DataPerson.GetInt32("ClientAge");
                    int YearPeriod = DataOut.GetInt32("ProdDef2Years");
                    int WillAge = ClientAge + YearPeriod;

                    prod_data_in["LIBRCode"] = LIBRCode;
                    prod_data_in["LIBRMode"] = LIBRMode;
                    prod_data_in["LIBRAge"] = WillAge;
                }

                Packet prod_data_out = new Packet();

                Packet more_in = new Packet();

                string r_path = prod_def2.Remote.RPath;
                string f_name = prod_def2.Remote.FName;
                ProdFormLoad.Invoke(r_path, f_name, this, ProdFormMode.XLDirect, full_in, extern_in, prod_in, prod_data_in, prod_data_out, more_in, new Canvas(), new System.Collections.ArrayList(), null, p_setup, s_list, null);
            }
            catch (Exception error)
            {
                MessageBox.Show(this, "Could not invoke the illustration system.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Same steps as IntegrateDef1, but reads the ProdDef3 keys and uses prod_def3.
        /// </summary>
        private void IntegrateDef3(object sender, EventArgs e)
        {
            try
            {
                Packet extern_in = new Packet();

                Packet full_in = new Packet();
                full_in["ProductIndex"] = prod_def3.ProductIndex;

                Packet prod_in = new Packet();
                prod_in.Import(DataPerson);

                Packet prod_data_in = new Packet();
                prod_data_in["Type"] = DataIn.GetInt32("Type");
                prod_data_in["Premium"] = DataOut.GetDecimal("ProdDef3Prem");

                string LIBRCode = DataIn.GetString("ProdDef3LIBRCode");
                if (LIBRCode.Length > 0)
                {
                    int LIBRMode = DataIn.GetInt32("SplitIncMode");

                    int ClientAge = DataPerson.GetInt32("ClientAge");
                    int YearPeriod = DataOut.GetInt32("ProdDef3Years");
                    int WillAge = ClientAge + YearPeriod;

                    prod_data_in["LIBRCode"] = LIBRCode;
                    prod_data_in["LIBRMode"] = LIBRMode;
                    prod_data_in["LIBRAge"] = WillAge;
                }

                Packet prod_data_out = new Packet();

                Packet more_in = new Packet();

                string r_path = prod_def3.Remote.RPath;
                string f_name = prod_def3.Remote.FName;
                ProdFormLoad.Invoke(r_path, f_name, this, ProdFormMode.XLDirect, full_in, extern_in, prod_in, prod_data_in, prod_data_out, more_in, new Canvas(), new System.Collections.ArrayList(), null, p_setup, s_list, null);
            }
            catch (Exception error)
            {
                MessageBox.Show(this, "Could not invoke the illustration system.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void PreviewPrint_SizeChanged(object sender, EventArgs e)
        {
            // Nothing is done while minimized, so restoring the window triggers the recalculation.
            if (this.WindowState != FormWindowState.Minimized)
            {
                if (PreviewPrint.Visible)
                {
                    // The resolution is worked out from the canvas page width divided by 1440 as a
                    // decimal and the current preview size.
                    int res_n = PreviewPrint.PixelPerInch(TheCanvas.PageMaxWidth / 1440M);

                    // Pages are redrawn only when the resolution actually changes, which avoids
                    // re-rendering on resizes that keep the same resolution.
                    if (TheCanvas.DrawResolution != res_n)
                    {
                        TheCanvas.DrawResolution = res_n;
                        int n = TheCanvas.PageTotal;
                        for (int i = 0; i < n; i++)
                        {
                            // Preview slots are zero-based but Draw takes one-based page numbers,
                            // hence i + 1.
                            PreviewPrint[i] = TheCanvas.Draw(i + 1);
                        }
                        return;
                    }
                }
                else
                {
                    // A hidden preview leads to NoPreview instead of a redraw.
                    this.NoPreview();
                }
            }
        }

        private void PushPresentStart_Click(object sender, EventArgs e)
        {
            string name = PresentNameGet(this.PresentControl());

            bool done = false;

            if (done == false)
            {
                // The three data packets are merged into one packet that DoPresentation may
                // replace with the presentation's output.
                Packet pack_in = new Packet();
                pack_in.Import(DataPerson);
                pack_in.Import(DataIn);
                pack_in.Import(DataOut);

                DialogResult result = this.DoPresentation(name, pack_in);

                // The DropPacket calls run only after an OK result; on cancel the merged packet is
                // left as it is.
                if (result == DialogResult.OK)
                {
                    pack_in.DropPacket(DataPerson);
                    pack_in.DropPacket(DataIn);
                    pack_in.DropPacket(DataOut);
                }
            }
        }

        #region Pool Setup

        /// <summary>
        /// Restores selections saved by PoolSetupOut. The init file is loaded with init_parent as
        /// its parent before its two key lists are read.
        /// </summary>
        private void PoolSetupIn(InitFile init_parent)
        {
            InitFile init = new InitFile();
            init.Parent = init_parent;
            init.FileLoad(SPath + SName);

            string[] sfalse = init["SelectFalse"].Split('\t');
            string[] strue = init["SelectTrue"].Split('\t');

            int n_remote = RemoteList.Count;
                for (int k = 0; k < n_remote; k++)
                {
                    RemoteItem remote_item = (RemoteItem)RemoteList[k];

                    string[] keys = remote_item.Profile.ListRecord(string.Empty);

                    int n_recs = keys.Length;
                    for (int r = 0; r < n_recs; r++)
                    {
                        PoolItem pool_item = new PoolItem(remote_item, keys[r]);
                        string key = pool_item.TheKey;

                        // Products in neither list default to selected, and a key found in both
                        // lists ends up selected because SelectTrue is checked last.
                        bool selected = true;

                        if (Array.IndexOf(sfalse, key) != -1)
                        {
                            selected = false;
                        }
                        if (Array.IndexOf(strue, key) != -1)
                        {
                            selected = true;
                        }

                        // The selection is written back through PoolItem.Select, which stores the
                        // inverted flag in the remote profile.
                        pool_item.Select = selected;
                    }
                }
        }

        /// <summary>
        /// Walks every record of every remote item and sorts each key into the selected or
        /// unselected list, then saves both to the same file PoolSetupIn reads.
        /// </summary>
        private void PoolSetupOut(InitFile init_parent)
        {
            string fstr = string.Empty;
            string tstr = string.Empty;

            int n_remote = RemoteList.Count;
            for (int k = 0; k < n_remote; k++)
            {
                RemoteItem remote_item = (RemoteItem)RemoteList[k];

                string[] keys = remote_item.Profile.ListRecord(string.Empty);

                int n_recs = keys.Length;
                for (int r = 0; r < n_recs; r++)
                {
                    PoolItem pool_item = new PoolItem(remote_item, keys[r]);
                    string key = pool_item.TheKey;

                    if (pool_item.Select)
                    {
                        // A tab is added only between keys, so the lists split cleanly on tabs in
                        // PoolSetupIn; for keys A and B the result is "A\tB".
                        if (tstr.Length > 0)
                        {
                            tstr = tstr + '\t';
                        }
                        tstr = tstr + key;
                    }
                    else
                    {
                        if (fstr.Length > 0)
                        {
                            fstr = fstr + '\t';
                        }
                        fstr = fstr + key;
                    }
                }
            }

            InitFile init = new InitFile();
            init["SelectFalse"] = fstr;
            init["SelectTrue"] = tstr;
            init.Parent = init_parent;
            init.FileSave(SPath + SName);
        }

        #endregion

        /// <summary>
        /// Returns true at the first external product and false for an empty list; every element
        /// must be a ProductBase, because each one is cast.
        /// </summary>
        private bool HasExternal(System.Collections.ArrayList list)
        {
            bool found = false;
            int n = list.Count;
            for (int i = 0; i < n; i++)
            {
                ProductBase p_b = (ProductBase)list[i];
                if (p_b.IsInternal == false)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// Shows the presentation file RPath + name + ".NETPresent" with a copy of data_bank. On OK
        /// it writes the output, then resets data_bank and fills it from the form's bank, so the
        /// caller's packet is changed in place; on any other result data_bank is left untouched.
        /// </summary>
        private DialogResult DoPresentation(string name, Packet data_bank)
        {
            DialogResult result = DialogResult.Cancel;

            FormShow a_form = new FormShow();

            a_form.Init.Parent = this.Init;

            a_form.RPath = this.RPath;
            a_form.TheShow.FileIn(this.RPath + name + ".NETPresent");
            a_form.DataBank.Import(data_bank);

            result = a_form.DoShow(this);
            if (result == DialogResult.OK)
            {
                a_form.Output(this, this.Init, GetFontFactor(GetFontSize()));
                data_bank.Reset();
                data_bank.Import(a_form.DataBank);
            }

            return result;
        }

        /// <summary>
        /// Registers the application with the settings read from the Credential.Init resource. It
        /// returns DialogResult.None when that resource cannot be loaded, the result of
        /// Credential.Register when it succeeds, and Cancel when registration throws.
        /// </summary>
        private DialogResult DoCredential(Form the_parent)
        {
            DialogResult result = DialogResult.None;

            // CRecord is cleared first so fields left from an earlier attempt do not carry into
            // this registration.
            CRecord.Clear();

            bool ok = false;

            Library.ResLoad res = new Library.ResLoad();
            Library.InitFile init = new Library.InitFile();
            try
            {
                string custom = res.LoadString(this.RPath + this.RName + "|Credential.Init");
                init.FileText(custom);
                ok = true;
            }
            catch
            {

            }

            if (ok == true)
            {
                // These reads sit outside any try, so a failure while reading the settings
                // propagates to the caller.
                string name_database = init.GetString(init.TokenAssert("NameDatabase"));
                string name_table = init.GetString(init.TokenAssert("NameTable"));
                string name_field = init.GetString("NameField");

                CRecord.Parse(name_field);

                int trial = init.GetInt32("Trial");
                bool validate = init.GetBoolean("Validate");

                string form_name = init.GetString("FormName");

                string help = init.GetString("Help");
                if (help.Length > 0)
                {
                    CHelp = help;
                }
                else
                {
                    // Used only when the resource gives no Help text.
                    CHelp = "To change the information in any of the above disabled fields call:\r\n    Sample Software Group\r\n    (555) 010-0100\r\n\r\nSelect the Help|About... menu for additional information.";
                }

                try
                {
                    result = Credential.Register(ServiceURL, ServiceTimeout, ServiceGate, ServiceKey, UpdateBuild, name_database, name_table, validate, RPath, form_name, the_parent, CRecord, trial, Init, p_setup, s_list, new CallbackCredFormAction(SubCredFormAction));
                    if (result == DialogResult.OK)
                    {
                        try
                        {
                            // UpdateLapse is stored as ticks of the record's date_off; a value
                            // that cannot be converted is ignored and UpdateLapse keeps its
                            // previous value.
                            UpdateLapse = Convert.ToDateTime(CRecord.date_off).Ticks;
                        }
                        catch
                        {
                        }
                    }
                }
                catch (Exception error)
                {
                    // *** Display error message box ***
                    CredRegErr crm = new CredRegErr(DisabledHead, DisabledBody, CRecord.code);
                    // The user's choice decides the follow-up, and the method still returns Cancel
                    // whichever choice is made.
                    CredRegErrFix fix = crm.Message(the_parent, error.Message);
                    switch (fix)
                    {
                        case CredRegErrFix.CloseApp:
                            Credential.Unregister(ServiceGate, UpdateBuild);
                            // Unregisters and then starts a new process of the same executable;
                            // this code does not close the running one.
                            System.Diagnostics.Process.Start(Application.ExecutablePath);
                            break;
                        case CredRegErrFix.Update:
                            // UpdateLast is recorded only when the update reports success.
                            if (DoInternetUpdate(the_parent) == true)
                            {
                                UpdateLast = DateTime.Now.Ticks;
                                Library.AppUpdate.LastSet(ServiceGate, UpdateBuild, UpdateLast);
                            }
                            break;
                    }
                    result = DialogResult.Cancel;
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the online update and returns true if AppUpdate.Invoke did not throw, even when
        /// storing the returned record fails.
        /// </summary>
        private bool DoInternetUpdate(Form the_parent)
        {
            bool done = false;

            try
            {
                string succeed = Library.AppUpdate.Invoke(the_parent, p_setup, ServiceURL, ServiceTimeout, ServiceGate, ServiceKey, UpdateBuild, RPath, CRecord.guid);

                // *** Overwrite the registry ***
                try
                {
                    // The returned markup is stored only when CRecord accepts it; errors here are
                    // ignored so they cannot undo the completed update.
                    if (CRecord.MarkupIn(succeed) == true)
                    {
                        Credential.RegistryPut(ServiceGate, UpdateBuild, CRecord);
                    }
                }
                catch
                {
                }

                done = true;
            }
            catch (Exception error)
            {
                // *** Display error message box ***
                AppUpdateErr aum = new AppUpdateErr(DisabledHead, DisabledBody, CRecord.code);
                // On failure the user may choose CloseApp, which unregisters and starts a new
                // instance; the method returns false whatever is chosen.
                AppUpdateErrFix fix = aum.Message(the_parent, error.Message);
                if (fix == AppUpdateErrFix.CloseApp)
                {
                    Library.Credential.Unregister(ServiceGate, UpdateBuild);
                    System.Diagnostics.Process.Start(Application.ExecutablePath);
                }
            }

            return done;
        }

        #endregion

        /// <summary>
        /// Maps percentages onto the RangeMin to RangeMax window of a PopupMeter, so several steps
        /// can share one meter by changing the range between them.
        /// </summary>
        protected class ProgressMeter
        {
            public int RangeMin;
            public int RangeMax;
            public Library.PopupMeter Popup;

            public ProgressMeter(Form parent_form, float grow_rate)
            {
                RangeMin = 0;
                RangeMax = 100;

                Popup = new PopupMeter(parent_form, grow_rate);
            }

            public void Open()
            {
                Popup.MeterOn();
            }

            public void Close()
            {
                Popup.MeterOff();
            }

            public bool Progress(int Percent)
            {
                // Integer arithmetic truncates; with RangeMin 20, RangeMax 60 and Percent 50 the
                // position is 20 + 40 * 50 / 100 = 40.
                int position = RangeMin + (((RangeMax - RangeMin) * Percent) / 100);
                Popup.CallbackProgress(position);
                // Always returns false.
                return false;
            }
        }
    }
}
#endregion
