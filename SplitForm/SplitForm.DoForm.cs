/*
 * Runs one split-quote session and hands the results back to the caller. DoForm first prepares
 * settings, the state list, the font size, credentials and the update check. If none of these stop
 * it, it loads rate and limit parameters, product sources and the caller's packets, shows the form
 * modally, and on OK writes the edited packets, canvas and graphs back into the caller's objects.
 * Input and Interact modes run credential and update checks locally and trim the File menu, while
 * Output mode asks the host through DoAction. The Store routines move Packets between TheStore and
 * the form's Data fields, and PushAll refreshes the controls from those fields.
 */
namespace SplitForm
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections;
    using System.Text;
    using Library;
    using LibraryLife;

    public partial class SplitForm : BaseForm
    {
        # region Split Entry

        /// <summary>
        /// the_result starts as Yes, which means "carry on". A Cancel or Abort set before showing
        /// skips the dialog and the data exchange, but Init is still saved. The caller's packets,
        /// canvas and graphs are written only when ShowDialog returns OK, and data_out is only ever
        /// written, never read.
        /// </summary>
        public override DialogResult DoForm(
            Form the_parent,
            BaseFormMode the_mode,
            Packet data_describe,
            Packet data_person,
            Packet data_in,
            Packet data_out,
            Packet data_optprint,
            Canvas        my_canvas,
            ArrayList   my_graphs,
            InitFile init_parent,
            ProxySetup proxy_setup,
            StateList the_states)
        {
            DialogResult the_result = DialogResult.Yes;

            // A parent whose Tag is the string "Splash", compared case-insensitively, is hidden
            // before any credential or update dialog opens.
            if (the_parent.Tag is String &&
                String.Compare((String)the_parent.Tag, "Splash", true) == 0)
            { the_parent.Visible = false; }

            Mode = the_mode;
            // Init.Parent is linked to the caller's settings before this form's own settings file
            // is loaded into Init.
            Init.Parent = init_parent;

            // The settings folder is built from ServiceGate and UpdateBuild. The same folder is
            // built again for the product pool file further down.
            IPath = WorkPath.FolderBuild(WorkPathType.Local, ServiceGate, UpdateBuild);
            IName = "SplitForm.Init";
            // Directory.CreateDirectory does nothing if the folder already exists. Creating it
            // here lets the FileSave at the end of DoForm write its file.
            Directory.CreateDirectory(IPath);
            // If the settings file is missing or cannot be read, all tokens are cleared and the
            // form starts from defaults instead of failing.
            try { Init.FileLoad( IPath + IName ); }
            catch { Init.TokenClear(); }

            ResLoad rutil = new ResLoad();

            // A proxy setup supplied by the caller is reused. Otherwise a fresh one is made, and
            // it is later passed to every UpdateAsk call.
            if (proxy_setup == null) { p_setup = new ProxySetup(); }
            else { p_setup = proxy_setup; }

            // When no state list is supplied, one is built from the StateList.Init entry in the
            // form's resource package. Load errors are swallowed, and Default is set in either
            // case.
            if (the_states == null)
            {
                s_list = new StateList();

                try
                {
                    InitFile fi = new InitFile();
                    // Resource references take the form package path, then "|", then the entry
                    // name inside the package.
                    fi.FileText(rutil.LoadString(RPath + RName + "|StateList.Init"));
                    s_list.Override(fi);
                }
                catch
                { }

                s_list.Default = DefaultState;
            }
            else { s_list = the_states; }

            // The starting size comes from MinimumSize. In Output mode only an int reply from the
            // host's "GetFontSize" replaces it. Other modes take a saved FontSize through Validate
            // and then build the font menu.
            font_size = FontSize.StartUp(this.MinimumSize);
            if (Mode == BaseFormMode.Output)
            {
                if (DoAction != null)
                {
                    Object obj = DoAction("GetFontSize");
                    if (obj is int) { font_size = (int)obj; }
                }
            }
            else
            {
                if (Init.Exists("FontSize"))
                { font_size = FontSize.Validate(Init.GetInt32("FontSize")); }
                FontSizeMenu();
            }

            // The activation label stays hidden and blank unless the credential step below returns
            // OK with a non-empty record.
            LabelActivate.Visible = false;
            LabelActivate.Text = String.Empty;

            // Beta-release data is cleared on every run and refilled only if its resource file
            // exists. A parse failure leaves it cleared.
            BetaRelease.Reset();
            if (File.Exists(RPath + "BetaRelease.NETRes"))
            {
                try
                {
                    BetaRelease.MarkupIn(
                        rutil.LoadString(RPath + "BetaRelease.NETRes|BetaRelease.xml"),
                        "Packet");
                }
                catch
                { }
            }

            switch (this.Mode)
            {
                case BaseFormMode.Input:
                case BaseFormMode.Interact:

                    // Only OK and Cancel are handled here. Any other credential result keeps
                    // the_result at Yes, so the form continues with no agent fields locked.
                    switch (DoCredential(the_parent))
                    {
                        case DialogResult.OK:
                            // Each credential field that has data disables the matching agent
                            // control. PushDataPerson later fills those same controls from
                            // CRecord, so the user sees the credential values but cannot edit
                            // them.
                            if (CRecord.data.Count > 0)
                            {
                                LabelActivate.Visible = true;
                                LabelActivate.Text = CHelp;
                            }
                            if (CRecord.HasData("NameFirst"))
                            { TextAgentNameFirst.Enabled = false; }
                            if (CRecord.HasData("NameMiddle"))
                            { TextAgentNameMiddle.Enabled = false; }
                            if (CRecord.HasData("NameLast"))
                            { TextAgentNameLast.Enabled = false; }
                            if (CRecord.HasData("Agency"))
                            { TextAgentAgency.Enabled = false; }
                            if (CRecord.HasData("Address"))
                            { TextAgentAddress.Enabled = false; }
                            if (CRecord.HasData("City"))
                            { TextAgentCity.Enabled = false; }
                            if (CRecord.HasData("StateCode"))
                            { DropAgentState.Enabled = false; }
                            if (CRecord.HasData("Zip"))
                            { TextAgentZip.Enabled = false; }
                            if (CRecord.HasData("Phone"))
                            { TextAgentPhone.Enabled = false; }
                            if (CRecord.HasData("EMail"))
                            { TextAgentEMail.Enabled = false; }
                            if (CRecord.HasData("License"))
                            { TextAgentLicense.Enabled = false; }
                            break;
                        case DialogResult.Cancel:
                            the_result = DialogResult.Cancel;
                            break;
                    }
                    if (the_result == DialogResult.Yes)
                    {
                        // When StartUp.Run returns true, UpdateLast is reset to 0 and the
                        // AutoTutorial token is set in Init, which is saved at the end of DoForm.
                        UpdateLast = AppUpdate.LastGet(ServiceGate, UpdateBuild);
                        if (StartUp.Run(the_parent, RPath, Info, Init))
                        {
                            UpdateLast = 0;
                            Init.TokenSet("AutoTutorial", true);
                        }
                        // IsBetaUpgrade replaces whatever value was read or reset with -1 before
                        // the update test.
                        if (IsBetaUpgrade) { UpdateLast = -1; }
                        // Okay removes the Update menu item and the separator that follows it. Ask
                        // stores 0 as the last-update value, then asks the user. On Yes an update
                        // is tried, a successful update stores the current ticks, and the result
                        // becomes Abort so the form is never shown. On No the result is Cancel.
                        // Any other action changes nothing.
                        switch (AppUpdate.UpdateTest(UpdateDelay, UpdateLast, ref UpdateNext))
                        {
                            case UpdateAction.Okay:
                                MainFile.MenuItems.Remove(MainFileUpdate);
                                MainFile.MenuItems.Remove(MainFileLine4);
                                break;
                            case UpdateAction.Ask:
                                UpdateLast = 0;
                                AppUpdate.LastSet(ServiceGate, UpdateBuild, UpdateLast);
                                if (AppUpdate.UpdateAsk(
                                    the_parent,
                                    GetFontFactor( GetFontSize() ),
                                    p_setup, true )
                                    == DialogResult.Yes)
                                {
                                    if (DoInternetUpdate(the_parent))
                                    {
                                        UpdateLast = DateTime.Now.Ticks;
                                        AppUpdate.LastSet(ServiceGate, UpdateBuild, UpdateLast);
                                    }
                                    the_result = DialogResult.Abort;
                                }
                                else { the_result = DialogResult.Cancel; }
                                break;
                        }
                    }
                    break;

                // In Output mode the host reports the last-update value through "GetUpdateLast".
                // With no host, or a reply that is not a long, UpdateLast stays -1 and no update
                // check is made.
                case BaseFormMode.Output:        
                    UpdateLast = -1;
                    Object obj;
                    if (DoAction != null)
                    {
                        obj = DoAction("GetUpdateLast");
                        if (obj is long)
                        {
                            long updlast = (long)obj;
                            // Only -1 and 0 enter the switch, and the break after it leaves the
                            // Output case, so the code from UpdateLast = updlast onward is skipped
                            // for them. -1 does nothing more. 0 runs this form's own credential
                            // and update check, like Input mode. Any other value, such as 5 or -2,
                            // skips the switch and is tested as it stands.
                            if (updlast <= 0 && updlast >= -1)
                            {
                                switch (updlast)
                                {
                                    case -1:
                                        UpdateLast = -1;
                                        break;
                                    case 0:
                                        // Only a Cancel from the credential step stops the flow
                                        // here. OK and any other result continue to the update
                                        // test.
                                        if (DoCredential(the_parent) == DialogResult.Cancel) { the_result = DialogResult.Cancel; }
                                        if (the_result != DialogResult.Yes)
                                        { break; }
                                        UpdateLast = AppUpdate.LastGet(ServiceGate, UpdateBuild);
                                        if (IsBetaUpgrade)
                                        { UpdateLast = -1; }
                                        // Any test result other than Ask leaves the_result at Yes,
                                        // and the form is shown.
                                        if (AppUpdate.UpdateTest(
                                            UpdateDelay, UpdateLast, ref UpdateNext)
                                            != UpdateAction.Ask)
                                        { break; }
                                        UpdateLast = 0;
                                        AppUpdate.LastSet(
                                            ServiceGate, UpdateBuild, UpdateLast);
                                        if (AppUpdate.UpdateAsk(
                                            the_parent,
                                            GetFontFactor(GetFontSize()),
                                            p_setup, true)
                                            == DialogResult.Yes)
                                        {
                                            if (DoInternetUpdate(the_parent))
                                            {
                                                UpdateLast = DateTime.Now.Ticks;
                                                AppUpdate.LastSet(
                                                    ServiceGate, UpdateBuild, UpdateLast);
                                                // After a successful update the host is told to
                                                // "Exit". The result is Abort whether or not the
                                                // update succeeded.
                                                DoAction("Exit");
                                            }
                                            the_result = DialogResult.Abort;
                                        }
                                        else { the_result = DialogResult.Cancel; }
                                        break;
                                }
                                break;
                            }
                            // For ordinary values the update itself is handed to the host through
                            // "InternetUpdate", and no LastSet call is made here.
                            UpdateLast = updlast;
                            if (IsBetaUpgrade) { UpdateLast = -1; }
                            if (AppUpdate.UpdateTest(
                                UpdateDelay, UpdateLast, ref UpdateNext)
                                == UpdateAction.Ask)
                            {
                                if (AppUpdate.UpdateAsk(
                                    the_parent,
                                    GetFontFactor(GetFontSize()),
                                    p_setup, true)
                                    == DialogResult.Yes)
                                {
                                    DoAction("InternetUpdate");
                                    the_result = DialogResult.Abort;
                                }
                                else { the_result = DialogResult.Cancel; }
                            }
                        }
                    }
                    break;
            }

            if (the_result == DialogResult.Yes)
            {
                    try
                    {
                        // An off date closer than one month from today sets AutoExpire. For
                        // example, an off date three weeks away sets it, while one six weeks away
                        // leaves it unchanged. A missing or unparsable date leaves it unchanged,
                        // and this code never sets it back to false.
                        DateTime the_off = Convert.ToDateTime(CRecord.date_off);
                        if (the_off < DateTime.Today.AddMonths(1))
                        { AutoExpire = true; }
                    }
                    catch
                    { }

                // parent_name stays empty unless the host answers "WhoIsParent" with a string. A
                // case-insensitive match with "DataNetForm" hides the illustration group and
                // enables loading external products in Output mode.
                string parent_name = String.Empty;
                if (DoAction != null)
                {
                    Object who = DoAction("WhoIsParent");
                    if (who is String) { parent_name = (String)who; }
                }

                // Each key found in Parameters.Init overrides its field, and keys that are missing
                // keep the current values. An exception stops the remaining reads, but values
                // already assigned are kept.
                try
                {
                    InitFile fi = new InitFile();
                    fi.FileText(
                        rutil.LoadString(RPath + RName + "|Parameters.Init"));

                    if (fi.Exists("RateIndexed"))
                    { RateIndexed = fi.GetDecimal("RateIndexed"); }

                    if (fi.Exists("RateVariable"))
                    { RateVariable = fi.GetDecimal("RateVariable"); }

                    if (fi.Exists("MaxAccount"))
                    { MaxAccount = fi.GetDecimal("MaxAccount"); }

                    if (fi.Exists("MaxReturn"))
                    { MaxReturn = fi.GetDecimal("MaxReturn"); }

                    if (fi.Exists("MaxFixed"))
                    { MaxFixed = fi.GetDecimal("MaxFixed"); }

                    if (fi.Exists("MaxIndexed"))
                    { MaxIndexed = fi.GetDecimal("MaxIndexed"); }

                    if (fi.Exists("MaxVariable"))
                    { MaxVariable = fi.GetDecimal("MaxVariable"); }

                    if (fi.Exists("MaxBonus"))
                    { MaxBonus = fi.GetDecimal("MaxBonus"); }
                }
                catch
                { }

                // Both state drop-downs are filled here, before PushAll or PushDataPerson tries to
                // select items in them.
                TheState.Default = s_list.Default;
                s_list.DropFill(DropAgentState);
                s_list.DropFill(DropClientState);

                // The range is set before Value, so today's date always falls inside it.
                DateClientDOB.MinDate = new DateTime(1900, 1, 1);
                DateClientDOB.MaxDate = DateTime.Today;
                DateClientDOB.Value = DateTime.Today;

                PresentSetup();

                switch (Mode)
                {
                    case BaseFormMode.Input:
                    case BaseFormMode.Interact:
                        // Input mode removes every storage item from the File menu, while Interact
                        // keeps them. Both modes drop the description page and the OK and Cancel
                        // buttons, then let the tab control fill the client area less 4 pixels on
                        // each side. For example, an 800×600 client area gives bounds at (4,4)
                        // sized 792×592.
                        if (Mode == BaseFormMode.Input)
                        {
                            MainFile.MenuItems.Remove(this.MainFileNew);
                            MainFile.MenuItems.Remove(this.MainFileLine0);
                            MainFile.MenuItems.Remove(this.MainFileOpen);
                            MainFile.MenuItems.Remove(this.MainFileLine1);
                            MainFile.MenuItems.Remove(this.MainFileSave);
                            MainFile.MenuItems.Remove(this.MainFileSaveDefault);
                            MainFile.MenuItems.Remove(this.MainFileLine2);
                            MainFile.MenuItems.Remove(this.MainFileBackup);
                            MainFile.MenuItems.Remove(this.MainFileRestore);
                            MainFile.MenuItems.Remove(this.MainFileLine3);
                        }
                        TabMain.TabPages.Remove(this.PageDescription);
                        this.Controls.Remove(this.PushOK);
                        this.Controls.Remove(this.PushCancel);
                        Rectangle r1 = this.ClientRectangle; r1.Inflate(-4, -4);
                        TabMain.Bounds = r1;
                        break;
                    // Output mode becomes a fixed dialog with no control box, no File or View
                    // menus and no agent or client pages. The description page is removed only
                    // when the host answers "NoDescription" with true.
                    case BaseFormMode.Output:
                        this.ShowInTaskbar = false;
                        this.MinimizeBox = false;
                        this.MaximizeBox = false;
                        this.ControlBox = false;
                        MenuMain.MenuItems.Remove(this.MainFile);
                        MenuMain.MenuItems.Remove(this.MainView);                
                        TabMain.TabPages.Remove(this.PageAgent);
                        TabMain.TabPages.Remove(this.PageClient);
                        if (DoAction != null)
                        {
                            Object obj = DoAction("NoDescription");
                            if (obj is bool && (bool)obj)
                            { TabMain.TabPages.Remove(this.PageDescription); }
                        }
                        if (String.Compare(parent_name, "DataNetForm", true) == 0)
                        { GroupIllustration.Visible = false; }
                        break;
                }

                // Help and tutorial paths are relative to RPath. The tutorial menu item and its
                // separator are removed when the tutorial file is absent.
                OnlineHelp = "Help" + Path.DirectorySeparatorChar + "Help_Split.html";

                OnlineTutor = "Help" + Path.DirectorySeparatorChar + "Tutor_Split.NETPresent";
                if (!File.Exists(RPath + this.OnlineTutor))
                {
                    MainHelp.MenuItems.Remove(this.MainHelpTutorial);
                    MainHelp.MenuItems.Remove(this.MainHelpLine1);
                }

                // Each column string is comma-separated: a label, a packet-and-key path such as
                // Person/ClientNameReverse, and, for Principal, a third part.
                TheStore.TheGate = ServiceGate;
                TheStore.TheBuild = UpdateBuild;
                TheStore.FileDir = "Storage";
                TheStore.Columns.Add("Name,Person/ClientNameReverse");
                TheStore.Columns.Add("Principal,In/AccountValue,$0");
                TheStore.Columns.Add("Income,In/SplitIncText");

                // The meter covers three loading phases: internal products from 0 to 33, generic
                // products from 33 to 66, and external systems from 66 to 100.
                ProgressMeter meter = new ProgressMeter(the_parent, GetFontFactor( GetFontSize() ) );
                meter.Open();
                meter.Progress(0);
                
                string[] products;
                // Load the internal proprietary products...
                if (this.InternalProducts.Length > 0)                                         
                {
                    // The comma-separated InternalProducts list is passed as the product filter
                    // for the form's own resource package.
                    products = this.InternalProducts.Split(',');
                    meter.RangeMin = 0;
                    meter.RangeMax = 33;
                    RemoteItem ri = new RemoteItem(
                        RPath, RName, null, products, String.Empty, null, this.YearsPeriod,
                        new LoadProgress(meter.Progress));
                    if (ri.IsValid)
                    { RemoteList.Add(ri); }
                }

                // Load the generic products...
                string remres = RemoteItem.GenericProducts;
                // The generic resource is loaded only if its file exists, and it is loaded with no
                // product filter.
                if (File.Exists(RPath + remres) == true)
                {
                    meter.RangeMin = 33;
                    meter.RangeMax = 66;
                    RemoteItem ri = new RemoteItem(
                        RPath, remres, null, null, String.Empty, null, this.YearsPeriod,
                        new LoadProgress(meter.Progress));
                    if (ri.IsValid)
                    { RemoteList.Add(ri); }
                }

                // Load the external proprietary products...
                SysItem si;
                // sysmods starts empty, so the loop below does nothing in Output mode unless the
                // parent is DataNetForm and a host exists. The host's reply to "GetSystems
                // LibProdForm" is cast to ArrayList.
                ArrayList sysmods = new ArrayList();
                switch (Mode)
                {
                    case BaseFormMode.Input:
                    case BaseFormMode.Interact:
                        sysmods = Integrate.GetSystems("LibProdForm");
                        break;
                    case BaseFormMode.Output:
                        if (String.Compare(parent_name, "DataNetForm", true) == 0)
                        {
                            if (DoAction != null)
                            {
                                sysmods = (ArrayList)DoAction("GetSystems LibProdForm");
                            }
                        }
                        break;
                }
                // n is reused later for the graph count. Only systems with a non-empty Profiles
                // value are loaded, each from its own RPath with ".NETRes" appended. Empty
                // CompanyIndex or ProductIndex values are passed as null.
                int n = sysmods.Count; RemoteItem ri2;
                for (int i = 0; i < n; i++)
                {
                    si = (SysItem)sysmods[i];
                    string res1 = si.Info.GetString("Profiles");
                    if (res1.Length > 0)
                    {
                        string[] coind = null;
                        if (si.Info.GetString("CompanyIndex").Length > 0)
                        { coind = si.Info.GetString("CompanyIndex").Split(','); }
                        string[] prind = null;
                        if (si.Info.GetString("ProductIndex").Length > 0)
                        { prind = si.Info.GetString("ProductIndex").Split(','); }
                        // Each system gets an equal share of the last 34 points, using integer
                        // division. With n = 3 the ranges are 66–77, 77–88 and 88–100.
                        meter.RangeMin = 66 + ( 34 * i ) / n;
                        meter.RangeMax = 66 + ( 34 * (i + 1)) / n;
                        ri2 = new RemoteItem(
                            si.RPath, res1 + ".NETRes", coind, prind, si.FormName, si.Tag, this.YearsPeriod,
                            new LoadProgress(meter.Progress));
                        // In all three phases, an item that is not valid is skipped without any
                        // message.
                        if (ri2.IsValid)
                        { RemoteList.Add(ri2); }
                    }
                }

                meter.Progress(100);
                meter.Close();

                // The product pool file sits in the same folder as the settings file. PoolSetupIn
                // here is paired with PoolSetupOut after the dialog closes, and PoolSetupOut runs
                // whatever the dialog returns.
                SPath = WorkPath.FolderBuild(WorkPathType.Local, ServiceGate, UpdateBuild);
                SName = "ProductPool.Init";
                PoolSetupIn(init_parent);

                // Each incoming packet is imported into a field that was reset first, so values
                // from an earlier session cannot linger. DataOut is not imported.
                DataDescribe.Reset(); DataDescribe.Import(data_describe);
                DataPerson.Reset(); DataPerson.Import(data_person);
                DataIn.Reset(); DataIn.Import(data_in);
                DataOptPrint.Reset(); DataOptPrint.Import(data_optprint);

                switch (Mode)
                {
                    case BaseFormMode.Input:
                    case BaseFormMode.Interact:
                        // Interact also calls Make, and then both modes load the default record
                        // through StoreNew. Output mode instead pushes the imported packets
                        // straight into the controls and opens on the description page.
                        TheStore.MakeDef();
                        if (Mode == BaseFormMode.Interact)
                        { TheStore.Make(); }
                        StoreNew();
                        break;

                    case BaseFormMode.Output:
                        TabMain.SelectedTab = this.PageDescription;
                        PushAll();
                        break;
                }
            
                SetCaption();

                // ShowDialog replaces the pre-show result. Abort, set from inside the form, runs
                // the update after the form has closed. OK exports the data.
                the_result = this.ShowDialog(the_parent);

                if (the_result == DialogResult.Abort)
                {
                    if (DoInternetUpdate(the_parent))
                    {
                        UpdateLast = DateTime.Now.Ticks;
                        AppUpdate.LastSet(ServiceGate, UpdateBuild, UpdateLast);
                    }
                }
                else if (the_result == DialogResult.OK)
                {
                    // Each caller packet is reset before import, so it ends up holding only the
                    // form's values.
                    data_describe.Reset();  data_describe.Import(DataDescribe);
                    data_person.Reset();    data_person.Import(DataPerson);
                    data_in.Reset();        data_in.Import(DataIn);
                    data_out.Reset();       data_out.Import(DataOut);
                    data_optprint.Reset();  data_optprint.Import(DataOptPrint);

                    my_canvas.Reset(String.Empty);  my_canvas.Import(TheCanvas);
                    my_graphs.Clear();

                    // GraphList is a comma-separated list of names, for example "A,B", which
                    // yields two Graphs, each filled by GraphInvoke. The length check stops an
                    // empty list from producing one graph with a blank name.
                    String graph_items = DataOut.GetString("GraphList");
                    string[] graph_names = new string[0];
                    if (graph_items.Length > 0) { graph_names = graph_items.Split(','); }
                    n = graph_names.Length;
                    for (int i = 0; i < n; i++)
                    {
                        Graph this_graph = new Graph();
                        GraphInvoke(graph_names[i], this_graph);
                        my_graphs.Add(this_graph);
                    }
                }

                PoolSetupOut(init_parent);

            }

            // Init is saved whether or not the dialog was shown, so the AutoTutorial token and
            // other settings persist even after Cancel or Abort.
            this.Init.FileSave( IPath + IName );

            NoGraphMake();
            NoOutput();

            return the_result;
        }

        #endregion Split Entry

        /// <summary>
        /// Passes Command to the host's DoAction and returns its reply. It returns null when no
        /// host is attached.
        /// </summary>
        public object SubCredFormAction(string Command)
        {
            object return_value = null;
            if (DoAction != null) { return_value = DoAction(Command); }
            return return_value;
        }

        #region Support Routine

        /// <summary>
        /// Does nothing when the help file is missing. "#anchor" is appended only for a non-empty
        /// anchor. IExplore.exe is started when the path separator is a backslash, and xdg-open
        /// otherwise.
        /// </summary>
        private void ShowHelpFile(String anchor)
        {
            if (File.Exists(RPath + this.OnlineHelp) == true)
            {
                String v_name = RPath + this.OnlineHelp;
                if (anchor.Length > 0) { v_name = v_name + "#" + anchor; } 
                System.Diagnostics.Process.Start(Path.DirectorySeparatorChar == '\\' ? "IExplore.exe" : "xdg-open", v_name);
            }
        }

        /// <summary>
        /// The tutorial viewer shares this form's RPath, and its settings take this form's Init as
        /// their parent. The show file is loaded before it is displayed.
        /// </summary>
        private void ShowTutorial()
        {
            if (File.Exists(RPath + this.OnlineTutor) == true)
            {
                FormShow show = new FormShow();
				show.RPath = this.RPath;
                show.Init.Parent = this.Init;
                show.TheShow.FileIn(RPath + OnlineTutor);
                show.DoShow();
            }
        }
        
        #endregion Support Routine

        #region Quote Routine

        /// <summary>
        /// Returns true when the caller may go ahead: nothing was dirty, the user chose No and
        /// discarded changes, or Yes with DoValue passing and the save succeeding. It returns false
        /// on Cancel, on a failed DoValue or on a failed save.
        /// </summary>
        private bool StoreResolve()
        {
            bool answer = true;

            if (this.QuoteDirty == true)
            {
                DialogResult q_result = MessageBox.Show("Save changes?", "Confirm",  MessageBoxButtons.YesNoCancel,  MessageBoxIcon.Question);

                if (q_result == DialogResult.Cancel) { answer = false; }
                else if (q_result == DialogResult.Yes)
                {    
                    if (DoValue() == true) { answer = StoreSave(); }
                    else { answer = false; }
                }

            }

            return answer;
        }

        /// <summary>
        /// Clears all six packets, including DataOut and DataOptGraph, which StoreArrayIn never
        /// refills.
        /// </summary>
        private void StoreReset()
        {
            DataDescribe.Reset();
            DataPerson.Reset();
            DataIn.Reset();
            DataOut.Reset();
            DataOptPrint.Reset();
            DataOptGraph.Reset();
        }

        /// <summary>
        /// Merges the default record into the current packets without resetting them first.
        /// </summary>
        private void StoreNew()
        {
            ArrayList info = TheStore.LoadDef();
            StoreArrayIn(info);
        }

        /// <summary>
        /// An empty name from Select leaves everything unchanged. Otherwise the packets are reset
        /// first, so fields missing from the loaded file do not survive from the previous record.
        /// </summary>
        private void StoreLoad()
        {
            String the_name = TheStore.Select(this, Init, GetFontFactor( GetFontSize() ) );
            if (the_name.Length > 0)
            {
                StoreReset();
                ArrayList info = TheStore.Load(the_name);
                StoreArrayIn(info);
            }
        }

        private bool StoreSave()
        {
            bool answer = true;

            // The file name is the filtered, trimmed reversed client name. When it is empty, the
            // user is sent to the client page with a warning and QuoteDirty stays set.
            string name = FileStore.Filter( DataPerson.GetString("ClientNameReverse") ).Trim();
            if (name.Length == 0)
            {
                this.TabMain.SelectedTab = this.PageClient;
                this.TextClientNameFirst.Focus();
                MessageBox.Show("Enter the client name", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                answer = false;
            }
            else
            {
                ArrayList info = StoreArrayOut();
                TheStore.Save(info, name);
                QuoteDirty = false;
            }

            return answer;
        }

        /// <summary>
        /// The Person copy is tagged "Person" so that StoreArrayIn recognises it on reload. In
        /// Interact mode the client name keys are dropped, so the saved default carries no client's
        /// name. Input mode keeps them.
        /// </summary>
        private void StoreSaveDefault()
        {
            Packet p1 = new Packet();
            p1.Tag = "Person";
            p1.Import(DataPerson);
            if (Mode == BaseFormMode.Interact)
            {
                p1.DropValue("ClientNameFirst");
                p1.DropValue("ClientNameMiddle");
                p1.DropValue("ClientNameLast");
                p1.DropValue("ClientName");
                p1.DropValue("ClientNameReverse");
            }
            
            ArrayList info = new ArrayList();
            info.Add(p1);
            info.Add(DataIn);
            info.Add(DataOptPrint);

            TheStore.SaveDef(info);
        }

        /// <summary>
        /// Packets are matched by their trimmed, case-insensitive tag. Only Person, In and OptPrint
        /// are read. Other tags, null tags and non-Packet entries are skipped, and a repeated tag
        /// imports again over the earlier one.
        /// </summary>
        private void StoreArrayIn(ArrayList data)
        {
            int n = data.Count;
            for (int i = 0; i < n; i++)
            {
                if (data[i] is Packet)
                {
                    Packet p1 = (Packet)data[i];
                    if (p1.Tag == null) { continue; }
                    switch (p1.Tag.ToString().Trim().ToUpper())
                    {
                        case "PERSON":
                            DataPerson.Import(p1, false); break;
                        case "IN":
                            DataIn.Import(p1, false); break;
                        case "OPTPRINT":
                            DataOptPrint.Import(p1, false); break;
                    }
                }
            }

            // The agent page opens only when all three agent name boxes are editable, meaning no
            // credential names were found, and all three stored agent names are blank. Otherwise
            // the client page opens.
            if (TextAgentNameFirst.Enabled &&
                TextAgentNameMiddle.Enabled &&
                TextAgentNameLast.Enabled &&
                DataPerson.GetString("AgentNameFirst").Trim().Length == 0 &&
                DataPerson.GetString("AgentNameMiddle").Trim().Length == 0 &&
                DataPerson.GetString("AgentNameLast").Trim().Length == 0)
            { TabMain.SelectedTab = PageAgent; }
            else
            { TabMain.SelectedTab = PageClient; }

            PushAll();
        }

        /// <summary>
        /// The order is Person, In, Out and OptPrint. DataOut is saved, but StoreArrayIn ignores it
        /// on reload.
        /// </summary>
        private ArrayList StoreArrayOut()
        {
            ArrayList answer = new ArrayList();
            answer.Add(DataPerson);
            answer.Add(DataIn);
            answer.Add(DataOut);
            answer.Add(DataOptPrint);

            return answer;
        }

        /// <summary>
        /// Age comes from ClientDOB when that key has a value, and from ClientAge otherwise. TheAge
        /// and TheState are updated before PushDataPerson, which reads both. QuoteDirty is cleared
        /// last, so a freshly pushed record counts as unchanged.
        /// </summary>
        private void PushAll()
        {
            if (DataPerson.TestValue("ClientDOB"))
            { TheAge.Changed(DataPerson.GetDateTime("ClientDOB")); }
            else { TheAge.Changed(DataPerson.GetInt32("ClientAge")); }
            TheState.Changed(TheState.GetStateItem(this.DropClientState, DataPerson.GetString("ClientStateCode")));

            PushDataPerson();
            PushDataDescribe();
            PushDataIn();
            PushDataOptPrint();
            QuoteDirty = false;
        }

        private void PushDataDescribe()
        {
            // The description box is used only in Output mode, the only mode that can keep the
            // description page.
            if (Mode != BaseFormMode.Output) { return;  }
            this.TextDescription.Text = DataDescribe.GetString("Description");
        }

        private void PullDataDescribe(bool mute)
        {
            if (Mode != BaseFormMode.Output) { return;  }
            // Resetting first leaves Description, trimmed, as the packet's only key.
            DataDescribe.Reset();
            DataDescribe["Description"] = TextDescription.Text.Trim();
        }

        private void PushDataPerson()
        {
            // In Input and Interact modes each agent field prefers the credential record over
            // stored data. This matches the controls that DoForm disabled, so those fields always
            // show the credential values.
            switch (Mode)
            {
                case BaseFormMode.Input:
                case BaseFormMode.Interact:
                    if (CRecord.HasData("NameFirst")) { TextAgentNameFirst.Text = CRecord.GetData("NameFirst"); }
                    else { TextAgentNameFirst.Text = DataPerson.GetString("AgentNameFirst"); }
                    if (CRecord.HasData("NameMiddle")) { TextAgentNameMiddle.Text = CRecord.GetData("NameMiddle"); }
                    else { TextAgentNameMiddle.Text = DataPerson.GetString("AgentNameMiddle"); }
                    if (CRecord.HasData("NameLast")) { TextAgentNameLast.Text = CRecord.GetData("NameLast"); }
                    else { TextAgentNameLast.Text = DataPerson.GetString("AgentNameLast"); }
                    if (CRecord.HasData("Agency")) { TextAgentAgency.Text = CRecord.GetData("Agency"); }
                    else { TextAgentAgency.Text = DataPerson.GetString("AgentAgency"); }
                    if (CRecord.HasData("Address")) { TextAgentAddress.Text = CRecord.GetData("Address"); }
                    else { TextAgentAddress.Text = DataPerson.GetString("AgentAddress"); }
                    if (CRecord.HasData("City")) { TextAgentCity.Text = CRecord.GetData("City"); }
                    else { TextAgentCity.Text = DataPerson.GetString("AgentCity"); }
                    if (CRecord.HasData("StateCode"))
                    { DropAgentState.SelectedItem = TheState.GetStateItem(DropAgentState, CRecord.GetData("StateCode")); }
                    else
                    { DropAgentState.SelectedItem = TheState.GetStateItem(DropAgentState, DataPerson.GetString("AgentStateCode")); }
                    if (CRecord.HasData("Zip")) { TextAgentZip.Text = CRecord.GetData("Zip"); }
                    else { TextAgentZip.Text = DataPerson.GetString("AgentZip"); }
                    if (CRecord.HasData("Phone")) { TextAgentPhone.Text = CRecord.GetData("Phone"); }
                    else { TextAgentPhone.Text = DataPerson.GetString("AgentPhone"); }
                    if (CRecord.HasData("EMail")) { TextAgentEMail.Text = CRecord.GetData("EMail"); }
                    else { TextAgentEMail.Text = DataPerson.GetString("AgentEMail"); }
                    if (CRecord.HasData("License")) { TextAgentLicense.Text = CRecord.GetData("License"); }
                    else { TextAgentLicense.Text = DataPerson.GetString("AgentLicense"); }

                    TextClientNameFirst.Text = DataPerson.GetString("ClientNameFirst");
                    TextClientNameMiddle.Text = DataPerson.GetString("ClientNameMiddle");
                    TextClientNameLast.Text = DataPerson.GetString("ClientNameLast");
                    TextClientAddress.Text = DataPerson.GetString("ClientAddress");
                    TextClientCity.Text = DataPerson.GetString("ClientCity");
                    DropClientState.SelectedItem = TheState.GetStateItem(DropClientState, DataPerson.GetString("ClientStateCode"));
                    TextClientZip.Text = DataPerson.GetString("ClientZip");
                    TextClientPhone.Text = DataPerson.GetString("ClientPhone");
                    TextClientEMail.Text = DataPerson.GetString("ClientEMail");

                    // The age text always comes from TheAge.AgeLast. The picker is set only when a
                    // stored DOB exists, and ResolveDOB then receives the checkbox state.
                    if ( DataPerson.TestValue("ClientDOB") )
                    { DateClientDOB.Value = TheAge.DOB; TextClientAge.Text = TextForm.SetInteger(TheAge.AgeLast); CheckClientDOB.Checked = true; }
                    else
                    { TextClientAge.Text = TextForm.SetInteger(TheAge.AgeLast); CheckClientDOB.Checked = false; }
                    ResolveDOB(CheckClientDOB.Checked);

                    // Any stored ClientSex value other than MALE shows as Female.
                    if (DataPerson.GetInt32("ClientSex") == (int)Sex.MALE) { RadioClientSexMale.Checked = true; }
                    else { RadioClientSexFemale.Checked = true; }

                    UTF8Encoding uencode = new UTF8Encoding();
                    // The Notes file bytes are decoded as UTF-8 into client_notes.
                    client_notes = uencode.GetString(DataPerson.GetFile("Notes"));
                    
                    break;

                // Output mode shows read-only labels built from the same TheAge and TheState
                // values that PushAll just updated.
                case BaseFormMode.Output:
                    LabelBaseNameValue.Text = DataPerson.GetString("ClientName");
                    LabelBaseAgeValue.Text = TextForm.SetInteger(TheAge.AgeLast);
                    if (DataPerson.GetInt32("ClientSex") == (int)Sex.MALE) { LabelBaseSexValue.Text = "Male"; }
                    else { LabelBaseSexValue.Text = "Female"; }
                    LabelBaseStateValue.Text = TheState.StateCode;
                    break;
            }
        }

        #endregion Quote Routine
    }
}
