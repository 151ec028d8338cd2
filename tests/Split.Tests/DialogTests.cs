/*
 * Drives the SplitForm dialog through DialogDriver. Each lambda passed to Run is one step, run on
 * a later timer tick against the forms then open, so a step sees what the previous step's clicks
 * and page switches led to. Steps record into captured locals, which are asserted only after Run
 * returns, once the driver has closed whatever was left open. Message boxes are answered with the
 * driver's Reply (No unless a step sets it), and their texts are collected in Messages. Tests that
 * build a second driver on the same ConfigHome reuse its per-user folder, so settings saved in the
 * first run are read in the second.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Library;
using SplitForm;
using Xunit;

namespace Split.Tests
{
    // The dialog's jobs, run as the program runs them (BaseFormLoad.Invoke) and acted on from the driver's steps.
    public class DialogTests
    {
        /// <summary>
        /// No step closes the dialog here, so the driver closes it once the single step has read
        /// the tab titles, and Invoke answers Cancel; the nine titles are compared in order.
        /// </summary>
        [Fact]
        public void StartOpensTheDialogWithItsPages()
        {
            string[] pages = null;
            Assert.Equal(DialogResult.Cancel, new DialogDriver().Run(BaseFormMode.Interact,
                x => pages = x.Get<TabControl>("TabMain").TabPages.Cast<TabPage>().Select(p => p.Text).ToArray()));
            Assert.Equal(new[] { "Advisor", "Client", "Assumptions", "Account", "Split", "Summary", "Graph", "Preview", "Presentation" }, pages);
        }

        [Fact]
        public void FirstRunAsksForTheUpdateAndNoLeavesTheDialogUnopened()
        {
            // Passing false leaves out the Registry.Init that marks the update check as done, so
            // the dialog asks about the update first.
            DialogDriver d = new DialogDriver(null, false);
            bool opened = false;
            // The prompt is answered with the default No, and Invoke returns Cancel before any
            // step could run, leaving opened false and exactly one message recorded.
            Assert.Equal(DialogResult.Cancel, d.Run(BaseFormMode.Interact, x => opened = true));
            Assert.False(opened);
            Assert.StartsWith("It is time to check the internet for an update", Assert.Single(d.Messages));
        }

        [Fact]
        public void InternetUpdateAsksThenClosesTheDialogAndRunsTheUpdate()
        {
            DialogDriver d = new DialogDriver();
            long before = AppUpdate.LastGet("SSL", "SSL_Split");
            // Reply is set to Yes inside the step so the prompt raised by the click is accepted;
            // the menu item is found by its text among MainFile's items.
            Assert.Equal(DialogResult.Abort, d.Run(BaseFormMode.Interact,
                x => { x.Reply = DialogResult.Yes; x.Get<MenuItem>("MainFile").MenuItems.Cast<MenuItem>().Single(m => m.Text == "Internet Update").PerformClick(); }));
            Assert.StartsWith("Check the internet for an update", d.Messages[0]);
            Assert.Equal("No newer version of SSL_Split is published.", d.Messages[1]);
            // After Abort and two messages, the last-check time stored for SSL_Split has moved
            // past its earlier value.
            Assert.True(AppUpdate.LastGet("SSL", "SSL_Split") > before);
        }

        [Fact]
        public void AdvisorAndClientDataAreTakenWithTheAgeFromTheBirthDate()
        {
            Packet person = null;
            new DialogDriver().Run(BaseFormMode.Interact,
                x =>
                {
                    x.Enter("TextAgentNameFirst", "Bob");
                    x.Enter("TextAgentLicense", "L-17");
                    x.Client();
                    // CheckClientDOB is ticked before the date is set, and raising OnLeave makes
                    // the date control take its value as a user leaving it would. A birth date 70
                    // years and one day back gives age 70, read in the next step.
                    x.Get<CheckBox>("CheckClientDOB").Checked = true;
                    CtrlDate date = x.Get<CtrlDate>("DateClientDOB");
                    date.Value = DateTime.Today.AddYears(-70).AddDays(-1);
                    DialogDriver.Raise(date, "OnLeave");
                },
                x => { Assert.Equal("70", x.Text("TextClientAge")); x.Tab("PageSummary"); },
                x => person = x.Get<Packet>("DataPerson"));
            // The third step reads DataPerson after the switch to the summary page. The reversed
            // name is last then first, and NM arrives although no state was entered in these
            // steps.
            Assert.Equal("Bob", person.GetString("AgentNameFirst"));
            Assert.Equal("L-17", person.GetString("AgentLicense"));
            Assert.Equal("Smith, Ann", person.GetString("ClientNameReverse"));
            Assert.Equal(70, person.GetInt32("ClientAge"));
            Assert.Equal(DateTime.Today.AddYears(-70).AddDays(-1), person.GetDateTime("ClientDOB"));
            Assert.Equal("NM", person.GetString("ClientStateCode"));
        }

        [Fact]
        public void AnAgeOutOfRangeAndAMissingClientNameGetTheirMessages()
        {
            string page = null;
            DialogDriver d = new DialogDriver();
            // Age 95 draws the product message when the split page is asked for. The second step
            // empties both name parts, restores age 65 and saves, which is turned down with "Enter
            // the client name" and leaves the client page selected.
            d.Run(BaseFormMode.Interact,
                x => { x.Client(); x.Enter("TextClientAge", "95"); x.Tab("PageSplit"); },
                x => { x.Enter("TextClientNameFirst", ""); x.Enter("TextClientNameLast", ""); x.Enter("TextClientAge", "65"); x.Click("MainFileSave"); },
                x => page = x.Get<TabControl>("TabMain").SelectedTab.Name);
            Assert.StartsWith("No product is offered for this client's age and state", d.Messages[0]);
            Assert.Equal("Enter the client name", d.Messages[1]);
            Assert.Equal("PageClient", page);
        }

        /// <summary>
        /// Each step reads the page that the previous step's refused switch to the summary left
        /// selected, corrects the bad field and breaks the next. Inflation 11 and tax 51 stop on
        /// the assumptions page; account rate 12 and a zero balance stop on the account page.
        /// </summary>
        [Fact]
        public void ValidationRejectsRatesPastTheirLimitsAndAMissingBalance()
        {
            string[] pages = new string[4];
            DialogDriver d = new DialogDriver();
            // The zero balance is set through Text without Enter's focus events, yet the check
            // made on switching pages still catches it.
            d.Run(BaseFormMode.Interact,
                x => { x.Client(); x.Enter("TextRateInflation", "11"); x.Tab("PageSummary"); },
                x => { pages[0] = x.Get<TabControl>("TabMain").SelectedTab.Name; x.Enter("TextRateInflation", "3"); x.Enter("TextRateTax", "51"); x.Tab("PageSummary"); },
                x => { pages[1] = x.Get<TabControl>("TabMain").SelectedTab.Name; x.Enter("TextRateTax", "28"); x.Enter("TextAccountRate", "12"); x.Tab("PageSummary"); },
                x => { pages[2] = x.Get<TabControl>("TabMain").SelectedTab.Name; x.Enter("TextAccountRate", "4"); x.Get<TextBox>("TextAccountValue").Text = "0"; x.Tab("PageSummary"); },
                x => pages[3] = x.Get<TabControl>("TabMain").SelectedTab.Name);
            Assert.Equal(new[] { "Enter an assumed inflation rate of 10% or less", "Enter an estimated tax bracket of 50% or less",
                "Enter an existing account rate of 10.000% or less", "Enter the existing account balance" }, d.Messages.Take(4));
            Assert.Equal(new[] { "PageAssume", "PageAssume", "PageAccount", "PageAccount" }, pages);
        }

        [Fact]
        public void AssumptionsAndAccountDataAreTaken()
        {
            Packet data = null;
            string tax = null;
            new DialogDriver().Run(BaseFormMode.Interact,
                x =>
                {
                    x.Client();
                    x.Enter("TextRateInflation", "3");
                    x.Enter("TextRateTax", "28");
                    x.Enter("TextAccountRate", "4");
                    x.Get<RadioButton>("RadioAccountTypeQ").Checked = true;
                    x.Enter("TextAccountIncAmount", "6000");
                    x.Tab("PageSummary");
                },
                x => { data = x.Get<Packet>("DataIn"); tax = x.Get<CtrlLedger>("GridSummary").Rows[0][4]; });
            Assert.Equal(3m, data.GetDecimal("RateInflation"));
            Assert.Equal(28m, data.GetDecimal("RateTax"));
            Assert.Equal(4m, data.GetDecimal("AccountRate"));
            Assert.Equal(200000m, data.GetDecimal("AccountValue"));
            // Type 1 is what choosing RadioAccountTypeQ stores.
            Assert.Equal(1, data.GetInt32("Type"));
            Assert.Equal(6000m, data.GetDecimal("AccountIncAmount"));
            // Row 0, column 4 of the summary reads $1,680, which is 28% of the 6,000 entered as
            // AccountIncAmount.
            Assert.Equal("$1,680", tax);
        }

        /// <summary>
        /// Labels gives the split page's texts by position. Index 0 is the income box, 1–2 are the
        /// immediate premium and income, and 3–11 are premium, value and income for each of the
        /// three deferred annuities.
        /// </summary>
        [Fact]
        public void SplitShowsTheAnnuitiesForOneToThreePeriodsStartingNowOrLater()
        {
            string[] now = null, three = null, later = null;
            new DialogDriver().Run(BaseFormMode.Interact,
                x => { x.Client(); x.Tab("PageSplit"); },
                x => { now = Labels(x); x.Get<ComboBox>("DropPeriods").SelectedIndex = 2; },
                x => { three = Labels(x); x.Get<RadioButton>("RadioIncStartYears").Checked = true; },
                x => later = Labels(x));
            // The immediate premium 34,143.73 and the first deferred premium 165,856.27 add up to
            // the 200,000 account.
            Assert.Equal(new[] { "$7,562.20", "$34,143.73", "Annual Income of $7,562.20", "$165,856.27", "Builds over 5 years to $200,000.00  Target of $200,000.00" }, now.Take(5));
            // With three periods selected (index 2), the third deferred value builds over 15
            // years.
            Assert.Equal("Builds over 15 years to $217,208.43  Target of $200,000.00", three[10]);
            Assert.All(new[] { three[1], three[3], three[6], three[9] }, t => Assert.StartsWith("$", t));
            // Starting income later leaves the immediate premium and income empty and gives the
            // first deferred premium a new figure.
            Assert.Equal(new[] { "", "", "$28,314.76" }, later.Skip(1).Take(3));
            Assert.Equal("Builds over 15 years to $281,565.75  Target of $200,000.00", later[10]);
        }

        /// <summary>
        /// Line breaks in multi-line labels become spaces, so each label compares as one string.
        /// </summary>
        private static string[] Labels(DialogDriver x)
        {
            return new[] { "TextSplitIncAmount", "LabelImmPremium", "LabelImmIncome", "LabelDef1Premium", "LabelDef1Value", "LabelDef1Income",
                "LabelDef2Premium", "LabelDef2Value", "LabelDef2Income", "LabelDef3Premium", "LabelDef3Value", "LabelDef3Income" }
                .Select(n => x.Text(n).Replace("\r\n", " ")).ToArray();
        }

        [Fact]
        public void FindFillsTheIncomeAndTheRateAndAnEnteredFactorRecomputes()
        {
            string[] seen = new string[3];
            new DialogDriver().Run(BaseFormMode.Interact,
                x => { x.Client(); x.Enter("TextSplitIncAmount", "5000"); x.Tab("PageSplit"); },
                x => { x.Click("PushSplitIncAmount"); seen[0] = x.Text("TextSplitIncAmount"); x.Enter("TextDef1RateCurr", "6"); x.Click("PushDef1RateCurr"); },
                x => { seen[1] = x.Text("TextDef1RateCurr"); x.Get<CheckBox>("CheckImmFactor").Checked = true; x.Enter("TextImmFactor", "0.2"); },
                x => seen[2] = x.Text("LabelImmPremium"));
            // The income find replaces the 5,000 entered with $7,562.20, the income the split test
            // reads for the same client, and the rate find turns the 6 entered into 4.250%. An
            // entered immediate factor of 0.2 makes the premium 7,562.20 ÷ 0.2 = 37,811.00.
            Assert.Equal(new[] { "$7,562.20", "4.250%", "$37,811.00" }, seen);
        }

        [Fact]
        public void SelectPicksAnotherProductFromTheList()
        {
            string[] columns = null;
            string company = null;
            new DialogDriver().Run(BaseFormMode.Interact,
                x => { x.Client(); x.Tab("PageSplit"); },
                x => x.Click("PushDef1Select"),
                x =>
                {
                    // The product list opens as a FormList over the dialog, so it is the Top form
                    // in this step. Setting DialogResult closes it as OK with the second product,
                    // Flex Saver FPDA, selected.
                    ListView list = ((FormList)x.Top).List;
                    columns = list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
                    list.Items[1].Selected = true;
                    x.Top.DialogResult = DialogResult.OK;
                },
                x => company = x.Text("TextDef1Company"));
            Assert.Equal(new[] { "Guaranty Five SPDA", "Flex Saver FPDA", "Acme Secure Seven", "North Flex Five" }, columns);
            Assert.Equal("Rio Grande Annuity Company", company);
        }

        [Fact]
        public void SummaryAndBothGraphsShowAndAGraphClickOpensTheLayoutEditor()
        {
            int rows = 0;
            string[] text = new string[2];
            Form editor = null;
            new DialogDriver().Run(BaseFormMode.Interact,
                x => { x.Client(); x.Get<ComboBox>("DropPeriods").SelectedIndex = 2; x.Tab("PageSummary"); },
                x => { rows = x.Get<CtrlLedger>("GridSummary").Rows.Count; x.Tab("PageGraph"); },
                x => { text[0] = x.Get<Packet>("DataOptGraph").GetString("Graph"); x.Get<RadioButton>("RadioGraph1").Checked = true; },
                x =>
                {
                    text[1] = x.Get<Packet>("DataOptGraph").GetString("Graph");
                    Assert.StartsWith("This graph illustrates", x.Text("LabelGraphText"));
                    Assert.NotNull(x.Get<PictureBox>("PictureGraph").Image);
                    // OnMouseDown is protected, so it is invoked through reflection. A left press
                    // on the picture opens the layout editor, which the last step cancels.
                    typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(x.Get<PictureBox>("PictureGraph"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
                },
                x => { editor = x.Top; x.Top.DialogResult = DialogResult.Cancel; });
            // With three periods the summary ledger has 15 rows. The graph page first shows
            // AccountIncome, and RadioGraph1 switches it to SplitIncome.
            Assert.Equal(15, rows);
            Assert.Equal(new[] { "AccountIncome", "SplitIncome" }, text);
            Assert.IsType<FormGraphView>(editor);
        }

        [Fact]
        public void PreviewShowsTheProposalAndPrintAndPdfPutItOut()
        {
            DialogDriver d = new DialogDriver();
            string pdf = Path.Combine(d.ConfigHome, "Proposal.pdf");
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            DateTime start = DateTime.Now.AddSeconds(-1);
            int[] pages = new int[2];
            // Ledger and report are turned off first, so turning the ledger back on can be seen to
            // raise the page count. The print to the PDF printer and the PushPDF save come in
            // later steps, the save answered through FileDialog.
            d.Run(BaseFormMode.Interact,
                x => { x.Client(); x.Get<CheckBox>("CheckPrintLedger").Checked = false; x.Get<CheckBox>("CheckPrintReport").Checked = false; x.Tab("PagePreview"); },
                x => { pages[0] = x.Get<CtrlPreview>("PreviewPrint").PageCount; x.Get<CheckBox>("CheckPrintLedger").Checked = true; },
                x => { pages[1] = x.Get<CtrlPreview>("PreviewPrint").PageCount; x.Get<ComboBox>("DropPrinter").SelectedItem = "PDF"; x.Click("PushPrint"); },
                x => x.Click("PushPDF"),
                x => x.FileDialog(pdf));
            Assert.True(pages[0] > 0 && pages[1] > pages[0]);
            // "%PDF" is the header every PDF file opens with.
            Assert.Equal("%PDF", File.ReadAllText(pdf).Substring(0, 4));
            bool printed = false;
            // Printing finishes outside the dialog, so this polls for up to 30 seconds (120 × 250
            // ms) for a .pdf in the home PDF folder written since start. Start is set one second
            // back to allow for coarse file times.
            for (int i = 0; i < 120 && !printed; i++, System.Threading.Thread.Sleep(250))
                printed = Directory.Exists(folder) && Directory.GetFiles(folder, "*.pdf").Any(f => File.GetLastWriteTime(f) >= start);
            Assert.True(printed);
            // Only the "Save changes?" prompt raised on closing may appear, so any print or save
            // error message fails the test.
            Assert.DoesNotContain(d.Messages, m => m != "Save changes?");
        }

        [Fact]
        public void PreviewShowsNoPagesWhenTheOutputIsEmpty()
        {
            int[] pages = new int[3];
            DialogDriver d = new DialogDriver();
            d.Run(BaseFormMode.Interact,
                x => { x.Client(); x.Get<CheckBox>("CheckPrintLedger").Checked = false; x.Get<CheckBox>("CheckPrintReport").Checked = false; x.Tab("PagePreview"); },
                x => { pages[0] = x.Get<CtrlPreview>("PreviewPrint").PageCount; x.Get<CheckBox>("CheckPrintCover").Checked = false; },
                x => { pages[1] = x.Get<CtrlPreview>("PreviewPrint").PageCount; x.Get<CheckBox>("CheckPrintCover").Checked = true; },
                x => pages[2] = x.Get<CtrlPreview>("PreviewPrint").PageCount);
            // With ledger and report off, only the cover is left: one page, none with an "Empty
            // output" message once the cover is unticked too, and one again when it is ticked
            // back.
            Assert.Equal(new[] { 1, 0, 1 }, pages);
            Assert.Contains(d.Messages, m => m.StartsWith("Empty output"));
        }

        [Fact]
        public void StoreSavesOpensAndAsksToSaveChanges()
        {
            string[] seen = new string[3];
            DialogDriver d = new DialogDriver();
            d.Run(BaseFormMode.Interact,
                x => { x.Client(); x.Enter("TextRateTax", "28"); x.Click("MainFileSave"); },
                x => { x.Click("MainFileNew"); seen[0] = x.Text("TextClientNameLast"); },
                x => x.Click("MainFileOpen"),
                x => { ((FormList)x.Top).List.Items[0].Selected = true; x.Top.DialogResult = DialogResult.OK; },
                x => { seen[1] = x.Text("TextClientNameLast") + " " + x.Text("TextRateTax") + " " + x.Text("TextAccountValue"); x.Enter("TextClientCity", "Taos"); },
                x => x.Click("MainFileNew"),
                x => seen[2] = x.Text("TextClientCity"));
            // The first New clears the last name. The record reopened from the list shows tax and
            // balance in their display formats. The second New, after the city edit, asks "Save
            // changes?", which the default No answers, so the city comes back empty.
            Assert.Equal(new[] { "", "Smith 28.000% $200,000.00", "" }, seen);
            Assert.Equal("Save changes?", d.Messages[0]);
            // The stored file is named from the reversed client name, under Storage in the
            // per-user folder.
            Assert.True(File.Exists(d.UserFolder + "Storage" + Path.DirectorySeparatorChar + "Smith, Ann.Store"));
        }

        /// <summary>
        /// A tax of 33 is saved as the default before the record is saved. Backup writes
        /// Backup.zip, the stored file is deleted, and Restore from that zip brings it back. New
        /// then shows the 33.000% default with an empty last name.
        /// </summary>
        [Fact]
        public void StoreKeepsDefaultsAndBacksUpAndRestores()
        {
            DialogDriver d = new DialogDriver();
            string zip = Path.Combine(d.ConfigHome, "Backup.zip");
            string stored = null;
            string tax = null;
            d.Run(BaseFormMode.Interact,
                x => { x.Client(); x.Enter("TextRateTax", "33"); x.Click("MainFileSaveDefault"); },
                x => { x.Click("MainFileSave"); stored = x.UserFolder + "Storage" + Path.DirectorySeparatorChar + "Smith, Ann.Store"; },
                x => x.Click("MainFileBackup"),
                x => x.FileDialog(zip),
                x => { File.Delete(stored); x.Click("MainFileRestore"); },
                x => x.FileDialog(zip),
                x => { x.Click("MainFileNew"); tax = x.Text("TextRateTax") + " " + x.Text("TextClientNameLast"); });
            Assert.True(File.Exists(stored));
            Assert.Equal("33.000% ", tax);
        }

        [Fact]
        public void PoolDeselectsAProductAndTheChoiceIsKept()
        {
            DialogDriver d = new DialogDriver();
            string[] company = new string[2];
            d.Run(BaseFormMode.Interact,
                x => { x.Client(); x.Tab("PageSplit"); },
                x => x.Click("MainProductsPool"),
                x =>
                {
                    // Every product but Guaranty Five SPDA is left checked, so the first deferred
                    // annuity moves to a Rio Grande Annuity Company product.
                    foreach (ListViewItem item in ((FormList)x.Top).List.Items) item.Checked = item.SubItems[1].Text != "Guaranty Five SPDA";
                    x.Top.DialogResult = DialogResult.OK;
                },
                x => company[0] = x.Text("TextDef1Company"));
            // The second run on the same ConfigHome still shows that company and holds 3 products,
            // the four in the select list less the one dropped.
            new DialogDriver(d.ConfigHome).Run(BaseFormMode.Interact,
                x => { x.Client(); x.Tab("PageSplit"); },
                x => company[1] = x.Text("TextDef1Company") + " " + x.Get<System.Collections.ArrayList>("DefList").Count);
            Assert.Equal(new[] { "Rio Grande Annuity Company", "Rio Grande Annuity Company 3" }, company);
        }

        [Fact]
        public void FontSizeChangesAndIsKept()
        {
            DialogDriver d = new DialogDriver();
            float[] size = new float[2];
            bool kept = false;
            d.Run(BaseFormMode.Interact,
                x => { x.Click("MainViewSizeSmallest"); size[0] = x.Get<TextBox>("TextClientNameFirst").Font.Size; x.Click("MainViewSizeLargest"); },
                x => size[1] = x.Get<TextBox>("TextClientNameFirst").Font.Size);
            new DialogDriver(d.ConfigHome).Run(BaseFormMode.Interact, x => kept = x.Get<MenuItem>("MainViewSizeLargest").Checked);
            // The largest font is 1.5 times the smallest, compared to one decimal place, so a
            // smallest size of 8 would give 12. The second run finds the largest size still
            // checked in its menu.
            Assert.Equal(size[0] * 1.5f, size[1], 1);
            Assert.True(kept);
        }

        [Fact]
        public void HelpContentsOpensItsFileInTheBrowser()
        {
            string opened = Path.Combine(Path.GetTempPath(), "SplitHelp" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(opened + ".sh", "#!/bin/sh\ncp \"$1\" " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + opened + ".sh").WaitForExit();
            // The script named by BROWSER copies the file it is handed to a fresh temp path; chmod
            // makes it executable first.
            Environment.SetEnvironmentVariable("BROWSER", opened + ".sh");
            new DialogDriver().Run(BaseFormMode.Interact, x => x.Click("MainHelpContents"));
            // The copy is made outside the test's thread, so this waits up to 5 seconds (100 × 50
            // ms) before comparing it with Help_Split.html under RPath.
            for (int i = 0; i < 100 && !File.Exists(opened); i++) System.Threading.Thread.Sleep(50);
            Assert.Equal(File.ReadAllText(DialogDriver.RPath + "Help" + Path.DirectorySeparatorChar + "Help_Split.html"), File.ReadAllText(opened));
        }

        [Fact]
        public void TutorialPlaysItsShow()
        {
            string title = null;
            // The tutorial window is the top form in the second step, which reads its title and
            // closes it.
            new DialogDriver().Run(BaseFormMode.Interact, x => x.Click("MainHelpTutorial"), x => { title = x.Top.Text; x.Top.Close(); });
            Assert.Equal("Flexible Income Stream Tutorial", title);
        }

        [Fact]
        public void AboutShowsTheProductAndVersion()
        {
            string text = null;
            // The text is the window title followed by every non-empty text of the controls inside
            // the About form's first control.
            new DialogDriver().Run(BaseFormMode.Interact, x => x.Click("MainHelpAbout"), x => { text = x.Top.Text + " " + string.Join(" ", x.Top.Controls[0].Controls.Cast<Control>().Where(c => c.Text.Length > 0).Select(c => c.Text)); x.Top.Close(); });
            Assert.StartsWith("About Flexible Income Stream Version ", text);
        }

        [Fact]
        public void PresentationPlaysWithTheClientsFigures()
        {
            string[] slide = null;
            new DialogDriver().Run(BaseFormMode.Interact,
                x => { x.Client(); x.Tab("PagePresent"); },
                x => x.Click("PushPresentStart"),
                x => { slide = x.Top.Controls.Cast<Control>().Select(c => c.Text).ToArray(); x.Top.Close(); });
            // After the show starts, the texts of the top form's controls are collected, and one
            // must carry the client's name and the 200,000 account.
            Assert.Contains("Ann Smith, your account of $200,000 pays income that is taxed as it is earned and may run out.", slide);
        }

        [Fact]
        public void AnEditMakesTheNextSummaryGraphAndPreviewRecompute()
        {
            string[] before = null, after = null;
            new DialogDriver().Run(BaseFormMode.Interact,
                x => { x.Client(); x.Tab("PageSummary"); },
                x => x.Tab("PageGraph"),
                x => x.Tab("PagePreview"),
                x => { before = Made(x); x.Enter("TextRateTax", "28"); after = Made(x); x.Tab("PageSummary"); },
                x => x.Tab("PageGraph"),
                x => { x.Tab("PagePreview"); before = before.Concat(after).Concat(Made(x)).ToArray(); });
            // The first three steps visit summary, graph and preview, so all three are made with a
            // graph text ending 0.00%. The tax edit clears all three flags at once while the graph
            // text is still unchanged. Visiting the pages again makes them anew at 28.00%, and
            // before ends up holding the three readings of four values each.
            Assert.Equal(new[] { "True", "True", "True", "0.00%", "False", "False", "False", "0.00%", "True", "True", "True", "28.00%" }, before);
        }

        // Whether the summary, the graph and the preview are made, and the tax rate the graph was made with.
        private static string[] Made(DialogDriver x)
        {
            string text = x.Text("LabelGraphText");
            return new[] { x.Get<bool>("ValidSummary").ToString(), x.Get<bool>("ValidGraphMake").ToString(), x.Get<bool>("ValidPreview").ToString(), text.Substring(text.LastIndexOf(' ') + 1) };
        }

        [Fact]
        public void TheFactorIsTheProductsAndAnEnteredOneIsCheckedThroughItsRate()
        {
            string[] seen = new string[3];
            new DialogDriver().Run(BaseFormMode.Interact,
                x => { x.Client(); x.Tab("PageSplit"); },
                x => { seen[0] = x.Text("TextImmFactor"); x.Get<CheckBox>("CheckImmFactor").Checked = true; x.Enter("TextImmFactor", "0.24388"); },
                x => { seen[1] = x.Text("LabelImmRate"); x.Enter("TextImmFactor", "0.2439"); },
                x => seen[2] = x.Text("LabelImmRate"));
            // The factor box shows the product's 0.22148137; 34,143.73 × 0.22148137 is about
            // 7,562.20, the immediate premium and income the split test reads. An entered 0.24388
            // leaves the rate label empty, while 0.2439 shows Outside Limits.
            Assert.Equal(new[] { "0.22148137", "", "Outside Limits" }, seen);
        }

        // A licence entry in the resource container starts the licence check; the server refuses and the dialog stays closed.
        [Fact]
        public void WithALicenceEntryTheCheckRefusesAndTheDialogDoesNotOpen()
        {
            // The install files are copied to a fresh folder, and only the copy's SplitForm.NETRes
            // zip gets the Credential.Init entry.
            string dir = Path.Combine(Path.GetTempPath(), "SplitInstall" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(DialogDriver.RPath)) File.Copy(file, dir + Path.GetFileName(file));
            using (ZipArchive zip = ZipFile.Open(dir + "SplitForm.NETRes", ZipArchiveMode.Update))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry("Credential.Init").Open()))
            {
                writer.Write("NameDatabase=Agents\r\nNameTable=Licence\r\n");
            }
            // A separate AppDomain based at the copy makes RPath resolve there, which the result
            // string checks. Results come back through SetData as strings, and the domain is
            // unloaded and the copy deleted at the end.
            AppDomain domain = AppDomain.CreateDomain("Licence", null, new AppDomainSetup { ApplicationBase = dir });
            domain.DoCallBack(RunLicensed);
            Assert.Equal(DialogResult.Cancel + " " + false + " " + dir, domain.GetData("Result"));
            Assert.Contains("The licence server refused to register SSL_Split.", (string)domain.GetData("Message"));
            AppDomain.Unload(domain);
            Directory.Delete(dir, true);
        }

        private static void RunLicensed()
        {
            bool opened = false;
            DialogDriver d = new DialogDriver();
            // Runs inside the new domain. Reply Cancel answers its message boxes, and opened stays
            // false because no step runs; messages are joined with | to cross as one string.
            d.Reply = DialogResult.Cancel;
            DialogResult result = d.Run(BaseFormMode.Interact, x => opened = true);
            AppDomain.CurrentDomain.SetData("Result", result + " " + opened + " " + DialogDriver.RPath);
            AppDomain.CurrentDomain.SetData("Message", string.Join("|", d.Messages));
        }

        // Opened by a host with its record: OK makes the output, asks for a description and hands back canvas and graphs.
        [Fact]
        public void HostedOkMakesTheOutputAndNeedsADescription()
        {
            // Person, In and OptPrint carry the host's record, with the cover as the only page
            // asked for in Output mode.
            DialogDriver d = new DialogDriver();
            d.Person["ClientName"] = "Ann Smith";
            d.Person["ClientAge"] = 65;
            d.Person["ClientStateCode"] = "NM";
            d.In["AccountValue"] = 200000m;
            d.In["SplitIncAmount"] = 7000m;
            d.In["NumPeriods"] = 1;
            d.In["YearsPeriod"] = 5;
            d.OptPrint["PageCover"] = 1;
            // The first OK without a description is turned down with one message and the dialog
            // stays open. The second, after TextDescription is filled, returns OK. Describe then
            // holds the description, the canvas one page and Graphs two entries, and the 7,000
            // income in In is unchanged.
            Assert.Equal(DialogResult.OK, d.Run(BaseFormMode.Output,
                x => x.Click("PushOK"),
                x => { x.Get<TextBox>("TextDescription").Text = "Split for Ann"; x.Click("PushOK"); }));
            Assert.Equal("Enter a description", Assert.Single(d.Messages));
            Assert.Equal("Split for Ann", d.Describe.GetString("Description"));
            Assert.Equal(1, d.Canvas.PageTotal);
            Assert.Equal(2, d.Graphs.Count);
            Assert.Equal(7000m, d.In.GetDecimal("SplitIncAmount"));
        }
    }
}
