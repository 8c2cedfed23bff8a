//*************************************************************
// File: Dashboard_N3290.cs
//
// This is the dashboard form for the application.
//*************************************************************
namespace TalraLix {
   using System;
   using System.Drawing;
   using System.ComponentModel;
   using System.Windows.Forms;
   using System.IO;
   using System.Threading;
   using System.Timers;
   using System.Media;
   using System.Linq;
   using TalraLix.Properties;
   using ctlGauge;

   public partial class Dashboard_N3290:Form
   {
      #region Class data

      /// <summary>
      /// Leader regulator object, built from the source address at index 0 for the device. It also
      /// carries the download counters and the last message number and time that are passed along
      /// with log entries.
      /// </summary>
      private ClassN3290 regLeader;
      /// <summary>
      /// Follower counterpart, built from index 1 and flagged IsFollower. datalogDownload2,
      /// datalogDownloadUpdateGauge2 and the follower set-point timer use it.
      /// </summary>
      private ClassN3290 regFollower;
      private int leaderDataLightCount;
      private int followerDataLightCount;
      private bool dataLogDownloading;
      private bool dataLog2Downloading;
      private byte dataLogDownloadCount;
      private uint myCommentMSGCount;
      private uint myCommentMSGTime;
      /// <summary>
      /// Set when a close attempt is refused because backgroundWorkerRead is still busy.
      /// </summary>
      private bool IsClosing = false;
      private Bitmap mySnapShotBMP;
      /// <summary>
      /// Leader button colours restored when a leader download finishes or times out; the
      /// buttonDLR2 pair below does the same for the follower.
      /// </summary>
      private Color mButtonDLR_BackColor;
      private Color mButtonDLR_ForeColor;
      private Color mButtonDLR2_BackColor;
      private Color mButtonDLR2_ForeColor;
      public static uint dataLogCntr;
      /// <summary>
      /// Download start time. The leader and follower completion branches both subtract this same
      /// field from the end time to report the duration.
      /// </summary>
      private DateTime mDlBeginTime;
      private DateTime mDlEndTime;
      private TimeSpan mDlTimeSpan;
      private SoundPlayer myClick = new SoundPlayer(TalraLix.Properties.Resources.click1);

      #endregion // Class data

      #region Components required by the Form Designer

      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.GroupBox groupBox5;
      private hBar hBarRPM;
      private System.Windows.Forms.PictureBox pictureBox3;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.TextBox textBoxAlternatorSpeed;
      private System.Windows.Forms.GroupBox groupBox4;
      private System.Windows.Forms.PictureBox pictureBox2;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.TextBox textBoxUtilityBatteryV;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.TextBox textBoxB1Voltage;
      private System.Windows.Forms.GroupBox groupBox3;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.Label labelAlternatorTemp;
      private System.Windows.Forms.TextBox textBoxAlternatorTemperature;
      private System.Windows.Forms.RadioButton radioButtonC;
      private System.Windows.Forms.RadioButton radioButtonF;
      private System.Windows.Forms.PictureBox pictureBox1;
      private System.Windows.Forms.Label labelBatteryTemperature;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.Label labelBatteryTemp;
      private System.Windows.Forms.Label labelRegulatorTemp;
      private System.Windows.Forms.TextBox textBoxUtilityBattTemp;
      private System.Windows.Forms.TextBox textBoxRegulatorTemperature;
      private System.Windows.Forms.GroupBox groupBox2;
      private System.Windows.Forms.TextBox textBoxWarningLight;
      private System.Windows.Forms.TextBox textBoxData;
      private System.Windows.Forms.TextBox textBoxOVCO;
      private System.Windows.Forms.TextBox textBoxSpin;
      private System.Windows.Forms.TextBox textBoxSoftStart;
      private System.Windows.Forms.GroupBox groupBox8;
      private System.Windows.Forms.Label label13;
      private hBar hBarField;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.TextBox textBoxPercentField;
      private System.Windows.Forms.Label label16;
      private System.Windows.Forms.Label label17;
      private System.Windows.Forms.TextBox textBoxSetPoint;
      private System.Windows.Forms.GroupBox groupBox7;
      private System.Windows.Forms.Button buttonDLR;
      private System.Windows.Forms.StatusStrip statusStrip1;
      private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
      private System.Windows.Forms.GroupBox groupBoxInfo;
      private System.Windows.Forms.RichTextBox richTextBoxStatus;
      private System.Windows.Forms.Timer timerDeviceName;
      /// <summary>
      /// Started in Load only after the adapter connects. FormClosing refuses to close the form
      /// while it is busy.
      /// </summary>
      private System.ComponentModel.BackgroundWorker backgroundWorkerRead;
      /// <summary>
      /// Its interval comes from the sessionDisplayTimer setting in the constructor, and Load
      /// enables it only after a successful connect.
      /// </summary>
      private System.Windows.Forms.Timer tmrUpdateGauges;
      private System.Windows.Forms.TextBox textBoxTransistorFailure1;
      private System.Windows.Forms.Button buttonSnap;
      private System.Windows.Forms.Button buttonGraph;
      private System.Windows.Forms.Label label20;
      private System.Windows.Forms.TextBox textBoxSoftwareVersion;
      private System.Windows.Forms.Label label18;
      private System.Windows.Forms.TextBox textBoxOVCOCounter;
      private System.Windows.Forms.Label label19;
      private System.Windows.Forms.TextBox textBoxHourMeter;
      private System.Windows.Forms.Button buttonAddComment;
      private System.ComponentModel.BackgroundWorker backgroundWorkerComment;
      private System.ComponentModel.BackgroundWorker backgroundWorkerCapture;
      private hBar hBarRPM2;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.TextBox textBoxAlternatorSpeed2;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.TextBox textBoxSetPoint2;
      private System.Windows.Forms.Label label14;
      private System.Windows.Forms.TextBox textBoxUtilityBatteryV2;
      private System.Windows.Forms.Label label15;
      private System.Windows.Forms.TextBox textBoxB1Voltage2;
      private System.Windows.Forms.Label labelAlternatorTemp2;
      private System.Windows.Forms.TextBox textBoxAlternatorTemperature2;
      private System.Windows.Forms.Label labelBatteryTemp2;
      private System.Windows.Forms.Label labelRegulatorTemp2;
      private System.Windows.Forms.TextBox textBoxUtilityBattTemp2;
      private System.Windows.Forms.TextBox textBoxRegulatorTemperature2;
      private System.Windows.Forms.TextBox textBoxTransistorFailure2;
      private System.Windows.Forms.TextBox textBoxWarningLight2;
      private System.Windows.Forms.TextBox textBoxData2;
      private System.Windows.Forms.TextBox textBoxOVCO2;
      private System.Windows.Forms.TextBox textBoxSpin2;
      private System.Windows.Forms.TextBox textBoxSoftStart2;
      private hBar hBarField2;
      private System.Windows.Forms.Label label26;
      private System.Windows.Forms.TextBox textBoxPercentField2;
      private System.Windows.Forms.Button buttonGraph2;
      private System.Windows.Forms.Button buttonDLR2;
      private System.Windows.Forms.TextBox textBoxSoftwareVersion2;
      private System.Windows.Forms.TextBox textBoxOVCOCounter2;
      private System.Windows.Forms.TextBox textBoxHourMeter2;
      private System.Windows.Forms.Label labelDevice1;
      private System.Windows.Forms.Label labelDevice2;
      private System.Windows.Forms.Label label35;
      private System.Windows.Forms.Label label34;
      private System.Windows.Forms.Label label33;
      private System.Windows.Forms.Label label32;
      private System.Windows.Forms.Label label31;
      private System.Windows.Forms.Label label30;
      private System.Windows.Forms.TextBox textBoxP2Volt2;
      private System.Windows.Forms.TextBox textBoxBMSComm2;
      private System.Windows.Forms.TextBox textBoxP1Volt2;
      private System.Windows.Forms.TextBox textBoxGenTemp2;
      private System.Windows.Forms.TextBox textBoxB22;
      private System.Windows.Forms.TextBox textBoxElecBattT2;
      private System.Windows.Forms.TextBox textBoxB12;
      private System.Windows.Forms.TextBox textBoxHullBattT2;
      private System.Windows.Forms.TextBox textBoxElecBattV2;
      private System.Windows.Forms.TextBox textBoxComError2;
      private System.Windows.Forms.TextBox textBoxHullBattV2;
      private System.Windows.Forms.TextBox textBoxBMSComm;
      private System.Windows.Forms.TextBox textBoxP2Volt;
      private System.Windows.Forms.TextBox textBoxP1Volt;
      private System.Windows.Forms.TextBox textBoxGenTemp;
      private System.Windows.Forms.TextBox textBoxB2;
      private System.Windows.Forms.TextBox textBoxElecBattT;
      private System.Windows.Forms.TextBox textBoxB1;
      private System.Windows.Forms.TextBox textBoxHullBattT;
      private System.Windows.Forms.TextBox textBoxElecBattV;
      private System.Windows.Forms.TextBox textBoxComError;
      private System.Windows.Forms.TextBox textBoxHullBattV;
      private System.Windows.Forms.TextBox textBox26volt2;
      private System.Windows.Forms.TextBox textBox26volt;
      private System.Windows.Forms.Label label38;
      private System.Windows.Forms.TextBox textBoxB2Voltage2;
      private System.Windows.Forms.Label label39;
      private System.Windows.Forms.Label label40;
      private System.Windows.Forms.TextBox textBoxB2Voltage;
      private System.Windows.Forms.Label label44;
      private System.Windows.Forms.TextBox textBoxPhase2V2;
      private System.Windows.Forms.Label label45;
      private System.Windows.Forms.Label label46;
      private System.Windows.Forms.TextBox textBoxPhase2V;
      private System.Windows.Forms.Label label47;
      private System.Windows.Forms.TextBox textBoxPhase1V2;
      private System.Windows.Forms.Label label48;
      private System.Windows.Forms.Label label49;
      private System.Windows.Forms.TextBox textBoxPhase1V;
      private System.Windows.Forms.Label label41;
      private System.Windows.Forms.TextBox textBoxElectronicsBatteryV2;
      private System.Windows.Forms.Label label42;
      private System.Windows.Forms.Label label43;
      private System.Windows.Forms.TextBox textBoxElectronicsBatteryV;
      private System.Windows.Forms.Label label50;
      private System.Windows.Forms.NumericUpDown numericUpDownSetV;
      private System.Windows.Forms.Label labelSetPointTemp2;
      private System.Windows.Forms.TextBox textBoxSetPointTemp2;
      private System.Windows.Forms.Label label54;
      private System.Windows.Forms.Label labelSetPointTemp;
      private System.Windows.Forms.TextBox textBoxSetPointTemp;
      private System.Windows.Forms.Label labelBattery2Temp2;
      private System.Windows.Forms.TextBox textBoxElectronicsBattTemp2;
      private System.Windows.Forms.Label label57;
      private System.Windows.Forms.Label labelBattery2Temp;
      private System.Windows.Forms.TextBox textBoxElectronicsBattTemp;
      private System.Windows.Forms.CheckBox checkBoxSetPoint;
      private System.Windows.Forms.Label label51;
      private System.Windows.Forms.TextBox textBoxGenStatus2;
      private System.Windows.Forms.Label label52;
      private System.Windows.Forms.TextBox textBoxGenStatus;
      private System.Windows.Forms.Label label53;
      private System.Windows.Forms.Timer timerSetPoint;
      private hBar hBarFieldControl2;
      private hBar hBarFieldControl;
      private System.Windows.Forms.Label label55;
      private System.Windows.Forms.TextBox textBoxFieldControl2;
      private System.Windows.Forms.Label label56;
      private System.Windows.Forms.Label label58;
      private System.Windows.Forms.TextBox textBoxFieldControl;
      private System.Windows.Forms.CheckBox checkBoxFieldSet;
      private System.Windows.Forms.Label label59;
      private System.Windows.Forms.NumericUpDown numericUpDownFieldSetPoint;
      private System.Windows.Forms.Label label60;
      private System.Windows.Forms.NumericUpDown numericUpDownFieldSetPoint2;
      private System.Windows.Forms.CheckBox checkBoxFieldSet2;
      private System.Windows.Forms.Label label37;
      private System.Windows.Forms.TextBox textBoxLEDStatus2;
      private System.Windows.Forms.Label label36;
      private System.Windows.Forms.TextBox textBoxLEDStatus;
      private System.Windows.Forms.Label label24;
      private System.Windows.Forms.Timer timerFieldSet;
      private System.Windows.Forms.Timer timerFieldSet2;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.TextBox textBoxMessageCount2;
      private System.Windows.Forms.Label label22;
      private System.Windows.Forms.TextBox textBoxMessageCount;
      private System.Windows.Forms.Label label29;
      private System.Windows.Forms.Label label25;
      private System.Windows.Forms.TextBox textBoxSessionTime;
      private System.Windows.Forms.Label label23;
      private System.Windows.Forms.Label label21;
      private System.Windows.Forms.TextBox textBoxStartTime;
      private System.Windows.Forms.Button buttonMsgFilter;
      private System.Windows.Forms.TextBox textBoxNetLoad;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Button buttonOvcoReset2;
      private System.Windows.Forms.Button buttonOvcoReset1;

      #endregion // Components required by the Form Designer

      #region Class variables

      /// <summary>
      /// Load links this session to mErrorLog and hands it to mAdapter, so all three are joined
      /// before connectSession runs.
      /// </summary>
      private Session mSession = new Session();
      private Adapter mAdapter = new Adapter();
      /// <summary>
      /// In-memory datalog that receives comments and set-point request records. It is written to
      /// the session data file when the form closes.
      /// </summary>
      private VirtualDataLog mVirtualLog = new VirtualDataLog();
      /// <summary>
      /// Shared with the session in Load and used by FormClosing to record a failed disconnect.
      /// </summary>
      private ErrorLog mErrorLog = new ErrorLog();
      /// <summary>
      /// Most recent J1939 message taken by the display tick. Its bus is used for every set-point
      /// request, for both the leader and the follower.
      /// </summary>
      private J1939Message last_Message_Received = new J1939Message();
      private int leaderDataLightDelay = Settings.Default.leaderDataLightDelay;
      private int followerDataLightDelay = Settings.Default.followerDataLightDelay;
      private string myCommentForDataLog = string.Empty;
      private int imageCount = 1;
      private string mySnapShotComment = string.Empty;
      /// <summary>
      /// One download state per regulator. Both start INACTIVE, and the download handlers drop
      /// traffic while the state is INACTIVE, DONE or TIMEOUT.
      /// </summary>
      private DatalogState mDatalogState = new DatalogState();
      private DatalogState mDatalogState2 = new DatalogState();
      private uint[] mRxMsgPerSecond = new uint[2];
      private uint[] mGaugeCntr = new uint[2];
      /// <summary>
      /// One timeout is shared by both downloads. A message for either regulator reloads its
      /// counter, and when the counter runs out every active download is marked TIMEOUT.
      /// </summary>
      public DatalogTimeout mDatalogTimeout;
      /// <summary>
      /// Elapsed handler for mDatalogTimeout. It counts down by one on each event and ends any
      /// active download once the count is used up.
      /// </summary>
      private void datalogTimeout_Event(System.Object source, ElapsedEventArgs s) {
         // The post-decrement tests the value before decrementing. A counter reloaded to 50
         // therefore needs 51 events with no download message before this branch runs.
         if (mDatalogTimeout.Counter-- == 0) { // we have timeout
            // The decrement has already moved the counter past zero, so it is put back to 0.
            mDatalogTimeout.Counter = 0; // zero counter
            // The timer stops here and nothing in this handler restarts it, so it has to be
            // enabled again for a later download.
            mDatalogTimeout.Enabled(false);
            // Each regulator whose state is anything other than INACTIVE moves to TIMEOUT. The
            // matching UpdateGauge method then reports the timeout and restores the buttons.
            if (mDatalogState.State != TDDState.INACTIVE) {
               mDatalogState.State = TDDState.TIMEOUT;
            }

            if (mDatalogState2.State != TDDState.INACTIVE) {
               mDatalogState2.State = TDDState.TIMEOUT;
            }
         }
      }

      #endregion // Class variables

      #region Constructor

      /// <summary>
      /// Builds the leader and follower regulator objects for the device, then sets up the display
      /// interval, the download states and the shared timeout. An invalid source address still lets
      /// construction finish, but the form closes as soon as it loads.
      /// </summary>
      public Dashboard_N3290(uint deviceId)
      {
         // Must come first, because tmrUpdateGauges and the other designer controls used below are
         // created here.
         InitializeComponent();
         #region Leader
         // Index 0 selects the leader's J1939 source address for this device.
         byte thisJ1939SA = Devices.findJ1939SAbyDeviceID(deviceId, 0);
         // Both 0 and 0xFF are rejected. For example, a lookup that returns 0xFF produces the text
         // "J1939 SA FF is invalid !".
         if ((thisJ1939SA == 0) || (0xFF == thisJ1939SA)) {
            String s = String.Format("Leader regulator: J1939 SA {0:X2} is invalid !", thisJ1939SA);
            MessageBox.Show(s, MyStrings.errMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Closing is deferred to the Load event instead of happening during construction. The
            // regulator object is still created with the rejected address.
            Load += delegate { Close(); };
         }
         regLeader = new ClassN3290(deviceId, thisJ1939SA);
         #endregion Leader
         #region Follower
         // Index 1 selects the follower's address, and the same two values are rejected.
         thisJ1939SA = Devices.findJ1939SAbyDeviceID(deviceId, 1);
         if ((thisJ1939SA == 0) || (0xFF == thisJ1939SA)) {
            String s = String.Format("Follower regulator: J1939 SA {0:X2} is invalid !", thisJ1939SA);
            MessageBox.Show(s, MyStrings.errMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            Load += delegate { Close(); };
         }
         regFollower = new ClassN3290(deviceId, thisJ1939SA) { IsFollower = true };
         #endregion Follower
         tmrUpdateGauges.Interval = Settings.Default.sessionDisplayTimer;
         mRxMsgPerSecond[0] = 0;
         mRxMsgPerSecond[1] = 0;
         mGaugeCntr[0] = 5;
         mGaugeCntr[1] = 5;

         // INACTIVE makes datalogDownload and datalogDownload2 ignore incoming messages until a
         // download is under way.
         mDatalogState.State = TDDState.INACTIVE;
         mDatalogState2.State = TDDState.INACTIVE;
       
         // The counter starts at 50, the same value the download handlers reload on every accepted
         // message.
         mDatalogTimeout = new DatalogTimeout(100.0, 50);
         mDatalogTimeout.Elapsed(new ElapsedEventHandler(datalogTimeout_Event));

         // Tool tips are assigned after InitializeComponent has created the controls they attach
         // to.
         setToolTips();
      }
      #endregion

      #region Form functions

      #region Form Load

      /// <summary>
      /// Links the session, adapter and error log, names the session and its data file, then
      /// connects. Reading and gauge updates start only if the connection succeeds.
      /// </summary>
      private void Dashboard_N3290_Load(object sender, EventArgs e)
      {
         this.Text = "Initializing Session";
         Cursor.Current = Cursors.WaitCursor;
         mSession.mErrorLog = mErrorLog;
         this.mAdapter.mSession = this.mSession;
         this.mSession.userInfo = Main.userInfo;

         // Adapter type and baud rate are static, so they must be set before connectSession uses
         // them.
         Adapter.mAdapterType = Main.userInfo.mAdapterType;
         Adapter.mBaudrate = Main.userInfo.mBaudrate;

         // Runs before createDataFileName and before the window title is set from mSessionID.
         setSessionName();

         mSession.createDataFileName(mVirtualLog.LogFilePath);
         this.Text = mSession.userInfo.mSessionID;
         richTextBoxStatus.Text = mSession.getSOLMEDEXInfo() + "\n\nInitiating Adapter Search...\n";

         string errorReport;
         // On success, errorReport holds the connection report and is appended. On failure it is
         // not displayed, the read worker and gauge timer stay off, and only the device labels
         // below are filled in.
         if (mAdapter.connectSession(out errorReport))
         {
            richTextBoxStatus.Text += errorReport;
            mAdapter.createStatusInfo(out errorReport, mSession.userInfo.mSessionID);
            richTextBoxStatus.Text += errorReport;
            mVirtualLog.InsertDataFileHeader(mSession, mAdapter);
            backgroundWorkerRead.RunWorkerAsync();
            tmrUpdateGauges.Enabled = true;
            textBoxStartTime.Text = mSession.userInfo.mStartTime.ToShortTimeString();
         }

         // These labels are set whether or not the connection succeeded.
         labelDevice1.Text = mSession.userInfo.mRegLeader + " LEADER = 1";
         labelDevice2.Text = mSession.userInfo.mRegFollower + " FOLLOWER = 2";
         Cursor.Current = Cursors.Default;
      }

      #endregion Form Load
      #region Form FormClosing

      /// <summary>
      /// Stops the timers, then either defers the close while the read worker is busy or finishes
      /// the session by logging a disconnect comment, saving the datalog and disconnecting.
      /// </summary>
      private void Dashboard_N3290_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
      {
         try
         {
            // Disable timers
            mDatalogTimeout.Enabled(false);
            timerSetPoint.Enabled = false;
            tmrUpdateGauges.Enabled = false;
            timerDeviceName.Enabled = false;

            // Stop any asynchronous tasks
            if (backgroundWorkerRead.IsBusy)
            {
               // Cancellation is only requested and this close is refused through e.Cancel. The
               // save and disconnect below run only on a later close attempt made when the worker
               // is idle. The timers disabled above stay off even though the form remains open.
               backgroundWorkerRead.CancelAsync();
               IsClosing = true;
               e.Cancel = true;
               return;
            }
            // Sending final comment to main datalog

            mVirtualLog.AddDataComment(regLeader.mLastMsg.number, regLeader.mLastMsg.Milliseconds,
                                       regLeader.mLastMsg.bus, "Disconnected from " + mAdapter.mVendor + ".");

            // Save the remaining data to file  
            mVirtualLog.SaveToFile(mSession.userInfo.mSessionDataFile);

            // The disconnect comes after the save, so the file is already written if
            // disconnectSession throws. A throw here lands in the catch, which records the
            // failure.
            mAdapter.disconnectSession();
            richTextBoxStatus.AppendText("Disconnected from " + mAdapter.mVendor + System.Environment.NewLine);
         }
         catch
         {
            // Any exception in the try block ends up here, including one from the save. A
            // disconnect comment is added using the leader's message number and time and the bus
            // of last_Message_Received, and the datalog is not saved again.
            string myError = "Failed to disconnect from adapter " + mAdapter.mVendor + ".";
            richTextBoxStatus.AppendText("Failed to disconnect from adapter " + mAdapter.mVendor +
                                         System.Environment.NewLine);
            mVirtualLog.AddDataComment(regLeader.last_Message_Number, regLeader.last_Message_Milliseconds,
                                       last_Message_Received.bus, "Disconnected from " + mAdapter.mVendor + ".");
            mErrorLog.logError(myError, "");
         }
         // Runs after both the normal and the failure path, but not after the early return.
         // myGagesOpen therefore stays true while a close is pending.
         richTextBoxStatus.AppendText(System.Environment.NewLine);
         Main.myGagesOpen = false;
         Cursor.Current = Cursors.Default;
      }

      #endregion FormClosing

      #region Form utility functions

      /// <summary>
      /// Refreshes the leader and then the follower gauges, and only afterwards records the newest
      /// session message.
      /// </summary>
      private void timerDisplay_Tick(object sender, EventArgs e)
      {
         this.updateGauges(); //Gauges for leader
         this.updateGauges2(); //Gauges for follower
         // The data lights light for messages newer than the last one this tick saw.
         last_Message_Received = mSession.lastJ1939Msg;
      }

      #endregion Form utility functions

      #region Timer

      /// <summary>
      /// Polls until the session reports a device ID other than "n/a", calls displayStatusCheck
      /// once, and then disables itself.
      /// </summary>
      private void timerDeviceName_Tick(object sender, EventArgs e)
      {
         if (mSession.Device_ID != "n/a")
         {
            displayStatusCheck();
            timerDeviceName.Enabled = false;
         }
      }
      #endregion Timer
      #endregion Form functions
      #region Set Point
      /// <summary>
      /// Sends the numericUpDownSetV value with the constant 0x1A to the leader's source address,
      /// over the bus of last_Message_Received. The leader's last message number and time are
      /// passed along with mVirtualLog.
      /// </summary>
      private void timerSetPoint_Tick(object sender, EventArgs e)
      {

         mAdapter.sendSetPointRequest(numericUpDownSetV.Value, 0x1A, regLeader.J1939sa, last_Message_Received.bus,
                                      regLeader.last_Message_Number, regLeader.last_Message_Milliseconds, mVirtualLog);

      }

      /// <summary>
      /// Sends the leader's field set point with the constant 0x26. The byte cast truncates the
      /// decimal, so 37.9 becomes 37, and a value outside 0 to 255 throws OverflowException.
      /// </summary>
      private void timerFieldSet_Tick(object sender, EventArgs e) {
         mAdapter.sendSetPointOutputRequest((byte)numericUpDownFieldSetPoint.Value, 0x26, regLeader.J1939sa,
                                           last_Message_Received.bus,
                                           regLeader.last_Message_Number, regLeader.last_Message_Milliseconds, mVirtualLog);
      }

      /// <summary>
      /// Same request for the follower's address and message stamps. The bus still comes from
      /// last_Message_Received, which both regulators share.
      /// </summary>
      private void timerFieldSet2_Tick(object sender, EventArgs e) {
         mAdapter.sendSetPointOutputRequest((byte)numericUpDownFieldSetPoint2.Value, 0x26, regFollower.J1939sa,
                                           last_Message_Received.bus,
                                           regFollower.last_Message_Number,
                                           regFollower.last_Message_Milliseconds, mVirtualLog);
      }
      #endregion Set Point

      #region Datalog Download
      /// <summary>
      /// Counts leader datalog messages during an active download. The first message gives the
      /// expected total, every 128th message refreshes the percentage, and reaching the total marks
      /// the last message. datalogDownloadUpdateGauge turns these states into button and dialog
      /// changes.
      /// </summary>
      void datalogDownload(J1939Message msg) {
         //Check to see if we downloading datalog currently
         if (TDDState.INACTIVE == mDatalogState.State ||
             TDDState.DONE == mDatalogState.State ||
             TDDState.TIMEOUT == mDatalogState.State) return;

         // reset the count to 50 since we received a msg
         lock (mDatalogTimeout) {
            // Every accepted message reloads the shared timeout, so traffic for either regulator
            // keeps both downloads from timing out.
            mDatalogTimeout.Counter = 50;
         }
         //now lock on regLeader 
         lock (regLeader) {

            // The size-bearing first message is counted as well, so it is message 1 of the total.
            regLeader.mDataLogMsgs++;

            //the first message has the size of the datalog
            if (1 == regLeader.mDataLogMsgs) {
               // DATA[6] selects the byte order of the 32-bit byte count in DATA[0..3]. When it is
               // zero, DATA[0] is the least significant byte; otherwise DATA[0] is the most
               // significant.
               if (msg.DATA[6] == 0) {
                  regLeader.mMaxDataLogMsgs = msg.DATA[3];
                  regLeader.mMaxDataLogMsgs <<= 8;
                  regLeader.mMaxDataLogMsgs |= msg.DATA[2];
                  regLeader.mMaxDataLogMsgs <<= 8;
                  regLeader.mMaxDataLogMsgs |= msg.DATA[1];
                  regLeader.mMaxDataLogMsgs <<= 8;
                  regLeader.mMaxDataLogMsgs |= msg.DATA[0];
               } else {
                  // Example: the bytes 00 00 02 00 give 0x00020000 = 131072 when DATA[6] is zero,
                  // and 0x00000200 = 512 when read in this order.
                  regLeader.mMaxDataLogMsgs = msg.DATA[0];
                  regLeader.mMaxDataLogMsgs <<= 8;
                  regLeader.mMaxDataLogMsgs |= msg.DATA[1];
                  regLeader.mMaxDataLogMsgs <<= 8;
                  regLeader.mMaxDataLogMsgs |= msg.DATA[2];
                  regLeader.mMaxDataLogMsgs <<= 8;
                  regLeader.mMaxDataLogMsgs |= msg.DATA[3];
               }

               // Converts the byte count to a message count at 8 bytes per message. For example,
               // 131072 / 8 = 16384, while 512 / 8 = 64, which the next line raises to 16384.
               regLeader.mMaxDataLogMsgs = regLeader.mMaxDataLogMsgs / 8; //8bytes
               // Any size below 16384 messages is replaced by 16384, so completion then needs
               // 16384 messages.
               if (regLeader.mMaxDataLogMsgs < 16384) regLeader.mMaxDataLogMsgs = 16384; //make sure size is big enough

               //update the state
               lock (mDatalogTimeout) {
                  // GOT_1ST_MSG makes datalogDownloadUpdateGauge start showing the percentage on
                  // the button.
                  mDatalogState.State = TDDState.GOT_1ST_MSG;
               }
            }
            // update the progress bar
            if (regLeader.mDataLogMsgs % 128 == 0) {
               // Integer percentage, refreshed only every 128 messages. For example, 8192 of 16384
               // gives 819200 / 16384 = 50. Messages still arrive in GOT_LAST_MSG, so the count
               // can pass the total; the cap keeps the display at 100.
               regLeader.mDataLogProgressBar = (regLeader.mDataLogMsgs * 100) / regLeader.mMaxDataLogMsgs;
               if (regLeader.mDataLogProgressBar > 100) regLeader.mDataLogProgressBar = 100;
            }

            // The test is for equality, so only the message whose count hits the total exactly
            // sets GOT_LAST_MSG.
            if (regLeader.mDataLogMsgs == regLeader.mMaxDataLogMsgs) // we got msg count needed
            {
               lock (mDatalogTimeout) {
                  mDatalogState.State = TDDState.GOT_LAST_MSG;
               }
            }
         }
      }

      /// <summary>
      /// Follower copy of datalogDownload, working on regFollower and mDatalogState2. It reloads
      /// the same timeout counter that the leader download uses.
      /// </summary>
      void datalogDownload2(J1939Message msg) {
         //Check to see if we downloading datalog currently
         if (TDDState.INACTIVE == mDatalogState2.State ||
             TDDState.DONE == mDatalogState2.State ||
             TDDState.TIMEOUT == mDatalogState2.State) return;

         // reset the count to 50 since we received a msg
         lock (mDatalogTimeout) {
            mDatalogTimeout.Counter = 50;
         }
         //now lock on regFollwer 
         lock (regFollower) {

            regFollower.mDataLogMsgs++;

            //the first message has the size of the datalog
            if (1 == regFollower.mDataLogMsgs) {
               // Same byte-order rule: when DATA[6] is zero, DATA[0] is the least significant byte
               // of the size.
               if (msg.DATA[6] == 0) {
                  regFollower.mMaxDataLogMsgs = msg.DATA[3];
                  regFollower.mMaxDataLogMsgs <<= 8;
                  regFollower.mMaxDataLogMsgs |= msg.DATA[2];
                  regFollower.mMaxDataLogMsgs <<= 8;
                  regFollower.mMaxDataLogMsgs |= msg.DATA[1];
                  regFollower.mMaxDataLogMsgs <<= 8;
                  regFollower.mMaxDataLogMsgs |= msg.DATA[0];
               } else {
                  regFollower.mMaxDataLogMsgs = msg.DATA[0];
                  regFollower.mMaxDataLogMsgs <<= 8;
                  regFollower.mMaxDataLogMsgs |= msg.DATA[1];
                  regFollower.mMaxDataLogMsgs <<= 8;
                  regFollower.mMaxDataLogMsgs |= msg.DATA[2];
                  regFollower.mMaxDataLogMsgs <<= 8;
                  regFollower.mMaxDataLogMsgs |= msg.DATA[3];
               }

               // Converts bytes to 8-byte messages, with the same 16384 floor as the leader.
               regFollower.mMaxDataLogMsgs = regFollower.mMaxDataLogMsgs / 8; //8bytes
               if (regFollower.mMaxDataLogMsgs < 16384)
                  regFollower.mMaxDataLogMsgs = 16384; //make sure size is big enough

               //update the state
               mDatalogState2.State = TDDState.GOT_1ST_MSG;
            }
            // update the progress bar
            if (regFollower.mDataLogMsgs % 128 == 0) {
               // Same 128-message refresh interval and 100 cap as the leader.
               regFollower.mDataLogProgressBar = (regFollower.mDataLogMsgs * 100) / regFollower.mMaxDataLogMsgs;
               if (regFollower.mDataLogProgressBar > 100) regFollower.mDataLogProgressBar = 100;
            }

            if (regFollower.mDataLogMsgs == regFollower.mMaxDataLogMsgs) // we got msg count needed
            {
               mDatalogState2.State = TDDState.GOT_LAST_MSG;
            }
         }
      }

      /// <summary>
      /// Acts on mDatalogState once per call. GOT_LAST_MSG and DONE take two separate calls: the
      /// first shows 100%, and the second reports completion and restores the buttons.
      /// </summary>
      void datalogDownloadUpdateGauge() {
         uint progressBarVar;

         //is gauge ready for update
         switch (mDatalogState.State) {
            case TDDState.TIMEOUT:
               // The state is reset before the modal box, so a call made while the box is open
               // does not report the timeout again.
               mDatalogState.State = TDDState.INACTIVE;
               MessageBox.Show("Leader datalog download timeout.", Resources.messageboxTitle, MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
               // sent reset
               buttonDLR.BackColor = mButtonDLR_BackColor;
               buttonDLR.ForeColor = mButtonDLR_ForeColor;
               buttonDLR.Text = "Request Data Log";
               // Both download buttons, the snapshot button and the comment button are re-enabled,
               // whichever regulator's download ran.
               buttonDLR.Enabled = true;
               buttonDLR2.Enabled = true;
               buttonSnap.Enabled = true;
               buttonAddComment.Enabled = true;
               break;

            case TDDState.GOT_1ST_MSG:
               progressBarVar = 0;
               lock (regLeader) {
                  // The progress is copied under the regLeader lock, which datalogDownload holds
                  // while writing it.
                  progressBarVar = regLeader.mDataLogProgressBar;
               }

               String s = "Downloading: " + Convert.ToString(progressBarVar) + "%";
               // update the download progress
               buttonDLR.Text = s;
               break;

            case TDDState.GOT_LAST_MSG:
               // 100% is shown now and the state moves to DONE, so completion is reported on the
               // following call.
               buttonDLR.Text = "Downloading: 100%";
               mDatalogState.State = TDDState.DONE;
               break;

            case TDDState.DONE:
               // Reset to INACTIVE before the modal box, as in the timeout case.
               mDatalogState.State = TDDState.INACTIVE;
               mDlEndTime = System.DateTime.Now;
               // The duration is measured from the shared mDlBeginTime. The mm\:ss\.fff format
               // shows only minutes, seconds and milliseconds, so 1:02:05.250 prints as 02:05.250.
               mDlTimeSpan = mDlEndTime.Subtract(mDlBeginTime);
               string N3290_DL_Msg = String.Format("{0} Leader datalog download completed for {1}\n", mDlEndTime.ToString(MyStrings.DTFormat), mDlTimeSpan.ToString(@"mm\:ss\.fff"));
               richTextBoxStatus.AppendText(N3290_DL_Msg);
               MessageBox.Show(N3290_DL_Msg, Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
               buttonDLR.BackColor = mButtonDLR_BackColor;
               buttonDLR.ForeColor = mButtonDLR_ForeColor;
               buttonDLR.Text = "Request Data Log";
               buttonDLR.Enabled = true;
               buttonDLR2.Enabled = true;
               buttonSnap.Enabled = true;
               buttonAddComment.Enabled = true;
               break;
         }
      }
      /// <summary>
      /// Follower version, driven by mDatalogState2 and restoring the saved buttonDLR2 colours. Its
      /// timeout is shown through FlexibleMessageBox with a fixed font and a longer message.
      /// </summary>
      void datalogDownloadUpdateGauge2() {
         uint progressBarVar;
         //is gauge ready for update
         switch (mDatalogState2.State) {
            case TDDState.TIMEOUT:
               mDatalogState2.State = TDDState.INACTIVE;
               // The font is assigned before Show so the timeout text is drawn with it.
               FlexibleMessageBox.FONT = new Font("Source Code Pro", 10.8F);
               FlexibleMessageBox.Show(
                  "Follower datalog download timeout.\nPlease check on your J1939 target device: \n - Filters\n - Source addressess\n - Cables.",
                  TalraLix.Properties.Resources.messageboxTitle, MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
               // sent reset
               buttonDLR2.BackColor = mButtonDLR2_BackColor;
               buttonDLR2.ForeColor = mButtonDLR2_ForeColor;
               buttonDLR2.Text = "Request Data Log";
               buttonDLR.Enabled = true;
               buttonDLR2.Enabled = true;
               buttonSnap.Enabled = true;
               buttonAddComment.Enabled = true;
               break;

            case TDDState.GOT_1ST_MSG:
               progressBarVar = 0;
               // The follower's progress is read under the same regFollower lock that
               // datalogDownload2 holds while writing it.
               lock (regFollower) {
                  progressBarVar = regFollower.mDataLogProgressBar;
               }

               String s = "Downloading: " + Convert.ToString(progressBarVar) + "%";
               // update the download progress
               buttonDLR2.Text = s;
               break;

            case TDDState.GOT_LAST_MSG:
               buttonDLR2.Text = "Downloading: 100%";
               // Same two-step finish as the leader: 100% is shown now, and completion is reported
               // on the next call.
               mDatalogState2.State = TDDState.DONE;
               break;

            case TDDState.DONE:
               mDatalogState2.State = TDDState.INACTIVE;
               mDlEndTime = System.DateTime.Now;
               // Uses the same shared mDlBeginTime and the same mm:ss.fff format as the leader
               // report.
               mDlTimeSpan = mDlEndTime.Subtract(mDlBeginTime);
               string N3290_DL_Msg =
                  $"{mDlEndTime.ToString(MyStrings.DTFormat)} Follower datalog download completed for {mDlTimeSpan.ToString(@"mm\:ss\.fff")}\n";
               richTextBoxStatus.AppendText(N3290_DL_Msg);
               MessageBox.Show(N3290_DL_Msg, Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
               buttonDLR2.BackColor = mButtonDLR2_BackColor;
               buttonDLR2.ForeColor = mButtonDLR2_ForeColor;
               buttonDLR2.Text = "Request Data Log";
               buttonDLR.Enabled = true;
               buttonDLR2.Enabled = true;
               buttonSnap.Enabled = true;
               buttonAddComment.Enabled = true;
               break;
         }
      }


      #endregion Datalog Download
   }
}
