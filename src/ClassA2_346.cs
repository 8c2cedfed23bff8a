/*
 * Decodes alternator and regulator readings into DataTables from two sources. A capture text file
 * is read by ParseInternalDataLog, which skips a fixed number of 18FFCC lines and then joins the
 * rest in pairs into rows of 16 hex bytes. TranslateInternalDataLog slices each pair row at fixed
 * character offsets into the columns of getLogStructure, so it must be given
 * ParseInternalDataLog's output. Live messages go through TranslateJ1939Message, which picks a
 * decoder by PGN, and each decoder appends one row with only its own fields filled to a table
 * shaped like getDataStructure. Parse failures are caught per field or per stage, so bad input
 * yields empty cells or fewer rows instead of an exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO.Ports;



namespace TalraLix
{
    /// <summary>
    /// Builds SessionLog in the constructor, but no method here reads or writes it; the decoders
    /// write to whatever table the caller passes in.
    /// </summary>
    class ClassA2_346
    {
        /// <summary>
        /// Number of matching 18FFCC lines that ParseInternalDataLog skips before it keeps any;
        /// with 128, the 129th matching line is the first one kept.
        /// </summary>
        public const ushort DataLogHeaderLength = 128;
        /// <summary>
        /// Step per decoded log row: TranslateInternalDataLog sets Message_Milliseconds to the
        /// 1-based row number times this value, so row 3 gets 90000000.
        /// </summary>
        public const ulong DataLogRate = 30000000;
        public const ushort DashboardDisplayRate = 200;
        public const ushort SessionWriteRate = 30;

        public DataTable SessionLog;
        public int ErrorCount = 0;


        public ClassA2_346()
        {
            SessionLog = getDataStructure();
        }

        // data structure for the live ECM wave only
        public static DataTable getDataStructure()
        {
            // The live decoders write Message_Number, Message_Milliseconds, Alternator_Speed, the
            // regulator and alternator temperatures, Alternator_Voltage_28 and Hour_Meter by name,
            // so those columns must stay here; a missing name would make the DataRow indexer
            // throw.
            DataTable myDT = new DataTable();

            // things we want to log
            myDT.Columns.Add("Message_Number", typeof(ulong));
            myDT.Columns.Add("Message_Milliseconds", typeof(ulong));
            myDT.Columns.Add("Alternator_Speed", typeof(ushort));
            myDT.Columns.Add("Alternator_Spinning", typeof(bool));
            myDT.Columns.Add("Alternator_Temperature_C", typeof(double));
            myDT.Columns.Add("Alternator_Temperature_F", typeof(double));
            myDT.Columns.Add("Alternator_Voltage_28", typeof(double));
            myDT.Columns.Add("Battery_Temperature_C", typeof(double));
            myDT.Columns.Add("Battery_Temperature_F", typeof(double));
            myDT.Columns.Add("Battery_Type", typeof(string));
            myDT.Columns.Add("Battery_Voltage_28", typeof(double));
            myDT.Columns.Add("Flags1", typeof(byte));
            myDT.Columns.Add("Hour_Meter", typeof(ushort));
            myDT.Columns.Add("IGN_Voltage", typeof(double));
            myDT.Columns.Add("Leader_Timeout", typeof(bool));
            myDT.Columns.Add("LED_Status", typeof(string));
            myDT.Columns.Add("OVCO_Counter", typeof(ushort));
            myDT.Columns.Add("OVCO_Latch", typeof(bool));
            myDT.Columns.Add("Percent_Field", typeof(byte));
            myDT.Columns.Add("Percent_Field_Limit", typeof(byte));
            myDT.Columns.Add("Regulator_Temperature_C", typeof(double));
            myDT.Columns.Add("Regulator_Temperature_F", typeof(double));
            myDT.Columns.Add("Set_Point", typeof(double));
            myDT.Columns.Add("Software_Version", typeof(byte));
            myDT.Columns.Add("Voltage_Selector", typeof(byte));
            myDT.Columns.Add("Warning_Light", typeof(bool));

            return myDT;
        }

        // structure for data structure from the data log file
        public static DataTable getLogStructure()
        {
            // Adds Ramp_Up, Leader_Follower and OVCO_Leader, which TranslateInternalDataLog fills
            // from bits of byte 14; every column is written by name, so the column order does not
            // affect decoding.
            DataTable myDT = new DataTable();
            myDT.Columns.Add("Alternator_Voltage_28", typeof(double));
            myDT.Columns.Add("Alternator_Speed", typeof(ushort));
            myDT.Columns.Add("Percent_Field", typeof(byte));
            myDT.Columns.Add("Percent_Field_Limit", typeof(byte));
            myDT.Columns.Add("Alternator_Temperature_C", typeof(double));
            myDT.Columns.Add("Regulator_Temperature_C", typeof(double));
            myDT.Columns.Add("Battery_Temperature_C", typeof(double));
            myDT.Columns.Add("Battery_Voltage_28", typeof(double));
            myDT.Columns.Add("Set_Point", typeof(double));
            myDT.Columns.Add("Voltage_Selector", typeof(byte));
            myDT.Columns.Add("IGN_Voltage", typeof(double));
            myDT.Columns.Add("Alternator_Spinning", typeof(bool));
            myDT.Columns.Add("Ramp_Up", typeof(bool));
            myDT.Columns.Add("OVCO_Latch", typeof(bool));
            myDT.Columns.Add("Leader_Follower", typeof(bool));
            myDT.Columns.Add("OVCO_Leader", typeof(bool));
            myDT.Columns.Add("Warning_Light", typeof(bool));
            myDT.Columns.Add("Message_Number", typeof(ulong));
            myDT.Columns.Add("Message_Milliseconds", typeof(ulong));
            myDT.Columns.Add("Alternator_Temperature_F", typeof(double));
            myDT.Columns.Add("Battery_Temperature_F", typeof(double));
            myDT.Columns.Add("Regulator_Temperature_F", typeof(double));
            myDT.Columns.Add("Flags1", typeof(byte));
            myDT.Columns.Add("Hour_Meter", typeof(ushort));

            return myDT;
        }

        /// <summary>
        /// Returns a one-column table whose rows each hold the hex bytes of two consecutive kept
        /// frames joined by a space. Two 8-byte frames give a 47-character string, which is the
        /// layout that TranslateInternalDataLog's offsets expect.
        /// </summary>
        public static DataTable ParseInternalDataLog(string SessionDataLog)
        {
            DataTable internalData = new DataTable();
            internalData.Columns.Add("DL8x4", typeof(string));

            DataTable DLData = new DataTable();
            DLData.Columns.Add("DL16x2", typeof(string));

            int Error = 0;
            int HeaderCount = 0;

            try
            {
                // read file
                string s = string.Empty;
                // A missing or unreadable file goes to the empty catch below and leaves both
                // tables empty, so the method then returns a table with no rows.
                using (StreamReader sr = new StreamReader(SessionDataLog))
                {
                    while ((s = sr.ReadLine()) != null)
                    {
                        // Only lines with no semicolon that contain " 18FFCC", leading space
                        // included, count as frames; every other line is ignored and does not
                        // advance HeaderCount.
                        if ((s.Contains(";") == false) && s.Contains(" 18FFCC"))
                        {
                            HeaderCount++;
                            // HeaderCount rises before this test, so the first DataLogHeaderLength
                            // matching lines are skipped.
                            if (HeaderCount > DataLogHeaderLength)
                            {
                                Error++;
                                DataRow myDR = internalData.NewRow();
                                // A closing parenthesis tells the two layouts apart: without one,
                                // the length is token 5 and data starts at token 6; with one, the
                                // length is token 6 and data starts at token 7.
                                if (s.Contains(")")==false)
                                {
                                    // split line
                                    string[] DL = s.Split(new char[] { }, StringSplitOptions.RemoveEmptyEntries);
                                    // SAE_TP_DT_DIAG_DATA_LOG 
                                    //DL[0] = PGN & dest (row)
                                    //DL[1] = Time
                                    //DL[2] = DL
                                    //DL[3] = FFCC
                                    //DL[4] = Alternator_Data(col)
                                    //DL[5] = 8-17 bytes
                                    //DL[6] - DL[17] = Data
                                    string srcDest = DL[0].ToString();
                                    string Time = DL[1].ToString();
                                    string symbol = DL[3].ToString();
                                    string source = DL[2].ToString();
                                    if (symbol == "FFCC") source = "DL";
                                    string val = DL[4].ToString();
                                    // This concatenation reads DL[6] through DL[13], so a line
                                    // with fewer than 14 tokens throws here even when dlLen is
                                    // smaller, and the outer catch ends the read.
                                    string msgData = DL[6].ToString() + " " + DL[7].ToString() + " " + DL[8].ToString() + " " + DL[9].ToString() + " " + DL[10].ToString() + " " + DL[11].ToString() + " " + DL[12].ToString() + " " + DL[13].ToString();
                                    ushort dlLen = ushort.Parse(DL[5]);
                                    string e = string.Empty;
                                    // dlLen comes from the line itself. A length that runs past
                                    // the tokens throws, and the catch below ends reading; only
                                    // the rows read before it are paired.
                                    for (int i = 6; i < (dlLen + 6); i++)
                                    {
                                        e += DL[i] + " ";
                                    }
                                    // The trimmed, space-joined bytes are the only value stored
                                    // for the line; for dlLen 8 this is 23 characters, as in 00 11
                                    // 22 33 44 55 66 77.
                                    myDR[0] = e.Trim();
                                }
                                else
                                {
                                    // An empty separator array makes Split break on whitespace,
                                    // and RemoveEmptyEntries drops the blanks left by runs of
                                    // spaces or tabs.
                                    string[] DL = s.Split(new char[] { }, StringSplitOptions.RemoveEmptyEntries);
                                    //0	18FFCC07X(054)
                                    //1   CC07X
                                    //1   [PGN of Message][Destination]
                                    //2	0.004202
                                    //2   Time
                                    //3	18EF
                                    //3   [SPN]
                                    //4	0548FFCC
                                    //4   [PGN of Original Message][Destination of Original Message]
                                    //5	8  
                                    //5   [length of Data Log]
                                    //6	00 00 01 00 00 05 04 00
                                    //6   [8-17Bytes of J1939 message]
                                    string srcDest = DL[0].ToString();
                                    srcDest = srcDest.Replace(")", "");
                                    string Time = DL[1].ToString();
                                    int pos = Time.LastIndexOf(".");
                                    if (pos > 0) Time = Time.Substring(0, pos);
                                    string symbol = DL[4].ToString();
                                    // Substring(2, 4) and the later Substring(6, 2) need token 4
                                    // to have at least 8 characters; a shorter token throws and
                                    // ends the read.
                                    symbol = symbol.Substring(2, 4);
                                    string source = DL[3].ToString();
                                    if (symbol == "FFCC") source = "DL";
                                    string val = DL[4].ToString();
                                    val = val.Substring(6, 2);
                                    // Here the fixed indexes reach DL[14], so this layout needs at
                                    // least 15 tokens on the line.
                                    string msgData = DL[7].ToString() + " " + DL[8].ToString() + " " + DL[9].ToString() + " " + DL[10].ToString() + " " + DL[11].ToString() + " " + DL[12].ToString() + " " + DL[13].ToString() + " " + DL[14].ToString();
                                    ushort dlLen = ushort.Parse(DL[6]);
                                    string e = string.Empty;
                                    // The same copy loop as the other layout, shifted by one token
                                    // to follow the length read from DL[6].
                                    for (int i = 7; i < (dlLen + 7); i++)
                                    {
                                        e += DL[i] + " ";
                                    }
                                    myDR[0] = e.Trim();
                                }

                                
                                // Each kept line adds exactly one row, so the pairing below works
                                // on kept lines in file order.
                                internalData.Rows.Add(myDR);
                            }
                           
                        }
                    }
                }
            }
            catch
            {
            }
            // Rows are joined two at a time in file order: the first is held and the second is
            // appended to it after a space. With five rows, rows 1+2 and 3+4 are output and row 5
            // is dropped because no row follows it.
            try
            {
                // parse out multipackets
                string holder = string.Empty;
                foreach (DataRow d in internalData.Rows)
                {
                    if (!string.IsNullOrEmpty(holder))
                    {
                        DataRow myDR = DLData.NewRow();
                        myDR[0] = holder + " " + d[0];
                        DLData.Rows.Add(myDR);
                        holder = string.Empty;
                    }
                    else holder = d[0].ToString();
                }
               
            }
            catch
            {
            }
            return DLData;
        }

        /// <summary>
        /// Turns each paired row into one row of getLogStructure. Byte n of the 16-byte string
        /// starts at character 3n, so offset 0 is byte 0, 21 is byte 7 and 45 is byte 15; 16-bit
        /// values take the byte at the higher offset as the high half. Each field has its own try,
        /// so a short row or bad hex leaves only that column empty.
        /// </summary>
        public static DataTable TranslateInternalDataLog(DataTable DataLog)
        {
            DataTable myDT = getLogStructure();
            string s = string.Empty;
            int v = 0;
            byte b = 0;
            double d = 0;
            ulong l = 0;

            foreach (DataRow dr in DataLog.Rows)
            {
                // l counts rows from 1 and feeds both Message_Number and Message_Milliseconds, so
                // the time column comes from row position, not from any timestamp in the file.
                l += 1;
                DataRow internalDR = myDT.NewRow();
                internalDR["Message_Number"] = l;
                internalDR["Message_Milliseconds"] = (l * DataLogRate);
                try
                {
                    // Bytes 1 and 0 are swapped into one hex number, scaled by 0.035542 and
                    // rounded to two places; for 20 03 the string is 0320, and 800 * 0.035542 =
                    // 28.4336 is stored as 28.43.
                    s = dr[0].ToString().Substring(3, 2) + dr[0].ToString().Substring(0, 2);
                    v = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    d = Math.Round((v * 0.035542), 2);
                    
                    internalDR["Alternator_Voltage_28"] = d;
                }
                catch { }
                try
                {
                    s = dr[0].ToString().Substring(6, 2);
                    v = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    // Byte 2 times 100, so 1E (30) gives 3000; the double is written into a ushort
                    // column.
                    d = (v * 100);
                    
                    internalDR["Alternator_Speed"] = d;
                }
                catch { }
                try
                {
                    // Percent_Field = Byte7
                    s = dr[0].ToString().Substring(9, 2);
                    b = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    // Written only for 0 to 100; a larger byte leaves Percent_Field empty.
                    if (b <= 100)
                    {
                        internalDR["Percent_Field"] = b;
                    }
                }
                catch { }
                try
                {
                    // Percent_Field_Limit = Round(Byte8 / 256 * 100, 0)
                    s = dr[0].ToString().Substring(12, 2);
                    b = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    // Byte 4 taken as a share of 256; 80 (128) gives 50, and FF (255) gives 99.6,
                    // which rounds to 100.
                    d = (((b * 1.0) / 256.0) * 100.0);
                    
                    internalDR["Percent_Field_Limit"] = Math.Round(d, 0);
                }
                catch { }
                try
                {
                    // Regulator_Temperature_C = (Direct_Hex_to_Dec(Byte9) - 40)
                    s = dr[0].ToString().Substring(15, 2);
                    v = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    // Celsius is byte 5 minus 40 and Fahrenheit is C * 1.8 + 32, so 41 (65) gives
                    // 25 C and 77 F; this field has no range check, so it can span -40 to 215.
                    v = v - 40;
                    
                    internalDR["Regulator_Temperature_C"] = v;
                    double v2 = (double)v * 1.8 + 32;
                    internalDR["Regulator_Temperature_F"] = v2;
                }
                catch { }
                try
                {
                    // Battery_Temperature_C = (Direct_Hex_to_Dec(Byte10) - 40)
                    s = dr[0].ToString().Substring(18, 2);
                    v = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    v = v - 40;
                    
                    // Kept only under 200, so raw F0 to FF leaves both battery temperature cells
                    // empty.
                    if (v < 200)
                    {
                        internalDR["Battery_Temperature_C"] = v;
                        double v2 = (double)v * 1.8 + 32;
                        internalDR["Battery_Temperature_F"] = v2;
                    }
                }
                catch { }
                try
                {
                    // Bytes 8 and 7 form the value with the same 0.035542 scale; results of 100 or
                    // more are dropped, which cuts off raw values above 2813 (2813 gives 99.98,
                    // 2814 gives 100.02).
                    s = dr[0].ToString().Substring(24, 2) + dr[0].ToString().Substring(21, 2);
                    v = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    d = Math.Round((v * 0.035542), 2);
                    
                    if (d < 100.0)
                    {
                        internalDR["Battery_Voltage_28"] = d;
                    }
                }
                catch { }
                try
                {
                    // Bytes 10 and 9 with the same scale, and no range check.
                    s = dr[0].ToString().Substring(30, 2) + dr[0].ToString().Substring(27, 2);
                    v = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    d = Math.Round((v * 0.035542), 2);
                    
                    internalDR["Set_Point"] = d;
                }
                catch { }
                try
                {
                    // Byte 11, stored as read.
                    s = dr[0].ToString().Substring(33, 2);
                    b = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    
                    internalDR["Voltage_Selector"] = b;
                }
                catch { }
                try
                {
                    // Bytes 13 and 12 with the same scale, and no range check.
                    s = dr[0].ToString().Substring(39, 2) + dr[0].ToString().Substring(36, 2);
                    v = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    d = Math.Round((v * 0.035542), 2);
                    
                    internalDR["IGN_Voltage"] = d;
                }
                catch { }
                try
                {
                    // Byte 14 is stored whole here, and the next block parses it again to split
                    // out its bits.
                    s = dr[0].ToString().Substring(42, 2);
                    b = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    
                    internalDR["Flags1"] = b;
                }
                catch { }

                // Like the Flags1 block above, this parse is guarded, so a row shorter than
                // 44 characters or a bad hex pair leaves these boolean columns empty.
                try
                {
                    s = dr[0].ToString().Substring(42, 2);
                    b = byte.Parse(s, System.Globalization.NumberStyles.HexNumber);

                    // Bits 0 to 5 map in order to Alternator_Spinning, Ramp_Up, OVCO_Latch,
                    // Leader_Follower, OVCO_Leader and Warning_Light; for 0x05, spinning and
                    // OVCO_Latch are set and the others are clear. Bits 6 and 7 are not read.
                    if ((b & 0x01) != 0) internalDR["Alternator_Spinning"] = 1;
                    else internalDR["Alternator_Spinning"] = 0;

                    if (((b >> 0x01) & 0x01) != 0) internalDR["Ramp_Up"] = 1;
                    else internalDR["Ramp_Up"] = 0;

                    if (((b >> 0x02) & 0x01) != 0) internalDR["OVCO_Latch"] = 1;
                    else internalDR["OVCO_Latch"] = 0;

                    if (((b >> 0x03) & 0x01) != 0) internalDR["Leader_Follower"] = 1;
                    else internalDR["Leader_Follower"] = 0;

                    if (((b >> 0x04) & 0x01) != 0) internalDR["OVCO_Leader"] = 1;
                    else internalDR["OVCO_Leader"] = 0;

                    if (((b >> 0x05) & 0x01) != 0) internalDR["Warning_Light"] = 1;
                    else internalDR["Warning_Light"] = 0;
                }
                catch { }
                try
                {
                    // Byte 15 is the last pair of a 47-character row; the same minus-40 offset
                    // applies, with no range check.
                    s = dr[0].ToString().Substring(45, 2);
                    v = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                    v = v - 40;
                    
                    internalDR["Alternator_Temperature_C"] = v;
                    double v2 = (double)v * 1.8 + 32;
                    internalDR["Alternator_Temperature_F"] = v2;
                }
                catch { }
                // Added whether or not any field parsed, so the output has as many rows as the
                // input.
                myDT.Rows.Add(internalDR);
            }

            return myDT;
        }
        /// <summary>
        /// Picks a decoder from the PGN written as four uppercase hex digits; FFA3, FFD1, FFD2,
        /// FFE0 and any other PGN add no row. It returns true in every case, so the result does not
        /// tell whether a row was written.
        /// </summary>
        public bool TranslateJ1939Message(Message newMsg, DataTable myDT)
        {
            switch (newMsg.PGN.ToString("X4"))
            {
                case "FED5":
                    transAlternatorSpeed(newMsg, ref myDT);
                    break;
                case "FEF7":
                    transVoltage1(newMsg, ref myDT);
                    break;
                case "FFA2":
                    transProp1(newMsg, ref myDT);
                    break;
                case "FFA3":
                    break;
                case "FFD1":
                    break;
                case "FFD2":
                    break;
                case "FFE0":
                    break;
                case "FEA7":
                    transTemperature(newMsg, ref myDT);
                    break;
            }
            return true;
        }
        /// <summary>
        /// Appends one row with the message number and time, plus Alternator_Speed when the value
        /// passes the range check.
        /// </summary>
        private static void transAlternatorSpeed(Message newMsg, ref DataTable myDT)
        {
            short s = 0;
            double d = 0;

            
            DataRow myDR = myDT.NewRow();
            myDR["Message_Number"] = newMsg.Number;
            myDR["Message_Milliseconds"] = newMsg.Milliseconds;

            try
            {
                // Data[2] is the high byte and Data[1] the low byte; the cast to short turns raw
                // values from 0x8000 up negative, so the d >= 0 test rejects them. Raw 0x1F40
                // (8000) * 0.5 gives 4000, and results of 10000 or more are left empty.
                s = (short)((newMsg.Data[2] << 8) + newMsg.Data[1]);
                d =Math.Round((s * 0.5), 0);
                if ((d < 10000.0) && (d >= 0))
                {
                    myDR["Alternator_Speed"] = d;
                }
            }
            catch { }

            // Added even when the speed was rejected or Data was too short, so every FED5 message
            // yields a row.
            myDT.Rows.Add(myDR);
        }
        /// <summary>
        /// Data[3] is the regulator and Data[4] the alternator temperature, each used only for raw
        /// 1 to 240. C is raw minus 40 and F is rounded to one place, so 100 gives 60 C and 140 F,
        /// while 0 and 241 to 255 leave the cells empty.
        /// </summary>
        private static void transTemperature(Message newMsg, ref DataTable myDT)
        {
            byte b = 0;

            DataRow myDR = myDT.NewRow();
            myDR["Message_Number"] = newMsg.Number;
            myDR["Message_Milliseconds"] = newMsg.Milliseconds;

            try
            {
                b = newMsg.Data[3];
                if ((b <= 240)&&(b > 0))
                {
                    double d = (double)(b - 40);
                    myDR["Regulator_Temperature_C"] = d;
                    double d2 = d * 1.8 + 32;
                    myDR["Regulator_Temperature_F"] = Math.Round(d2,1);
                }
            }
            catch { }
            try
            {
                b = newMsg.Data[4];
                if ((b <= 240)&&(b > 0))
                {
                    double d = (double)(b - 40);
                    myDR["Alternator_Temperature_C"] = d;
                    double d2 = d * 1.8 + 32;
                    myDR["Alternator_Temperature_F"] = Math.Round(d2, 1);
                }
            }
            catch { }
            myDT.Rows.Add(myDR);
         
        }
        private static void transVoltage1(Message newMsg, ref DataTable myDT)
        {
            short s = 0;
            double d = 0;

            DataRow myDR = myDT.NewRow();
            myDR["Message_Number"] = newMsg.Number;
            myDR["Message_Milliseconds"] = newMsg.Milliseconds;
            try
            {
                // Data[4] high and Data[3] low, scaled by 0.05 and rounded to one place; 0x0230
                // (560) gives 28.0, and only results from 0 up to just under 100 are stored.
                s = (short)((newMsg.Data[4] << 8) + newMsg.Data[3]);
                d =Math.Round( (s * 0.05), 1);
                if ((d < 100.0) && (d >= 0))
                {
                    myDR["Alternator_Voltage_28"] = d;
                }
            }
            catch { }
            d = 0;
            try
            {
                // This second pair, Data[7] high and Data[6] low, writes the same column after the
                // first, so when both are in range the row keeps this value; when this one is out
                // of range, the first value stays.
                s = (short)((newMsg.Data[7] << 8) + newMsg.Data[6]);
                d = Math.Round((s * 0.05),1);
                if ((d < 100.0) && (d >= 0))
                {
                    myDR["Alternator_Voltage_28"] = d;
                }
            }
            catch { }
            myDT.Rows.Add(myDR);
        }
        private static void transProp1(Message newMsg, ref DataTable myDT)
        {
            short s = 0;

            DataRow myDR = myDT.NewRow();
            myDR["Message_Number"] = newMsg.Number;
            myDR["Message_Milliseconds"] = newMsg.Milliseconds;
            try
            {
                ushort u = 0;
                // Data[1] high and Data[0] low form a signed 16-bit value, and Hour_Meter is its
                // excess over 0x7F7F. A value at or below 0x7F7F, including every raw value from
                // 0x8000 up, which is negative as a short, gives 0. So 0x7F80 gives 1, and 0x7FFF
                // gives 128, the largest possible result.
                s = (short)((newMsg.Data[1] << 8) + newMsg.Data[0]);
                if (s > (short)0x7F7F)
                {
                    u = (ushort)(s - (short)0x7F7F);
                }
                myDR["Hour_Meter"] = u;
            }
            catch { }
            myDT.Rows.Add(myDR);
        }
    }
}
