/*
 * Runs the Data screen's three import handlers on small input files and checks what they write
 * into the log folder. Import writes the input, lets a DialogAnswerer answer the open-file dialog
 * with it, calls the handler by name on the UI thread, closes the screen and returns the texts of
 * the message boxes shown. Each test uses a random name, so earlier logs cannot match its file
 * patterns, and it deletes the files it checks.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace TalraLix.Tests
{
    /// <summary>
    /// The Data screen's imports. Their buttons show only on the safe domain, so the tests call
    /// the handlers themselves; the file to import is given to the open-file dialog.
    /// </summary>
    public class ImportTests
    {

        static string[] Import(string handler, string file, string[] lines)
        {
            File.WriteAllLines(file, lines);
            // Dialogs are answered only while this answerer is alive, so the screen is closed and
            // the messages are copied before it is disposed.
            using (TestSupport.DialogAnswerer answers = new TestSupport.DialogAnswerer { FileToOpen = file })
            {
                Data data = TestSupport.OpenData();
                TestSupport.OnUi(() => TestSupport.Click(data, handler));
                TestSupport.OnUi(() => data.Close());
                return answers.Messages.ToArray();
            }
        }

        [Theory]
        [InlineData(";$FILEVERSION=1.3", "     1)         0.500 1  Rx     18FFE01A -  8    2F 00 00 00 FF FF 12 FF", "     2)     60000.250 1  Rx     18FEF71A -  8    00 00 38 02 40 02 30 02")]
        [InlineData(";$FILEVERSION=1.1", "     1)         0.5  Rx         18FFE01A  8  2F 00 00 00 FF FF 12 FF", "     2)     60000.2  Rx         18FEF71A  8  00 00 38 02 40 02 30 02")]
        public void APcanTraceBecomesALogThatNamesItsDevice(string version, string identity, string voltage)
        {
            // The "N" format gives 32 hex digits with no hyphens, and the first eight make the
            // name unique.
            string name = "trace-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] messages = Import("buttonImportPCAN_Click", Path.Combine(TestSupport.Home, name + ".trc"), new[] { version, ";   comment", identity, voltage });
            Assert.Contains("Conversion successful!", messages);

            string log = Path.Combine(TestSupport.LogFolder, name + ".solmedex");
            // The header lines are kept as they are. The time is cut to whole milliseconds, so
            // 0.500 and 0.5 become 0 and 60000.250 becomes 60000. The 29-bit ID 18FFE01A is split
            // into PGN FFE0 and source 1A, and the trace's extra columns are dropped.
            Assert.Equal(new[] { version, ";   comment", "1 0 Rx FFE0 1A 8 2F 00 00 00 FF FF 12 FF", "2 60000 Rx FEF7 1A 8 00 00 38 02 40 02 30 02" }, File.ReadAllLines(log));
            ClassDataFile summary = new ClassDataFile(log);
            // 2F is the first data byte of the FFE0 frame.
            Assert.Equal(0x2Fu, summary.Device1A_ID);
            Assert.Equal("N3280", summary.Device1A_NameIdentified);

            // The imported log exports its decoded values.
            using (new TestSupport.DialogAnswerer())
            {
                Data data = TestSupport.OpenData(name);
                // Opening the CSV afterwards fails under Mono (see DataTests).
                Assert.ThrowsAny<Exception>(() => TestSupport.OnUi(() => TestSupport.Click(data, "buttonExportSession_Click")));
                TestSupport.OnUi(() => data.Close());
            }
            string csv = Path.Combine(TestSupport.LogFolder, name + ".csv");
            // Each line is split on commas, so "28.4" has to be a whole field and not part of a
            // longer number.
            Assert.Contains(File.ReadAllLines(csv), l => l.Split(',').Contains("28.4"));
            File.Delete(csv);
            File.Delete(log);
        }

        [Fact]
        public void ATextLogBecomesARawLogOfTheDataLogFrames()
        {
            string name = "text-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] messages = Import("buttonImportTextLog_Click", Path.Combine(TestSupport.Home, name + ".log"), new[]
            {
                "; equalizer capture",
                "1   18FFE01E   8   36 00 00 00 FF FF 01 FF",
                "2   18FFCC1E   8   00 01 02 03 04 05 06 07",
                "3   18FFCC1E   8   10 11 12 13 14 15 16 17",
            });
            Assert.Contains("Conversion successful!", messages);
            string raw = Path.Combine(TestSupport.LogFolder, name + "raw.solmedex");
            // Only the FFCC frames are kept, and they are numbered again from 1. Each one becomes
            // a DL line with time 0 and no length column.
            Assert.Equal(new[] { "; equalizer capture", "1 0 DL FFCC 1E 00 01 02 03 04 05 06 07", "2 0 DL FFCC 1E 10 11 12 13 14 15 16 17" }, File.ReadAllLines(raw));
            // A 1E device's log is also rebuilt into its CSV.
            Assert.Contains("Rebuilding successful!", messages);
            string csv = Path.Combine(TestSupport.LogFolder, name + "rawfinal.csv");
            // The collected messages are joined into the failure text, so a failed rebuild shows
            // why.
            Assert.True(File.Exists(csv), string.Join("|", messages));
            File.Delete(raw);
            File.Delete(csv);
        }

        [Fact]
        public void AStandCanTraceBecomesOneLogInAllAndOneForEachSource()
        {
            string name = "stand-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string[] messages = Import("buttonStandCAN_Click", Path.Combine(TestSupport.Home, name + ".txt"), new[]
            {
                "(2026-12-14 10:00:00.000000) can0 18FFE01A [8] 2F 00 00 00 FF FF 12 FF",
                "(2026-12-14 10:00:01.500000) can0 18FEF72B [8] 00 00 38 02 40 02 30 02",
            });
            Assert.Contains("Conversion successful!", messages);
            // Single fails unless exactly one All log matches the pattern, whatever suffix follows
            // the name.
            string[] all = File.ReadAllLines(Directory.GetFiles(TestSupport.LogFolder, name + "_All_*.solmedex").Single());
            Assert.Contains(all, l => l.StartsWith(";"));
            // Times are measured from the first frame, so 10:00:01.5 minus 10:00:00.0 gives
            // 1500.000 ms.
            Assert.Equal(new[] {
                "     1)         0.000 1  Rx    18FFE01A -  8    2F 00 00 00 FF FF 12 FF",
                "     2)      1500.000 1  Rx    18FEF72B -  8    00 00 38 02 40 02 30 02" }, all.Where(l => !l.StartsWith(";")));
            string[] follower = File.ReadAllLines(Directory.GetFiles(TestSupport.LogFolder, name + "_2B_*.solmedex").Single());
            // The per-source log keeps the frame's line number 2 and writes its source as 1A
            // instead of 2B.
            Assert.Equal(new[] { "     2)      1500.000 1  Rx    18FEF71A -  8    00 00 38 02 40 02 30 02" }, follower.Where(l => !l.StartsWith(";")));
            Assert.Single(Directory.GetFiles(TestSupport.LogFolder, name + "_1A_*.solmedex"));
            // This pattern matches the All log and each per-source log.
            foreach (string file in Directory.GetFiles(TestSupport.LogFolder, name + "_*"))
                File.Delete(file);
        }
    }
}
