/*
 * Decodes logs from the regulator at address 0x1A into DataTable rows. GetInternalDataLog reads a
 * session text file and keeps the data words of " 18FFCC" lines after the first 512 such lines. It
 * joins every three of those lines into one record and passes the records to
 * TranslateInternalDataLog, which parses hex bytes at fixed character offsets into named columns.
 * TranslateSessionSource instead parses "Rx" lines into J1939Message objects and routes those
 * whose source is DeviceAddress through TranslateMessage to the PGN helpers.
 * DataTableToLegacyChart adds and renames columns for legacy charts, and CleanSessionForCustomer
 * keeps only the columns from listCustomerSessionColumns. Parse failures are mostly swallowed, so
 * partial data survives.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace TalraLix
{
    class ClassA2_399
    {
        public const UInt16 DataLogLength = 16384;
        public const UInt16 DataLogHeaderLength = 128;
        /// <summary>
        /// GetInternalDataLog compares its count of matching lines against this value and drops
        /// every matching line up to and including the 512th.
        /// </summary>
        public const UInt16 DataLogLiveSessionStart = 512;
        public const UInt16 DataLogLiveSessionLength = 0;
        /// <summary>
        /// Milliseconds given to each translated record: record n gets n × 30000, so record 2 sits
        /// at 60000 ms, which DataTableToLegacyChart turns into 1 minute.
        /// </summary>
        public const UInt64 DataLogRate = 30000;
        public const UInt16 DashboardDisplayRate = 200;

        public int DeviceID = 90;
        public String DeviceName = "A2-399";
        public String DeviceFamily = "Regulator";
        public String DeviceDescription = "28V regulator with temperature sense, voltage sense and manual adjustable voltage setting switch.";
        public String DevicePartNumber = String.Empty;
        public String PCBAssembly = String.Empty;
        public String PCBSerialNumber = String.Empty;
        public String PCBProductionDate = String.Empty;
        public String ProductSerialNumber = String.Empty;
        public String ProductProductionDate = String.Empty;
        /// <summary>
        /// TranslateSessionSource translates only messages whose Src equals this address and drops
        /// the rest.
        /// </summary>
        public byte DeviceAddress = 0x1A;
        public UInt32 NextRecordPointer = 0x400;
        public UInt32 MemorySize;
        public UInt32 RecordLength;
        public UInt32 TimePeriod;
        public UInt32 OverflowCounter;
        public byte OVCOCounter;
        public byte HardwareVersion;
        public byte SoftwareVersion;
        public byte BootLoaderSoftwareVersion;
        public Int32 HourMeter;

        /// <summary>
        /// CleanSessionForCustomer keeps exactly these column names, compared case-sensitively; a
        /// new array is built on each call.
        /// </summary>
        public String[] listCustomerSessionColumns()
        {
            return new String[] { "Msg_Number", "Msg_Milliseconds", "Msg_Time_Stamp", "Alt_Speed", "Alt_Temp_C", "Alt_Temp_F", "Alt_Volt_28",
                                "Batt_Temp_C", "Batt_Temp_F",  "Batt_Volt_28", "Batt_Type", "Hour_Meter", "LED_Status", "Output", "OVCO_Counter",
                                "OVCO_Latch",  "Reg_Temp_C", "Reg_Temp_F", "Set_Point", "Warning" };
        }

        /// <summary>
        /// An error while reading ends the read, and the records read before it are still
        /// translated. A later error returns an empty table.
        /// </summary>
        public DataTable GetInternalDataLog(String SessionDataLog)
        {
            // RawData gets one row per accepted log line, holding that line's data words joined by
            // single spaces.
            DataTable RawData = new DataTable();
            RawData.Columns.Add("DL8x4", typeof(String));
            // FormattedData gets one row per three consecutive RawData rows, which
            // TranslateInternalDataLog reads by character offset.
            DataTable FormattedData = new DataTable();
            FormattedData.Columns.Add("DL8x3", typeof(String));
            // This table, with no columns and no rows, is what the method returns unless
            // TranslateInternalDataLog completes.
            DataTable LegacyFormattedData = new DataTable();
            DataRow dr_Centinel;
            Int32 ByteBlockCounter = 0;
            Int32 lineCount = 0;

            try
            {
                /* ==================================================================
                 * Open Datalog file and get only the messages containing DataLog data
                 * ================================================================== */
                String myLine = String.Empty;
                // If the file cannot be opened or a line throws, the empty catch below ends
                // reading and keeps the RawData rows added so far, so a missing file leads to
                // translating zero records.
                using (StreamReader sr = new StreamReader(SessionDataLog))
                {
                    while ((myLine = sr.ReadLine()) != null)
                    {
                        // The identifier is matched with a leading space, so it must begin a word,
                        // and any line containing ';' is ignored whatever else it holds.
                        if ((myLine.Contains(";") == false) && (myLine.Contains(" 18FFCC") == true))
                        {
                            // 18FFCC1A - Centinel status data
                            // 18FFCC19 - Dash data
                            lineCount++;
                            if (lineCount > DataLogLiveSessionStart)
                            {
                                ByteBlockCounter++;
                                String myFormattedDataString = String.Empty;
                                DataRow dr = RawData.NewRow();
                                // Empty entries are removed so runs of spaces do not shift the
                                // word indices used below.
                                String[] words = myLine.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                // The two layouts differ by one word. A " 18FFCC1A " line takes
                                // its length from word 6 and its data from word 7, while every
                                // other matching line uses words 5 and 6. With a length of 8,
                                // words 7 to 14 are appended, each followed by a space.
                                if (myLine.Contains(" 18FFCC1A "))
                                {
                                    // 18FFCC1A - Centinel status data
                                    UInt16 ByteLength = UInt16.Parse(words[6]);
                                    // A line that has fewer data words than its length field
                                    // throws here and ends the read.
                                    for (int i = 7; i < (ByteLength + 7); i++)
                                        myFormattedDataString += words[i] + " ";
                                }
                                else
                                {
                                    // 18FFCC19 - Dash data
                                    UInt16 ByteLength = UInt16.Parse(words[5]);
                                    myFormattedDataString = string.Empty;
                                    for (int i = 6; i < (ByteLength + 6); i++)
                                        myFormattedDataString += words[i] + " ";
                                }
                                // Trim drops the trailing space, leaving data words one space
                                // apart. When each word is two hex digits, byte k of a joined
                                // record then sits at character 3k, which the fixed Substring
                                // offsets in TranslateInternalDataLog depend on.
                                dr[0] = myFormattedDataString.Trim();
                                RawData.Rows.Add(dr);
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
                /* ==========================================
                 * Based on byte position convert raw data
                 * to readable Datalog
                 * ========================================== */
                String DataAdjust = String.Empty;
                // BlockCounted cycles 1, 2, 3: the first row starts DataAdjust, the second extends
                // it, and the third completes it and adds one FormattedData row. Rows left over at
                // the end are never emitted, so 7 RawData rows give 2 records and the seventh is
                // dropped.
                byte BlockCounted = 1;
                foreach (DataRow dr in RawData.Rows)
                {
                    switch (BlockCounted)
                    {
                        case 1:
                            DataAdjust = dr[0].ToString();
                            BlockCounted++;
                            break;
                        case 2:
                            DataAdjust += " " + dr[0].ToString();
                            BlockCounted++;
                            break;
                        default:
                            DataAdjust += " " + dr[0].ToString();
                            dr_Centinel = FormattedData.NewRow();
                            dr_Centinel[0] = DataAdjust;
                            FormattedData.Rows.Add(dr_Centinel);
                            BlockCounted = 1;
                            break;
                    }
                }
                // The returned table is set here; the CSV export that follows does not change it.
                LegacyFormattedData = TranslateInternalDataLog(FormattedData);

                // Create CSV version of internal logfile
                if (Utilities.IsSafeDomain())
                {
                    // Both tables are given the same path, the session path with its extension
                    // swapped for ".txt"; a name without that extension is passed unchanged.
                    String SessionFile = SessionDataLog.Replace(".solmedex", ".txt");
                    Data.toCSV(RawData, SessionFile);
                    Data.toCSV(FormattedData, SessionFile);
                }
            }
            catch
            {
            }
            return LegacyFormattedData;
        }

        /// <summary>
        /// Turns each FormattedData row into one output row by reading two-digit hex bytes, byte k
        /// at character 3k. Every field has its own try block, so a short or malformed row only
        /// leaves the affected columns empty and the row is still added.
        /// </summary>
        private DataTable TranslateInternalDataLog(DataTable DataLog)
        {
            // The output uses the UniversalDataStructure schema; assigning a column that schema
            // lacks throws inside that field's try block, and the field stays empty.
            DataTable Translated_DF8x3 = UniversalDataStructure.GetDataTable();
            Int32 iDFvalue = 0;

            // B0, BE and BF are declared outside the loop and keep their values between rows. If
            // byte 0 or byte 5 fails to parse, the high bits used for the 10-bit fields come from
            // the previous record.
            byte B0 = 0;            // LED info
            byte BE = 0;            // 05, 06, 07 and 08 byte info
            byte BF = 0;            // LED info
            byte B12 = 0;           // Stator info
            double DFvalue = 0.0d;  // Measured value
            UInt64 DataCounter = 0;
            byte Discard = 0;

            foreach (DataRow dr in DataLog.Rows)
            {
                // DataCounter starts at 1 for the first record and numbers records in table order.
                DataCounter++;
                Discard++;
                DataRow dr1 = Translated_DF8x3.NewRow();

                dr1["Msg_Number"] = DataCounter;
                dr1["Msg_Milliseconds"] = (Double)(DataCounter * DataLogRate);
                
                try
                {
                    // Byte 0 supplies two high bits for each of the four 10-bit fields that
                    // follow, two bits per field starting at bit 0.
                    B0 = byte.Parse(dr[0].ToString().Substring(0, 2), NumberStyles.HexNumber);
                    BE = B0;
                }
                catch { }

                /* ====================================
                 * Alt_Volt_28 - D1:D2
                 * ==================================== */
                try
                {
                    // The low eight bits come from byte 1 and BE bits 0-1 add the upper part:
                    // pattern 01 adds 512, 10 adds 256 and 11 adds 768. For example, byte 1 = 0x80
                    // (128) with bits 10 gives 384, and 384 × 0.035542 = 13.648 is stored as
                    // 13.65. With bits 01 the sum is 640, giving 22.75.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(3, 2), NumberStyles.HexNumber);
                    int B1 = BE & 0x03; // mask 2 right bits
                    switch (B1)
                    {
                        case 1:
                            iDFvalue += 512;
                            break;
                        case 2:
                            iDFvalue += 256;
                            break;
                        case 3:
                            iDFvalue += 768;
                            break;
                        default:
                            break;
                    }
                    DFvalue = Math.Round(((double)(iDFvalue * 0.035542)), 2);
                    dr1["Alt_Volt_28"] = DFvalue;
                }
                catch { }

                /* ====================================
                 * Batt_Volt_28 - D3:D4
                 * ==================================== */
                try
                {
                    // Uses the same 10-bit scheme as Alt_Volt_28, with byte 2 as the low part and
                    // BE bits 2-3 as the high bits.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(6, 2), NumberStyles.HexNumber);
                    int mask = BE >> 2; // shift 2 bits right
                    int B1 = mask & 0x03; // mask 2 right bits
                    switch (B1)
                    {
                        case 1:
                            iDFvalue += 512;
                            break;
                        case 2:
                            iDFvalue += 256;
                            break;
                        case 3:
                            iDFvalue += 768;
                            break;
                        default:
                            break;
                    }
                    DFvalue = Math.Round(((double)(iDFvalue * 0.035542)), 2);
                    dr1["Batt_Volt_28"] = DFvalue;
                }
                catch { }

                /* ====================================
                 * Set_Point - D5:D6
                 * ==================================== */
                try
                {
                    // Uses the same 10-bit scheme, with byte 3 as the low part and BE bits 4-5 as
                    // the high bits.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(9, 2), NumberStyles.HexNumber);
                    int mask = BE >> 4; // shift 4 bits right
                    int B1 = mask & 0x03; // mask 2 right bits
                    switch (B1)
                    {
                        case 1:
                            iDFvalue += 512;
                            break;
                        case 2:
                            iDFvalue += 256;
                            break;
                        case 3:
                            iDFvalue += 768;
                            break;
                        default:
                            break;
                    }
                    DFvalue = Math.Round(((double)(iDFvalue * 0.035542)), 2);
                    dr1["Set_Point"] = DFvalue;
                }
                catch { }

                /* ====================================
                 * IGN_Voltage - D7:D8
                 * ==================================== */
                try
                {
                    // Uses the same 10-bit scheme, with byte 4 as the low part and BE bits 6-7 as
                    // the high bits.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(12, 2), NumberStyles.HexNumber);
                    int mask = BE >> 6; // shift 6 bits right
                    int B1 = mask & 0x03; // mask 2 right bits
                    switch (B1)
                    {
                        case 1:
                            iDFvalue += 512;
                            break;
                        case 2:
                            iDFvalue += 256;
                            break;
                        case 3:
                            iDFvalue += 768;
                            break;
                        default:
                            break;
                    }
                    DFvalue = Math.Round(((double)(iDFvalue * 0.035542)), 2);
                    dr1["IGN_Voltage"] = DFvalue;
                }
                catch { }

                /* ====================================
                 * LED status - D9:10
                 * ==================================== */
                try
                {
                    // Byte 5 is kept in BF because Field_Coil_Current takes its high bits from it.
                    B0 = byte.Parse(dr[0].ToString().Substring(15, 2), NumberStyles.HexNumber);
                    BF = B0;
                }
                catch { }

                /* ====================================
                 * Field_Coil_Current - D11:12
                 * ==================================== */
                try
                {
                    // Byte 6 plus BF bits 2-3, using the same 512/256/768 mapping; the sum is
                    // stored unscaled, so 0x10 with bits 11 gives 784.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(18, 2), NumberStyles.HexNumber);
                    int mask = BF >> 2; // shift 2 bits right
                    int B1 = mask & 0x03; // mask 2 right bits
                    switch (B1)
                    {
                        case 1:
                            iDFvalue += 512;
                            break;
                        case 2:
                            iDFvalue += 256;
                            break;
                        case 3:
                            iDFvalue += 768;
                            break;
                        default:
                            break;
                    }
                    DFvalue = iDFvalue;
                    dr1["Field_Coil_Current"] = DFvalue;
                }
                catch { }

                /* ====================================
                 * Alt_Speed - D13
                 * ==================================== */
                try
                {
                    // Byte 7 times 100: 0x1E (30) gives 3000.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(21, 2), NumberStyles.HexNumber);
                    DFvalue = iDFvalue*100;
                    dr1["Alt_Speed"] = DFvalue;
                }
                catch { }

                /* ====================================
                 * Output - D14
                 * ==================================== */
                try
                {
                    // Byte 8 is stored as its raw byte value.
                    B12 = byte.Parse(dr[0].ToString().Substring(24, 2), NumberStyles.HexNumber);
                    dr1["Output"] = B12;
                }
                catch { }

                /* ====================================
                 * Output_Limit - D15
                 * ==================================== */
                try
                {
                    // Byte 9 as a percentage of 256, rounded to a whole number: 0x80 gives 50, and
                    // 0xFF gives 99.6, stored as 100.
                    B12 = byte.Parse(dr[0].ToString().Substring(27, 2), NumberStyles.HexNumber);
                    DFvalue = (((double)B12 / 256.0) * 100.0);
                    dr1["Output_Limit"] = Math.Round(DFvalue, 0);
                }
                catch { }

                /* ====================================
                 * Reg_Temp_C - D16
                 * ==================================== */
                try
                {
                    // Byte 10 less an offset of 40: 0x64 (100) gives 60 C and 140 F. A raw 255
                    // writes neither column, so both stay empty.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(30, 2), NumberStyles.HexNumber);
                    if (iDFvalue < 255)
                    {
                        iDFvalue -= 40;
                        dr1["Reg_Temp_C"] = iDFvalue;
                        Double iReg_Temp_F = (double)iDFvalue * 1.8 + 32.0d;
                        dr1["Reg_Temp_F"] = iReg_Temp_F;
                    }
                }
                catch { }

                /* ====================================
                 * Batt_Temp_C - D17
                 * ==================================== */
                try
                {
                    // Byte 11, decoded with the same offset and the same 255 rule as Reg_Temp_C.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(33, 2), NumberStyles.HexNumber);
                    if (iDFvalue < 255)
                    {
                        iDFvalue -= 40;
                        dr1["Batt_Temp_C"] = iDFvalue;
                        Double iBatt_Temp_F = (double)iDFvalue * 1.8 + 32.0d;
                        dr1["Batt_Temp_F"] = iBatt_Temp_F;
                    }
                }
                catch { }

                /* ====================================
                 * Alt_Temp_C - D18
                 * ==================================== */
                try
                {
                    // Byte 12, decoded with the same offset and the same 255 rule as Reg_Temp_C.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(36, 2), NumberStyles.HexNumber);
                    if (iDFvalue < 255)
                    {
                        iDFvalue -= 40;
                        dr1["Alt_Temp_C"] = iDFvalue;
                        Double iAlt_Temp_F = (double)iDFvalue * 1.8 + 32.0d;
                        dr1["Alt_Temp_F"] = iAlt_Temp_F;
                    }
                }
                catch { }

                /* ====================================
                 * Spin - bit[0] - D19 bit0
                 * ==================================== */
                try
                {
                    // Byte 13 is a bit field whose eight bits each go to their own column as 0 or
                    // 1, so a parse failure here leaves all eight columns empty.
                    B0 = byte.Parse(dr[0].ToString().Substring(39, 2), NumberStyles.HexNumber);
                    if ((B0 & 0x01) > 0)
                    {
                        dr1["Spin"] = 1;
                    }
                    else
                    {
                        dr1["Spin"] = 0;
                    }

                    /* ====================================
                     * Soft_Start - bit[1] - D19 bit1
                     * ==================================== */
                    if (((B0 >> 1) & 0x01) > 0)
                    {
                        dr1["Soft_Start"] = 1;
                    }
                    else
                    {
                        dr1["Soft_Start"] = 0;
                    }

                    /* ====================================
                     * OVCO_Latch - bit[2] - D19 bit2
                     * ==================================== */
                    if (((B0 >> 2) & 0x01) > 0)
                    {
                        dr1["OVCO_Latch"] = 1;
                    }
                    else
                    {
                        dr1["OVCO_Latch"] = 0;
                    }

                    /* ====================================
                     * Leader - bit[3] - D19 bit3
                     * ==================================== */
                    if (((B0 >> 3) & 0x01) > 0)
                    {
                        dr1["Leader"] = 1;
                    }
                    else
                    {
                        dr1["Leader"] = 0;
                    }

                    /* ====================================
                     * OVCO_Leader - bit[4] - D19 bit4
                     * ==================================== */
                    if (((B0 >> 4) & 0x01) > 0)
                    {
                        dr1["OVCO_Leader"] = 1;
                    }
                    else
                    {
                        dr1["OVCO_Leader"] = 0;
                    }

                    /* ====================================
                     * Warning - bit[5] - D19 bit5
                     * ==================================== */
                    if (((B0 >> 5) & 0x01) > 0)
                    {
                        dr1["Warning"] = 1;
                    }
                    else
                    {
                        dr1["Warning"] = 0;
                    }

                    /* ======================================
                     * Field_Coil_Failure - bit[6] - D19 bit6
                     * ====================================== */
                    if (((B0 >> 6) & 0x01) > 0)
                    {
                        dr1["Field_Coil_Failure"] = 1;
                    }
                    else
                    {
                        dr1["Field_Coil_Failure"] = 0;
                    }

                    /* ====================================
                     * Follower_Comm_Timeout - bit[7] - D19 bit7
                     * ==================================== */
                    if (((B0 >> 7) & 0x01) > 0)
                    {
                        dr1["Follower_Comm_Timeout"] = 1;
                    }
                    else
                    {
                        dr1["Follower_Comm_Timeout"] = 0;
                    }                    
                }
                catch
                {
                }

                /* ====================================
                 * Set_Point_Request_Timeout - D20 bit4
                 * ==================================== */
                try
                {
                    // From byte 14, only bit 4 is read.
                    B0 = byte.Parse(dr[0].ToString().Substring(42, 2), NumberStyles.HexNumber);
                    if (((B0 >> 4) & 0x01) > 0)
                    {
                        dr1["Set_Point_Request_Timeout"] = 1;
                    }
                    else
                    {
                        dr1["Set_Point_Request_Timeout"] = 0;
                    }
                }
                catch
                {
                }

                /* ==================================================
                 * Parallel_Operation_Not_Working - D21 bit1
                 * Surge_Protection_Not_Working - D21 bit7
                 * ================================================== */
                try
                {
                    // From byte 15, only bits 1 and 7 are read.
                    B0 = byte.Parse(dr[0].ToString().Substring(45, 2), NumberStyles.HexNumber);
                    if (((B0 >> 1) & 0x01) > 0)
                    {
                        dr1["Parallel_Operation_Not_Working"] = 1;
                    }
                    else
                    {
                        dr1["Parallel_Operation_Not_Working"] = 0;
                    }
                    if (((B0 >> 7) & 0x01) > 0)
                    {
                        dr1["Surge_Protection_Not_Working"] = 1;
                    }
                    else
                    {
                        dr1["Surge_Protection_Not_Working"] = 0;
                    }
                }
                catch { }
                /* ======================================
                 * Field_Coil_Resistance - D08 - 09
                 * ====================================== */
                try
                {
                    // Bytes 16 and 17 form a little-endian 16-bit value: the text at offset 51
                    // (byte 17) is placed before the text at 48 (byte 16). For example, byte 16 =
                    // 0x10 and byte 17 = 0x27 give 0x2710 = 10000, which is divided by 1000 to
                    // 10.00.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(51, 2) + dr[0].ToString().Substring(48, 2), NumberStyles.HexNumber);
                    DFvalue = Math.Round((double)(iDFvalue / 1000.0), 2);
                    dr1["Field_Coil_Resistance"] = DFvalue;
                }
                catch { }

                /* ======================================
                 * Fly_Back_Counter - D0A - 0B
                 * ====================================== */
                try
                {
                    // Bytes 18 and 19, little-endian and unscaled, in the same byte order as
                    // Field_Coil_Resistance.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(57, 2) + dr[0].ToString().Substring(54, 2), NumberStyles.HexNumber);
                    dr1["Fly_Back_Counter"] = iDFvalue;
                }
                catch { }

                /* ======================================
                 * Ripple_Counter - D0C - 0D
                 * ====================================== */
                try
                {
                    // Bytes 20 and 21, little-endian and unscaled.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(63, 2) + dr[0].ToString().Substring(60, 2), NumberStyles.HexNumber);
                    dr1["Ripple_Counter"] = iDFvalue;
                }
                catch { }

                /* ======================================
                 * Batteryless_Mode_Counter - D0E - 0F
                 * ====================================== */
                try
                {
                    // Bytes 22 and 23 are the last of the 24 bytes that three eight-byte lines
                    // provide. A shorter record makes this Substring throw and leaves the column
                    // empty.
                    iDFvalue = Int32.Parse(dr[0].ToString().Substring(69, 2) + dr[0].ToString().Substring(66, 2), NumberStyles.HexNumber);
                    dr1["Batteryless_Mode_Counter"] = iDFvalue;
                }
                catch { }

                Translated_DF8x3.Rows.Add(dr1);
            }

            ClassDataFile.removeColumnsWithNoData(Translated_DF8x3);
            return Translated_DF8x3;
        }

        /// <summary>
        /// Dispatches one message to the helper for its parameter group number, matched in decimal
        /// with the hex form in each case comment. The shared table is passed on for the helper to
        /// write into, and a PGN not listed is ignored.
        /// </summary>
        public void TranslateMessage(J1939Message newMsg, DataTable myDT)
        {
            switch (newMsg.PGN)
            {
                case 65237:     // Machine Selected Speed Command/Alt Speed - FED5
                    PGN.TranslateFED5(newMsg, myDT);
                    break;

                case 65271:     // Set Point Temp - FEF7
                    PGN.TranslateFEF7(newMsg, myDT);
                    break;

                case 65480:     // Dash messages - FFC8
                    PGN.TranslateFFC8(newMsg, myDT);
                    break;

                case 65481:     // Battery info from PMAC - FFC9
                    PGN.TranslateFFC9(newMsg, myDT);
                    break;

                case 65489:     // Switch status PMAC - FFD1
                    PGN.TranslateFFD1(newMsg, myDT);
                    break;

                case 65490:     // LED Status PMAC - FFD2
                    PGN.TranslateFFD2(newMsg, myDT);
                    break;

                case 65504:     // Alt_Speed_2 - FFE0
                    PGN.TranslateFFE0(newMsg, myDT);
                    break;

                case 65191:     // Intelligent_Alternator - FEA7
                    PGN.TranslateFEA7v2(newMsg, myDT);
                    break;
            }
        }

        /* =========================================================
         * Functions for legacy Datalog acceptance using RPM
         * ========================================================= */
        public DataTable DataTableToLegacyChart(DataTable DataLog)
        {
            /* =========================================================
             * Create columns not included in datalog or columns with legacy name
             * Create blank columns for this.
             * Legacy datalogs supplied from following parameters
             * ========================================================= */
            DataLog.Columns.Add("msgMinutes", typeof(Double));
            // Changes the given table in place and returns the same instance. Columns.Add throws
            // if a column of that name already exists, so one table can pass through here only
            // once.
            DataLog.Columns.Add("Alternator_Speed_Scale", typeof(Int32));
            DataLog.Columns.Add("Battery2_Temperature_C", typeof(Int32));

            /* =========================================================
             * Rename columns with legacy name
             * ========================================================= */
            DataLog.Columns["Alt_Volt_28"].ColumnName = "Alternator_Voltage_28";
            // Every renamed column must exist, because indexing a missing name yields null and the
            // rename then throws to the caller.
            DataLog.Columns["Batt_Volt_28"].ColumnName = "Battery_Voltage_28";
            DataLog.Columns["Output"].ColumnName = "Percent_Field";
            DataLog.Columns["Reg_Temp_C"].ColumnName = "Regulator_Temperature_C";
            DataLog.Columns["Alt_Temp_C"].ColumnName = "Alternator_Temperature_C";
            DataLog.Columns["Batt_Temp_C"].ColumnName = "Battery_Temperature_C";

            /* =========================================================
             * There might be some overload here. As the time that varies
             * between two consecutive messages is not always the same.
             * ========================================================= */
            foreach (DataRow dr in DataLog.Rows)
            {
                // msgMinutes is Msg_Milliseconds divided by 60000, so 90000 ms gives 1.5. An empty
                // Msg_Milliseconds makes the parse throw out of the loop.
                dr["msgMinutes"] = Double.Parse(dr["Msg_Milliseconds"].ToString()) / 60000;
                // An empty Alt_Speed cell reads as an empty string and leaves the scale empty.
                // Otherwise the scale is RPM / 100 truncated toward zero, so 3050 gives 30.
                String RPM = dr["Alt_Speed"].ToString();
                if (!String.IsNullOrEmpty(RPM))
                {
                    Double RPM_value = Double.Parse(RPM);
                    dr["Alternator_Speed_Scale"] = (Int32)(RPM_value / 100);
                }
            }
            return DataLog;
        }

        /* =========================================================
         * Functions for Session version 1 files
         * allow processing of data from previous version of session
         * can convert to 3.3.6 message handling
         * ========================================================= */
        public DataTable TranslateSessionSource(String fileName)
        {
            // Rows go into the UniversalDataStructure schema through the PGN helpers that
            // TranslateMessage calls. If the file cannot be read, the outer catch returns whatever
            // was gathered so far.
            DataTable myDT = UniversalDataStructure.GetDataTable();

            try
            {
                String myLine;
                using (StreamReader sr = new StreamReader(fileName))
                {
                    while ((myLine = sr.ReadLine()) != null)
                    {
                        if (myLine.Contains(";") == false)
                        {
                            // Only received (Rx) lines are decoded.
                            if (myLine.Contains(" Rx "))
                            {
                                // A malformed line or a failure while translating one message is
                                // swallowed, so only that message is lost.
                                try
                                {
                                    // Splitting on an empty separator array splits on white space.
                                    // Words are used by position: 0 is the number with a trailing
                                    // ')', 1 the timestamp, 4 the hex identifier, 6 the data
                                    // length, and the hex data starts at word 7.
                                    String[] words = myLine.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                                    J1939Message newMsg = new J1939Message();
                                    words[0] = words[0].TrimEnd(new[] { ')' });
                                    newMsg.number = Convert.ToUInt32(words[0]);
                                    // Any fractional part of the timestamp is cut off rather than
                                    // rounded, so "1234.9" becomes 1234.
                                    Int32 iDot = words[1].IndexOf('.');
                                    if (-1 != iDot)
                                    {
                                        words[1] = words[1].Substring(0, iDot);
                                    }
                                    newMsg.timeStamp = Convert.ToUInt32(words[1]);
                                    newMsg.ID = Convert.ToUInt32(words[4], 16);
                                    newMsg.dataLength = Convert.ToInt16(words[6]);
                                    for (Int32 i = 0; i < newMsg.dataLength; i++)
                                    {
                                        // A length word larger than the number of data words
                                        // present makes this throw, and the whole message is
                                        // dropped.
                                        newMsg.DATA[i] = Convert.ToByte(words[7 + i], 16);
                                    }
                                    if (newMsg.Src == DeviceAddress)
                                    {
                                        TranslateMessage(newMsg, myDT);
                                    }
                                }
                                catch { }

                            }
                        }
                    }
                }
            }
            catch
            {
            }
            return myDT;
        }

        /// <summary>
        /// Returns a copy holding only the listed columns and leaves the input table as it is. The
        /// loop walks the original's columns, so removing columns from the copy does not disturb
        /// the enumeration. Listed names that the table lacks are simply absent from the result.
        /// </summary>
        public DataTable CleanSessionForCustomer(DataTable myDT)
        {
            DataTable myReturnDT = myDT.Copy();
            String[] cleanColumns = listCustomerSessionColumns();

            foreach (DataColumn dc in myDT.Columns)
            {
                Boolean foundColumn = false;
                foreach (String foundName in cleanColumns)
                {
                    if (dc.ColumnName == foundName)
                    {
                        foundColumn = true;
                    }
                }
                if (foundColumn == false)
                {
                    myReturnDT.Columns.Remove(dc.ColumnName);
                }
            }
            return myReturnDT;
        }
    }
}
