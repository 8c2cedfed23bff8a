using TalraLix;

using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace TalraLix
{
    internal class ClassA2_3119
    {
        /// <summary>
        /// The session data log will skip bytes depending on 512 byte halves of the page. Account for this skip here
        /// </summary>
        public const ushort DataLogLiveSessionStart = 512;  // There is an offset in the Session datalog
        /// <summary>
        /// DataLogRate below sets the time step between decoded 32-byte records.
        /// </summary>
        public const ushort DataLogLiveSessionLength = 0;   // There is no offset in the length either
        public const ulong DataLogRate = 30000;             // per interval in milliseconds
        public const ushort DashboardDisplayRate = 200;     // Display rate of dashboard in milliseconds
        public uint MemorySize;
        public uint RecordLength;
        public uint TimePeriod;
        public uint OverflowCounter;
        public byte OVCOCounter;
        public byte HardwareVersion;
        public byte SoftwareVersion;
        public byte BootLoaderSoftwareVersion;
        public int HourMeter;

        public int DeviceID = 78;
        public string DevicePartNumber = string.Empty;
        public string PCBAssembly = string.Empty;
        public string PCBSerialNumber = string.Empty;
        public string PCBProductionDate = string.Empty;
        public string ProductSerialNumber = string.Empty;
        public string ProductProductionDate = string.Empty;
        public uint NextRecordPointer = 1024;
        public string DeviceName = "A2-3119";
        public string DeviceFamily = "Regulator";
        public string DeviceDescription = "28V regulator";
        public byte DeviceAddress = 26;

        /// <summary>
        /// Read dataloog from Session log file.
        /// </summary>
        public DataTable GetInternalDataLog(string SessionDataLog)
        {
            DataTable DataLog = new DataTable();
            DataLog.Columns.Add("DL8", typeof(string));
            DataTable DataLog2 = new DataTable();
            DataLog2.Columns.Add("DL8x4", typeof(string));
            DataTable ReturnDataLog = new DataTable();

            DataRow row;
            int MessageMax = 0;
            int Entry = 0;

            try
            {
                string
                    data = string.Empty,
                    MessageString = string.Empty;

                // Read data from file
                using (StreamReader r = new StreamReader(SessionDataLog))
                {
                    while ((data = r.ReadLine()) != null)
                    {
                        // Only data lines with the 18FFCC identifier are used. Lines containing
                        // ';' are skipped.
                        if (!data.Contains(";") && data.Contains(" 18FFCC"))
                        {
                            Entry++;
                            // Skip datalog bytes
                            if (Entry > ClassA2_3119.DataLogLiveSessionStart)
                            {
                                MessageMax++;
                                //  build one 8 byte bline as a string
                                MessageString = string.Empty;

                                DataRow dr = DataLog.NewRow();
                                String[] words = data.Split(" ".ToCharArray(),
                                    StringSplitOptions.RemoveEmptyEntries);
                                // Lines with the 18FFCC1A identifier have one more leading field,
                                // so their length field is at index 6 instead of 5. The length
                                // field gives the number of data byte fields that follow it.
                                if (data.Contains(" 18FFCC1A "))
                                {
                                    ushort size = ushort.Parse(words[6]);
                                    // The line must hold at least "size" byte fields after the
                                    // length field, or indexing throws. That error ends the
                                    // read, and the rows read before it are still translated.
                                    for (int i = 7; i < (size + 7); i++)
                                    {
                                        MessageString += words[i] + " ";
                                    }
                                }
                                else
                                {
                                    ushort size = ushort.Parse(words[5]);
                                    MessageString = string.Empty;
                                    for (int i = 6; i < (size + 6); i++)
                                    {
                                        MessageString += words[i] + " ";
                                    }
                                }
                                dr[0] = MessageString.Trim();
                                DataLog.Rows.Add(dr);
                            }
                        }
                    }
                }
            }
            catch { }
            try
            {
                string MessageString = string.Empty;
                byte messageStep = 1;
                // Four consecutive 8-byte rows are joined into one 32-byte record. Up to three
                // rows left over at the end are dropped.
                foreach (DataRow dr in DataLog.Rows)
                {
                    switch (messageStep)
                    {
                        case 1:
                            MessageString = dr[0].ToString();
                            messageStep++;
                            break;
                        case 2:
                            MessageString += " " + dr[0].ToString();
                            messageStep++;
                            break;
                        case 3:
                            MessageString += " " + dr[0].ToString();
                            messageStep++;
                            break;
                        default:
                            MessageString += " " + dr[0].ToString();
                            row = DataLog2.NewRow();
                            row[0] = MessageString;
                            DataLog2.Rows.Add(row);
                            messageStep = 1;
                            break;
                    }
                }
                ReturnDataLog = TranslateInternalDataLog(DataLog2);

                // The raw 8-byte table and the joined 32-byte table are written beside the log.
                // They replace ".solmedex" in the log name with ".txt" and "_2.txt".
                if (Utilities.IsSafeDomain())
                {
                    string csvfile = SessionDataLog.Replace(".solmedex", ".txt");
                    Data.toCSV(DataLog, csvfile);
                    csvfile = SessionDataLog.Replace(".solmedex", "_2.txt");
                    Data.toCSV(DataLog2, csvfile);
                }
            }
            catch { }

            return ReturnDataLog;
        }

        /// <summary>
        /// Each row is a space-separated hex byte string, where byte n starts at character 3*n.
        /// Each field is parsed in its own try, so a short or bad record only leaves the affected
        /// columns empty.
        /// </summary>
        private DataTable TranslateInternalDataLog(DataTable DataLog)
        {
            DataTable ReturnData = UniversalDataStructure.GetDataTable();

            int IntValue = 0;
            byte ByteValue = 0;
            byte ByteValue2 = 0;
            byte ByteValue3 = 0;
            double DblValue = 0.0;
            ulong MSGNumber = 0;
            byte testIndex = 0;

            foreach (DataRow record in DataLog.Rows)
            {
                MSGNumber++;
                testIndex++;
                DataRow dr = ReturnData.NewRow();
                dr["Msg_Number"] = MSGNumber;
                // The timestamp comes from the row count, not the log. Example: record 3 gives 3 *
                // 30000 = 90000 ms.
                dr["Msg_Milliseconds"] = (double)(MSGNumber * ClassA2_3119.DataLogRate);

                // Register Bus Voltage
                try
                {
                    // The first byte holds the high bits for the next four voltages, and
                    // ByteValue2 keeps it for them. If this parse fails, ByteValue2 keeps the
                    // previous record's value, so those voltages use stale high bits.
                    ByteValue = byte.Parse(record[0].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    ByteValue2 = ByteValue;
                }
                catch { }

                try
                {
                    IntValue = int.Parse(record[0].ToString().Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
                    // then shift the high two bits to the two bits that are contained in ByteValue2
                    ByteValue = (byte)((int)ByteValue2 & 3);
                    // The two low bits of the first byte extend this 8-bit reading to 10 bits, but
                    // with the bit order swapped: 01 adds 512 and 10 adds 256. Example: first byte
                    // 0x01, second byte 0x40 gives 64 + 512 = 576, then 576 * 0.035542 = 20.47 V.
                    switch (ByteValue)
                    {
                        case 1:
                            IntValue += 512;
                            break;
                        case 2:
                            IntValue += 256;
                            break;
                        case 3:
                            IntValue += 768;
                            break;
                    }
                    DblValue = Math.Round((double)IntValue * 0.035542, 2);
                    dr["Alt_Volt_28"] = DblValue;
                }
                catch { }

                // Battery Bus Voltage
                // b7 | b6 | b5 | b4 |b3 |b2 |b1 |b0
                //             ^    ^    ^    ^
                //             |    |    |    |
                //             |    |    |    +-- InternalSignalBits[3:2] : 00 - Register Bus Voltage, I
                //             |    |    |                                  nternalValue[9:0] is valid
                //             |    |    +------- InternalSignalBits[5:4] : 00 - Battery Bus Voltage, I
                //             |    |                                       nternalValue[9:0] is valid
                //             |    +------------ InternalSignalBits[7:6] : 00 - Set Point, InternalValue
                //             |                                            [9:0] is valid
                //             +----------------- InternalSignalBits[9:8] : 00 - Ignition Voltage, Inter
                //                                                          nalValue[9:0] is valid
                // InternalSignal      Units   Resolution/Bit P/O Offset
                // Register Bus Voltage    V   0.035542                 0
                // Battery Bus Voltage     V   0.035542                 0
                // Set Point               V   0.035542                 0
                // Ignition Voltage        V   0.035542                 0
                // Field Coil Current     mA              1            0
                // Alternator Speed       rpm             100          0
                // Percent Field        n/a               1/2^8*100    0
                // Output Limit Percent    %   1/2^8*100                0
                // Register Temp            *C 1           
                // Field Coil Failure                      on/off
                // Follower Communications Timeout         on/off
                // Parallel Operation Not Working          on/off
                // Set Point Request Timeout               yes/no
                // Surge Protection Not Working            on/off
                // Field Coil Resistance       0.001       1   ohms 
                // Fly Back Counter
                // Ripple Counter
                // Batteryless Mode Counter

                try
                {
                    IntValue = int.Parse(record[0].ToString().Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    // Battery voltage takes its high bits from bits 3:2 of the first byte, with
                    // the same swapped 512/256 mapping as the register voltage.
                    ByteValue = (byte)(((int)ByteValue2 >> 2) & 3);
                    switch (ByteValue)
                    {
                        case 1:
                            IntValue += 512;
                            break;
                        case 2:
                            IntValue += 256;
                            break;
                        case 3:
                            IntValue += 768;
                            break;
                    }
                    DblValue = Math.Round((double)IntValue * 0.035542, 2);
                    dr["Batt_Volt_28"] = DblValue;
                }
                catch { }

                // Set Point
                try
                {
                    IntValue = int.Parse(record[0].ToString().Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
                    // Set point high bits come from bits 5:4 of the first byte.
                    ByteValue = (byte)(((int)ByteValue2 >> 4) & 3);
                    switch (ByteValue)
                    {
                        case 1:
                            IntValue += 512;
                            break;
                        case 2:
                            IntValue += 256;
                            break;
                        case 3:
                            IntValue += 768;
                            break;
                    }
                    DblValue = Math.Round((double)IntValue * 0.035542, 2);
                    dr["Set_Point"] = DblValue;
                }
                catch { }

                // Ignition Voltage
                try
                {
                    IntValue = int.Parse(record[0].ToString().Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                    // Ignition voltage high bits come from bits 7:6 of the first byte.
                    ByteValue = (byte)(((int)ByteValue2 >> 6) & 3);
                    switch (ByteValue)
                    {
                        case 1:
                            IntValue += 512;
                            break;
                        case 2:
                            IntValue += 256;
                            break;
                        case 3:
                            IntValue += 768;
                            break;
                    }
                    DblValue = Math.Round((double)IntValue * 0.035542, 2);
                    dr["IGN_Voltage"] = DblValue;
                }
                catch { }

                // High bits of the second group of signals
                try
                {
                    ByteValue = byte.Parse(record[0].ToString().Substring(15, 2), System.Globalization.NumberStyles.HexNumber);
                    ByteValue3 = ByteValue;
                }
                catch { }

                // Field Coil Current
                try
                {
                    IntValue = int.Parse(record[0].ToString().Substring(18, 2), System.Globalization.NumberStyles.HexNumber);
                    // Field current takes its high bits from bits 3:2 of the byte at offset 15,
                    // not bits 1:0. If that byte failed to parse, ByteValue3 still holds the
                    // previous record's value.
                    switch (((int)ByteValue3 >> 2) & 3)
                    {
                        case 1:
                            IntValue += 512;
                            break;
                        case 2:
                            IntValue += 256;
                            break;
                        case 3:
                            IntValue += 768;
                            break;
                    }
                    DblValue = IntValue;
                    dr["Field_Coil_Current"] = DblValue;
                }
                catch { }

                // Alternator Speed
                try
                {
                    IntValue = int.Parse(record[0].ToString().Substring(21, 2), System.Globalization.NumberStyles.HexNumber);
                    // One count is 100 rpm. Example: 0x1E = 30 gives 3000 rpm.
                    DblValue = IntValue * 100;
                    dr["Alt_Speed"] = DblValue;
                }
                catch { }

                // Percent Field
                try
                {
                    ByteValue = byte.Parse(record[0].ToString().Substring(24, 2), System.Globalization.NumberStyles.HexNumber);
                    dr["Output"] = ByteValue;
                }
                catch { }

                // OUTPUT_LIMIT_PERCENT                       bits[23: 16] 0xC Internal23 0.3906250 0 %
                // REGISTER_TEMP                              bits[31: 24] 0xC Internal31 1.0000000 -40 *C

                try
                {
                    ByteValue = byte.Parse(record[0].ToString().Substring(27, 2), System.Globalization.NumberStyles.HexNumber);
                    // One count is 1/256 of 100 %. Example: 0x80 = 128 gives 50 %.
                    DblValue = ByteValue / 256.0 * 100.0;
                    dr["Output_Limit"] = Math.Round(DblValue, 0);
                }
                catch { }

                try
                {
                    IntValue = int.Parse(record[0].ToString().Substring(30, 2), System.Globalization.NumberStyles.HexNumber);
                    // A raw 255 is treated as no reading, so both temperature columns stay empty.
                    // Otherwise the offset is -40. Example: 0x64 = 100 gives 60 C and 140 F.
                    if (IntValue < 255)
                    {
                        IntValue -= 40;
                        dr["Reg_Temp_C"] = IntValue;
                        double tempF = IntValue * 1.8 + 32.0;
                        dr["Reg_Temp_F"] = tempF;
                    }
                }
                catch { }

                // ALTERNATOR_TEMP                            bits[23: 16] 0xF Internal23 1.0000000 -40 *C
                // BATTERY_TEMP                               bits[31: 24] 0xF Internal31 1.0000000 -40 *C

                try
                {
                    IntValue = int.Parse(record[0].ToString().Substring(33, 2), System.Globalization.NumberStyles.HexNumber);
                    if (IntValue < 255)
                    {
                        IntValue -= 40;
                        dr["Alt_Temp_C"] = IntValue;
                        double tempF = IntValue * 1.8 + 32.0;
                        dr["Alt_Temp_F"] = tempF;
                    }
                }
                catch { }

                try
                {
                    // This byte holds the battery temperature, with the same -40 offset.
                    IntValue = int.Parse(record[0].ToString().Substring(36, 2), System.Globalization.NumberStyles.HexNumber);
                    if (IntValue < 255)
                    {
                        IntValue -= 40;
                        dr["Batt_Temp_C"] = IntValue;
                        double tempF = IntValue * 1.8 + 32.0;
                        dr["Batt_Temp_F"] = tempF;
                    }
                }
                catch { }

                //Runtime Status Flags

                //Set in Internal0.

                //Active Low indicator / Description
                //b0  Bit0 SPIN Spin Mode
                //b1  Bit1 SOFT_START Soft Start Mode(Not implemented in CF505)
                //b2  Bit2 OVCO_LATCH Over Current Latched
                //b3  Bit3 PARARELLING_FIELD Parallel Operation (Leader or Follower, as applicable)
                //b4  Bit4 OCVO_PARALLEL Over Current Occured in Parallel Field Mode
                //b5  Bit5 WARNING Active Warning Condition
                //b6  Bit6 FIELD_COIL_FAILURE Field Coil Failure
                //b7  Bit7 FOLLOW_MODE_COMM_TIMEOUT Active during Missing Master

                try
                {
                    // Each status bit is stored as 0 or 1 in its own column. Bit 3 goes to
                    // "Leader" and bit 4 to "OVCO_Leader".
                    ByteValue = byte.Parse(record[0].ToString().Substring(39, 2), System.Globalization.NumberStyles.HexNumber);
                    if ((ByteValue & 1) != 0) dr["Spin"] = 1;
                    else dr["Spin"] = 0;
                    if (((ByteValue >> 1) & 1) != 0) dr["Soft_Start"] = 1;
                    else dr["Soft_Start"] = 0;
                    if (((ByteValue >> 2) & 1) != 0) dr["OVCO_Latch"] = 1;
                    else dr["OVCO_Latch"] = 0;
                    if (((ByteValue >> 3) & 1) != 0) dr["Leader"] = 1;
                    else dr["Leader"] = 0;
                    if (((ByteValue >> 4) & 1) != 0) dr["OVCO_Leader"] = 1;
                    else dr["OVCO_Leader"] = 0;
                    if (((ByteValue >> 5) & 1) != 0) dr["Warning"] = 1;
                    else dr["Warning"] = 0;
                    if (((ByteValue >> 6) & 1) != 0) dr["Field_Coil_Failure"] = 1;
                    else dr["Field_Coil_Failure"] = 0;
                    if (((ByteValue >> 7) & 1) != 0) dr["Follower_Comm_Timeout"] = 1;
                    else dr["Follower_Comm_Timeout"] = 0;
                }
                catch { }


                //Set in Internal4.

                //Active Low indicator / Description
                //b0  Bit4 BIT0 Reserved
                //b1  Bit5 BIT1 Reserved
                //b2  Bit6 BIT2 Reserved
                //b3  Bit7 BIT3 Reserved
                //b4  Bit8 SET_POINT_REQUEST_TIMEOUT_FAULT Over Current Occurred in Parallel Field Mode
                //b5  Bit9 BIT5 Reserved
                //b6  Bit10 BIT6 Reserved
                //b7  Bit11 BIT7 Reserved

                try
                {
                    ByteValue = byte.Parse(record[0].ToString().Substring(42, 2), System.Globalization.NumberStyles.HexNumber);
                    // Only bit 4 of this byte is decoded.
                    if (((ByteValue >> 4) & 1) != 0) dr["Set_Point_Request_Timeout"] = 1;
                    else dr["Set_Point_Request_Timeout"] = 0;
                }
                catch { }

                //Set in Internal5.

                //Active Low indicator / Description
                //b0  Bit12 BIT0 Reserved
                //b1  Bit13 PARALLEL_NO_WORKY Parallel Not Working
                //b2  Bit14 BIT2 Reserved
                //b3  Bit15 BIT3 Reserved
                //b4  Bit16 BIT4 Reserved
                //b5  Bit17 BIT5 Reserved
                //b6  Bit18 BIT6 Reserved
                //b7  Bit19 EXCITER_NO_WORKY/FLYBACK_FAULT Ripple Excitatation Not Working; Flyback Alert

                try
                {
                    ByteValue = byte.Parse(record[0].ToString().Substring(45, 2), System.Globalization.NumberStyles.HexNumber);
                    // Only bits 1 and 7 of this byte are decoded. Bit 7 goes to the surge
                    // protection column.
                    if (((ByteValue >> 1) & 1) != 0) dr["Parallel_Operation_Not_Working"] = 1;
                    else dr["Parallel_Operation_Not_Working"] = 0;
                    if (((ByteValue >> 7) & 1) != 0) dr["Surge_Protection_Not_Working"] = 1;
                    else dr["Surge_Protection_Not_Working"] = 0;
                }
                catch { }

                // Field Coil Resistance
                try
                {
                    // 16-bit values are stored low byte first, so the byte at 51 is placed before
                    // the byte at 48 to form the hex text. Example: "E8" at 48 and "03" at 51 give
                    // 0x03E8 = 1000, which is 1.00 ohm.
                    IntValue = int.Parse(record[0].ToString().Substring(51, 2) + record[0].ToString().Substring(48, 2), System.Globalization.NumberStyles.HexNumber);
                    DblValue = Math.Round((double)IntValue / 1000.0, 2);
                    dr["Field_Coil_Resistance"] = DblValue;
                }
                catch { }

                // Fly Back Counter
                try
                {
                    // Same low-byte-first order as the resistance: bytes at 57 then 54.
                    IntValue = int.Parse(record[0].ToString().Substring(57, 2) + record[0].ToString().Substring(54, 2), System.Globalization.NumberStyles.HexNumber);
                    dr["Fly_Back_Counter"] = IntValue;
                }
                catch { }

                // Ripple Counter
                try
                {
                    IntValue = int.Parse(record[0].ToString().Substring(63, 2) + record[0].ToString().Substring(60, 2), System.Globalization.NumberStyles.HexNumber);
                    dr["Ripple_Counter"] = IntValue;
                }
                catch { }

                // Batteryless Mode Counter
                try
                {
                    IntValue = int.Parse(record[0].ToString().Substring(69, 2) + record[0].ToString().Substring(66, 2), System.Globalization.NumberStyles.HexNumber);
                    dr["Batteryless_Mode_Counter"] = IntValue;
                }
                catch { }

                ReturnData.Rows.Add(dr);
            }

            // Remove columns with no data
            ClassDataFile.removeColumnsWithNoData(ReturnData);
            return ReturnData;
        }


        /// <summary>
        /// This renames columns in the given table itself and returns that same table. It assumes
        /// Alt_Volt_28, Batt_Volt_28, Output, Reg_Temp_C, Alt_Temp_C and Batt_Temp_C all exist. A
        /// column missing from the table makes the rename throw.
        /// </summary>
        public DataTable DataTableToLegacyChart(DataTable DataLog)
        {
            // Old format expected labels Percent_Field, Regulator_Temperature_C, Alternator_Temperature_C
            DataLog.Columns.Add("msgMinutes", typeof(double));
            DataLog.Columns.Add("Alternator_Speed_Scale", typeof(int));
            DataLog.Columns.Add("Battery2_Temperature_C", typeof(int));

            DataLog.Columns["Alt_Volt_28"].ColumnName = "Alternator_Voltage_28";
            DataLog.Columns["Batt_Volt_28"].ColumnName = "Battery_Voltage_28";
            DataLog.Columns["Output"].ColumnName = "Percent_Field";
            DataLog.Columns["Reg_Temp_C"].ColumnName = "Regulator_Temperature_C";
            DataLog.Columns["Alt_Temp_C"].ColumnName = "Alternator_Temperature_C";
            DataLog.Columns["Batt_Temp_C"].ColumnName = "Battery_Temperature_C";

            // Add a calculated column
            foreach (DataRow dr in DataLog.Rows)
            {
                // Example: 90000 ms / 60000 gives 1.5 minutes.
                dr["msgMinutes"] = double.Parse(dr["Msg_Milliseconds"].ToString()) / 60000;

                string value = dr["Alt_Speed"].ToString();
                if (!string.IsNullOrEmpty(value))
                {
                    double dblValue = double.Parse(value);
                    // This turns rpm back into the raw count of 100 rpm units, so 3000 becomes 30.
                    // Rows with no speed leave this column empty.
                    dr["Alternator_Speed_Scale"] = (int)(dblValue / 100);
                }
            }
            return DataLog;
        }
    }
}
