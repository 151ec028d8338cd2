/*
 * Tests product loading and pool keys. RemoteItem reads a product profile from a .NETRes resource
 * and keeps only the products that fit the requested index and years. PoolItem wraps one loaded
 * product with a selection flag and a key. PoolItemID splits such keys and scores how closely two
 * of them match. A zip built during the test shows which product records get dropped.
 */
using System;
using System.IO;
using System.IO.Compression;
using Library;
using SplitForm;
using Xunit;

namespace Split.Tests
{
    public class ProductTests
    {
        private static readonly string RPath = new AssemblyInfo().RPath;

        [Fact]
        public void RemoteItemLoadsInternalProductsAndDropsTheUnfit()
        {
            // Index VA with years 5 and 10 selects the shipped products; the paths below name the
            // product, a table with its qualifier, and a column.
            RemoteItem shipped = new RemoteItem(RPath, "SplitForm.NETRes", null, new[] { "VA" }, "", null, new[] { 5, 10 }, null);
            Assert.Equal(new[] { "MGL_SPDA", "RGA_FPDA", "SML_SPIA" }, shipped.Profile.ListRecord(""));
            Assert.Equal(2.0m, shipped.Profile.GetDecimal("MGL_SPDA.InterestRate(Guaranteed).Rate"));
            Assert.Equal(5m, shipped.Profile.GetDecimal("MGL_SPDA.SurrSchedule(1).Year_3"));
            Assert.Equal(1, shipped.Profile.GetInt32("SML_SPIA.State().NM"));

            string dir = Path.Combine(Path.GetTempPath(), "SplitProductTest") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            // ZipFile.Open in Create mode fails if the file already exists, so any file left by an
            // earlier run is removed first.
            File.Delete(dir + "Test.NETRes");
            using (ZipArchive zip = ZipFile.Open(dir + "Test.NETRes", ZipArchiveMode.Create))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry("_more.xml").Open()))
            {
                // Of these five records only Fit is expected to load: Life has Class Life, Bond
                // has Type SPWL, Closed has a DateOff already past, and Other has Index GA where
                // VA was requested.
                writer.Write("<Profile>"
                    + "<Product Key='Fit' Class='EIA' Type='FPDA' Company='C' Index='VA' ObjCalc='Internal' DateOn='2001-01-01' DateOff='2999-01-01' />"
                    + "<Product Key='Life' Class='Life' Type='SPDA' Company='C' Index='VA' ObjCalc='Internal' DateOn='2001-01-01' />"
                    + "<Product Key='Bond' Class='Annuity' Type='SPWL' Company='C' Index='VA' ObjCalc='Internal' DateOn='2001-01-01' />"
                    + "<Product Key='Closed' Class='Annuity' Type='SPIA' Company='C' Index='VA' ObjCalc='Internal' DateOn='2001-01-01' DateOff='2002-01-01' />"
                    + "<Product Key='Other' Class='Annuity' Type='SPIA' Company='C' Index='GA' ObjCalc='Internal' DateOn='2001-01-01' />"
                    + "</Profile>");
            }
            RemoteItem test = new RemoteItem(dir, "Test.NETRes", null, new[] { "VA" }, "", null, new[] { 5 }, null);
            Assert.Equal(new[] { "Fit" }, test.Profile.ListRecord(""));
            // DateOff comes back as a DateTime, not as the attribute text.
            Assert.Equal(new DateTime(2999, 1, 1), test.Profile.GetData("Fit.DateOff"));
        }

        [Fact]
        public void PoolItemKeyAndSelectSurviveReload()
        {
            RemoteItem remote = new RemoteItem(RPath, "SplitForm.NETRes", null, new[] { "VA" }, "", null, new[] { 5 }, null);
            PoolItem item = new PoolItem(remote, "MGL_SPDA");
            Assert.True(item.Select);
            item.Select = false;
            string key = item.TheKey;
            // The key is eight hex digits, then the company code, then the index.
            Assert.Matches("^[0-9A-F]{8}\\.MGL\\.VA$", key);
            Assert.Equal("Mesa Guaranty Life Insurance Company", item.Legal.GetString("CompanyName"));

            InitFile pool = new InitFile();
            pool["SelectFalse"] = key;
            string file = Path.Combine(Path.GetTempPath(), "ProductPool.Init");
            pool.FileSave(file);
            pool.FileLoad(file);

            // A fresh RemoteItem of the same resource must give the same key, which is what lets a
            // saved key find its product again.
            RemoteItem again = new RemoteItem(RPath, "SplitForm.NETRes", null, new[] { "VA" }, "", null, new[] { 5 }, null);
            PoolItem reloaded = new PoolItem(again, "MGL_SPDA");
            Assert.Equal(key, reloaded.TheKey);
            // The item itself does not carry the deselection: a reloaded item starts selected, and
            // Select is set back by finding its key in the saved SelectFalse text.
            Assert.True(reloaded.Select);
            reloaded.Select = pool["SelectFalse"].IndexOf(reloaded.TheKey) == -1;
            Assert.False(reloaded.Select);
            Assert.True(new PoolItem(again, "SML_SPIA").Select);
        }

        [Fact]
        public void PoolItemIdParsesAndComparesKeys()
        {
            PoolItemID three = new PoolItemID("0A1B2C3D.MGL.VA");
            Assert.Equal("0A1B2C3D", three.Source);
            Assert.Equal("0A1B2C3D.MGL.VA", three.TheKey);
            Assert.Equal("MGL.VA", new PoolItemID("MGL.VA").TheKey);
            Assert.Equal("VA", new PoolItemID("VA").ProductIndex);
            // Compare scores the match: 5 for the whole key, 4 for the same company and index
            // under another source, 3 when only an equal index is given, 2 for the same company
            // with another index, and 0 when nothing matches.
            Assert.Equal(5, three.Compare("0A1B2C3D.MGL.VA"));
            Assert.Equal(4, three.Compare("FFFFFFFF.MGL.VA"));
            Assert.Equal(3, three.Compare("VA"));
            Assert.Equal(2, three.Compare("MGL.EIA"));
            Assert.Equal(0, three.Compare("SML.EIA"));
        }
    }
}
