/*
 * Table and file helpers: read and write INI values through the Win32 profile functions, build an
 * empty schema table, drop columns that hold no values, reorder columns for a report, stamp rows
 * with absolute times and merge sparse rows into fuller ones. condenseDataLog is the main
 * pipeline: it calls AddTimeStamp, which needs Msg_Milliseconds and Msg_Time_Stamp, and then
 * merges rows. The column names looked up by name here are the ones in UniversalDataStructure. All
 * members are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace TalraLix
{
    class Utilities
    {
        #region INI file Reader/Writer
        // these two are to read and write to the session INI file
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern int WritePrivateProfileString(string ApplicationName, string KeyName, string StrValue, string FileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern int GetPrivateProfileString(string ApplicationName, string KeyName, string DefaultValue, StringBuilder ReturnString, int nSize, string FileName);

        /// <summary>
        /// Creates the file, section or key as needed; the Win32 return value is discarded, so a
        /// failed write goes unreported.
        /// </summary>
        public static void WriteINIValue(string SectionName, string KeyName, string KeyValue, string FileName)
        {
            WritePrivateProfileString(SectionName, KeyName, KeyValue, FileName);
        }

        /// <summary>
        /// Reads up to 254 characters plus terminator; a missing section or key yields the empty
        /// default, and surrounding whitespace is trimmed.
        /// </summary>
        public static string ReadINIValue(string sectionName, string keyName, string fileName)
        {
            StringBuilder SB = new StringBuilder(255);
            GetPrivateProfileString(sectionName, keyName, "", SB, 255, fileName);
            return SB.ToString().Trim();
        }
        #endregion  // INI file reader/writer

        #region Data Tables
        /// <summary>
        /// Returns a new empty table with no rows; every regulator's values are meant to be
        /// converted into these columns and units.
        /// </summary>
        public static DataTable getJ1939DataTable()
        {
            // this is used to create a data table in which all of the 'fields' in the telegram will be forced to fit into a specific format.  In other words,
            //  not all regulators will always have values for each 'field' nor will they be calculated in the exact same units.  To right all data into a
            //  table, each 'field' will be converted into the same units and forced to fit this table.
            DataTable tbl = new DataTable()
            {
                Columns ={
                    {"msgDate",  typeof(System.DateTime)},
                    {"msgTime",  typeof(System.UInt32)},
                    {"msgMinutes", typeof(System.Single)},
                    {"msgCount", typeof(System.UInt32)},
                    {"Alternator_Limit", typeof(System.Byte)},
                    {"Alternator_Speed", typeof(System.UInt16)},
                    {"Alternator_Speed_Scale", typeof(System.UInt16)},
                    {"Alternator_Temperature_C", typeof(System.Single)},
                    {"Alternator_Temperature_F", typeof(System.Single)},
                    {"Alternator_Voltage_28", typeof(System.Single)},
                    {"Alternator_Voltage_14", typeof(System.Single)},
                    {"Battery_Temperature_C",typeof(System.Int32)},
                    {"Battery_Temperature_F",typeof(System.Int32)},
                    {"Battery2_Temperature_C",typeof(System.Int32)},
                    {"Battery2_Temperature_F",typeof(System.Int32)},
                    {"Battery_Type", typeof(System.String)},
                    {"Battery_Voltage_28", typeof(System.Single)},
                    {"Battery_Voltage_14", typeof(System.Single)},
                    {"Charge_Indicator", typeof(System.String)},
                    {"Device_ID", typeof(System.String)},
                    {"Device_Name",typeof(System.String)},
                    {"Equalizer_Output_Current",typeof(System.UInt16)},
                    {"Hour_Meter", typeof(System.Single)},
                    {"IGN_Voltage", typeof(System.Single)},
                    {"Leader_Follower", typeof(System.Boolean)},
                    {"Leader_Timeout", typeof(System.String)},
                    {"LED_Status", typeof(System.String) },
                    {"Limp_Mode", typeof(System.Boolean)},
                    {"Limp_Mode_Switch",typeof(System.Boolean)},
                    {"Percent_Field", typeof(System.Byte)},
                    {"Percent_Field_Limit",typeof(System.Byte)},
                    {"OVCO_Counter", typeof(System.Single)},
                    {"OVCO_Latch",typeof(System.Boolean)},
                    {"Ramp",typeof(Boolean)},
                    {"Regulator_Temperature_C", typeof(System.Single)},
                    {"Regulator_Temperature_F", typeof(System.Single)},
                    {"Reset_Pin",typeof(System.Boolean)},
                    {"Reset_Other",typeof(System.Boolean)},
                    {"Set_Point", typeof(System.Single)},
                    {"Set_Point_Battery_C", typeof(System.Single)},
                    {"Set_Point_Battery_F", typeof(System.Single)},
                    {"Software_Version", typeof(System.String)},
                    {"Spin", typeof(System.Boolean)},
                    {"Voltage_Selector", typeof(System.Byte)},
                    {"Warning_Light", typeof(System.Boolean)},
                }
            };
            return tbl;
        }

        /// <summary>
        /// Works on a copy, so the table passed in keeps all its columns. A column is kept if any
        /// row has a value whose ToString is non-empty: DBNull and "" count as empty, but 0 becomes
        /// "0" and is kept. A table with no rows loses every column.
        /// </summary>
        public static DataTable RemoveUnusedColumns(DataTable rawDataTable)
        {
            bool foundValue = false;
            using (DataTable tempTable = rawDataTable.Copy())
            {
                for (int count = 0; count < tempTable.Columns.Count; count++)
                {
                    // Let's say 3 columns were barely important to us, yet we got `new data` from the device. This also 
                    // means we have an unwanted column in the table. Check if the field is null as in "" or 0 etc
                    foreach (DataRow datarow in tempTable.Rows)
                    {
                        // Check for "" or 0 or null value fields
                        if (!string.IsNullOrEmpty(datarow[count].ToString())) foundValue = true;
                    }

                    // after the iteration looking for 1 value in a column, if we didn't find fill it will be removed.
                    if (foundValue == false)
                    {
                        // Removing shifts later columns left, so the index is stepped back to test
                        // the column that moved into this slot.
                        tempTable.Columns.Remove(tempTable.Columns[count]);
                        count--;
                    }
                    // reset the foundValue to false
                    foundValue = false;
                }
                tempTable.AcceptChanges();
                return (tempTable);

            }
        }

        /// <summary>
        /// Returns true when the current user's domain name appears in the SafeDomainList resource.
        /// </summary>
        public static bool IsSafeDomain()
        {
            return (TalraLix.Properties.Resources.SafeDomainList.Contains(System.Environment.UserDomainName));
        }

        /// <summary>
        /// Same logic as Util.ScrubFileName: every character the platform rejects in file names is
        /// removed, and the result may be empty.
        /// </summary>
        public static string ScrubFileName(string value)
        {
            StringBuilder sb = new StringBuilder(value);

            foreach (char c in Path.GetInvalidFileNameChars())
                sb.Replace(c.ToString(), "");

            return sb.ToString();
        }

        /// <summary>
        /// Changes myDT in place and returns it. Each SetOrdinal moves one column and shifts the
        /// ones after it right, so doing the moves in ascending order keeps the earlier placements.
        /// Every named column must exist, or the null from Columns[name] throws.
        /// </summary>
        public static DataTable SetOrderForReport01(DataTable myDT)
        {
            // let's force the correct order of the report for 'general.1'
            myDT.Columns["Alt_Volt_28"].SetOrdinal(2);
            myDT.Columns["Alt_Speed"].SetOrdinal(3);
            myDT.Columns["Output"].SetOrdinal(4);
            myDT.Columns["Output_Limit"].SetOrdinal(5);
            myDT.Columns["Alt_Temp_C"].SetOrdinal(6);
            myDT.Columns["Reg_Temp_C"].SetOrdinal(7);
            myDT.Columns["Batt_Temp_C"].SetOrdinal(8);
            myDT.Columns["Batt_Volt_28"].SetOrdinal(9);
            myDT.Columns["Set_Point"].SetOrdinal(10);
            myDT.Columns["Batt_Type"].SetOrdinal(11);
            myDT.Columns["IGN_Voltage"].SetOrdinal(12);
            myDT.Columns["Spin"].SetOrdinal(13);
            myDT.Columns["Soft_Start"].SetOrdinal(14);
            myDT.Columns["OVCO_Latch"].SetOrdinal(15);
            myDT.Columns["Leader"].SetOrdinal(16);
            myDT.Columns["OVCO_Leader"].SetOrdinal(17);
            myDT.Columns["Warning"].SetOrdinal(18);
            return myDT;
        }

        /// <summary>
        /// Sets each row's Msg_Time_Stamp to startTime plus its Msg_Milliseconds offset, in place,
        /// and returns the same table. Without a Msg_Time_Stamp column, nothing changes.
        /// </summary>
        public static DataTable AddTimeStamp(DataTable rawDataTable, DateTime startTime)
        {
            int failCount = 0;
            if (rawDataTable.Columns.Contains("Msg_Time_Stamp"))
            {
                try
                {
                    // The try wraps the whole loop, so an exception from one row, such as a null
                    // offset, stops stamping there; earlier rows keep their stamps and the
                    // exception is swallowed.
                    foreach (DataRow dr in rawDataTable.Rows)
                    {
                        double msgOffset = System.Convert.ToDouble(dr["Msg_Milliseconds"]);
                        DateTime td = startTime.AddMilliseconds(msgOffset);
                        dr["Msg_Time_Stamp"] = td;
                    }
                }
                catch { failCount++; }
            }
            return rawDataTable;
        }

        /// <summary>
        /// Merges runs of consecutive sparse rows into fewer, fuller rows. Columns from
        /// StartingDataColumn on are filled from successive rows until a row has a value where the
        /// current merged row already has one; that row then starts a new merged row. Columns
        /// before StartingDataColumn keep the values of the row that started each merged row. At
        /// least one row is needed, because Rows[0] is read unconditionally.
        /// </summary>
        public static DataTable condenseDataLog(DataTable rawDataTable, DateTime SessionStarted, int StartingDataColumn)
        {

            using (DataTable dt1 = Utilities.AddTimeStamp(rawDataTable, SessionStarted))
            {
                using (DataTable condensed = dt1.Clone())
                {
                    int rowCount = 0;
                    int loopCount = 0;

                    // The first row seeds the first merged row; on the loop's first pass it
                    // collides with itself at its first non-null column and is skipped.
                    condensed.ImportRow(dt1.Rows[0]);

                    foreach (DataRow dr in dt1.Rows)
                    {
                        List<int> merged = new List<int>();
                        // merged records which cells this row filled, so they can be cleared if
                        // the row later collides and is imported whole.
                        for (int index = StartingDataColumn; index < condensed.Columns.Count; index++)
                        {
                            if (dr[index] != System.DBNull.Value)
                            {
                                if (condensed.Rows[rowCount][index] == System.DBNull.Value)
                                {
                                    condensed.Rows[rowCount][index] = dr[index];
                                    merged.Add(index);
                                }
                                else
                                {
                                    // Example: A has column 5 = 1, B has column 6 = 2 and C has
                                    // column 5 = 3. B fills column 6 of A's row; C collides on
                                    // column 5, so any cells C already filled are cleared and C
                                    // becomes the second merged row.
                                    if (loopCount > 0)
                                    {
                                        foreach (int m in merged)
                                            condensed.Rows[rowCount][m] = System.DBNull.Value;
                                        condensed.ImportRow(dr);
                                        rowCount++;
                                    }
                                    // A collision ends the scan for this row either way; on the
                                    // first pass the row is already present, so nothing is
                                    // imported.
                                    break;
                                }
                            }
                        }
                        // loopCount only tells the first pass apart from the rest.
                        loopCount++;
                    }
                    condensed.AcceptChanges();
                    return (condensed);
                }
            }
        }

        #endregion
    }
}
