/*
 * Runs the dashboard's event handlers for a two-regulator CAN session: a background read loop, UI
 * buttons, snapshots and reset commands. The read loop pulls J1939 messages from the adapter,
 * sorts them by source address to the leader or follower regulator, and logs and counts each one.
 * It also passes one PGN to the matching datalog download routine. The download buttons move the
 * shared mDatalogState/mDatalogState2 out of AVAILABLE, and that is what lets the read loop stop
 * sleeping during a download. Every command sent from here is also written to mVirtualLog as a Tx
 * record, so the session log holds both directions.
 */
#region using
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.ComponentModel;
using Peak.Can.Basic;
#endregion

namespace TalraLix
{
    public partial class Dashboard_N3280 : Form
    {
        #region CAN read processing

        /// <summary>
        /// This function reads all CAN device messages from the CAN Rx.FIFO.
        /// </summary>
        private void backgroundWorkerRead_DoWork(object sender, DoWorkEventArgs e)
        {
            // The cast has no null check, so this handler must only be attached to a
            // BackgroundWorker's DoWork event.
            BackgroundWorker worker = sender as BackgroundWorker;

            // Loops until CancelAsync is requested. Each pass reads at most one message, so a
            // single pass does nothing more when the FIFO is empty.
            while (!worker.CancellationPending)
            {
                // Sleeps 10 ms only when neither regulator is mid-download and the adapter's
                // current message number is 0. During a download the loop spins without pausing so
                // datalog frames are drained quickly. The >= test relies on DOWNLOAD_DONE and
                // later states following the in-progress states in the TDDState ordering.
                if (mDatalogState.State == TDDState.READY ||
                    mDatalogState.State >= TDDState.DOWNLOAD_DONE)
                    if (mDatalogState2.State == TDDState.READY ||
                        mDatalogState2.State >= TDDState.DOWNLOAD_DONE)
                        if (mAdapter.mMsg.number == 0) Thread.Sleep(10);

                // A returned number of 0 means nothing was read, and the rest of the pass is
                // skipped.
                J1939Message receivedMessage = mAdapter.readMessage();

                if (receivedMessage.number > 0)
                {
                    try
                    {
                        // Messages are routed by J1939 source address. A message whose source
                        // matches neither regulator is read and then dropped without being counted
                        // or logged.
                        if (receivedMessage.Src == regLeader.J1939sa)
                        {
                            // The per-regulator total, last message and translated values are
                            // updated before logging, so anything reading regLeader afterwards
                            // sees this message.
                            regLeader.mRxTotalMsgs += 1;
                            regLeader.mLastMsg = receivedMessage;
                            regLeader.TranslateJ1939Message(receivedMessage);
                            mVirtualLog.AddMessage(receivedMessage);
                            // Slot 0 of mRxMsgPerSecond counts leader traffic and slot 1 counts
                            // follower traffic.
                            mRxMsgPerSecond[0]++;
                            // Only this PGN is forwarded to the leader's datalog download routine.
                            // All other messages are only translated and logged.
                            if (65484u == receivedMessage.PGN)
                            {
                                datalogDownload(receivedMessage);
                            }
                        }

                        else if (receivedMessage.Src == regFollower.J1939sa)
                        {
                            // Mirrors the leader branch, but updates regFollower, counts in slot 1
                            // and forwards the PGN to datalogDownload2.
                            regFollower.mRxTotalMsgs += 1;
                            regFollower.mLastMsg = receivedMessage;
                            regFollower.TranslateJ1939Message(receivedMessage);
                            mVirtualLog.AddMessage(receivedMessage);
                            mRxMsgPerSecond[1]++;
                            if (65484u == receivedMessage.PGN)
                            {
                                datalogDownload2(receivedMessage);
                            }
                        }
                    }

                    catch (Exception ex)
                    {
                        // An exception from translation or download handling is reported and the
                        // loop carries on with the next message.
                        string text = ex.Message.ToString() + "\n";
                        // BeginInvoke is used because this runs on the worker thread. It queues
                        // the append on the UI thread without blocking the read loop.
                        richTextBoxStatus.BeginInvoke((MethodInvoker)delegate { richTextBoxStatus.AppendText(text); });
                    }
                }
            }
        }

        private void backgroundWorkerRead_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When the form was closing while the reader ran, Close is called again once the loop
            // has ended, so the form shuts down only after reading stops.
            if (IsClosing)
            {
                this.Close();
            }
        }

        private void backgroundWorkerComment_DoWork(object sender, DoWorkEventArgs e)
        {
            // The comment is cleared first, so the completion handler adds nothing if the dialog
            // is cancelled or the text is blank.
            myCommentForDataLog = string.Empty;
            string result = string.Empty;
            // The dialog is limited to 100 characters. The text is trimmed before the length test,
            // so whitespace-only input counts as empty.
            if (InputBox.Show("Session Comment", "Enter your comment (max 100 characters)", 100, ref result) == DialogResult.OK)
            {
                result = result.Trim();
                if (result.Length > 0)
                {
                    // The message number and time are taken from the leader's last message when
                    // the dialog is confirmed. This anchors the comment at that point in the log,
                    // not at the moment it is written out.
                    myCommentMSGCount = regLeader.last_Message_Number;
                    myCommentMSGTime = regLeader.last_Message_Milliseconds;
                    // The trimmed text is scrubbed before storing. The completion handler tests
                    // the scrubbed value, so text that scrubs down to nothing is not added.
                    myCommentForDataLog = Util.ScrubFileName(result);
                }
            }
        }

        private void backgroundWorkerComment_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs after the dialog worker finishes. It writes the comment to the virtual log
            // and echoes its anchor count and time to the status box.
            if (myCommentForDataLog.Length > 0)
            {
                mVirtualLog.AddDataComment(
                        myCommentMSGCount,
                        myCommentMSGTime,
                        last_Message_Received.bus,
                        myCommentForDataLog);
                richTextBoxStatus.AppendText(
                    "Count:" + myCommentMSGCount.ToString() +
                    " Time:" + myCommentMSGTime.ToString() +
                    " Comment: " + myCommentForDataLog + Environment.NewLine);
            }
        }
        #endregion

        #region controls
        private void radioButtonF_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share setTempScale. Switching units raises CheckedChanged on both
            // buttons, so it runs twice, which only repeats the same label and clear work.
            setTempScale();
        }

        private void radioButtonC_CheckedChanged(object sender, EventArgs e)
        {
            setTempScale();
        }

        private void checkBoxSetPoint_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling starts the periodic set-point timer and clears the adapter's TXSetpointSent
            // flag. Disabling only stops the timer and leaves the flag as it is.
            if (checkBoxSetPoint.Checked == true)
            {
                numericUpDownSetV.Enabled = true;
                timerSetPoint.Enabled = true; //Periodically send set point
                mAdapter.TXSetpointSent = false;
            }
            else
            {
                numericUpDownSetV.Enabled = false;
                timerSetPoint.Enabled = false;
            }
        }

        private void checkBoxFieldSet_CheckedChanged(object sender, EventArgs e)
        {
            // Works the same way as the set-point checkbox, but drives the leader's fixed-field
            // value and its own timer.
            if (checkBoxFieldSet.Checked == true)
            {
                numericUpDownFieldSetPoint.Enabled = true;
                timerFieldSet.Enabled = true; //Periodically send fixed field value
                mAdapter.TXSetpointSent = false;
            }
            else
            {
                numericUpDownFieldSetPoint.Enabled = false;
                timerFieldSet.Enabled = false; //Stop sending field set command.
            }
        }

        private void checkBoxFieldSet2_CheckedChanged(object sender, EventArgs e)
        {
            // Copy of the field-set handler for the follower, using the second numeric control and
            // timerFieldSet2.
            if (checkBoxFieldSet2.Checked == true)
            {
                numericUpDownFieldSetPoint2.Enabled = true;
                timerFieldSet2.Enabled = true; //Periodically send fixed field value
                mAdapter.TXSetpointSent = false;
            }
            else
            {
                numericUpDownFieldSetPoint2.Enabled = false;
                timerFieldSet2.Enabled = false; //Stop sending field set command.
            }
        }

        /// <summary>
        /// Starts the leader datalog download. It is refused while the alternator is reported
        /// spinning (when Main.bSpinningCheck is on) or while the follower download state is
        /// anything other than AVAILABLE.
        /// </summary>
        private void buttonDLR_Click(object sender, EventArgs e)
        {
            myClick.Play();
            if (Main.bSpinningCheck == true && regLeader.last_Alternator_Spinning == true)
            {
                MessageBox.Show(
                    "Unable to download the regulator data when the alternator is rotating.",
                    Properties.Resources.messageboxTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            else if (mDatalogState2.State != TDDState.AVAILABLE)
            {
                MessageBox.Show(
                   "Unable to get the leader regulator DataLog when the follower download is in progress !",
                   Properties.Resources.messageboxTitle,
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Asterisk);
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                // mDlBeginTime is shared with the follower download, which is safe because only
                // one download is allowed to start at a time.
                mDlBeginTime = DateTime.Now;
                string message = "\n" + mDlBeginTime.ToString(MyStrings.DTFormat);
                try
                {
                    message += "Leader datalog download begin\n";
                    richTextBoxStatus.AppendText(message);

                    // Setting REQUEST_SENT takes the leader out of READY. That stops the read
                    // loop's 10 ms sleep, and it makes buttonDLR2_Click refuse a follower
                    // download.
                    mDatalogState.State = TDDState.REQUEST_SENT;
                    regLeader.mDataLogMsgs = 0;
                    // The button's current colours are kept in fields before it is painted yellow
                    // and dark red as a download marker.
                    mButtonDLR_BackColor = buttonDLR.BackColor;
                    mButtonDLR_ForeColor = buttonDLR.ForeColor;
                    buttonDLR.BackColor = Color.Yellow;
                    buttonDLR.ForeColor = Color.DarkRed;
                    buttonDLR.Text = MyStrings.Downloading;
                    // Both download buttons, the snapshot button and the comment button are
                    // disabled for the whole download. This method never re-enables them.
                    buttonDLR.Enabled = false;
                    buttonDLR2.Enabled = false;
                    buttonSnap.Enabled = false;
                    buttonAddComment.Enabled = false;
                    toolStripStatusLabel1.Text = "Downloading leader regulator data log . . . this could take up to 2 minutes ";
                    // Loads the shared datalog timeout counter and starts it before the request
                    // goes out, so a request with no reply is still timed.
                    mDatalogTimeout.Counter = 50;
                    mDatalogTimeout.Enabled(true);
                    TPCANMsg temp;
                    // temp returns the exact frame that was sent, so the log copy below matches
                    // the bus traffic.
                    mAdapter.sendLeaderDataLogRequest(out temp, regLeader.J1939sa, 38);
                    // The sent request is logged as a Tx message, stamped with the leader's last
                    // received number and time so it sorts among the received messages. DATA is
                    // assigned by reference from the sent frame.
                    J1939Message tempMsg = new J1939Message();
                    tempMsg.number = regLeader.last_Message_Number;
                    tempMsg.Milliseconds = regLeader.last_Message_Milliseconds;
                    tempMsg.bus = last_Message_Received.bus;
                    tempMsg.Type = CAN_MsgType.Tx;
                    tempMsg.ID = temp.ID;
                    tempMsg.dataLength = temp.LEN;
                    tempMsg.DATA = temp.DATA;
                    mVirtualLog.AddMessage(tempMsg);
                }

                catch
                {
                    // The failure text is appended to the timestamped begin message. The download
                    // state and buttons keep whatever values they had reached before the
                    // exception.
                    message += "Failed to download leader regulator data log.\n";
                    richTextBoxStatus.AppendText(message);
                    mErrorLog.logError(message, "");
                }
            }
        }

        /// <summary>
        /// Follower counterpart of buttonDLR_Click. It is refused while the follower alternator
        /// spins or while the leader download state is not AVAILABLE.
        /// </summary>
        private void buttonDLR2_Click(object sender, EventArgs e)
        {
            myClick.Play();
            if (Main.bSpinningCheck == true && regFollower.last_Alternator_Spinning == true)
            {
                MessageBox.Show(
                    "Unable to download the regulator data when the alternator is rotating.",
                    Properties.Resources.messageboxTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            else if (mDatalogState.State != TDDState.AVAILABLE)
            {
                MessageBox.Show(
                   "Unable to get the follower regulator DataLog when the leader download is in progress !",
                   Properties.Resources.messageboxTitle,
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Asterisk);
            }
            else
            {
                Cursor.Current = Cursors.Default;
                mDlBeginTime = DateTime.Now;
                string message = "\n" + mDlBeginTime.ToString(MyStrings.DTFormat);
                try
                {
                    message += "Follower datalog download begin\n";
                    richTextBoxStatus.AppendText(message);

                    // Moves the follower state out of READY, which has the same effect on the read
                    // loop and on the leader button as the leader case.
                    mDatalogState2.State = TDDState.REQUEST_SENT;
                    regFollower.mDataLogMsgs = 0;
                    mButtonDLR2_BackColor = buttonDLR2.BackColor;
                    mButtonDLR2_ForeColor = buttonDLR2.ForeColor;
                    buttonDLR2.BackColor = Color.Yellow;
                    buttonDLR2.ForeColor = Color.DarkRed;
                    buttonDLR2.Text = MyStrings.Downloading;
                    buttonDLR2.Enabled = false;
                    buttonDLR.Enabled = false;
                    buttonSnap.Enabled = false;
                    buttonAddComment.Enabled = false;
                    toolStripStatusLabel1.Text = "Downloading follower regulator data log . . . this could take up to 2 minutes ";
                    // Uses the same mDatalogTimeout object as the leader download, so only one
                    // download can be timed at a time.
                    mDatalogTimeout.Counter = 50;
                    mDatalogTimeout.Enabled(true);
                    TPCANMsg temp;
                    mAdapter.sendFollowerDataLogRequest(out temp, regFollower.J1939sa, 38);
                    J1939Message tempMsg = new J1939Message();
                    // The Tx log record is stamped with the leader's last message number and time,
                    // not the follower's.
                    tempMsg.number = regLeader.last_Message_Number;
                    tempMsg.Milliseconds = regLeader.last_Message_Milliseconds;
                    tempMsg.bus = last_Message_Received.bus;
                    tempMsg.Type = CAN_MsgType.Tx;
                    tempMsg.ID = temp.ID;
                    tempMsg.dataLength = temp.LEN;
                    tempMsg.DATA = temp.DATA;
                    mVirtualLog.AddMessage(tempMsg);
                }

                catch
                {
                    // Unlike the leader handler, this assignment replaces the timestamped message
                    // instead of appending to it.
                    message = "Failed to download follower regulator data log.\n";
                    richTextBoxStatus.AppendText(message);
                    mErrorLog.logError(message, "");
                }
            }
        }

        private void buttonGraph_Click(object sender, EventArgs e)
        {
            myClick.Play();
            // Main.myRealTimeGraph is a shared flag that allows one real-time leader chart. It is
            // set here when a chart opens, and this method never clears it.
            if (Main.myRealTimeGraph == true)
            {
                MessageBox.Show(
                    "A real time graph for this session's leader regulator is already open.",
                    Properties.Resources.messageboxTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            else
            {
                Cursor.Current = Cursors.Default;
                ChartRecorder chart = new ChartRecorder();
                // The chart is given the session's leader chart data and data file name before
                // Realtime() and Show() are called.
                chart.myChartData = mSession.myChartData;
                chart.myDataFileName = mSession.userInfo.mSessionDataFile;
                chart.Text = mSession.userInfo.mSessionID + " - LEADER";
                chart.Realtime();
                chart.Show();
                Main.myRealTimeGraph = true;
                Cursor.Current = Cursors.Default;
            }
        }

        private void buttonGraph2_Click(object sender, EventArgs e)
        {
            myClick.Play();
            // Same single-instance gate as the leader graph, using the separate flag
            // Main.myRealTimeGraph2 and the follower chart data myChartData2.
            if (Main.myRealTimeGraph2 == true)
            {
                MessageBox.Show(
                    "A real time graph for this session's follower regulator is already open.",
                    Properties.Resources.messageboxTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            else
            {
                Cursor.Current = Cursors.Default;
                ChartRecorder chart = new ChartRecorder();
                chart.myChartData = mSession.myChartData2;
                chart.myDataFileName = mSession.userInfo.mSessionDataFile;
                chart.Text = mSession.userInfo.mSessionID + " - FOLLOWER";
                chart.Realtime();
                chart.Show();
                Main.myRealTimeGraph2 = true;
                Cursor.Current = Cursors.Default;
            }
        }

        private void buttonAddComment_Click(object sender, EventArgs e)
        {
            myClick.Play();
            // If the comment worker is already running, the click is ignored, so only one comment
            // dialog can be open.
            if (!this.backgroundWorkerComment.IsBusy)
            {
                this.backgroundWorkerComment.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Take the snape shot form1 graph
        /// </summary>
        private void buttonSnap_Click(object sender, EventArgs e)
        {
            // The wait cursor is reset as soon as the worker starts, so it does not cover the time
            // the capture takes.
            myClick.Play();
            Cursor.Current = Cursors.WaitCursor;
            // If a capture is already running, the click is ignored.
            if (!this.backgroundWorkerCapture.IsBusy)
            {
                backgroundWorkerCapture.RunWorkerAsync();
            }
            Cursor.Current = Cursors.Default;
        }

        private void backgroundWorkerCapture_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The form's size and screen position are used, so the capture copies whatever
                // pixels are on screen in that rectangle, including any window overlapping the
                // form.
                Size formSize = this.Size;
                mySnapShotBMP = new Bitmap(formSize.Width, formSize.Height);
                
                // mySnapShotBMP is kept in a field so the completion handler can put it on the
                // clipboard after this method returns.
                Graphics screenGraphics = Graphics.FromImage(mySnapShotBMP);
                screenGraphics.CopyFromScreen(
                    this.Location.X,
                    this.Location.Y,
                    0,
                    0,
                    formSize);

                mySnapShotComment = string.Empty;
                string result = string.Empty;
                // The optional snapshot comment is limited to 50 characters and becomes part of
                // the file name, which is why it is scrubbed.
                if (InputBox.Show("Session Comment", "Enter your comment (max 50 characters)", 50, ref result) == DialogResult.OK)
                {
                    result = result.Trim();
                    result = Util.ScrubFileName(result);
                    if (result.Length > 0)
                    {
                        mySnapShotComment = result;
                    }
                }

                string dataFileName = mSession.userInfo.mSessionDataFile;
                // The image is written to disk only when the session has a data file name.
                // Otherwise the bitmap is only put on the clipboard by the completion handler.
                if (!String.IsNullOrEmpty(dataFileName))
                {
                    // The extension of the data file name is replaced. For example,
                    // "run.solmedex" with imageCount 7 and comment "oil" gives "run_007oil.jpg".
                    string saveAs = System.IO.Path.ChangeExtension(dataFileName, null) + "_" + this.imageCount.ToString("000") + mySnapShotComment + ".jpg";
                    mySnapShotBMP.Save(saveAs, System.Drawing.Imaging.ImageFormat.Jpeg);
                    // imageCount advances only after Save succeeds, so a failed save reuses the
                    // same number next time.
                    this.imageCount = imageCount + 1;
                    MessageBox.Show(saveAs + " saved!", Properties.Resources.messageboxTitle, MessageBoxButtons.OKCancel);
                }
            }
            catch
            {
                // Any failure, whether capture, dialog or save, ends up here. The completion
                // handler still runs afterwards and tries to place the bitmap on the clipboard.
                MessageBox.Show("Error saving file. Image may still be found in the clipboard.", Properties.Resources.messageboxTitle);
            }
        }

        private void backgroundWorkerCapture_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Runs after every capture attempt, whether or not the file was saved, and
                // replaces the clipboard contents with the captured bitmap.
                Clipboard.Clear();
                Clipboard.SetData(DataFormats.Bitmap, mySnapShotBMP); 
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Sends an OVCO reset command addressed to one regulator by source address and device ID,
        /// then writes the same frame to the virtual log as Tx.
        /// </summary>
        private void OvcoReset(byte sa, uint id)
        {
            richTextBoxStatus.AppendText("\n" + DateTime.Now.ToString() + ": ");
            try
            {
                /* C  Byte
                 * 0  J1939_SA (Source Address)
                 * 1  Device ID - LSB
                 * 2  Device ID
                 * 3  Device ID
                 * 4  Device ID - MSB
                 * 5
                 * 6
                 * 7
                 */
                TPCANMsg OvcoResetCommand = new TPCANMsg
                {
                    DATA = new byte[] { sa, Convert.ToByte((id & 0x000000ff)), Convert.ToByte((id & 0x0000ff00) >> 8), Convert.ToByte((id & 0x00ff0000) >> 16), Convert.ToByte((id & 0xff000000) >> 24), 0xFF, 0xFF, 0xFF },
                    ID = 0x18FFC8FA,
                    LEN = 8,
                    MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED
                };

                // Example layout: sa 0x80 with id 0x12345678 gives data 80 78 56 34 12 FF FF FF,
                // with the ID sent least significant byte first and the last three bytes set to
                // 0xFF.
                mAdapter.sendCANmsg(OvcoResetCommand);
                // The Tx log record takes its number, time and bus from the session's last
                // received message, so it lines up with the incoming traffic.
                J1939Message tempMsg = new J1939Message();
                tempMsg.number = mSession.lastMSGCount;
                tempMsg.Milliseconds = mSession.lastMSGTime;
                tempMsg.bus = mSession.lastMSGBus;
                tempMsg.Type = CAN_MsgType.Tx;
                tempMsg.ID = OvcoResetCommand.ID;
                tempMsg.dataLength = OvcoResetCommand.LEN;
                // Copies byte by byte up to LEN, which is 8, into the log record's own DATA array.
                for (int index = 0; index < tempMsg.dataLength; index++)
                {
                    tempMsg.DATA[index] = OvcoResetCommand.DATA[index];
                }

                mVirtualLog.AddMessage(tempMsg);
                richTextBoxStatus.AppendText("OVCO Reset sent.");
            }

            catch
            {
                // A failure is reported both in the status box and in the error log. The timestamp
                // prefix was already appended before the try.
                string message = "Failed to send OVCO reset.";
                richTextBoxStatus.AppendText(message);
                mErrorLog.logError(message, "");
            }
        }

        #region private methods
        private void setSessionName()
        {
            string result = string.Empty;
            // Input is limited to 20 characters. On OK the scrubbed text is stored even if it is
            // empty, and only Cancel gives "DefaultSession".
            if (InputBox.Show("Session Name", "&Enter an optional short descriptive name for this session:", 20, ref result) == DialogResult.OK)
            {
                mSession.userInfo.mSessionName = Util.ScrubFileName(result);
            }
            else
            {
                mSession.userInfo.mSessionName = "DefaultSession";
            }
        }

        private void displayStatusCheck()
        {
            // Prints the leader (or single) regulator's status fields from mSession to the status
            // box.
            richTextBoxStatus.AppendText(Environment.NewLine);
            richTextBoxStatus.AppendText("Status Check Results:" + Environment.NewLine);
            richTextBoxStatus.AppendText("\tRegulator (Single/Leader) = " + mSession.Device_Name + Environment.NewLine);
            richTextBoxStatus.AppendText("\tRegulator Software Version = " + mSession.Software_Version + Environment.NewLine);
            richTextBoxStatus.AppendText("\tLED Status = " + mSession.LED_Status + Environment.NewLine);
            richTextBoxStatus.AppendText("\tWarning Light = " + mSession.Warning_Light + Environment.NewLine);
            richTextBoxStatus.AppendText("\tOVCO Latch = " + mSession.OVCO_Latch + Environment.NewLine);
            richTextBoxStatus.AppendText("\tSet Point = " + mSession.Set_Point + Environment.NewLine);
            richTextBoxStatus.AppendText("\tBattery Type = " + mSession.Battery_Type + Environment.NewLine);
            richTextBoxStatus.AppendText("\tHour Meter = " + mSession.Hour_Meter + " hours" + Environment.NewLine);
            richTextBoxStatus.AppendText("\tOVCO Counter = " + mSession.OVCO_Counter + Environment.NewLine);
            richTextBoxStatus.AppendText(Environment.NewLine);

            // The follower block is printed only when a follower device name has been filled in,
            // so a single-regulator session shows one block.
            if (mSession.Device_Name_2.Length > 0)
            {
                richTextBoxStatus.AppendText(Environment.NewLine);
                richTextBoxStatus.AppendText("\tRegulator (Follower) = " + mSession.Device_Name_2 + Environment.NewLine);
                richTextBoxStatus.AppendText("\tRegulator Software Version = " + mSession.Software_Version_2 + Environment.NewLine);
                richTextBoxStatus.AppendText("\tLED Status = " + mSession.LED_Status_2 + Environment.NewLine);
                richTextBoxStatus.AppendText("\tWarning Light = " + mSession.Warning_Light_2 + Environment.NewLine);
                richTextBoxStatus.AppendText("\tOVCO Latch = " + mSession.OVCO_Latch_2 + Environment.NewLine);
                richTextBoxStatus.AppendText("\tSet Point = " + mSession.Set_Point_2 + Environment.NewLine);
                richTextBoxStatus.AppendText("\tBattery Type = " + mSession.Battery_Type_2 + Environment.NewLine);
                richTextBoxStatus.AppendText("\tHour Meter = " + mSession.Hour_Meter_2 + " hours" + Environment.NewLine);
                richTextBoxStatus.AppendText("\tOVCO Counter = " + mSession.OVCO_Counter_2 + Environment.NewLine);
                richTextBoxStatus.AppendText(Environment.NewLine);
            }
        }

        private void setTempScale()
        {
            // All ten temperature boxes are blanked first, so no reading in the old unit stays on
            // screen until the next update refills them.
            textBoxAlternatorTemperature.Text = "";
            textBoxRegulatorTemperature.Text = "";
            textBoxSetPointTemp.Text = "";
            textBoxUtilityBattTemp.Text = "";
            textBoxElectronicsBattTemp.Text = "";

            textBoxAlternatorTemperature2.Text = "";
            textBoxRegulatorTemperature2.Text = "";
            textBoxSetPointTemp2.Text = "";
            textBoxUtilityBattTemp2.Text = "";
            textBoxElectronicsBattTemp2.Text = "";

            // Unit labels carry the regulator index: F1/C1 for the leader fields and F2/C2 for the
            // follower fields.
            if (radioButtonF.Checked == true)
            {
                labelAlternatorTemp.Text = "F1";
                labelRegulatorTemp.Text = "F1";
                labelSetPointTemp.Text = "F1";
                labelBatteryTemp.Text = "F1";
                labelBattery2Temp.Text = "F1";

                labelAlternatorTemp2.Text = "F2";
                labelRegulatorTemp2.Text = "F2";
                labelSetPointTemp2.Text = "F2";
                labelBatteryTemp2.Text = "F2";
                labelBattery2Temp2.Text = "F2";
            }
            else
            {
                labelAlternatorTemp.Text = "C1";
                labelRegulatorTemp.Text = "C1";
                labelSetPointTemp.Text = "C1";
                labelBatteryTemp.Text = "C1";
                labelBattery2Temp.Text = "C1";

                labelAlternatorTemp2.Text = "C2";
                labelRegulatorTemp2.Text = "C2";
                labelSetPointTemp2.Text = "C2";
                labelBatteryTemp2.Text = "C2";
                labelBattery2Temp2.Text = "C2";
            }
        }

        private void buttonOvcoReset1_Click(object sender, EventArgs e)
        {
            // The leader and follower reset buttons differ only in which regulator's address and
            // device ID are passed to OvcoReset.
            OvcoReset(regLeader.J1939sa, regLeader.DeviceId);
        }

        private void buttonOvcoReset2_Click(object sender, EventArgs e)
        {
            OvcoReset(regFollower.J1939sa, regFollower.DeviceId);
        }

        private void setToolTips()
        {
            // A single ToolTip instance serves all six buttons. buttonGraph and buttonGraph2 get
            // the same text.
            ToolTip dlmarker = new ToolTip();
            dlmarker.SetToolTip(this.buttonDLR, "Download leader regulator's internal data log (if applicable)");
            dlmarker.SetToolTip(this.buttonGraph, "Create real-time updating graph of this session");
            dlmarker.SetToolTip(this.buttonSnap, "Create snap shot graph of this session at this time");
            dlmarker.SetToolTip(this.buttonAddComment, "Embed a comment into the session log");
            dlmarker.SetToolTip(this.buttonDLR2, "Download follower regulator's internal data log (if applicable)");
            dlmarker.SetToolTip(this.buttonGraph2, "Create real-time updating graph of this session");
        }
        #endregion
    }
}
