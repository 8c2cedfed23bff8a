/*
 * Holds the label codes and table layout for one equalizer log format, plus two readers for its
 * text logs. extractSessionData streams a log line by line and keeps received (" Rx ") lines whose
 * fifth field is 1E. It hands each one, with a table built by getDataTable_C2002, to
 * Translate.translateMessage, then stores the table on the data file object. RebuildInternalData
 * works on its own: it gathers eight hex byte strings from each non-comment line in a fixed line
 * range, then regroups them ten at a time into decoded CSV rows written beside the input file.
 * Failures in either are shown in a message box rather than thrown.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalraLix
{
    /// <summary>
    /// Only constants and static methods, so no state carries over between calls and the two
    /// readers can run in any order.
    /// </summary>
    class ExportEqualizer
    {
        #region Equalizer Data Label Code
        /// <summary>
        /// RebuildInternalData starts its debug counter at this value plus one.
        /// </summary>
        public const int Unknown_Data = 0;

        /// <summary>
        /// Codes run consecutively from 101, each defined as the previous one plus one, so fJSO
        /// through fEqualizer_On are 101 to 115, and inserting or moving a line renumbers
        /// everything after it. This reaches beyond labels: Heatsink_Temperature_F works out to
        /// 128, and RebuildInternalData uses it as a line bound and a divisor, so a change here
        /// alters rebuilt output.
        /// </summary>
        public const int fJSO = 101;
        public const int fCAN_On_Enabled = fJSO + 1;
        public const int fExt_Fault_GND = fCAN_On_Enabled + 1;
        public const int fExt_Fault_14 = fExt_Fault_GND + 1;
        public const int fExt_Fault_28 = fExt_Fault_14 + 1;
        public const int fOver_Voltage_Fault = fExt_Fault_28 + 1;
        public const int fUnder_Voltage_Fault = fOver_Voltage_Fault + 1;
        public const int fBattery_String_Imbalance = fUnder_Voltage_Fault + 1;
        public const int fEqualizer_Running = fBattery_String_Imbalance + 1;
        public const int fEqualizer_Fault = fEqualizer_Running + 1;
        public const int fEqualizer_Shutdown = fEqualizer_Fault + 1;
        public const int fVC_Fault_Low = fEqualizer_Shutdown + 1;
        public const int fVC_Fault_High = fVC_Fault_Low + 1;
        public const int fSmart_Sensor = fVC_Fault_High + 1;
        public const int fEqualizer_On = fSmart_Sensor + 1;

        /// <summary>
        /// Measurement codes 116 to 131; their names match the float, short and ushort columns of
        /// getDataTable_C2002.
        /// </summary>
        public const int Interface_LS_Voltage = fEqualizer_On + 1;
        public const int Interface_HS_Voltage = Interface_LS_Voltage + 1;
        public const int Ext_LS_Current = Interface_HS_Voltage + 1;
        public const int Ext_HS_Current = Ext_LS_Current + 1;
        public const int Local_LS_Voltage = Ext_HS_Current + 1;
        public const int Local_HS_Voltage = Local_LS_Voltage + 1;
        public const int Remote_LS_Voltage = Local_HS_Voltage + 1;
        public const int Remote_HS_Voltage = Remote_LS_Voltage + 1;
        public const int Output_Current = Remote_HS_Voltage + 1;
        public const int Battery_Temperature_C = Output_Current + 1;
        public const int Battery_Temperature_F = Battery_Temperature_C + 1;
        public const int Heatsink_Temperature_C = Battery_Temperature_F + 1;
        public const int Heatsink_Temperature_F = Heatsink_Temperature_C + 1;
        public const int PCB_Temperature_C = Heatsink_Temperature_F + 1;
        public const int PCB_Temperature_F = PCB_Temperature_C + 1;
        public const int PWM_Percent = PCB_Temperature_F + 1;

        /// <summary>
        /// Status flag codes 132 to 143, matching the last twelve bool columns of the table.
        /// </summary>
        public const int fShut_Down = PWM_Percent + 1;
        public const int fStandby = fShut_Down + 1;
        public const int fSoft_Start = fStandby + 1;
        public const int fIout_Short = fSoft_Start + 1;
        public const int fOver_Heat = fIout_Short + 1;
        public const int fCurrent_Limit = fOver_Heat + 1;
        public const int fSynch_Mode = fCurrent_Limit + 1;
        public const int fRemote_Sense = fSynch_Mode + 1;
        public const int fLS_Voltage_Min = fRemote_Sense + 1;
        public const int fLS_Voltage_Max = fLS_Voltage_Min + 1;
        public const int fHS_Voltage_Min = fLS_Voltage_Max + 1;
        public const int fHS_Voltage_Max = fHS_Voltage_Min + 1;

        /// <summary>
        /// Codes 144 to 146 have no matching column in getDataTable_C2002.
        /// </summary>
        public const int Device_ID = fHS_Voltage_Max + 1;
        public const int Device_Name = Device_ID + 1;
        public const int Software_Version = Device_Name + 1;

        #endregion

        #region Data Table Definition
        /// <summary>
        /// SW Version  2.0.0  2.0.2
        /// </summary>
        public static DataTable getDataTable_C2002()
        {
            // Four message columns (date, time, minutes, count) come first, then one column per
            // label constant from fJSO through fHS_Voltage_Max, named the same and in the same
            // order, 43 in all. Each call builds a fresh table, so callers never share rows.
            DataTable dataTable = new DataTable()
            {
                Columns =
                {
                    {"msgDate",  typeof(DateTime) },
                    {"msgTime", typeof(uint) },
                    {"msgMinutes", typeof(float) },
                    {"msgCount", typeof(uint) },

                    {"fJSO", typeof(bool) },
                    {"fCAN_On_Enabled",  typeof(bool) },
                    {"fExt_Fault_GND",  typeof(bool) },
                    {"fExt_Fault_14" ,  typeof(bool) },
                    {"fExt_Fault_28",  typeof(bool) },
                    {"fOver_Voltage_Fault",  typeof(bool) },
                    {"fUnder_Voltage_Fault",  typeof(bool) },
                    {"fBattery_String_Imbalance",  typeof(bool) },
                    {"fEqualizer_Running" ,  typeof(bool) },
                    {"fEqualizer_Fault" ,  typeof(bool) },
                    {"fEqualizer_Shutdown" ,  typeof(bool) },
                    {"fVC_Fault_Low" ,  typeof(bool) },
                    {"fVC_Fault_High" ,  typeof(bool) },
                    {"fSmart_Sensor" ,  typeof(bool) },
                    {"fEqualizer_On" ,  typeof(bool) },


                    {"Interface_LS_Voltage",  typeof(float) },
                    {"Interface_HS_Voltage",  typeof(float) },
                    {"Ext_LS_Current",  typeof(float) },
                    {"Ext_HS_Current",  typeof(float) },
                    {"Local_LS_Voltage",  typeof(float) },
                    {"Local_HS_Voltage",  typeof(float) },
                    {"Remote_LS_Voltage",  typeof(float) },
                    {"Remote_HS_Voltage",  typeof(float) },
                    {"Output_Current",  typeof(float) },
                    {"Battery_Temperature_C",typeof(short) },
                    {"Battery_Temperature_F",typeof(short) },
                    {"Heatsink_Temperature_C",typeof(short) },
                    {"Heatsink_Temperature_F",typeof(short) },
                    {"PCB_Temperature_C" ,typeof(short) },
                    {"PCB_Temperature_F" ,typeof(short) },
                    {"PWM_Percent",  typeof(ushort) },

                    {"fShut_Down",  typeof(bool) },
                    {"fStandby",  typeof(bool) },
                    {"fSoft_Start",  typeof(bool) },
                    {"fIout_Short",  typeof(bool) },
                    {"fOver_Heat",  typeof(bool) },
                    {"fCurrent_Limit",  typeof(bool) },
                    {"fSynch_Mode",  typeof(bool) },
                    {"fRemote_Sense",  typeof(bool) },
                    {"fLS_Voltage_Min",  typeof(bool) },
                    {"fLS_Voltage_Max",  typeof(bool) },
                    {"fHS_Voltage_Min",  typeof(bool) },
                    {"fHS_Voltage_Max",  typeof(bool) },
                }
            };

            return dataTable;
        }




        #endregion

        #region Extract C2002 Session Data
        /// <summary>
        /// Reads myDF.FullName as a space-separated CAN log; any line holding ';' anywhere is
        /// skipped whole, so a data line carrying a trailing ';' remark is lost too.
        /// </summary>
        public static void extractSessionData(ref ClassDataFile myDF)
        {
            uint lastTime = 0;
            uint iRecNumber = 0;
            string sRecType = string.Empty;
            string sData = string.Empty;
            string sPGN = string.Empty;
            byte sDlc = 0;
            string sCanMsg = string.Empty;

            // One table gathers every accepted message of the file and reaches myDF only after the
            // whole file has been read.
            DataTable dt = getDataTable_C2002();

            try
            {
                string line = string.Empty;
                using (StreamReader logFile = new StreamReader(myDF.FullName))
                {
                    while ((line = logFile.ReadLine()) != null)
                    {
                        // skip all the comments
                        if (line.Contains(";")) { continue; }

                        // The line type is found by substring, so "Rx" must have a space on each
                        // side; lines with neither " Rx " nor " Tx " are ignored.
                        if (line.Contains(" Rx "))
                        {
                            // split the line by whitespace
                            String[] tokens = line.Split(new char[] { ' ' });
                            // Splitting on single spaces keeps empty tokens, so these indexes only
                            // line up when fields are separated by exactly one space, and a line
                            // with fewer than six fields throws into the catch. TryParse turns an
                            // unparsable time or record number into 0 instead of stopping.
                            UInt32.TryParse(tokens[0], out lastTime);
                            UInt32.TryParse(tokens[1], out iRecNumber);
                            sRecType = tokens[2];
                            sData = tokens[3];
                            sPGN = tokens[4];
                            byte.TryParse(tokens[5], out sDlc);
                            sCanMsg = string.Empty;
                            // Every field from the seventh on is rejoined with single spaces into
                            // the payload, e.g. tokens A1, B2, C3 give "A1 B2 C3 " and Trim drops
                            // the final space.
                            for (int i = 6; i < tokens.Count(); i++) { sCanMsg += tokens[i] + " "; }
                            sCanMsg = sCanMsg.Trim();

                            // Received lines from other sources than 1E are passed over.
                            if (sPGN != "1E") { continue; }
                            // The PGN field is hex, e.g. FFD6. Convert.ToUInt32 throws on a non-hex
                            // one, and the catch below then drops the whole table.
                            Translate.translateMessage(Convert.ToUInt32(sData, 16), myDF.Device1E_ID, sCanMsg, iRecNumber, lastTime, dt);

                        }
                        else if (line.Contains(" Tx "))
                        {
                            // split the line by whitespace
                            String[] tokens = line.Split(new char[] { ' ' });
                            // Transmitted lines contribute only their timestamp.
                            UInt32.TryParse(tokens[0], out lastTime);
                        }

                    }
                    logFile.Close();
                    myDF.LogDataTable = dt;
                }
            }
            catch (Exception ex)
            {
                // The method returns nothing, so this dialog is the only sign of failure; the
                // caller cannot tell that LogDataTable was left unset.
                MessageBox.Show("An error occured while attempting to process a C2002 data log file: \r\n" + ex.Message, "Problem Opening Data Log", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
        #region Rebuilding
        /// <summary>
        /// Pass one collects hex byte strings into data, and pass two walks them in groups of ten,
        /// decoding each group into one CSV row.
        /// </summary>
        public static void RebuildInternalData(string myDataFileName)
        {
            int countStart = 0;
            // lineCount starts at 1, so slot 0 stays empty; the decoder never reads it because
            // entry 1 always falls on position 0, which uses no data.
            int lineCount = 1;
            // At most 16255 lines pass the range filter below, at eight entries each 130040, which
            // fits this array.
            string[] data = new string[134760];
            try
            {
                using (StreamReader file = new StreamReader(myDataFileName))
                {
                    string sRecord = string.Empty;
                    while ((sRecord = file.ReadLine()) != null)
                    {
                        if (!sRecord.Contains(";"))
                        {
                            countStart++;
                            if (countStart > Heatsink_Temperature_F && countStart < Heatsink_Temperature_F * Heatsink_Temperature_F)
                            {
                                // Split the strings into data arrays.
                                string[] tempData = sRecord.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);

                                // Fill the data array sequentially with the 8 points from the record.
                                for (int j = 5; j < 13; j++)
                                {
                                    // This split uses any whitespace and drops empty entries.
                                    // Fields 5 to 12 are taken as byte strings, so a line with
                                    // fewer than 13 fields throws and the whole rebuild ends in
                                    // the error dialog.
                                    data[lineCount] = tempData[j].ToString();
                                    lineCount++;
                                }
                            }
                        }
                    }
                    file.Close();
                }

                // The extension is removed and "final.csv" appended, e.g. log.txt becomes
                // logfinal.csv in the same folder.
                using (StreamWriter file2 = new StreamWriter(System.IO.Path.ChangeExtension(myDataFileName, null) + "final.csv"))
                {
                    file2.WriteLine(" Debug Count, Rec Number, LS Volts, HS Volts, Mode, Remote Sense, Current Limit, Out Amps, Duty Cycle, Battery C, Heatsink C, PCB C, Raw Data");
                    // Debug Count reads 1, 11, 21 and so on, because it advances with every entry
                    // rather than every row.
                    countStart = Unknown_Data + 1;
                    int N2KCount = 0;
                    string buildRecord = string.Empty;

                    // N2KCount is entry i's position within its group of ten. With eight entries
                    // per input line, groups do not line up with lines, and a last group of fewer
                    // than ten entries is never written, since only position 9 writes.
                    for (int i = 1; i < lineCount; i++)
                    {
                        switch (N2KCount)
                        {
                            // The byte at position 0 gives no decoded value; it only appears in
                            // the raw column.
                            case 0: // Debug Count
                                {
                                    buildRecord = buildRecord + countStart.ToString() + ",";
                                    break;
                                }
                            case 1: // Rec Number
                                {
                                    // Two-byte values put the later entry first, so data[i-1] "34"
                                    // and data[i] "12" parse as hex 1234 = 4660; position 2 has no
                                    // case because its byte is consumed by position 3.
                                    int x = int.Parse((data[i].ToString() + data[i - 1].ToString()), NumberStyles.HexNumber);
                                    buildRecord = buildRecord + x.ToString() + ",";
                                    break;
                                }
                            case 3: // LS Volts
                                {
                                    // Keeps the low 10 bits and scales by 5/256, rounded to one
                                    // decimal: bytes FF then 03 give 0x03FF = 1023, and 1023 * 5 /
                                    // 256 = 19.98 shows as 20.0.
                                    decimal x = (decimal)((int.Parse((data[i].ToString() + data[i - 1].ToString()), NumberStyles.HexNumber) & 1023) * 5) / 256;
                                    x = Math.Round(x, 1);
                                    buildRecord = buildRecord + x.ToString() + ",";
                                    break;

                                }
                            case 4: // HS Volts and Mode Remote CL
                                {
                                    // Drops the two low bits, keeps 10, and scales by 5/128 with
                                    // two decimals: 0x0FFC >> 2 = 1023, and 1023 * 5 / 128 =
                                    // 39.96.
                                    decimal x = (decimal)((((int.Parse((data[i].ToString() + data[i - 1].ToString()), NumberStyles.HexNumber) >> 2) & 1023) * 5)) / Heatsink_Temperature_F;
                                    x = Math.Round(x, 2);
                                    buildRecord = buildRecord + x.ToString() + ",";
                                    // The three flags come only from the first hex digit of
                                    // data[i], bits 0, 1 and 2 in header order Mode, Remote Sense,
                                    // Current Limit; e.g. "5A" gives digit 5 = binary 101, so 1,
                                    // 0, 1.
                                    int z = int.Parse(data[i].ToString().Remove(1), NumberStyles.HexNumber) & 1;
                                    buildRecord = buildRecord + z.ToString() + ",";
                                    z = (int.Parse(data[i].ToString().Remove(1), NumberStyles.HexNumber) >> 1) & 1;
                                    buildRecord = buildRecord + z.ToString() + ",";
                                    z = (int.Parse(data[i].ToString().Remove(1), NumberStyles.HexNumber) >> 2) & 1;
                                    buildRecord = buildRecord + z.ToString() + ",";
                                    break;
                                }
                            case 5: // Out Amps
                                {
                                    // From here to position 9 each field is a single byte turned
                                    // from hex into decimal with no scaling or sign, e.g. "1F"
                                    // becomes 31.
                                    int x = int.Parse((data[i].ToString()), NumberStyles.HexNumber);
                                    buildRecord = buildRecord + x.ToString() + ",";
                                    break;
                                }
                            case 6: // Duty Cycle
                                {
                                    int x = int.Parse((data[i].ToString()), NumberStyles.HexNumber);
                                    buildRecord = buildRecord + x.ToString() + ",";
                                    break;
                                }
                            case 7: // Battery Temp C
                                {
                                    int x = int.Parse((data[i].ToString()), NumberStyles.HexNumber);
                                    buildRecord = buildRecord + x.ToString() + ",";
                                    break;
                                }
                            case 8: // Heatsink Temp C
                                {
                                    int x = int.Parse((data[i].ToString()), NumberStyles.HexNumber);
                                    buildRecord = buildRecord + x.ToString() + ",";
                                    break;
                                }
                            case 9: // PCB Temp C
                                {
                                    int x = int.Parse((data[i].ToString()), NumberStyles.HexNumber);
                                    buildRecord = buildRecord + x.ToString();
                                    // Ends the row with the group's ten raw entries, oldest first,
                                    // separated by spaces.
                                    file2.WriteLine(buildRecord + ", " + data[i - 9].ToString() + " " + data[i - 8].ToString() + " " + data[i - 7].ToString() + " " + data[i - 6].ToString() + " " + data[i - 5].ToString() + " " + data[i - 4].ToString() + " " + data[i - 3].ToString() + " " + data[i - 2].ToString() + " " + data[i - 1].ToString() + " " + data[i].ToString());
                                    break;
                                }
                        }
                        N2KCount++;
                        // After position 9 the builder is cleared, so the next group starts a new
                        // row.
                        if (N2KCount > 9)
                        {
                            N2KCount = 0;
                            buildRecord = string.Empty;
                        }
                        countStart++;
                    }
                    file2.Close();
                }
                MessageBox.Show("Rebuilding successful!", "File Converted", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
                // A bare catch shows one fixed message for any failure, such as a missing file or
                // bad hex; a failure during writing leaves the CSV holding the rows written so
                // far.
                MessageBox.Show("Error: Unable to rebuild text log file", "Unexpected Conversion Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
