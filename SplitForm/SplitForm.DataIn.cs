/*
 * Moves data between the form's controls and two keyed stores: DataPerson holds agent and client
 * details, and DataIn holds the assumptions, the existing account, split income, periods and
 * product choices. PushDataIn fills the controls from DataIn. It clamps numbers and only touches
 * controls that are editable or enabled, and it raises resolve_lock while it works. PullDataIn
 * rebuilds DataIn from the controls and throws Validation on bad entries unless mute is set.
 * PullDataIn calls PullProdImm and PullProdDef1 to PullProdDef3 first, so each product's defaults
 * land in DataIn before any user-edited company, product, rate or bonus values overwrite the same
 * keys. The number of deferred product slots handled in both directions follows the selected
 * number of periods.
 */
#define TWO_PAGE
#define WIDE_FORM
#define COMPRESS
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Library;
using LibraryLife;

namespace SplitForm
  {
  #region SplitForm /////////////////////////////////////////////////////////////

public partial class SplitForm: BaseForm
  {
  #region Data and Mode Management //////////////////////////////////////////////

  /// <summary>
  /// Rebuilds DataPerson from the agent and client controls, but only in Input or Interact mode; in
  /// any other mode DataPerson is left as it was. Reset comes first, so a key that is written only
  /// conditionally (ClientDOB) is absent rather than stale when its condition fails.
  /// </summary>
  private void PullDataPerson(bool mute)
    { switch(Mode)
        { case BaseFormMode.Input:
          case BaseFormMode.Interact:
            DataPerson.Reset();
            string ag_name_first  = TextAgentNameFirst.Text.Trim();
            string ag_name_middle = TextAgentNameMiddle.Text.Trim();
            string ag_name_last   = TextAgentNameLast.Text.Trim();
            // The full name is built by PersonName.NameFull from the trimmed parts and stored next
            // to them, so readers of DataPerson can use either the parts or the combined form.
            string ag_name_full   = PersonName.NameFull(ag_name_first, ag_name_middle, ag_name_last);
            DataPerson["AgentNameFirst"] = ag_name_first;
            DataPerson["AgentNameMiddle"] = ag_name_middle;
            DataPerson["AgentNameLast"] = ag_name_last;
            DataPerson["AgentName"] = ag_name_full;
            DataPerson["AgentAgency"] = TextAgentAgency.Text.Trim();
            DataPerson["AgentAddress"] = TextAgentAddress.Text.Trim();
            DataPerson["AgentCity"] = TextAgentCity.Text.Trim();
            // The state drop list must hold StateItem entries and have a selection. A null
            // SelectedItem casts to null and the StateCode read below would then throw.
            StateItem ag_state_item = (StateItem)DropAgentState.SelectedItem;
            DataPerson["AgentStateCode"] = ag_state_item.StateCode;
            DataPerson["AgentStateName"] = ag_state_item.StateName;
            DataPerson["AgentZip"] = TextAgentZip.Text.Trim();
            DataPerson["AgentPhone"] = TextAgentPhone.Text.Trim();
            DataPerson["AgentEMail"] = TextAgentEMail.Text.Trim();
            DataPerson["AgentLicense"] = TextAgentLicense.Text.Trim();

            string cl_name_first  = TextClientNameFirst.Text.Trim();
            string cl_name_middle = TextClientNameMiddle.Text.Trim();
            string cl_name_last   = TextClientNameLast.Text.Trim();
            string cl_name_full   = PersonName.NameFull(cl_name_first, cl_name_middle, cl_name_last);
            string cl_name_reverse   = PersonName.NameFullReverse(cl_name_first, cl_name_middle, cl_name_last);
            DataPerson["ClientNameFirst"] = cl_name_first;
            DataPerson["ClientNameMiddle"] = cl_name_middle;
            DataPerson["ClientNameLast"] = cl_name_last;
            DataPerson["ClientName"] = cl_name_full;
            DataPerson["ClientNameReverse"] = cl_name_reverse;
            DataPerson["ClientAddress"] = TextClientAddress.Text.Trim();
            DataPerson["ClientCity"] = TextClientCity.Text.Trim();
            StateItem cl_state_item = (StateItem)DropClientState.SelectedItem;
            DataPerson["ClientStateCode"] = cl_state_item.StateCode;
            DataPerson["ClientStateName"] = cl_state_item.StateName;
            DataPerson["ClientZip"] = TextClientZip.Text.Trim();
            DataPerson["ClientPhone"] = TextClientPhone.Text.Trim();
            DataPerson["ClientEMail"] = TextClientEMail.Text.Trim();
            // ClientDOB is written only when the checkbox is ticked. Because of the earlier Reset,
            // an unticked box leaves the key missing rather than holding an old date.
            if(CheckClientDOB.Checked)
              { DataPerson["ClientDOB"] = DateClientDOB.Value;
              }
            DataPerson["ClientAge"]       = TextForm.GetInt32      (TextClientAge.Text);
            // Sex is stored as the enum's integer value. Any state other than the male radio being
            // checked records FEMALE.
            if(RadioClientSexMale.Checked)
              { DataPerson["ClientSex"] = (int)Sex.MALE;
              }
            else
              { DataPerson["ClientSex"] = (int)Sex.FEMALE;
              }
            // The notes come from the client_notes field, not from a control, and are stored as
            // UTF-8 bytes. GetBytes writes no byte-order mark.
            UTF8Encoding coder = new UTF8Encoding();
            DataPerson["Notes"] = coder.GetBytes(client_notes);
            return;
          default:
            return;
        }
    }

  /// <summary>
  /// Copies DataIn into the controls, the reverse of PullDataIn. resolve_lock is incremented for
  /// the whole copy and decremented just before the final ResolveSplit call. Each product override
  /// is applied only when its control is editable and DataIn carries the matching "In" flag that
  /// PullDataIn sets.
  /// </summary>
  private void PushDataIn()
    { resolve_lock++;
      // Stored rates are clamped to 0 through 100 before SetPercent formats them with precision
      // argument 3. For example, a stored 120 is shown as 100 and a stored -5 as 0.
      TextRateInflation.Text = TextForm.SetPercent(System.Math.Max(0M, System.Math.Min(100M, DataIn.GetDecimal("RateInflation"))), 3);
      TextRateTax.Text = TextForm.SetPercent(System.Math.Max(0M, System.Math.Min(100M, DataIn.GetDecimal("RateTax"))), 3);
      TextAccountDescribe.Text = DataIn.GetString("AccountDescribe");
      int ii;
      // Starts as an empty array, so CheckBoxSetText still gets a valid list when DataIn has no
      // AccountAdvantage array.
      string[] advantage = new string[0];
      if(DataIn.TestArray("AccountAdvantage"))
        { advantage = new string[DataIn.SizeArray("AccountAdvantage")];
          for(ii = 0; ii < advantage.Length; ii++)
            { advantage[ii] = DataIn.GetString("AccountAdvantage", ii);
            }
        }
      // The advantage texts are handed to the container returned by ContAdvantage in the order
      // they were stored.
      CheckBoxSetText(ContAdvantage(), advantage);
      string[] disadvantage = new string[0];
      if(DataIn.TestArray("AccountDisadvantage"))
        { disadvantage = new string[DataIn.SizeArray("AccountDisadvantage")];
          for(ii = 0; ii < disadvantage.Length; ii++)
            { disadvantage[ii] = DataIn.GetString("AccountDisadvantage", ii);
            }
        }
      CheckBoxSetText(ContDisadvantage(), disadvantage);
      // Any Type value other than NQ selects the Q radio.
      if(DataIn.GetInt32("Type") == (int)LifeType.NQ)
        { RadioAccountTypeNQ.Checked = true;
        }
      else
        { RadioAccountTypeQ.Checked = true;
        }
      // The account rate is clamped to 0 through 100. The account value below is only floored at 0
      // and has no upper bound.
      TextAccountRate.Text = TextForm.SetPercent(System.Math.Max(0M, System.Math.Min(100M, DataIn.GetDecimal("AccountRate"))), 3);
      TextAccountValue.Text = TextForm.SetDollar(System.Math.Max(0M, DataIn.GetDecimal("AccountValue")), 2);
      // NewPremium and LoadProdList run after the account fields are set and before the product
      // fields below. The ReadOnly and Enabled checks further down see whatever state these calls
      // leave.
      NewPremium();
      LoadProdList();
      DropFind(DropAccountIncMode, DataIn.GetInt32("AccountIncMode"));
      // Out-of-range income types are forced to 0, so a stored 2 or -1 ends up selecting the
      // amount radio.
      int inc_type = DataIn.GetInt32("AccountIncType");
      if(inc_type < 0 || inc_type > 1)
        { inc_type = 0;
        }
      switch(inc_type)
        { case 0:
            RadioAccountIncAmount.Checked = true;
            break;
          case 1:
            RadioAccountIncInterest.Checked = true;
            break;
        }
      // ResolveIncType runs with the normalised type before the amount is written. The amount
      // field is filled only if it is enabled after that call.
      ResolveIncType(inc_type);
      if(TextAccountIncAmount.Enabled)
        { TextAccountIncAmount.Text = TextForm.SetDollar(System.Math.Max(0M, DataIn.GetDecimal("AccountIncAmount")), 2);
        }
      DropFind(DropSplitIncMode, DataIn.GetInt32("SplitIncMode"));
      TextSplitIncAmount.Text = TextForm.SetDollar(System.Math.Max(0M, DataIn.GetDecimal("SplitIncAmount")), 2);
      // Start mode is normalised the same way: anything outside 0 or 1 becomes 0, which means
      // "start now".
      int start_mode = DataIn.GetInt32("SplitIncStart");
      if(start_mode < 0 || start_mode > 1)
        { start_mode = 0;
        }
      switch(start_mode)
        { case 0:
            RadioIncStartNow.Checked = true;
            break;
          case 1:
            RadioIncStartYears.Checked = true;
            break;
        }
      // The delay drop is set only if ResolveIncStart leaves it enabled, which ties the stored
      // delay to the chosen start mode.
      ResolveIncStart(start_mode);
      if(DropIncStartDelay.Enabled)
        { StartDelayFind(DropIncStartDelay, DataIn.GetInt32("SplitIncDelay"));
        }
      CheckInflateIncome.Checked = DataIn.GetBoolean("InflateIncome");
      DropFind(DropPeriods, DataIn.GetInt32("NumPeriods"));
      // num_periods is read back from the drop's selected item rather than from DataIn, so it
      // reflects what DropFind actually selected. It is then passed to ResolvePeriods and used to
      // pick the product slots below.
      int num_periods = (int)((ProfileItem)DropPeriods.SelectedItem).ItemData;
      ResolvePeriods(num_periods);
      DropFind(DropYears, DataIn.GetInt32("YearsPeriod"));
      // Any Targeting value other than ACCOUNT selects the principal radio.
      if(DataIn.GetInt32("Targeting") == (int)Targeting.ACCOUNT)
        { RadioTargAccount.Checked = true;
        }
      else
        { RadioTargPrincipal.Checked = true;
        }
      CheckInflateTarget.Checked = DataIn.GetBoolean("InflateTarget");
      string rider_code;
      // The immediate product key is always restored. Deferred keys are restored only for slots
      // within num_periods.
      key_imm = DataIn.GetString("ProdImmKey");
      if(!TextImmCompany.ReadOnly)
        { if(DataIn.GetBoolean("ProdImmCompanyIn"))
            { TextImmCompany.Text = DataIn.GetString("ProdImmCompany");
            }
        }
      if(!TextImmProduct.ReadOnly)
        { if(DataIn.GetBoolean("ProdImmProductIn"))
            { TextImmProduct.Text = DataIn.GetString("ProdImmProduct");
            }
        }
      // When the factor override is restored, the checkbox is ticked and ResolveFactor runs before
      // the text is set. The factor is clamped to 0 through 1 and formatted with precision
      // argument 8, so a stored 1.5 shows as 1.
      if(PanelImmFactor.Enabled)
        { if(DataIn.GetBoolean("ProdImmFactorIn"))
            { CheckImmFactor.Checked = true;
              ResolveFactor(CheckImmFactor.Checked);
              TextImmFactor.Text = TextForm.SetReal(System.Math.Max(0M, System.Math.Min(1M, DataIn.GetDecimal("ProdImmFactor"))), 8);
            }
        }
      // Slot blocks are cumulative: num_periods 2 restores slots 1 and 2, and slot 3 is skipped.
      // The same pattern repeats for each slot.
      if(num_periods >= 1)
        { key_def1 = DataIn.GetString("ProdDef1Key");
          if(!TextDef1Company.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef1CompanyIn"))
                { TextDef1Company.Text = DataIn.GetString("ProdDef1Company");
                }
            }
          if(!TextDef1Product.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef1ProductIn"))
                { TextDef1Product.Text = DataIn.GetString("ProdDef1Product");
                }
            }
          if(!TextDef1RateCurr.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef1RateCurrIn"))
                { TextDef1RateCurr.Text = TextForm.SetPercent(System.Math.Max(0M, System.Math.Min(100M, DataIn.GetDecimal("ProdDef1RateCurr"))), 3);
                }
            }
          if(!TextDef1RateBonus.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef1RateBonusIn"))
                { TextDef1RateBonus.Text = TextForm.SetPercent(System.Math.Max(0M, System.Math.Min(100M, DataIn.GetDecimal("ProdDef1RateBonus"))), 3);
                }
            }
          if(!TextDef1PremBonus.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef1PremBonusIn"))
                { TextDef1PremBonus.Text = TextForm.SetPercent(System.Math.Max(0M, System.Math.Min(100M, DataIn.GetDecimal("ProdDef1PremBonus"))), 3);
                }
            }
          // The rider drop is positioned by its stored code string, and only when the rider panel
          // is enabled.
          if(PanelDef1Rider.Enabled)
            { rider_code = DataIn.GetString("ProdDef1LIBRCode");
              DropFind(DropDef1Rider, rider_code);
            }
        }
      if(num_periods >= 2)
        { key_def2 = DataIn.GetString("ProdDef2Key");
          if(!TextDef2Company.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef2CompanyIn"))
                { TextDef2Company.Text = DataIn.GetString("ProdDef2Company");
                }
            }
          if(!TextDef2Product.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef2ProductIn"))
                { TextDef2Product.Text = DataIn.GetString("ProdDef2Product");
                }
            }
          if(!TextDef2RateCurr.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef2RateCurrIn"))
                { TextDef2RateCurr.Text = TextForm.SetPercent(System.Math.Max(0M, System.Math.Min(100M, DataIn.GetDecimal("ProdDef2RateCurr"))), 3);
                }
            }
          if(!TextDef2RateBonus.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef2RateBonusIn"))
                { TextDef2RateBonus.Text = TextForm.SetPercent(System.Math.Max(0M, System.Math.Min(100M, DataIn.GetDecimal("ProdDef2RateBonus"))), 3);
                }
            }
          if(!TextDef2PremBonus.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef2PremBonusIn"))
                { TextDef2PremBonus.Text = TextForm.SetPercent(System.Math.Max(0M, System.Math.Min(100M, DataIn.GetDecimal("ProdDef2PremBonus"))), 3);
                }
            }
          if(PanelDef2Rider.Enabled)
            { rider_code = DataIn.GetString("ProdDef2LIBRCode");
              DropFind(DropDef2Rider, rider_code);
            }
        }
      if(num_periods >= 3)
        { key_def3 = DataIn.GetString("ProdDef3Key");
          if(!TextDef3Company.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef3CompanyIn"))
                { TextDef3Company.Text = DataIn.GetString("ProdDef3Company");
                }
            }
          if(!TextDef3Product.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef3ProductIn"))
                { TextDef3Product.Text = DataIn.GetString("ProdDef3Product");
                }
            }
          if(!TextDef3RateCurr.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef3RateCurrIn"))
                { TextDef3RateCurr.Text = TextForm.SetPercent(System.Math.Max(0M, System.Math.Min(100M, DataIn.GetDecimal("ProdDef3RateCurr"))), 3);
                }
            }
          if(!TextDef3RateBonus.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef3RateBonusIn"))
                { TextDef3RateBonus.Text = TextForm.SetPercent(System.Math.Max(0M, System.Math.Min(100M, DataIn.GetDecimal("ProdDef3RateBonus"))), 3);
                }
            }
          if(!TextDef3PremBonus.ReadOnly)
            { if(DataIn.GetBoolean("ProdDef3PremBonusIn"))
                { TextDef3PremBonus.Text = TextForm.SetPercent(System.Math.Max(0M, System.Math.Min(100M, DataIn.GetDecimal("ProdDef3PremBonus"))), 3);
                }
            }
          if(PanelDef3Rider.Enabled)
            { rider_code = DataIn.GetString("ProdDef3LIBRCode");
              DropFind(DropDef3Rider, rider_code);
            }
        }
      // The lock is lowered before ResolveSplit, which runs only when both the immediate and
      // deferred product lists have entries.
      resolve_lock--;
      if(ImmList.Count > 0 && DefList.Count > 0)
        { ResolveSplit();
        }
      return;
    }

  /// <summary>
  /// Rebuilds DataIn from scratch: Reset, then Import of BetaRelease, then fixed fields, then every
  /// control value. With mute set, no Validation is thrown and out-of-range values are stored as
  /// entered. Without mute, the first failing check throws and leaves DataIn only partly rebuilt.
  /// </summary>
  private void PullDataIn(bool mute)
    { DataIn.Reset();
      DataIn.Import(BetaRelease);
      DataIn["Debug"] = false;
      DataIn["Version"] = VNum;
      DataIn["DateOfProposal"] = System.DateTime.Today;
      // The proposal state is copied from DataPerson, so it reflects the last PullDataPerson
      // rather than the current client state control.
      DataIn["PropStateCode"] = DataPerson["ClientStateCode"];
      DataIn["PropStateName"] = DataPerson["ClientStateName"];
      int ii;
      decimal rate_inflation = TextForm.GetDecimal(TextRateInflation.Text);
      // Entries above 10 are rejected unless mute is set. For example, 10 passes and 10.5 throws
      // with focus data pointing at TextRateInflation.
      if(rate_inflation > 10M && !mute)
        { throw new Validation("Enter an assumed inflation rate of 10% or less", TextRateInflation);
        }
      DataIn["RateInflation"] = rate_inflation;
      decimal rate_bracket = TextForm.GetDecimal(TextRateTax.Text);
      // The tax bracket limit is 50. The check is strictly greater-than, so exactly 50 is
      // accepted.
      if(rate_bracket > 50M && !mute)
        { throw new Validation("Enter an estimated tax bracket of 50% or less", TextRateTax);
        }
      DataIn["RateTax"] = rate_bracket;
      DataIn["AccountDescribe"] = TextAccountDescribe.Text.Trim();
      // Checked advantage texts are written as indexed elements of one AccountAdvantage array key,
      // the form that PushDataIn reads back with TestArray and SizeArray.
      string[] advantage = CheckBoxGetText(ContAdvantage());
      for(ii = 0; ii < advantage.Length; ii++)
        { DataIn["AccountAdvantage", ii] = advantage[ii];
        }
      string[] disadvantage = CheckBoxGetText(ContDisadvantage());
      for(ii = 0; ii < disadvantage.Length; ii++)
        { DataIn["AccountDisadvantage", ii] = disadvantage[ii];
        }
      int life_type;
      if(RadioAccountTypeNQ.Checked)
        { life_type = (int)LifeType.NQ;
        }
      else
        { life_type = (int)LifeType.Q;
        }
      DataIn["Type"] = life_type;
      decimal existing_rate = TextForm.GetDecimal(TextAccountRate.Text);
      // The upper limit comes from MaxAccount. The message shows that limit through SetPercent
      // with precision argument 3.
      if(existing_rate > MaxAccount && !mute)
        { throw new Validation("Enter an existing account rate of " + TextForm.SetPercent(MaxAccount, 3) + " or less", TextAccountRate);
        }
      DataIn["AccountRate"] = existing_rate;
      decimal existing_value = TextForm.GetDecimal(TextAccountValue.Text);
      // Only an exact zero balance is rejected. Negative entries pass this check.
      if(existing_value == 0M && !mute)
        { throw new Validation("Enter the existing account balance", TextAccountValue);
        }
      DataIn["AccountValue"] = existing_value;
      DataIn["AccountIncMode"] = (int)((ProfileItem)DropAccountIncMode.SelectedItem).ItemData;
      if(RadioAccountIncAmount.Checked)
        { DataIn["AccountIncType"] = 0;
        }
      else
        { DataIn["AccountIncType"] = 1;
        }
      // The account income amount is stored only while its field is enabled. Otherwise the key
      // stays absent after Reset.
      if(TextAccountIncAmount.Enabled)
        { DataIn["AccountIncAmount"] = TextForm.GetDecimal(TextAccountIncAmount.Text);
        }
      int split_inc_mode = (int)((ProfileItem)DropSplitIncMode.SelectedItem).ItemData;
      DataIn["SplitIncMode"] = split_inc_mode;
      decimal split_inc_amount = TextForm.GetDecimal(TextSplitIncAmount.Text);
      DataIn["SplitIncAmount"] = split_inc_amount;
      // SplitIncText joins the ModeName entry indexed by the mode value, a space, and the amount
      // formatted by SetDollar with precision argument 0. The mode value must be a valid ModeName
      // index.
      DataIn["SplitIncText"] = ModeName[split_inc_mode] + " " + TextForm.SetDollar(split_inc_amount, 0);
      if(RadioIncStartNow.Checked)
        { DataIn["SplitIncStart"] = 0;
        }
      else
        { DataIn["SplitIncStart"] = 1;
        }
      // The delay is stored only when the drop is enabled, which mirrors the restore condition in
      // PushDataIn.
      if(DropIncStartDelay.Enabled)
        { DataIn["SplitIncDelay"] = (int)((ProfileItem)DropIncStartDelay.SelectedItem).ItemData;
        }
      DataIn["InflateIncome"] = CheckInflateIncome.Checked;
      int num_periods = (int)((ProfileItem)DropPeriods.SelectedItem).ItemData;
      DataIn["NumPeriods"] = num_periods;
      DataIn["YearsPeriod"] = (int)((ProfileItem)DropYears.SelectedItem).ItemData;
      int targeting;
      if(RadioTargAccount.Checked)
        { targeting = (int)Targeting.ACCOUNT;
        }
      else
        { targeting = (int)Targeting.PRINCIPAL;
        }
      DataIn["Targeting"] = targeting;
      DataIn["InflateTarget"] = CheckInflateTarget.Checked;
      string rider_code;
      // PullProdImm writes the product's own company and product names first. If the text boxes
      // are editable, the typed values then overwrite those keys and set the "In" flags PushDataIn
      // checks.
      PullProdImm();
      if(!TextImmCompany.ReadOnly)
        { DataIn["ProdImmCompanyIn"] = true;
          DataIn["ProdImmCompany"] = TextImmCompany.Text;
        }
      if(!TextImmProduct.ReadOnly)
        { DataIn["ProdImmProductIn"] = true;
          DataIn["ProdImmProduct"] = TextImmProduct.Text;
        }
      // ProdImmCanFactor is set whenever the factor panel is enabled. ProdImmFactorIn and the
      // factor value are added only when the factor text is also editable.
      if(PanelImmFactor.Enabled)
        { DataIn["ProdImmCanFactor"] = true;
          if(!TextImmFactor.ReadOnly)
            { DataIn["ProdImmFactorIn"] = true;
              DataIn["ProdImmFactor"] = TextForm.GetDecimal(TextImmFactor.Text);
            }
        }
      // Same cumulative slot rule as PushDataIn: each block first calls its product pull, then
      // overwrites defaults with any editable entries.
      if(num_periods >= 1)
        { PullProdDef1();
          if(!TextDef1Company.ReadOnly)
            { DataIn["ProdDef1CompanyIn"] = true;
              DataIn["ProdDef1Company"] = TextDef1Company.Text;
            }
          if(!TextDef1Product.ReadOnly)
            { DataIn["ProdDef1ProductIn"] = true;
              DataIn["ProdDef1Product"] = TextDef1Product.Text;
            }
          if(!TextDef1RateCurr.ReadOnly)
            { DataIn["ProdDef1RateCurrIn"] = true;
              DataIn["ProdDef1RateCurr"] = TextForm.GetDecimal(TextDef1RateCurr.Text);
            }
          if(!TextDef1RateBonus.ReadOnly)
            { DataIn["ProdDef1RateBonusIn"] = true;
              DataIn["ProdDef1RateBonus"] = TextForm.GetDecimal(TextDef1RateBonus.Text);
            }
          if(!TextDef1PremBonus.ReadOnly)
            { DataIn["ProdDef1PremBonusIn"] = true;
              DataIn["ProdDef1PremBonus"] = TextForm.GetDecimal(TextDef1PremBonus.Text);
            }
          // The rider code is the selected item's ItemData cast to string, the same value
          // PushDataIn later passes to DropFind.
          if(PanelDef1Rider.Enabled)
            { rider_code = (string)((ProfileItem)DropDef1Rider.SelectedItem).ItemData;
              DataIn["ProdDef1LIBRCode"] = rider_code;
            }
        }
      if(num_periods >= 2)
        { PullProdDef2();
          if(!TextDef2Company.ReadOnly)
            { DataIn["ProdDef2CompanyIn"] = true;
              DataIn["ProdDef2Company"] = TextDef2Company.Text;
            }
          if(!TextDef2Product.ReadOnly)
            { DataIn["ProdDef2ProductIn"] = true;
              DataIn["ProdDef2Product"] = TextDef2Product.Text;
            }
          if(!TextDef2RateCurr.ReadOnly)
            { DataIn["ProdDef2RateCurrIn"] = true;
              DataIn["ProdDef2RateCurr"] = TextForm.GetDecimal(TextDef2RateCurr.Text);
            }
          if(!TextDef2RateBonus.ReadOnly)
            { DataIn["ProdDef2RateBonusIn"] = true;
              DataIn["ProdDef2RateBonus"] = TextForm.GetDecimal(TextDef2RateBonus.Text);
            }
          if(!TextDef2PremBonus.ReadOnly)
            { DataIn["ProdDef2PremBonusIn"] = true;
              DataIn["ProdDef2PremBonus"] = TextForm.GetDecimal(TextDef2PremBonus.Text);
            }
          if(PanelDef2Rider.Enabled)
            { rider_code = (string)((ProfileItem)DropDef2Rider.SelectedItem).ItemData;
              DataIn["ProdDef2LIBRCode"] = rider_code;
            }
        }
      if(num_periods >= 3)
        { PullProdDef3();
          if(!TextDef3Company.ReadOnly)
            { DataIn["ProdDef3CompanyIn"] = true;
              DataIn["ProdDef3Company"] = TextDef3Company.Text;
            }
          if(!TextDef3Product.ReadOnly)
            { DataIn["ProdDef3ProductIn"] = true;
              DataIn["ProdDef3Product"] = TextDef3Product.Text;
            }
          if(!TextDef3RateCurr.ReadOnly)
            { DataIn["ProdDef3RateCurrIn"] = true;
              DataIn["ProdDef3RateCurr"] = TextForm.GetDecimal(TextDef3RateCurr.Text);
            }
          if(!TextDef3RateBonus.ReadOnly)
            { DataIn["ProdDef3RateBonusIn"] = true;
              DataIn["ProdDef3RateBonus"] = TextForm.GetDecimal(TextDef3RateBonus.Text);
            }
          if(!TextDef3PremBonus.ReadOnly)
            { DataIn["ProdDef3PremBonusIn"] = true;
              DataIn["ProdDef3PremBonus"] = TextForm.GetDecimal(TextDef3PremBonus.Text);
            }
          if(PanelDef3Rider.Enabled)
            { rider_code = (string)((ProfileItem)DropDef3Rider.SelectedItem).ItemData;
              DataIn["ProdDef3LIBRCode"] = rider_code;
            }
        }
      return;
    }

  /// <summary>
  /// Copies identity and source fields of prod_imm into DataIn. Unlike the deferred pulls, it
  /// writes no indexed, variable, rate or bonus keys.
  /// </summary>
  private void PullProdImm()
    { DataIn["ProdImmKey"]      = prod_imm.TheKey;
      DataIn["ProdImmTag"]        = prod_imm.Remote.Tag;
      DataIn["ProdImmRFile"]      = prod_imm.Remote.RFile;
      DataIn["ProdImmIndex"]      = prod_imm.ProductIndex;
      DataIn["ProdImmIntegrate"]  = prod_imm.Remote.CanIntegrate;
      DataIn["ProdImmInternal"]   = prod_imm.IsInternal;
      DataIn["ProdImmCompany"]    = prod_imm.CompanyName;
      DataIn["ProdImmProduct"]    = prod_imm.ProductName;
      DataIn["ProdImmLegal"]      = prod_imm.Legal;
      return;
    }

  /// <summary>
  /// Copies prod_def1's identity, flags, names, rate and bonuses into slot-1 keys. PullDataIn calls
  /// it before applying user overrides to the same keys.
  /// </summary>
  private void PullProdDef1()
    { DataIn["ProdDef1Key"]      = prod_def1.TheKey;
      DataIn["ProdDef1Tag"]        = prod_def1.Remote.Tag;
      DataIn["ProdDef1RFile"]      = prod_def1.Remote.RFile;
      DataIn["ProdDef1Index"]      = prod_def1.ProductIndex;
      DataIn["ProdDef1Integrate"]  = prod_def1.Remote.CanIntegrate;
      DataIn["ProdDef1Internal"]   = prod_def1.IsInternal;
      DataIn["ProdDef1Indexed"]    = prod_def1.IsIndexed;
      DataIn["ProdDef1Variable"]   = prod_def1.IsVariable;
      DataIn["ProdDef1Company"]    = prod_def1.CompanyName;
      DataIn["ProdDef1Product"]    = prod_def1.ProductName;
      DataIn["ProdDef1Legal"]      = prod_def1.Legal;
      DataIn["ProdDef1RateCurr"]  = prod_def1.IRate; // FOR SPLIT
      // For a non-indexed product, MaxBase is raised on the product object itself to at least
      // IRate. For example, MaxBase 3 with IRate 4 becomes 4. The change persists on prod_def1
      // beyond this call.
      if(!(prod_def1.IsIndexed) && prod_def1.MaxBase < prod_def1.IRate) // KLUDGE
        { prod_def1.MaxBase = prod_def1.IRate;                                  // KLUDGE
        }                                                                       // KLUDGE
      DataIn["ProdDef1RateBonus"] = prod_def1.BonusRate;
      DataIn["ProdDef1PremBonus"] = prod_def1.BonusPrem;
      return;
    }

  /// <summary>
  /// Same as PullProdDef1 but for prod_def2 and the ProdDef2 keys, including the MaxBase
  /// adjustment.
  /// </summary>
  private void PullProdDef2()
    { DataIn["ProdDef2Key"]      = prod_def2.TheKey;
      DataIn["ProdDef2Tag"]        = prod_def2.Remote.Tag;
      DataIn["ProdDef2RFile"]      = prod_def2.Remote.RFile;
      DataIn["ProdDef2Index"]      = prod_def2.ProductIndex;
      DataIn["ProdDef2Integrate"]  = prod_def2.Remote.CanIntegrate;
      DataIn["ProdDef2Internal"]   = prod_def2.IsInternal;
      DataIn["ProdDef2Indexed"]    = prod_def2.IsIndexed;
      DataIn["ProdDef2Variable"]   = prod_def2.IsVariable;
      DataIn["ProdDef2Company"]    = prod_def2.CompanyName;
      DataIn["ProdDef2Product"]    = prod_def2.ProductName;
      DataIn["ProdDef2Legal"]      = prod_def2.Legal;
      DataIn["ProdDef2RateCurr"]  = prod_def2.IRate; // FOR SPLIT
      if(!(prod_def2.IsIndexed) && prod_def2.MaxBase < prod_def2.IRate) // KLUDGE
        { prod_def2.MaxBase = prod_def2.IRate;                                  // KLUDGE
        }                                                                       // KLUDGE
      DataIn["ProdDef2RateBonus"] = prod_def2.BonusRate;
      DataIn["ProdDef2PremBonus"] = prod_def2.BonusPrem;
      return;
    }

  /// <summary>
  /// Same as PullProdDef1 but for prod_def3 and the ProdDef3 keys. It is called only when three or
  /// more periods are selected.
  /// </summary>
  private void PullProdDef3()
    { DataIn["ProdDef3Key"]      = prod_def3.TheKey;
      DataIn["ProdDef3Tag"]        = prod_def3.Remote.Tag;
      DataIn["ProdDef3RFile"]      = prod_def3.Remote.RFile;
      DataIn["ProdDef3Index"]      = prod_def3.ProductIndex;
      DataIn["ProdDef3Integrate"]  = prod_def3.Remote.CanIntegrate;
      DataIn["ProdDef3Internal"]   = prod_def3.IsInternal;
      DataIn["ProdDef3Indexed"]    = prod_def3.IsIndexed;
      DataIn["ProdDef3Variable"]   = prod_def3.IsVariable;
      DataIn["ProdDef3Company"]    = prod_def3.CompanyName;
      DataIn["ProdDef3Product"]    = prod_def3.ProductName;
      DataIn["ProdDef3Legal"]      = prod_def3.Legal;
      DataIn["ProdDef3RateCurr"]  = prod_def3.IRate; // FOR SPLIT
      if(!(prod_def3.IsIndexed) && prod_def3.MaxBase < prod_def3.IRate) // KLUDGE
        { prod_def3.MaxBase = prod_def3.IRate;                                  // KLUDGE
        }                                                                       // KLUDGE
      DataIn["ProdDef3RateBonus"] = prod_def3.BonusRate;
      DataIn["ProdDef3PremBonus"] = prod_def3.BonusPrem;
      return;
    }

  #endregion
  }

  #endregion
  }
