/*
 * Fills an RTF proposal template with client, agent, account and annuity figures, renders it onto
 * a Canvas, and then writes a footer on each numbered page. DoPrint picks a template from an
 * embedded resource by income delay and period count. It extracts that template, plus any logo,
 * watermark and graph images, to temporary files. It then replaces $-tokens through one Template
 * object, builds a tilde-separated year-by-year ledger table, and renders the result. Every
 * temporary file is deleted in a finally block. The private fields hold per-call state that
 * DoPrint sets at its start and reads again in its footer loop.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using Library;

namespace SplitPrint
{
	/// <summary>
	/// Inherited VNum, Comment and RPath are set in the constructor; RPath is the prefix for every
	/// resource, graph plug-in and file path used in DoPrint.
	/// </summary>
	public class SplitPrint : BasePrint
	{
		/// <summary>
		/// Proposal date formatted as "MMMM d, yyyy"; it goes both into $ProposalDate and into the
		/// "Printed" line of every footer.
		/// </summary>
		string PropDate;
		/// <summary>
		/// Dotted version stamp shown through $ProposalVersion and at the right of every footer.
		/// </summary>
		string PropVersion;

		/// <summary>
		/// Ages read from DataOut; the ledger loop runs ii from AgeStart up to AgeExpire - 1, and
		/// AgeExpire - 1 also indexes the final account totals.
		/// </summary>
		int AgeStart;
		int AgeStop;
		int AgeExpire;

		/// <summary>
		/// Contract type read from DataIn; it indexes QualList, so only 0 or 1 works, and any other
		/// value throws IndexOutOfRangeException.
		/// </summary>
		int Type;

		/// <summary>
		/// PageFrom and PageTo are the first and last canvas pages this call draws. PagePre and
		/// PagePost count the leading and trailing pages that get no footer; the cover raises
		/// PagePre, and PagePost stays 0.
		/// </summary>
		int PageFrom;
		int PageTo;
		int PagePre;
		int PagePost;

		public SplitPrint()
		{
			AssemblyInfo myinfo = new AssemblyInfo();
			VNum = myinfo.Version.ToString();
			Comment = myinfo.Description;
			RPath = myinfo.RPath;
			// VNum is assigned "5" last, so that value, not the assembly version, goes into
			// PropVersion.
			VNum = "5";
		}

		/// <summary>
		/// Takes person, input, computed output and option packets, and draws the finished proposal
		/// onto TheCanvas after any pages it already holds. It throws if no page section is
		/// switched on.
		/// </summary>
		public override void DoPrint(Packet DataPerson,Packet DataIn,Packet DataOut,Packet DataOption,Canvas TheCanvas)
		{
			string[] SexList = {"Male","Female"};
			string[] QualList = {"Non-Qualified","Qualified"};
			string[] ModeList = {"Annual","Semi-Annual","Quarterly","Monthly"};
			string[] ModeText = {"Years","Half-Years","Quarters","Months"};
			// Payments per year for each mode index, kept in step with ModeList and ModeText; e.g.
			// index 3 (Monthly) gives 12.
			int[] ModeFactor = {1,2,4,12};

			// Every temporary file path goes into this list so that the finally block can delete
			// them all.
			ArrayList TempList = new ArrayList();

			// The page counters are fields, so they are reset here; otherwise a second call on the
			// same instance would start from the first call's counts.
			PagePre = 0;
			PagePost = 0;
			PropDate = DataIn.GetDateTime("DateOfProposal").ToString("MMMM d, yyyy");

			AgeStart = DataOut.GetInt32("AgeStart");
			AgeStop = DataOut.GetInt32("AgeStop");
			AgeExpire = DataOut.GetInt32("AgeExpire");

			Type = DataIn.GetInt32("Type");

			int ii;
			try
			{
			Template layout = new Template();
			ResLoad loader = new ResLoad();
			string ResName = "SplitPrint.NETRes";
			// GetTempFileName already creates the file, so it is registered before Extract runs;
			// the finally block then removes it even if extraction throws.
			string TempName = Path.GetTempFileName();
			TempList.Add(TempName);

			// The template is picked by name; e.g. SplitIncDelay 2 and NumPeriods 3 give
			// "Split_Delay_3.RTF", while delay 0 and 2 periods give "Split_2.RTF".
			string TemplateFile = "Split";
			if(DataIn.GetInt32("SplitIncDelay") > 0) TemplateFile += "_Delay";
			TemplateFile += "_" + DataIn.GetInt32("NumPeriods").ToString();
			TemplateFile += ".RTF";

			// A resource is addressed as RPath + resource name + "|" + entry name.
			loader.Extract(RPath + ResName + "|" + TemplateFile,TempName);
			TemplateInfo TemplateData = layout.FileRead(TempName);

			string TemplateVersion = string.Empty;
			if(TemplateData.Comments.TestValue("VNum")) TemplateVersion = "." + TemplateData.Comments.GetString("VNum");
			PropVersion = DataIn.GetString("Version") + "." + DataOut.GetString("Version") + "." + VNum + TemplateVersion;
			// A StampOutput value replaces the whole computed stamp.
			if(DataIn.TestValue("StampOutput")) PropVersion = DataIn.GetString("StampOutput");

			string LogoName = TemplateData.Comments.GetString("Logo");
			// An empty Logo comment skips extraction, and $Logo is left unsubstituted.
			if(LogoName.Length > 0)
			{
				string LogoTemp = Path.GetTempFileName();
				TempList.Add(LogoTemp);
				loader.Extract(RPath + ResName + "|" + LogoName,LogoTemp);
				// The extracted file's path is passed through CanvasEscape.Out, and then each
				// backslash is doubled before it is set as the token value.
				layout.SubToken("$Logo",CanvasEscape.Out(LogoTemp).Replace("\\","\\\\"));
			}

			string WatermarkName = TemplateData.Comments.GetString("Watermark");
			if(WatermarkName.Length > 0)
			{
				string WatermarkTemp = Path.GetTempFileName();
				TempList.Add(WatermarkTemp);
				loader.Extract(RPath + ResName + "|" + WatermarkName,WatermarkTemp);
				layout.SubToken("$Watermark",CanvasEscape.Out(WatermarkTemp).Replace("\\","\\\\"));
			}

			layout.SubToken("$CNameFirst",DataPerson.GetString("ClientNameFirst"));
			layout.SubToken("$CNameMiddle",DataPerson.GetString("ClientNameMiddle"));
			layout.SubToken("$CNameLast",DataPerson.GetString("ClientNameLast"));
			layout.SubToken("$ClientName",DataPerson.GetString("ClientName"));
			// Conditional substitutes only nonblank data, unlike the plain SubToken calls around
			// it, which substitute even empty strings.
			Conditional(layout,"$CAddress",DataPerson.GetString("ClientAddress"));
			Conditional(layout,"$CCity",DataPerson.GetString("ClientCity"));
			layout.SubToken("$CStateCode",DataPerson.GetString("ClientStateCode"));
			layout.SubToken("$CStateName",DataPerson.GetString("ClientStateName"));
			Conditional(layout,"$CZip",DataPerson.GetString("ClientZip"));
			// The locale is empty whenever the city is empty, so $CLocale is then left
			// unsubstituted.
			Conditional(layout,"$CLocale",GetLocale(DataPerson.GetString("ClientCity"),DataPerson.GetString("ClientStateCode"),DataPerson.GetString("ClientZip")));
			layout.SubToken("$CDOB",DataPerson.GetDateTime("ClientDOB").ToString("MMMM d, yyyy"));
			layout.SubToken("$CAge",AgeStart.ToString());
			// ClientSex must be 0 or 1 to index SexList.
			layout.SubToken("$CSex",SexList[DataPerson.GetInt32("ClientSex")]);

			layout.SubToken("$ANameFirst",DataPerson.GetString("AgentNameFirst"));
			layout.SubToken("$ANameMiddle",DataPerson.GetString("AgentNameMiddle"));
			layout.SubToken("$ANameLast",DataPerson.GetString("AgentNameLast"));
			layout.SubToken("$AName",DataPerson.GetString("AgentName"));
			Conditional(layout,"$AAgency",DataPerson.GetString("AgentAgency"));
			Conditional(layout,"$AAddress",DataPerson.GetString("AgentAddress"));
			Conditional(layout,"$ACity",DataPerson.GetString("AgentCity"));
			layout.SubToken("$AStateCode",DataPerson.GetString("AgentStateCode"));
			layout.SubToken("$AStateName",DataPerson.GetString("AgentStateName"));
			Conditional(layout,"$AZip",DataPerson.GetString("AgentZip"));
			Conditional(layout,"$ALocale",GetLocale(DataPerson.GetString("AgentCity"),DataPerson.GetString("AgentStateCode"),DataPerson.GetString("AgentZip")));
			Conditional(layout,"$APhone",DataPerson.GetString("AgentPhone"));
			Conditional(layout,"$AEMail",DataPerson.GetString("AgentEmail"));

			// Substituting an empty value is how flag tokens such as $HasBroker are switched on;
			// the token is set only when a broker name exists.
			if(DataPerson.GetString("BrokerName").Length > 0)
			{
				layout.SubToken("$HasBroker","");
			}

			string License = DataPerson.GetString("AgentLicense");
			// A whitespace-only license is skipped, leaving $ALicense unsubstituted.
			if(License.Trim().Length > 0)
			{
				layout.SubToken("$ALicense","License: " + License);
			}

			layout.SubToken("$ProposalDate",PropDate);
			layout.SubToken("$ProposalVersion",PropVersion);

			// These strings stay empty through DoPrint, so the concatenations below print the
			// input names, amounts and rates unchanged.
			string PCompany = string.Empty;
			string PProduct = string.Empty;
			string BCompany = string.Empty;
			string BProduct = string.Empty;
			string DCompany = string.Empty;
			string DProduct = string.Empty;
			string ECompany = string.Empty;
			string EProduct = string.Empty;

			string IncAnnuity = string.Empty;
			string AccAnnuity = string.Empty;

			decimal Inflation = DataIn.GetDecimal("RateInflation");
			// Precision finds the fewest decimals, up to 3, that represent the rate exactly.
			layout.SubToken("$RateInflation",TextForm.SetPercent(Inflation,Precision(Inflation,3)));

			decimal Tax = DataIn.GetDecimal("RateTax");
			layout.SubToken("$RateTax",TextForm.SetPercent(Tax,Precision(Tax,3)));

			layout.SubToken("$AccountDescribe",DataIn.GetString("AccountDescribe"));
			// Each bullet line starts with Spacer and Indent; ItalicOn and ItalicOff are the RTF
			// italic control words wrapped around each heading line.
			string Spacer = "______";
			string Indent = " \\{Bullet\\} ";
			string ItalicOn = "\\i1 ";
			string ItalicOff = "\\i0 ";

			ArrayList elist = new ArrayList();
			
			// A heading is added only when its array has at least one entry, so an empty array
			// adds nothing.
			if(DataIn.TestArray("AccountAdvantage"))
			{
				int len = DataIn.SizeArray("AccountAdvantage");
				if(len > 0)
				{
					elist.Add(ItalicOn + "Advantages" + ItalicOff);
					for(ii=0; ii<len; ii++)
					{
						elist.Add(Spacer + Indent + " " + DataIn.GetString("AccountAdvantage",ii));
					}
				}
			}
			
			if(DataIn.TestArray("AccountDisadvantage"))
			{
				int len = DataIn.SizeArray("AccountDisadvantage");
				if(len > 0)
				{
					elist.Add(ItalicOn + "Disadvantages" + ItalicOff);
					for(ii=0; ii<len; ii++)
					{
						elist.Add(Spacer + Indent + " " + DataIn.GetString("AccountDisadvantage",ii));
					}
				}
			}

			// Exactly ten slots, $AccountText00 to $AccountText09, are filled. For example, 3
			// advantages and 2 disadvantages make 7 lines, leaving slots 07 to 09 empty. Lines
			// past the tenth are dropped.
			for(ii=0; ii<10; ii++)
			{
				string data = string.Empty;
				if(ii < elist.Count) data = (string)elist[ii];
				layout.SubToken("$AccountText" + ii.ToString().PadLeft(2,'0'),data);
			}

			layout.SubToken("$ContractType",QualList[Type]);
			// Type 0 switches on $NonQualified and Type 1 switches on $Qualified; the QualList
			// lookup above has already thrown for any other value.
			switch(Type)
			{
				case 0:
				{
					layout.SubToken("$NonQualified","");
					break;
				}
				case 1:
				{
					layout.SubToken("$Qualified","");
					break;
				}
			}
			layout.SubToken("$AccountRate",TextForm.SetPercent(DataIn.GetDecimal("AccountRate"),3));
			layout.SubToken("$AccountValue",TextForm.SetDollar(DataIn.GetDecimal("AccountValue"),0));

			layout.SubToken("$AccountIncMode",ModeList[DataIn.GetInt32("AccountIncMode")]);
			// Type 0 shows a dollar amount and type 1 switches on the interest flag; any other
			// value sets neither token.
			switch(DataIn.GetInt32("AccountIncType"))
			{
				case 0:
				{
					layout.SubToken("$AccountIncAmount",TextForm.SetDollar(DataIn.GetDecimal("AccountIncAmount"),0));
					break;
				}
				case 1:
				{
					layout.SubToken("$AccountIncInt","");
					break;
				}
			}

			int SMode = DataIn.GetInt32("SplitIncMode");
			layout.SubToken("$SplitIncMode",ModeList[SMode]);
			layout.SubToken("$SplitIncAmount",TextForm.SetDollar(DataIn.GetDecimal("SplitIncAmount"),0));
			int SDelay = DataIn.GetInt32("SplitIncDelay");
			// $SplitIncDelay is set only for a positive delay, the same condition that chose the
			// "_Delay" template.
			if(SDelay > 0)
			{
				layout.SubToken("$SplitIncDelay",SDelay.ToString());
			}
			if(DataIn.GetBoolean("InflateIncome"))
			{
				layout.SubToken("$InflateIncome","");
			}

			int np = DataIn.GetInt32("NumPeriods");
			layout.SubToken("$NumPeriods",np.ToString());
			int yp = DataIn.GetInt32("YearsPeriod");
			layout.SubToken("$YearsPeriod",yp.ToString());

			int pt1Start = 0;
			int pt1Stop = 0;
			int pt2Start = 0;
			int pt2Stop = 0;
			int pt3Start = 0;
			int pt3Stop = 0;

			// Band 1 always starts at year 1, and each later band starts one year after the
			// previous band's stop. ProdDefNYears is used as the band's ending year, not its
			// length. For example, ProdDef1Years 5 and ProdDef2Years 10 give "Years 1-5" and
			// "Years 6-10". Bands beyond NumPeriods keep 0 for start and stop.
			pt1Start = 1;
			pt1Stop = DataOut.GetInt32("ProdDef1Years");
			layout.SubToken("$P1Start",pt1Start.ToString());
			layout.SubToken("$P1Stop",pt1Stop.ToString());
			layout.SubToken("$P1Band","Years " + pt1Start.ToString() + "-" + pt1Stop.ToString());

			if(np > 1)
			{
				pt2Start = pt1Stop + 1;
				pt2Stop = DataOut.GetInt32("ProdDef2Years");
				layout.SubToken("$P2Start",pt2Start.ToString());
				layout.SubToken("$P2Stop",pt2Stop.ToString());
				layout.SubToken("$P2Band","Years " + pt2Start.ToString() + "-" + pt2Stop.ToString());
				
				if(np > 2)
				{
					pt3Start = pt2Stop + 1;
					pt3Stop = DataOut.GetInt32("ProdDef3Years");
					layout.SubToken("$P3Start",pt3Start.ToString());
					layout.SubToken("$P3Stop",pt3Stop.ToString());
					layout.SubToken("$P3Band","Years " + pt3Start.ToString() + "-" + pt3Stop.ToString());
				}
			}

			// These three tokens are set for every period count, unlike the band tokens above.
			layout.SubToken("$Def1Years",DataOut.GetInt32("ProdDef1Years").ToString());
			layout.SubToken("$Def2Years",DataOut.GetInt32("ProdDef2Years").ToString());
			layout.SubToken("$Def3Years",DataOut.GetInt32("ProdDef3Years").ToString());

			int TotalYears = DataOut.GetInt32("TotalYears");
			layout.SubToken("$TotalYears",TotalYears.ToString());

			// With a delay, band 1 is not described as an account, so 2 periods describe one
			// account and 3 periods describe two. Without a delay, each period is one account.
			// Other counts leave $PayoutExplain unsubstituted.
			if(SDelay > 0)
			{
				switch(np)
				{
					case 2:
					{
						layout.SubToken("$PayoutExplain","a single account that starts in year " + pt2Start.ToString() + " and ends in year " + pt2Stop.ToString());
						break;
					}
					case 3:
					{
						layout.SubToken("$PayoutExplain","two separate accounts: one that starts in year " + pt2Start.ToString() + " and ends in year " + pt2Stop.ToString() + ", and another that starts in year " + pt3Start.ToString() + " and ends in year " + pt3Stop.ToString());
						break;
					}
				}
			}
			else
			{
				switch(np)
				{
					case 1:
					{
						layout.SubToken("$PayoutExplain","a single account that starts in year " + pt1Start.ToString() + " and ends in year " + pt1Stop.ToString());
						break;
					}
					case 2:
					{
						layout.SubToken("$PayoutExplain","two separate accounts: one that starts in year " + pt1Start.ToString() + " and ends in year " + pt1Stop.ToString() + ", and another that starts in year " + pt2Start.ToString() + " and ends in year " + pt2Stop.ToString());
						break;
					}
					case 3:
					{
						layout.SubToken("$PayoutExplain","three separate accounts: one that starts in year " + pt1Start.ToString() + " and ends in year " + pt1Stop.ToString() + ", another that starts in year " + pt2Start.ToString() + " and ends in year " + pt2Stop.ToString() + ", and another that starts in year " + pt3Start.ToString() + " and ends in year " + pt3Stop.ToString());
						break;
					}
				}
			}

			// The span is years per period times payments per year; e.g. YearsPeriod 5 with
			// Monthly mode (factor 12) gives "60 Months".
			layout.SubToken("$PayoutSpan",(yp * ModeFactor[SMode]).ToString() + " " + ModeText[SMode]);
			layout.SubToken("$FinalTarget",TextForm.SetDollar(DataOut.GetDecimal("FinalTarget"),0));
			if(DataIn.GetBoolean("InflateTarget"))
			{
				layout.SubToken("$InflateTarget","");
			}

			// This list holds at most 9 lines: 1 heading, 3 fixed bullets, the optional tax
			// bullet, the optional inflation bullet, 1 heading and 2 fixed bullets. It therefore
			// always fits the ten $SplitText slots.
			ArrayList SList = new ArrayList();
			SList.Add(ItalicOn + "Advantages" + ItalicOff);
			SList.Add(Spacer + Indent + " Safety of Principal");
			SList.Add(Spacer + Indent + " Available for Emergencies");
			SList.Add(Spacer + Indent + " Competitive Interest Rates");
			if(Type == 0)
			{
				SList.Add(Spacer + Indent + " Income is Tax Advantaged");
			}
			// The inflation bullet appears only when income inflates and the plan runs longer than
			// one period.
			if(TotalYears > yp && DataIn.GetBoolean("InflateIncome"))
			{
				SList.Add(Spacer + Indent + " Income May Increase Every " + yp.ToString() + " Years for " + TextForm.SetPercent(Inflation,Precision(Inflation,3)) + " Inflation");
			}
			SList.Add(ItalicOn + "Disadvantages" + ItalicOff);
			SList.Add(Spacer + Indent + " Penalty for Early Withdrawal");
			SList.Add(Spacer + Indent + " Not FDIC Insured");

			for(ii=0; ii<10; ii++)
			{
				string data = string.Empty;
				if(ii < SList.Count) data = (string)SList[ii];
				layout.SubToken("$SplitText" + ii.ToString().PadLeft(2,'0'),data);
			}

			// With a delay the count is NumPeriods; without one it is NumPeriods + 1.
			if(SDelay > 0)
			{
				layout.SubToken("$SplitNum",np.ToString());
			}
			else
			{
				layout.SubToken("$SplitNum",(np+1).ToString());
			}

			string Hold1 = string.Empty;
			layout.SubToken("$ImmCompany",DataIn.GetString("ProdImmCompany") + PCompany);
			layout.SubToken("$ImmProduct",DataIn.GetString("ProdImmProduct") + PProduct);
			layout.SubToken("$ImmType","Guaranteed Income Annuity");
			// The immediate annuity's purpose always describes band 1.
			layout.SubToken("$ImmPurpose","Income Years " + pt1Start.ToString() + "-" + pt1Stop.ToString());
			layout.SubToken("$ImmPrem",TextForm.SetDollar(DataOut.GetDecimal("ProdImmPrem"),0));
			layout.SubToken("$ImmInc",TextForm.SetDollar(DataOut.GetDecimal("ProdImmInc"),0) + IncAnnuity);
			layout.SubToken("$ImmRatio",TextForm.SetPercent(DataOut.GetDecimal("ProdImmRatio"),1));
			layout.SubToken("$ImmTax",TextForm.SetDollar(DataOut.GetDecimal("ProdImmTax"),0));
			layout.SubToken("$ImmNet",TextForm.SetDollar(DataOut.GetDecimal("ProdImmNet"),0));
			layout.SubToken("$ImmAnnInc",TextForm.SetDollar(DataOut.GetDecimal("ProdImmAnnInc"),0) + IncAnnuity);
			layout.SubToken("$ImmAnnTax",TextForm.SetDollar(DataOut.GetDecimal("ProdImmAnnTax"),0));
			layout.SubToken("$ImmAnnNet",TextForm.SetDollar(DataOut.GetDecimal("ProdImmAnnNet"),0));
			layout.SubToken("$ImmTotal",TextForm.SetDollar(DataOut.GetDecimal("ProdImmTotal"),0));

			decimal Val1 = DataOut.GetDecimal("ProdDef1Val");
			decimal GVal1 = DataOut.GetDecimal("ProdDef1GuarVal");
			decimal IRate1 = DataOut.GetDecimal("ProdDef1IRate");
			decimal GRate1 = DataOut.GetDecimal("ProdDef1GRate");

			layout.SubToken("$Def1Company",DataIn.GetString("ProdDef1Company") + BCompany);
			layout.SubToken("$Def1Product",DataIn.GetString("ProdDef1Product") + BProduct);
			// The Variable flag is checked last, so it wins over Indexed when both are set.
			string Type1 = "Traditional Fixed Annuity";
			if(DataIn.GetBoolean("ProdDef1Indexed")) Type1 = "Fixed Indexed Annuity";
			if(DataIn.GetBoolean("ProdDef1Variable")) Type1 = "Variable Annuity";
			layout.SubToken("$Def1Type",Type1);

			Hold1 = string.Empty;
			// Deferred product 1 pays band 2 when there are at least two periods. Otherwise its
			// purpose depends on whether it has a positive rider income.
			if(np > 1)
			{
				Hold1 = "Income Years " + pt2Start.ToString() + "-" + pt2Stop.ToString();
			}
			else
			{
				if(DataOut.GetDecimal("ProdDef1RiderInc") > 0M)
				{
					Hold1 = "Lifetime Income - " + DataOut.GetString("ProdDef1RiderName");
				}
				else
				{
					Hold1 = "Long-term Accumulation";
				}
			}
			layout.SubToken("$Def1Purpose",Hold1);

			// $Def1GRate is set only for a positive guaranteed rate. If the current and guaranteed
			// values match after rounding to whole dollars, the current rate is shown instead. For
			// example, 10000.40 and 9999.60 both round to 10000, so IRate1 is used.
			if(GRate1 > 0M)
			{
				if(Math.Round(Val1,0) == Math.Round(GVal1,0))
				{
					layout.SubToken("$Def1GRate",TextForm.SetPercent(IRate1,nDecimals(IRate1)));
				}
				else
				{
					layout.SubToken("$Def1GRate",TextForm.SetPercent(GRate1,nDecimals(GRate1)));
				}
			}
			layout.SubToken("$Def1IRate",TextForm.SetPercent(IRate1,nDecimals(IRate1)) + AccAnnuity);

			Hold1 = string.Empty;
			// Hold1 is rebuilt for the bonus line. " and " is added only when both bonuses are
			// positive, and $Def1BonusText gets "Includes " plus the pieces, or an empty string
			// when there is no bonus.
			if(DataOut.GetDecimal("ProdDef1PremBonus") > 0M)
			{
				layout.SubToken("$Def1PremBonus",TextForm.SetPercent(DataOut.GetDecimal("ProdDef1PremBonus"),nDecimals(DataOut.GetDecimal("ProdDef1PremBonus"))));
				if(Hold1.Length > 0) Hold1 += " and ";
				Hold1 += " " + TextForm.SetPercent(DataOut.GetDecimal("ProdDef1PremBonus"),nDecimals(DataOut.GetDecimal("ProdDef1PremBonus"))) + " Premium Bonus";
			}
			if(DataOut.GetDecimal("ProdDef1RateBonus") > 0M)
			{
				layout.SubToken("$Def1RateBonus",TextForm.SetPercent(DataOut.GetDecimal("ProdDef1RateBonus"),nDecimals(DataOut.GetDecimal("ProdDef1RateBonus"))));
				if(Hold1.Length > 0) Hold1 += " and ";
				Hold1 += " " + TextForm.SetPercent(DataOut.GetDecimal("ProdDef1RateBonus"),nDecimals(DataOut.GetDecimal("ProdDef1RateBonus"))) + " Interest Bonus";
			}
			layout.SubToken("$Def1BonusText",Hold1.Length > 0 ? "Includes " + Hold1 : string.Empty);

			layout.SubToken("$Def1TargVal",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1TargVal"),0));
			layout.SubToken("$Def1TargPrem",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1TargPrem"),0));
			layout.SubToken("$Def1Prem",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1Prem"),0));
			layout.SubToken("$Def1Val",TextForm.SetDollar(Val1,0));
			layout.SubToken("$Def1Inc",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1Inc"),0) + IncAnnuity);
			layout.SubToken("$Def1Ratio",TextForm.SetPercent(DataOut.GetDecimal("ProdDef1Ratio"),1));
			layout.SubToken("$Def1Tax",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1Tax"),0));
			layout.SubToken("$Def1Net",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1Net"),0));
			layout.SubToken("$Def1AnnInc",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1AnnInc"),0) + IncAnnuity);
			layout.SubToken("$Def1AnnTax",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1AnnTax"),0));
			layout.SubToken("$Def1AnnNet",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1AnnNet"),0));
			layout.SubToken("$Def1Total",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1Total"),0));
			// The guaranteed value, guaranteed income and rider tokens are set only when their
			// amounts are positive, so otherwise they stay unsubstituted.
			if(GVal1 > 0M)
			{
				layout.SubToken("$Def1GVal",TextForm.SetDollar(GVal1,0));
			}
			if(DataOut.GetDecimal("ProdDef1GuarInc") > 0M)
			{
				layout.SubToken("$Def1GInc",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1GuarInc"),0) + IncAnnuity);
			}
			if(DataOut.GetDecimal("ProdDef1RiderInc") > 0M)
			{
				layout.SubToken("$Def1RName",DataOut.GetString("ProdDef1RiderName"));
				layout.SubToken("$Def1RRate",TextForm.SetPercent(DataOut.GetDecimal("ProdDef1RiderRate"),2));
				layout.SubToken("$Def1RVal",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1RiderVal"),0));
				layout.SubToken("$Def1RInc",TextForm.SetDollar(DataOut.GetDecimal("ProdDef1RiderInc"),0));
			}

			// Deferred product 2 repeats the product 1 steps with its own keys, but its income
			// purpose is band 3, used when there are at least three periods.
			decimal Val2 = DataOut.GetDecimal("ProdDef2Val");
			decimal GVal2 = DataOut.GetDecimal("ProdDef2GuarVal");
			decimal IRate2 = DataOut.GetDecimal("ProdDef2IRate");
			decimal GRate2 = DataOut.GetDecimal("ProdDef2GRate");

			layout.SubToken("$Def2Company",DataIn.GetString("ProdDef2Company") + DCompany);
			layout.SubToken("$Def2Product",DataIn.GetString("ProdDef2Product") + DProduct);
			string Type2 = "Traditional Fixed Annuity";
			if(DataIn.GetBoolean("ProdDef2Indexed")) Type2 = "Fixed Indexed Annuity";
			if(DataIn.GetBoolean("ProdDef2Variable")) Type2 = "Variable Annuity";
			layout.SubToken("$Def2Type",Type2);

			Hold1 = string.Empty;
			if(np > 2)
			{
				Hold1 = "Income Years " + pt3Start.ToString() + "-" + pt3Stop.ToString();
			}
			else
			{
				if(DataOut.GetDecimal("ProdDef2RiderInc") > 0M)
				{
					Hold1 = "Lifetime Income - " + DataOut.GetString("ProdDef2RiderName");
				}
				else
				{
					Hold1 = "Long-term Accumulation";
				}
			}
			layout.SubToken("$Def2Purpose",Hold1);

			if(GRate2 > 0M)
			{
				if(Math.Round(Val2,0) == Math.Round(GVal2,0))
				{
					layout.SubToken("$Def2GRate",TextForm.SetPercent(IRate2,nDecimals(IRate2)));
				}
				else
				{
					layout.SubToken("$Def2GRate",TextForm.SetPercent(GRate2,nDecimals(GRate2)));
				}
			}
			layout.SubToken("$Def2IRate",TextForm.SetPercent(IRate2,nDecimals(IRate2)) + AccAnnuity);

			Hold1 = string.Empty;
			if(DataOut.GetDecimal("ProdDef2PremBonus") > 0M)
			{
				layout.SubToken("$Def2PremBonus",TextForm.SetPercent(DataOut.GetDecimal("ProdDef2PremBonus"),nDecimals(DataOut.GetDecimal("ProdDef2PremBonus"))));
				if(Hold1.Length > 0) Hold1 += " and ";
				Hold1 += " " + TextForm.SetPercent(DataOut.GetDecimal("ProdDef2PremBonus"),nDecimals(DataOut.GetDecimal("ProdDef2PremBonus"))) + " Premium Bonus";
			}
			if(DataOut.GetDecimal("ProdDef2RateBonus") > 0M)
			{
				layout.SubToken("$Def2RateBonus",TextForm.SetPercent(DataOut.GetDecimal("ProdDef2RateBonus"),nDecimals(DataOut.GetDecimal("ProdDef2RateBonus"))));
				if(Hold1.Length > 0) Hold1 += " and ";
				Hold1 += " " + TextForm.SetPercent(DataOut.GetDecimal("ProdDef2RateBonus"),nDecimals(DataOut.GetDecimal("ProdDef2RateBonus"))) + " Interest Bonus";
			}
			layout.SubToken("$Def2BonusText",Hold1.Length > 0 ? "Includes " + Hold1 : string.Empty);

			layout.SubToken("$Def2TargVal",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2TargVal"),0));
			layout.SubToken("$Def2TargPrem",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2TargPrem"),0));
			layout.SubToken("$Def2Prem",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2Prem"),0));
			layout.SubToken("$Def2Val",TextForm.SetDollar(Val2,0));
			layout.SubToken("$Def2Inc",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2Inc"),0) + IncAnnuity);
			layout.SubToken("$Def2Ratio",TextForm.SetPercent(DataOut.GetDecimal("ProdDef2Ratio"),1));
			layout.SubToken("$Def2Tax",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2Tax"),0));
			layout.SubToken("$Def2Net",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2Net"),0));
			layout.SubToken("$Def2AnnInc",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2AnnInc"),0) + IncAnnuity);
			layout.SubToken("$Def2AnnTax",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2AnnTax"),0));
			layout.SubToken("$Def2AnnNet",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2AnnNet"),0));
			layout.SubToken("$Def2Total",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2Total"),0));
			if(GVal2 > 0M)
			{
				layout.SubToken("$Def2GVal",TextForm.SetDollar(GVal2,0));
			}
			if(DataOut.GetDecimal("ProdDef2GuarInc") > 0M)
			{
				layout.SubToken("$Def2GInc",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2GuarInc"),0) + IncAnnuity);
			}
			if(DataOut.GetDecimal("ProdDef2RiderInc") > 0M)
			{
				layout.SubToken("$Def2RName",DataOut.GetString("ProdDef2RiderName"));
				layout.SubToken("$Def2RRate",TextForm.SetPercent(DataOut.GetDecimal("ProdDef2RiderRate"),2));
				layout.SubToken("$Def2RVal",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2RiderVal"),0));
				layout.SubToken("$Def2RInc",TextForm.SetDollar(DataOut.GetDecimal("ProdDef2RiderInc"),0));
			}

			// Deferred product 3 never gets an income band purpose; it is either rider lifetime
			// income or long-term accumulation.
			decimal Val3 = DataOut.GetDecimal("ProdDef3Val");
			decimal GVal3 = DataOut.GetDecimal("ProdDef3GuarVal");
			decimal IRate3 = DataOut.GetDecimal("ProdDef3IRate");
			decimal GRate3 = DataOut.GetDecimal("ProdDef3GRate");

			layout.SubToken("$Def3Company",DataIn.GetString("ProdDef3Company") + ECompany);
			layout.SubToken("$Def3Product",DataIn.GetString("ProdDef3Product") + EProduct);
			string Type3 = "Traditional Fixed Annuity";
			if(DataIn.GetBoolean("ProdDef3Indexed")) Type3 = "Fixed Indexed Annuity";
			if(DataIn.GetBoolean("ProdDef3Variable")) Type3 = "Variable Annuity";
			layout.SubToken("$Def3Type",Type3);

			Hold1 = string.Empty;
			if(DataOut.GetDecimal("ProdDef3RiderInc") > 0M)
			{
				Hold1 = "Lifetime Income - " + DataOut.GetString("ProdDef3RiderName");
			}
			else
			{
				Hold1 = "Long-term Accumulation";
			}
			layout.SubToken("$Def3Purpose",Hold1);

			if(GRate3 > 0M)
			{
				if(Math.Round(Val3,0) == Math.Round(GVal3,0))
				{
					layout.SubToken("$Def3GRate",TextForm.SetPercent(IRate3,nDecimals(IRate3)));
				}
				else
				{
					layout.SubToken("$Def3GRate",TextForm.SetPercent(GRate3,nDecimals(GRate3)));
				}
			}
			layout.SubToken("$Def3IRate",TextForm.SetPercent(IRate3,nDecimals(IRate3)) + AccAnnuity);

			Hold1 = string.Empty;
			if(DataOut.GetDecimal("ProdDef3PremBonus") > 0M)
			{
				layout.SubToken("$Def3PremBonus",TextForm.SetPercent(DataOut.GetDecimal("ProdDef3PremBonus"),nDecimals(DataOut.GetDecimal("ProdDef3PremBonus"))));
				if(Hold1.Length > 0) Hold1 += " and ";
				Hold1 += " " + TextForm.SetPercent(DataOut.GetDecimal("ProdDef3PremBonus"),nDecimals(DataOut.GetDecimal("ProdDef3PremBonus"))) + " Premium Bonus";
			}
			if(DataOut.GetDecimal("ProdDef3RateBonus") > 0M)
			{
				layout.SubToken("$Def3RateBonus",TextForm.SetPercent(DataOut.GetDecimal("ProdDef3RateBonus"),nDecimals(DataOut.GetDecimal("ProdDef3RateBonus"))));
				if(Hold1.Length > 0) Hold1 += " and ";
				Hold1 += " " + TextForm.SetPercent(DataOut.GetDecimal("ProdDef3RateBonus"),nDecimals(DataOut.GetDecimal("ProdDef3RateBonus"))) + " Interest Bonus";
			}
			layout.SubToken("$Def3BonusText",Hold1.Length > 0 ? "Includes " + Hold1 : string.Empty);

			layout.SubToken("$Def3TargVal",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3TargVal"),0));
			layout.SubToken("$Def3TargPrem",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3TargPrem"),0));
			layout.SubToken("$Def3Prem",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3Prem"),0));
			layout.SubToken("$Def3Val",TextForm.SetDollar(Val3,0));
			layout.SubToken("$Def3Inc",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3Inc"),0) + IncAnnuity);
			layout.SubToken("$Def3Ratio",TextForm.SetPercent(DataOut.GetDecimal("ProdDef3Ratio"),1));
			layout.SubToken("$Def3Tax",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3Tax"),0));
			layout.SubToken("$Def3Net",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3Net"),0));
			layout.SubToken("$Def3AnnInc",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3AnnInc"),0) + IncAnnuity);
			layout.SubToken("$Def3AnnTax",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3AnnTax"),0));
			layout.SubToken("$Def3AnnNet",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3AnnNet"),0));
			layout.SubToken("$Def3Total",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3Total"),0));
			if(GVal3 > 0M)
			{
				layout.SubToken("$Def3GVal",TextForm.SetDollar(GVal3,0));
			}
			if(DataOut.GetDecimal("ProdDef3GuarInc") > 0M)
			{
				layout.SubToken("$Def3GInc",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3GuarInc"),0) + IncAnnuity);
			}
			if(DataOut.GetDecimal("ProdDef3RiderInc") > 0M)
			{
				layout.SubToken("$Def3RName",DataOut.GetString("ProdDef3RiderName"));
				layout.SubToken("$Def3RRate",TextForm.SetPercent(DataOut.GetDecimal("ProdDef3RiderRate"),2));
				layout.SubToken("$Def3RVal",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3RiderVal"),0));
				layout.SubToken("$Def3RInc",TextForm.SetDollar(DataOut.GetDecimal("ProdDef3RiderInc"),0));
			}

			// Index AgeExpire - 1 is the last year the ledger loop prints, so these totals match
			// the table's final row.
			layout.SubToken("$AccountTotal",TextForm.SetDollar(DataOut.GetDecimal("ATotal",AgeExpire - 1),0));
			layout.SubToken("$SplitTotal",TextForm.SetDollar(DataOut.GetDecimal("STotal",AgeExpire - 1),0));

			// Each page flag equal to 1 switches on its section token. HasPage records whether any
			// section was switched on.
			bool HasPage = false;
			if(DataOption.GetInt32("PageCover") == 1)
			{
				HasPage = true;
				layout.SubToken("$PageCover","");
				// Only the cover adds to PagePre, which keeps it out of footer numbering.
				PagePre++;
			}

			if(DataOption.GetInt32("PageLedger") == 1)
			{
				HasPage = true;
				layout.SubToken("$PageLedger","");
				string glist = DataOut.GetString("GraphList");
				if(glist.Length > 0)
				{
					// GraphList is comma separated. Each name gets its own Graph, drawn through
					// the "SplitGraph" plug-in with theme 1 and with any "Layout"+name option from
					// DataOption.
					string[] graphs = glist.Split(',');
					int length = graphs.Length;
					for(ii=0; ii<length; ii++)
					{
						Graph graph = new Graph();
						Packet options = new Packet();
						options["Graph"] = graphs[ii];
						if(DataOption.TestValue("Layout" + graphs[ii])) options["Layout"] = DataOption.GetString("Layout" + graphs[ii]);
						options["Theme"] = 1;
						BaseGraphLoad.Invoke(RPath,"SplitGraph",DataPerson,DataIn,DataOut,options,graph);
						string newtemp = Path.GetTempFileName();
						TempList.Add(newtemp);
						// Each graph is drawn at 480 by 360 and saved as a BMP to a registered
						// temp file; the using block disposes the image once it is saved.
						using(Image drawn = graph.Draw(480,360)) drawn.Save(newtemp,System.Drawing.Imaging.ImageFormat.Bmp);
						layout.SubToken("$GraphFile" + graphs[ii],CanvasEscape.Out(newtemp).Replace("\\","\\\\"));
						layout.SubToken("$GraphText" + graphs[ii],graph.Description);
					}
				}
			}

			if(DataOption.GetInt32("PageReport") == 1)
			{
				HasPage = true;
				layout.SubToken("$PageReport","");
			}

			// Rendering stops here when no page flag was 1.
			if(!HasPage)
			{
				throw(new Exception("Empty output (\"Page...\" indicators all off)"));
			}

			layout.SubToken("$FilePath",CanvasEscape.Out(RPath).Replace("\\","\\\\"));

			// Page 1 holds 12 ledger lines and later pages hold 32. Each period prints YearsPeriod
			// rows plus one blank separator, so the counts are rounded down to whole multiples of
			// YearsPeriod + 1.
			int LinesPage1 = 12;
			int LinesPage2 = 32;
			int HoldLine1 = LinesPage1;
			int HoldLine2 = LinesPage2;
			if(SDelay > 0)
			{
				if(SDelay + 1 <= LinesPage1)
				{
					// With a delay, the delay rows and their separator come first. For example,
					// SDelay 2 and YearsPeriod 5 give 3 + (12 - 3) / 6 * 6 = 9 and 32 / 6 * 6 =
					// 30. A delay longer than 11 keeps 12 and 32.
					HoldLine1 = SDelay + 1 + (LinesPage1 - (SDelay + 1)) / (yp + 1) * (yp + 1);
					HoldLine2 = LinesPage2 / (yp + 1) * (yp + 1);
				}
			}
			else
			{
				// Without a delay, YearsPeriod 5 gives 12 / 6 * 6 = 12 and 30 for later pages.
				HoldLine1 = LinesPage1 / (yp + 1) * (yp + 1);
				HoldLine2 = LinesPage2 / (yp + 1) * (yp + 1);
			}
			layout.SubToken("$LinesPage1",HoldLine1.ToString());
			layout.SubToken("$LinesPage2",HoldLine2.ToString());

			// Every token is set before these calls run; the ledger table is built only afterward
			// and placed by DoTable("LEDGER").
			layout.DoLogic();
			layout.DoSub();

			layout.TableClear();
			int row = 0;
			for(ii=AgeStart; ii<AgeExpire; ii++)
			{
				string entry = string.Empty;
				// Each row is tilde separated: row number, age at the end of the year (ii + 1),
				// and then Balance, Inc, Tax, Net and Total for the A, S and G series, each as a
				// whole number.
				entry += (row + 1).ToString() + "~" + (ii+1).ToString();
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("ABalance",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("AInc",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("ATax",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("ANet",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("ATotal",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("SBalance",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("SInc",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("STax",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("SNet",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("STotal",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("GBalance",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("GInc",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("GTax",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("GNet",ii),0);
				entry += "~" + TextForm.SetReal(DataOut.GetDecimal("GTotal",ii),0);
				layout.TableEntry(entry);

				bool PeriodEnd = false;
				// Income years count from the end of the delay, so with SDelay 2 the second row
				// gives 0 and ends the delay block. YearsPeriod must be nonzero, or the modulo
				// below throws DivideByZeroException.
				int IncomeYear = row + 1 - SDelay;

				if(IncomeYear % yp == 0)
				{
					PeriodEnd = true;
				}

				// A blank row follows each period end except after the final ledger row.
				if(PeriodEnd && ii + 1 != AgeExpire)
				{
					layout.TableEntry(string.Empty);
				}

				row++;
			}

			layout.DoTable("LEDGER");

			// Drawing starts on the page after those the canvas already holds. Its size comes from
			// the template, and all four margins are 1440.
			PageFrom = TheCanvas.PageTotal;
			PageFrom++;
			TheCanvas.PageNumber = PageFrom;
			TheCanvas.SetPageSize(PageFrom,new Size(TemplateData.PageXSize,TemplateData.PageYSize));
			TheCanvas.MarginTop = 1440;
			TheCanvas.MarginBottom = 1440;
			TheCanvas.MarginLeft = 1440;
			TheCanvas.MarginRight = 1440;
			TheCanvas.MarginIndent = 0;
			layout.ToCanvas(TheCanvas);
			PageTo = TheCanvas.PageTotal;

			TheCanvas.MarginTop = 0;
			TheCanvas.MarginBottom = 0;
			TheCanvas.FontName = "Times New Roman";
			TheCanvas.FontSize = 11;
			TheCanvas.FontBold = false;
			TheCanvas.FontUnder = false;
			TheCanvas.FontItalic = false;
			TheCanvas.Justify = 1;
			// Footers skip the cover. For example, PageFrom 1, PageTo 6 and a cover (PagePre 1)
			// give 6 - 0 - 2 + 1 = 5 pages, numbered "Page 1 of 5" from canvas page 2.
			int SumPage = PageTo - PagePost - (PageFrom + PagePre) + 1;
			for(ii=0; ii<SumPage; ii++)
			{
				TheCanvas.PageNumber = PageFrom + PagePre + ii;
				TheCanvas.FontSize = 6;
				TheCanvas.FontBold = false;
				TheCanvas.FontItalic = false;
				// All three footer blocks start at the same CursorY and differ only in Justify 0,
				// 1 and 2, so they share one band at the bottom of the page.
				TheCanvas.CursorY = 11340;
				TheCanvas.Justify = 0;
				TheCanvas.PutText("Printed " + PropDate);
				TheCanvas.NewParagraph();
				TheCanvas.PutText("Presented by " + DataPerson.GetString("AgentName") + " " + DataPerson.GetString("AgentPhone"));
				TheCanvas.NewParagraph();
				TheCanvas.CursorY = 11340;
				TheCanvas.Justify = 1;
				TheCanvas.PutText("Page " + (ii + 1).ToString() + " of " + SumPage.ToString());
				TheCanvas.NewParagraph();
				TheCanvas.CursorY = 11340;
				TheCanvas.Justify = 2;	
				TheCanvas.PutText("Flexible Income Stream " + PropVersion);
				TheCanvas.NewParagraph();
				TheCanvas.PutText("Copyright " + DateTime.Today.Year + ", TelnoVio, Inc. All rights reserved.");
				TheCanvas.NewParagraph();
			}
			}
			finally
			{
			// Runs on success or on any exception, deleting the template, images and graphs listed
			// in TempList.
			int MaxFile = TempList.Count;
			for(ii=0; ii<MaxFile; ii++)
			{
				File.Delete((string)TempList[ii]);
			}
			}
		}

		/// <summary>
		/// Returns true when Extract completes. Any exception is swallowed and reported as false.
		/// </summary>
		bool ExtractImage(ResLoad loader,string sname,string tname)
		{
			bool result = false;
			try
			{
				loader.Extract(sname,tname);
				result = true;
			}
			catch{}
			return result;
		}

		//
		//	GetAddressLine - Formats address to eliminate commas with no addresses
		//
		string GetAddressLine(string d_address,string d_locale)
		{
			string result = string.Empty;
			result += d_address;
			// For example, an empty address and locale "City, ST" give just "City, ST", without a
			// leading comma.
			if(d_locale.Length > 0)
			{
				if(result.Length > 0) result += ", ";
				result += d_locale;
			}
			return result;
		}
		/// <summary>
		/// For example, "City", "ST" and "12345" give "City, ST  12345" with two spaces before the
		/// zip; an empty city gives an empty result even when state and zip are present.
		/// </summary>
		string GetLocale(string d_city,string d_state,string d_zip)
		{
			string result = string.Empty;
			if(d_city.Length > 0)
			{
				result += d_city + ", " + d_state;
				if(d_zip.Length > 0)
				{
					result += "  " + d_zip;
				}
			}
			return result;
		}

		// conditional text values
		void Conditional(Template layout,string tkey,string tdata)
		{
			// Blank or whitespace-only data leaves the token unsubstituted, instead of replacing
			// it with an empty string.
			if(tdata.Trim().Length > 0)
			{
				layout.SubToken(tkey,tdata);
			}
		}

		//
		//	Precision - Return number of decimal points in value
		//
		int Precision(decimal data,int max)
		{
			int result;
			// Tries 0, 1, ... decimals until rounding leaves the value unchanged, and returns max
			// if none does. For example, 0.05 with max 3 fails at 0 and 1 and returns 2.
			for(result=0; result<max; result++)
			{
				if(data == Math.Round(data,result)) break;
			}
			return result;
		}

		//
		//	nDecimals - Finds the minimum number of points to the right to get an accurate percentage
		//
		int nDecimals(decimal Rate)
		{
			int np;
			// Rates that are whole hundredths get 2 decimals and others get 3; e.g. 0.04 gives 4,
			// so 2, while 0.045 gives 4.5, so 3.
			if(Rate * 100 == System.Math.Round(Rate * 100))
			{
				np = 2;
			}
			else
			{
				np = 3;
			}
			return np;
		}

		//
		//	LineSplit - Word wrap routine
		//
		string[] LineSplit(string text,int wrap)
		{
			// Inserts tab breaks so that no run between tabs exceeds wrap characters, and then
			// splits on tabs. For example, wrap 5 turns "ab cdefg" into "ab" and "cdefg". Tabs
			// already in the text count as existing breaks.
			int last = -1;
			for(int ii=0,jj=text.Length; ii<jj; ii++)
			{
				if(text[ii] == ' ') last = ii;
				// Before any tab exists, LastIndexOf returns -1, so the distance is ii + 1.
				if(ii - text.LastIndexOf('\t') > wrap)
				{
					if(last == -1)
					{
						// With no space since the last break, a tab is inserted mid-word; ii and
						// jj are advanced past the longer text.
						text = text.Substring(0,ii) + '\t' + text.Substring(ii);
						ii++;
						jj++;
					}
					else
					{
						// Replacing the last space with a tab keeps the length the same, so the
						// loop bounds stay unchanged.
						text = text.Substring(0,last) + '\t' + text.Substring(last+1);
					}
					last = -1;
				}
			}
			return text.Split('\t');
		}
	}
}
