/*
 * Runs a monitoring form for a leader and follower regulator pair on a J1939 bus. The constructor
 * resolves each regulator's source address, Load connects the adapter and starts a background
 * reader and a gauge timer, and closing saves the virtual data log and disconnects. Datalog
 * downloads are a state machine shared by both sides: datalogDownload and datalogDownload2 count
 * incoming log messages and advance mDatalogState or mDatalogState2, a watchdog event marks a
 * stalled side TIMEOUT, and datalogDownloadUpdateGauge and datalogDownloadUpdateGauge2 read those
 * states to drive the buttons and report the outcome. Per-regulator counters are changed under a
 * lock on regLeader or regFollower, and the watchdog counter under a lock on mDatalogTimeout.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TalraLix.Properties;
using System.Timers;
namespace TalraLix
{
    public partial class Dashboard_N3280 : Form
    {
        /// <summary>
        /// Watchdog handler that the constructor attaches to mDatalogTimeout. The post-decrement
        /// tests the old value before lowering it. After datalogDownload or datalogDownload2 resets
        /// Counter to 50, the counter steps 50, 49, …, 0, and the branch fires on the 51st event
        /// that arrives with no new log message in between.
        /// </summary>
        void datalogTimeout_Event(Object source, ElapsedEventArgs s)
        {
            if (0 == mDatalogTimeout.Counter--)
            {
                // Pins the counter back to 0 after the decrement past zero, then stops the
                // watchdog. Each side that is not INACTIVE is switched to TIMEOUT, whatever state
                // it was in. The gauge methods later report that TIMEOUT and return the side to
                // INACTIVE.
                mDatalogTimeout.Counter = 0;
                mDatalogTimeout.Enabled(false);
                if (TDDState.INACTIVE != mDatalogState.State)
                    mDatalogState.State = TDDState.TIMEOUT;
                if (TDDState.INACTIVE != mDatalogState2.State)
                    mDatalogState2.State = TDDState.TIMEOUT;
            }
        }

        #region members
        System.Media.SoundPlayer myClick = new System.Media.SoundPlayer(Properties.Resources.click1);

        /// <summary>
        /// Load ties these four objects together: the session gets the error log, and the adapter
        /// gets the session. That wiring must happen before connectSession is called.
        /// </summary>
        private Session mSession = new Session();
        private Adapter mAdapter = new Adapter();
        private VirtualDataLog mVirtualLog = new VirtualDataLog();
        private ErrorLog mErrorLog = new ErrorLog();

        /// <summary>
        /// Replaced with mSession.lastJ1939Msg at the end of every display tick. Its bus field is
        /// reused by all three set point timers, for the leader and the follower alike, and by the
        /// close error path.
        /// </summary>
        private J1939Message last_Message_Received = new J1939Message();
        /// <summary>
        /// Each instance holds a regulator's J1939 source address, its last message number and
        /// time, and its datalog counters. The download and gauge methods lock on the instance
        /// while reading or changing those counters.
        /// </summary>
        ClassN3280 regLeader;
        ClassN3280 regFollower;

        private int leaderDataLightCount = 0;
        /// <summary>
        /// Both delays are read from application settings when the form is created; the counts
        /// start at 0.
        /// </summary>
        private int leaderDataLightDelay = Settings.Default.leaderDataLightDelay;
        private int followerDataLightCount = 0;
        private int followerDataLightDelay = Settings.Default.followerDataLightDelay;

        bool dataLogDownloading = false;
        bool dataLog2Downloading = false;
        byte dataLogDownloadCount = 0;

        /// <summary>
        /// Watchdog shared by both downloads. It is also the lock object for Counter and for the
        /// leader's state changes in datalogDownload.
        /// </summary>
        public DatalogTimeout mDatalogTimeout;
        public static uint dataLogCntr = 0;


        string myCommentForDataLog = string.Empty;

        int imageCount = 1;
        string mySnapShotComment = string.Empty;
        uint myCommentMSGCount = 0;
        uint myCommentMSGTime = 0;
        bool IsClosing = false;

        /// <summary>
        /// Download state for each side: mDatalogState is the leader, mDatalogState2 the follower.
        /// The constructor sets both to INACTIVE, and only a state other than INACTIVE can be
        /// switched to TIMEOUT.
        /// </summary>
        DatalogState mDatalogState = new DatalogState();
        DatalogState mDatalogState2 = new DatalogState();
        /// <summary>
        /// There is one begin time for both downloads, so each completion message measures its
        /// duration from the same mDlBeginTime.
        /// </summary>
        DateTime mDlBeginTime;
        DateTime mDlEndTime;
        TimeSpan mDlTimeSpan;

        Bitmap mySnapShotBMP;
        /// <summary>
        /// Saved button colours. They are written back to buttonDLR and buttonDLR2 when that side's
        /// download times out or completes.
        /// </summary>
        Color mButtonDLR_BackColor;
        Color mButtonDLR_ForeColor;
        Color mButtonDLR2_BackColor;
        Color mButtonDLR2_ForeColor;
        /// <summary>
        /// Two-slot counters. The constructor sets mRxMsgPerSecond to zero and mGaugeCntr to 5 in
        /// both slots.
        /// </summary>
        private uint[] mRxMsgPerSecond = new uint[2];
        private uint[] mGaugeCntr = new uint[2];
        #endregion

        #region constructor
        /// <summary>
        /// deviceId selects both regulators. Index 0 of the source-address lookup is the leader and
        /// index 1 is the follower. Each rejected address shows an error and queues a close, but
        /// the regulator object is still built with that address, so construction always finishes.
        /// </summary>
        public Dashboard_N3280(UInt32 deviceId)
        {
            InitializeComponent();

            Byte myNetworkServiceSA = Devices.findJ1939SAbyDeviceID(deviceId, 0);
            // Addresses 0 and 0xFF are rejected. The close is not done here but added to the Load
            // event, so the form closes once it loads. If both addresses fail, two close handlers
            // are queued.
            if (0 == myNetworkServiceSA || 0xFF == myNetworkServiceSA)
            {
                string myMsg = string.Format("Leader regulator: J1939 SA {0:X2} is invalid !", myNetworkServiceSA);
                MessageBox.Show(myMsg, MyStrings.errMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Load += (s, e) => Close();
            }
            regLeader = new ClassN3280(deviceId, myNetworkServiceSA);

            myNetworkServiceSA = Devices.findJ1939SAbyDeviceID(deviceId, 1);
            if (0 == myNetworkServiceSA || 0xFF == myNetworkServiceSA)
            {
                string myMsg = string.Format("Follower regulator: J1939 SA {0:X2} is invalid !", myNetworkServiceSA);
                MessageBox.Show(myMsg, MyStrings.errMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Load += (s, e) => Close();
            }

            regFollower = new ClassN3280(deviceId, myNetworkServiceSA);
            // Only the second instance is flagged as follower; regLeader keeps the default.
            regFollower.IsFollower = true;

            // Sets the gauge refresh interval from settings. The timer itself stays off until Load
            // connects successfully.
            tmrUpdateGauges.Interval = Settings.Default.sessionDisplayTimer;
            mRxMsgPerSecond[0] = 0;
            mRxMsgPerSecond[1] = 0;
            mGaugeCntr[0] = 5;
            mGaugeCntr[1] = 5;
            mDatalogState.State = TDDState.INACTIVE;
            mDatalogState2.State = TDDState.INACTIVE;
            // The elapsed handler is attached here, so the watchdog can act once it is enabled.
            // The datalog code shown only disables it.
            mDatalogTimeout = new DatalogTimeout(100, 50);
            mDatalogTimeout.Elapsed(new System.Timers.ElapsedEventHandler(datalogTimeout_Event));
            setToolTips();

        }
        #endregion
        #region ifcMethods
        /// <summary>
        /// Order matters here. Session and adapter links and the static adapter type and baud rate
        /// are all set before connectSession. The data file name is created before the header is
        /// inserted.
        /// </summary>
        private void Dashboard_N3280_Load(object sender, EventArgs e)
        {
            Text = "Initializing Session";
            Cursor.Current = Cursors.WaitCursor;
            mSession.mErrorLog = mErrorLog;
            mAdapter.mSession = mSession;
            mSession.userInfo = Main.userInfo;
            Adapter.mAdapterType = Main.userInfo.mAdapterType;
            Adapter.mBaudrate = Main.userInfo.mBaudrate;
            setSessionName();
            mSession.createDataFileName(mVirtualLog.LogFilePath);
            Text = mSession.userInfo.mSessionID;
            richTextBoxStatus.Text = mSession.getSOLMEDEXInfo() + "\n\nInitiating Adapter Search...\n";
            string myStatusStr;
            // If the connection fails, the reader worker and the gauge timer are never started.
            // The form then shows only the status text and the device labels set below.
            if (mAdapter.connectSession(out myStatusStr))
            {
                richTextBoxStatus.Text += myStatusStr;
                mAdapter.createStatusInfo(out myStatusStr, mSession.userInfo.mSessionID);
                richTextBoxStatus.Text += myStatusStr;
                // The file header goes into the virtual log before the read worker is started.
                mVirtualLog.InsertDataFileHeader(mSession, mAdapter);
                backgroundWorkerRead.RunWorkerAsync();
                tmrUpdateGauges.Enabled = true;
                textBoxStartTime.Text = mSession.userInfo.mStartTime.ToShortTimeString();
            }
            labelDevice1.Text = mSession.userInfo.mRegLeader + " LEADER = 1";
            labelDevice2.Text = mSession.userInfo.mRegFollower + " FOLLOWER = 2";
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Timers are switched off before anything else, so no tick sends a request or touches the
        /// display during shutdown. The early return when the worker is busy skips everything after
        /// the try, including clearing Main.myGagesOpen. The flag is cleared only on the pass that
        /// finishes.
        /// </summary>
        private void Dashboard_N3280_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                mDatalogTimeout.Enabled(false);

                timerSetPoint.Enabled = false;
                tmrUpdateGauges.Enabled = false;
                timerDeviceName.Enabled = false;

                // A running reader cannot be stopped at once, so this close is cancelled and
                // IsClosing records that one was requested. The log is saved and the adapter
                // disconnected on the second pass, once the worker has ended.
                if (backgroundWorkerRead.IsBusy)
                {
                    backgroundWorkerRead.CancelAsync();
                    IsClosing = true;
                    e.Cancel = true;
                    return;
                }

                // The disconnect note is stamped with the leader's last message number, time and
                // bus, so it sorts after the last leader message logged.
                mVirtualLog.AddDataComment(regLeader.mLastMsg.number, regLeader.mLastMsg.Milliseconds, regLeader.mLastMsg.bus,
                    "Disconnected from " + mAdapter.mVendor + ".");
                mVirtualLog.SaveToFile(mSession.userInfo.mSessionDataFile);
                mAdapter.disconnectSession();
                richTextBoxStatus.AppendText("Disconnected from " + mAdapter.mVendor + Environment.NewLine);
            }
            catch
            {
                string myComment = "Failed to disconnect from adapter " + mAdapter.mVendor + ".";
                richTextBoxStatus.AppendText("Failed to disconnect from adapter " + mAdapter.mVendor + Environment.NewLine);
                mVirtualLog.AddDataComment(regLeader.last_Message_Number, regLeader.last_Message_Milliseconds, last_Message_Received.bus, "Disconnected from " + mAdapter.mVendor + ".");
                mErrorLog.logError(myComment, string.Empty);
            }
            richTextBoxStatus.AppendText(Environment.NewLine);
            Main.myGagesOpen = false;
            Cursor.Current = Cursors.Default;
        }
        #endregion
        #region controlEventMethods
        /// <summary>
        /// The leader is redrawn before the follower. Both gauge updates run against the previous
        /// snapshot in last_Message_Received before it is refreshed.
        /// </summary>
        private void timerDisplay_Tick(object sender, EventArgs e)
        {
            updateGauges();
            updateGauges2();
            // The data lights light for messages newer than the last one this tick saw.
            last_Message_Received = mSession.lastJ1939Msg;
        }

        /// <summary>
        /// Polls until the session reports a real device ID instead of "n/a". It then runs
        /// displayStatusCheck once and disables itself, so the check happens a single time per
        /// form.
        /// </summary>
        private void timerDeviceName_Tick(object sender, EventArgs e)
        {
            if (mSession.Device_ID != "n/a")
            {
                displayStatusCheck();
                timerDeviceName.Enabled = false;
            }
        }

        /// <summary>
        /// Sends the leader's voltage set point, passing numericUpDownSetV.Value as a decimal. The
        /// leader's last message number and time serve as the log stamp for the request.
        /// </summary>
        private void timerSetPoint_Tick(object sender, EventArgs e)
        {
            mAdapter.sendSetPointRequest(numericUpDownSetV.Value,
                                         26,
                                         regLeader.J1939sa,
                                         last_Message_Received.bus,
                                         regLeader.last_Message_Number,
                                         regLeader.last_Message_Milliseconds,
                                         mVirtualLog);
        }

        /// <summary>
        /// The explicit decimal-to-byte cast drops any fraction and throws OverflowException
        /// outside 0–255. numericUpDownFieldSetPoint must therefore stay within a byte's range.
        /// </summary>
        private void timerFieldSet_Tick(object sender, EventArgs e)
        {
            mAdapter.sendSetPointOutputRequest((byte)numericUpDownFieldSetPoint.Value,
                                               38,
                                               regLeader.J1939sa,
                                               last_Message_Received.bus,
                                               regLeader.last_Message_Number,
                                               regLeader.last_Message_Milliseconds,
                                               mVirtualLog);
        }

        /// <summary>
        /// Follower copy of timerFieldSet_Tick. It uses regFollower's address and log stamp but the
        /// same shared last_Message_Received bus.
        /// </summary>
        private void timerFieldSet2_Tick(object sender, EventArgs e)
        {
            mAdapter.sendSetPointOutputRequest((byte)numericUpDownFieldSetPoint2.Value,
                                               38,
                                               regFollower.J1939sa,
                                               last_Message_Received.bus,
                                               regFollower.last_Message_Number,
                                               regFollower.last_Message_Milliseconds,
                                               mVirtualLog);
        }
        #endregion

        #region datalogMethods

        /// <summary>
        /// Counts one incoming leader log message. The guard depends on TDDState's numeric order:
        /// only states ordered strictly after INACTIVE and before DONE are treated as downloading.
        /// mDataLogMsgs must be zeroed before each new request, because the first-message branch
        /// fires only when the count reaches exactly 1.
        /// </summary>
        private void datalogDownload(J1939Message msg)
        {
            // if nothing to download
            if (mDatalogState.State <= TDDState.INACTIVE || mDatalogState.State >= TDDState.DONE)
                return;

            // Each message refills the watchdog to 50, so a timeout means the messages stopped
            // arriving, not that the whole download ran long.
            lock (mDatalogTimeout)
            {
                mDatalogTimeout.Counter = 50;
            }

            lock (regLeader)
            {
                // The first message is counted too. It carries the size in bytes 0–3 and is
                // included in the total that is compared against mMaxDataLogMsgs.
                regLeader.mDataLogMsgs++;

                // case 1st message
                if (1 == regLeader.mDataLogMsgs)
                {
                    // DATA[6] selects the byte order of the size. When it is 0x00 the size is read
                    // with DATA[0] as least significant, otherwise with DATA[0] as most
                    // significant. For bytes 00 00 02 00, the first order gives 0x00020000 =
                    // 131072, and dividing by 8 gives 16384 records. The second order gives 0x200
                    // = 512, which divides to 64 and is then raised to 16384.
                    if (0x00 == msg.DATA[6])
                    {
                        regLeader.mMaxDataLogMsgs = msg.DATA[3];
                        regLeader.mMaxDataLogMsgs <<= 8;
                        regLeader.mMaxDataLogMsgs |= msg.DATA[2];
                        regLeader.mMaxDataLogMsgs <<= 8;
                        regLeader.mMaxDataLogMsgs |= msg.DATA[1];
                        regLeader.mMaxDataLogMsgs <<= 8;
                        regLeader.mMaxDataLogMsgs |= msg.DATA[0];
                    }
                    else
                    {
                        regLeader.mMaxDataLogMsgs = msg.DATA[0];
                        regLeader.mMaxDataLogMsgs <<= 8;
                        regLeader.mMaxDataLogMsgs |= msg.DATA[1];
                        regLeader.mMaxDataLogMsgs <<= 8;
                        regLeader.mMaxDataLogMsgs |= msg.DATA[2];
                        regLeader.mMaxDataLogMsgs <<= 8;
                        regLeader.mMaxDataLogMsgs |= msg.DATA[3];
                    }

                    // SOLMEDEX data log record is 64 bits long
                    regLeader.mMaxDataLogMsgs /= 8;

                    // The expected count is never below 16384. A smaller or zero size also keeps
                    // the progress division below from dividing by zero.
                    if (regLeader.mMaxDataLogMsgs < 16384)
                        regLeader.mMaxDataLogMsgs = 16384;

                    lock (mDatalogTimeout)
                    {
                        mDatalogState.State = TDDState.GOT_1ST_MSG;
                    }
                }

                // Progress is recomputed only every 128 messages, capped at 100. For example, 8192
                // of 16384 messages gives (100 × 8192) / 16384 = 50.
                if (0 == (regLeader.mDataLogMsgs % 128))
                {
                    regLeader.mDataLogProgressBar = (100 * regLeader.mDataLogMsgs) / regLeader.mMaxDataLogMsgs;
                    if (regLeader.mDataLogProgressBar > 100)
                        regLeader.mDataLogProgressBar = 100;
                }

                // Only an exact match marks the last message. After this the state moves on, and
                // the guard at the top stops further counting once the gauge code sets DONE.
                if (regLeader.mDataLogMsgs == regLeader.mMaxDataLogMsgs)
                {
                    lock (mDatalogTimeout)
                    {
                        mDatalogState.State = TDDState.GOT_LAST_MSG;
                    }
                }
            }


        }

        /// <summary>
        /// Follower version of datalogDownload, working on regFollower and mDatalogState2 with the
        /// same byte-order rule, 16384 minimum and 128-message progress step. It shares the single
        /// watchdog counter with the leader, so messages from either side keep both downloads
        /// alive.
        /// </summary>
        private void datalogDownload2(J1939Message msg)
        {
            // if nothing to download
            if (mDatalogState2.State <= TDDState.INACTIVE || mDatalogState2.State >= TDDState.DONE)
                return;

            lock (mDatalogTimeout)
            {
                mDatalogTimeout.Counter = 50;
            }

            lock (regFollower)
            {
                regFollower.mDataLogMsgs++;

                // case 1st message
                if (1 == regFollower.mDataLogMsgs)
                {
                    if (0x00 == msg.DATA[6])
                    {
                        regFollower.mMaxDataLogMsgs = msg.DATA[3];
                        regFollower.mMaxDataLogMsgs <<= 8;
                        regFollower.mMaxDataLogMsgs |= msg.DATA[2];
                        regFollower.mMaxDataLogMsgs <<= 8;
                        regFollower.mMaxDataLogMsgs |= msg.DATA[1];
                        regFollower.mMaxDataLogMsgs <<= 8;
                        regFollower.mMaxDataLogMsgs |= msg.DATA[0];
                    }
                    else
                    {
                        regFollower.mMaxDataLogMsgs = msg.DATA[0];
                        regFollower.mMaxDataLogMsgs <<= 8;
                        regFollower.mMaxDataLogMsgs |= msg.DATA[1];
                        regFollower.mMaxDataLogMsgs <<= 8;
                        regFollower.mMaxDataLogMsgs |= msg.DATA[2];
                        regFollower.mMaxDataLogMsgs <<= 8;
                        regFollower.mMaxDataLogMsgs |= msg.DATA[3];
                    }

                    // SOLMEDEX data log record is 64 bits long
                    regFollower.mMaxDataLogMsgs /= 8;

                    if (regFollower.mMaxDataLogMsgs < 16384)
                        regFollower.mMaxDataLogMsgs = 16384;

                    mDatalogState2.State = TDDState.GOT_1ST_MSG;
                }

                if ((regFollower.mDataLogMsgs % 128) == 0)
                {
                    regFollower.mDataLogProgressBar = (100 * regFollower.mDataLogMsgs) / regFollower.mMaxDataLogMsgs;
                    if (regFollower.mDataLogProgressBar > 100)
                        regFollower.mDataLogProgressBar = 100;
                }

                if (regFollower.mDataLogMsgs == regFollower.mMaxDataLogMsgs)
                {
                    mDatalogState2.State = TDDState.GOT_LAST_MSG;
                }
            }

        }

        /// <summary>
        /// Turns the leader's download state into UI changes. Nothing happens while the request is
        /// still unanswered. A finished download takes two calls: GOT_LAST_MSG shows 100% and moves
        /// to DONE, and the next call reports the completion and returns to INACTIVE.
        /// </summary>
        private void datalogDownloadUpdateGauge()
        {
            // if nothing to download
            if ((TDDState.INACTIVE == mDatalogState.State) || (TDDState.REQUEST_SENT == mDatalogState.State))
                return;

            // The state goes back to INACTIVE before the modal message box opens, so later calls
            // return early instead of reporting the timeout again.
            if (TDDState.TIMEOUT == mDatalogState.State)
            {
                mDatalogState.State = TDDState.INACTIVE;
                MessageBox.Show("Leader datalog download timeout.",
                                Resources.messageboxTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);


                // Restores buttonDLR and re-enables buttonDLR, buttonDLR2, buttonSnap and
                // buttonAddComment together. The DONE branch does the same.
                buttonDLR.BackColor = mButtonDLR_BackColor;
                buttonDLR.ForeColor = mButtonDLR_ForeColor;
                buttonDLR.Text = "Request Data Log";
                buttonDLR.Enabled = true;
                buttonDLR2.Enabled = true;
                buttonSnap.Enabled = true;
                buttonAddComment.Enabled = true;
                return;

            }

            // regLeader is locked only long enough to copy the progress value, so the download
            // path is not held while the button text is built.
            if (TDDState.GOT_1ST_MSG == mDatalogState.State)
            {
                uint tempUInt = 0;

                lock (regLeader)
                {
                    tempUInt = regLeader.mDataLogProgressBar;

                }

                string buttonStr = "Downloading: " + Convert.ToString(tempUInt) + "%";
                buttonDLR.Text = buttonStr;
                return;
            }

            if (TDDState.GOT_LAST_MSG == mDatalogState.State)
            {
                buttonDLR.Text = "Downloading: " + Convert.ToString(100) + "%";
                mDatalogState.State = TDDState.DONE;
                return;
            }

            if (TDDState.DONE == mDatalogState.State)
            {
                mDatalogState.State = TDDState.INACTIVE;

                // The mm\:ss\.fff format shows only the minutes, seconds and milliseconds parts of
                // the span. A span of 1 h 2 min 3.5 s would read 02:03.500.
                mDlEndTime = DateTime.Now;
                mDlTimeSpan = mDlEndTime.Subtract(mDlBeginTime);
                string myStrFile = string.Format("{0} Leader datalog download completed for {1}\n", mDlEndTime.ToString(MyStrings.DTFormat), mDlTimeSpan.ToString(@"mm\:ss\.fff"));
                richTextBoxStatus.AppendText(myStrFile);

                MessageBox.Show(myStrFile, Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                buttonDLR.BackColor = mButtonDLR_BackColor;
                buttonDLR.ForeColor = mButtonDLR_ForeColor;
                buttonDLR.Text = "Request Data Log";
                buttonDLR.Enabled = true;
                buttonDLR2.Enabled = true;
                buttonSnap.Enabled = true;
                buttonAddComment.Enabled = true;
            }

        }

        /// <summary>
        /// Follower copy of datalogDownloadUpdateGauge, working on mDatalogState2 and buttonDLR2.
        /// It uses the same two-call completion and the same re-enabling of all four buttons.
        /// </summary>
        private void datalogDownloadUpdateGauge2()
        {
            // if nothing to download
            if ((TDDState.INACTIVE == mDatalogState2.State) || (TDDState.REQUEST_SENT == mDatalogState2.State))
                return;

            if (TDDState.TIMEOUT == mDatalogState2.State)
            {
                mDatalogState2.State = TDDState.INACTIVE;
                // FONT is set through the type name, so the font is assigned on FlexibleMessageBox
                // itself rather than on one message box.
                FlexibleMessageBox.FONT = new System.Drawing.Font("Source Code Pro", 10.8f);
                FlexibleMessageBox.Show(
                        "Follower datalog download timeout.\n" +
                        "Please check on your J1939 target device: \n" +
                        " - Filters\n" +
                        " - Source addressess\n" +
                        " - Cables.",
                        Resources.messageboxTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);


                buttonDLR2.BackColor = mButtonDLR2_BackColor;
                buttonDLR2.ForeColor = mButtonDLR2_ForeColor;
                buttonDLR2.Text = "Request Data Log";
                buttonDLR.Enabled = true;
                buttonDLR2.Enabled = true;
                buttonSnap.Enabled = true;
                buttonAddComment.Enabled = true;
                return;

            }

            if (TDDState.GOT_1ST_MSG == mDatalogState2.State)
            {
                uint tempUInt = 0;

                lock (regFollower)
                {
                    tempUInt = regFollower.mDataLogProgressBar;

                }

                string buttonStr = "Downloading: " + Convert.ToString(tempUInt) + "%";
                buttonDLR2.Text = buttonStr;
                return;
            }

            if (TDDState.GOT_LAST_MSG == mDatalogState2.State)
            {
                buttonDLR2.Text = "Downloading: " + Convert.ToString(100) + "%";
                mDatalogState2.State = TDDState.DONE;
                return;
            }

            if (TDDState.DONE == mDatalogState2.State)
            {
                mDatalogState2.State = TDDState.INACTIVE;

                // The duration is measured from the shared mDlBeginTime, the same begin time the
                // leader's completion uses.
                mDlEndTime = DateTime.Now;
                mDlTimeSpan = mDlEndTime.Subtract(mDlBeginTime);
                string strFile = string.Format("{0} Follower datalog download completed for {1}\n", mDlEndTime.ToString(MyStrings.DTFormat), mDlTimeSpan.ToString(@"mm\:ss\.fff"));
                richTextBoxStatus.AppendText(strFile);
                MessageBox.Show(strFile, Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                buttonDLR2.BackColor = mButtonDLR2_BackColor;
                buttonDLR2.ForeColor = mButtonDLR2_ForeColor;
                buttonDLR2.Text = "Request Data Log";
                buttonDLR.Enabled = true;
                buttonDLR2.Enabled = true;
                buttonSnap.Enabled = true;
                buttonAddComment.Enabled = true;
            }

        }

        #endregion

        #region controls
        /// <summary>
        /// The control fields below are used by the methods above. The timers and background
        /// workers are switched on and off from code in this form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox5;
        private ctlGauge.hBar hBarRPM;
        private PictureBox pictureBox3;
        private Label label5;
        private Label label6;
        private TextBox textBoxAlternatorSpeed;
        private GroupBox groupBox4;
        private PictureBox pictureBox2;
        private Label label3;
        private Label label4;
        private TextBox textBoxUtilityBatteryV;
        private Label label2;
        private Label label1;
        private TextBox textBoxB1Voltage;
        private GroupBox groupBox3;
        private Label label9;
        private Label labelAlternatorTemp;
        private TextBox textBoxAlternatorTemperature;
        private RadioButton radioButtonC;
        private RadioButton radioButtonF;
        private PictureBox pictureBox1;
        private Label labelBatteryTemperature;
        private Label label11;
        private Label labelBatteryTemp;
        private Label labelRegulatorTemp;
        private TextBox textBoxUtilityBattTemp;
        private TextBox textBoxRegulatorTemperature;
        private GroupBox groupBox2;
        private TextBox textBoxWarningLight;
        private TextBox textBoxData;
        private TextBox textBoxOVCO;
        private TextBox textBoxSpin;
        private TextBox textBoxSoftStart;
        private GroupBox groupBox8;
        private Label label13;
        private ctlGauge.hBar hBarField;
        private Label label10;
        private TextBox textBoxPercentField;
        private Label label16;
        private Label label17;
        private TextBox textBoxSetPoint;
        private GroupBox groupBox7;
        private Button buttonDLR;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private GroupBox groupBoxInfo;
        private RichTextBox richTextBoxStatus;
        /// <summary>
        /// Turned off by its own tick once a device ID is known, and again when the form closes.
        /// </summary>
        private System.Windows.Forms.Timer timerDeviceName;
        /// <summary>
        /// Started in Load only after a successful connection. Closing while it runs cancels it and
        /// defers the close through IsClosing.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerRead;
        /// <summary>
        /// Its interval comes from settings in the constructor. It is enabled only after Load
        /// connects and is disabled first thing on close.
        /// </summary>
        private System.Windows.Forms.Timer tmrUpdateGauges;
        private TextBox textBoxTransistorFailure1;
        private Button buttonSnap;
        private Button buttonGraph;
        private Label label20;
        private TextBox textBoxSoftwareVersion;
        private Label label18;
        private TextBox textBoxOVCOCounter;
        private Label label19;
        private TextBox textBoxHourMeter;
        private Button buttonAddComment;
        private System.ComponentModel.BackgroundWorker backgroundWorkerComment;
        private System.ComponentModel.BackgroundWorker backgroundWorkerCapture;
        private ctlGauge.hBar hBarRPM2;
        private Label label8;
        private TextBox textBoxAlternatorSpeed2;
        private Label label12;
        private TextBox textBoxSetPoint2;
        private Label label14;
        private TextBox textBoxUtilityBatteryV2;
        private Label label15;
        private TextBox textBoxB1Voltage2;
        private Label labelAlternatorTemp2;
        private TextBox textBoxAlternatorTemperature2;
        private Label labelBatteryTemp2;
        private Label labelRegulatorTemp2;
        private TextBox textBoxUtilityBattTemp2;
        private TextBox textBoxRegulatorTemperature2;
        private TextBox textBoxTransistorFailure2;
        private TextBox textBoxWarningLight2;
        private TextBox textBoxData2;
        private TextBox textBoxOVCO2;
        private TextBox textBoxSpin2;
        private TextBox textBoxSoftStart2;
        private ctlGauge.hBar hBarField2;
        private Label label26;
        private TextBox textBoxPercentField2;
        private Button buttonGraph2;
        private Button buttonDLR2;
        private TextBox textBoxSoftwareVersion2;
        private TextBox textBoxOVCOCounter2;
        private TextBox textBoxHourMeter2;
        private Label labelDevice1;
        private Label labelDevice2;
        private Label label35;
        private Label label34;
        private Label label33;
        private Label label32;
        private Label label31;
        private Label label30;
        private TextBox textBoxP2Volt2;
        private TextBox textBoxBMSComm2;
        private TextBox textBoxP1Volt2;
        private TextBox textBoxGenTemp2;
        private TextBox textBoxB22;
        private TextBox textBoxElecBattT2;
        private TextBox textBoxB12;
        private TextBox textBoxHullBattT2;
        private TextBox textBoxElecBattV2;
        private TextBox textBoxComError2;
        private TextBox textBoxHullBattV2;
        private TextBox textBoxBMSComm;
        private TextBox textBoxP2Volt;
        private TextBox textBoxP1Volt;
        private TextBox textBoxGenTemp;
        private TextBox textBoxB2;
        private TextBox textBoxElecBattT;
        private TextBox textBoxB1;
        private TextBox textBoxHullBattT;
        private TextBox textBoxElecBattV;
        private TextBox textBoxComError;
        private TextBox textBoxHullBattV;
        private TextBox textBox26volt2;
        private TextBox textBox26volt;
        private Label label38;
        private TextBox textBoxB2Voltage2;
        private Label label39;
        private Label label40;
        private TextBox textBoxB2Voltage;
        private Label label44;
        private TextBox textBoxPhase2V2;
        private Label label45;
        private Label label46;
        private TextBox textBoxPhase2V;
        private Label label47;
        private TextBox textBoxPhase1V2;
        private Label label48;
        private Label label49;
        private TextBox textBoxPhase1V;
        private Label label41;
        private TextBox textBoxElectronicsBatteryV2;
        private Label label42;
        private Label label43;
        private TextBox textBoxElectronicsBatteryV;
        private Label label50;
        private NumericUpDown numericUpDownSetV;
        private Label labelSetPointTemp2;
        private TextBox textBoxSetPointTemp2;
        private Label label54;
        private Label labelSetPointTemp;
        private TextBox textBoxSetPointTemp;
        private Label labelBattery2Temp2;
        private TextBox textBoxElectronicsBattTemp2;
        private Label label57;
        private Label labelBattery2Temp;
        private TextBox textBoxElectronicsBattTemp;
        private CheckBox checkBoxSetPoint;
        private Label label51;
        private TextBox textBoxGenStatus2;
        private Label label52;
        private TextBox textBoxGenStatus;
        private Label label53;
        /// <summary>
        /// Disabled on close. While running, each tick resends the leader's voltage set point.
        /// </summary>
        private System.Windows.Forms.Timer timerSetPoint;
        private ctlGauge.hBar hBarFieldControl2;
        private ctlGauge.hBar hBarFieldControl;
        private Label label55;
        private TextBox textBoxFieldControl2;
        private Label label56;
        private Label label58;
        private TextBox textBoxFieldControl;
        private CheckBox checkBoxFieldSet;
        private Label label59;
        private NumericUpDown numericUpDownFieldSetPoint;
        private Label label60;
        private NumericUpDown numericUpDownFieldSetPoint2;
        private CheckBox checkBoxFieldSet2;
        private Label label37;
        private TextBox textBoxLEDStatus2;
        private Label label36;
        private TextBox textBoxLEDStatus;
        private Label label24;
        /// <summary>
        /// timerFieldSet and timerFieldSet2 each resend one regulator's field set point on every
        /// tick, cast from the matching NumericUpDown to a byte.
        /// </summary>
        private System.Windows.Forms.Timer timerFieldSet;
        private System.Windows.Forms.Timer timerFieldSet2;
        private GroupBox groupBox1;
        private TextBox textBoxMessageCount2;
        private Label label22;
        private TextBox textBoxMessageCount;
        private Label label29;
        private Label label25;
        private TextBox textBoxSessionTime;
        private Label label23;
        private Label label21;
        private TextBox textBoxStartTime;
        private Button buttonMsgFilter;
        private TextBox textBoxNetLoad;
        private Label label7;
        private Button buttonOvcoReset2;
        private Button buttonOvcoReset1;
        #endregion
    }
}
