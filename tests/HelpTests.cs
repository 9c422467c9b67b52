/*
 * Checks the Help tab. One test checks that the help PDF sits in a Documentation folder next to
 * the assembly holding Static. The other clicks Edit config and looks for the editor that starts.
 * It puts a Notepad folder first on PATH and then waits for a Notepad.exe process by reading
 * /proc. It checks that the process's command line names RandomSampleTool.config, then kills it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using TELLAVEL.Tools.RandomSampleGenerator;
using Xunit;
using static RandomSampleTool.Tests.GenerateTests;
using static RandomSampleTool.Tests.Fixtures;

namespace RandomSampleTool.Tests
{
    /// <summary>The Help tab: the help PDF beside the add-in and Edit config in the Notepad stand-in.</summary>
    public class HelpTests : IDisposable
    {
        /// <summary>
        /// xUnit disposes the class after each test, so Host.Reset runs between tests and no test
        /// sees another's state.
        /// </summary>
        public void Dispose()
        {
            Host.Reset();
        }

        [Fact]
        public void TheHelpPdfLiesWhereTheHelpButtonLooks()
        {
            var addInFolder = Path.GetDirectoryName(typeof(Static).Assembly.Location);
            var pdf = addInFolder + @"\Documentation\TELLAVEL Random Sample Generator Add-in for ArcGIS Desktop.pdf";

            // The path is built with backslashes, so they are swapped for the platform separator
            // before the check; on a system using '/' the file would not be found otherwise.
            Assert.True(File.Exists(pdf.Replace('\\', Path.DirectorySeparatorChar)));
        }

        [Fact]
        public void EditConfigStartsNotepadOnTheConfigFile()
        {
            // Goes two folder levels above the Host.Parcels file, then one more through "..", and
            // takes the sibling Notepad folder from there.
            var notepadFolder = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(Host.Parcels)), "..", "Notepad");
            var path = Environment.GetEnvironmentVariable("PATH");
            // Putting this folder first on PATH makes a plain Notepad start resolve to it before
            // any other copy.
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(notepadFolder) + Path.PathSeparator + path);
            var tool = Open(Square());
            try
            {
                Set(tool, ("tcpHelp", null));
                Click(tool, "btnHelpConfigFileEdit");

                var notepad = Poll(() => NotepadProcesses().FirstOrDefault());
                Assert.NotNull(notepad);
                Assert.Contains("RandomSampleTool.config", notepad.Item2);
                // Kills the started process so it does not outlive the test.
                Process.GetProcessById(notepad.Item1).Kill();
            }
            finally
            {
                // PATH is restored even when an assertion fails, so later tests start from the
                // original value.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        private static Tuple<int, string>[] NotepadProcesses()
        {
            // Only all-digit entries under /proc are processes. Each one is paired with its
            // command line and kept if that line mentions Notepad.exe.
            return Directory.GetDirectories("/proc")
                .Select(d => Path.GetFileName(d))
                .Where(id => id.All(char.IsDigit))
                .Select(id => Tuple.Create(int.Parse(id), CommandLine(id)))
                .Where(p => p.Item2.Contains("Notepad.exe"))
                .ToArray();
        }

        private static string CommandLine(string id)
        {
            // cmdline separates arguments with NUL bytes; turning them into spaces gives one
            // searchable string. A process that ends or can't be read yields an empty string,
            // which the filter then drops.
            try { return File.ReadAllText("/proc/" + id + "/cmdline").Replace('\0', ' '); }
            catch (IOException) { return string.Empty; }
            catch (UnauthorizedAccessException) { return string.Empty; }
        }

        private static T Poll<T>(Func<T> probe) where T : class
        {
            // Tries 100 times with a 100 ms pause, about ten seconds in all, before giving up with
            // null.
            for (var i = 0; i < 100; i++)
            {
                var found = probe();
                if (found != null) return found;
                Thread.Sleep(100);
            }
            return null;
        }
    }
}
