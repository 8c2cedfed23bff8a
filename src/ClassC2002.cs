using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TalraLix
{
    class ClassC2002
    {
        #region DataLog

        // constants
        public const ushort DataLogLength = 16387;
        /// <summary>
        /// Number of leading datalog lines that are header and not data.
        /// </summary>
        public const ushort DataLogHeaderLength = 128;
        /// <summary>
        /// Milliseconds between consecutive datalog records, used to timestamp each record.
        /// </summary>
        public const ulong DataLogRate = 30000;
        /// <summary>
        /// Builds the empty table layout shared by the session and datalog translators. Column
        /// names here must match those the translators write to.
        /// </summary>
        public static DataTable getDataStructure()
        {
            var myDataTable = new DataTable
            {
                Columns =
                {

                    { "Msg_Number", typeof(UInt32) },
                    { "Msg_Milliseconds", typeof(UInt32) },
                    { "DL_Number", typeof(UInt32) },
                    { "HS_External_Fault", typeof(byte) },
                    { "LS_External_Fault", typeof(byte) },
                    { "GND_External_Fault", typeof(byte) },
                    { "Over_Voltage_Fault", typeof(byte) },
                    { "Under_Voltage_Fault", typeof(byte) },
                    { "Battery_String_Imbalance", typeof(byte) },
                    { "Equalizer_Running", typeof(byte) },
                    { "Equalizer_Fault", typeof(byte) },
                    { "Equalizer_Shutdown", typeof(byte) },
                    { "VCF_Low", typeof(byte) },
                    { "VCF_High", typeof(byte) },
                    { "SSMs_Enabled", typeof(byte) },
                    { "Equalizer_On", typeof(byte) },
                    { "Heart_Beat", typeof(byte) },
                    { "LS_Voltage",   typeof(decimal) },
                    { "HS_Voltage",   typeof(decimal) },
                    { "LS_External_Current",   typeof(decimal) },
                    { "HS_External_Current",   typeof(decimal) },
                    { "LS_Local_Voltage",   typeof(decimal) },
                    { "HS_Local_Voltage", typeof(decimal) },
                    { "LS_Remote_Voltage", typeof(decimal) },
                    { "HS_Remote_Voltage", typeof(decimal) },
                    { "Output_Current_ADC",   typeof(decimal) },
                    { "Output_Current",   typeof(decimal) },
                    { "Battery_Temperature_C",   typeof(decimal) },
                    { "Battery_Temperature_F",   typeof(decimal) },
                    { "Heatsink_Temperature_C",   typeof(decimal) },
                    { "Heatsink_Temperature_F",   typeof(decimal) },
                    { "PCB_Temperature_C",   typeof(decimal) },
                    { "PCB_Temperature_F",   typeof(decimal) },
                    { "Shunt_Temperature_C",   typeof(decimal) },
                    { "Shunt_Temperature_F", typeof(decimal) },
                    { "Shutdown_Flag", typeof(byte) },
                    { "Standby_Flag", typeof(byte) },
                    { "Soft_Start_Flag", typeof(byte) },
                    { "Iout_Short_Flag", typeof(byte) },
                    { "Current_Limit_Flag", typeof(byte) },
                    { "Remote_Sense_Flag", typeof(byte) },
                    { "LSmin_Voltage_Flag", typeof(byte) },
                    { "LSmax_Voltage_Flag", typeof(byte) },
                    { "HSmin_Voltage_Flag", typeof(byte) },
                    { "HSmax_Voltage_Flag", typeof(byte) },
                    { "PWM_DC", typeof(decimal) },
                    { "Device_ID", typeof(uint) },
                    { "Hardware_Revision", typeof(byte) },
                    { "BL_Software_Version", typeof(byte) },
                    { "Software_Version", typeof(byte) }
                }
            };
            return myDataTable;
        }
        /// <summary>
        /// The identifiers are in the same order as the names listed below, so index lookups depend
        /// on that order.
        /// </summary>
        public static uint[] getFilterIDs()
        {
            // sessionID, JIT_Power_Data, Battery_Info, Battery_Temperature, Battery_Power, Device_Information, Device_Status
            var J1939ID = new uint[7] { 419419678, 419420446, 419422750, 419423262, 419422238, 419417118, 419351070 };
            return J1939ID;
        }
        /// <summary>
        /// Pulls the datalog payload out of a session log file, one row of space-separated hex
        /// bytes per message.
        /// </summary>
        public static DataTable ParseInternalDataLog(string SessionDataLog)
        {
            var dlLocalBindings = new DataTable();
            dlLocalBindings.Columns.Add("DataLog", typeof(string));

            int ctrLine = 0;
            int ctrDL = 0;

            try
            {
                string sLine = string.Empty;
                using (StreamReader dlReader = new StreamReader(SessionDataLog))
                {
                    while ((sLine = dlReader.ReadLine()) != null)
                    {
                        // Lines containing ';' are comments. Only frames whose identifier starts
                        // with 18FFCC carry datalog bytes.
                        if (!sLine.Contains(";") && sLine.Contains(" 18FFCC"))
                        {
                            ctrDL++;
                            // The first DataLogHeaderLength matching lines are header and are
                            // skipped. Only lines after the 128th become rows.
                            if (ctrDL > DataLogHeaderLength)
                            {
                                ctrLine++;
                                string lineToken = string.Empty;

                                DataRow row = dlLocalBindings.NewRow();
                                string[] CAN_Data = sLine.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                                // Lines for this identifier carry one more leading token, so the
                                // byte count sits at index 6 instead of 5, and the data starts one
                                // position later.
                                if (sLine.Contains(" 18FFCC1E ")) // this should only appear at the start until it resets every 64k
                                {
                                    // The count token sets how many data tokens are copied. A
                                    // count larger than the tokens present throws, and the outer
                                    // catch then ends the whole read.
                                    ushort tLength = ushort.Parse(CAN_Data[6]);
                                    for (int i = 7; i < tLength + 7; i++)
                                    {
                                        lineToken = lineToken + CAN_Data[i] + " "; // build out as many lines as we can from this single session datalog
                                    }
                                }
                                else
                                {
                                    ushort tLength = ushort.Parse(CAN_Data[5]);
                                    for (int i = 6; i < tLength + 6; i++)
                                    {
                                        lineToken = lineToken + CAN_Data[i] + " "; // build out as many lines as we can from this single session datalog
                                    }
                                }
                                // Each stored row is the message's data bytes joined by single
                                // spaces, which is the layout TranslateInternalDataLog slices at
                                // fixed offsets.
                                row[0] = lineToken.Trim();
                                dlLocalBindings.Rows.Add(row);
                            }

                        }
                    }
                }

                // if this is running on app servers then make CSV files of the datatables for later analysis
                if (Utilities.IsSafeDomain())
                {
                    try
                    {
                        // The CSV goes beside the source file with the .solmedex extension swapped
                        // for .txt. A failure here is swallowed, and the parsed table is still
                        // returned.
                        string myDataLog = SessionDataLog.Replace(".solmedex", ".txt");
                        Data.toCSV(dlLocalBindings, myDataLog);
                    }
                    catch { }
                }
            }
            catch { }

            // If reading fails part way, the rows gathered so far are returned; a failure on the
            // first line returns an empty table.
            return dlLocalBindings;
        }
        /// <summary>
        /// Reassembles the datalog rows into one byte stream and decodes it into fixed ten-byte
        /// records.
        /// </summary>
        public static DataTable TranslateInternalDataLog(DataTable DataLog)
        {
            // Each input row fills eight slots, so DataLog must hold no more than 16259 rows
            // (130072 / 8). Past that, the indexing throws and nothing here catches it.
            string[] dataTokens = new string[130072]; // 130k was empirically the maximum number of trends which would be logged over 16387 DTCOs and includes CRCs
            int ctrLine = 0;

            foreach (DataRow row in DataLog.Rows)
            {
                // The fixed offsets expect each row to be eight two-character hex bytes separated
                // by single spaces, 23 characters in all. A shorter row throws.
                dataTokens[ctrLine++] = row[0].ToString().Substring(0, 2);
                dataTokens[ctrLine++] = row[0].ToString().Substring(3, 2);
                dataTokens[ctrLine++] = row[0].ToString().Substring(6, 2);
                dataTokens[ctrLine++] = row[0].ToString().Substring(9, 2);
                dataTokens[ctrLine++] = row[0].ToString().Substring(12, 2);
                dataTokens[ctrLine++] = row[0].ToString().Substring(15, 2);
                dataTokens[ctrLine++] = row[0].ToString().Substring(18, 2);
                dataTokens[ctrLine++] = row[0].ToString().Substring(21, 2);

            }

            DataTable localDataTable = getDataStructure();

            string bitToken = string.Empty;
            int myCalc = 0;
            uint localRecordCount = 0;
            byte myRead = 0;
            // every ten bytes is one record
            for (int i = 0; i < 130072; i = i + 10)
            {
                // A record whose later bytes are missing still produces a row. Fields that fail to
                // parse are left empty by their own catch blocks.
                if (dataTokens[i] != null)
                {
                    localRecordCount++;
                    DataRow row = localDataTable.NewRow();
                    try
                    {
                        myRead = Convert.ToByte(dataTokens[i], 16);
                        // DL_Number is a little-endian 16-bit value: byte i is the low byte and
                        // byte i+1 the high byte.
                        myCalc = Convert.ToByte(dataTokens[i + 1], 16) << 8 | myRead;
                        row["Msg_Number"] = localRecordCount;
                        row["DL_Number"] = myCalc;
                        // Records are taken as evenly spaced by DataLogRate, so record 3 is
                        // stamped at 3 * 30000 = 90000 ms.
                        row["Msg_Milliseconds"] = localRecordCount * DataLogRate;
                    }
                    catch { }

                    try
                    {
                        myRead = Convert.ToByte(dataTokens[i + 2], 16);
                        // Only the two low bits of byte i+3 belong to LS_Voltage; the upper six
                        // bits are reused by HS_Voltage.
                        myCalc = Convert.ToByte(dataTokens[i + 3], 16) & 0b00000011; // check LSB bits of LSB-1 for voltage
                        // The two bits from byte i+3 become the top bits of a 10-bit value, with
                        // byte i+2 as the low byte. For example, bytes 0x80 and 0x01 give 0x180 =
                        // 384, which scales to 384 * 5 / 256 = 7.5.
                        myCalc = (byte)myCalc << 8 | myRead;
                        row["LS_Voltage"] = Math.Round(((decimal)myCalc * 5) / 256, 2);
                    }
                    catch { }

                    try
                    {
                        myRead = 0;
                        myRead = byte.Parse(dataTokens[i + 3], System.Globalization.NumberStyles.HexNumber);
                        var myCalc2 = byte.Parse(dataTokens[i + 4], System.Globalization.NumberStyles.HexNumber);
                        // The two low bits of byte i+3 belong to LS_Voltage, so they are shifted
                        // away before HS_Voltage is built.
                        myCalc = myRead >> 2; // shift it out
                        myRead = (byte)myCalc;
                        myCalc = myCalc2 & 0b00001111; // check LSB bits of LSB for the last four bits of voltage
                        // The 10-bit HS reading takes its low six bits from the top six bits of
                        // byte i+3 and its high four bits from the low nibble of byte i+4. It is
                        // scaled by 5/128. For example, byte3 = 0xFC gives 63, and byte4 = 0x02
                        // gives 2 << 6 | 63 = 191, which scales to 191 * 5 / 128 = 7.46.
                        myCalc = (byte)myCalc << 6 | myRead;
                        row["HS_Voltage"] = Math.Round(((decimal)myCalc * 5) / 128, 2);
                    }
                    catch { }

                    try
                    {
                        // Byte i+4 is shared: its low nibble is already used by HS_Voltage, and
                        // bits 4, 5 and 6 carry the three flags parsed here.
                        myCalc = int.Parse(dataTokens[i + 4], System.Globalization.NumberStyles.HexNumber);
                        myCalc = (byte)myCalc & 0b00010000;
                        if (myCalc == 0)
                        {
                            row["Standby_Flag"] = 0;
                        }
                        else
                        {
                            row["Standby_Flag"] = 1;
                        }
                    }
                    catch { }


                    try
                    {
                        myCalc = int.Parse(dataTokens[i + 4], System.Globalization.NumberStyles.HexNumber);
                        myCalc = (byte)myCalc & 0b00100000;
                        if (myCalc == 0)
                        {
                            row["Remote_Sense_Flag"] = 0;
                        }
                        else
                        {
                            row["Remote_Sense_Flag"] = 1;
                        }
                    }
                    catch { }

                    try
                    {
                        myCalc = int.Parse(dataTokens[i + 4], System.Globalization.NumberStyles.HexNumber);
                        myCalc = (byte)myCalc & 0b01000000;
                        if (myCalc == 0)
                        {
                            row["Current_Limit_Flag"] = 0;
                        }
                        else
                        {
                            row["Current_Limit_Flag"] = 1;
                        }
                    }
                    catch { }


                    try
                    {
                        myCalc = int.Parse(dataTokens[i + 5], System.Globalization.NumberStyles.HexNumber);
                        row["Output_Current"] = myCalc;
                    }
                    catch { }

                    try
                    {
                        myCalc = int.Parse(dataTokens[i + 6], System.Globalization.NumberStyles.HexNumber);
                        row["PWM_DC"] = myCalc;
                    }
                    catch { }

                    try
                    {
                        // battery temperature
                        myCalc = int.Parse(dataTokens[i + 7], System.Globalization.NumberStyles.HexNumber);
                        row["Battery_Temperature_C"] = myCalc;
                        // Celsius to Fahrenheit: F = C * 1.8 + 32.
                        var myCalc2 = (myCalc * 1.8) + 32;
                        row["Battery_Temperature_F"] = myCalc2;
                    }
                    catch { }

                    try
                    {
                        // heatsink temperature
                        myCalc = int.Parse(dataTokens[i + 8], System.Globalization.NumberStyles.HexNumber);
                        row["Heatsink_Temperature_C"] = myCalc;
                        var myCalc2 = (myCalc * 1.8) + 32;
                        row["Heatsink_Temperature_F"] = myCalc2;
                    }
                    catch { }

                    try
                    {
                        // pcb temperature
                        myCalc = int.Parse(dataTokens[i + 9], System.Globalization.NumberStyles.HexNumber);
                        row["PCB_Temperature_C"] = myCalc;
                        var myCalc2 = (myCalc * 1.8) + 32;
                        row["PCB_Temperature_F"] = myCalc2;
                    }
                    catch { }

                    localDataTable.Rows.Add(row);
                }
            }
            return localDataTable;
        }

        #endregion

        #region Data Table Structure for all J1939 Parsed SPNs and PGNs
        /// <summary>
        /// Reads a session log and adds one table row per recognized message from source address
        /// 1E.
        /// </summary>
        public static DataTable TranslateSessionSource(string myFileName)
        {
            DataTable localDataTable = ClassC2002.getDataStructure();

            // read in string line by line until EOF
            try
            {
                string sLine = string.Empty;
                using (StreamReader srFile = new StreamReader(myFileName))
                {
                    while ((sLine = srFile.ReadLine()) != null)
                    {
                        if (!sLine.Contains(";")) // filter comments
                        {
                            // Only received (Rx) lines are decoded. Each must have at
                            // least 15 tokens, or parsing throws and the line is skipped.
                            if (sLine.Contains(" Rx "))
                            {
                                try
                                {
                                    // Pass in single string line
                                    string[] dataTokens = sLine.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);

                                    uint msgCount = UInt32.Parse(dataTokens[0].ToString().TrimEnd(')'));
                                    uint msgMilliseconds = UInt32.Parse(dataTokens[1].ToString());
                                    // Token 4 is the frame identifier in hex; the PGN is its bits 8 to 23.
                                    uint msgPGN = (Convert.ToUInt32(dataTokens[4], 16) >> 8) & 0xFFFF;
                                    // The source address is the last two hex characters of the
                                    // identifier; for example, 18FFD41E gives "1E".
                                    string SA = dataTokens[4].ToString().Substring(6, 2);
                                    // The eight data bytes are rejoined with single spaces, so byte n
                                    // starts at character offset 3n. The trans methods rely on this.
                                    string msgData = dataTokens[7].ToString() + " " + dataTokens[8].ToString() + " " + dataTokens[9].ToString() + " " + dataTokens[10].ToString() + " " + dataTokens[11].ToString() + " " + dataTokens[12].ToString() + " " + dataTokens[13].ToString() + " " + dataTokens[14].ToString();

                                    // 0x1E
                                    // Only frames from source address 1E are translated; frames
                                    // from other addresses are read and dropped.
                                    if (SA == "1E")
                                    {
                                        translateMessage(msgPGN, msgData, msgMilliseconds, msgCount, localDataTable);
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch { }
            return localDataTable;
        }
        /// <summary>
        /// Unlisted values, and the listed not-implemented ones, add no row.
        /// </summary>
        public static void translateMessage(uint msgPGN, string msgData, uint msgMilliseconds, uint msgNumber, DataTable myDT)
        {
            switch (msgPGN)
            {
                case 65492: // 0xFFD4
                    transStatus(msgData, msgMilliseconds, msgNumber, myDT);
                    break;
                case 65493: // 0xFFD5
                    transHeartBeat(msgData, msgMilliseconds, msgNumber, myDT);
                    break;
                case 65494: // 0xFFD6
                    transInterface(msgData, msgMilliseconds, msgNumber, myDT);
                    break;
                case 60415: // 0xEBFF
                case 65226: // 0xFECA
                case 65495: // 0xFFD7
                case 65496: // 0xFFD8
                    // not implemented / EOF / ACKs
                    break;
                case 65497: // 0xFFD9
                    transTemperatureBattery(msgData, msgMilliseconds, msgNumber, myDT);
                    break;
                case 65504: // 0xFFE0
                    transInformation(msgData, msgMilliseconds, msgNumber, myDT);
                    break;
                case 65506: // 0xFFE2
                    transDevice(msgData, msgMilliseconds, msgNumber, myDT);
                    break;
                case 65510: // 0xFFE6
                    transFlags(msgData, msgMilliseconds, msgNumber, myDT);
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Decodes the four 16-bit little-endian fields: two voltages and two external currents.
        /// </summary>
        private static void transInterface(string msgData, uint msgMilliseconds, uint msgNumber, DataTable myDT)
        {
            string bitToken = string.Empty;
            int myValue = 0;
            double myCalc = 0;
            double myCalc2 = 0;

            DataRow row = myDT.NewRow();

            row["Msg_Number"] = msgNumber;
            row["Msg_Milliseconds"] = msgMilliseconds;

            try
            {
                // LS Voltage millivolts -- convert to string first so 18.4 reads as 184, then away we go
                myValue = Convert.ToInt32(msgData.Substring(3, 2) + msgData.Substring(0, 2), 16);
                // Raw values of 65024 (0xFE00) and above are treated as not available and recorded
                // as "N.A." instead of a number.
                if (myValue >= 65024)
                {
                    row["LS_Voltage"] = "N.A.";
                }
                else
                {
                    myCalc = Math.Round(myValue * 0.005, 1);
                    row["LS_Voltage"] = myCalc;
                }
            }
            catch { }

            try
            {
                // HS Voltage millivolts -- convert to string first so 18.4 reads as 184, then away we go
                myValue = Convert.ToInt32(msgData.Substring(9, 2) + msgData.Substring(6, 2), 16);
                if (myValue >= 65024)
                {
                    row["HS_Voltage"] = "N.A.";
                }
                else
                {
                    myCalc = Math.Round(myValue * 0.005, 1);
                    row["HS_Voltage"] = myCalc;
                }
            }
            catch { }

            try
            {
                myValue = Convert.ToInt32(msgData.Substring(15, 2) + msgData.Substring(12, 2), 16);
                if (myValue >= 65024)
                {
                    row["LS_External_Current"] = "N.A.";
                }
                else
                {
                    // The reading is 0.05 per count offset by -1600, so a raw 32000 is 0 and lower
                    // raw values are negative. For example, 30000 gives -100.0.
                    myCalc = Math.Round(myValue * .05 - 1600, 1); // 1600 is offset to get negatives
                    row["LS_External_Current"] = myCalc;
                }
            }
            catch { }

            try
            {
                myValue = Convert.ToInt32(msgData.Substring(21, 2) + msgData.Substring(18, 2), 16);
                if (myValue >= 65024)
                {
                    row["HS_External_Current"] = "N.A.";
                }
                else
                {
                    myCalc = Math.Round(myValue * .05 - 1600, 1); // 1600 is offset to get negatives
                    row["HS_External_Current"] = myCalc;
                }
            }
            catch { }

            myDT.Rows.Add(row);
        }
        /// <summary>
        /// Decodes the status nibbles of one message into the fault and state columns.
        /// </summary>
        private static void transStatus(string msgData, uint msgMilliseconds, uint msgNumber, DataTable myDT)
        {
            string bitToken = string.Empty;
            byte clearValue = 0;

            DataRow row = myDT.NewRow();

            row["Msg_Number"] = msgNumber;
            row["Msg_Milliseconds"] = msgMilliseconds;

            try
            {
                // External Fault HS Status
                clearValue = byte.Parse(msgData.Substring(3, 1), System.Globalization.NumberStyles.HexNumber);
                row["HS_External_Fault"] = clearValue;
            }
            catch { }

            try
            {
                // External Fault LS Status
                clearValue = byte.Parse(msgData.Substring(4, 1), System.Globalization.NumberStyles.HexNumber);
                row["LS_External_Fault"] = clearValue;
            }
            catch { }

            try
            {
                // External Fault GND Status
                clearValue = byte.Parse(msgData.Substring(6, 1), System.Globalization.NumberStyles.HexNumber);
                row["GND_External_Fault"] = clearValue;
            }
            catch { }

            try
            {
                // Battery Overvoltage Status
                clearValue = byte.Parse(msgData.Substring(7, 1), System.Globalization.NumberStyles.HexNumber);
                row["Over_Voltage_Fault"] = clearValue;
            }
            catch { }

            try
            {
                // Battery Undervoltage Status
                clearValue = byte.Parse(msgData.Substring(9, 1), System.Globalization.NumberStyles.HexNumber);
                row["Under_Voltage_Fault"] = clearValue;
            }
            catch { }

            try
            {
                // Battery Imbalance Status
                clearValue = byte.Parse(msgData.Substring(10, 1), System.Globalization.NumberStyles.HexNumber);
                row["Battery_String_Imbalance"] = clearValue;
            }
            catch { }

            try
            {
                // Equalizer Running Status
                clearValue = byte.Parse(msgData.Substring(12, 1), System.Globalization.NumberStyles.HexNumber);
                row["Equalizer_Running"] = clearValue;
            }
            catch { }

            try
            {
                // Equalizer Failure Status
                clearValue = byte.Parse(msgData.Substring(13, 1), System.Globalization.NumberStyles.HexNumber);
                row["Equalizer_Fault"] = clearValue;
            }
            catch { }

            try
            {
                // Charger Shutdown Status
                clearValue = byte.Parse(msgData.Substring(15, 1), System.Globalization.NumberStyles.HexNumber);
                row["Equalizer_Shutdown"] = clearValue;
            }
            catch { }

            try
            {
                // VCF Low Status
                clearValue = byte.Parse(msgData.Substring(16, 1), System.Globalization.NumberStyles.HexNumber);
                row["VCF_Low"] = clearValue;
            }
            catch { }

            try
            {
                // VCF HIgh Status
                clearValue = byte.Parse(msgData.Substring(18, 1), System.Globalization.NumberStyles.HexNumber);
                row["VCF_High"] = clearValue;
            }
            catch { }

            try
            {
                // SSMs Enabled Status
                clearValue = byte.Parse(msgData.Substring(19, 1), System.Globalization.NumberStyles.HexNumber);
                row["SSMs_Enabled"] = clearValue;
            }
            catch { }

            try
            {
                // Charger Status
                clearValue = byte.Parse(msgData.Substring(21, 1), System.Globalization.NumberStyles.HexNumber);
                row["Equalizer_On"] = clearValue;
            }
            catch { }

            myDT.Rows.Add(row);

        }
        private static void transHeartBeat(string msgData, uint msgMilliseconds, uint msgNumber, DataTable myDT)
        {
            string bitToken = string.Empty;
            byte clearValue = 0;

            DataRow row = myDT.NewRow();

            row["Msg_Number"] = msgNumber;
            row["Msg_Milliseconds"] = msgMilliseconds;

            try
            {
                // Device Heartbeat Ticker
                clearValue = byte.Parse(msgData.Substring(0, 1), System.Globalization.NumberStyles.HexNumber);
                row["Heart_Beat"] = clearValue;
            }
            catch { }

            myDT.Rows.Add(row);
        }
        /// <summary>
        /// Decodes the raw ADC count and the scaled output current, both 16-bit little-endian.
        /// </summary>
        private static void transCurrent(string msgData, uint msgMilliseconds, uint msgNumber, DataTable myDT)
        {
            string bitToken = string.Empty;
            double myCalc = 0;

            DataRow row = myDT.NewRow();

            row["Msg_Number"] = msgNumber;
            row["Msg_Milliseconds"] = msgMilliseconds;

            try
            {
                // Output Current ADC
                myCalc = int.Parse(msgData.Substring(3, 2) + msgData.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                row["Output_Current_ADC"] = myCalc;
            }
            catch { }

            try
            {
                // Output Current
                myCalc = int.Parse(msgData.Substring(9, 2) + msgData.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                myCalc = Math.Round((myCalc * .05 - 1600), 1); // 1600 is offset to convert to negative value
                row["Output_Current"] = myCalc;
            }
            catch { }

            myDT.Rows.Add(row);
        }
        private static void transTemperatureBattery(string msgData, uint msgMilliseconds, uint msgNumber, DataTable myDT)
        {
            DataRow row = myDT.NewRow();

            row["Msg_Number"] = msgNumber;
            row["Msg_Milliseconds"] = msgMilliseconds;

            try
            {
                // Battery Temperature
                double myCalc = int.Parse(msgData.Substring(6, 2) + msgData.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
                row["Battery_Temperature_C"] = myCalc;
                myCalc = Math.Round((myCalc * 1.8) + 32, 1);
                row["Battery_Temperature_F"] = myCalc;
            }
            catch { }

            myDT.Rows.Add(row);
        }
        /// <summary>
        /// Decodes output current from bytes 0 to 1 and heatsink temperature from byte 5.
        /// </summary>
        private static void transDevice(string msgData, uint msgMilliseconds, uint msgNumber, DataTable myDT)
        {
            string bitToken = string.Empty;
            double myCalc = 0, myCalc2 = 0;

            DataRow row = myDT.NewRow();

            row["Msg_Number"] = msgNumber;
            row["Msg_Milliseconds"] = msgMilliseconds;

            try
            {
                // Output Current
                myCalc = int.Parse(msgData.Substring(3, 2) + msgData.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                myCalc = Math.Round((myCalc * .05 - 1600), 1); // 1600 is offset to convert to negative value
                row["Output_Current"] = myCalc;
            }
            catch { }

            try
            {
                // Heatsink Temperature
                myCalc = int.Parse(msgData.Substring(15, 2), System.Globalization.NumberStyles.HexNumber);
                // For example, 0x41 = 65 gives 25 °C, which is 77.0 °F.
                myCalc = myCalc - 40; // raw value carries a 40 degree offset
                row["Heatsink_Temperature_C"] = myCalc;
                myCalc2 = Math.Round((myCalc * 1.8) + 32, 1);
                row["Heatsink_Temperature_F"] = myCalc2;
            }
            catch { }

            myDT.Rows.Add(row);

        }
        private static void transFlags(string msgData, uint msgMilliseconds, uint msgNumber, DataTable myDT)
        {
            string bitToken = string.Empty;
            byte clearValue = 0;

            DataRow row = myDT.NewRow();

            row["Msg_Number"] = msgNumber;
            row["Msg_Milliseconds"] = msgMilliseconds;

            try
            {
                // Status Flag Byte [0] - Bit 5 ->Shutdown
                clearValue = byte.Parse(msgData.Substring(0, 1), System.Globalization.NumberStyles.HexNumber);
                row["Shutdown_Flag"] = clearValue;
            }
            catch { }

            try
            {
                // Status Flag Byte [0] - Bit 4 ->Standby
                clearValue = byte.Parse(msgData.Substring(1, 1), System.Globalization.NumberStyles.HexNumber);
                row["Standby_Flag"] = clearValue;
            }
            catch { }

            try
            {
                // Direct Flag Byte [1] - Bit 4 -> Soft Start
                clearValue = byte.Parse(msgData.Substring(3, 1), System.Globalization.NumberStyles.HexNumber);
                row["Soft_Start_Flag"] = clearValue;
            }
            catch { }

            try
            {
                // Direct Flag Byte [1] - Bit 3 -> Iout Short
                clearValue = byte.Parse(msgData.Substring(4, 1), System.Globalization.NumberStyles.HexNumber);
                row["Iout_Short_Flag"] = clearValue;
            }
            catch { }

            try
            {
                // Direct Flag Byte [1] - Bit 2 -> Current Limit
                clearValue = byte.Parse(msgData.Substring(6, 1), System.Globalization.NumberStyles.HexNumber);
                row["Current_Limit_Flag"] = clearValue;
            }
            catch { }

            try
            {
                // Direct Flag Byte [1] - Remote Sense
                clearValue = byte.Parse(msgData.Substring(7, 1), System.Globalization.NumberStyles.HexNumber);
                row["Remote_Sense_Flag"] = clearValue;
            }
            catch { }

            try
            {
                // Direct Flag Byte [2] - Bit 5 -> Low String Min
                clearValue = byte.Parse(msgData.Substring(9, 1), System.Globalization.NumberStyles.HexNumber);
                row["LSmin_Voltage_Flag"] = clearValue;
            }
            catch { }

            try
            {
                // Direct Flag Byte [2] - Bit 4 -> Low String Max
                clearValue = byte.Parse(msgData.Substring(10, 1), System.Globalization.NumberStyles.HexNumber);
                row["LSmax_Voltage_Flag"] = clearValue;
            }
            catch { }

            try
            {
                // Direct Flag Byte [3] - Bit 3 -> High String Min
                clearValue = byte.Parse(msgData.Substring(12, 1), System.Globalization.NumberStyles.HexNumber);
                row["HSmin_Voltage_Flag"] = clearValue;
            }
            catch { }

            try
            {
                // Direct Flag Byte [3] - Bit 2 -> High String Max
                clearValue = byte.Parse(msgData.Substring(13, 1), System.Globalization.NumberStyles.HexNumber);
                row["HSmax_Voltage_Flag"] = clearValue;
            }
            catch
            {

            }

            myDT.Rows.Add(row);
        }
        /// <summary>
        /// Decodes device identity and revision bytes.
        /// </summary>
        private static void transInformation(string msgData, uint msgMilliseconds, uint msgNumber, DataTable myDT)
        {
            string bitToken = string.Empty;
            int myCalc = 0;
            byte clearValue = 0;

            DataRow row = myDT.NewRow();

            row["Msg_Number"] = msgNumber;
            row["Msg_Milliseconds"] = msgMilliseconds;

            try
            {
                // Device Identification
                myCalc = int.Parse(msgData.Substring(9, 2) + msgData.Substring(6, 2) + msgData.Substring(3, 2) + msgData.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                row["Device_ID"] = myCalc;
            }
            catch { }

            try
            {
                // Device revision
                clearValue = byte.Parse(msgData.Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                row["Hardware_Revision"] = clearValue;
            }
            catch { }

            try
            {
                // BL firmware revision
                clearValue = byte.Parse(msgData.Substring(15, 2), System.Globalization.NumberStyles.HexNumber);
                row["BL_Software_Version"] = clearValue;
            }
            catch { }

            try
            {
                // firmware revision
                clearValue = byte.Parse(msgData.Substring(18, 2), System.Globalization.NumberStyles.HexNumber);
                row["Software_Version"] = clearValue;
            }
            catch { }

            myDT.Rows.Add(row);

        }
        /// <summary>
        /// Returns a reduced copy for customers; the table passed in is left unchanged.
        /// </summary>
        public static DataTable CleanSessionLogForCustomer(DataTable myDT)
        {
            // The loop enumerates the source table's columns and removes from the copy. This lets
            // columns be dropped while iterating without changing the collection being walked.
            DataTable myCleanTable = myDT.Copy();
            // Only these six columns reach the customer table; every other column, including all
            // fault flags, is removed.
            string[] myKeepers = new string[6] { "Msg_Number", "Msg_Milliseconds", "LS_Voltage", "HS_Voltage", "Battery_Temperature_C", "Battery_Temperature_F" };
            foreach (DataColumn dc in myDT.Columns)
            {
                bool myKeep = false;
                foreach (string st in myKeepers)
                {
                    if (dc.ColumnName == st)
                    {
                        myKeep = true;
                    }
                }

                // A column is kept only on an exact, case-sensitive name match.
                if (!myKeep) myCleanTable.Columns.Remove(dc.ColumnName);

            }
            return myCleanTable;
        }

        #endregion

    }
}
