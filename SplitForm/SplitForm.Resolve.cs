/*
 * Fills and clears the form's deferred-product panels, rider age labels and income controls, then
 * recomputes and checks the whole split. NewProdDef2 and NewProdDef3 copy a loaded product's
 * fields into its group, or blank and disable the group when none is loaded. ResolvePeriods and
 * ResolveIncStart raise the shared resolve_lock counter while they change controls, and
 * ResolveSplit does nothing while that counter is above zero. ResolveSplit validates the inputs,
 * runs CalculateValues, then reads DataIn and DataOut to colour each label that breaks a product
 * limit. It stores the overall warning and error flags back into DataOut.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Library;

namespace SplitForm
{
   public partial class SplitForm : BaseForm  
   {
      //=====
      #region Fill-ProdDef-NEW
      //=====

      //--------
      private void NewProdDef2() 
      {
        // A null prod_def2 means the second period has no product, so the else branch blanks every
        // field and disables the whole group.
        if (prod_def2 != null)
        {
          GroupDef2.Enabled = true;

          // CanEnterName controls both the company and product boxes, so these two fields are
          // always editable or locked together.
          bool read_only = !prod_def2.CanEnterName;
          TextDef2Company.ReadOnly = read_only;
          TextDef2Company.Text = prod_def2.CompanyName;
          TextDef2Product.ReadOnly = read_only;
          TextDef2Product.Text = prod_def2.ProductName;

          // The rate push button follows the rate box, so it is only usable while the current rate
          // can be typed in.
          read_only = !prod_def2.CanEnterRate;
          TextDef2RateCurr.ReadOnly = read_only;
          TextDef2RateCurr.Text = TextForm.SetPercent(prod_def2.IRate, 3);
          PushDef2RateCurr.Enabled = !read_only;

          // CanEnterBonus locks or unlocks the bonus rate and the bonus premium together.
          read_only = !prod_def2.CanEnterBonus;
          TextDef2RateBonus.ReadOnly = read_only;
          TextDef2RateBonus.Text = TextForm.SetPercent(prod_def2.BonusRate, 3);
          TextDef2PremBonus.ReadOnly = read_only;
          TextDef2PremBonus.Text = TextForm.SetPercent(prod_def2.BonusPrem, 3);

          // DropPeriods must have a selected ProfileItem whose ItemData is an int, or this cast
          // throws.
          int n_periods = (int)((ProfileItem)DropPeriods.SelectedItem).ItemData;
          // The rider list is only offered when this product is in the last period. For example,
          // with 3 periods the second product's rider panel stays disabled, because ResolveSplit
          // only checks a rider for the period equal to NumPeriods.
          if (prod_def2.LIBRArray.Count>0 && n_periods == 2)
          {
            PanelDef2Rider.Enabled = true;
            DropFillRider(DropDef2Rider, prod_def2.LIBRArray);
            // Runs after the list is filled so the age label matches whatever item DropFillRider
            // left selected. If nothing is selected, the label is blanked.
            ResolveDef2Rider();
          }
          else
          { 
            // Clears a rider list left from an earlier fill, so a stale rider code cannot be read
            // when riders do not apply.
            DropDef2Rider.Items.Clear();
            LabelDef2RiderAge.Text = string.Empty;  
            PanelDef2Rider.Enabled = false;
          }

          // The limit labels are filled here, but the premium, value and income labels are left to
          // ResolveSplit, which recomputes them on every run.
          LabelDef2Type.Text = Bullet + " " + prod_def2.TheClass;
          LabelDef2RangeAge.Text = 
            Bullet + " Age " + prod_def2.AgeMin.ToString() + 
            " to " + prod_def2.AgeMax.ToString() + 
            ", Expire at " + prod_def2.AgeExpire.ToString();
          LabelDef2RangePrem.Text =
            Bullet + " Premium from " + TextForm.SetDollar(prod_def2.PremMin, 0) +
            " to " + TextForm.SetDollar(prod_def2.PremMax, 0);
          LabelDef2YearGuar.Text =
            Bullet + " Guaranteed " + prod_def2.YearGuar.ToString() + 
            " Years";
          LabelDef2YearSurr.Text = 
            Bullet + " " + prod_def2.YearSurr.ToString() + 
            " Year Surrender Charge Schedule";
        }
        else
        { 
          // Each box is emptied and made read-only, so no value can be typed for a period that has
          // no product.
          TextDef2Company.Text = string.Empty;
          TextDef2Company.ReadOnly = true;
          TextDef2Product.Text = string.Empty;
          TextDef2Product.ReadOnly = true;
          TextDef2RateCurr.Text = string.Empty;
          TextDef2RateCurr.ReadOnly = true;
          TextDef2RateBonus.Text = string.Empty;
          TextDef2RateBonus.ReadOnly = true;
          TextDef2PremBonus.Text = string.Empty;
          TextDef2PremBonus.ReadOnly = true;
          
          DropDef2Rider.Items.Clear();
          LabelDef2RiderAge.Text = string.Empty;         
          PanelDef2Rider.Enabled = false;

          LabelDef2Type.Text = string.Empty;
          LabelDef2RangeAge.Text = string.Empty;
          LabelDef2RangePrem.Text = string.Empty;
          LabelDef2YearGuar.Text = string.Empty;
          LabelDef2YearSurr.Text = string.Empty;
          // The result labels written by ResolveSplit are cleared as well, because ResolveSplit
          // only rewrites them for periods up to NumPeriods.
          LabelDef2Premium.Text = string.Empty;
          LabelDef2Value.Text = string.Empty;
          LabelDef2Income.Text = string.Empty;
          
          GroupDef2.Enabled = false;
        }
      }

      //--------
      private void NewProdDef3() 
      {
        // Mirrors NewProdDef2 for the third product. A null prod_def3 blanks and disables the
        // third group.
        if (prod_def3 != null)
        {
          GroupDef3.Enabled = true;

          bool read_only = !prod_def3.CanEnterName;
          TextDef3Company.ReadOnly = read_only;
          TextDef3Company.Text = prod_def3.CompanyName;
          TextDef3Product.ReadOnly = read_only;
          TextDef3Product.Text = prod_def3.ProductName;

          read_only = !prod_def3.CanEnterRate;
          TextDef3RateCurr.ReadOnly = read_only;
          TextDef3RateCurr.Text = TextForm.SetPercent(prod_def3.IRate, 3);
          PushDef3RateCurr.Enabled = !read_only;
          // As for the second product, one CanEnterBonus flag governs both the bonus rate and the
          // bonus premium boxes.
          read_only = !prod_def3.CanEnterBonus;
          TextDef3RateBonus.ReadOnly = read_only;
          TextDef3RateBonus.Text = TextForm.SetPercent(prod_def3.BonusRate, 3);
          TextDef3PremBonus.ReadOnly = read_only;
          TextDef3PremBonus.Text = TextForm.SetPercent(prod_def3.BonusPrem, 3);

          int n_periods = (int)((ProfileItem)DropPeriods.SelectedItem).ItemData;
          // Riders are offered here only when three periods are chosen, which makes the third
          // product the last one.
          if (prod_def3.LIBRArray.Count>0 && n_periods == 3)
          {
            PanelDef3Rider.Enabled = true;
            DropFillRider(DropDef3Rider, prod_def3.LIBRArray);
            ResolveDef3Rider();
          }
          else
          { 
            // Emptying the list keeps ResolveDef3Rider and any later reads from seeing an old
            // selection.
            DropDef3Rider.Items.Clear();
            LabelDef3RiderAge.Text = string.Empty;  
            PanelDef3Rider.Enabled = false;
          }
          
          LabelDef3Type.Text = Bullet + " " + prod_def3.TheClass;
          LabelDef3RangeAge.Text = 
            Bullet + " Age " + prod_def3.AgeMin.ToString() + 
            " to " + prod_def3.AgeMax.ToString() + 
            ", Expire at " + prod_def3.AgeExpire.ToString();
          LabelDef3RangePrem.Text =
            Bullet + " Premium from " + TextForm.SetDollar(prod_def3.PremMin, 0) +
            " to " + TextForm.SetDollar(prod_def3.PremMax, 0);
          LabelDef3YearGuar.Text =
            Bullet + " Guaranteed " + prod_def3.YearGuar.ToString() + 
            " Years";
          LabelDef3YearSurr.Text = 
            Bullet + " " + prod_def3.YearSurr.ToString() + 
            " Year Surrender Charge Schedule";
        }
        else
        { 
          // The empty state matches NewProdDef2's else branch, so a dropped period looks the same
          // in either group.
          TextDef3Company.Text = string.Empty;
          TextDef3Company.ReadOnly = true;
          TextDef3Product.Text = string.Empty;
          TextDef3Product.ReadOnly = true;
          TextDef3RateCurr.Text = string.Empty;
          TextDef3RateCurr.ReadOnly = true;
          TextDef3RateBonus.Text = string.Empty;
          TextDef3RateBonus.ReadOnly = true;
          TextDef3PremBonus.Text = string.Empty;
          TextDef3PremBonus.ReadOnly = true;
          
          DropDef3Rider.Items.Clear();
          LabelDef3RiderAge.Text = string.Empty;         
          PanelDef3Rider.Enabled = false;

          LabelDef3Type.Text = string.Empty;
          LabelDef3RangeAge.Text = string.Empty;
          LabelDef3RangePrem.Text = string.Empty;
          LabelDef3YearGuar.Text = string.Empty;
          LabelDef3YearSurr.Text = string.Empty;
          // Clearing these result labels matters when the period count drops below 3, because
          // ResolveSplit then never reaches the third product's block.
          LabelDef3Premium.Text = string.Empty;
          LabelDef3Value.Text = string.Empty;
          LabelDef3Income.Text = string.Empty;
          
          GroupDef3.Enabled = false;
        }
      }

      //--------
      private void ResolveDef1Rider() 
      {
        // An empty code is passed on when nothing is selected, and in that case the label shows a
        // range only if GetLIBR returns an entry for the empty code.
        string rider_code = string.Empty;
        if (DropDef1Rider.SelectedItem != null)
          rider_code = (string)((ProfileItem)DropDef1Rider.SelectedItem).ItemData;

        // prod_def1 is dereferenced here, so this method must only run while a first product is
        // loaded.
        LIBRInfo the_libr_info = prod_def1.GetLIBR(rider_code);
        if (the_libr_info != null)
        { 
          // Shows the rider's allowed age band. ResolveSplit later tests the stop age against the
          // same age_from and age_to.
          LabelDef1RiderAge.Text = 
            Bullet + " Age " + the_libr_info.age_from.ToString() + 
            " to " + the_libr_info.age_to.ToString();
        }
        else
        { 
          LabelDef1RiderAge.Text = string.Empty;  
        }
      }

      //--------
      private void ResolveDef2Rider() 
      {
        // Same lookup as ResolveDef1Rider, for the second product's rider list.
        string rider_code = string.Empty;
        if (DropDef2Rider.SelectedItem != null)
          rider_code = (string)((ProfileItem)DropDef2Rider.SelectedItem).ItemData;

        // NewProdDef2 calls this only inside its non-null branch, which keeps prod_def2 set here.
        LIBRInfo the_libr_info = prod_def2.GetLIBR(rider_code);
        if (the_libr_info != null)
        { 
          LabelDef2RiderAge.Text = 
            Bullet + " Age " + the_libr_info.age_from.ToString() + 
            " to " + the_libr_info.age_to.ToString();
        }
        else
        { 
          LabelDef2RiderAge.Text = string.Empty;  
        }
      }

      //--------
      private void ResolveDef3Rider() 
      {
        // Same lookup as ResolveDef1Rider, for the third product's rider list.
        string rider_code = string.Empty;
        if (DropDef3Rider.SelectedItem != null)
          rider_code = (string)((ProfileItem)DropDef3Rider.SelectedItem).ItemData;

        // Needs prod_def3 to be loaded; NewProdDef3 only calls this when it is.
        LIBRInfo the_libr_info = prod_def3.GetLIBR(rider_code);
        if (the_libr_info != null)
        { 
          LabelDef3RiderAge.Text = 
            Bullet + " Age " + the_libr_info.age_from.ToString() + 
            " to " + the_libr_info.age_to.ToString();
        }
        else
        { 
          LabelDef3RiderAge.Text = string.Empty;  
        }
      }

      //--------
      private void ResolveIncType(int a_inc_type) 
      {
        // Only type 0 enables the amount box. Type 1 and any other value leave it disabled.
        bool enabled = false;

        switch (a_inc_type)
        {
        case 0:
          enabled = true;
          break;
        case 1:
          break;
        }

        TextAccountIncAmount.Enabled = enabled;
        if (enabled)
        { 
          // A zero amount is filled in only when the box is empty, so an amount already typed
          // survives a repeated call.
          if (TextAccountIncAmount.Text.Length == 0)
            TextAccountIncAmount.Text = TextForm.SetDollar(0M, 2);
        }
        else
        { 
          // Clearing the disabled box keeps an old amount from being read when the type does not
          // use one.
          TextAccountIncAmount.Text = string.Empty;
        }  
      }

      //--------
      private void ResolveIncStart(int s_inc_start) 
      {
        // Only start value 1 enables the delay list. Value 0 and any other value disable and empty
        // it.
        bool enabled = false;

        switch (s_inc_start)
        {
        case 1:
          enabled = true;
          break;
        case 0:
          break;
        }

        DropIncStartDelay.Enabled = enabled;
        // While the counter is raised, any ResolveSplit call made as the list fills or clears
        // returns false without recalculating.
        resolve_lock++;
        if (enabled)
        { 
          // The list is filled only once. Later enabling calls keep the user's current choice
          // instead of resetting it.
          if (DropIncStartDelay.Items.Count == 0)
          { 
            StartDelayFill(DropIncStartDelay);
            // StartDelayFind selects the entry that matches the chosen years per period. DropYears
            // must have a selected item for this cast to work.
            int years_period = (int)((ProfileItem)DropYears.SelectedItem).ItemData;
            StartDelayFind(DropIncStartDelay, years_period);
          }
        }
        else
        { 
          // The selection is reset before the items are removed, so the list is left with no
          // selection and no entries.
          DropIncStartDelay.SelectedIndex = -1;
          DropIncStartDelay.Items.Clear();
        }
        // The decrement must pair with the increment above, or resolve_lock stays above zero and
        // ResolveSplit stops working.
        resolve_lock--;
      }

      //--------
      private void ResolvePeriods(int n_periods) 
      {
        // Each test clears a product slot beyond the chosen count. For example, n_periods 2 fails
        // only the third test, so only prod_def3 is nulled and its group blanked.
        if (n_periods < 1)
        { 
          prod_def1 = null;
          NewProdDef1();
        }

        if (n_periods < 2)
        {  
          prod_def2 = null;
          NewProdDef2();
        }

        if (n_periods < 3)
        {  
          prod_def3 = null;
          NewProdDef3();
        }
        // Each product key still in use is assigned to itself while resolve_lock is raised, so a
        // ResolveSplit reached during these assignments does no work.
        resolve_lock++;
        if (n_periods >= 1) key_def1 = key_def1;
        if (n_periods >= 2) key_def2 = key_def2;
        if (n_periods >= 3) key_def3 = key_def3;
        resolve_lock--;
      }
      
      //--------
      private void ResolveDOB(bool enabled) 
      {  
        // The date picker and the age box work in turn: exactly one of them is enabled for input.
        bool editable = enabled;
        bool not_editable = !enabled;
        // Nothing happens when the controls already match the requested mode, so repeated calls do
        // not reload the product list.
        if (DateClientDOB.Enabled != editable ||
            TextClientAge.Enabled != not_editable)
        { 
          DateClientDOB.Enabled = editable;
          TextClientAge.Enabled = not_editable;
          if (!enabled)
          { 
            // A blank custom format hides the date while the age is taken from the age box
            // instead.
            DateClientDOB.CustomFormat = "          ";
            // The product list is reloaded only when TheAge reports that the typed age differs
            // from its stored one.
            if (TheAge.Changed(TextForm.GetInt32(TextClientAge.Text)))
            { 
              LoadProdList();
            }
          }
          else
          { 
            // When the date picker is used again, the age is recomputed from the date and written
            // back into the age box before the products reload.
            DateClientDOB.CustomFormat = "MM/dd/yyyy";
            if (TheAge.Changed(DateClientDOB.Value))
            { 
              TextClientAge.Text = TextForm.SetInteger(TheAge.AgeLast);
              LoadProdList();
            }
          }
        }
      }

      //--------
      bool ResolveSplit() 
      {
        // Returns false when resolve_lock is held or a Validation error is raised. Returns true
        // only after the labels and DataOut flags have been updated.
        bool completed = false;
        if (resolve_lock == 0)
        { 
          bool in_errors = false;
          try
          { 
            // All three pulls run in this order before any calculation. The first one that throws
            // Validation stops the rest.
            PullDataDescribe(false);
            PullDataPerson(false);
            PullDataIn(false);
          }
          catch (Validation the_error)
          { 
            in_errors = true;
            // The error carries its tab and control, so the user is taken straight to the field at
            // fault before the warning box appears.
            TabMain.SelectedTab = the_error.TheTab;
            the_error.TheControl.Focus();
            MessageBox.Show(
              the_error.Message, "Error", 
              MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }

          if (!in_errors)
          {
            // The wait cursor is shown during CalculateValues and the label pass. It goes back to
            // default only at the end of this block.
            this.Cursor = Cursors.WaitCursor;

            // CalculateValues must run first, because every DataOut value read below comes from
            // it.
            CalculateValues();

            bool has_warning = false;
            bool has_error = false;
            int n_mode = DataIn.GetInt32("SplitIncMode");
            // The income mode indexes both ModeName and ModeFreq, so it must be a valid index into
            // both arrays.
            string type_name = ModeName[n_mode];
            int n_freq = ModeFreq[n_mode];
            int n_periods = DataIn.GetInt32("NumPeriods");
            int n_years_period = DataIn.GetInt32("YearsPeriod");
            int n_delay = DataIn.GetInt32("SplitIncDelay");
            int n_age_start = DataOut.GetInt32("AgeStart");
            int n_age_stop = DataOut.GetInt32("AgeStop");
            // AgeLastRoll is compared with the immediate product's maximum age, while AgeStart and
            // AgeStop are used for the deferred products and riders.
            int n_age_from = DataOut.GetInt32("AgeLastRoll");
            //
            // locals - immediate
            //
            bool fac_error = false;
            // The factor check applies only when a factor was entered. A zero factor is flagged
            // before any rate is derived from it.
            if (DataIn.GetBoolean("ProdImmFactorIn"))
            { 
              decimal f_fac = DataIn.GetDecimal("ProdImmFactor");
              if (f_fac == 0.0M)
              { 
                fac_error = true;
              }
              else
              { 
                // The implied rate is rounded to three places before the bounds test. For example,
                // 0.0004 rounds to 0.000 and passes the lower bound, while any rounded value above
                // MaxReturn fails.
                decimal r_calc = Math.Round(CalcTheRate(n_years_period, n_freq, f_fac), 3);
                if (r_calc < 0.0M || r_calc > MaxReturn)
                { 
                  fac_error = true;
                }
              }
            }

            // An invalid factor sets the overall error flag and shows "Outside Limits" in the
            // error colour. A valid or unused factor clears the label.
            if (fac_error)
            { 
              has_error = true;
              LabelImmRate.Text = "Outside Limits";
              LabelImmRate.ForeColor = ColorError;
            }
            else
            { 
              LabelImmRate.Text = string.Empty;
              LabelImmRate.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
            }

            decimal dollars_prem = DataOut.GetDecimal("ProdImmPrem");
            decimal dollars_inc = DataOut.GetDecimal("ProdImmInc");

            // Colours and result texts are reset on each run, so marks from an earlier run do not
            // remain when the inputs change.
            LabelImmRangeAge.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
            LabelImmRangePrem.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
            LabelImmPremium.Text = string.Empty;
            LabelImmIncome.Text = string.Empty;

            // The age limit is checked first. When it fails, the premium range is not checked, so
            // at most one of the two labels turns red.
            if (n_age_from > prod_imm.AgeMax)
            { 
              has_error = true;
              LabelImmRangeAge.ForeColor = ColorError;
            }
            else if(n_delay == 0)
            { 
              if (dollars_prem < prod_imm.PremMin ||
                  dollars_prem > prod_imm.PremMax)
              { 
                has_error = true;
                LabelImmRangePrem.ForeColor = ColorError;
              }
              
            }
            
            // A premium or income that is zero or negative leaves its label blank rather than
            // showing a zero amount.
            if (dollars_prem > 0)
              LabelImmPremium.Text = TextForm.SetDollar(dollars_prem, 2);
            if (dollars_inc > 0)
              LabelImmIncome.Text = type_name + " Income of\r\n" + TextForm.SetDollar(dollars_inc, 2);

            //
            // locals - def 1
            //
            int n_values_def1 = DataOut.GetInt32("ProdDef1Values");
            // The first deferred product is always checked, since at least one period is expected
            // here.
            int n_years_def1 = DataOut.GetInt32("ProdDef1Years");
            decimal dollars_prem_def1 = DataOut.GetDecimal("ProdDef1Prem");
            decimal dollars_value_def1 = DataOut.GetDecimal("ProdDef1Val");
            
            // As for the immediate product, the first product's colours and result texts are reset
            // before they are checked again.
            LabelDef1RiderAge.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
            LabelDef1RangeAge.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
            LabelDef1RangePrem.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
            LabelDef1YearSurr.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
            LabelDef1Premium.Text = string.Empty;
            LabelDef1Value.Text = string.Empty;
            LabelDef1Income.Text = string.Empty;
            
            // The product must not run past its expiry age. For example, starting at 60 with 10
            // years against an expiry of 65 gives 70, which is an error, and the premium and
            // surrender checks are then skipped.
            if (n_age_start + n_years_def1 > prod_def1.AgeExpire)
            { 
              has_error = true;
              LabelDef1RangeAge.ForeColor = ColorError;
            }
            else
            { 
              if (dollars_prem_def1 < prod_def1.PremMin ||
                  dollars_prem_def1 > prod_def1.PremMax)
              { 
                has_error = true;
                LabelDef1RangePrem.ForeColor = ColorError;
              }
              // A warning, not an error: with no values and a term no longer than the surrender
              // schedule (for example 7 years against a 7-year schedule), the surrender label
              // turns the warning colour.
              if (n_values_def1 == 0 && n_years_def1 <= prod_def1.YearSurr)
              { 
                has_warning = true;
                LabelDef1YearSurr.ForeColor = ColorWarning;
              }    
            }
            
            if (dollars_prem_def1 > 0)
              LabelDef1Premium.Text = TextForm.SetDollar(dollars_prem_def1, 2);
            if (dollars_value_def1 > 0)
              LabelDef1Value.Text = "Builds over " + n_years_def1.ToString() + " years to\r\n" + TextForm.SetDollar(dollars_value_def1, 2);

            // With one period the first product is the last one, so it shows a target value and
            // rider income. Otherwise it shows a plain income, and the second product is checked
            // next.
            if (n_periods == 1)
            { 
              decimal dollars_targ = DataOut.GetDecimal("ProdDef1TargVal");
              // The target is appended only when a built value was shown, so a lone target line
              // never appears.
              if (LabelDef1Value.Text.Length > 0)
                LabelDef1Value.Text += "\r\n Target of\r\n" + TextForm.SetDollar(dollars_targ ,2);
              
              // A rider code that GetLIBR does not recognise returns null and skips the age check.
              LIBRInfo libr_applied = prod_def1.GetLIBR(DataIn.GetString("ProdDef1LIBRCode"));
              if (libr_applied != null)
              { 
                // The stop age must lie inside the rider's band, inclusive. For example, a band of
                // 50 to 80 rejects a stop age of 81.
                if (n_age_stop < libr_applied.age_from || 
                    n_age_stop > libr_applied.age_to)
                { 
                  has_error = true;
                  LabelDef1RiderAge.ForeColor = ColorError;
                }
              }
              
              // This dollars_act exists only in this branch. The else branch declares its own,
              // which the later periods then reuse.
              decimal dollars_act = DataOut.GetDecimal("ProdDef1RiderInc");
              if (dollars_act > 0)
                LabelDef1Income.Text = 
                  type_name + " Income at " + n_age_stop.ToString() + 
                  "\r\n" + TextForm.SetDollar(dollars_act, 2);
            }
            else
            {
              // For a period that is not the last, the income is added to the value label instead
              // of the income label, which stays blank.
              decimal dollars_act = DataOut.GetDecimal("ProdDef1Inc");
              if (dollars_act > 0)
                LabelDef1Value.Text += "\r\n" + 
                  type_name + " Income of\r\n" + TextForm.SetDollar(dollars_act, 2);
                
              //
              // locals - def2
              //
              int n_values_def2 = DataOut.GetInt32("ProdDef2Values");
              // The second product is read only when there are at least two periods, because the
              // single-period case took the branch above.
              int n_years_def2 = DataOut.GetInt32("ProdDef2Years");
              decimal dollars_prem_def2 = DataOut.GetDecimal("ProdDef2Prem");
              decimal dollars_value_def2 = DataOut.GetDecimal("ProdDef2Val");
            
              LabelDef2RiderAge.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
              LabelDef2RangeAge.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
              LabelDef2RangePrem.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
              LabelDef2YearSurr.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
              LabelDef2Premium.Text = string.Empty;
              LabelDef2Value.Text = string.Empty;
              LabelDef2Income.Text = string.Empty;
              
              // Same expiry, premium and surrender tests as for the first product, using the
              // second product's limits and term.
              if (n_age_start + n_years_def2 > prod_def2.AgeExpire)
              { 
                has_error = true;
                LabelDef2RangeAge.ForeColor = ColorError;
              }
              else
              { 
                if (dollars_prem_def2 < prod_def2.PremMin ||
                    dollars_prem_def2 > prod_def2.PremMax)
                { 
                  has_error = true;
                  LabelDef2RangePrem.ForeColor = ColorError;
                }
                if (n_values_def2 == 0 && n_years_def2 <= prod_def2.YearSurr)
                { 
                  has_warning = true;
                  LabelDef2YearSurr.ForeColor = ColorWarning;
                }    
              }
              
              if (dollars_prem_def2 > 0)
                LabelDef2Premium.Text = TextForm.SetDollar(dollars_prem_def2, 2);
              if (dollars_value_def2 > 0)
                LabelDef2Value.Text = "Builds over " + n_years_def2.ToString() + " years to\r\n" + TextForm.SetDollar(dollars_value_def2, 2);

              // With two periods the second product is the last one and receives the target and
              // rider checks. With three it gets the plain income text, and the third block runs.
              if (n_periods == 2)
              { 
                decimal dollars_targ = DataOut.GetDecimal("ProdDef2TargVal");
                if (LabelDef2Value.Text.Length > 0)
                  LabelDef2Value.Text += "\r\n Target of\r\n" + TextForm.SetDollar(dollars_targ, 2);
                
                LIBRInfo libr_applied = prod_def2.GetLIBR(DataIn.GetString("ProdDef2LIBRCode"));
                if (libr_applied != null)
                { 
                  if (n_age_stop < libr_applied.age_from || 
                      n_age_stop > libr_applied.age_to)
                  { 
                    has_error = true;
                    LabelDef2RiderAge.ForeColor = ColorError;
                  }
                }
                
                // Reuses the dollars_act declared in the enclosing else block for the first
                // product.
                dollars_act = DataOut.GetDecimal("ProdDef2RiderInc");
                if (dollars_act > 0)
                  LabelDef2Income.Text = 
                    type_name + " Income at " + n_age_stop.ToString() + 
                    "\r\n" + TextForm.SetDollar(dollars_act, 2);
              }
              else
              {
                // Also writes the outer dollars_act. Its earlier value is no longer needed at this
                // point.
                dollars_act = DataOut.GetDecimal("ProdDef2Inc");
                if (dollars_act > 0)
                  LabelDef2Value.Text += "\r\n" + 
                    type_name + " Income of\r\n" + TextForm.SetDollar(dollars_act, 2);
                
                //
                // locals - def3
                //
                int n_values_def3 = DataOut.GetInt32("ProdDef3Values");
                // Reached only when NumPeriods is neither 1 nor 2. This is the deepest level, and
                // prod_def3 is used without a null check.
                int n_years_def3 = DataOut.GetInt32("ProdDef3Years");
                decimal dollars_prem_def3 = DataOut.GetDecimal("ProdDef3Prem");
                decimal dollars_value_def3 = DataOut.GetDecimal("ProdDef3Val");
            
                LabelDef3RiderAge.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
                LabelDef3RangeAge.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
                LabelDef3RangePrem.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
                LabelDef3YearSurr.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
                LabelDef3Premium.Text = string.Empty;
                LabelDef3Value.Text = string.Empty;
                LabelDef3Income.Text = string.Empty;
                
                // Same expiry, premium and surrender tests, using the third product's limits and
                // term.
                if (n_age_start + n_years_def3 > prod_def3.AgeExpire)
                { 
                  has_error = true;
                  LabelDef3RangeAge.ForeColor = ColorError;
                }
                else
                { 
                  if (dollars_prem_def3 < prod_def3.PremMin ||
                      dollars_prem_def3 > prod_def3.PremMax)
                  { 
                    has_error = true;
                    LabelDef3RangePrem.ForeColor = ColorError;
                  }
                  if (n_values_def3 == 0 && n_years_def3 <= prod_def3.YearSurr)
                  { 
                    has_warning = true;
                    LabelDef3YearSurr.ForeColor = ColorWarning;
                  }    
                }
                
                if (dollars_prem_def3 > 0)
                  LabelDef3Premium.Text = TextForm.SetDollar(dollars_prem_def3, 2);
                if (dollars_value_def3 > 0)
                  LabelDef3Value.Text = "Builds over " + n_years_def3.ToString() + " years to\r\n" + TextForm.SetDollar(dollars_value_def3, 2);

                // With three periods the third product is the last one. For any other value that
                // reaches here, it falls back to the plain income text.
                if (n_periods == 3)
                { 
                  decimal dollars_targ = DataOut.GetDecimal("ProdDef3TargVal");
                  if (LabelDef3Value.Text.Length > 0)
                    LabelDef3Value.Text += "\r\n Target of\r\n" + TextForm.SetDollar(dollars_targ, 2);
                  
                  LIBRInfo libr_applied = prod_def3.GetLIBR(DataIn.GetString("ProdDef3LIBRCode"));
                  if (libr_applied != null)
                  { 
                    if (n_age_stop < libr_applied.age_from || 
                        n_age_stop > libr_applied.age_to)
                    { 
                      has_error = true;
                      LabelDef3RiderAge.ForeColor = ColorError;
                    }
                  }
                  
                  dollars_act = DataOut.GetDecimal("ProdDef3RiderInc");
                  if (dollars_act > 0)
                    LabelDef3Income.Text = 
                      type_name + " Income at " + n_age_stop.ToString() + 
                      "\r\n" + TextForm.SetDollar(dollars_act, 2);
                }
                else
                {
                  dollars_act = DataOut.GetDecimal("ProdDef3Inc");
                  if (dollars_act > 0)
                    LabelDef3Value.Text += "\r\n" + 
                      type_name + " Income of\r\n" + TextForm.SetDollar(dollars_act, 2);
                }
              }
            }
            
            // The two flags are stored in DataOut so that code reading the results after this call
            // can tell a warning from a hard error.
            DataOut["HasWarning"] = has_warning;
            DataOut["HasError"] = has_error;
            this.Cursor = Cursors.Default;
            completed = true;
          }
        }
        // Callers can use the result to tell whether a recalculation actually took place.
        return completed;       
      }
      #endregion
   }
}
