/*
 * Runs Main's connect and recorder handlers on the shared UI thread, then checks which forms open
 * and how Main's static flags myGagesOpen and myRecorderOn follow them. Main.userInfo is static,
 * so the constructor sets it before every test, and one test replaces it again. Each test ends by
 * disposing its Main.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TalraLix.Tests
{
    public class MainTests
    {

        /// <summary>
        /// Callers run this through OnUi or WaitFor, both of which run it on the UI thread.
        /// </summary>
        static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault();
        }

        public MainTests()
        {
            // Settings.Default is shared, so this value also holds for tests that run later.
            Properties.Settings.Default.identifyDeviceDelay = 1;
            Main.userInfo = new UserInfo { mAdapterType = CAN_ADAPTER.CAN_ADAPTER_PEAK_USB };
        }

        [Fact]
        public void ConnectIdentifiesTheDevicesAndOpensOneDashboardForTheChosenOne()
        {
            // An N3280 pair: FFE0 from the leader (1A) and the follower (2B).
            TestSupport.Bus("18FFE01A 2F 00 00 00 FF FF 12 FF", "18FFE02B 2F 00 00 00 FF FF 12 FF");
            // The answerer types "bench" into any input box and presses OK on the device choice.
            using (TestSupport.DialogAnswerer answers = new TestSupport.DialogAnswerer("bench"))
            {
                Main main = TestSupport.OnUi(() => new Main(new string[0]));
                // The handler is invoked through reflection with the form as sender, as a click on
                // the button would.
                TestSupport.OnUi(() => TestSupport.Click(main, "buttonConnect_Click"));
                Assert.True(TestSupport.WaitFor(() => Open<Dashboard_N3280>() != null));

                Dashboard_N3280 dashboard = TestSupport.OnUi(() => Open<Dashboard_N3280>());
                // regLeader is private, so it is read through reflection.
                object leader = typeof(Dashboard_N3280).GetField("regLeader", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dashboard);
                Assert.Equal(0x2Fu, ((ClassN3280)leader).DeviceId);
                // Both FFE0 frames carry 2F, so both the leader at 1A and the follower at 2B are
                // named N3280.
                Assert.Equal("N3280", Main.userInfo.mRegLeader);
                Assert.Equal("N3280", Main.userInfo.mRegFollower);
                Assert.True(Main.myGagesOpen);

                // A second connect while the dashboard is open opens no second one.
                TestSupport.OnUi(() => TestSupport.Click(main, "buttonConnect_Click"));
                Assert.Equal(1, TestSupport.OnUi(() => Application.OpenForms.OfType<Dashboard_N3280>().Count()));

                TestSupport.OnUi(() => dashboard.Close());
                // The test waits for the dashboard to be gone before checking that myGagesOpen has
                // been cleared.
                Assert.True(TestSupport.WaitFor(() => Open<Dashboard_N3280>() == null));
                Assert.False(Main.myGagesOpen);
                TestSupport.OnUi(() => main.Dispose());
            }
        }

        [Fact]
        public void ConnectWithASilentBusFindsNoDevice()
        {
            // The frame file exists but is empty, so the bus connects and no frame ever arrives.
            TestSupport.Bus();
            Main main = TestSupport.OnUi(() => new Main(new string[0]));
            // No DialogAnswerer is in use and the log is read right after the click, so the
            // handler must finish without waiting on a dialog.
            TestSupport.OnUi(() => TestSupport.Click(main, "buttonConnect_Click"));
            string log = TestSupport.OnUi(() => main.Controls["richTextBoxLog"].Text);
            Assert.Contains("No device found.", log);
            // Here Open takes a condition, which matches any of the three dashboard types.
            Assert.Null(TestSupport.OnUi(() => Open<Form>(f => f is Dashboard_N3273 || f is Dashboard_N3280 || f is Dashboard_N3290)));
            TestSupport.OnUi(() => main.Dispose());
        }

        [Fact]
        public void ConnectWithNoAdapterChosenIdentifiesOverRP1210AndOpensNoDashboard()
        {
            // The dashboards reach every adapter type but PEAK USB through RP1210, and no RP1210
            // adapter is installed here, so the PEAK bus's N3280 pair is not offered.
            Main.userInfo = new UserInfo();
            TestSupport.Bus("18FFE01A 2F 00 00 00 FF FF 12 FF", "18FFE02B 2F 00 00 00 FF FF 12 FF");
            Main main = TestSupport.OnUi(() => new Main(new string[0]));
            using (new TestSupport.DialogAnswerer("bench"))
                TestSupport.OnUi(() => TestSupport.Click(main, "buttonConnect_Click"));
            string log = TestSupport.OnUi(() => main.Controls["richTextBoxLog"].Text);
            Assert.Contains("Unable to connect to a RP1210 USB adapter.", log);
            Assert.Contains("No device found.", log);
            Assert.Null(TestSupport.OnUi(() => Open<Form>(f => f is Dashboard_N3273 || f is Dashboard_N3280 || f is Dashboard_N3290)));
            TestSupport.OnUi(() => main.Dispose());
        }

        /// <summary>
        /// Gives the first open form of any type for which the condition holds, or null.
        /// </summary>
        static Form Open<T>(System.Func<Form, bool> match) where T : Form
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(match);
        }

        [Fact]
        public void TheRecorderOpensOnceAtATime()
        {
            TestSupport.Bus();
            Main main = TestSupport.OnUi(() => new Main(new string[0]));
            TestSupport.OnUi(() => TestSupport.Click(main, "buttonRecorder_Click"));
            // The second click comes while the recorder is already open and must not open another.
            TestSupport.OnUi(() => TestSupport.Click(main, "buttonRecorder_Click"));
            Assert.Equal(1, TestSupport.OnUi(() => Application.OpenForms.OfType<LogRecorder>().Count()));
            Assert.True(Main.myRecorderOn);

            TestSupport.OnUi(() => Open<LogRecorder>().Close());
            // myRecorderOn is checked only after the closed recorder has left the open forms.
            Assert.True(TestSupport.WaitFor(() => Open<LogRecorder>() == null));
            Assert.False(Main.myRecorderOn);
            TestSupport.OnUi(() => main.Dispose());
        }
    }
}
