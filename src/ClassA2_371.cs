/*
 * Rebuilds the A2-371 internal data log from a recorded session file and decodes it into the fixed
 * column set from getLogStructure. ParseInternalDataLog skips the first DataLogHeaderLength 18FFCC
 * frames, pairs each two later frames into one space-separated hex string and returns those
 * strings untranslated. TranslateInternalDataLog then reads fixed character offsets from each
 * string into one decoded row. The two steps share only that one-column table, and the offsets
 * depend on its layout, with byte k at character 3k. Each record is placed DataLogRate (30000) ms
 * after the previous one.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace TalraLix
{
    /// <summary>
    /// Every member is static or constant, so callers never need an instance.
    /// </summary>
    class ClassA2_371
    {

        public const UInt16 DataLogLength = 16384;
        public const UInt16 DataLogHeaderLength = 128;

        /*The raw data logged values represent the actual values*/
        public const UInt64 DataLogRate = 30000; // 10000 * 3 = 30000
        public const UInt16 DashboardDisplayRate = 200;

        /// <summary>
        /// Builds a new, empty table on each call. The bool columns after Flags1 are filled from
        /// single bits of that byte.
        /// </summary>
        public static DataTable getLogStructure()
        {

            DataTable myDT = new DataTable
            {
                Columns = { { "Message_Number", typeof(UInt64) }
                        , { "msgMinutes", typeof(double) }
                            , { "Message_Milliseconds", typeof(UInt64) }
                        , { "Alternator_Voltage_28", typeof(double) }
                        , { "Alternator_Speed", typeof(UInt16) }
                        , { "Alternator_Speed_Scale", typeof(int) }
                        , { "Percent_Field", typeof(byte) }
                        , { "Percent_Field_Limit", typeof(byte) }
                        , { "Regulator_Temperature_C", typeof(double) }
                        , { "Regulator_Temperature_F", typeof(double) }
                        , { "Battery_Temperature_C", typeof(double) }
                        , { "Battery_Temperature_F", typeof(double) }
                        , { "Battery2_Temperature_C", typeof(double) }
                        , { "Battery2_Temperature_F", typeof(double) }
                        , { "Alternator_Limit", typeof(byte) }
                        , { "Battery_Voltage_28", typeof(double) }
                        , { "Set_Point", typeof(double) }
                        , { "Voltage_Selector", typeof(byte) }
                        , { "IGN_Voltage", typeof(double) }
                        , { "Flags1", typeof(byte) }

                        , { "Alternator_Spinning", typeof(bool) } //Flags1
                        ,{ "Ramp_Up", typeof(bool) } //Flags1
                        ,{ "OVCO_Latch", typeof(bool) } //Flags1
                        ,{ "Limp_Mode_Switch", typeof(bool) } //Flags1
                        ,{ "Limp_Mode", typeof(bool) } //Flags1
                        ,{ "Warning_Light", typeof(bool) }
                        , { "Alternator_Temperature_C", typeof(double)}
                        , { "Alternator_Temperature_F", typeof(double) }
                    }
            };

            return myDT;

        }

        public static DataTable ParseInternalDataLog(string SessionDataLog)
        {

            // Gets one row per kept frame, holding its data bytes as hex tokens joined by single
            // spaces.
            DataTable rawDataLog = new DataTable();
            rawDataLog.Columns.Add("DL8x4", typeof(string));

            System.Data.DataTable newDataLogTable = new System.Data.DataTable();
            newDataLogTable.Columns.Add("DL16x2", typeof(string));


            int overheadCnt = 0;

            try
            {
                string line = string.Empty;

                using (System.IO.StreamReader file = new System.IO.StreamReader(SessionDataLog))
                {
                    while ((line = file.ReadLine()) != null)
                    {
                        if (!line.Contains(";"))
                        {
                            if (line.Contains(" 18FFCC"))
                            {
                                overheadCnt++;
                                // Only frames after the first 128 matching lines are kept; the
                                // count includes the skipped ones.
                                if (overheadCnt > DataLogHeaderLength)
                                {
                                    // This block of code is for old data logs before we added the line counter to data log line item.
                                    DataRow newDataRow = rawDataLog.NewRow();
                                    string mamasData = string.Empty;
                                    string data1 = string.Empty;

                                    // On lines with a ")", the byte count is the seventh token and
                                    // the data starts at the eighth; on other lines, each sits one
                                    // token earlier. A count above the tokens present throws,
                                    // which ends the whole read but keeps the frames already
                                    // stored.
                                    if (line.Contains(")"))
                                    {
                                        string[] secondColumns = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                                        UInt16 myDataLength = UInt16.Parse(secondColumns[6]);
                                        for (int i = 7; i < myDataLength + 7; i++)
                                        {
                                            data1 = data1 + secondColumns[i] + " ";

                                        }

                                        // Trim drops the trailing space, so eight bytes give 23
                                        // characters.
                                        newDataRow[0] = data1.Trim();

                                    }
                                    else
                                    {
                                        string[] columns = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                                        UInt16 myDataLength = UInt16.Parse(columns[5]);

                                        for (int i = 6; i < myDataLength + 6; i++)
                                        {
                                            mamasData = mamasData + columns[i] + " ";

                                        }
                                        newDataRow[0] = mamasData.Trim();
                                    }


                                    rawDataLog.Rows.Add(newDataRow);

                                }
                            }

                        }
                    }
                }
            }
            catch
            {
            }
            try
            {
                string timeStampValues2 = string.Empty;


                foreach (DataRow rw in rawDataLog.Rows)
                {
                    // Frames are paired: an empty pending string marks the first of a pair, and
                    // the next frame completes it. Two eight-byte frames give a 47-character row
                    // of 16 bytes, with byte k at character 3k. An odd last frame is dropped, and
                    // a frame with no data bytes is not taken as a first half.
                    if (!string.IsNullOrEmpty(timeStampValues2))
                    {
                        DataRow newDataRow1 = newDataLogTable.NewRow();
                        newDataRow1[0] = timeStampValues2 + " " + rw[0]?.ToString();
                        newDataLogTable.Rows.Add(newDataRow1);
                        timeStampValues2 = string.Empty;
                    }
                    else
                    {
                        timeStampValues2 = rw[0].ToString();
                    }
                }

                
            }
            catch
            {

            }


            // Returns the paired strings, which still need TranslateInternalDataLog.
            return newDataLogTable;
        }

        /// <summary>
        /// Decodes each paired string into a row of getLogStructure's table. Row numbers start at
        /// logPointer when it is positive, otherwise at 0. Most fields sit in their own try block,
        /// so bad input there only leaves that column empty; the Flags1 bit decoding is the
        /// exception.
        /// </summary>
        public static DataTable TranslateInternalDataLog(System.Data.DataTable DataLog, int logPointer)
        {
            DataTable myDT = getLogStructure();

            string myLine = string.Empty;
            int readValue = 0;
            double Value = 0;
            UInt64 counter = 0;
            UInt64 counterMax = (0x2000);

            if (logPointer > 0)
            {
                counter = System.Convert.ToUInt64(logPointer);
            }

            foreach (DataRow read in DataLog.Rows)
            {

                DataRow myRow = myDT.NewRow();
                myRow["Message_Number"] = counter;

                // Times come from the row number: counter 3 gives 90000 ms and 1.5 minutes.
                double timeStamp = counter * DataLogRate;
                myRow["Message_Milliseconds"] = System.Convert.ToUInt64(timeStamp);
                myRow["msgMinutes"] = System.Math.Round((timeStamp / 60000), 1);

                // After numbering, counter advances and wraps from 8191 back to 1, not 0, so a log
                // starting at 8190 is numbered 8190, 8191, 1, 2.
                counter++; // Rolls at 8192
                if (counter == counterMax)
                {
                    counter = 1;
                }

                try
                {
                    // Bytes 0-1 form a little-endian 16-bit value, so the byte at character 3
                    // comes first. Example: "80 02" gives 0x0280 = 640; times 0.035542 that is
                    // 22.74688, rounded to 22.75.
                    myLine = read[0].ToString().Substring(3, 2) + read[0].ToString().Substring(0, 2);
                    readValue = int.Parse(myLine, System.Globalization.NumberStyles.HexNumber);	// 2 bytes = 16 bits

                    Value = readValue;
                    Value = Math.Round((Value * 0.035542), 2);         // scale for Alternator_Voltage
                    myRow["Alternator_Voltage_28"] = Value;


                }
                catch
                {

                }

                try
                {
                    // Byte 2 counts in steps of 100: 0x12 stores 1800 as the speed and 18 as the
                    // scale.
                    myLine = read[0].ToString().Substring(6, 2);
                    readValue = int.Parse(myLine, System.Globalization.NumberStyles.HexNumber);

                    Value = readValue * 100;
                    myRow["Alternator_Speed"] = Value;
                    myRow["Alternator_Speed_Scale"] = readValue;

                }
                catch
                {

                }
                try
                {
                    myLine = read[0].ToString().Substring(9, 2);
                    readValue = System.Convert.ToByte(myLine, 16);

                    // Byte 3 is kept only up to 100; a larger byte leaves Percent_Field empty.
                    if (readValue <= 100)
                    {
                        myRow["Percent_Field"] = readValue;

                    }
                }
                catch
                {

                }
                try
                {
                    myLine = read[0].ToString().Substring(12, 2);
                    readValue = System.Convert.ToByte(myLine, 16);

                    // Byte 4 is a share of 256: 0x80 (128) becomes 50.
                    Value = (readValue / 256.0) * 100.0;
                    myRow["Percent_Field_Limit"] = System.Math.Round(Value, 0);
                }
                catch
                {

                }


                // Temperature Values
                try
                {
                    myLine = read[0].ToString().Substring(15, 2);
                    readValue = int.Parse(myLine, System.Globalization.NumberStyles.HexNumber);	// 1 bytes = 8 bits
                    // Byte 5 carries an offset of 40: 0x64 (100) gives 60 C and 140 F.
                    readValue -= 40;	// Offset Temperature
                    myRow["Regulator_Temperature_C"] = readValue;
                    double fahrenheit = (readValue * 1.8) + 32;
                    myRow["Regulator_Temperature_F"] = fahrenheit;

                }
                catch
                {

                }


                try
                {
                    myLine = read[0].ToString().Substring(18, 2);
                    readValue = int.Parse(myLine, System.Globalization.NumberStyles.HexNumber);	// 1 bytes = 8 bits
                    readValue -= 40;	// Offset Temperature

                    // Byte 6 uses the same offset but is stored only below 200. Raw bytes of 240
                    // and up, such as 0xFF giving 215, leave both battery columns empty.
                    if (readValue < 200)
                    {
                        myRow["Battery_Temperature_C"] = readValue;
                        double fahrenheit = (readValue * 1.8) + 32;
                        myRow["Battery_Temperature_F"] = fahrenheit;
                    }
                }
                catch
                {

                }


                try
                {
                    myLine = read[0].ToString().Substring(21, 2);
                    readValue = int.Parse(myLine, System.Globalization.NumberStyles.HexNumber);	// 1 bytes = 8 bits
                    readValue -= 40;	// Offset Temperature
                    // Byte 7 follows the same rule as byte 6.
                    if (readValue < 200)
                    {
                        myRow["Battery2_Temperature_C"] = readValue;
                        double fahrenheit = (readValue * 1.8) + 32;
                        myRow["Battery2_Temperature_F"] = fahrenheit;
                    }

                }
                catch
                {

                }

                //Alternator Limit
                try
                {
                    myLine = read[0].ToString().Substring(24, 2);
                    readValue = System.Convert.ToByte(myLine, 16);

                    // Byte 8 is stored as the raw byte.
                    myRow["Alternator_Limit"] = readValue;

                }
                catch
                {

                }

                //Alternator Set Point
                try
                {
                    // Bytes 9-10 are little-endian and scaled like the alternator voltage.
                    myLine = read[0].ToString().Substring(30, 2) + read[0].ToString().Substring(27, 2);
                    readValue = int.Parse(myLine, System.Globalization.NumberStyles.HexNumber);	// 2 bytes = 16 bits

                    Value = readValue;
                    Value = Math.Round((Value * 0.035542), 2);         // scale for Alternator_Voltage
                    myRow["Set_Point"] = Value;



                }
                catch
                {

                }

                try
                {

                    myLine = read[0].ToString().Substring(33, 2);
                    // Byte 11 is stored raw.
                    readValue = System.Convert.ToByte(myLine, 16);

                    myRow["Voltage_Selector"] = readValue;

                }
                catch
                {


                }


                try
                {
                    // Bytes 12-13 are little-endian and scaled the same way.
                    myLine = read[0].ToString().Substring(39, 2) + read[0].ToString().Substring(36, 2);
                    readValue = int.Parse(myLine, System.Globalization.NumberStyles.HexNumber);	// 2 bytes = 16 bits

                    Value = readValue;
                    Value = Math.Round((Value * 0.035542), 2);         // scale for Alternator_Voltage
                    myRow["IGN_Voltage"] = Value;


                }
                catch
                {

                }


                /*Flags1
                 * Alternator_Spinning
                 * Ramp_Up
                 * OVCO_Latch
                 * Limp_Mode_Switch
                 * Limp_Mode
                 * Warning_Light
                 */

                try
                {
                    //Flags1
                    myLine = read[0].ToString().Substring(42, 2);
                    // Byte 14 is kept whole in Flags1 and is also split into the bool columns
                    // below.
                    readValue = System.Convert.ToByte(myLine, 16);
                    myRow["Flags1"] = readValue;
                }
                catch
                {

                }

                // This second read of byte 14 is outside any try block, so every row needs a valid
                // hex pair at characters 42-43. Otherwise the exception leaves the method and no
                // table is returned.
                readValue = System.Convert.ToByte(read[0].ToString().Substring(42, 2), 16);

                // Information about the Regulator & Alternator Operation Status Flags (8 bits)
                Byte tmpReadValue = System.Convert.ToByte(readValue & 0xFF);

                // Bits 0 to 5 each set one flag column to 1 or 0; bits 6 and 7 are not decoded.
                if (((tmpReadValue >> 0) & 1) != 0)
                {
                    myRow["Alternator_Spinning"] = 1;
                }
                else
                {
                    myRow["Alternator_Spinning"] = 0;
                }

                if (((tmpReadValue >> 1) & 1) != 0)
                {
                    myRow["Ramp_Up"] = 1;
                }
                else
                {
                    myRow["Ramp_Up"] = 0;
                }

                if (((tmpReadValue >> 2) & 1) != 0)
                {
                    myRow["OVCO_Latch"] = 1;
                }
                else
                {
                    myRow["OVCO_Latch"] = 0;
                }


                if (((tmpReadValue >> 3) & 1) != 0)
                {
                    myRow["Limp_Mode_Switch"] = 1;
                }
                else
                {
                    myRow["Limp_Mode_Switch"] = 0;
                }

                if (((tmpReadValue >> 4) & 1) != 0)
                {
                    myRow["Limp_Mode"] = 1;
                }
                else
                {
                    myRow["Limp_Mode"] = 0;
                }

                if (((tmpReadValue >> 5) & 1) != 0)
                {
                    myRow["Warning_Light"] = 1;
                }
                else
                {
                    myRow["Warning_Light"] = 0;
                }






                try
                {
                    myLine = read[0].ToString().Substring(45, 2);
                    // Byte 15 uses the temperature offset of 40, with no upper limit.
                    readValue = int.Parse(myLine, System.Globalization.NumberStyles.HexNumber) - 40;	// 1 bytes = 8 bits
                    myRow["Alternator_Temperature_C"] = readValue;
                    double fahrenheit = (readValue * 1.8) + 32;
                    myRow["Alternator_Temperature_F"] = fahrenheit;

                }
                catch
                {

                }


                // The row is added even when every try block failed.
                myDT.Rows.Add(myRow);
            }

            // The last decoded row is removed, so n input rows return n - 1 rows. The
            // AcceptChanges calls on both sides leave every remaining row in the Unchanged state.
            myDT.AcceptChanges();
            if (myDT.Rows.Count > 0)
            {
                myDT.Rows.RemoveAt((myDT.Rows.Count - 1));
            }
            myDT.AcceptChanges();

            return myDT;
        }



    }
}
