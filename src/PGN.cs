using System;
using System.Data;


namespace TalraLix
{
    /// <summary>
    /// Each Translate method turns one received message into one row of the given table, keyed by
    /// message number and timestamp. A field that fails to decode stays DBNull instead of dropping
    /// the whole row.
    /// </summary>
    class PGN
    {
        /// <summary>
        /// Decodes alternator speed from the first two data bytes.
        /// </summary>
        public static void TranslateFED5(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;
            try
            {
                ushort rpmData = Util.J1939_Alternator_RPM(msg.DATA, 0);
                // Readings above 10000 are clamped so a corrupt or not-available value cannot push
                // the display off scale.
                if (rpmData > 10000) rpmData = 10000;
                myRow["Alt_Speed"] = rpmData;
            }
            catch { }
            // Unlike most translators, this Add is not guarded, so a table without these columns
            // throws to the caller.
            myDT.Rows.Add(myRow);
        }


        /// <summary>
        /// Version bytes are shown as text: a byte of 0x23 becomes "2.3". Device ID comes from the
        /// first four bytes.
        /// </summary>
        public static void TranslateFFE0(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;
            try
            {
                // BitConverter.ToString gives "AA-BB-CC-..." with three characters per byte, so
                // byte n starts at offset n*3. A payload shorter than seven bytes makes Substring
                // throw, and all three versions are then left empty.
                String versions = BitConverter.ToString(msg.DATA);
                // Hardware Version (5th Byte)
                myRow["Hardware_Version"] = versions.Substring((4*3), (2)).Insert((1),(".")); // each byte has "AA-" thus "*3".
                // Bootloader Version (6th Byte)
                myRow["Bootloader_Version"] = versions.Substring((5*3), (2)).Insert((1),(".")); // each byte has "AA-" thus "*3".
                // Software Version (7th Byte)
                myRow["Software_Version"] = versions.Substring((6*3), (2)).Insert((1),("."));  // each byte has "AA-" thus "*3".
            }
            catch { }
            // Device ID (1st - 4th Byte)
            try { myRow["Device_ID"] = BitConverter.ToInt32(msg.DATA, 0); }
            catch { }
            // it is possible that two different PGN:FFE0 are being compared so the 
            // fields of myRow are not going to match with the fields of myDT.
            // As a result it will through exception.
            try { myDT.Rows.Add(myRow); }
            catch { }
        }


        /// <summary>
        /// Reads only regulator temperature from the fourth byte.
        /// </summary>
        public static void TranslateFEA7(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;
            // Reg Temp (4th Byte)
            try
            {
                // The Celsius value is converted once and reused for Fahrenheit, so both columns
                // always agree.
                int tempData = Util.J1939_8bit_tC(msg.DATA[3]);
                myRow["Reg_Temp_C"] = tempData;
                myRow["Reg_Temp_F"] = Util.CtoF(tempData);
            }
            catch { }
            // it is possible that two different PGN:FFE0 are being compared so the 
            // fields of myRow are not going to match with the fields of myDT.
            // As a result it will through exception.
            try { myDT.Rows.Add(myRow); }
            catch { }
        }

        /// <summary>
        /// Same layout as TranslateFEA7, but alternator temperature is a 16-bit proprietary value
        /// starting at the fifth byte.
        /// </summary>
        public static void TranslateFEA7v2(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;
            // The variable is shared by both blocks. If the first block fails, the second still
            // assigns it before use.
            Int32 tempData;
            // Reg Temp (4th Byte)
            try
            {
                tempData = Util.J1939_8bit_tC(msg.DATA[3]);
                myRow["Reg_Temp_C"] = tempData;
                myRow["Reg_Temp_F"] = Util.CtoF(tempData);
            }
            catch { }
            // Alt Temp (5th and 6th Byte)
            try
            {
                tempData = Util.J1939_16bit_Prop_tC(msg.DATA, 4);
                myRow["Alt_Temp_C"] = tempData;
                myRow["Alt_Temp_F"] = Util.CtoF(tempData);
            }
            catch { }
            // it is possible that two different PGN:FFE0 are being compared so the 
            // fields of myRow are not going to match with the fields of myDT.
            // As a result it will through exception.
            try { myDT.Rows.Add(myRow); }
            catch { }
        }


        /// <summary>
        /// Same layout as TranslateFEA7v2, except alternator temperature is a single byte, the
        /// fifth one.
        /// </summary>
        public static void TranslateFEA7v3(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;
            Int32 tempData;
            // Reg Temp (4th Byte)
            try
            {
                tempData = Util.J1939_8bit_tC(msg.DATA[3]);
                myRow["Reg_Temp_C"] = tempData;
                myRow["Reg_Temp_F"] = Util.CtoF(tempData);
            }
            catch { }
            // Alt Temp (5th Byte)
            try
            {
                tempData = Util.J1939_8bit_tC(msg.DATA[4]);
                myRow["Alt_Temp_C"] = tempData;
                myRow["Alt_Temp_F"] = Util.CtoF(tempData);
            }
            catch { }
            // it is possible that two different PGN:FFE0 are being compared so the 
            // fields of myRow are not going to match with the fields of myDT.
            // As a result it will through exception.
            try { myDT.Rows.Add(myRow); }
            catch { }
        }

        /// <summary>
        /// Voltages use 50 mV steps. A result outside 0 to just under 100 V is treated as invalid,
        /// and the cell is left empty rather than written.
        /// </summary>
        public static void TranslateFEF7(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;
            float voltData = 0.00f;

            // Alt Volt 28 (3rd and 4th Byte)
            try
            {
                voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 2);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Alt_Volt_28"] = voltData;
                }
            }
            catch { }

            // Batt Volt 28 (7th and 8th Byte)
            try
            {
                voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 6);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Batt_Volt_28"] = voltData;
                }
            }
            catch { }

            // This Add is unguarded, so a column mismatch throws to the caller.
            myDT.Rows.Add(myRow);
        }

        /// <summary>
        /// Same as TranslateFEF7, but with alternator voltage only.
        /// </summary>
        public static void TranslateFEF7v2(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;
            // Alt Volt 28 (3rd and 4th Byte)
            try
            {
                float voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 2);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Alt_Volt_28"] = voltData;
                }
            }
            catch { }
            myDT.Rows.Add(myRow);
        }


        /// <summary>
        /// Status message: the hour meter is in the first two bytes, followed by single-byte flags
        /// and a battery temperature in the last byte.
        /// </summary>
        public static void TranslateFFC8(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;

            // Hour Meter (1st To 2nd Byte) - Proprietary B
            try
            {
                UInt16 hourMeterData = Util.J1939_HourMeter(msg.DATA, 0);
                myRow["Hour_Meter"] = hourMeterData;
            }
            catch { }

            // Timeout Leader (3nd Byte)
            try
            {
                // Any nonzero value counts as an error, not only 0x01.
                if (msg.DATA[2] == 0x00) // 0x00 - no error          
                    myRow["Timeout_Leader"] = 0;
                else  // 0x01 - error
                    myRow["Timeout_Leader"] = 1;
            }
            catch { }

            // Warning (4th Byte)
            try
            {
                // Only 0xFC means no warning; every other value, including 0x00, sets Warning to
                // 1.
                if (msg.DATA[3] == 0xFC) // 252 - no warning
                    myRow["Warning"] = 0;
                else  // 0x01 - warning
                    myRow["Warning"] = 1;
            }
            catch { }

            // LED Status (5th Byte)
            try
            {
                // The raw byte is written first and then always overwritten by the switch, so only
                // the text survives.
                myRow["LED_Status"] = msg.DATA[4];
                switch(msg.DATA[4])
                {
                    case 0x01: myRow["LED_Status"] = "Solid Green";break;
                    case 0x02: myRow["LED_Status"] = "Flashing Amber";break;
                    case 0x03: myRow["LED_Status"] = "Solid Amber";break;
                    case 0x04: myRow["LED_Status"] = "Flashing Red";break;
                    default: myRow["LED_Status"] = "Error"; break;
                }
            }
            catch { }

            // OVCO Counter (Byte 6)
            try
            {
                myRow["OVCO_Counter"] = msg.DATA[5]; // BYTE: ovcoCounter
            }
            catch { }

            // Output (Byte 7)
            try { myRow["Output"] = msg.DATA[6]; } // BYTE: RateOfChange
            catch { }

            // Battery Temperature (Byte 8)
            try
            {
                int tempData = Util.J1939_8bit_tC(msg.DATA[7]);
                myRow["Batt_Temp_C"] = tempData;
                myRow["Batt_Temp_F"] = Util.CtoF(tempData);
            }
            catch { }

            // it is possible that two different PGN:FFE0 are being compared so the 
            // fields of myRow are not going to match with the fields of myDT.
            // As a result it will through exception.
            try { myDT.Rows.Add(myRow); }
            catch { }
        }


        /// <summary>
        /// Alternate layout: the hour meter starts at the fifth byte and only Output is decoded
        /// besides it.
        /// </summary>
        public static void TranslateFFC8v2(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;

            // Hour Meter (from 5th Byte) - Proprietary A
            try
            {
                UInt16 hourMeterData = Util.J1939_HourMeter(msg.DATA, 4);
                myRow["Hour_Meter"] = hourMeterData;
            }
            catch { }

            // Output (7th Byte)
            try { myRow["Output"] = msg.DATA[6]; } // BYTE: RateOfChange
            catch { }

            // it is possible that two different PGN:FFE0 are being compared so the 
            // fields of myRow are not going to match with the fields of myDT.
            // As a result it will through exception.
            try { myDT.Rows.Add(myRow); }
            catch { }
        }


        /// <summary>
        /// Byte 5 packs eight flags with bit 0 as Spin, each stored as 0 or 1. In byte 7 only bits
        /// 1 and 7 are read.
        /// </summary>
        public static void TranslateFFC9(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;
            float voltData = 0.00f;

            // Set Point (1st AND 2nd Bytes)
            try
            {
                voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 0);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Set_Point"] = voltData;
                }
            }
            catch { }

            // Batt Type (3RD Byte)
            try
            {
                myRow["Batt_Type"] = msg.DATA[2];
            }
            catch { }

            // Comp Volt (4th and 5th Bytes)
            try
            {
                // This voltage starts at the fourth byte, so it shares that byte's position with
                // Batt_Type's neighbour and overlaps the flag byte.
                voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 3);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Compensation_Voltage"] = voltData;
                }
            }
            catch { }

            // Byte 5
            try
            {
                byte b = msg.DATA[4];
                if ((b & (0x01 << 0)) != 0) myRow["Spin"] = 1;
                else myRow["Spin"] = 0;
                if ((b & (0x01 << 1)) != 0) myRow["Soft_Start"] = 1;
                else myRow["Soft_Start"] = 0;
                if ((b & (0x01 << 2)) != 0) myRow["OVCO_Latch"] = 1;
                else myRow["OVCO_Latch"] = 0;
                if ((b & (0x01 << 3)) != 0) myRow["Leader"] = 1;
                else myRow["Leader"] = 0;
                if ((b & (0x01 << 4)) != 0) myRow["OVCO_Leader"] = 1;
                else myRow["OVCO_Leader"] = 0;
                if ((b & (0x01 << 5)) != 0) myRow["Warning"] = 1;
                else myRow["Warning"] = 0;
                if ((b & (0x01 << 6)) != 0) myRow["Field_Coil_Failure"] = 1;
                else myRow["Field_Coil_Failure"] = 0;
                if ((b & (0x01 << 7)) != 0) myRow["Follower_Comm_Timeout"] = 1;
                else myRow["Follower_Comm_Timeout"] = 0;
            }
            catch { }

            // Byte 7
            try
            {
                byte b = msg.DATA[6];
                if ((b & (0x01 << 1)) != 0) myRow["Parallel_Operation_Not_Working"] = 1;
                else myRow["Parallel_Operation_Not_Working"] = 0;
                if ((b & (0x01 << 7)) != 0) myRow["Surge_Protection_Not_Working"] = 1;
                else myRow["Surge_Protection_Not_Working"] = 0;
            }
            catch { }

            // it is possible that two different PGN:FFE0 are being compared so the 
            // fields of myRow are not going to match with the fields of myDT.
            // As a result it will through exception.
            try { myDT.Rows.Add(myRow); }
            catch { }
        }


        /// <summary>
        /// Same as TranslateFFC8, except LED codes run from 0xF1 to 0xF6.
        /// </summary>
        public static void TranslateFFA2(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;

            // Hour Meter (1st To 2nd Byte)
            try
            {
                UInt16 hourMeterData = Util.J1939_HourMeter(msg.DATA, 0);
                myRow["Hour_Meter"] = hourMeterData;
            }
            catch { }

            // Timeout Leader (3nd Byte)
            try
            {
                if (msg.DATA[2] == 0x00) // 0x00 - no error          
                    myRow["Timeout_Leader"] = 0;
                else  // 0x01 - error
                    myRow["Timeout_Leader"] = 1;
            }
            catch { }

            // Warning (4th Byte)
            try
            {
                if (msg.DATA[3] == 0xFC) // 252 - no warning
                    myRow["Warning"] = 0;
                else  // 0x01 - warning
                    myRow["Warning"] = 1;
            }
            catch { }

            // LED Status (5th Byte)
            try
            {
                // MATCH & break any value outside
                // the range of 0xF1 - 0xF6 to 
                // error
                switch (msg.DATA[4])
                {
                    case 0xF1: myRow["LED_Status"] = "Solid Green"; break;
                    case 0xF2: myRow["LED_Status"] = "Flashing Amber"; break;
                    case 0xF3: myRow["LED_Status"] = "Solid Amber"; break;
                    case 0xF4: myRow["LED_Status"] = "Flashing Red"; break;
                    case 0xF5: myRow["LED_Status"] = "Flashing Green"; break;
                    case 0xF6: myRow["LED_Status"] = "Solid Red"; break;
                    default: myRow["LED_Status"] = "Error"; break;
                }
            }
            catch { }

            // OVCO Counter (6th Byte)
            try
            {
                myRow["OVCO_Counter"] = msg.DATA[5];
            }
            catch { }

            // Output (7th Byte)
            try{ myRow["Output"] = msg.DATA[6]; }
            catch { }

            // Battery Temperature (Byte 8)
            try
            {
                int tempData = Util.J1939_8bit_tC(msg.DATA[7]);
                myRow["Batt_Temp_C"] = tempData;
                myRow["Batt_Temp_F"] = Util.CtoF(tempData);
            }
            catch { }

            // it is possible that two different PGN:FFE0 are being compared so the 
            // fields of myRow are not going to match with the fields of myDT.
            // As a result it will through exception.
            try { myDT.Rows.Add(myRow); }
            catch { }
        }


        /// <summary>
        /// Same as TranslateFFC9, plus smart-sense flags in byte 6 (bits 1 to 3) and Alt_Volt_Sense
        /// in bit 6 of byte 7.
        /// </summary>
        public static void TranslateFFA3(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;
            float voltData = 0.00f;

            // Set Point (1st AND 2nd Bytes)
            try
            {
                voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 0);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Set_Point"] = voltData;
                }
            }
            catch { }

            // Batt Type (3RD Byte)
            try
            {
                myRow["Batt_Type"] = msg.DATA[2];
            }
            catch { }

            // Comp Volt (4th and 5th Bytes)
            try
            {
                voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 3);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Compensation_Voltage"] = voltData;
                }
            }
            catch { }

            // Byte 5
            try
            {
                byte b = msg.DATA[4];
                if ((b & (0x01 << 0)) != 0) myRow["Spin"] = 1;
                else myRow["Spin"] = 0;
                if ((b & (0x01 << 1)) != 0) myRow["Soft_Start"] = 1;
                else myRow["Soft_Start"] = 0;
                if ((b & (0x01 << 2)) != 0) myRow["OVCO_Latch"] = 1;
                else myRow["OVCO_Latch"] = 0;
                if ((b & (0x01 << 3)) != 0) myRow["Leader"] = 1;
                else myRow["Leader"] = 0;
                if ((b & (0x01 << 4)) != 0) myRow["OVCO_Leader"] = 1;
                else myRow["OVCO_Leader"] = 0;
                if ((b & (0x01 << 5)) != 0) myRow["Warning"] = 1;
                else myRow["Warning"] = 0;
                if ((b & (0x01 << 6)) != 0) myRow["Field_Coil_Failure"] = 1;
                else myRow["Field_Coil_Failure"] = 0;
                if ((b & (0x01 << 7)) != 0) myRow["Follower_Comm_Timeout"] = 1;
                else myRow["Follower_Comm_Timeout"] = 0;
            }
            catch { }

            // Byte 6
            try
            {
                byte b = msg.DATA[5];
                if ((b & (0x01 << 1)) != 0) myRow["Comm_Smart_Sense_Curent"] = 1;
                else myRow["Comm_Smart_Sense_Curent"] = 0;
                if ((b & (0x01 << 2)) != 0) myRow["Comm_Smart_Sense_Temp"] = 1;
                else myRow["Comm_Smart_Sense_Temp"] = 0;
                if ((b & (0x01 << 3)) != 0) myRow["Comm_Smart_Sense_Voltage"] = 1;
                else myRow["Comm_Smart_Sense_Voltage"] = 0;
            }
            catch { }

            // Byte 7
            try
            {
                byte b = msg.DATA[6];
                if ((b & (0x01 << 1)) != 0) myRow["Parallel_Operation_Not_Working"] = 1;
                else myRow["Parallel_Operation_Not_Working"] = 0;
                if ((b & (0x01 << 6)) != 0) myRow["Alt_Volt_Sense"] = 1;
                else myRow["Alt_Volt_Sense"] = 0;
                if ((b & (0x01 << 7)) != 0) myRow["Surge_Protection_Not_Working"] = 1;
                else myRow["Surge_Protection_Not_Working"] = 0;
            }
            catch { }

            // it is possible that two different PGN:FFE0 are being compared so the 
            // fields of myRow are not going to match with the fields of myDT.
            // As a result it will through exception.
            try { myDT.Rows.Add(myRow); }
            catch { }
        }


        /// <summary>
        /// Leader-side values: the output level is one raw byte, and three 50 mV voltages start at
        /// the second, fifth and seventh bytes.
        /// </summary>
        public static void TranslateFFD1(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;
            float voltData = 0.00f;
            // Output Leader (1st Byte)
            try { myRow["Output_Leader"] = msg.DATA[0]; }
            catch { }
            // Alt Volt 28 (2nd and 3rd Byte)
            try
            {
                voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 1);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Alt_Volt_28_Leader"] = voltData;
                }
            }
            catch { }
            // Set Point Leader (5th and 6th Byte)
            try
            {
                voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 4);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Set_Point_Leader"] = voltData;
                }
            }
            catch { }
            // Batt Volt 28 (7th and 8th Byte)
            try
            {
                voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 6);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Batt_Volt_28_Leader"] = voltData;
                }
            }
            catch { }

            // it is possible that two different PGN:FFE0 are being compared so the 
            // fields of myRow are not going to match with the fields of myDT.
            // As a result it will through exception.
            try { myDT.Rows.Add(myRow); }
            catch { }
        }


        /// <summary>
        /// Follower-side counterpart of TranslateFFD1, with the same byte offsets.
        /// </summary>
        public static void TranslateFFD2(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;
            float voltData = 0.00f;
            // Output Follower (1st Byte)
            try { myRow["Output_Follower"] = msg.DATA[0]; }
            catch { }
            // Alt Volt 28 (2nd and 3rd Byte)
            try
            {
                voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 1);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Alt_Volt_28_Follower"] = voltData;
                }
            }
            catch { }
            // Set Point Follower (5th and 6th Byte)
            try
            {
                voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 4);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Set_Point_Follower"] = voltData;
                }
            }
            catch { }
            // Batt Volt 28 (7th and 8th Byte)
            try
            {
                voltData = Util.J1939_ToVoltage_50mV(msg.DATA, 6);
                if ((voltData >= 0.0f) && (voltData < 100.0f))
                {
                    myRow["Batt_Volt_28_Follower"] = voltData;
                }
            }
            catch { }

            // it is possible that two different PGN:FFE0 are being compared so the 
            // fields of myRow are not going to match with the fields of myDT.
            // As a result it will through exception.
            try { myDT.Rows.Add(myRow); }
            catch { }
        }


        public static void TranslateFFCA(J1939Message msg, DataTable myDT)
        {
            DataRow myRow = myDT.NewRow();
            myRow["Msg_Number"] = msg.number;
            myRow["Msg_Milliseconds"] = msg.timeStamp;
            // Alt Amps (6th and 7th Byte)
            try
            {
                // Signed 16-bit little-endian value from bytes 6 and 7, so negative current is
                // kept.
                short charData = BitConverter.ToInt16(msg.DATA, 5);
                myRow["Alt_Amps"] = charData;
            }
            catch { }
            // it is possible that two different PGN:FFE0 are being compared so the 
            // fields of myRow are not going to match with the fields of myDT.
            // As a result it will through exception.
            try { myDT.Rows.Add(myRow); }
            catch { }
        }

    }
}
