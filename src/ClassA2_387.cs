/*
 * Turns two kinds of CAN trace text files into DataTables. In a memory download, the 18FFCC lines
 * that follow a fixed-size header are regrouped four at a time into records, and each record is
 * decoded field by field at fixed character offsets. In a live session, received lines from source
 * 0x1A become J1939 messages, and TranslateMessage routes each one by PGN to a handler that
 * appends one row. getDataStructure defines the live-session columns, and setIfColumnExists guards
 * names that a table may lack. DataTableToLegacyChart and CleanSessionForCustomer reshape a
 * finished table. Each field is parsed in its own empty try/catch, so a bad byte blanks only that
 * column.
 */
using System;
using System.Data;
using System.IO;

namespace TalraLix
{
    /// <summary>
    /// Holds device identity fields and constants next to the decoders. GetInternalDataLog,
    /// DataTableToLegacyChart, CleanSessionForCustomer and listCustomerSessionColumns need an
    /// instance, while TranslateSessionSource, TranslateMessage and the trans* handlers are static
    /// and touch no instance state.
    /// </summary>
    class ClassA2_387
    {
        public const ushort DataLogLength = 16384;
        public const ushort DataLogHeaderLength = 128;
        /// <summary>
        /// The number of leading 18FFCC lines that GetInternalDataLog discards as header before it
        /// starts keeping record bytes.
        /// </summary>
        public const ushort DataLogLiveSessionStart = 512;
        public const ushort DataLogLiveSessionLength = 0;
        /// <summary>
        /// Milliseconds per stored record in TranslateInternalDataLog: record n gets
        /// Msg_Milliseconds n × 30000, so the third record lands at 90000.
        /// </summary>
        public const ulong DataLogRate = 30000;
        public const ushort DashboardDisplayRate = 200;

        public int DeviceID = 78;
        public string DevicePartNumber = string.Empty;
        public string PCBAssembly = string.Empty;
        public string PCBSerialNumber = string.Empty;
        public string PCBProductionDate = string.Empty;
        public string ProductSerialNumber = string.Empty;
        public string ProductProductionDate = string.Empty;
        public uint MemorySize;
        public uint NextRecordPointer = 0x400;
        public uint RecordLength;
        public uint TimePeriod;
        public uint OverflowCounter;
        public string DeviceName = "A2-387";
        public string DeviceFamily = "Regulator";
        public string DeviceDescription = "28V regulator";
        /// <summary>
        /// TranslateSessionSource filters on the literal 0x1A, not on this field, so changing the
        /// field alone leaves that filter as it is.
        /// </summary>
        public byte DeviceAddress = 0x1A;
        public byte OVCOCounter;
        public byte HardwareVersion;
        public byte SoftwareVersion;
        public byte BootLoaderSoftwareVersion;
        public int HourMeter;

        /// <summary>
        /// Returns a fresh array on each call. CleanSessionForCustomer keeps only table columns
        /// whose names match an entry here exactly, and an entry that the table lacks is simply
        /// ignored.
        /// </summary>
        public string[] listCustomerSessionColumns()
        {
            return new string[]
            {
                "Msg_Number",
                "Msg_Milliseconds",
                "Msg_Time_Stamp",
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
                "Output",
                "OVCO_Counter",
                "OVCO_Latch",
                "Reg_Temp_C",
                "Reg_Temp_F",
                "Set_Point",
                "Warning",
            };
        }
        //Создать структуру DataTable с нужными столбцами
        public static DataTable getDataStructure()
        {
            // Column layout used by TranslateSessionSource. Every trans* handler writes into these
            // names, and any column a handler does not touch stays DBNull in that row. Soft_Start,
            // Leader, OVCO_Leader, Field_Coil_Failure and Follower_Comm_Timeout are not defined
            // here, which is why transProp2 writes them through setIfColumnExists.
            DataTable DataLog = new DataTable()
            {
                Columns =
                {
                    { "Msg_Number", typeof (UInt64) },
                    { "Msg_Milliseconds", typeof (UInt64) },
                    { "Alt_Speed", typeof (UInt16) },
                    { "Spin", typeof (bool) },
                    { "Alt_Temp_C", typeof (double) },
                    { "Alt_Temp_F", typeof (double) },
                    { "Alt_Volt_28", typeof (double) },
                    { "Alt_Volt_28_Leader", typeof (double) },
                    { "Alt_Volt_28_Follower", typeof (double) },
                    { "Batt_Temp_C", typeof (double) },
                    { "Batt_Temp_F", typeof (double) },
                    { "Batt_SOC_Ref", typeof (byte) },
                    { "Batt_Temp_C_Ref", typeof (double) },
                    { "Batt_Temp_F_Ref", typeof (double) },
                    { "Batt_Type", typeof (byte) },
                    { "Batt_Volt_28", typeof (double) },
                    { "Batt_Volt_28_Leader", typeof (double) },
                    { "Batt_Volt_28_Follower", typeof (double) },
                    { "Charging_Stage", typeof (byte) },
                    { "Flags2", typeof (byte) },
                    { "Flags_Leader", typeof (byte) },
                    { "Flags_Follower", typeof (byte) },
                    { "Hour_Meter", typeof (UInt16) },
                    { "IGN_Voltage", typeof (double) },
                    { "Leader_Follower", typeof (bool) },
                    { "Leader_Timeout", typeof (bool) },
                    { "LED_Status", typeof (byte) },
                    { "Output", typeof (byte) },
                    { "Output_Leader", typeof (byte) },
                    { "Output_Follower", typeof (byte) },
                    { "Output_Limit", typeof (byte) },
                    { "OVCO_Counter", typeof (byte) },
                    { "OVCO_Latch", typeof (bool) },
                    { "Ramp", typeof (bool) },
                    { "Reg_Temp_C", typeof (double) },
                    { "Reg_Temp_F", typeof (double) },
                    { "Set_Point", typeof (double) },
                    { "Soft_Ver", typeof (byte) },
                    { "Warning", typeof (bool) },
                }
            };
            return DataLog;
        }
        #region TranslateInternalDataLog
        /// <summary>
        /// Reads a memory download trace, keeps the data bytes of 18FFCC lines after the header,
        /// and returns the translated table. On a read error it returns the records read before the error.
        /// </summary>
        public DataTable GetInternalDataLog(string SessionDataLog)
        {
            // Stage one holds one row per kept 18FFCC line: the line's data bytes as hex tokens
            // separated by single spaces.
            var tempStructure = new DataTable();
            tempStructure.Columns.Add("DL8", typeof(string)); //Одна таблица с записями по 8 байт в столбце DL8
            // Stage two joins four consecutive stage-one strings into one record, which
            // TranslateInternalDataLog slices at fixed character offsets.
            var tempStructure2 = new DataTable();
            tempStructure2.Columns.Add("DL8x4", typeof(string));//Таблица для преобразования записей в строки по 32 байта
            // If grouping or translation throws, this stays an empty table with no columns, and
            // that empty table is what gets returned.
            var tempStructure3 = new DataTable();
            DataRow row2;
            // numByte counts every line that carries the marker, header lines included.
            int numRead = 0;
            int numByte = 0;
            try
            {
                // Read the file.
                string line = string.Empty;
                // Any exception while opening or reading ends the read loop, for example a missing
                // file, too few tokens or a bad count. Rows already in tempStructure are kept and
                // still go through grouping and translation below.
                using (StreamReader readFile = new StreamReader(SessionDataLog))
                {
                    while ((line = readFile.ReadLine()) != null)
                    {
                        if (!line.Contains(";"))  // Ignore simulation information
                        {
                            // Add only rows with 18FFCC in line
                            if (line.Contains(" 18FFCC"))
                            {
                                // The counter rises before the header test, so exactly the first
                                // 512 (DataLogLiveSessionStart) matching lines are dropped, and
                                // the 513th is the first one kept.
                                numByte++;
                                // Skip File Header
                                if (numByte > DataLogLiveSessionStart)
                                {
                                    numRead += 1;
                                    string dataBuffer = string.Empty;
                                    DataRow rowsBuffer = tempStructure.NewRow();
                                    // Split the data bytes in the line
                                    string[] dataLine = line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                    // Look for the type of downloaded data
                                    if (line.Contains(" 18FFCC1A "))
                                    {
                                        // In lines carrying the 18FFCC1A marker, the byte count is
                                        // token 6 and data starts at token 7. The count decides
                                        // how many tokens are copied, so a count larger than the
                                        // tokens present throws and ends reading through the outer
                                        // catch.
                                        UInt16 ByteCount = UInt16.Parse(dataLine[6]);//После 8 идут данные в количестве ByteCount
                                        for (int i = 7; i < ByteCount + 7; i++)
                                        {
                                            dataBuffer = dataBuffer + dataLine[i] + " ";
                                        }
                                    }
                                    else
                                    {
                                        // Other 18FFCC lines place everything one token earlier:
                                        // the count is token 5 and data starts at token 6.
                                        UInt16 ByteCount = UInt16.Parse(dataLine[5]);
                                        dataBuffer = string.Empty;
                                        for (int i = 6; i < ByteCount + 6; i++)
                                        {
                                            dataBuffer = dataBuffer + dataLine[i] + " ";
                                        }
                                    }
                                    // Trim removes the trailing space the loop appended. This
                                    // leaves tokens separated by exactly one space, which the
                                    // fixed offsets used later rely on.
                                    rowsBuffer[0] = dataBuffer.Trim();
                                    tempStructure.Rows.Add(rowsBuffer);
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
                // DataBuffer collects the group currently being built. Case 1 overwrites it, so
                // each group of four starts empty.
                string DataBuffer = string.Empty;
                byte mux = 1;
                // mux cycles through 1, 2 and 3 and then default: the first three rows of a group
                // are appended, and the fourth closes the group and emits one stage-two row. With
                // ten stage-one rows, rows 1–4 and 5–8 become two records, and rows 9–10 stay in
                // DataBuffer and are never emitted.
                foreach (DataRow row in tempStructure.Rows)
                {
                    switch (mux)
                    {
                        case 1:
                            DataBuffer = row[0].ToString();
                            mux++;
                            break;
                        case 2:
                            DataBuffer = DataBuffer + " " + row[0].ToString();
                            mux++;
                            break;
                        case 3:
                            DataBuffer = DataBuffer + " " + row[0].ToString();
                            mux++;
                            break;
                        default:
                            DataBuffer = DataBuffer + " " + row[0].ToString();
                            row2 = tempStructure2.NewRow();
                            row2[0] = DataBuffer;
                            tempStructure2.Rows.Add(row2);
                            mux = 1;
                            break;
                    }
                }
                // Translation runs before the text dumps are written, so a failure while writing
                // the dumps still returns the translated table.
                tempStructure3 = TranslateInternalDataLog(tempStructure2);
                // The intermediate 8-byte and 32-byte tables are written next to the source file
                // only when this check passes. The names come from replacing the ".solmedex"
                // extension.
                if (Utilities.IsSafeDomain())
                {
                    string TxtFileName = SessionDataLog.Replace(".solmedex", ".txt");
                    Data.toCSV(tempStructure, TxtFileName);
                    TxtFileName = SessionDataLog.Replace(".solmedex", "_2.txt");
                    Data.toCSV(tempStructure2, TxtFileName);
                }
            }
            catch
            {
            }

            return tempStructure3;
        }
        #endregion
        #region internalDataLog
        //Разбирает данные в нужные столбцы
        private DataTable TranslateInternalDataLog(DataTable DataLog)
        {
            // Each field below writes to a column by name. If the table lacks that name, the
            // indexer throws, the field's empty catch skips it, and the rest of the row is still
            // filled.
            DataTable newDT = UniversalDataStructure.GetDataTable();
            // These buffers are declared outside the loop, so a byte that fails to parse leaves
            // the previous record's value in place. In particular, OutByte and FlagsByte carry
            // over to the next record when their byte is unreadable.
            int intBuffer = 0;
            byte BitField = 0;
            byte OutByte = 0;
            byte FlagsByte = 0;
            double dblBuffer = 0;
            UInt64 Milliseconds = 0;
            byte HourByte = 0;

            foreach (DataRow row in DataLog.Rows)
            {
                // Milliseconds is a 1-based record index, not a clock value: the first record gets
                // Msg_Number 1 and Msg_Milliseconds 30000.
                Milliseconds++;
                HourByte++;
                DataRow rowNew = newDT.NewRow();
                rowNew["Msg_Number"] = Milliseconds;
                rowNew["Msg_Milliseconds"] = (double)(Milliseconds * DataLogRate);
                // Each stage-two string holds two-digit hex tokens separated by single spaces, so
                // byte k starts at character 3k. Substring(0,2) is byte 0, and Substring(69,2) is
                // byte 23, the last byte read.
                try
                {
                    //Alt_Volt_28
                    BitField = byte.Parse(row[0].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    // Byte 0 packs two high-order bits for each of the next four readings: bits
                    // 0–1 belong to byte 1, bits 2–3 to byte 2, bits 4–5 to byte 3 and bits 6–7 to
                    // byte 4.
                    OutByte = BitField;
                }
                catch { }
                try
                {
                    intBuffer = int.Parse(row[0].ToString().Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
                    // The two bits map to an added high part: 1 adds 0x200, 2 adds 0x100, 3 adds
                    // 0x300 and 0 adds nothing. Example: OutByte 0x01 with byte 1 = 0x20 gives 32
                    // + 512 = 544, and 544 × 0.035542 rounds to 19.33.
                    int Divider = OutByte & 0x03;
                    switch (Divider)
                    {
                        case 0x01:
                            intBuffer += 0x200;
                            break;
                        case 0x02:
                            intBuffer += 0x100;
                            break;
                        case 0x03:
                            intBuffer += 0x300;
                            break;
                        default:
                            break;
                    }
                    dblBuffer = Math.Round((double)intBuffer * 0.035542, 2);
                    rowNew["Alt_Volt_28"] = dblBuffer;
                }
                catch { }
                try
                {
                    //Batt_Volt_28
                    intBuffer = int.Parse(row[0].ToString().Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    // Same decoding for byte 2 using bits 2–3. OutByte 0x08 (bits 2–3 = 2) with
                    // byte 2 = 0x90 gives 144 + 256 = 400, which scales to 14.22.
                    int Divider = (OutByte >> 2) & 0x3;
                    switch (Divider)
                    {
                        case 0x01:
                            intBuffer += 0x200;
                            break;
                        case 0x02:
                            intBuffer += 0x100;
                            break;
                        case 0x03:
                            intBuffer += 0x300;
                            break;
                        default:
                            break;
                    }
                    dblBuffer = Math.Round((double)intBuffer * 0.035542, 2);
                    rowNew["Batt_Volt_28"] = dblBuffer;
                }
                catch { }
                try
                {
                    //Set_Point
                    intBuffer = int.Parse(row[0].ToString().Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
                    // Byte 3 takes its high part from bits 4–5 of OutByte and uses the same scale.
                    int Divider = (OutByte >> 4) & 0x3;
                    switch (Divider)
                    {
                        case 0x01:
                            intBuffer += 0x200;
                            break;
                        case 0x02:
                            intBuffer += 0x100;
                            break;
                        case 0x03:
                            intBuffer += 0x300;
                            break;
                        default:
                            break;
                    }
                    dblBuffer = Math.Round((double)intBuffer * 0.035542, 2);
                    rowNew["Set_Point"] = dblBuffer;
                }
                catch { }
                try
                {
                    intBuffer = int.Parse(row[0].ToString().Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
                    // Byte 4 takes its high part from bits 6–7 and is stored as IGN_Voltage on the
                    // same scale.
                    int Divider = (OutByte >> 6) & 0x3;
                    switch (Divider)
                    {
                        case 0x01:
                            intBuffer += 0x200;
                            break;
                        case 0x02:
                            intBuffer += 0x100;
                            break;
                        case 0x03:
                            intBuffer += 0x300;
                            break;
                        default:
                            break;
                    }
                    dblBuffer = Math.Round((double)intBuffer * 0.035542, 2);
                    rowNew["IGN_Voltage"] = dblBuffer;
                }
                catch { }
                try
                {
                    //Switches
                    BitField = byte.Parse(row[0].ToString().Substring(15, 2), System.Globalization.NumberStyles.HexNumber);
                    // Byte 5 is kept only as FlagsByte, and only its bits 2–3 are used, to extend
                    // byte 6.
                    FlagsByte = BitField;
                }
                catch { }
                try
                {
                    intBuffer = int.Parse(row[0].ToString().Substring(18, 2), System.Globalization.NumberStyles.HexNumber);
                    // Byte 6 gets its high part from FlagsByte bits 2–3 with the same mapping as
                    // the voltages, but it is stored unscaled.
                    switch ((FlagsByte >> 2) & 0x3)
                    {
                        case 0x01:
                            intBuffer += 0x200;
                            break;
                        case 0x02:
                            intBuffer += 0x100;
                            break;
                        case 0x03:
                            intBuffer += 0x300;
                            break;
                        default:
                            break;
                    }
                    //Field_Coil_Current
                    dblBuffer = intBuffer;
                    rowNew["Field_Coil_Current"] = dblBuffer;
                }
                catch { }
                try
                {
                    intBuffer = int.Parse(row[0].ToString().Substring(21, 2), System.Globalization.NumberStyles.HexNumber);
                    //Alt_Speed
                    dblBuffer = intBuffer * 100;
                    rowNew["Alt_Speed"] = dblBuffer;
                }
                catch { }
                try
                {
                    BitField = byte.Parse(row[0].ToString().Substring(24, 2), System.Globalization.NumberStyles.HexNumber);
                    // Byte 8 is stored as is.
                    rowNew["Output"] = BitField;
                }
                catch { }
                try
                {
                    BitField = byte.Parse(row[0].ToString().Substring(27, 2), System.Globalization.NumberStyles.HexNumber);
                    // Byte 9 is read as a fraction of 256, shown as a whole percentage: 0x80 gives
                    // 50, and 0xFF gives 99.6, which rounds to 100.
                    dblBuffer = ((double)BitField / (double)256) * 100;
                    rowNew["Output_Limit"] = Math.Round(dblBuffer, 0);
                }
                catch { }
                try
                {
                    intBuffer = int.Parse(row[0].ToString().Substring(30, 2), System.Globalization.NumberStyles.HexNumber);
                    // Byte 10: 0xFF means no reading and leaves both columns empty. Other values
                    // are offset by 40, so 0x64 (100) gives 60 °C and 140 °F, and 0x00 gives −40
                    // °C.
                    if (intBuffer < 255)
                    {
                        intBuffer = intBuffer - 40;
                        rowNew["Reg_Temp_C"] = intBuffer;
                        double TempBuffer = intBuffer * 1.8 + 32;
                        rowNew["Reg_Temp_F"] = TempBuffer;
                    }
                }
                catch { }
                try
                {
                    intBuffer = int.Parse(row[0].ToString().Substring(33, 2), System.Globalization.NumberStyles.HexNumber);
                    // Byte 11 uses the same 0xFF rule and −40 offset.
                    if (intBuffer < 255)
                    {
                        intBuffer = intBuffer - 40;
                        rowNew["Alt_Temp_C"] = intBuffer;
                        double TempBuffer = intBuffer * 1.8 + 32;
                        rowNew["Alt_Temp_F"] = TempBuffer;
                    }
                }
                catch { }
                try
                {
                    //Batt_Temp_C
                    intBuffer = int.Parse(row[0].ToString().Substring(36, 2), System.Globalization.NumberStyles.HexNumber);
                    // Byte 12 uses the same 0xFF rule and −40 offset.
                    if (intBuffer < 255)
                    {
                        intBuffer = intBuffer - 40;
                        rowNew["Batt_Temp_C"] = intBuffer;
                        double TempBuffer = intBuffer * 1.8 + 32;
                        rowNew["Batt_Temp_F"] = TempBuffer;
                    }
                }
                catch { }
                try
                {
                    // All eight bit columns of byte 13 are set inside one try, in bit order. If a
                    // column is missing, the throw stops the remaining higher bits of this byte
                    // from being written.
                    BitField = byte.Parse(row[0].ToString().Substring(39, 2), System.Globalization.NumberStyles.HexNumber);
                    //Flag bytes can be found within the J1939 messages in B544(TX), B104(RX).
                    //Bits 							0 - Spin															True=On (default), False=Off
                    //Bits 							1 - Soft Start																True=On, False=Off (default)
                    //Bits 							2 - OVCO Latched					True= OVCO Active, False= OVCO not active
                    //Bits 							3 - Leader/Follower					True=Leader, False=Follow
                    //Bits 							4 - OVCO Leader										True=On, False=Off
                    //Bits 							5 - Warning												True= Warning, False= OK
                    //Bits 							6 - FIeld Coil Failure			True = On, False = Off (normal)
                    //Bits 							7 - Follower Comm Timeout                True = On, False = Off (normal)
                    //Bits									All other bits are unused
                    if ((BitField & 0x01) != 0)
                    {
                        //Check the "Spin" Box.
                        rowNew["Spin"] = 1;
                    }
                    else
                    {
                        rowNew["Spin"] = 0;
                    }
                    if (((BitField >> 1) & 0x01) != 0)
                    {
                        //Check the "Soft Start" Box.
                        rowNew["Soft_Start"] = 1;
                    }
                    else
                    {
                        rowNew["Soft_Start"] = 0;
                    }
                    if (((BitField >> 2) & 0x01) != 0)
                    {
                        //Check the "OVCO Latched" Box.
                        rowNew["OVCO_Latch"] = 1;
                    }
                    else
                    {
                        rowNew["OVCO_Latch"] = 0;
                    }
                    if (((BitField >> 3) & 0x01) != 0)
                    {
                        //Check the "Leader/Follwer" Box.
                        rowNew["Leader"] = 1;
                    }
                    else
                    {
                        rowNew["Leader"] = 0;
                    }
                    if (((BitField >> 4) & 0x01) != 0)
                    {
                        //Check the "OVCO Leader" Box.
                        rowNew["OVCO_Leader"] = 1;
                    }
                    else
                    {
                        rowNew["OVCO_Leader"] = 0;
                    }
                    if (((BitField >> 5) & 0x01) != 0)
                    {
                        //Check the "Warning" Box.
                        rowNew["Warning"] = 1;
                    }
                    else
                    {
                        rowNew["Warning"] = 0;
                    }
                    if (((BitField >> 6) & 0x01) != 0)
                    {
                        //Check the "Field Coil Failure" Box.
                        rowNew["Field_Coil_Failure"] = 1;
                    }
                    else
                    {
                        rowNew["Field_Coil_Failure"] = 0;
                    }
                    if (((BitField >> 7) & 0x01) != 0)
                    {
                        //Check the "Follower Comm Timeout" Box.
                        rowNew["Follower_Comm_Timeout"] = 1;
                    }
                    else
                    {
                        //Do not check the "Follower Comm Timeout" Box.
                        rowNew["Follower_Comm_Timeout"] = 0;
                    }
                }
                catch { }
                try
                {
                    // Byte 14: only bit 4 is decoded.
                    BitField = byte.Parse(row[0].ToString().Substring(42, 2), System.Globalization.NumberStyles.HexNumber);
                    //Flag bytes can be found within the J1939 messages in B544(TX), B104(RX).
                    //Bits 							0 - N/A
                    //Bits 							1 - N/A
                    //Bits 							2 - N/A
                    //Bits 							3 - N/A
                    //Bits 							4 - Set-point Request Timeout					True=Timeout, False=No
                    //Bits 							5 - N/A
                    //Bits 							6 - N/A
                    //Bits 							7 - N/A
                    //Bits									All other bits are unused
                    if (((BitField >> 4) & 0x01) != 0)
                    {
                        //Check the "Set-point Request Timeout" Box.
                        rowNew["Set_Point_Request_Timeout"] = 1;
                    }
                    else
                    {
                        rowNew["Set_Point_Request_Timeout"] = 0;
                    }
                }
                catch { }
                try
                {
                    // Byte 15: only bits 1 and 7 are read, and the other bits are ignored.
                    BitField = byte.Parse(row[0].ToString().Substring(45, 2), System.Globalization.NumberStyles.HexNumber);
                    //Switches
                    if (((BitField >> 1) & 0x01) != 0)
                    {
                        // ON - Detected failure to perform current sharing to the leader, due to expanded divider impedance.
                        rowNew["Parallel_Operation_Not_Working"] = 1;
                    }
                    else
                    {
                        rowNew["Parallel_Operation_Not_Working"] = 0;
                    }
                    if (((BitField >> 7) & 0x01) != 0)
                    {
                        //ON - Surge protection has activated due to excess current draw by alternator.
                        rowNew["Surge_Protection_Not_Working"] = 1;
                    }
                    else
                    {
                        rowNew["Surge_Protection_Not_Working"] = 0;
                    }
                }
                catch { }
                try
                {
                    // Two-byte values are little-endian: the text of byte 17 is placed before byte
                    // 16, so the hex parse reads the high byte first. Bytes 0xE8 and 0x03 form
                    // "03E8" = 1000, which becomes 1.00 after dividing by 1000.
                    intBuffer = int.Parse(row[0].ToString().Substring(51, 2) + row[0].ToString().Substring(48, 2), System.Globalization.NumberStyles.HexNumber);
                    dblBuffer = Math.Round((double)intBuffer / 1000, 2);
                    rowNew["Field_Coil_Resistance"] = dblBuffer;
                }
                catch { }
                try
                {
                    intBuffer = int.Parse(row[0].ToString().Substring(57, 2) + row[0].ToString().Substring(54, 2), System.Globalization.NumberStyles.HexNumber);
                    // Bytes 18–19 are joined the same little-endian way and stored as an integer
                    // count.
                    rowNew["Fly_Back_Counter"] = intBuffer;
                }
                catch { }
                try
                {
                    intBuffer = int.Parse(row[0].ToString().Substring(63, 2) + row[0].ToString().Substring(60, 2), System.Globalization.NumberStyles.HexNumber);
                    // Bytes 20–21 are joined little-endian in the same way.
                    rowNew["Ripple_Counter"] = intBuffer;
                }
                catch { }
                try
                {
                    intBuffer = int.Parse(row[0].ToString().Substring(69, 2) + row[0].ToString().Substring(66, 2), System.Globalization.NumberStyles.HexNumber);
                    // Bytes 22–23 are the last bytes decoded; bytes 24 onward are not read.
                    rowNew["Batteryless_Mode_Counter"] = intBuffer;
                }
                catch { }
                // The row is added even if every field failed, so the output row count equals the
                // number of stage-two records.
                newDT.Rows.Add(rowNew);
            }
            // Runs once, after all records are added, so it sees the complete table.
            ClassDataFile.removeColumnsWithNoData(newDT);
            return newDT;
        }
        #endregion
        #region TranslateMessage
        /// <summary>
        /// Callers may pass any table. Field writes are wrapped in try, but each handler sets
        /// Msg_Number and Msg_Milliseconds outside a try, so a table without those two columns
        /// makes the handler throw.
        /// </summary>
        public static void TranslateMessage(J1939Message newMsg, DataTable myDT)
        {
            // Each recognised PGN adds exactly one row through its handler. A PGN that is not
            // listed adds nothing.
            switch (newMsg.PGN)
            {
                case 65237:     //FF15 - Alternator speed
                    transAlternatorSpeed(newMsg, myDT);
                    break;
                case 65271:     //FF37 - Voltages
                    transVoltage1(newMsg, myDT);
                    break;
                case 65442:     //FFA2 - Prop1
                    transProp1(newMsg, myDT);
                    break;
                case 65443:     //FFA3 - Prop2
                    transProp2(newMsg, myDT);
                    break;
                case 65489:     //FFD1 - Leader
                    transLeader(newMsg, myDT);
                    break;
                case 65490:     //FFD2 - Follower
                    transFollower(newMsg, myDT);
                    break;
                case 65504:     //FFE0 - Prop 6
                    transProp6(newMsg, myDT);
                    break;
                case 65191:     //FEA7 - Temperature
                    transTemperature(newMsg, myDT);
                    break;
            }
        }
        #endregion
        #region TranslateSessionSource
        public static DataTable TranslateSessionSource(string myFileName)
        {
            // Rows are appended in file order, one per translated message. Msg_Number and
            // Msg_Milliseconds come from the trace line itself, not from a counter.
            DataTable table = getDataStructure();

            try
            {
                // Read the file.
                string line = string.Empty;
                // An exception while opening or reading stops reading and returns the rows already
                // added. A missing or empty file gives the bare column layout with no rows.
                using (StreamReader readFile = new StreamReader(myFileName))
                {
                    while ((line = readFile.ReadLine()) != null)
                    {
                        // Ignore the Sim bus portion...
                        if (!line.Contains(";"))
                        {
                            // Only looking for Rx messages.
                            if (line.Contains(" Rx "))
                            {
                                // A malformed Rx line is skipped.
                                try
                                {
                                    // Splitting with an empty separator array breaks on any
                                    // whitespace. Token 0 is the message number with a trailing
                                    // ")", token 1 the milliseconds, token 4 the hex identifier,
                                    // token 6 the data length, and tokens 7 onward the hex data
                                    // bytes.
                                    string[] line_parts = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                                    J1939Message newMsg = new J1939Message();
                                    newMsg.number = uint.Parse(line_parts[0].ToString().Replace(")", ""));
                                    newMsg.Milliseconds = uint.Parse(line_parts[1].ToString());
                                    newMsg.ID = System.Convert.ToUInt32(line_parts[4], 16);
                                    newMsg.dataLength = byte.Parse(line_parts[6].ToString());
                                    // The declared length decides how many bytes are read. Fewer
                                    // tokens than that throws, and the inner catch skips the line.
                                    for (int i = 0; i < newMsg.dataLength; i++)
                                    {
                                        newMsg.DATA[i] = byte.Parse(line_parts[7 + i].ToString(), System.Globalization.NumberStyles.HexNumber);
                                    }
                                    // Transmit data from Alterator
                                    // Only messages whose source equals DeviceAddress (0x1A) are
                                    // translated.
                                    if (newMsg.Src == 0x1A)
                                    {
                                        // TranslateMessage runs only after every data byte has
                                        // parsed, so a line is either translated whole or skipped
                                        // whole.
                                        TranslateMessage(newMsg, table);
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
            return table;
        }
        #endregion
        //Transfromations
        private static void transTemperature(J1939Message newMsg, DataTable myDT)
        {
            // Every handler follows the same pattern: make a new row, copy the number and
            // milliseconds, decode each field in its own try so one bad byte does not lose the
            // others, then add the row.
            DataRow rowNew = myDT.NewRow();
            rowNew["Msg_Number"] = newMsg.number;
            rowNew["Msg_Milliseconds"] = newMsg.Milliseconds;
            // Отримуємо значення температур Елемента керування та Ротору
            try
            {
                byte EGO_data = newMsg.DATA[3];
                // Raw 0 and values above 240 count as no reading. Raw 1–240 map to −39…200 °C; for
                // example, raw 65 gives 25 °C and 77.0 °F.
                if (EGO_data <= 240 && EGO_data > 0)
                {
                    double GetTemp = EGO_data - 40;
                    rowNew["Reg_Temp_C"] = (GetTemp);
                    double dblBuffer = GetTemp * 1.8 + 32.0;
                    rowNew["Reg_Temp_F"] = System.Math.Round(dblBuffer, 1);
                }
            }
            catch { }
            try
            {
                byte RotorT = newMsg.DATA[4];
                // Byte 4 uses the same window and offset and fills the Alt_Temp columns.
                if (RotorT <= 240 && RotorT > 0)
                {
                    double RotorTemp = RotorT - 40;
                    rowNew["Alt_Temp_C"] = (RotorTemp);
                    double dblBuffer = RotorTemp * 1.8 + 32.0;
                    rowNew["Alt_Temp_F"] = System.Math.Round(dblBuffer, 1);
                }
            }
            catch { }
            myDT.Rows.Add(rowNew);
        }
        private static void transAlternatorSpeed(J1939Message newMsg, DataTable myDT)
        {
            DataRow rowNew = myDT.NewRow();
            rowNew["Msg_Number"] = newMsg.number;
            rowNew["Msg_Milliseconds"] = newMsg.Milliseconds;

            try
            {
                //G - Alternator speed
                double SpeedBuffer = System.Math.Round(((Int16)((newMsg.DATA[1] << 8) + newMsg.DATA[0])) * 0.5, 0);
                // Bytes 0–1 are little-endian and cast to Int16, so raw values from 0x8000 up turn
                // negative and fail the >= 0 check. At 0.5 per bit, raw 0x07D0 (2000) gives 1000.
                // Math.Round rounds halves to even, so raw 2001 gives 1000 and raw 2003 gives
                // 1002. Speeds of 10000 or more leave the column empty.
                if (SpeedBuffer < 10000 && SpeedBuffer >= 0)
                {
                    rowNew["Alt_Speed"] = SpeedBuffer;
                }
            }
            catch { }
            myDT.Rows.Add(rowNew);
        }
        private static void transVoltage1(J1939Message newMsg, DataTable myDT)
        {
            DataRow rowNew = myDT.NewRow();
            rowNew["Msg_Number"] = newMsg.number;
            rowNew["Msg_Milliseconds"] = newMsg.Milliseconds;
            try
            {
                // Bytes 2–3 are little-endian at 0.05 per bit, rounded to one decimal: 0x0230
                // (560) gives 28.0. Only values from 0 up to but not including 100 are stored.
                double VoltageBuffer = System.Math.Round(((Int16)((newMsg.DATA[3] << 8) + newMsg.DATA[2])) * 0.05, 1);
                if (VoltageBuffer < 100 && VoltageBuffer >= 0)
                {
                    //Alt_Volt_28
                    rowNew["Alt_Volt_28"] = VoltageBuffer;
                }
            }
            catch { }
            try
            {
                // C - Battery Voltage
                double VoltageBuffer = System.Math.Round(((Int16)((newMsg.DATA[7] << 8) + newMsg.DATA[6])) * 0.05, 1);
                if (VoltageBuffer < 100 && VoltageBuffer >= 0)
                {
                    rowNew["Batt_Volt_28"] = VoltageBuffer;
                }
            }
            catch { }

            myDT.Rows.Add(rowNew);
        }
        private static void transProp1(J1939Message newMsg, DataTable myDT)
        {
            Int16 buffA = 0;
            DataRow rowNew = myDT.NewRow();
            rowNew["Msg_Number"] = newMsg.number;
            rowNew["Msg_Milliseconds"] = newMsg.Milliseconds;
            try
            {
                UInt16 HourMeter = 0;
                buffA = (Int16)((newMsg.DATA[1] << 8) + newMsg.DATA[0]);
                // Only raw values 32128–32767 produce hours, as raw − 32127; raw 0x7E80 (32384)
                // gives 257. Anything lower, including raw values with the top bit set (negative
                // as Int16), leaves 0, and that 0 is still written.
                if (buffA > 32127)
                {
                    //8000 hours is the max for the memory on the device.  - note hours above 32127 are considered invalid and the conversion will be in error.
                    HourMeter = (ushort)(buffA - 32127);
                }
                rowNew["Hour_Meter"] = HourMeter;
            }
            catch
            {
            }
            try
            {
                // Any nonzero byte 2 counts as a leader timeout.
                if (newMsg.DATA[2] == 0)
                {
                    // Do not check the "Leader Timeout" Box.
                    rowNew["Leader_Timeout"] = 0;
                }
                else
                {
                    // Check the "Leader Timeout" Box.
                    rowNew["Leader_Timeout"] = 1;
                }
            }
            catch { }
            try
            {
                // Only exactly 252 clears Warning. Every other value, 0 included, sets it.
                if (newMsg.DATA[3] == 252)
                {
                    // Do not check the "Warning" Box.
                    rowNew["Warning"] = 0;
                }
                else
                {
                    // Check the "Warning" Box.
                    rowNew["Warning"] = 1;
                }
            }
            catch { }
            try
            {
                rowNew["LED_Status"] = newMsg.DATA[4];
            }
            catch { }
            try
            {
                rowNew["OVCO_Counter"] = newMsg.DATA[5];
            }
            catch { }
            try
            {
                rowNew["Output"] = newMsg.DATA[6];
            }
            catch { }
            try
            {
                // X - Battery Temp
                byte EGO_data = newMsg.DATA[7];
                // Byte 7 uses the same 1–240 window and −40 offset as transTemperature.
                if (EGO_data <= 240 && EGO_data > 0)
                {
                    double GetTemp = EGO_data - 40;
                    rowNew["Batt_Temp_C"] = (GetTemp);
                    double dblBuffer = GetTemp * 1.8 + 32.0;
                    rowNew["Batt_Temp_F"] = System.Math.Round(dblBuffer, 1);
                }
            }
            catch { }
            myDT.Rows.Add(rowNew);
        }
        private static void transProp2(J1939Message newMsg, DataTable myDT)
        {
            Int16 IntBuff = 0;
            byte ByteBuff = 0;
            DataRow rowNew = myDT.NewRow();
            rowNew["Msg_Number"] = newMsg.number;
            rowNew["Msg_Milliseconds"] = newMsg.Milliseconds;
            bool LongFormat = false;
            // DATA[4] = 0xFF selects the long layout, which changes the meaning of bytes 0–1, 4, 6
            // and 7. This check sits outside any try, so if it throws the method exits without
            // adding a row.
            if (newMsg.DATA[4] == 0xFF)
            {
                LongFormat = true;
            }
            try
            {
                if (LongFormat)
                {
                    // The long layout reads a 16-bit little-endian set point from bytes 0–1. The
                    // short layout uses byte 0 alone, so its largest value is 255 × 0.05 = 12.75.
                    IntBuff = (Int16)((newMsg.DATA[1] << 8) + newMsg.DATA[0]);
                }
                else
                {
                    IntBuff = newMsg.DATA[0];
                }
                double SetPointBuffer = System.Math.Round(IntBuff * 0.05, 1);
                if (SetPointBuffer < 100 && SetPointBuffer >= 0)
                {
                    rowNew["Set_Point"] = SetPointBuffer;
                }
            }
            catch { }
            try
            {
                // Byte 5 is copied as is in both layouts.
                rowNew["Flags2"] = newMsg.DATA[5];
            }
            catch { }
            try
            {
                // In the long layout byte 6 is the flag byte, so it is copied as Flags3 only in
                // the short layout.
                if (!LongFormat)
                {
                    rowNew["Flags3"] = newMsg.DATA[6];
                }
            }
            catch { }
            try
            {
                ByteBuff = 0;
                if (LongFormat)
                {
                    // The flag byte is byte 6 in the long layout and byte 4 in the short one,
                    // since in the long layout byte 4 is always 0xFF. Its bit order matches byte
                    // 13 of the memory-download record.
                    ByteBuff = newMsg.DATA[6];
                }
                else
                {
                    ByteBuff = newMsg.DATA[4];
                }
                if ((ByteBuff & 0x01) != 0)
                {
                    //Check the "Spin" 1 Box.
                    rowNew["Spin"] = 1;
                }
                else
                {
                    rowNew["Spin"] = 0;
                }
                // Bits whose columns are absent from getDataStructure go through setIfColumnExists
                // and are dropped without error. Spin, OVCO_Latch and Warning are written
                // directly.
                if (((ByteBuff >> 1) & 0x01) != 0)
                {
                    //Check the "Soft Start" 1 Box.
                    setIfColumnExists(rowNew, "Soft_Start", 1);
                }
                else
                {
                    setIfColumnExists(rowNew, "Soft_Start", 0);
                }
                if (((ByteBuff >> 2) & 0x01) != 0)
                {
                    //Check the "OVCO Latched" 1 Box.
                    rowNew["OVCO_Latch"] = 1;
                }
                else
                {
                    rowNew["OVCO_Latch"] = 0;
                }
                if (((ByteBuff >> 3) & 0x01) != 0)
                {
                    //Check the "Leader" 1 Box.
                    setIfColumnExists(rowNew, "Leader", 1);
                }
                else
                {
                    setIfColumnExists(rowNew, "Leader", 0);
                }
                if (((ByteBuff >> 4) & 0x01) != 0)
                {
                    //Check the "OVCO Leader" 1 Box.
                    setIfColumnExists(rowNew, "OVCO_Leader", 1);
                }
                else
                {
                    setIfColumnExists(rowNew, "OVCO_Leader", 0);
                }
                if (((ByteBuff >> 5) & 0x01) != 0)
                {
                    //Check the "Warning" 1 Box.
                    rowNew["Warning"] = 1;
                }
                else
                {
                    rowNew["Warning"] = 0;
                }
                if (((ByteBuff >> 6) & 0x01) != 0)
                {
                    //Check the "Field Coil Failure" Box.
                    setIfColumnExists(rowNew, "Field_Coil_Failure", 1);
                }
                else
                {
                    setIfColumnExists(rowNew, "Field_Coil_Failure", 0);
                }
                if (((ByteBuff >> 7) & 0x01) != 0)
                {
                    //Check the "Follower Comm Timeout" Box.
                    setIfColumnExists(rowNew, "Follower_Comm_Timeout", 1);
                }
                else
                {
                    setIfColumnExists(rowNew, "Follower_Comm_Timeout", 0);
                }
            }
            catch { }
            try
            {
                // The long layout carries the battery type in byte 7. The short layout carries it
                // in byte 2 and puts the charging stage in byte 7.
                if (LongFormat)
                {
                    rowNew["Batt_Type"] = newMsg.DATA[7];
                }
                else
                {
                    rowNew["Batt_Type"] = newMsg.DATA[2];
                    rowNew["Charging_Stage"] = newMsg.DATA[7];
                }
            }
            catch { }
            myDT.Rows.Add(rowNew);
        }
        private static void transLeader(J1939Message newMsg, DataTable myDT)
        {
            DataRow rowNew = myDT.NewRow();
            rowNew["Msg_Number"] = newMsg.number;
            rowNew["Msg_Milliseconds"] = newMsg.Milliseconds;
            // Layout: byte 0 is the output, bytes 1–2 the little-endian voltage, byte 3 the flags,
            // and bytes 6–7 the battery voltage. Bytes 4–5 are not read.
            try
            {
                // E - Leader
                rowNew["Output_Leader"] = newMsg.DATA[0];
            }
            catch { }
            try
            {
                // F - Leader
                double VBuffer = System.Math.Round(((Int16)((newMsg.DATA[2] << 8) + newMsg.DATA[1])) * 0.05, 1);
                // Uses the same 0.05 scale and 0–100 window as transVoltage1.
                if (VBuffer < 100 && VBuffer >= 0)
                {
                    rowNew["Alt_Volt_28_Leader"] = VBuffer;
                }
            }
            catch { }
            try
            {
                // The flag byte is stored whole; its bits are not split out here.
                rowNew["Flags_Leader"] = newMsg.DATA[3];
            }
            catch { }
            try
            {
                //E - Leader
                double VBuffer = System.Math.Round(((Int16)((newMsg.DATA[7] << 8) + newMsg.DATA[6])) * 0.05, 1);
                if (VBuffer < 100 && VBuffer >= 0)
                {
                    rowNew["Batt_Volt_28_Leader"] = VBuffer;
                }
            }
            catch { }
            myDT.Rows.Add(rowNew);
        }
        private static void transFollower(J1939Message newMsg, DataTable myDT)
        {
            // Mirrors transLeader byte for byte, writing to the _Follower columns instead.
            DataRow rowNew = myDT.NewRow();
            rowNew["Msg_Number"] = newMsg.number;
            rowNew["Msg_Milliseconds"] = newMsg.Milliseconds;
            try
            {
                // H - Follower
                rowNew["Output_Follower"] = newMsg.DATA[0];
            }
            catch { }
            try
            {
                // F - Follower
                double VBuffer = System.Math.Round(((Int16)((newMsg.DATA[2] << 8) + newMsg.DATA[1])) * 0.05, 1);
                if (VBuffer < 100 && VBuffer >= 0)
                {
                    rowNew["Alt_Volt_28_Follower"] = VBuffer;
                }

            }
            catch { }
            try
            {
                rowNew["Flags_Follower"] = newMsg.DATA[3];
            }
            catch { }
            try
            {
                //E - Follower
                double VBuffer = System.Math.Round(((Int16)((newMsg.DATA[7] << 8) + newMsg.DATA[6])) * 0.05, 1);
                if (VBuffer < 100 && VBuffer >= 0)
                {
                    rowNew["Batt_Volt_28_Follower"] = VBuffer;
                }
            }
            catch { }
            myDT.Rows.Add(rowNew);
        }
        private static void transProp6(J1939Message newMsg, DataTable myDT)
        {
            DataRow rowNew = myDT.NewRow();
            rowNew["Msg_Number"] = newMsg.number;
            rowNew["Msg_Milliseconds"] = newMsg.Milliseconds;
            try
            {
                // Only byte 6 is read.
                rowNew["Soft_Ver"] = newMsg.DATA[6];
            }
            catch { }
            myDT.Rows.Add(rowNew);
        }
        /// <summary>
        /// Lets transProp2 set bits for columns that a given table may lack without throwing. With
        /// the getDataStructure layout, those writes are skipped.
        /// </summary>
        private static void setIfColumnExists(DataRow row, string columnName, int value)
        {
            if (row.Table.Columns.Contains(columnName))
            {
                row[columnName] = value;
            }
        }

        /// <summary>
        /// Changes the passed table in place and returns the same instance. It needs Alt_Volt_28,
        /// Batt_Volt_28, Output, Reg_Temp_C, Alt_Temp_C, Batt_Temp_C, Alt_Speed and
        /// Msg_Milliseconds to exist. Calling it twice on one table throws, because msgMinutes
        /// already exists.
        /// </summary>
        public DataTable DataTableToLegacyChart(DataTable DataLog)
        {
            // Make the necessary modifications to the table

            DataLog.Columns.Add("msgMinutes", typeof(double));
            DataLog.Columns.Add("Alternator_Speed_Scale", typeof(int));
            // Battery2_Temperature_C is added but never filled here, so it stays DBNull in every
            // row.
            DataLog.Columns.Add("Battery2_Temperature_C", typeof(int));

            // A missing source column makes Columns[name] return null, so the rename throws. After
            // renaming, later code must use the new names.
            DataLog.Columns["Alt_Volt_28"].ColumnName = "Alternator_Voltage_28";
            DataLog.Columns["Batt_Volt_28"].ColumnName = "Battery_Voltage_28";

            DataLog.Columns["Output"].ColumnName = "Percent_Field";
            DataLog.Columns["Reg_Temp_C"].ColumnName = "Regulator_Temperature_C";
            DataLog.Columns["Alt_Temp_C"].ColumnName = "Alternator_Temperature_C";
            DataLog.Columns["Batt_Temp_C"].ColumnName = "Battery_Temperature_C";

            foreach (DataRow messages in DataLog.Rows)
            {
                // Minutes are ms / 60000, so 90000 ms gives 1.5. A DBNull Msg_Milliseconds becomes
                // an empty string, and double.Parse then throws.
                messages["msgMinutes"] = double.Parse(messages["Msg_Milliseconds"].ToString()) / 60000.0;

                // New Column for scaled Alternator Speed
                string altSpeed = messages["Alt_Speed"].ToString();
                // Rows with no speed (DBNull becomes "") keep the scaled column empty. Otherwise
                // the cast truncates, so 2550 gives 25.
                if (!string.IsNullOrEmpty(altSpeed))
                {
                    double speed = double.Parse(altSpeed);
                    messages["Alternator_Speed_Scale"] = (int)(speed / 100);
                }
            }
            return DataLog;
        }
        public DataTable CleanSessionForCustomer(DataTable myDT)
        {
            // Works on a copy, so the caller's table keeps all its columns.
            DataTable newDataLog = myDT.Copy();
            string[] columnsNeeded = listCustomerSessionColumns();
            // Loops over the original's columns while removing from the copy, so the collection
            // being iterated is never changed. Kept columns stay in source-table order, not list
            // order.
            foreach (DataColumn column in myDT.Columns)
            {
                // remove becomes true when the column is in the list. Only columns for which it
                // stays false are dropped.
                bool remove = false;
                foreach (string columnName in columnsNeeded)
                {
                    if (column.ColumnName == columnName)
                    {
                        remove = true;
                    }
                }
                if (!remove)
                {
                    newDataLog.Columns.Remove(column.ColumnName);
                }
            }
            return newDataLog;
        }
    }
}
