/*
 * Runs a live dashboard for a leader and a follower regulator that share one CAN adapter, using
 * the PCAN Basic types for the frames it sends. The constructor finds each regulator's J1939
 * source address. Load opens the session, connects the adapter, narrows its receive filter, and
 * starts the background reader and the gauge timer. The reader sorts incoming messages by source
 * address into regLeader or regFollower and the virtual log, and it feeds the datalog download
 * counters. The UI timer reads that shared state to refresh both columns of gauges and to advance
 * each download's state machine. Closing takes two passes so that the reader stops before the log
 * is saved.
 */
using System;
using System.Media;
using System.Windows.Forms;
using Peak.Can.Basic;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;
using TalraLix.Properties;

namespace TalraLix
{
    public partial class Dashboard_N3273 : Form
    {
        /// <summary>
        /// Played at the start of each button handler.
        /// </summary>
        private System.Media.SoundPlayer myClick = new SoundPlayer(Resources.click1);

        /// <summary>
        /// Both regulator objects are written by the background reader and read by the UI timer.
        /// The download code locks each one around its datalog counters.
        /// </summary>
        private ClassN3273 regLeader;
        private ClassN3273 regFollower;
        /// <summary>
        /// Message number and time of the leader's last message, taken when the comment prompt
        /// opens, so that the comment is anchored to that moment rather than to when the user
        /// confirms.
        /// </summary>
        private uint myCommentMSGCount;
        private uint myCommentMSGTime;
        /// <summary>
        /// Cleared at the start of each comment prompt, so a cancelled or blank prompt leaves it
        /// empty and nothing is logged.
        /// </summary>
        private string myCommentForDataLog = string.Empty;
        /// <summary>
        /// Starts at 1, so the first snapshot's file name ends in _001. It only goes up after a
        /// save succeeds.
        /// </summary>
        private int imageCount = 1;
        private string mySnapShotComment = string.Empty;
        /// <summary>
        /// Set by the first closing pass so that the reader's completion handler calls Close again.
        /// </summary>
        private bool IsClosing = false;
        /// <summary>
        /// Load links these objects: the session gets the error log, the adapter gets the session,
        /// and the virtual log gets the header for both.
        /// </summary>
        private Session mSession = new Session();
        private Adapter mAdapter = new Adapter();
        private VirtualDataLog mVirtualLog = new VirtualDataLog();
        private ErrorLog mErrorLog = new ErrorLog();
        /// <summary>
        /// One download state for each regulator. Both are checked together, because only one
        /// download may run at a time.
        /// </summary>
        private DatalogState mDatalogState = new DatalogState();
        private DatalogState mDatalogState2 = new DatalogState();
        /// <summary>
        /// Drawn by the capture worker and copied to the clipboard later by its completion handler.
        /// </summary>
        private Bitmap mySnapShotBMP;
        /// <summary>
        /// Button colours saved when a download starts, and put back when it finishes or times out.
        /// </summary>
        private Color buttonDLR_BackColor;
        private Color buttonDLR_ForeColor;
        private Color buttonDLR2_BackColor;
        private Color buttonDLR2_ForeColor;

        // DataLogTimeout
        public DatalogTimeout mDatalogTimeout;

        // DataLog states
        public static uint dataLogCntr = 0;

        //Message rx gauge
        private uint[] mRxMsgPerSecond = new uint[2];
        /// <summary>
        /// Counts gauge ticks down from 5, per regulator, to pace the heartbeat check.
        /// </summary>
        private uint[] mGaugeCntr = new uint[2];

        /// <summary>
        /// Shared by leader and follower downloads. Only one download runs at a time, so only one
        /// start time is needed.
        /// </summary>
        private DateTime mDlBeginTime;
        private DateTime mDlEndTime;
        private TimeSpan mDlTimeSpan;

        /// <summary>
        /// Resolves both source addresses and prepares timers and state. The adapter is not
        /// connected until Load.
        /// </summary>
        public Dashboard_N3273(uint deviceId)
        {
            InitializeComponent();

            // find the leader regulator's J1939 source address
            byte i = Devices.findJ1939SAbyDeviceID(deviceId, 0);
            // An address of 0 or 255 is treated as invalid. The constructor still goes on and
            // builds the regulator object with that address.
            if ((i == 0) || (i == byte.MaxValue))
            {
                string msg = string.Format("Leader regulator: J1939 SA {0:X2} is invalid !", i);
                MessageBox.Show(msg, MyStrings.errMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Load was already subscribed to Dashboard_N3273_Load by InitializeComponent, so
                // that handler runs first and this one then closes the form.
                Load += delegate (object s, EventArgs e) { Close(); };
            }
            // Both objects take the same deviceId. Only the source address passed with it tells
            // them apart.
            regLeader = new ClassN3273((UInt32)deviceId, i);

            i = Devices.findJ1939SAbyDeviceID(deviceId, 1);
            if ((i == 0) || (i == byte.MaxValue))
            {
                string msg = string.Format("Follower regulator: J1939 SA {0:X2} is invalid !", i);
                MessageBox.Show(msg, MyStrings.errMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Load += delegate (object s, EventArgs e) { Close(); };
            }
            regFollower = new ClassN3273((UInt32)deviceId, i);

            // Overrides the 500 ms interval set in the designer with the regulator's display rate.
            tmrUpdateGauges.Interval = regLeader.DashboardDisplayRate;
            mRxMsgPerSecond[0] = 0;
            mRxMsgPerSecond[1] = 0;

            // setup the gauge counter to flash after 5 intervals
            mGaugeCntr[0] = 5;
            // With the heartbeat check made on every fifth tick, the Heartbeat box changes at most
            // once every five gauge intervals.
            mGaugeCntr[1] = 5;

            // inialize the data log state
            mDatalogState.State = TDDState.INACTIVE;
            mDatalogState2.State = TDDState.INACTIVE;

            // The download handlers reload Counter to 50 on every datalog message. Only a gap long
            // enough for the timer to count it down triggers a timeout.
            mDatalogTimeout = new DatalogTimeout(100, 50);
            mDatalogTimeout.Elapsed(new System.Timers.ElapsedEventHandler(datalogTimeout_Event));

            setToolTips();
        }

        /// <summary>
        /// Timer callback that counts down the datalog watchdog. It takes the mDatalogTimeout lock,
        /// the same lock the download handlers take when they reload Counter.
        /// </summary>
        private void datalogTimeout_Event(object source, System.Timers.ElapsedEventArgs s)
        {
            lock (mDatalogTimeout)
            {
                // The test reads the value from before the decrement, so the timeout fires on the
                // tick that finds Counter already at 0.
                if (mDatalogTimeout.Counter-- == 0)
                {
                    // Undoes the decrement that went past zero, so Counter rests at 0 while the
                    // timer is off.
                    mDatalogTimeout.Counter = 0;
                    mDatalogTimeout.Enabled(false);

                    // Only a download in progress is switched to TIMEOUT. An INACTIVE state stays
                    // as it is, so a timer left running after a finished download just disables
                    // itself.
                    if (TDDState.INACTIVE != mDatalogState.State)
                    {
                        mDatalogState.State = TDDState.TIMEOUT;
                    }

                    if (TDDState.INACTIVE != mDatalogState2.State)
                    {
                        mDatalogState2.State = TDDState.TIMEOUT;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters here. The session needs the user info before the session name and data
        /// file are created, and the file header is written only after the adapter has connected. A
        /// failed connection leaves the reader and gauge timer stopped, but the device labels are
        /// still set.
        /// </summary>
        private void Dashboard_N3273_Load(object sender, EventArgs e)
        {
            this.Text = "Initializing Session";
            Cursor.Current = Cursors.WaitCursor;

            // Initialize session
            mSession.mErrorLog = mErrorLog;

            // Associate Adapter with Current Session
            mAdapter.mSession = mSession;

            // Pass User info to Current Session
            mSession.userInfo = Main.userInfo;

            // Pass Adapter info to Class Adapter
            Adapter.mAdapterType = Main.userInfo.mAdapterType;
            // Set on the Adapter type itself, not on mAdapter, before connectSession uses them.
            Adapter.mBaudrate = Main.userInfo.mBaudrate;

            // Prompt for the session name
            setSessionName();

            // Initialize the session data file.
            mSession.createDataFileName(mVirtualLog.LogFilePath);
            // The window title changes from "Initializing Session" to the session ID once the data
            // file name exists.
            this.Text = mSession.userInfo.mSessionID;

            // Scroll Status Window
            richTextBoxStatus.Text = mSession.getSOLMEDEXInfo();
            richTextBoxStatus.Text = richTextBoxStatus.Text + "\n\n" + "Initiating Adapter Search...\n";

            // Connect Adapter           
            string status;
            // On success, status holds connection text that is added to the status window. The
            // rest of the startup, including the reader thread, runs only inside this branch.
            if (mAdapter.connectSession(out status))
            {
                // Update Status Window
                richTextBoxStatus.Text = richTextBoxStatus.Text + status;

                // Gather adater info
                mAdapter.createStatusInfo(out status, mSession.userInfo.mSessionID);

                // Update status window
                richTextBoxStatus.Text = richTextBoxStatus.Text + status;

                // Add info to logfile
                mVirtualLog.InsertDataFileHeader(mSession, mAdapter);

                // Execute background reader thread.
                // Set CAN Filters
                uint[] regLeaderId = new uint[2];
                uint[] regFollowerId = new uint[2];

                // Get the filter values
                regLeaderId = regLeader.getLeaderFilterIDs();
                // Each regulator supplies two filter IDs. findCANFilterFromToId reduces all four
                // to one range, which the adapter accepts as a two-element array.
                regFollowerId = regFollower.getFollowerFilterIDs();

                uint nFromID;
                uint nToID;

                // find the lower and higher id
                mAdapter.findCANFilterFromToId(regLeaderId, regFollowerId, out nFromID, out nToID);

                uint[] id = new uint[2];
                id[0] = nFromID;
                id[1] = nToID;

                mAdapter.setCANFilters(id);

                // The reader is started before the timer that consumes what it reads.
                backgroundWorkerRead.RunWorkerAsync();
                tmrUpdateGauges.Enabled = true;

                textBoxStartTime.Text = mSession.userInfo.mStartTime.ToShortTimeString();
            }

            // show the regulator's designation
            labelDevice1.Text = mSession.userInfo.mRegLeader + " LEADER";
            // The labels use the regulator names from the user info, whatever the result of the
            // adapter connection.
            labelDevice2.Text = mSession.userInfo.mRegFollower + " FOLLOWER";

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The first pass, while the reader runs, cancels the close and asks the reader to stop.
        /// backgroundWorkerRead_RunWorkerCompleted then calls Close again. On the second pass the
        /// reader is idle, so the log is saved and the adapter disconnected. Timers are stopped on
        /// both passes.
        /// </summary>
        private void Dashboard_N3273_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Stop data log timer
                mDatalogTimeout.Enabled(false);

                // Stop gauges
                tmrUpdateGauges.Enabled = false;
                timerDeviceName.Enabled = false;

                // The return inside the try skips the trailing lines, so Main.myGagesOpen is only
                // cleared on the pass that really closes.
                if (backgroundWorkerRead.IsBusy == true)
                {
                    // Stop Background Thread
                    backgroundWorkerRead.CancelAsync();
                    IsClosing = true;
                    // The log is saved and the adapter disconnected on the second pass, once the
                    // worker has ended.
                    e.Cancel = true;
                    return;
                }

                // The disconnect note is stamped with the leader's last message, so it sorts after
                // the last logged traffic.
                mVirtualLog.AddDataComment(regLeader.mLastMsg, "Disconnected from " + mAdapter.mVendor + ".");

                // Produce log
                mVirtualLog.SaveToFile(mSession.userInfo.mSessionDataFile);
                mAdapter.disconnectSession();
                richTextBoxStatus.AppendText("Disconnected from " + mAdapter.mVendor + Environment.NewLine);
            }
            catch
            {
                // On failure the same disconnect note is still added to the log, and the error is
                // also written to the error log.
                string err = "Failed to disconnect from adapter " + mAdapter.mVendor + ".";
                richTextBoxStatus.AppendText("Failed to disconnect from adapter " + mAdapter.mVendor + Environment.NewLine);
                mVirtualLog.AddDataComment(regLeader.mLastMsg, "Disconnected from " + mAdapter.mVendor + ".");
                mErrorLog.logError(err, "");
            }
            richTextBoxStatus.AppendText(Environment.NewLine);
            // Lets the rest of the application know this dashboard is no longer open.
            Main.myGagesOpen = false;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Gauge timer tick. The leader column is refreshed before the follower column, and each
        /// refresh ends by advancing its own download state machine.
        /// </summary>
        private void timerDisplay_Tick(object sender, EventArgs e)
        {
            updateGauges();
            updateGauges2();
        }

        /// <summary>
        /// Polls every 3000 ms until the reader has filled in Device_ID. It then prints the status
        /// report once and stops itself.
        /// </summary>
        private void timerDeviceName_Tick(object sender, EventArgs e)
        {
            // Delay until device name is determined, per
            // the background serial read.

            if (mSession.Device_ID != "n/a")
            {
                displayStatusCheck();
                timerDeviceName.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on the reader thread for each leader message with the datalog PGN. The first
        /// message gives the expected number of messages, later messages advance the count and the
        /// percentage, and reaching the expected count marks the last message. The UI timer reads
        /// these results through datalogDownloadUpdateGauge.
        /// </summary>
        private void datalogDownload(J1939Message msg)
        {
            // ignore the message unless a download is in progress
            if ((TDDState.INACTIVE == mDatalogState.State) ||
                (TDDState.DONE <= mDatalogState.State))
            {
                return;
            }

            // reset the counter
            lock (mDatalogTimeout)
            {
                // Each datalog message reloads the watchdog, so a timeout only follows a silence.
                mDatalogTimeout.Counter = 50;
            }

            lock (regLeader)
            {
                regLeader.mDataLogMsgs++;
                // mDataLogMsgs was set to 0 by buttonDLR_Click, so the first message after the
                // request is counted as 1 and carries the size.
                if (1 == regLeader.mDataLogMsgs)
                {
                    // Byte 6 picks the byte order of the size in bytes 0 to 3. When it is 0, byte
                    // 3 is the most significant. For example, bytes 00 00 02 00 give 0x00020000 =
                    // 131072.
                    if (0 == msg.DATA[6])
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
                        // Any other value of byte 6 reads the same four bytes with byte 0 as the
                        // most significant.
                        regLeader.mMaxDataLogMsgs = msg.DATA[0];
                        regLeader.mMaxDataLogMsgs <<= 8;
                        regLeader.mMaxDataLogMsgs |= msg.DATA[1];
                        regLeader.mMaxDataLogMsgs <<= 8;
                        regLeader.mMaxDataLogMsgs |= msg.DATA[2];
                        regLeader.mMaxDataLogMsgs <<= 8;
                        regLeader.mMaxDataLogMsgs |= msg.DATA[3];
                    }
                    // Divides the size by 8 to get the expected message count, then puts a floor
                    // of 16384 under it. For example, 131072 / 8 = 16384, and any smaller size
                    // also waits for 16384 messages.
                    regLeader.mMaxDataLogMsgs /= (uint)8;
                    if (regLeader.mMaxDataLogMsgs < (uint)16384)
                    {
                        regLeader.mMaxDataLogMsgs = (uint)16384;
                    }
                    lock (mDatalogTimeout)
                    {
                        mDatalogState.State = TDDState.GOT_1ST_MSG;
                    }
                }

                // The percentage is only refreshed every 128 messages. For example, at message
                // 8192 of 16384 it becomes 8192 * 100 / 16384 = 50, and it is capped at 100.
                if (0 == (regLeader.mDataLogMsgs % 128))
                {
                    regLeader.mDataLogProgressBar = ((regLeader.mDataLogMsgs * 100) / regLeader.mMaxDataLogMsgs);
                    if (regLeader.mDataLogProgressBar > 100)
                    {
                        regLeader.mDataLogProgressBar = 100;
                    }
                }

                // Completion needs an exact match with the expected count. A download that sends
                // fewer messages ends by watchdog timeout instead.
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
        /// UI side of the leader download, called on every gauge tick. It turns the states set by
        /// the reader and the watchdog into button text, dialogs and re-enabled controls, and it
        /// returns the state to INACTIVE once the download has finished or failed.
        /// </summary>
        private void datalogDownloadUpdateGauge()
        {
            uint progressbar;
            string str;
            string str2;

            switch (mDatalogState.State)
            {
                case TDDState.TIMEOUT:
                    // The state is reset before the modal dialog opens, so timer ticks handled
                    // while the dialog is open take the default branch instead of opening another
                    // dialog.
                    mDatalogState.State = TDDState.INACTIVE;
                    MessageBox.Show("Leader datalog download timeout.", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    buttonDLR.BackColor = buttonDLR_BackColor;
                    buttonDLR.ForeColor = buttonDLR_ForeColor;
                    buttonDLR.Text = "Request Data Log";
                    buttonDLR.Enabled = true;
                    buttonDLR2.Enabled = true;
                    buttonSnap.Enabled = true;
                    buttonAddComment.Enabled = true;
                    break;

                // Reads the percentage under the regLeader lock, the same lock the reader holds
                // while it updates it.
                case TDDState.GOT_1ST_MSG:
                    progressbar = 0;
                    lock (regLeader)
                    {
                        progressbar = regLeader.mDataLogProgressBar;
                    }
                    str = "Downloading: " + Convert.ToString(progressbar) + "%";
                    buttonDLR.Text = str;
                    break;

                // Shows 100% for one tick before the DONE branch opens the completion dialog on
                // the next tick.
                case TDDState.GOT_LAST_MSG:
                    buttonDLR.Text = "Downloading: 100%";
                    mDatalogState.State = TDDState.DONE;
                    break;

                // As with TIMEOUT, the state goes to INACTIVE before the dialog opens.
                case TDDState.DONE:
                    mDatalogState.State = TDDState.INACTIVE;
                    mDlEndTime = DateTime.Now;
                    // The elapsed time is shown as minutes, seconds and milliseconds. For example,
                    // 83.456 s gives 01:23.456, and any hours are not shown.
                    mDlTimeSpan = mDlEndTime.Subtract(mDlBeginTime);
                    str2 = string.Format("{0} Leader datalog download completed for {1}\n",
                        mDlEndTime.ToString(MyStrings.DTFormat), mDlTimeSpan.ToString(@"mm\:ss\.fff"));
                    richTextBoxStatus.AppendText(str2);
                    MessageBox.Show(str2, Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    buttonDLR.BackColor = buttonDLR_BackColor;
                    buttonDLR.ForeColor = buttonDLR_ForeColor;
                    buttonDLR.Text = "Request Data Log";
                    buttonDLR.Enabled = true;
                    buttonDLR2.Enabled = true;
                    buttonSnap.Enabled = true;
                    buttonAddComment.Enabled = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Follower version of datalogDownloadUpdateGauge. It uses mDatalogState2, regFollower and
        /// buttonDLR2, and it re-enables the same shared buttons.
        /// </summary>
        private void datalogDownloadUpdateGauge2()
        {
            uint progressbar;
            string str;
            string str2;

            switch (mDatalogState2.State)
            {
                case TDDState.TIMEOUT:
                    mDatalogState2.State = TDDState.INACTIVE;
                    MessageBox.Show("Follower datalog download timeout.", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    buttonDLR2.BackColor = buttonDLR2_BackColor;
                    buttonDLR2.ForeColor = buttonDLR2_ForeColor;
                    buttonDLR2.Text = "Request Data Log";
                    buttonDLR.Enabled = true;
                    buttonDLR2.Enabled = true;
                    buttonSnap.Enabled = true;
                    buttonAddComment.Enabled = true;
                    break;

                case TDDState.GOT_1ST_MSG:
                    progressbar = 0;
                    lock (regFollower)
                    {
                        progressbar = regFollower.mDataLogProgressBar;
                    }
                    str = "Downloading: " + Convert.ToString(progressbar) + "%";
                    buttonDLR2.Text = str;
                    break;

                case TDDState.GOT_LAST_MSG:
                    buttonDLR2.Text = "Downloading: 100%";
                    mDatalogState2.State = TDDState.DONE;
                    break;

                case TDDState.DONE:
                    mDatalogState2.State = TDDState.INACTIVE;
                    mDlEndTime = DateTime.Now;
                    mDlTimeSpan = mDlEndTime.Subtract(mDlBeginTime);
                    str2 = string.Format("{0} Follower datalog download completed for {1}\n",
                        mDlEndTime.ToString(MyStrings.DTFormat), mDlTimeSpan.ToString(@"mm\:ss\.fff"));
                    richTextBoxStatus.AppendText(str2);
                    MessageBox.Show(str2, Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    buttonDLR2.BackColor = buttonDLR2_BackColor;
                    buttonDLR2.ForeColor = buttonDLR2_ForeColor;
                    buttonDLR2.Text = "Request Data Log";
                    buttonDLR.Enabled = true;
                    buttonDLR2.Enabled = true;
                    buttonSnap.Enabled = true;
                    buttonAddComment.Enabled = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Follower version of datalogDownload, run on the reader thread. It reads the size the
        /// same way from bytes 0 to 3 and byte 6, applies the same divide by 8 with a floor of
        /// 16384, and refreshes the percentage every 128 messages.
        /// </summary>
        private void datalogDownload2(J1939Message msg)
        {
            // ignore the message unless a download is in progress
            if ((TDDState.INACTIVE == mDatalogState2.State) ||
                (TDDState.DONE <= mDatalogState2.State))
            {
                return;
            }

            // reset the counter
            lock (mDatalogTimeout)
            {
                mDatalogTimeout.Counter = 50;
            }

            lock (regFollower)
            {
                regFollower.mDataLogMsgs++;
                if (1 == regFollower.mDataLogMsgs)
                {
                    if (0 == msg.DATA[6])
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
                    regFollower.mMaxDataLogMsgs /= (uint)8;
                    if (regFollower.mMaxDataLogMsgs < (uint)16384)
                    {
                        regFollower.mMaxDataLogMsgs = (uint)16384;
                    }

                    // Sets the follower state without the mDatalogTimeout lock that
                    // datalogDownload takes around the same step.
                    mDatalogState2.State = TDDState.GOT_1ST_MSG;
                }

                if (0 == (regFollower.mDataLogMsgs % 128))
                {
                    regFollower.mDataLogProgressBar = ((regFollower.mDataLogMsgs * 100) / regFollower.mMaxDataLogMsgs);
                    if (regFollower.mDataLogProgressBar > 100)
                    {
                        regFollower.mDataLogProgressBar = 100;
                    }
                }

                if (regFollower.mDataLogMsgs == regFollower.mMaxDataLogMsgs)
                {
                    mDatalogState2.State = TDDState.GOT_LAST_MSG;
                }
            }
        }

        // BACKGROUND WORKER METHODS (CAN)
        private void backgroundWorkerRead_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reader loop, run on the worker thread until CancelAsync from FormClosing is seen. It
            // does not sleep while a download is between request and last message, so bursts of
            // datalog messages are drained without delay.
            BackgroundWorker worker = sender as BackgroundWorker;

            // Cancellation is only checked between reads, so the loop ends after the current
            // message has been handled.
            while (!(worker.CancellationPending))
            {
                // check for a possible datalog request, otherwise sleep
                if (((TDDState.INACTIVE == mDatalogState.State) || (TDDState.GOT_LAST_MSG <= mDatalogState.State)) &&
                    ((TDDState.INACTIVE == mDatalogState2.State) || (TDDState.GOT_LAST_MSG <= mDatalogState2.State)))
                {
                    // Sleeps 10 ms only when no download is pending and the adapter's mMsg number
                    // is 0.
                    if (0 == mAdapter.mMsg.number)
                    {
                        System.Threading.Thread.Sleep(10);
                    }
                }

                // A message number of 0 means nothing was read, and the message is skipped.
                J1939Message msg = mAdapter.readMessage();
                if (0 != msg.number)
                {
                    try
                    {
                        // The leader's and the follower's source addresses route each message;
                        // messages from any other source are read but neither counted nor logged.
                        if (regLeader.J1939sa == msg.Src)
                        {
                            // The leader is tested first, so if both regulators had the same
                            // address, every message would go to the leader.
                            regLeader.mRxTotalMsgs++;
                            regLeader.mLastMsg = msg;
                            regLeader.TranslateJ1939Message(msg);
                            mVirtualLog.AddMessage(msg);
                            mRxMsgPerSecond[0]++;
                            // Only messages with this PGN are passed to the download counter. They
                            // are still translated and logged like any other message.
                            if (msg.PGN == 0xFFCC)
                            {
                                datalogDownload(msg);
                            }
                        }
                        else if (regFollower.J1939sa == msg.Src)
                        {
                            regFollower.mRxTotalMsgs++;
                            regFollower.mLastMsg = msg;
                            regFollower.TranslateJ1939Message(msg);
                            mVirtualLog.AddMessage(msg);
                            mRxMsgPerSecond[1]++;
                            if (msg.PGN == 0xFFCC)
                            {
                                datalogDownload2(msg);
                            }
                        }

                    }
                    catch (Exception error)
                    {
                        // An exception from translating or logging one message is shown in the
                        // status window through BeginInvoke, because this is the worker thread.
                        // The loop then carries on.
                        string errorText = error.Message.ToString() + "\n";
                        richTextBoxStatus.BeginInvoke((MethodInvoker)delegate { richTextBoxStatus.AppendText(errorText); });
                    }
                }
            }
        }

        /// <summary>
        /// Second half of the two-pass close. It only reopens Close when FormClosing started the
        /// cancellation.
        /// </summary>
        private void backgroundWorkerRead_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (IsClosing == true)
            {
                this.Close();
            }
        }

        // BACKGROUND WORKER METHODS (COMMENT)
        private void backgroundWorkerComment_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. It captures the leader's last message number and time
            // before prompting, so a slow reply does not move the comment's position in the log.
            myCommentForDataLog = string.Empty;
            myCommentMSGCount = regLeader.mLastMsg.number;
            myCommentMSGTime = regLeader.mLastMsg.Milliseconds;

            string mystr = string.Empty;
            if (InputBox.Show("Session Comment", "Enter your comment (max 100 characters)", 100, ref mystr) == DialogResult.OK)
            {
                mystr = mystr.Trim();
                if (mystr.Length > 0)
                {
                    myCommentForDataLog = Util.ScrubFileName(mystr);
                }
            }
        }

        private void backgroundWorkerComment_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after the prompt has closed. A cancelled or blank comment leaves the string
            // empty and nothing is added. The bus comes from the leader's last message at this
            // moment, not from when the prompt opened.
            if (myCommentForDataLog.Length > 0)
            {
                mVirtualLog.AddDataComment(myCommentMSGCount, myCommentMSGTime, regLeader.mLastMsg.bus, myCommentForDataLog);
                richTextBoxStatus.AppendText("Count:" + myCommentMSGCount.ToString() + " Time:" + myCommentMSGTime.ToString() + " Comment: " + myCommentForDataLog + Environment.NewLine); 
            }
        }

        /// <summary>
        /// Both radio handlers blank the temperature boxes. A change of unit fires both handlers,
        /// once for the button being unchecked and once for the one being checked.
        /// </summary>
        private void radioButtonF_CheckedChanged(object sender, EventArgs e)
        {
            setTempScale();
        }

        private void radioButtonC_CheckedChanged(object sender, EventArgs e)
        {
            setTempScale();
        }

        /// <summary>
        /// Starts a leader datalog download. It refuses while the alternator spins, if
        /// Main.bSpinningCheck is on, and while a follower download is not INACTIVE. It then resets
        /// the counters, starts the watchdog, sends the request and logs the request frame as Tx.
        /// </summary>
        private void buttonDLR_Click(object sender, EventArgs e)
        {
            myClick.Play();

            // Ensure engine is not spinning alternator
            if (Main.bSpinningCheck == true)
            {
                // The spinning flag is the last value translated from the leader's messages.
                if (regLeader.last_Alternator_Spinning == true)
                {
                    MessageBox.Show("Unable to download the regulator data when the alternator is rotating.", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // check that the follower state is inactive, reject if it is not
            if (TDDState.INACTIVE != mDatalogState2.State)
            {
                MessageBox.Show("Unable to get the leader regulator DataLog when the follower download is in progress !", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            mDlBeginTime = DateTime.Now;
            string str = '\n' + mDlBeginTime.ToString(MyStrings.DTFormat);
            try
            {
                str = str + "Leader datalog download begin\n";
                richTextBoxStatus.AppendText(str);

                // REQUEST_SENT is neither INACTIVE nor at DONE or later, so datalogDownload
                // accepts messages from here on and the reader stops sleeping.
                mDatalogState.State = TDDState.REQUEST_SENT;
                regLeader.mDataLogMsgs = 0;
                // The current colours are saved before being replaced, so the gauge update can
                // restore them.
                buttonDLR_BackColor = buttonDLR.BackColor;
                buttonDLR_ForeColor = buttonDLR.ForeColor;
                buttonDLR.BackColor = Color.Yellow;
                buttonDLR.ForeColor = Color.DarkRed;
                buttonDLR.Text = MyStrings.Downloading;
                buttonDLR.Enabled = false;
                buttonDLR2.Enabled = false;
                buttonSnap.Enabled = false;
                buttonAddComment.Enabled = false;

                toolStripStatusLabel1.Text = "Downloading leader regulator data log . . . this could take up to 2 minutes ";
                // The watchdog is loaded before the request is sent, so an answer that never
                // arrives still ends in TIMEOUT.
                mDatalogTimeout.Counter = (uint)50;
                mDatalogTimeout.Enabled(true);

                TPCANMsg newMsg;
                // newMsg returns the frame that was actually sent, so it can be written to the
                // log.
                mAdapter.sendLeaderDataLogRequest(out newMsg, regLeader.J1939sa, 0xFA);

                // The logged frame takes the number, time and bus of the leader's last received
                // message, so it sits next to the traffic that was current when the request went
                // out.
                J1939Message newJ1939Msg = new J1939Message();
                newJ1939Msg.number = regLeader.mLastMsg.number;
                newJ1939Msg.Milliseconds = regLeader.mLastMsg.Milliseconds;
                newJ1939Msg.bus = regLeader.mLastMsg.bus;
                newJ1939Msg.Type = CAN_MsgType.Tx;
                newJ1939Msg.ID = newMsg.ID;
                newJ1939Msg.dataLength = newMsg.LEN;
                newJ1939Msg.DATA = newMsg.DATA;
                if (true != mVirtualLog.AddMessage(newJ1939Msg))
                {
                    return;
                }
            }
            catch
            {
                str = str + "Failed to download leader regulator data log.\n";
                richTextBoxStatus.AppendText(str);
                mErrorLog.logError(str, "");
            }
            return;
        }

        /// <summary>
        /// Follower version of buttonDLR_Click. It checks the follower's spinning flag, refuses
        /// while the leader download is not INACTIVE, and drives mDatalogState2 and buttonDLR2.
        /// </summary>
        private void buttonDLR2_Click(object sender, EventArgs e)
        {
            myClick.Play();

            // Ensure engine is not spinning alternator
            if (Main.bSpinningCheck == true)
            {
                if (regFollower.last_Alternator_Spinning == true)
                {
                    MessageBox.Show("Unable to download the regulator data when the alternator is rotating.", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // check that the leader state is inactive, reject if it is not
            if (TDDState.INACTIVE != mDatalogState.State)
            {
                MessageBox.Show("Unable to get the follower regulator DataLog when the leader download is in progress !", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;

            mDlBeginTime = DateTime.Now;
            string str = '\n' + mDlBeginTime.ToString(MyStrings.DTFormat);
            try
            {
                str = str + "Follower datalog download begin\n";
                richTextBoxStatus.AppendText(str);

                // REQUEST_SENT makes datalogDownload2 start counting follower datalog messages.
                mDatalogState2.State = TDDState.REQUEST_SENT;
                regFollower.mDataLogMsgs = 0;
                buttonDLR2_BackColor = buttonDLR2.BackColor;
                buttonDLR2_ForeColor = buttonDLR2.ForeColor;
                buttonDLR2.BackColor = Color.Yellow;
                buttonDLR2.ForeColor = Color.DarkRed;
                buttonDLR2.Text = MyStrings.Downloading;
                buttonDLR2.Enabled = false;
                buttonDLR.Enabled = false;
                buttonSnap.Enabled = false;
                buttonAddComment.Enabled = false;

                toolStripStatusLabel1.Text = "Downloading follower regulator data log . . . this could take up to 2 minutes ";
                mDatalogTimeout.Counter = (uint)50;
                mDatalogTimeout.Enabled(true);

                TPCANMsg newMsg;
                mAdapter.sendFollowerDataLogRequest(out newMsg, regFollower.J1939sa, 0xFA);

                J1939Message newJ1939Msg = new J1939Message();
                // Here too the logged request is stamped from regLeader's last message.
                newJ1939Msg.number = regLeader.mLastMsg.number;
                newJ1939Msg.Milliseconds = regLeader.mLastMsg.Milliseconds;
                newJ1939Msg.bus = regLeader.mLastMsg.bus;
                newJ1939Msg.Type = CAN_MsgType.Tx;
                newJ1939Msg.ID = newMsg.ID;
                newJ1939Msg.dataLength = newMsg.LEN;
                newJ1939Msg.DATA = newMsg.DATA;
                if (true != mVirtualLog.AddMessage(newJ1939Msg))
                {
                    return;
                }
            }
            catch
            {
                str = "Failed to download follower regulator data log.\n";
                richTextBoxStatus.AppendText(str);
                mErrorLog.logError(str, "");
            }
            return;
        }

        /// <summary>
        /// Opens at most one real-time leader graph, using the Main.myRealTimeGraph flag that is
        /// set once the window is shown.
        /// </summary>
        private void buttonGraph_Click(object sender, EventArgs e)
        {
            myClick.Play();
            Cursor.Current = Cursors.WaitCursor;

            if (Main.myRealTimeGraph == true)
            {
                MessageBox.Show("A real time graph for this session's leader regulator is already open.", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Cursor.Current = Cursors.Default;
                return;
            }

            // Launch new window
            ChartRecorder myChart = new ChartRecorder();
            // The chart reads the session's leader data set and the same session data file.
            myChart.myChartData = mSession.myChartData;
            myChart.myDataFileName = mSession.userInfo.mSessionDataFile;
            myChart.Text = mSession.userInfo.mSessionID + " - LEADER";
            myChart.Realtime();
            myChart.Show();
            Main.myRealTimeGraph = true;

            Cursor.Current = Cursors.Default;
        }

        private void buttonGraph2_Click(object sender, EventArgs e)
        {
            myClick.Play();
            Cursor.Current = Cursors.WaitCursor;

            if (Main.myRealTimeGraph2 == true)
            {
                MessageBox.Show("A real time graph for this session's follower regulator is already open.", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Cursor.Current = Cursors.Default;
                return;
            }

            // Launch new window
            ChartRecorder myChart = new ChartRecorder();
            // The follower graph uses myChartData2 and its own flag, Main.myRealTimeGraph2, so a
            // leader graph and a follower graph can be open together.
            myChart.myChartData = mSession.myChartData2;
            myChart.myDataFileName = mSession.userInfo.mSessionDataFile;
            myChart.Text = mSession.userInfo.mSessionID + " - FOLLOWER";
            myChart.Realtime();
            myChart.Show();
            Main.myRealTimeGraph2 = true;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// A click is ignored while a comment prompt is still open, because the worker is busy.
        /// </summary>
        private void buttonAddComment_Click(object sender, EventArgs e)
        {
            myClick.Play();
            if (backgroundWorkerComment.IsBusy != true)
            {
                // Start the background worker
                backgroundWorkerComment.RunWorkerAsync();
            }
        }

        /// <summary>
        /// A click is ignored while a capture is still in progress.
        /// </summary>
        private void buttonSnap_Click(object sender, EventArgs e)
        {
            myClick.Play();
            Cursor.Current = Cursors.WaitCursor;

            if (backgroundWorkerCapture.IsBusy != true)
            {
                // Start the background worker
                backgroundWorkerCapture.RunWorkerAsync();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Captures the window's screen area, asks for a comment, and saves the image as a JPEG
        /// next to the session data file. Any failure shows a warning and leaves the bitmap for the
        /// completion handler to copy to the clipboard.
        /// </summary>
        private void backgroundWorkerCapture_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //Determine the size of the "active window" and create-initialize a bitmap  
                Size formSize = Size;
                // The bitmap is the full size of the form, frame included, and is copied from the
                // screen at the form's location.
                this.mySnapShotBMP = new Bitmap(formSize.Width, formSize.Height);
                Graphics formGraphics = Graphics.FromImage(this.mySnapShotBMP);

                ////Copy from the top-left corner of the form to the bitmap image
                formGraphics.CopyFromScreen(this.Location.X, this.Location.Y, 0, 0, formSize);

                // Prompt the user for a comment
                mySnapShotComment = string.Empty;
                // The comment is trimmed, passed through Util.ScrubFileName and limited to 50
                // characters, because it becomes part of the file name.
                string mystr = string.Empty;
                if (InputBox.Show("Session Comment", "Enter your comment (max 50 characters)", 50, ref mystr) == DialogResult.OK)
                {
                    mystr = mystr.Trim();
                    mystr = Util.ScrubFileName(mystr);
                    if (mystr.Length > 0)
                    {
                        mySnapShotComment = mystr;
                    }
                }

                // Save the file.
                string baseFilename = mSession.userInfo.mSessionDataFile;
                if (!string.IsNullOrEmpty(baseFilename))
                {
                    // The data file name loses its extension and gains a three-digit counter and
                    // the comment; "S1.solmedex" with no comment gives "S1_001.jpg".
                    string fileName = System.IO.Path.ChangeExtension(baseFilename, null) + "_" + imageCount.ToString("000") 
                        + mySnapShotComment + ".jpg";
                    mySnapShotBMP.Save(fileName, ImageFormat.Jpeg);
                    // The counter only goes up after a successful save. A failed save reuses the
                    // same number next time.
                    imageCount++;
                    DialogResult dr = MessageBox.Show(fileName + " saved!", Resources.messageboxTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }
            }
            catch
            {
                DialogResult dr = MessageBox.Show("Error saving file. Image may still be found in the clipboard.", 
                    Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// RunWorkerCompleted runs on the UI thread, where the clipboard is written. It replaces
        /// the clipboard contents with the last captured bitmap.
        /// </summary>
        private void backgroundWorkerCapture_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Copy image to clipboard
                Clipboard.Clear();
                Clipboard.SetData(DataFormats.Bitmap, (object)this.mySnapShotBMP);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends an OVCO reset frame to one regulator and logs a copy of it as Tx. On failure, a
        /// note goes to the status window and to the error log.
        /// </summary>
        private void OvcoReset(Byte sa, UInt32 id)
        {
             // Timestamp the status window
            richTextBoxStatus.AppendText("\n" + System.DateTime.Now.ToString() + ": ");
            try
            {
                TPCANMsg myMsg = new TPCANMsg();
                // The eight bytes hold the destination address in byte 0, the id in bytes 1 to 4
                // and 0xFF in bytes 5 to 7.
                myMsg.DATA = new byte[8]; /* Data */
                myMsg.DATA[0] = sa;   /* Destination */
                // The id is stored least significant byte first. For example, 0x12345678 gives 78
                // 56 34 12.
                myMsg.DATA[1] = (byte)id;
                myMsg.DATA[2] = (byte)(id >> 8);
                myMsg.DATA[3] = (byte)(id >> 16);
                myMsg.DATA[4] = (byte)(id >> 24);
                myMsg.DATA[5] = byte.MaxValue; 
                myMsg.DATA[6] = byte.MaxValue;
                myMsg.DATA[7] = byte.MaxValue;
                myMsg.ID = 0x18FFC8FA;     /* Source */
                myMsg.LEN = 8;        /* Length of Data */
                myMsg.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;     /* Message is Extended CAN 2.0 */

                // Send the CAN Message
                mAdapter.sendCANmsg(myMsg);

                // Format to J1939 Message
                J1939Message newJ1939Msg = new J1939Message();
                // The logged copy is stamped with the session's last message count, time and bus.
                newJ1939Msg.number = mSession.lastMSGCount;
                newJ1939Msg.Milliseconds = mSession.lastMSGTime;
                newJ1939Msg.bus = mSession.lastMSGBus;
                newJ1939Msg.Type = CAN_MsgType.Tx;
                newJ1939Msg.ID = myMsg.ID;
                newJ1939Msg.dataLength = myMsg.LEN;
                for (int i = 0; i < newJ1939Msg.dataLength; i++)
                {
                    newJ1939Msg.DATA[i] = myMsg.DATA[i];
                }

                // Save message in data log
                mVirtualLog.AddMessage(newJ1939Msg);

                // Update status window
                richTextBoxStatus.AppendText("OVCO Reset sent.");
            }
            catch
            {
                string str = "Failed to send OVCO reset.";
                richTextBoxStatus.AppendText(str);
                mErrorLog.logError(str, "");
            }
        }

        /// <summary>
        /// Asks for a session name of up to 20 characters. An accepted name goes through
        /// Util.ScrubFileName.
        /// </summary>
        private void setSessionName()
        {
            // Prompt for session name
            string mystr = "DefaultSession";
            if (InputBox.Show("Session Name", "&Enter an optional short descriptive name for this session:", 20, ref mystr) == DialogResult.OK)
            {
                mSession.userInfo.mSessionName = Util.ScrubFileName(mystr);
            }
            else
            {
                // On cancel, mystr, which was set to DefaultSession before the prompt, is stored
                // without scrubbing.
                mSession.userInfo.mSessionName = mystr;
            }

        }
        /// <summary>
        /// Writes the session's status values to the status window. The follower block is printed
        /// only if the session has a non-empty second device name.
        /// </summary>
        private void displayStatusCheck()
        {

            // Populate raw text
            richTextBoxStatus.AppendText("\nStatus Check Results:");
            richTextBoxStatus.AppendText("\n\tRegulator (Single/Leader) = " + mSession.Device_Name);
            richTextBoxStatus.AppendText("\n\tRegulator Software Version = " + mSession.Software_Version);
            richTextBoxStatus.AppendText("\n\tLED Status = " + mSession.LED_Status);
            richTextBoxStatus.AppendText("\n\tWarning Light = " + mSession.Warning_Light);
            richTextBoxStatus.AppendText("\n\tSet Point = " + mSession.Set_Point);
            richTextBoxStatus.AppendText("\n\tBattery Type = " + mSession.Battery_Type);
            richTextBoxStatus.AppendText(Environment.NewLine);
            if (mSession.Device_Name_2.Length > 0)
            {
                richTextBoxStatus.AppendText("\n\tRegulator (Follower) = " + mSession.Device_Name_2);
                richTextBoxStatus.AppendText("\n\tRegulator Software Version = " + mSession.Software_Version_2);
                richTextBoxStatus.AppendText("\n\tLED Status = " + mSession.LED_Status_2);
                richTextBoxStatus.AppendText("\n\tWarning Light = " + mSession.Warning_Light_2);
                richTextBoxStatus.AppendText("\n\tSet Point = " + mSession.Set_Point_2);
                richTextBoxStatus.AppendText("\n\tBattery Type = " + mSession.Battery_Type_2);
                richTextBoxStatus.AppendText("\n\n");
            }
        }
      
        /// <summary>
        /// Blanks all six temperature boxes, so readings in the old unit vanish until the next
        /// gauge tick fills them in the new one.
        /// </summary>
        private void setTempScale()
        {
            textBoxAlternatorTemperature.Text = "";
            textBoxRegulatorTemperature.Text = "";
            textBoxBatteryTemperature.Text = "";

            textBoxAlternatorTemperature2.Text = "";
            textBoxRegulatorTemperature2.Text = "";
            textBoxBatteryTemperature2.Text = "";
        }
      
        /// <summary>
        /// One ToolTip instance serves six buttons. The two OVCO reset buttons get no tip here.
        /// </summary>
        private void setToolTips()
        {
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.buttonDLR, "Download leader regulator's internal data log (if applicable)");
            toolTip1.SetToolTip(this.buttonGraph, "Create real-time updating graph of this session");
            toolTip1.SetToolTip(this.buttonSnap, "Create snap shot graph of this session at this time");
            toolTip1.SetToolTip(this.buttonAddComment, "Embed a comment into the session log");
            toolTip1.SetToolTip(this.buttonDLR2, "Download follower regulator's internal data log (if applicable)");
            toolTip1.SetToolTip(this.buttonGraph2, "Create real-time updating graph of this session");
        }

        /// <summary>
        /// Both OVCO buttons choose the same id and differ only in the destination address.
        /// </summary>
        private void buttonOvcoReset1_Click(object sender, EventArgs e)
        {
            // The Leader and Follower actually behave the same with this message, hence the same id will work on either
            UInt32 id = 0;
            // mAdapter.mSession is the mSession object assigned in Load, so both paths read the
            // same user info. The leader ID is used unless it is 0, and then the follower ID is
            // used.
            if (mAdapter.mSession.userInfo.mRegLeaderID != (UInt32)0)
            {
                id = mAdapter.mSession.userInfo.mRegLeaderID;
            }
            else
            {
                id = mSession.userInfo.mRegFollowerID;
            }

            // The frame is addressed to the leader's source address.
            OvcoReset(regLeader.J1939sa, id); // Leader
        }

        private void buttonOvcoReset2_Click(object sender, EventArgs e)
        {
            // The Leader and Follower actually behave the same with this message, hence the same id will work on either
            UInt32 id = 0;
            if (mAdapter.mSession.userInfo.mRegLeaderID != (UInt32)0)
            {
                id = mAdapter.mSession.userInfo.mRegLeaderID;
            }
            else
            {
                id = mSession.userInfo.mRegFollowerID;
            }

            // The frame is addressed to the follower's source address.
            OvcoReset(regFollower.J1939sa, id); // Follower
        }

        // Leader
        private void updateGauges()
        {
            // Update CAN bus load
            textBoxCANBusLoad.Text = Convert.ToString(mAdapter.mCANBusLoad);

            // Update RPM
            if (regLeader.last_Alternator_Speed >= 10000)
            {
                // Speeds of 10000 and above show n/a and an empty bar. This keeps the value within
                // the 0 to 10000 range set on hBarRPM in the designer.
                textBoxAlternatorSpeed.Text = "n/a";
                hBarRPM.Value = 0;
            }
            else
            {
                textBoxAlternatorSpeed.Text = regLeader.last_Alternator_Speed.ToString();
                // The value is below 10000 here, so the cast to int stays within the bar's range.
                hBarRPM.Value = (int)regLeader.last_Alternator_Speed;
            }

            // Update alt. voltage
            if (regLeader.last_Alternator_Voltage == (float)255.0)
            {
                // A value of exactly 255.0 is shown as n/a rather than as a voltage. The same
                // value is checked for the set point and the battery voltage.
                textBoxAlternatorVoltage.Text = "n/a";
            }
            else
            {
                textBoxAlternatorVoltage.Text = regLeader.last_Alternator_Voltage.ToString("0.0");
            }

            // Update set point
            if (regLeader.last_Set_Point == (float)255.0)
            {
                textBoxSetPoint.Text = "n/a";
            }
            else
            {
                textBoxSetPoint.Text = regLeader.last_Set_Point.ToString("0.0");
            }

            // Update battery voltage
            if (regLeader.last_Battery_Voltage == (float)255.0)
            {
                textBoxBatteryVoltage.Text = "n/a";
            }
            else
            {
                textBoxBatteryVoltage.Text = regLeader.last_Battery_Voltage.ToString("0.0");
            }

            // Update alternator temp. - celcius
            if (radioButtonC.Checked == true)
            {
                // The radio button picks between the _C and _F fields that the regulator object
                // already holds. No conversion is done here. A value of 255 in either unit shows
                // n/a.
                if (regLeader.last_Alternator_Temperature_C == 255)
                {
                    textBoxAlternatorTemperature.Text = "n/a";
                }
                else
                {
                    textBoxAlternatorTemperature.Text = regLeader.last_Alternator_Temperature_C.ToString("0");
                }

                if (regLeader.last_Regulator_Temperature_C == 255)
                {
                    textBoxRegulatorTemperature.Text = "n/a";
                }
                else
                {
                    textBoxRegulatorTemperature.Text = regLeader.last_Regulator_Temperature_C.ToString("0");
                }

                if (regLeader.last_Battery_Temperature_C == 255)
                {
                    textBoxBatteryTemperature.Text = "n/a";
                }
                else
                {
                    textBoxBatteryTemperature.Text = regLeader.last_Battery_Temperature_C.ToString("0");
                }
            }
            // Update alternator temp. - fahrenheit
            else
            {
                if (regLeader.last_Alternator_Temperature_F == 255)
                {
                    textBoxAlternatorTemperature.Text = "n/a";
                }
                else
                {
                    textBoxAlternatorTemperature.Text = regLeader.last_Alternator_Temperature_F.ToString("0");
                }

                if (regLeader.last_Regulator_Temperature_F == 255)
                {
                    textBoxRegulatorTemperature.Text = "n/a";
                }
                else
                {
                    textBoxRegulatorTemperature.Text = regLeader.last_Regulator_Temperature_F.ToString("0");
                }

                if (regLeader.last_Battery_Temperature_F == 255)
                {
                    textBoxBatteryTemperature.Text = "n/a";
                }
                else
                {
                    textBoxBatteryTemperature.Text = regLeader.last_Battery_Temperature_F.ToString("0");
                }
            }

            // Update percent output
            if (regLeader.last_Percent_Output == 255)
            {
                // A percent output of 255 is shown as n/a.
                textBoxPercentField.Text = "n/a"; ;
            }
            else
            {
                textBoxPercentField.Text = regLeader.last_Percent_Output.ToString();
            }

            // Update battery type
            textBoxBatteryType.Text = regLeader.last_Battery_Type;

            // Update software version
            textBoxSoftwareVersion.Text = regLeader.last_Software_Version;

            // Update Ramp-Up flag
            if (regLeader.last_Ramp_Up == true)
            {
                // Update GUI
                textBoxRamp.BackColor = System.Drawing.Color.LimeGreen;
                // The flag boxes keep their labels and only change colour: lime green with black
                // text when set, grey when clear. The warning light and transistor boxes use red
                // with gold text instead.
                textBoxRamp.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                // Update GUI
                textBoxRamp.BackColor = System.Drawing.Color.LightGray;
                textBoxRamp.ForeColor = System.Drawing.Color.DimGray;
            }

            // Update Alt. Spinning flag
            if (regLeader.last_Alternator_Spinning == true)
            {
                // Update GUI
                textBoxSpin.BackColor = System.Drawing.Color.LimeGreen;
                textBoxSpin.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                // Update GUI
                textBoxSpin.BackColor = System.Drawing.Color.LightGray;
                textBoxSpin.ForeColor = System.Drawing.Color.DimGray;
            }

            // Update Warning Light flag
            if (regLeader.last_Warning_Light == true)
            {
                // Update GUI
                textBoxWarningLight.BackColor = System.Drawing.Color.Red;
                textBoxWarningLight.ForeColor = System.Drawing.Color.Gold;
            }
            else
            {
                // Update GUI
                textBoxWarningLight.BackColor = System.Drawing.Color.LightGray;
                textBoxWarningLight.ForeColor = System.Drawing.Color.DimGray;
            }

            // Update Switch Transistor Flag
            if (regLeader.last_Switching_Transistor_Failure == true)
            {
                // Update GUI
                textBoxTransistorFailure1.BackColor = System.Drawing.Color.Red;
                textBoxTransistorFailure1.ForeColor = System.Drawing.Color.Gold;
            }
            else
            {
                // Update GUI
                textBoxTransistorFailure1.BackColor = System.Drawing.Color.LightGray;
                textBoxTransistorFailure1.ForeColor = System.Drawing.Color.DimGray;
            }

            // Update Datarate Heartbeat
            leaderHeartbeat();

            // Update Session Info
            TimeSpan mDiffTime = DateTime.Now - mSession.userInfo.mStartTime;
            // The session time is counted from the session start time. For example, 1 h 5 min
            // shows as 01:05, and whole days are not shown.
            textBoxSessionTime.Text = mDiffTime.ToString(@"hh\:mm");
            textBoxMessageCount.Text = Convert.ToString(regLeader.mRxTotalMsgs);

            // Update Datalog Status
            if (TDDState.INACTIVE != mDatalogState.State)
            {
                // During a download the LED text is fixed and replaces the regulator's reported
                // LED status.
                textBoxLEDStatus.Text = "Flashing Green & Amber";
            }
            else
            {
                textBoxLEDStatus.Text = regLeader.last_LED_Status;
            }

            // The download state machine is advanced last, after the gauges have been updated.
            datalogDownloadUpdateGauge();
        }

        // Follower
        private void updateGauges2()
        {
            // Update RPM
            if (regFollower.last_Alternator_Speed >= 10000)
            {
                // Same rule as the leader: speeds of 10000 and above show n/a and an empty bar.
                textBoxAlternatorSpeed2.Text = "n/a";
                hBarRPM2.Value = 0;
            }
            else
            {
                textBoxAlternatorSpeed2.Text = regFollower.last_Alternator_Speed.ToString();
                hBarRPM2.Value = (int)regFollower.last_Alternator_Speed;
            }

            // Update alt. voltage
            if (regFollower.last_Alternator_Voltage == (float)255.0)
            {
                textBoxAlternatorVoltage2.Text = "n/a";
            }
            else
            {
                textBoxAlternatorVoltage2.Text = regFollower.last_Alternator_Voltage.ToString("0.0");
            }

            // Update set point
            if (regFollower.last_Set_Point == (float)255.0)
            {
                textBoxSetPoint2.Text = "n/a";
            }
            else
            {
                textBoxSetPoint2.Text = regFollower.last_Set_Point.ToString("0.0");
            }

            // Update battery voltage
            if (regFollower.last_Battery_Voltage == (float)255.0)
            {
                textBoxBatteryVoltage2.Text = "n/a";
            }
            else
            {
                textBoxBatteryVoltage2.Text = regFollower.last_Battery_Voltage.ToString("0.0");
            }

            // Update alternator temp. - celcius
            if (radioButtonC.Checked == true)
            {
                if (regFollower.last_Alternator_Temperature_C == 255)
                {
                    textBoxAlternatorTemperature2.Text = "n/a";
                }
                else
                {
                    textBoxAlternatorTemperature2.Text = regFollower.last_Alternator_Temperature_C.ToString("0");
                }

                if (regFollower.last_Regulator_Temperature_C == 255)
                {
                    textBoxRegulatorTemperature2.Text = "n/a";
                }
                else
                {
                    textBoxRegulatorTemperature2.Text = regFollower.last_Regulator_Temperature_C.ToString("0");
                }

                if (regFollower.last_Battery_Temperature_C == 255)
                {
                    textBoxBatteryTemperature2.Text = "n/a";
                }
                else
                {
                    textBoxBatteryTemperature2.Text = regFollower.last_Battery_Temperature_C.ToString("0");
                }
            }
            // Update alternator temp. - fahrenheit
            else
            {
                if (regFollower.last_Alternator_Temperature_F == 255)
                {
                    textBoxAlternatorTemperature2.Text = "n/a";
                }
                else
                {
                    textBoxAlternatorTemperature2.Text = regFollower.last_Alternator_Temperature_F.ToString("0");
                }

                if (regFollower.last_Regulator_Temperature_F == 255)
                {
                    textBoxRegulatorTemperature2.Text = "n/a";
                }
                else
                {
                    textBoxRegulatorTemperature2.Text = regFollower.last_Regulator_Temperature_F.ToString("0");
                }

                if (regFollower.last_Battery_Temperature_F == 255)
                {
                    textBoxBatteryTemperature2.Text = "n/a";
                }
                else
                {
                    textBoxBatteryTemperature2.Text = regFollower.last_Battery_Temperature_F.ToString("0");
                }
            }

            // Update percent output
            if (regFollower.last_Percent_Output == 255)
            {
                // The follower's percent output uses the same 255 rule as the leader's.
                textBoxPercentField2.Text = "n/a";
            }
            else
            {
                textBoxPercentField2.Text = regFollower.last_Percent_Output.ToString();
            }

            // Update battery type
            textBoxBatteryType2.Text = regFollower.last_Battery_Type;

            // Update Software version
            textBoxSoftwareVersion2.Text = regFollower.last_Software_Version;

            // Update Ramp-Up flag
            if (regFollower.last_Ramp_Up == true)
            {
                // Update GUI
                textBoxRamp2.BackColor = System.Drawing.Color.DodgerBlue;
                // Set flags show DodgerBlue instead of lime green, matching the follower's blue
                // column. Warning and transistor boxes still turn red.
                textBoxRamp2.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                // Update GUI
                textBoxRamp2.BackColor = System.Drawing.Color.LightGray;
                textBoxRamp2.ForeColor = System.Drawing.Color.DimGray;
            }

            // Update Alt. Spinning flag
            if (regFollower.last_Alternator_Spinning == true)
            {
                // Update GUI
                textBoxSpin2.BackColor = System.Drawing.Color.DodgerBlue;
                textBoxSpin2.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                // Update GUI
                textBoxSpin2.BackColor = System.Drawing.Color.LightGray;
                textBoxSpin2.ForeColor = System.Drawing.Color.DimGray;
            }

            // Update Warning Light flag
            if (regFollower.last_Warning_Light == true)
            {
                // Update GUI
                textBoxWarningLight2.BackColor = System.Drawing.Color.Red;
                textBoxWarningLight2.ForeColor = System.Drawing.Color.Gold;
            }
            else
            {
                // Update GUI
                textBoxWarningLight2.BackColor = System.Drawing.Color.LightGray;
                textBoxWarningLight2.ForeColor = System.Drawing.Color.DimGray;
            }

            // Update Switch Transistor Flag
            if (regFollower.last_Switching_Transistor_Failure == true)
            {
                // Update GUI
                textBoxTransistorFailure2.BackColor = System.Drawing.Color.Red;
                textBoxTransistorFailure2.ForeColor = System.Drawing.Color.Gold;
            }
            else
            {
                // Update GUI
                textBoxTransistorFailure2.BackColor = System.Drawing.Color.LightGray;
                textBoxTransistorFailure2.ForeColor = System.Drawing.Color.DimGray;
            }

            // Update Datarate Heartbeat
            followerHeartbeat();

            // Update Logging Status
            textBoxMessageCount2.Text = Convert.ToString(regFollower.mRxTotalMsgs);

            // Update Datalog Status
            if (TDDState.INACTIVE != mDatalogState2.State)
            {
                // The follower's LED box shows the fixed download text only for the follower's own
                // download state.
                textBoxLEDStatus2.Text = "Flashing Green & Amber";
            }
            else
            {
                textBoxLEDStatus2.Text = regFollower.last_LED_Status;
            }

            // The bus load and session time are not refreshed here. updateGauges sets both once
            // per tick.
            datalogDownloadUpdateGauge2();
        }

        /// <summary>
        /// Checks the leader's message count on every fifth gauge tick. Starting from 5, the
        /// counter reaches 0 on the fifth call and is set back to 5. The Heartbeat box then turns
        /// lime green if the reader counted any leader message since the last check, and grey
        /// otherwise.
        /// </summary>
        private void leaderHeartbeat()
        {
            if (--mGaugeCntr[0] == 0)
            {
                mGaugeCntr[0] = 5;
                if (mRxMsgPerSecond[0] > 0)
                {
                    textBoxData.BackColor = System.Drawing.Color.LimeGreen;
                    textBoxData.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    textBoxData.BackColor = System.Drawing.Color.LightGray;
                    textBoxData.ForeColor = System.Drawing.Color.DimGray;
                }
                // The count is cleared after each check, so each check covers only the last five
                // ticks. The reader thread increments this count and this UI tick clears it.
                mRxMsgPerSecond[0] = 0;
            }
        }

        /// <summary>
        /// Follower version of leaderHeartbeat. It uses slot 1 of both arrays and shows DodgerBlue
        /// for activity.
        /// </summary>
        private void followerHeartbeat()
        {
            // Message rx gauge showing heartbeat of messages received
            if (--mGaugeCntr[1] == 0)
            {
                mGaugeCntr[1] = 5;
                if (mRxMsgPerSecond[1] > 0)
                {
                    textBoxData2.BackColor = System.Drawing.Color.DodgerBlue;
                    textBoxData2.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    textBoxData2.BackColor = System.Drawing.Color.LightGray;
                    textBoxData2.ForeColor = System.Drawing.Color.DimGray;
                }
                // Clears the follower count, so the next check only covers the following five
                // ticks.
                mRxMsgPerSecond[1] = 0;
            }
        }
    }
}
