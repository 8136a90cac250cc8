/*
 * Checks how CommandLine reads options: each of three spellings gives the same value, a name not
 * given yields null, and a name given without a value yields an empty string.
 */
using Xunit;

namespace TriggerBoxTestIO.Tests {
    public class CommandLineTests {
        [Theory]
        [InlineData("-lpt", "378")]
        [InlineData("-LPT=378")]
        [InlineData("/lpt:378")]
        public void ReadsEachForm(params string[] args) {
            // The program name goes first and the test arguments follow it from index 1.
            string[] line = new string[args.Length + 1];
            line[0] = "TriggerBoxTestIO.exe";
            args.CopyTo(line, 1);
            Assert.Equal("378", new CommandLine(line)["lpt"]);
        }

        [Fact]
        public void NameNotGivenOrWithoutValue() {
            CommandLine cmd = new CommandLine(new[] { "-x", "5", "-lpt" });
            Assert.Null(cmd["x"]);
            Assert.Null(cmd["other"]);
            Assert.Equal("", cmd["lpt"]);
        }
    }
}
