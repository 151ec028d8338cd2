/*
 * Implements a pluggable module that keeps one split illustration per record under a person node.
 * The constructor registers the module and the text fields every record carries. DoAdd seeds a new
 * record's DataIn and DataOptPrint packets with defaults and opens the SplitForm dialog through
 * OpenTheData. On OK, OpenTheData writes DataIn, DataOut, the print options, a base64 JPEG canvas
 * and tab-separated base64 graphs back into the record. MakeTheDraw, SubmitThumb and SubmitData
 * read those fields to render a sized drawing, a thumbnail document and a summary packet, while
 * DoAction serves preview, graph viewing and adding linked product records. SetupMenu rebuilds the
 * menu from NumPeriods and the integrate flags each time the module is entered or receives new
 * data.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using DataNetModule;
using Library;

namespace Split {
/// <summary>
/// Every record field is stored as text, and structured data lives in Packet markup wrapped in a
/// &lt;Packet&gt; root. Each reader here therefore parses with MarkupIn(..., "Packet"), and each
/// writer must wrap MarkupOut output the same way or later reads will fail to find the root.
/// </summary>
public class ModSplit : Module {

/// <summary>
/// Fills the base-class registration fields from the form info packet loaded from RPath. When that
/// packet has _Comment or _Extension, those values replace the product name and the default
/// extension.
/// </summary>
public ModSplit() {
	AssemblyInfo assembly = new AssemblyInfo();

	RPath = assembly.RPath;
	Info["FormType"] = "LibBaseForm";
	Info["FormName"] = "SplitForm";
	// Info["Info"] must be loaded before Comment, Company and Extension are read from it below, so
	// these assignments cannot be reordered.
	Info["Info"] = BaseFormLoad.GetInfo(RPath, "SplitForm");

	VNum = "1";
	Comment = Info.GetPacket("Info").GetString("NameProduct");
	if (Info.GetPacket("Info").TestValue("_Comment"))
		Comment = Info.GetPacket("Info").GetString("_Comment");
	Company = Info.GetPacket("Info").GetString("NameCompany");
	Code = 68000;
	Table = "Split";
	Extension = "TelnoVio";
	if (Info.GetPacket("Info").TestValue("_Extension"))
		Extension = Info.GetPacket("Info").GetString("_Extension");

	// Restricts where the module may be added to Person.* parents; the MyAdd text places the add
	// entry under a category label ending in Comment.
	ListParent.Clear();
	ListParent.Add(new MyParent(
		"Person.*", new MyAdd("Concept Illustration|" + Comment)
		));

	// Defines the stored columns. DataIn, DataOut and DataOptPrint hold Packet markup, TheCanvas
	// holds one base64 image, and TheGraphs holds base64 graphs joined by tabs. Only Description
	// has a length limit, 40.
	ListData.Clear();
	ListData.Add(new DataText("SourceFunds"));
	ListData.Add(new DataString("Description", 40));
	ListData.Add(new DataText("DataIn"));
	ListData.Add(new DataText("DataOut"));
	ListData.Add(new DataText("DataOptPrint"));
	ListData.Add(new DataText("TheCanvas"));
	ListData.Add(new DataText("TheGraphs"));

	// Records are sorted and labelled in the tree by Description, the same value MakeTheTag
	// returns.
	SortBy = new string[] {"Description"};
	TreeNode = "Description";
}

/// <summary>
/// Callback handed to the SplitForm dialog by OpenTheData. The first word of Command, compared
/// without regard to case, picks the action; an empty command returns null.
/// </summary>
public object SubBaseFormAction(string Command) {
	object result = null;
	// Split() with no arguments splits on whitespace and keeps empty entries, so "GetSystems
	// LibBaseForm" gives two words.
	string[] s = Command.Split();
	if (s.Length > 0) {
		switch (s[0].Trim().ToUpper()) {

		// Returns an ArrayList of SysItem, one for each module that can be added under Person.*
		// and whose info reports a FormType. An optional second word filters by FormType, ignoring
		// case: "GetSystems LibBaseForm" keeps only entries whose FormType is LibBaseForm in any
		// casing. With no second word, every entry that has a FormType is kept.
		case "GETSYSTEMS":
			ArrayList list = new ArrayList();
			string[] keys = WhatCanAddTo("Person.*");
			foreach (string key in keys) {
				// 2.2.6
				Packet pck = (Packet)MasterAction(key, "GetInfo");
				if (pck.TestValue("FormType")) {
					bool ok = true;
					if (s.Length > 1) {
						string type = pck.GetString("FormType");
						if (String.Compare(type, s[1], true) != 0)
							ok = false;
					}
					if (ok) {
						SysItem sys = new SysItem();
						sys.EName = pck.GetString("AssemblyFile");
						sys.RPath = pck.GetString("RPath");
						sys.FormName = pck.GetString("FormName");
						sys.FormType = pck.GetString("FormType");
						// INTERNAL assemblies take UpdateBuild from the host and EXTERNAL ones
						// from their own info packet. Any other AssemblyType leaves UpdateBuild
						// unset.
						switch (pck.GetString("AssemblyType").Trim().ToUpper()) {
						case "INTERNAL":
							sys.UpdateBuild = (string)SystemAction("GetUpdateBuild");
							break;
						case "EXTERNAL":
							sys.UpdateBuild = pck.GetPacket("Info").GetString("UpdateBuild");
							break;
						}
						sys.Info.Import(pck.GetPacket("Info"));
						// Tag keeps the add key so the caller can map a chosen item back to the
						// module it came from.
						sys.Tag = key;
						list.Add(sys);
					}
				}
			}
			result = list;
			break;

		// Any other verb is forwarded whole to SystemAction. A bare GetUpdateLast in any casing
		// gets this module's Type appended so the host knows which module asks. "GetUpdateLast X"
		// does not match the full-string compare and is forwarded unchanged.
		default:
			// 2.2.6
			if (String.Compare(Command, "GetUpdateLast", true) == 0)
				Command += " " + Type;
			result = SystemAction(Command);
			break;
		}
	}
	return result;
}

/// <summary>
/// The menu depends on the current record's DataIn, so it is rebuilt each time the module is
/// entered.
/// </summary>
public override void OnEnter() {
	SetupMenu();
}

public override void OnNewData() {
	// Base handling runs first so that GetData returns the new record before SetupMenu reads it.
	base.OnNewData();
	SetupMenu();
}

// Called from base "DoAdd"
public override void DoAdd(Packet DataNew) {
	// DataNew is not read. The record to fill comes from GetData(GetID()), and its parent from
	// WhoIsParent, which later supplies the source funds.
	ModuleData MyData = GetData(GetID());
	string parent = WhoIsParent(MyData.ID);
	// default values for the new data
	bool skip = false;
	// Default inflation and tax rates are stored as decimals, 3 and 28.
	Packet data_in = new Packet();
		data_in["RateInflation"] = 3m;
		data_in["RateTax"] = 28m;
	// default values for the source funds
	string tag = (string)ModuleAction(parent, "SourceFunds");
	// The parent's SourceFunds answer selects one of three cases. Null leaves the account fields
	// unset and still opens the dialog. An empty string sets skip, so the dialog is not opened and
	// SetData is never called. A non-empty tag is stored, and if its FundsList has entries, the
	// account type, balance and minimum rate are prefilled.
	if (tag != null) {
		if (tag.Length > 0) {
			MyData.SetField("SourceFunds", tag);
			FundsList list = new FundsList(tag);
			if (list.Count > 0) {
				data_in["AccountDescribe"] = (string)list.type;
				data_in["AccountValue"] = (decimal)list.balance;
				data_in["AccountRate"] = (decimal)list.rate_min;
			}
		} else {
			skip = true;
		}
	}
	// continue
	data_in["AccountAdvantage", 0] = "Safety of Principal";
	data_in["AccountAdvantage", 1] = "Available for Emergencies";
	data_in["AccountAdvantage", 2] = "Competitive Interest Rates";
	data_in["AccountAdvantage", 3] = "FDIC Insured";
	data_in["AccountDisadvantage", 0] = "Income is Fully Taxable";
	data_in["AccountDisadvantage", 1] = "Penalty for Early Withdrawal";
	data_in["AccountIncType"] = 1;
	data_in["AccountIncMode"] = (int)ModeMT.Monthly;
	data_in["SplitIncMode"] = (int)ModeMT.Monthly;
	// The defaults are three periods of five years. NumPeriods later drives the menu entries, the
	// diagram layout and the number of split rows.
	data_in["NumPeriods"] = 3;
	data_in["YearsPeriod"] = 5;
	data_in["InflateIncome"] = true;
	// Wrapped in a <Packet> root because every reader in this class parses DataIn with
	// MarkupIn(..., "Packet").
	MyData.SetField("DataIn", "<Packet>\r\n" + data_in.MarkupOut(false) + "</Packet>\r\n");
	// 2.2.6
	Packet data_opt_print = new Packet();
		// Print options default to including the cover, ledger and report pages.
		data_opt_print["PageCover"] = 1;
		data_opt_print["PageLedger"] = 1;
		data_opt_print["PageReport"] = 1;
	// After this, the record is saved only when the source-funds answer was not empty and the
	// dialog ended with OK. A cancelled or failed dialog leaves these defaults unsaved.
	MyData.SetField("DataOptPrint", "<Packet>\r\n" + data_opt_print.MarkupOut(false) + "</Packet>\r\n");
	// continue
	if (!skip && OpenTheData(MyData))
		SetData(MyData);
}

// Filtered commands: Action if DataNetFile GetField = SetField = TRUE
// Use SetField(field, data) to alter the current data
public override object DoAction(string Command) {
	// Dispatches record commands from menus and drawing links. The first whitespace-separated
	// word, in any casing, selects the case; unknown verbs return null.
	object result = null;
	string[] s = Command.Split();
	if (s.Length > 0) {
		switch (s[0].Trim().ToUpper()) {

		// Submission is always allowed.
		case "CANSUBMIT": {
			// Checked/Tested: GetData.SetField() not necessary
			result = true;
			}
			break;

		// Bundles a thumbnail document, the summary packet markup and the stored base64 canvas
		// under Node = Comment for submission.
		case "GETSUBMIT": {
			// Checked/Tested: GetData.SetField() not necessary
			ModuleData MyData = GetData(GetID());
			Packet pck = new Packet();
				pck["Node"] = Comment;
				pck["Thumbnail"] = SubmitThumb(MyData);
				pck["DataPacket"] = SubmitData(MyData);
				pck["TheCanvas"] = (string)MyData.GetField("TheCanvas");
			result = pck;
			}
			break;

		// Decodes the stored canvas to a temporary file and shows it in FormOutput for the printer
		// named in the print options. The file is deleted in finally, so it is removed even when
		// writing or the dialog throws.
		case "PREVIEW": {
			ModuleData MyData = GetData(GetID());
			Packet DataOptPrint = new Packet();
				DataOptPrint.MarkupIn((string)MyData.GetField("DataOptPrint"), "Packet");
			string printer = DataOptPrint.GetString("Printer");
			string bb64 = (string)MyData.GetField("TheCanvas");
			string tname = Path.GetTempFileName();
			try {
			FileWrite(tname, Convert.FromBase64String(bb64));
			using (FormOutput f = new FormOutput(printer, tname)) {
				// With Description Plan A, the window title reads: Preview, then Comment, then
				// "Plan A" in quotes.
				f.Text = "Preview " + Comment + " \"" + (string)MyData.GetField("Description") + "\"";
				f.Init.Parent = (InitFile)SystemAction("GetInitParent");
				f.ShowDialog(ActiveForm);
			}
			} finally {
			File.Delete(tname);
			}
			// Checked/Tested: GetData.SetField() not necessary
			}
			break;

		// Needs the graph index as the second word; "ViewGraph 2" opens the third tab-separated
		// entry of TheGraphs. These commands come from the links MakeTheDraw adds. A missing
		// argument throws "parameter missing". A non-numeric argument, including the empty word
		// left by a double space, throws "parameter invalid". An empty TheGraphs or an index at or
		// beyond the entry count does nothing.
		case "VIEWGRAPH": {
			if (s.Length > 1) {
				int n;
				try {
					// Any conversion failure is replaced by one generic exception naming the
					// action.
					n = Convert.ToInt32(s[1].Trim()); 
				} catch {
					throw new Exception("Action \"ViewGraph\" - parameter invalid");
				}
				ModuleData MyData = GetData(GetID());
				string tgt = (string)MyData.GetField("TheGraphs");
				if (tgt.Length > 0) {
					string[] tcsv = tgt.Split('\t');
					if (n < tcsv.Length) {
						// Graph is loaded only through FileIn here, so the bytes go through a temp
						// file, which is deleted before the window opens.
						string tname = Path.GetTempFileName();
						FileWrite(tname, Convert.FromBase64String(tcsv[n]));
						Graph g = new Graph();
						g.FileIn(tname);
						File.Delete(tname);
						FormGraph f = new FormGraph(g);
							f.Init.Parent = (InitFile)SystemAction("GetInitParent");
							f.ShowDialog(ActiveForm);
					}
				}
				// Checked/Tested: GetData.SetField() not necessary
			} else {
				throw new Exception("Action \"ViewGraph\" - parameter missing");
			}
			}
			break;



		// Adds a linked immediate-product record under the illustration's parent, but only when
		// the stored DataIn has ProdImmIntegrate set; otherwise it throws. SetupMenu binds this
		// action only under the same flag. The type to add is taken from ProdImmTag.
		case "ADDIMMEDIATE": {
			ModuleData MyData = GetData(GetID());
			Packet Data = new Packet();
				Data.MarkupIn((string)MyData.GetField("DataIn"), "Packet");
			Packet DataOut = new Packet();
				DataOut.MarkupIn((string)MyData.GetField("DataOut"), "Packet");
			if (Data.GetBoolean("ProdImmIntegrate")) {
				AddImmediate(WhoIsParent(MyData.ID), Data.GetString("ProdImmTag"), Data, DataOut);
			} else {
				throw new Exception("Action \"AddImmediate\" - Invalid request");
			}
			// Checked/Tested: GetData.SetField() not necessary
			}
			break;


		// Deferred slot 1 follows the same pattern, guarded by ProdDef1Integrate. Passing 1 makes
		// AddDeferred read the ProdDef1 keys.
		case "ADDDEFERRED1": {
			ModuleData MyData = GetData(GetID());
			Packet Data = new Packet();
				Data.MarkupIn((string)MyData.GetField("DataIn"), "Packet");
			Packet DataOut = new Packet();
				DataOut.MarkupIn((string)MyData.GetField("DataOut"), "Packet");
			if (Data.GetBoolean("ProdDef1Integrate")) {
				AddDeferred(WhoIsParent(MyData.ID), Data.GetString("ProdDef1Tag"), Data, DataOut, 1);
			} else {
				throw new Exception("Action \"AddDeferred1\" - Invalid request");
			}
			// Checked/Tested: GetData.SetField() not necessary
			}
			break;


		// Deferred slot 2 mirrors slot 1, with its own flag, tag and index 2.
		case "ADDDEFERRED2": {
			ModuleData MyData = GetData(GetID());
			Packet Data = new Packet();
				Data.MarkupIn((string)MyData.GetField("DataIn"), "Packet");
			Packet DataOut = new Packet();
				DataOut.MarkupIn((string)MyData.GetField("DataOut"), "Packet");
			if (Data.GetBoolean("ProdDef2Integrate")) {
				AddDeferred(WhoIsParent(MyData.ID), Data.GetString("ProdDef2Tag"), Data, DataOut, 2);
			} else {
				throw new Exception("Action \"AddDeferred2\" - Invalid request");
			}
			// Checked/Tested: GetData.SetField() not necessary
			}
			break;


		// Deferred slot 3 mirrors slot 1, with its own flag, tag and index 3.
		case "ADDDEFERRED3": {
			ModuleData MyData = GetData(GetID());
			Packet Data = new Packet();
				Data.MarkupIn((string)MyData.GetField("DataIn"), "Packet");
			Packet DataOut = new Packet();
				DataOut.MarkupIn((string)MyData.GetField("DataOut"), "Packet");
			if (Data.GetBoolean("ProdDef3Integrate")) {
				AddDeferred(WhoIsParent(MyData.ID), Data.GetString("ProdDef3Tag"), Data, DataOut, 3);
			} else {
				throw new Exception("Action \"AddDeferred3\" - Invalid request");
			}
			// Checked/Tested: GetData.SetField() not necessary
			}
			break;

		}
	}
	return result;
}

/// <summary>
/// Shows the setup dialog seeded from SplitSetup.Init under RPath. The file stores Hide flags, the
/// inverse of the dialog's Show flags. Only on OK are the flags inverted back, the file saved and
/// true returned. MakeTheDraw reloads the same file on every draw, so a change shows on the next
/// rendering.
/// </summary>
public override bool DoSetup() {
	bool ok = false;

	string fname = RPath + "SplitSetup.Init";
	InitFile init = new InitFile();
		init.Parent = (InitFile)SystemAction("GetInitParent");
		init.FileLoad(fname);

	FormSetup f = new FormSetup((float)SystemAction("GetFontFactor"));
		f.Text = "Setup " + Comment;
		f.Init.Parent = (InitFile)SystemAction("GetInitParent");
		f.ShowDiagram = !init.GetBoolean("HideDiagram");
		f.ShowCompare = !init.GetBoolean("HideCompare");
		f.ShowGraph = !init.GetBoolean("HideGraph");
		if (f.ShowDialog(ActiveForm) == DialogResult.OK) {
			init.TokenSet("HideDiagram", !f.ShowDiagram);
			init.TokenSet("HideCompare", !f.ShowCompare);
			init.TokenSet("HideGraph", !f.ShowGraph);
			init.FileSave(fname);
			ok = true;
		}

	return ok;
}

// Do not allow to remove or to cut
public override bool CanCut() {
	// Refuses every time and tells the user why; CanPaste does the same, so an illustration stays
	// under its person.
	MessageBox.Show(
		"The illustration cannot be moved because it is matched to the person.",
		"Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation
		);
	return false;
}

// Do not allow to paste
public override bool CanPaste() {
	MessageBox.Show(
		"The illustration cannot be moved because it is matched to the person.",
		"Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation
		);
	return false;
}

public override string MakeTheTag(ModuleData MyData) {
	// The tag text is Description, the same value used for TreeNode and sorting.
	return (string)MyData.GetField("Description");
}

/// <summary>
/// Renders the record in two passes. The first pass computes the canvas Size from the setup flags,
/// text widths and counts. The second calls Reset(size) and draws, in order: the header; either the
/// diagram or a list of amounts; either the comparison table or a one-line income summary; and
/// optionally a row of graph thumbnails. Each section's height added while sizing must be kept in
/// step with the vertical space its drawing pass uses.
/// </summary>
public override void MakeTheDraw(ModuleData MyData, ModuleDraw MyDraw) {
	// setup
	string fname = RPath + "SplitSetup.Init";
	InitFile init = new InitFile();
		init.Parent = (InitFile)SystemAction("GetInitParent");
		init.FileLoad(fname);
	// Each section is shown unless its Hide flag is set in the setup file.
	bool show_diagram = !init.GetBoolean("HideDiagram");
	bool show_compare = !init.GetBoolean("HideCompare");
	bool show_graph = !init.GetBoolean("HideGraph");
	// get the form definition
	Size size = Size.Empty;
	// get the form data
	Packet In = new Packet();
		In.MarkupIn((string)MyData.GetField("DataIn"), "Packet");
	Packet Out = new Packet();
		Out.MarkupIn((string)MyData.GetField("DataOut"), "Packet");
	// get the control value
	string Description = (string)MyData.GetField("Description");
	// convert
	DateTime DateOfProposal = In.GetDateTime("DateOfProposal");
		// The date is formatted as a two-digit month, two-digit day and four-digit year.
		string DateOfProposal_txt = DateOfProposal.ToString("MM/dd/yyyy");
	int SplitIncDelay = In.GetInt32("SplitIncDelay");
	int NumPeriods = In.GetInt32("NumPeriods");
		// ignoring YearsPeriod
	int TotalYears = Out.GetInt32("TotalYears");
	// NumSplit counts the ways the principal is split: the NumPeriods deferred products plus one
	// immediate product when SplitIncDelay is 0. NumPeriods 3 with no delay gives 4 and the title
	// "4-Way Split"; with a delay it stays 3.
	int NumSplit = NumPeriods;
		if (SplitIncDelay == 0) NumSplit += 1;
	string AccountDescribe = In.GetString("AccountDescribe");
	string AccountValue_txt = TextForm.SetDollar(In.GetDecimal("AccountValue"), 0);
	string ProdImmPrem_txt = TextForm.SetDollar(Out.GetDecimal("ProdImmPrem"), 0);
	string ProdDef1Prem_txt = TextForm.SetDollar(Out.GetDecimal("ProdDef1Prem"), 0);
	string ProdDef2Prem_txt = TextForm.SetDollar(Out.GetDecimal("ProdDef2Prem"), 0);
	string ProdDef3Prem_txt = TextForm.SetDollar(Out.GetDecimal("ProdDef3Prem"), 0);
		// ignoring "ProdDef1Val", ""ProdDef2Val", "ProdDef3Val"
	string ProdImmCompany = In.GetString("ProdImmCompany");
	string ProdImmProduct = In.GetString("ProdImmProduct");
	string ProdDef1Company = In.GetString("ProdDef1Company");
	string ProdDef1Product = In.GetString("ProdDef1Product");
	string ProdDef2Company = In.GetString("ProdDef2Company");
	string ProdDef2Product = In.GetString("ProdDef2Product");
	string ProdDef3Company = In.GetString("ProdDef3Company");
	string ProdDef3Product = In.GetString("ProdDef3Product");
	int AgeStart = Out.GetInt32("AgeStart");
	int AgeStop = Out.GetInt32("AgeStop");
	// Totals are read at index AgeExpire - 1 of the ATotal and STotal series; AgeExpire 85 reads
	// index 84.
	string AccountTotal_txt = TextForm.SetDollar(Out.GetDecimal("ATotal", Out.GetInt32("AgeExpire") - 1), 0);
	string SplitTotal_txt = TextForm.SetDollar(Out.GetDecimal("STotal", Out.GetInt32("AgeExpire") - 1), 0);
	// ignoring "IncomeTax"
	string title1_txt = NumSplit.ToString() + "-Way Split";
	// Summary line shown when the comparison table is hidden, e.g. "$500,000 Total After-Tax
	// Income Over 25 Years" built from SplitTotal_txt and TotalYears.
	string title2_txt = SplitTotal_txt + " Total After-Tax Income Over " + TotalYears.ToString() + " Years";
	// graphs counts comma-separated names in GraphList and is used only for the width. The drawing
	// pass instead iterates the entries of TheGraphs.
	int graphs = 0;
		string GraphList = Out.GetString("GraphList");
		if (GraphList.Length > 0) graphs = GraphList.Split(',').Length;
	// below - values for computation
	string title = Comment;

			// 120 by 58 is the minimum canvas. Each Math.Max below widens it to fit a value drawn
			// at x = 120 plus 4 of right padding; a Description measuring 200 needs 324.
			size.Width = 120; // 4(4)+455+4(4)
			size.Height = 58; // 4(4)+10 20 10 + 10 10
		// width
		size.Width = Math.Max(size.Width, 
			+ 4 + MyDraw.GetSize(title, MyDraw.FontHead, 18, FontStyle.Bold).Width + 4
			);
		// The value column starts at x = 120, matching where the header values are drawn.
		size.Width = Math.Max(size.Width, 
			+ 120 + MyDraw.GetSize(Description, MyDraw.FontText, 16, FontStyle.Regular).Width + 4
			);
		size.Width = Math.Max(size.Width, 
			+ 120 + MyDraw.GetSize(DateOfProposal_txt, MyDraw.FontText, 16, FontStyle.Regular).Width + 4
			);
		// The diagram needs a fixed width of 496 and adds 114 to the height. The list alternative
		// adds 38 plus 14 per split row, so NumSplit 4 adds 38 + 56 = 94, with amounts
		// right-aligned at x = 340.
		if (show_diagram) {
			size.Width = Math.Max(size.Width, 
				// (2)+464(6)+(2)
				496
				);
			// +16 +16 +66(6)
			size.Height += 114;
		} else {
			size.Width = Math.Max(size.Width, 
				+ 120 + MyDraw.GetSize(AccountValue_txt, MyDraw.FontText, 16, FontStyle.Regular).Width + 4
				);
			size.Width = Math.Max(size.Width, 
				340
				);
			// +16 +16 split(*14)	+18(*13 +13(mid))
			size.Height += 38 + NumSplit * 14;
		}
		// The comparison table needs a width of 472 and adds 86 to the height. Without it, only
		// the summary line at x = 120 is measured and adds 20.
		if (show_compare) {
			size.Width = Math.Max(size.Width, 
				// 120+336	15*23	70 15 threes
				472
				);
			// +15 +13 	+66(*13 +13(table) +13(labels) +13(titles))
			size.Height += 86;
		} else {
			size.Width = Math.Max(size.Width, 
				+ 120 + MyDraw.GetSize(title2_txt, MyDraw.FontText, 16, FontStyle.Regular).Width + 4
				);
			// +16
			size.Height += 20;
		}
		// Each graph takes an 88-wide slot, 80 drawn plus an 8 gap, after a left margin of 4.
		// Three graphs need 4 + 264 = 268; 68 of height covers the 60-high images and their
		// padding.
		if (show_graph) {
			size.Width = Math.Max(size.Width, 
				// 20+ graphs*80 + 20
				4 + 88 * graphs
				);
			// +16 +16 +12(60) +20
			size.Height += 68;
		}
	// artwork
	Point pt = Point.Empty;
	Point pt1 = Point.Empty;
	Point pt2 = Point.Empty;
		// Reset takes the size from the first pass; everything after it is drawn at absolute
		// coordinates.
		MyDraw.Reset(size);

		pt.X = 4; pt.Y = 4;
		MyDraw.PutHead(title, pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 18, FontStyle.Bold);
		pt.X = 4; pt.Y = 22;
		MyDraw.PutText("Description:", pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 16, FontStyle.Bold);
		pt.Y += 16;
		MyDraw.PutText("Date:", pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 16, FontStyle.Bold);
		pt.Y += 16;
		pt.X = 120; pt.Y = 22;
		MyDraw.PutText(Description, pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 16, FontStyle.Regular);
		pt.Y += 16;
		MyDraw.PutText(DateOfProposal_txt, pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 16, FontStyle.Regular);
		pt.Y += 16;
		// base_y marks the top of the next section. Each section restarts pt from it, and base_y
		// is moved below the section once it is drawn.
		int base_y = pt.Y;

		// The centre box o sits at x = 246, 26 below base_y. The satellite points o1 to o4 are
		// placed by NumPeriods and by SplitIncDelay. With no delay, o1 is the immediate product
		// and o2 to o4 hold deferred 1 to 3. With a delay, o1 stays empty and only the deferred
		// slots are placed. A NumPeriods outside 1 to 3 leaves every satellite empty, so only the
		// centre box is drawn.
		if (show_diagram) {
				pt.X = 0; pt.Y = base_y;
			Size size2 = new Size(120, 44);
				Point o = new Point(pt.X + 123 * 2, pt.Y + 26);
				Point o1 = Point.Empty;
				Point o2 = Point.Empty;
				Point o3 = Point.Empty;
				Point o4 = Point.Empty;
			if (SplitIncDelay == 0) {
			switch (NumPeriods) {
			case 1:
				o1 = new Point(pt.X + 132, pt.Y + 80);
				o2 = new Point(pt.X + 180 * 2, pt.Y + 80);
				break;
			case 2:
				o1 = new Point(pt.X + 84, pt.Y + 66);
				o2 = new Point(pt.X + 123 * 2, pt.Y + 88);
				o3 = new Point(pt.X + 102 * 4, pt.Y + 66);
				break;
			case 3:
				o1 = new Point(pt.X + 64, pt.Y + 54);
				o2 = new Point(pt.X + 90 * 2, pt.Y + 88);
				o3 = new Point(pt.X + 104 * 3, pt.Y + 88);
				o4 = new Point(pt.X + 107 * 4, pt.Y + 54);
				break;
			}
			} else {
			switch (NumPeriods) {
			case 1:
				o2 = new Point(pt.X + 123 * 2, pt.Y + 88);
				break;
			case 2:
				o2 = new Point(pt.X + 84, pt.Y + 66);
				o3 = new Point(pt.X + 102 * 4, pt.Y + 66);
				break;
			case 3:
				o2 = new Point(pt.X + 84, pt.Y + 66);
				o3 = new Point(pt.X + 123 * 2, pt.Y + 88);
				o4 = new Point(pt.X + 102 * 4, pt.Y + 66);
				break;
			}
			}
			// Formatting tokens in ~...~ are passed to LinkAdd with the hover text. t1 labels the
			// centre box; t2 and t3 prefix the company and product lines of each satellite.
			string t0 = @"~Font,Microsoft Sans Serif,12,true,false,false~";
			string tf = @"~Font,Microsoft Sans Serif,12,false,false,false~";
			string tx = @"~YTab,-1~~XTab,0~";
			string t1 = tx + t0 + "Description:"	+ @"~XTab,80~" + tf;
			string t2 = tx + t0 + "Company:"	+ @"~XTab,72~" + tf;
			string t3 = tx + t0 + "Product:"	+ @"~XTab,72~" + tf;
			// Unused slots stay Point.Empty, which IsEmpty detects. Each used slot draws a line
			// from the centre, a 120 by 44 oval centred on its point, the premium above the label,
			// and a link showing company and product.
			if (!o1.IsEmpty) {
				MyDraw.PutLine(o, o1, 4);
				Rectangle o1r = new Rectangle(o1.X - size2.Width / 2, o1.Y - size2.Height / 2, size2.Width, size2.Height);
				MyDraw.PutMat(DrawMatShape.Ell16, o1r, 0.75f);
				MyDraw.PutText(ProdImmPrem_txt, new Point(o1.X, o1.Y - 16), DrawTextXAlign.Center, DrawTextYAlign.Top, 16, FontStyle.Bold);
				MyDraw.PutText("Immediate Annuity", new Point(o1.X, o1.Y), DrawTextXAlign.Center, DrawTextYAlign.Top, 12, FontStyle.Regular);
				MyDraw.LinkAdd(o1r, t2 + ProdImmCompany + t3 + ProdImmProduct, string.Empty);
			}
			if (!o2.IsEmpty) {
				MyDraw.PutLine(o, o2, 4);
				Rectangle o2r = new Rectangle(o2.X - size2.Width / 2, o2.Y - size2.Height / 2, size2.Width, size2.Height);
				MyDraw.PutMat(DrawMatShape.Ell16, o2r, 0.75f);
				MyDraw.PutText(ProdDef1Prem_txt, new Point(o2.X, o2.Y - 16), DrawTextXAlign.Center, DrawTextYAlign.Top, 16, FontStyle.Bold);
				MyDraw.PutText("Deferred Annuity", new Point(o2.X, o2.Y), DrawTextXAlign.Center, DrawTextYAlign.Top, 12, FontStyle.Regular);
				MyDraw.LinkAdd(o2r, t2 + ProdDef1Company + t3 + ProdDef1Product , string.Empty);
			}
			if (!o3.IsEmpty) {
				MyDraw.PutLine(o, o3, 4);
				Rectangle o3r = new Rectangle(o3.X - size2.Width / 2, o3.Y - size2.Height / 2, size2.Width, size2.Height);
				MyDraw.PutMat(DrawMatShape.Ell16, o3r, 0.75f);
				MyDraw.PutText(ProdDef2Prem_txt, new Point(o3.X, o3.Y - 16), DrawTextXAlign.Center, DrawTextYAlign.Top, 16, FontStyle.Bold);
				MyDraw.PutText("Deferred Annuity", new Point(o3.X, o3.Y), DrawTextXAlign.Center, DrawTextYAlign.Top, 12, FontStyle.Regular);
				MyDraw.LinkAdd(o3r, t2 + ProdDef2Company + t3 + ProdDef2Product, string.Empty);
			}
			if (!o4.IsEmpty) {
				MyDraw.PutLine(o, o4, 4);
				Rectangle o4r = new Rectangle(o4.X - size2.Width / 2, o4.Y - size2.Height / 2, size2.Width, size2.Height);
				MyDraw.PutMat(DrawMatShape.Ell16, o4r, 0.75f);
				MyDraw.PutText(ProdDef3Prem_txt, new Point(o4.X, o4.Y - 16), DrawTextXAlign.Center, DrawTextYAlign.Top, 16, FontStyle.Bold);
				MyDraw.PutText("Deferred Annuity", new Point(o4.X, o4.Y), DrawTextXAlign.Center, DrawTextYAlign.Top, 12, FontStyle.Regular);
				MyDraw.LinkAdd(o4r, t2 + ProdDef3Company + t3 + ProdDef3Product, string.Empty);
			}
			// render at end for precedence
			Rectangle or = new Rectangle(o.X - size2.Width / 2, o.Y - size2.Height / 2, size2.Width, size2.Height);

			// The centre box is drawn after all satellite lines, so it sits on top of their ends.
			MyDraw.PutMat(DrawMatShape.Box16, or);
			MyDraw.PutText(AccountValue_txt, new Point(o.X, o.Y - 16), DrawTextXAlign.Center, DrawTextYAlign.Top, 16, FontStyle.Bold);
			MyDraw.PutText("Principal", new Point(o.X, o.Y), DrawTextXAlign.Center, DrawTextYAlign.Top, 14, FontStyle.Regular);
			MyDraw.LinkAdd(or, t1 + AccountDescribe, string.Empty);
			// pt.Y moves below the diagram so the next section starts beneath it.
			pt.Y += 112;

		} else {
			// Fallback list. Labels "Principal:" and the split title go at x = 4, and one product
			// label per split row goes at x = 120. The order is the immediate row only when
			// SplitIncDelay is 0, then deferred 1, then deferred 2 if NumPeriods > 1, then
			// deferred 3 if NumPeriods > 2.
			pt.X = 4; pt.Y = base_y;
				pt.Y += 4;
			MyDraw.PutText("Principal:", pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 16, FontStyle.Bold);
				pt.Y += 16;
				pt.Y += 4;
			MyDraw.PutText(title1_txt + ":", pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 16, FontStyle.Bold);
				pt.X = 120;
			if (SplitIncDelay == 0) // We'll show "Immediate Annuity"
				{ MyDraw.PutText("Immediate Annuity:", pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 14, FontStyle.Bold); pt.Y += 14; }
			MyDraw.PutText("Deferred Annuity:", pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 14, FontStyle.Bold);
				pt.Y += 14;
				if (NumPeriods > 1) {
			MyDraw.PutText("Deferred Annuity:", pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 14, FontStyle.Bold);
				pt.Y += 14;
				if (NumPeriods > 2) {
			MyDraw.PutText("Deferred Annuity:", pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 14, FontStyle.Bold);
				pt.Y += 14;
				}}
				// The second column restarts from base_y so each amount, right-aligned at x = 340,
				// lines up with its label. The final pt.Y becomes the next base_y.
				pt.X = 120;
				pt.Y = base_y;
				pt.Y += 4;
			MyDraw.PutText(AccountValue_txt, pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 16, FontStyle.Regular);
				pt.Y += 16;
				pt.Y += 4;
				pt.X = 340;
			if (SplitIncDelay == 0) // We'll show "Immediate Annuity"
				{ MyDraw.PutText(ProdImmPrem_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 14, FontStyle.Regular); pt.Y += 14; }
			MyDraw.PutText(ProdDef1Prem_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 14, FontStyle.Regular);
				pt.Y += 14;
				if (NumPeriods > 1) {
			MyDraw.PutText(ProdDef2Prem_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 14, FontStyle.Regular);
				pt.Y += 14;
				if (NumPeriods > 2) {
			MyDraw.PutText(ProdDef3Prem_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 14, FontStyle.Regular);
				pt.Y += 14;
				}}
		}
		base_y = pt.Y;

		// The table compares the existing account (A series) with the split strategy (S series):
		// balance, annualized income and total after-tax income, each for year 1 at index AgeStart
		// and for the last year at AgeStop - 1. AgeStart 65 and AgeStop 90 read indexes 65 and 89.
		if (show_compare) {
			string YearOne_txt = "Year 1";
			string YearLast_txt = "Year " + TotalYears.ToString();
			string AccountBFirst_txt = TextForm.SetDollar(Out.GetDecimal("ABalance", AgeStart), 0);
			string AccountBLast_txt = TextForm.SetDollar(Out.GetDecimal("ABalance", AgeStop - 1), 0);
			string AccountIFirst_txt = TextForm.SetDollar(Out.GetDecimal("AInc", AgeStart), 0);
			string AccountILast_txt = TextForm.SetDollar(Out.GetDecimal("AInc", AgeStop - 1), 0);
			string AccountTFirst_txt = TextForm.SetDollar(Out.GetDecimal("ATotal", AgeStart), 0);
			string AccountTLast_txt = TextForm.SetDollar(Out.GetDecimal("ATotal", AgeStop - 1), 0);
			string SplitBFirst_txt = TextForm.SetDollar(Out.GetDecimal("SBalance", AgeStart), 0);
			string SplitBLast_txt = TextForm.SetDollar(Out.GetDecimal("SBalance", AgeStop - 1), 0);
			string SplitIFirst_txt = TextForm.SetDollar(Out.GetDecimal("SInc", AgeStart), 0);
			string SplitILast_txt = TextForm.SetDollar(Out.GetDecimal("SInc", AgeStop - 1), 0);
			string SplitTFirst_txt = TextForm.SetDollar(Out.GetDecimal("STotal", AgeStart), 0);
			string SplitTLast_txt = TextForm.SetDollar(Out.GetDecimal("STotal", AgeStop - 1), 0);
				pt.Y = base_y;
					pt.Y += 4;
				pt.X = 162;
				MyDraw.PutText("Existing Account", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 17, FontStyle.Bold);
				pt.X = 366;
				MyDraw.PutText("Annuity Product Strategy", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 17, FontStyle.Bold);
					pt.Y += 18;
				pt.X = 228;
				MyDraw.PutText("Total", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 13, FontStyle.Bold);
				pt.X = 432;
				MyDraw.PutText("Total", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 13, FontStyle.Bold);
					pt.Y += 13;
				pt.X = 162;
				MyDraw.PutText("Annualized", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 13, FontStyle.Bold);
				// 120 + 36 * 3 = 228, the same centre as the "Total" heading above.
				pt.X = 120 + 36 + 36 + 36; // nice
				MyDraw.PutText("After-Tax", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 13, FontStyle.Bold);
				pt.X = 366;
				MyDraw.PutText("Annualized", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 13, FontStyle.Bold);
				pt.X = 432;
				MyDraw.PutText("After-Tax", pt, DrawTextXAlign. Center, DrawTextYAlign.Top, 13, FontStyle.Bold);
					pt.Y += 13;
				pt.X = 96;
				MyDraw.PutText("Balance", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 13, FontStyle.Bold);
				pt.X = 162;
				MyDraw.PutText("Income", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 13, FontStyle.Bold);
				pt.X = 228;
				MyDraw.PutText("Income", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 13, FontStyle.Bold);
				// 120 + 120 + 36 + 24 = 300 centres "Balance" over the strategy's balance column.
				pt.X = 120 + 120 + 36 + (48 / 2); // nice
				MyDraw.PutText("Balance", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 13, FontStyle.Bold);
				pt.X = 366;
				MyDraw.PutText("Income", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 13, FontStyle.Bold);
				pt.X = 432;
				MyDraw.PutText("Income", pt, DrawTextXAlign.Center, DrawTextYAlign.Top, 13, FontStyle.Bold);
					pt.Y += 13;
				// The border spans x = 2 to 468, the table's full width, just below the headings.
				pt1.X = 2;
				pt1.Y = pt.Y;
				pt2.X = 468;
				pt2.Y = pt.Y;
				MyDraw.PutBorder(pt1, pt2);
				pt.X = 2;
				MyDraw.PutText(YearOne_txt, pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 12, FontStyle.Regular);
				pt.X = 132;
				MyDraw.PutText(AccountBFirst_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 12, FontStyle.Regular);
				pt.X = 192;
				MyDraw.PutText(AccountIFirst_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 12, FontStyle.Regular);
				pt.X = 264;
				MyDraw.PutText(AccountTFirst_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 12, FontStyle.Regular);
				pt.X = 336;
				MyDraw.PutText(SplitBFirst_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 12, FontStyle.Regular);
				// 120 + 120 + 48 + 108 = 396 is the right edge of the strategy income column.
				pt.X = 120 + 120 + 48 + 36 + 36 + 36; // nice
				MyDraw.PutText(SplitIFirst_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 12, FontStyle.Regular);
				pt.X = 468;
				MyDraw.PutText(SplitTFirst_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 12, FontStyle.Regular);
					pt.Y += 12;
				pt.X = 2;
				MyDraw.PutText(YearLast_txt, pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 12, FontStyle.Regular);
				pt.X = 132;
				MyDraw.PutText(AccountBLast_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 12, FontStyle.Regular);
				pt.X = 192;
				MyDraw.PutText(AccountILast_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 12, FontStyle.Regular);
				pt.X = 264;
				MyDraw.PutText(AccountTLast_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 12, FontStyle.Regular);
				pt.X = 336;
				MyDraw.PutText(SplitBLast_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 12, FontStyle.Regular);
				pt.X = 120 + 120 + 48 + 36 + 36 + 36; // nice
				MyDraw.PutText(SplitILast_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 12, FontStyle.Regular);
				pt.X = 468;
				MyDraw.PutText(SplitTLast_txt, pt, DrawTextXAlign.Right, DrawTextYAlign.Top, 12, FontStyle.Regular);
					pt.Y += 12;
		} else {
			// Without the table, a single line shows the title2 text at x = 120.
			pt.X = 4; pt.Y = base_y;
				pt.Y += 4;
			MyDraw.PutText("Income:", pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 16, FontStyle.Bold);
				pt.Y += 16;
				pt.X = 120;
				pt.Y = base_y;
				pt.Y += 4;
			MyDraw.PutText(title2_txt, pt, DrawTextXAlign.Left, DrawTextYAlign.Top, 16, FontStyle.Regular);
				pt.Y += 16;
		}
		base_y = pt.Y;

		// 80/60 or 60/45, padding of 4 and 8 (odd, extra pixel on top)
		if (show_graph) {
			// Each TheGraphs entry is decoded to a temp file and loaded, with labels, title and
			// legend turned off. It is rendered at 128 by 96 and placed scaled into an 80 by 60
			// slot at x = 4 + 88 * i. Its link sends "ViewGraph i" back to DoAction, so i must
			// match the entry order.
			string Graphs = (string)MyData.GetField("TheGraphs");
			if (Graphs.Length > 0) {
				string[] GraphData = Graphs.Split('\t');
				// One temp path is reused: each iteration recreates the file with FileWrite and
				// deletes it after loading.
				string t = Path.GetTempFileName();
				int width_send = 128;
				int height_send = 96;
				int width_draw = 80;
				int height_draw = 60;
				for (int n = GraphData.Length, i = 0; i < n; i++) {
					// render graph for preview and linking
					FileWrite(t, Convert.FromBase64String(GraphData[i]));
					Graph g = new Graph();
					g.FileIn(t);
					File.Delete(t);
					g.ModeLabel = 0;
					g.ModeTitle = 0;
					g.ModeLegend = 0;
					// Bitmap(width, height)
					Rectangle r = new Rectangle(4 + i * 88, base_y + 4, width_draw, height_draw);
					MyDraw.PutImage(g.Draw(width_send, height_send), true, true, r);
					MyDraw.LinkAdd(r, @"Click to view", @"ViewGraph " + i.ToString());
				}
			}
		}

}

/// <summary>
/// Opens the SplitForm dialog in output mode with packets built from the record and the parent's
/// Msys packet, and returns true only when the dialog ends with OK and the write-back completes.
/// Any exception from loading, the dialog or the write-back is shown in a message box and yields
/// false, so DoAdd does not save.
/// </summary>
public override bool OpenTheData(ModuleData MyData) {
	bool ok = false;
	// Data for the fields
	Packet Description = new Packet();
		Description["Description"] = MyData.GetField("Description");
	// Msys Setup
	Packet Msys = (Packet)ModuleAction(WhoIsParent(MyData.ID), "GetPacket");
	Packet Data = new Packet();
		Data.MarkupIn((string)MyData.GetField("DataIn"), "Packet");
	Packet DataOut = new Packet();
		//  MyData.GetField("DataOut") is derivative only!
	Packet DataOptPrint = new Packet();
		DataOptPrint.MarkupIn((string)MyData.GetField("DataOptPrint"), "Packet");
	Canvas GraphicImage = new Canvas();
	ArrayList list = new ArrayList();
	// by Value
	// Passed in to the Base, may be modified.
	InitFile init = (InitFile)SystemAction("GetInitParent");
	ProxySetup psys = (ProxySetup)SystemAction("GetProxySetup");
	StateList slist = (StateList)SystemAction("GetStateList");
	try {
		// SubBaseFormAction is passed as the callback, so the dialog can list addable systems and
		// forward other commands to the host.
		if (BaseFormLoad.Invoke(RPath, "SplitForm", ActiveForm, BaseFormMode.Output,
			Description, Msys, Data, DataOut, DataOptPrint, GraphicImage, list,
			init, psys, slist, new CallbackBaseFormAction(SubBaseFormAction)
			) == DialogResult.OK
			) {
			// Unpack the dialog box returns and validate
			MyData.SetField("Description", Description.GetString("Description"));
			// Each packet is written with the same <Packet> wrapper the readers in this class
			// parse.
			MyData.SetField("DataIn", "<Packet>\r\n" + Data.MarkupOut(false) + "</Packet>\r\n");
			MyData.SetField("DataOut", "<Packet>\r\n" + DataOut.MarkupOut(false) + "</Packet>\r\n");
			// 2.2.6
			MyData.SetField("DataOptPrint", "<Packet>\r\n" + DataOptPrint.MarkupOut(false) + "</Packet>\r\n");
			// Put to data field in binary format
				string tname = Path.GetTempFileName();
				string img64 = string.Empty;
			// The canvas is saved as JPEG to a temp file and stored in TheCanvas as base64, which
			// PREVIEW and GETSUBMIT read back.
			GraphicImage.ImageType = "JPEG";
			GraphicImage.FileOut(tname);
			img64 = Convert.ToBase64String(FileRead(tname));
			File.Delete(tname);
			MyData.SetField("TheCanvas", img64);
			// !!! Put to data field in binary format !!!
				img64 = string.Empty;
			// Graphs are joined with tabs and no leading tab, so two graphs give "A\tB". Base64
			// text holds no tab, so splitting on tab recovers each entry. An empty list stores an
			// empty string, which MakeTheDraw and VIEWGRAPH treat as having no graphs.
			for (int n = list.Count, i = 0; i < n; i++) {
					((Graph)list[i]).FileOut(tname);
				if (img64.Length > 0) img64 += '\t';
					img64 += Convert.ToBase64String(FileRead(tname));
				File.Delete(tname);
			}
			MyData.SetField("TheGraphs", img64);
			ok = true;
		}
	} catch (Exception e) {
		MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
	}
	return ok;
}

/// <summary>
/// Returns the file's bytes using one Read call of the full length, or an empty array when the file
/// does not exist.
/// </summary>
private byte[] FileRead(string fname) {
	byte[] raw = new byte[0];
	if (File.Exists(fname)) {
	FileStream f = new FileStream(fname, FileMode.Open, FileAccess.Read);
		int n = (int)f.Length;
		raw = new byte[n];
		f.Read(raw, 0, n);
		f.Close();
	}
	return raw;
}

private void FileWrite(string fname, byte[] data) {
	// FileMode.Create truncates an existing file, so a reused temp path never keeps bytes from an
	// earlier graph.
	FileStream f = new FileStream(fname, FileMode.Create, FileAccess.Write);
		int n = data.Length;
		f.Write(data, 0, n);
		f.Close();
}

// locals

private void SetupMenu() {
	// Rebuilds ListMenu from the current record: Preview, a separator, one Immediate entry always,
	// then one Deferred entry for each period up to NumPeriods, at most 3. An entry gets an action
	// and its product name in quotes only when its integrate flag is set; otherwise its action is
	// empty. For NumPeriods 2 with only ProdDef2Integrate set, Immediate and Deferred Annuity 1
	// have no action, and Deferred Annuity 2 is bound to AddDeferred2.
	ModuleData MyData = GetData(GetID());
		Packet Data = new Packet();
			Data.MarkupIn((string)MyData.GetField("DataIn"), "Packet");
	int NumPeriods = Data.GetInt32("NumPeriods");
	ListMenu.Clear();
		ListMenu.Add(new MyMenu("Preview", "Preview"));
		ListMenu.Add(new MyMenu("-", String.Empty));
	string cat = string.Empty;
	string act = string.Empty;
		cat += "Product Illustration|Immediate Annuity";
	if (Data.GetBoolean("ProdImmIntegrate")) {
		cat += @" """ + Data.GetString("ProdImmProduct") + @"""";
		act = "AddImmediate";
	}
		ListMenu.Add(new MyMenu(cat, act));
	if (NumPeriods >= 1) {
	cat = string.Empty;
		act = string.Empty;
		cat += "Product Illustration|Deferred Annuity 1";
	if (Data.GetBoolean("ProdDef1Integrate")) {
		cat += @" """ + Data.GetString("ProdDef1Product") + @"""";
		act = "AddDeferred1";
	}
		ListMenu.Add(new MyMenu(cat, act));
	}
	if (NumPeriods >= 2) {
	cat = string.Empty;
		act = string.Empty;
		cat += "Product Illustration|Deferred Annuity 2";
	if (Data.GetBoolean("ProdDef2Integrate")) {
		cat += @" """ + Data.GetString("ProdDef2Product") + @"""";
		act = "AddDeferred2";
	}
		ListMenu.Add(new MyMenu(cat, act));
	}
	if (NumPeriods >= 3) {
	cat = string.Empty;
		act = string.Empty;
		cat += "Product Illustration|Deferred Annuity 3";
	if (Data.GetBoolean("ProdDef3Integrate")) {
		cat += @" """ + Data.GetString("ProdDef3Product") + @"""";
		act = "AddDeferred3";
	}
		ListMenu.Add(new MyMenu(cat, act));
	}
}

/// <summary>
/// Asks the host to add a record of kind Type under IDParent. Its DataIn starts from the
/// ProdImmDataIn packet in the output, and Type, Premium and ModePay are then overwritten from this
/// illustration.
/// </summary>
private void AddImmediate(string IDParent, string Type, Packet data_in, Packet data_out) {
	Packet pckAdd = new Packet();
		pckAdd["ProductIndex"] = data_in.GetString("ProdImmIndex");
	Packet data_in2 = new Packet();
		data_in2.Import(data_out.GetPacket("ProdImmDataIn"));
		data_in2["Type"] = data_in.GetInt32("Type");
		data_in2["Premium"] = data_out.GetDecimal("ProdImmPrem");
		data_in2["ModePay"] = data_in.GetInt32("SplitIncMode");
	pckAdd["DataIn"] = data_in2;
	ModuleAdd(IDParent, Type, pckAdd);
}

/// <summary>
/// Works like AddImmediate, but with a fresh DataIn holding only Type and Premium. index selects
/// the keys: 2 reads ProdDef2Index and ProdDef2Prem.
/// </summary>
private void AddDeferred(string IDParent, string Type, Packet data_in, Packet data_out, int index) {
	Packet pckAdd = new Packet();
		pckAdd["ProductIndex"] = data_in.GetString("ProdDef" + index.ToString() + "Index");
	Packet data_in2 = new Packet();
		data_in2["Type"] = data_in.GetInt32("Type");
		data_in2["Premium"] = data_out.GetDecimal("ProdDef" + index.ToString() + "Prem");
	pckAdd["DataIn"] = data_in2;
	ModuleAdd(IDParent, Type, pckAdd);
}

/// <summary>
/// Builds a thumbnail document with heading Comment above a grid. Column 0 holds labels at a fixed
/// width of 120 and column 1 holds values. Row 3 holds a nested grid of split premiums in the same
/// order as the drawing's list, and row 4 holds a View link.
/// </summary>
private string SubmitThumb(ModuleData MyData) {
	ThumbStack TopWrap = new ThumbStack();

	TopWrap.Add(new ThumbHeading(Comment));

	ThumbGrid ContentWrap = new ThumbGrid();

	string Description_txt = "Description";
	
	string DateOfProposal_txt = "Date";
	
	string AccountValue_txt = "Principal";

	// prepare data
	Packet Data = new Packet();
		Data.MarkupIn((string)MyData.GetField("DataIn"), "Packet");
	Packet DataOut = new Packet();
		DataOut.MarkupIn((string)MyData.GetField("DataOut"), "Packet");
	// get the control value
	string Description = (string)MyData.GetField("Description");
	// convert
	DateTime DateOfProposal = Data.GetDateTime("DateOfProposal");
		string DateOfProposal_txt_Value = DateOfProposal.ToString("MM/dd/yyyy");
	string AccountValue_txt_Value = TextForm.SetDollar(Data.GetDecimal("AccountValue"), 0);
	int SplitIncDelay = Data.GetInt32("SplitIncDelay");
	int NumPeriods = Data.GetInt32("NumPeriods");
	int NumSplit = NumPeriods;
		if (SplitIncDelay == 0) NumSplit += 1;
	string title1_txt = NumSplit.ToString() + "-Way Split";
	string ProdImmPrem_txt_Value = TextForm.SetDollar(DataOut.GetDecimal("ProdImmPrem"), 0);
	string ProdDef1Prem_txt_Value = TextForm.SetDollar(DataOut.GetDecimal("ProdDef1Prem"), 0);
	string ProdDef2Prem_txt_Value = TextForm.SetDollar(DataOut.GetDecimal("ProdDef2Prem"), 0);
	string ProdDef3Prem_txt_Value = TextForm.SetDollar(DataOut.GetDecimal("ProdDef3Prem"), 0);

	string View_lbl = "View";
	string View_url = "View the document";
		
	ContentWrap.Set(new ThumbLabel(Description_txt), 0, 0);
	ContentWrap.Set(new ThumbLabel(DateOfProposal_txt), 0, 1);
	ContentWrap.Set(new ThumbLabel(AccountValue_txt), 0, 2);
	ContentWrap.Set(new ThumbLabel(title1_txt), 0, 3);
	ContentWrap.FixedWidth(0, 120);
	
	ContentWrap.Set(new ThumbText(Description), 1, 0);
	ContentWrap.Set(new ThumbText(DateOfProposal_txt_Value), 1, 1);
	ContentWrap.Set(new ThumbText(AccountValue_txt_Value), 1, 2);

	ThumbGrid SplitWrap = new ThumbGrid();
		int row = 0;
		// The row counter keeps the nested grid free of gaps when the immediate row is left out.
		if (SplitIncDelay == 0) {
	SplitWrap.Set(new ThumbText("Immediate Annuity", 12), 0, row);
	SplitWrap.Set(new ThumbText(ProdImmPrem_txt_Value, 12), 1, row, ThumbXAlign.Right, ThumbYAlign.Top);
			row += 1;
		}
	SplitWrap.Set(new ThumbText("Deferred Annuity", 12), 0, row);
	SplitWrap.Set(new ThumbText(ProdDef1Prem_txt_Value, 12), 1, row, ThumbXAlign.Right, ThumbYAlign.Top);
		row += 1;
		if (NumPeriods > 1) {
	SplitWrap.Set(new ThumbText("Deferred Annuity", 12), 0, row);
	SplitWrap.Set(new ThumbText(ProdDef2Prem_txt_Value, 12), 1, row, ThumbXAlign.Right, ThumbYAlign.Top);
		row += 1;
		if (NumPeriods > 2) {
	SplitWrap.Set(new ThumbText("Deferred Annuity", 12), 0, row);
	SplitWrap.Set(new ThumbText(ProdDef3Prem_txt_Value, 12), 1, row, ThumbXAlign.Right, ThumbYAlign.Top);
		row += 1;
		}}
	// Fixed widths of 120 and 80 keep the premium amounts in one right-aligned column.
	SplitWrap.FixedWidth(0, 120);
	SplitWrap.FixedWidth(1, 80);
	ContentWrap.Set(SplitWrap, 1, 3);
	
	ContentWrap.Set(new ThumbLink(View_lbl, View_url, View_lbl), 0, 4);

	TopWrap.Add(ContentWrap);
	return ThumbItem.DocumentOut(TopWrap);
}

/// <summary>
/// Flattens selected DataIn and DataOut values into one Packet and returns it as wrapped markup.
/// All three deferred slots are copied whatever NumPeriods is, and the totals read the AgeExpire -
/// 1 slot, as MakeTheDraw does.
/// </summary>
private string SubmitData(ModuleData MyData) {
	Packet pckData = new Packet();
	Packet In = new Packet();
		In.MarkupIn((string)MyData.GetField("DataIn"), "Packet");
	Packet Out = new Packet();
		Out.MarkupIn((string)MyData.GetField("DataOut"), "Packet");
	pckData["SplitIncDelay"] = In.GetInt32("SplitIncDelay");
	pckData["NumPeriods"] = In.GetInt32("NumPeriods");
	pckData["YearsPeriod"] = In.GetInt32("YearsPeriod");
	pckData["TotalYears"] = Out.GetInt32("TotalYears");
	pckData["AccountValue"] = In.GetDecimal("AccountValue");
	pckData["ProdImmPrem"] = Out.GetDecimal("ProdImmPrem");
	pckData["ProdDef1Prem"] = Out.GetDecimal("ProdDef1Prem");
	pckData["ProdDef2Prem"] = Out.GetDecimal("ProdDef2Prem");
	pckData["ProdDef3Prem"] = Out.GetDecimal("ProdDef3Prem");
	pckData["ProdDef1Val"] = Out.GetDecimal("ProdDef1Val");
	pckData["ProdDef2Val"] = Out.GetDecimal("ProdDef2Val");
	pckData["ProdDef3Val"] = Out.GetDecimal("ProdDef3Val");
	pckData["ProdImmCompany"] = In.GetString("ProdImmCompany");
	pckData["ProdImmProduct"] = In.GetString("ProdImmProduct");
	pckData["ProdDef1Company"] = In.GetString("ProdDef1Company");
	pckData["ProdDef1Product"] = In.GetString("ProdDef1Product");
	pckData["ProdDef2Company"] = In.GetString("ProdDef2Company");
	pckData["ProdDef2Product"] = In.GetString("ProdDef2Product");
	pckData["ProdDef3Company"] = In.GetString("ProdDef3Company");
	pckData["ProdDef3Product"] = In.GetString("ProdDef3Product");
	pckData["AccountTotal"] = Out.GetDecimal("ATotal", Out.GetInt32("AgeExpire") - 1);
	pckData["SplitTotal"] = Out.GetDecimal("STotal", Out.GetInt32("AgeExpire") - 1);
	return "<Packet>\r\n" + pckData.MarkupOut(false) + "</Packet>\r\n";
}

} // ModSplit
} // namespace
