/*
 * Keeps the latest decoded state of one device on a J1939 bus, plus a table that logs every
 * message decoded for it. TranslateJ1939Message routes each incoming message by PGN to one
 * translator. Each translator makes a new row from mSessionLog and stamps it with the message
 * number and milliseconds. It then reads values from fixed byte positions in DATA, writes each
 * value to both a last_ field and the matching column, and adds the row. The last_ fields persist
 * between messages, so a value holds until a later message that carries it overwrites or resets
 * it. Each extraction has its own try with an empty catch, so a short payload or a failed
 * conversion drops only that value and leaves its column null.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TalraLix
{
    /// <summary>
    /// All state here is public and mutable, and nothing in the class locks, so callers that decode
    /// on one thread and read the last_ fields or mSessionLog on another must coordinate
    /// themselves.
    /// </summary>
    internal class ClassN3280
    {
        /// <summary>
        /// Set only by the constructor; the read-only J1939sa property exposes it, so a device
        /// keeps the source address it was created with.
        /// </summary>
        private byte mJ1939sa;
        private uint mDeviceId;
        /// <summary>
        /// Read by transSpeed to choose which two-bit pair of the LED byte holds the charging
        /// status, so set it before speed messages are translated; already-logged statuses are not
        /// recomputed.
        /// </summary>
        public bool IsFollower = false;
        public byte J1939sa
        {
            get { return mJ1939sa; }
        }

        public uint DeviceId
        {
            get { return mDeviceId; }
        }

        /// <summary>
        /// Created by the constructor with the schema from getDataStructure and grown by one row
        /// for each message that TranslateJ1939Message routes to a translator.
        /// </summary>
        public DataTable mSessionLog;
        /// <summary>
        /// Together with last_Message_Milliseconds, this is overwritten at the start of every
        /// translator, so it identifies the most recent handled message whatever its type.
        /// </summary>
        public uint last_Message_Number;
        public uint last_Message_Milliseconds;

        /// <summary>
        /// Starts at 10000, the same ceiling transSpeed clamps readings to, so before any speed
        /// message the field reads as the maximum rather than zero.
        /// </summary>
        public ushort last_Alternator_Speed = 10000;
        public bool last_Alternator_Spinning;
        public string last_Alternator_Status = "n/a";
        /// <summary>
        /// The temperature pairs start at 255 °C and 65535 °F, values no translator writes unless
        /// the Util conversion returns them, so they show that no reading has arrived yet.
        /// </summary>
        public int last_Alternator_Temperature_C = 255; //deg C
        public int last_Alternator_Temperature_F = UInt16.MaxValue; //deg F
        public bool last_Alternator_Temperature_Error;
        public float last_Alternator_Voltage;
        public float last_Alternator_Voltage2;
        public float last_Alternator_Voltage_Highest;
        public bool last_Alternator_Voltage_Error;
        public bool last_Alternator_Voltage2_Error;
        public float last_Alternator_Phase_Voltage;  //V
        public float last_Alternator_Phase2_Voltage;  //V

        public bool last_Alternator_Phase_Voltage_Error;
        public bool last_Alternator_Phase2_Voltage_Error;
        public bool last_BMS_Communication_Error;
        public int last_Battery_Temperature_C = 255; //deg C
        public int last_Battery_Temperature_F = UInt16.MaxValue; //deg F
        public int last_Battery2_Temperature_C = 255; //deg C
        public int last_Battery2_Temperature_F = UInt16.MaxValue; //deg F
        public string last_Battery_Type = "n/a";
        public float last_Battery_Voltage; //V
        public float last_Battery2_Voltage; //V
        public float last_Battery_Voltage_Highest; //V

        public string last_Bootloader_Version = "n/a";

        public bool last_Electronics_Battery_Voltage_Error;
        public bool last_Electronics_Battery_Temperature_Error;
        public bool last_Follower_Communication_Error;
        /// <summary>
        /// The three flag bytes start at 255 with every bit set; transProprietary2 also puts
        /// last_Flags back to 255 before parsing.
        /// </summary>
        public byte last_Flags = 255;
        public byte last_Flags2 = 255;
        public byte last_Flags3 = 255;
        public string last_Hardware_Version = "n/a";
        public ushort last_Hour_Meter;
        public bool last_Hull_Battery_Voltage_Error;
        public bool last_Hull_Battery_Temperature_Error;
        public bool last_Independent_Operation;
        public bool last_Leader;
        public bool last_Leader_OVCO_Latch;
        public bool last_Leader_Communication_Error;
        public string last_LED_Status = "n/a";
        public ushort last_OVCO_Counter = 255;
        public bool last_OVCO_Latch;
        public byte last_Percent_Output = 255;
        public byte last_Percent_Output_Control = 255;
        public int last_Regulator_Temperature_C = 255;
        public int last_Regulator_Temperature_F = UInt16.MaxValue;
        public float last_Set_Point = 255;
        public int last_Set_Point_Temperature_C = 255; //deg C
        public int last_Set_Point_Temperature_F = UInt16.MaxValue; //deg F
        public bool last_26V_Setpoint;
        public bool last_Soft_Start;
        public string last_Software_Version = "n/a";
        public bool last_Switching_Transistor_Failure;
        public bool last_Warning_Light;

        public J1939Message mLastMsg = new J1939Message();
        public uint mDataLogMsgs;
        public uint mMaxDataLogMsgs = 0;
        public uint mDataLogProgressBar;
        public uint mRxTotalMsgs = 0;

        /// <summary>
        /// The source address and device id are fixed here; the session log starts empty with the
        /// full column set, and every last_ field begins at its declared default.
        /// </summary>
        public ClassN3280(uint deviceId, byte J1939SA)
        {
            mDeviceId = deviceId;
            mJ1939sa = J1939SA;
            mSessionLog = getDataStructure();
        }

        /// <summary>
        /// Returns a new, empty table on each call, so the same schema can be used for other tables
        /// too. Every string key used with dr[...] and myRow[...] below must match a name here
        /// exactly, because an unknown column throws inside a try whose catch is empty and the
        /// value is silently lost. Types matter in the same way: an assigned value the column
        /// cannot convert is also dropped.
        /// </summary>
        public DataTable getDataStructure()
        {
            DataTable temp = new DataTable();

            // Only these two columns are written in every row; all others stay null unless the
            // message type that fills them was decoded.
            temp.Columns.Add("Message_Number", typeof(uint));
            temp.Columns.Add("Message_Milliseconds", typeof(uint));

            temp.Columns.Add("Alternator_Speed", typeof(ushort));
            temp.Columns.Add("Alternator_Spinning", typeof(bool));
            temp.Columns.Add("Alternator_Status", typeof(string));
            temp.Columns.Add("Alternator_Temperature_C", typeof(int));
            temp.Columns.Add("Alternator_Temperature_F", typeof(int));
            temp.Columns.Add("Alternator_Temperature_Error", typeof(bool));
            temp.Columns.Add("Alternator_Voltage", typeof(float));
            temp.Columns.Add("Alternator_Voltage2", typeof(float));
            temp.Columns.Add("Alternator_Voltage_Highest", typeof(float));
            temp.Columns.Add("Alternator_Voltage_Error", typeof(bool));
            temp.Columns.Add("Alternator_Voltage2_Error", typeof(bool));
            temp.Columns.Add("Alternator_Phase_Voltage", typeof(float));
            temp.Columns.Add("Alternator_Phase2_Voltage", typeof(float));
            temp.Columns.Add("Alternator_Phase_Voltage_Error", typeof(bool));
            temp.Columns.Add("Alternator_Phase2_Voltage_Error", typeof(bool));
            temp.Columns.Add("BMS_Communication_Error", typeof(bool));
            temp.Columns.Add("Battery_Temperature_C", typeof(int));
            temp.Columns.Add("Battery_Temperature_F", typeof(int));
            temp.Columns.Add("Battery2_Temperature_C", typeof(int));
            temp.Columns.Add("Battery2_Temperature_F", typeof(int));
            temp.Columns.Add("Battery_Type", typeof(string));
            temp.Columns.Add("Battery_Voltage", typeof(float));
            temp.Columns.Add("Battery2_Voltage", typeof(float));
            temp.Columns.Add("Battery_Voltage_Highest", typeof(float));
            temp.Columns.Add("Bootloader_Version", typeof(string));
            temp.Columns.Add("Electronics_Battery_Voltage_Error", typeof(bool));
            temp.Columns.Add("Electronics_Battery_Temperature_Error", typeof(bool));
            temp.Columns.Add("Flags", typeof(byte));
            temp.Columns.Add("Flags2", typeof(byte));
            temp.Columns.Add("Flags3", typeof(byte));
            temp.Columns.Add("Follower_Communication_Error", typeof(bool));
            temp.Columns.Add("Hardware_Version", typeof(string));
            temp.Columns.Add("Hour_Meter", typeof(ushort));
            temp.Columns.Add("Hull_Battery_Voltage_Error", typeof(bool));
            temp.Columns.Add("Hull_Battery_Temperature_Error", typeof(bool));
            temp.Columns.Add("Independent_Operation", typeof(bool));
            temp.Columns.Add("Leader", typeof(bool));
            temp.Columns.Add("Leader_OVCO_Latch", typeof(bool));
            temp.Columns.Add("Leader_Communication_Error", typeof(bool));
            temp.Columns.Add("LED_Status", typeof(string));
            temp.Columns.Add("OVCO_Counter", typeof(ushort));
            temp.Columns.Add("OVCO_Latch", typeof(bool));
            temp.Columns.Add("Percent_Output", typeof(byte));
            temp.Columns.Add("Percent_Output_Control", typeof(byte));
            temp.Columns.Add("Regulator_Temperature_C", typeof(int));
            temp.Columns.Add("Regulator_Temperature_F", typeof(int));
            temp.Columns.Add("Set_Point", typeof(float));
            temp.Columns.Add("Set_Point_Temperature_C", typeof(int));
            temp.Columns.Add("Set_Point_Temperature_F", typeof(int));
            // A column name may start with a digit here because names are only looked up as
            // strings by the indexers.
            temp.Columns.Add("26V_Setpoint", typeof(bool));
            temp.Columns.Add("Soft_Start", typeof(bool));
            temp.Columns.Add("Software_Version", typeof(string));
            temp.Columns.Add("Switching_Transistor_Failure", typeof(bool));
            temp.Columns.Add("Warning_Light", typeof(bool));

            return temp;
        }

        /// <summary>
        /// Parse a J1939 message into more human-readable device info.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool TranslateJ1939Message(J1939Message msg)
        {
            // Unknown PGNs fall to default, which logs nothing and leaves every last_ field as it
            // was.
            switch (msg.PGN)
            {
                // The X and V alternator command groups share one layout, so both go to transFFDx
                // and fill the same columns.
                case (int)J1939.parameterGroup.AlternatorCommandX:
                    transFFDx(msg);
                    break;
                case (int)J1939.parameterGroup.AlternatorCommandV:
                    transFFDx(msg);
                    break;
                case (int)J1939.parameterGroup.EngineSpeed:
                    transSpeed(msg);
                    break;
                case (int)J1939.parameterGroup.ElectricalPotential:
                    transVoltage(msg);
                    break;
                case (int)J1939.parameterGroup.ElectricalPotential2:
                    transVoltage2(msg);
                    break;
                case (int)J1939.parameterGroup.SOLMEDEXProprietary1:
                    transProprietary1(msg);
                    break;
                case (int)J1939.parameterGroup.SOLMEDEXProprietary2:
                    transProprietary2(msg);
                    break;
                case (int)J1939.parameterGroup.SOLMEDEXProprietary6:
                    transProprietary6(msg);
                    break;
                case (int)J1939.parameterGroup.Temperature2:
                    transTemperature2(msg);
                    break;
                case (int)J1939.parameterGroup.Temperature:
                    transTemperature(msg);
                    break;
                default:
                    break;
            }
            // Returns true for every message, including ones with an unhandled PGN, so the result
            // does not show whether anything was decoded.
            return true;
        }

        /// <summary>
        /// Regulator temperature comes from byte 3 and alternator temperature from byte 4; each
        /// pair converts the raw byte to °C and then derives °F from that °C value.
        /// </summary>
        private void transTemperature(J1939Message msg)
        {
            DataRow dr = mSessionLog.NewRow();

            // These stamps sit outside any try, so if they threw, the row would never be added and
            // the caller would see the exception.
            dr["Message_Number"] = last_Message_Number = msg.number;
            dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;


            try
            {
                // If DATA has fewer than four bytes, the index throws before the field changes, so
                // the field keeps the value from an earlier message and the row column stays null.
                last_Regulator_Temperature_C = (Util.J1939_8bit_tC(msg.DATA[3])); //deg C
                last_Regulator_Temperature_F = Util.CtoF(last_Regulator_Temperature_C); //deg F
                dr["Regulator_Temperature_C"] = last_Regulator_Temperature_C;
                dr["Regulator_Temperature_F"] = last_Regulator_Temperature_F;
            }
            catch { }

            try
            {
                last_Alternator_Temperature_C = (Util.J1939_8bit_tC(msg.DATA[4])); //deg C
                last_Alternator_Temperature_F = Util.CtoF(last_Alternator_Temperature_C); //deg F
                dr["Alternator_Temperature_C"] = last_Alternator_Temperature_C;
                dr["Alternator_Temperature_F"] = last_Alternator_Temperature_F;
            }
            catch { }
            // The row is added even when both blocks failed, which leaves a log entry with only
            // the message number and time.
            mSessionLog.Rows.Add(dr);
        }

        /// <summary>
        /// Battery temperatures come from byte 0 and byte 1; the two blocks are independent, so a
        /// payload of exactly one byte still records the first battery.
        /// </summary>
        private void transTemperature2(J1939Message msg)
        {
            DataRow dr = mSessionLog.NewRow();

            dr["Message_Number"] = last_Message_Number = msg.number;
            dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;


            try
            {
                // The °F value is derived from the freshly stored °C field, so the two are always
                // updated as a pair or not at all.
                last_Battery_Temperature_C = (Util.J1939_8bit_tC(msg.DATA[0])); //deg C
                last_Battery_Temperature_F = Util.CtoF(last_Battery_Temperature_C); //deg F
                dr["Battery_Temperature_C"] = last_Battery_Temperature_C;
                dr["Battery_Temperature_F"] = last_Battery_Temperature_F;
            }
            catch { }

            try
            {
                last_Battery2_Temperature_C = (Util.J1939_8bit_tC(msg.DATA[1])); //deg C
                last_Battery2_Temperature_F = Util.CtoF(last_Battery2_Temperature_C); //deg F
                dr["Battery2_Temperature_C"] = last_Battery2_Temperature_C;
                dr["Battery2_Temperature_F"] = last_Battery2_Temperature_F;
            }
            catch { }
            mSessionLog.Rows.Add(dr);
        }

        /// <summary>
        /// Speed occupies bytes 0 and 1 and the charging status occupies byte 2; only the speed is
        /// written to the row, while the status is kept in last_Alternator_Status.
        /// </summary>
        private void transSpeed(J1939Message msg)
        {
            DataRow dr = mSessionLog.NewRow();

            dr["Message_Number"] = last_Message_Number = msg.number;
            dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

            // The status is reset before parsing, so a payload too short to reach byte 2 leaves
            // "n/a" instead of the previous status.
            last_Alternator_Status = "n/a";


            try // SPN=190 = bytes [0]-[1], Engine Speed
            {
                ushort rpm = Util.J1939_Alternator_RPM(msg.DATA, 0);
                // Readings above 10000 are capped, so 12000 is stored as 10000, which matches the
                // field's initial value.
                if (rpm > 10000) { rpm = 10000; }
                dr["Alternator_Speed"] = last_Alternator_Speed = rpm;
            }
            catch { }

            try // Byte[2] = LED, SPN526 and SPN527 = Charging/Not Charging/Error
            {
                byte LED = msg.DATA[2];
                // A follower's status sits two bits higher. For example, byte 0x06 gives 0x06 & 3
                // = 2 ("Error") for a leader, but 0x06 >> 2 = 1 ("Charging") for a follower.
                if (IsFollower) { LED = (byte)((LED) >> 2); }
                // Only two bits are examined, so the value 3 is the one case that falls to default
                // and reads "n/a".
                switch (0x03 & LED) //Shown in Device Information "Charging Status"
                {
                    case 0x00: last_Alternator_Status = "Not Charging"; break;
                    case 0x01: last_Alternator_Status = "Charging"; break;
                    case 0x02: last_Alternator_Status = "Error"; break;
                    default: last_Alternator_Status = "n/a"; break;
                }
            }
            catch { }

            mSessionLog.Rows.Add(dr);
        }

        /// <summary>
        /// Translate Bytes [0-7] as follows (starting w/ 0):
        /// Byte [2] = Alternator Phase A Voltage
        /// Byte [4] = Alternator Phase B Voltage
        /// Byte [6] = Battery Voltage 
        /// </summary>
        /// <param name="msg"></param>
        private void transVoltage(J1939Message msg)
        {
            // The three readings are independent. One out-of-range or missing value keeps its
            // previous last_ field, leaves its column null, and does not stop the other two.
            DataRow dr = mSessionLog.NewRow();

            dr["Message_Number"] = last_Message_Number = msg.number;
            dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;


            // The variable is reused by all three blocks; each block overwrites it before testing,
            // so no reading leaks into the next check.
            float value = 0;

            try //Alternator Phase A Voltage
            {
                value = Util.J1939_ToVoltage_50mV(msg.DATA, 2);
                // Accepts 0 up to but not including 100: 99.95 is stored and 100.0 is rejected,
                // and a rejected reading changes neither the row nor the field.
                if ((0 <= value) && (value < 100)) // prevent out of range
                {
                    dr["Alternator_Voltage"] = last_Alternator_Voltage = value;
                }
            }
            catch { }

            try //Alternator Phase B Voltage
            {
                value = Util.J1939_ToVoltage_50mV(msg.DATA, 4);
                if ((0 <= value) && (value < 100)) // prevent out of range
                {
                    dr["Alternator_Voltage2"] = last_Alternator_Voltage2 = value;
                }
            }
            catch { }

            try // byte [6] Battery Voltage 
            {
                value = Util.J1939_ToVoltage_50mV(msg.DATA, 6);
                if ((0 <= value) && (value < 100)) // prevent out of range
                {
                    dr["Battery_Voltage"] = last_Battery_Voltage = value;
                }
            }
            catch { }

            // The row is logged even if every reading was rejected.
            mSessionLog.Rows.Add(dr);
        }

        /// <summary>
        /// Translate Bytes [0-7] as follows (starting w/ 0):
        /// Byte [0] = Battery2 Voltage
        /// </summary>
        /// <param name="msg"></param>
        private void transVoltage2(J1939Message msg)
        {
            // Reads a single voltage starting at byte 0, with the same 0 to <100 filter as
            // transVoltage.
            DataRow dr = mSessionLog.NewRow();

            dr["Message_Number"] = last_Message_Number = msg.number;
            dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

            float value = 0;
            try // Byte [0] Battery2 Voltage 
            {
                value = Util.J1939_ToVoltage_50mV(msg.DATA, 0);
                if ((0 <= value) && (value < 100)) // prevent out of range
                {
                    dr["Battery2_Voltage"] = last_Battery2_Voltage = value;
                }
            }
            catch { }

            mSessionLog.Rows.Add(dr);
        }



        /// <summary>
        /// 65480
        /// Translate Bytes [0-7] as follows (starting w/ 0):
        /// Byte [0,1] = Hour Meter
        /// Byte [3] = Warning Light
        /// Byte [4] = Current LED flash code (amber only)
        /// Byte [5] = OVCO Counter
        /// Byte [6] = Percent Output 
        /// Byte [7] = Percent Output Control
        /// </summary>
        /// <param name="msg"></param>
        private void transProprietary1(J1939Message msg)
        {
            // Hour meter, warning light, LED code, OVCO counter and the two output percentages
            // come from bytes 0, 1 and 3 to 7; byte 2 is not read.
            DataRow dr = mSessionLog.NewRow();

            dr["Message_Number"] = last_Message_Number = msg.number;
            dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

            // These defaults are applied before parsing, so any byte the payload is too short to
            // supply reads as off, "n/a" or 255 rather than a stale value; last_Hour_Meter is not
            // reset and keeps its old value.
            last_Warning_Light = false;
            last_LED_Status = "n/a";
            last_OVCO_Counter = 0x00FF;
            last_Percent_Output = 0x00FF;
            last_Percent_Output_Control = 0x00FF;




            try // byte [0],[1] Hour Meter
            {
                ushort temp;
                // BitConverter uses the machine's byte order; on a little-endian host, bytes 0x10
                // and 0x02 give 0x0210, which is 528. The temp local only receives the same value.
                dr["Hour_Meter"] = last_Hour_Meter = temp = BitConverter.ToUInt16(msg.DATA, 0);
            }
            catch { }

            try //byte [3] Warning Light
            {
                // Only the exact byte 0xFC means off; any other value, including 0xFF, turns the
                // light on. The int 0 or 1 is stored into a bool column.
                if (msg.DATA[3] == 0xFC)
                {
                    dr["Warning_Light"] = 0;
                    last_Warning_Light = false;
                }
                else
                {
                    dr["Warning_Light"] = 1;
                    last_Warning_Light = true;
                }
            }
            catch { }
            try // byte [4] Current LED flash code (amber only)
            {
                // The raw code goes into the string column, while the field gets readable text.
                // Codes 1, 2 and 3 are named; any other code leaves the "n/a" set above.
                dr["LED_Status"] = msg.DATA[4];
                //        Value = 0x01, Flashing Amber Condition
                //        Value = 0x03, Solid Amber
                switch (msg.DATA[4])
                {
                    case 0x01: last_LED_Status = "Flashing Amber"; break;
                    case 0x02: last_LED_Status = "Off"; break;
                    case 0x03: last_LED_Status = "Solid Amber"; break;
                }
            }
            catch { }

            try // byte [5] OVCO_Counter
            {
                // A byte is widened into the ushort field, so the counter here ranges from 0 to
                // 255, the same as its reset value.
                dr["OVCO_Counter"] = last_OVCO_Counter = msg.DATA[5];
            }
            catch { }

            try // byte [6] Percent_Output 
            {
                // Stored as the raw byte with no range check, so 255 from the device cannot be
                // told apart from the reset value.
                dr["Percent_Output"] = last_Percent_Output = msg.DATA[6];
            }
            catch { }

            try // byte [7] Percent_Output_Control 
            {
                dr["Percent_Output_Control"] = last_Percent_Output_Control = msg.DATA[7];
            }
            catch { }


            // transFFDx also writes last_Percent_Output, so whichever of the two message types
            // arrived last decides the field's value.
            mSessionLog.Rows.Add(dr);
        }

        /// <summary>
        /// Translate Bytes [0-7] as follows (starting w/ 0):
        /// Byte [0] = Setpoint Set by Jumpers (Read Only)
        /// Byte [2] = Alternator Thermistor Degrees C
        /// Byte [5] = Indicates Flags (below)
        ///     Bit [0] = ON if 26 V Setpoint
        ///     Bit [1] = ON if Soft Start
        ///     Bit [2] = ON if Switching Transistor Failure
        /// Byte [4] = Customer BMS Alternator PhaA:
        ///         0.05Vdc/bit 
        /// Byte [6] = Customer BMS Alternator PhaB:
        ///         0.05Vdc/bit 
        /// </summary>
        /// <param name="msg"></param>
        private void transProprietary2(J1939Message msg)
        {
            // Setpoint comes from byte 0, the thermistor temperature from byte 2, a flags byte
            // from byte 5, and the phase A and phase B voltages from bytes 4 and 6; bytes 1, 3 and
            // 7 are not read.
            DataRow dr = mSessionLog.NewRow();

            dr["Message_Number"] = last_Message_Number = msg.number;
            dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;
            // The flags and both phase voltages are set to 255 before parsing; since 255 is
            // outside the accepted 0 to <100 range, a rejected or missing reading leaves a value
            // that cannot be a real voltage. last_Set_Point is not reset.
            last_Flags = 0x00FF;
            last_Alternator_Phase_Voltage = 0x00FF;
            last_Alternator_Phase2_Voltage = 0x00FF;


            try // byte [0] Setpoint Set by Jumpers (Read Only)
            {

                // Decoded with the same helper and range check as the voltages, so the setpoint is
                // stored as a value from 0 to under 100.
                float value = Util.J1939_ToVoltage_50mV(msg.DATA, 0);
                if ((0 <= value) && (value < 100)) // prevent out of range
                {
                    dr["Set_Point"] = last_Set_Point = value;
                }
            }
            catch { }

            try //byte [2] Alternator Thermistor Degrees C
            {
                // This byte fills the Set_Point_Temperature pair, not the Alternator_Temperature
                // columns that transTemperature writes.
                last_Set_Point_Temperature_C = Util.J1939_8bit_tC(msg.DATA[2]); //deg C
                last_Set_Point_Temperature_F = Util.CtoF(last_Set_Point_Temperature_C); //deg F
                dr["Set_Point_Temperature_C"] = last_Set_Point_Temperature_C;
                dr["Set_Point_Temperature_F"] = last_Set_Point_Temperature_F;
            }
            catch { }

            try // byte [5] Indicates flags beginning with LSB bit 0:
                //      Bit [0] = ON if 26 V Setpoint
                //      Bit [1] = ON if Soft Start
                //      Bit [2] = ON if Switching Transistor Failure
            {
                // The byte is stored whole and not split into the 26V, soft start and transistor
                // fields, so those last_ booleans change only through transFlagSet1.
                dr["Flags"] = last_Flags = msg.DATA[5];
            }
            catch { }

            try // byte [4] Customer BMS Alternator PhaA: 0.05Vdc/bit
            {
                float value = Util.J1939_ToVoltage_50mV(msg.DATA, 4);
                if ((0 <= value) && (value < 100)) // prevent out of range
                {
                    dr["Alternator_Phase_Voltage"] = last_Alternator_Phase_Voltage = value;
                }
            }
            catch { }

            try // byte [6] Customer BMS Alternator PhaB: 0.05Vdc/bit 
            {
                float value = Util.J1939_ToVoltage_50mV(msg.DATA, 6);
                if ((0 <= value) && (value < 100)) // prevent out of range
                {
                    dr["Alternator_Phase2_Voltage"] = last_Alternator_Phase2_Voltage = value;
                }
            }
            catch { }

            mSessionLog.Rows.Add(dr);
        }

        /// <summary>
        /// Handles both alternator command PGNs: percent output from byte 0, highest alternator
        /// voltage from byte 1, three raw flag bytes from bytes 3 to 5, and highest battery voltage
        /// from byte 6. Unlike the proprietary translators, nothing is reset first, so a rejected
        /// reading keeps its previous field value.
        /// </summary>
        private void transFFDx(J1939Message msg)
        {
            DataRow dr = mSessionLog.NewRow();

            dr["Message_Number"] = last_Message_Number = msg.number;
            dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

            float value = 0;

            try // byte [0] General Purpose 0
            {
                // This is the same column and field that transProprietary1 fills from its byte 6.
                dr["Percent_Output"] = last_Percent_Output = msg.DATA[0];
            }
            catch { }

            try // byte [1] General Purpose 1
            {
                // A voltage read starting at byte 1 overlaps byte 2, which this method does not
                // otherwise use.
                value = Util.J1939_ToVoltage_50mV(msg.DATA, 1);
                if ((0 <= value) && (value < 100)) // prevent out of range
                {
                    dr["Alternator_Voltage_Highest"] = last_Alternator_Voltage_Highest = value;
                }
            }
            catch { }

            try // bytes [3],[4],[5] Flags
            {
                // The three flag bytes are stored raw and not decoded into the individual
                // booleans. If the payload ends after byte 3 or 4, the earlier flags are already
                // updated when the later index throws.
                dr["Flags"] = last_Flags = msg.DATA[3];
                dr["Flags2"] = last_Flags2 = msg.DATA[4];
                dr["Flags3"] = last_Flags3 = msg.DATA[5];
            }
            catch { }

            try // byte [6] General Purpose 3
            {
                // Out-of-range readings are skipped, leaving Battery_Voltage_Highest null in this
                // row and the field unchanged.
                value = Util.J1939_ToVoltage_50mV(msg.DATA, 6);
                if ((0 <= value) && (value < 100)) // prevent out of range
                {
                    dr["Battery_Voltage_Highest"] = last_Battery_Voltage_Highest = value;
                }
            }
            catch { }



            // Logged even if every block failed, like the other translators.
            mSessionLog.Rows.Add(dr);
        }

        /// <summary>
        /// Bytes 2 to 4 hold three version numbers and bytes 5 to 7 hold three flag sets, which are
        /// decoded into individual booleans on the same row.
        /// </summary>
        private void transProprietary6(J1939Message msg)
        {
            DataRow dr = mSessionLog.NewRow();

            dr["Message_Number"] = last_Message_Number = msg.number;
            dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

            try //byte [2],[3],[4] Versions, decimal point after the first digit
            {

                // BitConverter.ToString writes each byte as two hex digits separated by dashes, so
                // byte i starts at character 3·i; indices 6, 9 and 12 therefore select bytes 2, 3
                // and 4.
                String temp0 = BitConverter.ToString(msg.DATA);

                // The hex digits are split by a dot, so byte 0x21 becomes "2.1" and 0x1A becomes
                // "1.A". A payload shorter than five bytes makes Substring throw, and none of the
                // three versions are set.
                dr["Hardware_Version"] = last_Hardware_Version = temp0.Substring(6, 2).Insert(1, ".");
                dr["Bootloader_Version"] = last_Bootloader_Version = temp0.Substring(9, 2).Insert(1, ".");
                dr["Software_Version"] = last_Software_Version = temp0.Substring(12, 2).Insert(1, ".");
            }
            catch { }

            try // byte [5],[6],[7] Flag sets 1, 2 and 3
            {
                // The raw bytes are stored before decoding, so if byte 7 is missing, Flags and
                // Flags2 are already updated but none of the three sets are decoded.
                dr["Flags"] = last_Flags = msg.DATA[5];
                dr["Flags2"] = last_Flags2 = msg.DATA[6];
                dr["Flags3"] = last_Flags3 = msg.DATA[7];
                // Each decoder first clears its booleans and then sets only the bits that are on.
                // Together they rewrite every flag-derived last_ field from this message, and
                // their row columns stay null for bits that are off.
                transFlagSet1(last_Flags, dr);
                transFlagSet2(last_Flags2, dr);
                transFlagSet3(last_Flags3, dr);
            }
            catch { }


            mSessionLog.Rows.Add(dr);
        }

        /// <summary>
        /// Translate Flag Set 1, beginning w/ LSB/Bit 0
        ///     Bit 0 = Alternator Spinning
        ///     Bit 1 = Soft Start
        ///     Bit 2 = OVCO Latch
        ///     Bit 3 = Leader
        ///     Bit 4 = Lead OVCO Latch
        ///     Bit 5 = Warning Light
        ///     Bit 6 = 26V Setpoint
        ///     Bit 7 = Switching Transistor Failure
        /// </summary>
        /// <param name="newFlag"></param>
        private void transFlagSet1(byte newFlag, DataRow myRow)
        {
            // All eight fields are cleared first, so a bit that was set in an earlier message but
            // is clear now reads false. This includes last_Warning_Light, which transProprietary1
            // also writes; the later message wins.
            last_Alternator_Spinning = false;
            last_Soft_Start = false;
            last_OVCO_Latch = false;
            last_Leader = false;
            last_Leader_OVCO_Latch = false;
            last_Warning_Light = false;
            last_26V_Setpoint = false;
            last_Switching_Transistor_Failure = false;

            // For example, if bitTest is true only for positions 0 and 3, just Alternator_Spinning
            // and Leader become true and get a 1 in their columns, while the other six stay false
            // with null columns.
            try
            {
                if (Util.bitTest(newFlag, 0)) { myRow["Alternator_Spinning"] = 1; last_Alternator_Spinning = true; }
                if (Util.bitTest(newFlag, 1)) { myRow["Soft_Start"] = 1; last_Soft_Start = true; }
                if (Util.bitTest(newFlag, 2)) { myRow["OVCO_Latch"] = 1; last_OVCO_Latch = true; }
                if (Util.bitTest(newFlag, 3)) { myRow["Leader"] = 1; last_Leader = true; }
                if (Util.bitTest(newFlag, 4)) { myRow["Leader_OVCO_Latch"] = 1; last_Leader_OVCO_Latch = true; }
                if (Util.bitTest(newFlag, 5)) { myRow["Warning_Light"] = 1; last_Warning_Light = true; }
                if (Util.bitTest(newFlag, 6)) { myRow["26V_Setpoint"] = 1; last_26V_Setpoint = true; }
                if (Util.bitTest(newFlag, 7)) { myRow["Switching_Transistor_Failure"] = 1; last_Switching_Transistor_Failure = true; }
            }
            catch
            {
                // Any exception while setting the row marks every flag in the set true, not only
                // the bit that failed. Columns already written before the failure keep their 1.
                last_Alternator_Spinning = true;
                last_Soft_Start = true;
                last_OVCO_Latch = true;
                last_Leader = true;
                last_Leader_OVCO_Latch = true;
                last_Warning_Light = true;
                last_26V_Setpoint = true;
                last_Switching_Transistor_Failure = true;
            }
        }

        /// <summary>
        /// Translate Flag Set 2, beginning w/ LSB/Bit 0
        ///     Bit 0 = Leader Communication Error
        ///     Bit 1 = Follower Communication Error
        ///     Bit 2 = Hull Battery Voltage Error
        ///     Bit 3 = Electronic Enclosure Battery Voltage Error
        ///     Bit 4 = Hull Battery Temperature Error
        ///     Bit 5 = Electronics Battery Temperature Error
        ///     Bit 6 = Alternator Voltage Error
        ///     Bit 7 = Alternator2 Voltage Error
        ///     
        /// </summary>
        /// <param name="newFlag"></param>
        /// <param name="myRow"></param>
        private void transFlagSet2(byte newFlag, DataRow myRow)
        {
            // Same clear-then-set pattern as transFlagSet1, covering the eight communication,
            // battery and alternator voltage error flags from the second flag byte.
            last_Leader_Communication_Error = false;
            last_Follower_Communication_Error = false;
            last_Hull_Battery_Voltage_Error = false;
            last_Electronics_Battery_Voltage_Error = false;
            last_Hull_Battery_Temperature_Error = false;
            last_Electronics_Battery_Temperature_Error = false;
            last_Alternator_Voltage_Error = false;
            last_Alternator_Voltage2_Error = false;

            try
            {
                // Bits map in order from 0 to 7, as listed in the summary. These are the only
                // places that set these error fields, so they change only when a message routed to
                // transProprietary6 arrives.
                if (Util.bitTest(newFlag, 0)) { myRow["Leader_Communication_Error"] = 1; last_Leader_Communication_Error = true; }
                if (Util.bitTest(newFlag, 1)) { myRow["Follower_Communication_Error"] = 1; last_Follower_Communication_Error = true; }
                if (Util.bitTest(newFlag, 2)) { myRow["Hull_Battery_Voltage_Error"] = 1; last_Hull_Battery_Voltage_Error = true; }
                if (Util.bitTest(newFlag, 3)) { myRow["Electronics_Battery_Voltage_Error"] = 1; last_Electronics_Battery_Voltage_Error = true; }
                if (Util.bitTest(newFlag, 4)) { myRow["Hull_Battery_Temperature_Error"] = 1; last_Hull_Battery_Temperature_Error = true; }
                if (Util.bitTest(newFlag, 5)) { myRow["Electronics_Battery_Temperature_Error"] = 1; last_Electronics_Battery_Temperature_Error = true; }
                if (Util.bitTest(newFlag, 6)) { myRow["Alternator_Voltage_Error"] = 1; last_Alternator_Voltage_Error = true; }
                if (Util.bitTest(newFlag, 7)) { myRow["Alternator_Voltage2_Error"] = 1; last_Alternator_Voltage2_Error = true; }
            }
            catch
            {
                // On any exception, all eight error flags read true, so a failure during decoding
                // shows up as every error being active.
                last_Leader_Communication_Error = true;
                last_Follower_Communication_Error = true;
                last_Hull_Battery_Voltage_Error = true;
                last_Electronics_Battery_Voltage_Error = true;
                last_Hull_Battery_Temperature_Error = true;
                last_Electronics_Battery_Temperature_Error = true;
                last_Alternator_Voltage_Error = true;
                last_Alternator_Voltage2_Error = true;
            }

        }


        /// <summary>
        /// Translate Flag Set 3, beginning w/ LSB/Bit 0
        ///     Bit 0 = Alternator1 Temperature Error
        ///     Bit 1 = Alternator1 Phase Voltage Error
        ///     Bit 2 = Alternator2 Phase Voltage Error
        ///     Bit 3 = BMS Communication Error
        ///     Bit 4 = Independent Operation
        /// </summary>
        /// <param name="newFlag"></param>
        private void transFlagSet3(byte newFlag, DataRow myRow)
        {
            // Only five of the eight bits are meaningful here; bits 5 to 7 of the third flag byte
            // are ignored but still kept in last_Flags3 and the Flags3 column.
            last_Alternator_Temperature_Error = false;
            last_Alternator_Phase_Voltage_Error = false;
            last_Alternator_Phase2_Voltage_Error = false;
            last_BMS_Communication_Error = false;
            last_Independent_Operation = false;

            try
            {
                // Fills the Alternator_Temperature_Error and phase-voltage error fields, which are
                // separate from the numeric readings that transTemperature and transProprietary2
                // store.
                if (Util.bitTest(newFlag, 0)) { myRow["Alternator_Temperature_Error"] = 1; last_Alternator_Temperature_Error = true; }
                if (Util.bitTest(newFlag, 1)) { myRow["Alternator_Phase_Voltage_Error"] = 1; last_Alternator_Phase_Voltage_Error = true; }
                if (Util.bitTest(newFlag, 2)) { myRow["Alternator_Phase2_Voltage_Error"] = 1; last_Alternator_Phase2_Voltage_Error = true; }
                if (Util.bitTest(newFlag, 3)) { myRow["BMS_Communication_Error"] = 1; last_BMS_Communication_Error = true; }
                if (Util.bitTest(newFlag, 4)) { myRow["Independent_Operation"] = 1; last_Independent_Operation = true; }
            }
            catch
            {
                // As in the other two decoders, any exception sets all five fields true, including
                // Independent_Operation, which is a mode rather than an error.
                last_Alternator_Temperature_Error = true;
                last_Alternator_Phase_Voltage_Error = true;
                last_Alternator_Phase2_Voltage_Error = true;
                last_BMS_Communication_Error = true;
                last_Independent_Operation = true;
            }
        }


    }
}
