/*
 * Checks SplitCalc through its BaseCalc entry with debugging on. The known action "Values" stamps
 * Version 1 without an unknown-action line in SplitCalc.txt. "Bogus" is written to that trace, and
 * the output's Debug value then names the file.
 */
using System.IO;
using Library;
using Xunit;

namespace Split.Tests
{
    public class CalcTests
    {
        [Fact]
        public void DoCalcStampsVersionAndTracesUnknownAction()
        {
            // The trailing separator matters: the assertions build the trace path as dir plus the
            // file name.
            string dir = Path.Combine(Path.GetTempPath(), "SplitCalcTest") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            Packet person = new Packet(), data_in = new Packet(), data_out = new Packet();
            data_in["Debug"] = true;
            data_in["DebugPath"] = dir;
            BaseCalc calc = new SplitCalc.SplitCalc();

            calc.DoCalc(person, data_in, data_out, "Values");
            Assert.Equal("1", data_out.GetString("Version"));
            Assert.DoesNotContain("Unknown action", File.ReadAllText(dir + "SplitCalc.txt"));

            calc.DoCalc(person, data_in, data_out, "Bogus");
            Assert.Equal(dir + "SplitCalc.txt", data_out.GetString("Debug"));
            Assert.Contains("Unknown action \"Bogus\"", File.ReadAllText(dir + "SplitCalc.txt"));
        }
    }
}
