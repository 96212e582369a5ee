/*
 * Tests the cpussrg tool end to end, and its FlagParser directly. The end-to-end tests give each
 * case a new temporary folder and copy the strategies plug-in into the folder's Plugins subfolder.
 * They then start cpussrg.exe under mono in that folder and check the combined output, or the HTML
 * file it writes. The parser tests pass flag arrays straight to FlagParser and check either the
 * parsed values or the ArgumentException message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Cpuss.ReportGenerator;
using Xunit;

namespace Cpuss.Tests
{
    public class ReportGeneratorTests
    {
        /// <summary>
        /// Runs cpussrg.exe under mono in a new folder whose Plugins folder holds the strategies plug-in.
        /// </summary>
        private static string Cpussrg(string folder, string arguments)
        {
            // BaseDirectory is the test output folder, which supplies both cpussrg.exe and the
            // plug-in.
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(folder, "Plugins"));
            // Overwriting lets the same folder be reused across calls without an IOException.
            File.Copy(Path.Combine(bin, "Cpuss.Strategies.dll"), Path.Combine(folder, "Plugins", "Cpuss.Strategies.dll"), true);

            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "cpussrg.exe") + "\" " + arguments)
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // With MONO_IOMAP set to all, mono matches paths without regard to case or slash
            // direction.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var process = System.Diagnostics.Process.Start(info))
            {
                // Both streams are read to the end before waiting, then joined, so the assertions
                // see messages from either stream.
                var output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        private static string NewFolder()
        {
            // The Guid name gives each test its own empty folder.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        [Fact]
        public void CpussrgWritesTheReportOfAStrategyPlugIn()
        {
            var folder = NewFolder();
            var output = Cpussrg(folder, "/report:fcfs /outdir:" + folder + " /strategy:Fcfs /repeat:3 /small:4 /medium:2 /large:1 /window:20");

            Assert.Contains("Total execution time of simulations: ", output);
            var report = File.ReadAllText(Path.Combine(folder, "fcfs.html"));
            Assert.Contains("Strategy: Fcfs", report);
            Assert.Contains("Processes: 7 (small: 4, medium: 2, large: 1)", report);
            // Three repeats give three data rows; the header row uses th cells, so it isn't
            // counted.
            Assert.Equal(3, Regex.Matches(report, "<tr><td>").Count);
            Assert.Contains("Average wait time over all runs: ", report);
        }

        [Fact]
        public void CpussrgTellsWhatKeepsItFromRunning()
        {
            var folder = NewFolder();
            // Each bad invocation must print exactly this single line and nothing else.
            Assert.Equal("Unable to find the strategy provided.\n", Cpussrg(folder, "/strategy:Nothing"));
            Assert.Equal("The strategy specified doesn't support the provided number of arguments.\n", Cpussrg(folder, "/strategy:Fcfs,5"));
            Assert.Equal("One or more of the \"/strategy\" parameters are not Int32.\n", Cpussrg(folder, "/strategy:Fcfs,x"));
            // When /window is left out, the output must still name the window parameter.
            Assert.Contains("Parameter name: window", Cpussrg(folder, "/report:r /outdir:" + folder + " /strategy:Fcfs /repeat:1 /small:1"));
            // The folder "none" doesn't exist, so writing the report fails with a path-not-found
            // message.
            Assert.StartsWith("Could not find a part of the path", Cpussrg(folder, "/report:r /outdir:" + folder + "/none /strategy:Sjf /repeat:1 /small:1 /window:5"));
        }

        [Fact]
        public void FlagParserReadsFlagsInAnyCaseAndStrategyArguments()
        {
            // The expected values say that flag names match in any case, that the last /repeat
            // wins, that strategy arguments after the commas become Int32 values, and that a value
            // split at its first colon keeps "c:\reports\a" whole.
            var parser = new FlagParser(new[] { "/STRATEGY:Expert,5,33", "/Report:c:\\reports\\a", "/repeat:20", "/repeat:2" });
            parser.Parse();

            Assert.Equal("Expert", parser.Strategy);
            Assert.Equal(new object[] { 5, 33 }, parser.ConstructorArguments);
            Assert.Equal("c:\\reports\\a", parser.Report);
            Assert.Equal(2, parser.Repeat);
        }

        [Theory]
        [InlineData("repeat:1", "The flag: repeat:1 is in an incorrect format")]
        [InlineData("/repeat", "The flag: /repeat is in an incorrect format")]
        [InlineData("/speed:1", "The flag: /speed is not recognised.")]
        [InlineData("/window:", "The flag: /window has no associated value.")]
        [InlineData("/small:many", "The value of flag: /small should be an integer.")]
        [InlineData("/strategy:Sjf,5,,6", "One or more of the \"/strategy\" parameters are not Int32.")]
        public void FlagParserRejectsBadFlags(string flag, string message)
        {
            // Each case must produce exactly this message: missing slash, missing colon, unknown
            // name, empty value, non-integer value, or an empty strategy argument.
            Assert.Equal(message, Assert.Throws<ArgumentException>(() => new FlagParser(new[] { flag }).Parse()).Message);
        }
    }
}
