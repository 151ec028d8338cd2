/*
 * Drives the split dialog through DialogDriver to test products from an outside product system
 * alongside the built-in ones. It covers picking the best immediate annuity, keeping the current
 * choice when none qualifies, passing the premium to the launched form, and loading from a system
 * supplied by the host. Each Run call takes a dialog mode and a series of steps, all acting on the
 * same driver. The last test builds RemoteItem directly to show that a folder holding only the
 * profile resource is not valid.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Library;
using SplitForm;
using Xunit;

namespace Split.Tests
{
    // The sibling product system installed in bin/XSystem (stubs/ProductSystem), reached as the dialog reaches it.
    public class ProductSystemTests
    {
        [Fact]
        public void BestPicksTheExternalAnnuityOfTheHigherRate()
        {
            // seen[0] records the product shown before Best; the last step records company and
            // product afterwards.
            string[] seen = new string[3];
            new DialogDriver().Run(BaseFormMode.Interact,
                x => { x.Client(); x.Tab("PageSplit"); },
                x => { seen[0] = x.Text("TextImmProduct"); x.Click("PushImmBest"); },
                x => { seen[1] = x.Text("TextImmCompany"); seen[2] = x.Text("TextImmProduct"); });
            // The product must have changed, so the result came from Best and was not already on
            // screen.
            Assert.NotEqual("North Star Income", seen[0]);
            Assert.Equal(new[] { "North Mutual Life", "North Star Income" }, new[] { seen[1], seen[2] });
        }

        [Fact]
        public void BestWithNoQualifyingProductKeepsTheShownOne()
        {
            object[] product = new object[2];
            string[] premium = new string[2];
            new DialogDriver().Run(BaseFormMode.Interact,
                x => { x.Client(); x.Tab("PageSplit"); x.Get<ComboBox>("DropSplitIncMode").SelectedIndex = 1; x.Enter("TextSplitIncAmount", "600"); },
                x =>
                {
                    product[0] = x.Get<object>("prod_imm");
                    premium[0] = x.Text("LabelImmPremium");
                    // Raising the amount to 200000 before Best and restoring 600 afterwards leaves
                    // the inputs as they were, so any change in product or premium could only come
                    // from Best.
                    x.Enter("TextSplitIncAmount", "200000");
                    x.Click("PushImmBest");
                    x.Enter("TextSplitIncAmount", "600");
                },
                x => { product[1] = x.Get<object>("prod_imm"); premium[1] = x.Text("LabelImmPremium"); });
            // The same reference, not an equal copy, shows that Best left the shown product object
            // in place.
            Assert.Same(product[0], product[1]);
            Assert.Equal(premium[0], premium[1]);
        }

        [Fact]
        public void LaunchHandsTheComputedPremiumToTheForm()
        {
            string premium = null, shown = null;
            new DialogDriver().Run(BaseFormMode.Interact,
                x => { x.Client(); x.Tab("PageSplit"); },
                x => x.Click("PushImmBest"),
                x =>
                {
                    premium = x.Text("LabelImmPremium");
                    // IntegrateImm is a non-public event handler, called by reflection with a null
                    // sender and empty event data.
                    x.Dialog.GetType().GetMethod("IntegrateImm", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(x.Dialog, new object[] { null, EventArgs.Empty });
                },
                x => { shown = x.Top.Controls.Find("TextShown", true)[0].Text; x.Top.Close(); });
            Assert.StartsWith("$", premium);
            // The shown text must carry the same premium string as the dialog label, with lines
            // separated by CRLF.
            Assert.Contains("Product: NSPIA\r\nClient: Ann Smith, age 65, NM\r\nPremium: " + premium, shown);
        }

        // A host that hands in a system with a product index and no company index: only the listed products load.
        [Fact]
        public void SystemWithOnlyAProductIndexContributesJustThoseProducts()
        {
            SysItem system = new SysItem { RPath = DialogDriver.RPath + "XSystem" + Path.DirectorySeparatorChar, FormName = "XForm" };
            system.Info["Profiles"] = "XProducts";
            system.Info["ProductIndex"] = "NSPIA,FPDA5";
            DialogDriver d = new DialogDriver();
            // The stub host answers only two commands: it names its parent and returns the one
            // system for the product form; every other command gets null.
            d.Action = command => command == "WhoIsParent" ? "DataNetForm" : command == "GetSystems LibProdForm" ? new ArrayList { system } : null;
            d.Person["ClientAge"] = 65;
            d.Person["ClientStateCode"] = "NM";
            d.In["AccountValue"] = 200000m;
            string[] external = null;
            // Internal products are filtered out, so only the external ones from the system
            // remain, immediate list first, then deferred.
            d.Run(BaseFormMode.Output, x => external = x.Get<ArrayList>("ImmList").Cast<ProductBase>().Concat(x.Get<ArrayList>("DefList").Cast<ProductBase>())
                .Where(p => !p.IsInternal).Select(p => p.ProductIndex).ToArray());
            Assert.Equal(new[] { "NSPIA", "FPDA5" }, external);
        }

        [Fact]
        public void SystemWithoutCalculatorContributesNoProduct()
        {
            string system = DialogDriver.RPath + "XSystem" + Path.DirectorySeparatorChar;
            string copy = Path.Combine(Path.GetTempPath(), "XSystemNoCalc") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(copy);
            // The copy folder receives only the profile resource file and nothing else from
            // XSystem.
            File.Copy(system + "XProducts.NETRes", copy + "XProducts.NETRes", true);
            int[] years = { 5, 10, 15 };

            // The full folder yields four records with an empty filter, while the copy holding the
            // same resource is not valid.
            Assert.Equal(4, new RemoteItem(system, "XProducts.NETRes", null, null, "XForm", null, years, null).Profile.ListRecord("").Length);
            Assert.False(new RemoteItem(copy, "XProducts.NETRes", null, null, "XForm", null, years, null).IsValid);
        }
    }
}
