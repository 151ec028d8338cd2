using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Library;
 
namespace SplitForm
{
	public partial class SplitForm : Library.BaseForm
	{
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplitForm));
            this.MenuMain = new System.Windows.Forms.MainMenu();
            this.MainFile = new System.Windows.Forms.MenuItem();
            this.MainFileNew = new System.Windows.Forms.MenuItem();
            this.MainFileLine0 = new System.Windows.Forms.MenuItem();
            this.MainFileOpen = new System.Windows.Forms.MenuItem();
            this.MainFileLine1 = new System.Windows.Forms.MenuItem();
            this.MainFileSave = new System.Windows.Forms.MenuItem();
            this.MainFileSaveDefault = new System.Windows.Forms.MenuItem();
            this.MainFileLine2 = new System.Windows.Forms.MenuItem();
            this.MainFileBackup = new System.Windows.Forms.MenuItem();
            this.MainFileRestore = new System.Windows.Forms.MenuItem();
            this.MainFileLine3 = new System.Windows.Forms.MenuItem();
            this.MainFileUpdate = new System.Windows.Forms.MenuItem();
            this.MainFileLine4 = new System.Windows.Forms.MenuItem();
            this.MainFileExit = new System.Windows.Forms.MenuItem();
            this.MainProducts = new System.Windows.Forms.MenuItem();
            this.MainProductsPool = new System.Windows.Forms.MenuItem();
            this.MainView = new System.Windows.Forms.MenuItem();
            this.MainViewSize = new System.Windows.Forms.MenuItem();
            this.MainViewSizeSmallest = new System.Windows.Forms.MenuItem();
            this.MainViewSizeSmall = new System.Windows.Forms.MenuItem();
            this.MainViewSizeMedium = new System.Windows.Forms.MenuItem();
            this.MainViewSizeLarge = new System.Windows.Forms.MenuItem();
            this.MainViewSizeLargest = new System.Windows.Forms.MenuItem();
            this.MainHelp = new System.Windows.Forms.MenuItem();
            this.MainHelpContents = new System.Windows.Forms.MenuItem();
            this.MainHelpLine0 = new System.Windows.Forms.MenuItem();
            this.MainHelpTutorial = new System.Windows.Forms.MenuItem();
            this.MainHelpLine1 = new System.Windows.Forms.MenuItem();
            this.MainHelpAbout = new System.Windows.Forms.MenuItem();
            this.TabMain = new System.Windows.Forms.TabControl();
            this.PageAgent = new System.Windows.Forms.TabPage();
            this.LabelActivate = new System.Windows.Forms.Label();
            this.TextAgentLicense = new System.Windows.Forms.TextBox();
            this.LabelAgentLicense = new System.Windows.Forms.Label();
            this.TextAgentEMail = new System.Windows.Forms.TextBox();
            this.LabelAgentEMail = new System.Windows.Forms.Label();
            this.TextAgentPhone = new System.Windows.Forms.TextBox();
            this.LabelAgentPhone = new System.Windows.Forms.Label();
            this.LabelAgentState = new System.Windows.Forms.Label();
            this.TextAgentZip = new System.Windows.Forms.TextBox();
            this.LabelAgentZip = new System.Windows.Forms.Label();
            this.DropAgentState = new System.Windows.Forms.ComboBox();
            this.TextAgentCity = new System.Windows.Forms.TextBox();
            this.LabelAgentCity = new System.Windows.Forms.Label();
            this.TextAgentAddress = new System.Windows.Forms.TextBox();
            this.LabelAgentAddress = new System.Windows.Forms.Label();
            this.TextAgentAgency = new System.Windows.Forms.TextBox();
            this.LabelAgentAgency = new System.Windows.Forms.Label();
            this.TextAgentNameLast = new System.Windows.Forms.TextBox();
            this.TextAgentNameMiddle = new System.Windows.Forms.TextBox();
            this.TextAgentNameFirst = new System.Windows.Forms.TextBox();
            this.LabelAgentName = new System.Windows.Forms.Label();
            this.LabelAgentNameLast = new System.Windows.Forms.Label();
            this.LabelAgentNameMiddle = new System.Windows.Forms.Label();
            this.LabelAgentNameFirst = new System.Windows.Forms.Label();
            this.PageClient = new System.Windows.Forms.TabPage();
            this.TextClientEMail = new System.Windows.Forms.TextBox();
            this.LabelClientEMail = new System.Windows.Forms.Label();
            this.TextClientPhone = new System.Windows.Forms.TextBox();
            this.LabelClientPhone = new System.Windows.Forms.Label();
            this.PushNotes = new System.Windows.Forms.Button();
            this.RadioClientSexFemale = new System.Windows.Forms.RadioButton();
            this.RadioClientSexMale = new System.Windows.Forms.RadioButton();
            this.LabelClientSex = new System.Windows.Forms.Label();
            this.TextClientAge = new System.Windows.Forms.TextBox();
            this.LabelClientAge = new System.Windows.Forms.Label();
            this.CheckClientDOB = new System.Windows.Forms.CheckBox();
            this.DateClientDOB = new Library.CtrlDate();
            this.LabelClientDOB = new System.Windows.Forms.Label();
            this.TextClientZip = new System.Windows.Forms.TextBox();
            this.LabelClientZip = new System.Windows.Forms.Label();
            this.DropClientState = new System.Windows.Forms.ComboBox();
            this.LabelClientState = new System.Windows.Forms.Label();
            this.TextClientCity = new System.Windows.Forms.TextBox();
            this.LabelClientCity = new System.Windows.Forms.Label();
            this.TextClientAddress = new System.Windows.Forms.TextBox();
            this.LabelClientAddress = new System.Windows.Forms.Label();
            this.TextClientNameLast = new System.Windows.Forms.TextBox();
            this.TextClientNameMiddle = new System.Windows.Forms.TextBox();
            this.TextClientNameFirst = new System.Windows.Forms.TextBox();
            this.LabelClientName = new System.Windows.Forms.Label();
            this.LabelClientNameLast = new System.Windows.Forms.Label();
            this.LabelClientNameMiddle = new System.Windows.Forms.Label();
            this.LabelClientNameFirst = new System.Windows.Forms.Label();
            this.PageDescription = new System.Windows.Forms.TabPage();
            this.GroupPersonal = new System.Windows.Forms.GroupBox();
            this.LabelBaseStateValue = new System.Windows.Forms.Label();
            this.LabelBaseState = new System.Windows.Forms.Label();
            this.LabelBaseSexValue = new System.Windows.Forms.Label();
            this.LabelBaseSex = new System.Windows.Forms.Label();
            this.LabelBaseAgeValue = new System.Windows.Forms.Label();
            this.LabelBaseAge = new System.Windows.Forms.Label();
            this.LabelBaseNameValue = new System.Windows.Forms.Label();
            this.LabelBaseName = new System.Windows.Forms.Label();
            this.TextDescription = new System.Windows.Forms.TextBox();
            this.LabelDescription = new System.Windows.Forms.Label();
            this.PageAssume = new System.Windows.Forms.TabPage();
            this.TextRateInflation = new System.Windows.Forms.TextBox();
            this.LabelRateInflation = new System.Windows.Forms.Label();
            this.TextRateTax = new System.Windows.Forms.TextBox();
            this.LabelRateTax = new System.Windows.Forms.Label();
            this.PageAccount = new System.Windows.Forms.TabPage();
            this.GroupAccount = new System.Windows.Forms.GroupBox();
            this.PanelAccountIncome = new System.Windows.Forms.Panel();
            this.TextAccountIncAmount = new System.Windows.Forms.TextBox();
            this.RadioAccountIncAmount = new System.Windows.Forms.RadioButton();
            this.RadioAccountIncInterest = new System.Windows.Forms.RadioButton();
            this.PanelAccountType = new System.Windows.Forms.Panel();
            this.RadioAccountTypeQ = new System.Windows.Forms.RadioButton();
            this.RadioAccountTypeNQ = new System.Windows.Forms.RadioButton();
            this.GroupDisadvantage = new System.Windows.Forms.GroupBox();
            this.Check_D_Penalty = new System.Windows.Forms.CheckBox();
            this.Check_D_Taxable = new System.Windows.Forms.CheckBox();
            this.GroupAdvantage = new System.Windows.Forms.GroupBox();
            this.Check_A_Insured = new System.Windows.Forms.CheckBox();
            this.Check_A_Competitive = new System.Windows.Forms.CheckBox();
            this.Check_A_Available = new System.Windows.Forms.CheckBox();
            this.Check_A_Safety = new System.Windows.Forms.CheckBox();
            this.DropAccountIncMode = new System.Windows.Forms.ComboBox();
            this.LabelAccountIncome = new System.Windows.Forms.Label();
            this.LabelAccountIncMode = new System.Windows.Forms.Label();
            this.LabelAccountType = new System.Windows.Forms.Label();
            this.TextAccountRate = new System.Windows.Forms.TextBox();
            this.LabelAccountRate = new System.Windows.Forms.Label();
            this.TextAccountValue = new System.Windows.Forms.TextBox();
            this.LabelAccountValue = new System.Windows.Forms.Label();
            this.TextAccountDescribe = new System.Windows.Forms.TextBox();
            this.LabelAccountDescribe = new System.Windows.Forms.Label();
            this.PageSplit = new System.Windows.Forms.TabPage();
            this.LabelIncStartYears = new System.Windows.Forms.Label();
            this.DropIncStartDelay = new System.Windows.Forms.ComboBox();
            this.RadioIncStartYears = new System.Windows.Forms.RadioButton();
            this.RadioIncStartNow = new System.Windows.Forms.RadioButton();
            this.GroupTarget = new System.Windows.Forms.GroupBox();
            this.CheckInflateTarget = new System.Windows.Forms.CheckBox();
            this.RadioTargAccount = new System.Windows.Forms.RadioButton();
            this.RadioTargPrincipal = new System.Windows.Forms.RadioButton();
            this.CheckInflateIncome = new System.Windows.Forms.CheckBox();
            this.DropPeriods = new System.Windows.Forms.ComboBox();
            this.LabelPeriods = new System.Windows.Forms.Label();
            this.GroupDef3 = new System.Windows.Forms.GroupBox();
            this.PanelDef3Param = new System.Windows.Forms.Panel();
            this.LabelDef3YearSurr = new System.Windows.Forms.Label();
            this.LabelDef3YearGuar = new System.Windows.Forms.Label();
            this.LabelDef3RangePrem = new System.Windows.Forms.Label();
            this.LabelDef3Type = new System.Windows.Forms.Label();
            this.LabelDef3RangeAge = new System.Windows.Forms.Label();
            this.LabelDef3Income = new System.Windows.Forms.Label();
            this.PanelDef3Rider = new System.Windows.Forms.Panel();
            this.LabelDef3RiderAge = new System.Windows.Forms.Label();
            this.DropDef3Rider = new System.Windows.Forms.ComboBox();
            this.LabelDef3Rider = new System.Windows.Forms.Label();
            this.PushDef3Best = new System.Windows.Forms.Button();
            this.TextDef3Product = new System.Windows.Forms.TextBox();
            this.LabelDef3Product = new System.Windows.Forms.Label();
            this.PanelDef3RateBonus = new System.Windows.Forms.Panel();
            this.TextDef3RateBonus = new System.Windows.Forms.TextBox();
            this.LabelDef3RateBonus = new System.Windows.Forms.Label();
            this.TextDef3Company = new System.Windows.Forms.TextBox();
            this.PushDef3Select = new System.Windows.Forms.Button();
            this.LabelDef3Value = new System.Windows.Forms.Label();
            this.LabelDef3Premium = new System.Windows.Forms.Label();
            this.PanelDef3PremBonus = new System.Windows.Forms.Panel();
            this.TextDef3PremBonus = new System.Windows.Forms.TextBox();
            this.LabelDef3PremBonus = new System.Windows.Forms.Label();
            this.PanelDef3RateCurr = new System.Windows.Forms.Panel();
            this.PushDef3RateCurr = new System.Windows.Forms.Button();
            this.TextDef3RateCurr = new System.Windows.Forms.TextBox();
            this.LabelDef3RateCurr = new System.Windows.Forms.Label();
            this.LabelDef3Company = new System.Windows.Forms.Label();
            this.GroupDef2 = new System.Windows.Forms.GroupBox();
            this.PanelDef2Param = new System.Windows.Forms.Panel();
            this.LabelDef2YearSurr = new System.Windows.Forms.Label();
            this.LabelDef2YearGuar = new System.Windows.Forms.Label();
            this.LabelDef2RangePrem = new System.Windows.Forms.Label();
            this.LabelDef2Type = new System.Windows.Forms.Label();
            this.LabelDef2RangeAge = new System.Windows.Forms.Label();
            this.LabelDef2Income = new System.Windows.Forms.Label();
            this.PanelDef2Rider = new System.Windows.Forms.Panel();
            this.LabelDef2RiderAge = new System.Windows.Forms.Label();
            this.DropDef2Rider = new System.Windows.Forms.ComboBox();
            this.LabelDef2Rider = new System.Windows.Forms.Label();
            this.PushDef2Best = new System.Windows.Forms.Button();
            this.TextDef2Product = new System.Windows.Forms.TextBox();
            this.LabelDef2Product = new System.Windows.Forms.Label();
            this.PanelDef2RateBonus = new System.Windows.Forms.Panel();
            this.TextDef2RateBonus = new System.Windows.Forms.TextBox();
            this.LabelDef2RateBonus = new System.Windows.Forms.Label();
            this.TextDef2Company = new System.Windows.Forms.TextBox();
            this.PushDef2Select = new System.Windows.Forms.Button();
            this.LabelDef2Value = new System.Windows.Forms.Label();
            this.LabelDef2Premium = new System.Windows.Forms.Label();
            this.PanelDef2PremBonus = new System.Windows.Forms.Panel();
            this.TextDef2PremBonus = new System.Windows.Forms.TextBox();
            this.LabelDef2PremBonus = new System.Windows.Forms.Label();
            this.PanelDef2RateCurr = new System.Windows.Forms.Panel();
            this.PushDef2RateCurr = new System.Windows.Forms.Button();
            this.TextDef2RateCurr = new System.Windows.Forms.TextBox();
            this.LabelDef2RateCurr = new System.Windows.Forms.Label();
            this.LabelDef2Company = new System.Windows.Forms.Label();
            this.GroupDef1 = new System.Windows.Forms.GroupBox();
            this.PanelDef1Param = new System.Windows.Forms.Panel();
            this.LabelDef1YearSurr = new System.Windows.Forms.Label();
            this.LabelDef1YearGuar = new System.Windows.Forms.Label();
            this.LabelDef1RangePrem = new System.Windows.Forms.Label();
            this.LabelDef1Type = new System.Windows.Forms.Label();
            this.LabelDef1RangeAge = new System.Windows.Forms.Label();
            this.LabelDef1Income = new System.Windows.Forms.Label();
            this.PanelDef1Rider = new System.Windows.Forms.Panel();
            this.LabelDef1RiderAge = new System.Windows.Forms.Label();
            this.DropDef1Rider = new System.Windows.Forms.ComboBox();
            this.LabelDef1Rider = new System.Windows.Forms.Label();
            this.PushDef1Best = new System.Windows.Forms.Button();
            this.TextDef1Product = new System.Windows.Forms.TextBox();
            this.LabelDef1Product = new System.Windows.Forms.Label();
            this.PanelDef1RateBonus = new System.Windows.Forms.Panel();
            this.TextDef1RateBonus = new System.Windows.Forms.TextBox();
            this.LabelDef1RateBonus = new System.Windows.Forms.Label();
            this.TextDef1Company = new System.Windows.Forms.TextBox();
            this.PushDef1Select = new System.Windows.Forms.Button();
            this.LabelDef1Value = new System.Windows.Forms.Label();
            this.LabelDef1Premium = new System.Windows.Forms.Label();
            this.PanelDef1PremBonus = new System.Windows.Forms.Panel();
            this.TextDef1PremBonus = new System.Windows.Forms.TextBox();
            this.LabelDef1PremBonus = new System.Windows.Forms.Label();
            this.PanelDef1RateCurr = new System.Windows.Forms.Panel();
            this.PushDef1RateCurr = new System.Windows.Forms.Button();
            this.TextDef1RateCurr = new System.Windows.Forms.TextBox();
            this.LabelDef1RateCurr = new System.Windows.Forms.Label();
            this.LabelDef1Company = new System.Windows.Forms.Label();
            this.GroupImm = new System.Windows.Forms.GroupBox();
            this.PanelImmParam = new System.Windows.Forms.Panel();
            this.LabelImmRangePrem = new System.Windows.Forms.Label();
            this.LabelImmRangeAge = new System.Windows.Forms.Label();
            this.PushImmBest = new System.Windows.Forms.Button();
            this.TextImmProduct = new System.Windows.Forms.TextBox();
            this.LabelImmProduct = new System.Windows.Forms.Label();
            this.TextImmCompany = new System.Windows.Forms.TextBox();
            this.PushImmSelect = new System.Windows.Forms.Button();
            this.LabelImmIncome = new System.Windows.Forms.Label();
            this.LabelImmPremium = new System.Windows.Forms.Label();
            this.PanelImmFactor = new System.Windows.Forms.Panel();
            this.LabelImmRate = new System.Windows.Forms.Label();
            this.LabelImmFactor = new System.Windows.Forms.Label();
            this.TextImmFactor = new System.Windows.Forms.TextBox();
            this.CheckImmFactor = new System.Windows.Forms.CheckBox();
            this.LabelImmCompany = new System.Windows.Forms.Label();
            this.DropYears = new System.Windows.Forms.ComboBox();
            this.LabelYears = new System.Windows.Forms.Label();
            this.LabelPremium = new System.Windows.Forms.Label();
            this.PushSplitIncAmount = new System.Windows.Forms.Button();
            this.DropSplitIncMode = new System.Windows.Forms.ComboBox();
            this.TextSplitIncAmount = new System.Windows.Forms.TextBox();
            this.LabelSplitIncAmount = new System.Windows.Forms.Label();
            this.LabelSplitIncMode = new System.Windows.Forms.Label();
            this.PageSummary = new System.Windows.Forms.TabPage();
            this.GridSummary = new Library.CtrlLedger();
            this.PageGraph = new System.Windows.Forms.TabPage();
            this.LabelGraphText = new System.Windows.Forms.Label();
            this.GroupGraph = new System.Windows.Forms.GroupBox();
            this.RadioGraph1 = new System.Windows.Forms.RadioButton();
            this.RadioGraph0 = new System.Windows.Forms.RadioButton();
            this.LabelGraphNote = new System.Windows.Forms.Label();
            this.PictureGraph = new System.Windows.Forms.PictureBox();
            this.PagePreview = new System.Windows.Forms.TabPage();
            this.GroupIllustration = new System.Windows.Forms.GroupBox();
            this.PushIllustration = new System.Windows.Forms.Button();
            this.PreviewPrint = new Library.CtrlPreview();
            this.PushPDF = new System.Windows.Forms.Button();
            this.PushPrint = new System.Windows.Forms.Button();
            this.LabelPrinter = new System.Windows.Forms.Label();
            this.DropPrinter = new System.Windows.Forms.ComboBox();
            this.GroupPrint = new System.Windows.Forms.GroupBox();
            this.CheckPrintReport = new System.Windows.Forms.CheckBox();
            this.CheckPrintLedger = new System.Windows.Forms.CheckBox();
            this.CheckPrintCover = new System.Windows.Forms.CheckBox();
            this.PagePresent = new System.Windows.Forms.TabPage();
            this.RadioPresent3 = new System.Windows.Forms.RadioButton();
            this.RadioPresent2 = new System.Windows.Forms.RadioButton();
            this.RadioPresent1 = new System.Windows.Forms.RadioButton();
            this.RadioPresent0 = new System.Windows.Forms.RadioButton();
            this.PushPresentStart = new System.Windows.Forms.Button();
            this.PushCancel = new System.Windows.Forms.Button();
            this.PushOK = new System.Windows.Forms.Button();
            this.TabMain.SuspendLayout();
            this.PageAgent.SuspendLayout();
            this.PageClient.SuspendLayout();
            this.PageDescription.SuspendLayout();
            this.GroupPersonal.SuspendLayout();
            this.PageAssume.SuspendLayout();
            this.PageAccount.SuspendLayout();
            this.GroupAccount.SuspendLayout();
            this.PanelAccountIncome.SuspendLayout();
            this.PanelAccountType.SuspendLayout();
            this.GroupDisadvantage.SuspendLayout();
            this.GroupAdvantage.SuspendLayout();
            this.PageSplit.SuspendLayout();
            this.GroupTarget.SuspendLayout();
            this.GroupDef3.SuspendLayout();
            this.PanelDef3Param.SuspendLayout();
            this.PanelDef3Rider.SuspendLayout();
            this.PanelDef3RateBonus.SuspendLayout();
            this.PanelDef3PremBonus.SuspendLayout();
            this.PanelDef3RateCurr.SuspendLayout();
            this.GroupDef2.SuspendLayout();
            this.PanelDef2Param.SuspendLayout();
            this.PanelDef2Rider.SuspendLayout();
            this.PanelDef2RateBonus.SuspendLayout();
            this.PanelDef2PremBonus.SuspendLayout();
            this.PanelDef2RateCurr.SuspendLayout();
            this.GroupDef1.SuspendLayout();
            this.PanelDef1Param.SuspendLayout();
            this.PanelDef1Rider.SuspendLayout();
            this.PanelDef1RateBonus.SuspendLayout();
            this.PanelDef1PremBonus.SuspendLayout();
            this.PanelDef1RateCurr.SuspendLayout();
            this.GroupImm.SuspendLayout();
            this.PanelImmParam.SuspendLayout();
            this.PanelImmFactor.SuspendLayout();
            this.PageSummary.SuspendLayout();
            this.PageGraph.SuspendLayout();
            this.GroupGraph.SuspendLayout();
            this.PagePreview.SuspendLayout();
            this.GroupIllustration.SuspendLayout();
            this.GroupPrint.SuspendLayout();
            this.PagePresent.SuspendLayout();
            this.SuspendLayout();
            // 
            // MenuMain
            // 
            this.MenuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MainFile,
            this.MainProducts,
            this.MainView,
            this.MainHelp});
            // 
            // MainFile
            // 
            this.MainFile.Index = 0;
            this.MainFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MainFileNew,
            this.MainFileLine0,
            this.MainFileOpen,
            this.MainFileLine1,
            this.MainFileSave,
            this.MainFileSaveDefault,
            this.MainFileLine2,
            this.MainFileBackup,
            this.MainFileRestore,
            this.MainFileLine3,
            this.MainFileUpdate,
            this.MainFileLine4,
            this.MainFileExit});
            this.MainFile.Text = "File";
            // 
            // MainFileNew
            // 
            this.MainFileNew.Index = 0;
            this.MainFileNew.Text = "New";
            this.MainFileNew.Click += new System.EventHandler(this.MainFileNew_Click);
            // 
            // MainFileLine0
            // 
            this.MainFileLine0.Index = 1;
            this.MainFileLine0.Text = "-";
            // 
            // MainFileOpen
            // 
            this.MainFileOpen.Index = 2;
            this.MainFileOpen.Text = "Open";
            this.MainFileOpen.Click += new System.EventHandler(this.MainFileOpen_Click);
            // 
            // MainFileLine1
            // 
            this.MainFileLine1.Index = 3;
            this.MainFileLine1.Text = "-";
            // 
            // MainFileSave
            // 
            this.MainFileSave.Index = 4;
            this.MainFileSave.Text = "Save";
            this.MainFileSave.Click += new System.EventHandler(this.MainFileSave_Click);
            // 
            // MainFileSaveDefault
            // 
            this.MainFileSaveDefault.Index = 5;
            this.MainFileSaveDefault.Text = "Save as Default";
            this.MainFileSaveDefault.Click += new System.EventHandler(this.MainFileSaveDefault_Click);
            // 
            // MainFileLine2
            // 
            this.MainFileLine2.Index = 6;
            this.MainFileLine2.Text = "-";
            // 
            // MainFileBackup
            // 
            this.MainFileBackup.Index = 7;
            this.MainFileBackup.Text = "Backup";
            this.MainFileBackup.Click += new System.EventHandler(this.MainFileBackup_Click);
            // 
            // MainFileRestore
            // 
            this.MainFileRestore.Index = 8;
            this.MainFileRestore.Text = "Restore";
            this.MainFileRestore.Click += new System.EventHandler(this.MainFileRestore_Click);
            // 
            // MainFileLine3
            // 
            this.MainFileLine3.Index = 9;
            this.MainFileLine3.Text = "-";
            // 
            // MainFileUpdate
            // 
            this.MainFileUpdate.Index = 10;
            this.MainFileUpdate.Text = "Internet Update";
            this.MainFileUpdate.Click += new System.EventHandler(this.MainFileUpdate_Click);
            // 
            // MainFileLine4
            // 
            this.MainFileLine4.Index = 11;
            this.MainFileLine4.Text = "-";
            // 
            // MainFileExit
            // 
            this.MainFileExit.Index = 12;
            this.MainFileExit.Text = "Exit";
            this.MainFileExit.Click += new System.EventHandler(this.MainFileExit_Click);
            // 
            // MainProducts
            // 
            this.MainProducts.Index = 1;
            this.MainProducts.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MainProductsPool});
            this.MainProducts.Text = "Products";
            // 
            // MainProductsPool
            // 
            this.MainProductsPool.Index = 0;
            this.MainProductsPool.Text = "Product Pool";
            this.MainProductsPool.Click += new System.EventHandler(this.MainProductsPool_Click);
            // 
            // MainView
            // 
            this.MainView.Index = 2;
            this.MainView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MainViewSize});
            this.MainView.Text = "View";
            // 
            // MainViewSize
            // 
            this.MainViewSize.Index = 0;
            this.MainViewSize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MainViewSizeSmallest,
            this.MainViewSizeSmall,
            this.MainViewSizeMedium,
            this.MainViewSizeLarge,
            this.MainViewSizeLargest});
            this.MainViewSize.Text = "Font Size";
            // 
            // MainViewSizeSmallest
            // 
            this.MainViewSizeSmallest.Index = 0;
            this.MainViewSizeSmallest.Text = "Smallest";
            this.MainViewSizeSmallest.Click += new System.EventHandler(this.MainViewSizeSmallest_Click);
            // 
            // MainViewSizeSmall
            // 
            this.MainViewSizeSmall.Index = 1;
            this.MainViewSizeSmall.Text = "Small";
            this.MainViewSizeSmall.Click += new System.EventHandler(this.MainViewSizeSmall_Click);
            // 
            // MainViewSizeMedium
            // 
            this.MainViewSizeMedium.Index = 2;
            this.MainViewSizeMedium.Text = "Medium";
            this.MainViewSizeMedium.Click += new System.EventHandler(this.MainViewSizeMedium_Click);
            // 
            // MainViewSizeLarge
            // 
            this.MainViewSizeLarge.Index = 3;
            this.MainViewSizeLarge.Text = "Large";
            this.MainViewSizeLarge.Click += new System.EventHandler(this.MainViewSizeLarge_Click);
            // 
            // MainViewSizeLargest
            // 
            this.MainViewSizeLargest.Index = 4;
            this.MainViewSizeLargest.Text = "Largest";
            this.MainViewSizeLargest.Click += new System.EventHandler(this.MainViewSizeLargest_Click);
            // 
            // MainHelp
            // 
            this.MainHelp.Index = 3;
            this.MainHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.MainHelpContents,
            this.MainHelpLine0,
            this.MainHelpTutorial,
            this.MainHelpLine1,
            this.MainHelpAbout});
            this.MainHelp.Text = "Help";
            // 
            // MainHelpContents
            // 
            this.MainHelpContents.Index = 0;
            this.MainHelpContents.Text = "Contents";
            this.MainHelpContents.Click += new System.EventHandler(this.MainHelpContents_Click);
            // 
            // MainHelpLine0
            // 
            this.MainHelpLine0.Index = 1;
            this.MainHelpLine0.Text = "-";
            // 
            // MainHelpTutorial
            // 
            this.MainHelpTutorial.Index = 2;
            this.MainHelpTutorial.Text = "Tutorial";
            this.MainHelpTutorial.Click += new System.EventHandler(this.MainHelpTutorial_Click);
            // 
            // MainHelpLine1
            // 
            this.MainHelpLine1.Index = 3;
            this.MainHelpLine1.Text = "-";
            // 
            // MainHelpAbout
            // 
            this.MainHelpAbout.Index = 4;
            this.MainHelpAbout.Text = "About";
            this.MainHelpAbout.Click += new System.EventHandler(this.MainHelpAbout_Click);
            // 
            // TabMain
            // 
            this.TabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabMain.Controls.Add(this.PageAgent);
            this.TabMain.Controls.Add(this.PageClient);
            this.TabMain.Controls.Add(this.PageDescription);
            this.TabMain.Controls.Add(this.PageAssume);
            this.TabMain.Controls.Add(this.PageAccount);
            this.TabMain.Controls.Add(this.PageSplit);
            this.TabMain.Controls.Add(this.PageSummary);
            this.TabMain.Controls.Add(this.PageGraph);
            this.TabMain.Controls.Add(this.PagePreview);
            this.TabMain.Controls.Add(this.PagePresent);
            this.TabMain.Location = new System.Drawing.Point(4, 4);
            this.TabMain.Name = "TabMain";
            this.TabMain.SelectedIndex = 0;
            this.TabMain.Size = new System.Drawing.Size(796, 631);
            this.TabMain.TabIndex = 0;
            this.TabMain.SelectedIndexChanged += new System.EventHandler(this.TabMain_SelectedIndexChanged);
            // 
            // PageAgent
            // 
            this.PageAgent.Controls.Add(this.LabelActivate);
            this.PageAgent.Controls.Add(this.TextAgentLicense);
            this.PageAgent.Controls.Add(this.LabelAgentLicense);
            this.PageAgent.Controls.Add(this.TextAgentEMail);
            this.PageAgent.Controls.Add(this.LabelAgentEMail);
            this.PageAgent.Controls.Add(this.TextAgentPhone);
            this.PageAgent.Controls.Add(this.LabelAgentPhone);
            this.PageAgent.Controls.Add(this.LabelAgentState);
            this.PageAgent.Controls.Add(this.TextAgentZip);
            this.PageAgent.Controls.Add(this.LabelAgentZip);
            this.PageAgent.Controls.Add(this.DropAgentState);
            this.PageAgent.Controls.Add(this.TextAgentCity);
            this.PageAgent.Controls.Add(this.LabelAgentCity);
            this.PageAgent.Controls.Add(this.TextAgentAddress);
            this.PageAgent.Controls.Add(this.LabelAgentAddress);
            this.PageAgent.Controls.Add(this.TextAgentAgency);
            this.PageAgent.Controls.Add(this.LabelAgentAgency);
            this.PageAgent.Controls.Add(this.TextAgentNameLast);
            this.PageAgent.Controls.Add(this.TextAgentNameMiddle);
            this.PageAgent.Controls.Add(this.TextAgentNameFirst);
            this.PageAgent.Controls.Add(this.LabelAgentName);
            this.PageAgent.Controls.Add(this.LabelAgentNameLast);
            this.PageAgent.Controls.Add(this.LabelAgentNameMiddle);
            this.PageAgent.Controls.Add(this.LabelAgentNameFirst);
            this.PageAgent.Location = new System.Drawing.Point(4, 22);
            this.PageAgent.Name = "PageAgent";
            this.PageAgent.Size = new System.Drawing.Size(788, 605);
            this.PageAgent.TabIndex = 0;
            this.PageAgent.Text = "Advisor";
            // 
            // LabelActivate
            // 
            this.LabelActivate.Location = new System.Drawing.Point(8, 200);
            this.LabelActivate.Name = "LabelActivate";
            this.LabelActivate.Size = new System.Drawing.Size(400, 100);
            this.LabelActivate.TabIndex = 23;
            // 
            // TextAgentLicense
            // 
            this.TextAgentLicense.Location = new System.Drawing.Point(64, 168);
            this.TextAgentLicense.Name = "TextAgentLicense";
            this.TextAgentLicense.Size = new System.Drawing.Size(192, 20);
            this.TextAgentLicense.TabIndex = 22;
            this.TextAgentLicense.Text = "";
            this.TextAgentLicense.TextChanged += new System.EventHandler(this.TextAgentLicense_TextChanged);
            // 
            // LabelAgentLicense
            // 
            this.LabelAgentLicense.Location = new System.Drawing.Point(8, 172);
            this.LabelAgentLicense.Name = "LabelAgentLicense";
            this.LabelAgentLicense.Size = new System.Drawing.Size(52, 16);
            this.LabelAgentLicense.TabIndex = 21;
            this.LabelAgentLicense.Text = "License";
            // 
            // TextAgentEMail
            // 
            this.TextAgentEMail.Location = new System.Drawing.Point(64, 144);
            this.TextAgentEMail.Name = "TextAgentEMail";
            this.TextAgentEMail.Size = new System.Drawing.Size(192, 20);
            this.TextAgentEMail.TabIndex = 20;
            this.TextAgentEMail.Text = "";
            this.TextAgentEMail.TextChanged += new System.EventHandler(this.TextAgentEMail_TextChanged);
            // 
            // LabelAgentEMail
            // 
            this.LabelAgentEMail.Location = new System.Drawing.Point(8, 148);
            this.LabelAgentEMail.Name = "LabelAgentEMail";
            this.LabelAgentEMail.Size = new System.Drawing.Size(56, 16);
            this.LabelAgentEMail.TabIndex = 19;
            this.LabelAgentEMail.Text = "EMail";
            // 
            // TextAgentPhone
            // 
            this.TextAgentPhone.Location = new System.Drawing.Point(64, 120);
            this.TextAgentPhone.Name = "TextAgentPhone";
            this.TextAgentPhone.Size = new System.Drawing.Size(192, 20);
            this.TextAgentPhone.TabIndex = 18;
            this.TextAgentPhone.Text = "";
            this.TextAgentPhone.TextChanged += new System.EventHandler(this.TextAgentPhone_TextChanged);
            // 
            // LabelAgentPhone
            // 
            this.LabelAgentPhone.Location = new System.Drawing.Point(8, 124);
            this.LabelAgentPhone.Name = "LabelAgentPhone";
            this.LabelAgentPhone.Size = new System.Drawing.Size(56, 16);
            this.LabelAgentPhone.TabIndex = 17;
            this.LabelAgentPhone.Text = "Phone";
            // 
            // LabelAgentState
            // 
            this.LabelAgentState.Location = new System.Drawing.Point(176, 100);
            this.LabelAgentState.Name = "LabelAgentState";
            this.LabelAgentState.Size = new System.Drawing.Size(32, 16);
            this.LabelAgentState.TabIndex = 13;
            this.LabelAgentState.Text = "State";
            // 
            // TextAgentZip
            // 
            this.TextAgentZip.Location = new System.Drawing.Point(320, 96);
            this.TextAgentZip.Name = "TextAgentZip";
            this.TextAgentZip.Size = new System.Drawing.Size(76, 20);
            this.TextAgentZip.TabIndex = 16;
            this.TextAgentZip.Text = "";
            this.TextAgentZip.TextChanged += new System.EventHandler(this.TextAgentZip_TextChanged);
            // 
            // LabelAgentZip
            // 
            this.LabelAgentZip.Location = new System.Drawing.Point(260, 100);
            this.LabelAgentZip.Name = "LabelAgentZip";
            this.LabelAgentZip.Size = new System.Drawing.Size(56, 16);
            this.LabelAgentZip.TabIndex = 15;
            this.LabelAgentZip.Text = "Zip Code";
            // 
            // DropAgentState
            // 
            this.DropAgentState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropAgentState.Location = new System.Drawing.Point(212, 96);
            this.DropAgentState.Name = "DropAgentState";
            this.DropAgentState.Size = new System.Drawing.Size(44, 21);
            this.DropAgentState.TabIndex = 14;
            this.DropAgentState.SelectedIndexChanged += new System.EventHandler(this.DropAgentState_SelectedIndexChanged);
            // 
            // TextAgentCity
            // 
            this.TextAgentCity.Location = new System.Drawing.Point(64, 96);
            this.TextAgentCity.Name = "TextAgentCity";
            this.TextAgentCity.Size = new System.Drawing.Size(108, 20);
            this.TextAgentCity.TabIndex = 12;
            this.TextAgentCity.Text = "";
            this.TextAgentCity.TextChanged += new System.EventHandler(this.TextAgentCity_TextChanged);
            // 
            // LabelAgentCity
            // 
            this.LabelAgentCity.Location = new System.Drawing.Point(8, 100);
            this.LabelAgentCity.Name = "LabelAgentCity";
            this.LabelAgentCity.Size = new System.Drawing.Size(56, 16);
            this.LabelAgentCity.TabIndex = 11;
            this.LabelAgentCity.Text = "City";
            // 
            // TextAgentAddress
            // 
            this.TextAgentAddress.Location = new System.Drawing.Point(64, 72);
            this.TextAgentAddress.Name = "TextAgentAddress";
            this.TextAgentAddress.Size = new System.Drawing.Size(332, 20);
            this.TextAgentAddress.TabIndex = 10;
            this.TextAgentAddress.Text = "";
            this.TextAgentAddress.TextChanged += new System.EventHandler(this.TextAgentAddress_TextChanged);
            // 
            // LabelAgentAddress
            // 
            this.LabelAgentAddress.Location = new System.Drawing.Point(8, 76);
            this.LabelAgentAddress.Name = "LabelAgentAddress";
            this.LabelAgentAddress.Size = new System.Drawing.Size(56, 16);
            this.LabelAgentAddress.TabIndex = 9;
            this.LabelAgentAddress.Text = "Address";
            // 
            // TextAgentAgency
            // 
            this.TextAgentAgency.Location = new System.Drawing.Point(64, 48);
            this.TextAgentAgency.Name = "TextAgentAgency";
            this.TextAgentAgency.Size = new System.Drawing.Size(332, 20);
            this.TextAgentAgency.TabIndex = 8;
            this.TextAgentAgency.Text = "";
            this.TextAgentAgency.TextChanged += new System.EventHandler(this.TextAgentAgency_TextChanged);
            // 
            // LabelAgentAgency
            // 
            this.LabelAgentAgency.Location = new System.Drawing.Point(8, 52);
            this.LabelAgentAgency.Name = "LabelAgentAgency";
            this.LabelAgentAgency.Size = new System.Drawing.Size(56, 16);
            this.LabelAgentAgency.TabIndex = 7;
            this.LabelAgentAgency.Text = "Company";
            // 
            // TextAgentNameLast
            // 
            this.TextAgentNameLast.Location = new System.Drawing.Point(288, 24);
            this.TextAgentNameLast.Name = "TextAgentNameLast";
            this.TextAgentNameLast.Size = new System.Drawing.Size(108, 20);
            this.TextAgentNameLast.TabIndex = 6;
            this.TextAgentNameLast.Text = "";
            this.TextAgentNameLast.TextChanged += new System.EventHandler(this.TextAgentNameLast_TextChanged);
            // 
            // TextAgentNameMiddle
            // 
            this.TextAgentNameMiddle.Location = new System.Drawing.Point(176, 24);
            this.TextAgentNameMiddle.Name = "TextAgentNameMiddle";
            this.TextAgentNameMiddle.Size = new System.Drawing.Size(108, 20);
            this.TextAgentNameMiddle.TabIndex = 5;
            this.TextAgentNameMiddle.Text = "";
            this.TextAgentNameMiddle.TextChanged += new System.EventHandler(this.TextAgentNameMiddle_TextChanged);
            // 
            // TextAgentNameFirst
            // 
            this.TextAgentNameFirst.Location = new System.Drawing.Point(64, 24);
            this.TextAgentNameFirst.Name = "TextAgentNameFirst";
            this.TextAgentNameFirst.Size = new System.Drawing.Size(108, 20);
            this.TextAgentNameFirst.TabIndex = 4;
            this.TextAgentNameFirst.Text = "";
            this.TextAgentNameFirst.TextChanged += new System.EventHandler(this.TextAgentNameFirst_TextChanged);
            // 
            // LabelAgentName
            // 
            this.LabelAgentName.Location = new System.Drawing.Point(8, 28);
            this.LabelAgentName.Name = "LabelAgentName";
            this.LabelAgentName.Size = new System.Drawing.Size(56, 16);
            this.LabelAgentName.TabIndex = 3;
            this.LabelAgentName.Text = "Name";
            // 
            // LabelAgentNameLast
            // 
            this.LabelAgentNameLast.Location = new System.Drawing.Point(292, 8);
            this.LabelAgentNameLast.Name = "LabelAgentNameLast";
            this.LabelAgentNameLast.Size = new System.Drawing.Size(44, 16);
            this.LabelAgentNameLast.TabIndex = 2;
            this.LabelAgentNameLast.Text = "Last";
            // 
            // LabelAgentNameMiddle
            // 
            this.LabelAgentNameMiddle.Location = new System.Drawing.Point(180, 8);
            this.LabelAgentNameMiddle.Name = "LabelAgentNameMiddle";
            this.LabelAgentNameMiddle.Size = new System.Drawing.Size(44, 16);
            this.LabelAgentNameMiddle.TabIndex = 1;
            this.LabelAgentNameMiddle.Text = "Middle";
            // 
            // LabelAgentNameFirst
            // 
            this.LabelAgentNameFirst.Location = new System.Drawing.Point(68, 8);
            this.LabelAgentNameFirst.Name = "LabelAgentNameFirst";
            this.LabelAgentNameFirst.Size = new System.Drawing.Size(44, 16);
            this.LabelAgentNameFirst.TabIndex = 0;
            this.LabelAgentNameFirst.Text = "First";
            // 
            // PageClient
            // 
            this.PageClient.Controls.Add(this.TextClientEMail);
            this.PageClient.Controls.Add(this.LabelClientEMail);
            this.PageClient.Controls.Add(this.TextClientPhone);
            this.PageClient.Controls.Add(this.LabelClientPhone);
            this.PageClient.Controls.Add(this.PushNotes);
            this.PageClient.Controls.Add(this.RadioClientSexFemale);
            this.PageClient.Controls.Add(this.RadioClientSexMale);
            this.PageClient.Controls.Add(this.LabelClientSex);
            this.PageClient.Controls.Add(this.TextClientAge);
            this.PageClient.Controls.Add(this.LabelClientAge);
            this.PageClient.Controls.Add(this.CheckClientDOB);
            this.PageClient.Controls.Add(this.DateClientDOB);
            this.PageClient.Controls.Add(this.LabelClientDOB);
            this.PageClient.Controls.Add(this.TextClientZip);
            this.PageClient.Controls.Add(this.LabelClientZip);
            this.PageClient.Controls.Add(this.DropClientState);
            this.PageClient.Controls.Add(this.LabelClientState);
            this.PageClient.Controls.Add(this.TextClientCity);
            this.PageClient.Controls.Add(this.LabelClientCity);
            this.PageClient.Controls.Add(this.TextClientAddress);
            this.PageClient.Controls.Add(this.LabelClientAddress);
            this.PageClient.Controls.Add(this.TextClientNameLast);
            this.PageClient.Controls.Add(this.TextClientNameMiddle);
            this.PageClient.Controls.Add(this.TextClientNameFirst);
            this.PageClient.Controls.Add(this.LabelClientName);
            this.PageClient.Controls.Add(this.LabelClientNameLast);
            this.PageClient.Controls.Add(this.LabelClientNameMiddle);
            this.PageClient.Controls.Add(this.LabelClientNameFirst);
            this.PageClient.Location = new System.Drawing.Point(4, 22);
            this.PageClient.Name = "PageClient";
            this.PageClient.Size = new System.Drawing.Size(788, 605);
            this.PageClient.TabIndex = 1;
            this.PageClient.Text = "Client";
            // 
            // TextClientEMail
            // 
            this.TextClientEMail.Location = new System.Drawing.Point(64, 120);
            this.TextClientEMail.Name = "TextClientEMail";
            this.TextClientEMail.Size = new System.Drawing.Size(192, 20);
            this.TextClientEMail.TabIndex = 18;
            this.TextClientEMail.Text = "";
            this.TextClientEMail.TextChanged += new System.EventHandler(this.TextClientEMail_TextChanged);
            // 
            // LabelClientEMail
            // 
            this.LabelClientEMail.Location = new System.Drawing.Point(8, 124);
            this.LabelClientEMail.Name = "LabelClientEMail";
            this.LabelClientEMail.Size = new System.Drawing.Size(52, 16);
            this.LabelClientEMail.TabIndex = 17;
            this.LabelClientEMail.Text = "E-Mail";
            // 
            // TextClientPhone
            // 
            this.TextClientPhone.Location = new System.Drawing.Point(64, 96);
            this.TextClientPhone.Name = "TextClientPhone";
            this.TextClientPhone.Size = new System.Drawing.Size(192, 20);
            this.TextClientPhone.TabIndex = 16;
            this.TextClientPhone.Text = "";
            this.TextClientPhone.TextChanged += new System.EventHandler(this.TextClientPhone_TextChanged);
            // 
            // LabelClientPhone
            // 
            this.LabelClientPhone.Location = new System.Drawing.Point(8, 100);
            this.LabelClientPhone.Name = "LabelClientPhone";
            this.LabelClientPhone.Size = new System.Drawing.Size(52, 16);
            this.LabelClientPhone.TabIndex = 15;
            this.LabelClientPhone.Text = "Phone";
            // 
            // PushNotes
            // 
            this.PushNotes.Location = new System.Drawing.Point(64, 208);
            this.PushNotes.Name = "PushNotes";
            this.PushNotes.Size = new System.Drawing.Size(64, 24);
            this.PushNotes.TabIndex = 27;
            this.PushNotes.Text = "Notes";
            this.PushNotes.Click += new System.EventHandler(this.PushNotes_Click);
            // 
            // RadioClientSexFemale
            // 
            this.RadioClientSexFemale.Location = new System.Drawing.Point(72, 184);
            this.RadioClientSexFemale.Name = "RadioClientSexFemale";
            this.RadioClientSexFemale.Size = new System.Drawing.Size(60, 16);
            this.RadioClientSexFemale.TabIndex = 26;
            this.RadioClientSexFemale.Text = "Female";
            this.RadioClientSexFemale.CheckedChanged += new System.EventHandler(this.RadioClientSexFemale_CheckedChanged);
            // 
            // RadioClientSexMale
            // 
            this.RadioClientSexMale.Location = new System.Drawing.Point(72, 168);
            this.RadioClientSexMale.Name = "RadioClientSexMale";
            this.RadioClientSexMale.Size = new System.Drawing.Size(60, 16);
            this.RadioClientSexMale.TabIndex = 25;
            this.RadioClientSexMale.Text = "Male";
            this.RadioClientSexMale.CheckedChanged += new System.EventHandler(this.RadioClientSexMale_CheckedChanged);
            // 
            // LabelClientSex
            // 
            this.LabelClientSex.Location = new System.Drawing.Point(8, 176);
            this.LabelClientSex.Name = "LabelClientSex";
            this.LabelClientSex.Size = new System.Drawing.Size(52, 16);
            this.LabelClientSex.TabIndex = 24;
            this.LabelClientSex.Text = "Sex";
            // 
            // TextClientAge
            // 
            this.TextClientAge.Location = new System.Drawing.Point(212, 144);
            this.TextClientAge.MaxLength = 2;
            this.TextClientAge.Name = "TextClientAge";
            this.TextClientAge.Size = new System.Drawing.Size(24, 20);
            this.TextClientAge.TabIndex = 23;
            this.TextClientAge.Text = "";
            this.TextClientAge.TextChanged += new System.EventHandler(this.TextClientAge_TextChanged);
            this.TextClientAge.Leave += new System.EventHandler(this.TextClientAge_Leave);
            // 
            // LabelClientAge
            // 
            this.LabelClientAge.Location = new System.Drawing.Point(180, 148);
            this.LabelClientAge.Name = "LabelClientAge";
            this.LabelClientAge.Size = new System.Drawing.Size(28, 16);
            this.LabelClientAge.TabIndex = 22;
            this.LabelClientAge.Text = "Age";
            // 
            // CheckClientDOB
            // 
            this.CheckClientDOB.Location = new System.Drawing.Point(64, 148);
            this.CheckClientDOB.Name = "CheckClientDOB";
            this.CheckClientDOB.Size = new System.Drawing.Size(16, 16);
            this.CheckClientDOB.TabIndex = 20;
            this.CheckClientDOB.CheckedChanged += new System.EventHandler(this.CheckClientDOB_CheckedChanged);
            // 
            // DateClientDOB
            // 
            this.DateClientDOB.AllowNull = false;
            this.DateClientDOB.CustomFormat = "MM/dd/yyyy";
            this.DateClientDOB.Location = new System.Drawing.Point(84, 144);
            this.DateClientDOB.MaxDate = new System.DateTime(2007, 10, 20, 0, 0, 0, 0);
            this.DateClientDOB.MinDate = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.DateClientDOB.Name = "DateClientDOB";
            this.DateClientDOB.NullValue = false;
            this.DateClientDOB.Size = new System.Drawing.Size(88, 21);
            this.DateClientDOB.TabIndex = 21;
            this.DateClientDOB.TabStop = false;
            this.DateClientDOB.Value = new System.DateTime(2004, 1, 1, 0, 0, 0, 0);
            this.DateClientDOB.Leave += new System.EventHandler(this.DateClientDOB_Leave);
            this.DateClientDOB.ValueChanged += new System.EventHandler(this.DateClientDOB_ValueChanged);
            // 
            // LabelClientDOB
            // 
            this.LabelClientDOB.Location = new System.Drawing.Point(8, 148);
            this.LabelClientDOB.Name = "LabelClientDOB";
            this.LabelClientDOB.Size = new System.Drawing.Size(52, 16);
            this.LabelClientDOB.TabIndex = 19;
            this.LabelClientDOB.Text = "Birthdate";
            // 
            // TextClientZip
            // 
            this.TextClientZip.Location = new System.Drawing.Point(320, 72);
            this.TextClientZip.Name = "TextClientZip";
            this.TextClientZip.Size = new System.Drawing.Size(76, 20);
            this.TextClientZip.TabIndex = 14;
            this.TextClientZip.Text = "";
            this.TextClientZip.TextChanged += new System.EventHandler(this.TextClientZip_TextChanged);
            // 
            // LabelClientZip
            // 
            this.LabelClientZip.Location = new System.Drawing.Point(260, 76);
            this.LabelClientZip.Name = "LabelClientZip";
            this.LabelClientZip.Size = new System.Drawing.Size(56, 16);
            this.LabelClientZip.TabIndex = 13;
            this.LabelClientZip.Text = "Zip Code";
            // 
            // DropClientState
            // 
            this.DropClientState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropClientState.Location = new System.Drawing.Point(212, 72);
            this.DropClientState.Name = "DropClientState";
            this.DropClientState.Size = new System.Drawing.Size(44, 21);
            this.DropClientState.TabIndex = 12;
            this.DropClientState.SelectedIndexChanged += new System.EventHandler(this.DropClientState_SelectedIndexChanged);
            // 
            // LabelClientState
            // 
            this.LabelClientState.Location = new System.Drawing.Point(176, 76);
            this.LabelClientState.Name = "LabelClientState";
            this.LabelClientState.Size = new System.Drawing.Size(32, 16);
            this.LabelClientState.TabIndex = 11;
            this.LabelClientState.Text = "State";
            // 
            // TextClientCity
            // 
            this.TextClientCity.Location = new System.Drawing.Point(64, 72);
            this.TextClientCity.Name = "TextClientCity";
            this.TextClientCity.Size = new System.Drawing.Size(108, 20);
            this.TextClientCity.TabIndex = 10;
            this.TextClientCity.Text = "";
            this.TextClientCity.TextChanged += new System.EventHandler(this.TextClientCity_TextChanged);
            // 
            // LabelClientCity
            // 
            this.LabelClientCity.Location = new System.Drawing.Point(8, 76);
            this.LabelClientCity.Name = "LabelClientCity";
            this.LabelClientCity.Size = new System.Drawing.Size(52, 16);
            this.LabelClientCity.TabIndex = 9;
            this.LabelClientCity.Text = "City";
            // 
            // TextClientAddress
            // 
            this.TextClientAddress.Location = new System.Drawing.Point(64, 48);
            this.TextClientAddress.Name = "TextClientAddress";
            this.TextClientAddress.Size = new System.Drawing.Size(332, 20);
            this.TextClientAddress.TabIndex = 8;
            this.TextClientAddress.Text = "";
            this.TextClientAddress.TextChanged += new System.EventHandler(this.TextClientAddress_TextChanged);
            // 
            // LabelClientAddress
            // 
            this.LabelClientAddress.Location = new System.Drawing.Point(8, 52);
            this.LabelClientAddress.Name = "LabelClientAddress";
            this.LabelClientAddress.Size = new System.Drawing.Size(52, 16);
            this.LabelClientAddress.TabIndex = 7;
            this.LabelClientAddress.Text = "Address";
            // 
            // TextClientNameLast
            // 
            this.TextClientNameLast.Location = new System.Drawing.Point(288, 24);
            this.TextClientNameLast.Name = "TextClientNameLast";
            this.TextClientNameLast.Size = new System.Drawing.Size(108, 20);
            this.TextClientNameLast.TabIndex = 6;
            this.TextClientNameLast.Text = "";
            this.TextClientNameLast.TextChanged += new System.EventHandler(this.TextClientNameLast_TextChanged);
            // 
            // TextClientNameMiddle
            // 
            this.TextClientNameMiddle.Location = new System.Drawing.Point(176, 24);
            this.TextClientNameMiddle.Name = "TextClientNameMiddle";
            this.TextClientNameMiddle.Size = new System.Drawing.Size(108, 20);
            this.TextClientNameMiddle.TabIndex = 5;
            this.TextClientNameMiddle.Text = "";
            this.TextClientNameMiddle.TextChanged += new System.EventHandler(this.TextClientNameMiddle_TextChanged);
            // 
            // TextClientNameFirst
            // 
            this.TextClientNameFirst.Location = new System.Drawing.Point(64, 24);
            this.TextClientNameFirst.Name = "TextClientNameFirst";
            this.TextClientNameFirst.Size = new System.Drawing.Size(108, 20);
            this.TextClientNameFirst.TabIndex = 4;
            this.TextClientNameFirst.Text = "";
            this.TextClientNameFirst.TextChanged += new System.EventHandler(this.TextClientNameFirst_TextChanged);
            // 
            // LabelClientName
            // 
            this.LabelClientName.Location = new System.Drawing.Point(8, 28);
            this.LabelClientName.Name = "LabelClientName";
            this.LabelClientName.Size = new System.Drawing.Size(52, 16);
            this.LabelClientName.TabIndex = 3;
            this.LabelClientName.Text = "Name";
            // 
            // LabelClientNameLast
            // 
            this.LabelClientNameLast.Location = new System.Drawing.Point(292, 8);
            this.LabelClientNameLast.Name = "LabelClientNameLast";
            this.LabelClientNameLast.Size = new System.Drawing.Size(44, 16);
            this.LabelClientNameLast.TabIndex = 2;
            this.LabelClientNameLast.Text = "Last";
            // 
            // LabelClientNameMiddle
            // 
            this.LabelClientNameMiddle.Location = new System.Drawing.Point(180, 8);
            this.LabelClientNameMiddle.Name = "LabelClientNameMiddle";
            this.LabelClientNameMiddle.Size = new System.Drawing.Size(44, 16);
            this.LabelClientNameMiddle.TabIndex = 1;
            this.LabelClientNameMiddle.Text = "Middle";
            // 
            // LabelClientNameFirst
            // 
            this.LabelClientNameFirst.Location = new System.Drawing.Point(68, 8);
            this.LabelClientNameFirst.Name = "LabelClientNameFirst";
            this.LabelClientNameFirst.Size = new System.Drawing.Size(44, 16);
            this.LabelClientNameFirst.TabIndex = 0;
            this.LabelClientNameFirst.Text = "First";
            // 
            // PageDescription
            // 
            this.PageDescription.Controls.Add(this.GroupPersonal);
            this.PageDescription.Controls.Add(this.TextDescription);
            this.PageDescription.Controls.Add(this.LabelDescription);
            this.PageDescription.Location = new System.Drawing.Point(4, 22);
            this.PageDescription.Name = "PageDescription";
            this.PageDescription.Size = new System.Drawing.Size(788, 605);
            this.PageDescription.TabIndex = 2;
            this.PageDescription.Text = "Description";
            // 
            // GroupPersonal
            // 
            this.GroupPersonal.Controls.Add(this.LabelBaseStateValue);
            this.GroupPersonal.Controls.Add(this.LabelBaseState);
            this.GroupPersonal.Controls.Add(this.LabelBaseSexValue);
            this.GroupPersonal.Controls.Add(this.LabelBaseSex);
            this.GroupPersonal.Controls.Add(this.LabelBaseAgeValue);
            this.GroupPersonal.Controls.Add(this.LabelBaseAge);
            this.GroupPersonal.Controls.Add(this.LabelBaseNameValue);
            this.GroupPersonal.Controls.Add(this.LabelBaseName);
            this.GroupPersonal.Location = new System.Drawing.Point(8, 8);
            this.GroupPersonal.Name = "GroupPersonal";
            this.GroupPersonal.Size = new System.Drawing.Size(336, 124);
            this.GroupPersonal.TabIndex = 0;
            this.GroupPersonal.TabStop = false;
            this.GroupPersonal.Text = "Personal Information";
            // 
            // LabelBaseStateValue
            // 
            this.LabelBaseStateValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelBaseStateValue.Location = new System.Drawing.Point(76, 96);
            this.LabelBaseStateValue.Name = "LabelBaseStateValue";
            this.LabelBaseStateValue.Size = new System.Drawing.Size(28, 20);
            this.LabelBaseStateValue.TabIndex = 7;
            // 
            // LabelBaseState
            // 
            this.LabelBaseState.Location = new System.Drawing.Point(8, 100);
            this.LabelBaseState.Name = "LabelBaseState";
            this.LabelBaseState.Size = new System.Drawing.Size(64, 16);
            this.LabelBaseState.TabIndex = 6;
            this.LabelBaseState.Text = "State";
            // 
            // LabelBaseSexValue
            // 
            this.LabelBaseSexValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelBaseSexValue.Location = new System.Drawing.Point(76, 72);
            this.LabelBaseSexValue.Name = "LabelBaseSexValue";
            this.LabelBaseSexValue.Size = new System.Drawing.Size(56, 20);
            this.LabelBaseSexValue.TabIndex = 5;
            // 
            // LabelBaseSex
            // 
            this.LabelBaseSex.Location = new System.Drawing.Point(8, 76);
            this.LabelBaseSex.Name = "LabelBaseSex";
            this.LabelBaseSex.Size = new System.Drawing.Size(64, 16);
            this.LabelBaseSex.TabIndex = 4;
            this.LabelBaseSex.Text = "Sex";
            // 
            // LabelBaseAgeValue
            // 
            this.LabelBaseAgeValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelBaseAgeValue.Location = new System.Drawing.Point(76, 48);
            this.LabelBaseAgeValue.Name = "LabelBaseAgeValue";
            this.LabelBaseAgeValue.Size = new System.Drawing.Size(28, 20);
            this.LabelBaseAgeValue.TabIndex = 3;
            // 
            // LabelBaseAge
            // 
            this.LabelBaseAge.Location = new System.Drawing.Point(8, 52);
            this.LabelBaseAge.Name = "LabelBaseAge";
            this.LabelBaseAge.Size = new System.Drawing.Size(64, 16);
            this.LabelBaseAge.TabIndex = 2;
            this.LabelBaseAge.Text = "Age";
            // 
            // LabelBaseNameValue
            // 
            this.LabelBaseNameValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelBaseNameValue.Location = new System.Drawing.Point(76, 24);
            this.LabelBaseNameValue.Name = "LabelBaseNameValue";
            this.LabelBaseNameValue.Size = new System.Drawing.Size(252, 20);
            this.LabelBaseNameValue.TabIndex = 1;
            // 
            // LabelBaseName
            // 
            this.LabelBaseName.Location = new System.Drawing.Point(8, 28);
            this.LabelBaseName.Name = "LabelBaseName";
            this.LabelBaseName.Size = new System.Drawing.Size(64, 16);
            this.LabelBaseName.TabIndex = 0;
            this.LabelBaseName.Text = "Name";
            // 
            // TextDescription
            // 
            this.TextDescription.Location = new System.Drawing.Point(84, 140);
            this.TextDescription.Name = "TextDescription";
            this.TextDescription.Size = new System.Drawing.Size(252, 20);
            this.TextDescription.TabIndex = 2;
            this.TextDescription.Text = "";
            this.TextDescription.TextChanged += new System.EventHandler(this.TextDescription_TextChanged);
            // 
            // LabelDescription
            // 
            this.LabelDescription.Location = new System.Drawing.Point(16, 144);
            this.LabelDescription.Name = "LabelDescription";
            this.LabelDescription.Size = new System.Drawing.Size(64, 16);
            this.LabelDescription.TabIndex = 1;
            this.LabelDescription.Text = "Description";
            // 
            // PageAssume
            // 
            this.PageAssume.Controls.Add(this.TextRateInflation);
            this.PageAssume.Controls.Add(this.LabelRateInflation);
            this.PageAssume.Controls.Add(this.TextRateTax);
            this.PageAssume.Controls.Add(this.LabelRateTax);
            this.PageAssume.Location = new System.Drawing.Point(4, 22);
            this.PageAssume.Name = "PageAssume";
            this.PageAssume.Size = new System.Drawing.Size(788, 605);
            this.PageAssume.TabIndex = 8;
            this.PageAssume.Text = "Assumptions";
            // 
            // TextRateInflation
            // 
            this.TextRateInflation.Location = new System.Drawing.Point(148, 8);
            this.TextRateInflation.Name = "TextRateInflation";
            this.TextRateInflation.Size = new System.Drawing.Size(68, 20);
            this.TextRateInflation.TabIndex = 1;
            this.TextRateInflation.Text = "";
            this.TextRateInflation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextRateInflation.Leave += new System.EventHandler(this.TextRateInflation_Leave);
            this.TextRateInflation.Enter += new System.EventHandler(this.TextRateInflation_Enter);
            // 
            // LabelRateInflation
            // 
            this.LabelRateInflation.Location = new System.Drawing.Point(16, 12);
            this.LabelRateInflation.Name = "LabelRateInflation";
            this.LabelRateInflation.Size = new System.Drawing.Size(128, 16);
            this.LabelRateInflation.TabIndex = 0;
            this.LabelRateInflation.Text = "Assumed Inflation Rate";
            // 
            // TextRateTax
            // 
            this.TextRateTax.Location = new System.Drawing.Point(148, 40);
            this.TextRateTax.Name = "TextRateTax";
            this.TextRateTax.Size = new System.Drawing.Size(68, 20);
            this.TextRateTax.TabIndex = 3;
            this.TextRateTax.Text = "";
            this.TextRateTax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextRateTax.Leave += new System.EventHandler(this.TextRateTax_Leave);
            this.TextRateTax.Enter += new System.EventHandler(this.TextRateTax_Enter);
            // 
            // LabelRateTax
            // 
            this.LabelRateTax.Location = new System.Drawing.Point(16, 44);
            this.LabelRateTax.Name = "LabelRateTax";
            this.LabelRateTax.Size = new System.Drawing.Size(128, 16);
            this.LabelRateTax.TabIndex = 2;
            this.LabelRateTax.Text = "Estimated Tax Bracket";
            // 
            // PageAccount
            // 
            this.PageAccount.Controls.Add(this.GroupAccount);
            this.PageAccount.Location = new System.Drawing.Point(4, 22);
            this.PageAccount.Name = "PageAccount";
            this.PageAccount.Size = new System.Drawing.Size(788, 605);
            this.PageAccount.TabIndex = 7;
            this.PageAccount.Text = "Account";
            // 
            // GroupAccount
            // 
            this.GroupAccount.Controls.Add(this.PanelAccountIncome);
            this.GroupAccount.Controls.Add(this.PanelAccountType);
            this.GroupAccount.Controls.Add(this.GroupDisadvantage);
            this.GroupAccount.Controls.Add(this.GroupAdvantage);
            this.GroupAccount.Controls.Add(this.DropAccountIncMode);
            this.GroupAccount.Controls.Add(this.LabelAccountIncome);
            this.GroupAccount.Controls.Add(this.LabelAccountIncMode);
            this.GroupAccount.Controls.Add(this.LabelAccountType);
            this.GroupAccount.Controls.Add(this.TextAccountRate);
            this.GroupAccount.Controls.Add(this.LabelAccountRate);
            this.GroupAccount.Controls.Add(this.TextAccountValue);
            this.GroupAccount.Controls.Add(this.LabelAccountValue);
            this.GroupAccount.Controls.Add(this.TextAccountDescribe);
            this.GroupAccount.Controls.Add(this.LabelAccountDescribe);
            this.GroupAccount.Location = new System.Drawing.Point(8, 8);
            this.GroupAccount.Name = "GroupAccount";
            this.GroupAccount.Size = new System.Drawing.Size(480, 272);
            this.GroupAccount.TabIndex = 0;
            this.GroupAccount.TabStop = false;
            this.GroupAccount.Text = "Existing Account";
            // 
            // PanelAccountIncome
            // 
            this.PanelAccountIncome.Controls.Add(this.TextAccountIncAmount);
            this.PanelAccountIncome.Controls.Add(this.RadioAccountIncAmount);
            this.PanelAccountIncome.Controls.Add(this.RadioAccountIncInterest);
            this.PanelAccountIncome.Location = new System.Drawing.Point(244, 224);
            this.PanelAccountIncome.Name = "PanelAccountIncome";
            this.PanelAccountIncome.Size = new System.Drawing.Size(176, 40);
            this.PanelAccountIncome.TabIndex = 13;
            // 
            // TextAccountIncAmount
            // 
            this.TextAccountIncAmount.Location = new System.Drawing.Point(80, 6);
            this.TextAccountIncAmount.Name = "TextAccountIncAmount";
            this.TextAccountIncAmount.Size = new System.Drawing.Size(92, 20);
            this.TextAccountIncAmount.TabIndex = 2;
            this.TextAccountIncAmount.Text = "";
            this.TextAccountIncAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextAccountIncAmount.Leave += new System.EventHandler(this.TextAccountIncAmount_Leave);
            this.TextAccountIncAmount.Enter += new System.EventHandler(this.TextAccountIncAmount_Enter);
            // 
            // RadioAccountIncAmount
            // 
            this.RadioAccountIncAmount.Location = new System.Drawing.Point(4, 8);
            this.RadioAccountIncAmount.Name = "RadioAccountIncAmount";
            this.RadioAccountIncAmount.Size = new System.Drawing.Size(68, 16);
            this.RadioAccountIncAmount.TabIndex = 0;
            this.RadioAccountIncAmount.Text = "Amount";
            this.RadioAccountIncAmount.CheckedChanged += new System.EventHandler(this.RadioAccountIncAmount_CheckedChanged);
            // 
            // RadioAccountIncInterest
            // 
            this.RadioAccountIncInterest.Location = new System.Drawing.Point(4, 24);
            this.RadioAccountIncInterest.Name = "RadioAccountIncInterest";
            this.RadioAccountIncInterest.Size = new System.Drawing.Size(68, 16);
            this.RadioAccountIncInterest.TabIndex = 1;
            this.RadioAccountIncInterest.Text = "Interest";
            this.RadioAccountIncInterest.CheckedChanged += new System.EventHandler(this.RadioAccountIncInterest_CheckedChanged);
            // 
            // PanelAccountType
            // 
            this.PanelAccountType.Controls.Add(this.RadioAccountTypeQ);
            this.PanelAccountType.Controls.Add(this.RadioAccountTypeNQ);
            this.PanelAccountType.Location = new System.Drawing.Point(100, 148);
            this.PanelAccountType.Name = "PanelAccountType";
            this.PanelAccountType.Size = new System.Drawing.Size(108, 36);
            this.PanelAccountType.TabIndex = 5;
            // 
            // RadioAccountTypeQ
            // 
            this.RadioAccountTypeQ.Location = new System.Drawing.Point(4, 20);
            this.RadioAccountTypeQ.Name = "RadioAccountTypeQ";
            this.RadioAccountTypeQ.Size = new System.Drawing.Size(100, 16);
            this.RadioAccountTypeQ.TabIndex = 1;
            this.RadioAccountTypeQ.Text = "Qualified";
            this.RadioAccountTypeQ.CheckedChanged += new System.EventHandler(this.RadioAccountTypeQ_CheckedChanged);
            // 
            // RadioAccountTypeNQ
            // 
            this.RadioAccountTypeNQ.Location = new System.Drawing.Point(4, 4);
            this.RadioAccountTypeNQ.Name = "RadioAccountTypeNQ";
            this.RadioAccountTypeNQ.Size = new System.Drawing.Size(100, 16);
            this.RadioAccountTypeNQ.TabIndex = 0;
            this.RadioAccountTypeNQ.Text = "Non-Qualified";
            this.RadioAccountTypeNQ.CheckedChanged += new System.EventHandler(this.RadioAccountTypeNQ_CheckedChanged);
            // 
            // GroupDisadvantage
            // 
            this.GroupDisadvantage.Controls.Add(this.Check_D_Penalty);
            this.GroupDisadvantage.Controls.Add(this.Check_D_Taxable);
            this.GroupDisadvantage.Location = new System.Drawing.Point(244, 52);
            this.GroupDisadvantage.Name = "GroupDisadvantage";
            this.GroupDisadvantage.Size = new System.Drawing.Size(228, 92);
            this.GroupDisadvantage.TabIndex = 3;
            this.GroupDisadvantage.TabStop = false;
            this.GroupDisadvantage.Text = "Disadvantages";
            // 
            // Check_D_Penalty
            // 
            this.Check_D_Penalty.Location = new System.Drawing.Point(8, 36);
            this.Check_D_Penalty.Name = "Check_D_Penalty";
            this.Check_D_Penalty.Size = new System.Drawing.Size(212, 16);
            this.Check_D_Penalty.TabIndex = 1;
            this.Check_D_Penalty.Text = "Penalty for Early Withdrawal";
            this.Check_D_Penalty.CheckedChanged += new System.EventHandler(this.Check_D_Penalty_CheckedChanged);
            // 
            // Check_D_Taxable
            // 
            this.Check_D_Taxable.Location = new System.Drawing.Point(8, 20);
            this.Check_D_Taxable.Name = "Check_D_Taxable";
            this.Check_D_Taxable.Size = new System.Drawing.Size(212, 16);
            this.Check_D_Taxable.TabIndex = 0;
            this.Check_D_Taxable.Text = "Income is Fully Taxable";
            this.Check_D_Taxable.CheckedChanged += new System.EventHandler(this.Check_D_Taxable_CheckedChanged);
            // 
            // GroupAdvantage
            // 
            this.GroupAdvantage.Controls.Add(this.Check_A_Insured);
            this.GroupAdvantage.Controls.Add(this.Check_A_Competitive);
            this.GroupAdvantage.Controls.Add(this.Check_A_Available);
            this.GroupAdvantage.Controls.Add(this.Check_A_Safety);
            this.GroupAdvantage.Location = new System.Drawing.Point(8, 52);
            this.GroupAdvantage.Name = "GroupAdvantage";
            this.GroupAdvantage.Size = new System.Drawing.Size(228, 92);
            this.GroupAdvantage.TabIndex = 2;
            this.GroupAdvantage.TabStop = false;
            this.GroupAdvantage.Text = "Advantages";
            // 
            // Check_A_Insured
            // 
            this.Check_A_Insured.Location = new System.Drawing.Point(8, 68);
            this.Check_A_Insured.Name = "Check_A_Insured";
            this.Check_A_Insured.Size = new System.Drawing.Size(212, 16);
            this.Check_A_Insured.TabIndex = 3;
            this.Check_A_Insured.Text = "FDIC Insured";
            this.Check_A_Insured.CheckedChanged += new System.EventHandler(this.Check_A_Insured_CheckedChanged);
            // 
            // Check_A_Competitive
            // 
            this.Check_A_Competitive.Location = new System.Drawing.Point(8, 52);
            this.Check_A_Competitive.Name = "Check_A_Competitive";
            this.Check_A_Competitive.Size = new System.Drawing.Size(212, 16);
            this.Check_A_Competitive.TabIndex = 2;
            this.Check_A_Competitive.Text = "Competitive Interest Rates";
            this.Check_A_Competitive.CheckedChanged += new System.EventHandler(this.Check_A_Competitive_CheckedChanged);
            // 
            // Check_A_Available
            // 
            this.Check_A_Available.Location = new System.Drawing.Point(8, 36);
            this.Check_A_Available.Name = "Check_A_Available";
            this.Check_A_Available.Size = new System.Drawing.Size(212, 16);
            this.Check_A_Available.TabIndex = 1;
            this.Check_A_Available.Text = "Available for Emergencies";
            this.Check_A_Available.CheckedChanged += new System.EventHandler(this.Check_A_Available_CheckedChanged);
            // 
            // Check_A_Safety
            // 
            this.Check_A_Safety.Location = new System.Drawing.Point(8, 20);
            this.Check_A_Safety.Name = "Check_A_Safety";
            this.Check_A_Safety.Size = new System.Drawing.Size(212, 16);
            this.Check_A_Safety.TabIndex = 0;
            this.Check_A_Safety.Text = "Safety of Principal";
            this.Check_A_Safety.CheckedChanged += new System.EventHandler(this.Check_A_Safety_CheckedChanged);
            // 
            // DropAccountIncMode
            // 
            this.DropAccountIncMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropAccountIncMode.Location = new System.Drawing.Point(96, 236);
            this.DropAccountIncMode.Name = "DropAccountIncMode";
            this.DropAccountIncMode.Size = new System.Drawing.Size(92, 21);
            this.DropAccountIncMode.TabIndex = 11;
            this.DropAccountIncMode.SelectedIndexChanged += new System.EventHandler(this.DropAccountIncMode_SelectedIndexChanged);
            // 
            // LabelAccountIncome
            // 
            this.LabelAccountIncome.Location = new System.Drawing.Point(196, 240);
            this.LabelAccountIncome.Name = "LabelAccountIncome";
            this.LabelAccountIncome.Size = new System.Drawing.Size(48, 16);
            this.LabelAccountIncome.TabIndex = 12;
            this.LabelAccountIncome.Text = "Income";
            // 
            // LabelAccountIncMode
            // 
            this.LabelAccountIncMode.Location = new System.Drawing.Point(8, 240);
            this.LabelAccountIncMode.Name = "LabelAccountIncMode";
            this.LabelAccountIncMode.Size = new System.Drawing.Size(88, 16);
            this.LabelAccountIncMode.TabIndex = 10;
            this.LabelAccountIncMode.Text = "Income Mode";
            // 
            // LabelAccountType
            // 
            this.LabelAccountType.Location = new System.Drawing.Point(8, 160);
            this.LabelAccountType.Name = "LabelAccountType";
            this.LabelAccountType.Size = new System.Drawing.Size(88, 16);
            this.LabelAccountType.TabIndex = 4;
            this.LabelAccountType.Text = "Contract Type";
            // 
            // TextAccountRate
            // 
            this.TextAccountRate.Location = new System.Drawing.Point(96, 188);
            this.TextAccountRate.Name = "TextAccountRate";
            this.TextAccountRate.Size = new System.Drawing.Size(92, 20);
            this.TextAccountRate.TabIndex = 7;
            this.TextAccountRate.Text = "";
            this.TextAccountRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextAccountRate.Leave += new System.EventHandler(this.TextAccountRate_Leave);
            this.TextAccountRate.Enter += new System.EventHandler(this.TextAccountRate_Enter);
            // 
            // LabelAccountRate
            // 
            this.LabelAccountRate.Location = new System.Drawing.Point(8, 192);
            this.LabelAccountRate.Name = "LabelAccountRate";
            this.LabelAccountRate.Size = new System.Drawing.Size(88, 16);
            this.LabelAccountRate.TabIndex = 6;
            this.LabelAccountRate.Text = "Interest Rate";
            // 
            // TextAccountValue
            // 
            this.TextAccountValue.Location = new System.Drawing.Point(96, 212);
            this.TextAccountValue.Name = "TextAccountValue";
            this.TextAccountValue.Size = new System.Drawing.Size(92, 20);
            this.TextAccountValue.TabIndex = 9;
            this.TextAccountValue.Text = "";
            this.TextAccountValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextAccountValue.Leave += new System.EventHandler(this.TextAccountValue_Leave);
            this.TextAccountValue.Enter += new System.EventHandler(this.TextAccountValue_Enter);
            // 
            // LabelAccountValue
            // 
            this.LabelAccountValue.Location = new System.Drawing.Point(8, 216);
            this.LabelAccountValue.Name = "LabelAccountValue";
            this.LabelAccountValue.Size = new System.Drawing.Size(88, 16);
            this.LabelAccountValue.TabIndex = 8;
            this.LabelAccountValue.Text = "Balance";
            // 
            // TextAccountDescribe
            // 
            this.TextAccountDescribe.Location = new System.Drawing.Point(96, 24);
            this.TextAccountDescribe.MaxLength = 40;
            this.TextAccountDescribe.Name = "TextAccountDescribe";
            this.TextAccountDescribe.Size = new System.Drawing.Size(208, 20);
            this.TextAccountDescribe.TabIndex = 1;
            this.TextAccountDescribe.Text = "";
            this.TextAccountDescribe.TextChanged += new System.EventHandler(this.TextAccountDescribe_TextChanged);
            // 
            // LabelAccountDescribe
            // 
            this.LabelAccountDescribe.Location = new System.Drawing.Point(8, 28);
            this.LabelAccountDescribe.Name = "LabelAccountDescribe";
            this.LabelAccountDescribe.Size = new System.Drawing.Size(88, 16);
            this.LabelAccountDescribe.TabIndex = 0;
            this.LabelAccountDescribe.Text = "Description";
            // 
            // PageSplit
            // 
            this.PageSplit.Controls.Add(this.LabelIncStartYears);
            this.PageSplit.Controls.Add(this.DropIncStartDelay);
            this.PageSplit.Controls.Add(this.RadioIncStartYears);
            this.PageSplit.Controls.Add(this.RadioIncStartNow);
            this.PageSplit.Controls.Add(this.GroupTarget);
            this.PageSplit.Controls.Add(this.CheckInflateIncome);
            this.PageSplit.Controls.Add(this.DropPeriods);
            this.PageSplit.Controls.Add(this.LabelPeriods);
            this.PageSplit.Controls.Add(this.GroupDef3);
            this.PageSplit.Controls.Add(this.GroupDef2);
            this.PageSplit.Controls.Add(this.GroupDef1);
            this.PageSplit.Controls.Add(this.GroupImm);
            this.PageSplit.Controls.Add(this.DropYears);
            this.PageSplit.Controls.Add(this.LabelYears);
            this.PageSplit.Controls.Add(this.LabelPremium);
            this.PageSplit.Controls.Add(this.PushSplitIncAmount);
            this.PageSplit.Controls.Add(this.DropSplitIncMode);
            this.PageSplit.Controls.Add(this.TextSplitIncAmount);
            this.PageSplit.Controls.Add(this.LabelSplitIncAmount);
            this.PageSplit.Controls.Add(this.LabelSplitIncMode);
            this.PageSplit.Location = new System.Drawing.Point(4, 22);
            this.PageSplit.Name = "PageSplit";
            this.PageSplit.Size = new System.Drawing.Size(788, 605);
            this.PageSplit.TabIndex = 3;
            this.PageSplit.Text = "Split";
            // 
            // LabelIncStartYears
            // 
            this.LabelIncStartYears.Location = new System.Drawing.Point(204, 56);
            this.LabelIncStartYears.Name = "LabelIncStartYears";
            this.LabelIncStartYears.Size = new System.Drawing.Size(44, 16);
            this.LabelIncStartYears.TabIndex = 9;
            this.LabelIncStartYears.Text = "Years";
            // 
            // DropIncStartDelay
            // 
            this.DropIncStartDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropIncStartDelay.Location = new System.Drawing.Point(152, 52);
            this.DropIncStartDelay.Name = "DropIncStartDelay";
            this.DropIncStartDelay.Size = new System.Drawing.Size(44, 21);
            this.DropIncStartDelay.TabIndex = 8;
            this.DropIncStartDelay.SelectedIndexChanged += new System.EventHandler(this.DropIncStartDelay_SelectedIndexChanged);
            // 
            // RadioIncStartYears
            // 
            this.RadioIncStartYears.Location = new System.Drawing.Point(32, 56);
            this.RadioIncStartYears.Name = "RadioIncStartYears";
            this.RadioIncStartYears.Size = new System.Drawing.Size(120, 16);
            this.RadioIncStartYears.TabIndex = 7;
            this.RadioIncStartYears.Text = "Income Starts In";
            this.RadioIncStartYears.CheckedChanged += new System.EventHandler(this.RadioIncStartYears_CheckedChanged);
            // 
            // RadioIncStartNow
            // 
            this.RadioIncStartNow.Location = new System.Drawing.Point(32, 40);
            this.RadioIncStartNow.Name = "RadioIncStartNow";
            this.RadioIncStartNow.Size = new System.Drawing.Size(120, 16);
            this.RadioIncStartNow.TabIndex = 6;
            this.RadioIncStartNow.Text = "Income Starts Now";
            this.RadioIncStartNow.CheckedChanged += new System.EventHandler(this.RadioIncStartNow_CheckedChanged);
            // 
            // GroupTarget
            // 
            this.GroupTarget.Controls.Add(this.CheckInflateTarget);
            this.GroupTarget.Controls.Add(this.RadioTargAccount);
            this.GroupTarget.Controls.Add(this.RadioTargPrincipal);
            this.GroupTarget.Location = new System.Drawing.Point(456, 24);
            this.GroupTarget.Name = "GroupTarget";
            this.GroupTarget.Size = new System.Drawing.Size(144, 76);
            this.GroupTarget.TabIndex = 15;
            this.GroupTarget.TabStop = false;
            this.GroupTarget.Text = "Target";
            // 
            // CheckInflateTarget
            // 
            this.CheckInflateTarget.Location = new System.Drawing.Point(8, 56);
            this.CheckInflateTarget.Name = "CheckInflateTarget";
            this.CheckInflateTarget.Size = new System.Drawing.Size(128, 16);
            this.CheckInflateTarget.TabIndex = 2;
            this.CheckInflateTarget.Text = "Increase for Inflation";
            this.CheckInflateTarget.CheckedChanged += new System.EventHandler(this.CheckInflateTarget_CheckedChanged);
            // 
            // RadioTargAccount
            // 
            this.RadioTargAccount.Location = new System.Drawing.Point(8, 32);
            this.RadioTargAccount.Name = "RadioTargAccount";
            this.RadioTargAccount.Size = new System.Drawing.Size(128, 16);
            this.RadioTargAccount.TabIndex = 1;
            this.RadioTargAccount.Text = "Match Account";
            this.RadioTargAccount.CheckedChanged += new System.EventHandler(this.RadioTargAccount_CheckedChanged);
            // 
            // RadioTargPrincipal
            // 
            this.RadioTargPrincipal.Location = new System.Drawing.Point(8, 16);
            this.RadioTargPrincipal.Name = "RadioTargPrincipal";
            this.RadioTargPrincipal.Size = new System.Drawing.Size(128, 16);
            this.RadioTargPrincipal.TabIndex = 0;
            this.RadioTargPrincipal.Text = "Match Principal";
            this.RadioTargPrincipal.CheckedChanged += new System.EventHandler(this.RadioTargPrincipal_CheckedChanged);
            // 
            // CheckInflateIncome
            // 
            this.CheckInflateIncome.Location = new System.Drawing.Point(32, 80);
            this.CheckInflateIncome.Name = "CheckInflateIncome";
            this.CheckInflateIncome.Size = new System.Drawing.Size(128, 16);
            this.CheckInflateIncome.TabIndex = 10;
            this.CheckInflateIncome.Text = "Increase for Inflation";
            this.CheckInflateIncome.CheckedChanged += new System.EventHandler(this.CheckInflateIncome_CheckedChanged);
            // 
            // DropPeriods
            // 
            this.DropPeriods.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropPeriods.Location = new System.Drawing.Point(392, 52);
            this.DropPeriods.Name = "DropPeriods";
            this.DropPeriods.Size = new System.Drawing.Size(44, 21);
            this.DropPeriods.TabIndex = 12;
            this.DropPeriods.SelectedIndexChanged += new System.EventHandler(this.DropPeriods_SelectedIndexChanged);
            // 
            // LabelPeriods
            // 
            this.LabelPeriods.Location = new System.Drawing.Point(292, 56);
            this.LabelPeriods.Name = "LabelPeriods";
            this.LabelPeriods.Size = new System.Drawing.Size(100, 16);
            this.LabelPeriods.TabIndex = 11;
            this.LabelPeriods.Text = "Number of Periods";
            // 
            // GroupDef3
            // 
            this.GroupDef3.Controls.Add(this.PanelDef3Param);
            this.GroupDef3.Controls.Add(this.LabelDef3Income);
            this.GroupDef3.Controls.Add(this.PanelDef3Rider);
            this.GroupDef3.Controls.Add(this.PushDef3Best);
            this.GroupDef3.Controls.Add(this.TextDef3Product);
            this.GroupDef3.Controls.Add(this.LabelDef3Product);
            this.GroupDef3.Controls.Add(this.PanelDef3RateBonus);
            this.GroupDef3.Controls.Add(this.TextDef3Company);
            this.GroupDef3.Controls.Add(this.PushDef3Select);
            this.GroupDef3.Controls.Add(this.LabelDef3Value);
            this.GroupDef3.Controls.Add(this.LabelDef3Premium);
            this.GroupDef3.Controls.Add(this.PanelDef3PremBonus);
            this.GroupDef3.Controls.Add(this.PanelDef3RateCurr);
            this.GroupDef3.Controls.Add(this.LabelDef3Company);
            this.GroupDef3.Location = new System.Drawing.Point(8, 436);
            this.GroupDef3.Name = "GroupDef3";
            this.GroupDef3.Size = new System.Drawing.Size(776, 124);
            this.GroupDef3.TabIndex = 19;
            this.GroupDef3.TabStop = false;
            this.GroupDef3.Text = "Deferred Annuity 3";
            // 
            // PanelDef3Param
            // 
            this.PanelDef3Param.Controls.Add(this.LabelDef3YearSurr);
            this.PanelDef3Param.Controls.Add(this.LabelDef3YearGuar);
            this.PanelDef3Param.Controls.Add(this.LabelDef3RangePrem);
            this.PanelDef3Param.Controls.Add(this.LabelDef3Type);
            this.PanelDef3Param.Controls.Add(this.LabelDef3RangeAge);
            this.PanelDef3Param.Location = new System.Drawing.Point(64, 40);
            this.PanelDef3Param.Name = "PanelDef3Param";
            this.PanelDef3Param.Size = new System.Drawing.Size(188, 80);
            this.PanelDef3Param.TabIndex = 10;
            // 
            // LabelDef3YearSurr
            // 
            this.LabelDef3YearSurr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef3YearSurr.Location = new System.Drawing.Point(4, 52);
            this.LabelDef3YearSurr.Name = "LabelDef3YearSurr";
            this.LabelDef3YearSurr.Size = new System.Drawing.Size(180, 12);
            this.LabelDef3YearSurr.TabIndex = 5;
            this.LabelDef3YearSurr.Text = "5 Year Surrender Charge Schedule";
            // 
            // LabelDef3YearGuar
            // 
            this.LabelDef3YearGuar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef3YearGuar.Location = new System.Drawing.Point(4, 40);
            this.LabelDef3YearGuar.Name = "LabelDef3YearGuar";
            this.LabelDef3YearGuar.Size = new System.Drawing.Size(180, 12);
            this.LabelDef3YearGuar.TabIndex = 4;
            this.LabelDef3YearGuar.Text = "Guaranteed 5 Years";
            // 
            // LabelDef3RangePrem
            // 
            this.LabelDef3RangePrem.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef3RangePrem.Location = new System.Drawing.Point(4, 28);
            this.LabelDef3RangePrem.Name = "LabelDef3RangePrem";
            this.LabelDef3RangePrem.Size = new System.Drawing.Size(180, 12);
            this.LabelDef3RangePrem.TabIndex = 3;
            this.LabelDef3RangePrem.Text = "Premium from $10,000 to $1,000,000";
            // 
            // LabelDef3Type
            // 
            this.LabelDef3Type.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef3Type.Location = new System.Drawing.Point(4, 4);
            this.LabelDef3Type.Name = "LabelDef3Type";
            this.LabelDef3Type.Size = new System.Drawing.Size(180, 12);
            this.LabelDef3Type.TabIndex = 1;
            this.LabelDef3Type.Text = "Single Premium Deferred Annuity";
            // 
            // LabelDef3RangeAge
            // 
            this.LabelDef3RangeAge.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef3RangeAge.Location = new System.Drawing.Point(4, 16);
            this.LabelDef3RangeAge.Name = "LabelDef3RangeAge";
            this.LabelDef3RangeAge.Size = new System.Drawing.Size(180, 12);
            this.LabelDef3RangeAge.TabIndex = 2;
            this.LabelDef3RangeAge.Text = "Age 0 to 80, Expire at 100";
            // 
            // LabelDef3Income
            // 
            this.LabelDef3Income.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef3Income.Location = new System.Drawing.Point(648, 96);
            this.LabelDef3Income.Name = "LabelDef3Income";
            this.LabelDef3Income.Size = new System.Drawing.Size(124, 24);
            this.LabelDef3Income.TabIndex = 3;
            this.LabelDef3Income.Text = "Annual income at 100 $100,000.00";
            this.LabelDef3Income.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PanelDef3Rider
            // 
            this.PanelDef3Rider.Controls.Add(this.LabelDef3RiderAge);
            this.PanelDef3Rider.Controls.Add(this.DropDef3Rider);
            this.PanelDef3Rider.Controls.Add(this.LabelDef3Rider);
            this.PanelDef3Rider.Location = new System.Drawing.Point(476, 44);
            this.PanelDef3Rider.Name = "PanelDef3Rider";
            this.PanelDef3Rider.Size = new System.Drawing.Size(168, 60);
            this.PanelDef3Rider.TabIndex = 14;
            // 
            // LabelDef3RiderAge
            // 
            this.LabelDef3RiderAge.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef3RiderAge.Location = new System.Drawing.Point(4, 44);
            this.LabelDef3RiderAge.Name = "LabelDef3RiderAge";
            this.LabelDef3RiderAge.Size = new System.Drawing.Size(88, 12);
            this.LabelDef3RiderAge.TabIndex = 2;
            this.LabelDef3RiderAge.Text = "Age 50 to 100";
            // 
            // DropDef3Rider
            // 
            this.DropDef3Rider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropDef3Rider.Location = new System.Drawing.Point(4, 20);
            this.DropDef3Rider.Name = "DropDef3Rider";
            this.DropDef3Rider.Size = new System.Drawing.Size(160, 21);
            this.DropDef3Rider.TabIndex = 1;
            this.DropDef3Rider.SelectedIndexChanged += new System.EventHandler(this.DropDef3Rider_SelectedIndexChanged);
            // 
            // LabelDef3Rider
            // 
            this.LabelDef3Rider.Location = new System.Drawing.Point(4, 4);
            this.LabelDef3Rider.Name = "LabelDef3Rider";
            this.LabelDef3Rider.Size = new System.Drawing.Size(88, 16);
            this.LabelDef3Rider.TabIndex = 0;
            this.LabelDef3Rider.Text = "Income Rider";
            // 
            // PushDef3Best
            // 
            this.PushDef3Best.Location = new System.Drawing.Point(8, 40);
            this.PushDef3Best.Name = "PushDef3Best";
            this.PushDef3Best.Size = new System.Drawing.Size(52, 20);
            this.PushDef3Best.TabIndex = 5;
            this.PushDef3Best.Text = "Best";
            this.PushDef3Best.Click += new System.EventHandler(this.PushDef3Best_Click);
            // 
            // TextDef3Product
            // 
            this.TextDef3Product.Location = new System.Drawing.Point(420, 16);
            this.TextDef3Product.Name = "TextDef3Product";
            this.TextDef3Product.Size = new System.Drawing.Size(220, 20);
            this.TextDef3Product.TabIndex = 9;
            this.TextDef3Product.Text = "";
            this.TextDef3Product.TextChanged += new System.EventHandler(this.TextDef3Product_TextChanged);
            // 
            // LabelDef3Product
            // 
            this.LabelDef3Product.Location = new System.Drawing.Point(364, 20);
            this.LabelDef3Product.Name = "LabelDef3Product";
            this.LabelDef3Product.Size = new System.Drawing.Size(56, 16);
            this.LabelDef3Product.TabIndex = 8;
            this.LabelDef3Product.Text = "Product";
            // 
            // PanelDef3RateBonus
            // 
            this.PanelDef3RateBonus.Controls.Add(this.TextDef3RateBonus);
            this.PanelDef3RateBonus.Controls.Add(this.LabelDef3RateBonus);
            this.PanelDef3RateBonus.Location = new System.Drawing.Point(256, 64);
            this.PanelDef3RateBonus.Name = "PanelDef3RateBonus";
            this.PanelDef3RateBonus.Size = new System.Drawing.Size(156, 20);
            this.PanelDef3RateBonus.TabIndex = 12;
            // 
            // TextDef3RateBonus
            // 
            this.TextDef3RateBonus.Location = new System.Drawing.Point(92, 0);
            this.TextDef3RateBonus.Name = "TextDef3RateBonus";
            this.TextDef3RateBonus.Size = new System.Drawing.Size(60, 20);
            this.TextDef3RateBonus.TabIndex = 1;
            this.TextDef3RateBonus.Text = "";
            this.TextDef3RateBonus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextDef3RateBonus.Leave += new System.EventHandler(this.TextDef3RateBonus_Leave);
            this.TextDef3RateBonus.Enter += new System.EventHandler(this.TextDef3RateBonus_Enter);
            // 
            // LabelDef3RateBonus
            // 
            this.LabelDef3RateBonus.Location = new System.Drawing.Point(4, 4);
            this.LabelDef3RateBonus.Name = "LabelDef3RateBonus";
            this.LabelDef3RateBonus.Size = new System.Drawing.Size(88, 16);
            this.LabelDef3RateBonus.TabIndex = 0;
            this.LabelDef3RateBonus.Text = "Bonus Rate";
            // 
            // TextDef3Company
            // 
            this.TextDef3Company.Location = new System.Drawing.Point(124, 16);
            this.TextDef3Company.Name = "TextDef3Company";
            this.TextDef3Company.Size = new System.Drawing.Size(220, 20);
            this.TextDef3Company.TabIndex = 7;
            this.TextDef3Company.Text = "";
            this.TextDef3Company.TextChanged += new System.EventHandler(this.TextDef3Company_TextChanged);
            // 
            // PushDef3Select
            // 
            this.PushDef3Select.Location = new System.Drawing.Point(8, 16);
            this.PushDef3Select.Name = "PushDef3Select";
            this.PushDef3Select.Size = new System.Drawing.Size(52, 20);
            this.PushDef3Select.TabIndex = 4;
            this.PushDef3Select.Text = "Select";
            this.PushDef3Select.Click += new System.EventHandler(this.PushDef3Select_Click);
            // 
            // LabelDef3Value
            // 
            this.LabelDef3Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef3Value.Location = new System.Drawing.Point(648, 40);
            this.LabelDef3Value.Name = "LabelDef3Value";
            this.LabelDef3Value.Size = new System.Drawing.Size(124, 56);
            this.LabelDef3Value.TabIndex = 2;
            this.LabelDef3Value.Text = "Builds over 5 years to $1,000,000.00 Target of $1,000,000.00";
            this.LabelDef3Value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelDef3Premium
            // 
            this.LabelDef3Premium.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef3Premium.Location = new System.Drawing.Point(648, 16);
            this.LabelDef3Premium.Name = "LabelDef3Premium";
            this.LabelDef3Premium.Size = new System.Drawing.Size(124, 20);
            this.LabelDef3Premium.TabIndex = 1;
            this.LabelDef3Premium.Text = "$1,000,000.00";
            this.LabelDef3Premium.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PanelDef3PremBonus
            // 
            this.PanelDef3PremBonus.Controls.Add(this.TextDef3PremBonus);
            this.PanelDef3PremBonus.Controls.Add(this.LabelDef3PremBonus);
            this.PanelDef3PremBonus.Location = new System.Drawing.Point(256, 88);
            this.PanelDef3PremBonus.Name = "PanelDef3PremBonus";
            this.PanelDef3PremBonus.Size = new System.Drawing.Size(156, 20);
            this.PanelDef3PremBonus.TabIndex = 13;
            // 
            // TextDef3PremBonus
            // 
            this.TextDef3PremBonus.Location = new System.Drawing.Point(92, 0);
            this.TextDef3PremBonus.Name = "TextDef3PremBonus";
            this.TextDef3PremBonus.Size = new System.Drawing.Size(60, 20);
            this.TextDef3PremBonus.TabIndex = 1;
            this.TextDef3PremBonus.Text = "";
            this.TextDef3PremBonus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextDef3PremBonus.Leave += new System.EventHandler(this.TextDef3PremBonus_Leave);
            this.TextDef3PremBonus.Enter += new System.EventHandler(this.TextDef3PremBonus_Enter);
            // 
            // LabelDef3PremBonus
            // 
            this.LabelDef3PremBonus.Location = new System.Drawing.Point(4, 4);
            this.LabelDef3PremBonus.Name = "LabelDef3PremBonus";
            this.LabelDef3PremBonus.Size = new System.Drawing.Size(88, 16);
            this.LabelDef3PremBonus.TabIndex = 0;
            this.LabelDef3PremBonus.Text = "Premium Bonus";
            // 
            // PanelDef3RateCurr
            // 
            this.PanelDef3RateCurr.Controls.Add(this.PushDef3RateCurr);
            this.PanelDef3RateCurr.Controls.Add(this.TextDef3RateCurr);
            this.PanelDef3RateCurr.Controls.Add(this.LabelDef3RateCurr);
            this.PanelDef3RateCurr.Location = new System.Drawing.Point(256, 40);
            this.PanelDef3RateCurr.Name = "PanelDef3RateCurr";
            this.PanelDef3RateCurr.Size = new System.Drawing.Size(212, 20);
            this.PanelDef3RateCurr.TabIndex = 11;
            // 
            // PushDef3RateCurr
            // 
            this.PushDef3RateCurr.Location = new System.Drawing.Point(156, 0);
            this.PushDef3RateCurr.Name = "PushDef3RateCurr";
            this.PushDef3RateCurr.Size = new System.Drawing.Size(52, 20);
            this.PushDef3RateCurr.TabIndex = 2;
            this.PushDef3RateCurr.Text = "Find";
            this.PushDef3RateCurr.Click += new System.EventHandler(this.PushDef3RateCurr_Click);
            // 
            // TextDef3RateCurr
            // 
            this.TextDef3RateCurr.Location = new System.Drawing.Point(92, 0);
            this.TextDef3RateCurr.Name = "TextDef3RateCurr";
            this.TextDef3RateCurr.Size = new System.Drawing.Size(60, 20);
            this.TextDef3RateCurr.TabIndex = 1;
            this.TextDef3RateCurr.Text = "";
            this.TextDef3RateCurr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextDef3RateCurr.Leave += new System.EventHandler(this.TextDef3RateCurr_Leave);
            this.TextDef3RateCurr.Enter += new System.EventHandler(this.TextDef3RateCurr_Enter);
            // 
            // LabelDef3RateCurr
            // 
            this.LabelDef3RateCurr.Location = new System.Drawing.Point(4, 4);
            this.LabelDef3RateCurr.Name = "LabelDef3RateCurr";
            this.LabelDef3RateCurr.Size = new System.Drawing.Size(88, 16);
            this.LabelDef3RateCurr.TabIndex = 0;
            this.LabelDef3RateCurr.Text = "Interest Rate";
            // 
            // LabelDef3Company
            // 
            this.LabelDef3Company.Location = new System.Drawing.Point(68, 20);
            this.LabelDef3Company.Name = "LabelDef3Company";
            this.LabelDef3Company.Size = new System.Drawing.Size(56, 16);
            this.LabelDef3Company.TabIndex = 6;
            this.LabelDef3Company.Text = "Company";
            // 
            // GroupDef2
            // 
            this.GroupDef2.Controls.Add(this.PanelDef2Param);
            this.GroupDef2.Controls.Add(this.LabelDef2Income);
            this.GroupDef2.Controls.Add(this.PanelDef2Rider);
            this.GroupDef2.Controls.Add(this.PushDef2Best);
            this.GroupDef2.Controls.Add(this.TextDef2Product);
            this.GroupDef2.Controls.Add(this.LabelDef2Product);
            this.GroupDef2.Controls.Add(this.PanelDef2RateBonus);
            this.GroupDef2.Controls.Add(this.TextDef2Company);
            this.GroupDef2.Controls.Add(this.PushDef2Select);
            this.GroupDef2.Controls.Add(this.LabelDef2Value);
            this.GroupDef2.Controls.Add(this.LabelDef2Premium);
            this.GroupDef2.Controls.Add(this.PanelDef2PremBonus);
            this.GroupDef2.Controls.Add(this.PanelDef2RateCurr);
            this.GroupDef2.Controls.Add(this.LabelDef2Company);
            this.GroupDef2.Location = new System.Drawing.Point(8, 308);
            this.GroupDef2.Name = "GroupDef2";
            this.GroupDef2.Size = new System.Drawing.Size(776, 124);
            this.GroupDef2.TabIndex = 18;
            this.GroupDef2.TabStop = false;
            this.GroupDef2.Text = "Deferred Annuity 2";
            // 
            // PanelDef2Param
            // 
            this.PanelDef2Param.Controls.Add(this.LabelDef2YearSurr);
            this.PanelDef2Param.Controls.Add(this.LabelDef2YearGuar);
            this.PanelDef2Param.Controls.Add(this.LabelDef2RangePrem);
            this.PanelDef2Param.Controls.Add(this.LabelDef2Type);
            this.PanelDef2Param.Controls.Add(this.LabelDef2RangeAge);
            this.PanelDef2Param.Location = new System.Drawing.Point(64, 40);
            this.PanelDef2Param.Name = "PanelDef2Param";
            this.PanelDef2Param.Size = new System.Drawing.Size(188, 80);
            this.PanelDef2Param.TabIndex = 10;
            // 
            // LabelDef2YearSurr
            // 
            this.LabelDef2YearSurr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef2YearSurr.Location = new System.Drawing.Point(4, 52);
            this.LabelDef2YearSurr.Name = "LabelDef2YearSurr";
            this.LabelDef2YearSurr.Size = new System.Drawing.Size(180, 12);
            this.LabelDef2YearSurr.TabIndex = 5;
            this.LabelDef2YearSurr.Text = "5 Year Surrender Charge Schedule";
            // 
            // LabelDef2YearGuar
            // 
            this.LabelDef2YearGuar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef2YearGuar.Location = new System.Drawing.Point(4, 40);
            this.LabelDef2YearGuar.Name = "LabelDef2YearGuar";
            this.LabelDef2YearGuar.Size = new System.Drawing.Size(180, 12);
            this.LabelDef2YearGuar.TabIndex = 4;
            this.LabelDef2YearGuar.Text = "Guaranteed 5 Years";
            // 
            // LabelDef2RangePrem
            // 
            this.LabelDef2RangePrem.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef2RangePrem.Location = new System.Drawing.Point(4, 28);
            this.LabelDef2RangePrem.Name = "LabelDef2RangePrem";
            this.LabelDef2RangePrem.Size = new System.Drawing.Size(180, 12);
            this.LabelDef2RangePrem.TabIndex = 3;
            this.LabelDef2RangePrem.Text = "Premium from $10,000 to $1,000,000";
            // 
            // LabelDef2Type
            // 
            this.LabelDef2Type.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef2Type.Location = new System.Drawing.Point(4, 4);
            this.LabelDef2Type.Name = "LabelDef2Type";
            this.LabelDef2Type.Size = new System.Drawing.Size(180, 12);
            this.LabelDef2Type.TabIndex = 1;
            this.LabelDef2Type.Text = "Single Premium Deferred Annuity";
            // 
            // LabelDef2RangeAge
            // 
            this.LabelDef2RangeAge.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef2RangeAge.Location = new System.Drawing.Point(4, 16);
            this.LabelDef2RangeAge.Name = "LabelDef2RangeAge";
            this.LabelDef2RangeAge.Size = new System.Drawing.Size(180, 12);
            this.LabelDef2RangeAge.TabIndex = 2;
            this.LabelDef2RangeAge.Text = "Age 0 to 80, Expire at 100";
            // 
            // LabelDef2Income
            // 
            this.LabelDef2Income.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef2Income.Location = new System.Drawing.Point(648, 96);
            this.LabelDef2Income.Name = "LabelDef2Income";
            this.LabelDef2Income.Size = new System.Drawing.Size(124, 24);
            this.LabelDef2Income.TabIndex = 3;
            this.LabelDef2Income.Text = "Annual income at 100 $100,000.00";
            this.LabelDef2Income.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PanelDef2Rider
            // 
            this.PanelDef2Rider.Controls.Add(this.LabelDef2RiderAge);
            this.PanelDef2Rider.Controls.Add(this.DropDef2Rider);
            this.PanelDef2Rider.Controls.Add(this.LabelDef2Rider);
            this.PanelDef2Rider.Location = new System.Drawing.Point(476, 44);
            this.PanelDef2Rider.Name = "PanelDef2Rider";
            this.PanelDef2Rider.Size = new System.Drawing.Size(168, 60);
            this.PanelDef2Rider.TabIndex = 14;
            // 
            // LabelDef2RiderAge
            // 
            this.LabelDef2RiderAge.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef2RiderAge.Location = new System.Drawing.Point(4, 44);
            this.LabelDef2RiderAge.Name = "LabelDef2RiderAge";
            this.LabelDef2RiderAge.Size = new System.Drawing.Size(88, 12);
            this.LabelDef2RiderAge.TabIndex = 2;
            this.LabelDef2RiderAge.Text = "Age 50 to 100";
            // 
            // DropDef2Rider
            // 
            this.DropDef2Rider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropDef2Rider.Location = new System.Drawing.Point(4, 20);
            this.DropDef2Rider.Name = "DropDef2Rider";
            this.DropDef2Rider.Size = new System.Drawing.Size(160, 21);
            this.DropDef2Rider.TabIndex = 1;
            this.DropDef2Rider.SelectedIndexChanged += new System.EventHandler(this.DropDef2Rider_SelectedIndexChanged);
            // 
            // LabelDef2Rider
            // 
            this.LabelDef2Rider.Location = new System.Drawing.Point(4, 4);
            this.LabelDef2Rider.Name = "LabelDef2Rider";
            this.LabelDef2Rider.Size = new System.Drawing.Size(88, 16);
            this.LabelDef2Rider.TabIndex = 0;
            this.LabelDef2Rider.Text = "Income Rider";
            // 
            // PushDef2Best
            // 
            this.PushDef2Best.Location = new System.Drawing.Point(8, 40);
            this.PushDef2Best.Name = "PushDef2Best";
            this.PushDef2Best.Size = new System.Drawing.Size(52, 20);
            this.PushDef2Best.TabIndex = 5;
            this.PushDef2Best.Text = "Best";
            this.PushDef2Best.Click += new System.EventHandler(this.PushDef2Best_Click);
            // 
            // TextDef2Product
            // 
            this.TextDef2Product.Location = new System.Drawing.Point(420, 16);
            this.TextDef2Product.Name = "TextDef2Product";
            this.TextDef2Product.Size = new System.Drawing.Size(220, 20);
            this.TextDef2Product.TabIndex = 9;
            this.TextDef2Product.Text = "";
            this.TextDef2Product.TextChanged += new System.EventHandler(this.TextDef2Product_TextChanged);
            // 
            // LabelDef2Product
            // 
            this.LabelDef2Product.Location = new System.Drawing.Point(364, 20);
            this.LabelDef2Product.Name = "LabelDef2Product";
            this.LabelDef2Product.Size = new System.Drawing.Size(56, 16);
            this.LabelDef2Product.TabIndex = 8;
            this.LabelDef2Product.Text = "Product";
            // 
            // PanelDef2RateBonus
            // 
            this.PanelDef2RateBonus.Controls.Add(this.TextDef2RateBonus);
            this.PanelDef2RateBonus.Controls.Add(this.LabelDef2RateBonus);
            this.PanelDef2RateBonus.Location = new System.Drawing.Point(256, 64);
            this.PanelDef2RateBonus.Name = "PanelDef2RateBonus";
            this.PanelDef2RateBonus.Size = new System.Drawing.Size(156, 20);
            this.PanelDef2RateBonus.TabIndex = 12;
            // 
            // TextDef2RateBonus
            // 
            this.TextDef2RateBonus.Location = new System.Drawing.Point(92, 0);
            this.TextDef2RateBonus.Name = "TextDef2RateBonus";
            this.TextDef2RateBonus.Size = new System.Drawing.Size(60, 20);
            this.TextDef2RateBonus.TabIndex = 1;
            this.TextDef2RateBonus.Text = "";
            this.TextDef2RateBonus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextDef2RateBonus.Leave += new System.EventHandler(this.TextDef2RateBonus_Leave);
            this.TextDef2RateBonus.Enter += new System.EventHandler(this.TextDef2RateBonus_Enter);
            // 
            // LabelDef2RateBonus
            // 
            this.LabelDef2RateBonus.Location = new System.Drawing.Point(4, 4);
            this.LabelDef2RateBonus.Name = "LabelDef2RateBonus";
            this.LabelDef2RateBonus.Size = new System.Drawing.Size(88, 16);
            this.LabelDef2RateBonus.TabIndex = 0;
            this.LabelDef2RateBonus.Text = "Bonus Rate";
            // 
            // TextDef2Company
            // 
            this.TextDef2Company.Location = new System.Drawing.Point(124, 16);
            this.TextDef2Company.Name = "TextDef2Company";
            this.TextDef2Company.Size = new System.Drawing.Size(220, 20);
            this.TextDef2Company.TabIndex = 7;
            this.TextDef2Company.Text = "";
            this.TextDef2Company.TextChanged += new System.EventHandler(this.TextDef2Company_TextChanged);
            // 
            // PushDef2Select
            // 
            this.PushDef2Select.Location = new System.Drawing.Point(8, 16);
            this.PushDef2Select.Name = "PushDef2Select";
            this.PushDef2Select.Size = new System.Drawing.Size(52, 20);
            this.PushDef2Select.TabIndex = 4;
            this.PushDef2Select.Text = "Select";
            this.PushDef2Select.Click += new System.EventHandler(this.PushDef2Select_Click);
            // 
            // LabelDef2Value
            // 
            this.LabelDef2Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef2Value.Location = new System.Drawing.Point(648, 40);
            this.LabelDef2Value.Name = "LabelDef2Value";
            this.LabelDef2Value.Size = new System.Drawing.Size(124, 56);
            this.LabelDef2Value.TabIndex = 2;
            this.LabelDef2Value.Text = "Builds over 10 years to $1,000,000.00 Annual income of $100,000.00";
            this.LabelDef2Value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelDef2Premium
            // 
            this.LabelDef2Premium.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef2Premium.Location = new System.Drawing.Point(648, 16);
            this.LabelDef2Premium.Name = "LabelDef2Premium";
            this.LabelDef2Premium.Size = new System.Drawing.Size(124, 20);
            this.LabelDef2Premium.TabIndex = 1;
            this.LabelDef2Premium.Text = "$1,000,000.00";
            this.LabelDef2Premium.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PanelDef2PremBonus
            // 
            this.PanelDef2PremBonus.Controls.Add(this.TextDef2PremBonus);
            this.PanelDef2PremBonus.Controls.Add(this.LabelDef2PremBonus);
            this.PanelDef2PremBonus.Location = new System.Drawing.Point(256, 88);
            this.PanelDef2PremBonus.Name = "PanelDef2PremBonus";
            this.PanelDef2PremBonus.Size = new System.Drawing.Size(156, 20);
            this.PanelDef2PremBonus.TabIndex = 13;
            // 
            // TextDef2PremBonus
            // 
            this.TextDef2PremBonus.Location = new System.Drawing.Point(92, 0);
            this.TextDef2PremBonus.Name = "TextDef2PremBonus";
            this.TextDef2PremBonus.Size = new System.Drawing.Size(60, 20);
            this.TextDef2PremBonus.TabIndex = 1;
            this.TextDef2PremBonus.Text = "";
            this.TextDef2PremBonus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextDef2PremBonus.Leave += new System.EventHandler(this.TextDef2PremBonus_Leave);
            this.TextDef2PremBonus.Enter += new System.EventHandler(this.TextDef2PremBonus_Enter);
            // 
            // LabelDef2PremBonus
            // 
            this.LabelDef2PremBonus.Location = new System.Drawing.Point(4, 4);
            this.LabelDef2PremBonus.Name = "LabelDef2PremBonus";
            this.LabelDef2PremBonus.Size = new System.Drawing.Size(88, 16);
            this.LabelDef2PremBonus.TabIndex = 0;
            this.LabelDef2PremBonus.Text = "Premium Bonus";
            // 
            // PanelDef2RateCurr
            // 
            this.PanelDef2RateCurr.Controls.Add(this.PushDef2RateCurr);
            this.PanelDef2RateCurr.Controls.Add(this.TextDef2RateCurr);
            this.PanelDef2RateCurr.Controls.Add(this.LabelDef2RateCurr);
            this.PanelDef2RateCurr.Location = new System.Drawing.Point(256, 40);
            this.PanelDef2RateCurr.Name = "PanelDef2RateCurr";
            this.PanelDef2RateCurr.Size = new System.Drawing.Size(212, 20);
            this.PanelDef2RateCurr.TabIndex = 11;
            // 
            // PushDef2RateCurr
            // 
            this.PushDef2RateCurr.Location = new System.Drawing.Point(156, 0);
            this.PushDef2RateCurr.Name = "PushDef2RateCurr";
            this.PushDef2RateCurr.Size = new System.Drawing.Size(52, 20);
            this.PushDef2RateCurr.TabIndex = 2;
            this.PushDef2RateCurr.Text = "Find";
            this.PushDef2RateCurr.Click += new System.EventHandler(this.PushDef2RateCurr_Click);
            // 
            // TextDef2RateCurr
            // 
            this.TextDef2RateCurr.Location = new System.Drawing.Point(92, 0);
            this.TextDef2RateCurr.Name = "TextDef2RateCurr";
            this.TextDef2RateCurr.Size = new System.Drawing.Size(60, 20);
            this.TextDef2RateCurr.TabIndex = 1;
            this.TextDef2RateCurr.Text = "";
            this.TextDef2RateCurr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextDef2RateCurr.Leave += new System.EventHandler(this.TextDef2RateCurr_Leave);
            this.TextDef2RateCurr.Enter += new System.EventHandler(this.TextDef2RateCurr_Enter);
            // 
            // LabelDef2RateCurr
            // 
            this.LabelDef2RateCurr.Location = new System.Drawing.Point(4, 4);
            this.LabelDef2RateCurr.Name = "LabelDef2RateCurr";
            this.LabelDef2RateCurr.Size = new System.Drawing.Size(88, 16);
            this.LabelDef2RateCurr.TabIndex = 0;
            this.LabelDef2RateCurr.Text = "Interest Rate";
            // 
            // LabelDef2Company
            // 
            this.LabelDef2Company.Location = new System.Drawing.Point(68, 20);
            this.LabelDef2Company.Name = "LabelDef2Company";
            this.LabelDef2Company.Size = new System.Drawing.Size(56, 16);
            this.LabelDef2Company.TabIndex = 6;
            this.LabelDef2Company.Text = "Company";
            // 
            // GroupDef1
            // 
            this.GroupDef1.Controls.Add(this.PanelDef1Param);
            this.GroupDef1.Controls.Add(this.LabelDef1Income);
            this.GroupDef1.Controls.Add(this.PanelDef1Rider);
            this.GroupDef1.Controls.Add(this.PushDef1Best);
            this.GroupDef1.Controls.Add(this.TextDef1Product);
            this.GroupDef1.Controls.Add(this.LabelDef1Product);
            this.GroupDef1.Controls.Add(this.PanelDef1RateBonus);
            this.GroupDef1.Controls.Add(this.TextDef1Company);
            this.GroupDef1.Controls.Add(this.PushDef1Select);
            this.GroupDef1.Controls.Add(this.LabelDef1Value);
            this.GroupDef1.Controls.Add(this.LabelDef1Premium);
            this.GroupDef1.Controls.Add(this.PanelDef1PremBonus);
            this.GroupDef1.Controls.Add(this.PanelDef1RateCurr);
            this.GroupDef1.Controls.Add(this.LabelDef1Company);
            this.GroupDef1.Location = new System.Drawing.Point(8, 180);
            this.GroupDef1.Name = "GroupDef1";
            this.GroupDef1.Size = new System.Drawing.Size(776, 124);
            this.GroupDef1.TabIndex = 17;
            this.GroupDef1.TabStop = false;
            this.GroupDef1.Text = "Deferred Annuity 1";
            // 
            // PanelDef1Param
            // 
            this.PanelDef1Param.Controls.Add(this.LabelDef1YearSurr);
            this.PanelDef1Param.Controls.Add(this.LabelDef1YearGuar);
            this.PanelDef1Param.Controls.Add(this.LabelDef1RangePrem);
            this.PanelDef1Param.Controls.Add(this.LabelDef1Type);
            this.PanelDef1Param.Controls.Add(this.LabelDef1RangeAge);
            this.PanelDef1Param.Location = new System.Drawing.Point(64, 40);
            this.PanelDef1Param.Name = "PanelDef1Param";
            this.PanelDef1Param.Size = new System.Drawing.Size(188, 80);
            this.PanelDef1Param.TabIndex = 10;
            // 
            // LabelDef1YearSurr
            // 
            this.LabelDef1YearSurr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef1YearSurr.Location = new System.Drawing.Point(4, 52);
            this.LabelDef1YearSurr.Name = "LabelDef1YearSurr";
            this.LabelDef1YearSurr.Size = new System.Drawing.Size(180, 12);
            this.LabelDef1YearSurr.TabIndex = 5;
            this.LabelDef1YearSurr.Text = "5 Year Surrender Charge Schedule";
            // 
            // LabelDef1YearGuar
            // 
            this.LabelDef1YearGuar.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef1YearGuar.Location = new System.Drawing.Point(4, 40);
            this.LabelDef1YearGuar.Name = "LabelDef1YearGuar";
            this.LabelDef1YearGuar.Size = new System.Drawing.Size(180, 12);
            this.LabelDef1YearGuar.TabIndex = 4;
            this.LabelDef1YearGuar.Text = "Guaranteed 5 Years";
            // 
            // LabelDef1RangePrem
            // 
            this.LabelDef1RangePrem.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef1RangePrem.Location = new System.Drawing.Point(4, 28);
            this.LabelDef1RangePrem.Name = "LabelDef1RangePrem";
            this.LabelDef1RangePrem.Size = new System.Drawing.Size(180, 12);
            this.LabelDef1RangePrem.TabIndex = 3;
            this.LabelDef1RangePrem.Text = "Premium from $10,000 to $1,000,000";
            // 
            // LabelDef1Type
            // 
            this.LabelDef1Type.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef1Type.Location = new System.Drawing.Point(4, 4);
            this.LabelDef1Type.Name = "LabelDef1Type";
            this.LabelDef1Type.Size = new System.Drawing.Size(180, 12);
            this.LabelDef1Type.TabIndex = 1;
            this.LabelDef1Type.Text = "Single Premium Deferred Annuity";
            // 
            // LabelDef1RangeAge
            // 
            this.LabelDef1RangeAge.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef1RangeAge.Location = new System.Drawing.Point(4, 16);
            this.LabelDef1RangeAge.Name = "LabelDef1RangeAge";
            this.LabelDef1RangeAge.Size = new System.Drawing.Size(180, 12);
            this.LabelDef1RangeAge.TabIndex = 2;
            this.LabelDef1RangeAge.Text = "Age 0 to 80, Expire at 100";
            // 
            // LabelDef1Income
            // 
            this.LabelDef1Income.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef1Income.Location = new System.Drawing.Point(648, 96);
            this.LabelDef1Income.Name = "LabelDef1Income";
            this.LabelDef1Income.Size = new System.Drawing.Size(124, 24);
            this.LabelDef1Income.TabIndex = 3;
            this.LabelDef1Income.Text = "Annual income at 100 $100,000.00";
            this.LabelDef1Income.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PanelDef1Rider
            // 
            this.PanelDef1Rider.Controls.Add(this.LabelDef1RiderAge);
            this.PanelDef1Rider.Controls.Add(this.DropDef1Rider);
            this.PanelDef1Rider.Controls.Add(this.LabelDef1Rider);
            this.PanelDef1Rider.Location = new System.Drawing.Point(476, 44);
            this.PanelDef1Rider.Name = "PanelDef1Rider";
            this.PanelDef1Rider.Size = new System.Drawing.Size(168, 60);
            this.PanelDef1Rider.TabIndex = 14;
            // 
            // LabelDef1RiderAge
            // 
            this.LabelDef1RiderAge.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef1RiderAge.Location = new System.Drawing.Point(4, 44);
            this.LabelDef1RiderAge.Name = "LabelDef1RiderAge";
            this.LabelDef1RiderAge.Size = new System.Drawing.Size(88, 12);
            this.LabelDef1RiderAge.TabIndex = 2;
            this.LabelDef1RiderAge.Text = "Age 50 to 100";
            // 
            // DropDef1Rider
            // 
            this.DropDef1Rider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropDef1Rider.Location = new System.Drawing.Point(4, 20);
            this.DropDef1Rider.Name = "DropDef1Rider";
            this.DropDef1Rider.Size = new System.Drawing.Size(160, 21);
            this.DropDef1Rider.TabIndex = 1;
            this.DropDef1Rider.SelectedIndexChanged += new System.EventHandler(this.DropDef1Rider_SelectedIndexChanged);
            // 
            // LabelDef1Rider
            // 
            this.LabelDef1Rider.Location = new System.Drawing.Point(4, 4);
            this.LabelDef1Rider.Name = "LabelDef1Rider";
            this.LabelDef1Rider.Size = new System.Drawing.Size(88, 16);
            this.LabelDef1Rider.TabIndex = 0;
            this.LabelDef1Rider.Text = "Income Rider";
            // 
            // PushDef1Best
            // 
            this.PushDef1Best.Location = new System.Drawing.Point(8, 40);
            this.PushDef1Best.Name = "PushDef1Best";
            this.PushDef1Best.Size = new System.Drawing.Size(52, 20);
            this.PushDef1Best.TabIndex = 5;
            this.PushDef1Best.Text = "Best";
            this.PushDef1Best.Click += new System.EventHandler(this.PushDef1Best_Click);
            // 
            // TextDef1Product
            // 
            this.TextDef1Product.Location = new System.Drawing.Point(420, 16);
            this.TextDef1Product.Name = "TextDef1Product";
            this.TextDef1Product.Size = new System.Drawing.Size(220, 20);
            this.TextDef1Product.TabIndex = 9;
            this.TextDef1Product.Text = "";
            this.TextDef1Product.TextChanged += new System.EventHandler(this.TextDef1Product_TextChanged);
            // 
            // LabelDef1Product
            // 
            this.LabelDef1Product.Location = new System.Drawing.Point(364, 20);
            this.LabelDef1Product.Name = "LabelDef1Product";
            this.LabelDef1Product.Size = new System.Drawing.Size(56, 16);
            this.LabelDef1Product.TabIndex = 8;
            this.LabelDef1Product.Text = "Product";
            // 
            // PanelDef1RateBonus
            // 
            this.PanelDef1RateBonus.Controls.Add(this.TextDef1RateBonus);
            this.PanelDef1RateBonus.Controls.Add(this.LabelDef1RateBonus);
            this.PanelDef1RateBonus.Location = new System.Drawing.Point(256, 64);
            this.PanelDef1RateBonus.Name = "PanelDef1RateBonus";
            this.PanelDef1RateBonus.Size = new System.Drawing.Size(156, 20);
            this.PanelDef1RateBonus.TabIndex = 12;
            // 
            // TextDef1RateBonus
            // 
            this.TextDef1RateBonus.Location = new System.Drawing.Point(92, 0);
            this.TextDef1RateBonus.Name = "TextDef1RateBonus";
            this.TextDef1RateBonus.Size = new System.Drawing.Size(60, 20);
            this.TextDef1RateBonus.TabIndex = 1;
            this.TextDef1RateBonus.Text = "";
            this.TextDef1RateBonus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextDef1RateBonus.Leave += new System.EventHandler(this.TextDef1RateBonus_Leave);
            this.TextDef1RateBonus.Enter += new System.EventHandler(this.TextDef1RateBonus_Enter);
            // 
            // LabelDef1RateBonus
            // 
            this.LabelDef1RateBonus.Location = new System.Drawing.Point(4, 4);
            this.LabelDef1RateBonus.Name = "LabelDef1RateBonus";
            this.LabelDef1RateBonus.Size = new System.Drawing.Size(88, 16);
            this.LabelDef1RateBonus.TabIndex = 0;
            this.LabelDef1RateBonus.Text = "Bonus Rate";
            // 
            // TextDef1Company
            // 
            this.TextDef1Company.Location = new System.Drawing.Point(124, 16);
            this.TextDef1Company.Name = "TextDef1Company";
            this.TextDef1Company.Size = new System.Drawing.Size(220, 20);
            this.TextDef1Company.TabIndex = 7;
            this.TextDef1Company.Text = "";
            this.TextDef1Company.TextChanged += new System.EventHandler(this.TextDef1Company_TextChanged);
            // 
            // PushDef1Select
            // 
            this.PushDef1Select.Location = new System.Drawing.Point(8, 16);
            this.PushDef1Select.Name = "PushDef1Select";
            this.PushDef1Select.Size = new System.Drawing.Size(52, 20);
            this.PushDef1Select.TabIndex = 4;
            this.PushDef1Select.Text = "Select";
            this.PushDef1Select.Click += new System.EventHandler(this.PushDef1Select_Click);
            // 
            // LabelDef1Value
            // 
            this.LabelDef1Value.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef1Value.Location = new System.Drawing.Point(648, 40);
            this.LabelDef1Value.Name = "LabelDef1Value";
            this.LabelDef1Value.Size = new System.Drawing.Size(124, 56);
            this.LabelDef1Value.TabIndex = 2;
            this.LabelDef1Value.Text = "Builds over 5 years to $1,000,000.00 Annual income of $100,000.00";
            this.LabelDef1Value.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelDef1Premium
            // 
            this.LabelDef1Premium.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelDef1Premium.Location = new System.Drawing.Point(648, 16);
            this.LabelDef1Premium.Name = "LabelDef1Premium";
            this.LabelDef1Premium.Size = new System.Drawing.Size(124, 20);
            this.LabelDef1Premium.TabIndex = 1;
            this.LabelDef1Premium.Text = "$1,000,000.00";
            this.LabelDef1Premium.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PanelDef1PremBonus
            // 
            this.PanelDef1PremBonus.Controls.Add(this.TextDef1PremBonus);
            this.PanelDef1PremBonus.Controls.Add(this.LabelDef1PremBonus);
            this.PanelDef1PremBonus.Location = new System.Drawing.Point(256, 88);
            this.PanelDef1PremBonus.Name = "PanelDef1PremBonus";
            this.PanelDef1PremBonus.Size = new System.Drawing.Size(156, 20);
            this.PanelDef1PremBonus.TabIndex = 13;
            // 
            // TextDef1PremBonus
            // 
            this.TextDef1PremBonus.Location = new System.Drawing.Point(92, 0);
            this.TextDef1PremBonus.Name = "TextDef1PremBonus";
            this.TextDef1PremBonus.Size = new System.Drawing.Size(60, 20);
            this.TextDef1PremBonus.TabIndex = 1;
            this.TextDef1PremBonus.Text = "";
            this.TextDef1PremBonus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextDef1PremBonus.Leave += new System.EventHandler(this.TextDef1PremBonus_Leave);
            this.TextDef1PremBonus.Enter += new System.EventHandler(this.TextDef1PremBonus_Enter);
            // 
            // LabelDef1PremBonus
            // 
            this.LabelDef1PremBonus.Location = new System.Drawing.Point(4, 4);
            this.LabelDef1PremBonus.Name = "LabelDef1PremBonus";
            this.LabelDef1PremBonus.Size = new System.Drawing.Size(88, 16);
            this.LabelDef1PremBonus.TabIndex = 0;
            this.LabelDef1PremBonus.Text = "Premium Bonus";
            // 
            // PanelDef1RateCurr
            // 
            this.PanelDef1RateCurr.Controls.Add(this.PushDef1RateCurr);
            this.PanelDef1RateCurr.Controls.Add(this.TextDef1RateCurr);
            this.PanelDef1RateCurr.Controls.Add(this.LabelDef1RateCurr);
            this.PanelDef1RateCurr.Location = new System.Drawing.Point(256, 40);
            this.PanelDef1RateCurr.Name = "PanelDef1RateCurr";
            this.PanelDef1RateCurr.Size = new System.Drawing.Size(212, 20);
            this.PanelDef1RateCurr.TabIndex = 11;
            // 
            // PushDef1RateCurr
            // 
            this.PushDef1RateCurr.Location = new System.Drawing.Point(156, 0);
            this.PushDef1RateCurr.Name = "PushDef1RateCurr";
            this.PushDef1RateCurr.Size = new System.Drawing.Size(52, 20);
            this.PushDef1RateCurr.TabIndex = 2;
            this.PushDef1RateCurr.Text = "Find";
            this.PushDef1RateCurr.Click += new System.EventHandler(this.PushDef1RateCurr_Click);
            // 
            // TextDef1RateCurr
            // 
            this.TextDef1RateCurr.Location = new System.Drawing.Point(92, 0);
            this.TextDef1RateCurr.Name = "TextDef1RateCurr";
            this.TextDef1RateCurr.Size = new System.Drawing.Size(60, 20);
            this.TextDef1RateCurr.TabIndex = 1;
            this.TextDef1RateCurr.Text = "";
            this.TextDef1RateCurr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextDef1RateCurr.Leave += new System.EventHandler(this.TextDef1RateCurr_Leave);
            this.TextDef1RateCurr.Enter += new System.EventHandler(this.TextDef1RateCurr_Enter);
            // 
            // LabelDef1RateCurr
            // 
            this.LabelDef1RateCurr.Location = new System.Drawing.Point(4, 4);
            this.LabelDef1RateCurr.Name = "LabelDef1RateCurr";
            this.LabelDef1RateCurr.Size = new System.Drawing.Size(88, 16);
            this.LabelDef1RateCurr.TabIndex = 0;
            this.LabelDef1RateCurr.Text = "Interest Rate";
            // 
            // LabelDef1Company
            // 
            this.LabelDef1Company.Location = new System.Drawing.Point(68, 20);
            this.LabelDef1Company.Name = "LabelDef1Company";
            this.LabelDef1Company.Size = new System.Drawing.Size(56, 16);
            this.LabelDef1Company.TabIndex = 6;
            this.LabelDef1Company.Text = "Company";
            // 
            // GroupImm
            // 
            this.GroupImm.Controls.Add(this.PanelImmParam);
            this.GroupImm.Controls.Add(this.PushImmBest);
            this.GroupImm.Controls.Add(this.TextImmProduct);
            this.GroupImm.Controls.Add(this.LabelImmProduct);
            this.GroupImm.Controls.Add(this.TextImmCompany);
            this.GroupImm.Controls.Add(this.PushImmSelect);
            this.GroupImm.Controls.Add(this.LabelImmIncome);
            this.GroupImm.Controls.Add(this.LabelImmPremium);
            this.GroupImm.Controls.Add(this.PanelImmFactor);
            this.GroupImm.Controls.Add(this.LabelImmCompany);
            this.GroupImm.Location = new System.Drawing.Point(8, 104);
            this.GroupImm.Name = "GroupImm";
            this.GroupImm.Size = new System.Drawing.Size(776, 72);
            this.GroupImm.TabIndex = 16;
            this.GroupImm.TabStop = false;
            this.GroupImm.Text = "Immediate Annuity";
            // 
            // PanelImmParam
            // 
            this.PanelImmParam.Controls.Add(this.LabelImmRangePrem);
            this.PanelImmParam.Controls.Add(this.LabelImmRangeAge);
            this.PanelImmParam.Location = new System.Drawing.Point(64, 40);
            this.PanelImmParam.Name = "PanelImmParam";
            this.PanelImmParam.Size = new System.Drawing.Size(188, 28);
            this.PanelImmParam.TabIndex = 9;
            // 
            // LabelImmRangePrem
            // 
            this.LabelImmRangePrem.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelImmRangePrem.Location = new System.Drawing.Point(4, 16);
            this.LabelImmRangePrem.Name = "LabelImmRangePrem";
            this.LabelImmRangePrem.Size = new System.Drawing.Size(180, 12);
            this.LabelImmRangePrem.TabIndex = 2;
            this.LabelImmRangePrem.Text = "Premium from $10,000 to $1,000,000";
            // 
            // LabelImmRangeAge
            // 
            this.LabelImmRangeAge.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelImmRangeAge.Location = new System.Drawing.Point(4, 4);
            this.LabelImmRangeAge.Name = "LabelImmRangeAge";
            this.LabelImmRangeAge.Size = new System.Drawing.Size(180, 12);
            this.LabelImmRangeAge.TabIndex = 1;
            this.LabelImmRangeAge.Text = "Age 0 to 80";
            // 
            // PushImmBest
            // 
            this.PushImmBest.Location = new System.Drawing.Point(8, 40);
            this.PushImmBest.Name = "PushImmBest";
            this.PushImmBest.Size = new System.Drawing.Size(52, 20);
            this.PushImmBest.TabIndex = 4;
            this.PushImmBest.Text = "Best";
            this.PushImmBest.Click += new System.EventHandler(this.PushImmBest_Click);
            // 
            // TextImmProduct
            // 
            this.TextImmProduct.Location = new System.Drawing.Point(420, 16);
            this.TextImmProduct.Name = "TextImmProduct";
            this.TextImmProduct.Size = new System.Drawing.Size(220, 20);
            this.TextImmProduct.TabIndex = 8;
            this.TextImmProduct.Text = "";
            this.TextImmProduct.TextChanged += new System.EventHandler(this.TextImmProduct_TextChanged);
            // 
            // LabelImmProduct
            // 
            this.LabelImmProduct.Location = new System.Drawing.Point(364, 20);
            this.LabelImmProduct.Name = "LabelImmProduct";
            this.LabelImmProduct.Size = new System.Drawing.Size(56, 16);
            this.LabelImmProduct.TabIndex = 7;
            this.LabelImmProduct.Text = "Product";
            // 
            // TextImmCompany
            // 
            this.TextImmCompany.Location = new System.Drawing.Point(124, 16);
            this.TextImmCompany.Name = "TextImmCompany";
            this.TextImmCompany.Size = new System.Drawing.Size(220, 20);
            this.TextImmCompany.TabIndex = 6;
            this.TextImmCompany.Text = "";
            this.TextImmCompany.TextChanged += new System.EventHandler(this.TextImmCompany_TextChanged);
            // 
            // PushImmSelect
            // 
            this.PushImmSelect.Location = new System.Drawing.Point(8, 16);
            this.PushImmSelect.Name = "PushImmSelect";
            this.PushImmSelect.Size = new System.Drawing.Size(52, 20);
            this.PushImmSelect.TabIndex = 3;
            this.PushImmSelect.Text = "Select";
            this.PushImmSelect.Click += new System.EventHandler(this.PushImmSelect_Click);
            // 
            // LabelImmIncome
            // 
            this.LabelImmIncome.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelImmIncome.Location = new System.Drawing.Point(648, 40);
            this.LabelImmIncome.Name = "LabelImmIncome";
            this.LabelImmIncome.Size = new System.Drawing.Size(124, 30);
            this.LabelImmIncome.TabIndex = 2;
            this.LabelImmIncome.Text = "Annual income of $100,000.00";
            this.LabelImmIncome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LabelImmPremium
            // 
            this.LabelImmPremium.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelImmPremium.Location = new System.Drawing.Point(648, 16);
            this.LabelImmPremium.Name = "LabelImmPremium";
            this.LabelImmPremium.Size = new System.Drawing.Size(124, 20);
            this.LabelImmPremium.TabIndex = 1;
            this.LabelImmPremium.Text = "$1,000,000.00";
            this.LabelImmPremium.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PanelImmFactor
            // 
            this.PanelImmFactor.Controls.Add(this.LabelImmRate);
            this.PanelImmFactor.Controls.Add(this.LabelImmFactor);
            this.PanelImmFactor.Controls.Add(this.TextImmFactor);
            this.PanelImmFactor.Controls.Add(this.CheckImmFactor);
            this.PanelImmFactor.Location = new System.Drawing.Point(256, 40);
            this.PanelImmFactor.Name = "PanelImmFactor";
            this.PanelImmFactor.Size = new System.Drawing.Size(264, 20);
            this.PanelImmFactor.TabIndex = 10;
            // 
            // LabelImmRate
            // 
            this.LabelImmRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelImmRate.Location = new System.Drawing.Point(188, 4);
            this.LabelImmRate.Name = "LabelImmRate";
            this.LabelImmRate.Size = new System.Drawing.Size(72, 12);
            this.LabelImmRate.TabIndex = 3;
            this.LabelImmRate.Text = "Outside Limits";
            // 
            // LabelImmFactor
            // 
            this.LabelImmFactor.Location = new System.Drawing.Point(4, 4);
            this.LabelImmFactor.Name = "LabelImmFactor";
            this.LabelImmFactor.Size = new System.Drawing.Size(88, 16);
            this.LabelImmFactor.TabIndex = 0;
            this.LabelImmFactor.Text = "Income Factor";
            // 
            // TextImmFactor
            // 
            this.TextImmFactor.Location = new System.Drawing.Point(108, 0);
            this.TextImmFactor.Name = "TextImmFactor";
            this.TextImmFactor.Size = new System.Drawing.Size(76, 20);
            this.TextImmFactor.TabIndex = 2;
            this.TextImmFactor.Text = "";
            this.TextImmFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextImmFactor.Leave += new System.EventHandler(this.TextImmFactor_Leave);
            this.TextImmFactor.Enter += new System.EventHandler(this.TextImmFactor_Enter);
            // 
            // CheckImmFactor
            // 
            this.CheckImmFactor.Location = new System.Drawing.Point(92, 4);
            this.CheckImmFactor.Name = "CheckImmFactor";
            this.CheckImmFactor.Size = new System.Drawing.Size(12, 12);
            this.CheckImmFactor.TabIndex = 1;
            this.CheckImmFactor.CheckedChanged += new System.EventHandler(this.CheckImmFactor_CheckedChanged);
            // 
            // LabelImmCompany
            // 
            this.LabelImmCompany.Location = new System.Drawing.Point(68, 20);
            this.LabelImmCompany.Name = "LabelImmCompany";
            this.LabelImmCompany.Size = new System.Drawing.Size(56, 16);
            this.LabelImmCompany.TabIndex = 5;
            this.LabelImmCompany.Text = "Company";
            // 
            // DropYears
            // 
            this.DropYears.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropYears.Location = new System.Drawing.Point(392, 76);
            this.DropYears.Name = "DropYears";
            this.DropYears.Size = new System.Drawing.Size(44, 21);
            this.DropYears.TabIndex = 14;
            this.DropYears.SelectedIndexChanged += new System.EventHandler(this.DropYears_SelectedIndexChanged);
            // 
            // LabelYears
            // 
            this.LabelYears.Location = new System.Drawing.Point(292, 80);
            this.LabelYears.Name = "LabelYears";
            this.LabelYears.Size = new System.Drawing.Size(100, 16);
            this.LabelYears.TabIndex = 13;
            this.LabelYears.Text = "Years Per Period";
            // 
            // LabelPremium
            // 
            this.LabelPremium.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelPremium.Location = new System.Drawing.Point(656, 8);
            this.LabelPremium.Name = "LabelPremium";
            this.LabelPremium.Size = new System.Drawing.Size(124, 48);
            this.LabelPremium.TabIndex = 0;
            this.LabelPremium.Text = "$1,000,000.00 Principal";
            this.LabelPremium.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PushSplitIncAmount
            // 
            this.PushSplitIncAmount.Location = new System.Drawing.Point(388, 8);
            this.PushSplitIncAmount.Name = "PushSplitIncAmount";
            this.PushSplitIncAmount.Size = new System.Drawing.Size(52, 20);
            this.PushSplitIncAmount.TabIndex = 5;
            this.PushSplitIncAmount.Text = "Find";
            this.PushSplitIncAmount.Click += new System.EventHandler(this.PushSplitIncAmount_Click);
            // 
            // DropSplitIncMode
            // 
            this.DropSplitIncMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropSplitIncMode.Location = new System.Drawing.Point(104, 8);
            this.DropSplitIncMode.Name = "DropSplitIncMode";
            this.DropSplitIncMode.Size = new System.Drawing.Size(92, 21);
            this.DropSplitIncMode.TabIndex = 2;
            this.DropSplitIncMode.SelectedIndexChanged += new System.EventHandler(this.DropSplitIncMode_SelectedIndexChanged);
            // 
            // TextSplitIncAmount
            // 
            this.TextSplitIncAmount.Location = new System.Drawing.Point(292, 8);
            this.TextSplitIncAmount.Name = "TextSplitIncAmount";
            this.TextSplitIncAmount.Size = new System.Drawing.Size(92, 20);
            this.TextSplitIncAmount.TabIndex = 4;
            this.TextSplitIncAmount.Text = "";
            this.TextSplitIncAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TextSplitIncAmount.Leave += new System.EventHandler(this.TextSplitIncAmount_Leave);
            this.TextSplitIncAmount.Enter += new System.EventHandler(this.TextSplitIncAmount_Enter);
            // 
            // LabelSplitIncAmount
            // 
            this.LabelSplitIncAmount.Location = new System.Drawing.Point(204, 12);
            this.LabelSplitIncAmount.Name = "LabelSplitIncAmount";
            this.LabelSplitIncAmount.Size = new System.Drawing.Size(88, 16);
            this.LabelSplitIncAmount.TabIndex = 3;
            this.LabelSplitIncAmount.Text = "Income Amount";
            // 
            // LabelSplitIncMode
            // 
            this.LabelSplitIncMode.Location = new System.Drawing.Point(16, 12);
            this.LabelSplitIncMode.Name = "LabelSplitIncMode";
            this.LabelSplitIncMode.Size = new System.Drawing.Size(88, 16);
            this.LabelSplitIncMode.TabIndex = 1;
            this.LabelSplitIncMode.Text = "Income Mode";
            // 
            // PageSummary
            // 
            this.PageSummary.Controls.Add(this.GridSummary);
            this.PageSummary.Location = new System.Drawing.Point(4, 22);
            this.PageSummary.Name = "PageSummary";
            this.PageSummary.Size = new System.Drawing.Size(788, 605);
            this.PageSummary.TabIndex = 9;
            this.PageSummary.Text = "Summary";
            // 
            // GridSummary
            // 
            this.GridSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridSummary.AutoSelect = Library.LedgerAutoSelect.None;
            this.GridSummary.CanScrollH = false;
            this.GridSummary.CanScrollV = true;
            this.GridSummary.CellAlignX = 0;
            this.GridSummary.CellAlignY = 0;
            this.GridSummary.Effects = false;
            this.GridSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.GridSummary.FootnoteSize = 0;
            this.GridSummary.GridLines = Library.LedgerGridLines.None;
            this.GridSummary.HeadingSize = 0;
            this.GridSummary.HotTracking = false;
            this.GridSummary.Location = new System.Drawing.Point(4, 4);
            this.GridSummary.Name = "GridSummary";
            this.GridSummary.SelectedX = -1;
            this.GridSummary.SelectedY = -1;
            this.GridSummary.Size = new System.Drawing.Size(780, 600);
            this.GridSummary.TabIndex = 0;
            this.GridSummary.TabStop = false;
            this.GridSummary.TipActive = false;
            this.GridSummary.FontChanged += new System.EventHandler(this.GridSummary_FontChanged);
            // 
            // PageGraph
            // 
            this.PageGraph.Controls.Add(this.LabelGraphText);
            this.PageGraph.Controls.Add(this.GroupGraph);
            this.PageGraph.Controls.Add(this.LabelGraphNote);
            this.PageGraph.Controls.Add(this.PictureGraph);
            this.PageGraph.Location = new System.Drawing.Point(4, 22);
            this.PageGraph.Name = "PageGraph";
            this.PageGraph.Size = new System.Drawing.Size(788, 605);
            this.PageGraph.TabIndex = 4;
            this.PageGraph.Text = "Graph";
            // 
            // LabelGraphText
            // 
            this.LabelGraphText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.LabelGraphText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelGraphText.Location = new System.Drawing.Point(8, 72);
            this.LabelGraphText.Name = "LabelGraphText";
            this.LabelGraphText.Size = new System.Drawing.Size(184, 524);
            this.LabelGraphText.TabIndex = 1;
            // 
            // GroupGraph
            // 
            this.GroupGraph.Controls.Add(this.RadioGraph1);
            this.GroupGraph.Controls.Add(this.RadioGraph0);
            this.GroupGraph.Location = new System.Drawing.Point(8, 8);
            this.GroupGraph.Name = "GroupGraph";
            this.GroupGraph.Size = new System.Drawing.Size(184, 60);
            this.GroupGraph.TabIndex = 0;
            this.GroupGraph.TabStop = false;
            this.GroupGraph.Text = "Graph";
            // 
            // RadioGraph1
            // 
            this.RadioGraph1.Location = new System.Drawing.Point(8, 36);
            this.RadioGraph1.Name = "RadioGraph1";
            this.RadioGraph1.Size = new System.Drawing.Size(172, 16);
            this.RadioGraph1.TabIndex = 1;
            this.RadioGraph1.Tag = "SplitIncome";
            this.RadioGraph1.Text = "Annuity Product Mix Strategy";
            this.RadioGraph1.CheckedChanged += new System.EventHandler(this.RadioGraph1_CheckedChanged);
            // 
            // RadioGraph0
            // 
            this.RadioGraph0.Location = new System.Drawing.Point(8, 20);
            this.RadioGraph0.Name = "RadioGraph0";
            this.RadioGraph0.Size = new System.Drawing.Size(172, 16);
            this.RadioGraph0.TabIndex = 0;
            this.RadioGraph0.Tag = "AccountIncome";
            this.RadioGraph0.Text = "Existing Account";
            this.RadioGraph0.CheckedChanged += new System.EventHandler(this.RadioGraph0_CheckedChanged);
            // 
            // LabelGraphNote
            // 
            this.LabelGraphNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LabelGraphNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelGraphNote.Location = new System.Drawing.Point(200, 8);
            this.LabelGraphNote.Name = "LabelGraphNote";
            this.LabelGraphNote.Size = new System.Drawing.Size(460, 20);
            this.LabelGraphNote.TabIndex = 2;
            this.LabelGraphNote.Text = "Click the graph to adjust the view";
            // 
            // PictureGraph
            // 
            this.PictureGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PictureGraph.Location = new System.Drawing.Point(200, 32);
            this.PictureGraph.Name = "PictureGraph";
            this.PictureGraph.Size = new System.Drawing.Size(584, 567);
            this.PictureGraph.TabIndex = 9;
            this.PictureGraph.TabStop = false;
            this.PictureGraph.SizeChanged += new System.EventHandler(this.PictureGraph_SizeChanged);
            this.PictureGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureGraph_MouseDown);
            // 
            // PagePreview
            // 
            this.PagePreview.Controls.Add(this.GroupIllustration);
            this.PagePreview.Controls.Add(this.PreviewPrint);
            this.PagePreview.Controls.Add(this.PushPDF);
            this.PagePreview.Controls.Add(this.PushPrint);
            this.PagePreview.Controls.Add(this.LabelPrinter);
            this.PagePreview.Controls.Add(this.DropPrinter);
            this.PagePreview.Controls.Add(this.GroupPrint);
            this.PagePreview.Location = new System.Drawing.Point(4, 22);
            this.PagePreview.Name = "PagePreview";
            this.PagePreview.Size = new System.Drawing.Size(788, 605);
            this.PagePreview.TabIndex = 5;
            this.PagePreview.Text = "Preview";
            // 
            // GroupIllustration
            // 
            this.GroupIllustration.Controls.Add(this.PushIllustration);
            this.GroupIllustration.Location = new System.Drawing.Point(588, 4);
            this.GroupIllustration.Name = "GroupIllustration";
            this.GroupIllustration.Size = new System.Drawing.Size(76, 48);
            this.GroupIllustration.TabIndex = 5;
            this.GroupIllustration.TabStop = false;
            this.GroupIllustration.Text = "Illustration";
            // 
            // PushIllustration
            // 
            this.PushIllustration.Location = new System.Drawing.Point(8, 20);
            this.PushIllustration.Name = "PushIllustration";
            this.PushIllustration.Size = new System.Drawing.Size(60, 20);
            this.PushIllustration.TabIndex = 0;
            this.PushIllustration.Text = "Launch";
            this.PushIllustration.Click += new System.EventHandler(this.PushIllustration_Click);
            // 
            // PreviewPrint
            // 
            this.PreviewPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PreviewPrint.Location = new System.Drawing.Point(8, 84);
            this.PreviewPrint.Name = "PreviewPrint";
            this.PreviewPrint.Size = new System.Drawing.Size(776, 516);
            this.PreviewPrint.TabIndex = 6;
            this.PreviewPrint.TabStop = false;
            this.PreviewPrint.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.PreviewPrint.SizeChanged += new System.EventHandler(this.PreviewPrint_SizeChanged);
            // 
            // PushPDF
            // 
            this.PushPDF.Location = new System.Drawing.Point(516, 24);
            this.PushPDF.Name = "PushPDF";
            this.PushPDF.Size = new System.Drawing.Size(60, 20);
            this.PushPDF.TabIndex = 4;
            this.PushPDF.Text = "PDF";
            this.PushPDF.Click += new System.EventHandler(this.PushPDF_Click);
            // 
            // PushPrint
            // 
            this.PushPrint.Location = new System.Drawing.Point(452, 24);
            this.PushPrint.Name = "PushPrint";
            this.PushPrint.Size = new System.Drawing.Size(60, 20);
            this.PushPrint.TabIndex = 3;
            this.PushPrint.Text = "Print";
            this.PushPrint.Click += new System.EventHandler(this.PushPrint_Click);
            // 
            // LabelPrinter
            // 
            this.LabelPrinter.Location = new System.Drawing.Point(140, 28);
            this.LabelPrinter.Name = "LabelPrinter";
            this.LabelPrinter.Size = new System.Drawing.Size(48, 16);
            this.LabelPrinter.TabIndex = 1;
            this.LabelPrinter.Text = "Printer";
            // 
            // DropPrinter
            // 
            this.DropPrinter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropPrinter.Location = new System.Drawing.Point(192, 24);
            this.DropPrinter.Name = "DropPrinter";
            this.DropPrinter.Size = new System.Drawing.Size(256, 21);
            this.DropPrinter.TabIndex = 2;
            this.DropPrinter.SelectedIndexChanged += new System.EventHandler(this.DropPrinter_SelectedIndexChanged);
            // 
            // GroupPrint
            // 
            this.GroupPrint.Controls.Add(this.CheckPrintReport);
            this.GroupPrint.Controls.Add(this.CheckPrintLedger);
            this.GroupPrint.Controls.Add(this.CheckPrintCover);
            this.GroupPrint.Location = new System.Drawing.Point(8, 8);
            this.GroupPrint.Name = "GroupPrint";
            this.GroupPrint.Size = new System.Drawing.Size(120, 72);
            this.GroupPrint.TabIndex = 0;
            this.GroupPrint.TabStop = false;
            this.GroupPrint.Text = "Output";
            // 
            // CheckPrintReport
            // 
            this.CheckPrintReport.Location = new System.Drawing.Point(16, 52);
            this.CheckPrintReport.Name = "CheckPrintReport";
            this.CheckPrintReport.Size = new System.Drawing.Size(96, 16);
            this.CheckPrintReport.TabIndex = 2;
            this.CheckPrintReport.Text = "Report";
            this.CheckPrintReport.CheckedChanged += new System.EventHandler(this.CheckPrintReport_CheckedChanged);
            // 
            // CheckPrintLedger
            // 
            this.CheckPrintLedger.Location = new System.Drawing.Point(16, 36);
            this.CheckPrintLedger.Name = "CheckPrintLedger";
            this.CheckPrintLedger.Size = new System.Drawing.Size(96, 16);
            this.CheckPrintLedger.TabIndex = 1;
            this.CheckPrintLedger.Text = "Ledger";
            this.CheckPrintLedger.CheckedChanged += new System.EventHandler(this.CheckPrintLedger_CheckedChanged);
            // 
            // CheckPrintCover
            // 
            this.CheckPrintCover.Location = new System.Drawing.Point(16, 20);
            this.CheckPrintCover.Name = "CheckPrintCover";
            this.CheckPrintCover.Size = new System.Drawing.Size(96, 16);
            this.CheckPrintCover.TabIndex = 0;
            this.CheckPrintCover.Text = "Cover";
            this.CheckPrintCover.CheckedChanged += new System.EventHandler(this.CheckPrintCover_CheckedChanged);
            // 
            // PagePresent
            // 
            this.PagePresent.Controls.Add(this.RadioPresent3);
            this.PagePresent.Controls.Add(this.RadioPresent2);
            this.PagePresent.Controls.Add(this.RadioPresent1);
            this.PagePresent.Controls.Add(this.RadioPresent0);
            this.PagePresent.Controls.Add(this.PushPresentStart);
            this.PagePresent.Location = new System.Drawing.Point(4, 22);
            this.PagePresent.Name = "PagePresent";
            this.PagePresent.Size = new System.Drawing.Size(788, 605);
            this.PagePresent.TabIndex = 6;
            this.PagePresent.Text = "Presentation";
            // 
            // RadioPresent3
            // 
            this.RadioPresent3.Location = new System.Drawing.Point(8, 56);
            this.RadioPresent3.Name = "RadioPresent3";
            this.RadioPresent3.Size = new System.Drawing.Size(296, 16);
            this.RadioPresent3.TabIndex = 4;
            this.RadioPresent3.Tag = "FIA_Tic_Tac_Toe";
            this.RadioPresent3.Text = "Fixed Indexed Annuity - Easy as Tic Tac Toe";
            // 
            // RadioPresent2
            // 
            this.RadioPresent2.Location = new System.Drawing.Point(8, 40);
            this.RadioPresent2.Name = "RadioPresent2";
            this.RadioPresent2.Size = new System.Drawing.Size(296, 16);
            this.RadioPresent2.TabIndex = 3;
            this.RadioPresent2.Tag = "FIAAdvantage";
            this.RadioPresent2.Text = "How a Fixed Indexed Annuity Eliminates Market Risk";
            // 
            // RadioPresent1
            // 
            this.RadioPresent1.Location = new System.Drawing.Point(8, 24);
            this.RadioPresent1.Name = "RadioPresent1";
            this.RadioPresent1.Size = new System.Drawing.Size(296, 16);
            this.RadioPresent1.TabIndex = 2;
            this.RadioPresent1.Tag = "Tax_Return_Before_and_After";
            this.RadioPresent1.Text = "The Tale of Two Tax Returns";
            // 
            // RadioPresent0
            // 
            this.RadioPresent0.Location = new System.Drawing.Point(8, 8);
            this.RadioPresent0.Name = "RadioPresent0";
            this.RadioPresent0.Size = new System.Drawing.Size(296, 16);
            this.RadioPresent0.TabIndex = 1;
            this.RadioPresent0.Tag = "SplitConcept";
            this.RadioPresent0.Text = "Flexible Income Stream Overview";
            // 
            // PushPresentStart
            // 
            this.PushPresentStart.Location = new System.Drawing.Point(312, 8);
            this.PushPresentStart.Name = "PushPresentStart";
            this.PushPresentStart.Size = new System.Drawing.Size(60, 20);
            this.PushPresentStart.TabIndex = 0;
            this.PushPresentStart.Text = "Start";
            this.PushPresentStart.Click += new System.EventHandler(this.PushPresentStart_Click);
            // 
            // PushCancel
            // 
            this.PushCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.PushCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.PushCancel.Location = new System.Drawing.Point(418, 639);
            this.PushCancel.Name = "PushCancel";
            this.PushCancel.Size = new System.Drawing.Size(64, 24);
            this.PushCancel.TabIndex = 2;
            this.PushCancel.Text = "Cancel";
            // 
            // PushOK
            // 
            this.PushOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.PushOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.PushOK.Location = new System.Drawing.Point(322, 639);
            this.PushOK.Name = "PushOK";
            this.PushOK.Size = new System.Drawing.Size(64, 24);
            this.PushOK.TabIndex = 1;
            this.PushOK.Text = "OK";
            // 
            // SplitForm
            // 
            this.AcceptButton = this.PushOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.PushCancel;
            this.ClientSize = new System.Drawing.Size(804, 665);
            this.Controls.Add(this.PushCancel);
            this.Controls.Add(this.PushOK);
            this.Controls.Add(this.TabMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.MenuMain;
            this.MinimumSize = new System.Drawing.Size(812, 680);
            this.Name = "SplitForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Split Annuity";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SplitForm_Closing);
            this.Load += new System.EventHandler(this.SplitForm_Load);
            this.Activated += new System.EventHandler(this.SplitForm_Activated);
            this.TabMain.ResumeLayout(false);
            this.PageAgent.ResumeLayout(false);
            this.PageClient.ResumeLayout(false);
            this.PageDescription.ResumeLayout(false);
            this.GroupPersonal.ResumeLayout(false);
            this.PageAssume.ResumeLayout(false);
            this.PageAccount.ResumeLayout(false);
            this.GroupAccount.ResumeLayout(false);
            this.PanelAccountIncome.ResumeLayout(false);
            this.PanelAccountType.ResumeLayout(false);
            this.GroupDisadvantage.ResumeLayout(false);
            this.GroupAdvantage.ResumeLayout(false);
            this.PageSplit.ResumeLayout(false);
            this.GroupTarget.ResumeLayout(false);
            this.GroupDef3.ResumeLayout(false);
            this.PanelDef3Param.ResumeLayout(false);
            this.PanelDef3Rider.ResumeLayout(false);
            this.PanelDef3RateBonus.ResumeLayout(false);
            this.PanelDef3PremBonus.ResumeLayout(false);
            this.PanelDef3RateCurr.ResumeLayout(false);
            this.GroupDef2.ResumeLayout(false);
            this.PanelDef2Param.ResumeLayout(false);
            this.PanelDef2Rider.ResumeLayout(false);
            this.PanelDef2RateBonus.ResumeLayout(false);
            this.PanelDef2PremBonus.ResumeLayout(false);
            this.PanelDef2RateCurr.ResumeLayout(false);
            this.GroupDef1.ResumeLayout(false);
            this.PanelDef1Param.ResumeLayout(false);
            this.PanelDef1Rider.ResumeLayout(false);
            this.PanelDef1RateBonus.ResumeLayout(false);
            this.PanelDef1PremBonus.ResumeLayout(false);
            this.PanelDef1RateCurr.ResumeLayout(false);
            this.GroupImm.ResumeLayout(false);
            this.PanelImmParam.ResumeLayout(false);
            this.PanelImmFactor.ResumeLayout(false);
            this.PageSummary.ResumeLayout(false);
            this.PageGraph.ResumeLayout(false);
            this.GroupGraph.ResumeLayout(false);
            this.PagePreview.ResumeLayout(false);
            this.GroupIllustration.ResumeLayout(false);
            this.GroupPrint.ResumeLayout(false);
            this.PagePresent.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
