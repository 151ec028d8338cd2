/*
 * Handles the split form's product-panel, graph and output events. The Best buttons try every
 * eligible immediate or deferred product through Library.ProdCalcLoad.Invoke and keep the one with
 * the lowest required premium or the highest value. The edit fields share an Enter/Leave pattern:
 * the formatted text is parked in Tag, the raw number is shown for editing, and on leaving the
 * value is clamped and reformatted. Most changes call NoValue to drop the computed results and
 * then ResolveSplit to rebuild them. Graph, summary, printer and PDF handlers clear the matching
 * output and redraw it only when its control is visible.
 */
using System;


using System.Text;



using System.Windows.Forms;

using System.Drawing;

using System.Drawing.Imaging;


using System.Drawing.Printing;





using Library;



namespace SplitForm

{
    public partial class SplitForm : Library.BaseForm

    {

        /// <summary>
        /// Searches ImmList for the immediate product that needs the smallest premium to pay the
        /// income amount in DataIn. Each candidate is made the current prod_imm while it is valued,
        /// so the calculation reads that product's remote profile. If a winner is found, its key
        /// goes into key_imm and the split is recomputed. Otherwise the product that was current
        /// before the search is put back. Example: premiums 5000, 4200 and 4600 that all lie inside
        /// their products' limits leave the second product as the winner.
        /// </summary>
        private void PushImmBest_Click(object sender, System.EventArgs e)

        {

            // Years per period

            int years_period = DataIn.GetInt32("YearsPeriod");



            // Income Amount

            decimal targ_amount = DataIn.GetDecimal("SplitIncAmount");



            // A zero or negative income amount means there is nothing to solve for, so the search
            // does not run and the cursor and product are left untouched.
            if (targ_amount > 0m)

            {

                // Start the wait cursor...

                this.Cursor = Cursors.WaitCursor;



                // Pick the immediate annuity product that needs the lowest premium

                // to pay the target income amount.



                // Clear the results...

                string best = string.Empty;

                // The loop overwrites prod_imm with each candidate in turn, so this copy is the
                // only way to restore the product on screen when no candidate qualifies.
                ProductImm keep = prod_imm;   // the product shown, put back when none qualifies
                // Lowest qualifying premium found so far; it only has meaning once best is
                // non-empty.
                decimal premium = 0m;



                // Get information needed to do the calculations...

                for (int k = 0, loop = ImmList.Count; k < loop; k++)

                {

                    // The list is cast entry by entry, so every entry of ImmList must be a
                    // ProductImm or the cast throws.
                    ProductImm item = (ProductImm)ImmList[k];



                    // Value the product if it is not internal... 

                    if (item.IsInternal == false)

                    {



                        // Save the product...

                        prod_imm = item;



                        // Set only when this product beats the current best, or when it is the
                        // first product to qualify.
                        bool satis = false;

                        decimal amount = 0m;



                        // Package for the data...

                        Packet data_here = new Packet();

                        Packet data_out = new Packet();



                        // Points the product's shared remote profile at this product's root for
                        // the calls below. It is cleared again after the calls, whether or not
                        // they failed, because their exceptions are caught inside.
                        prod_imm.Remote.Profile.Root = prod_imm.Root;



                        // Set the premium mode...

                        data_here["Prep"] = "Certain" + years_period.ToString();



                        // The preparation call runs with only the Prep entry set. If it throws,
                        // the Find call is skipped and amount stays zero, which passes the limit
                        // check only when PremMin is zero or less.
                        try
                        {
                            // Invoke prepare...
                            Library.ProdCalcLoad.Invoke(prod_imm.Remote.RPath, prod_imm.Remote.Profile.GetString("ObjCalc"), prod_imm.Remote.Profile, DataPerson, data_here, data_out, "PrepDataIn");



                            // Set the person information...

                            data_here["Type"] = DataIn["Type"];

                            // These entries are written after PrepDataIn has run, so they replace
                            // any values that step placed in data_here under the same keys.
                            data_here["PropStateCode"] = DataIn["PropStateCode"];

                            data_here["PropStateName"] = DataIn["PropStateName"];



                            // Using the lower benefit...

                            data_here["Premium"] = prod_imm.PremMin;



                            // Using the same mode as the funds being split...

                            data_here["ModePay"] = DataIn["SplitIncMode"];



                            // Using the product default "Find Basis"...

                            data_here["FindBasis"] = 0;



                            // Target value...

                            data_here["TargAmount"] = targ_amount;

                            // A failure here is caught on its own, so only the Find step is lost
                            // and amount keeps its zero start value.
                            try
                            {
                                // Invoke find...
                                Library.ProdCalcLoad.Invoke(prod_imm.Remote.RPath, prod_imm.Remote.Profile.GetString("ObjCalc"), prod_imm.Remote.Profile, DataPerson, data_here, data_out, "Find");



                                // Get result...

                                amount = data_out.GetDecimal("Premium");
                            }
                            catch
                            {

                            }

                        }
                        catch
                        {

                        }



                        // Check the benefit limits of the product...

                        if (amount >= item.PremMin && amount <= item.PremMax)
                        {
                            // Check if it is the first segment...
                            if (best.Length > 0)
                            {
                                // Compare the total
                                if (amount < premium)
                                {
                                    // Save...
                                    satis = true;
                                }
                            }
                            else
                            {
                                // Don't compare to null...
                                satis = true;
                            }
                        }



                        // Clears the root set before the calls, so the profile is never left bound
                        // to a product that is no longer being valued.
                        prod_imm.Remote.Profile.Root = string.Empty;



                        // Account for variation...

                        if (satis == true)
                        {
                            // Save the key...

                            best = item.TheKey;



                            // Save the required amount of premium...

                            premium = amount;
                        }

                    }
                }



                // Check if there was a solution...

                if (best.Length > 0)
                {

                    // Only the key of the winner is stored here; NoValue then discards the old
                    // results and ResolveSplit recomputes with the new selection.
                    key_imm = best;



                    NoValue();


                    ResolveSplit();
                }
                else { prod_imm = keep; }



                // Change the cursor...

                this.Cursor = Cursors.Default;
            }
        }



        /// <summary>
        /// Editing the company text discards computed results but does not trigger a recalculation.
        /// </summary>
        private void TextImmCompany_TextChanged(object sender, System.EventArgs e)
        {

            NoValue();
        }


        private void TextImmProduct_TextChanged(object sender, System.EventArgs e)
        {

            NoValue();
        }



        

        /// <summary>
        /// Passes the new checkbox state to ResolveFactor, zeroes the factor text when the box is
        /// checked, applies DefaultFactor, and then discards and recomputes the split.
        /// </summary>
        private void CheckImmFactor_CheckedChanged(object sender, System.EventArgs e)
        {
            ResolveFactor(CheckImmFactor.Checked);



            if (CheckImmFactor.Checked == true)
            {
                // The zero is written with eight decimals, the same format the Leave handler
                // produces, so the Tag comparison later sees consistent text.
                TextImmFactor.Text = TextForm.SetReal(0.0m, 8);
            }



            // Runs after the text may have been zeroed, so whatever DefaultFactor does sees the
            // updated field.
            DefaultFactor();



            NoValue();

            ResolveSplit();
        }



        /// <summary>
        /// Saves the formatted text in Tag for the change check on Leave, then shows the bare
        /// decimal so the user edits a plain number.
        /// </summary>
        private void TextImmFactor_Enter(object sender, System.EventArgs e)
        {
            TextImmFactor.Tag = TextImmFactor.Text;

            TextImmFactor.Text = TextForm.GetDecimal(TextImmFactor.Text).ToString();
        }


        /// <summary>
        /// Clamps the entry to the range 0 to 1 and formats it with eight decimals. For example,
        /// typing 1.5 becomes 1 and typing -0.2 becomes 0.
        /// </summary>
        private void TextImmFactor_Leave(object sender, System.EventArgs e)
        {
            // Make sure the decimal is in the right format...

            TextImmFactor.Text = TextForm.SetReal(Math.Max(0m, Math.Min(1m, TextForm.GetDecimal(TextImmFactor.Text))), 8);



            // Recomputes only when the reformatted text differs from the text saved on Enter, so
            // tabbing through the field without a real change costs no recalculation.
            if (TextImmFactor.Text != (string)TextImmFactor.Tag)
            {
                NoValue();

                ResolveSplit();
            }
        }



        /// <summary>
        /// Opens the deferred-product picker for slot 1, starting from the current key_def1.
        /// </summary>
        private void PushDef1Select_Click(object sender, System.EventArgs e)
        {
            // The font factor is derived from the form's font size so the dialog scales with this
            // form.
            FormSelectDef form = new FormSelectDef(GetFontFactor(GetFontSize()), DefList, key_def1);

            form.Init.Parent = Init;



            // Both conditions must hold: a cancelled dialog and picking the product that is
            // already selected both leave the results alone.
            if (form.ShowDialog(this) == DialogResult.OK && key_def1 != form.KeySelected)
            {
                key_def1 = form.KeySelected;

                NoValue();

                ResolveSplit();
            }

            // A dialog shown with ShowDialog is not disposed when it closes, so it is released
            // here explicitly.
            form.Dispose();
        }



        /// <summary>
        /// Searches DefList for the best fixed deferred product in slot 1. When NumPeriods is 1,
        /// the slot's premium is known, and the product whose values entry at AgeStop minus one is
        /// highest wins. Otherwise the slot's target value is known, and the product needing the
        /// lowest premium within its limits wins. Each candidate becomes prod_def1 while it is
        /// valued. key_def1 is replaced only when some product qualifies.
        /// </summary>
        private void PushDef1Best_Click(object sender, System.EventArgs e)
        {
            // Number of premium periods

            int num_periods = DataIn.GetInt32("NumPeriods");



            // Years of deferral

            int years = DataOut.GetInt32("ProdDef1Years");



            // Premium or target value

            decimal targ_amount = 0m;

            // The value of NumPeriods picks which known amount is read and which branch runs
            // inside the loop. Slot 1 checks for 1, slot 2 for 2 and slot 3 for 3.
            if (num_periods == 1)
            {
                targ_amount = DataOut.GetDecimal("ProdDef1Prem");
            }
            else
            {
                targ_amount = DataOut.GetDecimal("ProdDef1TargVal");
            }



            // With no positive premium or target there is nothing to compare, so nothing is
            // searched.
            if (targ_amount > 0m)
            {
                // Start the wait cursor...

                this.Cursor = Cursors.WaitCursor;



                // Clear the results...

                string best = string.Empty;

                // Restored when no candidate qualifies, because the loop leaves prod_def1 set to
                // the last product it tried.
                ProductDef keep = prod_def1;   // the product shown, put back when none qualifies
                decimal value = 0m;



                // Indexed, variable and internal products are skipped, so a list that holds only
                // those ends with no winner and the previous product restored.
                for (int k = 0, loop = DefList.Count; k < loop; k++)
                {
                    ProductDef item = (ProductDef)DefList[k];



                    // Value only fixed products that are not internal...

                    if (item.IsInternal == false && item.IsIndexed == false && item.IsVariable == false)
                    {
                        // Save the product...

                        prod_def1 = item;



                        // Fixed at zero, so the value is always read from the first GV entry.
                        int index_gv = 0;

                        bool satis = false;

                        decimal amount = 0m;



                        // Package for the data...

                        Packet data_here = new Packet();

                        Packet data_out = new Packet();



                        // Binds the shared remote profile to this product for the duration of its
                        // calls and is undone after them.
                        prod_def1.Remote.Profile.Root = prod_def1.Root;



                        // Set the person information...

                        data_here["Type"] = DataIn["Type"];

                        data_here["PropStateCode"] = DataIn["PropStateCode"];

                        data_here["PropStateName"] = DataIn["PropStateName"];

                        data_here["AgeStart"] = DataOut["AgeStart"];

                        data_here["AgeStop"] = DataOut["AgeStop"];



                        // Known-premium case: the product is valued with the premium and ranked by
                        // the value it yields. Otherwise the Find call solves for the premium
                        // needed to reach the target.
                        if (num_periods == 1)
                        {
                            // Value the known premium...

                            data_here["Premium"] = targ_amount;

                            try
                            {
                                Library.ProdCalcLoad.Invoke(prod_def1.Remote.RPath, prod_def1.Remote.Profile.GetString("ObjCalc"), prod_def1.Remote.Profile, DataPerson, data_here, data_out, "Values");

                                // Reads the element at AgeStop minus one. For example, with
                                // AgeStop 85 the value at index 84 is compared across products.
                                amount = data_out.GetDecimal(GV[index_gv], DataOut.GetInt32("AgeStop") - 1);
                            }
                            catch
                            {

                            }



                            // Keep the highest value...

                            if (amount != 0m)
                            {
                                // Keeps the highest non-zero value. Ties keep the earlier product
                                // because the comparison is strict. A failed call leaves zero and
                                // so never qualifies.
                                if (best.Length > 0)
                                {
                                    if (amount > value)
                                    {
                                        satis = true;
                                    }
                                }
                                else
                                {
                                    satis = true;
                                }
                            }
                        }
                        else
                        {
                            // Find the premium for the target value...

                            data_here["Premium"] = prod_def1.PremMin;

                            // Start premium and search settings for the Find call; zero selects
                            // the option the product treats as 0 for each field.
                            data_here["FindType"] = 0;

                            data_here["FindBasis"] = 0;

                            data_here["TargType"] = 0;

                            // The deferral years read from DataOut are passed negated. For
                            // example, 10 years is sent as -10.
                            data_here["TargAge"] = -years;

                            data_here["TargAmount"] = targ_amount;

                            try
                            {
                                Library.ProdCalcLoad.Invoke(prod_def1.Remote.RPath, prod_def1.Remote.Profile.GetString("ObjCalc"), prod_def1.Remote.Profile, DataPerson, data_here, data_out, "Find");

                                amount = data_out.GetDecimal("Premium");
                            }
                            catch
                            {

                            }



                            // Keep the lowest premium within the product limits...

                            if (amount >= item.PremMin && amount <= item.PremMax)
                            {
                                // Keeps the lowest premium inside the product's own PremMin to
                                // PremMax range. Ties keep the earlier product.
                                if (best.Length > 0)
                                {
                                    if (amount < value)
                                    {
                                        satis = true;
                                    }
                                }
                                else
                                {
                                    satis = true;
                                }
                            }
                        }



                        // Clears the profile root whether the product qualified or not.
                        prod_def1.Remote.Profile.Root = string.Empty;



                        if (satis == true)
                        {
                            best = item.TheKey;

                            value = amount;
                        }
                    }
                }



                // Check if there was a solution...

                if (best.Length > 0)
                {
                    // Records the winner's key, discards the old results and rebuilds the split
                    // with the new selection.
                    key_def1 = best;

                    NoValue();

                    ResolveSplit();
                }
                else { prod_def1 = keep; }



                // Change the cursor...

                this.Cursor = Cursors.Default;
            }
        }



        /// <summary>
        /// Text edits in the slot 1 product fields only invalidate the results.
        /// </summary>
        private void TextDef1Company_TextChanged(object sender, System.EventArgs e)
        {
            NoValue();
        }


        private void TextDef1Product_TextChanged(object sender, System.EventArgs e)
        {
            NoValue();
        }



        /// <summary>
        /// Parks the formatted rate in Tag and shows its plain decimal for editing.
        /// </summary>
        private void TextDef1RateCurr_Enter(object sender, System.EventArgs e)
        {
            TextDef1RateCurr.Tag = TextDef1RateCurr.Text;

            TextDef1RateCurr.Text = TextForm.GetDecimal(TextDef1RateCurr.Text).ToString();
        }


        /// <summary>
        /// Clamps the rate to 0 to 100 and formats it as a percent with three decimals. For
        /// example, 120 becomes 100.
        /// </summary>
        private void TextDef1RateCurr_Leave(object sender, System.EventArgs e)
        {
            TextDef1RateCurr.Text = TextForm.SetPercent(Math.Max(0m, Math.Min(100m, TextForm.GetDecimal(TextDef1RateCurr.Text))), 3);



            // Recalculates only when the formatted text actually changed since Enter.
            if (TextDef1RateCurr.Text != (string)TextDef1RateCurr.Tag)
            {
                NoValue();

                ResolveSplit();
            }
        }



        /// <summary>
        /// DoFind(1) works on slot 1, and the split is rebuilt right after it so the other figures
        /// reflect its result.
        /// </summary>
        private void PushDef1RateCurr_Click(object sender, System.EventArgs e)
        {
            DoFind(1);

            ResolveSplit();
        }



        /// <summary>
        /// Same Tag pattern as the current-rate field, applied to the bonus rate.
        /// </summary>
        private void TextDef1RateBonus_Enter(object sender, System.EventArgs e)
        {
            TextDef1RateBonus.Tag = TextDef1RateBonus.Text;

            TextDef1RateBonus.Text = TextForm.GetDecimal(TextDef1RateBonus.Text).ToString();
        }


        /// <summary>
        /// Bonus rate is clamped to 0 to 100 and shown with three decimals.
        /// </summary>
        private void TextDef1RateBonus_Leave(object sender, System.EventArgs e)
        {
            TextDef1RateBonus.Text = TextForm.SetPercent(Math.Max(0m, Math.Min(100m, TextForm.GetDecimal(TextDef1RateBonus.Text))), 3);



            if (TextDef1RateBonus.Text != (string)TextDef1RateBonus.Tag)
            {
                NoValue();

                ResolveSplit();
            }
        }



        /// <summary>
        /// Same Tag pattern, applied to the premium bonus.
        /// </summary>
        private void TextDef1PremBonus_Enter(object sender, System.EventArgs e)
        {
            TextDef1PremBonus.Tag = TextDef1PremBonus.Text;

            TextDef1PremBonus.Text = TextForm.GetDecimal(TextDef1PremBonus.Text).ToString();
        }


        /// <summary>
        /// Premium bonus is clamped to 0 to 100 and shown with three decimals; recompute only on a
        /// real change.
        /// </summary>
        private void TextDef1PremBonus_Leave(object sender, System.EventArgs e)
        {
            TextDef1PremBonus.Text = TextForm.SetPercent(Math.Max(0m, Math.Min(100m, TextForm.GetDecimal(TextDef1PremBonus.Text))), 3);



            if (TextDef1PremBonus.Text != (string)TextDef1PremBonus.Tag)
            {
                NoValue();

                ResolveSplit();
            }
        }



        /// <summary>
        /// Results are cleared first, then ResolveDef1Rider applies the new rider choice before the
        /// split is recomputed.
        /// </summary>
        private void DropDef1Rider_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            NoValue();

            ResolveDef1Rider();

            ResolveSplit();
        }



        /// <summary>
        /// Slot 2 picker; it behaves like the slot 1 picker but reads and writes key_def2.
        /// </summary>
        private void PushDef2Select_Click(object sender, System.EventArgs e)
        {
            FormSelectDef form = new FormSelectDef(GetFontFactor(GetFontSize()), DefList, key_def2);

            form.Init.Parent = Init;



            if (form.ShowDialog(this) == DialogResult.OK && key_def2 != form.KeySelected)
            {
                key_def2 = form.KeySelected;

                NoValue();

                ResolveSplit();
            }

            form.Dispose();
        }



        /// <summary>
        /// Slot 2 version of the deferred best-product search. It works on prod_def2, key_def2 and
        /// the ProdDef2 outputs, and takes the known-premium branch when NumPeriods is 2.
        /// </summary>
        private void PushDef2Best_Click(object sender, System.EventArgs e)
        {
            // Number of premium periods

            int num_periods = DataIn.GetInt32("NumPeriods");



            // Years of deferral

            int years = DataOut.GetInt32("ProdDef2Years");



            // Premium or target value

            decimal targ_amount = 0m;

            // NumPeriods equal to 2 means the slot 2 premium is used; any other count uses the
            // slot 2 target value.
            if (num_periods == 2)
            {
                targ_amount = DataOut.GetDecimal("ProdDef2Prem");
            }
            else
            {
                targ_amount = DataOut.GetDecimal("ProdDef2TargVal");
            }



            if (targ_amount > 0m)
            {
                // Start the wait cursor...

                this.Cursor = Cursors.WaitCursor;



                // Clear the results...

                string best = string.Empty;

                // Restored when no fixed product qualifies for slot 2.
                ProductDef keep = prod_def2;   // the product shown, put back when none qualifies
                decimal value = 0m;



                for (int k = 0, loop = DefList.Count; k < loop; k++)
                {
                    ProductDef item = (ProductDef)DefList[k];



                    // Value only fixed products that are not internal...

                    if (item.IsInternal == false && item.IsIndexed == false && item.IsVariable == false)
                    {
                        // Save the product...

                        prod_def2 = item;



                        int index_gv = 0;

                        bool satis = false;

                        decimal amount = 0m;



                        // Package for the data...

                        Packet data_here = new Packet();

                        Packet data_out = new Packet();



                        prod_def2.Remote.Profile.Root = prod_def2.Root;



                        // Set the person information...

                        data_here["Type"] = DataIn["Type"];

                        data_here["PropStateCode"] = DataIn["PropStateCode"];

                        data_here["PropStateName"] = DataIn["PropStateName"];

                        data_here["AgeStart"] = DataOut["AgeStart"];

                        data_here["AgeStop"] = DataOut["AgeStop"];



                        // The known-premium branch ranks by the highest value; the other branch
                        // ranks by the lowest premium found.
                        if (num_periods == 2)
                        {
                            // Value the known premium...

                            data_here["Premium"] = targ_amount;

                            try
                            {
                                Library.ProdCalcLoad.Invoke(prod_def2.Remote.RPath, prod_def2.Remote.Profile.GetString("ObjCalc"), prod_def2.Remote.Profile, DataPerson, data_here, data_out, "Values");

                                // The value is read from the first GV entry at index AgeStop minus
                                // one.
                                amount = data_out.GetDecimal(GV[index_gv], DataOut.GetInt32("AgeStop") - 1);
                            }
                            catch
                            {

                            }



                            // Keep the highest value...

                            if (amount != 0m)
                            {
                                if (best.Length > 0)
                                {
                                    if (amount > value)
                                    {
                                        satis = true;
                                    }
                                }
                                else
                                {
                                    satis = true;
                                }
                            }
                        }
                        else
                        {
                            // Find the premium for the target value...

                            data_here["Premium"] = prod_def2.PremMin;

                            data_here["FindType"] = 0;

                            data_here["FindBasis"] = 0;

                            data_here["TargType"] = 0;

                            // Slot 2 deferral years are passed negated, as in slot 1.
                            data_here["TargAge"] = -years;

                            data_here["TargAmount"] = targ_amount;

                            try
                            {
                                Library.ProdCalcLoad.Invoke(prod_def2.Remote.RPath, prod_def2.Remote.Profile.GetString("ObjCalc"), prod_def2.Remote.Profile, DataPerson, data_here, data_out, "Find");

                                amount = data_out.GetDecimal("Premium");
                            }
                            catch
                            {

                            }



                            // Keep the lowest premium within the product limits...

                            if (amount >= item.PremMin && amount <= item.PremMax)
                            {
                                if (best.Length > 0)
                                {
                                    if (amount < value)
                                    {
                                        satis = true;
                                    }
                                }
                                else
                                {
                                    satis = true;
                                }
                            }
                        }



                        // Unbinds the profile root after this candidate has been valued.
                        prod_def2.Remote.Profile.Root = string.Empty;



                        if (satis == true)
                        {
                            best = item.TheKey;

                            value = amount;
                        }
                    }
                }



                // Check if there was a solution...

                if (best.Length > 0)
                {
                    // The slot 2 selection changes only here, and only when a product qualified.
                    key_def2 = best;

                    NoValue();

                    ResolveSplit();
                }
                else { prod_def2 = keep; }



                // Change the cursor...

                this.Cursor = Cursors.Default;
            }
        }



        /// <summary>
        /// Slot 2 text edits only invalidate the results.
        /// </summary>
        private void TextDef2Company_TextChanged(object sender, System.EventArgs e)
        {
            NoValue();
        }


        private void TextDef2Product_TextChanged(object sender, System.EventArgs e)
        {
            NoValue();
        }



        /// <summary>
        /// Saves the formatted slot 2 rate in Tag before showing the plain number.
        /// </summary>
        private void TextDef2RateCurr_Enter(object sender, System.EventArgs e)
        {
            TextDef2RateCurr.Tag = TextDef2RateCurr.Text;

            TextDef2RateCurr.Text = TextForm.GetDecimal(TextDef2RateCurr.Text).ToString();
        }


        /// <summary>
        /// Clamps to 0 to 100, formats with three decimals, and recomputes only if the text
        /// changed.
        /// </summary>
        private void TextDef2RateCurr_Leave(object sender, System.EventArgs e)
        {
            TextDef2RateCurr.Text = TextForm.SetPercent(Math.Max(0m, Math.Min(100m, TextForm.GetDecimal(TextDef2RateCurr.Text))), 3);



            if (TextDef2RateCurr.Text != (string)TextDef2RateCurr.Tag)
            {
                NoValue();

                ResolveSplit();
            }
        }



        /// <summary>
        /// Runs DoFind for slot 2, then rebuilds the split.
        /// </summary>
        private void PushDef2RateCurr_Click(object sender, System.EventArgs e)
        {
            DoFind(2);

            ResolveSplit();
        }



        /// <summary>
        /// Tag pattern for the slot 2 bonus rate.
        /// </summary>
        private void TextDef2RateBonus_Enter(object sender, System.EventArgs e)
        {
            TextDef2RateBonus.Tag = TextDef2RateBonus.Text;

            TextDef2RateBonus.Text = TextForm.GetDecimal(TextDef2RateBonus.Text).ToString();
        }


        /// <summary>
        /// Clamp, reformat and conditional recompute for the slot 2 bonus rate.
        /// </summary>
        private void TextDef2RateBonus_Leave(object sender, System.EventArgs e)
        {
            TextDef2RateBonus.Text = TextForm.SetPercent(Math.Max(0m, Math.Min(100m, TextForm.GetDecimal(TextDef2RateBonus.Text))), 3);



            if (TextDef2RateBonus.Text != (string)TextDef2RateBonus.Tag)
            {
                NoValue();

                ResolveSplit();
            }
        }



        /// <summary>
        /// Tag pattern for the slot 2 premium bonus.
        /// </summary>
        private void TextDef2PremBonus_Enter(object sender, System.EventArgs e)
        {
            TextDef2PremBonus.Tag = TextDef2PremBonus.Text;

            TextDef2PremBonus.Text = TextForm.GetDecimal(TextDef2PremBonus.Text).ToString();
        }


        /// <summary>
        /// Clamp to 0 to 100 and recompute only on change.
        /// </summary>
        private void TextDef2PremBonus_Leave(object sender, System.EventArgs e)
        {
            TextDef2PremBonus.Text = TextForm.SetPercent(Math.Max(0m, Math.Min(100m, TextForm.GetDecimal(TextDef2PremBonus.Text))), 3);



            if (TextDef2PremBonus.Text != (string)TextDef2PremBonus.Tag)
            {
                NoValue();

                ResolveSplit();
            }
        }



        /// <summary>
        /// Clears results, applies the slot 2 rider, then recomputes.
        /// </summary>
        private void DropDef2Rider_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            NoValue();

            ResolveDef2Rider();

            ResolveSplit();
        }



        /// <summary>
        /// Slot 3 picker, tied to key_def3.
        /// </summary>
        private void PushDef3Select_Click(object sender, System.EventArgs e)
        {
            FormSelectDef form = new FormSelectDef(GetFontFactor(GetFontSize()), DefList, key_def3);

            form.Init.Parent = Init;



            if (form.ShowDialog(this) == DialogResult.OK && key_def3 != form.KeySelected)
            {
                key_def3 = form.KeySelected;

                NoValue();

                ResolveSplit();
            }

            form.Dispose();
        }



        /// <summary>
        /// Slot 3 version of the deferred search. It works on prod_def3, key_def3 and the ProdDef3
        /// outputs, and takes the known-premium branch when NumPeriods is 3.
        /// </summary>
        private void PushDef3Best_Click(object sender, System.EventArgs e)
        {
            // Number of premium periods

            int num_periods = DataIn.GetInt32("NumPeriods");



            // Years of deferral

            int years = DataOut.GetInt32("ProdDef3Years");



            // Premium or target value

            decimal targ_amount = 0m;

            // NumPeriods equal to 3 means the slot 3 premium is used; any other count uses the
            // slot 3 target value.
            if (num_periods == 3)
            {
                targ_amount = DataOut.GetDecimal("ProdDef3Prem");
            }
            else
            {
                targ_amount = DataOut.GetDecimal("ProdDef3TargVal");
            }



            if (targ_amount > 0m)
            {
                // Start the wait cursor...

                this.Cursor = Cursors.WaitCursor;



                // Clear the results...

                string best = string.Empty;

                // Put back if the scan finds no qualifying slot 3 product.
                ProductDef keep = prod_def3;   // the product shown, put back when none qualifies
                decimal value = 0m;



                for (int k = 0, loop = DefList.Count; k < loop; k++)
                {
                    ProductDef item = (ProductDef)DefList[k];



                    // Value only fixed products that are not internal...

                    if (item.IsInternal == false && item.IsIndexed == false && item.IsVariable == false)
                    {
                        // Save the product...

                        prod_def3 = item;



                        int index_gv = 0;

                        bool satis = false;

                        decimal amount = 0m;



                        // Package for the data...

                        Packet data_here = new Packet();

                        Packet data_out = new Packet();



                        prod_def3.Remote.Profile.Root = prod_def3.Root;



                        // Set the person information...

                        data_here["Type"] = DataIn["Type"];

                        data_here["PropStateCode"] = DataIn["PropStateCode"];

                        data_here["PropStateName"] = DataIn["PropStateName"];

                        data_here["AgeStart"] = DataOut["AgeStart"];

                        data_here["AgeStop"] = DataOut["AgeStop"];



                        // Branch choice matches the one made above for targ_amount.
                        if (num_periods == 3)
                        {
                            // Value the known premium...

                            data_here["Premium"] = targ_amount;

                            try
                            {
                                Library.ProdCalcLoad.Invoke(prod_def3.Remote.RPath, prod_def3.Remote.Profile.GetString("ObjCalc"), prod_def3.Remote.Profile, DataPerson, data_here, data_out, "Values");

                                // The first GV entry at the final age index, AgeStop minus one.
                                amount = data_out.GetDecimal(GV[index_gv], DataOut.GetInt32("AgeStop") - 1);
                            }
                            catch
                            {

                            }



                            // Keep the highest value...

                            if (amount != 0m)
                            {
                                if (best.Length > 0)
                                {
                                    if (amount > value)
                                    {
                                        satis = true;
                                    }
                                }
                                else
                                {
                                    satis = true;
                                }
                            }
                        }
                        else
                        {
                            // Find the premium for the target value...

                            data_here["Premium"] = prod_def3.PremMin;

                            data_here["FindType"] = 0;

                            data_here["FindBasis"] = 0;

                            data_here["TargType"] = 0;

                            // Slot 3 deferral years are passed negated.
                            data_here["TargAge"] = -years;

                            data_here["TargAmount"] = targ_amount;

                            try
                            {
                                Library.ProdCalcLoad.Invoke(prod_def3.Remote.RPath, prod_def3.Remote.Profile.GetString("ObjCalc"), prod_def3.Remote.Profile, DataPerson, data_here, data_out, "Find");

                                amount = data_out.GetDecimal("Premium");
                            }
                            catch
                            {

                            }



                            // Keep the lowest premium within the product limits...

                            if (amount >= item.PremMin && amount <= item.PremMax)
                            {
                                if (best.Length > 0)
                                {
                                    if (amount < value)
                                    {
                                        satis = true;
                                    }
                                }
                                else
                                {
                                    satis = true;
                                }
                            }
                        }



                        // Unbinds the profile after this candidate, even when its calls threw.
                        prod_def3.Remote.Profile.Root = string.Empty;



                        if (satis == true)
                        {
                            best = item.TheKey;

                            value = amount;
                        }
                    }
                }



                // Check if there was a solution...

                if (best.Length > 0)
                {
                    // The slot 3 key is replaced and the results are rebuilt only when a product
                    // qualified.
                    key_def3 = best;

                    NoValue();

                    ResolveSplit();
                }
                else { prod_def3 = keep; }



                // Change the cursor...

                this.Cursor = Cursors.Default;
            }
        }



        /// <summary>
        /// Slot 3 text edits only invalidate the results.
        /// </summary>
        private void TextDef3Company_TextChanged(object sender, System.EventArgs e)
        {
            NoValue();
        }


        private void TextDef3Product_TextChanged(object sender, System.EventArgs e)
        {
            NoValue();
        }



        /// <summary>
        /// Tag pattern for the slot 3 current rate.
        /// </summary>
        private void TextDef3RateCurr_Enter(object sender, System.EventArgs e)
        {
            TextDef3RateCurr.Tag = TextDef3RateCurr.Text;

            TextDef3RateCurr.Text = TextForm.GetDecimal(TextDef3RateCurr.Text).ToString();
        }


        /// <summary>
        /// Clamps to 0 to 100 with three decimals; recompute only when the formatted text changed.
        /// </summary>
        private void TextDef3RateCurr_Leave(object sender, System.EventArgs e)
        {
            TextDef3RateCurr.Text = TextForm.SetPercent(Math.Max(0m, Math.Min(100m, TextForm.GetDecimal(TextDef3RateCurr.Text))), 3);



            if (TextDef3RateCurr.Text != (string)TextDef3RateCurr.Tag)
            {
                NoValue();

                ResolveSplit();
            }
        }



        /// <summary>
        /// Runs DoFind for slot 3, then rebuilds the split.
        /// </summary>
        private void PushDef3RateCurr_Click(object sender, System.EventArgs e)
        {
            DoFind(3);

            ResolveSplit();
        }



        /// <summary>
        /// Tag pattern for the slot 3 bonus rate.
        /// </summary>
        private void TextDef3RateBonus_Enter(object sender, System.EventArgs e)
        {
            TextDef3RateBonus.Tag = TextDef3RateBonus.Text;

            TextDef3RateBonus.Text = TextForm.GetDecimal(TextDef3RateBonus.Text).ToString();
        }


        /// <summary>
        /// Clamp, reformat and conditional recompute for the slot 3 bonus rate.
        /// </summary>
        private void TextDef3RateBonus_Leave(object sender, System.EventArgs e)
        {
            TextDef3RateBonus.Text = TextForm.SetPercent(Math.Max(0m, Math.Min(100m, TextForm.GetDecimal(TextDef3RateBonus.Text))), 3);



            if (TextDef3RateBonus.Text != (string)TextDef3RateBonus.Tag)
            {
                NoValue();

                ResolveSplit();
            }
        }



        /// <summary>
        /// Tag pattern for the slot 3 premium bonus.
        /// </summary>
        private void TextDef3PremBonus_Enter(object sender, System.EventArgs e)
        {
            TextDef3PremBonus.Tag = TextDef3PremBonus.Text;

            TextDef3PremBonus.Text = TextForm.GetDecimal(TextDef3PremBonus.Text).ToString();
        }


        /// <summary>
        /// Clamp to 0 to 100 and recompute only on change.
        /// </summary>
        private void TextDef3PremBonus_Leave(object sender, System.EventArgs e)
        {
            TextDef3PremBonus.Text = TextForm.SetPercent(Math.Max(0m, Math.Min(100m, TextForm.GetDecimal(TextDef3PremBonus.Text))), 3);



            if (TextDef3PremBonus.Text != (string)TextDef3PremBonus.Tag)
            {
                NoValue();

                ResolveSplit();
            }
        }



        /// <summary>
        /// Clears results, applies the slot 3 rider, then recomputes.
        /// </summary>
        private void DropDef3Rider_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            NoValue();

            ResolveDef3Rider();

            ResolveSplit();
        }



        /// <summary>
        /// A font change discards the summary, and it is rebuilt at once only if the grid is
        /// showing. Otherwise it is left to be built later.
        /// </summary>
        private void GridSummary_FontChanged(object sender, System.EventArgs e)
        {
            NoSummary();



            if (GridSummary.Visible == true)
            {
                DoSummary();
            }
        }



        /// <summary>
        /// CheckedChanged fires both for the button being cleared and for the one being set. The
        /// Checked test makes only the newly selected graph choice rebuild.
        /// </summary>
        private void RadioGraph0_CheckedChanged(object sender, System.EventArgs e)
        {
            if (RadioGraph0.Checked == true)
            {
                NoGraphMake();



                if (PictureGraph.Visible == true)
                {
                    DoGraphShow();
                }
            }
        }


        /// <summary>
        /// Same guard for the second graph choice, so one switch causes one rebuild.
        /// </summary>
        private void RadioGraph1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (RadioGraph1.Checked == true)
            {
                NoGraphMake();



                if (PictureGraph.Visible == true)
                {
                    DoGraphShow();
                }
            }
        }



        /// <summary>
        /// Opens the graph layout editor when the user clicks inside the drawn image. Clicks on any
        /// empty area of the picture box are ignored.
        /// </summary>
        private void PictureGraph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (PictureGraph.Image != null)
            {
                // Only react to clicks on the graph itself...

                if (e.X < PictureGraph.Image.Size.Width)
                {
                    // Bounds are checked against the image size, not the control size, because the
                    // image can be smaller than the box.
                    if (e.Y < PictureGraph.Image.Size.Height)
                    {
                        Library.FormGraphView form = new Library.FormGraphView();

                        form.Init.Parent = Init;

                        form.TheGraph = TheGraph;



                        // On OK the layout is read back from TheGraph. It is stored in the print
                        // options under "Layout" plus the current graph's name, the graph is
                        // redrawn, and the print output is discarded because it no longer matches.
                        if (form.ShowDialog(Form.ActiveForm) == DialogResult.OK)
                        {
                            string name = GraphNameGet(GraphControl());



                            // Save the layout...

                            DataOptPrint["Layout" + name] = TheGraph.Layout;



                            // Redraws with the new layout before the print output is cleared.
                            GraphDisplay();

                            NoOutput();



                            // Also stores the layout as an Init token under the same key.
                            Init.TokenSet("Layout" + name, TheGraph.Layout);
                        }

                        form.Dispose();
                    }
                }
            }
        }



        /// <summary>
        /// Redraws the graph to fit the new size when it is visible, and otherwise calls
        /// NoGraphShow.
        /// </summary>
        private void PictureGraph_SizeChanged(object sender, System.EventArgs e)
        {
            // While the window is minimized the resize is ignored, so nothing is redrawn for the
            // collapsed size.
            if (this.WindowState != FormWindowState.Minimized)
            {
                if (PictureGraph.Visible == true)
                {
                    GraphDisplay();

                    return;
                }



                // Reached only when the picture box is hidden, because the visible case returns
                // early.
                NoGraphShow();
            }
        }



        /// <summary>
        /// Changing what goes into the printout discards the output, and the preview is rebuilt
        /// only if it is on screen.
        /// </summary>
        private void CheckPrintCover_CheckedChanged(object sender, System.EventArgs e)
        {
            NoOutput();



            if (PreviewPrint.Visible == true)
            {
                DoPreview();
            }
        }


        /// <summary>
        /// Same invalidate-then-preview-if-visible step for the ledger option.
        /// </summary>
        private void CheckPrintLedger_CheckedChanged(object sender, System.EventArgs e)
        {
            NoOutput();



            if (PreviewPrint.Visible == true)
            {
                DoPreview();
            }
        }


        /// <summary>
        /// Same invalidate-then-preview-if-visible step for the report option.
        /// </summary>
        private void CheckPrintReport_CheckedChanged(object sender, System.EventArgs e)
        {
            NoOutput();



            if (PreviewPrint.Visible == true)
            {
                DoPreview();
            }
        }


        /// <summary>
        /// A new printer discards the laid-out output, since the preview is rebuilt for the
        /// selected printer.
        /// </summary>
        private void DropPrinter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            NoOutput();



            if (PreviewPrint.Visible == true)
            {
                DoPreview();
            }
        }



        /// <summary>
        /// Prints the pages already laid out in TheCanvas on the printer chosen in DropPrinter.
        /// Nothing is sent when TheCanvas holds no pages.
        /// </summary>
        private void PushPrint_Click(object sender, System.EventArgs e)
        {
            if (TheCanvas.PageTotal == 0)
            {
                MessageBox.Show("The output is empty.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }



            // Start the wait cursor...

            this.Cursor = Cursors.WaitCursor;



            try
            {
                Library.Canvas canvas = new Library.Canvas();

                // A separate canvas is reset for the selected printer, so TheCanvas itself stays
                // as it was.
                canvas.Reset((string)DropPrinter.SelectedItem);



                // A true status is turned into an exception, so it reaches the same
                // printer-unavailable message as any failure from the later calls.
                if (canvas.Status() == true)
                {
                    throw new Exception("Status Error");
                }



                // Copies TheCanvas's pages into the printer canvas and prints them under
                // NameProduct, then resets the printer canvas with no argument.
                canvas.Import(TheCanvas);

                canvas.Print(NameProduct);

                // Not reached when Import or Print throws, since control jumps straight to the
                // catch.
                canvas.Reset();
            }
            catch
            {
                MessageBox.Show("The selected printer is offline, out of paper, or otherwise unavailable.\r\nPlease correct the problem or select a different printer.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }



            // Change the cursor...

            this.Cursor = Cursors.Default;
        }



        /// <summary>
        /// Exports TheCanvas to a PDF file chosen by the user and refuses to export when there are
        /// no pages.
        /// </summary>
        private void PushPDF_Click(object sender, System.EventArgs e)
        {
            if (TheCanvas.PageTotal == 0)
            {
                MessageBox.Show("The output is empty.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }



            SaveFileDialog dialog = new SaveFileDialog();

            dialog.Filter = "Adobe PDF Files (*.PDF)|*.PDF";

            // The last exported path is stored as the ExportPDF token and offered again as the
            // starting file name.
            dialog.FileName = Init.GetString("ExportPDF");

            dialog.RestoreDirectory = true;



            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // The path is saved before exporting, so it is remembered even if the export then
                // fails.
                Init.TokenSet("ExportPDF", dialog.FileName);



                // Processes pending messages so the form repaints where the dialog was before the
                // export blocks the UI thread.
                Application.DoEvents();



                // Start the wait cursor...

                this.Cursor = Cursors.WaitCursor;



                try
                {
                    // Any exception here is reported as a file-in-use message and the cursor is
                    // still reset.
                    TheCanvas.ExportToPDF(dialog.FileName);
                }
                catch
                {
                    MessageBox.Show(this, "Cannot export to PDF (is the file being used by another process?)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }



                // Change the cursor...

                this.Cursor = Cursors.Default;
            }
        }

    }
}
