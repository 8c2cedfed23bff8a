/*
 * Opens the Data screen on log files written into the shared log folder and checks what its
 * buttons produce: the summary text, the CSV exports read back and split on commas, and the
 * DataTable rows of the ChartRecorder that a graph button opens. The fixture writes a small N3280
 * session under a random per-instance name. Dispose deletes every file that starts with that name,
 * which also removes the CSVs the handlers write next to the logs. Frame and Download build log
 * lines in the same fixed-width layout as the fixture's own lines. Download adds the zero frames a
 * device sends before its log, so each test can shape the records that a decoder reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TalraLix.Tests
{
    /// <summary>
    /// The Data screen on a small N3280 log in the data-log folder, in the layout VirtualDataLog
    /// writes.
    /// </summary>
    public class DataTests : IDisposable
    {
        /// <summary>
        /// Eight hex characters of a fresh GUID keep each instance's logs apart in the shared
        /// folder and give Dispose a prefix to delete by.
        /// </summary>
        readonly string name = "data-test-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public DataTests()
        {
            Directory.CreateDirectory(TestSupport.LogFolder);
            // The two 18FEF71A frames carry 0x0238 = 568 and 0x0240 = 576 in bytes 2 and 3, which
            // the tests below expect as 28.4 and 28.8 V, that is 0.05 V a count.
            File.WriteAllLines(Path.Combine(TestSupport.LogFolder, name + ".solmedex"), new[]
            {
                ";$FILEVERSION=1.3",
                ";",
                ";0.3.1.40",
                "; Session: bench",
                ";   Start time: Mon 14/Dec/2026 10:00:00.000",
                "; Device Selected: N3280",
                "     1)             0 81  Rx    18FFE01A -  8    2F 00 00 00 FF FF 12 FF ",
                "     2)         60000 81  Rx    18FEF71A -  8    00 00 38 02 40 02 30 02 ",
                "     3)        120000 81  Rx    18FEF71A -  8    00 00 40 02 40 02 38 02 ",
                ";    3)        120000 1  CM    checked the belt",
            });
        }

        public void Dispose()
        {
            // Matching the prefix also removes the per-test logs, such as name-a2377, and every
            // CSV exported from them.
            foreach (string file in Directory.GetFiles(TestSupport.LogFolder, name + "*"))
                File.Delete(file);
        }




        /// <summary>
        /// Clicks a Data screen button and returns the chart it opens.
        /// </summary>
        static ChartRecorder ChartFrom(Data data, string handler)
        {
            TestSupport.OnUi(() => TestSupport.Click(data, handler));
            // Single throws if the click opened no chart or more than one, so callers close each
            // chart before they open the next.
            return TestSupport.OnUi(() => Application.OpenForms.OfType<ChartRecorder>().Single());
        }

        /// <summary>
        /// Writes a log, clicks a Data screen button with it chosen, and returns the rows of the
        /// chart it opens.
        /// </summary>
        static DataRow[] ChartedRows(string log, IEnumerable<string> lines, string handler)
        {
            File.WriteAllLines(Path.Combine(TestSupport.LogFolder, log + ".solmedex"), lines);
            using (new TestSupport.DialogAnswerer())
            {
                Data data = TestSupport.OpenData(log);
                ChartRecorder chart = ChartFrom(data, handler);
                TestSupport.OnUi(() => { chart.Close(); data.Close(); });
                return chart.myChartData.Rows.Cast<DataRow>().ToArray();
            }
        }

        /// <summary>
        /// The chart's alternator voltages, rounded to tenths, in row order.
        /// </summary>
        static float[] AlternatorVoltages(IEnumerable<DataRow> rows)
        {
            // Rows from frames with no voltage hold DBNull and are dropped, and rounding to tenths
            // keeps float decoding from breaking the exact comparison.
            return rows.Where(r => r["Alternator_Voltage_28"] != DBNull.Value).Select(r => (float)Math.Round(Convert.ToSingle(r["Alternator_Voltage_28"]), 1)).ToArray();
        }

        [Fact]
        public void TheListNamesTheLogAndItsSummaryTellsDeviceAndCounts()
        {
            Data data = TestSupport.OpenData(name);
            string summary = TestSupport.OnUi(() => TestSupport.Field<RichTextBox>(data, "richTextBoxSummary").Text);
            Assert.Contains("Session Name: bench", summary);
            Assert.Contains("Selected= N3280  Identified= N3280  SoftVersion= 1.2", summary);
            // The three Rx lines and the one CM line are counted; the header lines also start with
            // a semicolon but are not counted as comments.
            Assert.Contains("Rx=3  Tx=0  DL=0  Comments=1", summary);
            Assert.True(TestSupport.OnUi(() => TestSupport.Field<Button>(data, "buttonExportSession").Enabled));
            TestSupport.OnUi(() => data.Close());
        }

        [Fact]
        public void ExportSessionWritesTheDecodedRowsAndTheComments()
        {
            using (new TestSupport.DialogAnswerer())
            {
                Data data = TestSupport.OpenData(name);
                // Mono runs a file that Process.Start is given rather than handing it to a desktop
                // handler, so opening the written CSV fails here.
                Exception opening = Assert.ThrowsAny<Exception>(() => TestSupport.OnUi(() => TestSupport.Click(data, "buttonExportSession_Click")));
                // The Win32Exception sits two InnerExceptions deep, and the CSV has already been
                // written by the time the open fails, so it is read below.
                Assert.IsType<System.ComponentModel.Win32Exception>(opening.InnerException.InnerException);
                string csv = Path.Combine(TestSupport.LogFolder, name + ".csv");
                string[] lines = File.ReadAllLines(csv);
                int voltage = lines[0].Split(',').ToList().IndexOf("Alternator_Voltage_28");
                Assert.True(voltage >= 0, lines[0]);
                // Only rows whose voltage field is filled are kept, which gives one value for each
                // 18FEF71A frame, in log order.
                Assert.Equal(new[] { "28.4", "28.8" }, lines.Skip(1).Select(l => l.Split(',')).Where(f => f.Length > voltage && f[voltage] != "").Select(f => f[voltage]).ToArray());
                Assert.Contains(lines, l => l.Contains("CM    checked the belt"));
                TestSupport.OnUi(() => data.Close());
            }
        }

        [Fact]
        public void GraphSessionChartsTheDecodedValues()
        {
            using (new TestSupport.DialogAnswerer())
            {
                Data data = TestSupport.OpenData(name);
                ChartRecorder chart = ChartFrom(data, "buttonGraphSession_Click");
                Assert.Equal(new[] { 28.4f, 28.8f }, AlternatorVoltages(chart.myChartData.Rows.Cast<DataRow>()));
                TestSupport.OnUi(() => { chart.Close(); data.Close(); });
            }
        }

        [Fact]
        public void DoubleClickOpensTheLogInTheEditor()
        {
            string opened = Path.Combine(TestSupport.Home, "opened-" + name + ".txt");
            // Five directories above the test assembly is taken as the root whose stubs/desktop
            // directory goes first on the colon-separated PATH. The editor the program launches is
            // then looked up there first, and the test waits for the file that TALRALIX_OPENED
            // names.
            string editor = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(DataTests).Assembly.Location), "../../../../../stubs/desktop"));
            Environment.SetEnvironmentVariable("PATH", editor + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("TALRALIX_OPENED", opened);
            Data data = TestSupport.OpenData(name);
            // The handler is private, so it is found by reflection and called with a left double
            // click.
            TestSupport.OnUi(() => typeof(Data).GetMethod("listBoxLogs_MouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(data, new object[] { data, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) }));
            Assert.True(TestSupport.WaitFor(() => File.Exists(opened)));
            // Mono reads the backslashes of the program's Windows-style path as escapes, so only
            // the ends of the path arrive as written.
            string asked = File.ReadAllText(opened).Trim();
            Assert.StartsWith("notepad.exe " + Environment.GetFolderPath(Environment.SpecialFolder.Personal), asked);
            Assert.EndsWith(name + ".solmedex", asked);
            TestSupport.OnUi(() => data.Close());
        }

        [Fact]
        public void ExportSessionOfAnA2_377UsesItsOwnDecoder()
        {
            string a2377 = name + "-a2377";
            File.WriteAllLines(Path.Combine(TestSupport.LogFolder, a2377 + ".solmedex"), new[]
            {
                ";$FILEVERSION=1.3",
                "     1)             0 81  Rx    18FFE01A -  8    3F 00 00 00 FF FF 10 FF ",
                // A cut line does not end the reading.
                "     2)           500 81  Rx    18FEF71A -  8    00 00 ",
                "     3)          1000 81  Rx    18FEF71A -  8    00 00 38 02 00 00 08 02 ",
                // The long layout's flags in byte 6: spin, OVCO latched and warning.
                "     4)          2000 81  Rx    18FFA31A -  8    30 02 00 00 FF 00 25 05 ",
            });
            using (TestSupport.DialogAnswerer answers = new TestSupport.DialogAnswerer())
            {
                Data data = TestSupport.OpenData(a2377);
                TestSupport.OnUi(() => TestSupport.Click(data, "buttonExportSession_Click"));
                TestSupport.OnUi(() => data.Close());
            }
            string[] lines = File.ReadAllLines(Path.Combine(TestSupport.LogFolder, a2377 + ".csv"));
            string[] header = lines[0].Split(',');
            // Missing values export as =NA(). The only row with an alternator voltage is frame
            // 3's, because the cut frame 2 gives no voltage.
            string[] row = lines.Skip(1).Select(l => l.Split(',')).Single(f => f[Array.IndexOf(header, "Alt_Volt_28")] != "=NA()");
            Assert.Equal("28.4", row[Array.IndexOf(header, "Alt_Volt_28")]);
            // Frame 3 has 0x0208 = 520 in bytes 6 and 7, and 520 × 0.05 = 26.
            Assert.Equal("26", row[Array.IndexOf(header, "Batt_Volt_28")]);
            string[] flags = lines.Skip(1).Select(l => l.Split(',')).Single(f => f[Array.IndexOf(header, "Warning")] != "=NA()");
            Assert.Equal(new[] { "True", "True" }, new[] { flags[Array.IndexOf(header, "OVCO_Latch")], flags[Array.IndexOf(header, "Warning")] });
        }

        /// <summary>
        /// Builds a line in the fixture's layout: the number right-aligned in six places, the
        /// milliseconds in thirteen, bus 81, then type, ID, a length of 8 even when fewer data
        /// bytes follow, and the data with a trailing space.
        /// </summary>
        static string Frame(int number, int milliseconds, string type, string id, string data)
        {
            return string.Format("{0,6}) {1,13} 81  {2}    {3} -  8    {4} ", number, milliseconds, type, id, data);
        }

        /// <summary>
        /// A data-log download: the frames the device sends before its log, then the log's bytes
        /// eight to a frame.
        /// </summary>
        static IEnumerable<string> Download(string id, int leading, IEnumerable<string> bytes)
        {
            // The leading frames of eight zero bytes come first; a byte count that is not a
            // multiple of eight leaves a short last frame.
            string[] all = Enumerable.Repeat("00", leading * 8).Concat(bytes).ToArray();
            // Frames are numbered from 1000 and stamped at 100000 plus the byte offset, so each is
            // 8 ms after the one before; i = 16 gives frame 1002 at 100016 ms.
            for (int i = 0; i < all.Length; i += 8)
                yield return Frame(1000 + i / 8, 100000 + i, "DL", id, string.Join(" ", all.Skip(i).Take(8)));
        }

        [Fact]
        public void AC2002ChartsItsSessionAndItsInternalLog()
        {
            string c2002 = name + "-c2002";
            // Four ten-byte records numbered 1 to 4, after the 128 frames the device sends first.
            IEnumerable<string> records = Enumerable.Range(1, 4).SelectMany(r => new[] { r.ToString("X2") }.Concat(Enumerable.Repeat("00", 9)));
            File.WriteAllLines(Path.Combine(TestSupport.LogFolder, c2002 + ".solmedex"), new[]
            {
                ";$FILEVERSION=1.3",
                Frame(1, 0, "Rx", "18FFE01E", "36 00 00 00 FF FF 12 FF"),
                Frame(2, 60000, "Rx", "18FFD61E", "50 14 30 16 00 7D 00 7D"),
            }.Concat(Download("18FFCC1E", ClassC2002.DataLogHeaderLength, records)));
            using (new TestSupport.DialogAnswerer())
            {
                Data data = TestSupport.OpenData(c2002);

                ChartRecorder session = ChartFrom(data, "buttonGraphSession_Click");
                // The 18FFD61E frame has 0x1630 = 5680 in bytes 2 and 3 and 0x1450 = 5200 in bytes
                // 0 and 1, which chart as 28.4 and 26.0, 0.005 V a count.
                DataRow interfaceRow = session.myChartData.Rows.Cast<DataRow>().Single(r => r["Alternator_Voltage_28"] != DBNull.Value);
                Assert.Equal(28.4m, interfaceRow["Alternator_Voltage_28"]);
                Assert.Equal(26.0m, interfaceRow["Battery_Voltage_28"]);
                // The frame is stamped 60000 ms, which is 1.0 minute.
                Assert.Equal(1.0, interfaceRow["msgMinutes"]);
                TestSupport.OnUi(() => session.Close());

                ChartRecorder internalLog = ChartFrom(data, "buttonGraphInternal_Click");
                // DL_Number is each record's first byte, charted as uint; the four ten-byte
                // records fill five frames.
                Assert.Equal(new object[] { 1u, 2u, 3u, 4u }, internalLog.myChartData.Rows.Cast<DataRow>().Select(r => r["DL_Number"]).ToArray());
                TestSupport.OnUi(() => { internalLog.Close(); data.Close(); });
            }
        }

        /// <summary>
        /// The export behind the safe-domain check, for an A2-399: the device's log decoded and
        /// written as the handler writes it.
        /// </summary>
        [Fact]
        public void TheInternalExportOfAnA2_399HoldsOneRowForEachThreeFramesOfItsLog()
        {
            string log = Path.Combine(TestSupport.LogFolder, name + "-a2399.solmedex");
            string csv = Path.ChangeExtension(log, ".csv");
            // Byte 0 of each record holds the high bits of the alternator voltage in byte 1:
            // 01 adds 512 and 10 adds 256 counts of 0.035542 V.
            string[] records = { "01 80", "02 80" };
            File.WriteAllLines(log, new[]
            {
                ";$FILEVERSION=1.3",
                Frame(1, 0, "Rx", "18FFE01A", "5A 00 00 00 FF FF 12 FF"),
            }.Concat(Download("18FFCC1A", ClassA2_399.DataLogLiveSessionStart, records.SelectMany(r => r.Split(' ').Concat(Enumerable.Repeat("00", 22))))));

            // Address 26 is 0x1A, the source of the 18FFCC1A download frames.
            ClassA2_399 device = new ClassA2_399 { DeviceAddress = 26 };
            Data.toCSV(Utilities.SetOrderForReport01(device.GetInternalDataLog(log)), csv);

            string[] lines = File.ReadAllLines(csv);
            string[] header = lines[0].Split(',');
            // The first record is stamped 30000 ms and the next is 30000 ms later.
            Assert.Equal(new[] { "30000", "60000" }, lines.Skip(1).Select(l => l.Split(',')[Array.IndexOf(header, "Msg_Milliseconds")]));
            // 0x80 = 128 counts plus 512 gives 640 × 0.035542 = 22.75, and plus 256 gives 384 ×
            // 0.035542 = 13.65.
            Assert.Equal(new[] { "22.75", "13.65" }, lines.Skip(1).Select(l => l.Split(',')[Array.IndexOf(header, "Alt_Volt_28")]));
        }

        /// <summary>
        /// An A2-389: the session export starts a new row without leaving that row's values in the
        /// row before, and the internal chart keeps the alternator and battery temperatures apart
        /// and charts the records read before a cut line.
        /// </summary>
        [Fact]
        public void AnA2_389ExportsEachValueOnceAndChartsItsLogUpToACutLine()
        {
            string a2389 = name + "-a2389";
            // Byte 11 of each record is the battery temperature and byte 12 the alternator's,
            // both offset by 40: 5A is 50 C and 64 is 60 C.
            string[] record = Enumerable.Repeat("00", 11).Concat(new[] { "5A", "64" }).Concat(Enumerable.Repeat("00", 11)).ToArray();
            File.WriteAllLines(Path.Combine(TestSupport.LogFolder, a2389 + ".solmedex"), new[]
            {
                ";$FILEVERSION=1.3",
                Frame(1, 0, "Rx", "18FFE01A", "52 00 00 00 FF FF 12 FF"),
                Frame(2, 1000, "Rx", "18FFC91A", "30 02 00 00 00 00 00 00"),
                Frame(3, 2000, "Rx", "18FFC81A", "0A 00 00 FC 01 00 32 41"),
            }.Concat(Download("18FFCC1A", ClassA2_389.DataLogLiveSessionStart, record.Concat(record)))
             .Concat(new[] { Frame(2000, 200000, "DL", "18FFCC1A", "00 00") }));
            using (new TestSupport.DialogAnswerer())
            {
                Data data = TestSupport.OpenData(a2389);
                TestSupport.OnUi(() => TestSupport.Click(data, "buttonExportSession_Click"));
                string[] lines = File.ReadAllLines(Path.Combine(TestSupport.LogFolder, a2389 + ".csv"));
                int temperature = Array.IndexOf(lines[0].Split(','), "Batt_Temp_C");
                // The export has two rows. The 18FFC91A frame's row leaves the temperature =NA(),
                // and only the 18FFC81A frame's row holds 25, which is byte 7's 0x41 = 65 minus
                // 40.
                Assert.Equal(new[] { "=NA()", "25" }, lines.Skip(1).Select(l => l.Split(',')[temperature]));

                ChartRecorder chart = ChartFrom(data, "buttonGraphInternal_Click");
                DataRow[] rows = chart.myChartData.Rows.Cast<DataRow>().ToArray();
                // Both 24-byte records are charted even though a two-byte frame follows them.
                Assert.Equal(new object[] { 60, 60 }, rows.Select(r => r["Alternator_Temperature_C"]));
                Assert.Equal(new object[] { 50, 50 }, rows.Select(r => r["Battery_Temperature_C"]));
                TestSupport.OnUi(() => { chart.Close(); data.Close(); });
            }
        }

        [Fact]
        public void AnA2_377ChartsItsLogUpToACutLine()
        {
            DataRow[] rows = ChartedRows(name + "-a2377-internal", new[]
            {
                ";$FILEVERSION=1.3",
                Frame(1, 0, "Rx", "18FFE01A", "3F 00 00 00 FF FF 10 FF"),
            }.Concat(Download("18FFCC1A", ClassA2_377.DataLogLiveSessionStart, Enumerable.Repeat("00", 64)))
             .Concat(new[] { Frame(2000, 200000, "DL", "18FFCC1A", "00 00") }), "buttonGraphInternal_Click");
            // After the header, 64 zero bytes chart as two rows, and the cut frame after them adds
            // no row.
            Assert.Equal(2, rows.Length);
        }

        /// <summary>
        /// An A2-398's internal chart: byte 9 of each record is the alternator temperature and
        /// byte 10 the battery's, offset by 40, and the records before a cut line are charted.
        /// </summary>
        [Fact]
        public void AnA2_398ChartsBothTemperaturesOfItsLogUpToACutLine()
        {
            string[] record = Enumerable.Repeat("00", 9).Concat(new[] { "5A", "64" }).Concat(Enumerable.Repeat("00", 5)).ToArray();
            DataRow[] rows = ChartedRows(name + "-a2398", new[]
            {
                ";$FILEVERSION=1.3",
                Frame(1, 0, "Rx", "18FFE01A", "59 00 00 00 FF FF 12 FF"),
            }.Concat(Download("18FFCC2B", ClassA2_398.DataLogLiveSessionStart, record.Concat(record)))
             .Concat(new[] { Frame(2000, 200000, "DL", "18FFCC2B", "00 00") }), "buttonGraphInternal_Click");
            // 0x5A = 90 and 0x64 = 100, minus 40, give 50 and 60. The alternator's comes first
            // here, the reverse of the A2-389 order.
            Assert.Equal(new object[] { 50, 50 }, rows.Select(r => r["Alternator_Temperature_C"]));
            Assert.Equal(new object[] { 60, 60 }, rows.Select(r => r["Battery_Temperature_C"]));
        }

        [Fact]
        public void AFreezingBatteryIsCharted()
        {
            DataRow[] rows = ChartedRows(name + "-freezing", new[]
            {
                ";$FILEVERSION=1.3",
                Frame(1, 0, "Rx", "18FFE01A", "2F 00 00 00 FF FF 12 FF"),
                // Byte 7 is the battery temperature offset by 40: 28 is 0 C.
                Frame(2, 60000, "Rx", "18FFC81A", "00 00 00 00 00 00 00 28"),
            }, "buttonGraphSession_Click");
            // The check needs a row whose battery temperature is exactly 0, so a zero reading must
            // chart as 0 and not be left empty.
            Assert.Contains(rows, r => r["Battery_Temperature_C"] != DBNull.Value && Convert.ToInt32(r["Battery_Temperature_C"]) == 0);
        }

        [Fact]
        public void AnA2_387SessionChartKeepsTheFlagsAfterSpin()
        {
            DataRow[] rows = ChartedRows(name + "-a2387", new[]
            {
                ";$FILEVERSION=1.3",
                Frame(1, 0, "Rx", "18FFE01A", "4E 00 00 00 FF FF 10 FF"),
                // The long layout (FF in byte 4) has its flags in byte 6: spin, OVCO latched and
                // warning.
                Frame(2, 1000, "Rx", "18FFA31A", "30 02 00 00 FF 00 25 05"),
            }, "buttonGraphSession_Click");
            // Only the 18FFA31A frame's row has a Spin value, so that row must also carry the OVCO
            // latch and warning flags.
            DataRow flags = rows.Single(r => r["Spin"] != DBNull.Value);
            Assert.Equal(new object[] { true, true }, new[] { flags["OVCO_Latch"], flags["Warning"] });
        }

        [Fact]
        public void AnN3299SessionChartGoesOnPastItsFlagsFrame()
        {
            DataRow[] rows = ChartedRows(name + "-n3299", new[]
            {
                ";$FILEVERSION=1.3",
                Frame(1, 0, "Rx", "18FFE01A", "5F 00 00 00 FF FF 12 FF"),
                Frame(2, 60000, "Rx", "18FEF71A", "00 00 38 02 40 02 30 02"),
                Frame(3, 90000, "Rx", "18FFC91A", "30 02 00 00 00 05 06 00"),
                Frame(4, 120000, "Rx", "18FEF71A", "00 00 40 02 40 02 38 02"),
            }, "buttonGraphSession_Click");
            // The flags frame sits between the two voltage frames, and the chart must still hold
            // the second voltage after it.
            Assert.Equal(new[] { 28.4f, 28.8f }, AlternatorVoltages(rows));
        }

        [Fact]
        public void ExportInternalOutsideTheSafeDomainOnlySaysSo()
        {
            using (TestSupport.DialogAnswerer answers = new TestSupport.DialogAnswerer())
            {
                Data data = TestSupport.OpenData(name);
                TestSupport.OnUi(() => TestSupport.Click(data, "buttonExportInternal_Click"));
                TestSupport.OnUi(() => data.Close());
                // The fixture's N3280 log is outside the domain, so the click gives exactly one
                // message and writes no CSV under the test's prefix.
                Assert.Single(answers.Messages);
            }
            Assert.Empty(Directory.GetFiles(TestSupport.LogFolder, name + "*.csv"));
        }
    }
}
