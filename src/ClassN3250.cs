using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalraLix
{
    class ClassN3250
    {
        /// <summary>
        /// Builds the empty table that TranslateSessionSource fills. Each decoder writes only its
        /// own columns plus msgCount, msgTime and msgMinutes, so most columns in a row stay null.
        /// The decoders assign double and int values, and the DataRow converts them to the column
        /// types listed here.
        /// </summary>
        public static DataTable getDataStructure()
        {
            // Column order here sets the table's column order. No decoder in this class sets
            // msgDate, so it stays null in every row.
            DataTable dt = new DataTable
            {
                Columns = 
                {
                    {"msgDate",typeof(DateTime)},
                    {"msgTime",typeof(uint)},
                    {"msgMinutes",typeof(float)},
                    {"msgCount",typeof(uint)},
                    {"Alternator_Voltage_Primary",typeof(decimal)},
                    {"Alternator_Voltage_Secondary",typeof(decimal)},
                    {"Alternator_Speed",typeof(decimal)},
                    {"Regulator_Temperature_C",typeof(decimal)},
                    {"Regulator_Temperature_F",typeof(decimal)},
                    {"Field_Percent",typeof(byte)},
                    {"OVCO_Counter",typeof(UInt16)},
                    {"Hour_Meter", typeof(UInt16)},
                    {"Minute_Meter",typeof(byte)},
                    {"Fault_Status",typeof(Boolean)},
                    {"Stator_Status",typeof(Boolean)},
                    {"Phase_Voltage_1",typeof(decimal)},
                    {"Phase_Voltage_2",typeof(decimal)},
                    {"Field_Current",typeof(UInt16)},
                    {"Field_Voltage",typeof(decimal)},
                    {"Air_Temperature_C",typeof(decimal)},
                    {"Air_Temperature_F",typeof(decimal)},
                    {"Stator_Temperature_C",typeof(decimal)},
                    {"Stator_Temperature_F",typeof(decimal)},
                    {"Software_Version",typeof(byte)},
                    {"Field_Percent_High",typeof(decimal)},
                    {"Output_Limit_Percent",typeof(byte)},
                }
            };
            return dt;
        }

        /// <summary>
        /// Reads myFileName line by line and keeps only messages whose source field equals
        /// mySourceID. Each kept message goes to translateMessage, which adds rows to the one
        /// shared table. If the file cannot be opened, the table comes back empty, not null.
        /// </summary>
        public static DataTable TranslateSessionSource(byte mySourceID, string myFileName)
        {
            DataTable dtInfo = getDataStructure();

            // A failure to open or read the file ends the read quietly. The rows decoded up to
            // that point are still returned.
            try
            {
                string textLine = string.Empty;

                // The using block closes the reader even when a read throws into the outer catch.
                using (StreamReader sr = new StreamReader(myFileName))
                {
                    while ((textLine = sr.ReadLine()) != null)
                    {
                        // Lines holding a semicolon are skipped. Of the rest, only those
                        // containing " Rx " with a space on each side are parsed as messages.
                        if ((!textLine.Contains(";")) && (textLine.Contains(" Rx ")))
                        {
                            // A parse or decode error drops only this message. The file keeps being read.
                            try
                            {
                                // An empty separator array makes Split break on any whitespace,
                                // and RemoveEmptyEntries collapses runs of spaces. This means
                                // column alignment in the log does not matter.
                                string[] strArray = textLine.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);

                                UInt32 msgCount = UInt32.Parse(strArray[0].ToString());
                                UInt32 msgTime = UInt32.Parse(strArray[1].ToString());
                                // The PGN and source fields are parsed as decimal, so a PGN field
                                // of 65237 matches case 0xFED5 in translateMessage. Fields 2 and 5
                                // are not read.
                                UInt32 msgPGN = UInt32.Parse(strArray[3].ToString());
                                Byte msgSource = Byte.Parse(strArray[4].ToString());
                                // Rebuilds the eight payload bytes as one string with single spaces,
                                // so the decoders can find byte n at offset 3n. A line with fewer than
                                // fourteen fields throws here and is skipped.
                                string msgData = strArray[6].ToString() + " "
                                    + strArray[7].ToString() + " "
                                    + strArray[8].ToString() + " "
                                    + strArray[9].ToString() + " "
                                    + strArray[10].ToString() + " "
                                    + strArray[11].ToString() + " "
                                    + strArray[12].ToString() + " "
                                    + strArray[13].ToString();
                                // Lines from every source are fully parsed before this filter, so
                                // a malformed line is dropped by the catch below whatever its
                                // source.
                                if (msgSource == mySourceID)
                                {
                                    translateMessage(msgPGN, msgData, msgTime, msgCount, dtInfo);
                                }

                            }
                            catch { }
                        }
                    }
                }
            }
            catch { }
            // Rows come back in file order, one per decoded message.
            return dtInfo;
        }

        /// <summary>
        /// Routes one message to its decoder by PGN; a PGN with no case adds no row. msgData must
        /// be in the single-spaced form built in TranslateSessionSource, because every decoder
        /// reads byte n as the two hex characters at offset 3n.
        /// </summary>
        public static void translateMessage(uint msgPGN, string msgData, uint msgTime, UInt32 msgCount, DataTable myDT)
        {
            switch(msgPGN)
            {
                case 0xFED5:
                    transAlternatorSpeed(msgData, msgTime, msgCount, myDT);
                    break;
                case 0xFEA7:
                    transRegulatorTemperature(msgData, msgTime, msgCount, myDT);
                    break;
                case 0xFEF7:
                    transFEF7(msgData, msgTime, msgCount, myDT);
                    break;
                case 0xFFC8:
                    transFFC8(msgData, msgTime, msgCount, myDT);
                    break;
                case 0xFFC9:
                    transFFC9(msgData, msgTime, msgCount, myDT);
                    break;
                case 0xFFCA:
                    transFFCA(msgData, msgTime, msgCount, myDT);
                    break;
                default:
                    break;
            }
        }

        #region "Decode Messages"
        /// <summary>
        /// Two-byte values are little-endian: byte 1 is placed before byte 0 before the hex parse.
        /// For a payload starting "20 1C", the string "1C20" gives 7200, and times 0.5 that is
        /// 3600.
        /// </summary>
        private static void transAlternatorSpeed(string msgData, uint msgTime, uint msgCount, DataTable myDT)
        {
            string mydataString = string.Empty;
            double AlternatorSpeed = 0;

            try
            {
                AlternatorSpeed = Math.Round(
                                            Int32.Parse(
                                                msgData.Substring(3, 2) + msgData.Substring(0, 2),
                                            System.Globalization.NumberStyles.HexNumber) * 0.5, 0)
                                            ;

                // The row is built inside the try, unlike in the other decoders, so a payload that
                // fails to parse adds no row at all.
                DataRow row = myDT.NewRow();
                row["msgCount"] = msgCount;
                row["msgTime"] = msgTime;
                // msgMinutes is msgTime divided by 60000 and rounded to two places, so msgTime
                // 90000 gives 1.5. Every decoder repeats this step.
                row["msgMinutes"] = Math.Round((Double)msgTime / 60000, 2);
                row["Alternator_Speed"] = AlternatorSpeed;
                myDT.Rows.Add(row);


            }
            catch { }
        }

        /// <summary>
        /// Only byte 3 (offset 9) is used, less 40. A raw 0x5A is 90, giving 50 C and 122 F.
        /// </summary>
        private static void transRegulatorTemperature(string msgData, uint msgTime, uint msgCount, DataTable myDT)
        {
            string mydataString = string.Empty;

            // The row is built before the try and added after it, so a bad temperature still adds
            // a row with both temperature columns null.
            DataRow row = myDT.NewRow();
            row["msgCount"] = msgCount;
            row["msgTime"] = msgTime;
            row["msgMinutes"] = Math.Round((Double)msgTime / 60000, 2);

            try
            {
                double RegulatorTemperature = Int32.Parse (msgData.Substring(9, 2),
                    System.Globalization.NumberStyles.HexNumber) - 40;
                row["Regulator_Temperature_C"] = RegulatorTemperature;

                double RegulatorTemperatureF = RegulatorTemperature * 1.8 + 32;
                row["Regulator_Temperature_F"] = Math.Round (RegulatorTemperatureF, 1);
            }
            catch { }
            myDT.Rows.Add(row);
        }

        /// <summary>
        /// Reads two little-endian 16-bit voltages at 0.05 per count. Each has its own try, so one
        /// bad value does not lose the other.
        /// </summary>
        private static void transFEF7 (string msgData, uint msgTime, uint msgCount, DataTable myDT)
        {
            DataRow row = myDT.NewRow();
            row["msgCount"] = msgCount;
            row["msgTime"] = msgTime;
            row["msgMinutes"] = Math.Round((Double)msgTime / 60000, 2);

            string myDataString = string.Empty;

            try
            {
                // Bytes 3 and 2 form the primary value. With 0x18 at byte 2 and 0x01 at byte 3,
                // "0118" is 280, and times 0.05 that is 14.0.
                double AlternatorPrimary = Math.Round(
                                        Int32.Parse (
                                            msgData.Substring(9,2) + msgData.Substring(6,2),
                                            System.Globalization.NumberStyles.HexNumber) * 0.05, 1);
                row["Alternator_Voltage_Primary"] = AlternatorPrimary;
            }
            catch { }

            try
            {
                // Bytes 5 and 4 form the secondary value, scaled and rounded the same way.
                double AlternatorSecondary = Math.Round(
                                        Int32.Parse (
                                            msgData.Substring(15,2) + msgData.Substring(12,2),
                                            System.Globalization.NumberStyles.HexNumber) * 0.05, 1);
                row["Alternator_Voltage_Secondary"] = AlternatorSecondary;
            }
            catch { }

            myDT.Rows.Add(row);

        }

        /// <summary>
        /// Each field has its own try, so a field that fails to parse stays null while the row is
        /// still added.
        /// </summary>
        private static void transFFC8(string msgData, uint msgTime, uint msgCount, DataTable myDT)
        {
            DataRow row = myDT.NewRow();
            row["msgCount"] = msgCount;
            row["msgTime"] = msgTime;
            row["msgMinutes"] = Math.Round((Double)msgTime / 60000, 2);

            string mydataString = string.Empty;
            int parseInt = 0;
            byte parseByte = 0;

            try
            {
                // Byte 0 goes unscaled into Field_Percent. Byte 2, read next, goes unscaled into
                // OVCO_Counter.
                parseByte = Byte.Parse(
                                        msgData.Substring(0, 2),
                                    System.Globalization.NumberStyles.HexNumber);
                row["Field_Percent"] = parseByte;
            }
            catch { }

            try
            {
                parseInt = Int32.Parse(
                                        msgData.Substring(6, 2),
                                    System.Globalization.NumberStyles.HexNumber);
                row["OVCO_Counter"] = parseInt;
            }
            catch { }

            try
            {
                // Bytes 4 and 3 form a little-endian hour count. Byte 5, read next, holds the
                // minute count stored beside it.
                parseInt = Int32.Parse(
                                        msgData.Substring(12, 2) + msgData.Substring(9, 2),
                                    System.Globalization.NumberStyles.HexNumber);
                row["Hour_Meter"] = parseInt;
            }
            catch { }

            try
            {
                parseInt = Int32.Parse(
                                        msgData.Substring(15, 2),
                                    System.Globalization.NumberStyles.HexNumber);
                row["Minute_Meter"] = parseInt;
            }
            catch { }

            try
            {
                parseInt = Int32.Parse(
                                        msgData.Substring(18, 2),
                                    System.Globalization.NumberStyles.HexNumber);
                // A nonzero byte 6 is written as 1 and zero as 0. Byte 7 is handled the same way
                // for Stator_Status.
                if (parseInt == 0)
                {
                    row["Fault_Status"] = 0;
                }
                else
                {
                    row["Fault_Status"] = 1;
                }
            }
            catch { }

            try
            {
                parseInt = Int32.Parse(
                                        msgData.Substring(21, 2),
                                    System.Globalization.NumberStyles.HexNumber);
                if (parseInt == 0)
                {
                    row["Stator_Status"] = 0;
                }
                else
                {
                    row["Stator_Status"] = 1;
                }
            }
            catch { }
            myDT.Rows.Add(row);

        }

        /// <summary>
        /// Reads four little-endian 16-bit values: bytes 1-0 and 3-2 as phase voltages, 5-4 as
        /// field current, and 7-6 as field voltage. The voltages use 0.05 per count, rounded to one
        /// place.
        /// </summary>
        private static void transFFC9 (string msgData, uint msgTime, uint msgCount, DataTable myDT)
        {
            DataRow row = myDT.NewRow();
            row["msgCount"] = msgCount;
            row["msgTime"] = msgTime;
            row["msgMinutes"] = Math.Round((Double)msgTime / 60000, 2);

            string mydataString = string.Empty;
            int parseInt = 0;

            try
            {
                parseInt = Int32.Parse(
                                        msgData.Substring(3, 2) + msgData.Substring(0, 2),
                                    System.Globalization.NumberStyles.HexNumber);

                double PhaseVoltage = Math.Round(parseInt * 0.05, 1);
                row["Phase_Voltage_1"] = PhaseVoltage;
            }
            catch { }

            try
            {
                parseInt = Int32.Parse(
                                        msgData.Substring(9, 2) + msgData.Substring(6, 2),
                                    System.Globalization.NumberStyles.HexNumber);

                double PhaseVoltage = Math.Round(parseInt * 0.05, 1);
                row["Phase_Voltage_2"] = PhaseVoltage;
            }
            catch { }

            try
            {
                // Field current is stored unscaled, unlike the three voltages around it.
                parseInt = Int32.Parse(
                                        msgData.Substring(15, 2) + msgData.Substring(12, 2),
                                    System.Globalization.NumberStyles.HexNumber);
                row["Field_Current"] = parseInt;
            }
            catch { }

            try
            {
                parseInt = Int32.Parse(
                                        msgData.Substring(21, 2) + msgData.Substring(18, 2),
                                    System.Globalization.NumberStyles.HexNumber);

                double FieldVoltage = Math.Round(parseInt * 0.05, 1);
                row["Field_Voltage"] = FieldVoltage;
            }
            catch { }
            myDT.Rows.Add(row);
        }

        /// <summary>
        /// Mixes one-byte and two-byte fields, each in its own try, and adds the row whatever
        /// parses.
        /// </summary>
        private static void transFFCA (string msgData, uint msgTime, uint msgCount, DataTable myDT)
        {
            DataRow row = myDT.NewRow();
            row["msgCount"] = msgCount;
            row["msgTime"] = msgTime;
            row["msgMinutes"] = Math.Round((Double)msgTime / 60000, 2);

            string mydataString = string.Empty;
            int parseInt = 0;
            byte parseByte = 0;

            try
            {
                // Byte 0 less 40 is the air temperature, so 0x41 = 65 gives 25 C and 77 F. The
                // Fahrenheit value here is not rounded.
                parseInt = Int32.Parse(
                                        msgData.Substring(0, 2),
                                    System.Globalization.NumberStyles.HexNumber);
                double temperatureC = parseInt - 40;
                row["Air_Temperature_C"] = temperatureC;
                double temperatureF = (temperatureC * 1.8) + 32;
                row["Air_Temperature_F"] = temperatureF;
            }
            catch { }

            try
            {
                // Bytes 2 and 1 form a little-endian count at 0.03125 per count, less 273. For
                // example, 0x2620 = 9760 gives 305 - 273 = 32 C and 89.6 F.
                parseInt = Int32.Parse(
                                        msgData.Substring(6, 2) + msgData.Substring(3, 2),
                                    System.Globalization.NumberStyles.HexNumber);
                double temperatureC = (parseInt * 0.03125) - 273;
                row["Stator_Temperature_C"] = temperatureC;
                double temperatureF = (temperatureC * 1.8) + 32;
                row["Stator_Temperature_F"] = temperatureF;
            }
            catch { }

            try
            {
                parseInt = Int32.Parse(
                                        msgData.Substring(12, 2),
                                    System.Globalization.NumberStyles.HexNumber);
                // Byte 4 (offset 12) is stored unscaled. Byte 3 is not read by this decoder.
                row["Software_Version"] = parseInt;
            }
            catch { }

            try
            {
                // Bytes 6 and 5 are read at 0.1 per count. 0x03E8 = 1000 gives 100.0, while 0x0400
                // = 1024 gives 102.4, which the check below caps at 100.
                parseInt = Int32.Parse(
                                        msgData.Substring(18, 2) + msgData.Substring(15, 2),
                                    System.Globalization.NumberStyles.HexNumber);

                double PhaseValue = parseInt * 0.1;

                if (PhaseValue > 100)
                {
                    row["Field_Percent_High"] = 100;
                }
                else
                {
                    row["Field_Percent_High"] = PhaseValue;
                }
            }
            catch { }

            try
            {
                // Byte 7 (offset 21) is parsed as a byte, so any two hex digits fit. Values above
                // 100, such as 0xC8 = 200, are stored as 100.
                parseByte = Byte.Parse(
                                        msgData.Substring(21, 2) ,
                                    System.Globalization.NumberStyles.HexNumber);

                if (parseByte > 100)
                {
                    row["Output_Limit_Percent"] = 100;
                }
                else
                {
                    row["Output_Limit_Percent"] = parseByte;
                }
            }
            catch { }

            // The row is added even if every field above failed, leaving only the three timing
            // columns set.
            myDT.Rows.Add(row);
        }
        #endregion
    }
}
