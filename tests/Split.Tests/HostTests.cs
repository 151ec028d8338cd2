using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataNet;
using DataNetModule;
using Library;
using Xunit;

namespace Split.Tests
{
    // Each job of the Split module run through the DataNet host stand-in, with the dialogs it opens driven here.
    public class HostTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly Host host;

        public HostTests()
        {
            host = new Host(output);
            host.Settings.TokenSet("UpdateLast", DateTime.Now.Ticks);
            // Every test starts from this person at 65 with 250,000 in funds. The add test expects
            // both figures back.
            host.Command("person Jane Doe 65 F FL");
            host.Command("funds CD 250000 4.5");
        }

        // Acts on the first shown form whose type name holds type, once the next command opens it (forms other than the dialog).
        private static void When(string type, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread only while messages are pumped. So it
            // must be armed before the command that shows the form. It stops before acting, so act
            // runs at most once. If no form appears, it keeps polling.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // Hidden forms still in OpenForms are skipped, and the type is matched by part of
                // its name.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name.Contains(type));
                if (form == null) return;
                timer.Stop();
                act(form);
            };
            timer.Start();
        }

        // Adds an illustration: the description, the buttons given (on the Split page), Find amount, OK.
        private void Add(string description, params string[] buttons)
        {
            string page = null;
            new DialogDriver().Run(() => host.Command("add"),
                x => { page = x.Get<TabControl>("TabMain").SelectedTab.Name; x.Enter("TextDescription", description); x.Tab("PageSplit"); },
                x => { foreach (string button in buttons.Concat(new[] { "PushSplitIncAmount" })) x.Click(button); },
                x => x.Click("PushOK"));
            // The dialog must open on the description page.
            Assert.Equal("PageDescription", page);
        }

        private Packet Field(string name)
        {
            Packet p = new Packet();
            // Each stored field is Packet markup text.
            p.MarkupIn((string)host.Records[host.CurrentID].GetField(name), "Packet");
            return p;
        }

        [Fact]
        public void RegisterPutsTheAddMenuUnderPersons()
        {
            Assert.Equal(68000, host.Module.Code);
            Assert.Contains("added under Person.* by menu \"Concept Illustration|" + host.Module.Comment + "\"", output.ToString());
        }

        [Fact]
        public void AddStoresTheComputedIllustration()
        {
            Add("Retirement");
            ModuleData data = host.Records[host.CurrentID];
            Assert.Equal("Retirement", data.GetField("Description"));
            Assert.Equal(250000m, Field("DataIn").GetDecimal("AccountValue"));
            Assert.Equal(28m, Field("DataIn").GetDecimal("RateTax"));
            Assert.Equal(65, Field("DataOut").GetInt32("AgeStart"));
            Assert.True(Field("DataOut").GetDecimal("ProdImmPrem") > 0);
            Assert.Equal(1, Field("DataOptPrint").GetInt32("PageCover"));
            Assert.NotEmpty((string)data.GetField("TheCanvas"));
            // One tab-separated entry per graph, two here.
            Assert.Equal(2, ((string)data.GetField("TheGraphs")).Split('\t').Length);
        }

        [Fact]
        public void EditReopensWithTheSameFigures()
        {
            Add("Retirement");
            decimal premium = Field("DataOut").GetDecimal("ProdImmPrem");
            string shown = null, amount = null;
            new DialogDriver().Run(() => host.Command("edit"), x =>
            {
                shown = x.Get<TextBox>("TextDescription").Text;
                amount = x.Get<TextBox>("TextSplitIncAmount").Text;
                x.Click("PushOK");
            });
            Assert.Equal("Retirement", shown);
            // The box shows the stored amount formatted by SetDollar with 2 decimals.
            Assert.Equal(TextForm.SetDollar(Field("DataIn").GetDecimal("SplitIncAmount"), 2), amount);
            // Accepting without changes must give back the same premium.
            Assert.Equal(premium, Field("DataOut").GetDecimal("ProdImmPrem"));
        }

        [Fact]
        public void DrawShowsWhatSetupChooses()
        {
            Add("Retirement");
            string png = Path.GetTempFileName();
            // The setup choice is kept in this file. It is deleted so graph display switched off
            // here does not carry into later runs.
            string setup = new AssemblyInfo().RPath + "SplitSetup.Init";
            try
            {
                host.Command("draw " + png);
                Assert.Contains("ViewGraph 1", output.ToString());
                Assert.True(new FileInfo(png).Length > 0);
                When("FormSetup", form =>
                {
                    ((FormSetup)form).ShowGraph = false;
                    ((Button)form.AcceptButton).PerformClick();
                });
                host.Command("setup");
                // Cleared so the check below sees only the second draw.
                output.GetStringBuilder().Clear();
                host.Command("draw " + png);
                Assert.DoesNotContain("ViewGraph", output.ToString());
            }
            finally
            {
                File.Delete(png);
                File.Delete(setup);
            }
        }

        [Fact]
        public void PreviewShowsTheStoredProposal()
        {
            Add("Retirement");
            bool shown = false;
            When("FormOutput", form => { shown = true; form.Close(); });
            host.Command("preview");
            Assert.True(shown);
        }

        [Fact]
        public void ViewGraphShowsAStoredGraphOrTheModulesError()
        {
            Add("Retirement");
            int shown = 0;
            // Indexes 0 and 1 are the two stored graphs.
            for (int i = 0; i < 2; i++)
            {
                When("FormGraph", form => { shown++; form.Close(); });
                host.Command("viewgraph " + i);
            }
            Assert.Equal(2, shown);
            host.Command("viewgraph x");
            Assert.Contains("error: Action \"ViewGraph\" - parameter invalid", output.ToString());
        }

        [Fact]
        public void SubmitPrintsThumbnailAndTotals()
        {
            Add("Retirement");
            host.Command("submit");
            string text = output.ToString();
            Assert.Contains("<Thumbnail><Stack><Heading>" + host.Module.Comment, text);
            Packet data = new Packet();
            // Reads the packet between "data: " and "canvas: ". The 6 is the length of "data: ".
            data.MarkupIn(text.Substring(text.IndexOf("data: ") + 6, text.IndexOf("canvas: ") - text.IndexOf("data: ") - 6), "Packet");
            Assert.True(data.GetDecimal("SplitTotal") > 0);
            Assert.True(data.GetDecimal("AccountTotal") > 0);
        }

        [Fact]
        public void MenuAndProductActionsAddTheChildOrRefuse()
        {
            // Picks best products for the immediate and first deferred annuity only. Deferred 2 is
            // left empty, so it is disabled and refused.
            Add("Retirement", "PushImmBest", "PushDef1Best");
            host.Command("menu");
            // Carriage returns are dropped so the "\n" match works with Windows line ends.
            Assert.Contains("Product Illustration|Immediate Annuity \"" + Field("DataIn").GetString("ProdImmProduct") + "\"\n", output.ToString().Replace("\r", ""));
            Assert.Contains("Product Illustration|Deferred Annuity 2 (disabled)", output.ToString());
            host.Command("AddImmediate");
            host.Command("AddDeferred1");
            host.Command("AddDeferred2");
            Packet[] children = host.Children.Values.ToArray();
            // Only two children: AddDeferred2 adds none.
            Assert.Equal(new[] { "NSPIA", "FPDA5" }, children.Select(c => c.GetString("ProductIndex")));
            Assert.Equal("XSystem", children[0].GetString("Type"));
            Assert.Equal(Field("DataOut").GetDecimal("ProdImmPrem"), children[0].GetPacket("DataIn").GetDecimal("Premium"));
            Assert.Equal(Field("DataIn").GetInt32("SplitIncMode"), children[0].GetPacket("DataIn").GetInt32("ModePay"));
            Assert.Equal(Field("DataOut").GetDecimal("ProdDef1Prem"), children[1].GetPacket("DataIn").GetDecimal("Premium"));
            Assert.Contains("error: Action \"AddDeferred2\" - Invalid request", output.ToString());
        }

        [Fact]
        public void CutAndPasteAreRefused()
        {
            Add("Retirement");
            DialogDriver driver = new DialogDriver();
            driver.Run(() => { host.Command("cut"); host.Command("paste"); });
            Assert.Contains("cut refused", output.ToString());
            Assert.Contains("paste refused", output.ToString());
            // The message must come once for each refused action.
            Assert.Equal(2, driver.Messages.Count(m => m == "The illustration cannot be moved because it is matched to the person."));
        }
    }
}
