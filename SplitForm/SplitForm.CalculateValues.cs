/*
 * Projects a client's split-income plan. Inputs come from DataIn and DataPerson, are validated,
 * and become a schedule of one to three deferral periods. A side account is then projected year by
 * year and a final target value is fixed. The account value then seeds a premium pool that an
 * optional immediate annuity and up to three deferred products draw from in turn, each nested
 * stage running only while money remains. Deferred stages are priced and valued either locally or
 * through Library.ProdCalcLoad.Invoke, whose exceptions are swallowed and leave zero results.
 * Every figure lands in DataOut, keyed by name or by name and age.
 */
using System;
using System.Windows.Forms;

using Library;
using LibraryLife;

namespace SplitForm {
	public partial class SplitForm : Library.BaseForm {
		/// <summary>
		/// Runs the whole projection in one pass. The first invalid input throws System.Exception
		/// naming the key, and at that point only Version has been written to DataOut. The counters
		/// age, year, i and j are shared by every stage below, so each loop reassigns them before
		/// use.
		/// </summary>
		private void CalculateValues () {
			int age, year, i, j;
			int ageStart, ageMax;
			decimal inflate, tax;
			// Must stay ahead of every DataOut write in this method.
			DataOut.Reset ();
			DataOut ["Version"] = "1";
			// Do Person Info
			ageStart = DataPerson.GetInt32 ("ClientAge");
			// Exclusive upper bound of the account projection loop and the length of each per-age
			// balance array, so age-indexed slots run from 0 to 99.
			ageMax = 100;
			// Do Parameters
			inflate = DataIn.GetDecimal ("RateInflation");
			tax = DataIn.GetDecimal ("RateTax");
			// Compared later with LifeType.NQ. That choice decides whether credited interest or
			// withdrawals are taxed, and whether exclusion ratios are computed at all.
			int pType = DataIn.GetInt32 ("Type");
			if (pType != 0 && pType != 1) throw new System.Exception ("Invalid \"Type\"");
			// Do Account/Split Income Arrangement
			decimal aRate = DataIn.GetDecimal ("AccountRate");
			decimal aValue = DataIn.GetDecimal ("AccountValue");
			if (aValue < 0) throw new System.Exception ("Invalid \"AccountValue\"");
			int aMode = DataIn.GetInt32 ("AccountIncMode");
			// Values 0 to 3 match the four cases of the switch on aMode that sets the payout
			// months.
			if (aMode < 0 || aMode > 3) throw new System.Exception ("Invalid \"AccountIncMode\"");
			int aType = DataIn.GetInt32 ("AccountIncType");
			// Type 0 pays the fixed AccountIncAmount, capped by the balance; type 1 pays the
			// interest credited.
			if (aType < 0 || aType > 1) throw new System.Exception ("Invalid \"AccountIncType\"");
			decimal aIncome = DataIn.GetDecimal ("AccountIncAmount");
			if (aIncome < 0) throw new System.Exception ("Invalid \"AccountIncAmount\"");
			int sMode = DataIn.GetInt32 ("SplitIncMode");
			if (sMode < 0 || sMode > 3) throw new System.Exception ("Invalid \"SplitIncMode\"");
			// sMode is range-checked before it indexes ModeFreq. sFreq then acts as the per-year
			// multiplier that turns each per-payment income, tax and net figure into an annual
			// one.
			int sFreq = ModeFreq [sMode];
			decimal sIncome = DataIn.GetDecimal ("SplitIncAmount");
			if (sIncome < 0) throw new System.Exception ("Invalid \"SplitIncAmount\"");
			// Years before split income starts. Zero enables the immediate annuity stage and also
			// changes how the first period is laid out below.
			int sDelay = DataIn.GetInt32 ("SplitIncDelay");
			if (sDelay < 0) throw new System.Exception ("Invalid \"SplitIncDelay\"");
			// When set, each deferred period's target income is grown by inflation from the end of
			// the delay to the end of that period.
			bool sInflate = DataIn.GetBoolean ("InflateIncome");
			// Do Product Options
			int nDefs = DataIn.GetInt32 ("NumPeriods");
			// One to three deferral periods, each YearsPeriod (5 to 15) years long; together they
			// fix the age offsets every product stage uses.
			if (nDefs < 1 || nDefs > 3) throw new System.Exception ("Invalid \"NumPeriods\"");
			int syDef = DataIn.GetInt32 ("YearsPeriod");
			if (syDef < 5 || syDef > 15) throw new System.Exception ("Invalid \"YearsPeriod\"");
			// Chooses whether the final target is the starting account value (PRINCIPAL) or the
			// projected end balance; InflateTarget then grows that target by inflation.
			int targeting = DataIn.GetInt32 ("Targeting");
			if (targeting != 0 && targeting != 1) throw new System.Exception ("Invalid \"Targeting\"");
			bool targInflate = DataIn.GetBoolean ("InflateTarget");
			// Run Split Accumulation Schedule
			int AgeLastRoll = -1;
			int numYears = 0;
			// Years from ageStart to the end of periods one, two and three; an offset stays 0 when
			// that period is not used.
			int age1off = 0, age2off = 0, age3off = 0;
			// With no delay the first period starts at once, so AgeLastRoll is ageStart and the
			// period covers syDef years. With a delay, the first offset is just the delay.
			// Example, ageStart 60, syDef 10, nDefs 3: with sDelay 0 the offsets are 10, 20 and 30
			// and AgeLastRoll is 80; with sDelay 5 they are 5, 15 and 25 and AgeLastRoll is 75.
			if (sDelay == 0) {
				AgeLastRoll = ageStart + numYears;
				numYears += syDef;
			} else {
				numYears += sDelay;
			}
			age1off = numYears;
			// Written for period one whatever nDefs is; the period two and three keys appear only
			// when those periods exist.
			DataOut ["ProdDef1Years"] = age1off;
			// Do second definition
			if (nDefs > 1) {
				AgeLastRoll = ageStart + numYears;
				numYears += syDef;
				age2off = numYears;
				DataOut ["ProdDef2Years"] = age2off;
				// Do third definition
				if (nDefs > 2) {
					AgeLastRoll = ageStart + numYears;
					numYears += syDef;
					age3off = numYears;
					DataOut ["ProdDef3Years"] = age3off;
				}
			}
			// TotalYears equals the last offset in use.
			DataOut ["TotalYears"] = numYears;
			DataOut ["AgeLastRoll"] = AgeLastRoll;
			DataOut ["AgeStart"] = ageStart;
			// ageStop is reused as a working end age by every stage below. ageExpire starts at the
			// schedule end and only a rider branch moves it.
			int ageStop = ageStart + numYears;
			DataOut ["AgeStop"] = ageStop;
			int ageExpire = ageStop;
			// The side account and the premium pool qPremium both start from AccountValue; this
			// projection never changes qPremium.
			decimal aAccum = aValue;
			// Monthly rate equivalent to the annual AccountRate percentage, computed in double and
			// cast back. For 6% it gives 1.06^(1/12) − 1 ≈ 0.004868, and twelve such months
			// compound back to 6%.
			decimal aiMonth = (decimal)Math.Pow ((double)(1 + (aRate * 0.01M)), 1 / 12.00) - 1;
			// Months (0-based) in which the monthly branch pays out. Every schedule includes month
			// 11, so each mode pays at the end of the year's last month.
			bool[] aAdd = new bool [12];
			switch (aMode) {
				case 0: // Annual
					aAdd [11] = true;
					break;
				case 1: // semiannual
					aAdd [5] = true;
					aAdd [11] = true;
					break;
				case 2: // Quarterly
					aAdd [2] = true;
					aAdd [5] = true;
					aAdd [8] = true;
					aAdd [11] = true;
					break;
				case 3: // Monthly
					aAdd [0] = true;
					aAdd [1] = true;
					aAdd [2] = true;
					aAdd [3] = true;
					aAdd [4] = true;
					aAdd [5] = true;
					aAdd [6] = true;
					aAdd [7] = true;
					aAdd [8] = true;
					aAdd [9] = true;
					aAdd [10] = true;
					aAdd [11] = true;
					break;
			}
			// Running sum of net account income. It is written at every age, including years after
			// the balance runs out.
			decimal aCummulate = 0;
			// One row per age from ageStart up to 99. year is 1-based, so year <= sDelay marks the
			// delay years.
			for (age = ageStart; age < ageMax; age++) {
				year = age - ageStart + 1;
				// The per-year figures reset at each age, so a depleted account writes zeros for
				// income, tax and net.
				decimal aAnnual = 0;
				decimal aInc = 0;
				decimal aTax = 0;
				decimal aNet = 0;
				// Once the balance reaches zero, no interest is credited and nothing is paid.
				if (aAccum > 0) {
					decimal aInterest = 0;
					decimal aTaxable = 0;
					// Annual compounding applies in annual mode and in every delay year, whatever
					// the mode; monthly compounding applies only after income starts in a
					// non-annual mode. Example: a balance of 100000 at 5% gets a credit of
					// 5000.00, and Math.Round to two places uses banker's rounding.
					if (aMode == 0 || year <= sDelay) {
						aAnnual = Math.Round (aAccum * aRate * 0.01M, 2);
						aAccum += aAnnual;
						// During the delay aInc stays 0. Type 0 withdraws the fixed amount but
						// never more than the post-credit balance. Type 1 withdraws exactly the
						// credit, which leaves the balance flat.
						if (year > sDelay) {
							switch (aType) {
								case 0:
									aInc = Math.Min (aIncome, aAccum);
									break;
								case 1:
									aInc = aAnnual;
									break;
							}
						}
						// For NQ the credited interest is taxed whether or not it is withdrawn,
						// and the withdrawal is raised to at least that tax. In delay years the
						// account therefore pays its own tax and aNet is 0. Example: 5000 credited
						// at 25% tax gives aTax 1250 and aInc 1250. Other types tax only the
						// withdrawal.
						if (pType == (int)LifeType.NQ) {
							aTax = Math.Round (aAnnual * tax * 0.01M, 2);
							aInc = Math.Max (aInc, aTax);
						} else {
							aTax = Math.Round (aInc * tax * 0.01M, 2);
						}
						aNet = aInc - aTax;
						// The withdrawal comes out after interest is added, which is why the type
						// 0 cap above uses the post-credit balance.
						aAccum -= aInc;
					} else {
						// Month by month, interest is credited every month. aInterest is cleared
						// only when type 1 pays it out, and aTaxable only when NQ tax is taken, so
						// months between payouts roll into the next payout month.
						for (j = 0; j < 12; j++) {
							// Each monthly credit is rounded to cents before it is added, so later
							// months compound on the rounded balance.
							decimal iMonth = Math.Round (aAccum * aiMonth, 2);
							aAccum += iMonth;
							aInterest += iMonth;
							aTaxable += iMonth;
							if (aAdd [j]) {
								decimal aPayInc = 0;
								// Inside a payout month, type 0 pays the fixed amount capped by
								// the balance, and type 1 pays all interest gathered since the
								// previous payout; in quarterly mode that is three months'
								// interest at months 2, 5, 8 and 11.
								if (year > sDelay) {
									switch (aType) {
										case 0:
											aPayInc = Math.Min (aIncome, aAccum);
											break;
										case 1:
											aPayInc = aInterest;
											aInterest = 0;
											break;
									}
								}
								decimal aPayTax = 0;
								// The same NQ rule as the annual branch, applied to the interest
								// gathered since the last payout month.
								if (pType == (int)LifeType.NQ) {
									aPayTax = Math.Round (aTaxable * tax * 0.01M, 2);
									aTaxable = 0;
									aPayInc = Math.Max (aPayInc, aPayTax);
								} else {
									aPayTax = Math.Round (aPayInc * tax * 0.01M, 2);
								}
								decimal aPayNet = aPayInc - aPayTax;
								aAccum -= aPayInc;
								aAnnual += iMonth;
								aInc += aPayInc;
								aTax += aPayTax;
								aNet += aPayNet;
							}
						}
					}
					// Only funded years add to the running total; after the account is depleted,
					// later ages repeat the last total.
					aCummulate += aNet;
				}
				// aAccum here is the balance after that year's credits and withdrawals.
				DataOut ["ABalance", age] = aAccum;
				DataOut ["AInc", age] = aInc;
				DataOut ["ATax", age] = aTax;
				DataOut ["ANet", age] = aNet;
				DataOut ["ATotal", age] = aCummulate;
			}
			// Increase Account Projected Value With Inflation for Targeting
			decimal finalTarget = 0;
			// PRINCIPAL targeting uses the starting AccountValue. Any other value uses the balance
			// left after the last projected age, 99.
			if (targeting == (int)Targeting.PRINCIPAL) finalTarget = aValue;
			else finalTarget = aAccum;
			// Inflation growth runs over TotalYears; the target is passed to Library.Financial.FV
			// as the present value with a zero payment.
			if (targInflate) finalTarget = (decimal)Library.Financial.FV ((double)finalTarget, 0.00, (double)(inflate * .01M), numYears, false);
			DataOut ["FinalTarget"] = finalTarget;
			// Do inputs for immediate annuities
			Packet prodImmDataIn = new Packet ();
			if (!prod_imm.IsInternal) {
				Packet calcIn = new Packet ();
				Packet calcOut = new Packet ();
				// Profile.Root points at the product's root only for the duration of the call and
				// is cleared afterwards; every remote call below repeats this. The reset sits
				// outside the try, so it also runs after a swallowed failure.
				prod_imm.Remote.Profile.Root = prod_imm.Root;
				// The Prep key joins Certain with the period length, e.g. Certain10 for 10-year
				// periods.
				calcIn ["Prep"] = "Certain" + syDef.ToString ();
				try {
					Library.ProdCalcLoad.Invoke (
						prod_imm.Remote.RPath, prod_imm.Remote.Profile.GetString ("ObjCalc"),
						prod_imm.Remote.Profile, DataPerson, calcIn, calcOut, "PrepDataIn"
					);
					// The values kept are those in calcIn after the call, not calcOut, so the
					// PrepDataIn entry point is relied on to fill the packet it was given.
					prodImmDataIn.Import (calcIn);
				} catch {
				}
				prod_imm.Remote.Profile.Root = string.Empty;
			}
			// Stored whether or not the preparation produced anything.
			DataOut ["ProdImmDataIn"] = prodImmDataIn;
			// Run Immediate Annuity Calculations
			decimal qPremium = aValue;
			// s-prefixed figures track projected income and g-prefixed figures track guaranteed
			// income. sTotal and gTotal run across all stages, so each payout block continues the
			// cumulative net of the blocks before it.
			decimal sInc = 0, sTax = 0, sNet = 0, sAnnInc = 0, sAnnTax = 0, sAnnNet = 0, sTotal = 0;
			decimal gInc = 0, gTax = 0, gNet = 0, gAnnInc = 0, gAnnTax = 0, gAnnNet = 0, gTotal = 0;
			decimal immTargInc = 0, immTargPrem = 0, immPrem = 0, immIncome = 0, immRatio = 0;
			// The immediate annuity is bought only when income starts at once. Its payouts fill
			// the syDef ages from ageStart, the same span as period one.
			if (sDelay == 0) {
				ageStop = ageStart;
				immTargInc = sIncome;
				// A zero target income buys nothing, which leaves immPrem at 0.
				if (immTargInc > 0) {
					immTargPrem = CalcImmPremium (
						prodImmDataIn, syDef,
						sMode, sFreq, immTargInc
					);
					immPrem = immTargPrem;
					// The premium is capped by the pool. A 120000 price against a 100000 pool buys
					// 100000 and empties the pool; an 80000 price leaves 20000 for the deferred
					// stages.
					if (immPrem > qPremium) {
						immPrem = qPremium;
						qPremium = 0;
					} else {
						qPremium -= immPrem;
					}
				}
				// Income is computed only when the premium falls within the product's limits.
				// Otherwise income stays 0, while the premium stays deducted from the pool.
				if (immPrem >= prod_imm.PremMin && immPrem <= prod_imm.PremMax) {
					immIncome = CalcImmIncome (
						prodImmDataIn, syDef,
						sMode, sFreq, immPrem
					);
					if (pType == (int)LifeType.NQ) {
						// For NQ, the exclusion ratio compares the premium with total expected
						// payments, income × sFreq × syDef; with sFreq 4, 2500 per payment and
						// syDef 10, the total is 100000.
						immRatio = ExclusionRatio (immPrem, immIncome * sFreq * syDef);
					}
				}
				DataOut ["ProdImmTargInc"] = immTargInc;
				DataOut ["ProdImmTargPrem"] = immTargPrem;
				DataOut ["ProdImmPrem"] = immPrem;
				DataOut ["ProdImmInc"] = immIncome;
				DataOut ["ProdImmRatio"] = immRatio;
				sInc = immIncome;
				// Only the non-excluded share of each payment is taxed, and both rates are
				// percentages: income 1000, ratio 80 and tax 25 give 1000 × 0.20 × 0.25 = 50.00
				// tax and 950 net.
				sTax = Math.Round (sInc * (1.00M - immRatio * 0.01M) * tax * 0.01M, 2);
				sNet = sInc - sTax;
				sAnnInc = sFreq * sInc;
				sAnnTax = sFreq * sTax;
				sAnnNet = sFreq * sNet;
				// Writes syDef payout years starting at ageStart. Balances are 0 because the
				// premium is spent, and the G columns reuse the projected figures.
				for (i = 0; i < syDef; i++) {
					j = ageStop + i;
					sTotal += sAnnNet;
					gTotal += sAnnNet;
					DataOut ["SBalance", j] = 0;
					DataOut ["SInc", j] = sAnnInc;
					DataOut ["STax", j] = sAnnTax;
					DataOut ["SNet", j] = sAnnNet;
					DataOut ["STotal", j] = sTotal;
					DataOut ["GBalance", j] = 0;
					DataOut ["GInc", j] = sAnnInc;
					DataOut ["GTax", j] = sAnnTax;
					DataOut ["GNet", j] = sAnnNet;
					DataOut ["GTotal", j] = gTotal;
				}
				DataOut ["ProdImmTax"] = sTax;
				DataOut ["ProdImmNet"] = sNet;
				DataOut ["ProdImmAnnInc"] = sAnnInc;
				DataOut ["ProdImmAnnTax"] = sAnnTax;
				DataOut ["ProdImmAnnNet"] = sAnnNet;
				DataOut ["ProdImmTotal"] = sAnnNet * syDef;
			}
			// Stays true until the stage for the last period sets it false. That switch moves the
			// stage from immediate-annuity payouts to the rider branch.
			bool doImm = true;
			// The deferred stages start only if premium is left after the immediate annuity or,
			// with a delay, when AccountValue itself is positive.
			if (qPremium > 0) {
				int targetP1 = 0;
				decimal iRateP1 = 0, gRateP1 = 0, rateBonusP1 = 0, premBonusP1 = 0;
				decimal targIncP1 = 0, targValP1 = 0, targPremP1 = 0, premP1 = 0, valP1 = 0;
				// Per-age arrays of length ageMax, indexed by absolute age; they stay 0 outside
				// the ages a branch fills.
				decimal[] aBalanceP1 = new decimal [ageMax];
				decimal incP1 = 0, ratioP1 = 0, guarValP1 = 0;
				decimal[] gBalanceP1 = new decimal [ageMax];
				decimal guarIncP1 = 0, guarRatioP1 = 0;
				// Rider outputs, filled only on the last period's rider branch.
				string riderNameP1 = string.Empty;
				decimal riderRateP1 = 0, riderValueP1 = 0, riderIncomeP1 = 0;
				// ageStop becomes the end age of period one; ageStart 60 with offset 10 gives 70.
				// Later stages reassign it.
				ageStop = ageStart + age1off;
				// The whole stage, and every later stage nested in it, is skipped when the product
				// expires before the period ends.
				if (ageStop <= prod_def1.AgeExpire) {
					// When period one is the last period, the product takes the entire remaining
					// pool and aims at finalTarget instead of an income-derived value; no
					// immediate income follows it.
					if (nDefs == 1) {
						doImm = false;
						targValP1 = finalTarget;
						premP1 = qPremium;
						qPremium = 0;
					} else {
						// Otherwise the value target is the premium the immediate annuity would
						// need to pay SplitIncAmount for syDef years from the end of this period.
						targIncP1 = sIncome;
						if (sInflate) {
							// Inflation runs from the end of the delay to the end of the period.
							// When sDelay > 0, period one ends exactly at the delay, so iYears is
							// 0; with no delay and syDef 10, it is 10.
							double iYears = age1off - sDelay;
							targIncP1 = (decimal)Library.Financial.FV ((double)targIncP1, 0.00, (double)(inflate * .01M), iYears, false);
						}
						targValP1 = CalcImmPremium (
							prodImmDataIn, syDef,
							sMode, sFreq, targIncP1
						);
						// A zero target, such as from zero income, leaves the premium at 0; that
						// premium must still pass the PremMin check below.
						if (targValP1 > 0) {
							// Internal, indexed and variable products are solved locally.
							// DefOverParam lets DataIn override the product's rates for definition
							// 1, and DefGetPremium returns the premium that reaches targValP1
							// after age1off years, rounded to cents.
							if (prod_def1.IsInternal || prod_def1.IsIndexed || prod_def1.IsVariable) {
								decimal pRateI = prod_def1.IRate;
								decimal pRateBonus = prod_def1.BonusRate;
								decimal pPremBonus = prod_def1.BonusPrem;
								DefOverParam (DataIn, 1, ref pRateI, ref pRateBonus, ref pPremBonus);
								targPremP1 = Math.Round (DefGetPremium (targValP1, pRateI, pRateBonus, pPremBonus, age1off, prod_def1.SCharge), 2);
								// With guarantees, a remote Find for the same target also runs and
								// the smaller of the two premiums is kept; if the call throws, the
								// local figure stands.
								if (prod_def1.DoGuaranteed) {
									Packet calcIn = new Packet ();
									Packet calcOut = new Packet ();
									prod_def1.Remote.Profile.Root = prod_def1.Root;
									calcIn ["Type"] = DataIn ["Type"];
									calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
									calcIn ["PropStateName"] = DataIn ["PropStateName"];
									calcIn ["AgeStart"] = ageStart;
									calcIn ["AgeStop"] = ageStop;
									// The Find request is seeded with the product minimum premium
									// and asks for targValP1 at a negative year offset. FindBasis
									// is -1 here, while the remote-only branch below passes 1.
									calcIn ["Premium"] = prod_def1.PremMin;
									DefOverPacket (DataIn, 1, calcIn);
									calcIn ["FindType"] = 0;
									calcIn ["FindBasis"] = -1;
									calcIn ["TargType"] = targetP1;
									calcIn ["TargAge"] = -age1off;
									calcIn ["TargAmount"] = targValP1;
									try {
										Library.ProdCalcLoad.Invoke (
											prod_def1.Remote.RPath, prod_def1.Remote.Profile.GetString ("ObjCalc"),
											prod_def1.Remote.Profile, DataPerson, calcIn, calcOut, "Find"
										);
										targPremP1 = Math.Min (targPremP1, calcOut.GetDecimal ("Premium"));
									} catch {
									}
									prod_def1.Remote.Profile.Root = string.Empty;
								}
							} else {
								// Other products are solved only remotely; if the Find call
								// throws, targPremP1 stays 0.
								Packet calcIn = new Packet ();
								Packet calcOut = new Packet ();
								prod_def1.Remote.Profile.Root = prod_def1.Root;
								calcIn ["Type"] = DataIn ["Type"];
								calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
								calcIn ["PropStateName"] = DataIn ["PropStateName"];
								calcIn ["AgeStart"] = ageStart;
								calcIn ["AgeStop"] = ageStop;
								calcIn ["Premium"] = prod_def1.PremMin;
								DefOverPacket (DataIn, 1, calcIn);
								calcIn ["FindType"] = 0;
								calcIn ["FindBasis"] = 1;
								calcIn ["TargType"] = targetP1;
								calcIn ["TargAge"] = -age1off;
								calcIn ["TargAmount"] = targValP1;
								try {
									Library.ProdCalcLoad.Invoke (
										prod_def1.Remote.RPath, prod_def1.Remote.Profile.GetString ("ObjCalc"),
										prod_def1.Remote.Profile, DataPerson, calcIn, calcOut, "Find"
									);
									targPremP1 = calcOut.GetDecimal ("Premium");
								} catch {
								}
								prod_def1.Remote.Profile.Root = string.Empty;
							}
							// The same capping as the immediate annuity: the stage takes the
							// lesser of its needed premium and the pool.
							premP1 = targPremP1;
							if (premP1 > qPremium) {
								premP1 = qPremium;
								qPremium = 0;
							} else {
								qPremium -= premP1;
							}
						}
					}
					// Values are projected only for a premium within the product limits. Otherwise
					// the value, balances and incomes of this stage stay 0.
					if (premP1 >= prod_def1.PremMin && premP1 <= prod_def1.PremMax) {
						if (prod_def1.IsInternal || prod_def1.IsIndexed || prod_def1.IsVariable) {
							decimal pRateI = prod_def1.IRate;
							decimal pRateBonus = prod_def1.BonusRate;
							decimal pPremBonus = prod_def1.BonusPrem;
							DefOverParam (DataIn, 1, ref pRateI, ref pRateBonus, ref pPremBonus);
							// One balance per policy year; element k is copied to age ageStart +
							// k, for k from 0 to age1off − 1.
							decimal[] pValues = new decimal [age1off];
							valP1 = Math.Round (DefGetBalance (premP1, pRateI, pRateBonus, pPremBonus, age1off, prod_def1.SCharge, pValues), 2);
							for (age = ageStart; age < ageStop; age++) {
								aBalanceP1 [age] = pValues [age - ageStart];
							}
							// Reported rates are the ones after the DataIn overrides, so the
							// output reflects the values actually used.
							iRateP1 = pRateI;
							rateBonusP1 = pRateBonus;
							premBonusP1 = pPremBonus;
							if (prod_def1.DoGuaranteed) {
								Packet calcIn = new Packet ();
								Packet calcOut = new Packet ();
								prod_def1.Remote.Profile.Root = prod_def1.Root;
								calcIn ["Type"] = DataIn ["Type"];
								calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
								calcIn ["PropStateName"] = DataIn ["PropStateName"];
								calcIn ["AgeStart"] = ageStart;
								calcIn ["AgeStop"] = ageStop;
								calcIn ["Premium"] = premP1;
								DefOverPacket (DataIn, 1, calcIn);
								try {
									Library.ProdCalcLoad.Invoke (
										prod_def1.Remote.RPath, prod_def1.Remote.Profile.GetString ("ObjCalc"),
										prod_def1.Remote.Profile, DataPerson, calcIn, calcOut, "Values"
									);
									// The guaranteed end value is the GMSV entry for the period's
									// last year, ageStop − 1, and the same series fills the
									// per-age guaranteed balances. DefValidate then receives valP1
									// by reference along with both balance series.
									guarValP1 = calcOut.GetDecimal ("GMSV", ageStop - 1);
									for (age = ageStart; age < ageStop; age++) {
										gBalanceP1 [age] = calcOut.GetDecimal ("GMSV", age);
									}
									DefValidate (ref valP1, aBalanceP1, guarValP1, gBalanceP1, ageStart, ageStop);
								} catch {
								}
								prod_def1.Remote.Profile.Root = string.Empty;
							}
						} else {
							Packet calcIn = new Packet ();
							Packet calcOut = new Packet ();
							prod_def1.Remote.Profile.Root = prod_def1.Root;
							calcIn ["Type"] = DataIn ["Type"];
							calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
							calcIn ["PropStateName"] = DataIn ["PropStateName"];
							calcIn ["AgeStart"] = ageStart;
							calcIn ["AgeStop"] = ageStop;
							calcIn ["Premium"] = premP1;
							DefOverPacket (DataIn, 1, calcIn);
							try {
								Library.ProdCalcLoad.Invoke (
									prod_def1.Remote.RPath, prod_def1.Remote.Profile.GetString ("ObjCalc"),
									prod_def1.Remote.Profile, DataPerson, calcIn, calcOut, "Values"
								);
								// For remote products, projected values come from the IV series
								// selected by targetP1: the entry at ageStop − 1 gives the end
								// value, and each age gives the balances. Rates are read back from
								// the response rather than from the product.
								valP1 = calcOut.GetDecimal (IV [targetP1], ageStop - 1);
								for (age = ageStart; age < ageStop; age++) {
									aBalanceP1 [age] = calcOut.GetDecimal (IV [targetP1], age);
								}
								iRateP1 = calcOut.GetDecimal ("IRate");
								rateBonusP1 = calcOut.GetDecimal ("RateBonusRate");
								premBonusP1 = calcOut.GetDecimal ("PremBonusRate");
								// Guaranteed values and the guaranteed rate are read only when the
								// product does guarantees; otherwise they remain 0.
								if (prod_def1.DoGuaranteed) {
									guarValP1 = calcOut.GetDecimal (GV [targetP1], ageStop - 1);
									for (age = ageStart; age < ageStop; age++) {
										gBalanceP1 [age] = calcOut.GetDecimal (GV [targetP1], age);
									}
									gRateP1 = calcOut.GetDecimal ("GRate");
								}
							} catch {
							}
							prod_def1.Remote.Profile.Root = string.Empty;
						}
						// When another period follows, this stage's end value funds the next
						// period's immediate income: the projected value goes through
						// CalcImmIncome and the guaranteed value through GuarImmIncome, each only
						// within prod_imm's premium limits.
						if (doImm) {
							if (valP1 >= prod_imm.PremMin && valP1 <= prod_imm.PremMax) {
								incP1 = CalcImmIncome (
									prodImmDataIn, syDef,
									sMode, sFreq, valP1
								);
								if (pType == (int)LifeType.NQ) {
									// The ratio uses the deferred premium premP1, not the grown
									// value, against total payments over syDef years.
									ratioP1 = ExclusionRatio (premP1, incP1 * sFreq * syDef);
								}
							}
							if (guarValP1 >= prod_imm.PremMin && guarValP1 <= prod_imm.PremMax) {
								guarIncP1 = GuarImmIncome (
									syDef,
									sMode, sFreq, guarValP1
								);
								if (pType == (int)LifeType.NQ) {
									guarRatioP1 = ExclusionRatio (premP1, guarIncP1 * sFreq * syDef);
								}
							}
						} else {
							// For the last period, a rider is looked up from the ProdDef1LIBRCode
							// input. It applies only when the period's end age lies within the
							// rider's age_from to age_to range.
							LIBRInfo librInfo = prod_def1.GetLIBR (DataIn.GetString ("ProdDef1LIBRCode"));
							if (librInfo != null && ageStop >= librInfo.age_from && ageStop <= librInfo.age_to) {
								Packet calcIn = new Packet ();
								Packet calcOut = new Packet ();
								prod_def1.Remote.Profile.Root = prod_def1.Root;
								calcIn ["Type"] = DataIn ["Type"];
								calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
								calcIn ["PropStateName"] = DataIn ["PropStateName"];
								calcIn ["AgeStart"] = ageStart;
								calcIn ["AgeStop"] = ageStop;
								calcIn ["Premium"] = premP1;
								// The rider code, its start age and SplitIncMode are sent, and the
								// response supplies the rider's name, payout rate, payout value
								// and per-payment income.
								calcIn ["LIBRCode"] = librInfo.code;
								calcIn ["LIBRAge"] = ageStop;
								calcIn ["LIBRMode"] = sMode;
								DefOverPacket (DataIn, 1, calcIn);
								try {
									Library.ProdCalcLoad.Invoke (
										prod_def1.Remote.RPath, prod_def1.Remote.Profile.GetString ("ObjCalc"),
										prod_def1.Remote.Profile, DataPerson, calcIn, calcOut, "Values"
									);
									riderNameP1 = calcOut.GetString ("LIBRName");
									riderRateP1 = calcOut.GetDecimal ("LIBRPayRate");
									riderValueP1 = calcOut.GetDecimal ("LIBRPayValue");
									riderIncomeP1 = calcOut.GetDecimal ("LIBRPayIncome");
									// ageExpire restarts at ageMax and is lowered to AgeExpire
									// when the response carries that key. Balances are then read
									// past ageStop, up to that age, because the rider rows written
									// below show balances through it.
									ageExpire = ageMax;
									if (calcOut.TestValue ("AgeExpire")) {
										ageExpire = Math.Min (ageExpire, calcOut.GetInt32 ("AgeExpire"));
									}
									valP1 = calcOut.GetDecimal (IV [targetP1], ageStop - 1);
									for (age = ageStart; age < ageExpire; age++) {
										aBalanceP1 [age] = calcOut.GetDecimal (IV [targetP1], age);
									}
									if (prod_def1.DoGuaranteed) {
										guarValP1 = calcOut.GetDecimal (GV [targetP1], ageStop - 1);
										for (age = ageStart; age < ageExpire; age++) {
											gBalanceP1 [age] = calcOut.GetDecimal (GV [targetP1], age);
										}
									}
								} catch {
								}
								prod_def1.Remote.Profile.Root = string.Empty;
							}
						}
					}
					// Balances are added to whatever earlier stages left at those ages. When an
					// earlier stage's payout rows cover these ages, this accumulation stacks on
					// the 0 balances they wrote.
					for (age = ageStart; age < ageStop; age++) {
						DataOut ["SBalance", age] = DataOut.GetDecimal ("SBalance", age) + aBalanceP1 [age];
						DataOut ["GBalance", age] = DataOut.GetDecimal ("GBalance", age) + gBalanceP1 [age];
					}
					DataOut ["ProdDef1Values"] = targetP1;
					DataOut ["ProdDef1IRate"] = iRateP1;
					DataOut ["ProdDef1GRate"] = gRateP1;
					DataOut ["ProdDef1RateBonus"] = rateBonusP1;
					DataOut ["ProdDef1PremBonus"] = premBonusP1;
					DataOut ["ProdDef1TargVal"] = targValP1;
					DataOut ["ProdDef1TargPrem"] = targPremP1;
					DataOut ["ProdDef1Prem"] = premP1;
					DataOut ["ProdDef1Val"] = valP1;
					DataOut ["ProdDef1GuarVal"] = guarValP1;
					// sTotal and gTotal continue from prior stages. From here on the projected and
					// guaranteed columns differ, each taxed with its own exclusion ratio.
					if (doImm) {
						DataOut ["ProdDef1TargInc"] = targIncP1;
						DataOut ["ProdDef1Inc"] = incP1;
						DataOut ["ProdDef1Ratio"] = ratioP1;
						DataOut ["ProdDef1GuarInc"] = guarIncP1;
						DataOut ["ProdDef1GuarRatio"] = guarRatioP1;
						sInc = incP1;
						sTax = Math.Round (sInc * (1.00M - ratioP1 * 0.01M) * tax * 0.01M, 2);
						sNet = sInc - sTax;
						sAnnInc = sFreq * sInc;
						sAnnTax = sFreq * sTax;
						sAnnNet = sFreq * sNet;
						gInc = guarIncP1;
						gTax = Math.Round (gInc * (1.00M - guarRatioP1 * 0.01M) * tax * 0.01M, 2);
						gNet = gInc - gTax;
						gAnnInc = sFreq * gInc;
						gAnnTax = sFreq * gTax;
						gAnnNet = sFreq * gNet;
						// Payout rows cover the syDef ages from ageStop. That is the same span as
						// the next period's accumulation, whose stage later adds its balances onto
						// the 0 written here.
						for (i = 0; i < syDef; i++) {
							j = ageStop + i;
							sTotal += sAnnNet;
							gTotal += gAnnNet;
							DataOut ["SBalance", j] = 0;
							DataOut ["SInc", j] = sAnnInc;
							DataOut ["STax", j] = sAnnTax;
							DataOut ["SNet", j] = sAnnNet;
							DataOut ["STotal", j] = sTotal;
							DataOut ["GBalance", j] = 0;
							DataOut ["GInc", j] = gAnnInc;
							DataOut ["GTax", j] = gAnnTax;
							DataOut ["GNet", j] = gAnnNet;
							DataOut ["GTotal", j] = gTotal;
						}
						DataOut ["ProdDef1Tax"] = sTax;
						DataOut ["ProdDef1Net"] = sNet;
						DataOut ["ProdDef1AnnInc"] = sAnnInc;
						DataOut ["ProdDef1AnnTax"] = sAnnTax;
						DataOut ["ProdDef1AnnNet"] = sAnnNet;
						DataOut ["ProdDef1Total"] = sAnnNet * syDef;
						DataOut ["ProdDef1GuarTax"] = gTax;
						DataOut ["ProdDef1GuarNet"] = gNet;
						DataOut ["ProdDef1GuarAnnInc"] = gAnnInc;
						DataOut ["ProdDef1GuarAnnTax"] = gAnnTax;
						DataOut ["ProdDef1GuarAnnNet"] = gAnnNet;
						DataOut ["ProdDef1GuarTotal"] = gAnnNet * syDef;
					} else if (riderIncomeP1 > 0) {
						DataOut ["ProdDef1RiderName"] = riderNameP1;
						DataOut ["ProdDef1RiderRate"] = riderRateP1;
						DataOut ["ProdDef1RiderVal"] = riderValueP1;
						DataOut ["ProdDef1RiderInc"] = riderIncomeP1;
						sInc = riderIncomeP1;
						sTax = Math.Round (sInc * tax * 0.01M, 2);
						sNet = sInc - sTax;
						sAnnInc = sFreq * sInc;
						sAnnTax = sFreq * sTax;
						sAnnNet = sFreq * sNet;
						for (j = ageStop; j < ageExpire; j++) {
							sTotal += sAnnNet;
							gTotal += sAnnNet;
							DataOut ["SBalance", j] = aBalanceP1 [j];
							DataOut ["SInc", j] = sAnnInc;
							DataOut ["STax", j] = sAnnTax;
							DataOut ["SNet", j] = sAnnNet;
							DataOut ["STotal", j] = sTotal;
							DataOut ["GBalance", j] = gBalanceP1 [j];
							DataOut ["GInc", j] = sAnnInc;
							DataOut ["GTax", j] = sAnnTax;
							DataOut ["GNet", j] = sAnnNet;
							DataOut ["GTotal", j] = gTotal;
						}
						DataOut ["ProdDef1RiderTax"] = sTax;
						DataOut ["ProdDef1RiderNet"] = sNet;
						DataOut ["ProdDef1RiderAnnInc"] = sAnnInc;
						DataOut ["ProdDef1RiderAnnTax"] = sAnnTax;
						DataOut ["ProdDef1RiderAnnNet"] = sAnnNet;
					}
					// Test for possible remaining premium for next definition
					if (qPremium > 0) {
						int targetP2 = 0;
						decimal iRateP2 = 0, gRateP2 = 0, rateBonusP2 = 0, premBonusP2 = 0;
						decimal targIncP2 = 0, targValP2 = 0, targPremP2 = 0, premP2 = 0, valP2 = 0;
						decimal[] aBalanceP2 = new decimal [ageMax];
						decimal incP2 = 0, ratioP2 = 0, guarValP2 = 0;
						decimal[] gBalanceP2 = new decimal [ageMax];
						decimal guarIncP2 = 0, guarRatioP2 = 0;
						string riderNameP2 = string.Empty;
						decimal riderRateP2 = 0, riderValueP2 = 0, riderIncomeP2 = 0;
						// Stage two mirrors stage one with prod_def2, definition index 2 and
						// age2off; ageStop now marks the end of period two.
						ageStop = ageStart + age2off;
						if (ageStop <= prod_def2.AgeExpire) {
							// nDefs == 2 makes this the last period: it takes all remaining
							// premium, aims at finalTarget, and uses the rider branch instead of
							// immediate income.
							if (nDefs == 2) {
								doImm = false;
								targValP2 = finalTarget;
								premP2 = qPremium;
								qPremium = 0;
							} else {
								targIncP2 = sIncome;
								if (sInflate) {
									// Period two's inflation span runs from the delay to age2off;
									// with no delay and 10-year periods, that is 20 years.
									double iYears = age2off - sDelay;
									targIncP2 = (decimal)Library.Financial.FV ((double)targIncP2, 0.00, (double)(inflate * .01M), iYears, false);
								}
								targValP2 = CalcImmPremium (
									prodImmDataIn, syDef,
									sMode, sFreq, targIncP2
								);
								// As in stage one, a zero income target skips pricing and leaves
								// premP2 at 0.
								if (targValP2 > 0) {
									if (prod_def2.IsInternal || prod_def2.IsIndexed || prod_def2.IsVariable) {
										decimal pRateI = prod_def2.IRate;
										decimal pRateBonus = prod_def2.BonusRate;
										decimal pPremBonus = prod_def2.BonusPrem;
										DefOverParam (DataIn, 2, ref pRateI, ref pRateBonus, ref pPremBonus);
										targPremP2 = Math.Round (DefGetPremium (targValP2, pRateI, pRateBonus, pPremBonus, age2off, prod_def2.SCharge), 2);
										if (prod_def2.DoGuaranteed) {
											Packet calcIn = new Packet ();
											Packet calcOut = new Packet ();
											prod_def2.Remote.Profile.Root = prod_def2.Root;
											calcIn ["Type"] = DataIn ["Type"];
											calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
											calcIn ["PropStateName"] = DataIn ["PropStateName"];
											calcIn ["AgeStart"] = ageStart;
											calcIn ["AgeStop"] = ageStop;
											calcIn ["Premium"] = prod_def2.PremMin;
											DefOverPacket (DataIn, 2, calcIn);
											calcIn ["FindType"] = 0;
											calcIn ["FindBasis"] = -1;
											calcIn ["TargType"] = targetP2;
											calcIn ["TargAge"] = -age2off;
											calcIn ["TargAmount"] = targValP2;
											try {
												Library.ProdCalcLoad.Invoke (
													prod_def2.Remote.RPath, prod_def2.Remote.Profile.GetString ("ObjCalc"),
													prod_def2.Remote.Profile, DataPerson, calcIn, calcOut, "Find"
												);
												targPremP2 = Math.Min (targPremP2, calcOut.GetDecimal ("Premium"));
											} catch {
											}
											prod_def2.Remote.Profile.Root = string.Empty;
										}
									} else {
										Packet calcIn = new Packet ();
										Packet calcOut = new Packet ();
										prod_def2.Remote.Profile.Root = prod_def2.Root;
										calcIn ["Type"] = DataIn ["Type"];
										calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
										calcIn ["PropStateName"] = DataIn ["PropStateName"];
										calcIn ["AgeStart"] = ageStart;
										calcIn ["AgeStop"] = ageStop;
										calcIn ["Premium"] = prod_def2.PremMin;
										DefOverPacket (DataIn, 2, calcIn);
										calcIn ["FindType"] = 0;
										calcIn ["FindBasis"] = 1;
										calcIn ["TargType"] = targetP1;
										calcIn ["TargAge"] = -age2off;
										calcIn ["TargAmount"] = targValP2;
										try {
											Library.ProdCalcLoad.Invoke (
												prod_def2.Remote.RPath, prod_def2.Remote.Profile.GetString ("ObjCalc"),
												prod_def2.Remote.Profile, DataPerson, calcIn, calcOut, "Find"
											);
											targPremP2 = calcOut.GetDecimal ("Premium");
										} catch {
										}
										prod_def2.Remote.Profile.Root = string.Empty;
									}
									// Capped by what periods before this one left in the pool.
									premP2 = targPremP2;
									if (premP2 > qPremium) {
										premP2 = qPremium;
										qPremium = 0;
									} else {
										qPremium -= premP2;
									}
								}
							}
							// Valuation runs only for a premium within prod_def2's limits.
							if (premP2 >= prod_def2.PremMin && premP2 <= prod_def2.PremMax) {
								if (prod_def2.IsInternal || prod_def2.IsIndexed || prod_def2.IsVariable) {
									decimal pRateI = prod_def2.IRate;
									decimal pRateBonus = prod_def2.BonusRate;
									decimal pPremBonus = prod_def2.BonusPrem;
									DefOverParam (DataIn, 2, ref pRateI, ref pRateBonus, ref pPremBonus);
									// pValues has age2off entries because period-two products
									// accumulate from ageStart through both periods one and two.
									decimal[] pValues = new decimal [age2off];
									valP2 = Math.Round (DefGetBalance (premP2, pRateI, pRateBonus, pPremBonus, age2off, prod_def2.SCharge, pValues), 2);
									for (age = ageStart; age < ageStop; age++) {
										aBalanceP2 [age] = pValues [age - ageStart];
									}
									iRateP2 = pRateI;
									rateBonusP2 = pRateBonus;
									premBonusP2 = pPremBonus;
									if (prod_def2.DoGuaranteed) {
										Packet calcIn = new Packet ();
										Packet calcOut = new Packet ();
										prod_def2.Remote.Profile.Root = prod_def2.Root;
										calcIn ["Type"] = DataIn ["Type"];
										calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
										calcIn ["PropStateName"] = DataIn ["PropStateName"];
										calcIn ["AgeStart"] = ageStart;
										calcIn ["AgeStop"] = ageStop;
										calcIn ["Premium"] = premP2;
										DefOverPacket (DataIn, 2, calcIn);
										try {
											Library.ProdCalcLoad.Invoke (
												prod_def2.Remote.RPath, prod_def2.Remote.Profile.GetString ("ObjCalc"),
												prod_def2.Remote.Profile, DataPerson, calcIn, calcOut, "Values"
											);
											guarValP2 = calcOut.GetDecimal ("GMSV", ageStop - 1);
											for (age = ageStart; age < ageStop; age++) {
												gBalanceP2 [age] = calcOut.GetDecimal ("GMSV", age);
											}
											DefValidate (ref valP2, aBalanceP2, guarValP2, gBalanceP2, ageStart, ageStop);
										} catch {
										}
										prod_def2.Remote.Profile.Root = string.Empty;
									}
								} else {
									Packet calcIn = new Packet ();
									Packet calcOut = new Packet ();
									prod_def2.Remote.Profile.Root = prod_def2.Root;
									calcIn ["Type"] = DataIn ["Type"];
									calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
									calcIn ["PropStateName"] = DataIn ["PropStateName"];
									calcIn ["AgeStart"] = ageStart;
									calcIn ["AgeStop"] = ageStop;
									calcIn ["Premium"] = premP2;
									DefOverPacket (DataIn, 2, calcIn);
									try {
										Library.ProdCalcLoad.Invoke (
											prod_def2.Remote.RPath, prod_def2.Remote.Profile.GetString ("ObjCalc"),
											prod_def2.Remote.Profile, DataPerson, calcIn, calcOut, "Values"
										);
										valP2 = calcOut.GetDecimal (IV [targetP2], ageStop - 1);
										for (age = ageStart; age < ageStop; age++) {
											aBalanceP2 [age] = calcOut.GetDecimal (IV [targetP2], age);
										}
										iRateP2 = calcOut.GetDecimal ("IRate");
										rateBonusP2 = calcOut.GetDecimal ("RateBonusRate");
										premBonusP2 = calcOut.GetDecimal ("PremBonusRate");
										if (prod_def2.DoGuaranteed) {
											guarValP2 = calcOut.GetDecimal (GV [targetP2], ageStop - 1);
											for (age = ageStart; age < ageStop; age++) {
												gBalanceP2 [age] = calcOut.GetDecimal (GV [targetP2], age);
											}
											gRateP2 = calcOut.GetDecimal ("GRate");
										}
									} catch {
									}
									prod_def2.Remote.Profile.Root = string.Empty;
								}
								// The end of period two funds period three's immediate income when
								// a third period exists.
								if (doImm) {
									if (valP2 >= prod_imm.PremMin && valP2 <= prod_imm.PremMax) {
										incP2 = CalcImmIncome (
											prodImmDataIn, syDef,
											sMode, sFreq, valP2
										);
										if (pType == (int)LifeType.NQ) {
											ratioP2 = ExclusionRatio (premP2, incP2 * sFreq * syDef);
										}
									}
									if (guarValP2 >= prod_imm.PremMin && guarValP2 <= prod_imm.PremMax) {
										guarIncP2 = GuarImmIncome (
											syDef,
											sMode, sFreq, guarValP2
										);
										if (pType == (int)LifeType.NQ) {
											guarRatioP2 = ExclusionRatio (premP2, guarIncP2 * sFreq * syDef);
										}
									}
								} else {
									// The rider lookup for period two reads the ProdDef2LIBRCode
									// input.
									LIBRInfo librInfo = prod_def2.GetLIBR (DataIn.GetString ("ProdDef2LIBRCode"));
									if (librInfo != null && ageStop >= librInfo.age_from && ageStop <= librInfo.age_to) {
										Packet calcIn = new Packet ();
										Packet calcOut = new Packet ();
										prod_def2.Remote.Profile.Root = prod_def2.Root;
										calcIn ["Type"] = DataIn ["Type"];
										calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
										calcIn ["PropStateName"] = DataIn ["PropStateName"];
										calcIn ["AgeStart"] = ageStart;
										calcIn ["AgeStop"] = ageStop;
										calcIn ["Premium"] = premP2;
										calcIn ["LIBRCode"] = librInfo.code;
										calcIn ["LIBRAge"] = ageStop;
										calcIn ["LIBRMode"] = sMode;
										DefOverPacket (DataIn, 2, calcIn);
										try {
											Library.ProdCalcLoad.Invoke (
												prod_def2.Remote.RPath, prod_def2.Remote.Profile.GetString ("ObjCalc"),
												prod_def2.Remote.Profile, DataPerson, calcIn, calcOut, "Values"
											);
											riderNameP2 = calcOut.GetString ("LIBRName");
											riderRateP2 = calcOut.GetDecimal ("LIBRPayRate");
											riderValueP2 = calcOut.GetDecimal ("LIBRPayValue");
											riderIncomeP2 = calcOut.GetDecimal ("LIBRPayIncome");
											// This overwrites any ageExpire set earlier, so the
											// final AgeExpire output reflects the last rider
											// branch that ran.
											ageExpire = ageMax;
											if (calcOut.TestValue ("AgeExpire")) {
												ageExpire = Math.Min (ageExpire, calcOut.GetInt32 ("AgeExpire"));
											}
											valP2 = calcOut.GetDecimal (IV [targetP2], ageStop - 1);
											for (age = ageStart; age < ageExpire; age++) {
												aBalanceP2 [age] = calcOut.GetDecimal (IV [targetP2], age);
											}
											if (prod_def2.DoGuaranteed) {
												guarValP2 = calcOut.GetDecimal (GV [targetP2], ageStop - 1);
												for (age = ageStart; age < ageExpire; age++) {
													gBalanceP2 [age] = calcOut.GetDecimal (GV [targetP2], age);
												}
											}
										} catch {
										}
										prod_def2.Remote.Profile.Root = string.Empty;
									}
								}
							}
							// Stage-two balances also start at ageStart, so during period one they
							// add onto stage one's balances.
							for (age = ageStart; age < ageStop; age++) {
								DataOut ["SBalance", age] = DataOut.GetDecimal ("SBalance", age) + aBalanceP2 [age];
								DataOut ["GBalance", age] = DataOut.GetDecimal ("GBalance", age) + gBalanceP2 [age];
							}
							DataOut ["ProdDef2Values"] = targetP2;
							DataOut ["ProdDef2IRate"] = iRateP2;
							DataOut ["ProdDef2GRate"] = gRateP2;
							DataOut ["ProdDef2RateBonus"] = rateBonusP2;
							DataOut ["ProdDef2PremBonus"] = premBonusP2;
							DataOut ["ProdDef2TargVal"] = targValP2;
							DataOut ["ProdDef2TargPrem"] = targPremP2;
							DataOut ["ProdDef2Prem"] = premP2;
							DataOut ["ProdDef2Val"] = valP2;
							DataOut ["ProdDef2GuarVal"] = guarValP2;
							// Totals keep accumulating from the stage-one and immediate payout
							// blocks.
							if (doImm) {
								DataOut ["ProdDef2TargInc"] = targIncP2;
								DataOut ["ProdDef2Inc"] = incP2;
								DataOut ["ProdDef2Ratio"] = ratioP2;
								DataOut ["ProdDef2GuarInc"] = guarIncP2;
								DataOut ["ProdDef2GuarRatio"] = guarRatioP2;
								sInc = incP2;
								sTax = Math.Round (sInc * (1.00M - ratioP2 * 0.01M) * tax * 0.01M, 2);
								sNet = sInc - sTax;
								sAnnInc = sFreq * sInc;
								sAnnTax = sFreq * sTax;
								sAnnNet = sFreq * sNet;
								gInc = guarIncP2;
								gTax = Math.Round (gInc * (1.00M - guarRatioP2 * 0.01M) * tax * 0.01M, 2);
								gNet = gInc - gTax;
								gAnnInc = sFreq * gInc;
								gAnnTax = sFreq * gTax;
								gAnnNet = sFreq * gNet;
								// These payout rows start at the end of period two and cover
								// period three's span.
								for (i = 0; i < syDef; i++) {
									j = ageStop + i;
									sTotal += sAnnNet;
									gTotal += gAnnNet;
									DataOut ["SBalance", j] = 0;
									DataOut ["SInc", j] = sAnnInc;
									DataOut ["STax", j] = sAnnTax;
									DataOut ["SNet", j] = sAnnNet;
									DataOut ["STotal", j] = sTotal;
									DataOut ["GBalance", j] = 0;
									DataOut ["GInc", j] = gAnnInc;
									DataOut ["GTax", j] = gAnnTax;
									DataOut ["GNet", j] = gAnnNet;
									DataOut ["GTotal", j] = gTotal;
								}
								DataOut ["ProdDef2Tax"] = sTax;
								DataOut ["ProdDef2Net"] = sNet;
								DataOut ["ProdDef2AnnInc"] = sAnnInc;
								DataOut ["ProdDef2AnnTax"] = sAnnTax;
								DataOut ["ProdDef2AnnNet"] = sAnnNet;
								DataOut ["ProdDef2Total"] = sAnnNet * syDef;
								DataOut ["ProdDef2GuarTax"] = gTax;
								DataOut ["ProdDef2GuarNet"] = gNet;
								DataOut ["ProdDef2GuarAnnInc"] = gAnnInc;
								DataOut ["ProdDef2GuarAnnTax"] = gAnnTax;
								DataOut ["ProdDef2GuarAnnNet"] = gAnnNet;
								DataOut ["ProdDef2GuarTotal"] = gAnnNet * syDef;
							} else if (riderIncomeP2 > 0) {
								DataOut ["ProdDef2RiderName"] = riderNameP2;
								DataOut ["ProdDef2RiderRate"] = riderRateP2;
								DataOut ["ProdDef2RiderVal"] = riderValueP2;
								DataOut ["ProdDef2RiderInc"] = riderIncomeP2;
								sInc = riderIncomeP2;
								sTax = Math.Round (sInc * tax * 0.01M, 2);
								sNet = sInc - sTax;
								sAnnInc = sFreq * sInc;
								sAnnTax = sFreq * sTax;
								sAnnNet = sFreq * sNet;
								for (j = ageStop; j < ageExpire; j++) {
									sTotal += sAnnNet;
									gTotal += sAnnNet;
									DataOut ["SBalance", j] = aBalanceP2 [j];
									DataOut ["SInc", j] = sAnnInc;
									DataOut ["STax", j] = sAnnTax;
									DataOut ["SNet", j] = sAnnNet;
									DataOut ["STotal", j] = sTotal;
									DataOut ["GBalance", j] = gBalanceP2 [j];
									DataOut ["GInc", j] = sAnnInc;
									DataOut ["GTax", j] = sAnnTax;
									DataOut ["GNet", j] = sAnnNet;
									DataOut ["GTotal", j] = gTotal;
								}
								DataOut ["ProdDef2RiderTax"] = sTax;
								DataOut ["ProdDef2RiderNet"] = sNet;
								DataOut ["ProdDef2RiderAnnInc"] = sAnnInc;
								DataOut ["ProdDef2RiderAnnTax"] = sAnnTax;
								DataOut ["ProdDef2RiderAnnNet"] = sAnnNet;
							}
							// Test for possible remaining premium for next definition
							if (qPremium > 0) {
								int targetP3 = 0;
								decimal iRateP3 = 0, gRateP3 = 0, rateBonusP3 = 0, premBonusP3 = 0;
								decimal targIncP3 = 0, targValP3 = 0, targPremP3 = 0, premP3 = 0, valP3 = 0;
								decimal[] aBalanceP3 = new decimal [ageMax];
								decimal incP3 = 0, ratioP3 = 0, guarValP3 = 0;
								decimal[] gBalanceP3 = new decimal [ageMax];
								decimal guarIncP3 = 0, guarRatioP3 = 0;
								string riderNameP3 = string.Empty;
								decimal riderRateP3 = 0, riderValueP3 = 0, riderIncomeP3 = 0;
								// Stage three repeats the pattern with prod_def3, index 3 and
								// age3off; ageStop becomes the end of the whole schedule.
								ageStop = ageStart + age3off;
								if (ageStop <= prod_def3.AgeExpire) {
									// With three periods this is the last one, so it takes the
									// remaining pool and aims at finalTarget.
									if (nDefs == 3) {
										doImm = false;
										targValP3 = finalTarget;
										premP3 = qPremium;
										qPremium = 0;
									} else {
										targIncP3 = sIncome;
										if (sInflate) {
											double iYears = age3off - sDelay;
											targIncP3 = (decimal)Library.Financial.FV ((double)targIncP3, 0.00, (double)(inflate * .01M), iYears, false);
										}
										targValP3 = CalcImmPremium (
											prodImmDataIn, syDef,
											sMode, sFreq, targIncP3
										);
										if (targValP3 > 0) {
											if (prod_def3.IsInternal || prod_def3.IsIndexed || prod_def3.IsVariable) {
												decimal pRateI = prod_def3.IRate;
												decimal pRateBonus = prod_def3.BonusRate;
												decimal pPremBonus = prod_def3.BonusPrem;
												DefOverParam (DataIn, 3, ref pRateI, ref pRateBonus, ref pPremBonus);
												targPremP3 = Math.Round (DefGetPremium (targValP3, pRateI, pRateBonus, pPremBonus, age3off, prod_def3.SCharge), 2);
												if (prod_def3.DoGuaranteed) {
													Packet calcIn = new Packet ();
													Packet calcOut = new Packet ();
													prod_def3.Remote.Profile.Root = prod_def3.Root;
													calcIn ["Type"] = DataIn ["Type"];
													calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
													calcIn ["PropStateName"] = DataIn ["PropStateName"];
													calcIn ["AgeStart"] = ageStart;
													calcIn ["AgeStop"] = ageStop;
													calcIn ["Premium"] = prod_def3.PremMin;
													DefOverPacket (DataIn, 3, calcIn);
													calcIn ["FindType"] = 0;
													calcIn ["FindBasis"] = -1;
													calcIn ["TargType"] = targetP3;
													calcIn ["TargAge"] = -age3off;
													calcIn ["TargAmount"] = targValP3;
													try {
														Library.ProdCalcLoad.Invoke (
															prod_def3.Remote.RPath, prod_def3.Remote.Profile.GetString ("ObjCalc"),
															prod_def3.Remote.Profile, DataPerson, calcIn, calcOut, "Find"
														);
														targPremP3 = Math.Min (targPremP3, calcOut.GetDecimal ("Premium"));
													} catch {
													}
													prod_def3.Remote.Profile.Root = string.Empty;
												}
											} else {
												Packet calcIn = new Packet ();
												Packet calcOut = new Packet ();
												prod_def3.Remote.Profile.Root = prod_def3.Root;
												calcIn ["Type"] = DataIn ["Type"];
												calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
												calcIn ["PropStateName"] = DataIn ["PropStateName"];
												calcIn ["AgeStart"] = ageStart;
												calcIn ["AgeStop"] = ageStop;
												calcIn ["Premium"] = prod_def3.PremMin;
												DefOverPacket (DataIn, 3, calcIn);
												calcIn ["FindType"] = 0;
												calcIn ["FindBasis"] = 1;
												calcIn ["TargType"] = targetP3;
												calcIn ["TargAge"] = -age3off;
												calcIn ["TargAmount"] = targValP3;
												try {
													Library.ProdCalcLoad.Invoke (
														prod_def3.Remote.RPath, prod_def3.Remote.Profile.GetString ("ObjCalc"),
														prod_def3.Remote.Profile, DataPerson, calcIn, calcOut, "Find"
													);
													targPremP3 = calcOut.GetDecimal ("Premium");
												} catch {
												}
												prod_def3.Remote.Profile.Root = string.Empty;
											}
											// The same pool capping as the earlier stages.
											premP3 = targPremP3;
											if (premP3 > qPremium) {
												premP3 = qPremium;
												qPremium = 0;
											} else {
												qPremium -= premP3;
											}
										}
									}
									if (premP3 >= prod_def3.PremMin && premP3 <= prod_def3.PremMax) {
										if (prod_def3.IsInternal || prod_def3.IsIndexed || prod_def3.IsVariable) {
											decimal pRateI = prod_def3.IRate;
											decimal pRateBonus = prod_def3.BonusRate;
											decimal pPremBonus = prod_def3.BonusPrem;
											DefOverParam (DataIn, 3, ref pRateI, ref pRateBonus, ref pPremBonus);
											// pValues spans age3off years, the whole schedule from
											// ageStart.
											decimal[] pValues = new decimal [age3off];
											valP3 = Math.Round (DefGetBalance (premP3, pRateI, pRateBonus, pPremBonus, age3off, prod_def3.SCharge, pValues), 2);
											for (age = ageStart; age < ageStop; age++) {
												aBalanceP3 [age] = pValues [age - ageStart];
											}
											iRateP3 = pRateI;
											rateBonusP3 = pRateBonus;
											premBonusP3 = pPremBonus;
											if (prod_def3.DoGuaranteed) {
												Packet calcIn = new Packet ();
												Packet calcOut = new Packet ();
												prod_def3.Remote.Profile.Root = prod_def3.Root;
												calcIn ["Type"] = DataIn ["Type"];
												calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
												calcIn ["PropStateName"] = DataIn ["PropStateName"];
												calcIn ["AgeStart"] = ageStart;
												calcIn ["AgeStop"] = ageStop;
												calcIn ["Premium"] = premP3;
												DefOverPacket (DataIn, 3, calcIn);
												try {
													Library.ProdCalcLoad.Invoke (
														prod_def3.Remote.RPath, prod_def3.Remote.Profile.GetString ("ObjCalc"),
														prod_def3.Remote.Profile, DataPerson, calcIn, calcOut, "Values"
													);
													guarValP3 = calcOut.GetDecimal ("GMSV", ageStop - 1);
													for (age = ageStart; age < ageStop; age++) {
														gBalanceP3 [age] = calcOut.GetDecimal ("GMSV", age);
													}
													DefValidate (ref valP3, aBalanceP3, guarValP3, gBalanceP3, ageStart, ageStop);
												} catch {
												}
												prod_def3.Remote.Profile.Root = string.Empty;
											}
										} else {
											Packet calcIn = new Packet ();
											Packet calcOut = new Packet ();
											prod_def3.Remote.Profile.Root = prod_def3.Root;
											calcIn ["Type"] = DataIn ["Type"];
											calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
											calcIn ["PropStateName"] = DataIn ["PropStateName"];
											calcIn ["AgeStart"] = ageStart;
											calcIn ["AgeStop"] = ageStop;
											calcIn ["Premium"] = premP3;
											DefOverPacket (DataIn, 3, calcIn);
											try {
												Library.ProdCalcLoad.Invoke (
													prod_def3.Remote.RPath, prod_def3.Remote.Profile.GetString ("ObjCalc"),
													prod_def3.Remote.Profile, DataPerson, calcIn, calcOut, "Values"
												);
												valP3 = calcOut.GetDecimal (IV [targetP3], ageStop - 1);
												for (age = ageStart; age < ageStop; age++) {
													aBalanceP3 [age] = calcOut.GetDecimal (IV [targetP3], age);
												}
												iRateP3 = calcOut.GetDecimal ("IRate");
												rateBonusP3 = calcOut.GetDecimal ("RateBonusRate");
												premBonusP3 = calcOut.GetDecimal ("PremBonusRate");
												if (prod_def3.DoGuaranteed) {
													guarValP3 = calcOut.GetDecimal (GV [targetP3], ageStop - 1);
													for (age = ageStart; age < ageStop; age++) {
														gBalanceP3 [age] = calcOut.GetDecimal (GV [targetP3], age);
													}
													gRateP3 = calcOut.GetDecimal ("GRate");
												}
											} catch {
											}
											prod_def3.Remote.Profile.Root = string.Empty;
										}
										if (doImm) {
											if (valP3 >= prod_imm.PremMin && valP3 <= prod_imm.PremMax) {
												incP3 = CalcImmIncome (
													prodImmDataIn, syDef,
													sMode, sFreq, valP3
												);
												if (pType == (int)LifeType.NQ) {
													ratioP3 = ExclusionRatio (premP3, incP3 * sFreq * syDef);
												}
											}
											if (guarValP3 >= prod_imm.PremMin && guarValP3 <= prod_imm.PremMax) {
												guarIncP3 = GuarImmIncome (
													syDef,
													sMode, sFreq, guarValP3
												);
												if (pType == (int)LifeType.NQ) {
													guarRatioP3 = ExclusionRatio (premP3, guarIncP3 * sFreq * syDef);
												}
											}
										} else {
											// The rider lookup for period three reads the
											// ProdDef3LIBRCode input.
											LIBRInfo librInfo = prod_def3.GetLIBR (DataIn.GetString ("ProdDef3LIBRCode"));
											if (librInfo != null && ageStop >= librInfo.age_from && ageStop <= librInfo.age_to) {
												Packet calcIn = new Packet ();
												Packet calcOut = new Packet ();
												prod_def3.Remote.Profile.Root = prod_def3.Root;
												calcIn ["Type"] = DataIn ["Type"];
												calcIn ["PropStateCode"] = DataIn ["PropStateCode"];
												calcIn ["PropStateName"] = DataIn ["PropStateName"];
												calcIn ["AgeStart"] = ageStart;
												calcIn ["AgeStop"] = ageStop;
												calcIn ["Premium"] = premP3;
												calcIn ["LIBRCode"] = librInfo.code;
												calcIn ["LIBRAge"] = ageStop;
												calcIn ["LIBRMode"] = sMode;
												DefOverPacket (DataIn, 3, calcIn);
												try {
													Library.ProdCalcLoad.Invoke (
														prod_def3.Remote.RPath, prod_def3.Remote.Profile.GetString ("ObjCalc"),
														prod_def3.Remote.Profile, DataPerson, calcIn, calcOut, "Values"
													);
													riderNameP3 = calcOut.GetString ("LIBRName");
													riderRateP3 = calcOut.GetDecimal ("LIBRPayRate");
													riderValueP3 = calcOut.GetDecimal ("LIBRPayValue");
													riderIncomeP3 = calcOut.GetDecimal ("LIBRPayIncome");
													// As in the earlier rider branches, ageExpire
													// restarts at ageMax before the response can lower
													// it.
													ageExpire = ageMax;
													if (calcOut.TestValue ("AgeExpire")) {
														ageExpire = Math.Min (ageExpire, calcOut.GetInt32 ("AgeExpire"));
													}
													valP3 = calcOut.GetDecimal (IV [targetP3], ageStop - 1);
													for (age = ageStart; age < ageExpire; age++) {
														aBalanceP3 [age] = calcOut.GetDecimal (IV [targetP3], age);
													}
													if (prod_def3.DoGuaranteed) {
														guarValP3 = calcOut.GetDecimal (GV [targetP3], ageStop - 1);
														for (age = ageStart; age < ageExpire; age++) {
															gBalanceP3 [age] = calcOut.GetDecimal (GV [targetP3], age);
														}
													}
												} catch {
												}
												prod_def3.Remote.Profile.Root = string.Empty;
											}
										}
									}
									// Stage-three balances stack onto those of both earlier stages
									// for the ages they share.
									for (age = ageStart; age < ageStop; age++) {
										DataOut ["SBalance", age] = DataOut.GetDecimal ("SBalance", age) + aBalanceP3 [age];
										DataOut ["GBalance", age] = DataOut.GetDecimal ("GBalance", age) + gBalanceP3 [age];
									}
									DataOut ["ProdDef3Values"] = targetP3;
									DataOut ["ProdDef3IRate"] = iRateP3;
									DataOut ["ProdDef3GRate"] = gRateP3;
									DataOut ["ProdDef3RateBonus"] = rateBonusP3;
									DataOut ["ProdDef3PremBonus"] = premBonusP3;
									DataOut ["ProdDef3TargVal"] = targValP3;
									DataOut ["ProdDef3TargPrem"] = targPremP3;
									DataOut ["ProdDef3Prem"] = premP3;
									DataOut ["ProdDef3Val"] = valP3;
									DataOut ["ProdDef3GuarVal"] = guarValP3;
									// Payout rows from here start at the end of the whole
									// schedule.
									if (doImm) {
										DataOut ["ProdDef3TargInc"] = targIncP3;
										DataOut ["ProdDef3Inc"] = incP3;
										DataOut ["ProdDef3Ratio"] = ratioP3;
										DataOut ["ProdDef3GuarInc"] = guarIncP3;
										DataOut ["ProdDef3GuarRatio"] = guarRatioP3;
										sInc = incP3;
										sTax = Math.Round (sInc * (1.00M - ratioP3 * 0.01M) * tax * 0.01M, 2);
										sNet = sInc - sTax;
										sAnnInc = sFreq * sInc;
										sAnnTax = sFreq * sTax;
										sAnnNet = sFreq * sNet;
										gInc = guarIncP3;
										gTax = Math.Round (gInc * (1.00M - guarRatioP3 * 0.01M) * tax * 0.01M, 2);
										gNet = gInc - gTax;
										gAnnInc = sFreq * gInc;
										gAnnTax = sFreq * gTax;
										gAnnNet = sFreq * gNet;
										for (i = 0; i < syDef; i++) {
											j = ageStop + i;
											sTotal += sAnnNet;
											gTotal += gAnnNet;
											DataOut ["SBalance", j] = 0;
											DataOut ["SInc", j] = sAnnInc;
											DataOut ["STax", j] = sAnnTax;
											DataOut ["SNet", j] = sAnnNet;
											DataOut ["STotal", j] = sTotal;
											DataOut ["GBalance", j] = 0;
											DataOut ["GInc", j] = gAnnInc;
											DataOut ["GTax", j] = gAnnTax;
											DataOut ["GNet", j] = gAnnNet;
											DataOut ["GTotal", j] = gTotal;
										}
										DataOut ["ProdDef3Tax"] = sTax;
										DataOut ["ProdDef3Net"] = sNet;
										DataOut ["ProdDef3AnnInc"] = sAnnInc;
										DataOut ["ProdDef3AnnTax"] = sAnnTax;
										DataOut ["ProdDef3AnnNet"] = sAnnNet;
										DataOut ["ProdDef3Total"] = sAnnNet * syDef;
										DataOut ["ProdDef3GuarTax"] = gTax;
										DataOut ["ProdDef3GuarNet"] = gNet;
										DataOut ["ProdDef3GuarAnnInc"] = gAnnInc;
										DataOut ["ProdDef3GuarAnnTax"] = gAnnTax;
										DataOut ["ProdDef3GuarAnnNet"] = gAnnNet;
										DataOut ["ProdDef3GuarTotal"] = gAnnNet * syDef;
									} else if (riderIncomeP3 > 0) {
										DataOut ["ProdDef3RiderName"] = riderNameP3;
										DataOut ["ProdDef3RiderRate"] = riderRateP3;
										DataOut ["ProdDef3RiderVal"] = riderValueP3;
										DataOut ["ProdDef3RiderInc"] = riderIncomeP3;
										sInc = riderIncomeP3;
										sTax = Math.Round (sInc * tax * 0.01M, 2);
										sNet = sInc - sTax;
										sAnnInc = sFreq * sInc;
										sAnnTax = sFreq * sTax;
										sAnnNet = sFreq * sNet;
										for (j = ageStop; j < ageExpire; j++) {
											sTotal += sAnnNet;
											gTotal += sAnnNet;
											DataOut ["SBalance", j] = aBalanceP3 [j];
											DataOut ["SInc", j] = sAnnInc;
											DataOut ["STax", j] = sAnnTax;
											DataOut ["SNet", j] = sAnnNet;
											DataOut ["STotal", j] = sTotal;
											DataOut ["GBalance", j] = gBalanceP3 [j];
											DataOut ["GInc", j] = sAnnInc;
											DataOut ["GTax", j] = sAnnTax;
											DataOut ["GNet", j] = sAnnNet;
											DataOut ["GTotal", j] = gTotal;
										}
										DataOut ["ProdDef3RiderTax"] = sTax;
										DataOut ["ProdDef3RiderNet"] = sNet;
										DataOut ["ProdDef3RiderAnnInc"] = sAnnInc;
										DataOut ["ProdDef3RiderAnnTax"] = sAnnTax;
										DataOut ["ProdDef3RiderAnnNet"] = sAnnNet;
									}
								}
							}
						}
					}
				}
			}
			// The schedule end, unless a rider branch set it from ageMax or the calculator's
			// AgeExpire.
			DataOut ["AgeExpire"] = ageExpire;
			// Names the two series offered for graphing.
			DataOut ["GraphList"] = "AccountIncome,SplitIncome";
		}

	}
}
