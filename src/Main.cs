/*
 * Collects session details, an adapter type and a bit rate into the shared userInfo object, then
 * starts the other screens from them. Connect first copies the text boxes into userInfo, then
 * listens passively on the chosen adapter for devices at source addresses 1A, 2B and 1E. It lets
 * the user pick one of the devices found and opens the dashboard that matches the device's ID. The
 * recorder is given a snapshot of userInfo when it opens, while the scan tool gets only the
 * adapter kind.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Peak.Can.Basic;
using TalraLix.Properties;

namespace TalraLix
{
    /// <summary>
    /// The main window: the adapter, bit rate and session labels, and one button for each screen.
    /// The flags below keep each screen to one copy; the screens clear them when they close.
    /// </summary>
    public partial class Main : Form
    {
        /// <summary>
        /// Static, so the adapter, bit rate, labels and device choices outlive this form and stay
        /// until the next write overwrites them.
        /// </summary>
        public static UserInfo userInfo = new UserInfo();
        public static bool bSpinningCheck = false;

        public static bool myGagesOpen = false;
        public static bool myRecorderOn = false;
        public static bool myPlayerOn = false;
        public static bool myRealTimeGraph = false;
        public static bool myRealTimeGraph2 = false;

        /// <summary>
        /// The adapter combo's selected index is used to index this array, so the combo's items
        /// must be listed in this same order.
        /// </summary>
        private static readonly CAN_ADAPTER[] adapterTypes = { CAN_ADAPTER.CAN_ADAPTER_PEAK_USB, CAN_ADAPTER.CAN_ADAPTER_RP1210, CAN_ADAPTER.CAN_ADAPTER_CAN2USB };
        private static readonly TPCANBaudrate[] baudrates = { TPCANBaudrate.PCAN_BAUD_1M, TPCANBaudrate.PCAN_BAUD_500K, TPCANBaudrate.PCAN_BAUD_250K, TPCANBaudrate.PCAN_BAUD_125K };

        // The program's arguments have no use yet.
        public Main(string[] arguments)
        {
            InitializeComponent();
            // The items are the enum values themselves, so the selection handler can cast
            // SelectedItem straight back to TPCANBaudrate.
            foreach (TPCANBaudrate baudrate in baudrates)
            {
                comboBoxBaudrate.Items.Add(baudrate);
            }
            // A saved rate that is not one of the four listed leaves no item selected.
            comboBoxBaudrate.SelectedItem = userInfo.mBaudrate;
            this.Text = "TalraLix " + Resources.softwareVersion;
        }

        /// <summary>
        /// The chosen type opens its adapter-select dialog, filled from what the drivers report.
        /// </summary>
        private void comboBoxAdapter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            userInfo.mAdapterType = adapterTypes[comboBoxAdapter.SelectedIndex];
            Adapter.listAdapters();
            AdapterSelectDialog dialog;
            switch (userInfo.mAdapterType)
            {
                case CAN_ADAPTER.CAN_ADAPTER_PEAK_USB:
                    dialog = new AdapterSelectDialogPeak();
                    break;
                case CAN_ADAPTER.CAN_ADAPTER_RP1210:
                    dialog = new AdapterSelectDialogRP1210();
                    break;
                // CAN2USB and any other adapter type fall through to the CAN2USB dialog.
                default:
                    dialog = new AdapterSelectDialogCAN2USB();
                    break;
            }
            using (dialog)
            {
                // Only a cancelled dialog or one with no row chosen (mSelectedIndex below zero) is
                // logged here; nothing is done with a successful choice in this method.
                if (dialog.ShowDialog(this) != DialogResult.OK || dialog.mSelectedIndex < 0)
                {
                    richTextBoxLog.AppendText("No " + comboBoxAdapter.Text + " adapter chosen." + Environment.NewLine);
                }
            }
        }

        private void comboBoxBaudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            userInfo.mBaudrate = (TPCANBaudrate)comboBoxBaudrate.SelectedItem;
        }

        private void checkBoxSpinning_CheckedChanged(object sender, EventArgs e)
        {
            bSpinningCheck = checkBoxSpinning.Checked;
        }

        private void readLabels()
        {
            userInfo.mFacility = textBoxFacility.Text;
            userInfo.mVehicle = textBoxVehicle.Text;
            userInfo.mMake = textBoxMake.Text;
            userInfo.mModel = textBoxModel.Text;
            userInfo.mTechnician = textBoxTechnician.Text;
            userInfo.mComment = textBoxComment.Text;
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            // The check comes before the passive scan, so no listening happens while a dashboard
            // is open; openDashboard sets this flag.
            if (myGagesOpen)
            {
                MessageBox.Show("A dashboard is already open.", MyStrings.errMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            readLabels();
            ArrayList devices = identifyDevices();
            if (devices.Count == 0)
            {
                richTextBoxLog.AppendText("No device found." + Environment.NewLine);
                return;
            }
            using (SOLMEDEX_DeviceSelectDialog dialog = new SOLMEDEX_DeviceSelectDialog(devices))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK && dialog.mSelectedIndex >= 0)
                {
                    // mSelectedIndex is taken as a position in devices, the same list the dialog
                    // was built from; the returned form is not kept.
                    openDashboard((DevicePgnInfo)devices[dialog.mSelectedIndex]);
                }
            }
        }

        /// <summary>
        /// Listens on the chosen adapter and returns the devices found at 1A, 2B and 1E. The
        /// leader (1A) and follower (2B) go into userInfo.
        /// </summary>
        internal ArrayList identifyDevices()
        {
            // The wait cursor covers the blocking scan and is set back just before the return.
            Cursor.Current = Cursors.WaitCursor;
            int[] ids;
            string[] names;
            // Every type except PEAK USB, CAN2USB included, is identified through the RP1210 path,
            // and that path is given no bit rate here.
            if (userInfo.mAdapterType != CAN_ADAPTER.CAN_ADAPTER_PEAK_USB)
            {
                IdentifyRP1210Passive identifier = new IdentifyRP1210Passive();
                identifier.identifySOLMEDEXDevices();
                identifier.disconnectSession();
                // The log box's text is replaced, not appended to, so earlier log lines are lost.
                richTextBoxLog.Text = identifier.Log.Text;
                // Both arrays follow the order 1A, 2B, 1E so that index i lines up with
                // addresses[i] below.
                ids = new[] { identifier.Source_1A_ID, identifier.Source_2B_ID, identifier.Source_1E_ID };
                names = new[] { identifier.Source_1A_DeviceName, identifier.Source_2B_DeviceName, identifier.Source_1E_DeviceName };
            }
            else
            {
                IdentifyPEAKPassive identifier = new IdentifyPEAKPassive { m_Baudrate = userInfo.mBaudrate };
                identifier.identifySOLMEDEXDevices();
                identifier.disconnectSession();
                richTextBoxLog.Text = identifier.Log.Text;
                ids = new[] { identifier.Source_1A_ID, identifier.Source_2B_ID, identifier.Source_1E_ID };
                names = new[] { identifier.Source_1A_DeviceName, identifier.Source_2B_DeviceName, identifier.Source_1E_DeviceName };
            }

            // These are written even when an ID is 0, so an address that is no longer answering
            // clears the previous leader or follower.
            userInfo.mRegLeaderID = (uint)ids[0];
            userInfo.mRegLeader = names[0];
            userInfo.mRegFollowerID = (uint)ids[1];
            userInfo.mRegFollower = names[1];

            byte[] addresses = { 0x1A, 0x2B, 0x1E };
            ArrayList devices = new ArrayList();
            for (int i = 0; i < addresses.Length; i++)
            {
                // An ID of 0 marks an address with no device; for example, IDs {0x1234, 0, 0x5678}
                // give two entries, with source addresses 0x1A and 0x1E.
                if (ids[i] != 0)
                {
                    devices.Add(new DevicePgnInfo
                    {
                        mJ1939SA = addresses[i],
                        mDeviceID = (uint)ids[i],
                        mDeviceName = names[i],
                        mDevicesRowIndex = Devices.rowIndexOfThisDeviceID((uint)ids[i])
                    });
                }
            }
            Cursor.Current = Cursors.Default;
            return devices;
        }

        /// <summary>
        /// Opens the dashboard that DDT.csv names for the device, or says that it has none.
        /// </summary>
        internal Form openDashboard(DevicePgnInfo device)
        {
            userInfo.mSelectedDeviceName = device.mDeviceName;
            Form dashboard;
            // The device's ID is mapped to a name and the choice is made on that name, so a new
            // dashboard type needs its own case here.
            switch (Devices.findDeviceName(device.mDeviceID))
            {
                case "N3273":
                    dashboard = new Dashboard_N3273(device.mDeviceID);
                    break;
                case "N3280":
                    dashboard = new Dashboard_N3280(device.mDeviceID);
                    break;
                case "N3290":
                    dashboard = new Dashboard_N3290(device.mDeviceID);
                    break;
                default:
                    MessageBox.Show("There is no dashboard for " + device.mDeviceName + ".", MyStrings.errMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // myGagesOpen stays false, so Connect can be tried again.
                    return null;
            }
            // The flag is set before Show; the dashboard has to clear it on closing, or Connect
            // stays blocked.
            myGagesOpen = true;
            dashboard.Show();
            return dashboard;
        }

        private void buttonRecorder_Click(object sender, EventArgs e)
        {
            // A second click while a recorder is open does nothing, with no message.
            if (myRecorderOn)
            {
                return;
            }
            readLabels();
            // Values are copied when the recorder is created, so later label edits or a new
            // connection do not reach this recorder; the device name is whatever the last
            // openDashboard call stored.
            LogRecorder recorder = new LogRecorder
            {
                userFacility = userInfo.mFacility,
                userVehicle = userInfo.mVehicle,
                userMake = userInfo.mMake,
                userModel = userInfo.mModel,
                userTechnician = userInfo.mTechnician,
                userComment = userInfo.mComment,
                userSelectedDeviceName = userInfo.mSelectedDeviceName,
                userChannelConnect = userInfo.mConnectChannel
            };
            myRecorderOn = true;
            recorder.Show();
        }

        private void buttonScan_Click(object sender, EventArgs e)
        {
            // No open flag guards this screen, so each click opens another scan window.
            ScanTool scan = new ScanTool();
            // Any adapter other than PEAK USB, CAN2USB included, is passed on as "RP1210".
            scan.userAdapterType = userInfo.mAdapterType == CAN_ADAPTER.CAN_ADAPTER_PEAK_USB ? "PCAN" : "RP1210";
            scan.Show();
        }

        private void buttonData_Click(object sender, EventArgs e)
        {
            // Like the scan tool, each click opens a new Data window.
            new Data().Show();
        }
    }
}
