/*
 * Opens each dashboard on the shared UI thread over the simulated PEAK bus. It checks the values
 * the dashboard shows from the frames fed in, and the frames it sends when a set-point box is
 * checked. Main.userInfo is set before any form is made. Forms that earlier tests left open are
 * closed first, since an open form would go on reading the bus.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TalraLix.Tests
{
    /// <summary>
    /// Dashboard_N3280 and Dashboard_N3290, which share their controls and decoders, over the PEAK
    /// stand-in with the device IDs that DDT.csv gives them.
    /// </summary>
    public class Dashboard_N3280_N3290Tests
    {
        public Dashboard_N3280_N3290Tests()
        {
            Main.userInfo = new UserInfo { mAdapterType = CAN_ADAPTER.CAN_ADAPTER_PEAK_USB, mVehicle = "bench" };
            TestSupport.CloseForms();
        }

        static Form Create(string name)
        {
            // 0x2F is also the N3280 device ID that the FFE0 frames carry in their first byte in
            // the other tests.
            return name == "N3280" ? (Form)new Dashboard_N3280(0x2F) : new Dashboard_N3290(0x49);
        }


        /// <summary>
        /// Controls are private fields, so they are fetched by reflection and read on the UI thread
        /// that owns them.
        /// </summary>
        static string Text(Form form, string name)
        {
            return TestSupport.OnUi(() => TestSupport.Field<Control>(form, name).Text);
        }

        static void CloseAndWait(Form form)
        {
            // The test waits until the form is disposed, so the next test does not find it still
            // open.
            TestSupport.OnUi(() => form.Close());
            Assert.True(TestSupport.WaitFor(() => form.IsDisposed));
        }

        [Theory]
        [InlineData("N3280")]
        [InlineData("N3290")]
        public void LoadShowsTheDecodedLeaderAndFollowerValues(string device)
        {
            // Three frames come from the leader at 1A and one FFC8 frame comes from the follower
            // at 2B. The FFC8 frame's last byte, 0x2A, is the 42 checked below.
            TestSupport.Bus(
                "18FED51A 20 1C FF FF FF FF FF FF",
                "18FEF71A FF FF 38 02 FF FF FF FF",
                "1CFEA71A FF FF FF 50 64 FF FF FF",
                "18FFC82B FF FF FF FF FF FF 10 2A");
            // The answerer gives any input box the device name and presses OK on a device choice.
            using (new TestSupport.DialogAnswerer(device))
            {
                Form dashboard = TestSupport.OnUi(() => Create(device));
                TestSupport.OnUi(() => dashboard.Show());
                // The test waits only for the temperature box, then reads the other boxes once.
                Assert.True(TestSupport.WaitFor(() => TestSupport.Field<Control>(dashboard, "textBoxAlternatorTemperature").Text == "60"));
                Assert.Equal("3600", Text(dashboard, "textBoxAlternatorSpeed"));
                // 38 02 in the FEF7 frame is 568, which at 0.05 V a bit shows as 28.4.
                Assert.Equal("28.4", Text(dashboard, "textBoxB1Voltage"));
                // The follower's field control shows on the follower's side only.
                Assert.Equal("42", Text(dashboard, "textBoxFieldControl2"));
                // No FFC8 frame comes from 1A, and the leader's field control box shows n/a.
                Assert.Equal("n/a", Text(dashboard, "textBoxFieldControl"));
                CloseAndWait(dashboard);
            }
        }

        [Theory]
        [InlineData("N3280")]
        [InlineData("N3290")]
        public void TheSetPointIsSentWhileChecked(string device)
        {
            TestSupport.Bus("18FED51A 20 1C FF FF FF FF FF FF");
            using (new TestSupport.DialogAnswerer(device))
            {
                Form dashboard = TestSupport.OnUi(() => Create(device));
                TestSupport.OnUi(() => dashboard.Show());
                TestSupport.OnUi(() => TestSupport.Field<CheckBox>(dashboard, "checkBoxSetPoint").Checked = true);
                // 28 V at 50 mV a bit is 560 (02 30), to the leader at 1A.
                Assert.True(TestSupport.WaitFor(() => TestSupport.SentFrames().Any(f => f == "18FFD21A 1A 30 02 FF FF FF FF FF")));
                // Checking the follower's field box sends an FFD1 frame from source 26. Its first
                // byte is the follower's address 2B, followed by 00.
                TestSupport.OnUi(() => TestSupport.Field<CheckBox>(dashboard, "checkBoxFieldSet2").Checked = true);
                Assert.True(TestSupport.WaitFor(() => TestSupport.SentFrames().Any(f => f == "18FFD126 2B 00 FF FF FF FF FF FF")));
                CloseAndWait(dashboard);
            }
        }
    }
}
