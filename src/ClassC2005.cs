/*
 * Tracks one battery device that reports four battery packs over J1939, and decodes its PGNs in
 * two ways. ProcessIncomingMessages sends live messages by PGN into the per-pack C2005BatteryPack
 * objects, choosing the pack from the sender's source address. TranslateJ1939Message turns the
 * same PGNs into rows of a caller-supplied DataTable and updates the last_* fields. Both paths
 * share mLastMsg and last_Regulator_TimeOut. ParseInternalDataLog works on a saved text capture
 * instead, joining every four kept payload lines into one text line. The constructor must run
 * before any decoding, since it builds the packs, the session table and the data log; the static
 * Led* helpers map a 4-bit LED code to a table index and blink timing.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace TalraLix
{
    class ClassC2005
    {
        /// <summary>
        /// Source addresses passed to the constructor; arrays are reference types, so this is the
        /// caller's array, and the J1939sa property returns that same array.
        /// </summary>
        private byte[] mJ1939SA;
        private uint mDeviceId;
        public byte mJ1939SAMin;    // the lowest Source Address for this device
        public byte mJ1939SAMax;    // the highest Source Address for this device

        /// <summary>
        /// Number of matching log lines ParseInternalDataLog skips before it collects payloads;
        /// with 128, the 129th matching line is the first one kept.
        /// </summary>
        public ushort DataLogHeaderLength = 128;
        public uint DataLogRate = 30000000;
        public ushort DataLogMessages = 16384;
        /// <summary>
        /// Used by the constructor as the divisor of DataLog.LogRateDivider to get the value each
        /// battery pack is built with.
        /// </summary>
        public const ushort DashboardDisplayRate = 200;
        public const ushort PgnNotAvailableRate = 10000;

        /// <summary>
        /// Built by InitSessionLog; its column names are the ones the trans* methods write, so it
        /// can be passed to TranslateJ1939Message.
        /// </summary>
        public DataTable mSessionLog;
        /// <summary>
        /// Set by both ProcessIncomingMessages and TranslateJ1939Message, so it holds whichever
        /// message either path handled last.
        /// </summary>
        public J1939Message mLastMsg;
        public uint mCurrentDataLogMsgs;
        public uint mMaxDataLogMsgs;
        public uint mDataLogProgressBar;
        /// <summary>
        /// Counts every message given to ProcessIncomingMessages, including PGNs it does not
        /// decode.
        /// </summary>
        public uint mRxTotalMsgs;
        /// <summary>
        /// Shared by all four packs: ProcessFFE2 and transFFE2 overwrite it from bit 0 of the flags
        /// byte, so it reflects only the latest FFE2 message, whichever pack sent it.
        /// </summary>
        public bool last_Regulator_TimeOut = false;

        // these devices have four outputs - one from each of the Lifepo4 Battery-Packs
        // flags: 0:TimeOut; 1:LowTemp; 2:Regulating; 3:Equalizing; 4:Balancing; 5:BalanceComplete; 6:PackFault; 7:Protecting
        public byte mHwVer;
        public byte mBlVer;
        public byte mFwVer;
        // any stored pack data will be here
        public C2005BatteryPack[] mBattPacks;
        
        public string mDatalogDownloadFileName;
        public DataLog mDataLog;
        public uint mDatalogMsgPrintCntr;

        /// <summary>
        /// These last_* values start at out-of-range placeholders (255, 2555, "n/a") and change
        /// only when a trans* method decodes a value that passes its checks.
        /// </summary>
        public float last_Battery_Bottom_Voltage = 255.0f;
        public float last_Battery_Pack_Voltage = 255.0f;
        public float last_Battery_Pack_Current = 2555.0f;
        public int last_Battery_Temperature_C = 255;
        public int last_Battery_Temperature_F = 255;
        public int last_Device_Temperature_C = 255;
        public int last_Device_Temperature_F = 255;
        public uint last_Amp_Hours_In = 2555;
        public uint last_Amp_Hours_Out = 2555;
        public string last_Software_Version = "n/a";
        public string last_Hardware_Version = "n/a";
        public string last_Bootloader_Version = "n/a";
        /// <summary>
        /// Maps the low 4 bits of an LED code to a value from 0 to 3; read by LedColorIndex and
        /// LedTextIndex.
        /// </summary>
        private static int[] mLedColorIndexes = new int[] { 0, 1, 2, 2, 3, 1, 3, 0, 2, 3, 1, 2, 3, 1, 0, 0 };
        /// <summary>
        /// Sixteen labels, each split over two lines by "\n".
        /// </summary>
        public static string[] mLedLabelText = new string[] {"LED\nOff", "Solid\nGreen", "Flash\nAmber", "Solid\nAmber",
                                                             "Flash\nRed", "Flash\nGreen", "Solid\nRed",   "Not Used",
                                                             "Sleep\nAmber", "Sleep\nRed", "Sleep\nGreen",  "Fast\nAmber",
                                                             "Fast\nRed", "Fast\nGreen", "Alt\nColors", "N/A"};
        /// <summary>
        /// On/off pairs returned by LedTimerValues; readonly protects only the reference, so a
        /// caller that changes an element changes it for every later caller.
        /// </summary>
        private static readonly int[] mLedSolid = new int[] { 0, 0 };
        private static readonly int[] mLedFlashing = new int[] { 500, 500 };
        private static readonly int[] mLedFastFlashing = new int[] { 250, 750 };
        private static readonly int[] mLedSleepFlashing = new int[] { 500, 9500 };
        // some indexes are not used, as the array is indexed the the Led-Color value-bits
        private static readonly int[] mLedTimerInterval = new int[]  { 0, 0, 500, 0, 500, 1, 3, 0, 2, 3, 1, 2, 3, 1, 0, 0 };
        public byte last_Flags = 0xff;



        /// <summary>
        /// Builds all per-device state; the battery packs and session table exist only after this
        /// runs, and the Process* methods index mBattPacks without a null check. J1939SA must not
        /// be null, since its Length is read.
        /// </summary>
        public ClassC2005(uint deviceId, byte[] J1939SA)
        {
            uint c;
            mDeviceId = deviceId;
            mJ1939SA = J1939SA;

            // this is computed once in this constructor. code is using this instead of looping each time
            mJ1939SAMin = 255;
            mJ1939SAMax = 0;        // the lowest source address should be higher than 0.  
            // Single pass for the extremes; for { 0xF5, 0xF3, 0xF6 } it gives Min 0xF3 and Max
            // 0xF6, and an empty array leaves Min 255 and Max 0.
            for(c=0; c<J1939SA.Length; c++)
            {
                if(mJ1939SAMin>J1939SA[c])
                    mJ1939SAMin = J1939SA[c];
                if(mJ1939SAMax<J1939SA[c])
                    mJ1939SAMax = J1939SA[c];
            }
            mLastMsg = new J1939Message();
            // c is reused as the value each pack is built with: DataLog.LogRateDivider divided by
            // 200 with integer division, so any remainder is dropped.
            c = (uint)(DataLog.LogRateDivider / DashboardDisplayRate);
            // Always four packs, matching the 0–3 index the Process* methods compute from the
            // source address.
            mBattPacks = new C2005BatteryPack[4];
            for(byte i=0; i<4; i++)
                mBattPacks[i] = new C2005BatteryPack(c);

            // mSessionLog is still null here, so InitSessionLog builds the columns rather than
            // clearing rows.
            InitSessionLog();
            InitDataLog();
            mHwVer = 0;
            mBlVer = 0;
            mFwVer = 0;
            mDatalogMsgPrintCntr = 0;
        }


        public byte[] J1939sa { get { return mJ1939SA; } }
        public uint DeviceId { get { return mDeviceId; } }

        /// <summary>
        /// On a later call the existing table keeps its columns and only loses its rows, so any
        /// reference held elsewhere stays valid.
        /// </summary>
        private void InitSessionLog()
        {
            if(null != mSessionLog)
            {
                mSessionLog.Clear();
                return;
            }
            mSessionLog = new DataTable();
            mSessionLog.Columns.Add("Message_Number", typeof(UInt32));
            mSessionLog.Columns.Add("Message_Milliseconds", typeof(UInt32));
            mSessionLog.Columns.Add("Battery_Bottom_Voltage", typeof(float));
            mSessionLog.Columns.Add("Battery_Pack_Voltage", typeof(float));
            mSessionLog.Columns.Add("Battery_Pack_Current", typeof(float));
            mSessionLog.Columns.Add("Battery_Temperature_C", typeof(Int32));
            mSessionLog.Columns.Add("Battery_Temperature_F", typeof(Int32));
            mSessionLog.Columns.Add("Amp_Hours_In", typeof(UInt32));
            mSessionLog.Columns.Add("Amp_Hours_Out", typeof(UInt32));
            mSessionLog.Columns.Add("Regulator_Timeout", typeof(bool));
            mSessionLog.Columns.Add("Hour_Meter", typeof(UInt16));
            mSessionLog.Columns.Add("Time_To_Sleep", typeof(UInt16));
            mSessionLog.Columns.Add("Battery_Cycles", typeof(UInt16));
            mSessionLog.Columns.Add("LED_Color", typeof(string));
            mSessionLog.Columns.Add("Device_Temperature_C", typeof(Int32));
            mSessionLog.Columns.Add("Device_Temperature_F", typeof(Int32));
            mSessionLog.Columns.Add("Hardware_Version", typeof(string));
            mSessionLog.Columns.Add("Bootloader_Version", typeof(string));
            mSessionLog.Columns.Add("Software_Version", typeof(string));
        }

        private void InitDataLog()
        {
            mDatalogDownloadFileName = "";
            // Each call replaces mDataLog with a new DataLog for that file name and empties the
            // download file name.
            mDataLog = new DataLog("Datalog.solmedex");
        }

        /// <summary>
        /// Returns a new array on each call. In the J1939 29-bit ID layout the low byte is the
        /// sender's source address, so these entries cover senders 0x1A and 0xF3.
        /// </summary>
        public static uint[] getFilterIDs()
        {
            return new uint[] { 0x1CFEA71A,
                                0x18FED51A, 0x18FEF71A, 0x18FFA21A, 0x18FFA31A, 0x18FFCC1A, 0x18FFD11A, 0x18FFD21A, 0x18FFE01A, 
                                0x18FED6F3, 0x18FED9F3 };
        }

        // this translates the raw data
    public DataTable ParseInternalDataLog(string SessionDataLog)
    {
        // This is the original version of the J1939Message
        // 0xFFD6, 0xFFD9, 0xFFE0, 0xFFE1, 0xFFE2
        // The messages are preceded by DataLogHeaderLength worth of metadata
        DataTable parsedData_8x4 = new DataTable();
        // Three stages, each a one-column table of space-separated hex text: one row per kept log
        // line, then pairs of those rows, then pairs of pairs, so each final row joins four log
        // lines in order.
        parsedData_8x4.Columns.Add("DL8x4", typeof(string));

        DataTable parsedData_16x2 = new DataTable();
        parsedData_16x2.Columns.Add("DL16x2", typeof(string));

        DataTable parsedData_32x1 = new DataTable();
        parsedData_32x1.Columns.Add("DL32x1", typeof(string));

        // lineHeader counts every qualifying line, skipped or kept, so it keeps growing past
        // DataLogHeaderLength.
        int lineNoms = 0;
        int lineHeader = 0;

        try
        {
            string lineData = string.Empty;

            // Any exception, including a missing file or a short line, goes to the catch, which
            // returns the final table as it stands; if that happens while reading, the table is
            // still empty.
            using (System.IO.StreamReader file = new System.IO.StreamReader(SessionDataLog))
            {
                while ((lineData = file.ReadLine()) != null)
                {
                    // Only lines without ';' that contain " 18FFCC" count; all other lines are
                    // ignored and do not advance lineHeader.
                    if (!lineData.Contains(";") && lineData.Contains(" 18FFCC"))
                    {
                        lineHeader++;

                        if (lineHeader > DataLogHeaderLength)
                        {
                            lineNoms++;
                            // Get Data
                            DataRow dataRow = parsedData_8x4.NewRow();
                            // Fields come from splitting on single spaces: field 5 is the payload
                            // length in decimal and the payload starts at field 6, so a length of
                            // 8 joins fields 6 to 13. A line with too few fields throws and ends
                            // the whole parse.
                            string[] SplitString = lineData.Split(' ');
                            
                            UInt16 dataLength = UInt16.Parse(SplitString[5]);
                            string dataBytes = string.Empty;

                            for (int j = 6; j < dataLength + 6; j++)
                                dataBytes += SplitString[j] + " ";

                            dataRow[0] = dataBytes.Trim();
                            parsedData_8x4.Rows.Add(dataRow);
                        }
                    }
                }
            }

            string temp = string.Empty;

            // Rows are paired in order: A, B, C, D, E become "A B" and "C D", and the trailing
            // unpaired row E is not emitted.
            foreach (DataRow dataRow in parsedData_8x4.Rows)
            {
                if(!string.IsNullOrEmpty(temp))
                {
                    DataRow dataLine = parsedData_16x2.NewRow();
                    dataLine[0] = temp + " " + dataRow[0];

                    parsedData_16x2.Rows.Add(dataLine);

                    temp = string.Empty;
                }
                else
                {
                    temp = dataRow[0].ToString();
                }
            }

            temp = string.Empty;

            // Repeats the pairing on the paired rows, so each output row joins four original
            // lines; with eight-byte payloads that is 32 bytes, and a leftover row is again
            // dropped.
            foreach (DataRow dataRow in parsedData_16x2.Rows)
            {
                if(!string.IsNullOrEmpty(temp))
                {
                    DataRow dataLine = parsedData_32x1.NewRow();
                    dataLine[0] = temp + " " + dataRow[0];

                    parsedData_32x1.Rows.Add(dataLine);

                    temp = string.Empty;
                }
                else
                {
                    temp = dataRow[0].ToString();
                }
            }
        }
        catch
        {
            return parsedData_32x1;
        }

        return parsedData_32x1;
    }


        /// <summary>
        /// Entry point for live traffic: counts and records every message, then updates the
        /// matching pack for the five known PGNs and ignores all others. No DataTable row is
        /// written here.
        /// </summary>
        public void ProcessIncomingMessages(J1939Message msg)
        {
            mRxTotalMsgs++;
            mLastMsg = msg;
            switch (msg.PGN)
            {
                case 0xFFD6: ProcessFFD6(msg); break;
                case 0xFFD9: ProcessFFD9(msg); break;
                case 0xFFE0: ProcessFFE0(msg); break;
                case 0xFFE1: ProcessFFE1(msg); break;
                case 0xFFE2: ProcessFFE2(msg); break;
                default: break;
            }
        }
        // Decodes Message(s)

        private void ProcessFFD6(J1939Message msg)
        {
            float temp = 0.0f;
            // Pack index from the sender address: 0xF3 gives 0, 0xF4 gives 1 and 0xF6 gives 3; the
            // mask keeps any other address in 0–3 (0xF7 wraps to 0), so the array index never
            // leaves the four packs.
            uint pack = (uint)(3 & (msg.Src - 0xf3));
            
            try
            {
                // Here both voltages are clamped to 0–100, whereas transFFD6 leaves an
                // out-of-range reading out of the row.
                temp = Util.J1939_ToVoltage_5mV(msg.DATA, 0);
                if (0.0f > temp)
                    temp = 0.0f;
                if (100.0f < temp)
                    temp = 100.0f;
                mBattPacks[pack].m12V = temp;

                temp = Util.J1939_ToVoltage_5mV(msg.DATA, 2);
                if (0.0f > temp)
                    temp = 0.0f;
                if (100.0f < temp)
                    temp = 100.0f;
                mBattPacks[pack].m24V = temp;

                temp = Util.J1939_ToCurrent(msg.DATA, 6);
                if (-1600.0f > temp)
                    temp = -1600.0f;
                else if (1612.75f < temp)
                    temp = 1612.75f;
                mBattPacks[pack].mPackAmps = temp;

                // The per-PGN counter goes up only if every field decoded; an exception part-way
                // leaves the earlier fields updated and the counter unchanged.
                mBattPacks[pack].mPGNCntrs[0]++;
            }
            catch { }
        }

        private void ProcessFFD9(J1939Message msg)
        {
            // Only messages whose first byte is 5 carry the temperature read at offset 5; others
            // return before any pack is touched or counted.
            if(5 != msg.DATA[0])        // check SPN: 0x60000-0x7FFFF = Sys_Analog_Position_5 
                return;
            uint pack = (uint)(3 & (msg.Src - 0xf3));
            int temp = 0;

            try
            {
                temp = Util.J1939_16bit_Prop2_tC(msg.DATA, 5);
                if (-240 > temp)
                    temp = -240;
                else if (240 < temp)
                    temp = 240;
                mBattPacks[pack].mTemp = temp;
                
                mBattPacks[pack].mPGNCntrs[1]++;
            }
            catch { }
        }

        private void ProcessFFE0(J1939Message msg)
        {
            uint pack = (uint)(3 & (msg.Src - 0xf3));
            try
            {
                // Version bytes 4–6 are stored raw per pack; transFFE0 formats the same bytes as
                // dotted text.
                mBattPacks[pack].mHwVer = msg.DATA[4];
                mBattPacks[pack].mBlVer = msg.DATA[5];
                mBattPacks[pack].mFwVer = msg.DATA[6];
                
                mBattPacks[pack].mPGNCntrs[2]++;
            }
            catch { }
        }

        private void ProcessFFE1(J1939Message msg)
        {
            uint pack = (uint)(3 & (msg.Src - 0xf3));
            // msg.dataLength should be 8
            try
            {
                // BitConverter reads in the machine's byte order; the two 16-bit counts at offsets
                // 0 and 2 are stored without the divide by 10 that transFFE1 applies.
                mBattPacks[pack].mAmpHrsIn = BitConverter.ToUInt16(msg.DATA, 0);
                mBattPacks[pack].mAmpHrsOut = BitConverter.ToUInt16(msg.DATA, 2);
                mBattPacks[pack].mPGNCntrs[3]++;
            }
            catch{}
        }

        private void ProcessFFE2(J1939Message msg)
        {
            uint pack = (uint)(3 & (msg.Src - 0xf3));
            try
            {
                // The whole flags byte is kept per pack, while bit 0 also sets the shared
                // last_Regulator_TimeOut.
                mBattPacks[pack].mFlags = msg.DATA[0];
                
                if (Util.bitTest(msg.DATA[0], 0))
                    last_Regulator_TimeOut = true;
                else
                    last_Regulator_TimeOut = false;

                mBattPacks[pack].mHrMtr = Util.J1939_HourMeter(msg.DATA, 1);
                mBattPacks[pack].mBattCycles = BitConverter.ToInt16(msg.DATA, 4);
                // Only the low 4 bits are kept, the same range the Led* helpers mask to.
                mBattPacks[pack].mLEDcolor = (byte)(15 & msg.DATA[6]);
                
                mBattPacks[pack].mPGNCntrs[4]++;
            }
            catch { }
        }

        // this translates the PGNs listed above into engineering units
        public void TranslateJ1939Message(J1939Message msg, DataTable myDT)
        {
            // Unlike ProcessIncomingMessages this counts nothing; each handled PGN adds at most
            // one row to myDT, which must already have the columns the trans* methods name.
            mLastMsg = msg;
            switch (msg.PGN)
            {
                case 0xFFD6: transFFD6(msg, myDT); break;  // not in the TUG
                case 0xFFD9: transFFD9(msg, myDT); break;  // not in the TUG
                case 0xFFE0: transFFE0(msg, myDT); break;  // not in the TUG
                case 0xFFE1: transFFE1(msg, myDT); break;  // not in the TUG
                case 0xFFE2: transFFE2(msg, myDT); break;  // not in the TUG
                default: break;
            }
        }

        //Not In Guide
        private void transFFD6(J1939Message msg, DataTable myDT)
        {
            // Each field has its own try, so a failed field leaves only its column DBNull, and the
            // row is still added.
            DataRow dr = myDT.NewRow();
            dr["Message_Number"] = msg.number;
            dr["Message_Milliseconds"] = msg.Milliseconds;
            float temp = 0.0f;

            ////Pack_Information_1
            //msg:(MID=2; SA=F5; DLen=9) - 32 34 00 64 78 08 00 B0 42 

            try
            {
                // Scaling: 0.025 Volts/Bit; 0V Offset; Range: 0 to 100%
                temp = Util.J1939_ToVoltage_5mV(msg.DATA, 0);        // parse the data-field @ 12V - 2 bytes
                // Readings outside 0 to just under 100 are not clamped: the column stays empty and
                // last_Battery_Bottom_Voltage keeps its previous value.
                if (0.0f <= temp && 100.0f > temp)                      // validate against data-scheme
                    dr["Battery_Bottom_Voltage"] = 
                    last_Battery_Bottom_Voltage = temp;  // 0xFF00, 0xFE00-0xFEFE, 0xFEFF, 0xFFFE, 0xFFFF
            }
            catch { }

            try
            {
                // Scaling: 0.025 Volts/Bit; 0V Offset; Range: 0 to 100%
                temp = Util.J1939_ToVoltage_5mV(msg.DATA, 2);        // parse the data-field @ 24V - 2 bytes
                if (0.0f <= temp && 100.0f > temp)                      // validate against data-scheme
                    dr["Battery_Pack_Voltage"] = 
                    last_Battery_Pack_Voltage = temp;  // 0xFF00, 0xFE00-0xFEFE, 0xFEFF, 0xFFFE, 0xFFFF
            }
            catch { }

            try
            {
                // Scaling: 0.05 Amperes/Bit; -1600 Amperes Offset; Range: -1600 to 1612.75 A
                temp = Util.J1939_ToCurrent(msg.DATA, 6);        // parse the data-field - 2 bytes
                if (-1600.0f > temp)
                    temp = -1600.0f;                            // Battery-Pack-Current-Reading allows positive FFE0
                else if(1612.75f < temp)                        // Battery-Pack-Current-Reading stops at 1614 - 
                    temp = 1612.75f;                            // so any above that figure have to be capped - 
                // After clamping, the current is rounded to one decimal, so 12.345 A is stored as
                // 12.3 A.
                temp = (float)System.Math.Round(temp, 1);       // doing this avoids 0xFF00, 0xFE00-0xFEFE, 0xFEFF, 0xFFFE, 0xFFFF
                dr["Battery_Pack_Current"] = 
                last_Battery_Pack_Current = temp;
            }
            catch { }

            myDT.Rows.Add(dr);
        }


        //Not In Guide
        private void transFFD9(J1939Message msg, DataTable myDT)
        {
            // No row is added when byte 0 is not 5, so this table can hold fewer rows than FFD9
            // messages received.
            if (5 != msg.DATA[0])    // check SPN: 0x60000-0x7FFFF = Sys_Analog_Position_5 
                return;
            DataRow dr = myDT.NewRow();
            dr["Message_Number"] = msg.number;
            dr["Message_Milliseconds"] = msg.Milliseconds;
            // Data_length 8 - MID 2 
            ////Pack_Information_2
            ////msg:(MID=2; SA=F5; DLen=8) - D9 A0 00 05 02 05 11 00 
            
            
            try
            {
                int temp = 0;
                temp = Util.J1939_16bit_Prop2_tC(msg.DATA, 5); // parse the data-field - 2 bytes
                if (-240 > temp)
                    temp = -240;
                else if (240 < temp)
                    temp = 240;
                // Fahrenheit is derived from the already clamped Celsius value, so it is limited
                // to the same range.
                dr["Battery_Temperature_C"] = 
                last_Battery_Temperature_C = temp;
                dr["Battery_Temperature_F"] = 
                last_Battery_Temperature_F = Util.CtoF(temp);
            }
            catch { }
            myDT.Rows.Add(dr);
        }


        //Not In Guide
        private void transFFE0(J1939Message msg, DataTable myDT)
        {
        

            DataRow dr = myDT.NewRow();
            dr["Message_Number"] = msg.number;
            dr["Message_Milliseconds"] = msg.Milliseconds;
        
            try
            {
                // BitConverter.ToString produces "XX-XX-…", with three characters per byte.
                // Offsets 12, 15 and 18 are therefore bytes 4, 5 and 6. A dot goes after the first
                // digit, so byte 0x11 reads as "1.1". The hardware version is not copied to
                // last_Hardware_Version.
                string hexRAW = BitConverter.ToString(msg.DATA);
                dr["Hardware_Version"] = hexRAW.Substring(12, 2).Insert(1, ".");
                dr["Bootloader_Version"] = last_Bootloader_Version = hexRAW.Substring(15, 2).Insert(1, ".");
                dr["Software_Version"] = last_Software_Version = hexRAW.Substring(18, 2).Insert(1, ".");
            }
            catch{}

            //Device_ID and Version
            //msg:(MID=2; SA=F5; DLen=8) - E0 03 02 00 10 10 11 11 ID=03 HW=1.0 Boot=1.1 FW=1.1

            myDT.Rows.Add(dr);
        }


        //In Guide
        private void transFFE1(J1939Message msg, DataTable myDT)
        {
            DataRow dr = myDT.NewRow();
            dr["Message_Number"] = msg.number;
            dr["Message_Milliseconds"] = msg.Milliseconds;
            

            try
            {
                // Amp_Hours_In is expressed in tenths of an amp - so divide the 
                // returned value by 10 and round to express a whole number of amps
                UInt32 amp_Hours_In = BitConverter.ToUInt16(msg.DATA, 0);
                // The raw count is at most 65535, so the stored whole amp-hours stay near 6554 or
                // below.
                dr["Amp_Hours_In"] =
                last_Amp_Hours_In = Util.DivideAndRound32(amp_Hours_In, 10); // total amp hours over device's lifetime
            }
            catch { }

            try
            {
                // Amp_Hours_Out is expressed in tenths of an amp - so divide the 
                // returned value by 10 and round to express a whole number of amps
                UInt32 amp_Hours_Out = BitConverter.ToUInt16(msg.DATA, 2);
                dr["Amp_Hours_Out"] =
                last_Amp_Hours_Out = Util.DivideAndRound32(amp_Hours_Out, 10); // total amp hours over device's lifetime
            }
            catch { }

            myDT.Rows.Add(dr);
        }


        //Not In Guide
        private void transFFE2(J1939Message msg, DataTable myDT)
        {
            //Pack_Maintenance 
            //msg:(MID=2; SA=F5; DLen=8) - E2 00 00 0F 00 00 16 80


            DataRow dr = myDT.NewRow();
            dr["Message_Number"] = msg.number;
            dr["Message_Milliseconds"] = msg.Milliseconds;

            // Cleared before the try, so a message too short to read byte 0 leaves the flag false
            // rather than its previous value.
            last_Regulator_TimeOut = false;
            try
            {
                if(Util.bitTest(msg.DATA[0], 0))
                {
                    dr["Regulator_TimeOut"] = 1;
                    last_Regulator_TimeOut = true;
                }
                else
                {
                    dr["Regulator_TimeOut"] = 0;
                    last_Regulator_TimeOut = false;
                }


                UInt16 hour_Meter;
                // Only the timeout flag and hour meter reach the row; cycle count and LED code are
                // kept only by ProcessFFE2.
                hour_Meter = Util.J1939_HourMeter(msg.DATA, 1);
                dr["Hour_Meter"] = hour_Meter;
            }
            catch { }

            myDT.Rows.Add(dr);
        }

        // LED stuff 
        public static int LedColorIndex(byte color) 
        {
            // Only the low nibble of color is used, so any byte is a valid index; 0x21 and 0x01
            // both give 1.
            return (0x3 & mLedColorIndexes[0x0F & color]);
        }

        public static int LedTextIndex(byte color) 
        {
            // Returns the same table entry as LedColorIndex, without the extra 0x3 mask.
            return (mLedColorIndexes[0x0F & color]);
        }
        
        public static int[] LedTimerValues(byte color)
        {
            // Codes 2, 4 and 5 get the normal flash pair, 8–10 the sleep pair, 11–13 the fast
            // pair, and every other code, including 0, the solid pair of zeros; 0x1C masks to 12
            // and returns {250, 750}.
            int c = (0x0F & color);
            if( (2==c) || (4==c) || (5==c) )
                return mLedFlashing;
            if((8<=c) && (10>=c))
                return mLedSleepFlashing;
            if((11<=c) && (13>=c))
                return mLedFastFlashing;
            return mLedSolid;
        }
    }
}
