/*
 * Decodes a text capture of J1939 traffic from one device into rows of a DataTable, and keeps the
 * latest decoded value of each signal in the public last_* fields. TranslateSessionSource reads
 * the file line by line, builds a J1939Message from each received line, and passes messages from
 * source address 0x1E to TranslateJ1939Message, which picks one of four decoders by PGN. Each
 * decoder adds one row to SessionLog, whose columns come from getDataStructure. transSet3 hands
 * its flags byte to transFlagSet1 to fill the switch, fuse and suppression columns. Rows pile up
 * across calls, because the table is created only in the constructor.
 */
using System;
using System.Linq;

using System.IO;
using System.Data;
using System.Windows.Forms;

namespace TalraLix
{
    class ClassN2019
    {
        public DataTable SessionLog;

        public ushort DataLogHeaderLength = 128;
        public ulong DataLogRate = 30000000;
        public ushort DataLogMessages = 16384;

        public ushort DashboardDisplayRate = 200;

        // J1939 Values
        public byte SourceID = 0x1E;
        /// <summary>
        /// TranslateSessionSource does not read SourceID or SourceIDhex and filters on a literal
        /// 0x1E, so changing these fields alone does not change which messages are decoded.
        /// </summary>
        public string SourceIDhex = "1E";
        public byte DeviceID = 0x48;
        public string DeviceIDhex = "48";

        // Device Statuses
        public int ErrorCount;

        /// <summary>
        /// These mirror the most recent decoded values; several decoders reset theirs at the start
        /// of each message, so a field that fails to decode shows its reset value rather than an
        /// older reading.
        /// </summary>
        public uint last_Message_Number = 0;
        public double last_Milliseconds = 0;

        public double last_Device_Temp_C = 255;
        public double last_Device_Temp_F = 255;
        public string last_LED_Status = "n/a";
        public int last_Transient_Count = 0;

        public double last_Resistor_Temp_C = 255;
        public double last_Resistor_Temp_F = 255;

        public double last_Shunt_Current = 2555;
        public double last_Vehicle_Voltage = 255;

        public string last_Software_Version = "n/a";
        public string last_Hardware_Version = "n/a";
        public string last_Bootloader_Version = "n/a";
        public string last_Switch_Position = "n/a";

        public bool last_Suppression_Active = false;
        public bool last_TPD_Temp_Sensor_Fault = false;
        public bool last_Resistor_Temp_Sensor_Fault = false;
        public bool last_Thermal_Protection_Active = false;
        public bool last_TPD_Suppression_Active = false;
        public bool last_Fuse_Open = false;
        public byte last_CPU = 0xff;
        public byte last_Flags = 0xff;
        public int last_Hour_Meter = 0;
        public int last_Reset_Count = 0;

        /// <summary>
        /// SessionLog is built once here and never cleared by this class.
        /// </summary>
        public ClassN2019()
        {
            this.SessionLog = getDataStructure();
        }

        /// <summary>
        /// Returns a new empty table on each call; the column names are the keys the trans* methods
        /// write, so renaming one here needs the same change there.
        /// </summary>
        public DataTable getDataStructure()
        {
            return new DataTable()
            {
                Columns =
                {
                    { "Message_Number",              typeof(uint) },
                    { "Time_Stamp",                  typeof(DateTime)},
                    { "Milliseconds",                typeof(double) },
                    { "Vehicle_Voltage",             typeof(double) },
                    { "Shunt_Current",               typeof(double) },
                    { "Resistor_Temp_C",             typeof(double) },
                    { "Resistor_Temp_F",             typeof(double) },
                    { "Device_Temp_C",               typeof(double) },
                    { "Device_Temp_F",               typeof(double) },
                    { "LED_Status",                  typeof(string) },
                    { "Suppression_Active",          typeof(bool)   },
                    { "Transient_Count",             typeof(int)    },
                    { "Fuse_Open",                   typeof(bool)   },
                    { "Thermal_Protection_Active",   typeof(bool)   },
                    { "CPU",                         typeof(byte)   },
                    { "Flags",                       typeof(byte)   },
                    { "Hour_Meter",                  typeof(int)    },
                    { "Software_Version",            typeof(string) },
                    { "Hardware_Version",            typeof(string) },
                    { "Switch_Position",             typeof(string) },
                    { "TPD_Temp_Sensor_Fault",       typeof(bool)   },
                    { "Resistor_Temp_Sensor_Fault",  typeof(bool)   },
                    { "TPD_Suppression_Active",      typeof(bool)   },
                    { "Reset_Counter",               typeof(int)    }
                }
            };
        }

        // lists the customer session columns
        public string[] listCustomerSessionColumns()
        {
            return new string[] { "Msg_Number", "Msg_Milliseconds", 
                                  "Alt_Speed", "Alt_Temp_C", "Alt_Temp_F", "Alt_Volt_28", 
                                  "Batt_Temp_C", "Batt_Temp_F", "Batt_Volt_28", "Batt_Type",
                                  "Hour_Meter", "LED_Status", 
                                  "Percent_Output", "OVCO_Counter", "OVCO_Latch", 
                                  "Reg_Temp_C", "Reg_Temp_F", 
                                  "Set_Point", "Warning"};
        }

        // this translates the raw data
        public DataTable TranslateSessionSource(string fileName)
        {
            string lineData = string.Empty;

            try 
            {
                // Parses a text capture. Only received (Rx) lines without ';' are decoded. Fields are
                // whitespace-split: 0 is the number, 1 is the time (anything after a '.' is
                // dropped), 2 is the hex ID, 6 is the hex length, and data starts at 7.
                using (StreamReader file = new StreamReader(fileName))
                {
                    while ((lineData = file.ReadLine()) != null)
                    {
                        if(!lineData.Contains(";"))
                        {
                            if (lineData.Contains(" Rx "))
                            {
                                try
                                {
                                    // An empty separator array splits on any whitespace, and
                                    // RemoveEmptyEntries collapses runs of spaces so field
                                    // positions stay fixed.
                                    string[] row = lineData.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                                    J1939Message myJ1939 = new J1939Message();

                                    // A number like "17)" loses its trailing parenthesis and
                                    // parses as 17.
                                    myJ1939.number = Convert.ToUInt32(row[0].TrimEnd(')'));

                                    // A time such as "12345.678" is cut at the '.' to 12345 before
                                    // the decimal parse.
                                    int timestamp = row[1].IndexOf('.');
                                    if (-1 != timestamp)
                                        row[1] = row[1].Substring(0, timestamp);
                                    myJ1939.timeStamp = Convert.ToUInt32(row[1]);

                                    // The ID is read from field 4 as hex and the length from field
                                    // 6 as hex, so a length of "8" reads the eight data fields 7
                                    // to 14.
                                    myJ1939.ID = Convert.ToUInt32(row[4], 16);
                                    myJ1939.dataLength = Convert.ToByte(row[6], 16);

                                    // DATA must be large enough for the length field. A malformed line
                                    // throws, and only that line is skipped.
                                    for (int j = 0; j < myJ1939.dataLength; j++)
                                    {
                                        myJ1939.DATA[j] = Convert.ToByte(row[7 + j], 16);
                                    }
                                    // Messages from any other source are parsed and then discarded
                                    // without adding a row.
                                    if (myJ1939.Src == 0x1E)
                                        this.TranslateJ1939Message(myJ1939, this.SessionLog);
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch
            {
                return this.SessionLog;
            }

            return this.SessionLog;
        }

        /// <summary>
        /// PGNs other than 0xFFE0–0xFFE3 add no row.
        /// </summary>
        public void TranslateJ1939Message(J1939Message msg, DataTable myDT)
        {
            switch (msg.PGN)
            {
                case 0x00ffe0: transSet1(msg, myDT); break;
                case 0x00ffe1: transSet2(msg, myDT); break;
                case 0x00ffe2: transSet3(msg, myDT); break;
                case 0x00ffe3: transSet4(msg, myDT); break;
                default: break;
            }
        }
        // Versions and CPU - Not in Guide
        private void transSet1(J1939Message msg, DataTable myDT)
        {
            DataRow dr = myDT.NewRow();
            // Message number and timestamp are written before decoding, so even a row whose data
            // fail to decode records when it arrived.
            dr["Message_Number"] = last_Message_Number = msg.number;
            dr["Milliseconds"] = last_Milliseconds = msg.timeStamp;
            // Versions and CPU are reset first, so a failed decode leaves "n/a" and 0xFF rather
            // than the previous message's values.
            last_Hardware_Version = "n/a";
            last_Software_Version = "n/a";
            last_CPU = 0xff;

            try
            {
                string hexRAW = BitConverter.ToString(msg.DATA);
                // Offsets 12 and 18 in the "XX-XX-..." text are bytes 4 and 6, so byte 0x21
                // becomes "2.1"; byte 5 is not read here.
                dr["Hardware_Version"] = last_Hardware_Version = hexRAW.Substring(12, 2).Insert(1, ".");
                dr["Software_Version"] = last_Software_Version = hexRAW.Substring(18, 2).Insert(1, ".");
            }
            catch { }

            try
            {
                // Byte 7 times 0.4, truncated by the cast: 200 gives 80 and 255 gives 102.
                byte CPU = (byte)(msg.DATA[7] * 0.4);
                dr["CPU"] = last_CPU = CPU;
            }
            catch { }

            myDT.Rows.Add(dr);
        }
        
        // Temperatures - Not in Guide
        private void transSet2(J1939Message msg, DataTable myDT)
        {
            DataRow dr = myDT.NewRow();
            dr["Message_Number"] = msg.number;
            dr["Milliseconds"] = msg.timeStamp;

            last_Message_Number = msg.number;
            last_Milliseconds = msg.timeStamp;

            try
            {
                // The byte carries a 40 offset, so 0–255 covers −40 to 215 °C; 65 gives 25 °C, and
                // 77 °F after rounding.
                double device_Temp_C = msg.DATA[0] - 40;
                dr["Device_Temp_C"] = device_Temp_C;
                last_Device_Temp_C = device_Temp_C;

                double device_Temp_F = Math.Round((device_Temp_C * 1.8) + 32.0, 0);
                dr["Device_Temp_F"] = device_Temp_F;
                last_Device_Temp_F = device_Temp_F;
            }
            catch { }

            try
            {
                double resistor_Temp_C = msg.DATA[1] - 40;
                dr["Resistor_Temp_C"] = resistor_Temp_C;
                last_Resistor_Temp_C = resistor_Temp_C;

                double resistor_Temp_F = Math.Round((resistor_Temp_C * 1.8) + 32.0, 0);
                dr["Resistor_Temp_F"] = resistor_Temp_F;
                last_Resistor_Temp_F = resistor_Temp_F;
            }
            catch { }

            myDT.Rows.Add(dr);
        }

        // Live Feed
        private void transSet3(J1939Message msg, DataTable myDT)
        {
            DataRow dr = myDT.NewRow();
            dr["Message_Number"] = msg.number;
            dr["Milliseconds"] = msg.timeStamp;

            last_Message_Number = msg.number;
            last_Milliseconds = msg.timeStamp;

            // Reset before decoding, so a value rejected below leaves these placeholders until the
            // next valid message.
            last_Vehicle_Voltage = 255;
            last_Shunt_Current = 65535;
            last_Flags = 0xff;
            last_LED_Status = "n/a";
            last_Transient_Count = 0;
            
            try
            {
                // Little-endian 16-bit count from bytes 0–1 at 0.05 V per count, rounded to 0.1;
                // bytes 0x18, 0x02 give 536 counts, 26.8 V. Values of 200 V or more are not
                // stored.
                double vehicle_Voltage = Math.Round((((msg.DATA[1] << 8) + msg.DATA[0]) * 0.05), 1);
                if(vehicle_Voltage < 200 && vehicle_Voltage >= 0)
                    dr["Vehicle_Voltage"] = last_Vehicle_Voltage = vehicle_Voltage;
            }
            catch { }

            try
            {
                // Bytes 2–3 at 0.05 A per count with a −1600 A offset: 32000 counts give 0 A and 0
                // counts give −1600 A. The second Math.Round trims floating-point noise from the
                // subtraction; readings beyond ±1676 A are left out.
                double shunt_Current = Math.Round((((msg.DATA[3] << 8) + msg.DATA[2]) * 0.05), 1) - 1600;
                if( shunt_Current <= 1676 && shunt_Current >= -1676 )
                    dr["Shunt_Current"] = last_Shunt_Current = Math.Round(shunt_Current, 1);
            }
            catch { }

            try
            {
                // transFlagSet1 runs only after the flags byte is stored, and if it is reached it
                // fills the same row.
                dr["Flags"] = last_Flags = msg.DATA[5];
                transFlagSet1(last_Flags, dr);
            }
            catch { }

            try
            {
                dr["LED_Status"] = msg.DATA[6];
                // Codes 1–4 get a text; any other code keeps "n/a" from the reset above, while the
                // column receives the raw byte.
                switch (msg.DATA[6])
                {
                    case 0x01: last_LED_Status = "Solid Green"; break;
                    case 0x02: last_LED_Status = "Solid Red"; break;
                    case 0x03: last_LED_Status = "Solid Amber"; break;
                    case 0x04: last_LED_Status = "Flashing Amber"; break;
                }
            }
            catch { }

            try
            {
                int transient_Count = msg.DATA[7];
                dr["Transient_Count"] = last_Transient_Count = transient_Count;
            }
            catch { }

            myDT.Rows.Add(dr);
        }

        // Hour Meter - Not in Guide
        private void transSet4(J1939Message msg, DataTable myDT)
        {
            // Hour meter and reset count are reset each message, so a failed decode reports 0.
            DataRow dr = myDT.NewRow();
            dr["Message_Number"] = msg.number;
            dr["Milliseconds"] = msg.timeStamp;

            last_Message_Number = msg.number;
            last_Milliseconds= msg.timeStamp;

            last_Hour_Meter = 0;
            last_Reset_Count = 0;

            try
            {
                int hourMeter = 0;
                int fullHour = (msg.DATA[1] << 8) + msg.DATA[0];
                
                // Raw counts up to 32127 give 0; above that the offset is subtracted, so 32200
                // gives 73.
                if(fullHour > 32127)
                    hourMeter = (ushort)(fullHour - 32127);
                
                dr["Hour_Meter"] = last_Hour_Meter = hourMeter;
            }
            catch { }

            myDT.Rows.Add(dr);
        }

        //Not In Guide
        private void transFlagSet1(byte flags, DataRow myRow)
        {
            // Defaults are written before decoding, so every row gets explicit values even when no
            // bit is set.
            myRow["Switch_Position"] = last_Switch_Position = "n/a";
            myRow["Fuse_Open"] = last_Fuse_Open = false;
            myRow["Suppression_Active"] = last_Suppression_Active = false;

            try
            {
                // Bits 0–1 pick the threshold, with 0 leaving "n/a"; bit 6 means fuse open and bit
                // 7 suppression active. Flags 0xC2 give "Threshold -20A", fuse open and
                // suppression active.
                switch ((byte)(flags & 0x03))
                {
                    case 0x01: myRow["Switch_Position"] = last_Switch_Position = "Threshold -10A"; break;
                    case 0x02: myRow["Switch_Position"] = last_Switch_Position = "Threshold -20A"; break;
                    case 0x03: myRow["Switch_Position"] = last_Switch_Position = "Threshold -30A"; break;
                }

                if (((byte)(flags >> 6) & 0x01) != 0)
                    myRow["Fuse_Open"] = last_Fuse_Open = true;

                if (((byte)(flags >> 7) & 0x01) != 0)
                    myRow["Suppression_Active"] = last_Suppression_Active = true;
            }
            catch { }
        }
    }
}
