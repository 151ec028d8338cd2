/*
 * Sets up a tabbed Windows Forms screen, derived from BaseForm, for building an income quote from
 * one immediate and up to three deferred annuity products, with pages for agent, client,
 * assumptions, summary, graph, preview and presentation. Four key properties tie each product slot
 * to a lookup in its loaded list. Each assignment through them runs that slot's refresh method.
 * The constructor must call InitializeComponent before it touches any control. It then fills the
 * printer list and reads an embedded initialization resource that can override built-in defaults.
 * Next it copies the final settings into the inherited Info collection and fills the period and
 * mode combo boxes while resolve_lock is raised.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using Library;

namespace SplitForm
{
	public partial class SplitForm:BaseForm
	{
		/// <summary>
		/// Container for designer components. Dispose releases it only when it is non-null.
		/// </summary>
		private System.ComponentModel.Container components=null;
		private System.Windows.Forms.MainMenu MenuMain;
		private System.Windows.Forms.MenuItem MainFile;
		private System.Windows.Forms.MenuItem MainFileNew;
		private System.Windows.Forms.MenuItem MainFileLine0;
		private System.Windows.Forms.MenuItem MainFileOpen;
		private System.Windows.Forms.MenuItem MainFileLine1;
		private System.Windows.Forms.MenuItem MainFileSave;
		private System.Windows.Forms.MenuItem MainFileSaveDefault;
		private System.Windows.Forms.MenuItem MainFileLine2;
		private System.Windows.Forms.MenuItem MainFileBackup;
		private System.Windows.Forms.MenuItem MainFileRestore;
		private System.Windows.Forms.MenuItem MainFileLine3;
		private System.Windows.Forms.MenuItem MainFileUpdate;
		private System.Windows.Forms.MenuItem MainFileLine4;
		private System.Windows.Forms.MenuItem MainFileExit;
		private System.Windows.Forms.MenuItem MainView;
		private System.Windows.Forms.MenuItem MainViewSize;
		private System.Windows.Forms.MenuItem MainViewSizeSmallest;
		private System.Windows.Forms.MenuItem MainViewSizeSmall;
		private System.Windows.Forms.MenuItem MainViewSizeMedium;
		private System.Windows.Forms.MenuItem MainViewSizeLarge;
		private System.Windows.Forms.MenuItem MainViewSizeLargest;
		private System.Windows.Forms.MenuItem MainHelp;
		private System.Windows.Forms.MenuItem MainHelpContents;
		private System.Windows.Forms.MenuItem MainHelpLine0;
		private System.Windows.Forms.MenuItem MainHelpTutorial;
		private System.Windows.Forms.MenuItem MainHelpLine1;
		private System.Windows.Forms.MenuItem MainHelpAbout;
		private System.Windows.Forms.TabControl TabMain;
		private System.Windows.Forms.Button PushCancel;
		private System.Windows.Forms.Button PushOK;
		private System.Windows.Forms.TabPage PageAgent;
		private System.Windows.Forms.TabPage PageClient;
		private System.Windows.Forms.TabPage PageDescription;
		private System.Windows.Forms.TabPage PageSplit;
		private System.Windows.Forms.TabPage PageGraph;
		private System.Windows.Forms.TabPage PagePreview;
		private System.Windows.Forms.TabPage PagePresent;
		private System.Windows.Forms.TextBox TextAgentLicense;
		private System.Windows.Forms.Label LabelAgentLicense;
		private System.Windows.Forms.TextBox TextAgentEMail;
		private System.Windows.Forms.Label LabelAgentEMail;
		private System.Windows.Forms.TextBox TextAgentPhone;
		private System.Windows.Forms.Label LabelAgentPhone;
		private System.Windows.Forms.Label LabelAgentState;
		private System.Windows.Forms.TextBox TextAgentZip;
		private System.Windows.Forms.Label LabelAgentZip;
		private System.Windows.Forms.ComboBox DropAgentState;
		private System.Windows.Forms.TextBox TextAgentCity;
		private System.Windows.Forms.Label LabelAgentCity;
		private System.Windows.Forms.TextBox TextAgentAddress;
		private System.Windows.Forms.Label LabelAgentAddress;
		private System.Windows.Forms.TextBox TextAgentAgency;
		private System.Windows.Forms.Label LabelAgentAgency;
		private System.Windows.Forms.TextBox TextAgentNameLast;
		private System.Windows.Forms.TextBox TextAgentNameMiddle;
		private System.Windows.Forms.TextBox TextAgentNameFirst;
		private System.Windows.Forms.Label LabelAgentName;
		private System.Windows.Forms.Label LabelAgentNameLast;
		private System.Windows.Forms.Label LabelAgentNameMiddle;
		private System.Windows.Forms.Label LabelAgentNameFirst;
		private System.Windows.Forms.Label LabelActivate;
		private System.Windows.Forms.TextBox TextClientEMail;
		private System.Windows.Forms.Label LabelClientEMail;
		private System.Windows.Forms.TextBox TextClientPhone;
		private System.Windows.Forms.Label LabelClientPhone;
		private System.Windows.Forms.Button PushNotes;
		private System.Windows.Forms.RadioButton RadioClientSexFemale;
		private System.Windows.Forms.RadioButton RadioClientSexMale;
		private System.Windows.Forms.Label LabelClientSex;
		private System.Windows.Forms.TextBox TextClientAge;
		private System.Windows.Forms.Label LabelClientAge;
		private System.Windows.Forms.CheckBox CheckClientDOB;
		private Library.CtrlDate DateClientDOB;
		private System.Windows.Forms.Label LabelClientDOB;
		private System.Windows.Forms.TextBox TextClientZip;
		private System.Windows.Forms.Label LabelClientZip;
		private System.Windows.Forms.ComboBox DropClientState;
		private System.Windows.Forms.Label LabelClientState;
		private System.Windows.Forms.TextBox TextClientCity;
		private System.Windows.Forms.Label LabelClientCity;
		private System.Windows.Forms.TextBox TextClientAddress;
		private System.Windows.Forms.Label LabelClientAddress;
		private System.Windows.Forms.TextBox TextClientNameLast;
		private System.Windows.Forms.TextBox TextClientNameMiddle;
		private System.Windows.Forms.TextBox TextClientNameFirst;
		private System.Windows.Forms.Label LabelClientName;
		private System.Windows.Forms.Label LabelClientNameLast;
		private System.Windows.Forms.Label LabelClientNameMiddle;
		private System.Windows.Forms.Label LabelClientNameFirst;
		private System.Windows.Forms.GroupBox GroupPersonal;
		private System.Windows.Forms.Label LabelBaseStateValue;
		private System.Windows.Forms.Label LabelBaseState;
		private System.Windows.Forms.Label LabelBaseSexValue;
		private System.Windows.Forms.Label LabelBaseSex;
		private System.Windows.Forms.Label LabelBaseAgeValue;
		private System.Windows.Forms.Label LabelBaseAge;
		private System.Windows.Forms.Label LabelBaseNameValue;
		private System.Windows.Forms.Label LabelBaseName;
		private System.Windows.Forms.TextBox TextDescription;
		private System.Windows.Forms.Label LabelDescription;
		private System.Windows.Forms.Label LabelGraphText;
		private System.Windows.Forms.GroupBox GroupGraph;
		private System.Windows.Forms.RadioButton RadioGraph1;
		private System.Windows.Forms.RadioButton RadioGraph0;
		private System.Windows.Forms.Label LabelGraphNote;
		private System.Windows.Forms.PictureBox PictureGraph;
		/// <summary>
		/// These print controls are internal rather than private, so other types in the same
		/// assembly can reach them directly.
		/// </summary>
		internal System.Windows.Forms.Button PushPDF;
		internal System.Windows.Forms.Button PushPrint;
		internal System.Windows.Forms.Label LabelPrinter;
		internal System.Windows.Forms.ComboBox DropPrinter;
		internal System.Windows.Forms.GroupBox GroupPrint;
		internal System.Windows.Forms.CheckBox CheckPrintCover;
		private System.Windows.Forms.RadioButton RadioPresent0;
		private System.Windows.Forms.Button PushPresentStart;
		private System.Windows.Forms.TabPage PageAccount;
		private System.Windows.Forms.GroupBox GroupAccount;
		private System.Windows.Forms.TextBox TextAccountDescribe;
		private System.Windows.Forms.Label LabelAccountDescribe;
		private System.Windows.Forms.TextBox TextAccountValue;
		private System.Windows.Forms.Label LabelAccountValue;
		private System.Windows.Forms.TextBox TextAccountRate;
		private System.Windows.Forms.Label LabelAccountRate;
		private System.Windows.Forms.TabPage PageAssume;
		private System.Windows.Forms.Label LabelYears;
		private System.Windows.Forms.ComboBox DropYears;
		private System.Windows.Forms.GroupBox GroupImm;
		private System.Windows.Forms.Panel PanelImmFactor;
		private System.Windows.Forms.CheckBox CheckImmFactor;
		private System.Windows.Forms.TextBox TextImmFactor;
		private System.Windows.Forms.GroupBox GroupDef1;
		private System.Windows.Forms.GroupBox GroupDef2;
		private System.Windows.Forms.GroupBox GroupDef3;
		private System.Windows.Forms.TextBox TextRateInflation;
		private System.Windows.Forms.Label LabelRateInflation;
		private System.Windows.Forms.TextBox TextRateTax;
		private System.Windows.Forms.Label LabelRateTax;
		private System.Windows.Forms.Label LabelPremium;
		private System.Windows.Forms.Label LabelImmFactor;
		private System.Windows.Forms.Panel PanelDef1RateCurr;
		private System.Windows.Forms.Button PushDef1RateCurr;
		private System.Windows.Forms.TextBox TextDef1RateCurr;
		private System.Windows.Forms.Label LabelDef1RateCurr;
		private System.Windows.Forms.Panel PanelDef2RateCurr;
		private System.Windows.Forms.Button PushDef2RateCurr;
		private System.Windows.Forms.TextBox TextDef2RateCurr;
		private System.Windows.Forms.Label LabelDef2RateCurr;
		private System.Windows.Forms.Panel PanelDef3RateCurr;
		private System.Windows.Forms.Button PushDef3RateCurr;
		private System.Windows.Forms.TextBox TextDef3RateCurr;
		private System.Windows.Forms.Label LabelDef3RateCurr;
		private System.Windows.Forms.Label LabelImmPremium;
		private System.Windows.Forms.Label LabelDef1Premium;
		private System.Windows.Forms.Label LabelImmIncome;
		private System.Windows.Forms.Label LabelDef1Value;
		private System.Windows.Forms.Label LabelDef2Value;
		private System.Windows.Forms.Label LabelDef2Premium;
		private System.Windows.Forms.Label LabelDef3Value;
		private System.Windows.Forms.Label LabelDef3Premium;
		private System.Windows.Forms.TabPage PageSummary;
		private Library.CtrlLedger GridSummary;
		private System.Windows.Forms.Label LabelPeriods;
		private System.Windows.Forms.ComboBox DropPeriods;
		private System.Windows.Forms.CheckBox CheckInflateIncome;
		private System.Windows.Forms.Button PushDef1Select;
		private System.Windows.Forms.Button PushImmSelect;
		private System.Windows.Forms.Button PushDef2Select;
		private System.Windows.Forms.Button PushDef3Select;
		private System.Windows.Forms.Panel PanelDef3PremBonus;
		private System.Windows.Forms.TextBox TextDef3PremBonus;
		private System.Windows.Forms.Label LabelDef3PremBonus;
		private System.Windows.Forms.Panel PanelDef2PremBonus;
		private System.Windows.Forms.TextBox TextDef2PremBonus;
		private System.Windows.Forms.Label LabelDef2PremBonus;
		private System.Windows.Forms.Panel PanelDef1PremBonus;
		private System.Windows.Forms.TextBox TextDef1PremBonus;
		private System.Windows.Forms.Label LabelDef1PremBonus;
		private System.Windows.Forms.Label LabelImmRate;
		private System.Windows.Forms.Panel PanelDef1RateBonus;
		private System.Windows.Forms.TextBox TextDef1RateBonus;
		private System.Windows.Forms.Label LabelDef1RateBonus;
		private System.Windows.Forms.Panel PanelDef2RateBonus;
		private System.Windows.Forms.TextBox TextDef2RateBonus;
		private System.Windows.Forms.Label LabelDef2RateBonus;
		private System.Windows.Forms.Panel PanelDef3RateBonus;
		private System.Windows.Forms.TextBox TextDef3RateBonus;
		private System.Windows.Forms.Label LabelDef3RateBonus;
		private System.Windows.Forms.CheckBox CheckPrintLedger;
		private System.Windows.Forms.CheckBox CheckPrintReport;
		private System.Windows.Forms.GroupBox GroupIllustration;
		private System.Windows.Forms.Button PushIllustration;
		private System.Windows.Forms.TextBox TextImmCompany;
		private System.Windows.Forms.Label LabelImmCompany;
		private System.Windows.Forms.TextBox TextImmProduct;
		private System.Windows.Forms.Label LabelImmProduct;
		private System.Windows.Forms.TextBox TextDef3Company;
		private System.Windows.Forms.Label LabelDef3Company;
		private System.Windows.Forms.Label LabelDef2Company;
		private System.Windows.Forms.Label LabelDef1Company;
		private System.Windows.Forms.TextBox TextDef1Product;
		private System.Windows.Forms.Label LabelDef1Product;
		private System.Windows.Forms.TextBox TextDef2Product;
		private System.Windows.Forms.Label LabelDef2Product;
		private System.Windows.Forms.TextBox TextDef3Product;
		private System.Windows.Forms.Label LabelDef3Product;
		private System.Windows.Forms.TextBox TextDef2Company;
		private System.Windows.Forms.TextBox TextDef1Company;
		private Library.CtrlPreview PreviewPrint;
		private System.Windows.Forms.Button PushImmBest;
		private System.Windows.Forms.Button PushDef1Best;
		private System.Windows.Forms.Button PushDef2Best;
		private System.Windows.Forms.Button PushDef3Best;
		
		private System.Windows.Forms.Label LabelAccountType;
		private System.Windows.Forms.ComboBox DropAccountIncMode;
		private System.Windows.Forms.Label LabelAccountIncMode;
		private System.Windows.Forms.Button PushSplitIncAmount;
		private System.Windows.Forms.ComboBox DropSplitIncMode;
		private System.Windows.Forms.TextBox TextSplitIncAmount;
		private System.Windows.Forms.Label LabelSplitIncAmount;
		private System.Windows.Forms.Label LabelSplitIncMode;

		private System.Windows.Forms.GroupBox GroupAdvantage;
		private System.Windows.Forms.GroupBox GroupDisadvantage;
		private System.Windows.Forms.CheckBox Check_A_Safety;
		private System.Windows.Forms.CheckBox Check_A_Available;
		private System.Windows.Forms.CheckBox Check_A_Competitive;
		private System.Windows.Forms.CheckBox Check_A_Insured;
		private System.Windows.Forms.CheckBox Check_D_Taxable;
		private System.Windows.Forms.CheckBox Check_D_Penalty;
		private System.Windows.Forms.GroupBox GroupTarget;
		private System.Windows.Forms.RadioButton RadioTargPrincipal;
		private System.Windows.Forms.RadioButton RadioTargAccount;

		private System.Windows.Forms.MenuItem MainProducts;
		private System.Windows.Forms.MenuItem MainProductsPool;
		private System.Windows.Forms.Label LabelAccountIncome;
		private System.Windows.Forms.Panel PanelAccountType;
		private System.Windows.Forms.RadioButton RadioAccountTypeQ;
		private System.Windows.Forms.RadioButton RadioAccountTypeNQ;
		private System.Windows.Forms.Panel PanelAccountIncome;
		private System.Windows.Forms.RadioButton RadioAccountIncAmount;
		private System.Windows.Forms.RadioButton RadioAccountIncInterest;
		private System.Windows.Forms.TextBox TextAccountIncAmount;
		private System.Windows.Forms.CheckBox CheckInflateTarget;
		private System.Windows.Forms.RadioButton RadioIncStartNow;
		private System.Windows.Forms.RadioButton RadioIncStartYears;
		private System.Windows.Forms.Label LabelIncStartYears;
		private System.Windows.Forms.ComboBox DropIncStartDelay;
		private System.Windows.Forms.RadioButton RadioPresent1;
		private System.Windows.Forms.RadioButton RadioPresent2;
		private System.Windows.Forms.RadioButton RadioPresent3;
		private System.Windows.Forms.Panel PanelDef1Rider;
		private System.Windows.Forms.Label LabelDef1Rider;
		private System.Windows.Forms.ComboBox DropDef1Rider;
		private System.Windows.Forms.Panel PanelDef2Rider;
		private System.Windows.Forms.ComboBox DropDef2Rider;
		private System.Windows.Forms.Label LabelDef2Rider;
		private System.Windows.Forms.Panel PanelDef3Rider;
		private System.Windows.Forms.ComboBox DropDef3Rider;
		private System.Windows.Forms.Label LabelDef3Rider;
		
		private System.Windows.Forms.Label LabelDef3RiderAge;
		private System.Windows.Forms.Label LabelDef2RiderAge;
		private System.Windows.Forms.Label LabelDef1RiderAge;
		private System.Windows.Forms.Label LabelDef1Income;
		private System.Windows.Forms.Panel PanelDef1Param;
		private System.Windows.Forms.Label LabelDef1YearSurr;
		private System.Windows.Forms.Label LabelDef1YearGuar;
		private System.Windows.Forms.Label LabelDef1RangePrem;
		private System.Windows.Forms.Label LabelDef1Type;
		private System.Windows.Forms.Label LabelDef1RangeAge;
		private System.Windows.Forms.Panel PanelImmParam;
		private System.Windows.Forms.Label LabelImmRangePrem;
		private System.Windows.Forms.Label LabelImmRangeAge;
		private System.Windows.Forms.Label LabelDef2Income;
		private System.Windows.Forms.Label LabelDef3Income;
		private System.Windows.Forms.Panel PanelDef2Param;
		private System.Windows.Forms.Label LabelDef2YearSurr;
		private System.Windows.Forms.Label LabelDef2YearGuar;
		private System.Windows.Forms.Label LabelDef2RangePrem;
		private System.Windows.Forms.Label LabelDef2Type;
		private System.Windows.Forms.Label LabelDef2RangeAge;
		private System.Windows.Forms.Panel PanelDef3Param;
		private System.Windows.Forms.Label LabelDef3YearSurr;
		private System.Windows.Forms.Label LabelDef3YearGuar;
		private System.Windows.Forms.Label LabelDef3RangePrem;
		private System.Windows.Forms.Label LabelDef3Type;
		private System.Windows.Forms.Label LabelDef3RangeAge;

		/// <summary>
		/// Resource file name. It is joined with RPath to locate the embedded Initialize.Init text
		/// and is published to Info as ResourceFile.
		/// </summary>
		private string RName;
		private Sizer TheSizer;
		private string IPath;       // Initialization File Path
		private string IName;       // Initialization File Name
		/// <summary>
		/// The constructor only creates this instance. The startup settings are read through a
		/// separate local InitFile, so nothing is loaded into this one here.
		/// </summary>
		private InitFile Init;
		private string SPath;       // Configuration File Path
		private string SName;       // Configuration File Name
		
		/// <summary>
		/// All three lists start empty. The key setters test ImmList and DefList for a zero count
		/// before searching them.
		/// </summary>
		private ArrayList RemoteList;
		private ArrayList ImmList;   // list of loaded immediate annuity products
		private ArrayList DefList;   // list of loaded deferred annuity products
		
		/// <summary>
		/// Each slot stays null until a product is chosen. The key_ properties below set these
		/// fields and run the matching refresh.
		/// </summary>
		private ProductImm prod_imm; // selected immediate product
		private ProductDef prod_def1;// selected deferred product
		private ProductDef prod_def2;// selected deferred product
		private ProductDef prod_def3;// selected deferred product
		
		/// <summary>
		/// The getter returns string.Empty when no immediate product is selected. The setter clears
		/// the selection outright when ImmList is empty and otherwise looks the key up with
		/// FindProduct, casting the result to ProductImm. A null result casts to null, but an
		/// object of another type would throw InvalidCastException. NewProdImm runs after every
		/// assignment, including the empty-list case and a repeat of the current key.
		/// </summary>
		private string key_imm      // product key from selected product
		{
			get
			{
				string theKey=string.Empty;
				if (prod_imm!=null) theKey=prod_imm.TheKey;
				return theKey;
			}
			set
			{
				if (ImmList.Count==0) prod_imm=null;
				else prod_imm=(ProductImm)FindProduct(ImmList,value);
				NewProdImm();
			}
		}
		/// <summary>
		/// Same pattern as key_imm, but it searches DefList, casts to ProductDef and calls
		/// NewProdDef1. An empty DefList forces prod_def1 to null whatever key is given.
		/// </summary>
		private string key_def1     // product key from selected product
		{
			get
			{
				string theKey=string.Empty;
				if (prod_def1!=null) theKey=prod_def1.TheKey;
				return theKey;
			}
			set
			{
				if (DefList.Count==0) prod_def1=null;
				else prod_def1=(ProductDef)FindProduct(DefList,value);
				NewProdDef1();
			}
		}
		/// <summary>
		/// Mirrors key_def1 for the second deferred slot: it stores into prod_def2 and refreshes
		/// through NewProdDef2.
		/// </summary>
		private string key_def2     // product key from selected product
		{
			get
			{
				string theKey=string.Empty;
				if (prod_def2!=null) theKey=prod_def2.TheKey;
				return theKey;
			}
			set
			{
				if (DefList.Count==0) prod_def2=null;
				else prod_def2=(ProductDef)FindProduct(DefList,value);
				NewProdDef2();
			}
		}
		/// <summary>
		/// Mirrors key_def1 for the third deferred slot: it stores into prod_def3 and refreshes
		/// through NewProdDef3.
		/// </summary>
		private string key_def3     // product key from selected product
		{
			get
			{
				string theKey=string.Empty;
				if (prod_def3!=null) theKey=prod_def3.TheKey;
				return theKey;
			}
			set
			{
				if (DefList.Count==0) prod_def3=null;
				else prod_def3=(ProductDef)FindProduct(DefList,value);
				NewProdDef3();
			}
		}
				
		private BaseFormMode Mode;
		/// <summary>
		/// The constructor gives each packet a distinct Tag, such as "Describe" or "Person", so the
		/// packets can be told apart.
		/// </summary>
		private Packet DataDescribe;	// description information
		private Packet DataPerson;		// client personal information
		private Packet DataIn;
		private Packet DataOut;
		private Packet DataFind;
		private Packet DataOptPrint;	// printer selection
		private Packet DataOptGraph;	// graph screen options
		private Graph TheGraph;
		private Canvas TheCanvas;		// general purpose canvas for graphics
		private MyAge TheAge;
		private MyState TheState;
		private MyStore TheStore;
		private ProxyMode p_mode;
		private ProxySetup p_setup;
		private StateList s_list;
		private string[] GV=new string[2]{"GSV","GAV"};
		private string[] IV=new string[2]{"ISV","IAV"};
		private string NameCompany;
		private string NameProduct;
		private string DefaultState;
		/// <summary>
		/// ServiceURL keeps its built-in default. ServiceTimeout, ServiceGate and ServiceKey can
		/// each be replaced by a same-named key in the initialization resource.
		/// </summary>
		private string ServiceURL;
		private int ServiceTimeout;
		private string ServiceGate;	// update service gateway
		private string ServiceKey;	// update service encryption key
		private string UpdateBuild;	// internal name used to identify the product in updates
		private string UpdateDelay;	// update delay parameters
		/// <summary>
		/// UpdateLast and UpdateLapse both start at zero, and UpdateNext starts empty. None of them
		/// is read from the initialization resource.
		/// </summary>
		private long UpdateLast;		// last update check date in FileTime ticks
		private long UpdateLapse;	// number of ticks since last update check
		private string UpdateNext;	// version number to check for if a new version is released within the delay period
		private string DisabledHead;	// headline to alert user that license is invalid or expired
		private string DisabledBody;	// body text message to provide additional information about license disabled status
		/// <summary>
		/// Each entry is a "label,target" string. The defaults are replaced as a whole when the
		/// resource supplies a CompanyLink key.
		/// </summary>
		private ArrayList CompanyLink; // list of company specific links for About form
		/// <summary>
		/// Zero at construction, before any size is chosen from the View menu.
		/// </summary>
		private int font_size;		// current font size
		private CredRecord CRecord;
		private string CHelp;		// Help File Name
		private Packet BetaRelease;	// information about beta releases
		private bool AutoExpire;		// content expiration flag
		private string OnlineHelp;	// online help link
		private string OnlineTutor;	// online tutorial link
		/// <summary>
		/// These flags have no initializer and the constructor body does not set them, so by
		/// language default each starts false.
		/// </summary>
		private bool ValidProduct;	// product options are all set
		private bool ValidValue;		// quote all set
		private bool ValidSummary;	// summary values are valid
		private bool ValidGraphMake;	// make the graph image for later printing
		private bool ValidGraphShow;	// show the graph image referenced by TheGraph
		private bool ValidOutput;	// output all set
		private bool ValidPreview;	// preview form state
		private bool QuoteDirty;		// quote fields have changed
		private string client_notes;	// agent notes about client
		/// <summary>
		/// A counter rather than a bool, so raise/lower pairs can nest. Code entered at depth two
		/// still sees a nonzero value after the inner pair lowers it back to one.
		/// </summary>
		private int resolve_lock;	// temporarily prevents infinite resolve recursion
		/// <summary>
		/// Built in the constructor as a one-character string holding U+2022.
		/// </summary>
		private string Bullet;		// bullet character for listings
		private Color ColorError;	// required field value error
		private Color ColorWarning;	// data changed indicator warning
		/// <summary>
		/// These rate and limit defaults are fixed in the constructor. Unlike the name, service and
		/// update settings, none of them is read from the initialization resource.
		/// </summary>
		private decimal RateIndexed;	// return rate of regular indexed account
		private decimal RateVariable;// return rate of variable account
		private decimal MaxAccount;	// account initial percent max
		private decimal MaxReturn;	// maximum return percent for all accounts
		private decimal MaxFixed;	// maximum value for a fixed account
		private decimal MaxIndexed;	// maximum value for an indexed account
		private decimal MaxVariable;	// maximum value for a variable account
		private decimal MaxBonus;	// maximum value for a premit bonus
		/// <summary>
		/// Defaults to "VA" and is replaced by the resource's InternalProducts value when that key
		/// exists.
		/// </summary>
		private string InternalProducts;// internal use only products
		/// <summary>
		/// Choices for DropPeriods: 1, 2 or 3. Each item shows the number as text and carries the
		/// same int.
		/// </summary>
		private int[] NumPeriods=new int[3]{1,2,3};
		/// <summary>
		/// Eleven choices for DropYears, from 5 through 15 in steps of one. The constructor selects
		/// the first one, 5.
		/// </summary>
		private int[] YearsPeriod=new int[11]{5,6,7,8,9,10,11,12,13,14,15};
		/// <summary>
		/// Parallel arrays. The name at index i pairs with the payments per year at the same index,
		/// so index 2 gives "Quarterly" with 4 and index 3 gives "Monthly" with 12.
		/// </summary>
		private string[] ModeName=new string[4]{"Annual","Semi-Annual","Quarterly","Monthly"};
		private int[] ModeFreq=new int[4]{1,2,4,12};
		
		/// <summary>
		/// Builds the controls, the shared objects and the packets. It then applies resource
		/// overrides to the defaults, publishes the final values to Info, and fills the combo boxes
		/// under resolve_lock.
		/// </summary>
		public SplitForm()
		{
			components=null;
			// Must come first, because later steps read and change controls such as DropPrinter,
			// PushPrint and PanelImmFactor.
			InitializeComponent();
			AssemblyInfo aInfo=new AssemblyInfo();
			VNum=aInfo.Version.ToString();
			Comment=aInfo.Description;
			RPath=aInfo.RPath;	// (optional) resource path prefix external to assembly
			VNum="4";
			RName="SplitForm.NETRes";
			TheSizer=new Sizer(this);
			Init=new InitFile();
			RemoteList=new ArrayList();
			ImmList=new ArrayList();
			DefList=new ArrayList();
			prod_imm=null;
			prod_def1=null;
			prod_def2=null;
			prod_def3=null;
			// Each packet is created empty and given its Tag here.
			DataDescribe=new Packet(); DataDescribe.Tag="Describe";
			DataPerson=new Packet(); DataPerson.Tag="Person";
			DataIn=new Packet(); DataIn.Tag="In";
			DataOut=new Packet(); DataOut.Tag="Out";
			DataFind=new Packet(); DataFind.Tag="Find";
			DataOptPrint=new Packet(); DataOptPrint.Tag="OptPrint";
			DataOptGraph=new Packet(); DataOptGraph.Tag="OptGraph";
			TheGraph=new Graph();
			TheCanvas=new Canvas();

			// A null printer list disables the printer drop-down and both the Print and PDF
			// buttons. Otherwise each name is added in order, and nothing is selected yet.
			string[] values=TheCanvas.Printers;			
			if (values==null)
			{
				DropPrinter.Enabled=false;
				PushPrint.Enabled=false;
				PushPDF.Enabled=false;
			}
			else
			{
				int i,n=values.Length;
				for(i=0;i<n;i++) DropPrinter.Items.Add(values[i]);
			}

			TheAge=new MyAge();
			TheState=new MyState();
			TheStore=new MyStore();
			
			//---- set module mode and module defaults ----
			
			ResLoad loader=new ResLoad();
			// A local InitFile loads the embedded Initialize.Init text. Any failure is swallowed,
			// so a missing resource leaves each default below in place unless the ini still
			// reports the key.
			InitFile ini=new InitFile();
			try
			{
				ini.FileText(loader.LoadString(RPath+RName+"|Initialize.Init"));
			}
			catch
			{
			}

			// module mode
			p_mode=ProxyMode.Plugin;
			// Plugin is the default. When ModeModule exists, it stays Plugin only if the number
			// equals (int)ProxyMode.Plugin, and any other number selects Standalone.
			if (ini.Exists("ModeModule"))
			{
				if (ini.GetInt32("ModeModule")==(int)ProxyMode.Plugin)
					p_mode=ProxyMode.Plugin;
				else
					p_mode=ProxyMode.Standalone;
			}
			
			p_setup=null;
			s_list=null;
			
			// company and product

			NameCompany="TelnoVio, Inc.";
			NameProduct="Flexible Income Stream";
			// Each name keeps its built-in value unless the resource has the matching key.
			if (ini.Exists("NameCompany")) NameCompany=ini.GetString("NameCompany");
			if (ini.Exists("NameProduct")) NameProduct=ini.GetString("NameProduct");
			
			// The default state code can be replaced by the resource's DefaultState key.
			DefaultState="NM";
			if (ini.Exists("DefaultState")) DefaultState=ini.GetString("DefaultState");
			
			ServiceURL="http://telnovio.example/Service/Service.asmx";
			ServiceTimeout=15000;
			ServiceGate="SSL";
			ServiceKey="SSL";
			// Each service value is replaced only by its own key, so a resource with just
			// ServiceGate changes that one value and leaves the timeout and key unchanged.
			if (ini.Exists("ServiceTimeout")) ServiceTimeout=ini.GetInt32("ServiceTimeout");
			if (ini.Exists("ServiceGate")) ServiceGate=ini.GetString("ServiceGate");
			if (ini.Exists("ServiceKey")) ServiceKey=ini.GetString("ServiceKey");

			UpdateBuild="SSL_Split";
			UpdateDelay="DayCount=30";			
			// UpdateBuild and UpdateDelay each take the resource value when present. The delay
			// default is the text "DayCount=30".
			if (ini.Exists("UpdateBuild")) UpdateBuild=ini.GetString("UpdateBuild");
			if (ini.Exists("UpdateDelay")) UpdateDelay=ini.GetString("UpdateDelay");
			UpdateLast=0;
			UpdateLapse=0;
			UpdateNext=string.Empty;
			
			// Both messages start empty, and each is filled only when its key is present in the
			// resource.
			DisabledHead=string.Empty;
			DisabledBody=string.Empty;
			if (ini.Exists("DisabledHead")) DisabledHead=ini.GetString("DisabledHead");
			if (ini.Exists("DisabledBody")) DisabledBody=ini.GetString("DisabledBody");

			CompanyLink=new ArrayList();
			CompanyLink.Add("www.telnovio.example,http://www.telnovio.example");
			CompanyLink.Add("Order,https://telnovio.example/sales/mall/productpage.aspx");
			CompanyLink.Add("Support,mailto:tech.support@telnovio.example");
			// A present CompanyLink key always clears the defaults first. An all-blank value
			// leaves the list empty. Otherwise the value is split on '|' and each trimmed part is
			// added, so "A,x | B,y" becomes the two entries "A,x" and "B,y".
			if (ini.Exists("CompanyLink"))
			{
				CompanyLink.Clear();
				string[] link;
				string temp=ini.GetString("CompanyLink").Trim();
				if (temp.Length>0)
				{
					link=temp.Split(new char[1]{'|'});
					foreach(string part in link) CompanyLink.Add(part.Trim());
				}
			}
			
			// This runs after all resource overrides, so Info receives the final values. _Comment
			// and _Extension are copied only when present, and nothing is written for them
			// otherwise.
			Info["NameCompany"]=NameCompany;
			Info["NameProduct"]=NameProduct;
			Info["ServiceURL"]=ServiceURL;
			Info["ServiceTimeout"]=ServiceTimeout;
			Info["ServiceGate"]=ServiceGate;
			Info["ServiceKey"]=ServiceKey;
			Info["UpdateBuild"]=UpdateBuild;
			Info["UpdateDelay"]=UpdateDelay;
			Info["ResourceFile"]=RName;
			Info["About"]="About.BMP";
			if (ini.Exists("_Comment")) Info["_Comment"]=ini.GetString("_Comment");
			if (ini.Exists("_Extension")) Info["_Extension"]=ini.GetString("_Extension");

			// CRecord and BetaRelease start as fresh empty objects, and CHelp and client_notes
			// start empty.
			font_size=0;
			CRecord=new CredRecord();
			CHelp=string.Empty;
			BetaRelease=new Packet();
			AutoExpire=false;
			client_notes=string.Empty;
			
			Bullet=string.Empty;
			// Appending a char to a string yields a one-character string.
			Bullet+='\u2022';	// •
			ColorError=Color.FromKnownColor(KnownColor.Red);
			ColorWarning=Color.FromKnownColor(KnownColor.Orange);

			// Plain decimal literals. Nothing below reads the initialization resource for them.
			RateIndexed=2.00M;
			RateVariable=5.00M;
			MaxAccount=10.00M;
			MaxReturn=7.00M;
			MaxFixed=7.00M;
			MaxIndexed=5.00M;
			MaxVariable=10.00M;
			MaxBonus=15.00M;
			
			InternalProducts="VA";
			if (ini.Exists("InternalProducts")) InternalProducts=ini.GetString("InternalProducts");

			// The counter is cleared, then raised while the combo boxes get their items and
			// initial selection. Setting SelectedIndex raises the selection-changed event, so any
			// handler that checks resolve_lock sees a nonzero value during this setup.
			resolve_lock=0;
			
			// The immediate-factor panel starts disabled.
			PanelImmFactor.Enabled=false;
			
			resolve_lock++;
			
			// Each ProfileItem pairs display text with an int, here the ModeMT value. Only Annual
			// and Monthly are offered, not all four ModeName entries.
			DropAccountIncMode.Items.Add(new ProfileItem("Annual",(int)ModeMT.Annual));
			DropAccountIncMode.Items.Add(new ProfileItem("Monthly",(int)ModeMT.Monthly));
			// Index 0 selects Annual.
			DropAccountIncMode.SelectedIndex=0;
			
			// DropSplitIncMode gets the same two choices and also starts on Annual.
			DropSplitIncMode.Items.Add(new ProfileItem("Annual",(int)ModeMT.Annual));
			DropSplitIncMode.Items.Add(new ProfileItem("Monthly",(int)ModeMT.Monthly));
			DropSplitIncMode.SelectedIndex=0;
			
			// DropPeriods starts on its first item, 1.
			foreach(int num in NumPeriods) DropPeriods.Items.Add(new ProfileItem(num.ToString(),num));
			DropPeriods.SelectedIndex=0;
			
			foreach(int year in YearsPeriod) DropYears.Items.Add(new ProfileItem(year.ToString(),year));
			DropYears.SelectedIndex=0;
			
			// Lowered again, so resolve_lock is back to zero when the constructor returns.
			resolve_lock--;
		}

		/// <summary>
		/// Releases the designer container when disposing is true, then always calls the base
		/// Dispose.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			if(disposing)
			{
				if(components!=null) components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// True only when BetaRelease's BetaType equals "Upgrade" ignoring case, so "upgrade" also
		/// counts. If GetString returns null, string.Compare returns nonzero and the property is
		/// false.
		/// </summary>
		private bool IsBetaUpgrade{get{return (string.Compare(BetaRelease.GetString("BetaType"),"Upgrade",true)==0);}}
	}
}
