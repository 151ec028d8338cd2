/*
 * Exercises the print loader end to end. Proposal builds a ten-year illustration and runs
 * "SplitPrint" into a Canvas, and Lines turns each page's text items into readable lines. The
 * tests check names, premiums, ledger rows, graphs and page numbering. They then push the same
 * canvas through PDF export, a PDF print queue, and a stored file reopened in FormOutput. PdfPages
 * counts the pages of a produced PDF, and Difference compares rendered pages that went through
 * JPEG.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Library;
using Xunit;

namespace Split.Tests
{
    public class PrintTests
    {
        private static readonly string RPath = new AssemblyInfo().RPath;

        // A computed-looking illustration of ages 65-74 printed through the print loader.
        private static Canvas Proposal(int delay, int periods, int pages)
        {
            // pages is a bit mask: bit 0 adds the cover, bit 1 the ledger and bit 2 the report, so
            // 7 asks for all three and 0 for none.
            Packet person = new Packet(), data_in = new Packet(), data_out = new Packet(), option = new Packet();
            person["ClientName"] = "Ann Example";
            person["ClientCity"] = "Santa Fe";
            person["ClientStateCode"] = "NM";
            person["ClientDOB"] = new DateTime(1961, 3, 1);
            person["AgentName"] = "Bob Broker";
            person["AgentPhone"] = "505-555-0100";
            data_in["DateOfProposal"] = new DateTime(2026, 12, 1);
            data_in["NumPeriods"] = periods;
            data_in["SplitIncDelay"] = delay;
            data_in["YearsPeriod"] = 5;
            data_in["RateInflation"] = 3m;
            data_in["RateTax"] = 28m;
            data_in["AccountValue"] = 250000m;
            data_in["AccountRate"] = 2.5m;
            data_in["SplitIncAmount"] = 12000m;
            data_in["ProdImmCompany"] = "Sample Life";
            data_in["ProdDef1Company"] = "Sample Life";
            data_out["AgeStart"] = 65;
            data_out["AgeExpire"] = 75;
            data_out["TotalYears"] = 10;
            data_out["GraphList"] = "AccountIncome,SplitIncome";
            data_out["ProdImmPrem"] = 61234m;
            data_out["ProdDef1Prem"] = 188766m;
            data_out["ProdDef1AnnInc"] = 13000m;
            data_out["ProdDef1AnnNet"] = 11111m;
            for (int n = 1; n <= 3; n++) data_out["ProdDef" + n + "Years"] = 5 * n;
            // Ages 65 to 74 give years 1 to 10; for example, ABalance at 65 is 250000 − 4000 =
            // 246000.
            for (int age = 65; age < 75; age++)
            {
                int year = age - 64;
                data_out["ABalance", age] = 250000m - 4000m * year;
                data_out["ANet", age] = 7000m;
                data_out["ATotal", age] = 7000m * year;
                data_out["SBalance", age] = 190000m + 3000m * year;
                data_out["SNet", age] = 9000m;
                data_out["STotal", age] = 9000m * year;
            }
            option["PageCover"] = pages & 1;
            option["PageLedger"] = (pages >> 1) & 1;
            option["PageReport"] = (pages >> 2) & 1;
            Canvas canvas = new Canvas();
            BasePrintLoad.Invoke(RPath, "SplitPrint", person, data_in, data_out, option, canvas);
            return canvas;
        }

        // The lines of a page as read: items on one baseline, left to right.
        private static string[] Lines(CanvasPage page)
        {
            // Items are grouped by their bottom edge, Y + Height, so text on one baseline becomes
            // one line even when it is split into several items; items without text, such as
            // pictures, are skipped.
            return page.Items.Where(i => i.Text != null).GroupBy(i => i.Y + i.Height).OrderBy(g => g.Key)
                .Select(g => string.Join(" ", g.OrderBy(i => i.X).Select(i => i.Text.Trim()))).ToArray();
        }

        [Theory]
        [InlineData(0, 3)]
        [InlineData(2, 2)]
        public void ProposalHoldsNamesPremiumsLedgerAndGraphs(int delay, int periods)
        {
            Canvas canvas = Proposal(delay, periods, 7);
            string[][] pages = canvas.Pages.Select(Lines).ToArray();
            string all = string.Join("\n", pages.SelectMany(p => p));

            Assert.Contains("Ann Example", string.Join("\n", pages[0]));
            Assert.Contains("Bob Broker", string.Join("\n", pages[0]));
            Assert.Contains("$188,766", all);
            Assert.Contains("$11,111", all);
            // With no delay the immediate premium is printed; with a delay the "Delayed Start"
            // wording appears instead.
            Assert.Equal(delay == 0, all.Contains("$61,234"));
            Assert.Equal(delay > 0, all.Contains("Delayed Start"));
            // Ledger rows are lines that start with two whole numbers and an amount; only their
            // first three tokens are checked.
            string[] rows = pages.SelectMany(p => p).Where(l => Regex.IsMatch(l, @"^\d+ \d+ [\d,]+ ")).ToArray();
            // Each row is expected as year, age, balance, with the age one more than the age the
            // balance was stored under: the row for age 66 reads 1 66 246000, the ABalance set at
            // 65.
            Assert.Equal(Enumerable.Range(66, 10).Select(age => (age - 65) + " " + age + " " + (250000 - 4000 * (age - 65))), rows.Select(r => string.Join(" ", r.Split(' ').Take(3))));
            // The second page must hold two pictures, matching the two graphs named in GraphList.
            Assert.Equal(2, canvas.Pages[1].Items.Count(i => i.Picture != null));
            // The page footer counts one page fewer than the canvas holds, so the first page is
            // left out of the numbering.
            Assert.Contains("Page 1 of " + (canvas.PageTotal - 1), string.Join("\n", pages[1]));
        }

        [Fact]
        public void NoPageChosenIsEmptyOutput()
        {
            // With every page bit cleared, the loader throws rather than return an empty canvas.
            Exception e = Assert.Throws<Exception>(() => Proposal(0, 1, 0));
            Assert.StartsWith("Empty output", e.Message);
        }

        [Fact]
        public void PdfHasOnePagePerCanvasPage()
        {
            Canvas canvas = Proposal(0, 1, 7);
            string file = Path.GetTempFileName();
            canvas.ExportToPDF(file);
            Assert.Equal(canvas.PageTotal, PdfPages(file));
            File.Delete(file);
        }

        [Fact]
        public void PrintToThePdfQueueMakesAPdf()
        {
            Canvas canvas = new Canvas();
            canvas.Reset("PDF");
            // Status is expected to be false right after Reset, before any pages are imported.
            Assert.False(canvas.Status());
            canvas.Import(Proposal(0, 2, 7));
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // Starting one second early lets a file stamped in the same second as the print still
            // count.
            DateTime start = DateTime.Now.AddSeconds(-1);
            canvas.Print("Split proposal");
            int pages = 0;
            // Polls up to 120 times, sleeping 250 ms after each pass (about 30 seconds), and stops
            // once any new PDF reports a page count; a file that yields no count gives 0 and the
            // polling goes on.
            for (int i = 0; i < 120 && pages == 0; i++, Thread.Sleep(250))
                foreach (string made in Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0])
                    if (File.GetLastWriteTime(made) >= start) pages = Math.Max(pages, PdfPages(made));
            Assert.Equal(canvas.PageTotal, pages);
        }

        [Fact]
        public void StoredCanvasShowsTheSamePagesInFormOutput()
        {
            Canvas canvas = Proposal(0, 1, 7);
            string file = Path.GetTempFileName();
            // Pages are stored as JPEG, which is lossy, so the pages drawn back are compared by
            // mean difference rather than exactly.
            canvas.ImageType = "JPEG";
            canvas.FileOut(file);
            using (FormOutput form = new FormOutput("PDF", file))
            {
                form.Show();
                Assert.Equal(canvas.PageTotal, form.TheCanvas.PageTotal);
                // One PictureBox per page is expected among the children of the form's top-level
                // controls.
                Assert.Equal(canvas.PageTotal, form.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<PictureBox>()).Count());
                for (int page = 1; page <= canvas.PageTotal; page++)
                    using (Bitmap a = (Bitmap)canvas.Draw(page), b = (Bitmap)form.TheCanvas.Draw(page))
                    {
                        Assert.Equal(a.Size, b.Size);
                        Assert.True(Difference(a, b) < 8, "page " + page + " differs");
                    }
            }
            File.Delete(file);
        }

        // Mean difference of grey levels over a grid of points.
        private static double Difference(Bitmap a, Bitmap b)
        {
            double sum = 0;
            int n = 0;
            // Samples every seventh pixel in each direction and scales brightness from 0–1 to
            // 0–255 grey levels, so the threshold of 8 is an average error in those units.
            for (int x = 0; x < a.Width; x += 7)
                for (int y = 0; y < a.Height; y += 7, n++)
                    sum += Math.Abs(a.GetPixel(x, y).GetBrightness() - b.GetPixel(x, y).GetBrightness()) * 255;
            return sum / n;
        }

        private static int PdfPages(string file)
        {
            Process p = Process.Start(new ProcessStartInfo("pdfinfo", "\"" + file + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
            // Standard output is read to the end before WaitForExit, so a full output pipe cannot
            // stall the child process.
            string info = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Match pages = Regex.Match(info, @"Pages:\s+(\d+)");
            // Returns 0 when no "Pages:" line is found, which the polling loop treats as not ready
            // yet.
            return pages.Success ? int.Parse(pages.Groups[1].Value) : 0;
        }
    }
}
