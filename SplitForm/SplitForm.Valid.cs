/*
 * Each Valid flag caches one stage of the work, and each Do method rebuilds its stage only when
 * its flag is false, first calling the stage it rests on. DoValue needs DoProduct, DoSummary and
 * DoGraphShow need DoValue, and DoPreview needs DoOutput, which needs DoValue. Each No method
 * clears its own flag and the flags downstream, so NoProduct clears everything and NoValue leaves
 * only the product check standing. A failed stage stops the stages above it, and they stay
 * invalid. DoFind runs the calculation repeatedly through FindMet, then calls NoValue so the next
 * request recalculates from the value it left.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Library;

namespace SplitForm
{
    // The dialog's validity chain (an edit invalidates the value, and with it the summary, graph, output and preview,
    // each remade on demand), the goal seek behind Find, the payout factor, and the drop-down and font-size helpers.
    public partial class SplitForm : BaseForm
    {
        private bool graph_lock;   // keeps the graph radios from re-entering DoGraphShow

        private void NoValue()
        {
            // QuoteDirty is set every time the value is invalidated.
            QuoteDirty = true;
            ValidValue = false;
            NoSummary();
            NoGraphMake();
            NoOutput();
        }

        private bool DoValue()
        {
            if (!ValidValue)
            {
                if (!DoProduct())
                {
                    return false;
                }
                try
                {
                    // Errors thrown by ResolveSplit are shown as warnings after the default cursor
                    // is restored; the value stays invalid, so the next request tries again.
                    if (!ResolveSplit())
                    {
                        return false;
                    }
                }
                catch (Exception error)
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(this, error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // ValidValue is set only after ResolveSplit succeeds and the print options have
                // been pulled.
                PullDataOptPrint(false);
                ValidValue = true;
            }
            return true;
        }

        private void NoProduct()
        {
            ValidProduct = false;
            NoValue();
        }

        private bool DoProduct()
        {
            if (!ValidProduct)
            {
                // n is the periods drop-down's item data. The immediate annuity and the first
                // deferred annuity are always needed, the second deferred annuity from n = 2 and
                // the third from n = 3; with n = 2, prod_def3 may be null.
                int n = (int)((ProfileItem)DropPeriods.SelectedItem).ItemData;
                ValidProduct = prod_imm != null && prod_def1 != null && (n < 2 || prod_def2 != null) && (n < 3 || prod_def3 != null);
                if (!ValidProduct)
                {
                    // The message appears on every call while no valid product set exists, because
                    // the flag stays false.
                    MessageBox.Show(this, "No product is offered for this client's age and state and this account's type and balance.\r\nCheck the Client and Account pages, or Products > Product Pool.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return ValidProduct;
        }

        private void NoSummary()
        {
            ValidSummary = false;
        }

        private void DoSummary()
        {
            if (!DoValue() || ValidSummary)
            {
                return;
            }
            string[] heading = { "Year", "Age", "Account Balance", "Account Income", "Account Tax", "Account Net", "Account Total", "Split Balance", "Split Income", "Split Tax", "Split Net", "Split Total" };
            string[] key = { "ABalance", "AInc", "ATax", "ANet", "ATotal", "SBalance", "SInc", "STax", "SNet", "STotal" };
            int age_start = DataOut.GetInt32("AgeStart");
            List<string[]> rows = new List<string[]>();
            // There is one row per age from AgeStart up to but not including AgeExpire: with
            // AgeStart 65 and AgeExpire 68, three rows show years 1 to 3 and ages 66 to 68.
            for (int age = age_start; age < DataOut.GetInt32("AgeExpire"); age++)
            {
                string[] row = new string[heading.Length];
                row[0] = TextForm.SetInteger(age - age_start + 1);
                row[1] = TextForm.SetInteger(age + 1);
                for (int i = 0; i < key.Length; i++)
                {
                    // Each key is read at the row's age and shown in whole dollars, in heading
                    // order from the third column.
                    row[i + 2] = TextForm.SetDollar(DataOut.GetDecimal(key[i], age), 0);
                }
                rows.Add(row);
            }
            GridSummary.SetData(heading, rows);
            ValidSummary = true;
        }

        private void NoGraphMake()
        {
            ValidGraphMake = false;
            NoGraphShow();
        }

        private void NoGraphShow()
        {
            ValidGraphShow = false;
        }

        private void DoGraphShow()
        {
            if (graph_lock || !DoValue())
            {
                return;
            }
            try
            {
                if (!ValidGraphMake)
                {
                    // Refilling the graph names can fire the graph radios' events, and the lock
                    // makes those calls return at once.
                    graph_lock = true;
                    GraphNameList(DataOut.GetString("GraphList").Split(','));
                    graph_lock = false;
                    // The graph is remade only after a value change; a change of view needs just
                    // GraphDisplay below.
                    GraphInvoke(GraphNameGet(GraphControl()), TheGraph);
                    ValidGraphMake = true;
                }
                if (!ValidGraphShow)
                {
                    GraphDisplay();
                    LabelGraphText.Text = TheGraph.Description;
                    ValidGraphShow = true;
                }
            }
            catch (Exception error)
            {
                // The lock is released here too, so an error while listing names cannot leave
                // later calls returning early.
                graph_lock = false;
                Cursor = Cursors.Default;
                // The inner exception's message is shown when there is one.
                MessageBox.Show(this, (error.InnerException ?? error).Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void NoOutput()
        {
            ValidOutput = false;
            NoPreview();
        }

        // Runs the SplitPrint engine into TheCanvas, the way GraphInvoke runs SplitGraph.
        private bool DoOutput()
        {
            if (!DoValue())
            {
                return false;
            }
            if (!ValidOutput)
            {
                PullDataOptPrint(false);
                // The canvas is reset for the selected printer, or for an empty name when none is
                // selected.
                TheCanvas.Reset((string)DropPrinter.SelectedItem ?? string.Empty);
                Cursor = Cursors.WaitCursor;
                try
                {
                    BasePrintLoad.Invoke(RPath, "SplitPrint", DataPerson, DataIn, DataOut, DataOptPrint, TheCanvas);
                }
                catch (Exception error)
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(this, (error.InnerException ?? error).Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                Cursor = Cursors.Default;
                ValidOutput = true;
            }
            return true;
        }

        private void NoPreview()
        {
            ValidPreview = false;
        }

        private void DoPreview()
        {
            if (!DoOutput() || ValidPreview)
            {
                // When no output could be made, the preview is emptied so that it shows no stale
                // pages; when the preview is already valid, nothing changes.
                if (!ValidPreview) { PreviewPrint.Clear(); }
                return;
            }
            TheCanvas.DrawResolution = PreviewPrint.PixelPerInch(TheCanvas.PageMaxWidth / 1440M);
            PreviewPrint.Clear();
            for (int i = 0; i < TheCanvas.PageTotal; i++)
            {
                // Canvas pages count from 1, and preview slots count from 0.
                PreviewPrint[i] = TheCanvas.Draw(i + 1);
            }
            ValidPreview = true;
        }

        // Goal seek by bisection over CalculateValues: 0 finds the largest income amount, 1 to 3 the lowest
        // crediting rate of that deferred annuity, for which the last deferred annuity still reaches its target.
        private void DoFind(int which)
        {
            if (!DoProduct())
            {
                return;
            }
            TextBox[] find_box = { TextSplitIncAmount, TextDef1RateCurr, TextDef2RateCurr, TextDef3RateCurr };
            ProductDef[] product = { null, prod_def1, prod_def2, prod_def3 };
            TextBox box = find_box[which];
            string text = box.Text;
            decimal low = 0M;
            // Income is searched from zero to the account value; a rate is searched from zero to
            // that product's MaxBase.
            decimal high = which == 0 ? TextForm.GetDecimal(TextAccountValue.Text) : product[which].MaxBase;
            try
            {
                // The loop runs only if the target is met at the starting bound, which is no
                // income or the highest rate; otherwise the box ends showing that bound.
                if (FindMet(box, which == 0 ? low : high, which == 0 ? 2 : 3))
                {
                    // Forty halvings shrink the range about a trillion times, so from a 1,000,000
                    // balance the gap ends near a millionth of a dollar.
                    for (int i = 0; i < 40; i++)
                    {
                        decimal middle = (low + high) / 2M;
                        // Comparing with which == 0 flips the direction: for income a met target
                        // moves low up, and for a rate it moves high down.
                        if (FindMet(box, middle, which == 0 ? 2 : 3) == (which == 0))
                        {
                            low = middle;
                        }
                        else
                        {
                            high = middle;
                        }
                    }
                }
                // Income is floored to the cent and a rate is raised to the next thousandth of a
                // percent, so the shown value stays on the met side: 12,345.678 becomes 12,345.67,
                // and 4.12341 becomes 4.124.
                box.Text = which == 0 ? TextForm.SetDollar(Math.Floor(low * 100M) / 100M, 2) : TextForm.SetPercent(Math.Ceiling(high * 1000M) / 1000M, 3);
            }
            catch (Exception error)
            {
                // On error, the box gets back the text it had before the search.
                box.Text = text;
                MessageBox.Show(this, error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // DataOut still holds the last trial, so the value is invalidated and recalculated
            // from the final entry on demand.
            NoValue();
        }

        private bool FindMet(TextBox box, decimal value, int decimals)
        {
            // The trial value is written into the box, so PullDataPerson and PullDataIn read it as
            // if it had been typed.
            box.Text = decimals == 2 ? TextForm.SetDollar(value, 2) : TextForm.SetPercent(value, 3);
            PullDataPerson(true);
            PullDataIn(true);
            CalculateValues();
            // The target is met when the value of the last deferred annuity, chosen by NumPeriods,
            // reaches FinalTarget; with NumPeriods 2 this reads ProdDef2Val.
            return DataOut.GetDecimal("ProdDef" + DataIn.GetInt32("NumPeriods") + "Val") >= DataOut.GetDecimal("FinalTarget");
        }

        // Shows the product's own payout factor unless the user entered one.
        private void DefaultFactor()
        {
            if (CheckImmFactor.Checked)
            {
                return;
            }
            TextImmFactor.Text = string.Empty;
            // Only an internal immediate product with years and payment mode chosen gets a
            // computed factor; otherwise the box stays empty.
            if (prod_imm != null && prod_imm.IsInternal && DropYears.SelectedItem != null && DropSplitIncMode.SelectedItem != null)
            {
                decimal rate = prod_imm.Remote.Profile.GetDecimal(prod_imm.Root + ".InterestRate().Rate");
                int years = (int)((ProfileItem)DropYears.SelectedItem).ItemData;
                // ModeFreq turns the mode's item data into payments per year.
                int freq = ModeFreq[(int)((ProfileItem)DropSplitIncMode.SelectedItem).ItemData];
                TextImmFactor.Text = TextForm.SetReal(CalcTheFactor(rate, years, freq), 8);
            }
        }

        private void ResolveFactor(bool entered)
        {
            // The factor box is editable only while the user's own factor is on, and switching it
            // off also clears the rate label.
            TextImmFactor.ReadOnly = !entered;
            if (!entered)
            {
                LabelImmRate.Text = string.Empty;
            }
        }

        // Payment per 1.00 of premium of a period-certain annuity paid at the end of each period.
        private decimal CalcTheFactor(decimal rate, int years, int freq)
        {
            // For 6 percent, 10 years and monthly payments, j = 0.005 and n = 120; (1.005)^-120 is
            // about 0.5496, so the factor is 0.005 / 0.4504, about 0.0111. A zero rate spreads the
            // premium evenly, giving 1/120.
            int n = years * freq;
            double j = (double)rate / 100.0 / freq;
            return (decimal)(j == 0.0 ? 1.0 / n : j / (1.0 - Math.Pow(1.0 + j, -n)));
        }

        // The percent rate whose factor is the one given: the inverse of CalcTheFactor.
        private decimal CalcTheRate(int years, int freq, decimal factor)
        {
            decimal low = -50M;
            decimal high = 100M;
            // The factor rises with the rate, so a factor still too small moves low up; sixty
            // halvings of the 150-point range end far below any shown digit, and a factor outside
            // the range converges on -50 or 100.
            for (int i = 0; i < 60; i++)
            {
                decimal middle = (low + high) / 2M;
                if (CalcTheFactor(middle, years, freq) < factor)
                {
                    low = middle;
                }
                else
                {
                    high = middle;
                }
            }
            return (low + high) / 2M;
        }

        // Selects the item whose ItemData equals the value (an int or a rider code), else the first.
        private void DropFind(ComboBox drop, object value)
        {
            int index = drop.Items.Count > 0 ? 0 : -1;
            // Scanning downward lets the lowest matching index win; an empty list selects -1, and
            // no match selects the first item.
            for (int i = drop.Items.Count - 1; i >= 0; i--)
            {
                // Object.Equals compares a boxed int or a string by value, so both a year count
                // and a rider code can match.
                if (Equals(((ProfileItem)drop.Items[i]).ItemData, value))
                {
                    index = i;
                }
            }
            drop.SelectedIndex = index;
        }

        private void DropFillRider(ComboBox drop, ArrayList libr)
        {
            drop.Items.Clear();
            // "None", with an empty code, sits at index 0 and is selected, ahead of each rider
            // from the list.
            drop.Items.Add(new ProfileItem("None", string.Empty));
            foreach (LIBRInfo rider in libr)
            {
                drop.Items.Add(new ProfileItem(rider.name, rider.code));
            }
            drop.SelectedIndex = 0;
        }

        private void StartDelayFill(ComboBox drop)
        {
            for (int years = 1; years <= 15; years++)
            {
                // The item data is a boxed int, which StartDelayFind casts back.
                drop.Items.Add(new ProfileItem(years.ToString(), years));
            }
        }

        // Selects the delay nearest to the years given.
        private void StartDelayFind(ComboBox drop, int years)
        {
            int index = -1;
            for (int i = 0; i < drop.Items.Count; i++)
            {
                int distance = Math.Abs((int)((ProfileItem)drop.Items[i]).ItemData - years);
                // Strict less-than keeps the earlier item on ties; 20 years chooses the 15-year
                // item, and 0 chooses the 1-year item.
                if (index < 0 || distance < Math.Abs((int)((ProfileItem)drop.Items[index]).ItemData - years))
                {
                    index = i;
                }
            }
            drop.SelectedIndex = index;
        }

        private void FontSizeMenu()
        {
            MenuItem[] items = { MainViewSizeSmallest, MainViewSizeSmall, MainViewSizeMedium, MainViewSizeLarge, MainViewSizeLargest };
            for (int i = 0; i < items.Length; i++)
            {
                // The menu items are in font-size order, so item i is checked exactly when i
                // equals font_size.
                items[i].Checked = i == font_size;
            }
        }

        private void FontSizeChange(int size)
        {
            // The validated size is saved under FontSize, and then the menu checks and the layout
            // follow it.
            font_size = FontSize.Validate(size);
            Init.TokenSet("FontSize", font_size);
            FontSizeMenu();
            ResolveSizer();
        }

        private int GetFontSize()
        {
            return font_size;
        }

        private void ResolveSizer()
        {
            TheSizer.Resize(GetFontFactor(font_size));
        }
    }
}
