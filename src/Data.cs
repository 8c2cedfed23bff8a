using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Media;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TalraLix
{
    /// <summary>
    /// Paths to existing logs are rebuilt from myDataPath, the list entry text and the ".solmedex"
    /// extension, so these three must stay in step whenever the folder, listing or naming changes.
    /// </summary>
    public class Data : Form
    {
        /// <summary>
        /// Played at the start of buttonReplay_Click, before the single-instance check, so the
        /// click sounds even when the player is already open.
        /// </summary>
        SoundPlayer myClick = new SoundPlayer(Properties.Resources.click1);
        
        /// <summary>
        /// Log folder without a trailing backslash, so every path builder inserts "\\" itself;
        /// getDataFolder returns the same folder with the backslash included. Set only in
        /// refreshDataFileList, which Data_Load calls, so it is null until the form has loaded.
        /// </summary>
        private string myDataPath;
        /// <summary>
        /// Caption handed to ChartRecorder windows. getLogFileName and the export handlers
        /// overwrite it with the selected entry name, and extractInternalLogData overwrites it with
        /// text from the file's "; Session:" line, so the caption depends on which of them ran
        /// last.
        /// </summary>
        private string myTitle = "Unknown Log";     // Title of current data log
        /// <summary>
        /// Scratch table that extractInternalLogData and translateInternalLogData append rows to
        /// through myLogData.NewRow. Callers assign Utilities.getJ1939DataTable() first, as both
        /// default switch cases do, and then copy the result into the ClassDataFile.
        /// </summary>
        private DataTable myLogData;
        /// <summary>
        /// Full path of the selected log, set by getLogFileName; it keeps the previous selection's
        /// path until that method runs again.
        /// </summary>
        private string logFileName = string.Empty;

        private IContainer components = null;
        private ListBox listBoxLogs;
        private Label labelLog;
        private Label labelFileCount;
        private RichTextBox richTextBoxSummary;
        private Label label1;
        private GroupBox groupBoxShare;
        private Button buttonEmail;
        private Button buttonEmailSOLMEDEX;
        private Button buttonUpload;
        private Button buttonRefresh;
        private GroupBox groupBox1;
        private Button buttonExportSession;
        private Button buttonGraphSession;
        private GroupBox groupBoxInternal;
        private Button buttonExportInternal;
        private Button buttonGraphInternal;
        private Label labelFileLocation;
        private PictureBox pictureBoxHome;
        private GroupBox groupBoxImport;
        private Button buttonImportPCAN;
        private Button buttonImportTextLog;
        private Button buttonReplay;
        private Button buttonStandCAN;

        /// <summary>
        /// Builds the controls and tool tips, then shows the import group, the Replay button and
        /// the picture only when Utilities.IsSafeDomain() returns true. InitializeComponent already
        /// leaves those three hidden, so the else branch restates the designer state.
        /// </summary>
        public Data()
        {
            InitializeComponent();
            setToolTips();
            if (Utilities.IsSafeDomain())
            {
                this.pictureBoxHome.Visible = true;
                this.groupBoxImport.Visible = true;
                this.buttonReplay.Visible = true;
            }
            else
            {
                this.pictureBoxHome.Visible = false;
                this.groupBoxImport.Visible = false;
                this.buttonReplay.Visible = false;
            }
        }
        /// <summary>
        /// Rebuilds the full path from the selected list entry. The list holds names without the
        /// extension, so ".solmedex" is appended here. Callers must check that exactly one item is
        /// selected first, because SelectedItem is null when nothing is selected.
        /// </summary>
        private void getLogFileName()
        {
            myTitle = listBoxLogs.SelectedItem.ToString();
            logFileName = myDataPath + "\\" + myTitle + ".solmedex";
        }
        /// <summary>
        /// The list is filled on Load rather than in the constructor, so myDataPath and the entries
        /// exist before any button or selection event can fire.
        /// </summary>
        private void Data_Load(object sender, EventArgs e)
        {
            refreshDataFileList();
        }
        /// <summary>
        /// Fills the list with *.solmedex files from Documents\SOLMEDEX Data Logs, newest write
        /// time first, and creates the folder if it is missing. The summary box is cleared because
        /// any earlier selection is gone once the list is rebuilt.
        /// </summary>
        private void refreshDataFileList()
        {
            // SpecialFolder.Personal resolves to the user's Documents folder on Windows; the log
            // folder is a fixed subfolder of it.
            string myDocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            listBoxLogs.Items.Clear();
            richTextBoxSummary.Clear();
            int cnt = 0;
            try
            {
                if (!Directory.Exists(myDocs + @"\SOLMEDEX Data Logs"))
                {
                    // Created on first run so that GetFiles below has a folder to enumerate;
                    // getDataFolder repeats the same check for the import handlers.
                    Directory.CreateDirectory(myDocs + @"\SOLMEDEX Data Logs");
                }
                myDataPath = myDocs + @"\SOLMEDEX Data Logs";
            }
            catch (Exception ex)
            {
                // The timestamped message goes to the console as well as to a dialog, and the form
                // is then asked to close.
                var errMsg = String.Format("\n{0}Error creating SOLMEDEX Data Log directory in MyDocuments.{1}",
                    DateTime.Now.ToString(MyStrings.DTFormat), ex.Message);
                Console.Write(errMsg);
                MessageBox.Show(errMsg, "refreshDataFileList", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
            }

            // Parse list of *.solmedex files in the user's document folder
            cnt = 0;
            DirectoryInfo d = new DirectoryInfo(myDataPath);
            // OrderByDescending on LastWriteTime puts the most recently written file first; LINQ
            // ordering is stable, so files with equal times keep the order GetFiles returned them
            // in.
            foreach (FileInfo file in d.GetFiles("*.solmedex").OrderByDescending(f => f.LastWriteTime))
            {
                string name = file.Name;
                // Only the name without extension is listed, so each handler re-appends
                // ".solmedex". A file "run.2.solmedex" is listed as "run.2" and rebuilt correctly,
                // because only the last extension is removed.
                listBoxLogs.Items.Add(Path.GetFileNameWithoutExtension(name));
                cnt++;
            }
            // With an empty folder the loop does not run and the label reads "0 data files found".
            labelFileCount.Text = cnt.ToString() + " data files found";
            labelFileLocation.Text = myDataPath;
        }
        /// <summary>
        /// Reacts to how many entries are selected: one entry loads and summarizes the file,
        /// several leave only Upload usable, and none disables the action buttons. The summary is
        /// cleared first, so text from the previous selection does not remain.
        /// </summary>
        private void listBoxLogs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The wait cursor covers the ClassDataFile read, which runs synchronously on the UI
            // thread; the default cursor is restored at the end of the handler.
            Cursor.Current = Cursors.WaitCursor;
            richTextBoxSummary.Clear();
            if (listBoxLogs.SelectedItems.Count == 1)
            {
                bool youHaveInternalLogData = false;
                try
                {
                    // getLogFileName sets myTitle and logFileName, which the graph handlers reuse.
                    // Any exception from it, from the ClassDataFile constructor or from the
                    // formatting below is caught and replaces the whole summary with a single
                    // line.
                    getLogFileName();
                    ClassDataFile myDF = new ClassDataFile(logFileName);

                    // The "###,###,##0" pattern groups thousands and keeps one digit for zero:
                    // 1234567 prints as "1,234,567" and 0 prints as "0".
                    richTextBoxSummary.AppendText("Data File Size: " + myDF.FileSize.ToString("###,###,##0") + Environment.NewLine);
                    richTextBoxSummary.AppendText("Session Name: " + myDF.SessionName + Environment.NewLine);
                    // DateTime.MinValue is treated as "no start time recorded" and printed as
                    // None.
                    if (myDF.SessionStarted == DateTime.MinValue)
                    {
                        richTextBoxSummary.AppendText("Session Started: None" + Environment.NewLine);
                    }
                    else
                    {
                        // ToUniversalTime treats a value whose Kind is Unspecified as local time,
                        // so in that case the printed start is shifted by the machine's UTC
                        // offset.
                        richTextBoxSummary.AppendText("Session Started: " + myDF.SessionStarted.ToUniversalTime().ToString() + Environment.NewLine);
                    }

                    richTextBoxSummary.AppendText("Device Name (Leader/Single 1A):" + Environment.NewLine);
                    richTextBoxSummary.AppendText("       Selected= " + myDF.Device1A_NameSelected
                        + "  Identified= " + myDF.Device1A_NameIdentified
                        + "  SoftVersion= " + myDF.Device1A_SoftwareVersion + Environment.NewLine);
                    richTextBoxSummary.AppendText("Device Name (Follower 2B):" + Environment.NewLine);
                    richTextBoxSummary.AppendText("       Selected= " + myDF.Device2B_NameSelected
                        + "  Identified= " + myDF.Device2B_NameIdentified
                        + "  SoftVersion= " + myDF.Device2B_SoftwareVersion + Environment.NewLine);
                    richTextBoxSummary.AppendText("Device Name (Batteries 1E):" + Environment.NewLine);
                    richTextBoxSummary.AppendText("       Selected= " + myDF.Device1E_NameSelected
                        + "  Identified= " + myDF.Device1E_NameIdentified
                        + "  SoftVersion= " + myDF.Device1E_SoftwareVersion + Environment.NewLine);

                    // The Rx, Tx, device-log (DL) and comment counts share the same grouping
                    // pattern; the DL count is the one that decides below whether the file carries
                    // an embedded device log.
                    richTextBoxSummary.AppendText("Message Count:  Rx=" + myDF.MessageCount_Rx.ToString("###,###,##0")
                        + "  Tx=" + myDF.MessageCount_Tx.ToString("###,###,##0")
                        + "  DL=" + myDF.MessageCount_DL.ToString("###,###,##0")
                        + "  Comments=" + myDF.MessageCount_CM.ToString("###,###,##0") + Environment.NewLine);
                    // A file with at least one DL message counts as having an internal log; this
                    // flag, not the per-device fields, enables the internal graph and export
                    // buttons further down.
                    if (myDF.MessageCount_DL > 0)
                    {
                        richTextBoxSummary.AppendText("Embedded Device Log: Found" + Environment.NewLine);
                        richTextBoxSummary.AppendText("Device 1A Total Run Time: " + myDF.HoursLog1A.ToString() + " hours and " + myDF.MinutesLog1A.ToString() + " minutes" + Environment.NewLine);
                        richTextBoxSummary.AppendText("Device 2B Total Run Time: " + myDF.HoursLog2B.ToString() + " hours and " + myDF.MinutesLog2B.ToString() + " minutes" + Environment.NewLine);
                        richTextBoxSummary.AppendText("Device 1E Total Run Time: " + myDF.HoursLog1E.ToString() + " hours and " + myDF.MinutesLog1E.ToString() + " minutes" + Environment.NewLine);
                        richTextBoxSummary.AppendText("Log Pointer: " + myDF.LogPointer.ToString() + Environment.NewLine);
                        richTextBoxSummary.AppendText("Log Overflow Counter: " + myDF.LogOverflowCounter.ToString() + Environment.NewLine);
                        youHaveInternalLogData = true;
                    }
                    else
                    {
                        richTextBoxSummary.AppendText("Embedded Device Log: Not Found" + Environment.NewLine);
                    }
                }
                catch
                {
                    // Assigning Text discards any lines already appended before the failure.
                    // youHaveInternalLogData is set only after the last append, so it stays false
                    // here and the internal buttons end up disabled.
                    richTextBoxSummary.Text = "Unable to interpret data file.";
                }
                // The session buttons are enabled even when the file could not be read, because
                // this runs after the try; the graph and export handlers reopen the file
                // themselves.
                buttonUpload.Enabled = true;
                buttonGraphSession.Enabled = true;
                buttonExportSession.Enabled = true;
                // Besides enabling or disabling its two buttons, the internal group's caption
                // turns yellow when the log is present and gray otherwise.
                if (youHaveInternalLogData)     // Has this file internal device log?
                {
                    buttonGraphInternal.ForeColor = Color.Black;
                    buttonGraphInternal.Enabled = true;
                    buttonExportInternal.ForeColor = Color.Black;
                    buttonExportInternal.Enabled = true;
                    groupBoxInternal.ForeColor = Color.Yellow;
                }
                else
                {
                    buttonGraphInternal.ForeColor = Color.Gray;
                    buttonGraphInternal.Enabled = false;
                    buttonExportInternal.ForeColor = Color.Gray;
                    buttonExportInternal.Enabled = false;
                    groupBoxInternal.ForeColor = Color.Gray;
                }
            }
            else if (listBoxLogs.SelectedItems.Count > 1)
            {
                // With several entries only Upload stays usable, since it is the handler that
                // walks SelectedItems; the graph and export handlers require a single entry.
                buttonUpload.Enabled = true;
                buttonGraphSession.Enabled = false;
                buttonExportSession.Enabled = false;
                buttonGraphInternal.Enabled = false;
                buttonExportInternal.Enabled = false;
                richTextBoxSummary.Text = "Multiple data files selected.";
            }
            else
            {
                // No selection: all five action buttons are disabled and the summary stays empty.
                buttonUpload.Enabled = false;
                buttonGraphSession.Enabled = false;
                buttonExportSession.Enabled = false;
                buttonGraphInternal.Enabled = false;
                buttonExportInternal.Enabled = false;
                richTextBoxSummary.Clear();
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Opens the raw log text in notepad.exe, rebuilding the path the same way getLogFileName
        /// does. With nothing selected, SelectedItem is null, so the ToString call throws and the
        /// catch shows the warning instead.
        /// </summary>
        private void listBoxLogs_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(listBoxLogs.SelectedItem.ToString()))
                {
                    System.Diagnostics.Process.Start("notepad.exe", myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex");
                }
            }
            catch (Exception ex)
            {
                var errMsg = String.Format("\n{0}An error occured while attempting to open a file: {1}",
                DateTime.Now.ToString(MyStrings.DTFormat), ex.Message);
                Console.Write(errMsg);
                MessageBox.Show(errMsg, "Problem Opening Data Log", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Decodes one device's received CAN frames from a session log into myDF.LogDataTable
        /// through Translate.translateMessage. The device's ID comes from the stored ID or from
        /// Devices.findDeviceID on the selected name. Its source address comes from
        /// Devices.findJ1939SAbyDeviceID, called with 0 for the 1A slot and 1 for the 2B slot. A
        /// file with only a 1E device is handed to ExportEqualizer.extractSessionData, and this
        /// method does not read the file.
        /// </summary>
        private void extractLogData(ClassDataFile myDF)
        {
            string myRxTx;
            uint myJ1939DLC;
            uint myMessage_Milliseconds = 0;
            uint myMessage_Microseconds = 0;
            uint myJ1939ID = 0;          // Assume we are decoding one device at a time.  Select appropriate J1939 ID.
            Byte myJ1939SA = 0;

            // The 1A slot is tested before 2B, so a file listing both a 1A and a 2B device is
            // decoded only for 1A. A slot counts as present when it has a non-zero ID or a
            // non-empty selected name.
            try
            {
                // Extract source address (ie 6F) of device in question, either Leader (1A) or Follower (2B)
                if ((myDF.Device1A_ID > 0) || (myDF.Device1A_NameSelected.Length > 0))
                {
                    if (myDF.Device1A_ID > 0)           // Found 1A ID, use that
                    {
                        myJ1939ID = myDF.Device1A_ID;
                        myJ1939SA = Devices.findJ1939SAbyDeviceID(myJ1939ID, 0);
                    }
                    else    // No ID, so parse that from name selected
                    {
                        myJ1939ID = Devices.findDeviceID(myDF.Device1A_NameSelected);
                        myJ1939SA = Devices.findJ1939SAbyDeviceID(myJ1939ID, 0);
                    }
                }
                else if ((myDF.Device2B_ID > 0) || (myDF.Device2B_NameSelected.Length > 0))
                {
                    if (myDF.Device2B_ID > 0)           // Found 2B ID, use that
                    {
                        myJ1939ID = myDF.Device2B_ID;
                        myJ1939SA = Devices.findJ1939SAbyDeviceID(myJ1939ID, 1);
                    }
                    else    // No ID, so parse that from name selected
                    {
                        myJ1939ID = Devices.findDeviceID(myDF.Device2B_NameSelected);
                        myJ1939SA = Devices.findJ1939SAbyDeviceID(myJ1939ID, 1);
                    }
                }
                else
                {
                    // No 1A or 2B device: a 1E device is passed to ExportEqualizer by reference
                    // and the method returns; with no device at all it returns without touching
                    // LogDataTable.
                    if ((myDF.Device1E_ID > 0) || (myDF.Device1E_NameSelected.Length > 0))
                    {
                        // Equalizer, handle this separately...
                        ExportEqualizer.extractSessionData(ref myDF);
                    }
                    return;
                }

                // The file is read line by line. Any exception below, for example a non-hex ID or
                // DLC, ends the whole read in the catch at the bottom, and the rows already
                // translated stay in LogDataTable.
                using (StreamReader reader = new StreamReader(myDF.FullName))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)      // READ A LINE
                    {
                        // Any line containing a semicolon is skipped, which covers the ';' header
                        // and comment lines at the top of each log.
                        if (!line.Contains(";"))
                        {
                            line = line.Trim();
                            // Runs of spaces are collapsed before splitting, and
                            // RemoveEmptyEntries drops blanks, so token positions depend only on
                            // field order and not on column padding.
                            line = Regex.Replace(line, " {2,}", " ");       // Single Space all fields
                            // Tokens are upper-cased, so "Rx", "rx" and lowercase hex IDs all
                            // match the comparisons below.
                            string[] substrings = line.ToUpper().Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                            // The test is on the whole upper-cased line, so any line containing
                            // "RX" passes here. The token position then picks the layout, and a
                            // line with RX at neither token 2 nor token 3 is ignored.
                            if (line.ToUpper().Contains("RX"))  // Only interested in received data
                            {
                                if (substrings[2] == "RX")  // PCAN import structure: [0]Line Num,[1]Msg_Milliseconds,[2]RxTx,[3]PGN,[4]SA,[5]DLC,[6]DATA
                                {
                                    // Token 0, the line number with ")" removed, goes into
                                    // myMessage_Milliseconds, and token 1 goes into
                                    // myMessage_Microseconds. TryParse leaves 0 when the text is
                                    // not a whole unsigned number, so "1234.567" yields 0.
                                    UInt32.TryParse(substrings[0].Replace(")", ""), out myMessage_Milliseconds);
                                    UInt32.TryParse(substrings[1], out myMessage_Microseconds);
                                    myRxTx = substrings[2];
                                    UInt32 tempMID = Convert.ToUInt32(substrings[3] + substrings[4], 16);     // PGN and SA
                                    // The PGN is in bits 8 to 23 and the source address in the
                                    // low byte. For example, FFCC and 1A give PGN 0xFFCC and
                                    // source 0x1A.
                                    UInt32 myPGN = 0xFFFF & (tempMID >> 8);
                                    Byte mySource = (Byte)tempMID;
                                    // The DLC is parsed as hex, so "8" gives 8; a token that is
                                    // not hex throws and ends the file in the outer catch.
                                    myJ1939DLC = Convert.ToByte(substrings[5], 16);      // Data Length Code
                                    string myData = string.Empty;
                                    // Every token from index 6 onward is treated as a data byte
                                    // and joined with single spaces, for example "01 02 FF".
                                    for (int a = 6; a < substrings.Count(); a++)
                                    {
                                        myData += substrings[a] + " ";
                                    }
                                    myData = myData.Trim();

                                    // This layout has no source filter: each RX line is translated
                                    // under the chosen device ID, whatever its source byte.
                                    Translate.translateMessage(myPGN, myJ1939ID, myData, myMessage_Microseconds, myMessage_Milliseconds, myDF.LogDataTable);
                                }
                                else if (substrings[3] == "RX") // PCAN Viewer structure: [0]Line Num,[1]Msg_Milliseconds,[2]Recv DRVR,[3]RxTx,[4]ID,[5]Type,[6]DLC,[7]PCS,[8]DATA
                                {
                                    UInt32.TryParse(substrings[0].Replace(")", ""), out myMessage_Milliseconds);
                                    UInt32.TryParse(substrings[1], out myMessage_Microseconds);
                                    myRxTx = substrings[3];
                                    // Here the 29-bit ID is a single token. For "18FFCC1A",
                                    // shifting right by 8 gives 0x18FFCC, masking to 16 bits gives
                                    // PGN 0xFFCC, and the low byte 0x1A is the source.
                                    UInt32 tempMID = Convert.ToUInt32(substrings[4], 16);     // PGN and SA in Extended Form
                                    UInt32 myPGN = (UInt32)(0xFFFF & (tempMID >> 8));         // Strip off lowest 8 bits (source)
                                    Byte mySource = (Byte)tempMID;
                                    myJ1939DLC = Convert.ToByte(substrings[6], 16);      // Data Length Code
                                    string myData = string.Empty;
                                    for (int a = 7; a < substrings.Count(); a++)
                                    {
                                        myData += substrings[a] + " ";
                                    }
                                    myData = myData.Trim();
                                    // Only frames whose low ID byte equals the address found above
                                    // are translated, so frames from other nodes in the same trace
                                    // are dropped.
                                    if (mySource == myJ1939SA)  // Process only the device in question...
                                    {
                                        Translate.translateMessage(myPGN, myJ1939ID, myData, myMessage_Microseconds, myMessage_Milliseconds, myDF.LogDataTable);
                                    }
                                }
                            }
                        }
                    }
                    reader.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show("An error occured while attempting to process a data log file: \r\n" + ex.Message, "Problem Opening Data Log", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
        /// <summary>
        /// Rebuilds a device's embedded log, stored as " 18FFCC" frames, into rows of myLogData and
        /// returns true when something was found. Missing 1A and 2B IDs are filled in from the
        /// selected names and written back into myDF. A 1A ID of 51 is decoded inline from pairs of
        /// lines; any other ID collects the frames into an array for translateInternalLogData. Rows
        /// are appended to whatever myLogData holds, so callers set a fresh table first.
        /// </summary>
        private bool extractInternalLogData(ClassDataFile myDF)  // Get A2-371 or A2-389 DL, rebuild into single row
        {
            bool foundSomething = false;
            string myRawData = string.Empty;
            try
            {
                uint mySA1A = myDF.Device1A_ID;
                // The looked-up ID is stored back into myDF, so the ==51 test below and the caller
                // both see it; mySA1A and mySA2B are only local copies.
                if ((myDF.Device1A_ID == 0) && (myDF.Device1A_NameSelected.Length > 0))
                {
                    mySA1A = Devices.findDeviceID(myDF.Device1A_NameSelected);
                    myDF.Device1A_ID = mySA1A;
                }
                uint mySA2B = myDF.Device2B_ID;
                if ((myDF.Device2B_ID == 0) && (myDF.Device2B_NameSelected.Length > 0))
                {
                    mySA2B = Devices.findDeviceID(myDF.Device2B_NameSelected);
                    myDF.Device2B_ID = mySA2B;
                }
                
                string line = string.Empty;
                // Files with no DL messages end here with a dialog, before the file is opened.
                if (myDF.MessageCount_DL == 0)
                {
                    MessageBox.Show("No internal log data was found in this session.");
                    return false;
                }

                // Extract chart file name: session, leader name, follower name and battery count.  Borrow myTitle
                using (StreamReader reader = new StreamReader(myDF.FullName))
                {
                    // Only the first 20 lines are scanned for header tags. The title is the
                    // trimmed text that starts 11 characters past the "; Session:" tag, and it
                    // replaces myTitle, which later becomes the chart caption.
                    for (int i = 0; i < 20; i++)
                    {
                        string s = reader.ReadLine();
                        string myLogDataTag = "; SOLMEDEX Regulator:";
                        if (s.Contains(myLogDataTag))    // Found Chart ID
                        {
                            string temp = s.Substring(myLogDataTag.Length, (s.Length - myLogDataTag.Length)).Trim();
                        }
                        string mySessionTag = "; Session:";
                        if (s.Contains(mySessionTag))    // Found Chart ID
                        {
                            myTitle = s.Substring(mySessionTag.Length + 11, s.Length - (mySessionTag.Length + 11)).Trim();
                        }
                    }
                    reader.Close();
                }

                #region A2-371 Parsing
                // ID 51 path: each record spans two consecutive matching lines and is decoded
                // straight into a row.
                if (myDF.Device1A_ID == 51)  // Get A2-371 DL, rebuild into single row
                {
                    int myPointer = 0;
                    int myOverflow = 0;
                    int myMessageCount = 0;
                    // The first InternalDeviceLogHeaderLength matching lines are counted but not
                    // decoded; with a setting of 3, the fourth matching line starts the first
                    // record.
                    int myDataRows = TalraLix.Properties.Settings.Default.InternalDeviceLogHeaderLength;
                    using (StreamReader reader = new StreamReader(myDF.FullName))
                    {
                        while ((line = reader.ReadLine()) != null)
                        {
                            // The leading space means a token must begin with 18FFCC, and lines
                            // containing a semicolon are excluded as header text.
                            if (!line.Contains(";") && line.Contains(" 18FFCC"))       // First set of Leader 1A messages
                            {
                                myOverflow++;       // Line counter of internal device data - before the find of DLC = 8 below
                                if (myOverflow > myDataRows)
                                {
                                    myMessageCount++;

                                    Byte myByte;
                                    int myDecimal;
                                    double myDouble;

                                    // Create new row for DataTable
                                    DataRow newRow = myLogData.NewRow();

                                    // Parse the data fields into decimal values...
                                    string[] substrings = line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                    myRawData = string.Empty;

                                    // For Flex Logger3, the index is off by one due to the room
                                    // past the 20th position...
                                    int index = 6;
                                    // A line number written as "12)" adds a token ahead of the
                                    // data. In "12) 345.000 1 Rx 18FFCC1A - 8 01 02 ...", seven
                                    // tokens come before the first data byte, so data starts at
                                    // index 7; without ")" it starts at 6.
                                    if (line.Contains(") "))
                                    {
                                        index = 7;
                                    }
                                    for (int a = index; a < substrings.Count(); a++)
                                    {
                                        myRawData += substrings[a] + " ";
                                    }

                                    myRawData = myRawData.Trim();

                                    // An all-FF first line ends the read: break leaves the while
                                    // loop, this row is not added, and the rows before it are
                                    // kept.
                                    if (myRawData == "FF FF FF FF FF FF FF FF")
                                    {
                                        break;
                                    }
                                    int thisPointer = Convert.ToInt32(myDF.LogPointer);

                                    newRow["msgCount"] = myMessageCount;
                                    // Records are 30 apart in msgTime and half a unit apart in
                                    // msgMinutes: record 5 gets msgTime 150 and msgMinutes 2.5.
                                    newRow["msgTime"] = myMessageCount * 30;
                                    newRow["msgMinutes"] = Math.Round((((double)myMessageCount * 30.0) / 60.0), 2);

                                    // A parse failure partway through leaves the later columns as
                                    // DBNull; the empty catch lets the row carry on to the
                                    // second-line read.
                                    try
                                    {
                                        // myRawData is "B0 B1 B2 ...", with byte k starting at
                                        // character 3k. Bytes 1 and 0 are joined high then low:
                                        // "20 03 ..." gives hex "0320" = 800, and 800 × 0.035542 =
                                        // 28.4336, which rounds to 28.4.
                                        myDecimal = Convert.ToInt32(myRawData.Substring(3, 2) + myRawData.Substring(0, 2), 16);      // Max Alt Volts (.1Vdc - Not used)
                                        myDouble = Math.Round((myDecimal * 0.035542), 1);
                                        newRow["Alternator_Voltage_28"] = myDouble;
                                        myDecimal = Convert.ToInt32(myRawData.Substring(6, 2), 16);                                 // Scale Factor (Not Used)
                                        newRow["Alternator_Speed_Scale"] = myDecimal;
                                        myByte = Convert.ToByte(myRawData.Substring(9, 2), 16);                                     // PWM (%) the field is being driven
                                        newRow["Percent_Field"] = myByte;
                                        myByte = Convert.ToByte(myRawData.Substring(12, 2), 16);                                    // The current Max field % in effect
                                        // The byte is divided by 2.56 and rounded: 0x80 (128)
                                        // gives 50, and 0xFF (255) gives 99.6, which rounds to
                                        // 100.
                                        myDouble = Math.Round((myByte / 2.56), 0);        // Convert back to percent 0-100
                                        newRow["Percent_Field_Limit"] = myDouble;
                                        // Temperature bytes carry an offset of 40: 0x64 (100)
                                        // stores 60 and 0x00 stores −40.
                                        myDecimal = Convert.ToInt32(myRawData.Substring(15, 2), 16) - 40;                           // PCB Temp  deg C
                                        if (myDecimal <= 240)
                                        {
                                            newRow["Regulator_Temperature_C"] = myDecimal;
                                        }
                                        myDecimal = Convert.ToInt32(myRawData.Substring(18, 2), 16) - 40;                           // Battery 1 Temp deg C
                                        if (myDecimal <= 240)
                                        {
                                            newRow["Battery_Temperature_C"] = myDecimal;
                                        }
                                        myDecimal = Convert.ToInt32(myRawData.Substring(21, 2), 16) - 40;                           // Battery 2 Temp deg C - Not used on A2-371
                                        if (myDecimal <= 240)
                                        {
                                            newRow["Battery2_Temperature_C"] = myDecimal;
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    // Now read the second set of 33 bytes: Device 1A
                                    if ((line = reader.ReadLine()) != null)
                                    {
                                        // The line after a first half is always read as the second
                                        // half. If it is also an 18FFCC line without a semicolon,
                                        // its fields are decoded; otherwise the row is still added
                                        // with only the first-half columns. At end of file the
                                        // half-built row is dropped. This consumed line is not
                                        // counted in myOverflow.
                                        if (!line.Contains(";") && line.Contains(" 18FFCC"))     // First set of Leader 1A messages
                                        {
                                            substrings = line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                            myRawData = string.Empty;
                                            // The second half takes its data from token 7, without
                                            // the ") " check applied to the first line.
                                            for (int a = 7; a < substrings.Count(); a++)        // For Flex Logger3, the index is off by one due to the room
                                            {                                                   // past the 20th position...
                                                myRawData += substrings[a] + " ";
                                            }
                                            myRawData = myRawData.Trim();
                                            try
                                            {
                                                myByte = Convert.ToByte(myRawData.Substring(0, 2), 16);                                     // Alt Limit %
                                                newRow["Alternator_Limit"] = myByte;
                                                // Bytes 2 and 1 form the set point, high then low,
                                                // scaled by the same 0.035542 factor as the first
                                                // word.
                                                myDecimal = Convert.ToInt32(myRawData.Substring(6, 2) + myRawData.Substring(3, 2), 16);     // Alt Volts Set Point  Default 135/255.  Use(53.1-290.5) or 283/2047
                                                myDouble = Math.Round((myDecimal * 0.035542), 1);
                                                newRow["Set_Point"] = myDouble;
                                                myByte = Convert.ToByte(myRawData.Substring(9, 2), 16);                                     // Battery Voltage Selection
                                                newRow["Voltage_Selector"] = myByte;
                                                myDecimal = Convert.ToInt32(myRawData.Substring(15, 2) + myRawData.Substring(12, 2), 16);   // Ignition Voltage
                                                myDouble = Math.Round((myDecimal * 0.035542), 1);
                                                newRow["IGN_Voltage"] = myDouble;
                                                // Each set bit writes 1 into its column, and a
                                                // cleared bit leaves DBNull rather than 0. A status
                                                // byte of 0x05 sets Spin (bit 0) and OVCO_Latch (bit
                                                // 2).
                                                myByte = Convert.ToByte(myRawData.Substring(18, 2), 16);                                    // Status bits.  1=TRUE
                                                if (((byte)(myByte & (byte)(1 << 0))) != 0) { newRow["Spin"] = 1; }                         // Spin
                                                if (((byte)(myByte & (byte)(1 << 1))) != 0) { newRow["Ramp"] = 1; }                         // Ramp
                                                if (((byte)(myByte & (byte)(1 << 2))) != 0) { newRow["OVCO_Latch"] = 1; }                   // OVCO Latch
                                                if (((byte)(myByte & (byte)(1 << 3))) != 0) { newRow["Limp_Mode_Switch"] = 1; }             // Limp Mode Switch
                                                if (((byte)(myByte & (byte)(1 << 4))) != 0) { newRow["Limp_Mode"] = 1; }                    // Limp Mode
                                                if (((byte)(myByte & (byte)(1 << 5))) != 0) { newRow["Warning_Light"] = 1; }                // Warning Light
                                                if (((byte)(myByte & (byte)(1 << 6))) != 0) { newRow["Reset_Pin"] = 1; }                    // Reset Pin
                                                if (((byte)(myByte & (byte)(1 << 7))) != 0) { newRow["Reset_Other"] = 1; }                  // Reset Other
                                                // int.Parse with HexNumber reads the two characters
                                                // as hex, like Convert.ToInt32(..., 16); byte 7
                                                // starts at character 21.
                                                myDecimal = int.Parse(myRawData.Substring(21, 2), System.Globalization.NumberStyles.HexNumber) - 40;    // A2-371 Alternator Temp after 7 bytes       
                                                if (myDecimal <= 240)
                                                {
                                                    newRow["Alternator_Temperature_C"] = myDecimal;
                                                }
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        // The row is added after the second-line attempt whether
                                        // or not that line matched, so partial rows reach the
                                        // table.
                                        myLogData.Rows.Add(newRow);
                                    }
                                }
                            }
                        }
                        reader.Close();
                    }
                    // myMessageCount is raised before the all-FF test, so it also counts the line
                    // that ended the read.
                    if (myMessageCount > 0)
                    {
                        foundSomething = true;
                    }
                }
                #endregion

                #region Regulator-C1  Parsing
                else      // Parse all other internal log data sets
                {
                    // Non-51 path: matching lines after the header are stored verbatim and decoded
                    // later by translateInternalLogData, two lines per record.
                    int myMessageCount = 0;
                    int myOverflow = 0;
                    int myDataRows = TalraLix.Properties.Settings.Default.InternalDeviceLogHeaderLength;
                    // Sized from the DL count plus one. The counter is raised before each store,
                    // so slot 0 stays null, slots 1 to n hold the n stored lines, and any unfilled
                    // slots stay null.
                    string[] message = new string[myDF.MessageCount_DL + 1];      // Create data message structure
                    using (StreamReader reader = new StreamReader(myDF.FullName))
                    {
                        // Unlike the 51 path there is no all-FF stop, so every matching line after
                        // the header is kept.
                        while ((line = reader.ReadLine()) != null) // Read Header messages until DL messages start (per session logs)
                        {
                            if (!line.Contains(";") && line.Contains(" 18FFCC"))       // First set of Leader 1A messages
                            {
                                myOverflow++;       // Line counter of internal device data - before the find of DLC = 8 below
                                if (myOverflow > myDataRows)
                                {
                                    myMessageCount++;

                                    string[] substrings = line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                    myRawData = string.Empty;
                                    int index = 6;
                                    // Same ") " rule as in the 51 path: data starts at token 7
                                    // when the line number carries a parenthesis, otherwise at 6.
                                    if (line.Contains(") "))
                                    {
                                        index = 7;
                                    }
                                    for (int a = index; a < substrings.Count(); a++)
                                    {
                                        myRawData += substrings[a] + " ";
                                    }
                                    myRawData = myRawData.Trim();
                                    message[myMessageCount] = myRawData;
                                }
                            }
                        }
                        reader.Close();
                    }
                    if (myMessageCount > 0)
                    {
                        // translateInternalLogData appends the rows to myLogData; this method does
                        // not check how many rows it produced.
                        translateInternalLogData(message);
                        foundSomething = true;
                    }
                    else
                    {
                        MessageBox.Show("No internal log data wa found in this session.");
                        foundSomething = false;
                    }

                }
                #endregion
            }
            catch (Exception ex) { MessageBox.Show("An error occured while attempting to process a data log file: \r\n" + ex.Message, "Problem Opening Data Log"); }

            // The result is false when an exception was caught before either path set
            // foundSomething.
            return foundSomething;
        }
        private void translateInternalLogData(string[] myRawData)
        {
            int myMessageCount = 1;

            // Join each pair of 8 byte messages into a single record...
            for (int i = 1; i < myRawData.Length - 1; i += 2)
            {
                // Concatenating a null slot gives the other part plus a space, because C# string
                // concatenation treats null as empty.
                myRawData[i] += " " + myRawData[i + 1];
            }

            for (int i = 1; i < myRawData.Length - 2; i += 2)
            {
                int myDecimal = 0;
                Byte myByte;
                double myDouble;

                // Create new row for DataTable
                DataRow newRow = myLogData.NewRow();

                // msgCount rises once per decoded slot even when the catch below drops the row, so
                // a failed record leaves a gap in the numbering.
                newRow["msgCount"] = myMessageCount;
                newRow["msgTime"] = myMessageCount * 30;
                // Multiplying by 0.5 equals the 51 path's ×30/60: record 3 gets 1.5 minutes.
                newRow["msgMinutes"] = Math.Round((((double)myMessageCount) * 0.5), 2);
                // The row is added at the end of this try, so a record that fails any parse is
                // dropped entirely. One example is a string shorter than the 47 characters that
                // the last field needs.
                try
                {
                    // In the joined string byte k starts at character 3k; bytes 0–7 come from the
                    // first line and 8–15 from the second. Byte 1 then byte 0 form this word: "20
                    // 03" gives 0x0320 = 800, which becomes 28.4 after ×0.035542 and rounding.
                    myDecimal = Convert.ToInt32(myRawData[i].Substring(3, 2) + myRawData[i].Substring(0, 2), 16);      // Max Alt Volts (.1Vdc - Not used)
                    myDouble = Math.Round((myDecimal * 0.035542), 1);
                    newRow["Alternator_Voltage_28"] = myDouble;
                    myDecimal = Convert.ToInt32(myRawData[i].Substring(6, 2), 16);                                 // Scale Factor (Not Used)
                    newRow["Alternator_Speed_Scale"] = myDecimal;
                    myByte = Convert.ToByte(myRawData[i].Substring(9, 2), 16);                                     // PWM (%) the field is being driven
                    newRow["Percent_Field"] = myByte;
                    myByte = Convert.ToByte(myRawData[i].Substring(12, 2), 16);                                    // The current Max field % in effect
                    // Stored as the raw byte here, whereas the 51 path divides it by 2.56.
                    newRow["Percent_Field_Limit"] = myByte;
                    // Temperatures here are written for any value, with the same offset of 40:
                    // 0x50 gives 40.
                    myDecimal = int.Parse(myRawData[i].Substring(15, 2), System.Globalization.NumberStyles.HexNumber) - 40;         // PCB Temp  deg C
                    newRow["Regulator_Temperature_C"] = myDecimal;
                    myDecimal = int.Parse(myRawData[i].Substring(18, 2), System.Globalization.NumberStyles.HexNumber) - 40;         // Battery 1 Temp deg C
                    newRow["Battery_Temperature_C"] = myDecimal;
                    // The battery word uses byte 8 as the high byte and byte 7 as the low byte, so
                    // it spans the two original lines.
                    myDecimal = Convert.ToInt32(myRawData[i].Substring(24, 2) + myRawData[i].Substring(21, 2), 16);      // Battery Volts (0.035542)
                    myDouble = Math.Round((myDecimal * 0.035542), 1);
                    newRow["Battery_Voltage_28"] = myDouble;
                    myDecimal = Convert.ToInt32(myRawData[i].Substring(30, 2) + myRawData[i].Substring(27, 2), 16);      // Voltage Set Point (0.035542)
                    myDouble = Math.Round((myDecimal * 0.035542), 1);
                    newRow["Set_Point"] = myDouble;
                    myByte = Convert.ToByte(myRawData[i].Substring(33, 2), 16);                                    // 0=Batt1, 1=Avg, 2=Batt2
                    newRow["Voltage_Selector"] = myByte;
                    myDecimal = Convert.ToInt32(myRawData[i].Substring(39, 2) + myRawData[i].Substring(36, 2), 16);      // Ignition Voltage (0.035542)
                    myDouble = Math.Round((myDecimal * 0.035542), 1);
                    newRow["IGN_Voltage"] = myDouble;
                    myByte = Convert.ToByte(myRawData[i].Substring(42, 2), 16);                                     // Status bits.  1=TRUE
                    if (((byte)(myByte & (byte)(1 << 0))) != 0) { newRow["Spin"] = 1; }                             // Spin 
                    if (((byte)(myByte & (byte)(1 << 1))) != 0) { newRow["Ramp"] = 1; }                             // Ramp
                    if (((byte)(myByte & (byte)(1 << 2))) != 0) { newRow["OVCO_Latch"] = 1; }                       // OVCO Latch
                    // In this layout bit 3 feeds Leader_Follower and bit 4 is not read; in the 51
                    // path bits 3 and 4 are the limp-mode flags.
                    if (((byte)(myByte & (byte)(1 << 3))) != 0) { newRow["Leader_Follower"] = 1; }                  // Leader/Follower On/Off
                    if (((byte)(myByte & (byte)(1 << 5))) != 0) { newRow["Warning_Light"] = 1; }                    // Warning Light
                    if (((byte)(myByte & (byte)(1 << 6))) != 0) { newRow["Reset_Pin"] = 1; }                        // Reset Pin
                    if (((byte)(myByte & (byte)(1 << 7))) != 0) { newRow["Reset_Other"] = 1; }                      // Reset Other
                    myDecimal = int.Parse(myRawData[i].Substring(45, 2), System.Globalization.NumberStyles.HexNumber) - 40;  // Alternator Temp after 7 bytes       
                    newRow["Alternator_Temperature_C"] = myDecimal;

                    // Add row to data table
                    myLogData.Rows.Add(newRow);
                }
                catch
                {
                }
                myMessageCount++;
            }
        }
        /// <summary>
        /// Reloads the folder listing on demand under a wait cursor; the same method runs on Load
        /// and after uploads and imports.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            refreshDataFileList();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Opens a blank mail message through the mailto handler. Files are not attached, so the
        /// dialog tells the user to attach them. The body is the selected entry's name (the first
        /// one when several are selected), or empty when nothing is selected, thanks to the ?.
        /// operator.
        /// </summary>
        private void buttonEmail_Click(object sender, EventArgs e)
        {
            MessageBox.Show( "Opening your default email program - Please attach your data files from the 'Documents\\SOLMEDEX Data Logs\\' folder.\n \n" +
                "Note: Some email clients will block app based email composition for security reasons.  ", "Opening Default Email Client", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The URI has no recipient before "?", so the mail client opens with the To field
            // blank.
            System.Diagnostics.Process.Start("mailto: ?subject=SOLMEDEX J1939 Enabled Device Data File&Body=" + listBoxLogs.SelectedItem?.ToString());
        }
        /// <summary>
        /// Shows instructions, puts the recipient and subject on the clipboard as a fallback, then
        /// opens a mailto URI built from resource strings. A null SelectedItem adds nothing to the
        /// URI, because null concatenates as empty.
        /// </summary>
        private void buttonEmailSOLMEDEX_Click(object sender, EventArgs e)
        {
            string body = "Opening your default email program - Please attach your data files from the 'Documents\\SOLMEDEX Data Logs\\' folder.\n \n";
            body += "Note: Some email clients will block app based email composition for security reasons.  ";
            body += "To submit a data file via email, attach the *.solmedex file(s) and send to " + Properties.Resources.contactEmail;
            body += " with subject line '" + Properties.Resources.emailSubmissionSubjectLine + "'. \n \n";
            body += "This information has been placed in your clipboard... use Ctrl-V to paste into body of your email if this app is blocked.";
            // The clipboard is filled before the dialog and the mail launch, so the text is
            // available even if no mail client opens.
            Clipboard.SetText(" Mail To: " + Properties.Resources.emailSubmissionMailTo + "\n Subject: "
                + Properties.Resources.emailSubmissionSubjectLine
                + "\n Don't forget to attach your data file(s) from 'Document\\SOLMEDEX Data Logs' folder");
            MessageBox.Show(body, "Opening Default Email Client");
            System.Diagnostics.Process.Start("mailto:" + Properties.Resources.emailSubmissionMailTo + "?subject=" + Properties.Resources.emailSubmissionSubjectLine + "&Body=" + listBoxLogs.SelectedItem);
        }
        /// <summary>
        /// Uploads every selected log over FTP, renames each uploaded file so it is not sent twice,
        /// then reloads the list so the new names appear.
        /// </summary>
        private void buttonUpload_Click(object sender, EventArgs e)
        {
            if (listBoxLogs.SelectedItems.Count < 1)
            {
                MessageBox.Show("The are no selected files to upload.", "Please select a file!");
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                int cnt = 0;
                // Renaming files does not change listBoxLogs.Items, so enumerating SelectedItems
                // is not disturbed; the list is rebuilt only after the loop.
                foreach (var selecteditem in listBoxLogs.SelectedItems)
                {
                    if (listBoxLogs.SelectedItem.ToString().Length > 0)
                    {
                        // The list holds names without the extension, so ".solmedex" is appended
                        // for the upload and again for the rename.
                        string myFile = myDataPath + "\\" + selecteditem.ToString();    // Remember listbox stripped the .solmedex
                        // Upload throws when the transfer fails; that exception skips the rename
                        // and ends the loop in the outer catch, leaving earlier files uploaded and
                        // renamed.
                        Upload(Properties.Settings.Default.uploadServer, "<ftp-user>", "<ftp-password>", myFile + ".solmedex");
                        cnt++;

                        // Rename file after upload so you don't resubmit
                        try
                        {
                            // The new name adds " - uploaded_" and a yyyyMMddHHmm stamp before the
                            // extension. A failed rename is ignored, so the file still counts as
                            // uploaded.
                            System.IO.File.Move(myFile + ".solmedex", myFile + " - uploaded_" + DateTime.Now.ToString("yyyyMMddHHmm") + ".solmedex");
                        }
                        catch { }

                    }
                }
                var message = "";
                // A count of exactly one gives the singular message; any other count uses the
                // plural form.
                if (cnt == 1)
                {
                    message = "The selected file was uploaded to the SOLMEDEX server.";
                }
                else
                {
                    message = String.Format("{0} selected files were uploaded to the SOLMEDEX server.", cnt);
                }

                MessageBox.Show(message, "Upload Successful!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                MessageBox.Show("Unable to upload data file(s). Please check your Internet connection.", "Upload Failed!");
            }
            // Runs after both success and failure, so renamed files appear under their new names
            // either way.
            refreshDataFileList();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Picks a chart source for the single selected log. The identified 1E name "C2002" is
        /// tested first, then the 1A ID 63, then 78/139/176/178, then 82. Each match builds a
        /// table, opens a ChartRecorder and returns; anything else goes through extractLogData.
        /// </summary>
        private void buttonGraphSession_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (listBoxLogs.SelectedItems.Count != 1)
            {
                MessageBox.Show("Select a single file.", "Please select a file!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // getLogFileName sets both logFileName and myTitle; myTitle becomes the chart window's
            // caption.
            getLogFileName();
            // The file is read again here because the selection handler keeps no ClassDataFile, so
            // the device fields below come from this fresh read.
            ClassDataFile myDF = new ClassDataFile(logFileName);

            // Get decoded variables into table for graphing
            if (myDF.Device1E_NameIdentified == "C2002")
            {
                DataTable myChartData = ClassC2002.TranslateSessionSource(logFileName);
                // The decoder's columns are added or renamed into the names ChartRecorder reads.
                // The added columns start as DBNull, except msgMinutes, which is filled below. If
                // a source column is missing, the indexer returns null and the rename throws.
                myChartData.Columns.Add("msgMinutes", typeof(double));
                myChartData.Columns.Add("Alternator_Speed_Scale", typeof(int));
                myChartData.Columns.Add("Battery2_Temperature_C", typeof(int));
                myChartData.Columns["HS_Voltage"].ColumnName = "Alternator_Voltage_28";
                myChartData.Columns["LS_Voltage"].ColumnName = "Battery_Voltage_28";
                myChartData.Columns["PWM_DC"].ColumnName = "Percent_Field";
                myChartData.Columns["PCB_Temperature_C"].ColumnName = "Regulator_Temperature_C";
                myChartData.Columns["Heatsink_Temperature_C"].ColumnName = "Alternator_Temperature_C";
                myChartData.Columns["Output_Current"].ColumnName = "Set_Point";
                foreach (DataRow row in myChartData.Rows)
                {
                    // Milliseconds become minutes: 90000 gives 1.5.
                    row["msgMinutes"] = double.Parse(row["Msg_Milliseconds"].ToString()) / 60000;
                }
                ChartRecorder myCharter = new ChartRecorder();
                myCharter.myChartData = myChartData;
                myCharter.Text = myTitle;
                myCharter.myDataFileName = logFileName;
                myCharter.Snapshot();
                myCharter.Show();
                Cursor.Current = Cursors.Default;
                return;
            }

            // ID 63 is decoded by the static ClassA2_377 method, and its Alt_Speed values are
            // scaled into Alternator_Speed_Scale below.
            if (myDF.Device1A_ID == 63)     // Get table named "Regulator_A2_377" in myDataPath + "\\" + myTitle + ".solmedex"
            {
                DataTable myChartData = ClassA2_377.TranslateSessionSource(logFileName);
                myChartData.Columns.Add("msgMinutes", typeof(double));
                myChartData.Columns.Add("Alternator_Speed_Scale", typeof(int));
                myChartData.Columns.Add("Battery2_Temperature_C", typeof(int));
                myChartData.Columns["Alt_Volt_28"].ColumnName = "Alternator_Voltage_28";
                myChartData.Columns["Batt_Volt_28"].ColumnName = "Battery_Voltage_28";
                myChartData.Columns["Output"].ColumnName = "Percent_Field";
                myChartData.Columns["Reg_Temp_C"].ColumnName = "Regulator_Temperature_C";
                myChartData.Columns["Alt_Temp_C"].ColumnName = "Alternator_Temperature_C";
                myChartData.Columns["Batt_Temp_C"].ColumnName = "Battery_Temperature_C";
                foreach (DataRow row in myChartData.Rows)
                {
                    row["msgMinutes"] = double.Parse(row["Msg_Milliseconds"].ToString()) / 60000;
                    if (row["Alt_Speed"].ToString().Length > 0)
                    {
                        // Divides by 100 and truncates: 2550 becomes 25. Empty Alt_Speed cells are
                        // skipped and leave the column DBNull.
                        row["Alternator_Speed_Scale"] = (int)((double.Parse(row["Alt_Speed"].ToString())) / 100);
                    }
                }
                ChartRecorder myCharter = new ChartRecorder();
                myCharter.myChartData = myChartData;
                myCharter.myDataFileName = logFileName;
                myCharter.Text = myTitle;
                myCharter.Snapshot();
                myCharter.Show();
                Cursor.Current = Cursors.Default;
                return;
            }

            // Four IDs share the ClassA2_387 decoder and the same column mapping as ID 63.
            if ((myDF.Device1A_ID == 78) || (myDF.Device1A_ID == 139) || (myDF.Device1A_ID == 176) || (myDF.Device1A_ID == 178))     // Get table named "Regulator_A2_387" in myDataPath + "\\" + myTitle + ".solmedex"
            {
                DataTable myChartData = ClassA2_387.TranslateSessionSource(logFileName);
                myChartData.Columns.Add("msgMinutes", typeof(double));
                myChartData.Columns.Add("Alternator_Speed_Scale", typeof(int));
                myChartData.Columns.Add("Battery2_Temperature_C", typeof(int));
                myChartData.Columns["Alt_Volt_28"].ColumnName = "Alternator_Voltage_28";
                myChartData.Columns["Batt_Volt_28"].ColumnName = "Battery_Voltage_28";
                myChartData.Columns["Output"].ColumnName = "Percent_Field";
                myChartData.Columns["Reg_Temp_C"].ColumnName = "Regulator_Temperature_C";
                myChartData.Columns["Alt_Temp_C"].ColumnName = "Alternator_Temperature_C";
                myChartData.Columns["Batt_Temp_C"].ColumnName = "Battery_Temperature_C";
                foreach (DataRow row in myChartData.Rows)
                {
                    row["msgMinutes"] = double.Parse(row["Msg_Milliseconds"].ToString()) / 60000;
                    if (row["Alt_Speed"].ToString().Length > 0)
                    {
                        row["Alternator_Speed_Scale"] = (int)((double.Parse(row["Alt_Speed"].ToString())) / 100);
                    }
                }
                ChartRecorder myCharter = new ChartRecorder();
                myCharter.myChartData = myChartData;
                myCharter.myDataFileName = logFileName;
                myCharter.Text = myTitle;
                myCharter.Snapshot();
                myCharter.Show();
                Cursor.Current = Cursors.Default;
                return;
            }

            if (myDF.Device1A_ID == 82)     // Regulator-C1
            {
                // Only the ID 82 branch wraps its decoding in a try, showing the error in a dialog
                // and restoring the cursor.
                try
                {
                    ClassA2_389 MyDevice = new ClassA2_389();
                    // 26 equals 0x1A, the same value as the 1A label used in this form.
                    // DataTableToLegacyChart turns the decoder's table into the chart's column
                    // set.
                    MyDevice.DeviceAddress = 26;
                    DataTable myUntranslatedData = MyDevice.TranslateSessionSource(logFileName);
                    DataTable myChartData = MyDevice.DataTableToLegacyChart(myUntranslatedData);
                    ChartRecorder myCharter = new ChartRecorder();
                    myCharter.myChartData = myChartData;
                    myCharter.Text = myTitle;
                    myCharter.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter.Snapshot();
                    myCharter.Show();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occured while attempting to process this data file: \r\n" + ex.Message, "Error");
                    Cursor.Current = Cursors.Default;
                }
                return;
            }

            //  Default Legacy Chart using ClassDataFile.LogDataTable
            extractLogData(myDF);
            // The chart opens only when extractLogData produced rows and Device1A_ID is non-zero.
            // Rows decoded for a 2B device therefore open no window and show no message.
            if (myDF.LogDataTable.Rows.Count > 0)
            {
                if (myDF.Device1A_ID > 0)
                {
                    ChartRecorder myCharter = new ChartRecorder();
                    myCharter.myChartData = myDF.LogDataTable;
                    myCharter.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter.Text = myTitle;
                    myCharter.Snapshot();
                    myCharter.Show();
                }
            }
            else
            {
                MessageBox.Show("Unable to translate data file!", "No Data Found", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor.Current = Cursors.Default;

        }
        /// <summary>
        /// Exports the single selected log to "&lt;name&gt;.csv" in the log folder, overwriting any
        /// earlier export. Checks run in a fixed order: forced device N3250 or A2-339, identified
        /// 1E name C2002, N2019 or N2020, 1A or 2B name A2-346, then the 1A ID. The first match
        /// exports, opens the CSV and returns; anything else falls back to extractLogData.
        /// </summary>
        private void buttonExportSession_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (listBoxLogs.SelectedItems.Count < 1)
            {
                MessageBox.Show("The is no files selected to view.", "Please select a file!");
                return; }

            if (listBoxLogs.SelectedItems.Count > 1)
            {
                MessageBox.Show("The are multiple files selected.", "Please select only one file!");
                return;
            }

            // The title and the three paths come straight from the selection rather than from
            // getLogFileName, so logFileName keeps its earlier value.
            myTitle = listBoxLogs.SelectedItem.ToString();
            string myDataFile   = myDataPath + "\\" + myTitle + ".solmedex";
            string myCSVFile    = myDataPath + "\\" + myTitle + ".csv";
            // Written only by branches that also pass Utilities.IsSafeDomain(); it holds the
            // uncondensed decoder table in the SetOrderForReport01 column order.
            string myReportFile = myDataPath + "\\" + myTitle + "_REPORT.csv";

            ClassDataFile myDF = new ClassDataFile(myDataFile);

            // Get decoded variables into table for export
            #region N3250 interpretation
            if (myDF.ForceDevice == "N3250")
            {
                // Exported twice, once for address 26 and once for address 43. Each is condensed
                // from myDF.LogDataTable into its own file named with "_1A_" or "_2B_" and a
                // yyyyMMddHHmm stamp, and the plain .csv name is not used here.
                myDF.LogDataTable = ClassN3250.TranslateSessionSource(26, myDF.FullName);
                // condenseDataLog returns a new table that is disposed when the block ends; the
                // CSV has already been written by then.
                using (DataTable myData = myDF.condenseDataLog())
                {
                    if (myData.Rows.Count > 0)
                    {
                        myCSVFile = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + "_1A_" + DateTime.Now.ToString("yyyyMMddHHmm") + ".csv";
                        toCSV(myData, myCSVFile);
                        MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                        System.Diagnostics.Process.Start(myCSVFile);
                    }
                    else
                    {
                        MessageBox.Show("Unable to export 1A data file!", "No data found");
                    }
                }

                myDF.LogDataTable = ClassN3250.TranslateSessionSource(43, myDF.FullName);
                using (DataTable myData = myDF.condenseDataLog())
                {
                    if (myData.Rows.Count > 0)
                    {
                        myCSVFile = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + "_2B_" + DateTime.Now.ToString("yyyyMMddHHmm") + ".csv";
                        toCSV(myData, myCSVFile);
                        MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                        System.Diagnostics.Process.Start(myCSVFile);
                    }
                    else
                    {
                        MessageBox.Show("Unable to export 2B data file!", "No data found");
                    }
                }
                Cursor.Current = Cursors.Default;
                return;
            }
            #endregion

            #region A2-339_Mech_DPF interpretation  System Specific Report
            if (myDF.ForceDevice == "A2-339")
            {
                try
                {
                    ClassA2_339 MyDevice = new ClassA2_339();
                    MyDevice.DeviceAddress = 26;
                    // The same decoded table feeds both outputs. The condensed copy passes through
                    // RemoveUnusedColumns into the CSV, and under IsSafeDomain the full table goes
                    // to the report.
                    DataTable myData = MyDevice.TranslateSessionSource(myDataFile);
                    // Remove timing gaps when the device was off between the points
                    using (DataTable myCondensedData = Utilities.condenseDataLog(myData, myDF.SessionStarted, 3))
                    {
                        toCSV(Utilities.RemoveUnusedColumns(myCondensedData), myCSVFile);
                    }
                    if (Utilities.IsSafeDomain())
                    {
                        toCSV(Utilities.SetOrderForReport01(myData), myReportFile);
                    }
                    MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                    System.Diagnostics.Process.Start(myCSVFile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occured while attempting to process this data file: \r\n" + ex.Message, "Error");
                }

                Cursor.Current = Cursors.Default;
                return;
            }
            #endregion

            #region Case C2002
            if (myDF.Device1E_NameIdentified == "C2002")
            {
                try
                {
                    DataTable myData = ClassC2002.TranslateSessionSource(myDataFile);
                    // CleanSessionLogForCustomer prepares the table for export; this branch does
                    // no condensing.
                    toCSV(ClassC2002.CleanSessionLogForCustomer(myData), myCSVFile);
                    MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                    System.Diagnostics.Process.Start(myCSVFile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occured while attempting to process this data file: \r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Cursor.Current = Cursors.Default;
                return;
            }
            #endregion

            #region Case N2019_2020
            // Both names are handled inside one region, and each inner branch has its own try, so
            // a failure shows a dialog naming that device.
            if ((myDF.Device1E_NameIdentified == "N2019") || (myDF.Device1E_NameIdentified == "N2020"))
            {
                if ((myDF.Device1E_NameIdentified == "N2019") )
                {
                    try
                    {
                        ClassN2019 MyDevice = new ClassN2019();
                        DataTable myData = MyDevice.TranslateSessionSource(myDataFile);

                        // Remove timing gaps when the device was off between the points
                        using (DataTable myCondensedData = myDF.condenseDataLog(myData, myDF.SessionStarted, 3))
                        {
                            if (myCondensedData.Rows.Count > 0)
                            {
                                // SessionLogDeleteNulls prepares the table, then the Milliseconds
                                // column is renamed and converted in place by integer division:
                                // 12345 becomes 12.
                                DataTable myExportData = ClassDataFile.SessionLogDeleteNulls(myCondensedData);

                                // Clean up output... Convert sub-second milliseconds to discrete seconds
                                myExportData.Columns["Milliseconds"].ColumnName = "Seconds";
                                foreach (DataRow row in myExportData.Rows)
                                {
                                    row["Seconds"] = Convert.ToUInt64(row["Seconds"]) / 1000;
                                }

                                toCSV(myExportData, myCSVFile);
                                MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                                System.Diagnostics.Process.Start(myCSVFile);
                            }
                            else
                            {
                                MessageBox.Show("Unable to export N2019 data file!", "No data found");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("An error occured while attempting to process this N2019 data file: \r\n" + ex.Message, "Error");
                    }
                }

                if (myDF.Device1E_NameIdentified == "N2020")
                {
                    try
                    {
                        ClassN2020 MyDevice = new ClassN2020();
                        DataTable myData = MyDevice.TranslateSessionSource(myDataFile);

                        // Remove timing gaps when the device was off between the points
                        using (DataTable myCondensedData = myDF.condenseDataLog(myData, myDF.SessionStarted, 3))
                        {
                            if (myCondensedData.Rows.Count > 0)
                            {
                                // A row with any DBNull cell is deleted, and AcceptChanges then
                                // commits the deletions before the table is written.
                                foreach (DataRow row in myCondensedData.Rows)
                                {
                                    bool DeleteRow = false;
                                    for (int i = 0; i < myCondensedData.Columns.Count; i++)
                                    {
                                        if (row[i] == DBNull.Value)     // Not sure what creates all the nulls...
                                            DeleteRow = true;
                                    }
                                    if (DeleteRow)
                                        row.Delete();
                                }
                                myCondensedData.AcceptChanges();
                                toCSV(myCondensedData, myCSVFile);
                                MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                                System.Diagnostics.Process.Start(myCSVFile);
                            }
                            else
                            {
                                MessageBox.Show("Unable to export N2020 data file!", "No data found");

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("An error occured while attempting to process this N2020 data file: \r\n" + ex.Message, "Error");
                    }

                }
                Cursor.Current = Cursors.Default;
                return;
            }
            #endregion

            #region A2-346 Mech HVR Report
            if (myDF.Device1A_NameIdentified == "A2-346" || myDF.Device2B_NameIdentified == "A2-346")
            {
                try
                {
                    ClassRegulatorC1 MyDevice = new ClassRegulatorC1();

                    // Test to see if appropriate for this device; either 1A or 2B
                    if (myDF.Device1A_NameIdentified == "A2-346")
                    {
                        // Decodes from the slot that names A2-346, with SourceID 26 for 1A and 43
                        // for 2B; when both slots name it, 1A is used.
                        MyDevice.SourceID = 26;
                    }
                    else if (myDF.Device2B_NameIdentified == "A2-346")
                    {
                        MyDevice.SourceID = 43;
                    }

                    DataTable myData = MyDevice.TranslateSessionSource(myDataFile);

                    // Remove timing gaps when the device was off between the points
                    using (DataTable myCondensedData = myDF.condenseDataLog(myData, myDF.SessionStarted, 3))
                    {
                        if (myCondensedData.Rows.Count > 0)
                        {
                            foreach (DataRow row in myCondensedData.Rows)
                            {
                                bool DeleteRow = false;
                                for (int i = 0; i < myCondensedData.Columns.Count; i++)
                                {
                                    if (row[i] == DBNull.Value)     // Not sure what creates all the nulls...
                                        DeleteRow = true;
                                }
                                if (DeleteRow)
                                    row.Delete();
                            }
                            myCondensedData.AcceptChanges();
                            toCSV(myCondensedData, myCSVFile);
                            MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                            System.Diagnostics.Process.Start(myCSVFile);
                        }
                        else
                        {
                            MessageBox.Show("Unable to export session data file! (A2-346)", "No data found");

                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occured while attempting to process this A2-346 data file: \r\n" + ex.Message, "Error");
                }

                Cursor.Current = Cursors.Default;
                return;
            }
            #endregion

            #region Regulator_A2_377  Standard HVR Report
            // ID 63 combines the static ClassA2_377 decoder with the instance cleanup; this branch
            // does no condensing and writes no report file.
            if (myDF.Device1A_ID == 63)     // HVR Field Regulator with Backup Control in event of failure
            {
                try
                {
                    ClassA2_377 MyDevice = new ClassA2_377();
                    DataTable myData = ClassA2_377.TranslateSessionSource(myDataFile);
                    myData = MyDevice.CleanSessionForCustomer(myData);
                    toCSV(myData, myCSVFile);
                    MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                    System.Diagnostics.Process.Start(myCSVFile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occured while attempting to process this data file: \r\n" + ex.Message, "Error");
                }

                Cursor.Current = Cursors.Default;
                return;
            }
            #endregion

            #region Regulator_A2_387  Standard HVR Report
            // Same pattern for the four IDs that share ClassA2_387.
            if (myDF.Device1A_ID == 78 || myDF.Device1A_ID == 139 || myDF.Device1A_ID == 176 || myDF.Device1A_ID == 178)     // HVR A2-387 and (#139) Regulator with embedded DPF management
            {
                try
                {
                    ClassA2_387 MyDevice = new ClassA2_387();
                    DataTable myData = ClassA2_387.TranslateSessionSource(myDataFile);
                    myData = MyDevice.CleanSessionForCustomer(myData);
                    toCSV(myData, myCSVFile);
                    MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                    System.Diagnostics.Process.Start(myCSVFile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occured while attempting to process this data file: \r\n" + ex.Message, "Error");
                }

                Cursor.Current = Cursors.Default;
                return;
            }
            #endregion

            #region Regulator_C1
            // ID 82 condenses the cleaned table for the CSV, while the report, when it is written,
            // comes from the uncleaned table.
            if (myDF.Device1A_ID == 82)     // New Regulator-C1 SOLMEDEX Code A2-389
            {
                try
                {
                    ClassA2_389 MyDevice = new ClassA2_389();
                    MyDevice.DeviceAddress = 26;
                    DataTable myData = MyDevice.TranslateSessionSource(myDataFile);
                    // Remove timing gaps when the device was off between the points
                    using (DataTable myCondensedData = Utilities.condenseDataLog(MyDevice.CleanSessionForCustomer(myData), myDF.SessionStarted, 3))
                    {
                        toCSV(myCondensedData, myCSVFile);
                    }
                    if (Utilities.IsSafeDomain())
                    {
                        toCSV(Utilities.SetOrderForReport01(myData), myReportFile);
                    }
                    MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                    System.Diagnostics.Process.Start(myCSVFile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occured while attempting to process this data file: \r\n" + ex.Message, "Error");
                }

                Cursor.Current = Cursors.Default;
                return;
            }
            #endregion

            #region A2-398  Flyback
            // Same pattern as ID 82, using the ClassA2_398 decoder.
            if (myDF.Device1A_ID == 89)     // New Flyback SOLMEDEX Code A2-398
            {
                try
                {
                    ClassA2_398 MyDevice = new ClassA2_398();
                    MyDevice.DeviceAddress = 26;
                    DataTable myData = MyDevice.TranslateSessionSource(myDataFile);
                    // Remove timing gaps when the device was off between the points
                    using (DataTable myCondensedData = Utilities.condenseDataLog(MyDevice.CleanSessionForCustomer(myData), myDF.SessionStarted, 3))
                    {
                        toCSV(myCondensedData, myCSVFile);
                    }
                    if (Utilities.IsSafeDomain())
                    {
                        toCSV(Utilities.SetOrderForReport01(myData), myReportFile);
                    }
                    MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                    System.Diagnostics.Process.Start(myCSVFile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occured while attempting to process this data file: \r\n" + ex.Message, "Error");
                }

                Cursor.Current = Cursors.Default;
                return;
            }
            #endregion

            #region A2-399  Flyback
            // Same pattern as ID 82, using ClassA2_399.
            if (myDF.Device1A_ID == 90)             // N3478 New Flyback SOLMEDEX Code A2-399
            {
                try
                {
                    ClassA2_399 MyDevice = new ClassA2_399();
                    MyDevice.DeviceAddress = 26;
                    DataTable myData = MyDevice.TranslateSessionSource(myDataFile);
                    // Remove timing gaps when the device was off between the points
                    using (DataTable myCondensedData = Utilities.condenseDataLog(MyDevice.CleanSessionForCustomer(myData), myDF.SessionStarted, 3))
                    {
                        toCSV(myCondensedData, myCSVFile);
                    }
                    if (Utilities.IsSafeDomain())
                    {
                        toCSV(Utilities.SetOrderForReport01(myData), myReportFile);
                    }
                    MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                    System.Diagnostics.Process.Start(myCSVFile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occured while attempting to process this data file: \r\n" + ex.Message, "Error");
                }

                Cursor.Current = Cursors.Default;
                return;
            }
            #endregion

            #region A2-3108  Flyback
            // IDs 135 and 105 both use ClassA2_3108 with the same pattern.
            if (myDF.Device1A_ID == 135 || myDF.Device1A_ID == 105)             // N3043 or R10 Flyback SOLMEDEX Code A2-3108
            {
                try
                {
                    ClassA2_3108 MyDevice = new ClassA2_3108();
                    MyDevice.DeviceAddress = 26;
                    DataTable myData = MyDevice.TranslateSessionSource(myDataFile);
                    // Remove timing gaps when the device was off between the points
                    using (DataTable myCondensedData = Utilities.condenseDataLog(MyDevice.CleanSessionForCustomer(myData), myDF.SessionStarted, 3))
                    {
                        toCSV(myCondensedData, myCSVFile);
                    }
                    if (Utilities.IsSafeDomain())
                    {
                        toCSV(Utilities.SetOrderForReport01(myData), myReportFile);
                    }
                    MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                    System.Diagnostics.Process.Start(myCSVFile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occured while attempting to process this data file: \r\n" + ex.Message, "Error");
                }

                Cursor.Current = Cursors.Default;
                return;
            }
            #endregion

            #region Standard J1939 Messages
            // Generic path: extractLogData fills myDF.LogDataTable, condenseDataLog builds the
            // export table, and comment lines are appended after it.
            extractLogData(myDF);
            using (DataTable myData = myDF.condenseDataLog())
            {
                if (myData.Rows.Count > 0)
                {
                    toCSV(myData, myCSVFile);
                    
                    // Added for comments to be included after device messages...
                    if (myDF.MessageCount_CM > 0)
                    {
                        // toCSV has already closed its writer, so these appends land after the
                        // data rows; comment lines are added only when the file reports comment
                        // messages.
                        try
                        {
                            using (StreamWriter writer = new StreamWriter(myCSVFile, true))
                            {
                                // WriteLine of a newline string writes two line breaks, leaving a
                                // blank line between the table and the "Comments:" heading.
                                writer.WriteLine(Environment.NewLine);
                                writer.WriteLine("Comments:");
                                writer.Close();
                            }
                            string line = string.Empty;
                            using (StreamReader reader = new StreamReader(myDF.FullName))
                            {
                                while ((line = reader.ReadLine()) != null)      // READ A LINE
                                {
                                    // A line containing " CM   " is copied verbatim, so comment
                                    // text reaches the CSV unescaped. The file is reopened in
                                    // append mode for each such line.
                                    if (line.Contains(" CM   "))
                                    {
                                        using (StreamWriter writer = new StreamWriter(myCSVFile, true))
                                        {
                                            writer.WriteLine(line);
                                            writer.Close();
                                        }
                                    }
                                }
                                reader.Close();
                            }
                        }
                        catch (Exception ex) { MessageBox.Show("An error occured while attempting to process a data log file: \r\n" + ex.Message, "Problem Opening Data Log", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
                    }

                    MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                    System.Diagnostics.Process.Start(myCSVFile);
                }
                else
                {
                    MessageBox.Show("Unable to export data file!", "No data found");
                }
            }
            #endregion

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Charts the embedded device log of the single selected file. A C2002 1E device with an
        /// internal log is handled first. Otherwise the 1A ID, looked up from the selected name
        /// when it is 0, picks a decoder in the switch, and unknown IDs fall back to
        /// extractInternalLogData.
        /// </summary>
        private void buttonGraphInternal_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (listBoxLogs.SelectedItems.Count < 1)
            {
                MessageBox.Show("There is no files selected to view.", "Please select a file!");
                return;
            }

            if (listBoxLogs.SelectedItems.Count > 1)
            {
                MessageBox.Show("There are multiple files selected.", "Please select only one file!");
                return;
            }

            getLogFileName();
            ClassDataFile myDF = new ClassDataFile(logFileName);

            // Get new style 3-message embedded internal data into chart format
            if (myDF.Device1E_NameIdentified == "C2002" && myDF.Device1E_InternalLog)
            {
                // Parse internal data message into field data and then convert to easy format for translating...
                DataTable myChartData = ClassC2002.TranslateInternalDataLog(ClassC2002.ParseInternalDataLog(logFileName));
                myChartData.Columns.Add("msgMinutes", typeof(double));
                myChartData.Columns.Add("Alternator_Speed_Scale", typeof(int));
                myChartData.Columns.Add("Battery2_Temperature_C", typeof(int));
                myChartData.Columns["HS_Voltage"].ColumnName = "Alternator_Voltage_28";
                myChartData.Columns["LS_Voltage"].ColumnName = "Battery_Voltage_28";
                myChartData.Columns["PWM_DC"].ColumnName = "Percent_Field";
                myChartData.Columns["PCB_Temperature_C"].ColumnName = "Regulator_Temperature_C";
                myChartData.Columns["Heatsink_Temperature_C"].ColumnName = "Alternator_Temperature_C";
                myChartData.Columns["Output_Current"].ColumnName = "Set_Point";
                myChartData.Columns["Msg_Number"].ColumnName = "msgCount";
                foreach (DataRow row in myChartData.Rows)
                {
                    row["msgMinutes"] = double.Parse(row["Msg_Milliseconds"].ToString()) / 60000;
                }
                ChartRecorder myCharter = new ChartRecorder();
                myCharter.myChartData = myChartData;
                myCharter.Text = myTitle;
                myCharter.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                myCharter.Snapshot();
                myCharter.Show();
                Cursor.Current = Cursors.Default;
                return;
            }

            // Only a zero ID with a selected name is looked up; a zero ID with no name goes to the
            // default case.
            if (myDF.Device1A_ID == 0 && myDF.Device1A_NameSelected.Length > 0)
            {
                myDF.Device1A_ID = Devices.findDeviceID(myDF.Device1A_NameSelected);
            }
            switch (myDF.Device1A_ID)
            {
                case 22:    // New design
                    ClassA2_399 MyDevice22 = new ClassA2_399();
                    MyDevice22.DeviceAddress = 26;
                    DataTable myRawData22 = MyDevice22.GetInternalDataLog(logFileName);
                    DataTable myChartData22 = MyDevice22.DataTableToLegacyChart(myRawData22);
                    ChartRecorder myCharter22 = new ChartRecorder();
                    myCharter22.myChartData = myChartData22;
                    myCharter22.Text = myTitle;
                    myCharter22.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter22.Snapshot();
                    myCharter22.Show();
                    break;
                case 51:    // By Design
                    int MyOverflow = 0;
                    // LogPointer is passed as the offset only when LogOverflowCounter is neither 0
                    // nor 255; otherwise 0 is passed.
                    if (myDF.LogOverflowCounter != 255 && myDF.LogOverflowCounter != 0)
                    {
                        MyOverflow = myDF.LogPointer;
                    }
                    DataTable myChartData51 = ClassA2_371.TranslateInternalDataLog(ClassA2_371.ParseInternalDataLog(logFileName), MyOverflow);
                    ChartRecorder myCharter51 = new ChartRecorder();
                    myCharter51.myChartData = myChartData51;
                    myCharter51.Text = myTitle;
                    myCharter51.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter51.Snapshot();
                    myCharter51.Show();
                    break;
                case 63:    // A2-377 HVR  New Internal Format - Chart 1A
                    ClassA2_377 MyDevice63 = new ClassA2_377();
                    MyDevice63.DeviceAddress = 26;
                    DataTable myRawData63 = MyDevice63.GetInternalDataLog(logFileName);
                    DataTable myChartData63 = MyDevice63.DataTableToLegacyChart(myRawData63);
                    ChartRecorder myCharter63 = new ChartRecorder();
                    myCharter63.myChartData = myChartData63;
                    myCharter63.Text = myTitle;
                    myCharter63.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter63.Snapshot();
                    myCharter63.Show();
                    break;
                case 78:    // A2-387 HVR #4 New Internal Format - Chart 1A
                    ClassA2_387 MyDevice78 = new ClassA2_387();
                    MyDevice78.DeviceAddress = 26;
                    DataTable myRawData78 = MyDevice78.GetInternalDataLog(logFileName);
                    DataTable myChartData78 = MyDevice78.DataTableToLegacyChart(myRawData78);
                    ChartRecorder myCharter78 = new ChartRecorder();
                    myCharter78.myChartData = myChartData78;
                    myCharter78.Text = myTitle;
                    myCharter78.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter78.Snapshot();
                    myCharter78.Show();
                    break;
                case 139:    // A2-387 New Internal Format - Chart 1A
                    ClassA2_387 MyDevice139 = new ClassA2_387();
                    MyDevice139.DeviceAddress = 26;
                    DataTable myRawData139 = MyDevice139.GetInternalDataLog(logFileName);
                    DataTable myChartData139 = MyDevice139.DataTableToLegacyChart(myRawData139);
                    ChartRecorder myCharter139 = new ChartRecorder();
                    myCharter139.myChartData = myChartData139;
                    myCharter139.Text = myTitle;
                    myCharter139.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter139.Snapshot();
                    myCharter139.Show();
                    break;
                case 176:    // A2-387 N3608HPD V3 New Internal Format - Chart 1A
                    ClassA2_387 MyDevice176 = new ClassA2_387();
                    MyDevice176.DeviceAddress = 26;
                    DataTable myRawData176 = MyDevice176.GetInternalDataLog(logFileName);
                    DataTable myChartData176 = MyDevice176.DataTableToLegacyChart(myRawData176);
                    ChartRecorder myCharter176 = new ChartRecorder();
                    myCharter176.myChartData = myChartData176;
                    myCharter176.Text = myTitle;
                    myCharter176.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter176.Snapshot();
                    myCharter176.Show();
                    break;
                case 82:    // Regulator-C1 New Internal Format - SOLMEDEX Code A2-389
                    ClassA2_389 MyDevice82 = new ClassA2_389();
                    MyDevice82.DeviceAddress = 26;
                    DataTable myRawData82 = MyDevice82.GetInternalDataLog(logFileName);
                    DataTable myChartData82 = MyDevice82.DataTableToLegacyChart(myRawData82);
                    ChartRecorder myCharter82 = new ChartRecorder();
                    myCharter82.myChartData = myChartData82;
                    myCharter82.Text = myTitle;
                    myCharter82.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter82.Snapshot();
                    myCharter82.Show();
                    break;
                case 89:    // Flyback A2-398 New Internal Format
                    ClassA2_398 MyDevice89 = new ClassA2_398();
                    // This case sets DeviceAddress 43, while the other cases in this switch use
                    // 26.
                    MyDevice89.DeviceAddress = 43;
                    DataTable myRawData89 = MyDevice89.GetInternalDataLog(logFileName);
                    DataTable myChartData89 = MyDevice89.DataTableToLegacyChart(myRawData89);
                    ChartRecorder myCharter89 = new ChartRecorder();
                    myCharter89.myChartData = myChartData89;
                    myCharter89.Text = myTitle;
                    myCharter89.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter89.Snapshot();
                    myCharter89.Show();
                    break;
                case 90:    // Flyback A2-399 New Internal Format
                    ClassA2_399 MyDevice90 = new ClassA2_399();
                    MyDevice90.DeviceAddress = 26;
                    DataTable myRawData90 = MyDevice90.GetInternalDataLog(logFileName);
                    DataTable myChartData90 = MyDevice90.DataTableToLegacyChart(myRawData90);
                    ChartRecorder myCharter90 = new ChartRecorder();
                    myCharter90.myChartData = myChartData90;
                    myCharter90.Text = myTitle;
                    myCharter90.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter90.Snapshot();
                    myCharter90.Show();
                    break;
                case 95:    // Flyback N3299 New Internal Format
                    ClassN3299 MyDevice95 = new ClassN3299();
                    MyDevice95.DeviceAddress = 26;
                    DataTable myRawData95 = MyDevice95.GetInternalDataLog(logFileName);
                    DataTable myChartData95 = MyDevice95.DataTableToLegacyChart(myRawData95);
                    ChartRecorder myCharter95 = new ChartRecorder();
                    myCharter95.myChartData = myChartData95;
                    myCharter95.Text = myTitle;
                    myCharter95.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter95.Snapshot();
                    myCharter95.Show();
                    break;
                case 105:    // Flyback N3246 New Internal Format
                    ClassA2_3108 MyDevice105 = new ClassA2_3108();
                    MyDevice105.DeviceAddress = 26;
                    DataTable myRawData105 = MyDevice105.GetInternalDataLog(logFileName);
                    DataTable myChartData105 = MyDevice105.DataTableToLegacyChart(myRawData105);
                    ChartRecorder myCharter105 = new ChartRecorder();
                    myCharter105.myChartData = myChartData105;
                    myCharter105.Text = myTitle;
                    myCharter105.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter105.Snapshot();
                    myCharter105.Show();
                    break;
                case 135:    // Flyback N3043AS New Internal Format
                    ClassA2_3108 MyDevice135 = new ClassA2_3108();
                    MyDevice135.DeviceAddress = 26;
                    DataTable myRawData135 = MyDevice135.GetInternalDataLog(logFileName);
                    DataTable myChartData135 = MyDevice135.DataTableToLegacyChart(myRawData135);
                    ChartRecorder myCharter135 = new ChartRecorder();
                    myCharter135.myChartData = myChartData135;
                    myCharter135.Text = myTitle;
                    myCharter135.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter135.Snapshot();
                    myCharter135.Show();
                    break;
                case 178:    // Flyback N3608HPD V4 New Internal Format with center field and pulsing flyback
                    ClassA2_3119 MyDevice178 = new ClassA2_3119();
                    MyDevice178.DeviceAddress = 26;
                    DataTable myRawData178 = MyDevice178.GetInternalDataLog(logFileName);
                    DataTable myChartData178 = MyDevice178.DataTableToLegacyChart(myRawData178);
                    ChartRecorder myCharter178 = new ChartRecorder();
                    myCharter178.myChartData = myChartData178;
                    myCharter178.Text = myTitle;
                    myCharter178.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                    myCharter178.Snapshot();
                    myCharter178.Show();
                    break;
                default:    // Future A2 regulators use: 0100 FF 86 86   wIgn wIgn wIgn wIgn wVBatt wVBatt wVBatt wVBatt A2-XXX 0x00 0x09 SA
                    // A fresh table each time, because extractInternalLogData appends to
                    // myLogData.
                    myLogData = Utilities.getJ1939DataTable();
                    bool ifound = extractInternalLogData(myDF);
                    // Copy gives the chart its own table, so a later default-path call that
                    // replaces myLogData does not change a chart that is already open.
                    myDF.LogDataTable = myLogData.Copy();      // Inject temp data on the fly

                    if (ifound)
                    {
                        ChartRecorder myCharter = new ChartRecorder();
                        myCharter.myChartData = myDF.LogDataTable;
                        myCharter.Text = myTitle;
                        myCharter.myDataFileName = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                        myCharter.Snapshot();
                        myCharter.Show();
                    }

                    break;
            }
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Exports the internal log to CSV, but only when Utilities.IsSafeDomain() returns true;
        /// otherwise a dialog is all that happens. It uses the same ID switch as the graph handler,
        /// with several IDs grouped onto shared decoders.
        /// </summary>
        private void buttonExportInternal_Click(object sender, EventArgs e)
        {
            if (Utilities.IsSafeDomain())
            {
                Cursor.Current = Cursors.WaitCursor;

                if (listBoxLogs.SelectedItems.Count < 1)
                {
                    MessageBox.Show("The is no files selected to view.", "Please select a file!");
                    return;
                }

                if (listBoxLogs.SelectedItems.Count > 1)
                {
                    MessageBox.Show("The are multiple files selected.", "Please select only one file!");
                    return;
                }

                // As in the session export, the title and paths come from the selection directly,
                // not through getLogFileName.
                myTitle = listBoxLogs.SelectedItem.ToString();
                string myDataFile = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".solmedex";
                string myCSVFile = myDataPath + "\\" + listBoxLogs.SelectedItem.ToString() + ".csv";

                ClassDataFile myDF = new ClassDataFile(myDataFile);

                // Get new style 3-message embedded internal data into chart format
                if (myDF.Device1E_InternalLog)
                {
                    // Any file flagged with a 1E internal log tries the C2002 decoder first,
                    // without checking the device name. On failure the dialog is shown and the
                    // code falls through to the 1A switch, because the return sits inside the try.
                    try
                    {
                        // Parse internal data message into field data and then convert to easy format for translating...
                        DataTable myChartData = ClassC2002.TranslateInternalDataLog(ClassC2002.ParseInternalDataLog(myDataFile));
                        toCSV(myChartData, myCSVFile);
                        MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                        System.Diagnostics.Process.Start(myCSVFile);
                        return;
                    }
                    catch
                    {
                        MessageBox.Show("Unable to export data file!", "No data found");
                    }
                }


                if (myDF.Device1A_ID == 0 && myDF.Device1A_NameSelected.Length > 0)
                {
                    myDF.Device1A_ID = Devices.findDeviceID(myDF.Device1A_NameSelected);
                }
                switch (myDF.Device1A_ID)
                {
                    // ID 95 only shows a dialog; nothing is written.
                    case 95:
                        MessageBox.Show("Feature in development.  Please contact your SOLMEDEX representative if needed immediately.", "Decoding of Device Data Logs");
                        break;
                    // Four IDs share the ClassA2_399 decoder, and SetOrderForReport01 reorders the
                    // columns before writing.
                    case 16:    // A2-172 Single Leader
                    case 17:    // A2-304 Smart Engine 
                    case 21:    // A2-311 N3096 V2.7+ Single Stator
                    case 22:    // A2-399 N3478 or N3350LD 1 or 2 Stator New Format
                        try
                        {
                            ClassA2_399 MyDevice = new ClassA2_399();
                            MyDevice.DeviceAddress = 26;
                            DataTable myRawData = MyDevice.GetInternalDataLog(myDataFile);
                            myRawData = Utilities.SetOrderForReport01(myRawData);
                            toCSV(myRawData, myCSVFile);
                            MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                            System.Diagnostics.Process.Start(myCSVFile);
                        }
                        catch
                        {
                            MessageBox.Show("Unable to export data file!", "No data found");
                        }
                        break;
                    case 44:    // A2-330 A2-339 A2-333 Waveform Assy Old Format
                    case 51:    // A2-371 Waveform Assy By Design
                        try
                        {
                            // Same offset rule as the graph handler: LogPointer is used only when
                            // the overflow counter is neither 0 nor 255.
                            int MyOverflow = 0;
                            if (myDF.LogOverflowCounter != 255 && myDF.LogOverflowCounter != 0)
                            {
                                MyOverflow = myDF.LogPointer;
                            }
                            DataTable myRawData = ClassA2_371.TranslateInternalDataLog(ClassA2_371.ParseInternalDataLog(myDataFile), MyOverflow);
                            // With no rows, RemoveAt(-1) throws and the catch shows the dialog.
                            myRawData.Rows.RemoveAt(myRawData.Rows.Count - 1);       // Remove the last row, usually incomplete
                            // Remove the unused bytes columns added by the Flex Logger for some reason...
                            int numCols = myRawData.Columns.Count - 1;
                            for (int i = 0; i < numCols; i++)
                            {
                                if (myRawData.Columns[i].ColumnName.ToString() == "Message_Milliseconds")
                                {
                                    myRawData.Columns.RemoveAt(i);      // This throws off the index and reduces count by 1 ... bad practice.
                                }
                            }
                            myRawData.AcceptChanges();
                            toCSV(myRawData, myCSVFile);
                            MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                            System.Diagnostics.Process.Start(myCSVFile);
                        }
                        catch
                        {
                            MessageBox.Show("Unable to export data file!", "No data found");
                        }
                        break;
                    // IDs 63 and 82 both export through ClassA2_389 here.
                    case 63:    // A2-377 HVR  New Internal Format
                    case 82:    // Regulator-C1 New Internal Format - SOLMEDEX Code A2-389
                        try
                        {
                            ClassA2_389 MyDevice = new ClassA2_389();
                            MyDevice.DeviceAddress = 26;
                            DataTable myRawData = Utilities.SetOrderForReport01(MyDevice.GetInternalDataLog(myDataFile));
                            toCSV(myRawData, myCSVFile);
                            MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                            System.Diagnostics.Process.Start(myCSVFile);
                        }
                        catch
                        {
                            MessageBox.Show("Unable to export data file!", "No data found");
                        }
                        break;
                    case 89:    // Flyback A2-398 New Internal Format // no Voltage ID, hardcoded for device ID
                        try
                        {
                            ClassA2_398 MyDevice = new ClassA2_398();
                            MyDevice.DeviceAddress = 26;
                            DataTable myRawData = Utilities.SetOrderForReport01(MyDevice.GetInternalDataLog(myDataFile));
                            toCSV(myRawData, myCSVFile);
                            MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                            System.Diagnostics.Process.Start(myCSVFile);
                        }
                        catch
                        {
                            MessageBox.Show("Unable to export data file!", "No data found");
                        }
                        break;
                    case 90:    // Flyback A2-399 New Internal Format
                        try
                        {
                            ClassA2_399 MyDevice = new ClassA2_399();
                            MyDevice.DeviceAddress = 26;
                            DataTable myRawData = Utilities.SetOrderForReport01(MyDevice.GetInternalDataLog(myDataFile));
                            toCSV(myRawData, myCSVFile);
                            MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                            System.Diagnostics.Process.Start(myCSVFile);
                        }
                        catch
                        {
                            MessageBox.Show("Unable to export data file!", "No data found");
                        }
                        break;
                    case 105:    // Flyback N3246 New Internal Format
                        try
                        {
                            ClassA2_3108 MyDevice = new ClassA2_3108();
                            MyDevice.DeviceAddress = 26;
                            DataTable myRawData = Utilities.SetOrderForReport01(MyDevice.GetInternalDataLog(myDataFile));
                            toCSV(myRawData, myCSVFile);
                            MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                            System.Diagnostics.Process.Start(myCSVFile);
                        }
                        catch
                        {
                            MessageBox.Show("Unable to export data file!", "No data found");
                        }
                        break;
                    case 135:    // Flyback N3043 New Internal Format
                        try
                        {
                            ClassA2_3108 MyDevice = new ClassA2_3108();
                            MyDevice.DeviceAddress = 26;
                            DataTable myRawData = Utilities.SetOrderForReport01(MyDevice.GetInternalDataLog(myDataFile));
                            toCSV(myRawData, myCSVFile);
                            MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                            System.Diagnostics.Process.Start(myCSVFile);
                        }
                        catch
                        {
                            MessageBox.Show("Unable to export data file!", "No data found");
                        }
                        break;
                    default:
                        // Same fallback as the graph handler, followed by condensing; the
                        // Time_Stamp and Milliseconds columns are removed before writing.
                        myLogData = Utilities.getJ1939DataTable();
                        bool ifound = extractInternalLogData(myDF);
                        myDF.LogDataTable = myLogData.Copy();      // Inject temp data on the fly

                        using (DataTable myData = myDF.condenseDataLog())
                        {
                        if (myData.Rows.Count > 0)
                            {
                                myData.Columns.Remove("Time_Stamp");
                                myData.Columns.Remove("Milliseconds");
                                toCSV(myData, myCSVFile);
                                MessageBox.Show("The data file has been exported to: \n " + myCSVFile, "File Exported");
                                System.Diagnostics.Process.Start(myCSVFile);
                            }
                            else
                            {
                                MessageBox.Show("Unable to export data file!", "No data found");
                            }
                        }
                        break;
                }

                Cursor.Current = Cursors.Default;
                return;
            }
            else
            {
                MessageBox.Show("Embedded device memory downloads must be submitted to SOLMEDEX for decoding.  Please contact your SOLMEDEX representative for export to Excel file format.", "Decoding of Device Data Logs");
            }
        }
        /// <summary>
        /// Attaches hover text to the action buttons. The import button's tip shows a sample line
        /// in the whitespace-separated layout that buttonImportTextLog reads.
        /// </summary>
        private void setToolTips()
        {
            ToolTip myTT = new ToolTip();
            myTT.SetToolTip(this.buttonEmail, "Open default email client for sending data files");
            myTT.SetToolTip(this.buttonEmailSOLMEDEX, "Open default email client for submitting data files");
            myTT.SetToolTip(this.buttonUpload, "Upload selected data file(s) to SOLMEDEX server for review");
            myTT.SetToolTip(this.buttonGraphSession, "View session data from a data file in chart format");
            myTT.SetToolTip(this.buttonGraphInternal, "View internal device data log recorded during a session");
            myTT.SetToolTip(this.buttonExportSession, "Export session data from selected file to a spreadsheet");
            myTT.SetToolTip(this.buttonExportInternal, "Submit internal device data log for export to a spreadsheet");
            myTT.SetToolTip(this.buttonRefresh, "Update listing of data files in the SOLMEDEX Data Log folder");
            myTT.SetToolTip(this.buttonImportTextLog, "1   18FFE01E   8   36 00 00 00 FF FF 01 FF");
        }
        /// <summary>
        /// Sends one file by FTP STOR to ftpServer + "/" + the file name, using the given
        /// credentials. Errors from UploadFile propagate to the caller.
        /// </summary>
        private static void Upload(string ftpServer, string userName, string password, string filename)
        {
            using (WebClient client = new WebClient())
            {
                client.Credentials = new NetworkCredential(userName, password);
                client.UploadFile(ftpServer + "/" + new FileInfo(filename).Name, WebRequestMethods.Ftp.UploadFile, filename);
            }
        }
        /// <summary>
        /// Writes a DataTable as comma-separated text, overwriting the file: a header of column
        /// names, then one line per row. Commas inside values are removed, so "1,234" becomes
        /// "1234", and DBNull cells are written as =NA() so a spreadsheet shows #N/A. Any exception
        /// ends in a dialog, leaving whatever was written so far.
        /// </summary>
        public static void toCSV(DataTable dtDataTable, string strFilePath)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(strFilePath, false))
                {
                    //headers  
                    for (int i = 0; i < dtDataTable.Columns.Count; i++)
                    {
                        // DataColumn.ToString gives the column name for ordinary columns.
                        sw.Write(dtDataTable.Columns[i]);
                        if (i < dtDataTable.Columns.Count - 1)
                        {
                            sw.Write(",");
                        }
                    }
                    // sw.NewLine defaults to Environment.NewLine, which is "\r\n" on Windows.
                    sw.Write(sw.NewLine);
                    foreach (DataRow dr in dtDataTable.Rows)
                    {
                        for (int i = 0; i < dtDataTable.Columns.Count; i++)
                        {
                            if (!Convert.IsDBNull(dr[i]))
                            {
                                string value = dr[i].ToString().Replace(",", "");   // Don't want commas in our data
                                sw.Write(value);
                            }
                            else
                            {
                                sw.Write("=NA()");
                            }
                            if (i < dtDataTable.Columns.Count - 1)
                            {
                                sw.Write(",");
                            }
                        }
                        sw.Write(sw.NewLine);
                    }
                    sw.Close();
                }
            }
            catch
            {
                MessageBox.Show("Error: Unable to convert csv file", "File Error");
            }
        }
        /// <summary>
        /// Converts a PCAN .trc trace into the .solmedex layout: line, ms, Rx/Tx/DL, PGN, SA, DLC,
        /// data. Only file versions 1.1 and 1.3 are converted; other versions give an empty read
        /// and still report success.
        /// </summary>
        private void buttonImportPCAN_Click(object sender, EventArgs e)
        {
            Byte version = 0;

            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "PCAN Trace Files|*.trc|All Files|*.*";
                openFileDialog1.FilterIndex = 1;
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    using (StreamReader reader = new StreamReader(openFileDialog1.FileName))
                    {
                        // Only the first line is read here, to detect the version. The file is
                        // then reopened, so the conversion starts at the top again and copies the
                        // version line too.
                        string line = reader.ReadLine();   // Read version tag
                        if (line == ";$FILEVERSION=1.1")   { version = 1; }
                        else if (line == ";$FILEVERSION=1.2")   { version = 2; }
                        else if (line == ";$FILEVERSION=1.3")   { version = 3; }
                        reader.Close();
                    }
                    using (StreamReader reader = new StreamReader(openFileDialog1.FileName))
                    {
                        if (version == 3)
                        {
                            // The output is named after the input with a .solmedex extension in
                            // the log folder, replacing any file of that name.
                            using (StreamWriter writer = new StreamWriter(getDataFolder() + System.IO.Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".solmedex"))
                            {
                                string line;
                                while ((line = reader.ReadLine()) != null) 
                                {
                                    // Lines containing a semicolon, such as the trace header, are
                                    // copied unchanged, and so are lines without " Rx " or " Tx ".
                                    if (!line.Contains(";"))
                                    {
                                        if (line.Contains(" Rx ") || line.Contains(" Tx "))
                                        {
                                            // An empty separator array makes Split break on any
                                            // whitespace.
                                            string[] substrings = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                                            string s1 = substrings[0].ToString();
                                            s1 = s1.Replace(")", "");
                                            string s2 = substrings[1].ToString();
                                            // Only the whole part of the time is kept: "1234.567"
                                            // becomes "1234". A value with no dot, or with a dot
                                            // at position 0, is kept as is.
                                            int index = s2.LastIndexOf(".");
                                            if (index > 0)
                                                s2 = s2.Substring(0, index);
                                            // Version 1.3 puts the ID in token 4. For "18FFCC1A",
                                            // s3 is "FFCC" and s4 is "1A", and frames with PGN
                                            // FFCC get "DL" in place of Rx or Tx.
                                            string s3 = substrings[4].ToString();
                                            s3 = s3.Substring(2, 4);
                                            string s7 = substrings[3].ToString();
                                            if (s3 == "FFCC")
                                                s7 = "DL";
                                            string s4 = substrings[4].ToString();
                                            s4 = s4.Substring(6, 2);
                                            // Exactly eight data tokens, 7 to 14, are copied. A
                                            // frame with fewer makes the index throw, and the
                                            // conversion stops in the outer catch with the output
                                            // written up to that line.
                                            string s8 = substrings[7].ToString()
                                                + " " + substrings[8].ToString()
                                                + " " + substrings[9].ToString()
                                                + " " + substrings[10].ToString()
                                                + " " + substrings[11].ToString()
                                                + " " + substrings[12].ToString()
                                                + " " + substrings[13].ToString()
                                                + " " + substrings[14].ToString();
                                              // The output order is line, time, Rx/Tx/DL, PGN,
                                              // source, DLC, data, for example "12 1234 Rx FEF1 1A
                                              // 8 01 02 03 04 05 06 07 08". For Rx frames this is
                                              // the layout extractLogData reads with RX at token
                                              // 2.
                                              writer.WriteLine(
                                                s1 + " " +
                                                s2 + " " +
                                                s7 + " " +
                                                s3 + " " +
                                                s4 + " " +
                                                substrings[6].ToString() + " " +
                                                s8);
                                        }
                                        else
                                        {
                                            writer.WriteLine(line);
                                        }
                                    }
                                    else
                                    {
                                        writer.WriteLine(line);
                                    }
                                }
                                writer.Close();
                            }
                            reader.Close();
                        }
                        // Version 1.1 has one fewer token before the ID: direction at 2, ID at 3,
                        // DLC at 4 and data at 5 to 12.
                        if (version == 1)
                        {
                            using (StreamWriter writer = new StreamWriter(getDataFolder() + System.IO.Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + ".solmedex"))
                            {
                                string line;
                                while ((line = reader.ReadLine()) != null)
                                {
                                    if (!line.Contains(";"))
                                    {
                                        if (line.Contains(" Rx ") || line.Contains(" Tx "))
                                        {
                                            string[] substrings = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                                            string s1 = substrings[0].ToString();
                                            s1 = s1.Replace(")", "");
                                            string s2 = substrings[1].ToString();
                                            int index = s2.LastIndexOf(".");
                                            if (index > 0)
                                                s2 = s2.Substring(0, index);
                                            string s3 = substrings[3].ToString();
                                            s3 = s3.Substring(2, 4);
                                            string s7 = substrings[2].ToString();
                                            if (s3 == "FFCC")
                                                s7 = "DL";
                                            string s4 = substrings[3].ToString();
                                            s4 = s4.Substring(6, 2);
                                            string s8 = substrings[5].ToString()
                                                + " " + substrings[6].ToString()
                                                + " " + substrings[7].ToString()
                                                + " " + substrings[8].ToString()
                                                + " " + substrings[9].ToString()
                                                + " " + substrings[10].ToString()
                                                + " " + substrings[11].ToString()
                                                + " " + substrings[12].ToString();
                                            writer.WriteLine(
                                                s1 + " " +
                                                s2 + " " +
                                                s7 + " " +
                                                s3 + " " +
                                                s4 + " " +
                                                substrings[4].ToString() + " " +
                                                s8);
                                        }
                                        else
                                        {
                                            writer.WriteLine(line);
                                        }
                                    }
                                    else
                                    {
                                        writer.WriteLine(line);
                                    }
                                }
                                writer.Close();
                            }
                            reader.Close();
                        }
                    }
                    MessageBox.Show("Conversion successful!", "File Converted");
                }
            }
            catch
            {
                MessageBox.Show("Error: Unable to convert .trc file", "Unexpected Conversion Error");
            }

            // PerformClick runs buttonRefresh_Click, so the new file shows up in the list.
            buttonRefresh.PerformClick();
        }
        /// <summary>
        /// Returns the log folder with a trailing backslash, creating the folder if needed. After a
        /// failure the dialog is shown and an empty string is returned, so callers build a bare
        /// file name relative to the working directory.
        /// </summary>
        private static string getDataFolder()
        {
            string newDataFile = string.Empty;
            try
            {
                string myDocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (!Directory.Exists(myDocs + @"\SOLMEDEX Data Logs"))
                {
                    Directory.CreateDirectory(myDocs + @"\SOLMEDEX Data Logs");
                }
                newDataFile = myDocs + @"\SOLMEDEX Data Logs\";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error creating SOLMEDEX Data Log directory in MyDocuments.\n    " + ex.ToString(), "File Access Error");
            }
            return newDataFile;
        }
        /// <summary>
        /// Converts a plain-text frame log into "&lt;input&gt;raw.solmedex". Only frames whose ID
        /// holds PGN FFCC are kept, and they are renumbered from 1; lines with a semicolon are
        /// copied. When the last kept frame came from source 1E,
        /// ExportEqualizer.RebuildInternalData reworks the output.
        /// </summary>
        private void buttonImportTextLog_Click(object sender, EventArgs e)
        {
            Int32 myCounter = 1;
            string dataFile = string.Empty;
            string deviceType = string.Empty;

            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Text Data Files|*.log|All Files|*.*";
                openFileDialog1.FilterIndex = 1;
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    using (StreamReader reader = new StreamReader(openFileDialog1.FileName))
                    {
                        dataFile = getDataFolder() + System.IO.Path.GetFileNameWithoutExtension(openFileDialog1.FileName) + "raw.solmedex";
                        using (StreamWriter writer = new StreamWriter(dataFile))
                        {
                            string line;
                            while ((line = reader.ReadLine()) != null)      // READ A LINE
                            {
                                if (!line.Contains(";"))
                                {
                                    // The tokens are line, ID, DLC and eight data bytes. For "5
                                    // 18FFCC1E 8 01 02 03 04 05 06 07 08", s2 is "FFCC" and s3 is
                                    // "1E", and the written line is "1 0 DL FFCC 1E 01 02 03 04 05
                                    // 06 07 08"; the DLC is not written.
                                    string[] substrings = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                                    string s1 = substrings[0].ToString();
                                    s1 = s1.Replace(")", "");
                                    string s2 = substrings[1].ToString();
                                    s2 = s2.Substring(2, 4);
                                    string s3 = substrings[1].ToString();
                                    s3 = s3.Substring(6, 2);
                                    string s4 = substrings[3].ToString()
                                        + " " + substrings[4].ToString()
                                        + " " + substrings[5].ToString()
                                        + " " + substrings[6].ToString()
                                        + " " + substrings[7].ToString()
                                        + " " + substrings[8].ToString()
                                        + " " + substrings[9].ToString()
                                        + " " + substrings[10].ToString();
                                    if (s2 == "FFCC")
                                    {
                                        writer.WriteLine(((Int32)myCounter).ToString() + " 0 DL " + s2 + " " + s3 + " " + s4);
                                        myCounter++;
                                        // Overwritten on each kept frame, so only the source of
                                        // the last one decides the 1E rebuild below.
                                        deviceType = s3;
                                    }
                                }
                                else
                                {
                                    writer.WriteLine(line);
                                }
                            }
                            writer.Close();
                        }
                        reader.Close();
                        // The success dialog appears before the optional 1E rebuild runs.
                        MessageBox.Show("Conversion successful!", "File Converted");
                    }

                    // Equalizer data uses a 3-message offset in the log files.  Rebuild the internal data properly...
                    if (deviceType == "1E")
                    {
                        ExportEqualizer.RebuildInternalData(dataFile);
                    }


                }
            }
            catch
            {
                MessageBox.Show("Error: Unable to convert text log file", "Unexpected Conversion Error");
            }

            buttonRefresh.PerformClick();
        }
        /// <summary>
        /// Opens the log player modally. The static Main.myPlayerOn flag blocks a second instance
        /// and is cleared once the dialog closes.
        /// </summary>
        private void buttonReplay_Click(object sender, EventArgs e)
        {
            myClick.Play();

            if (Main.myPlayerOn)
            {
                return;     // Only one instance allowed
            }

            Main.myPlayerOn = true;
            LogPlayer MyForm = new LogPlayer();
            MyForm.ShowDialog();
            MyForm.Dispose();
            Main.myPlayerOn = false;
        }
        /// <summary>
        /// Converts a timestamped text trace into .solmedex files in three passes. The first line
        /// gives the session start. A second pass writes every frame into an "_All" file, with
        /// times relative to that start, and gathers the distinct source bytes. A third pass, once
        /// per source, re-reads "_All" and writes that source's frames to their own file, with the
        /// ID's last byte set to 1A.
        /// </summary>
        private void buttonStandCAN_Click(object sender, EventArgs e)
        {
            Int32 ML = 1;
            Int32 MC = 1;
            string NewDataFile = string.Empty;
            string MFN = string.Empty;

            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "Text Data Files|*.txt|All Files|*.*";
                openFileDialog1.FilterIndex = 1;
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    MFN = System.IO.Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
                    string line = string.Empty;
                    // Get timestamp from the first message
                    DateTime SessionDatestamp = DateTime.Now;
                    using (StreamReader reader = new StreamReader(openFileDialog1.FileName, true))
                    {
                        string[] substrings = reader.ReadLine().Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                        // The first two tokens hold the date and time inside parentheses. Joined,
                        // they read "YYYY-MM-DD hh:mm:ss.fraction" and are rearranged into
                        // "MM/DD/YYYY hh:mm:ss.fraction" for DateTime.Parse, so parsing follows
                        // the current culture's reading of that order.
                        string s1 = substrings[0].TrimStart('(') + " " + substrings[1].TrimEnd(')');
                        SessionDatestamp = DateTime.Parse(s1.Substring(5, 2) + "/" + s1.Substring(8, 2) + "/" + s1.Substring(0, 4) + " " + s1.Substring(11, 8) + "." + s1.Substring(20));
                        reader.Close();
                    }

                    List<string> DSS = new List<string>();       // Holds number of data files that have to be created

                    using (StreamReader reader = new StreamReader(openFileDialog1.FileName))
                    {
                        NewDataFile = GetDataFile(MFN + "_All");
                        CreateDataFile(NewDataFile, SessionDatestamp);
                        using (StreamWriter writer = new StreamWriter(NewDataFile, true))
                        {
                            line = string.Empty;
                            while ((line = reader.ReadLine()) != null)
                            {
                                string[] substrings = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                                // Token 3 is the ID, and its characters 6–7 are the source byte.
                                // Token 4 is the length in brackets, such as "[8]", and the data
                                // bytes follow from token 5; token 2 is not used.
                                string Source = substrings[3].ToString();
                                string DestSA = Source.Substring(6, 2);
                                Int32 tempLength = 0;
                                // An unreadable length leaves 0, so the frame is written with no
                                // data bytes.
                                try { tempLength = Int32.Parse(substrings[4].TrimStart('[').TrimEnd(']')); }
                                catch { }
                                string s1 = substrings[0].TrimStart('(') + " " + substrings[1].TrimEnd(')');
                                // Each frame's time is its offset from the first line in
                                // milliseconds; a frame 1.5 s later gives 1500.000.
                                Double ms = DateTime.Parse(s1.Substring(5, 2) + "/" + s1.Substring(8, 2) + "/" + s1.Substring(0, 4) + " " + s1.Substring(11, 8) + "." + s1.Substring(20)).Subtract(SessionDatestamp).TotalMilliseconds;
                                string s3 = string.Empty;
                                for (Int32 cnt = 0; cnt < tempLength; cnt++)
                                    s3 = s3 + " " + substrings[cnt + 5];
                                s3 = s3.Trim();
                                // Written in the padded layout "     1)      1500.000 1  Rx
                                // 18FFCC1A -  8    01 02 ...", which extractLogData reads with Rx
                                // at token 3, the ID at 4, the DLC at 6 and data from 7.
                                writer.WriteLine(ML.ToString().PadLeft(6) + ") " + ms.ToString("0.000").PadLeft(13) + " 1  " + "Rx".PadRight(5) + " " + Source.PadLeft(8) + " -  " + tempLength.ToString().PadRight(4) + " " + s3);
                                ML++;       // Increment message number

                                // Add Number to list of destinatons
                                if (!DSS.Contains(DestSA))
                                {
                                    // Sources are kept in first-seen order, and each one gets its
                                    // own output file in the next pass.
                                    DSS.Add(DestSA);
                                    MC++;
                                }
                            }
                            writer.Flush(); // force the write buffer to disk now.
                            writer.Close();         // Essentially add a flush and make sure it closes the file handle
                        }
                        reader.Close();
                    }

                    // Now split the larger data file into the separate source addresses observed...
                    foreach (string DestSA in DSS)
                    {
                        // The whole "_All" file is re-read for each source, so the work grows with
                        // the number of sources times the number of frames.
                        using (StreamReader readerLogData = new StreamReader(NewDataFile))
                        {
                            string NewDataFile2 = GetDataFile(MFN + "_" + DestSA);
                            CreateDataFile(NewDataFile2, SessionDatestamp);
                            using (StreamWriter writerLogData = new StreamWriter(NewDataFile2, true))
                            {
                                string Line2 = string.Empty;
                                while ((Line2 = readerLogData.ReadLine()) != null)
                                {
                                    if (!Line2.StartsWith(";"))
                                    {
                                        string[] substrings = Line2.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                                        // Parses this method's own output: token 0 is "1)", token
                                        // 1 the time, token 4 the ID and token 6 the length
                                        // without brackets. The header lines start with ";" and
                                        // are skipped.
                                        string s1 = substrings[0].ToString().TrimEnd(')');
                                        Double ms = Double.Parse(substrings[1]);
                                        string Source = substrings[4].ToString();
                                        string SA = Source.Substring(6, 2);
                                        if (SA == DestSA)
                                        {
                                            Int32 tempLength = 0;
                                            try { tempLength = Int32.Parse(substrings[6].TrimStart('[').TrimEnd(']')); }
                                            catch { }
                                            string s3 = string.Empty;
                                            for (int cnt = 0; cnt < tempLength; cnt++)
                                                s3 = s3 + " " + substrings[cnt + 7];
                                            s3 = s3.Trim();
                                            string DestA = Source.Substring(0, 6) + "1A";      // HVR send back to the STAND CAN!  Force all internal message destinations to 1A
                                            // Line numbers come from the "_All" file, so each
                                            // per-source file keeps the original numbering with
                                            // gaps. For example, ID "18FFCC2B" is written out as
                                            // "18FFCC1A".
                                            writerLogData.WriteLine(s1.PadLeft(6) + ") " + ms.ToString("0.000").PadLeft(13) + " 1  " + "Rx".PadRight(5) + " " + DestA.PadLeft(8) + " -  " + tempLength.ToString().PadRight(4) + " " + s3);
                                            ML++;       // Increment message number
                                        }
                                    }
                                }
                                writerLogData.Close();      // Essentially add a flush and make sure it closes the file handle
                            }
                            readerLogData.Close();
                        }
                    }
                    MessageBox.Show("Conversion successful!", "File Converted");
                }
            }
            catch
            {
                MessageBox.Show("Error: Unable to convert text log file", "Unexpected Conversion Error");
            }
            buttonRefresh.PerformClick();
        }
        /// <summary>
        /// Adds "_" and a yyyyMMdd-HHmmss stamp to the given base name, or uses a fixed prefix when
        /// the name is blank, and places the file in the log folder. Two calls within the same
        /// second for the same base name return the same path.
        /// </summary>
        private static string GetDataFile(string FileName)
        {
            string newDataFile = string.Empty;
            try
            {
                // Create filename with timestamp in it (generate unique file names); This should work...
                if (string.IsNullOrWhiteSpace(FileName))
                    newDataFile = "STAND_CAN_Conversion_" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".solmedex";
                else
                    newDataFile = FileName + "_" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".solmedex";

                // Add path
                newDataFile = getDataFolder() + newDataFile;
            }
            catch { }
            return newDataFile;
        }
        /// <summary>
        /// Appends a header block of ';' lines to the file, ending with the session start time and
        /// a dashed line. It returns false when anything throws, for example when the assembly has
        /// no company attribute and the null result's Company is read.
        /// </summary>
        private static bool CreateDataFile(string DataFile, DateTime StartTime)
        {
            try
            {
                string softwareName = Assembly.GetExecutingAssembly().GetName().Name;
                string softwareVersion = TalraLix.Properties.Resources.softwareVersion;
                string copyrightCompany = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute), false)).Company;
                using (StreamWriter writer = new StreamWriter(DataFile, true))
                {
                    writer.WriteLine(";");
                    writer.WriteLine("; " + softwareName);
                    writer.WriteLine("; " + softwareVersion);
                    writer.WriteLine("; " + copyrightCompany);
                    writer.WriteLine("; Copyright (C) " + DateTime.Now.ToString("yyyy"));
                    writer.WriteLine("; ");
                    // extractInternalLogData takes the title from this line, starting 11
                    // characters past "; Session:"; for this header that yields "Conversion".
                    writer.WriteLine("; Session: " + "STAND CAN! Conversion");
                    writer.WriteLine("; Converted: " + DateTime.Now.ToString("MM/dd/yy hh:mm:ss.ffff tt "));
                    writer.WriteLine(";");
                    writer.WriteLine("; ");
                    writer.WriteLine("; ");
                    writer.WriteLine("; Facility: ");
                    writer.WriteLine("; Vehicle ID: ");
                    writer.WriteLine("; Make: ");
                    writer.WriteLine("; Model: ");
                    writer.WriteLine("; Technician: ");
                    writer.WriteLine("; Comment: ");
                    writer.WriteLine("; Device Selected: ");
                    writer.WriteLine("; ");
                    writer.WriteLine("; ");
                    writer.WriteLine("; Vendor: ");
                    writer.WriteLine("; Adapter: ");
                    writer.WriteLine(";");
                    writer.WriteLine(";");
                    // Written on a 12-hour clock with an AM/PM marker and four fractional digits.
                    writer.WriteLine("; Session Started: " + StartTime.ToString("MM/dd/yy hh:mm:ss.ffff tt "));
                    writer.WriteLine(";");
                    writer.WriteLine("; ---------------------------------------------------------------");
                    writer.Flush(); // force the write buffer to disk now.
                    writer.Close();         // Essentially add a flush and make sure it closes the file handle
                }
                return true;
            }
            catch { return false; }
        }
        /// <summary>
        /// Releases the designer components before the base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-generated layout, which also attaches the event handlers. The list uses
        /// MultiExtended selection, which enables the multi-file paths, and the action buttons
        /// start disabled until the selection handler enables them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Data));
            this.listBoxLogs = new ListBox();
            this.labelLog = new Label();
            this.labelFileCount = new Label();
            this.richTextBoxSummary = new RichTextBox();
            this.label1 = new Label();
            this.groupBoxShare = new GroupBox();
            this.buttonEmail = new Button();
            this.buttonEmailSOLMEDEX = new Button();
            this.buttonUpload = new Button();
            this.buttonRefresh = new Button();
            this.groupBox1 = new GroupBox();
            this.buttonExportSession = new Button();
            this.buttonGraphSession = new Button();
            this.groupBoxInternal = new GroupBox();
            this.buttonExportInternal = new Button();
            this.buttonGraphInternal = new Button();
            this.labelFileLocation = new Label();
            this.pictureBoxHome = new PictureBox();
            this.groupBoxImport = new GroupBox();
            this.buttonStandCAN = new Button();
            this.buttonImportTextLog = new Button();
            this.buttonImportPCAN = new Button();
            this.buttonReplay = new Button();
            this.groupBoxShare.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxInternal.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxHome)).BeginInit();
            this.groupBoxImport.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxLogs
            // 
            this.listBoxLogs.BackColor = Color.White;
            this.listBoxLogs.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listBoxLogs.FormattingEnabled = true;
            this.listBoxLogs.ItemHeight = 17;
            this.listBoxLogs.Location = new Point(24, 44);
            this.listBoxLogs.Name = "listBoxLogs";
            this.listBoxLogs.SelectionMode = SelectionMode.MultiExtended;
            this.listBoxLogs.Size = new Size(441, 327);
            this.listBoxLogs.TabIndex = 0;
            this.listBoxLogs.SelectedIndexChanged += new EventHandler(this.listBoxLogs_SelectedIndexChanged);
            this.listBoxLogs.MouseDoubleClick += new MouseEventHandler(this.listBoxLogs_MouseDoubleClick);
            // 
            // labelLog
            // 
            this.labelLog.AutoSize = true;
            this.labelLog.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelLog.ForeColor = Color.WhiteSmoke;
            this.labelLog.Location = new Point(20, 21);
            this.labelLog.Name = "labelLog";
            this.labelLog.Size = new Size(83, 20);
            this.labelLog.TabIndex = 1;
            this.labelLog.Text = "Data Logs";
            // 
            // labelFileCount
            // 
            this.labelFileCount.AutoSize = true;
            this.labelFileCount.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.labelFileCount.ForeColor = Color.WhiteSmoke;
            this.labelFileCount.Location = new Point(21, 390);
            this.labelFileCount.Name = "labelFileCount";
            this.labelFileCount.Size = new Size(121, 16);
            this.labelFileCount.TabIndex = 6;
            this.labelFileCount.Text = "-- Data Files Found";
            this.labelFileCount.TextAlign = ContentAlignment.TopRight;
            // 
            // richTextBoxSummary
            // 
            this.richTextBoxSummary.Location = new Point(24, 434);
            this.richTextBoxSummary.Name = "richTextBoxSummary";
            this.richTextBoxSummary.Size = new Size(441, 116);
            this.richTextBoxSummary.TabIndex = 9;
            this.richTextBoxSummary.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.WhiteSmoke;
            this.label1.Location = new Point(21, 413);
            this.label1.Name = "label1";
            this.label1.Size = new Size(160, 18);
            this.label1.TabIndex = 10;
            this.label1.Text = "Selected File Summary";
            // 
            // groupBoxShare
            // 
            this.groupBoxShare.BackColor = Color.Transparent;
            this.groupBoxShare.Controls.Add(this.buttonEmail);
            this.groupBoxShare.Controls.Add(this.buttonEmailSOLMEDEX);
            this.groupBoxShare.Controls.Add(this.buttonUpload);
            this.groupBoxShare.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxShare.ForeColor = Color.White;
            this.groupBoxShare.Location = new Point(500, 21);
            this.groupBoxShare.Name = "groupBoxShare";
            this.groupBoxShare.Size = new Size(234, 137);
            this.groupBoxShare.TabIndex = 11;
            this.groupBoxShare.TabStop = false;
            this.groupBoxShare.Text = "Selected File Sharing";
            // 
            // buttonEmail
            // 
            this.buttonEmail.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonEmail.ForeColor = Color.Black;
            this.buttonEmail.Location = new Point(18, 23);
            this.buttonEmail.Name = "buttonEmail";
            this.buttonEmail.Size = new Size(200, 30);
            this.buttonEmail.TabIndex = 8;
            this.buttonEmail.Text = "Email";
            this.buttonEmail.UseVisualStyleBackColor = true;
            this.buttonEmail.Click += new EventHandler(this.buttonEmail_Click);
            // 
            // buttonEmailSOLMEDEX
            // 
            this.buttonEmailSOLMEDEX.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonEmailSOLMEDEX.ForeColor = Color.Black;
            this.buttonEmailSOLMEDEX.Location = new Point(18, 59);
            this.buttonEmailSOLMEDEX.Name = "buttonEmailSOLMEDEX";
            this.buttonEmailSOLMEDEX.Size = new Size(200, 30);
            this.buttonEmailSOLMEDEX.TabIndex = 7;
            this.buttonEmailSOLMEDEX.Text = "Email to SOLMEDEX";
            this.buttonEmailSOLMEDEX.UseVisualStyleBackColor = true;
            this.buttonEmailSOLMEDEX.Click += new EventHandler(this.buttonEmailSOLMEDEX_Click);
            // 
            // buttonUpload
            // 
            this.buttonUpload.Enabled = false;
            this.buttonUpload.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonUpload.ForeColor = Color.Black;
            this.buttonUpload.Location = new Point(18, 95);
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.Size = new Size(200, 30);
            this.buttonUpload.TabIndex = 6;
            this.buttonUpload.Text = "Upload to SOLMEDEX";
            this.buttonUpload.UseVisualStyleBackColor = true;
            this.buttonUpload.Click += new EventHandler(this.buttonUpload_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BackColor = Color.Transparent;
            this.buttonRefresh.Location = new Point(390, 15);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new Size(75, 23);
            this.buttonRefresh.TabIndex = 12;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = false;
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add(this.buttonExportSession);
            this.groupBox1.Controls.Add(this.buttonGraphSession);
            this.groupBox1.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = Color.White;
            this.groupBox1.Location = new Point(500, 164);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(234, 100);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Session Data";
            // 
            // buttonExportSession
            // 
            this.buttonExportSession.Enabled = false;
            this.buttonExportSession.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonExportSession.ForeColor = Color.Black;
            this.buttonExportSession.Location = new Point(18, 59);
            this.buttonExportSession.Name = "buttonExportSession";
            this.buttonExportSession.Size = new Size(200, 30);
            this.buttonExportSession.TabIndex = 9;
            this.buttonExportSession.Text = "Export Session Data";
            this.buttonExportSession.UseVisualStyleBackColor = true;
            this.buttonExportSession.Click += new EventHandler(this.buttonExportSession_Click);
            // 
            // buttonGraphSession
            // 
            this.buttonGraphSession.Enabled = false;
            this.buttonGraphSession.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonGraphSession.ForeColor = Color.Black;
            this.buttonGraphSession.Location = new Point(18, 23);
            this.buttonGraphSession.Name = "buttonGraphSession";
            this.buttonGraphSession.Size = new Size(200, 30);
            this.buttonGraphSession.TabIndex = 8;
            this.buttonGraphSession.Text = "Graph Session Data";
            this.buttonGraphSession.UseVisualStyleBackColor = true;
            this.buttonGraphSession.Click += new EventHandler(this.buttonGraphSession_Click);
            // 
            // groupBoxInternal
            // 
            this.groupBoxInternal.BackColor = Color.Transparent;
            this.groupBoxInternal.Controls.Add(this.buttonExportInternal);
            this.groupBoxInternal.Controls.Add(this.buttonGraphInternal);
            this.groupBoxInternal.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxInternal.ForeColor = Color.Gray;
            this.groupBoxInternal.Location = new Point(500, 270);
            this.groupBoxInternal.Name = "groupBoxInternal";
            this.groupBoxInternal.Size = new Size(234, 100);
            this.groupBoxInternal.TabIndex = 14;
            this.groupBoxInternal.TabStop = false;
            this.groupBoxInternal.Text = "Device Internal Data Log";
            // 
            // buttonExportInternal
            // 
            this.buttonExportInternal.Enabled = false;
            this.buttonExportInternal.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonExportInternal.ForeColor = Color.Gray;
            this.buttonExportInternal.Location = new Point(18, 59);
            this.buttonExportInternal.Name = "buttonExportInternal";
            this.buttonExportInternal.Size = new Size(200, 30);
            this.buttonExportInternal.TabIndex = 10;
            this.buttonExportInternal.Text = "Export Internal Data";
            this.buttonExportInternal.UseVisualStyleBackColor = true;
            this.buttonExportInternal.Click += new EventHandler(this.buttonExportInternal_Click);
            // 
            // buttonGraphInternal
            // 
            this.buttonGraphInternal.Enabled = false;
            this.buttonGraphInternal.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonGraphInternal.ForeColor = Color.Gray;
            this.buttonGraphInternal.Location = new Point(18, 23);
            this.buttonGraphInternal.Name = "buttonGraphInternal";
            this.buttonGraphInternal.Size = new Size(200, 30);
            this.buttonGraphInternal.TabIndex = 9;
            this.buttonGraphInternal.Text = "Graph Internal Data";
            this.buttonGraphInternal.UseVisualStyleBackColor = true;
            this.buttonGraphInternal.Click += new EventHandler(this.buttonGraphInternal_Click);
            // 
            // labelFileLocation
            // 
            this.labelFileLocation.AutoSize = true;
            this.labelFileLocation.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.labelFileLocation.ForeColor = Color.WhiteSmoke;
            this.labelFileLocation.Location = new Point(21, 374);
            this.labelFileLocation.Name = "labelFileLocation";
            this.labelFileLocation.Size = new Size(121, 16);
            this.labelFileLocation.TabIndex = 15;
            this.labelFileLocation.Text = "-- Data Files Found";
            this.labelFileLocation.TextAlign = ContentAlignment.TopRight;
            // 
            // pictureBoxHome
            // 
            this.pictureBoxHome.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.pictureBoxHome.Enabled = false;
            this.pictureBoxHome.Image = ((Image)(resources.GetObject("pictureBoxHome.Image")));
            this.pictureBoxHome.Location = new Point(692, 516);
            this.pictureBoxHome.Name = "pictureBoxHome";
            this.pictureBoxHome.Size = new Size(70, 45);
            this.pictureBoxHome.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxHome.TabIndex = 16;
            this.pictureBoxHome.TabStop = false;
            this.pictureBoxHome.Visible = false;
            // 
            // groupBoxImport
            // 
            this.groupBoxImport.Controls.Add(this.buttonStandCAN);
            this.groupBoxImport.Controls.Add(this.buttonImportTextLog);
            this.groupBoxImport.Controls.Add(this.buttonImportPCAN);
            this.groupBoxImport.Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxImport.ForeColor = Color.LimeGreen;
            this.groupBoxImport.Location = new Point(500, 376);
            this.groupBoxImport.Name = "groupBoxImport";
            this.groupBoxImport.Size = new Size(234, 113);
            this.groupBoxImport.TabIndex = 17;
            this.groupBoxImport.TabStop = false;
            this.groupBoxImport.Text = "Import Data Files";
            this.groupBoxImport.Visible = false;
            // 
            // buttonStandCAN
            // 
            this.buttonStandCAN.BackColor = Color.Transparent;
            this.buttonStandCAN.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonStandCAN.ForeColor = Color.Black;
            this.buttonStandCAN.Location = new Point(18, 81);
            this.buttonStandCAN.Name = "buttonStandCAN";
            this.buttonStandCAN.Size = new Size(200, 26);
            this.buttonStandCAN.TabIndex = 12;
            this.buttonStandCAN.Text = "Import STAND CAN Data File";
            this.buttonStandCAN.UseVisualStyleBackColor = false;
            this.buttonStandCAN.Click += new EventHandler(this.buttonStandCAN_Click);
            // 
            // buttonImportTextLog
            // 
            this.buttonImportTextLog.BackColor = Color.Transparent;
            this.buttonImportTextLog.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonImportTextLog.ForeColor = Color.Black;
            this.buttonImportTextLog.Location = new Point(18, 52);
            this.buttonImportTextLog.Name = "buttonImportTextLog";
            this.buttonImportTextLog.Size = new Size(200, 26);
            this.buttonImportTextLog.TabIndex = 11;
            this.buttonImportTextLog.Text = "Import Text Internal Log File";
            this.buttonImportTextLog.UseVisualStyleBackColor = false;
            this.buttonImportTextLog.Click += new EventHandler(this.buttonImportTextLog_Click);
            // 
            // buttonImportPCAN
            // 
            this.buttonImportPCAN.BackColor = Color.Transparent;
            this.buttonImportPCAN.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonImportPCAN.ForeColor = Color.Black;
            this.buttonImportPCAN.Location = new Point(18, 23);
            this.buttonImportPCAN.Name = "buttonImportPCAN";
            this.buttonImportPCAN.Size = new Size(200, 26);
            this.buttonImportPCAN.TabIndex = 10;
            this.buttonImportPCAN.Text = "Import mAdapterType .trc Data File";
            this.buttonImportPCAN.UseVisualStyleBackColor = false;
            this.buttonImportPCAN.Click += new EventHandler(this.buttonImportPCAN_Click);
            // 
            // buttonReplay
            // 
            this.buttonReplay.Location = new Point(500, 495);
            this.buttonReplay.Name = "buttonReplay";
            this.buttonReplay.Size = new Size(123, 23);
            this.buttonReplay.TabIndex = 19;
            this.buttonReplay.Text = "Replay";
            this.buttonReplay.UseVisualStyleBackColor = true;
            this.buttonReplay.Visible = false;
            this.buttonReplay.Click += new EventHandler(this.buttonReplay_Click);
            // 
            // Data
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Maroon;
            this.ClientSize = new Size(764, 562);
            this.Controls.Add(this.buttonReplay);
            this.Controls.Add(this.groupBoxImport);
            this.Controls.Add(this.pictureBoxHome);
            this.Controls.Add(this.labelFileLocation);
            this.Controls.Add(this.groupBoxInternal);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.groupBoxShare);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.richTextBoxSummary);
            this.Controls.Add(this.labelFileCount);
            this.Controls.Add(this.labelLog);
            this.Controls.Add(this.listBoxLogs);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(780, 600);
            this.Name = "Data";
            this.Text = "SOLMEDEX Data Management";
            this.Load += new EventHandler(this.Data_Load);
            this.groupBoxShare.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBoxInternal.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBoxHome)).EndInit();
            this.groupBoxImport.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
