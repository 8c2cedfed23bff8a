/*
 * Collects CAN messages and comment lines in memory and writes them as text to a data log file.
 * The constructor makes a log folder under the user's documents folder and builds a nine-column
 * table, one column per field of a log line. InsertDataFileHeader appends the header block and
 * column legend; AddMessage, AddMessageFromSession and AddDataComment add rows; SaveToFile then
 * appends every row to a file. Nothing reaches disk until SaveToFile is called, so the header must
 * be written first for the rows to follow it. Most failures are caught and reported as a false
 * return.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace TalraLix
{
    class VirtualDataLog
    {
        /// <summary>
        /// The setter silently ignores paths that are not an existing directory and keeps the
        /// previous value.
        /// </summary>
        public string LogFilePath
        {
            get { return logFilePath; }
            set { if (Directory.Exists(value)) { logFilePath = value; } }
        }
        private string logFilePath = string.Empty;
        
        
        private DataTable dataLogTable;

        /// <summary>
        /// Failures here only go to the console: if the folder cannot be created, logFilePath stays
        /// empty, and if the table cannot be built, later row methods fail and return false.
        /// </summary>
        public VirtualDataLog()
        {
            try
            {
                string myDocuments = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if(!Directory.Exists( myDocuments + "\\SOLMEDEX Data Logs"))
                {
                    Directory.CreateDirectory(myDocuments + "\\SOLMEDEX Data Logs");
                }
                // The stored path ends in a backslash, so a file name can be appended directly.
                logFilePath = myDocuments + "\\SOLMEDEX Data Logs\\";
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("{0} Error creating SOLMEDEX Data Log directory in MyDocuments: {1}", DateTime.Now.ToString(MyStrings.DTFormat), ex.ToString());
            }
            
            try
            {

                // Columns match the fields of a saved log line: number, time offset, bus, type,
                // ID, reserved, data length and hex data. Received is kept in memory but is not
                // written by SaveToFile.
                dataLogTable = new DataTable();

                dataLogTable.Columns.Add("Number", typeof(uint));
                dataLogTable.Columns.Add("Received", typeof(string));
                dataLogTable.Columns.Add("Milliseconds", typeof(uint));
                dataLogTable.Columns.Add("Bus", typeof(ushort));
                dataLogTable.Columns.Add("Type", typeof(string));
                dataLogTable.Columns.Add("ID", typeof(uint));
                dataLogTable.Columns.Add("Reserved", typeof(string));
                dataLogTable.Columns.Add("DataLength", typeof(ushort));
                dataLogTable.Columns.Add("Data", typeof(string));
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("{0} Error creating data log table: {1}", DateTime.Now.ToString(MyStrings.DTFormat), ex.ToString());
            }
        }

        /// <summary>
        /// Appends, and never overwrites, the comment header, session and adapter details, the file
        /// version, the start time and a column legend to the session's data file. It returns true
        /// when all lines are written, and on any exception logs through the session's error log
        /// and returns false.
        /// </summary>
        public bool InsertDataFileHeader(Session mySession, Adapter myAdapter)
        {
            try
            {
                string baudrate;

                // moved this DatTime out of the using file update method.  This ensures that the same
                //   time is used when calling the Data module which writes the STARTTIME to file
                DateTime startTime = DateTime.Now;

                //set up file for saving the data log
                using (StreamWriter file = new StreamWriter(mySession.userInfo.mSessionDataFile, true))
                {
                    file.WriteLine(";");        
                    file.WriteLine("; " + Assembly.GetExecutingAssembly().GetName().Name);
                    file.WriteLine("; " + Properties.Resources.softwareVersion);
                    file.WriteLine("; " + ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute), false)).Company);
                    file.WriteLine("; Copyright (C) " + startTime.ToString("yyyy"));
                    file.WriteLine("; ");
                    file.WriteLine("; Session: " + mySession.userInfo.mSessionID);
                    file.WriteLine("; ");
                    file.WriteLine("; ");
                    // collected user info
                    file.WriteLine("; Facility: " + mySession.userInfo.mFacility);
                    file.WriteLine("; Vehicle ID: " + mySession.userInfo.mVehicle);
                    file.WriteLine("; Make: " + mySession.userInfo.mMake);
                    file.WriteLine("; Model: " + mySession.userInfo.mModel);
                    file.WriteLine("; Technician: " + mySession.userInfo.mTechnician);
                    file.WriteLine("; Comment: " + mySession.userInfo.mComment);
                    file.WriteLine("; Device Selected: " + mySession.userInfo.mRegLeader);
                    file.WriteLine(";");
                    file.WriteLine(";");

                    file.WriteLine("; Vendor: " + myAdapter.mVendor);
                    file.WriteLine("; Adapter: " + myAdapter.mVersion);
                    // convert Adapter baudrate to a string, remove PCAN_BAUD_ from baudrate
                    baudrate = Main.userInfo.mBaudrate.ToString();
                    // Removes the first 10 characters, which is the length of the prefix just
                    // tested for; this assumes the prefix starts the string.
                    if (baudrate.Contains("PCAN_BAUD_")) { baudrate = baudrate.Remove(0, 10); }
                    file.WriteLine("; Baud Rate: " + baudrate);
                    file.WriteLine(";");
                    file.WriteLine(";");
                    file.WriteLine("; Session started: " + mySession.userInfo.mStartTime.ToString("MM/dd/yy hh:mm:ss.fff tt "));
                    file.WriteLine(";");
                    file.WriteLine(";");

                    file.WriteLine("; ---------------------------------------------------------------");
                    file.WriteLine(";$FILEVERSION=1.3");
                    // Standard time offset is .0000000001 days
                    //   Adding one digit will increase skew by 8.64 Seconds per day(or .36 hours per day)
                    //   Every additional digit will increase skew by 10x
                    file.WriteLine(";$STARTTIME=" + Util.DateTime2PCAN(startTime).ToString("F10", CultureInfo.InvariantCulture));
                    // The start time is written with ten decimals in invariant culture so the
                    // decimal separator is always a dot whatever the machine's locale.
                    file.WriteLine(";");
                    file.WriteLine("; ---------------------------------------------------------------");
                    file.WriteLine(";   Message Number");
                    file.WriteLine(";   |         Time Offset (ms)");
                    file.WriteLine(";   |         |       Bus");
                    file.WriteLine(";   |         |       |    Type");
                    file.WriteLine(";   |         |       |    |       ID (hex)");
                    file.WriteLine(";   |         |       |    |       |    Reserved");
                    file.WriteLine(";   |         |       |    |       |    |   Data Length Code");
                    file.WriteLine(";   |         |       |    |       |    |   |    Data Bytes (hex) ...");
                    file.WriteLine(";   |         |       |    |       |    |   |    |");
                    file.WriteLine(";   |         |       |    |       |    |   |    |");
                    // The legend and separator row line up with the field widths that SaveToFile
                    // pads to.
                    file.WriteLine(";---+-- ------+------ +- --+-- ----+--- +- -+-- -+ -- -- -- -- -- -- --");
                }

                return true;
            }
            catch (Exception ex)
            {
                mySession.mErrorLog.logError("Unable to create a Data Log file in Documents folder.",
                                       "Error creating SOLMEDEX Data Log directory in MyDocuments.\n    " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Errors are only written to the console, and false is returned.
        /// </summary>
        public bool AddMessage (J1939Message msg)
        {
            try
            {
                // Builds one row from the message; the hex data string has two uppercase digits
                // and a trailing space per byte, so bytes 0x01 and 0xAB give "01 AB ". Only the
                // first dataLength bytes are used.
                DataRow row = dataLogTable.NewRow();
                row["Number"] = msg.number;
                row["Received"] = msg.received.ToString(MyStrings.DTFormat);
                row["Milliseconds"] = msg.Milliseconds;
                row["Bus"] = msg.bus;
                // The enum value is used as an index into mTypeAsString, so each CAN_MsgType value
                // needs a matching entry.
                row["Type"] = J1939Message.mTypeAsString[(int)msg.Type];
                row["ID"] = msg.ID;
                row["Reserved"] = "0xFF";    // Always 0xFF for Field Diagnostic Device
                row["DataLength"] = msg.dataLength;
                string HexA = string.Empty;
                for (int i = 0; i < msg.dataLength; i++)
                {
                    HexA += string.Format("{0:X2} ", msg.DATA[i]);
                }
                row["Data"] = HexA;

                dataLogTable.Rows.Add(row);
                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("{0} Error VirtualDataLog.AddMessage(): {1}", DateTime.Now.ToString(MyStrings.DTFormat), ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Copies the session's last received message fields into a new J1939Message so it can be
        /// logged through AddMessage.
        /// </summary>
        public void AddMessageFromSession(Session mySession)
        {
            // this is rather tedious having to convert from the raw PCAN structure of the last message to a J1939Message structure, but is needed
            //   for the CAN log function which takes a msg input.

            J1939Message msg = new J1939Message
            {
                number = mySession.lastMSGCount,
                received = DateTime.Now,
                Milliseconds = mySession.lastMSGTime,
                bus = mySession.lastMSGBus
            };
            // Messages with this one PGN are tagged DL; all others are logged as Rx.
            if (mySession.lastMSGPGN == 65484) { msg.Type = CAN_MsgType.DL; }
            else { msg.Type = CAN_MsgType.Rx; }
            msg.ID = mySession.lastMSGID;
            msg.dataLength = mySession.lastMSGDataLength;

            // msg.DATA is indexed directly, so it must already hold at least lastMSGDataLength
            // elements.
            for (uint i = 0; i < msg.dataLength; i++)
            {
                msg.DATA[i] = mySession.lastMSGData[i];
            }

            // The bool result is discarded, so a failed insert here is visible only on the
            // console.
            AddMessage(msg);
        }

        /// <summary>
        /// Adds a comment row; Received is left null, and ID, DataLength and Reserved get neutral
        /// values so that SaveToFile can still read ID as uint for other paths. SaveToFile
        /// recognises these rows by their "CM" type. Returns false and writes to the console if the
        /// row cannot be added.
        /// </summary>
        public bool AddDataComment(uint number, uint milliseconds, ushort bus, string comment)
        {
            try
            {
                DataRow row = dataLogTable.NewRow();
                row["Number"] = number;
                row["Milliseconds"] = milliseconds;
                row["Bus"] = bus;
                // The type is "CM" and the comment text is kept in the Data column.
                row["Type"] = "CM";
                row["Data"] = comment;
                row["ID"] = 0;
                row["Reserved"] = "";
                row["DataLength"] = 0;
                dataLogTable.Rows.Add(row);

                return true;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("{0} Error creating data comment: {1}", DateTime.Now.ToString(MyStrings.DTFormat), ex.ToString());
                return false;
            }
        }
        /// <summary>
        /// Places the comment at the same number, time offset and bus as the given message.
        /// </summary>
        public bool AddDataComment(J1939Message msg, string comment)
        {
            return (AddDataComment(msg.number, msg.Milliseconds, msg.bus, comment));
        }

        /// <summary>
        /// Appends every row in the table to fileName and returns true, or false after a console
        /// message on any exception. The table is not cleared, so a second call appends the same
        /// rows again.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            try
            {
                using (StreamWriter file = new StreamWriter(fileName, true))
                {
                    foreach (DataRow row in dataLogTable.Rows)
                    {
                        // Comment rows start with ";" like the header lines and always show "1" in
                        // the bus position instead of the Bus column. Their number is padded to 5
                        // characters, so with the ";" the line keeps the same width as the
                        // 6-character number of message lines.
                        if (row.Field<string>("Type") == "CM")
                        {
                            file.WriteLine(";" + row["Number"].ToString().PadLeft(5) + ") " + row["Milliseconds"].ToString().PadLeft(13) + " 1" + "  " +
                                                   row["Type"].ToString().PadRight(5) + " " + row["Data"]);
                        }
                        else
                        {
                            // convert ID from decimal to hex string - should die if row["ID"] is Null
                            string HexValue = string.Format("{0:X8}", row.Field<uint>("ID"));

                            // concatenate each member of the row as determined by PCAN log function
                            string line = row["Number"].ToString().PadLeft(6) + ") ";
                            // Fields are padded to fixed widths: time offset right-aligned in 13,
                            // type left-aligned in 5 and the ID as 8 hex digits (255 gives
                            // "000000FF"). The Reserved column is not written; a fixed "-" takes
                            // its place.
                            line = line + row["Milliseconds"].ToString().PadLeft(13) + " ";
                            line = line + string.Format("{0}  ", row["Bus"]);
                            line = line + row["Type"].ToString().PadRight(5) + " ";
                            line = line + HexValue.PadLeft(8) + " -  ";
                            line = line + row["DataLength"].ToString().PadRight(4) + " ";
                            line = line + row["Data"];
                            file.WriteLine(line);
                        }
                    }
                    // The explicit flush runs before the return; the using block also flushes and
                    // closes the writer on exit.
                    file.Flush();
                    return true;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("{0} Error saving data log table to file: {1}", DateTime.Now.ToString(MyStrings.DTFormat), ex.ToString());
                return false;
            }
        }

    }
}
