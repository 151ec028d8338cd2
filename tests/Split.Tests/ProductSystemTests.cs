using System.IO;
using Library;
using SplitForm;
using Xunit;

namespace Split.Tests
{
    public class ProductSystemTests
    {
        private static readonly string SystemPath = new AssemblyInfo().RPath + "XSystem" + Path.DirectorySeparatorChar;
        private static readonly int[] Years = { 5, 10, 15 };

        [Fact]
        public void SystemWithoutCalculatorContributesNoProduct()
        {
            string copy = Path.Combine(Path.GetTempPath(), "XSystemNoCalc") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(copy);
            File.Copy(SystemPath + "XProducts.NETRes", copy + "XProducts.NETRes", true);

            Assert.Equal(4, new RemoteItem(SystemPath, "XProducts.NETRes", null, null, "XForm", null, Years, null).Profile.ListRecord("").Length);
            Assert.False(new RemoteItem(copy, "XProducts.NETRes", null, null, "XForm", null, Years, null).IsValid);
        }
    }
}
