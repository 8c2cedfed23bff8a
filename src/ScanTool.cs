/*
 * Runs a ten-second scan of a CAN bus from a form. A button click picks the adapter type, connects
 * a session, starts two UI timers and launches a background reader. The reader fetches one message
 * per run on a worker thread. Its completion handler runs on the UI thread, prints that message
 * and starts the reader again, so messages are read one at a time in a loop. The one-second scan
 * timer advances the progress bar and, after ten ticks, cancels the reader, stops both timers and
 * disconnects, while the two-second rate timer turns the adapter's message count into rate and
 * load figures. A close request that arrives while the reader is busy is held back by a flag until
 * the current read returns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Media;


namespace TalraLix
{
    public partial class ScanTool : Form
    {   
        //----------------------------------------------
        // global vars
        private int scanTicks = 0;
        private DataTable myDT = UniversalDataStructure.GetDataTable();
        private BackgroundWorker msgReader = new BackgroundWorker() { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        private System.Media.SoundPlayer myClick = new System.Media.SoundPlayer(Properties.Resources.click1);
        public string userAdapterType = "PCAN";
        private string myFileName = string.Empty;
        private string myFilePath = string.Empty;
        // adapter related vars
        private AdapterMini myAdapter = new AdapterMini();
        /// <summary>
        /// Adapter message count at the last rate tick where it had changed; the difference from
        /// the current count is the number of messages in the interval.
        /// </summary>
        private uint LastRateMessageCount = 0;
        private double MessagePerSecond = 0;
        private double NetworkLoad = 0;
        /// <summary>
        /// Set only when a close is refused because the reader is busy; the completion handler
        /// checks it to call Close instead of starting another read.
        /// </summary>
        private bool IsClosing = false; // ugly, but it works.
        //----------------------- < Form_Load > ----------------------
        // Do things when form first loads....
        //------------------------------------------------------------
        public ScanTool()
        {
            InitializeComponent();

            // The worker is created on the UI thread and started from the click handler there, so
            // ProgressChanged and RunWorkerCompleted run on the UI thread and may touch controls,
            // while DoWork runs on a pool thread.
            msgReader.DoWork += new DoWorkEventHandler(msgReader_OnDoWork);
            msgReader.ProgressChanged += new ProgressChangedEventHandler(msgReader_OnProgressChanged);
            msgReader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(msgReader_OnRunWorkerCompleted);
            msgReader.WorkerReportsProgress = true;
            msgReader.WorkerSupportsCancellation = true;

        }
        private void ScanTool_Load(object sender, EventArgs e)
        {

        }
        private void timerScan_Tick(object sender, EventArgs e)
        {
            // With a 1000 ms interval, ten increments take ten seconds and move the bar through
            // 10, 20, ... 100, which is the progress bar's default maximum; the eleventh tick ends
            // the scan.
            if (scanTicks >= 10) //Stop scan after 10 seconds.
            {
                // CancelAsync only raises CancellationPending, so a read already in progress still
                // finishes.
                msgReader.CancelAsync();
                TimerRate.Stop();
                TimerRate.Enabled = false;
                timerScan.Stop();
                timerScan.Enabled = false;
                richTextBoxStatus.AppendText("    disconnecting..." + Environment.NewLine);
                myAdapter.disconnectSession();
                btnScan.Enabled = true;
                labelScanStatus.Text = "Scan completed " + DateTime.Now.ToString();
                richTextBoxStatus.AppendText("Scan completed " + DateTime.Now + ";" + Environment.NewLine);
            }   
            else
            {
                scanTicks++;
                progressBarScan.Value = 10 * scanTicks;
            }
        }
        private void btnScan_Click(object sender, EventArgs e)
        {
            myClick.Play();
            Cursor.Current = Cursors.WaitCursor;
            // Counters and the bar are reset before the timers start, so the ten-second window is
            // measured from this click.
            scanTicks = 0;
            progressBarScan.Value = 0;
            labelScanStatus.Text = "Scan initiated...";
            myAdapter.StartTime = System.DateTime.Now;
            richTextBoxStatus.AppendText("Scan initiated " + System.DateTime.Now + "... " + Environment.NewLine);
            timerScan.Enabled = true;
            timerScan.Start();
            TimerRate.Enabled = true;
            TimerRate.Start();
            btnScan.Enabled = false;
            // Any value other than "PCAN" picks the RP1210 adapter.
            if (userAdapterType == "PCAN")
                myAdapter.mAdapterType = CAN_ADAPTER.CAN_ADAPTER_PEAK_USB;
            else
                myAdapter.mAdapterType = CAN_ADAPTER.CAN_ADAPTER_RP1210;

            // The outcome of connectSession decides whether the rate timer stays enabled, but the
            // reader is started either way.
            myAdapter.findFirstWorkingAdapter();
            if (myAdapter.connectSession())
            {
                richTextBoxStatus.AppendText("    searching for active CAN to USB Adapter..." + Environment.NewLine);
                richTextBoxStatus.AppendText("    found " + myAdapter.mVendor + Environment.NewLine);
                richTextBoxStatus.AppendText("       " + myAdapter.mVersion + Environment.NewLine);
                TimerRate.Enabled = true;
            }
            else
            {
                richTextBoxStatus.AppendText("Unable to find an active CAN to USB Adapter..." + Environment.NewLine);
                richTextBoxStatus.AppendText("    - make sure the appropriate vendor drivers are loaded for your adapter" + Environment.NewLine);
                richTextBoxStatus.AppendText("    - make sure vehicle ignition is on" + Environment.NewLine);
                richTextBoxStatus.AppendText("    - check that your J1939 cable is connected" + Environment.NewLine);
                richTextBoxStatus.AppendText("    - use properly terminated cable unless tapping an existing vehicle network" + Environment.NewLine);
                TimerRate.Enabled = false;
            }
            richTextBoxStatus.AppendText("    waiting for messages..." + Environment.NewLine);
            // Calling RunWorkerAsync on a busy worker throws InvalidOperationException, so the
            // loop is started only when no read is in flight.
            if (!msgReader.IsBusy)
                msgReader.RunWorkerAsync();
        }
        private void msgReader_OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            object UserState = e.UserState;
            int ProgressPercentage = e.ProgressPercentage;
        }
        protected void msgReader_OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Result is read only on this branch, because reading it after a failed run throws
            // instead of returning a value.
            if ((!e.Cancelled) && (e.Error == null))
            {
                J1939Message msg = (J1939Message)e.Result;
                if (msg.dataLength > 0)
                {
                    string tmpdatastring = string.Empty;
                    string tmpmsgstring = string.Empty;

                    // Each byte becomes two uppercase hex digits and a space; for example, a
                    // length of 3 with bytes 0x01, 0xAB and 0xFF gives "01 AB FF ".
                    for (int i = 0; i < msg.dataLength; i++)
                        tmpdatastring = tmpdatastring + String.Format("{0:X2} ", msg.DATA[i]);
                    tmpmsgstring = msg.number.ToString() + " ";
                    // The line holds the number, the milliseconds, "Rx", the ID as eight hex
                    // digits, the length and the data; an ID of 0x18FEF100 prints as "18FEF100".
                    tmpmsgstring = tmpmsgstring + msg.Milliseconds.ToString() + " Rx " + msg.ID.ToString("X8") + " " + msg.dataLength + " " + tmpdatastring;
                    richTextBoxStatus.AppendText("    " + tmpmsgstring + Environment.NewLine);

                    try
                    {
                    }
                    catch (Exception err)
                    {
                        richTextBoxStatus.AppendText(err.Message.ToString() + Environment.NewLine);
                    }
                }
            }
            else
                if (e.Cancelled == true)
                {
                    richTextBoxStatus.AppendText("    ending scan..." + Environment.NewLine);
                }
                else
                {
                    richTextBoxStatus.AppendText("Read Message Error" + Environment.NewLine);
                }

            // Each worker run reads one message, and restarting here keeps the loop going. When a
            // close is pending, Close re-enters FormClosing, which now finds the worker idle.
            if (IsClosing)
                Close();
            else
                msgReader.RunWorkerAsync();
        }
        private void msgReader_OnDoWork(object sender, DoWorkEventArgs e)
        {

            J1939Message thisMessage = new J1939Message();
            BackgroundWorker worker = (BackgroundWorker)sender;
            // Cancellation is checked before the blocking read. Setting e.Cancel makes the
            // completion handler take its cancelled branch and skip the empty message.
            if (!(worker.CancellationPending == true))
            {
                thisMessage = myAdapter.readMessage();
            }
            else
            {
                e.Cancel = true;
            }

            e.Result = thisMessage;
        }
        private void ScanTool_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The close is cancelled for now and the request is remembered. The completion
                // handler closes the form once the read returns.
                if (msgReader.IsBusy)
                {
                    msgReader.CancelAsync();
                    IsClosing = true;
                    e.Cancel = true;
                    return;
                }

                // If disposing or disconnecting throws, the catch reports it, and the form still
                // closes because e.Cancel stays false.
                msgReader.Dispose();
                myAdapter.disconnectSession();
                richTextBoxStatus.AppendText("Disconnected from " + myAdapter.mVendor + Environment.NewLine);
            }
            catch
            {
                string sTitle = string.Empty;
                string sMessage = "Failed to disconnect from adapter " + myAdapter.mVendor + ".";
                richTextBoxStatus.AppendText("Failed to disconnect from adapter " + myAdapter.mVendor + Environment.NewLine);
                MessageBox.Show(sMessage, sTitle);
            }

            Cursor.Current = Cursors.Default;

        }
        private void TimerRate_Tick(object sender, EventArgs e)
        {
            // store rate data in variables

            if (myAdapter.MessageCount - LastRateMessageCount != 0)
            {
                // Integer arithmetic gives 2000 / 1000 = 2, so a count rise of 3000 between ticks
                // gives 1500 msgs/sec.
                MessagePerSecond = (myAdapter.MessageCount - LastRateMessageCount) / (TimerRate.Interval / 1000);
                // Load is the rate as a percentage of 1633; for example, 1500 msgs/sec gives about
                // 91.86 %.
                NetworkLoad = 100 * (MessagePerSecond / 1633);
                // report the rate in the text area...
                richTextBoxStatus.AppendText("    " + ((int)MessagePerSecond).ToString("#,###,###") + " msgs/sec" + Environment.NewLine);
                richTextBoxStatus.AppendText("    " + Math.Round(NetworkLoad, 2).ToString() + " % network load" + Environment.NewLine);
                // The baseline moves only when the count changed, since an unchanged count leaves
                // the difference at zero anyway.
                LastRateMessageCount = myAdapter.MessageCount;
            }
            else
            {
                richTextBoxStatus.AppendText("    0 msgs/sec" + Environment.NewLine);
                richTextBoxStatus.AppendText("    0 % network load" + Environment.NewLine);
            }
        }
    } // end ScanTool class
} // end TalraLix namespace
