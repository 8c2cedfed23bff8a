/*
 * Turns J1939 CAN messages from one device into rows of a DataTable and keeps the latest decoded
 * value of each signal in the public last_* fields. TranslateJ1939Message picks one trans* method
 * by parameter group number. That method creates a row and stamps it with the message number and
 * time. It then resets the last_* fields it owns to a sentinel, reads each field in its own try
 * block, and appends the row. A field that cannot be read or falls outside its accepted range
 * leaves its column DBNull and its last_* field at the sentinel. getLeaderFilterIDs returns the
 * 29-bit identifiers of this device's messages.
 */
using System;
using System.Data;

namespace TalraLix
{
    /// <summary>
    /// The snapshot fields are shared by all translators. A field that two message types write,
    /// such as Warning_Light or Battery_Voltage, holds the value from whichever of those messages
    /// was decoded last.
    /// </summary>
    class ClassN3265
    {

        /// <summary>
        /// Built by getDataStructure in the constructor. The translators write only to the
        /// DataTable handed to TranslateJ1939Message, so rows reach this table only when a caller
        /// passes it in.
        /// </summary>
        public DataTable SessionLog;
        /// <summary>
        /// Every trans* method sets this before decoding any field, so it advances even when none
        /// of the message's fields can be read.
        /// </summary>
        public UInt32 last_Message_Number;
        public UInt32 last_Message_Milliseconds;
        /// <summary>
        /// The boolean snapshot fields start false. transProp1 and transProp2 reset several of them
        /// to true before decoding, so a failed read reports those flags as set.
        /// </summary>
        public bool last_Alternator_Spinning;
        public UInt16 last_Hour_Meter;
        public bool last_Leader;
        public bool last_Leader_OVCO_Latch;
        public bool last_Leader_Timeout;
        public UInt16 last_OVCO_Counter;
        public bool last_OVCO_Latch;
        public bool last_Ramp_Up;
        public bool last_26V_Setpoint;
        public bool last_Switching_Transistor_Failure;
        public bool last_Warning_Light;


        public UInt16 DataLogHeaderLength = 128;
        public UInt64 DataLogRate = 30000000;
        public UInt16 DashboardDisplayRate = 200;


        /// <summary>
        /// These starting values mean "no data yet": 255 for numeric readings, 10000 for speed
        /// (just above the accepted 0–9999 range) and "n/a" for text. The translators reset their
        /// fields to these same values before each decode.
        /// </summary>
        public UInt16 last_Alternator_Speed = 10000;
        public double last_Alternator_Temperature_C = 255;
        public double last_Alternator_Temperature_F = 255;
        public double last_Alternator_Voltage = 255;
        public double last_Battery_Temperature_C = 255;
        public double last_Battery_Temperature_F = 255;
        public string last_Battery_Type = "n/a";
        public double last_Battery_Voltage = 255;
        public byte last_Fast_Percent_Output = 255;
        public double last_Fast_Alternator_Voltage = 255;
        public byte last_Fast_Flags = 255;
        public byte last_Flags = 255;
        public string last_LED_Status = "n/a";
        public byte last_Percent_Output = 255;
        public double last_Regulator_Temperature_C = 255;
        public double last_Regulator_Temperature_F = 255;
        public double last_Set_Point = 255;
        public string last_Software_Version = "n/a";

        /// <summary>
        /// Creates the session log with the full column set, so it can be passed straight to
        /// TranslateJ1939Message.
        /// </summary>
        public ClassN3265()
        {
            this.SessionLog = this.getDataStructure();
        }

        /// <summary>
        /// The column names are the exact keys the trans* methods use when they write row values.
        /// Assigning to a missing column throws ArgumentException. For Message_Number and
        /// Message_Milliseconds that assignment sits outside any try block, so the exception
        /// reaches the caller. Several translators assign ints to bool columns and a raw byte to
        /// the string columns Battery_Type and LED_Status. The row must convert each value to its
        /// column type. A value it cannot convert throws inside that field's try block and leaves
        /// the column DBNull.
        /// </summary>
        public DataTable getDataStructure()
        {
            // Each row fills only the columns its message carries, so most columns of a typical
            // row stay DBNull. The message counters are UInt64 here but UInt32 in the snapshot
            // fields.
            DataTable myDT = new DataTable()
            {
                Columns =
                {
                    {"Message_Number", typeof(UInt64)},
                    {"Message_Milliseconds", typeof(UInt64)},
                    {"Alternator_Speed", typeof(UInt16)},
                    {"Alternator_Spinning", typeof(bool)},
                    {"Alternator_Temperature_C", typeof(double)},
                    {"Alternator_Temperature_F", typeof(double)},
                    {"Alternator_Voltage", typeof(double)},
                    {"Battery_Temperature_C", typeof(double)},
                    {"Battery_Temperature_F", typeof(double)},
                    {"Battery_Type", typeof(string)},
                    {"Battery_Voltage", typeof(double)},
                    {"Fast_Percent_Output", typeof(byte)},
                    {"Fast_Alternator_Voltage", typeof(double)},
                    {"Fast_Flags", typeof(byte)},
                    {"Flags", typeof(byte)},
                    {"Hour_Meter", typeof(UInt16)},
                    {"Leader", typeof(bool)},
                    {"Leader_OVCO_Latch", typeof(bool)},
                    {"Leader_Timeout", typeof(bool)},
                    {"LED_Status", typeof(string)},
                    {"OVCO_Counter", typeof(UInt16)},
                    {"OVCO_Latch", typeof(bool)},
                    {"Percent_Output", typeof(byte)},
                    {"Ramp_Up", typeof(bool)},
                    {"Regulator_Temperature_C", typeof(double)},
                    {"Regulator_Temperature_F", typeof(double)},
                    {"Set_Point", typeof(double)},
                    {"26V_Setpoint", typeof(bool)},
                    {"Software_Version", typeof(string)},
                    {"Switching_Transistor_Failure", typeof(bool)},
                    {"Warning_Light", typeof(bool)}
                }
            };

            return myDT;
        }//end public DataTable getDataStructure()

        /// <summary>
        /// Each identifier ends in source address 0x1A.
        /// </summary>
        public UInt32[] getLeaderFilterIDs()
        {
            // Each 29-bit identifier packs priority, PGN and source address. 0x18FED51A splits
            // into 0x18 (bits 28–26 equal 110, priority 6), PGN 0xFED5 and source 0x1A. The
            // leading 0x1C of 0x1CFEA71A gives priority 7. The middle four hex digits are the PGN.
            UInt32[] msgIDs = new UInt32[] { 0x1CFEA71A, //Temperatures
                                            0x18FED51A, //Alternator Speed
                                            0x18FEF71A, //Voltages
                                            0, 0, 0, 0, 0, 0};
            msgIDs[3] = 0x18FFC81A;
            msgIDs[4] = 0x18FFC91A;
            msgIDs[5] = 0x18FFCC1A;
            msgIDs[6] = 0x18FFD11A; //Fast Message
            msgIDs[7] = 0x18FFD21A;
            msgIDs[8] = 0x18FFE01A; //Software Version
            return msgIDs;
        }//end public UInt32[] getLeaderFilterIDs() 

        /// <summary>
        /// Hands one received message to its decoder, which appends exactly one row to myDT and
        /// updates the snapshot fields. A PGN with no case adds no row and changes no field.
        /// </summary>
        public bool TranslateJ1939Message(J1939Message msg, DataTable myDT)
        {
            // 0xFFD1 and 0xFFD2 go to decoders with identical byte layouts, so both feed the same
            // Fast_* columns and fields.
            switch (msg.PGN)
            {
                case 0xffd1:
                    this.transProp3(msg, myDT);
                    break;
                case 0xffd2:
                    this.transProp4(msg, myDT);
                    break;
                case 0xfed5:
                    this.transSpeed(msg, myDT);
                    break;
                case 0xfef7:
                    this.transVoltage(msg, myDT);
                    break;
                case 0xffc8:
                    this.transProp1(msg, myDT);
                    break;
                case 0xffc9:
                    this.transProp2(msg, myDT);
                    break;
                case 0xffe0:
                    this.transProp5(msg, myDT);
                    break;
                case 0xfea7:
                    this.transTemperature(msg, myDT);
                    break;
                default:
                    break;
            }//end switch (msg.PGN)
            // True for every message, handled or not, so the result does not tell the caller
            // whether a row was added.
            return true;
        }//end public bool TranslateJ1939Message(J1939Message msg, DataTable myDT)

        /// <summary>
        /// Reads regulator temperature from byte 3 and alternator temperature from byte 4. Each
        /// uses 1 °C per bit with a −40 °C offset.
        /// </summary>
        private void transTemperature(J1939Message newMsg, DataTable myDT)
        {
            DataRow newRow = myDT.NewRow();

            //Translate J1939 message to data structure.
            newRow["Message_Number"] = newMsg.number;
            newRow["Message_Milliseconds"] = newMsg.Milliseconds;
            this.last_Message_Number = newMsg.number;
            this.last_Message_Milliseconds = newMsg.Milliseconds;

            //Regulator and alternator temperatures.
            this.last_Regulator_Temperature_C = 255;
            this.last_Regulator_Temperature_F = 255;
            this.last_Alternator_Temperature_C = 255;
            this.last_Alternator_Temperature_F = 255;
            // Each temperature has its own try, so a message that reaches byte 3 but not byte 4
            // still records the regulator reading.
            try
            {
                byte tR = newMsg.DATA[3];
                // Raw 0 and 241–255 are rejected, giving an accepted range of −39 °C to 200 °C.
                // Raw 100 gives 60 °C and round(60 × 1.8 + 32) = 140 °F.
                if ((tR <= 240) && (tR > 0))
                {
                    // Subtracting from a whole byte leaves a whole number, so this rounding
                    // changes nothing. Only the Fahrenheit step can produce a fraction: 61 °C
                    // gives 141.8, stored as 142.
                    double tRCels = (double)tR - 40;
                    tRCels = Math.Round(tRCels, 0);
                    newRow["Regulator_Temperature_C"] = tRCels; this.last_Regulator_Temperature_C = tRCels;
                    double tRFahr = Math.Round((tRCels * 1.8) + 32, 0);
                    newRow["Regulator_Temperature_F"] = tRFahr; this.last_Regulator_Temperature_F = tRFahr;
                }//end if ((tR <= 240) && (tR > 0))
            }
            catch { }

            try
            {
                byte tA = newMsg.DATA[4];
                if (tA <= 240 && tA>0)
                {
                    double tACels = (double)tA - 40;
                    tACels = Math.Round(tACels, 0);
                    newRow["Alternator_Temperature_C"] = tACels; this.last_Alternator_Temperature_C = tACels;
                    double tAFahr = Math.Round((tACels * 1.8) + 32, 0);
                    newRow["Alternator_Temperature_F"] = tAFahr; this.last_Alternator_Temperature_F = tAFahr;
                }
            }
            catch { }
            // The row is appended even when both readings failed; it then carries only the message
            // number and time.
            myDT.Rows.Add(newRow);
        }//end private void transTemperature(J1939Message newMsg, DataTable myDT)

        /// <summary>
        /// Speed is a little-endian 16-bit count in bytes 0–1 at 0.5 rpm per bit.
        /// </summary>
        private void transSpeed(J1939Message newMsg, DataTable myDT)
        {
            DataRow newRow = myDT.NewRow();

            //Translate J1939 message to data structure.
            newRow["Message_Number"] = newMsg.number;
            newRow["Message_Milliseconds"] = newMsg.Milliseconds;
            this.last_Message_Number = newMsg.number;
            this.last_Message_Milliseconds = newMsg.Milliseconds;

            //Alternator speed.
            this.last_Alternator_Speed = 10000;
            try
            {
                // Bytes 0x40, 0x1F form 0x1F40 = 8000, which gives 4000 rpm. The short cast turns
                // raws of 0x8000 and above negative, and the range check rejects them. Math.Round
                // rounds halves to even, so raw 1 (0.5 rpm) becomes 0 and raw 3 (1.5 rpm) becomes
                // 2.
                double rpm = Math.Round((short)((newMsg.DATA[1] << 8) + (newMsg.DATA[0]))* 0.5, 0);
                // The upper limit equals the sentinel 10000, so any value stored below it is a
                // real reading. Raw 19999 gives 9999.5, which rounds to 10000 and is rejected.
                if (rpm < 10000 && rpm >= 0)
                {
                    newRow["Alternator_Speed"] = (UInt16)rpm;
                    this.last_Alternator_Speed = (UInt16)rpm;
                }//end if (rpm < 10000 && rpm >= 0)
            }//end try
            catch { }
            myDT.Rows.Add(newRow);
        }//end private void transSpeed(J1939Message newMsg, DataTable myDT)

        /// <summary>
        /// Reads alternator voltage from bytes 2–3 and battery voltage from bytes 6–7. Both are
        /// little-endian at 0.05 V per bit, rounded to one decimal.
        /// </summary>
        private void transVoltage(J1939Message newMsg, DataTable myDT)
        {
            DataRow newRow = myDT.NewRow();

            //Translate J1939 message to data structure.
            newRow["Message_Number"] = newMsg.number;
            newRow["Message_Milliseconds"] = newMsg.Milliseconds;
            this.last_Message_Number = newMsg.number;
            this.last_Message_Milliseconds = newMsg.Milliseconds;

            //Alternator and battery voltages.
            this.last_Alternator_Voltage = 255;
            this.last_Battery_Voltage = 255;
            try
            {
                // Bytes 0x18, 0x01 form 0x0118 = 280, which gives 14.0 V. The short cast makes
                // raws of 0x8000 and up negative, so only results from 0 V to just under 100 V are
                // kept.
                double AVolts = Math.Round((short)((newMsg.DATA[3] << 8) + (newMsg.DATA[2]))*0.05, 1);
                if (AVolts < 100 && AVolts >=0)
                {
                    // The assignment expression stores the value in the snapshot field and passes
                    // the same value to the column.
                    newRow["Alternator_Voltage"] = (this.last_Alternator_Voltage = AVolts);
                }//end if (AVolts < 100 && AVolts >= 0)
            }//end try
            catch { }                
            try
            {
                double BVolts = Math.Round((short)((newMsg.DATA[7] << 8) + (newMsg.DATA[6])) *0.05, 1);
                if (BVolts < 100 && BVolts >= 0)
                {
                    // transProp3 and transProp4 also write this field and column from bytes 6–7 of
                    // their own messages. The snapshot holds whichever of the three message types
                    // arrived last.
                    newRow["Battery_Voltage"] = (this.last_Battery_Voltage = BVolts);
                }//end if (BVolts < 100 && BVolts >= 0)
            }//end try
            catch { }            
            myDT.Rows.Add(newRow);
        }//end private void transVoltage(J1939Message newMsg, DataTable myDT)

        /// <summary>
        /// Reads hour meter, leader timeout, warning light, LED status, OVCO counter, percent
        /// output and battery temperature. Each field has its own try block.
        /// </summary>
        private void transProp1(J1939Message newMsg, DataTable myDT)
        {
            short tOffset = 0;
            DataRow newRow = myDT.NewRow();

            //Translate J1939 message to data structure.
            newRow["Message_Number"] = newMsg.number;
            newRow["Message_Milliseconds"] = newMsg.Milliseconds;
            this.last_Message_Number = newMsg.number;
            this.last_Message_Milliseconds = newMsg.Milliseconds;

            //Miscellaneous items.
            this.last_Hour_Meter = 0;
            this.last_Leader_Timeout = true;
            this.last_Warning_Light = true;
            this.last_LED_Status = "n/a";
            this.last_OVCO_Counter = 255;
            this.last_Percent_Output = 255;
            this.last_Battery_Temperature_C = 255;
            this.last_Battery_Temperature_F = 255;
            try
            {
                UInt16 timMeter = 0; //Raw Count
                tOffset = (short)((newMsg.DATA[1] << 8) + (newMsg.DATA[0]));
                // Only raw counts above 32127 give hours, one hour per count: raw 32227 gives 100.
                // A raw at or below 32127, or at 0x8000 and above (negative as a short), gives 0.
                // The largest result is 32767 − 32127 = 640.
                if (tOffset > 32127)
                {
                    timMeter = (UInt16)(tOffset - 32127);
                } //end if (tOffset > 32127)
                // An out-of-range raw still writes 0 to the column rather than leaving it DBNull,
                // unlike most other fields.
                newRow["Hour_Meter"] = (this.last_Hour_Meter = timMeter);
            }//end try
            catch { }
            
            try
            {
                // Any nonzero byte 2 counts as a timeout.
                if (newMsg.DATA[2] == 0)
                {
                    newRow["Leader_Timeout"] = 0;
                    this.last_Leader_Timeout = false;
                }//end if (newMsg.DATA[2] == 0)
                else
                {
                    newRow["Leader_Timeout"] = 1;
                    this.last_Leader_Timeout = true;
                }//end if(newMsg.DATA[2] !=0)
            }//end try
            catch { }
            try
            {
                // Only 0xFC turns the warning light off; every other byte, 0 included, reports it
                // on. transProp2 also writes Warning_Light, from bit 5 of its byte 6.
                if (newMsg.DATA[3] == 0xFC)
                {
                    newRow["Warning_Light"] = 0;
                    this.last_Warning_Light = false;
                }//end if (newMsg.DATA[3] == 0xFC)
                else
                {
                    newRow["Warning_Light"] = 1;
                    this.last_Warning_Light = true;
                }//end if (newMsg.DATA[3] != 0xFC)
            }
            catch { }
            try
            {
                // The string column gets the raw byte code, while the snapshot field gets the text
                // name. Codes outside 1–4 become "Read Error" in the field but keep their number
                // in the column.
                newRow["LED_Status"] = newMsg.DATA[4];
                switch (newMsg.DATA[4])
                {
                    case 1: //Solid Green
                        {
                            this.last_LED_Status = "Solid Green";
                            break;
                        }//end case 1 (Solid Green)
                    case 2: //Flashing Green
                        {
                            this.last_LED_Status = "Flashing Green";
                            break;
                        }//end case 2 (Flashing Green)
                    case 3: //Solid Amber
                        {
                            this.last_LED_Status = "Solid Amber";
                            break;
                        }//end case 3 (Solid Amber)
                    case 4: //Flashing Amber
                        {
                            this.last_LED_Status = "Flashing Amber";
                            break;
                        }//end case 4 (Flashing Amber)
                    default:
                        {
                            this.last_LED_Status = "Read Error";
                            break;
                        }//end default
                }//end switch (newMsg.DATA[4])
            }//end try
            catch { }
            try
            {
                // Stored as the raw byte, with no scaling or range check; the same holds for
                // Percent_Output below.
                newRow["OVCO_Counter"] = newMsg.DATA[5];
                this.last_OVCO_Counter = newMsg.DATA[5];
            }//end try
            catch { }
            try
            {
                newRow["Percent_Output"] = newMsg.DATA[6];
                this.last_Percent_Output = newMsg.DATA[6];
            }//end try
            catch { }
            try
            {
                // Uses the same 1 °C per bit and −40 offset as transTemperature: raw 65 gives 25
                // °C and 77 °F. Raw 0 and values above 240 leave both battery temperatures at 255.
                byte tB = newMsg.DATA[7];
                if (tB<= 240 && tB > 0)
                {
                    double tBCels = (double)tB - 40;
                    newRow["Battery_Temperature_C"] = tBCels; this.last_Battery_Temperature_C = tBCels;
                    double tBFahr = tBCels * 1.8 + 32;
                    newRow["Battery_Temperature_F"] = Math.Round(tBFahr, 0); this.last_Battery_Temperature_F = Math.Round(tBFahr, 0);
                }
            }//end try
            catch { }
            // Appended even if every field failed, like the other translators.
            myDT.Rows.Add(newRow);
        }//end private void transProp1(J1939Message newMsg, DataTable myDT)

        /// <summary>
        /// Reads set-point voltage from bytes 0–1, eight one-bit status flags from byte 6 and a
        /// battery type code from byte 7.
        /// </summary>
        private void transProp2(J1939Message newMsg, DataTable myDT)
        {
            DataRow newRow = myDT.NewRow();

            //Translate J1939 message to data structure.
            newRow["Message_Number"] = newMsg.number;
            newRow["Message_Milliseconds"] = newMsg.Milliseconds;
            this.last_Message_Number = newMsg.number;
            this.last_Message_Milliseconds = newMsg.Milliseconds;

            //Set-point voltage.
            this.last_Set_Point = 255;
            // Spinning and ramp-up reset to false, the other six flags to true. All eight flags
            // share one try block, so a message without byte 6 leaves all eight at these defaults
            // and their columns DBNull.
            this.last_Alternator_Spinning = false;
            this.last_Ramp_Up = false;
            this.last_OVCO_Latch = true;
            this.last_Leader = true;
            this.last_Leader_OVCO_Latch = true;
            this.last_Warning_Light = true;
            this.last_26V_Setpoint = true;
            this.last_Switching_Transistor_Failure = true;
            this.last_Battery_Type = "n/a";
            try
            {
                // Same 0.05 V per bit scaling and 0-to-under-100 V window as transVoltage: bytes
                // 0xC2, 0x01 form 450, which gives 22.5 V.
                double setPoint = Math.Round((short)((newMsg.DATA[1] << 8) + (newMsg.DATA[0])) * 0.05, 1);
                if (setPoint < 100 && setPoint >= 0)
                {
                    newRow["Set_Point"] = setPoint;
                    this.last_Set_Point = setPoint;
                }//end if (setPoint < 100 && setPoint >= 0)
            }//end try
            catch { }
            try
            {
                // Each flag shifts byte 6 right by its bit position and masks the result with 1,
                // leaving 0 or 1. Byte 0x29 (0010 1001) sets Alternator_Spinning (bit 0), Leader
                // (bit 3) and Warning_Light (bit 5) and clears the other five.
                byte temp = newMsg.DATA[6];
                int len = 1;
                //Alternator Spinning
                int start = 0;
                string rtn;
                        
                // With len at 1 the mask is 2^1 − 1 = 1. len is not changed later, so every
                // recomputed mask below is also 1.
                byte mask = (byte)(Math.Pow(2, len) - 1);
                byte tVal = (byte)((temp >> start) & mask);
                // The base-2 string of 0 or 1 is "0" or "1". Padding to width one leaves it as is,
                // so the test is a plain bit check.
                rtn = Convert.ToString(tVal, 2).PadLeft(1, '0');
                if (rtn == "1")
                {
                    newRow["Alternator_Spinning"] = 1;
                    this.last_Alternator_Spinning = true;
                }//end if (rtn == 1)
                else
                {
                    newRow["Alternator_Spinning"] = 0;
                    this.last_Alternator_Spinning = false;
                }//end if (rtn != 1)
                //Ramp Up Flag
                start = 1;
                mask = (byte)(Math.Pow(2, len) - 1);
                tVal = (byte)((temp >> start) & mask);
                rtn = Convert.ToString(tVal, 2).PadLeft(1, '0');
                if (rtn == "1")
                {
                    newRow["Ramp_Up"] = 1;
                    this.last_Ramp_Up = true;
                }//end if (rtn == 1)
                else
                {
                    newRow["Ramp_Up"] = 0;
                    this.last_Ramp_Up = false;
                }//end if (rtn != 1)
                //OVCO Latch
                start = 2;
                mask = (byte)(Math.Pow(2, len) - 1);
                tVal = (byte)((temp >> start) & mask);
                rtn = Convert.ToString(tVal, 2).PadLeft(1, '0');
                if (rtn == "1")
                {
                    newRow["OVCO_Latch"] = 1;
                    this.last_OVCO_Latch = true;
                }//end if (rtn == 1)
                else
                {
                    newRow["OVCO_Latch"] = 0;
                    this.last_OVCO_Latch = false;
                }//end if (rtn != 1)
                //Leader Bit
                start = 3;
                mask = (byte)(Math.Pow(2, len) - 1);
                tVal = (byte)((temp >> start) & mask);
                rtn = Convert.ToString(tVal, 2).PadLeft(1, '0');
                if (rtn == "1")
                {
                    newRow["Leader"] = 1;
                    this.last_Leader = true;
                }//end if (rtn == 1)
                else
                {
                    newRow["Leader"] = 0;
                    this.last_Leader = false;
                }//end if (rtn != 1)
                //Leader OVCO Latch
                start = 4;
                mask = (byte)(Math.Pow(2, len) - 1);
                tVal = (byte)((temp >> start) & mask);
                rtn = Convert.ToString(tVal, 2).PadLeft(1, '0');
                if (rtn == "1")
                {
                    newRow["Leader_OVCO_Latch"] = 1;
                    this.last_Leader_OVCO_Latch = true;
                }//end if (rtn == 1)
                else
                {
                    newRow["Leader_OVCO_Latch"] = 0;
                    this.last_Leader_OVCO_Latch = false;
                }//end if (rtn != 1)
                //Warning Light
                start = 5;
                mask = (byte)(Math.Pow(2, len) - 1);
                tVal = (byte)((temp >> start) & mask);
                rtn = Convert.ToString(tVal, 2).PadLeft(1, '0');
                if (rtn == "1")
                {
                    newRow["Warning_Light"] = 1;
                    this.last_Warning_Light = true;
                }//end if (rtn == 1)
                else
                {
                    newRow["Warning_Light"] = 0;
                    this.last_Warning_Light = false;
                }//end if (rtn != 1)
                //26v Setpoint
                start = 6;
                mask = (byte)(Math.Pow(2, len) - 1);
                tVal = (byte)((temp >> start) & mask);
                rtn = Convert.ToString(tVal, 2).PadLeft(1, '0');
                if (rtn == "1")
                {
                    newRow["26V_Setpoint"] = 1;
                    this.last_26V_Setpoint = true;
                }//end if (rtn == 1)
                else
                {
                    newRow["26V_Setpoint"] = 0;
                    this.last_26V_Setpoint = false;
                }//end if (rtn != 1)
                //Switching Transistor Failure
                start = 7;
                mask = (byte)(Math.Pow(2, len) - 1);
                tVal = (byte)((temp >> start) & mask);
                rtn = Convert.ToString(tVal, 2).PadLeft(1, '0');
                if (rtn == "1")
                {
                    newRow["Switching_Transistor_Failure"] = 1;
                    this.last_Switching_Transistor_Failure = true;
                }//end if (rtn == 1)
                else
                {
                    newRow["Switching_Transistor_Failure"] = 0;
                    this.last_Switching_Transistor_Failure = false;
                }//end if (rtn != 1)
            }//end try
            catch { }
            try
            {
                // As with LED_Status, the string column gets the raw code and the field gets the
                // name. Codes outside 1–4 become "Read Error" in the field.
                newRow["Battery_Type"] = newMsg.DATA[7];
                switch (newMsg.DATA[7])
                {
                    case 1: //Hawker Inside
                        {
                            this.last_Battery_Type = "Hawker Inside";
                            break;
                        }//end case 1
                    case 2: //Hawker Outside
                        {
                            this.last_Battery_Type = "Hawker Outside";
                            break;
                        }//end case 2
                    case 3: //6TMF Inside
                        {
                            this.last_Battery_Type = "6TMF Inside";
                            break;
                        }//end case 3
                    case 4: //6TMF Outside
                        {
                            this.last_Battery_Type = "6TMF Outside";
                            break;
                        }//end case 4
                    default:
                        {
                            this.last_Battery_Type = "Read Error";
                            break;
                        }//end default
                }//end switch (newMsg.DATA[7])
            }//end try
            catch { }
            myDT.Rows.Add(newRow);
        }//end private void transProp2(J1939Message newMsg, DataTable myDT)

        /// <summary>
        /// Reads byte 0 (fast percent output), bytes 1–2 (fast alternator voltage), byte 3 (fast
        /// flags) and bytes 6–7 (battery voltage). transProp4 uses the identical layout.
        /// </summary>
        private void transProp3(J1939Message newMsg, DataTable myDT)
        {
            DataRow newRow = myDT.NewRow();

            //Translate J1939 message to data structure.
            newRow["Message_Number"] = newMsg.number;
            newRow["Message_Milliseconds"] = newMsg.Milliseconds;
            this.last_Message_Number = newMsg.number;
            this.last_Message_Milliseconds = newMsg.Milliseconds;

            //Fast message.
            this.last_Fast_Percent_Output = 255;
            this.last_Fast_Alternator_Voltage = 255;
            this.last_Fast_Flags = 255;
            // Resetting battery voltage here discards any value from transVoltage, so after this
            // call the field reflects this message alone.
            this.last_Battery_Voltage = 255;
            try //Value 0 - 100
            {
                // No range check despite the 0–100 note: any byte value is stored.
                newRow["Fast_Percent_Output"] = (this.last_Fast_Percent_Output = newMsg.DATA[0]);
            }//end try
            catch { }
            try
            {
                // Bytes 1–2 little-endian at 0.05 V per bit: 0x0122 = 290 gives 14.5 V. Negative
                // or out-of-window values leave the column DBNull and the field at 255.
                double tVal = Math.Round((short)((newMsg.DATA[2] << 8) + (newMsg.DATA[1])) * 0.05, 1);
                if (tVal < 100 && tVal >= 0)
                {
                    newRow["Fast_Alternator_Voltage"] = (this.last_Fast_Alternator_Voltage = tVal);
                }//end if (tVal < 100)
            }//end try
            catch { }
            try
            {
                newRow["Fast_Flags"] = (this.last_Fast_Flags = newMsg.DATA[3]);
            }//end try
            catch { }
            try
            {
                double tVal = Math.Round((short)((newMsg.DATA[7] << 8) + (newMsg.DATA[6])) * 0.05, 1);
                if (tVal < 100 && tVal >= 0)
                {
                    newRow["Battery_Voltage"] = (last_Battery_Voltage = tVal);
                }//end if (tVal < 100)
            }//end try
            catch { }
            myDT.Rows.Add(newRow);
        }//end private void transProp3(J1939Message newMsg, DataTable myDT)

        /// <summary>
        /// Same layout, columns and snapshot fields as transProp3, so the Fast_* snapshot shows
        /// whichever of the two message types arrived last.
        /// </summary>
        private void transProp4(J1939Message newMsg, DataTable myDT)
        {
            DataRow newRow = myDT.NewRow();

            //Translate J1939 message to data structure.
            newRow["Message_Number"] = newMsg.number;
            newRow["Message_Milliseconds"] = newMsg.Milliseconds;
            this.last_Message_Number = newMsg.number;
            this.last_Message_Milliseconds = newMsg.Milliseconds;

            // Same resets as transProp3, including discarding any battery voltage decoded earlier
            // from another message.
            this.last_Fast_Percent_Output = 255;
            this.last_Fast_Alternator_Voltage = 255;
            this.last_Fast_Flags = 255;
            this.last_Battery_Voltage = 255;
            try //Value 0 - 100
            {
                newRow["Fast_Percent_Output"] = (this.last_Fast_Percent_Output = newMsg.DATA[0]);
            }//end try
            catch { }
            try
            {
                double tVal = Math.Round((short)((newMsg.DATA[2] << 8) + (newMsg.DATA[1])) * 0.05, 1);
                if (tVal < 100 && tVal >= 0)
                {
                    newRow["Fast_Alternator_Voltage"] = (this.last_Fast_Alternator_Voltage = tVal);
                }//end if (tVal < 100)
            }//end try
            catch { }
            try
            {
                newRow["Fast_Flags"] = (this.last_Fast_Flags = newMsg.DATA[3]);
            }//end try
            catch { }
            try
            {
                double tVal = Math.Round((short)((newMsg.DATA[7] << 8) + (newMsg.DATA[6])) * 0.05, 1);
                if (tVal < 100 && tVal >= 0)
                {
                    newRow["Battery_Voltage"] = (last_Battery_Voltage = tVal);
                }//end if (tVal < 100)
            }//end try
            catch { }
            myDT.Rows.Add(newRow);
        }//end private void transProp4(J1939Message newMsg, DataTable myDT)

        /// <summary>
        /// Builds a software version string from byte 6, shown as its two hex digits with a dot
        /// between them.
        /// </summary>
        private void transProp5(J1939Message newMsg, DataTable myDT)
        {
            DataRow newRow = myDT.NewRow();

            //Translate J1939 message to data structure.
            newRow["Message_Number"] = newMsg.number;
            newRow["Message_Milliseconds"] = newMsg.Milliseconds;
            this.last_Message_Number = newMsg.number;
            this.last_Message_Milliseconds = newMsg.Milliseconds;

            //Software version//
            this.last_Software_Version = "n/a";
            try
            {
                // BitConverter.ToString renders each byte as two uppercase hex digits separated by
                // hyphens. Byte n therefore starts at index 3n, and index 18 is byte 6. A byte of
                // 0x23 gives "23" and then "2.3"; 0x1A gives "1.A". With fewer than 7 data bytes,
                // Substring throws, the column stays DBNull and the field stays "n/a".
                string foo = BitConverter.ToString(newMsg.DATA);
                newRow["Software_Version"] = (this.last_Software_Version = (foo.Substring(18, 2).Insert(1, ".")));
            }//end try
            catch { }
            myDT.Rows.Add(newRow);
        }//end private void transProp5(J1939Message newMsg, DataTable myDT)

        

    }//end class ClassN3265
}//end namespace TalraLix
