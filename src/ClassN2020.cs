using System;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data;
using System.IO;
using System.IO.Ports;

namespace TalraLix
{
    class ClassN2020
    {
        // Data related to each data log session
        // These are used to display related details on the dashboard
        // and to help with navigation within the data grid
        public DataTable SessionLog;
        /// <summary>
        /// The numeric and hex forms of each identifier must be kept in step: 30 is 0x1E and 80 is
        /// 0x50.
        /// </summary>
        public byte SourceID = 30;
        public string SourceIDhex = "1E";
        public byte DeviceID = 80;
        public string DeviceIDhex = "50";
        // Last message data from example session
        public uint last_Message_Number = 0;
        public uint last_Milliseconds = 0;
        /// <summary>
        /// These start values act as "not yet read" markers for the dashboard until a message
        /// replaces them.
        /// </summary>
        public double last_Shunt_Current = 2555.0;
        public double last_Resistor_Temp_C = 255.0;
        public double last_Resistor_Temp_F = 255.0;
        public double last_Device_Temp_C = 255.0;
        public double last_Device_Temp_F = 255.0;
        public string last_LED_Status = "n/a";
        public int last_Transient_Count = 0;
        public bool last_TPD_Temp_Sensor_Fault = false;
        public bool last_Resistor_Temp_Sensor_Fault = false;
        public bool last_Thermal_Protection_Active = false;
        public bool last_Fuse_Open = false;
        public bool last_TPD_Suppression_Active = false;
        public byte last_CPU = 255;
        public byte last_Flags = 255;
        public int last_Hour_Meter = 0;    // action set
        public int last_Reset_Counter = 0; // action set
        public string last_Switch_Position = "n/a";
        public double last_Vehicle_Voltage = 255.0;
        public string last_Software_Version = "n/a";
        public string last_Hardware_Version = "n/a";
        public string last_Bootloader_Version = "n/a";

        //  Create the DataTable for the session
        public ClassN2020()
        {
            // Every instance starts with an empty table built from the fixed column set.
            SessionLog = getDataStructure();

        } // end ClassN2020


        /**************************************************************************
        *  Format the data capture table to be a copy of Customer Session Log
        ***************************************************************************/
        public DataTable getDataStructure()
        {          
            // DataTable Columns
            DataTable myDT = new DataTable
            {
                Columns =
                {
                    {"Message_Number", typeof(UInt64)},
                    {"Time_Stamp", typeof(DateTime)},          //  applying Milliseconds to this causes regression in GetSecondsCompleted()
                    {"Milliseconds", typeof(double)},
                    {"Vehicle_Voltage", typeof(double)},
                    {"Shunt_Current", typeof(double)},
                    {"Resistor_Temp_C", typeof(double)},
                    {"Resistor_Temp_F", typeof(double)},
                    {"Device_Temp_C", typeof(double)},
                    {"Device_Temp_F", typeof(double)},
                    {"LED_Status", typeof(string)},
                    {"Transient_Count", typeof(int)},
                    {"Fuse_Open", typeof(bool)},
                    {"Thermal_Protection_Active", typeof(bool)},
                    {"CPU", typeof(byte)}, // Reported value is multiplied by 0.4
                    // Flags
                    {"Flags", typeof(byte)},
                    {"Hour_Meter", typeof(int)},
                    {"Software_Version", typeof(string)},
                    {"Hardware_Version", typeof(string)},
                    // Flag-derived values (is there a way to derive these on the fly?)
                    {"Switch_Position", typeof(string)},
                    {"TPD_Temp_Sensor_Fault", typeof(bool) },
                    {"Resistor_Temp_Sensor_Fault", typeof(bool) },
                    {"TPD_Suppression_Active", typeof(bool) },
                    // Reset counter
                    {"Reset_Counter", typeof(int)},
                }
            }; // end myDT
            
            // Columns left unset in a row stay DBNull, since each message type fills only its own
            // columns.
            return myDT;
        } // end getDataStructure()


        /***************************************************************************
        * Return the column names of a Customer Session Log
        ****************************************************************************/
        public string[] listCustomerSessionColumns()
        {

            // These names differ from the columns of getDataStructure and are only returned, not
            // used to build a table.
            string[] myColumns = {
            "Msg_Number", // Process as a long integer (UInt64)
            "Msg_Milliseconds",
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
            "Percent_Output",
            "OVCO_Counter",
            "OVCO_Latch",
            "Reg_Temp_C",
            "Reg_Temp_F",
            "Set_Point",
            "Warning"
            };

            return myColumns;

        } // end listCustomerSessionColumns()


        /************************************************
         * Read the text
         ************************************************/
        public DataTable TranslateSessionSource(String fileName)
        {
            // Any failure opening or reading the file ends parsing quietly and returns the rows
            // gathered so far.
            try
            {
                // Get data values
                String line = string.Empty;
                using (StreamReader srCAM = new StreamReader(fileName))
                {

                    while ((line = srCAM.ReadLine()) != null)
                    {
                        // No guarantee this header was included in the original file, remove it if it shows (it's useless, no DATA elements)
                        if (!line.Contains(";") && line.Contains(" Rx "))
                        {
                            try
                            {
                                // Splitting on an empty separator array splits on any whitespace, and
                                // RemoveEmptyEntries collapses runs of spaces so field indexes stay
                                // fixed.
                                string[] values = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);

                                J1939Message tmpMsg = new J1939Message();


                                // Convert strings to int/uint values, specify hex or decimal, when appropriate
                                // For a shown value of 00000074)  , convert to uint32_t 74 -- remove trailing parentheses, TryParse isn't watching?
                                values[0] = values[0].TrimEnd(')');
                                // The first field is the running message number; any trailing ')' is
                                // trimmed first so Convert.ToUInt32 accepts it, e.g. "00000074)"
                                // becomes 74.
                                tmpMsg.number = System.Convert.ToUInt32(values[0]);

                                //  Convert milliseconds string to seconds, reduce to whole numbers
                                int PeriodPosition = values[1].IndexOf('.');
                                // Only the whole part before the decimal point is kept, so "1234.567"
                                // is stored as timestamp 1234.
                                if (PeriodPosition != -1) { values[1] = values[1].Substring(0, PeriodPosition); }
                                tmpMsg.timeStamp = System.Convert.ToUInt32(values[1]);

                                // Already parsed in J1939parse, start with Source
                                tmpMsg.ID = System.Convert.ToUInt32(values[4], 16);

                                // Field 6 is the decimal data length; the data bytes start at field 7,
                                // so a line with fewer fields than 7 plus that length throws and is
                                // skipped.
                                tmpMsg.dataLength = System.Convert.ToInt16(values[6], 10);

                                // Each data byte is hex, e.g. "FF" becomes 255.
                                for (int j = 0; j < tmpMsg.dataLength; j++)
                                {
                                    tmpMsg.DATA[j] = System.Convert.ToByte(values[7 + j], 16);
                                }

                                // Insert row for the DataTable
                                // Only translate and store data from known device SIDs (ignore ProTracs)
                                // Only source address 30 (SourceID) is translated; a throw while
                                // translating one message drops only that message.
                                if (tmpMsg.Src == 30) { TranslateJ1939Message(tmpMsg, SessionLog); };
                            }
                            catch
                            {
                                // Silently disregard message
                            }

                        } // end if not header
                    } // end while more lines

                }
            }

            catch
            {
            }

            // The same SessionLog instance is returned and keeps growing across calls; it is never
            // cleared here.
            return SessionLog;
        }


        /*********************************
         * Populate fields in Session Log from SOLMEDEX J1939 ID
         *********************************/
        public void TranslateJ1939Message(J1939Message msg, DataTable myDT)
        {
            // Unrecognised PGNs add no row, so the table only holds rows for FFE0 to FFE3.
            switch (msg.PGN)
            {

                case 0x00FFE0:   // PGN_65504/FFE0 (5 bytes)
                    transSet1(msg, myDT);
                    break;

                case 0x00FFE1:   // PGN_65505/FFE1 (4 bytes) - Sensor temps
                    transSet2(msg, myDT);
                    break;

                case 0x00FFE2:   // PGN_65506/FFE2 (5 bytes) - Shunt current, vehicle voltage
                    transSet3(msg, myDT);
                    break;

                case 0x00FFE3:   // PGN_65507/FFE3 (4 Bytes) - Hour Meter, Reset Counter
                    transSet4(msg, myDT);
                    break;
            }

        } //end translateJ1939Message()


        /***********************
         * Set 1
         ***********************/
        private void transSet1(J1939Message msg, DataTable myDT)
        {
            // Each translator adds a fresh row holding only its own fields plus number and time.
            DataRow myRow = myDT.NewRow();
            myRow["Message_Number"] = msg.number;
            myRow["Milliseconds"] = msg.timeStamp;

            last_Message_Number = msg.number;
            last_Milliseconds = msg.timeStamp;

            // Reset last_Values
            last_Hardware_Version = "n/a";
            // Versions and CPU are reset first so a failed parse below leaves the "n/a" and 255
            // markers instead of stale values.
            last_Software_Version = "n/a";
            last_CPU = 255;

            // Hardware and Software Version
            try
            {
                // BitConverter.ToString gives "AA-BB-CC-..." with three characters per byte, so
                // offset 12 is the byte at index 4 and offset 18 is index 6.
                string hexDataString = BitConverter.ToString(msg.DATA);
                // Two hex digits become a dotted version, e.g. "12" becomes "1.2".
                myRow["Hardware_Version"] = last_Hardware_Version = hexDataString.Substring(12, 2).Insert(1, ".");
                myRow["Software_Version"] = last_Software_Version = hexDataString.Substring(18, 2).Insert(1, ".");
            }
            catch { }  // silent fail


            // CPU
            try
            {
                //  Data starts at offset 7, value is multiplied by 0.4
                byte tmpCPU = (byte)(msg.DATA[7] * 0.4);
                // The product is truncated by the byte cast, e.g. raw 200 gives 80 and raw 255
                // gives 102.
                myRow["CPU"] = last_CPU = tmpCPU;
            }
            catch { } // silent fail, CPU remains N/A

            myDT.Rows.Add(myRow);

        } // end transSet1()


        /***********************
         * Set 2
         ***********************/
        private void transSet2(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Message_Number"] = msg.number;
            myRow["Milliseconds"] = msg.timeStamp;

            last_Message_Number = msg.number;
            last_Milliseconds = msg.timeStamp;

            // Convert degrees C to F
            try
            {
                // Byte 0 is degrees C with a 40 offset, e.g. raw 65 gives 25 C.
                double tTmp = ((msg.DATA[0])) - 40;
                myRow["Device_Temp_C"] = tTmp; last_Device_Temp_C = tTmp;

                // Example: 25 C gives 77 F; rounding keeps F a whole number.
                double degF = ((9.0 / 5.0) * tTmp) + 32;

                // Round degF to whole number for sake of consistency with the Flash app
                degF = Math.Round(degF, 0);

                myRow["Device_Temp_F"] = degF; last_Device_Temp_F = degF;
            }
            catch { }
            try
            {
                //  Convert temp regardless of sensor state, N2020 will continue reporting.  Expect...100 = Open, 101 = Short 
                double tTmp = (((msg.DATA[2]) << 8) + (msg.DATA[1])) - 40;

                myRow["Resistor_Temp_C"] = tTmp; last_Resistor_Temp_C = tTmp;

                double degF = ((9.0 / 5.0) * tTmp) + 32.0;

                // Round degF to whole number for sake of consistency with the Flash software version
                degF = Math.Round(degF, 0);

                myRow["Resistor_Temp_F"] = degF; last_Resistor_Temp_F = degF;
            }
            catch { }

            myDT.Rows.Add(myRow);

        } //end transSet2()


        /***********************
         * Set 3
         ***********************/
        private void transSet3(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Message_Number"] = msg.number;
            myRow["Milliseconds"] = msg.timeStamp;

            last_Message_Number = msg.number;
            last_Milliseconds = msg.timeStamp;

            // Reset these last_values
            last_Vehicle_Voltage = 255.0;
            // Resetting first means a value rejected by the range checks below reads as
            // unavailable rather than as the previous value.
            last_Shunt_Current = 65535.0;
            last_Flags = 0xFF;
            last_LED_Status = "n/a";
            last_Transient_Count = 0;

            // Process Vehicle Voltage
            // NOTE:  Flash app has a 200 VDC hard limit on its vehicle voltage cell (number.Format(Hotspot(7).Value, "00.0"), any values beyond that show "**.*" on the screen.
            //        It  may be wise  to do the same thing...
            try
            {
                // This stacked value is truncated by 1 "0" char ((msg.DATA[1] << 8) + msg.DATA[0]) // range 0 - 65534

                double VehicleVoltage = Math.Round((((msg.DATA[1]) << 8) + (msg.DATA[0])) * 0.05, 1);
                //  App display output is 200.0 max, 00.0 min, resolution 0.1        
                if (VehicleVoltage < 200 && VehicleVoltage >= 0)
                {
                    myRow["Vehicle_Voltage"] = VehicleVoltage; last_Vehicle_Voltage = VehicleVoltage;
                }
                else //if Value still 255.0, measurement remains n/a
                { // do nothing 
                }
            }
            catch { }

            // Process Shunt Current     working +/-13%
            try
            {
                // This stacked value is truncated by 1 "0" char ((msg.DATA[3] << 8) + msg.DATA[2]) // range 0 - 65534
                // N2020's V2 Rev F firmware we're using now has a conversion scale (0.05) that gives us a range of -1600 A to +1676 A

                double ShuntCurrent = Math.Round((((msg.DATA[3]) << 8) + (msg.DATA[2])) * 0.05, 1) - 1600.0;
                // The lower bound of -1676 is never reached since the formula cannot go below
                // -1600.
                if (ShuntCurrent <= 1676.0 && ShuntCurrent >= -1676.0)
                {
                    // Rounding again here only trims floating-point residue left by the
                    // subtraction.
                    myRow["Shunt_Current"] = Math.Round(ShuntCurrent, 1); last_Shunt_Current = Math.Round(ShuntCurrent, 1);
                }
                else   //if Value still 65535, measurement remains n/a
                { // do nothing 
                }
            }
            catch { }

            // Process Flags
            try
            {
                // Flags must be stored before transFlagSet1 because that call derives the split
                // columns from the same byte.
                myRow["Flags"] = msg.DATA[5]; last_Flags = msg.DATA[5];
                transFlagSet1(last_Flags, myRow);
            }
            catch { }

            // LED Status 
            try
            {
                // The column is a string, so the raw code is stored as its decimal text while
                // last_LED_Status keeps the named colour.
                myRow["LED_Status"] = msg.DATA[6];
                switch (msg.DATA[6])
                {
                    case 0x01: last_LED_Status = "Solid Green"; break;
                    case 0x02: last_LED_Status = "Solid Red"; break;
                    case 0x03: last_LED_Status = "Solid Amber"; break;
                    case 0x04: last_LED_Status = "Flashing Amber"; break;
                    // Unknown codes keep the "n/a" set in the reset above.
                    default: /* Do nothing */ break;
                }
            }
            catch { }

            // Set Transient Count
            try
            {
                int tmpTransientCount = msg.DATA[7];
                myRow["Transient_Count"] = tmpTransientCount;
                last_Transient_Count = msg.DATA[7];
            }
            catch { }

            myDT.Rows.Add(myRow);

        } // end transSet3()


        /***********************
         * Set 4
         ***********************/
        private void transSet4(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            // Both the row and the last_ fields get the number and time in one assignment.
            myRow["Message_Number"] = last_Message_Number = msg.number;
            myRow["Milliseconds"] = last_Milliseconds = msg.timeStamp;
            // Reset last_values (both N/A)
            last_Hour_Meter = 0; last_Reset_Counter = 0;

            // Hour Meter:  Offset by 32127
            try
            {
                //  Subtract 32127
                int HourMeterValue = 0;
                // Little-endian 16-bit raw, 0 to 65535.
                int HourMeterTmp = (msg.DATA[1] << 8) + msg.DATA[0]; // range + 0 - 65535 or ushort
                // Raw values at or below 32127 report 0 hours; e.g. raw 32227 gives 100.
                if (HourMeterTmp > 32127) { HourMeterValue = (UInt16)(HourMeterTmp - 32127); }  // cast Int32 to uint16_t
                myRow["Hour_Meter"] = last_Hour_Meter = HourMeterValue;
            }
            catch { }


            // Reset Counter
            try
            {
                // Little-endian 16-bit counter, e.g. bytes 0x05,0x01 give 261.
                int tmpResetCounter = (msg.DATA[3] << 8) + msg.DATA[2]; // possible values 0 - 65535 (uint16_t)
                myRow["Reset_Counter"] = last_Reset_Counter = tmpResetCounter;
            }
            catch { }

            myDT.Rows.Add(myRow);

        } // end transSet4()


        /********************************
         * Flag Derivations
         ********************************
         * {"Switch_Position", typeof(string)},
         * {"TPD_Temp_Sensor_Fault", typeof(bool) },                    bit 3, value 8
         * {"Resistor_Temp_Sensor_Fault", typeof(bool) },               bit 4, value 16
         * {"Thermal_Protection_Active", typeof(bool) },                bit 5, value 32
         * {"Fuse_Open", typeof(bool) },                                bit 6, value 64
         * {"TPD_Suppression_Active", typeof(bool) },                   bit 7, value 128
         *********************************/
        private void transFlagSet1(byte flags, DataRow myRow)
        {
            // All derived flags are cleared first, so each row states every flag rather than only
            // the set ones.
            myRow["Switch_Position"] = last_Switch_Position = "n/a";
            myRow["TPD_Temp_Sensor_Fault"] = last_TPD_Temp_Sensor_Fault = false;
            myRow["Resistor_Temp_Sensor_Fault"] = last_Resistor_Temp_Sensor_Fault = false;
            myRow["Thermal_Protection_Active"] = last_Thermal_Protection_Active = false;
            myRow["Fuse_Open"] = last_Fuse_Open = false;
            myRow["TPD_Suppression_Active"] = last_TPD_Suppression_Active = false;

            try
            {        // Switch position
                // Low three bits select the switch threshold; 0 and 5 to 7 leave "n/a".
                switch (flags & 0x07)
                {
                    case 0x01: myRow["Switch_Position"] = last_Switch_Position = "Threshold -10A"; break;
                    case 0x02: myRow["Switch_Position"] = last_Switch_Position = "Threshold -20A"; break;
                    case 0x03: myRow["Switch_Position"] = last_Switch_Position = "Threshold -30A"; break;
                    case 0x04: myRow["Switch_Position"] = last_Switch_Position = "Threshold -40A"; break;
                    default: /* Do nothing */  break;
                }
                // TPD Temp Sensor Open/Fault
                if (((flags >> 3) & 0x01) != 0) { myRow["TPD_Temp_Sensor_Fault"] = last_TPD_Temp_Sensor_Fault = true; };
                // Orig Inverse Temp Sensor Open/Fault
                if (((flags >> 4) & 0x01) != 0) { myRow["Resistor_Temp_Sensor_Fault"] = last_Resistor_Temp_Sensor_Fault = true; };
                // Thermal Protection
                if (((flags >> 5) & 0x01) != 0) { myRow["Thermal_Protection_Active"] = last_Thermal_Protection_Active = true; };
                // Fuse Open
                if (((flags >> 6) & 0x01) != 0) { myRow["Fuse_Open"] = last_Fuse_Open = true; };
                // TPD Suppression
                if (((flags >> 7) & 0x01) != 0) { myRow["TPD_Suppression_Active"] = last_TPD_Suppression_Active = true; };

            }
            catch { }

        } // end transFlagSet1()

    } // end ClassN2020
} // end namespace
