/*
 * Runs the recorder and the scan tool over the simulated PEAK bus with the same three frames from
 * source 1A and checks what each prints in its status box. For the recorder, it also checks the
 * request it sends and the log file it writes. The recorder shows and logs the FFCC frame as DL
 * and the other frames as Rx.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Peak.Can.Basic;
using Xunit;

namespace TalraLix.Tests
{
    public class RecorderAndScanTests
    {
        static readonly string[] Frames = {
            "18FFE01A 2F 00 00 00 FF FF 12 FF",
            "18FEF71A FF FF 38 02 FF FF 40 02",
            "18FFCC1A 01 02 03 04 05 06 07 08" };



        /// <summary>
        /// The status box is private, so it is found through reflection and read on the UI thread.
        /// </summary>
        static string Status(Form form)
        {
            return TestSupport.OnUi(() => TestSupport.Field<RichTextBox>(form, "richTextBoxStatus").Text);
        }

        [Fact]
        public void TheRecorderLogsEveryFrameAndTheRequestItSends()
        {
            TestSupport.Bus(Frames);
            Main.userInfo = new UserInfo { mAdapterType = CAN_ADAPTER.CAN_ADAPTER_PEAK_USB, mBaudrate = TPCANBaudrate.PCAN_BAUD_500K };
            // While a recorder is open, Main keeps this flag set. Setting it here lets the test
            // check that closing the recorder clears it.
            Main.myRecorderOn = true;
            // The facility name is new on every run, so the file search below finds only this
            // run's log in the log folder, which no test empties.
            string facility = "Dock" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LogRecorder recorder = TestSupport.OnUi(() => new LogRecorder { userFacility = facility, userVehicle = "T1" });
            TestSupport.OnUi(() => recorder.Show());
            Assert.True(TestSupport.WaitFor(() => Status(recorder).Contains(" DL 18FFCC1A 8 01 02 03 04 05 06 07 08")));
            // The status also names the chosen baud rate.
            Assert.Contains("PCAN_BAUD_500K", Status(recorder));

            TestSupport.OnUi(() =>
            {
                // Regulator N3280 at address 0x1A gives the same request that AdapterMini sends,
                // with the N3280's ID 2F in the second byte.
                TestSupport.Field<ComboBox>(recorder, "comboBoxRegulator").Text = "N3280";
                TestSupport.Field<ComboBox>(recorder, "comboBoxAddress").Text = "0x1A";
                TestSupport.Click(recorder, "buttonSendDLRequest_Click");
            });
            Assert.Equal(new[] { "18FFC9FA 1A 2F 00 00 00 FF FF FF" }, TestSupport.SentFrames());

            TestSupport.OnUi(() => recorder.Close());
            Assert.True(TestSupport.WaitFor(() => recorder.IsDisposed));
            Assert.False(Main.myRecorderOn);

            // The log file's name starts with the facility and the vehicle.
            string[] lines = File.ReadAllLines(Directory.GetFiles(TestSupport.LogFolder, facility + " T1 *.solmedex").Single());
            Assert.Contains("; Baud Rate: PCAN_BAUD_500K", lines);
            Assert.Single(lines, l => l.Contains(" Rx    18FFE01A"));
            Assert.Single(lines, l => l.Contains(" DL    18FFCC1A"));
            // Each received frame is logged once. The sent request is logged as a Tx line whose
            // data bytes end with a space.
            Assert.Single(lines, l => l.Contains(" Tx    18FFC9FA") && l.EndsWith("1A 2F 00 00 00 FF FF FF "));
        }

        [Fact]
        public void AScanPrintsTheFramesOnTheBus()
        {
            TestSupport.Bus(Frames);
            ScanTool scan = TestSupport.OnUi(() => new ScanTool { userAdapterType = "PCAN" });
            TestSupport.OnUi(() => scan.Show());
            TestSupport.OnUi(() => TestSupport.Click(scan, "btnScan_Click"));
            // A scan gets 30 seconds to finish instead of the usual 20.
            Assert.True(TestSupport.WaitFor(() => Status(scan).Contains("Scan completed"), 30));
            string status = Status(scan);
            // The status names the adapter found, each frame with its length and data, and the
            // network load.
            Assert.Contains("found PEAK-System Technik GmbH", status);
            Assert.Contains(" Rx 18FFE01A 8 2F 00 00 00 FF FF 12 FF", status);
            Assert.Contains(" Rx 18FFCC1A 8 01 02 03 04 05 06 07 08", status);
            Assert.Contains("% network load", status);
            TestSupport.OnUi(() => scan.Close());
            Assert.True(TestSupport.WaitFor(() => scan.IsDisposed));
        }
    }
}
