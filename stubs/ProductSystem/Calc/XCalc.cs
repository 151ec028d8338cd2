// Stand-in for a sibling product system's calculator XCALC.DLL: plain annuity arithmetic from the product's profile record.
using System;
using Library;

namespace XSystem
{
    public class XCalc : BaseCalc
    {
        private static readonly int[] ModeFreq = { 1, 2, 4, 12 };

        public XCalc()
        {
            VNum = "1";
            Comment = "Sibling product system calculator";
        }

        // Profile.Root is the product's record; DataOut is cleared so that a reused packet keeps no other product's arrays.
        public override void DoCalc(Packet DataPerson, Packet DataIn, Packet DataOut, string Action)
        {
            bool immediate = string.Compare(Profile.GetString("Type"), "SPIA", true) == 0;
            DataOut.Reset();
            switch (Action.ToUpper())
            {
                case "PREPDATAIN":
                    PrepDataIn(DataIn);
                    break;
                case "GETINFO":
                    GetInfo(DataPerson, DataIn, DataOut, immediate);
                    break;
                case "FIND":
                    if (DataIn.GetInt32("FindType") != 0)
                    {
                        throw new Exception("Only the premium can be found");
                    }
                    if (immediate)
                    {
                        DataOut["Premium"] = Cents(DataIn.GetDecimal("TargAmount") / PayFactor(DataIn));
                    }
                    else
                    {
                        FindDeferred(DataIn, DataOut);
                    }
                    break;
                case "VALUES":
                    if (immediate)
                    {
                        DataOut["PayAmount"] = Math.Round(DataIn.GetDecimal("Premium") * PayFactor(DataIn), 2);
                    }
                    else
                    {
                        Values(DataIn, DataOut, DataIn.GetDecimal("Premium"));
                    }
                    break;
                default:
                    throw new Exception("Unknown action \"" + Action + "\"");
            }
        }

        // "Certain<years>" becomes CertainYears, refused outside the years the product offers.
        private void PrepDataIn(Packet DataIn)
        {
            string prep = DataIn.GetString("Prep");
            int years = prep.StartsWith("Certain", StringComparison.OrdinalIgnoreCase) ? TextForm.GetInt32(prep.Substring(7)) : 0;
            if (years <= 0 || years < Profile.GetInt32("Certain().Min") || years > Profile.GetInt32("Certain().Max"))
            {
                throw new Exception("Payout \"" + prep + "\" is not offered");
            }
            DataIn["CertainYears"] = years;
        }

        private void GetInfo(Packet DataPerson, Packet DataIn, Packet DataOut, bool immediate)
        {
            string state = DataIn.GetString("PropStateCode");
            if (state.Length == 0)
            {
                state = DataPerson.GetString("ClientStateCode");
            }
            DataOut["StateApproval"] = Profile.GetInt32("State()." + state) == 1;
            DataOut["AgeMin"] = Profile.GetInt32("Age().IssueMin");
            DataOut["AgeMax"] = Profile.GetInt32("Age().IssueMax");
            DataOut["PremSingleMin"] = Profile.GetDecimal("Outlay().PremSingleMin");
            DataOut["PremSingleMax"] = Profile.GetDecimal("Outlay().PremSingleMax");
            if (immediate)
            {
                return;
            }
            DataOut["AgeExpire"] = Profile.GetInt32("Age().Expire");
            DataOut["GRate"] = Profile.GetDecimal("InterestRate(Guaranteed).Rate");
            DataOut["IRate"] = Profile.GetDecimal("InterestRate(Illustrated).Rate");
            DataOut["BonusRate"] = Profile.GetDecimal("BonusRate().Rate");
            DataOut["BonusPremium"] = Profile.GetDecimal("BonusPremium().Rate");
            DataOut["GuarPeriod"] = Profile.GetInt32("Guarantee().Period");
            DataOut["GuarYears"] = Profile.GetInt32("Guarantee().Years");
            int years = 0;
            while (Charge(years + 1) != 0m)
            {
                DataOut["SC", DataIn.GetInt32("AgeStart") + years] = Charge(years + 1);
                years++;
            }
            DataOut["SurrYears"] = years;
            for (int k = 1; Profile.GetString("Rider(" + k + ").Code").Length > 0; k++)
            {
                Packet rider = new Packet();
                rider["Code"] = Profile.GetString("Rider(" + k + ").Code");
                rider["Name"] = Profile.GetString("Rider(" + k + ").Name");
                rider["AgeFrom"] = Profile.GetInt32("Rider(" + k + ").AgeFrom");
                rider["AgeTo"] = Profile.GetInt32("Rider(" + k + ").AgeTo");
                DataOut["LIBR", k - 1] = rider;
            }
        }

        // Level payment per period of ModePay for each unit of premium over the period certain, at the product's rate.
        private decimal PayFactor(Packet DataIn)
        {
            if (DataIn.TestValue("OverrideFactor"))
            {
                return DataIn.GetDecimal("OverrideFactor");
            }
            int years = DataIn.GetInt32("CertainYears");
            int mode = DataIn.GetInt32("ModePay");
            if (years <= 0 || mode < 0 || mode > 3)
            {
                throw new Exception("No period certain or payment mode");
            }
            int payments = years * ModeFreq[mode];
            double rate = Math.Pow(1.0 + (double)Profile.GetDecimal("InterestRate().Rate") / 100.0, 1.0 / ModeFreq[mode]) - 1.0;
            return (decimal)(rate == 0.0 ? 1.0 / payments : rate / (1.0 - Math.Pow(1.0 + rate, -payments)));
        }

        private decimal Charge(int year)
        {
            return Profile.GetDecimal("SurrSchedule(1).Year_" + year);
        }

        private static decimal Cents(decimal amount)
        {
            return Math.Ceiling(amount * 100m) / 100m;
        }

        private static decimal Over(Packet DataIn, string key, decimal rate)
        {
            return DataIn.TestValue(key) ? DataIn.GetDecimal(key) : rate;
        }

        // Values are linear in the premium: the premium that meets the target is the target over the value of one unit.
        private void FindDeferred(Packet DataIn, Packet DataOut)
        {
            int age = DataIn.GetInt32("TargAge");
            age = age < 0 ? DataIn.GetInt32("AgeStart") - age - 1 : age - 1;
            string[] keys = DataIn.GetInt32("FindBasis") < 0 ? new string[] { "GSV", "GAV" } : new string[] { "ISV", "IAV" };
            Packet unit = new Packet();
            Values(DataIn, unit, 1000000m);
            decimal value = unit.GetDecimal(keys[DataIn.GetInt32("TargType") == 1 ? 1 : 0], age);
            if (value <= 0m)
            {
                throw new Exception("No value at age " + age);
            }
            DataOut["Premium"] = Cents(DataIn.GetDecimal("TargAmount") * 1000000m / value);
        }

        // Year-end values from AgeStart to the expiry age: the illustrated rate (with the rider's withdrawals), the guaranteed
        // rate after the rate guarantee years, less the surrender charge of the policy year; GMSV is the nonforfeiture floor.
        private void Values(Packet DataIn, Packet DataOut, decimal premium)
        {
            int start = DataIn.GetInt32("AgeStart");
            int expire = Profile.GetInt32("Age().Expire");
            decimal irate = Over(DataIn, "OverrideIRate", Profile.GetDecimal("InterestRate(Illustrated).Rate"));
            decimal grate = Profile.GetDecimal("InterestRate(Guaranteed).Rate");
            decimal bonus_rate = Over(DataIn, "OverrideBonusRate", Profile.GetDecimal("BonusRate().Rate"));
            decimal bonus_premium = Over(DataIn, "OverrideBonusPremium", Profile.GetDecimal("BonusPremium().Rate"));
            int guar_years = Profile.GetInt32("Guarantee().Years");
            decimal floor = premium * Profile.GetDecimal("Guarantee().MinBase") / 100m;
            decimal iav = premium * (1m + bonus_premium / 100m), gav = iav, income = 0m;
            int rider_age = Rider(DataIn, DataOut);
            for (int age = start; age < expire; age++)
            {
                int year = age - start;
                if (age == rider_age)
                {
                    DataOut["LIBRPayValue"] = Math.Round(iav, 2);
                    income = Math.Round(iav * DataOut.GetDecimal("LIBRPayRate") / 100m, 2);
                    DataOut["LIBRPayIncome"] = Math.Round(income / ModeFreq[Math.Max(0, Math.Min(3, DataIn.GetInt32("LIBRMode")))], 2);
                }
                decimal bonus = year == 0 ? bonus_rate : 0m;
                iav = Math.Max(0m, iav - income) * (1m + (irate + bonus) / 100m);
                gav = Math.Max(0m, gav - income) * (1m + ((year < guar_years ? Profile.GetDecimal("InterestRate(Illustrated).Rate") : grate) + bonus) / 100m);
                floor = Math.Max(0m, floor - income) * (1m + Profile.GetDecimal("Guarantee().MinRate") / 100m);
                decimal keep = 1m - Charge(year + 1) / 100m;
                DataOut["IAV", age] = Math.Round(iav, 2);
                DataOut["ISV", age] = Math.Round(iav * keep, 2);
                DataOut["GAV", age] = Math.Round(gav, 2);
                DataOut["GSV", age] = Math.Round(gav * keep, 2);
                DataOut["GMSV", age] = Math.Round(Math.Max(gav * keep, floor), 2);
            }
            DataOut["IRate"] = irate;
            DataOut["GRate"] = grate;
            DataOut["RateBonusRate"] = bonus_rate;
            DataOut["PremBonusRate"] = bonus_premium;
            DataOut["AgeExpire"] = expire;
        }

        // The lifetime income rider named by LIBRCode: its name and payout rate; returns the age its income starts (-1: none).
        private int Rider(Packet DataIn, Packet DataOut)
        {
            string code = DataIn.GetString("LIBRCode");
            for (int k = 1; code.Length > 0 && Profile.GetString("Rider(" + k + ").Code").Length > 0; k++)
            {
                if (string.Compare(Profile.GetString("Rider(" + k + ").Code"), code, true) == 0)
                {
                    int age = DataIn.GetInt32("LIBRAge");
                    if (age < Profile.GetInt32("Rider(" + k + ").AgeFrom") || age > Profile.GetInt32("Rider(" + k + ").AgeTo"))
                    {
                        throw new Exception("Rider \"" + code + "\" does not pay from age " + age);
                    }
                    DataOut["LIBRName"] = Profile.GetString("Rider(" + k + ").Name");
                    DataOut["LIBRPayRate"] = Profile.GetDecimal("Rider(" + k + ").PayRate");
                    return age;
                }
            }
            if (code.Length > 0)
            {
                throw new Exception("No rider \"" + code + "\"");
            }
            return -1;
        }
    }
}
