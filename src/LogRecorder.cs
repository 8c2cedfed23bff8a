/*
 * Records network traffic from a CAN adapter and saves it to a log file. On Load the form fills a
 * device list, names a file under Documents, connects the adapter, writes a text header to the
 * file and starts msgReader. msgReader reads one message per run: DoWork reads on a worker thread,
 * and RunWorkerCompleted shows the message, updates the counters, adds it to myVirtualLog and
 * starts the worker again. Closing takes two passes: the first cancels the busy reader and sets
 * IsClosing, and the completion handler then calls Close again so the second pass can save
 * myVirtualLog to myFilePath and disconnect. TimerRate computes the rate and load from the
 * adapter's MessageCount, and the Send button records a data log request in the virtual log.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using SOLMEDEX_Controls;
using System.Runtime.CompilerServices;

namespace TalraLix
{
    public partial class LogRecorder : Form 
    {
        /// <summary>
        /// The caller sets these before the form loads. userFacility and userVehicle form the file
        /// name, all of them go into the header, and userSelectedDeviceName preselects the device
        /// box.
        /// </summary>
        public string 
            userFacility            = String.Empty,
            userVehicle             = String.Empty,
            userMake                = String.Empty,
            userModel               = String.Empty,
            userTechnician          = String.Empty,
            userComment             = String.Empty,
            userSelectedDeviceName  = String.Empty;
        /// <summary>
        /// Goes into the "Channel=" part of the adapter's ConnectProtocol string.
        /// </summary>
        public int
            userChannelConnect      = 1;

        /// <summary>
        /// Adapter message count at the last timer tick that saw traffic; ticks without traffic
        /// leave it unchanged.
        /// </summary>
        private UInt32 LastRateMessageCount;
        /// <summary>
        /// Set when a close is requested while the reader is busy, so the completion handler closes
        /// the form instead of starting another read.
        /// </summary>
        private bool IsClosing;

        /// <summary>
        /// Set by createDataFile; the header is appended to myFilePath and the virtual log is saved
        /// to the same path on close.
        /// </summary>
        private string 
            myFileName = String.Empty,
            myFilePath = String.Empty;
        /// <summary>
        /// Holds received and sent messages in memory; it is written out only in FormClosing.
        /// </summary>
        private VirtualDataLog 
            myVirtualLog = new VirtualDataLog();
        private AdapterMini 
            myAdapter    = new AdapterMini();
        /// <summary>
        /// msgReader does one read per run, and the completion handler restarts it to form a
        /// continuous loop.
        /// </summary>
        private BackgroundWorker
            msgReader    = new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true },
            msgWriter    = new BackgroundWorker();
        // ==========================================
        public LogRecorder() 
        {
            // Creates the controls and wires Load, FormClosing, the timer and the button, so it
            // runs before anything touches them.
            InitializeComponent();
            // Background Workers ============================
            msgReader.DoWork               += new DoWorkEventHandler(msgReader_OnDoWork);
            msgReader.ProgressChanged      += new ProgressChangedEventHandler(msgReader_OnProgressChanged);
            // The form's UI thread starts the worker, so this handler runs on that thread and can
            // update controls directly.
            msgReader.RunWorkerCompleted   += new RunWorkerCompletedEventHandler(msgReader_OnRunWorkerCompleted);
            msgReader.WorkerReportsProgress = true;
            msgReader.WorkerSupportsCancellation = true;
           
            msgWriter.DoWork               += new DoWorkEventHandler(msgWriter_OnDoWork);
        }
        // --------------------------------------------------------------------
        private void LogRecorder_Load(object sender, EventArgs e)
        {
            textBoxMessageCount.Text = "0";
            textBoxSessionTime.Text = "0";
            richTextBoxStatus.AppendText("Initializing...\n");
            Cursor.Current = Cursors.WaitCursor;

            // Maps device IDs to names; only the names go into the combo box.
            Dictionary<UInt32, String> deviceDictionary = Translate.listDeviceIDs();

            // Alphebetical Sorting of the Combobox
            comboBoxRegulator.Items.Add("");
            // Entries are sorted by name, not by ID, after a blank first entry that stands for no
            // device.
            foreach (KeyValuePair<UInt32, String> device in from key in deviceDictionary orderby key.Value select key)
            {
                comboBoxRegulator.Items.Add(device.Value);
            }
            // Start Network Data Recorder 
            myAdapter.ConnectProtocol = "J1939:Baud=Auto,Channel=" + userChannelConnect.ToString();
            // Set before createDataFile because the file name carries this time; the header and
            // the session minutes also count from it.
            myAdapter.StartTime = DateTime.Now;
            textBoxStartTime.Text = myAdapter.StartTime.ToShortTimeString();
            // createDataFile has already shown an error box, so the form closes before any adapter
            // work.
            if (!createDataFile())
            {
                this.Close();
                return;
            }
            richTextBoxStatus.AppendText("Data file created...\n");
            myAdapter.mAdapterType = Main.userInfo.mAdapterType;
            myAdapter.mBaudrate = Main.userInfo.mBaudrate;
            myAdapter.findFirstWorkingAdapter();
            if (!String.IsNullOrWhiteSpace(userSelectedDeviceName))
            {
                // Preselects the device the caller passed in and picks the first address entry,
                // "0x1A".
                comboBoxRegulator.SelectedText = userSelectedDeviceName;
                comboBoxAddress.SelectedIndex = 0;
            }
            // Connect Adapter session =================================
            if (myAdapter.connectSession())
            {
                richTextBoxStatus.AppendText("Adapter...\n");
                richTextBoxStatus.AppendText(myAdapter.mVendor + Environment.NewLine);
                richTextBoxStatus.AppendText(myAdapter.mVersion + Environment.NewLine);
                // A numeric baud rate is shown only for the PEAK USB type; the header uses the
                // same rule.
                if (myAdapter.mAdapterType == CAN_ADAPTER.CAN_ADAPTER_PEAK_USB)
                {
                    richTextBoxStatus.AppendText((myAdapter.mBaudrate).ToString() + Environment.NewLine);
                }
                else
                {
                    richTextBoxStatus.AppendText("Baud = Auto\n");
                }
                // The rate timer runs only with a connected session. After a failed connect, the
                // header is still written and the reader still starts.
                TimerRate.Enabled = true;
            }
            else
            {
                richTextBoxStatus.AppendText("Failed to connect to an Adapter...\n");
                TimerRate.Enabled = false;
            }
            // The header comes after the connect so its vendor and version lines carry the
            // adapter's values.
            if (!InsertDataFileHeader())
            {
                this.Close();
            }
            // Starts the first read; from here on, each completion starts the next.
            msgReader.RunWorkerAsync();
            Cursor.Current = Cursors.Default;
        }
        // --------------------------------------------------------------------
        private void msgReader_OnProgressChanged(Object sender, ProgressChangedEventArgs e)
        {
        }
        // --------------------------------------------------------------------
        protected void msgReader_OnRunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // Result is read only when the run was neither cancelled nor failed. A cancelled run
            // sets e.Cancel, and reading Result then would throw.
            if ((!e.Cancelled) && (e.Error == null))
            {
                J1939Message recvMsg = (J1939Message)e.Result;
                // Zero-length messages are neither shown nor logged, but the read loop still
                // continues below.
                if (recvMsg.dataLength > 0)
                {
                    string strBuffer = string.Empty;
                    string startTime = string.Empty;
                    for (int i = 0; i < recvMsg.dataLength; i++)
                    {
                        strBuffer += String.Format("{0:X2} ", recvMsg.DATA[i]);
                    }
                    String sStatus;
                    // Builds lines such as number 12, Milliseconds 3450, ID 0x18FEF100 with data
                    // 01 A2 FF: "12 3450 Rx 18FEF100 3 01 A2 FF ".
                    startTime = recvMsg.number.ToString() + " ";
                    String RxDL = " Rx ";
                    // Messages with PGN 0xFFCC are labelled DL, and their Type is changed before
                    // they go into the virtual log.
                    if (recvMsg.PGN == 0xFFCC)
                    {
                        RxDL = " DL ";
                        recvMsg.Type = CAN_MsgType.DL;
                    }
                    sStatus = startTime + recvMsg.Milliseconds.ToString() + RxDL + recvMsg.ID.ToString("X8") + " " + recvMsg.dataLength.ToString() + " " + strBuffer;
                    richTextBoxStatus.AppendText(sStatus + Environment.NewLine);
                    textBoxMessageCount.Text = myAdapter.MessageCount.ToString();
                    // TimeSpan.Minutes is only the minutes part (0–59), so 1 h 15 min of session
                    // shows 15.
                    textBoxSessionTime.Text = (DateTime.Now - myAdapter.StartTime).Minutes.ToString();
                    try
                    {
                        // A failure to store the message is reported in the status box and does
                        // not stop the read loop.
                        myVirtualLog.AddMessage(recvMsg);
                    }
                    catch (System.Exception ex)
                    {
                        richTextBoxStatus.AppendText(ex.Message.ToString() + Environment.NewLine);
                    }
                }
            }
            else if (!e.Cancelled)
            {
                // Read errors are reported and the loop keeps running; a cancelled run prints
                // nothing.
                richTextBoxStatus.AppendText("Read Message Error\n");
            }
            // When closing, no new read starts, and Close runs FormClosing again with the worker
            // no longer busy.
            if (IsClosing)
                Close();
            else msgReader.RunWorkerAsync();
        }
        // --------------------------------------------------------------------
        private void msgReader_OnDoWork(Object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread, so it touches no controls. When cancellation is pending it
            // hands back an empty message and marks the run cancelled.
            J1939Message recvMessage = new J1939Message();
            if (!((BackgroundWorker)sender).CancellationPending)
            {
                recvMessage = myAdapter.readMessage();
            }
            else
            {
                e.Cancel = true;
            }
            e.Result = recvMessage;
        }
        // --------------------------------------------------------------------
        private void msgWriter_OnDoWork(Object sender, DoWorkEventArgs e)
        {
            // Same read-or-cancel logic as msgReader_OnDoWork.
            J1939Message recvMessage = new J1939Message();
            if (!((BackgroundWorker)sender).CancellationPending)
            {
                recvMessage = myAdapter.readMessage();
            }
            else
            {
                e.Cancel = true;
            }
            e.Result = recvMessage;
        }
       
        // ********************************************************************
        private bool createDataFile()
        {
            try
            {
                // The name joins facility, vehicle and a yyyyMMdd-HHmmss stamp of the start time,
                // with ScrubFileName applied to the whole string.
                myFileName = Util.ScrubFileName(userFacility + ' ' + userVehicle + ' ' + myAdapter.StartTime.ToString("yyyyMMdd-HHmmss"));
                this.Text = "Network Data Recorder - " + myFileName;
                string sDirPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                // The log folder sits under the user's Documents folder and is created on first
                // use.
                if (!Directory.Exists(sDirPath + @"\SOLMEDEX Data Logs"))
                {
                    Directory.CreateDirectory(sDirPath + @"\SOLMEDEX Data Logs");
                }
                // Only the path is fixed here; the file itself first appears when
                // InsertDataFileHeader opens it in append mode.
                myFilePath = sDirPath + @"\SOLMEDEX Data Logs" + @"\" + myFileName + ".solmedex";
                return true;
            }
            catch (Exception e)
            {
                // Any failure shows an error box and returns false, which makes Load close the
                // form.
                string caption = "Unable to create a Data Log file in Documents folder.";
                string message = @"Error creating SOLMEDEX Data Log directory in MyDocuments." + Environment.NewLine + @"    " + e.ToString();
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        // ********************************************************************
        public bool InsertDataFileHeader()
        {
            try
            {
                // Obtain the name of the running application to place in the header.
                string sProductName = Assembly.GetExecutingAssembly().GetName().Name;
                // Obtain the version of the running application to place in the header.
                string sProductVersion = Properties.Resources.softwareVersion;
                // Obtain the producer of the running application to place in the header.
                string sProductOwner = ((AssemblyCompanyAttribute)AssemblyCompanyAttribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),
                   typeof(AssemblyCompanyAttribute), false)).Company;
                // Append mode: if the same path already exists, this header is added to its end
                // instead of replacing it.
                using (StreamWriter sw = new StreamWriter(myFilePath, true))
                {
                    sw.WriteLine(@";");
                    sw.WriteLine(@"; " + sProductName);
                    sw.WriteLine(@"; " + sProductVersion);
                    sw.WriteLine(@"; " + sProductOwner);
                    sw.WriteLine(@"; Copyright (C) " + DateTime.Now.ToString("yyyy"));
                    sw.WriteLine(@"; ");
                    sw.WriteLine(@"; Network Data Recorder: " + myFileName );
                    sw.WriteLine(@"; ");
                    sw.WriteLine(@"; ");
                    sw.WriteLine(@"; Facility: " + userFacility);
                    sw.WriteLine(@"; Vehicle ID: " + userVehicle);
                    sw.WriteLine(@"; Make: " + userMake);
                    sw.WriteLine(@"; Model: " + userModel);
                    sw.WriteLine(@"; Technician: " + userTechnician);
                    sw.WriteLine(@"; Comment: " + userComment);
                    sw.WriteLine(@";");
                    sw.WriteLine(@";");
                    sw.WriteLine(@"; Vendor: " + myAdapter.mVendor);
                    sw.WriteLine(@"; Adapter: " + myAdapter.mVersion);
                    // Numeric baud rate only for the PEAK USB type; other types are recorded as
                    // Auto.
                    if(myAdapter.mAdapterType == CAN_ADAPTER.CAN_ADAPTER_PEAK_USB)
                    {
                    sw.WriteLine(@"; Baud Rate: " + (myAdapter.mBaudrate).ToString());
                    }
                    else
                    {
                        sw.WriteLine(@"; Baud Rate: " + "Auto");
                    }
                    sw.WriteLine(@";");
                    sw.WriteLine(@";");
                    // Twelve-hour clock with fractional seconds and an AM/PM marker.
                    sw.WriteLine(@"; Session started: " + myAdapter.StartTime.ToString("MM/dd/yy hh:mm:ss.ffff tt "));
                    sw.WriteLine(@";");
                    sw.WriteLine(@";");
                    sw.WriteLine(@"; ---------------------------------------------------------------");
                }
                return true;
            }
            catch (Exception e)
            {
                // Shows the same message as createDataFile, although here the failure is in
                // writing the header.
                string caption = "Unable to create a Data Log file in Documents folder.";
                string message = @"Error creating SOLMEDEX Data Log directory in MyDocuments." + Environment.NewLine + @"    " + e.ToString();
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        // --------------------------------------------------------------------
        private void LogRecorder_FormClosing(Object sender, FormClosingEventArgs e)
        {
            try
            {
                // CancelAsync only raises a flag, so a read already in progress finishes first.
                // The close is cancelled for now and is retried from the completion handler.
                if (msgReader.IsBusy)
                {
                    msgReader.CancelAsync();
                    IsClosing = true;
                    e.Cancel = true;
                    return;
                }
                // Second pass: the reader is idle, so the log is saved before the worker is
                // disposed and the adapter disconnected.
                myVirtualLog.SaveToFile(myFilePath);
                msgReader.Dispose();
                myAdapter.disconnectSession();
                richTextBoxStatus.AppendText("Disconnected from " + myAdapter.mVendor + Environment.NewLine);
            }
            catch
            {
                // A failure in saving or disconnecting is only reported; e.Cancel stays false, so
                // the form still closes.
                string caption = string.Empty;
                string message = "Failed to disconnect from adapter " + myAdapter.mVendor + ".";
                richTextBoxStatus.AppendText("Failed to disconnect from adapter " + myAdapter.mVendor + Environment.NewLine);
                MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached on the final pass only, whether the shutdown succeeded or failed.
            Main.myRecorderOn = false;
            Cursor.Current = Cursors.Default;
        }
        // --------------------------------------------------------------------
        private void TimerRate_Tick(object sender, EventArgs e)
        {
            // Integer math: with a 2000 ms Interval, a count rising from 1000 to 4001 gives 3001 /
            // 2 = 1500 msg/s. Load is then 100 × 1500 / 1633 ≈ 91.86 %. Interval / 1000 is integer
            // division, so Interval must be at least 1000 ms.
            if ((myAdapter.MessageCount - LastRateMessageCount) > 0)
            {
                Double dRate = ((UInt64)(myAdapter.MessageCount - LastRateMessageCount) / (UInt64)(TimerRate.Interval / 1000));
                Double dTemp = (Double)100 * (Double)((Double)dRate / (Double)1633);
                // The grouping format shows 1500 as "1,500".
                textBoxRate.Text = ((int)dRate).ToString("#,###,###");
                textBoxLoad.Text = Math.Round(dTemp,2).ToString();
                // Updated only when there was traffic, so the next difference counts from here.
                LastRateMessageCount = myAdapter.MessageCount;
            }
            else
            {
                // With no new messages since the last update, both fields show n/a.
                textBoxRate.Text = "n/a";
                textBoxLoad.Text = "n/a";
            }
        }
        // --------------------------------------------------------------------
        private void buttonSendDLRequest_Click(object sender, EventArgs e)
        {
            try
            {
                J1939Message sendMsg = new J1939Message();
                sendMsg.number = 0;         // Transmit messages are assigned an an ID of 0 
                sendMsg.Type = CAN_MsgType.Tx;
                // Fixed extended identifier used for every request.
                sendMsg.ID = 0x18FFC9FA;
                sendMsg.dataLength = 8;
                // Base-16 conversion accepts the "0x" prefix, so "0x1A" becomes 26; text that
                // isn't a hex byte throws and is caught below.
                Byte sourceAddress = Convert.ToByte(comboBoxAddress.Text, 16); // Source address of Diagnostic Tool;
                UInt32 destDeviceID = Devices.findDeviceID(comboBoxRegulator.Text);
                sendMsg.DATA = new byte[8];
                sendMsg.DATA[0] = sourceAddress;
                // Bytes 1–4 hold the device ID low byte first: 0x12345678 becomes 78 56 34 12.
                sendMsg.DATA[1] = (byte)destDeviceID;
                sendMsg.DATA[2] = (byte)(destDeviceID >> 8);
                sendMsg.DATA[3] = (byte)(destDeviceID >> 16);
                sendMsg.DATA[4] = (byte)(destDeviceID >> 24);
                sendMsg.DATA[5] = 0xFF; // Signifies this is a request for a Data Log
                sendMsg.DATA[6] = 0xFF;
                sendMsg.DATA[7] = 0xFF;
                // The adapter builds its own request from the ID and address; sendMsg is not
                // passed to it and serves only as the record in the virtual log.
                myAdapter.sendDeviceDataLogRequest(destDeviceID, sourceAddress);
                myVirtualLog.AddMessage(sendMsg);

            }
            catch 
            {
                // Any failure, such as a bad address text, an ID lookup error or a send error,
                // ends up in this one message.
                richTextBoxStatus.AppendText("Failed to send Request Data Log command.\n");
            }
        }
    }
}
