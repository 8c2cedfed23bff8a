/*
 * Runs Dashboard_N3273 on the UI thread against the simulated bus. Each test loads a frame script
 * with TestSupport.Bus, opens the dashboard and waits for the gauges to show decoded values. It
 * then clicks handlers by name and checks the frames in the sent file or the dialog texts that
 * DialogAnswerer collected. The constructor makes sure the DDT table has a row for the device and
 * points Main.userInfo at it over the PEAK adapter, so every test starts from the same leader. A
 * download's answer sits behind a ">" line, so it reaches the dashboard only after the request is
 * sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TalraLix.Tests
{
    /// <summary>
    /// Dashboard_N3273 over the PEAK stand-in, with a DDT.csv row that names an N3273.
    /// </summary>
    public class Dashboard_N3273Tests
    {
        /// <summary>
        /// The DDT row below pairs this number with addresses 0x1A and 0x2B and ends with 0xFA, the
        /// source that the sent frames in these tests carry.
        /// </summary>
        const uint N3273 = 0x99;

        /// <summary>
        /// Engine speed from 0x1A has 0x1C20 = 7200 in bytes 0 and 1 and shows as 3600. Electrical
        /// potential has 0x0238 = 568 in bytes 2 and 3 and shows as 568 × 0.05 = 28.4.
        /// </summary>
        static readonly string[] Gauges = { "18FED51A 20 1C FF FF FF FF FF FF", "18FEF71A FF FF 38 02 FF FF 40 02" };

        public Dashboard_N3273Tests()
        {
            // The table outlives each test, so the row is added only when no device has that
            // number yet; adding it every time would duplicate it.
            if (Devices.findDeviceName(N3273) == "")
                Devices.mTable.Rows.Add("N3273", N3273, (byte)0x1A, (byte)0x2B, (byte)0x1E, (byte)0, (byte)0xFA);
            Main.userInfo = new UserInfo { mAdapterType = CAN_ADAPTER.CAN_ADAPTER_PEAK_USB, mRegLeaderID = N3273, mVehicle = "bench" };
            Main.bSpinningCheck = false;
            TestSupport.CloseForms();
        }

        // A device's answer to a data-log request: the size frame, then enough frames to reach
        // the 16384 that a download waits for.
        static IEnumerable<string> DataLog()
        {
            // The hold keeps the log from being read while the gauges load, so it arrives only
            // once the dashboard sends its request.
            yield return ">";
            for (int i = 0; i < 16384; i++)
                yield return "18FFCC1A " + (i == 0 ? "00 00 00 00 00 00 00 00" : "01 02 03 04 05 06 07 08");
        }



        static Dashboard_N3273 Load()
        {
            Dashboard_N3273 dashboard = TestSupport.OnUi(() => new Dashboard_N3273(N3273));
            TestSupport.OnUi(() => dashboard.Show());
            return dashboard;
        }

        static string Status(Form form)
        {
            return TestSupport.OnUi(() => TestSupport.Field<RichTextBox>(form, "richTextBoxStatus").Text);
        }

        /// <summary>
        /// Waiting for IsDisposed lets the file and flag checks that follow see the state after the
        /// form has gone.
        /// </summary>
        static void CloseAndWait(Form form)
        {
            TestSupport.OnUi(() => form.Close());
            Assert.True(TestSupport.WaitFor(() => form.IsDisposed));
        }

        [Fact]
        public void LoadShowsTheLeadersDecodedValuesAndClosingLogsEachFrameOnce()
        {
            TestSupport.Bus(Gauges);
            using (new TestSupport.DialogAnswerer("gauges"))
            {
                Dashboard_N3273 dashboard = Load();
                Assert.True(TestSupport.WaitFor(() => TestSupport.Field<TextBox>(dashboard, "textBoxAlternatorSpeed").Text == "3600"));
                Assert.True(TestSupport.WaitFor(() => TestSupport.Field<TextBox>(dashboard, "textBoxAlternatorVoltage").Text == "28.4"));
                string dataFile = Main.userInfo.mSessionDataFile;
                Assert.StartsWith("bench_", Path.GetFileName(dataFile));
                CloseAndWait(dashboard);

                string[] lines = File.ReadAllLines(dataFile);
                Assert.Contains(lines, l => l.StartsWith(";$FILEVERSION"));
                Assert.Single(lines, l => l.Contains("18FED51A"));
                Assert.Single(lines, l => l.Contains("18FEF71A"));
                Assert.False(Main.myGagesOpen);
            }
        }

        [Fact]
        public void TwoDownloadsInOneSessionBothComplete()
        {
            // Each DataLog block starts with its own hold, so the first request releases only the
            // first log, and the second log waits for the second request.
            TestSupport.Bus(Gauges.Concat(DataLog()).Concat(DataLog()).ToArray());
            using (new TestSupport.DialogAnswerer("download"))
            {
                Dashboard_N3273 dashboard = Load();
                Assert.True(TestSupport.WaitFor(() => TestSupport.Field<TextBox>(dashboard, "textBoxAlternatorSpeed").Text == "3600"));
                for (int download = 1; download <= 2; download++)
                {
                    TestSupport.OnUi(() => TestSupport.Click(dashboard, "buttonDLR_Click"));
                    int done = download;
                    // The status box keeps its earlier lines, so the count of completion lines
                    // must equal the download number; the longer wait covers the 16384 frames.
                    Assert.True(TestSupport.WaitFor(() => Status(dashboard).Split('\n').Count(l => l.Contains("Leader datalog download completed")) == done, 60));
                    Assert.True(TestSupport.WaitFor(() => TestSupport.Field<Button>(dashboard, "buttonDLR").Text == "Request Data Log"));
                }
                // Each request goes out from source FA with the row's first address, 1A, and 99 in
                // its first two bytes, and it is sent once for each download.
                Assert.Equal(2, TestSupport.SentFrames().Count(f => f == "18FFC9FA 1A 99 00 00 00 FF FF FF"));
                CloseAndWait(dashboard);
            }
        }

        [Fact]
        public void ASilentDeviceEndsTheDownloadInTimeout()
        {
            TestSupport.Bus(Gauges);
            using (TestSupport.DialogAnswerer answers = new TestSupport.DialogAnswerer("silent"))
            {
                Dashboard_N3273 dashboard = Load();
                Assert.True(TestSupport.WaitFor(() => TestSupport.Field<TextBox>(dashboard, "textBoxAlternatorSpeed").Text == "3600"));
                TestSupport.OnUi(() => TestSupport.Click(dashboard, "buttonDLR_Click"));
                // No DataLog block follows the gauges, so nothing answers the request and the
                // dashboard has to end the download itself.
                Assert.True(TestSupport.WaitFor(() => { lock (answers.Messages) return answers.Messages.Contains("Leader datalog download timeout."); }, 30));
                Assert.True(TestSupport.WaitFor(() => TestSupport.Field<Button>(dashboard, "buttonDLR").Text == "Request Data Log"));
                CloseAndWait(dashboard);
            }
        }

        [Fact]
        public void APairAtOtherAddressesIsServedAtItsOwnAddresses()
        {
            const uint moved = 0x9A;
            if (Devices.findDeviceName(moved) == "")
                Devices.mTable.Rows.Add("N3273", moved, (byte)0x1B, (byte)0x2C, (byte)0x1E, (byte)0, (byte)0xFA);
            // Speed comes only from 0x1B, so reaching 3600 shows that the dashboard listens at the
            // moved leader's address.
            TestSupport.Bus("18FED51B 20 1C FF FF FF FF FF FF");
            using (new TestSupport.DialogAnswerer("moved"))
            {
                Dashboard_N3273 dashboard = TestSupport.OnUi(() => new Dashboard_N3273(moved));
                TestSupport.OnUi(() => dashboard.Show());
                Assert.True(TestSupport.WaitFor(() => TestSupport.Field<TextBox>(dashboard, "textBoxAlternatorSpeed").Text == "3600"));
                TestSupport.OnUi(() => TestSupport.Click(dashboard, "buttonOvcoReset2_Click"));
                TestSupport.OnUi(() => TestSupport.Click(dashboard, "buttonDLR2_Click"));
                // The handlers ending in 2 send to the row's second address, 2C, while the first
                // test's handlers send to 1A.
                Assert.Contains("18FFC8FA 2C 99 00 00 00 FF FF FF", TestSupport.SentFrames());
                Assert.Contains(TestSupport.SentFrames(), f => f.StartsWith("18FFC9FA 2C "));
                CloseAndWait(dashboard);
            }
        }

        [Fact]
        public void OvcoResetAndOneRealTimeGraphAtATime()
        {
            TestSupport.Bus(Gauges);
            // The flag is global, so a value left by another test would block the first graph
            // click.
            Main.myRealTimeGraph = false;
            using (TestSupport.DialogAnswerer answers = new TestSupport.DialogAnswerer("belt"))
            {
                Dashboard_N3273 dashboard = Load();
                Assert.True(TestSupport.WaitFor(() => TestSupport.Field<TextBox>(dashboard, "textBoxAlternatorSpeed").Text == "3600"));

                TestSupport.OnUi(() => TestSupport.Click(dashboard, "buttonOvcoReset1_Click"));
                Assert.Contains("18FFC8FA 1A 99 00 00 00 FF FF FF", TestSupport.SentFrames());

                // One real-time graph at a time.
                TestSupport.OnUi(() => TestSupport.Click(dashboard, "buttonGraph_Click"));
                // A second click while a chart is open must not open another one.
                TestSupport.OnUi(() => TestSupport.Click(dashboard, "buttonGraph_Click"));
                Assert.Equal(1, TestSupport.OnUi(() => Application.OpenForms.OfType<ChartRecorder>().Count()));
                TestSupport.OnUi(() => Application.OpenForms.OfType<ChartRecorder>().Single().Close());
                Assert.False(Main.myRealTimeGraph);

                CloseAndWait(dashboard);
            }
        }
    }
}
