/*
 * Checks the graph loader's output for a four-year split illustration: the constructor fills
 * client, input and output packets, and Make runs the "SplitGraph" loader with an option packet
 * for each call. The tests then inspect series, axis rows, description and drawn pixels, the
 * loader's error messages, and a save-and-reload round trip. xUnit builds a fresh instance for
 * each test, so a test may change data_out without affecting the others.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Library;
using Xunit;

namespace Split.Tests
{
    public class GraphTests
    {
        private readonly Packet person = new Packet(), data_in = new Packet(), data_out = new Packet();

        public GraphTests()
        {
            person["ClientName"] = "Ann Example";
            data_in["RateInflation"] = 3m;
            data_in["RateTax"] = 28m;
            data_in["AccountValue"] = 100000m;
            data_in["InflateIncome"] = true;
            data_out["AgeStart"] = 65;
            data_out["AgeExpire"] = 69;
            data_out["GraphList"] = "AccountIncome,SplitIncome";
            // Fills ages 65 to 68 only (n runs 1 to 4), so the totals end at 4 × 6000 = $24,000
            // and 4 × 7000 = $28,000, the amounts the descriptions expect.
            for (int age = 65; age < 69; age++)
            {
                int n = age - 64;
                data_out["ANet", age] = 6000m;
                data_out["ATotal", age] = 6000m * n;
                data_out["ABalance", age] = 100000m - 5000m * n;
                data_out["SNet", age] = 7000m;
                data_out["STotal", age] = 7000m * n;
                data_out["SBalance", age] = 40000m + 2000m * n;
            }
        }

        private Graph Make(string name, string layout, int theme)
        {
            Packet option = new Packet();
            option["Graph"] = name;
            option["Layout"] = layout;
            option["Theme"] = theme;
            Graph graph = new Graph();
            // The loader writes into the graph passed in rather than returning one.
            BaseGraphLoad.Invoke(new AssemblyInfo().RPath, "SplitGraph", person, data_in, data_out, option, graph);
            return graph;
        }

        private static byte[] Png(Graph graph, int width, int height)
        {
            using (Bitmap bitmap = graph.Draw(width, height))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        [Fact]
        public void BothGraphsHoldTheirSeriesRowsAndDescription()
        {
            string[] keys = { "ATotal", "ANet", "ABalance", "STotal", "SNet", "SBalance" };
            foreach (string name in new[] { "AccountIncome", "SplitIncome" })
            {
                Graph graph = Make(name, "Legend=0", 1);
                // Offset into keys: 0 picks the A series and 3 the S series, while the series
                // names are the same for both graphs.
                int first = name == "AccountIncome" ? 0 : 3;
                Assert.Equal(new[] { "Total After-Tax Income", "Annual After-Tax Income", "Account Balance" }, graph.Series.ConvertAll(s => s.Name).ToArray());
                for (int i = 0; i < 3; i++)
                {
                    // Values stored at ages 65 to 68 are expected on an axis from 66 to 69, with
                    // Values[age - 65] holding that age's figure.
                    Assert.Equal(66, graph.Series[i].XFrom);
                    Assert.Equal(69, graph.Series[i].XTo);
                    Assert.Equal(4, graph.Series[i].Values.Length);
                    for (int age = 65; age < 69; age++)
                    {
                        Assert.Equal(data_out.GetDouble(keys[first + i], age), graph.Series[i].Values[age - 65]);
                    }
                }
                // Both graphs expect the same five rows up to $100,000, although the split series
                // never pass $48,000.
                Assert.Equal(new[] { "$0", "$25,000", "$50,000", "$75,000", "$100,000" }, graph.Rows.ConvertAll(r => r.Label).ToArray());
                Assert.Equal("Legend=0", graph.Layout);
                string total = name == "AccountIncome" ? "$24,000" : "$28,000";
                string expected = "This graph illustrates the total after-income of " + total + " generated from your $100,000 investment, assuming an income tax rate of 28.00%";
                if (name == "SplitIncome")
                {
                    expected += "  The income is automatically increased for an assumed inflation rate of 3.00%";
                }
                Assert.Equal(expected, graph.Description);
                HashSet<int> colours = new HashSet<int>();
                using (Bitmap bitmap = graph.Draw(160, 120))
                {
                    // Sampling every second pixel (80 × 60 points) is enough to show that more
                    // than one colour was drawn.
                    for (int x = 0; x < 160; x += 2)
                        for (int y = 0; y < 120; y += 2)
                            colours.Add(bitmap.GetPixel(x, y).ToArgb());
                }
                Assert.True(colours.Count > 1);
            }
        }

        [Fact]
        public void UnlistedGraphAndInvalidThemeEndInSplitGraphErrors()
        {
            // Narrowing GraphList makes SplitIncome unavailable, and theme 2 fails while themes 0
            // and 1, used elsewhere, load.
            data_out["GraphList"] = "AccountIncome";
            Assert.Equal("Graph \"SplitIncome\" not available", Assert.Throws<Exception>(() => Make("SplitIncome", "", 0)).Message);
            Assert.Equal("Invalid \"Theme\"", Assert.Throws<Exception>(() => Make("AccountIncome", "", 2)).Message);
        }

        [Fact]
        public void GraphReadBackFromItsFileDrawsTheSameImage()
        {
            Graph graph = Make("SplitIncome", "Labels=0", 0);
            graph.ModeTitle = 0;
            string path = Path.GetTempFileName();
            graph.FileOut(path);
            Graph copy = new Graph();
            copy.FileIn(path);
            File.Delete(path);
            Assert.Equal(Png(graph, 320, 240), Png(copy, 320, 240));
            // Changing the title mode on the original alone must change its image, which shows
            // that the earlier equality is not trivially true.
            graph.ModeTitle = 1;
            Assert.NotEqual(Png(graph, 320, 240), Png(copy, 320, 240));
        }
    }
}
