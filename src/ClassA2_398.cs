/*
 * Decodes a regulator's logged data into rows of the table layout returned by
 * UniversalDataStructure.GetDataTable. GetInternalDataLog reads a text session log, skips the
 * first 512 matching frames, pairs consecutive 8-byte frames into 16-byte records and passes them
 * to TranslateInternalDataLog, which scales each byte into voltage, speed, temperature and flag
 * columns. TranslateSessionSource instead parses received frames into J1939Message objects and
 * sends those from DeviceAddress to TranslateMessage, which routes them by PGN.
 * DataTableToLegacyChart and CleanSessionForCustomer reshape a finished table, one for the older
 * chart column names and one for a reduced customer column set.
 */
#pragma warning disable CA1416
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace TalraLix
{
    class ClassA2_398
    {
        #region Fields

        public int DeviceID = 89;

        public string DevicePartNumber = string.Empty;

        public string PCBAssembly = string.Empty;
        public string PCBSerialNumber = string.Empty;
        public string PCBProductionDate = string.Empty;
        public string ProductSerialNumber = string.Empty;
        public string ProductProductionDate = string.Empty;

        public const ushort DataLogLength = 16384;
        public const ushort DataLogHeaderLength = 128;
        /// <summary>
        /// Number of matching data-log frames that GetInternalDataLog reads but skips, so frame 513
        /// is the first one kept.
        /// </summary>
        public const ushort DataLogLiveSessionStart = 512;
        public const ushort DataLogLiveSessionLength = 0;
        /// <summary>
        /// Time step between translated records: record n gets Msg_Milliseconds n × 30000, so the
        /// third record is at 90000 ms.
        /// </summary>
        public const ulong DataLogRate = 30000; // milliseconds 
        public const ushort DashboardDisplayRate = 200;

        public uint NextRecordPointer = 1024;
        public uint MemorySize;
        public uint RecordLength;
        public uint TimePeriod;
        public uint OverflowCounter;
        public byte OVCOCounter;
        public byte HardwareVersion;
        public byte SoftwareVersion;

        public String DeviceName = "A2-398";
        public String DeviceFamily = "Regulator";
        public String DeviceDescription = "28V regulator with temperature sense, voltage sense and manual adjustable voltage setting switch.";
        /// <summary>
        /// Source address compared with each parsed frame in TranslateSessionSource. Frames from
        /// any other address are not translated.
        /// </summary>
        public byte DeviceAddress = 26;
        public byte BootLoaderSoftwareVersion;
        public int HourMeter;

        #endregion
        #region Methods

        /// <summary>
        /// Returns the column names that CleanSessionForCustomer keeps. The array initializer
        /// builds a new array on each call, so a caller that changes it doesn't affect later calls.
        /// </summary>
        public string[] listCustomerSessionColumns()
        {
            string[] listToKeep = {  "Msg_Number",
                                    "Msg_Milliseconds",
                                    "Msg_Time_Stamp",
                                    "Alt_Speed",
                                    "Alt_Temp_C",
                                    "Alt_Temp_F",
                                    "Alt_Volt_28",
                                    "Batt_Temp_C",
                                    "Batt_Temp_F",
                                    "Batt_Volt_28",
                                    "Batt_Type",
                                    "Hour_Meter",
                                    "LED_Status",
                                    "Output",
                                    "OVCO_Counter",
                                    "OVCO_Latch",
                                    "Reg_Temp_C",
                                    "Reg_Temp_F",
                                    "Set_Point",
                                    "Warning" 
                                  };
            return listToKeep;
        }

        /// <summary>
        /// Builds the decoded table in two passes, first collecting frame bytes as text and then
        /// pairing and translating them. Both passes swallow exceptions. A failure in the first
        /// pass keeps the rows read so far. If translation fails, the empty, column-less table
        /// created below is returned.
        /// </summary>
        public DataTable GetInternalDataLog(string SessionDataLog)
        {
            DataTable myDataLog = new DataTable(); 
            // Holds one row per kept frame: its data bytes as space-separated hex text.
            myDataLog.Columns.Add("DL8x4", typeof(System.String));

            DataTable myDataLog16x2 = new DataTable();
            // Holds one row per pair of consecutive frames, which is the 16-byte record that
            // TranslateInternalDataLog decodes.
            myDataLog16x2.Columns.Add("DL16x2", typeof(System.String));

            DataTable DataLog = new DataTable();
            int n = 0;
            String saveLineCache = String.Empty;


            try
            {
                String sLine = String.Empty;

                using (StreamReader sr = new StreamReader(SessionDataLog))
                {
                    int messageCount = 0;
                    while ((sLine = sr.ReadLine()) != null)
                    {
                        // Only lines carrying the 18FFCC ID prefix are counted, and lines
                        // containing ';' are skipped.
                        if (!sLine.Contains(";") && sLine.Contains(" 18FFCC"))
                        {
                            messageCount++;
                                          // The counter covers every matching frame, so the first
                                          // 512 are read and dropped before any row is made.
                                          if (messageCount > DataLogLiveSessionStart)
                            { 
                                n++;
                                string strDataLog = string.Empty;
                                DataRow dataRow = myDataLog.NewRow();

                                // Removing empty entries turns runs of spaces into a single
                                // separator, so token positions depend only on field order.
                                string[] lines = sLine.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                // Frames with ID 18FFCC2B are read with the length at token 6 and
                                // the bytes from token 7. Other matching frames have the length at
                                // token 5 and the bytes from token 6.
                                if (sLine.Contains(" 18FFCC2B "))
                                {
                                    // The length token decides how many hex tokens are copied. A
                                    // length larger than the tokens present throws and ends the
                                    // read; the rows read before it are still translated.
                                    ushort eightEntries = ushort.Parse(lines[6]);
                                    for (int i = 7; i < eightEntries + 7; i++)
                                    {
                                        strDataLog = strDataLog + lines[i] + " ";
                                    }
                                }
                                else
                                {
                                    ushort fourEntries = ushort.Parse(lines[5]);
                                    strDataLog = string.Empty;
                                    for (int i = 6; i < fourEntries + 6; i++)
                                    {
                                        strDataLog = strDataLog + lines[i] + " ";
                                    }
                                }

                                // Trimming drops the trailing space from the loop, so 8 bytes give
                                // 23 characters. Pairing two such rows with a space puts the
                                // second frame's bytes at offsets 24 to 45.
                                dataRow[0] = strDataLog.Trim();
                                myDataLog.Rows.Add(dataRow);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // The first row of each pair is cached, and the second is appended to it after a
            // space, so rows 1+2, 3+4 and so on form records. An odd last row stays in the cache
            // and is never added. A row with empty text that reaches the else branch leaves the
            // cache empty, so it is dropped and the next row starts the pair.
            try
            {
                saveLineCache = string.Empty;
                foreach (DataRow dr in myDataLog.Rows)
                {
                    if (!string.IsNullOrEmpty(saveLineCache))
                    {
                        DataRow myDataRow = myDataLog16x2.NewRow();
                        myDataRow[0] = saveLineCache + " " + dr[0];
                        myDataLog16x2.Rows.Add(myDataRow);
                        saveLineCache = string.Empty;
                    }
                    else
                    {
                        saveLineCache = dr[0].ToString();
                    }
                }

                DataLog = this.TranslateInternalDataLog(myDataLog16x2);
 
                // The text copies of the raw and paired tables are written only when
                // Utilities.IsSafeDomain returns true. The path is the session path with .solmedex
                // replaced by .txt.
                if (Utilities.IsSafeDomain())
                {
                    string filePathAndName = SessionDataLog.Replace(".solmedex", ".txt");

                    Data.toCSV(myDataLog, filePathAndName);
                    Data.toCSV(myDataLog16x2, filePathAndName);
                }
            }
            catch
            {
            }

            return DataLog;
        }

        //==================================================================================
        // TranslateInternalDataLog(DataTable DataLog)
        //==================================================================================
        private DataTable TranslateInternalDataLog(DataTable DataLog)
        {
            // Each input row holds 16 hex bytes at character offsets 0, 3, 6 … 45, and byte k is
            // read with Substring(3k, 2). Every field has its own try block, so a short or
            // malformed row loses only the fields whose offsets fail, and the row is still added.
            DataTable myDT = UniversalDataStructure.GetDataTable();
            string strLine = string.Empty;
            int intValue = 0;
            byte byteValue = 0x00;
            byte byteValue2 = 0x00;
            double doubleValue = 0;
            // Counts input rows from 1 and sets both Msg_Number and the time column.
            ulong ulongRecordCount = 0;
            byte byteRemainderCount = 0;

            foreach (DataRow dataRow in DataLog.Rows)
            {
                ulongRecordCount++;
                byteRemainderCount++;

                DataRow dr = myDT.NewRow();
                dr["Msg_Number"] = ulongRecordCount;
                dr["Msg_Milliseconds"] = (double)(ulongRecordCount * DataLogRate);

                // byte 0
                try
                {
                    // Byte 0 packs four 2-bit range codes, one for each of the four voltages
                    // below. It is copied to byteValue2 because later fields reuse byteValue. If
                    // this parse fails, byteValue2 keeps the previous row's byte 0, or 0 on the
                    // first row.
                    byteValue = Byte.Parse((dataRow[0].ToString().Substring(0, 2)), System.Globalization.NumberStyles.HexNumber);
                    byteValue2 = byteValue;
                }
                catch { }

                // Alt volt 28
                try
                { 
                    intValue = int.Parse((dataRow[0].ToString().Substring(3, 2)), System.Globalization.NumberStyles.HexNumber);

                    // Bits 0-1 of byte 0 add an offset to byte 1 before scaling: 0 adds nothing, 1
                    // adds 512, 2 adds 256 and 3 adds 768. Example: byte 0 = 01 and byte 1 = 40
                    // (64) give 576 × 0.035542 = 20.47.
                    int VRang = (byteValue2 & 0x03); 
                    // adjust value for proper range
                   switch (VRang)
                    {
                        case 1: intValue += 512;
                            break;

                        case 2:
                            intValue += 256;
                            break; 

                        case 3: intValue += 768;
                            break;
                    }

                    doubleValue = Math.Round(intValue * 0.035542, 2);
                    dr["Alt_Volt_28"] = doubleValue;
                }
                catch { }

                // Batt volt 28
                try
                {
                    intValue = int.Parse((dataRow[0].ToString().Substring(6, 2)), System.Globalization.NumberStyles.HexNumber);

                    // Same range coding as above, taken from bits 2-3 of byte 0 and applied to
                    // byte 2.
                    int VRang = ((byteValue2>>2) & 0x03);
                    // adjust value for proper range
                    switch (VRang)
                    {
                        case 1: intValue += 512;
                            break;

                        case 2:
                            intValue += 256;
                            break;

                        case 3: intValue += 768;
                            break;
                    }
 
                    doubleValue = Math.Round(intValue * 0.035542, 2);
                    dr["Batt_Volt_28"] = doubleValue;
                }
                catch { }

                // Set Point
                try
                {
                    intValue = int.Parse((dataRow[0].ToString().Substring(9, 2)), System.Globalization.NumberStyles.HexNumber);

                    // Same range coding, taken from bits 4-5 of byte 0 and applied to byte 3.
                    int VRang = ((byteValue2 >> 4) & 0x03);
                    // adjust value for proper range
                    switch (VRang)
                    {
                        case 1: 
                            intValue += 512;
                            break;

                        case 2:
                            intValue += 256;
                            break;

                        case 3:
                            intValue += 768;
                            break;
                    }

                    doubleValue = Math.Round(intValue * 0.035542, 2);
                    dr["Set_Point"] = doubleValue;
                }
                catch { }

                // Ign volt
                try
                {
                    intValue = int.Parse((dataRow[0].ToString().Substring(12, 2)), System.Globalization.NumberStyles.HexNumber);
 
                    // Bits 6-7 of byte 0 give the range for byte 4, and the result is stored in
                    // IGN_Voltage.
                    switch (((byteValue2 >> 6)) & 0x03)
                    {
                        case 1:
                            intValue += 512;
                            break;

                        case 2:
                            intValue += 256;
                            break;

                        case 3:
                            intValue += 768;
                            break;
                    }

                    doubleValue = Math.Round(intValue * 0.035542, 2);
                    dr["IGN_Voltage"] = doubleValue;
                }
                catch { }

                // Alternator speed
                try
                {
                    intValue = int.Parse((dataRow[0].ToString().Substring(15, 2)), System.Globalization.NumberStyles.HexNumber);
                    // Byte 5 counts hundreds, so 1E (30) gives 3000.
                    doubleValue = intValue * 100;

                    dr["Alt_Speed"] = doubleValue;
                }
                catch { }

                // Output
                try
                {
                    // Byte 6 is stored as it is, without scaling.
                    byteValue = byte.Parse((dataRow[0].ToString().Substring(18, 2)), System.Globalization.NumberStyles.HexNumber);
                    dr["Output"] = byteValue;
                }
                catch { }

                // Output Limit
                try
                {
                    byteValue = byte.Parse((dataRow[0].ToString().Substring(21, 2)), System.Globalization.NumberStyles.HexNumber);
                    // Byte 7 is taken as a percentage of 256: 80 (128) gives 50, and FF gives
                    // 99.6, which is rounded to 100.
                    doubleValue = (double)(((double)byteValue) / 256) * 100;
                    dr["Output_Limit"] = Math.Round(doubleValue, 0);
                }
                catch { }

                // regulator Temperature
                try
                {
                    intValue = int.Parse((dataRow[0].ToString().Substring(24, 2)), System.Globalization.NumberStyles.HexNumber);
                    // FF (255) is taken as no reading and leaves both columns unset. Otherwise the
                    // byte is degrees C offset by 40, so 64 (100) gives 60 C and 140 F.
                    if (intValue < 255)
                    {
                        intValue -= 40;
                        dr["Reg_Temp_C"] = intValue;
                        double doubleDegF = (intValue * 1.8) + 32;
                        dr["Reg_Temp_F"] = doubleDegF;
                    }
                }
                catch { }


                // alternator Temperature
                try
                {
                    intValue = int.Parse((dataRow[0].ToString().Substring(27, 2)), System.Globalization.NumberStyles.HexNumber);
                    // Same 40-degree offset and 255 exclusion, applied to byte 9.
                    if (intValue < 255)
                    {
                        intValue -= 40;
                        dr["Alt_Temp_C"] = intValue;
                        double dbDegF = (intValue * 1.8) + 32;
                        dr["Alt_Temp_F"] = dbDegF;
                    }
                }
                catch { }

                // Unknown Temperature
                try
                {
                    // Same decoding again, applied to byte 10 and stored in the battery
                    // temperature columns.
                    intValue = int.Parse((dataRow[0].ToString().Substring(30, 2)), System.Globalization.NumberStyles.HexNumber);
                    if (intValue < 255)
                    {
                        intValue -= 40;
                        dr["Batt_Temp_C"] = intValue;
                        double doubleDegF = (intValue * 1.8) + 32;
                        dr["Batt_Temp_F"] = doubleDegF;
                    }
                }
                catch { }

                // Battery Type
                try
                {
                    // Byte 11 is stored as it is.
                    byteValue = byte.Parse((dataRow[0].ToString().Substring(33, 2)), System.Globalization.NumberStyles.HexNumber);
                    dr["Batt_Type"] = byteValue;
                }
                catch { }
 

                // Input Status
                try
                {
                    // Byte 12 holds eight flags, bit 0 to bit 7, and each is written as 1 or 0 to
                    // its own column. For example, 24 sets OVCO_Latch (bit 2) and Warning (bit 5).
                    byteValue = byte.Parse((dataRow[0].ToString().Substring(36, 2)), System.Globalization.NumberStyles.HexNumber);
                    
                    if ((byteValue>>0 & 0x01) > 0) dr["Spin"] = 1; else dr["Spin"] = 0;
                    if ((byteValue>>1 & 0x01)> 0) dr["Soft_Start"] = 1; else dr["Soft_Start"] = 0;
                    if ((byteValue>>2 & 0x01)> 0) dr["OVCO_Latch"] = 1; else dr["OVCO_Latch"] = 0;
                    if ((byteValue>>3 & 0x01)> 0) dr["Leader"] = 1; else dr["Leader"] = 0;
                    if ((byteValue>>4 & 0x01)> 0) dr["OVCO_Leader"] = 1; else dr["OVCO_Leader"] = 0;
                    if ((byteValue>>5 & 0x01)> 0) dr["Warning"] = 1; else dr["Warning"] = 0;
                    if ((byteValue>>6 & 0x01)> 0) dr["Field_Coil_Failure"] = 1; else dr["Field_Coil_Failure"] = 0;
                    if ((byteValue>>7 & 0x01)> 0) dr["Follower_Comm_Timeout"] = 1; else dr["Follower_Comm_Timeout"] = 0;
                }
                catch { }

 
                // Applications Status 
                try    
                {
                    // Only bit 4 of byte 13 is decoded.
                    byteValue = byte.Parse((dataRow[0].ToString().Substring(39, 2)), System.Globalization.NumberStyles.HexNumber);

                    if ((byteValue>>4 & 0x01)> 0) dr["Set_Point_Request_Timeout"] = 1; else dr["Set_Point_Request_Timeout"] = 0;
                }
                catch { }

                // Charging Status
                try
                {
                    // Only bits 1 and 7 of byte 14 are decoded.
                    byteValue = byte.Parse((dataRow[0].ToString().Substring(42, 2)), System.Globalization.NumberStyles.HexNumber);

                    if ((byteValue>>1 & 0x01)> 0) dr["Parallel_Operation_Not_Working"] = 1; else dr["Parallel_Operation_Not_Working"] = 0;
                    if ((byteValue>>7 & 0x01)> 0) dr["Surge_Protection_Not_Working"] = 1; else dr["Surge_Protection_Not_Working"] = 0;
                }
                catch { }

                // Ripple Voltage
                try
                {
                    intValue = int.Parse((dataRow[0].ToString().Substring(45, 2)), System.Globalization.NumberStyles.HexNumber);
                    // Byte 15 uses the voltage scale without any range offset, so it tops out at
                    // 255 × 0.035542 = 9.06.
                    doubleValue = Math.Round(intValue * 0.035542, 2);
                    dr["Ripple_Voltage"] = doubleValue;
                }
                catch { }

                // The row is added even when every byte field failed, so the output has one row
                // per input record, each with its message number and time.
                myDT.Rows.Add(dr);
            };

            // The table passed here is the one returned, and the call's result is not used.
            ClassDataFile.removeColumnsWithNoData(myDT);

            return myDT;
        }

        /// <summary>
        /// Routes a frame to the PGN decoder for its parameter group number, passing the frame and
        /// the same table. A frame with any other PGN leaves the table unchanged.
        /// </summary>
        public void TranslateMessage(J1939Message newMsg, DataTable myDT)
        {
            switch (newMsg.PGN)
            {
                case 0xFED5: PGN.TranslateFED5(newMsg, myDT); break;
                case 0xFEF7: PGN.TranslateFEF7(newMsg, myDT); break;
                case 0xFFC8: PGN.TranslateFFC8(newMsg, myDT); break;
                case 0xFFC9: PGN.TranslateFFC9(newMsg, myDT); break;
                case 0xFFD1: PGN.TranslateFFD1(newMsg, myDT); break; 
                case 0xFFD2: PGN.TranslateFFD2(newMsg, myDT); break; 
                case 0xFFE0: PGN.TranslateFFE0(newMsg, myDT); break;
                case 0xFEA7: PGN.TranslateFEA7v2(newMsg, myDT); break; // Needed for BMS
             }
        }
        /// <summary>
        /// Changes the passed table in place and returns the same object, with three columns added
        /// and six renamed for the older chart layout. Each renamed column must exist, because
        /// Columns[name] yields null for a missing name and the rename then throws.
        /// </summary>
        public DataTable DataTableToLegacyChart(DataTable DataLog)
        {
            DataLog.Columns.Add("msgMinutes", typeof(System.Double));
            DataLog.Columns.Add("Alternator_Speed_Scale", typeof(System.Int32));
            DataLog.Columns.Add("Battery2_Temperature_C", typeof(System.Int32));

            DataLog.Columns["Alt_Volt_28"].ColumnName = "Alternator_Voltage_28";
            DataLog.Columns["Batt_Volt_28"].ColumnName = "Battery_Voltage_28";
            DataLog.Columns["Output"].ColumnName = "Percent_Field"; 
            DataLog.Columns["Reg_Temp_C"].ColumnName = "Regulator_Temperature_C";
            DataLog.Columns["Alt_Temp_C"].ColumnName = "Alternator_Temperature_C";
            DataLog.Columns["Batt_Temp_C"].ColumnName = "Battery_Temperature_C";
 
            foreach (DataRow dr in DataLog.Rows)
            {
                // Converts milliseconds to minutes, so 30000 gives 0.5. The value must parse as a
                // double, so an empty Msg_Milliseconds throws.
                dr["msgMinutes"] = (double.Parse(dr["Msg_Milliseconds"].ToString())) / (60 * 1000);

                string alternatorSpeed = dr["Alt_Speed"].ToString();
                // A row without a speed leaves the scaled column empty. Otherwise the speed is
                // divided by 100, so 3000 gives 30.
                if (!string.IsNullOrEmpty(alternatorSpeed))
                {
                    double speed = double.Parse(alternatorSpeed);
                    dr["Alternator_Speed_Scale"]= (int)(speed / 100);
                }
            }
            return DataLog;
        }
        /// <summary>
        /// Decodes a session trace into a table one received frame at a time. A failure opening or
        /// reading the file ends the read and returns the rows decoded so far.
        /// </summary>
        public DataTable TranslateSessionSource(string fileName)
        {
            DataTable myDT = UniversalDataStructure.GetDataTable();
 
            try
            {
                string line = String.Empty;

                using (StreamReader sr = new StreamReader(fileName)) //get the line from the file
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Comment lines are skipped and only received (Rx) lines are decoded. Such a line
                        // must have the numbered token layout parsed below.
                        if (!line.Contains(";") && line.Contains(" Rx "))
                        {
                            // A malformed line is skipped, and reading goes on with the next one.
                            try
                            {
                                // An empty separator array splits on whitespace. The tokens used
                                // are: 0, the message number with a trailing ')'; 1, the
                                // timestamp; 4, the hex ID; 6, the data length; and from 7 onward,
                                // the hex data bytes.
                                string[] lines = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);

                                J1939Message newMsg = new J1939Message();

                                // Drops the trailing parenthesis, so '15)' becomes 15.
                                lines[0] = lines[0].TrimEnd(')');
                                newMsg.number = Convert.ToUInt32(lines[0]);

                                // The timestamp keeps only its whole part, so '1234.567' becomes
                                // 1234.
                                int Indexof = lines[1].IndexOf('.');
                                if (-1 != Indexof)
                                {
                                    lines[1] = lines[1].Substring(0, Indexof); //jet rid of units terminator
                                }
                                newMsg.timeStamp = Convert.ToUInt32(lines[1]);

                                newMsg.ID = Convert.ToUInt32(lines[4], 16);
                                newMsg.dataLength = Convert.ToInt16(lines[6]);
                                for (int i = 0; i < newMsg.dataLength; i++)
                                {
                                    // Each data byte is parsed as hex. A data length larger than
                                    // the tokens present throws on the first missing token.
                                    newMsg.DATA[i] = Convert.ToByte(lines[7 + i], 16);
                                }
                                // Only frames whose source equals DeviceAddress (26) reach
                                // TranslateMessage.
                                if (newMsg.Src == this.DeviceAddress)
                                {
                                    TranslateMessage(newMsg, myDT);
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            catch { }



            return myDT;
        }
        /// <summary>
        /// Returns a copy that holds only the columns named by listCustomerSessionColumns. The
        /// table passed in is left as it was.
        /// </summary>
        public DataTable CleanSessionForCustomer(DataTable myDT)
        {
            DataTable myDTCopy = myDT.Copy();
            string[] myListToKeep = this.listCustomerSessionColumns();

            // The loop walks the original's columns while removing from the copy, so the
            // collection being enumerated never changes. Names must match exactly, case included,
            // and listed names absent from the table are ignored.
            foreach (DataColumn dc in myDT.Columns)
            {
                bool removeColumn = true;

                foreach (string listEntry in myListToKeep)
                {
                    if (dc.ColumnName == listEntry)
                    {
                        removeColumn = false;
                    }
                }

                if (removeColumn)
                {
                    myDTCopy.Columns.Remove(dc.ColumnName);
                }
            }

            return myDTCopy;
        }
        #endregion
    }
}
