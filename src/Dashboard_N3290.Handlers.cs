/*
 * Handles the dashboard's CAN traffic and controls for two regulators, a leader and a follower. A
 * background worker polls the adapter and routes each J1939 frame by source address to the
 * matching regulator object. There the frame is counted, translated and added to the virtual log,
 * and frames with PGN 65484 go to that regulator's datalog download routine. The download buttons
 * start a transfer by moving mDatalogState or mDatalogState2 out of IDLE, which keeps the other
 * download from starting and stops the read loop's idle sleep. Other handlers send an OVCO reset
 * frame, open real-time graphs, record comments and screenshots through their own workers, and
 * relabel temperature fields. Frames sent from here are written to the same virtual log as
 * received ones.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;

using TalraLix.Properties;

using Peak.Can.Basic;

namespace TalraLix
{
  public partial class Dashboard_N3290 : Form
  {

    #region Background Processing

    /// <summary>
    /// Runs on the read worker's thread until cancellation is requested. Each pass reads at most
    /// one frame from the adapter, and a frame whose number is 0 is treated as no frame.
    /// </summary>
    private void backgroundWorkerRead_DoWork(object sender, DoWorkEventArgs e)
    {
      BackgroundWorker worker = sender as BackgroundWorker;
      
      while (!worker.CancellationPending)
      {
        // Neither download is active when each state is IDLE or at or beyond RESPONSE_SUCCESS in
        // the enum order. Only then, and only with no pending frame in mAdapter.mMsg, does the
        // loop sleep 10 ms. During a download it polls without pausing so datalog frames are
        // drained as fast as they arrive.
        if ((mDatalogState.State == TDDState.IDLE || mDatalogState.State >= TDDState.RESPONSE_SUCCESS) &&
            (mDatalogState2.State == TDDState.IDLE || mDatalogState2.State >= TDDState.RESPONSE_SUCCESS))
        {
          if(mAdapter.mMsg.number == 0)
          {
            Thread.Sleep(10);
          }
        }

        // readMessage is called on every pass, even right after the sleep.
        J1939Message thisMessage = mAdapter.readMessage();
        if (thisMessage.number != 0)
        {
          try
          {
            // Frames whose source address matches neither regulator are read and dropped. They are
            // not counted, translated or logged.
            if (thisMessage.Src == regLeader.J1939sa)
            {
              regLeader.mRxTotalMsgs++;
              regLeader.mLastMsg = thisMessage;
              regLeader.TranslateJ1939Message(thisMessage);
              mVirtualLog.AddMessage(thisMessage);

              // Slot 0 of mRxMsgPerSecond counts leader frames and slot 1 counts follower frames.
              mRxMsgPerSecond[0]++;

              // Download frames are still translated and logged like any other frame before they
              // are handed to the download routine.
              if (65484u == thisMessage.PGN)
              {
                datalogDownload(thisMessage);
              }
            }
            else if (thisMessage.Src == regFollower.J1939sa)
            {
              regFollower.mRxTotalMsgs++;
              regFollower.mLastMsg = thisMessage;
              regFollower.TranslateJ1939Message(thisMessage);
              mVirtualLog.AddMessage(thisMessage);
              
              mRxMsgPerSecond[1]++;

              if (65484u == thisMessage.PGN)
              {
                datalogDownload2(thisMessage);
              }
            }
          }
          catch (Exception error)
          {
            // This runs on the worker thread, so the text box update is handed to the UI thread. Any
            // exception from one frame is reported and the loop carries on with the next frame.
            string errorText = error.Message.ToString() + "\n";
            richTextBoxStatus.BeginInvoke((MethodInvoker)delegate { richTextBoxStatus.AppendText(errorText); });
          }
        }
      }
    }

    // This is call back when the backgroundWorkerRead has completed the thread
    private void backgroundWorkerRead_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Closes the form once the read loop has stopped, but only when IsClosing has been set.
      if (IsClosing == true)
      {
        Close();
      }
    }

    /// <summary>
    /// Shows the comment prompt from the worker thread and stores the result in fields for the
    /// completed handler to read on the UI thread.
    /// </summary>
    private void backgroundWorkerComment_DoWork(object sender, DoWorkEventArgs e)
    {
      string strComment = string.Empty;
      // Cleared first, so a cancelled or blank entry leaves it empty and the completed handler
      // adds nothing.
      myCommentForDataLog = string.Empty;
      DialogResult isOk = InputBox.Show("Session Comment", "Enter your comment (max 100 characters)", 100, ref strComment);
      if (isOk == DialogResult.OK)
      {
        strComment = strComment.Trim();
        if (strComment.Length > 0)
        {
          // The comment is stamped with the leader's last received message number and time, which
          // places it at the current point in the log.
          myCommentMSGCount = regLeader.last_Message_Number;
          myCommentMSGTime = regLeader.last_Message_Milliseconds;
          // The comment is scrubbed so it is fit for a file name.
          myCommentForDataLog = Util.ScrubFileName(strComment);
        }
      }
    }
    private void backgroundWorkerComment_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Only a non-empty scrubbed comment is written to the virtual log and echoed to the status
      // box.
      if (myCommentForDataLog.Length > 0)
      {
        mVirtualLog.AddDataComment(myCommentMSGCount, myCommentMSGTime, last_Message_Received.bus, myCommentForDataLog);

        richTextBoxStatus.AppendText("Count:" + myCommentMSGCount + " Time:" + myCommentMSGTime + " Comment: " + myCommentForDataLog + Environment.NewLine);
      }
    }


    #endregion Background Processing




    #region Controls

    /// <summary>
    /// Both radio buttons share setTempScale. CheckedChanged fires for the button being cleared as
    /// well as the one being set, so one switch runs it twice.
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
    /// Checking the box enables the set-point field and its timer and clears the shared
    /// mAdapter.TXSetpointSent flag. Unchecking disables both and leaves the flag as it is.
    /// </summary>
    private void checkBoxSetPoint_CheckedChanged(object sender, EventArgs e)
    {
      // If the checkbox is true
      if (checkBoxSetPoint.Checked == true)
      {
        numericUpDownSetV.Enabled = true;
        timerSetPoint.Enabled = true;
        mAdapter.TXSetpointSent = false;
      }
      else
      {
        numericUpDownSetV.Enabled = false;
        timerSetPoint.Enabled = false;
      }

    }

    /// <summary>
    /// Same pattern as the voltage set point, with the field set-point control and timer. It clears
    /// the same shared TXSetpointSent flag.
    /// </summary>
    private void checkBoxFieldSet_CheckedChanged(object sender, EventArgs e)
    {
        // If the checkbox is true
        if (checkBoxFieldSet.Checked == true)
        {
            numericUpDownFieldSetPoint.Enabled = true;
            timerFieldSet.Enabled = true;
            mAdapter.TXSetpointSent = false;
        }
        else
        {
            numericUpDownFieldSetPoint.Enabled = false;
            timerFieldSet.Enabled = false;
        }
    }

    /// <summary>
    /// Follower copy of the field set-point toggle, using the second control and timer and the same
    /// shared flag.
    /// </summary>
    private void checkBoxFieldSet2_CheckedChanged(object sender, EventArgs e)
    {
        if (checkBoxFieldSet2.Checked == true)
        {
            numericUpDownFieldSetPoint2.Enabled = true;
            timerFieldSet2.Enabled = true;
            mAdapter.TXSetpointSent = false;
        }
        else
        {
            numericUpDownFieldSetPoint2.Enabled = false;
            timerFieldSet2.Enabled = false;
        }
    }

    /// <summary>
    /// Starts a leader datalog download. It refuses if the spinning check is on and the leader
    /// reports rotation, or if a follower download is not IDLE.
    /// </summary>
    private void buttonDLR_Click(object sender, EventArgs e)
    {
      myClick.Play();
      // Dont do this when the Alternator is spinning!

      if (Main.bSpinningCheck && regLeader.last_Alternator_Spinning == true)
      {
        MessageBox.Show("Unable to download the regulator data when the alternator is rotating.", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      else if (mDatalogState2.State != TDDState.IDLE)
      {
          MessageBox.Show("Unable to get the leader regulator DataLog when the follower download is in progress !", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      else
      {
        Cursor.Current = Cursors.WaitCursor;          //Show Wait Cursor

        mDlBeginTime = DateTime.Now;

        string tempLogMessage = "\n" + mDlBeginTime.ToString(MyStrings.DTFormat);

        try
        {
          tempLogMessage += "Leader datalog download begin\n";
          richTextBoxStatus.AppendText(tempLogMessage);

          // Leaving IDLE blocks the follower button's guard and stops the read loop's idle sleep.
          // From here on, frames with PGN 65484 from the leader are passed to datalogDownload.
          mDatalogState.State = TDDState.REQUEST_SENT;
          regLeader.mDataLogMsgs = 0;

          // The button's colours are saved before it is recoloured for the download.
          mButtonDLR_BackColor = buttonDLR.BackColor;
          mButtonDLR_ForeColor = buttonDLR.ForeColor;

          buttonDLR.BackColor = Color.Yellow;
          buttonDLR.ForeColor = Color.DarkRed;
          buttonDLR.Text = MyStrings.Downloading;
          // Both download buttons, snapshot and comment are disabled, so no second download or
          // capture can start from the UI while this one runs.
          buttonDLR.Enabled = false;
          buttonDLR2.Enabled = false;
          buttonSnap.Enabled = false;
          buttonAddComment.Enabled = false;

          toolStripStatusLabel1.Text = "Downloading leader regulator data log . . . this could take up to 2 minutes ";

          // Enable the timeout timer (a last ditch effort to get the device out of a jam if for some reason a message doesnt get received)
          // 30 sec was too short for the ECU, now its 50 sec
          mDatalogTimeout.Counter = 50;
          mDatalogTimeout.Enabled(true);

          TPCANMsg TXmsg;
          // sendLeaderDataLogRequest fills TXmsg through its out parameter. That filled frame is
          // then copied into the log record below.
          mAdapter.sendLeaderDataLogRequest(out TXmsg, regLeader.J1939sa, 0xFA);

          // Add this transmission to our virtual data log
          J1939Message txTemp = new J1939Message();
          // The sent frame takes the leader's last received number and time, so it sorts in
          // sequence with the received frames around it.
          txTemp.number = regLeader.last_Message_Number;
          txTemp.Milliseconds = regLeader.last_Message_Milliseconds;
          txTemp.bus = last_Message_Received.bus; 
          txTemp.Type = CAN_MsgType.Tx;
          txTemp.ID = TXmsg.ID;
          txTemp.dataLength = TXmsg.LEN;
          txTemp.DATA = TXmsg.DATA;
          mVirtualLog.AddMessage(txTemp);
        }
        catch
        {
          // Any exception in the steps above is appended to the status box and written to the
          // error log.
          tempLogMessage += "Failed to download leader regulator data log.\n";
          richTextBoxStatus.AppendText(tempLogMessage);
          mErrorLog.logError(tempLogMessage, "");
        }
      }
    }

    #endregion Controls

    /// <summary>
    /// Follower counterpart of buttonDLR_Click. It checks the follower's spinning flag and refuses
    /// while a leader download is not IDLE.
    /// </summary>
    private void buttonDLR2_Click(object sender, EventArgs e)
    {
      myClick.Play();
      // Dont do this when the Alternator is spinning!
      if (Main.bSpinningCheck && regFollower.last_Alternator_Spinning == true)
      {
        MessageBox.Show("Unable to download the regulator data when the alternator is rotating.", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      // Check for a download already in progress
      else if (mDatalogState.State != TDDState.IDLE)
      {
          MessageBox.Show("Unable to get the follower regulator DataLog when the leader download is in progress !", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      else
      {
        Cursor.Current = Cursors.Default;             //Back To Default Cursor

          mDlBeginTime = DateTime.Now;

        string tempLogMessage = "\n" + mDlBeginTime.ToString(MyStrings.DTFormat);

        try
        {
          tempLogMessage += "Follower datalog download begin\n";
          richTextBoxStatus.AppendText(tempLogMessage);

          // From here, PGN 65484 frames from the follower's address are routed to datalogDownload2
          // by the read loop.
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

          // Enable the timeout timer
          // a last ditch effort to get the device out of a jam if for some reason a message doesnt get received
          // 30 sec was too short for the ECU, now its 50 sec
          mDatalogTimeout.Counter = 50;
          mDatalogTimeout.Enabled(true);

          TPCANMsg TXmsg;
          mAdapter.sendFollowerDataLogRequest(out TXmsg, regFollower.J1939sa, 0xFA);

          // Add this transmission to our virtual data log
          J1939Message txTemp = new J1939Message();
          // The log stamp is taken from the leader's last message number and time, as in the
          // leader handler.
          txTemp.number = regLeader.last_Message_Number;
          txTemp.Milliseconds = regLeader.last_Message_Milliseconds;
          txTemp.bus = last_Message_Received.bus;
          txTemp.Type = CAN_MsgType.Tx;
          txTemp.ID = TXmsg.ID;
          txTemp.dataLength = TXmsg.LEN;
          txTemp.DATA = TXmsg.DATA;
          mVirtualLog.AddMessage(txTemp);
        }
        catch
        {
          // This replaces the timestamped text rather than appending to it, so the failure line is
          // written without the time.
          tempLogMessage = "Failed to download follower regulator data log.\n";
          richTextBoxStatus.AppendText(tempLogMessage);
          mErrorLog.logError(tempLogMessage, "");
        }
      }
    }

    /// <summary>
    /// Allows one leader real-time graph at a time through the static Main.myRealTimeGraph flag.
    /// The recorder shares the session's chart data object and data file name.
    /// </summary>
    private void buttonGraph_Click(object sender, EventArgs e)
    {
      myClick.Play();

      if (Main.myRealTimeGraph == false)
      {
        Cursor.Current = Cursors.Default;             //Back To Default Cursor
        ChartRecorder recorder = new ChartRecorder();
        recorder.myChartData = mSession.myChartData;
        recorder.myDataFileName = mSession.userInfo.mSessionDataFile;
        recorder.Text = mSession.userInfo.mSessionID + " - LEADER";
        recorder.Realtime();
        recorder.Show();
        Main.myRealTimeGraph = true;
        Cursor.Current = Cursors.Default;             //Back To Default Cursor
      }
      else
      {
        MessageBox.Show("A real time graph for this session's leader regulator is already open.", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    /// <summary>
    /// Follower counterpart of buttonGraph_Click. It uses myChartData2 and the separate
    /// Main.myRealTimeGraph2 flag.
    /// </summary>
    private void buttonGraph2_Click(object sender, EventArgs e)
    {
      myClick.Play();

      if (Main.myRealTimeGraph2 == false)
      {
        Cursor.Current = Cursors.Default;             //Back To Default Cursor
      ChartRecorder recorder = new ChartRecorder();
      recorder.myChartData = mSession.myChartData2;
      recorder.myDataFileName = mSession.userInfo.mSessionDataFile;
      recorder.Text = mSession.userInfo.mSessionID + " - FOLLOWER";
      recorder.Realtime();
      recorder.Show();
      Main.myRealTimeGraph2 = true;
      Cursor.Current = Cursors.Default;             //Back To Default Cursor
      }
      else
      {
        MessageBox.Show("A real time graph for this session's follower regulator is already open.", Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
    }

    /// <summary>
    /// Clicks while the comment prompt is still open are ignored because the worker is busy.
    /// </summary>
    private void buttonAddComment_Click(object sender, EventArgs e)
    {
      myClick.Play();

      // Single thread worker
      if (backgroundWorkerComment.IsBusy != true) { backgroundWorkerComment.RunWorkerAsync(); }
    }
    private void buttonSnap_Click(object sender, EventArgs e)
    {
      myClick.Play();

      // The wait cursor lasts only until RunWorkerAsync returns, because the capture itself runs
      // on the worker.
      Cursor.Current = Cursors.WaitCursor;          //Show Wait Cursor
      if (backgroundWorkerCapture.IsBusy != true) { backgroundWorkerCapture.RunWorkerAsync(); }
      Cursor.Current = Cursors.Default;             //Back To Default Cursor
    }

    /// <summary>
    /// Both reset buttons share OvcoReset and differ only in the regulator's address and device id.
    /// </summary>
    private void buttonOvcoReset1_Click(object sender, EventArgs e)
    {
      OvcoReset(regLeader.J1939sa, regLeader.DeviceId);
    }
    private void buttonOvcoReset2_Click(object sender, EventArgs e)
    {
      OvcoReset(regFollower.J1939sa, regFollower.DeviceId);
    }
    /// <summary>
    /// Captures the screen area the form covers, at its Location and Size, so anything on top of
    /// the form is captured too. It then asks for a comment and saves a JPEG next to the session
    /// data file.
    /// </summary>
    private void backgroundWorkerCapture_DoWork(object sender, DoWorkEventArgs e)
    {
      try
      {
        Size mySize = this.Size;
        mySnapShotBMP = new Bitmap(mySize.Width, mySize.Height);
        Graphics.FromImage(mySnapShotBMP).CopyFromScreen(Location.X, Location.Y, 0, 0, mySize);

        mySnapShotComment = string.Empty;
        string strComment = string.Empty;
        DialogResult isOk = InputBox.Show("Session Comment", "Enter your comment (max 50 characters)", 50, ref strComment);
        if (isOk == DialogResult.OK)
        {
          strComment = strComment.Trim();
          strComment = Util.ScrubFileName(strComment);
          if (strComment.Length > 0)
          {
            mySnapShotComment = strComment;
          }
        }

        // With no session data file, nothing is saved to disk, but the bitmap still goes to the
        // clipboard in the completed handler.
        string tFileName = mSession.userInfo.mSessionDataFile;
        if (!String.IsNullOrEmpty(tFileName))
        {
          // Takes the session data file name, drops its extension and adds a three-digit counter
          // and the comment. For example, "S1.solmedex" with count 7 and comment "x" becomes
          // "S1_007x.jpg".
          string myFilename = System.IO.Path.ChangeExtension(tFileName, null) + "_" + this.imageCount.ToString("000") + mySnapShotComment + ".jpg";

          mySnapShotBMP.Save(myFilename, ImageFormat.Jpeg);

          // The counter only advances after a successful save, so a failed save reuses the same
          // number next time.
          this.imageCount++;

          MessageBox.Show(myFilename + " saved!", Resources.messageboxTitle, MessageBoxButtons.OKCancel);
        }
      }
      catch
      {
        MessageBox.Show("Error saving file. Image may still be found in the clipboard.", Resources.messageboxTitle);
      }
    }
    private void backgroundWorkerCapture_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      // Write image to clipboard at end just in case user wants to just paste vs. provide filename
      try
      {
        // Runs on the UI thread after the capture worker finishes, whether or not the file was
        // saved.
        Clipboard.Clear();
        Clipboard.SetData(System.Windows.Forms.DataFormats.Bitmap, mySnapShotBMP);
      }
      catch(Exception)
      {
        throw;
      }
    }
    /// <summary>
    /// Builds and sends an 8-byte extended CAN frame for an OVCO reset, then records it in the
    /// virtual log.
    /// </summary>
    private void OvcoReset(byte sa, uint id)
    {
      richTextBoxStatus.AppendText("\n" + DateTime.Now.ToString() + ": ");

      try
      {
        TPCANMsg TXM = new TPCANMsg();
        TXM.DATA = new byte[8];
        // Byte 0 is the target's source address, and bytes 1 to 4 hold the device id low byte
        // first. For example, id 0x12345678 becomes 78 56 34 12. Bytes 5 to 7 are filled with
        // 0xFF.
        TXM.DATA[0] = sa;
        TXM.DATA[1] = (byte)id;
        TXM.DATA[2] = (byte)(id >> 8);
        TXM.DATA[3] = (byte)(id >> 16);
        TXM.DATA[4] = (byte)(id >> 24);
        TXM.DATA[5] = 0xFF;
        TXM.DATA[6] = 0xFF;
        TXM.DATA[7] = 0xFF;

        TXM.ID = 419416314;
        TXM.LEN = 8;
        TXM.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;

        mAdapter.sendCANmsg(TXM);

        // Add this transmission to our virtual data log
        J1939Message txTemp = new J1939Message();
        // Stamped with the session's last message count, time and bus rather than a regulator's
        // values.
        txTemp.number = mSession.lastMSGCount;
        txTemp.Milliseconds = mSession.lastMSGTime;
        txTemp.bus = mSession.lastMSGBus;
        txTemp.Type = CAN_MsgType.Tx;
        txTemp.ID = TXM.ID;
        txTemp.dataLength = TXM.LEN;
        // Copies the payload byte by byte into the record's DATA array, instead of assigning TXM's
        // array as the download handlers do.
        for (int i = 0; i < txTemp.dataLength; i++)
        {
          txTemp.DATA[i] = TXM.DATA[i];
        }
        mVirtualLog.AddMessage(txTemp);

        this.richTextBoxStatus.AppendText("OVCO Reset sent.");
      }
      catch
      {
        string tempMessage = "Failed to send OVCO reset.";
        this.richTextBoxStatus.AppendText(tempMessage);
        mErrorLog.logError(tempMessage, "");
      }
    }
    /// <summary>
    /// Asks for a session name of up to 20 characters. Only Cancel falls back to "DefaultSession".
    /// OK with an empty entry stores whatever ScrubFileName returns for it.
    /// </summary>
    private void setSessionName()
    {
      string strInput = string.Empty; //Create Empty Input String

      DialogResult isOk = InputBox.Show("Session Name", "&Enter an optional short descriptive name for this session:", 20, ref strInput);

      //When the user had cancelled (InputBox will return un-changed value, it means Empty String) - We have to reset to DefaultSession
      if (isOk == DialogResult.OK)
      {
        // Scrub the string
        mSession.userInfo.mSessionName = Util.ScrubFileName(strInput);
      }
      else
      {
        mSession.userInfo.mSessionName = "DefaultSession";
      }
    }

    #region Functions

    /// <summary>
    /// Writes the leader's status fields to the status box, then the follower's, but only when a
    /// follower device name is present.
    /// </summary>
    private void displayStatusCheck()
    {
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

			// Display the Follower if it is present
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
      // All ten temperature boxes are cleared so values shown in the old scale do not sit under
      // the new unit labels until they are refreshed.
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

      // The leader's labels take suffix 1 and the second set of controls takes suffix 2. The
      // letter follows whichever radio button is checked, and anything other than F gives C.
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
    /// <summary>
    /// Attaches hover text to the download, graph, snapshot and comment buttons through a new
    /// ToolTip component.
    /// </summary>
    private void setToolTips()
    {
      ToolTip ToolTip1 = new ToolTip();

      ToolTip1.SetToolTip(this.buttonDLR, "Download leader regulator's internal data log (if applicable)");
      ToolTip1.SetToolTip(this.buttonGraph, "Create real-time updating graph of this session");
      ToolTip1.SetToolTip(this.buttonSnap, "Create snap shot graph of this session at this time");
      ToolTip1.SetToolTip(this.buttonAddComment, "Embed a comment into the session log");
      ToolTip1.SetToolTip(this.buttonDLR2, "Download follower regulator's internal data log (if applicable)");
      ToolTip1.SetToolTip(this.buttonGraph2, "Create real-time updating graph of this session");
    }

    #endregion
  }
}
