/*
 * Replays a recorded frame log onto the bus from a background worker. Replay copies Main's adapter
 * settings into Adapter and starts the worker with the file path. The worker parses the file with
 * readFrames, connects, sends each frame when its recorded millisecond offset is reached, and
 * reports a running count. The completion handler shows the summary or error and turns Replay back
 * on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Peak.Can.Basic;

namespace TalraLix
{
    /// <summary>
    /// Replays the frames of a .solmedex log onto the bus at their recorded times, through the
    /// adapter chosen on Main.
    /// </summary>
    public class LogPlayer : Form
    {
        private System.ComponentModel.IContainer components = null;
        private TextBox textBoxFile;
        private Button buttonBrowse;
        private Button buttonPlay;
        private Label labelStatus;
        private BackgroundWorker backgroundWorkerPlay;

        public LogPlayer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The frames of a log, with the time of each in ms. Comment and header lines start with
        /// ';'; a frame line reads "number) ms bus type ID - length data...".
        /// </summary>
        internal static List<KeyValuePair<uint, TPCANMsg>> readFrames(string fileName)
        {
            List<KeyValuePair<uint, TPCANMsg>> frames = new List<KeyValuePair<uint, TPCANMsg>>();
            foreach (string line in File.ReadAllLines(fileName))
            {
                if (line.TrimStart().StartsWith(";"))
                    continue;
                string[] fields = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // The dash separates the header fields from the length and data, and at least five
                // fields must come before it. For example, "1) 250 1 Rx 18FFE01A - 2 0A 0B" puts
                // the dash at index 5, giving 250 ms, ID 0x18FFE01A, length 2, and data at indexes
                // 7 and 8.
                int dash = Array.IndexOf(fields, "-");
                uint ms, id;
                byte length;
                // Lines with too few fields, numbers that do not parse, a length over 8, or fewer
                // data bytes than the length are skipped without notice.
                if (dash < 5 || dash + 1 >= fields.Length
                    || !uint.TryParse(fields[1], out ms)
                    || !uint.TryParse(fields[dash - 1], NumberStyles.HexNumber, CultureInfo.InvariantCulture, out id)
                    || !byte.TryParse(fields[dash + 1], out length)
                    || length > 8 || dash + 1 + length >= fields.Length)
                    continue;
                // Every frame is sent with an extended 29-bit ID, and the unused data bytes stay
                // zero.
                TPCANMsg msg = new TPCANMsg { ID = id, LEN = length, MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED, DATA = new byte[8] };
                for (int i = 0; i < length; i++)
                    msg.DATA[i] = byte.Parse(fields[dash + 2 + i], NumberStyles.HexNumber);
                frames.Add(new KeyValuePair<uint, TPCANMsg>(ms, msg));
            }
            return frames;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Data logs (*.solmedex)|*.solmedex" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    textBoxFile.Text = dialog.FileName;
            }
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            // Clicks while a replay runs, or with a path that does not exist, do nothing.
            if (backgroundWorkerPlay.IsBusy || !File.Exists(textBoxFile.Text))
                return;
            // Adapter's static type and bit rate are set from the user's settings here, on the UI
            // thread, before the worker creates its Adapter.
            Adapter.mAdapterType = Main.userInfo.mAdapterType;
            Adapter.mBaudrate = Main.userInfo.mBaudrate;
            buttonPlay.Enabled = false;
            backgroundWorkerPlay.RunWorkerAsync(textBoxFile.Text);
        }

        private void backgroundWorkerPlay_DoWork(object sender, DoWorkEventArgs e)
        {
            List<KeyValuePair<uint, TPCANMsg>> frames = readFrames((string)e.Argument);
            Adapter adapter = new Adapter();
            string status;
            if (!adapter.connectSession(out status))
            {
                e.Result = status;
                return;
            }
            DateTime start = DateTime.Now;
            int sent = 0;
            foreach (KeyValuePair<uint, TPCANMsg> frame in frames)
            {
                // Cancellation is checked only between frames, so it waits out any sleep already
                // in progress.
                if (backgroundWorkerPlay.CancellationPending)
                    break;
                // Times are offsets from playback start, not gaps between frames. A frame logged
                // at 250 ms, with 180 ms already passed, waits 70 ms; a frame that is already late
                // is sent at once.
                int wait = (int)(frame.Key - (DateTime.Now - start).TotalMilliseconds);
                if (wait > 0)
                    Thread.Sleep(wait);
                if (adapter.sendCANmsg(frame.Value))
                    sent++;
                backgroundWorkerPlay.ReportProgress(0, sent);
            }
            adapter.disconnectSession();
            e.Result = string.Format("{0} of {1} frames sent.", sent, frames.Count);
        }

        private void backgroundWorkerPlay_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            labelStatus.Text = "Frames sent: " + e.UserState;
        }

        private void backgroundWorkerPlay_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            labelStatus.Text = e.Error != null ? e.Error.Message : (string)e.Result;
            buttonPlay.Enabled = true;
        }

        private void LogPlayer_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the form only requests cancellation and does not wait for the worker to
            // stop.
            backgroundWorkerPlay.CancelAsync();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.labelStatus = new System.Windows.Forms.Label();
            this.backgroundWorkerPlay = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(12, 14);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(380, 22);
            this.textBoxFile.TabIndex = 0;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(398, 10);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(90, 30);
            this.buttonBrowse.TabIndex = 1;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // buttonPlay
            // 
            this.buttonPlay.Location = new System.Drawing.Point(398, 48);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.Size = new System.Drawing.Size(90, 30);
            this.buttonPlay.TabIndex = 2;
            this.buttonPlay.Text = "Replay";
            this.buttonPlay.UseVisualStyleBackColor = true;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(12, 52);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(380, 23);
            this.labelStatus.TabIndex = 3;
            this.labelStatus.Text = "Choose a data log to replay.";
            // 
            // backgroundWorkerPlay
            // 
            this.backgroundWorkerPlay.WorkerReportsProgress = true;
            this.backgroundWorkerPlay.WorkerSupportsCancellation = true;
            this.backgroundWorkerPlay.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerPlay_DoWork);
            this.backgroundWorkerPlay.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerPlay_ProgressChanged);
            this.backgroundWorkerPlay.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerPlay_RunWorkerCompleted);
            // 
            // LogPlayer
            // 
            this.ClientSize = new System.Drawing.Size(500, 90);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.buttonPlay);
            this.Controls.Add(this.labelStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LogPlayer";
            this.Text = "Log Player";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogPlayer_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
