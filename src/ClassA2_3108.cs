/*
 * Turns recorded J1939 session files for the A2-3108 regulator into rows of a shared data table.
 * GetInternalDataLog scans a session file for 18FFCC frames and skips the first
 * DataLogLiveSessionStart of them. It joins each later run of three frames into one
 * space-separated hex string and passes those strings to TranslateInternalDataLog, which decodes
 * fixed character offsets into named columns. TranslateSessionSource instead decodes each received
 * frame from DeviceAddress through TranslateMessage, which hands known PGNs to a PGN decoder.
 * DataTableToLegacyChart and CleanSessionForCustomer then reshape a decoded table, one for a chart
 * and one for a reduced customer view.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace TalraLix
{
    /// <summary>
    /// Holds the A2-3108 identity values together with its decoding routines. The methods read
    /// DeviceAddress, which filters frames, and the constants DataLogLiveSessionStart and
    /// DataLogRate, which set the skipped frame count and the time step between records.
    /// </summary>
    class ClassA2_3108
    {

        public int DeviceID = 135;

        public string DevicePartNumber = string.Empty;

        public string PCBAssembly = string.Empty;
        public string PCBSerialNumber = string.Empty;
        public string PCBProductionDate = string.Empty;
        public string ProductSerialNumber = string.Empty;
        public string ProductProductionDate = string.Empty;

        public uint NextRecordPointer = 1024;

        public const UInt16 DataLogLength = 16384;
        public const UInt16 DataLogHeaderLength = 128;
        /// <summary>
        /// The number of matching 18FFCC frames GetInternalDataLog passes over before it stores
        /// any; the 513th matching frame is the first one kept.
        /// </summary>
        public const UInt16 DataLogLiveSessionStart = 512;
        public const UInt16 DataLogLiveSessionLength = 0; //Replay all Internal Data Log
        /*The raw data logged values represent the actual values*/
        public const UInt32 DataLogRate = 30000; // 10000 * 3 = 30000
        public const UInt16 DashboardDisplayRate = 200;
        public uint MemorySize;
        public uint RecordLength;
        public uint TimePeriod;

        /* Maximum Data */
        public uint OverflowCounter;
        public byte OVCOCounter;
        public string DeviceName = "A2-3108";
        public string DeviceFamily = "Regulator";
        public string DeviceDescription = "28V regulator with temperature sense, voltage sense and manual adjustable voltage setting switch.";
        public byte DeviceAddress = 26;
        public byte HardwareVersion;
        public byte SoftwareVersion;
        public byte BootLoaderSoftwareVersion;

        public int HourMeter;

        /// <summary>
        /// Builds a new array on each call. These are the only columns CleanSessionForCustomer
        /// keeps, matched by exact, case-sensitive name.
        /// </summary>
        public string[] listCustomerSessionColumns()
        {
            return new string[] { "Msg_Number", "Msg_Milliseconds", "Msg_Time_Stamp", "Alt_Speed", "Alt_Temp_C", "Alt_Temp_F", "Alt_Volt_28", "Batt_Temp_C", "Batt_Temp_F", "Batt_Volt_28", "Batt_Type", "Hour_Meter", "LED_Status", "Output", "OVCO_Counter", "OVCO_Latch", "Reg_Temp_C", "Reg_Temp_F", "Set_Point", "Warning" };
        }

        /// <summary>
        /// Reads a recorded session file and rebuilds the internal data log records from the
        /// 18FFCC... frames. Every exception is swallowed. A failure while reading ends the read,
        /// and the frames read before it are still translated.
        /// </summary>
        public System.Data.DataTable GetInternalDataLog(string SessionDataLog)
        {
            // Gets one row per kept 18FFCC frame, holding that frame's data bytes as hex tokens
            // joined by single spaces.
            DataTable rawDataLog = new DataTable();
            rawDataLog.Columns.Add("DL8x4", typeof(string));

            // Gets one row per group of three consecutive frames from rawDataLog. This is the
            // layout TranslateInternalDataLog reads by character offset.
            System.Data.DataTable newDataLogTable = new System.Data.DataTable();
            newDataLogTable.Columns.Add("DL8x3", typeof(string));

            // Stays an empty table with no columns if the grouping or translation block below
            // throws.
            DataTable myDT = new DataTable();

            try
            {
                int overheadCnt = 0;
                string line = string.Empty;

                using (System.IO.StreamReader file = new System.IO.StreamReader(SessionDataLog))
                {
                    while ((line = file.ReadLine()) != null)
                    {
                        // Lines containing a semicolon are passed over, as TranslateSessionSource
                        // also does.
                        if (!line.Contains(";"))
                        {
                            // Only lines whose text contains " 18FFCC" count toward the log; every
                            // other line is ignored.
                            if (line.Contains(" 18FFCC"))
                            {
                                overheadCnt++;
                                // overheadCnt counts every matching frame, kept or not, so only
                                // frames after the first 512 reach the table.
                                if (overheadCnt > DataLogLiveSessionStart)
                                {
                                    // This block of code is for old data logs before we added the line counter to data log line item.
                                    string myLine = string.Empty;
                                    DataRow newDataRow = rawDataLog.NewRow();

                                    // RemoveEmptyEntries keeps runs of spaces from producing empty
                                    // tokens, so token positions stay fixed.
                                    string[] myColumns = line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                    
                                    // For 18FFCC1A frames, the byte count is the seventh token and
                                    // the data bytes start at the eighth; for other 18FFCC frames,
                                    // each sits one token earlier. A count larger than the tokens
                                    // present throws, and the outer catch then ends the whole
                                    // read.
                                    if (line.Contains(" 18FFCC1A "))
                                    {
                                        UInt16 myDataLength = UInt16.Parse(myColumns[6]);
                                        for (int i = 7; i < myDataLength + 7; i++)
                                        {
                                            myLine += myColumns[i] + " ";

                                        }
                                    }
                                    else
                                    {
                                        UInt16 myDataLength = UInt16.Parse(myColumns[5]);
                                        myLine = string.Empty;
                                        for (int i = 6; i < myDataLength + 6; i++)
                                        {
                                            myLine += myColumns[i] + " ";
                                        }
                                    }
                                    // Trim drops the trailing space, so eight bytes give a
                                    // 23-character string such as "01 02 03 04 05 06 07 08".
                                    newDataRow[0] = myLine.Trim();
                                    rawDataLog.Rows.Add(newDataRow);
                                }
                            }

                        }
                    }
                }
            }
            catch
            {
            }
            try
            {
                string timeStampValues = string.Empty;
                // i2 cycles 1, 2, 3: the first two frames of a group are held in timeStampValues
                // and the third completes the row. With eight-byte frames each finished row is 71
                // characters, or 24 bytes, with byte k starting at character 3k. One or two frames
                // left over at the end never form a row.
                byte i2 = 1;
                foreach (DataRow rw in rawDataLog.Rows)
                {
                    switch (i2)
                    {
                        case 1:
                            timeStampValues = rw[0].ToString();
                            i2++;
                            break;
                        case 2:
                            timeStampValues = timeStampValues + " " + rw[0].ToString();
                            i2++;
                            break;
                        default:
                            timeStampValues = timeStampValues + " " + rw[0].ToString();

                            DataRow newDataRow1 = newDataLogTable.NewRow();
                            newDataRow1[0] = timeStampValues;
                            newDataLogTable.Rows.Add(newDataRow1);

                            // Resets the cycle so the next frame starts a new group; case 1
                            // overwrites the previous group's text.
                            i2 = 1;
                            break;
                    }
                }

                // parse the internal data log hexadecimal values to string

                myDT = TranslateInternalDataLog(newDataLogTable);

                // ************************************************************        
                // Store the string data log table into csv file                      
                // ************************************************************
                if (Utilities.IsSafeDomain())
                {
                // A path such as "run.solmedex" becomes "run.txt". Both the raw table and the
                // grouped table are passed to Data.toCSV with this same name.
                string fname = SessionDataLog.Replace(".solmedex", ".txt");
                Data.toCSV(rawDataLog, fname);
                Data.toCSV(newDataLogTable, fname);
                }
            }
            catch
            {

            }

            // Returns the translated table, or the empty table from the start when the second
            // block throws.
            return myDT;
        }

        /// <summary>
        /// Decodes each grouped hex string into one row of the table from
        /// UniversalDataStructure.GetDataTable. Each field is read in its own try block, so a short
        /// string, bad hex or an absent column skips just that field and leaves it unset, while the
        /// rest of the row is still added. Op_Status, Flags1 and Value are declared outside the
        /// loop, so when reading one of them fails, the previous row's value is reused.
        /// </summary>
        System.Data.DataTable TranslateInternalDataLog(System.Data.DataTable DataLog)
        {
            DataTable myDT = UniversalDataStructure.GetDataTable();


            string myLine = string.Empty;
            int readValue = 0;
            byte Op_Status = 0;
            byte Flags1 = 0;

            uint counter = 0;
            float Value = 0;

            foreach (DataRow read in DataLog.Rows)
            {
                // counter is raised before use, so the first row is number 1 at 30000 ms and the
                // second is at 60000 ms. The uint product stays in range up to row 143165.
                counter++;

                DataRow myRow = myDT.NewRow();
                myRow["Msg_Number"] = counter;

                uint timeStamp = counter * DataLogRate;
                myRow["Msg_Milliseconds"] = timeStamp;


                try
                {
                    myLine = read[0].ToString().Substring(0, 2);
                    // Byte 0 holds the extra high bits for four values: bits 0-1 for Alt_Volt_28,
                    // bits 2-3 for Batt_Volt_28, bits 4-5 for Set_Point and bits 6-7 for
                    // IGN_Voltage.
                    Op_Status = System.Convert.ToByte(myLine, 16);
                }
                catch
                {
                    
                }


                try
                {
                    myLine = read[0].ToString().Substring(3, 2);
                    readValue = System.Convert.ToInt32(myLine, 16);

                    // The two-bit field maps 1 to +512, 2 to +256 and 3 to +768 on top of the low
                    // byte. Example: Op_Status 0x01 and byte 1 equal to 0x80 give 128 + 512 = 640;
                    // times 0.035542 that is 22.74688, stored as 22.75.
                    int msb = (Op_Status & 0x3);
                    switch (msb)
                    {
                        case 1:
                            readValue += 512;
                            break;
                        case 2:
                            readValue += 256;
                            break;
                        case 3:
                            readValue += 768;
                            break;

                    }

                    Value = readValue;
                    Value = Value * 0.035542F;         // scale for Alternator_Voltage
                    myRow["Alt_Volt_28"] = (float)System.Math.Round(Value, 2);

                }
                catch
                {

                }

                try
                {
                    // Byte 2 is extended by Op_Status bits 2-3 using the same mapping.
                    myLine = read[0].ToString().Substring(6, 2);
                    readValue = System.Convert.ToInt32(myLine, 16);
                    int msb = (Op_Status >> 2) & 0x3;
                    switch (msb)
                    {
                        case 1:
                            readValue += 512;
                            break;
                        case 2:
                            readValue += 256;
                            break;
                        case 3:
                            readValue += 768;
                            break;

                    }
                    Value = readValue;
                    Value = Value * 0.035542F;         // scale for Alternator_Voltage
                    myRow["Batt_Volt_28"] = System.Math.Round(Value, 2);

                }
                catch
                {

                }
                try
                {
                    // Byte 3 is extended by Op_Status bits 4-5.
                    myLine = read[0].ToString().Substring(9, 2);
                    readValue = System.Convert.ToInt32(myLine, 16);


                    int msb = (Op_Status >> 4) & 0x3;
                    switch (msb)
                    {
                        case 1:
                            readValue += 512;
                            break;
                        case 2:
                            readValue += 256;
                            break;
                        case 3:
                            readValue += 768;
                            break;

                    }

                    Value = readValue;
                    Value = Value * 0.035542F;         // scale for Alternator_Voltage
                    myRow["Set_Point"] = (float)System.Math.Round(Value, 2);

                }
                catch
                {

                }
                try
                {
                    // Byte 4 is extended by Op_Status bits 6-7 and scaled like the voltages above.
                    myLine = read[0].ToString().Substring(12, 2);
                    readValue = System.Convert.ToInt32(myLine, 16);
                    int msb = (Op_Status >> 6) & 0x3;
                    switch (msb)
                    {
                        case 1:
                            readValue += 512;
                            break;
                        case 2:
                            readValue += 256;
                            break;
                        case 3:
                            readValue += 768;
                            break;

                    }

                    Value = readValue;
                    Value = Value * 0.035542F;         // scale for Alternator_Voltage
                    myRow["IGN_Voltage"] = (float)System.Math.Round(Value, 2);

                }
                catch
                {

                }


                try
                {
                    myLine = read[0].ToString().Substring(15, 2);
                    // Byte 5 is Flags1; only its bits 2-3 are used here, as the high part of the
                    // field coil current.
                    Flags1 = System.Convert.ToByte(myLine, 16);
                }
                catch
                {

                }
                try
                {

                    myLine = read[0].ToString().Substring(18, 2);
                    readValue = System.Convert.ToInt32(myLine, 16);
                    int msb = (Flags1 >> 2) & 0x3;
                    switch (msb)
                    {
                        case 1:
                            readValue += 512;
                            break;
                        case 2:
                            readValue += 256;
                            break;
                        case 3:
                            readValue += 768;
                            break;
                    }
                    // Stored unscaled. A low byte of 0x10 with Flags1 bits 2-3 equal to 2 (Flags1
                    // 0x08) gives 16 + 256 = 272.
                    myRow["Field_Coil_Current"] = (float)readValue;
                }
                catch
                {

                }

                try
                {

                    myLine = read[0].ToString().Substring(21, 2);
                    readValue = System.Convert.ToInt32(myLine, 16);
                    // Byte 7 counts in steps of 100, so 0x12 (18) is stored as 1800.
                    myRow["Alt_Speed"] = readValue * (100F);
                }
                catch
                {

                }

                try
                {
                    myLine = read[0].ToString().Substring(24, 2);
                    // Byte 8 is stored as the raw byte value.
                    myRow["Output"] = System.Convert.ToByte(myLine, 16);
                }
                catch
                {

                }

                try
                {
                    myLine = read[0].ToString().Substring(27, 2);
                    UInt32 value = System.Convert.ToUInt32(myLine, 16);
                    // Byte 9. For a one-byte input, 100 * value is at most 25500, so the product
                    // stays well inside UInt32.
                    value = Util.DivideAndRound32(100 * value, 256);
                    myRow["Output_Limit"] = (Byte)value;
                }
                catch
                {

                }

                try
                {
                    myLine = read[0].ToString().Substring(30, 2);
                    // Bytes 10, 11 and 12 are the regulator, battery and alternator temperatures.
                    // Each is converted by Util.J1939_8bit_tC, and the result is passed to
                    // Util.CtoF for the Fahrenheit column.
                    readValue = Util.J1939_8bit_tC(System.Convert.ToByte(myLine, 16));
                    myRow["Reg_Temp_C"] = readValue;
                    myRow["Reg_Temp_F"] = Util.CtoF(readValue);
                }
                catch
                {

                }

                try
                {
                    myLine = read[0].ToString().Substring(33, 2);
                    readValue = Util.J1939_8bit_tC(System.Convert.ToByte(myLine, 16));
                    myRow["Batt_Temp_C"] = readValue;
                    myRow["Batt_Temp_F"] = Util.CtoF(readValue);
                }
                catch
                {

                }

                try
                {
                    myLine = read[0].ToString().Substring(36, 2);
                    readValue = Util.J1939_8bit_tC(System.Convert.ToByte(myLine, 16));
                    myRow["Alt_Temp_C"] = readValue;
                    myRow["Alt_Temp_F"] = Util.CtoF(readValue);
                }
                catch
                {

                }


                try
                {
                    // Byte 13 is a status byte; each of its eight bits becomes its own 0 or 1
                    // column, from bit 0 (Spin) to bit 7 (Follower_Comm_Timeout). Of these, only
                    // OVCO_Latch (bit 2) and Warning (bit 5) are in the customer column list.
                    myLine = read[0].ToString().Substring(39, 2);
                    UInt16 tmpReadValue = System.Convert.ToByte(myLine, 16);

                    if (((tmpReadValue >> 0) & 1) != 0)
                    {
                        myRow["Spin"] = 1;
                    }
                    else
                    {
                        myRow["Spin"] = 0;
                    }

                    if (((tmpReadValue >> 1) & 1) != 0)
                    {
                        myRow["Soft_Start"] = 1;
                    }
                    else
                    {
                        myRow["Soft_Start"] = 0;
                    }


                    if (((tmpReadValue >> 2) & 1) != 0)
                    {
                        myRow["OVCO_Latch"] = 1;
                    }
                    else
                    {
                        myRow["OVCO_Latch"] = 0;
                    }

                    if (((tmpReadValue >> 3) & 1) != 0)
                    {
                        myRow["Leader"] = 1;
                    }
                    else
                    {
                        myRow["Leader"] = 0;
                    }

                    if (((tmpReadValue >> 4) & 1) != 0)
                    {
                        myRow["OVCO_Leader"] = 1;
                    }
                    else
                    {
                        myRow["OVCO_Leader"] = 0;
                    }

                    if (((tmpReadValue >> 5) & 1) != 0)
                    {
                        myRow["Warning"] = 1;
                    }
                    else
                    {
                        myRow["Warning"] = 0;
                    }

                    if (((tmpReadValue >> 6) & 1) != 0)
                    {
                        myRow["Field_Coil_Failure"] = 1;
                    }
                    else
                    {
                        myRow["Field_Coil_Failure"] = 0;
                    }

                    if (((tmpReadValue >> 7) & 1) != 0)
                    {
                        myRow["Follower_Comm_Timeout"] = 1;
                    }
                    else
                    {
                        myRow["Follower_Comm_Timeout"] = 0;
                    }


                }
                catch
                {

                }

                try
                {
                    // Byte 14: only bit 4 is decoded.
                    myLine = read[0].ToString().Substring(42, 2);
                    UInt16 tmpReadValue = System.Convert.ToByte(myLine, 16);

                    if (((tmpReadValue >> 4) & 1) != 0)
                    {
                        myRow["Set_Point_Request_Timeout"] = 1;
                    }
                    else
                    {
                        myRow["Set_Point_Request_Timeout"] = 0;
                    }
                }
                catch
                {

                }

                try
                {
                    // Byte 15: only bits 1 and 7 are decoded.
                    myLine = read[0].ToString().Substring(45, 2);
                    UInt16 tmpReadValue = System.Convert.ToByte(myLine, 16);

                    if (((tmpReadValue >> 1) & 1) != 0)
                    {
                        myRow["Parallel_Operation_Not_Working"] = 1;
                    }
                    else
                    {
                        myRow["Parallel_Operation_Not_Working"] = 0;
                    }

                    if (((tmpReadValue >> 7) & 1) != 0)
                    {
                        myRow["Surge_Protection_Not_Working"] = 1;
                    }
                    else
                    {
                        myRow["Surge_Protection_Not_Working"] = 0;
                    }
                }
                catch
                {

                }

                try
                {
                    // Bytes 16-17 form a little-endian 16-bit value, so the byte at character 51
                    // is placed first. Example: "E8 03" gives "03E8" = 1000, which divided by 1000
                    // is 1.0.
                    myLine = read[0].ToString().Substring(51, 2) + read[0].ToString().Substring(48, 2);
                    Value = System.Convert.ToInt32(myLine, 16);
                    Value = Value / 1000;
                    myRow["Field_Coil_Resistance"] = (float)System.Math.Round(Value, 2);
                }
                catch
                {

                }

                try
                {
                    // Bytes 18 to 23 hold three more little-endian 16-bit counters, each stored as
                    // an integer.
                    myLine = read[0].ToString().Substring(57, 2) + read[0].ToString().Substring(54, 2);
                    readValue = System.Convert.ToInt32(myLine, 16);
                    myRow["Fly_Back_Counter"] = readValue;
                }
                catch
                {

                }

                try
                {
                    myLine = read[0].ToString().Substring(63, 2) + read[0].ToString().Substring(60, 2);
                    readValue = System.Convert.ToInt32(myLine, 16);
                    myRow["Ripple_Counter"] = readValue;
                }
                catch
                {

                }

                try
                {
                    myLine = read[0].ToString().Substring(69, 2) + read[0].ToString().Substring(66, 2);
                    readValue = System.Convert.ToInt32(myLine, 16);
                    myRow["Batteryless_Mode_Counter"] = readValue;
                }
                catch
                {

                }

                // The row is added even when every field failed, so the output has one row per
                // input row.
                myDT.Rows.Add(myRow);

            }
            ClassDataFile.removeColumnsWithNoData(myDT);
            return myDT;

        }

        /// <summary>
        /// Dispatches on the message's PGN to a PGN decoder that writes into dt; PGNs not listed
        /// are ignored. PGN 0xFEA7 uses the TranslateFEA7v3 variant.
        /// </summary>
        public void TranslateMessage(J1939Message msg, System.Data.DataTable dt)
        {

            switch (msg.PGN)
            {
                case 0xFED5: PGN.TranslateFED5(msg, dt); break;
                case 0xFEF7: PGN.TranslateFEF7(msg, dt); break;
                case 0xFFA2: PGN.TranslateFFA2(msg, dt); break;
                case 0xFFA3: PGN.TranslateFFA3(msg, dt); break;
                case 0xFFD1: PGN.TranslateFFD1(msg, dt); break;
                case 0xFFD2: PGN.TranslateFFD2(msg, dt); break;
                case 0xFFE0: PGN.TranslateFFE0(msg, dt); break;
                case 0xFEA7: PGN.TranslateFEA7v3(msg, dt); break;
            }

        }

        /*
         * Specific code for the legacy SessionDataLogWindow.
         * Note the SessionDataLogWindow does not use the same structures as
         * the SessionDataLog.
         */
        public System.Data.DataTable DataTableToLegacyChart(System.Data.DataTable DataLog)
        {

            // Changes the passed table in place and returns the same instance, so it can run only
            // once per table. A second call fails because msgMinutes already exists and the old
            // column names are gone.
            DataLog.Columns.Add("msgMinutes", typeof(double));
            DataLog.Columns.Add("Alternator_Speed_Scale", typeof(int));
            DataLog.Columns.Add("Battery2_Temperature_C", typeof(int));

            DataLog.Columns["Alt_Volt_28"].ColumnName = "Alternator_Voltage_28";
            DataLog.Columns["Batt_Volt_28"].ColumnName = "Battery_Voltage_28";
            DataLog.Columns["Output"].ColumnName = "Percent_Field";
            DataLog.Columns["Reg_Temp_C"].ColumnName = "Regulator_Temperature_C";
            DataLog.Columns["Alt_Temp_C"].ColumnName = "Alternator_Temperature_C";
            DataLog.Columns["Batt_Temp_C"].ColumnName = "Battery_Temperature_C";

            foreach (DataRow rw in DataLog.Rows)
            {
                // Converts milliseconds to minutes: 90000 ms becomes 1.5.
                rw["msgMinutes"] = double.Parse(rw["Msg_Milliseconds"].ToString()) / 60000;
                string myVal = rw["Alt_Speed"].ToString();
                // A missing speed prints as an empty string and leaves Alternator_Speed_Scale
                // unset; a speed of 1800 becomes 18.
                if (!string.IsNullOrEmpty(myVal))
                {
                    double alt_speed = double.Parse(myVal);
                    rw["Alternator_Speed_Scale"] = (int)(alt_speed / 100);
                }
            }

            return DataLog;

        }

        /// <summary>
        /// Decodes a whole session log, line by line, into a new table from
        /// UniversalDataStructure.GetDataTable, and sends each accepted frame through
        /// TranslateMessage. If opening or reading the file throws, the outer catch returns the
        /// table with whatever rows were added before the failure.
        /// </summary>
        public System.Data.DataTable TranslateSessionSource(string fileName)
        {
            System.Data.DataTable myDT = UniversalDataStructure.GetDataTable();
            try
            {
                string line = string.Empty;
                using (System.IO.StreamReader file = new System.IO.StreamReader(fileName))
                {
                    while ((line = file.ReadLine()) != null)
                    {
                        if (!line.Contains(";"))
                        {
                            // Only received (Rx) lines are decoded.
                            if (line.Contains(" Rx "))
                            {
                                try
                                {
                                    // An empty separator array splits on any whitespace. The
                                    // tokens used are the message number (0), the time (1), the
                                    // hex identifier (4), the byte count (6) and the data bytes (7
                                    // onward).
                                    string[] items = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);

                                    J1939Message j1939_msg = new J1939Message();
                                    // A number token such as "15)" becomes 15.
                                    items[0] = items[0].TrimEnd(')');
                                    j1939_msg.number = UInt32.Parse(items[0]);
                                    // The fraction of the time is cut, not rounded: "1234.9"
                                    // becomes 1234.
                                    int i = items[1].IndexOf('.');
                                    if (-1 != i)
                                    {
                                        items[1] = items[1].Substring(0, i);
                                    }
                                    j1939_msg.timeStamp = UInt32.Parse(items[1]);
                                    j1939_msg.ID = UInt32.Parse(items[4], System.Globalization.NumberStyles.HexNumber);
                                    j1939_msg.dataLength = Int16.Parse(items[6]);
                                    // Data tokens are parsed as hex into DATA by position, so "1F"
                                    // becomes 31.
                                    for (int i2 = 0; i2 < j1939_msg.dataLength; i2++)
                                    {
                                        j1939_msg.DATA[i2] = System.Convert.ToByte(items[7 + i2], 16);
                                    }
                                    // Only frames whose source address equals DeviceAddress (26)
                                    // are decoded. A malformed line or a decoder exception drops only
                                    // that frame.
                                    if (j1939_msg.Src == DeviceAddress)
                                    {
                                        TranslateMessage(j1939_msg, myDT);
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch { }
            return myDT;
        }

        public DataTable CleanSessionForCustomer(DataTable myDT)
        {
            // The input table is left untouched. Columns are removed from the copy while the loop
            // enumerates the original's columns, so the collection being enumerated never changes.
            DataTable cleanDT = myDT.Copy();
            string[] includeColumns = listCustomerSessionColumns();

            foreach (DataColumn dc in myDT.Columns)
            {
                bool found = false;
                foreach (string cl in includeColumns)
                {
                    // A column name missing from listCustomerSessionColumns is removed. A listed
                    // name that is absent from the table is simply never matched.
                    if (dc.ColumnName == cl)
                    {
                        found = true;
                    }
                }
                if (!found)
                {
                    cleanDT.Columns.Remove(dc.ColumnName);
                }
            }
            return cleanDT;
        }
    }
}
