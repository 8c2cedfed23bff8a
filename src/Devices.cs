/*
 * Loads DDT.csv once, through the static initializer of mTable, into a seven-column DataTable of
 * name, device ID, four J1939 source addresses and a DLRA byte, and logs rejected rows and load
 * failures to DDT.log. The static lookups then scan mTable in row order by device ID or by name
 * and return the first match, or a default such as an empty string, 0, false or -1 when nothing
 * matches. findRowByDeviceID searches whatever table it is given, as long as column 1 holds UInt32
 * values. writeDataTableToFile writes a table out as comma-and-space separated lines. Both file
 * names are relative, so they resolve against the process's current directory.
 */
using System;
using System.IO;
using System.Data;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Linq;

namespace TalraLix
{
    class Devices
    {
        /// <summary>
        /// These must stay declared above mTable: static field initializers run in textual order,
        /// and initDevices reads both names while mTable is being initialized.
        /// </summary>
        private static readonly string fileName = "DDT.csv";
        private static readonly string logFileName = "DDT.log";

        /// <summary>
        /// Expected number of comma-separated fields per line, the same as the seven columns
        /// initDevices builds. A data row with any other count is skipped.
        /// </summary>
        public static int maxTableColumns = 7;

        public Devices()
        {
         
        }


        /// <summary>
        /// The compiler fills the three optional parameters at each call site, so a bare LogInfo()
        /// call sends the calling member, its source file and its line to the Trace listeners.
        /// </summary>
        static void LogInfo([CallerMemberName] string memberName = "",
            [CallerFilePath] string sourceFilePath = "",
            [CallerLineNumber] int sourceLineNumber = 0)
        {
            Trace.WriteLine("Method name: " + memberName);
            Trace.WriteLine("FilePath: " + sourceFilePath);
            Trace.WriteLine("LineNumber: " + sourceLineNumber);
        }

        /// <summary>
        /// Opens DDT.log, appends one entry and closes it again on every call. The line break is
        /// written before the text, so each entry starts on a new line and the file never ends with
        /// a newline.
        /// </summary>
        private static void LogWrite(string msgLog)
        {
            try
            {
                using (var logFile = File.AppendText(logFileName))
                {
                    logFile.Write("\r\n{0}: {1}", DateTime.Now.ToString(MyStrings.DTFormat), msgLog);
                }
            }

            catch (Exception ex)
            {
                // A logging failure is printed to the console and traced instead of being
                // rethrown, so loading carries on.
                Console.WriteLine("Exception: {0}", ex.Message);
                LogInfo();
            }
        }

        // Prepare to make the strings from DDT.csv files and put them into a row and col as a table
        private static DataTable initDevices()
        {
            //initalize a table
            DataTable mDDTTable = new DataTable();
            // Column order matters to the lookups: they read index 0 as the name, 1 as the device
            // ID and 2 to 5 as SA1 to SA4.
            mDDTTable.Columns.Add("Name", typeof(string));
            mDDTTable.Columns.Add("DeviceID", typeof(uint));
            mDDTTable.Columns.Add("SA1", typeof(byte));
            mDDTTable.Columns.Add("SA2", typeof(byte));
            mDDTTable.Columns.Add("SA3", typeof(byte));
            mDDTTable.Columns.Add("SA4", typeof(byte));
            mDDTTable.Columns.Add("DLRA", typeof(byte));

            // Any exception not caught inside the loop ends the whole load at the catch below.
            // This includes a missing file, an unparsable device ID or an SA2 to DLRA value that
            // is not a number or exceeds a byte. The rows added before the failure stay in the
            // table.
            try
            {
                //to open the mySet and read the lines one by one.
                using (StreamReader sr = File.OpenText(fileName))
                {
                    // firstLine makes the first line the header. abandon ends the loop when that
                    // header does not match.
                    bool firstLine = true;
                    bool abandon = false;
                    string inputLine;
                    while (abandon == false)
                    {
                        //  Read #1 line to line variable.
                        //readline meaning: Reads a line of characters from the current stream and returns the data as a string
                        inputLine = sr.ReadLine();
                        // ReadLine returns null at the end of the file, which is the loop's normal
                        // exit.
                        if (inputLine == null)
                        {
                            break;
                        }
                        if (firstLine == true)
                        {
                            firstLine = false;

                            // Only the whole line is trimmed, not each field. A header such as
                            // "Name, DeviceID" therefore yields " DEVICEID" and fails the name
                            // check below, while upper-casing lets "name,deviceid" pass.
                            string firstLineUC = inputLine.Trim().ToUpper();
                            //assign mySet variable to break the words into an array by comma.
                            string[] mySetFull = firstLineUC.Split(",".ToCharArray());
                            // A wrong field count is only logged here. With fewer than seven
                            // fields the name check can index past the array and throw, which
                            // aborts the load through the outer catch. With more than seven fields
                            // and the right first seven names, loading goes on, but every data row
                            // of that length is then skipped.
                            if (maxTableColumns != mySetFull.Count())
                            {
                                firstLineUC = "Invalid DDT file format. Expected " + Convert.ToString(maxTableColumns)
                                            + " columns, but file has " + Convert.ToString(mySetFull.Count()) + " columns !";
                                LogWrite(firstLineUC);
                            }

                            // Always checking first row if input header information is match with expected.
                            if ((mySetFull[0] != "NAME") || (mySetFull[1] != "DEVICEID") || (mySetFull[2] != "SA1")
                                || (mySetFull[3] != "SA2") || (mySetFull[4] != "SA3") || (mySetFull[5] != "SA4")
                                || (mySetFull[6] != "DLRA"))
                            {
                                // Any mismatch in the seven names stops reading before any data
                                // row is added, so the method returns an empty table.
                                LogWrite("Invalid DDT file format. Rest of file is aborted !");
                                abandon = true;
                            }
                        }
                        else
                        {

                            //Until this point the header is correct in DDT csv file

                            //Assigning mySetFull variable to break the words into an array by comma.
                            string[] mySetFull = inputLine.Split(",".ToCharArray());

                            // Rows whose field count is not exactly seven are dropped without a
                            // log entry. Splitting is on bare commas, so a name that contains a
                            // comma shifts every field.
                            if (maxTableColumns == mySetFull.Count())
                            {
                                // The trimmed name is what is stored in the table, in its original
                                // case.
                                mySetFull[0] = mySetFull[0].Trim();

                                //making the "mySetFull[0]" to uppercase.
                                string mySetFull0UC = mySetFull[0].ToUpper();
                                // Only names that start with C, N or A in either case are
                                // accepted. For example, "n12" passes and is stored as "n12",
                                // while "X12" drops the row.
                                if (!mySetFull0UC.StartsWith("C") && !mySetFull0UC.StartsWith("N") && !mySetFull0UC.StartsWith("A"))
                                {
                                    LogWrite("Invalid device name - the whole input row is ignored !");
                                }
                                else
                                {
                                    // Here we know Name is OK

                                    inputLine = mySetFull[1].ToUpper().Trim();
                                    // Each numeric field is trimmed and upper-cased, then parsed
                                    // as hex if it starts with 0X and as decimal otherwise.
                                    // Convert accepts the prefix in base 16, so "0x1A" and "26"
                                    // both give 26.
                                    int myBase;
                                    if (inputLine.StartsWith("0X"))
                                    {
                                        myBase = 16;
                                    }
                                    else
                                    {
                                        myBase = 10;
                                    }

                                    // This parse is outside the SA1 try, so an empty or unparsable
                                    // device ID throws to the outer catch and ends the whole load,
                                    // not just this row.
                                    UInt32 deviceId = (UInt32)Convert.ToUInt32(inputLine, myBase);
                                    inputLine = mySetFull[2].ToUpper().Trim();
                                    if (inputLine.StartsWith("0X"))
                                    {
                                        myBase = 16;
                                    }
                                    else
                                    {
                                        myBase = 10;
                                    }

                                    // SA1 is mandatory: an empty field drops the row with a log
                                    // entry.
                                    if (inputLine.Length == 0)
                                    {

                                        LogWrite("Empty J1939 Source Address #1. The whole input row is ignored !");                        
                                    }
                                    else // SA exists in DDT.csv
                                    {
                                        byte sourceAddress;
                                        // A bad SA1 is caught here, and only its row is skipped,
                                        // without a log entry. A value too large for a byte, such
                                        // as "0x100", ends up here too.
                                        try
                                        {
                                            sourceAddress = Convert.ToByte(inputLine, myBase);
                                            // SA1 must be 1 to 254. For example, "0xFE" (254)
                                            // passes, while "0" and "255" are logged and the row
                                            // is dropped.
                                            if ((sourceAddress <= 0) || (sourceAddress >= 255))
                                            {
                                                LogWrite("Invalid J1939 Source Address #1. The whole input row is ignored !");
                                                continue;
                                            }
                                        }
                                        catch
                                        {
                                            continue;
                                        }

                                        // SA2 to SA4 are optional. An empty field or 255 becomes 0
                                        // with a log entry, while 0 and any other byte value are
                                        // kept as given. A parse failure in these three is not
                                        // caught here and ends the whole load.
                                        byte sourceAddress2;
                                        inputLine = mySetFull[3].ToUpper().Trim();
                                        if (inputLine.StartsWith("0X"))
                                        {
                                            myBase = 16;
                                        }
                                        else
                                        {
                                            myBase = 10;
                                        }
                                        if (inputLine.Length == 0)
                                        {
                                            sourceAddress2 = 0;
                                            LogWrite("Empty J1939 Source Address #2. Assigned default value of 0 !");
                                        }
                                        else
                                        {
                                            sourceAddress2 = Convert.ToByte(inputLine, myBase);
                                            if (sourceAddress2 == 255)
                                            {
                                                sourceAddress2 = 0;
                                                LogWrite("Invalid J1939 Source Address #2. Assigned default value of 0 !");
                                            }
                                        }

                                        byte sourceAddress3;
                                        inputLine = mySetFull[4].ToUpper().Trim();
                                        if (inputLine.StartsWith("0X"))
                                        {
                                            myBase = 16;
                                        }
                                        else
                                        {
                                            myBase = 10;
                                        }
                                        if (inputLine.Length == 0)
                                        {
                                            sourceAddress3 = 0;
                                            LogWrite("Empty J1939 Source Address #3. Assigned default value of 0 !");
                                        }
                                        else
                                        {
                                            sourceAddress3 = Convert.ToByte(inputLine, myBase);
                                            if (sourceAddress3 == 255)
                                            {
                                                sourceAddress3 = 0;
                                                LogWrite("Invalid J1939 Source Address #3. Assigned default value of 0 !");
                                            }
                                        }

                                        byte sourceAddress4;
                                        inputLine = mySetFull[5].ToUpper().Trim();
                                        if (inputLine.StartsWith("0X"))
                                        {
                                            myBase = 16;
                                        }
                                        else
                                        {
                                            myBase = 10;
                                        }
                                        if (inputLine.Length == 0)
                                        {
                                            sourceAddress4 = 0;
                                            LogWrite("Empty J1939 Source Address #4. Assigned default value of 0 !");
                                        }
                                        else
                                        {
                                            sourceAddress4 = Convert.ToByte(inputLine, myBase);
                                            if (sourceAddress4 == 255)
                                            {
                                                sourceAddress4 = 0;
                                                LogWrite("Invalid J1939 Source Address #4. Assigned default value of 0 !");
                                            }
                                        }

                                        inputLine = mySetFull[6].ToUpper().Trim();
                                        if (inputLine.StartsWith("0X"))
                                        {
                                            myBase = 16;
                                        }
                                        else
                                        {
                                            myBase = 10;
                                        }
                                        // DLRA is parsed with no empty check, so an empty field
                                        // throws and ends the load rather than dropping only this
                                        // row.
                                        byte requestAddress = Convert.ToByte(inputLine, myBase);
                                        // DLRA must be 1 to 254, or the row is dropped. Otherwise
                                        // the row is added, even when its device ID is already in
                                        // the table. The lookups below then only ever return the
                                        // first such row.
                                        if ((requestAddress <= 0) || (requestAddress >= 255))
                                        {
                                            LogWrite("Invalid J1939 DataLog request source address. The whole input row is ignored !");
                                        }
                                        else
                                        {
                                            // Add a record to the table
                                            mDDTTable.Rows.Add(new object[] { mySetFull[0], deviceId, sourceAddress, sourceAddress2, sourceAddress3, sourceAddress4, requestAddress });
                                        }

                                    }
                                }


                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure goes to the console and to DDT.log, and the rows added before it
                // remain.
                Console.WriteLine("{0}", ex.Message);
                LogWrite("DDT file load ended early. Rest of file is aborted ! " + ex.Message);
            }

            // A missing file or a rejected header yields an empty table with all seven columns,
            // not null.
            return mDDTTable;
        }

        // Check DeviceID
        public static DataRow findRowByDeviceID(DataTable table, UInt32 deviceId)
        {
            // Returns the first row whose column 1 equals deviceId, or null when none does.
            // Field<UInt32> throws if that column does not hold UInt32 values.
            DataRow my_row = null;

            foreach (DataRow row in table.Rows)
            {

                if (row.Field<UInt32>(1) == deviceId)
                {
                    my_row = row;
                    break;
                }
            }

            return my_row;
        }

        public static string findDeviceName(UInt32 deviceId)
        {

            // Returns the stored name of the first row with this ID, trimmed and in its file case,
            // or an empty string when mTable has no such row.
            string mDeviceName = "";

            foreach (DataRow row in mTable.Rows)
            {

                if (row.Field<UInt32>(1) == deviceId) // DEVICEID
                {
                    mDeviceName = row.Field<string>(0); // Name
                    break;
                }
            }

            return mDeviceName;
        }

        public static byte findJ1939SAbyDeviceID(UInt32 deviceId, UInt32 whichOneAddr)
        {
            // Returns 0 when the ID is not found, which is also the value an empty SA2 to SA4 is
            // stored as.
            byte mJ1939SA = 0;

            foreach (DataRow row in mTable.Rows)
            {

                if (row.Field<UInt32>(1) == deviceId) // DEVICEID
                {
                    // Only the low two bits of whichOneAddr pick the column, from 2 to 5, which is
                    // SA1 to SA4. For example, 5 (binary 101) masks to 1 and reads SA2 at column
                    // 3.
                    int column = (0b00000011 & (int)whichOneAddr) + 2;
                    mJ1939SA = row.Field<byte>(column); // J1939 source address
                    break;
                }
            }

            return mJ1939SA;

        }

        public static UInt32 findDeviceID(string deviceName)
        {
            UInt32 mDeviceID = 0;

            // An empty name returns 0 without scanning. A null name throws on the Length check.
            if (deviceName.Length <= 0)
            {
                return (UInt32)0;
            }

            string token = deviceName;
            // A single trailing upper-case A to D is cut off before matching, so "N12B" looks up
            // "N12", while "N12b" is looked up as it is.
            char theChar = token[token.Length - 1];
            if ((theChar >= 'A') && (theChar <= 'D'))
            {
                token = token.Substring(0, token.Length - 1);
            }

            foreach (DataRow row in mTable.Rows)
            {

                // The match is exact and case-sensitive against the stored name. The method
                // returns 0 both when nothing matches and when the matching row's ID is 0.
                if (row.Field<String>(0) == token) // Name
                {
                    mDeviceID = row.Field<UInt32>(1); // DEVICEID
                    break;
                }
            }

            return mDeviceID;
        }

        public static bool containsDeviceID(UInt32 deviceId)
        {
            // A linear scan of mTable that stops at the first row with this ID.
            bool found = false;

            foreach (var row in mTable.Rows)
            {

                if (((DataRow)row).Field<UInt32>(1) == deviceId)
                {
                    found = true;
                    break;
                }
            }

            return found;
        }

        public static bool containsDeviceID(UInt32 deviceId, DataRow wholeRow)
        {
            // The same scan as the overload above; the caller learns the result from the returned
            // bool.
            bool found = false;

            foreach (DataRow thisrow in mTable.Rows)
            {

                if (thisrow.Field<UInt32>(1) == deviceId)
                {
                    wholeRow = thisrow;
                    found = true;
                    break;
                }
            }

            return found;
        }

        public static int rowIndexOfThisDeviceID(UInt32 deviceId)
        {
            bool found = false;
            int rowIndex = -1; //default value - 

            // Native DataTable/DataRow does not have indexOf(), or find() for whole DataRow, or find this DataRow and return value of its Name column.

            for (rowIndex = 0; rowIndex < mTable.Rows.Count; rowIndex++)
            {

                if ((mTable.Rows[rowIndex].Field<UInt32>(1) == deviceId))
                {
                    found = true;
                    break;
                }
            }

            // On a miss the loop leaves rowIndex equal to Rows.Count, so it is reset to -1, the
            // same not-found value DevicePgnInfo uses for mDevicesRowIndex. On a hit it is the
            // zero-based position of the first matching row.
            if (found == false)
            {
                rowIndex = -1;
            }

            return rowIndex;
        }

        public static void writeDataTableToFile(DataTable table, string fileName)
        {
            // File.CreateText replaces any existing file. Each row becomes one line with no header
            // line, and values appear in their ToString form. For example, a row might read "N12,
            // 4660, 1, 0, 0, 0, 2", with IDs in decimal even if the source file had them in hex.
            using (StreamWriter sw = File.CreateText(fileName))
            {
                // Write all input row to text OutputFile row by row line by line
                foreach (DataRow row in table.Rows)
                {

                    string myLine = "";
                    int cols = table.Columns.Count;

                    // For all columns in each line, where col index 0 is a Name string and col idex 1 is Device Id.
                    foreach (DataColumn col in table.Columns)
                    {

                        // The column's position is used to leave the separator off after the last
                        // column.
                        int myIndex = table.Columns.IndexOf(col); // col index showing Name or Device ID.

                        myLine += row[col].ToString();

                        if ((myIndex + 1) != cols)
                        {
                            myLine += ", "; // We put a comma space between the columns
                        }

                    }

                    sw.WriteLine(myLine);

                }

            }
        }

        /// <summary>
        /// The static initializer runs initDevices once, before the class's static members are
        /// first used, and every lookup reads this table afterwards. It has to remain below
        /// fileName and logFileName, which would still be null if it ran first.
        /// </summary>
        public static DataTable mTable = initDevices();

    }
}
