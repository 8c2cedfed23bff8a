/*
 * Reads one text log of bus messages when constructed and keeps what it finds in private fields
 * that the properties expose. The first 28 lines are searched for a software version, session
 * name, start time, selected device names and a forced device. After that check, each line without
 * ';' is counted as RX, TX or 18FFCC. RX lines carrying "FFE0" give device IDs, identified names
 * and versions, and 18FFCC lines set internal-log flags and, at fixed counts, an overflow counter,
 * logged hours and a log pointer. The DataTable methods post-process a log table: addTimeStamp
 * turns millisecond offsets into times from a start time, and both condenseDataLog overloads merge
 * rows into fewer rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace TalraLix
{
    class ClassDataFile
    {
        private string dfFullName = String.Empty;
        private string dfSessionName = String.Empty;
        /// <summary>
        /// Keeps DateTime.MinValue when no session-start or start-time header parses.
        /// </summary>
        private DateTime dfSessionStarted = DateTime.MinValue;
        private string dfSoftwareVersion = String.Empty;
        private string dfDevice1A_NameSelected = String.Empty;
        private string dfDevice1A_NameIdentified = String.Empty;
        private string dfDevice1A_SoftwareVersion = String.Empty;
        private string dfDevice2B_NameSelected = String.Empty;
        private string dfDevice2B_NameIdentified = String.Empty;
        private string dfDevice2B_SoftwareVersion = String.Empty;
        private string dfDevice1E_NameSelected = String.Empty;
        private string dfDevice1E_NameIdentified = String.Empty;
        private string dfDevice1E_SoftwareVersion = String.Empty;
        /// <summary>
        /// Set from a force-device header line; the value "C2002" makes a later header line preset
        /// the 1E device fields.
        /// </summary>
        private string dfForceDevice = String.Empty;
        /// <summary>
        /// File length in bytes, read by Initialize; stays 0 when the name is empty or the file
        /// cannot be found, because FileInfo.Length throws into the outer catch first.
        /// </summary>
        private long dfFileSize;
        /// <summary>
        /// Each of the three InternalLog flags becomes true once an 18FFCC line from that source is
        /// seen, and is never cleared.
        /// </summary>
        private bool dfDevice1A_InternalLog;
        private uint dfDevice1A_ID;
        private bool dfDevice2B_InternalLog;
        private uint dfDevice2B_ID;
        private bool dfDevice1E_InternalLog;
        private uint dfDevice1E_ID;
        /// <summary>
        /// The four counters only grow; Initialize never resets them, so running it again on the
        /// same instance adds to the earlier counts.
        /// </summary>
        private int dfMessageCount_Rx;
        private int dfMessageCount_Tx;
        private int dfMessageCount_DL;
        private int dfMessageCount_CM;
        /// <summary>
        /// Hours and minutes for each source come from the fourth 18FFCC line overall, and only if
        /// that line belongs to the source.
        /// </summary>
        private int dfHoursLog1A;
        private int dfMinutesLog1A;
        private int dfHoursLog2B;
        private int dfMinutesLog2B;
        private int dfHoursLog1E;
        private int dfMinutesLog1E;
        /// <summary>
        /// Derived from the 33rd 18FFCC line overall, only when that line is from source 1A.
        /// </summary>
        private int dfLogPointer;
        private uint dfLogOverflowCounter;
        /// <summary>
        /// Replaced by Initialize with a fresh table from Utilities.getJ1939DataTable; the
        /// parameterless condenseDataLog reads it together with dfSessionStarted.
        /// </summary>
        private DataTable dfLogDataTable = new DataTable();
        public string FullName
        {
            get { return dfFullName; }
            set { dfFullName = value; }
        }
        public long FileSize
        {
            get { return dfFileSize; }
        }
        public string SessionName
        {
            get { return dfSessionName; }
            set { dfSessionName = value; }
        }
        public DateTime SessionStarted
        {
            get { return dfSessionStarted; }
            set { dfSessionStarted = value; }
        }
        public string Device1A_NameSelected
        {
            get { return dfDevice1A_NameSelected; }
            set { dfDevice1A_NameSelected = value; }
        }
        public string Device1A_NameIdentified
        {
            get { return dfDevice1A_NameIdentified; }
            set { dfDevice1A_NameIdentified = value; }
        }
        public string Device1A_SoftwareVersion
        {
            get { return dfDevice1A_SoftwareVersion; }
            set { dfDevice1A_SoftwareVersion = value; }
        }
        public uint Device1A_ID
        {
            get { return dfDevice1A_ID; }
            set { dfDevice1A_ID = value; }
        }
        public string Device2B_NameSelected
        {
            get { return dfDevice2B_NameSelected; }
            set { dfDevice2B_NameSelected = value; }
        }
        public string Device2B_NameIdentified
        {
            get { return dfDevice2B_NameIdentified; }
            set { dfDevice2B_NameIdentified = value; }
        }
        public string Device2B_SoftwareVersion
        {
            get { return dfDevice2B_SoftwareVersion; }
            set { dfDevice2B_SoftwareVersion = value; }
        }
        public bool Device2B_InternalLog
        {
            get { return dfDevice2B_InternalLog; }
            set { dfDevice2B_InternalLog = value; }
        }
        public uint Device2B_ID
        {
            get { return dfDevice2B_ID; }
            set { dfDevice2B_ID = value; }
        }
        public string Device1E_NameSelected
        {
            get { return dfDevice1E_NameSelected; }
            set { dfDevice1E_NameSelected = value; }
        }
        public string Device1E_NameIdentified
        {
            get { return dfDevice1E_NameIdentified; }
            set { dfDevice1E_NameIdentified = value; }
        }
        public string Device1E_SoftwareVersion
        {
            get { return dfDevice1E_SoftwareVersion; }
            set { dfDevice1E_SoftwareVersion = value; }
        }
        public bool Device1E_InternalLog
        {
            get { return dfDevice1E_InternalLog; }
            set { dfDevice1E_InternalLog = value; }
        }
        public uint Device1E_ID
        {
            get { return dfDevice1E_ID; }
            set { dfDevice1E_ID = value; }
        }
        public int HoursLog1A
        {
            get { return dfHoursLog1A; }
        }
        public int MinutesLog1A
        {
            get { return dfMinutesLog1A; }
        }
        public int HoursLog2B
        {
            get { return dfHoursLog2B; }
        }
        public int MinutesLog2B
        {
            get { return dfMinutesLog2B; }
        }
        public int HoursLog1E
        {
            get { return dfHoursLog1E; }
        }
        public int MinutesLog1E
        {
            get { return dfMinutesLog1E; }
        }
        public string ForceDevice
        {
            get { return dfForceDevice; }
        }
        public int MessageCount_Rx
        {
            get { return dfMessageCount_Rx; }
        }
        public int MessageCount_Tx
        {
            get { return dfMessageCount_Tx; }
        }
        public int MessageCount_DL
        {
            get { return dfMessageCount_DL; }
        }
        public int MessageCount_CM
        {
            get { return dfMessageCount_CM; }
        }
        public int LogPointer
        {
            get { return dfLogPointer; }
        }
        public uint LogOverflowCounter
        {
            get { return dfLogOverflowCounter; }
        }
        public DataTable LogDataTable
        {
            get { return dfLogDataTable; }
            set { dfLogDataTable = value; }
        }
        /// <summary>
        /// A null or empty name leaves every field at its default, because Initialize returns at
        /// once.
        /// </summary>
        public ClassDataFile(string name)
        {
            FullName = name;
            Initialize();
        }
        /// <summary>
        /// Reads the whole file in one pass. Any exception that is not caught by one of the inner
        /// try blocks, such as a missing file, a too-short header line or a bad hex field, ends the
        /// pass silently. Values found before that point are kept.
        /// </summary>
        public void Initialize()
        {
            if (String.IsNullOrEmpty(dfFullName)) return;

            try
            {
                FileInfo fileInfo = new FileInfo(dfFullName);
                dfFileSize = fileInfo.Length;

                // The table is replaced only after the size has been read, so a missing file
                // leaves the earlier table in place.
                dfLogDataTable = Utilities.getJ1939DataTable();

                string line;
                string dfLineUpper;
                string startTimeString;
                using (StreamReader file = new StreamReader(dfFullName))
                {
                    // Zero-based index of the current line during the header checks; it is
                    // increased only after the CM test.
                    int lineCounter = 0;
                    while ((line = file.ReadLine()) != null)
                    {
                        dfLineUpper = line.ToUpper();
                        if (lineCounter < 28) // search the first 28 lines of the file for the parameters we need
                        {
                            // The third line (index 2) holds the version without its first
                            // character, for example ";1.2.3" gives "1.2.3". An empty third line
                            // makes Substring throw and ends the parse.
                            if (2 == lineCounter)
                            {
                                dfSoftwareVersion = line.Substring(1, line.Length - 1);
                            }
                            // Session lines are told apart by fixed columns. A ':' at index 9
                            // means the name starts at 10, "NAME:" at 12 means it starts at 17,
                            // and "STARTED:" at 10 means a date starts at 18. A line too short for
                            // these indexes throws into the outer catch.
                            if (dfLineUpper.Contains("; SESSION"))
                            {
                                if (':' == dfLineUpper[9])
                                {
                                    // Example: "; Session: Bench run" has ':' at index 9 and gives
                                    // "Bench run".
                                    dfSessionName = line.Substring(10).Trim();
                                }
                                else if ("NAME:" == dfLineUpper.Substring(12, 5))
                                {
                                    dfSessionName = line.Substring(17).Trim();
                                }
                                else if ("STARTED:" == dfLineUpper.Substring(10, 8))
                                {
                                    // An unparsable start date is ignored and the previous value
                                    // stays.
                                    try
                                    {
                                        startTimeString = line.Substring(18).Trim();
                                        dfSessionStarted = DateTime.Parse(startTimeString);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            else
                            {
                                // The 15-character key is matched anywhere in the line, but the
                                // value is always taken from index 16 on. This assumes the key
                                // starts the line and is followed by one separator character.
                                if (dfLineUpper.Contains(";   START TIME:"))
                                {
                                    try
                                    {
                                        startTimeString = line.Substring(16).Trim();
                                        // With exactly two dots, everything from the last dot on
                                        // is cut before parsing, so "x.y.z" becomes "x.y". One dot
                                        // or three dots leave the text unchanged.
                                        if (2 == startTimeString.Count(c => c == '.'))
                                        {
                                            int idx = startTimeString.LastIndexOf(".");
                                            if (idx > 0)
                                            {
                                                startTimeString = startTimeString.Substring(0, idx);
                                            }
                                        }
                                        dfSessionStarted = DateTime.Parse(startTimeString);
                                    }
                                    catch
                                    {
                                    }
                                }
                                else if (dfLineUpper.Contains("; DEVICE SELECTED:"))
                                {
                                    // The name follows the colon of each header variant.
                                    dfDevice1A_NameSelected = line.Substring(line.IndexOf(':') + 1).Trim();
                                }
                                else if (dfLineUpper.Contains("; SOLMEDEX DEVICE LEADER/SINGLE:"))
                                {
                                    // Leader/single and plain regulator headers all write the 1A
                                    // selected name, so a later matching line overwrites an
                                    // earlier one.
                                    dfDevice1A_NameSelected = line.Substring(line.IndexOf(':') + 1).Trim();
                                }
                                else if (dfLineUpper.Contains("; SOLMEDEX REGULATOR LEADER/SINGLE:"))
                                {
                                    dfDevice1A_NameSelected = line.Substring(line.IndexOf(':') + 1).Trim();
                                }
                                else if (dfLineUpper.Contains("; SOLMEDEX REGULATOR:"))
                                {
                                    dfDevice1A_NameSelected = line.Substring(line.IndexOf(':') + 1).Trim();
                                }
                                else if (dfLineUpper.Contains("; SOLMEDEX REGULATOR FOLLOWER:"))
                                {
                                    // Follower headers write the 2B selected name in the same way.
                                    dfDevice2B_NameSelected = line.Substring(line.IndexOf(':') + 1).Trim();
                                }
                                else if (dfLineUpper.Contains("; SOLMEDEX DEVICE FOLLOWER:"))
                                {
                                    dfDevice2B_NameSelected = line.Substring(line.IndexOf(':') + 1).Trim();
                                }
                                else if (dfLineUpper.Contains("; FORCE DEVICE"))
                                {
                                    // "; FORCE DEVICE" is 14 characters long, so "; Force Device
                                    // C2002" gives "C2002". This test runs first, and the form
                                    // with no space after ';' is handled next with 13.
                                    dfForceDevice = line.Substring(14).Trim();
                                }
                                else if (dfLineUpper.Contains(";FORCE DEVICE"))
                                {
                                    dfForceDevice = line.Substring(13).Trim();
                                }
                                else if (dfForceDevice == "C2002")
                                {
                                    // This branch runs on any later header line that matches none
                                    // of the tests above once the forced device is "C2002". Its
                                    // nonzero ID then blocks every FFE0 match from filling the 1E
                                    // slot.
                                    dfDevice1E_NameIdentified = "C2002";
                                    dfDevice1E_NameSelected = "C2002";
                                    dfDevice1E_ID = 0x36;
                                }
                            }
                        }

                        // Counted on every line, header and comment lines included, because the
                        // test comes before the ';' skip.
                        if (dfLineUpper.Contains(" CM   "))
                        {
                            dfMessageCount_CM++;
                        }

                        // The counter is increased before the skip, so comment lines also use up
                        // the 28-line header window.
                        lineCounter++;
                        if (line.Contains(";"))
                        {
                            continue; // skip lines containing ';'
                        }
                        // Matches "RX" anywhere in the upper-cased line, not only in a direction
                        // column.
                        if (dfLineUpper.Contains("RX"))
                        {
                            // Collapsing runs of spaces gives one array entry per field, so the
                            // data bytes can be found from the end of the array. The later TX and
                            // 18FFCC tests see this collapsed text.
                            dfLineUpper = dfLineUpper.Trim();
                            dfLineUpper = Regex.Replace(dfLineUpper, " {2,}", " ");
                            dfMessageCount_Rx++;
                            //Rx          18FFCC30   8          60 08 72 01 00 04 73 00
                            string[] myStringArray = dfLineUpper.Split(' '); // NO carriage return or line feed
                            // The eight data bytes end the line, in the recorder's layout and in the
                            // PCAN import's, so d is the index of the first.
                            int d = myStringArray.Length - 8;
                            uint u32;
                            // find & extract dev ID
                            int idx = dfLineUpper.IndexOf("FFE0"); // find PGN FFE0
                            if (idx > 0) // -1 = not found, > 0 = found, parsable
                            {
                                // At least seven characters must follow the match so that the
                                // optional space and the two-character source byte are present.
                                // For example, a match at index 10 needs a line longer than 17.
                                if (idx + 4 + 3 < dfLineUpper.Length)
                                {
                                    idx += 4; // skip PGN
                                    if (' ' == dfLineUpper[idx]) // if ' ' after PGN
                                    {
                                        idx++; // skip it
                                    }
                                    // The two characters after the PGN are the source byte. In
                                    // "18FFE01A" the match is at 2 and the byte read is "1A", and
                                    // in "FFE0 1A" the space is skipped first. Text that is not
                                    // hex makes Convert.ToByte throw and ends the parse.
                                    startTimeString = dfLineUpper.Substring(idx, 2);
                                    byte snbSnI = Convert.ToByte(startTimeString, 16);
                                    // Each source group fills only its own device slot. Sources
                                    // not listed, and 0xF3, change nothing.
                                    switch (snbSnI)
                                    {
                                        case 0xF3: // device discontinued
                                            break;
                                        case 0x1a: // SOLMEDEX Device/Regulator Leader/Single
                                        case 0x30:
                                            // The first identified frame wins. Later FFE0 frames
                                            // from these sources are ignored once the ID is
                                            // nonzero.
                                            if (0 != dfDevice1A_ID)
                                                break;
                                            // For source 0x1a the ID is the first four data
                                            // bytes in reverse order. For source 0x30 it is the
                                            // first two. For example, data "01 02 03 04" give
                                            // "04030201". A short line makes the index throw, and
                                            // that exception ends the whole file parse.
                                            if (0x1a == snbSnI)
                                                startTimeString = myStringArray[d + 3] + myStringArray[d + 2] + myStringArray[d + 1] + myStringArray[d];
                                            else
                                                startTimeString = myStringArray[d + 1] + myStringArray[d];
                                            u32 = Convert.ToUInt32(startTimeString, 16);
                                            // An empty name means the ID was not recognized.
                                            // Nothing is stored and the ID stays 0, so a later
                                            // frame from the same source can try again.
                                            startTimeString = Devices.findDeviceName(u32);
                                            if (startTimeString.Length > 0)
                                            {
                                                dfDevice1A_ID = u32;
                                                dfDevice1A_NameIdentified = startTimeString;
                                                // Data byte 6 gets a dot after its first character, for
                                                // example "12" becomes "1.2".
                                                dfDevice1A_SoftwareVersion = myStringArray[d + 6].Insert(1, ".");
                                            }
                                            break;
                                        // Same steps as the 1A group, with the four-byte form for
                                        // 0x2b and the two-byte form for 0x31, filling the 2B
                                        // slot.
                                        case 0x2b: // SOLMEDEX Device/Regulator Follower
                                        case 0x31:
                                            if (0 != dfDevice2B_ID)
                                                break;
                                            if (0x2b == snbSnI)
                                                startTimeString = myStringArray[d + 3] + myStringArray[d + 2] + myStringArray[d + 1] + myStringArray[d];
                                            else
                                                startTimeString = myStringArray[d + 1] + myStringArray[d];
                                            u32 = Convert.ToUInt32(startTimeString, 16);
                                            startTimeString = Devices.findDeviceName(u32);
                                            if (startTimeString.Length > 0)
                                            {
                                                dfDevice2B_ID = u32;
                                                dfDevice2B_NameIdentified = startTimeString;
                                                dfDevice2B_SoftwareVersion = myStringArray[d + 6].Insert(1, ".");
                                            }
                                            break;
                                        // Only the four-byte reversed form is used here, filling
                                        // the 1E slot.
                                        case 0x1e: // SOLMEDEX Device Leader
                                            if (0 != dfDevice1E_ID)
                                                break;
                                            startTimeString = myStringArray[d + 3] + myStringArray[d + 2] + myStringArray[d + 1] + myStringArray[d];
                                            u32 = Convert.ToUInt32(startTimeString, 16);
                                            startTimeString = Devices.findDeviceName(u32);
                                            if (startTimeString.Length > 0)
                                            {
                                                dfDevice1E_ID = u32;
                                                dfDevice1E_NameIdentified = startTimeString;
                                                dfDevice1E_SoftwareVersion = myStringArray[d + 6].Insert(1, ".");
                                            }
                                            break;
                                        // These three sources share the 1E slot with source 0x1e.
                                        // Whichever is identified first fills it.
                                        case 244: // aftertreatment
                                        case 245: //     discontinued devices
                                        case 246: //         still have ID
                                            if ((0 == dfDevice1E_ID))
                                            {
                                                startTimeString = myStringArray[d + 3] + myStringArray[d + 2] + myStringArray[d + 1] + myStringArray[d];
                                                u32 = Convert.ToUInt32(startTimeString, 16);
                                                startTimeString = Devices.findDeviceName(u32);
                                                if (startTimeString.Length > 0)
                                                {
                                                    dfDevice1E_ID = u32;
                                                    dfDevice1E_NameIdentified = startTimeString;
                                                    dfDevice1E_SoftwareVersion = myStringArray[d + 6].Insert(1, ".");
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Counted independently of RX, so a line containing both texts adds to
                        // both counters.
                        if (dfLineUpper.Contains("TX"))
                        {
                            dfMessageCount_Tx++;
                        }
                        // Every 18FFCC line adds to one shared counter whatever its source. The
                        // values below come from the 2nd, 4th and 33rd such line overall, and only
                        // when that line belongs to the branch's source.
                        if (dfLineUpper.Contains("18FFCC"))
                        {
                            dfMessageCount_DL++;
                            // The 1A test matches its patterns without surrounding spaces. The 2B
                            // and 1E tests require a space on each side.
                            if (line.Contains("FFCC 1A") ||
                                line.Contains("18FFCC1A"))
                            {
                                dfDevice1A_InternalLog = true;
                                if (2 == dfMessageCount_DL)
                                {
                                    try
                                    {
                                        // Takes five characters starting nine from the end of the
                                        // raw line and drops their spaces. For example, a line
                                        // ending " 0A 0B 0C" gives " 0A 0", then "0A0", which is
                                        // 160.
                                        startTimeString = line.Substring(line.Length - 9, 5).Replace(" ", string.Empty);
                                        dfLogOverflowCounter = Convert.ToUInt32(startTimeString, 16);
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (4 == dfMessageCount_DL)
                                {
                                    try
                                    {
                                        // The last nine characters, spaces removed, are parsed as
                                        // hex and divided by 6000. For example, " 00 23 28" gives
                                        // 0x2328 = 9000 and 1.5 hours, which is stored as 1 hour
                                        // and 30 minutes.
                                        double hours = 
                                            int.Parse(
                                                line.Substring(line.Length - 9, 9).Replace(" ", string.Empty), System.Globalization.NumberStyles.HexNumber) / 6000d;
                                        dfHoursLog1A = Convert.ToInt32(Math.Truncate(hours));
                                        // Convert.ToInt32 rounds to the nearest whole number
                                        // instead of truncating. A fraction just under a whole
                                        // hour can therefore give 60 minutes.
                                        int mins = Convert.ToInt32((hours - Math.Truncate(hours)) * 60);
                                        dfMinutesLog1A = mins;
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (33 == dfMessageCount_DL)
                                {
                                    try
                                    {
                                        // Eleven characters starting 24 from the end, spaces
                                        // removed, are parsed as hex. The subtraction and the
                                        // division by 16 are integer arithmetic, so for example
                                        // "00 00 01 B0" gives 432, then 32 / 16 = 2.
                                        double val = (int.Parse(
                                                line.Substring(line.Length - 24, 11).Replace(" ", string.Empty), System.Globalization.NumberStyles.HexNumber) - 400) / 16;
                                        dfLogPointer = Convert.ToInt32(val);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            if (line.Contains(" FFCC 2B ") ||
                                line.Contains(" 18FFCC2B "))
                            {
                                // Same steps as the 1A branch for source 2B, without a log
                                // pointer.
                                dfDevice2B_InternalLog = true;
                                if (2 == dfMessageCount_DL)
                                {
                                    try
                                    {
                                        startTimeString = line.Substring(line.Length - 9, 5).Replace(" ", string.Empty);
                                        dfLogOverflowCounter = Convert.ToUInt32(startTimeString, 16);
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (4 == dfMessageCount_DL)
                                {
                                    try
                                    {
                                        double hours = int.Parse(
                                            line.Substring(line.Length - 9, 9).Replace(" ", string.Empty), System.Globalization.NumberStyles.HexNumber) / 6000d;
                                        dfHoursLog2B = Convert.ToInt32(Math.Truncate(hours));
                                        int mins = Convert.ToInt32((hours - Math.Truncate(hours)) * 60);
                                        dfMinutesLog2B = mins;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                            if (line.Contains(" FFCC 1E ") ||
                                line.Contains(" 18FFCC1E "))
                            {
                                // Same steps for source 1E. Because all three sources write
                                // dfLogOverflowCounter, it holds whichever source's line was
                                // second.
                                dfDevice1E_InternalLog = true;
                                if (2 == dfMessageCount_DL)
                                {
                                    try
                                    {
                                        startTimeString = line.Substring(line.Length - 9, 5).Replace(" ", string.Empty);
                                        dfLogOverflowCounter = Convert.ToUInt32(startTimeString, 16);
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (4 == dfMessageCount_DL)
                                {
                                    try
                                    {
                                        double hours = 
                                            int.Parse(
                                                line.Substring(line.Length - 9, 9).Replace(" ", string.Empty), System.Globalization.NumberStyles.HexNumber) / 6000d;
                                        dfHoursLog1E = Convert.ToInt32(Math.Truncate(hours));
                                        int mins = Convert.ToInt32((hours - Math.Truncate(hours)) * 60);
                                        dfMinutesLog1E = mins;
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Stamps the stored table from dfSessionStarted, drops columns that are entirely null,
        /// then merges consecutive rows that share a msgCount into the first of them. For example,
        /// rows (5, A=1, B=null) and (5, A=null, B=2) become one row (5, A=1, B=2).
        /// </summary>
        public DataTable condenseDataLog()
        {
            using (DataTable tempLogTable = addTimeStamp(dfLogDataTable, dfSessionStarted))
            {
                using (DataTable parsedTable = removeUnusedRowsColumns(tempLogTable))
                {
                    using (DataTable tempTable = parsedTable.Clone())
                    {
                        int currentMessage = 0;
                        int forwardCount = 0;
                        int rollingIndex = 0;
                        // currentMessage starts at 0. A leading row with msgCount 0 therefore has
                        // no target row, and the index throws.
                        foreach (DataRow r1 in parsedTable.Rows)
                        {
                            try
                            {
                                // A null or non-numeric msgCount throws here. The row is dropped
                                // and counted in forwardCount, like any other failing row.
                                int rowMessage = Convert.ToInt32(r1["msgCount"]);
                                if (rowMessage != currentMessage)
                                {
                                    currentMessage = rowMessage;
                                    tempTable.ImportRow(r1);
                                    rollingIndex = tempTable.Rows.Count - 1;
                                }
                                else
                                {
                                    // tempTable was cloned from parsedTable, so column i lines up
                                    // with the same column in r1. Only non-null values overwrite
                                    // the target, and a later value wins over an earlier one.
                                    for (int i = 0; i < tempTable.Columns.Count; i++)
                                    {
                                        if (r1[i] != DBNull.Value)
                                        {
                                            tempTable.Rows[rollingIndex][i] = r1[i];
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                forwardCount++;
                            }
                        }
                        try
                        {
                            // The renames run in order. If one column is missing, the exception
                            // skips the renames after it.
                            tempTable.Columns["msgTime"].ColumnName = "Milliseconds";
                            tempTable.Columns["msgMinutes"].ColumnName = "Minutes";
                            tempTable.Columns["msgCount"].ColumnName = "Message_Count";
                        }
                        catch
                        {
                        }
                        return tempTable;
                    }
                }
            }
        }
        /// <summary>
        /// Merges consecutive rows into one while their non-null values from StartingDataColumn on
        /// fall in empty cells. On the first clash, the values already merged from that row are
        /// cleared and the row starts a new output row. For example, with columns A, B, C, the rows
        /// {A=1, C=3} and {B=2, C=4} stay as two rows, because B merges, C clashes and B is then
        /// cleared.
        /// </summary>
        public DataTable condenseDataLog(DataTable rawDataTable, DateTime SessionStarted,
            int StartingDataColumn)
        {
            using (DataTable tempLogTable = addTimeStamp(rawDataTable, SessionStarted))
            {
                using (DataTable tempTable = tempLogTable.Clone())
                {
                    int i = 0;
                    int n = 0;
                    // An empty input table makes Rows[0] throw, and nothing here catches it.
                    tempTable.ImportRow(tempLogTable.Rows[0]);
                    foreach (DataRow r1 in tempLogTable.Rows)
                    {
                        List<int> merged = new List<int>();
                        for (int xt = StartingDataColumn; xt < tempTable.Columns.Count; xt++)
                        {
                            if (r1[xt] != DBNull.Value)
                            {
                                if (tempTable.Rows[i][xt] == DBNull.Value)
                                {
                                    tempTable.Rows[i][xt] = r1[xt];
                                    merged.Add(xt);
                                }
                                else
                                {
                                    // On the first pass, row 0 clashes with its own copy. The
                                    // break stops it from being imported twice.
                                    if (n <= 0) break;
                                    foreach (int m in merged)
                                        tempTable.Rows[i][m] = DBNull.Value;
                                    tempTable.ImportRow(r1);
                                    i++;
                                    break;
                                }
                            }
                        }
                        n++;
                    }
                    // Marks every row as unchanged, so the merged values do not show up as pending
                    // edits.
                    tempTable.AcceptChanges();
                    return tempTable;
                }
            }
        }
        /// <summary>
        /// Works on a copy, so the input table keeps all its columns. Every row of a table with no
        /// rows counts as null, so such a table loses every column.
        /// </summary>
        public static DataTable removeColumnsWithNoData(DataTable rawDT)
        {
            using (DataTable workTable = rawDT.Copy())
            {
                // The columns are copied into an array first, because removing items from Columns
                // while enumerating it directly would throw.
                DataColumn[] columns = workTable.Columns.Cast<DataColumn>().ToArray();
                foreach (DataColumn column in columns)
                {
                    if (workTable.AsEnumerable().All(dr => dr.IsNull(column)))
                    {
                        workTable.Columns.Remove(column);
                    }
                }
                workTable.AcceptChanges();
                return workTable;
            }
        }
        /// <summary>
        /// Takes the same steps as removeColumnsWithNoData: only columns that are null in every row
        /// are removed, and rows are left as they are.
        /// </summary>
        public static DataTable removeUnusedRowsColumns(DataTable rawDT)
        {
            using (DataTable workTable = rawDT.Copy())
            {
                DataColumn[] columns = workTable.Columns.Cast<DataColumn>().ToArray();
                foreach (DataColumn column in columns)
                {
                    if (workTable.AsEnumerable().All(dr => dr.IsNull(column)))
                    {
                        workTable.Columns.Remove(column);
                    }
                }
                workTable.AcceptChanges();
                return workTable;
            }
        }
        /// <summary>
        /// Keeps only the rows that have no DBNull in any column. The result has the input's schema
        /// through Clone, and the input is not changed.
        /// </summary>
        public static DataTable SessionLogDeleteNulls(DataTable myDT)
        {
            DataTable cleanTable = myDT.Clone();
            foreach (DataRow row in myDT.Rows)
            {
                bool hasNull = false;
                for (int i = 0; i < myDT.Columns.Count; i++)
                {
                    if (row[i] == DBNull.Value)
                    {
                        hasNull = true;
                    }
                }
                if (!hasNull)
                {
                    cleanTable.ImportRow(row);
                    cleanTable.AcceptChanges();
                }
            }
            return cleanTable;
        }
        /// <summary>
        /// Changes the given table in place and returns the same instance. For example, a start
        /// time plus msgTime 1500 gives a stamp 1.5 seconds later. If a row fails partway, the
        /// earlier rows keep their stamps and msgDate is not renamed.
        /// </summary>
        public static DataTable addTimeStamp(DataTable rawDataLog, DateTime startTime)
        {
            int errorCount = 0;
            DataColumnCollection columns = rawDataLog.Columns;
            if (columns.Contains("msgDate"))
            {
                try
                {
                    foreach (DataRow row in rawDataLog.Rows)
                    {
                        double milliseconds = Convert.ToDouble(row["msgTime"]);
                        DateTime stamp = startTime.AddMilliseconds(milliseconds);
                        row["msgDate"] = stamp;
                    }
                    rawDataLog.Columns["msgDate"].ColumnName = "Time_Stamp";
                }
                catch
                {
                    errorCount++;
                }
            }
            // columns is the live collection, so after the rename above this block also runs. It
            // needs a "Milliseconds" column. If that column is absent, the first row throws, the
            // exception is caught, and the stamps from the first pass remain.
            if (columns.Contains("Time_Stamp"))
            {
                try
                {
                    foreach (DataRow row in rawDataLog.Rows)
                    {
                        double milliseconds = Convert.ToDouble(row["Milliseconds"]);
                        DateTime stamp = startTime.AddMilliseconds(milliseconds);
                        row["Time_Stamp"] = stamp;
                    }
                }
                catch
                {
                    errorCount++;
                }
            }
            return rawDataLog;
        }
    }
}
