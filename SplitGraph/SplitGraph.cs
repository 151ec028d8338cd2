/*
 * Builds one chart from the person, input, output and option packets, after checking that the
 * requested graph name is listed in the output's GraphList. The option packet selects the layout
 * and theme. The output packet supplies the age range and the per-age columns. DoGraph fills three
 * series from either the A or the S columns. It then calls RowList, which uses the largest value
 * across both column sets to label the vertical axis.
 */
using System;
using System.Collections;
using System.Drawing;

using Library;

namespace SplitGraph
{
	public class SplitGraph : BaseGraph
	{
		private int AgeStart;
		private int AgeStop;
		private int AgeExpire;

		public SplitGraph() : base()
		{
			AssemblyInfo info = new AssemblyInfo();
			VNum = info.Version.ToString();
			Comment = info.Description;
			RPath = info.RPath;

			VNum = "1";
		}

		public override void DoGraph(Packet DataPerson, Packet DataIn, Packet DataOut, Packet DataOption, Graph TheGraph)
		{
			int row;
			string[] title;
			string graphName;
			int theme;
			decimal Rf, Rtax, AV, TotA, TotS;
			bool infl;
			string des;
			double maxY;

			TheGraph.Reset();
			TheGraph.ViewX = 0;
			TheGraph.ViewY = 0;
			TheGraph.TitleX = 0.5f;
			TheGraph.TitleY = 0.1f;
			TheGraph.LegendX = 0.8f;
			TheGraph.LegendY = 0.15f;

			// The name must be non-empty and must match a GraphList entry ignoring case. The list
			// is split on commas without trimming, so "X, Y" holds " Y" rather than "Y".
			graphName = DataOption.GetString("Graph").Trim();
			if(graphName.Length > 0)
			{
				string gList = DataOut.GetString("GraphList").Trim();
				if(gList.Length > 0)
				{
					if(Array.IndexOf(gList.ToUpper().Split(','), graphName.ToUpper()) == -1)
					{
						throw(new Exception("Graph \"" + graphName + "\" not available"));
					}
				}
				else
				{
					throw(new Exception("Graph \"" + graphName + "\" not available"));
				}
			}
			else
			{
				throw(new Exception("Invalid \"Graph\""));
			}

			if(DataOption.TestValue("Layout") == true)
			{
				TheGraph.Layout = DataOption.GetString("Layout");
			}

			theme = DataOption.GetInt32("Theme");
			// Theme 0 keeps whatever Reset left. Theme 1 sets a light backdrop with black text.
			// Any other value throws.
			switch(theme)
			{
				case(0):
					break;

				case(1):
					TheGraph.ColorOfMask = Color.FromArgb(255, 0, 255);
					TheGraph.BackdropFade(Color.White, Color.FromArgb(232, 232, 232));
					TheGraph.ColorOfLabel = Color.Black;
					TheGraph.ColorOfLegend = Color.Black;
					TheGraph.ColorOfTitle = Color.Black;
					break;

				default:
					throw(new Exception("Invalid \"Theme\""));
			}

			TheGraph.ColorOfBase = Color.FromArgb(96, 255, 96);

			title = new string[] { DataPerson.GetString("ClientName") };
			TheGraph.TitleText(title, 0.05f);

			AgeStart = DataOut.GetInt32("AgeStart");
			AgeStop = DataOut.GetInt32("AgeStop");
			AgeExpire = DataOut.GetInt32("AgeExpire");

			Rf = DataIn.GetDecimal("RateInflation");
			Rtax = DataIn.GetDecimal("RateTax");
			AV = DataIn.GetDecimal("AccountValue");
			// These totals come from the last plotted row, AgeExpire - 1, and are used only in the
			// description text.
			TotA = DataOut.GetDecimal("ATotal", AgeExpire - 1);
			TotS = DataOut.GetDecimal("STotal", AgeExpire - 1);
			infl = DataIn.GetBoolean("InflateIncome");

			des = string.Empty;
			maxY = 0;
			// The maximum is taken over both the A and the S columns whichever graph is drawn, so
			// both graphs get the same vertical scale.
			for(row = AgeStart; row < AgeExpire; row++)
			{
				maxY = Math.Max(maxY, DataOut.GetDouble("ATotal", row));
				maxY = Math.Max(maxY, DataOut.GetDouble("ABalance", row));
				maxY = Math.Max(maxY, DataOut.GetDouble("STotal", row));
				maxY = Math.Max(maxY, DataOut.GetDouble("SBalance", row));
			}

			// A name that passed the GraphList check but is neither case adds no series and leaves
			// the description empty.
			switch(graphName.ToUpper())
			{
				case("ACCOUNTINCOME"):
					// Output row r is plotted at age r + 1. For example, with AgeStart 65 and
					// AgeExpire 90, rows 65 to 89 appear at ages 66 to 90.
					TheGraph.DataAdd("Total After-Tax Income", (AgeStart + 1), AgeExpire, Color.FromArgb(255, 255, 96), 3);
					TheGraph.DataAdd("Annual After-Tax Income", (AgeStart + 1), AgeExpire, Color.FromArgb(96, 96, 255), 1);
					TheGraph.DataAdd("Account Balance", (AgeStart + 1), AgeExpire, Color.FromArgb(255, 96, 96), 1);

					for(row = AgeStart; row < AgeExpire; row++)
					{
						TheGraph.SetValue("Total After-Tax Income", (row + 1), DataOut.GetDouble("ATotal", row));
						TheGraph.SetValue("Annual After-Tax Income", (row + 1), DataOut.GetDouble("ANet", row));
						TheGraph.SetValue("Account Balance", (row + 1), DataOut.GetDouble("ABalance", row));
					}

					des += "This graph illustrates the total after-income of " + TextForm.SetDollar(TotA, 0);
					des += " generated from your " + TextForm.SetDollar(AV, 0) + " investment, assuming an income tax rate of " + TextForm.SetPercent(Rtax, 2);
					break;

				case("SPLITINCOME"):
					TheGraph.DataAdd("Total After-Tax Income", (AgeStart + 1), AgeExpire, Color.FromArgb(255, 255, 96), 3);
					TheGraph.DataAdd("Annual After-Tax Income", (AgeStart + 1), AgeExpire, Color.FromArgb(96, 96, 255), 1);
					TheGraph.DataAdd("Account Balance", (AgeStart + 1), AgeExpire, Color.FromArgb(255, 96, 96), 1);

					for(row = AgeStart; row < AgeExpire; row++)
					{
						TheGraph.SetValue("Total After-Tax Income", (row + 1), DataOut.GetDouble("STotal", row));
						TheGraph.SetValue("Annual After-Tax Income", (row + 1), DataOut.GetDouble("SNet", row));
						TheGraph.SetValue("Account Balance", (row + 1), DataOut.GetDouble("SBalance", row));
					}

					des += "This graph illustrates the total after-income of " + TextForm.SetDollar(TotS, 0);
					des += " generated from your " + TextForm.SetDollar(AV, 0) + " investment, assuming an income tax rate of " + TextForm.SetPercent(Rtax, 2);
					if(infl == true)
					{
						des += "  The income is automatically increased for an assumed inflation rate of " + TextForm.SetPercent(Rf, 2);
					}

					break;
			}

			TheGraph.AutoColumn();
			RowList(TheGraph, Math.Round(maxY, 0));

			TheGraph.Description = des;
		}

		/// <summary>
		/// Picks the smallest step in the table whose multiples reach scale within nine labels
		/// above $0. For scale 3200, a step of 250 would need thirteen labels, but a step of 500
		/// needs seven (500 to 3500), so 500 is used.
		/// </summary>
		private void RowList(Graph TheGraph, double scale)
		{
			int index;
			bool tooMany;
			double[] steps;
			double rowValue;
			ArrayList rows;

			steps = new double[] { 1, 5, 10, 50, 100, 250, 500, 1000, 2500, 5000, 10000, 25000, 50000, 100000, 250000, 500000, 1000000, 2500000, 5000000, 10000000 };

			index = 0;
			rows = new ArrayList();
			while(true)
			{
				rows.Clear();
				rows.Add(new GraphRow(0, "$0"));
				// Once every step is too fine, the axis gets just $0 and the scale itself. This
				// happens only when scale is above 90,000,000.
				if(index == steps.Length)
				{
					rows.Add(new GraphRow(scale, TextForm.SetDollar(scale, 0)));
					break;
				}
				else
				{
					tooMany = false;
					rowValue = 0;
					// The loop runs at least once, so a scale of 0 still gets a $1 row above $0.
					do
					{
						// A count of ten means nine labels have been added and scale is still not
						// reached, so the next larger step is tried.
						if(rows.Count == 10)
						{
							tooMany = true;
							break;
						}
						rowValue += steps[index];
						rows.Add(new GraphRow(rowValue, TextForm.SetDollar(rowValue, 0)));
					} while(rowValue < scale);

					if(tooMany == false)
					{
						break;
					}

					index++;
				}
			}

			TheGraph.RowSet(rows);
		}
	}
}
