/*
 * The code computes premiums and incomes for an immediate product and a set of indexed deferred
 * products, and it handles the menu, tab and input events of the main form. An immediate premium
 * or income comes from a local factor (premium = income / factor) or from an external calculator
 * run through ProdCalcLoad.Invoke with a packet built from d_prep and DataIn. The deferred helpers
 * search for the deposit that grows to a target surrender value. Nearly every input handler calls
 * NoValue, and some also call LoadProdList or ResolveSplit. Formatted text boxes keep their
 * pre-edit text in Tag on Enter and compare against it on Leave.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Media;
using System.Windows.Forms;
using Library;
namespace SplitForm
{
	/// <summary>
	/// Main Application
	/// </summary>
	public partial class SplitForm : BaseForm
	{
		/// <summary>
		/// Returns the premium that buys imm_inc of income. Locally it divides the income by a
		/// factor from the product's interest rate, or by the user's ProdImmFactor when
		/// ProdImmFactorIn is set. Otherwise the external "Find" call returns the premium. An
		/// external failure, or a zero factor, gives 0.
		/// </summary>
		private decimal CalcImmPremium( Library.Packet d_prep, int y, int s_mode, int s_freq, decimal imm_inc )
		{
			decimal p_imm = 0M;
			// calc
			if ( prod_imm.IsInternal )
			{
				// internal calc
				decimal imm_factor = CalcTheFactor( prod_imm.Remote.Profile.GetDecimal( prod_imm.Root + ".InterestRate().Rate" ), y, s_freq );
				if ( DataIn.GetBoolean( "ProdImmFactorIn" ) ) imm_factor = DataIn.GetDecimal( "ProdImmFactor" );
				p_imm = this.ImmGetPremium( imm_factor, imm_inc );
			}
			else
			{
				// external calc
				Library.Packet c_calc = new Library.Packet();
				Library.Packet c_result = new Library.Packet();
				// The shared profile's Root points at this product only for the external call. The
				// catch swallows every exception, so the reset to empty after the try block always
				// runs and leaves no product root behind.
				prod_imm.Remote.Profile.Root = prod_imm.Root;
				c_calc.Import( d_prep );
				c_calc[ "Type" ] = DataIn[ "Type" ];
				c_calc[ "PropStateCode" ] = DataIn[ "PropStateCode" ];
				c_calc[ "PropStateName" ] = DataIn[ "PropStateName" ];
				// The request starts from the product minimum with a target of imm_inc, and the
				// result's Premium field is taken as the answer.
				c_calc[ "Premium" ] = prod_imm.PremMin;
				c_calc[ "ModePay" ] = s_mode;
				if ( DataIn.GetBoolean( "ProdImmFactorIn" ) ) c_calc[ "OverrideFactor" ] = DataIn.GetDecimal( "ProdImmFactor" );
				c_calc[ "FindBasis" ] = 1;              // find target
				c_calc[ "TargAmount" ] = imm_inc;       // target
				try
				{
					// The call passes the remote path, the calculator name read from the profile,
					// the profile, the person data, the request and the result packets, and the
					// action "Find".
					Library.ProdCalcLoad.Invoke( prod_imm.Remote.RPath, prod_imm.Remote.Profile.GetString( "ObjCalc" ), prod_imm.Remote.Profile, DataPerson, c_calc, c_result, "Find" );
					p_imm = c_result.GetDecimal( "Premium" );
				}
				catch
				{	// no results
				}
				prod_imm.Remote.Profile.Root = string.Empty;
			}
			return p_imm;
		}
		/// <summary>
		/// Works like CalcImmPremium in reverse: it returns the income that imm_prem buys. Locally
		/// this is premium * factor. Externally the "Values" action runs and its PayAmount is read,
		/// with 0 on failure.
		/// </summary>
		private decimal CalcImmIncome( Library.Packet d_prep, int y, int s_mode, int s_freq, decimal imm_prem )
		{
			decimal p_inc = 0M;
			// calc
			if ( prod_imm.IsInternal )
			{
				// internal calc
				decimal imm_factor = CalcTheFactor( prod_imm.Remote.Profile.GetDecimal( prod_imm.Root + ".InterestRate().Rate" ), y, s_freq );
				if ( DataIn.GetBoolean( "ProdImmFactorIn" ) ) imm_factor = DataIn.GetDecimal( "ProdImmFactor" );
				p_inc = this.ImmGetIncome( imm_factor, imm_prem );
			}
			else
			{
				// external calc
				Library.Packet c_calc = new Library.Packet();
				Library.Packet c_result = new Library.Packet();
				prod_imm.Remote.Profile.Root = prod_imm.Root;
				c_calc.Import( d_prep );
				c_calc[ "Type" ] = DataIn[ "Type" ];
				c_calc[ "PropStateCode" ] = DataIn[ "PropStateCode" ];
				c_calc[ "PropStateName" ] = DataIn[ "PropStateName" ];
				// The same amount goes in as both Premium and CostBasis, and no find target is
				// set, so the call values a fixed premium instead of searching.
				c_calc[ "Premium" ] = imm_prem;
				c_calc[ "CostBasis" ] = imm_prem;
				c_calc[ "ModePay" ] = s_mode;
				if ( DataIn.GetBoolean( "ProdImmFactorIn" ) ) c_calc[ "OverrideFactor" ] = DataIn.GetDecimal( "ProdImmFactor" );
				try
				{
					Library.ProdCalcLoad.Invoke( prod_imm.Remote.RPath, prod_imm.Remote.Profile.GetString( "ObjCalc" ), prod_imm.Remote.Profile, DataPerson, c_calc, c_result, "Values" );
					p_inc = c_result.GetDecimal( "PayAmount" );
				}
				catch
				{	// no results
				}
				prod_imm.Remote.Profile.Root = string.Empty;
			}
			return p_inc;
		}
		/// <summary>
		/// Divides income by factor and rounds to cents; a zero factor returns 0 instead of
		/// throwing. Example: 500 income at factor 0.0625 gives 8000.00.
		/// </summary>
		private decimal ImmGetPremium( decimal factor, decimal income )
		{
			decimal imm_prem = 0M;
			if ( factor != 0M )
			{
				imm_prem = decimal.Round( income / factor, 2 );
			}
			return imm_prem;
		}
		/// <summary>
		/// Multiplies and rounds to cents, guarded like ImmGetPremium. Example: 8000 premium at
		/// factor 0.0625 gives 500.00.
		/// </summary>
		private decimal ImmGetIncome( decimal factor, decimal premium )
		{
			decimal imm_income = 0M;
			if ( factor != 0M )
			{
				imm_income = decimal.Round( premium * factor, 2 );
			}
			return imm_income;
		}
		/// <summary>
		/// Gives premium as a percentage of income, rounded to one place, or 100 when premium
		/// exceeds income, or 0 when income is zero. Example: premium 500 and income 600 give 83.3.
		/// </summary>
		private decimal ExclusionRatio( decimal premium, decimal income )
		{
			decimal p_ratio = 0M;
			if ( income != 0 )
			{
				if ( income >= premium )
				{
					p_ratio = decimal.Round( ( premium / income ) * 100M, 1 );
				}
				else p_ratio = 100M;
			}
			return p_ratio;
		}
		/// <summary>
		/// Builds the factor from a fixed 1.00 rate and runs it through the same CalcTheFactor and
		/// ImmGetIncome path as the current-rate income.
		/// </summary>
		private decimal GuarImmIncome( int years, int mode, int freq, decimal premium )
		{	// initialize
			decimal guar_rate = 1.00M;
			// calc
			decimal imm_factor = CalcTheFactor( guar_rate, years, freq );
			return ImmGetIncome( imm_factor, premium );
		}
		/// <summary>
		/// Replaces each of the three rates only when its "In" flag is set; otherwise the caller's
		/// value stays. Keys embed the index, so index 2 reads ProdDef2RateCurrIn and
		/// ProdDef2RateCurr.
		/// </summary>
		private void DefOverParam( Library.Packet d_in, int index, ref decimal interest, ref decimal bonusrate, ref decimal bonusprem )
		{
			if ( d_in.GetBoolean( "ProdDef" + index.ToString() + "RateCurrIn" ) )
			{
				interest = d_in.GetDecimal( "ProdDef" + index.ToString() + "RateCurr" );
			}
			if ( d_in.GetBoolean( "ProdDef" + index.ToString() + "RateBonusIn" ) )
			{
				bonusrate = d_in.GetDecimal( "ProdDef" + index.ToString() + "RateBonus" );
			}
			if ( d_in.GetBoolean( "ProdDef" + index.ToString() + "PremBonusIn" ) )
			{
				bonusprem = d_in.GetDecimal( "ProdDef" + index.ToString() + "PremBonus" );
			}
		}
		/// <summary>
		/// Reads the same flags and keys as DefOverParam, but writes Override* entries into d_over
		/// for an external calculator. An entry whose flag is false is not written.
		/// </summary>
		private void DefOverPacket( Library.Packet d_in, int index, Library.Packet d_over )
		{
			if ( d_in.GetBoolean( "ProdDef" + index.ToString() + "RateCurrIn" ) )
			{
				d_over[ "OverrideIRate" ] = d_in.GetDecimal( "ProdDef" + index.ToString() + "RateCurr" );
			}
			if ( d_in.GetBoolean( "ProdDef" + index.ToString() + "RateBonusIn" ) )
			{
				d_over[ "OverrideBonusRate" ] = d_in.GetDecimal( "ProdDef" + index.ToString() + "RateBonus" );
			}
			if ( d_in.GetBoolean( "ProdDef" + index.ToString() + "PremBonusIn" ) )
			{
				d_over[ "OverrideBonusPremium" ] = d_in.GetDecimal( "ProdDef" + index.ToString() + "PremBonus" );
			}
		}
		/// <summary>
		/// Searches for the premium whose surrender value after `years` equals `balance`. The step
		/// starts at 2^30/100 and halves before each move, ending at 0.01 after 30 moves, so
		/// premiums up to about 10,737,418.23 are reachable. There are 31 balance evaluations at
		/// most. years must be at least 1, because DefGetBalance reads svalue[years - 1].
		/// </summary>
		private decimal DefGetPremium( decimal balance, decimal interest, decimal bonusrate, decimal bonusprem, int years, decimal[] scharge )
		{	// intialize
			decimal[] a_values = new decimal[ years ];
			decimal a_prem = 0M;
			decimal b_prem = 0M;
			int n_limit = 30;
			// 2^30 / 100 = 10,737,418.24, so the first move is 5,368,709.12 and the thirtieth is
			// 0.01.
			decimal factor = ( (decimal) Math.Pow( 2.0, n_limit ) ) / 100.0M;
			decimal c_diff = 0M;
			decimal d_diff = 0M;
			// calc
			for ( int j = 0; j <= n_limit; j++ )
			{
				decimal c_bal = DefGetBalance( a_prem, interest, bonusrate, bonusprem, years, scharge, a_values );
				c_diff = balance - c_bal;
				// resolve best fit
				if ( j == 0 || Math.Abs( c_diff ) < Math.Abs( d_diff ) )
				{
					b_prem = a_prem;
					d_diff = c_diff;
				}
				// alter prem
				if ( j < n_limit )
				{
					// A positive difference means the balance is short, so the premium rises; a
					// negative difference lowers it.
					int t_sign = Math.Sign( c_diff );
					// An exact match ends the search. At j == 0 the premium is 0 and so is the
					// balance, so a negative difference means the target is below zero and 0 is
					// returned.
					if ( t_sign == 0 || ( j == 0 && t_sign < 0 ) )
					{
						break;
					}
					// alter prem
					factor *= 0.50M;
					a_prem += factor * ( t_sign );
				}
			}
			return b_prem;
		}
		/// <summary>
		/// Adds the bonus premium percentage, compounds yearly at `interest` plus `bonusrate` in
		/// the first year only, and writes each year's surrender value into svalue. The charge
		/// reduces only svalue[j], not acc_bal, so charges never compound. Example: premium 1000
		/// with 5% bonus premium, 3% interest, 2% bonus rate and charges {7, 6} over 2 years: 1050,
		/// then 1102.50 (surrender value 1025.325), then 1135.575 (surrender value 1067.4405).
		/// </summary>
		private decimal DefGetBalance( decimal premium, decimal interest, decimal bonusrate, decimal bonusprem, int years, decimal[] scharge, decimal[] svalue )
		{
			decimal acc_bal = 0M;
			// add bonus premium
			acc_bal += premium * ( 1.00M + bonusprem * 0.01M );
			// + interest +(surrender charge
			for ( int j = 0; j < years; j++ )
			{
				decimal t_int = interest;
				if ( j == 0 )
				{	// first year
					t_int += bonusrate;
				}
				acc_bal = acc_bal * ( 1.00M + t_int * 0.01M );
				svalue[ j ] = acc_bal;
				if ( j < scharge.Length )
				{	// surrender charge
					// Years beyond the charge table keep the full balance as their surrender
					// value.
					svalue[ j ] *= ( 1.00M - ( scharge[ j ] * 0.01M ) );
				}
			}
			// return
			return svalue[ years - 1 ];
		}
		/// <summary>
		/// Floors the illustrated value at the guaranteed value. It also floors each yearly balance
		/// from a_start up to but not including a_stop, so both arrays must reach index a_stop - 1.
		/// </summary>
		private void DefValidate( ref decimal i_val, decimal[] i_bal, decimal g_val, decimal[] g_bal, int a_start, int a_stop )
		{
			i_val = Math.Max( i_val, g_val );
			for ( int j = a_start; j < a_stop; j++ )
			{
				i_bal[ j ] = Math.Max( i_bal[ j ], g_bal[ j ] );
			}
		}
		// Form Events-------------------
		private void SplitForm_Load( object sender, System.EventArgs e )
		{
			this.ResolveSizer();
			// read initialization  
			Init.FormLoad( this );
			// blank text
			LabelImmPremium.Text = string.Empty;
			LabelImmIncome.Text = string.Empty;
			LabelDef1Premium.Text = string.Empty;
			LabelDef1Value.Text = string.Empty;
			LabelDef1Income.Text = string.Empty;
			LabelDef2Premium.Text = string.Empty;
			LabelDef2Value.Text = string.Empty;
			LabelDef2Income.Text = string.Empty;
			LabelDef3Premium.Text = string.Empty;
			LabelDef3Value.Text = string.Empty;
			LabelDef3Income.Text = string.Empty;
		}
		private void SplitForm_Closing( object sender, System.ComponentModel.CancelEventArgs e )
		{
			// In Input mode, closing stores the current entries as defaults. In Interact mode, the
			// close is cancelled when StoreResolve returns false. In Output mode with OK, the
			// close is cancelled when DoOutput fails or the description is empty; the
			// empty-description case also moves focus to that field. Form settings are saved only
			// when the close goes ahead.
			switch ( Mode )
			{
				case BaseFormMode.Input:
					this.PullDataDescribe( true );
					this.PullDataPerson( true );
					this.PullDataIn( true );          // OPT - value
					this.PullDataOptPrint( true );    // OPT - print
					StoreSaveDefault();
					break;
				case BaseFormMode.Interact:
					// check store status
					if ( StoreResolve() == false ) e.Cancel = true;
					break;
				case BaseFormMode.Output:
					// output selected
					if ( this.DialogResult == DialogResult.OK )
					{	// check output
						if ( DoOutput() == true )
						{	// check output values
							if ( DataDescribe.GetString( "Description" ).Length == 0 )
							{
								this.TabMain.SelectedTab = this.PageDescription;
								this.TextDescription.Focus();
								System.Windows.Forms.MessageBox.Show( "Enter a description", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning );
								e.Cancel = true;
							}
						}
						else e.Cancel = true;
					}
					break;
			}
			// check continue
			if ( e.Cancel == false ) Init.FormSave( this );
		}
		private void SplitForm_Activated( object sender, System.EventArgs e )
		{
			// auto expire
			if ( AutoExpire == true )
			{
				// The flag is cleared before the About dialog opens, because closing the dialog
				// re-activates the form and would otherwise show it again.
				AutoExpire = false;
				this.MainHelpAbout.PerformClick();
				Application.DoEvents();
			}
			// AutoTutorial
			if ( Init.Exists( "AutoTutorial" ) == true )
			{
				if ( Init.GetBoolean( "AutoTutorial" ) == true ) this.ShowTutorial();
				// The token is cleared after the first check, so the tutorial opens on one
				// activation at most.
				Init.TokenClear( "AutoTutorial" );
			}
		}
		// Menu File-----------------
		private void MainFileNew_Click( object sender, System.EventArgs e )
		{	// make sure data has been saved
			// The current store is reset and replaced only when StoreResolve returns true.
			if ( this.StoreResolve() == true )
			{
				this.StoreReset();
				this.StoreNew();
			}
		}
		private void MainFileOpen_Click( object sender, System.EventArgs e )
		{
			if ( this.StoreResolve() == true ) this.StoreLoad();
		}
		private void MainFileSave_Click( object sender, System.EventArgs e )
		{
			// Saving happens only when DoValue returns true.
			if ( this.DoValue() == true ) this.StoreSave();
		}
		private void MainFileSaveDefault_Click( object sender, System.EventArgs e )
		{
			// Runs the same pulls and default save as closing in Input mode.
			this.PullDataDescribe( true );
			this.PullDataPerson( true );
			this.PullDataIn( true );          // OPT - value
			this.PullDataOptPrint( true );    // OPT - print
			StoreSaveDefault();
		}
		private void MainFileBackup_Click( object sender, System.EventArgs e )
		{
			TheStore.Backup( this, Init, GetFontFactor( GetFontSize() ) );
		}
		private void MainFileRestore_Click( object sender, System.EventArgs e )
		{
			TheStore.Restore( this, Init, GetFontFactor( GetFontSize() ) );
		}
		private void MainFileUpdate_Click( object sender, System.EventArgs e )
		{
			// check beta
			if ( IsBetaUpgrade )
			{
				// Beta builds stop here, before the update question is asked.
				MessageBox.Show( this, "This beta version of the software cannot use internet update.", "Beta Version", MessageBoxButtons.OK, MessageBoxIcon.Information );
				return;                       // RETURN
			}
			// ask update
			if ( Library.AppUpdate.UpdateAsk( this, GetFontFactor( GetFontSize() ), p_setup, false ) == DialogResult.Yes )
			{	// restart
				// Abort closes the form with a result distinct from the Cancel that Exit sets.
				this.DialogResult = DialogResult.Abort;
			}
		}
		private void MainFileExit_Click( object sender, System.EventArgs e )
		{
			this.DialogResult = DialogResult.Cancel;
		}
		// Menu Pool ------------------------
		private void MainProductsPool_Click( object sender, System.EventArgs e )
		{	// select pool
			// After OK the product list is reloaded and the open tab's computation is redone. The
			// dialog is disposed on every path.
			FormPoolSetup f_pool = new FormPoolSetup( GetFontFactor( GetFontSize() ), RemoteList );
			f_pool.Init.Parent = Init;
			if ( f_pool.ShowDialog( this ) == DialogResult.OK )
			{	// reload to update pool
				this.LoadProdList();
				Application.DoEvents();
				// recalculate values
				switch ( TabMain.SelectedTab.Name )
				{
					case "PageSummary":
						this.DoSummary();
						break;
					case "PageGraph":
						this.DoGraphShow();
						break;
					case "PagePreview":
						this.DoPreview();
						break;
					case "PagePresent":
						this.DoValue();
						break;
				}
			}
			f_pool.Dispose();
		}
		// Menu View------------------
		private void MainViewSizeSmallest_Click( object sender, System.EventArgs e )
		{
			// The five size items pass levels 0 through 4 to FontSizeChange.
			this.FontSizeChange( 0 );
		}
		private void MainViewSizeSmall_Click( object sender, System.EventArgs e )
		{
			this.FontSizeChange( 1 );
		}
		private void MainViewSizeMedium_Click( object sender, System.EventArgs e )
		{
			this.FontSizeChange( 2 );
		}
		private void MainViewSizeLarge_Click( object sender, System.EventArgs e )
		{
			this.FontSizeChange( 3 );
		}
		private void MainViewSizeLargest_Click( object sender, System.EventArgs e )
		{
			this.FontSizeChange( 4 );
		}
		// Menu Help------------------
		private void MainHelpContents_Click( object sender, System.EventArgs e )
		{
			// An empty topic is passed to open the help contents.
			this.ShowHelpFile( string.Empty );
		}
		private void MainHelpTutorial_Click( object sender, System.EventArgs e )
		{
			this.ShowTutorial();
		}
		private void MainHelpAbout_Click( object sender, System.EventArgs e )
		{	// about dialog
			// The About dialog gets the record's code and its on and off dates, plus the program
			// path, update and link values.
			string p_store = CRecord.code;
			string d_on = CRecord.date_on;
			string d_off = CRecord.date_off;
			FormAbout f_about = new FormAbout( this.RPath + this.RName, p_store, d_on, d_off, UpdateNext, CompanyLink );
			f_about.Text = "About " + NameProduct;
			f_about.ShowDialog( this );
		}
		// Tab Pages--------------------
		private void TabMain_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// Recalculation is skipped while the form has no window handle.
			if ( this.IsHandleCreated == true )
			{
				// process pending messages
				Application.DoEvents();
				switch ( this.TabMain.SelectedTab.Name )
				{
					case "PageSplit":
						if ( DoProduct() == true )
						{
							// A split income of zero is found first with DoFind(0), so
							// ResolveSplit works from a filled amount.
							if ( TextForm.GetDecimal( TextSplitIncAmount.Text ) == 0M ) DoFind( 0 );
							ResolveSplit();
						}
						break;
					case "PageSummary":
						this.DoSummary();
						break;
					case "PageGraph":
						this.DoGraphShow();
						break;
					case "PagePreview":
						this.DoPreview();
						break;
					case "PagePresent":
						this.DoValue();
						break;
					default:
						break;
				}
			}
		}
		// TAB 0-------------------------
		// Agent
		private void TextAgentNameFirst_TextChanged( object sender, System.EventArgs e )
		{
			// Agent fields feed no calculation here, yet every change still calls NoValue.
			this.NoValue();
		}
		private void TextAgentNameMiddle_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextAgentNameLast_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextAgentAgency_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextAgentAddress_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextAgentCity_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void DropAgentState_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextAgentZip_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextAgentPhone_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextAgentEMail_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextAgentLicense_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		// Client
		private void TextClientNameFirst_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextClientNameMiddle_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextClientNameLast_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextClientAddress_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextClientCity_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void DropClientState_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// The product list is reloaded only when TheState reports a different state.
			if ( TheState.Changed( (StateItem) DropClientState.SelectedItem ) == true ) this.LoadProdList();
			this.NoValue();
		}
		private void TextClientZip_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextClientPhone_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextClientEMail_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void CheckClientDOB_CheckedChanged( object sender, System.EventArgs e )
		{
			ResolveDOB( CheckClientDOB.Checked );
			this.NoValue();
		}
		private void DateClientDOB_ValueChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void DateClientDOB_Leave( object sender, System.EventArgs e )
		{
			// The date's ValueChanged only calls NoValue. The age box and product list update here
			// on Leave, and only when TheAge reports a change.
			if ( TheAge.Changed( DateClientDOB.Value ) == true )
			{
				TextClientAge.Text = TextForm.SetInteger( TheAge.AgeLast );
				this.LoadProdList();
			}
		}
		private void TextClientAge_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void TextClientAge_Leave( object sender, System.EventArgs e )
		{
			// Parsing and formatting back normalizes the text, and only a changed age reloads the
			// product list.
			TextClientAge.Text = TextForm.SetInteger( TextForm.GetInt32( TextClientAge.Text ) );
			if ( TheAge.Changed( TextForm.GetInt32( TextClientAge.Text ) ) == true )
			{
				this.LoadProdList();
			}
		}
		private void RadioClientSexMale_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void RadioClientSexFemale_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void PushNotes_Click( object sender, System.EventArgs e )
		{	// edit notes
			Library.FormEditNotes f_notes = new Library.FormEditNotes( GetFontFactor( GetFontSize() ) );
			f_notes.Init.Parent = Init;
			// Notes change only on OK, and NoValue runs only then.
			f_notes.TextNotes.Text = client_notes;
			if ( f_notes.ShowDialog( this ) == DialogResult.OK )
			{
				client_notes = f_notes.TextNotes.Text;
				NoValue();
			}
		}
		// TAB 1-------------------------
		// Description
		private void TextDescription_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		// Rates
		private void TextRateInflation_Enter( object sender, System.EventArgs e )
		{
			// On Enter, Tag keeps the formatted text and the box shows the plain decimal for
			// editing.
			TextRateInflation.Tag = TextRateInflation.Text;
			TextRateInflation.Text = TextForm.GetDecimal( TextRateInflation.Text ).ToString();
		}
		private void TextRateInflation_Leave( object sender, System.EventArgs e )
		{
			// Clamps to 0..100 and formats with 3 places. Example: 150 becomes 100, shown as a
			// percent. NoValue runs only when the text differs from the Tag set on Enter.
			this.TextRateInflation.Text = TextForm.SetPercent( Math.Max( 0.00M, Math.Min( 100.00M, TextForm.GetDecimal( this.TextRateInflation.Text ) ) ), 3 );
			if ( TextRateInflation.Text != ( string ) TextRateInflation.Tag ) this.NoValue();
		}
		private void TextRateTax_Enter( object sender, System.EventArgs e )
		{
			TextRateTax.Tag = TextRateTax.Text;
			TextRateTax.Text = TextForm.GetDecimal( TextRateTax.Text ).ToString();
		}
		private void TextRateTax_Leave( object sender, System.EventArgs e )
		{
			this.TextRateTax.Text = TextForm.SetPercent( Math.Max( 0.00M, Math.Min( 100.00M, TextForm.GetDecimal( this.TextRateTax.Text ) ) ), 3 );
			if ( TextRateTax.Text != ( string ) TextRateTax.Tag ) this.NoValue();
		}
		// Account
		private void TextAccountDescribe_TextChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void Check_A_Safety_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void Check_A_Available_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void Check_A_Competitive_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void Check_A_Insured_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void Check_D_Taxable_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void Check_D_Penalty_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void RadioAccountTypeNQ_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
			if ( this.RadioAccountTypeNQ.Checked == true ) this.LoadProdList();
		}
		private void RadioAccountTypeQ_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
			if ( this.RadioAccountTypeQ.Checked == true ) this.LoadProdList();
		}
		private void TextAccountRate_Enter( object sender, System.EventArgs e )
		{
			TextAccountRate.Tag = TextAccountRate.Text;
			TextAccountRate.Text = TextForm.GetDecimal( TextAccountRate.Text ).ToString();
		}
		private void TextAccountRate_Leave( object sender, System.EventArgs e )
		{
			this.TextAccountRate.Text = TextForm.SetPercent( Math.Max( 0.00M, Math.Min( 100.00M, TextForm.GetDecimal( this.TextAccountRate.Text ) ) ), 3 );
			if ( TextAccountRate.Text != ( string ) TextAccountRate.Tag ) this.NoValue();
		}
		private void TextAccountValue_Enter( object sender, System.EventArgs e )
		{
			TextAccountValue.Tag = TextAccountValue.Text;
			TextAccountValue.Text = TextForm.GetDecimal( TextAccountValue.Text ).ToString();
		}
		private void TextAccountValue_Leave( object sender, System.EventArgs e )
		{
			// The value is floored at 0 with no upper cap. A change also calls NewPremium and
			// reloads the product list.
			TextAccountValue.Text = TextForm.SetDollar( Math.Max( 0.00M, TextForm.GetDecimal( TextAccountValue.Text ) ), 2 );
			if ( TextAccountValue.Text != ( string ) TextAccountValue.Tag )
			{
				this.NoValue();
				this.NewPremium();
				this.LoadProdList();
			}
		}
		private void DropAccountIncMode_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
		}
		private void RadioAccountIncAmount_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
			if ( this.RadioAccountIncAmount.Checked == true )
			{
				// The two income radios pass 0 for a fixed amount and 1 for interest.
				ResolveIncType( 0 );
			}
		}
		private void RadioAccountIncInterest_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
			if ( this.RadioAccountIncInterest.Checked == true )
			{
				ResolveIncType( 1 );
			}
		}
		private void TextAccountIncAmount_Enter( object sender, System.EventArgs e )
		{
			TextAccountIncAmount.Tag = TextAccountIncAmount.Text;
			TextAccountIncAmount.Text = TextForm.GetDecimal( TextAccountIncAmount.Text ).ToString();
		}
		private void TextAccountIncAmount_Leave( object sender, System.EventArgs e )
		{	// get values
			decimal inc_min = 0M;
			decimal inc_max = TextForm.GetDecimal( this.TextAccountValue.Text );
			// check
			this.TextAccountIncAmount.Text = TextForm.SetDollar( Math.Max( inc_min, Math.Min( inc_max, TextForm.GetDecimal( this.TextAccountIncAmount.Text ) ) ), 2 );
			if ( TextAccountIncAmount.Text != ( string ) TextAccountIncAmount.Tag )
			{
				this.NoValue();
			}
		}
		private void DropSplitIncMode_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
			// DefaultFactor runs before ResolveSplit, so the split uses the factor for the new
			// mode.
			DefaultFactor();
			this.ResolveSplit();
		}
		private void TextSplitIncAmount_Enter( object sender, System.EventArgs e )
		{
			TextSplitIncAmount.Tag = TextSplitIncAmount.Text;
			TextSplitIncAmount.Text = TextForm.GetDecimal( TextSplitIncAmount.Text ).ToString();
		}
		private void TextSplitIncAmount_Leave( object sender, System.EventArgs e )
		{	// get values
			decimal inc_min = 0M;
			decimal inc_max = TextForm.GetDecimal( this.TextAccountValue.Text );
			// check
			this.TextSplitIncAmount.Text = TextForm.SetDollar( Math.Max( inc_min, Math.Min( inc_max, TextForm.GetDecimal( this.TextSplitIncAmount.Text ) ) ), 2 );
			if ( TextSplitIncAmount.Text != ( string ) TextSplitIncAmount.Tag )
			{
				this.NoValue();
				this.ResolveSplit();
			}
		}
		private void PushSplitIncAmount_Click( object sender, System.EventArgs e )
		{
			// Recomputes the split income with DoFind(0), then refreshes the split.
			DoFind( 0 );
			this.ResolveSplit();
		}
		private void RadioIncStartNow_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
			if ( this.RadioIncStartNow.Checked == true )
			{
				ResolveIncStart( 0 );
				this.ResolveSplit();
			}
		}
		private void RadioIncStartYears_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
			if ( this.RadioIncStartYears.Checked == true )
			{
				ResolveIncStart( 1 );
				this.ResolveSplit();
			}
		}
		private void DropIncStartDelay_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
			this.ResolveSplit();
		}
		private void CheckInflateIncome_CheckedChanged( object sender, EventArgs e )
		{
			this.NoValue();
			this.ResolveSplit();
		}
		private void DropPeriods_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
			// The selected item's ItemData holds the period count, which is passed on as an int.
			int num_periods = (int) ( (ProfileItem) DropPeriods.SelectedItem ).ItemData;
			ResolvePeriods( num_periods );
			this.ResolveSplit();
		}
		private void DropYears_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
			DefaultFactor();
			this.ResolveSplit();
		}
		private void RadioTargPrincipal_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
			this.ResolveSplit();
		}
		private void RadioTargAccount_CheckedChanged( object sender, System.EventArgs e )
		{
			this.NoValue();
			this.ResolveSplit();
		}
		private void CheckInflateTarget_CheckedChanged( object sender, EventArgs e )
		{
			this.NoValue();
			this.ResolveSplit();
		}
		private void PushImmSelect_Click( object sender, EventArgs e )
		{	// select product
			FormSelectImm f_select = new FormSelectImm( GetFontFactor( GetFontSize() ), ImmList, this.key_imm );
			f_select.Init.Parent = Init;
			// The split is recomputed only after OK and only for a different product key.
			if ( f_select.ShowDialog( this ) == DialogResult.OK && this.key_imm != f_select.KeySelected )
			{	// select new product
				this.key_imm = f_select.KeySelected;
				this.NoValue();
				ResolveSplit();
			}
			f_select.Dispose();
		}
	}
}
