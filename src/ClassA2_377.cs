/*
 * Turns recorded traffic from one regulator into DataTables, by two separate paths.
 * GetInternalDataLog reads a dump of internal-log frames, skips the first 512 that match, and
 * joins the data bytes of every four frames into one record. TranslateInternalDataLog then unpacks
 * each record by fixed hex offsets into one row. TranslateSessionSource parses received bus-log
 * lines into J1939Message objects, and TranslateMessage hands each one to a trans* handler chosen
 * by PGN; each handler appends one sparse row. DataTableToLegacyChart and CleanSessionForCustomer
 * reshape a finished table afterwards; the readers swallow parse errors, so bad input shows up as
 * missing cells.
 */
using System;
using System.Data;
using System.IO;

namespace TalraLix
{
	class ClassA2_377
	{
		public const ushort DataLogLength = 16384;
		public const ushort DataLogHeaderLength = 128;
		/// <summary>
		/// Number of matching frame lines that GetInternalDataLog discards before it keeps any.
		/// </summary>
		public const ushort DataLogLiveSessionStart = 512;
		public const ushort DataLogLiveSessionLength = 0;

		/// <summary>
		/// Spacing in milliseconds between internal-log records; record n is stamped n * 30000, so
		/// the third record is 90000 ms, which DataTableToLegacyChart shows as 1.5 minutes.
		/// </summary>
		public const ulong DataLogRate = 30 * 1000;
		// Variables to store contents of Header 
		public uint MemorySize;
		public uint RecordLength;
		public uint TimePeriod;
		public uint OverflowCounter;
		public byte OVCOCounter;

		// Variables to store Device Information 
		public int DeviceID = 0x3f;

		public string DevicePartNumber = string.Empty;
		public string PCBAssembly = string.Empty;
		public string PCBSerialNumber = string.Empty;
		public string PCBProductionDate = string.Empty;
		public string ProductSerialNumber = string.Empty;
		public string ProductProductionDate = string.Empty;

		public byte HardwareVersion;
		public byte SoftwareVersion;
		public byte BootLoaderSoftwareVersion;
		public int HourMeter;

		public uint NextRecordPointer = 0x400;

		// General Information 
		public string DeviceName = "A2-377";
		public string DeviceFamily = "Regulator";
		public string DeviceDescription = "28V regulator with temperature sense, voltage sense and manual adjustable voltage setting switch.";

		/// <summary>
		/// Same value as the source-address literal that TranslateSessionSource tests before
		/// translating a frame.
		/// </summary>
		public byte DeviceAddress = 0x1a;

		/// <summary>
		/// Whitelist for CleanSessionForCustomer. Names that are not in the table being cleaned are
		/// simply never matched; for example, Msg_Time_Stamp is not part of getDataStructure.
		/// </summary>
		public string[] listCustomerSessionColumns()
		{
			var cols = new[] {"Msg_Number", "Msg_Milliseconds", "Msg_Time_Stamp", "Alt_Speed", "Alt_Temp_C", "Alt_Temp_F", "Alt_Volt_28", "Batt_Temp_C", "Batt_Temp_F", "Batt_Volt_28", "Batt_Type", "Hour_Meter", "LED_Status", "Output", "OVCO_Counter", "OVCO_Latch", "Reg_Temp_C", "Reg_Temp_F", "Set_Point", "Warning"};
			return cols;
		}

		/// <summary>
		/// Schema filled by TranslateSessionSource. Each trans* handler writes only some of these
		/// columns and leaves the rest DBNull. A write to a name missing here throws and is caught
		/// in that handler.
		/// </summary>
		public static DataTable getDataStructure()
		{
			var dt = new DataTable {Columns = {
				{"Msg_Number", typeof(ulong)},
				{"Msg_Milliseconds", typeof(ulong)},
				{"Alt_Speed", typeof(ushort)},
				{"Spin", typeof(bool)},
				{"Alt_Temp_C", typeof(double)},
				{"Alt_Temp_F", typeof(double)},
				{"Alt_Volt_28", typeof(double)},
				{"Alt_Volt_28_Leader", typeof(double)},
				{"Alt_Volt_28_Follower", typeof(double)},
				{"Batt_Temp_C", typeof(double)},
				{"Batt_Temp_F", typeof(double)},
				{"Batt_SOC_Ref", typeof(byte)},
				{"Batt_Temp_C_Ref", typeof(double)},
				{"Batt_Temp_F_Ref", typeof(double)},
				{"Batt_Type", typeof(byte)},
				{"Batt_Volt_28", typeof(double)},
				{"Batt_Volt_28_Leader", typeof(double)},
				{"Batt_Volt_28_Follower", typeof(double)},
				{"Charging_Stage", typeof(byte)},
				{"Flags2", typeof(byte)},
				{"Flags3", typeof(byte)},
				{"Flags_Leader", typeof(byte)},
				{"Flags_Follower", typeof(byte)},
				{"Field_Coil_Failure", typeof(bool)},
				{"Follower_Comm_Timeout", typeof(bool)},
				{"Hour_Meter", typeof(ushort)},
				{"IGN_Voltage", typeof(double)},
				{"Leader", typeof(bool)},
				{"Leader_Follower", typeof(bool)},
				{"Leader_Timeout", typeof(bool)},
				{"LED_Status", typeof(byte)},
				{"Output", typeof(byte)},
				{"Output_Leader", typeof(byte)},
				{"Output_Follower", typeof(byte)},
				{"Output_Limit", typeof(byte)},
				{"OVCO_Counter", typeof(byte)},
				{"OVCO_Latch", typeof(bool)},
				{"OVCO_Leader", typeof(bool)},
				{"Ramp", typeof(bool)},
				{"Reg_Temp_C", typeof(double)},
				{"Reg_Temp_F", typeof(double)},
				{"Set_Point", typeof(double)},
				{"Soft_Start", typeof(bool)},
				{"Soft_Ver", typeof(byte)},
				{"Warning", typeof(bool)}
			}};
			return dt;
		}

		/// <summary>
		/// Builds a new array on every call, so a caller can change its copy without affecting
		/// later calls.
		/// </summary>
		public static uint[] getLeaderFilterIDs()
		{
			return new uint[] {
	486450970U,
	419353882U,
	419362586U,
	419406362U,
	419406618U,
	419417114U,
	419418394U,
	419418650U,
	419422234U,
	419419891U,
	419420659U,
	419419892U,
	419420660U,
	419419893U,
	419420661U,
	419419894U,
	419420662U
};
		}

		/// <summary>
		/// Reads the dump file in two passes. First, each kept frame line becomes one row of
		/// space-separated hex bytes. Second, every four rows are joined into one record string.
		/// Any exception during reading ends the read, but rows collected up to that point still go
		/// on to translation. The result is empty if translation or grouping throws.
		/// </summary>
		public DataTable GetInternalDataLog(string SessionDataLog)
		{

			var RawDataLog = new DataTable();
			RawDataLog.Columns.Add("DL8", typeof(string));
			var RawDataLog2 = new DataTable();
			RawDataLog2.Columns.Add("DL8x4", typeof(string));
			var dataLogOutput = new DataTable();
			DataRow _loopRow;

			try
			{
				int lineNum = 0;
				// Counts matching lines so that the first DataLogLiveSessionStart of them are
				// skipped.
				int startLine = 0;
				string strline = string.Empty;

				using (StreamReader ss = new StreamReader(SessionDataLog))
				{
					while ((strline = ss.ReadLine()) != null)
					{
						// Only lines without ';' whose text holds " 18FFCC" count as frames.
						if (!strline.Contains(";") && strline.Contains(" 18FFCC")) 
				{					
						startLine++;
						if (startLine > DataLogLiveSessionStart)
						{
							lineNum++;
							var strLine2 = string.Empty;
							DataRow myDataRow2 = RawDataLog.NewRow();
							var myColOut = strline.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
							// Frames with ID 18FFCC1A carry the byte count in token 6 and the data
							// from token 7 on; other matching IDs sit one token earlier. For
							// example, a count of 8 joins tokens 7 to 14.
							if (strline.Contains(" 18FFCC1A "))
							{
								var oCount2 = ushort.Parse(myColOut[6]);
								for (int i = 7, loopTo = oCount2 + 6; i <= loopTo; i++)
									strLine2 = strLine2 + myColOut[i] + " ";
							}
							else
							{
								var oCount3 = ushort.Parse(myColOut[5]);
								strLine2 = string.Empty;
								for (int i = 6, loopTo1 = oCount3 + 5; i <= loopTo1; i++)
									strLine2 = strLine2 + myColOut[i] + " ";
							}

							// Stored as "B0 B1 ... " with single spaces, which later puts byte k
							// of a joined record at character offset 3k.
							myDataRow2[0] = strLine2.Trim();
							RawDataLog.Rows.Add(myDataRow2);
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
				var _line = string.Empty;
				// Position 1 to 4 within the current group of rows. The fourth row closes the
				// record, so one to three leftover rows at the end are dropped.
				byte _byte = 1;
				foreach (DataRow rawdatarow in RawDataLog.Rows)
				{
					// formats the log back to one line
					if (_byte == 1)
					{
						_line = rawdatarow[0].ToString();
						_byte++;
					}
					else if (_byte == 2)
					{
						_line = _line + " " + rawdatarow[0];
						_byte++;
					}
					else if (_byte == 3)
					{
						_line = _line + " " + rawdatarow[0];
						_byte++;
					}
					else
					{
						_line = _line + " " + rawdatarow[0];
						_loopRow = RawDataLog2.NewRow();
						_loopRow[0] = _line;
						RawDataLog2.Rows.Add(_loopRow);
						_byte = 1;
					}
				}

				dataLogOutput = TranslateInternalDataLog(RawDataLog2);

				// When Utilities.IsSafeDomain allows it, both intermediate tables are written as
				// text beside the input, named by replacing ".solmedex" in its path.
				if (Utilities.IsSafeDomain())
				{
					string _outfilename;
					_outfilename = SessionDataLog.Replace(".solmedex", ".txt");
					Data.toCSV(RawDataLog, _outfilename);
					_outfilename = SessionDataLog.Replace(".solmedex", "_2.txt");
					Data.toCSV(RawDataLog2, _outfilename);
				}
			}
			catch
			{
			}
			return dataLogOutput;
		}
		/// <summary>
		/// Byte k of a record is read from offset 3k. Each field sits in its own try, so a record
		/// that is too short, or a column that UniversalDataStructure's table lacks, leaves only
		/// that cell empty.
		/// </summary>
		private DataTable TranslateInternalDataLog(DataTable DataLog)
		{
			DataTable logged = UniversalDataStructure.GetDataTable();
			string hexLine = string.Empty;
			int lineResult = 0;
			// Byte 0 carries two high bits for each of four 10-bit voltage readings. It is not
			// reset per row, so if it fails to parse, the previous record's bits are used.
			byte lineBits = 0;
            byte lineBitsFlags = 0;
			uint msgNum = 0;
			float lineResult2 = 0f;

			foreach (DataRow dr in DataLog.Rows)
			{
				msgNum += 1;
				var loopRow = logged.NewRow();
				loopRow["Msg_Number"] = msgNum;
				// msgNum is promoted to ulong by DataLogRate, giving 30000, 60000 and so on.
				loopRow["Msg_Milliseconds"] = msgNum * DataLogRate;
				try
				{
					hexLine = dr[0].ToString().Substring(0, 2);
					lineBits = Convert.ToByte(hexLine, 16);
				}
				catch
				{
				}
				try
				{
					hexLine = dr[0].ToString().Substring(3, 2);
					lineResult = Convert.ToInt32(hexLine, 16);
					// The two bits add 512 for 01, 256 for 10 and 768 for 11. For example, byte 1
					// = 0xC8 (200) with bits 01 gives 712, and 712 * 0.035542 = 25.3059, which
					// rounds to 25.31.
					switch (lineBits & 0x3)
					{
						case 1:
							{
								lineResult += 512;
								break;
							}

						case 2:
							{
								lineResult += 256;
								break;
							}

						case 3:
							{
								lineResult += 768;
								break;
							}
					}

					lineResult2 = lineResult;
					lineResult2 = lineResult2 * 0.035542f;
					loopRow["Alt_Volt_28"] = (float)Math.Round(lineResult2, 2);
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(6, 2);
					lineResult = Convert.ToInt32(hexLine, 16);
					// Bits 2-3 of byte 0 extend byte 2, with the same mapping and scale.
					switch (lineBits >> 2 & 0x3)
					{
						case 1:
							{
								lineResult += 512;
								break;
							}

						case 2:
							{
								lineResult += 256;
								break;
							}

						case 3:
							{
								lineResult += 768;
								break;
							}
					}

					lineResult2 = lineResult;
					lineResult2 = lineResult2 * 0.035542f;
					loopRow["Batt_Volt_28"] = Math.Round(lineResult2, 2);
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(9, 2);
					lineResult = Convert.ToInt32(hexLine, 16);
					// Bits 4-5 of byte 0 extend byte 3.
					switch (lineBits >> 4 & 0x3)
					{
						case 1:
							{
								lineResult += 512;
								break;
							}

						case 2:
							{
								lineResult += 256;
								break;
							}

						case 3:
							{
								lineResult += 768;
								break;
							}
					}

					lineResult2 = lineResult;
					lineResult2 = lineResult2 * 0.035542f;
					loopRow["Set_Point"] = (float)Math.Round(lineResult2, 2);
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(12, 2);
					lineResult = Convert.ToInt32(hexLine, 16);
					// Bits 6-7 of byte 0 extend byte 4.
					switch (lineBits >> 6 & 0x3)
					{
						case 1:
							{
								lineResult += 512;
								break;
							}

						case 2:
							{
								lineResult += 256;
								break;
							}

						case 3:
							{
								lineResult += 768;
								break;
							}
					}
					lineResult2 = lineResult;
					lineResult2 = lineResult2 * 0.035542f;
					loopRow["IGN_Voltage"] = (float)Math.Round(lineResult2, 2);
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(15, 2);
					// Byte 5 is a flag byte; only its bits 2-3 are used here, as the high part of
					// the next value.
					lineBitsFlags = Convert.ToByte(hexLine, 16);
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(18, 2);
					lineResult = Convert.ToInt32(hexLine, 16);
					// Byte 6 is extended like the voltages but stored unscaled.
					var tempInt = (lineBitsFlags >> 2) & 0x03;
					switch (tempInt)
					{
						case 1:
							{
								lineResult += 512;
								break;
							}

						case 2:
							{
								lineResult += 256;
								break;
							}

						case 3:
							{
								lineResult += 768;
								break;
							}
					}

					loopRow["Field_Coil_Current"] = (float)lineResult;
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(21, 2);
					lineResult = Convert.ToInt32(hexLine, 16);
					// One count is 100, so 0x18 becomes 2400.
					loopRow["Alt_Speed"] = (float)100 * lineResult;
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(24, 2);
					loopRow["Output"] = Convert.ToByte(hexLine, 16);
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(27, 2);
					var tempShort = Convert.ToUInt32(hexLine, 16);
					// Byte 9 is multiplied by 100 and divided by 256 through
					// Util.DivideAndRound32; for example, 128 gives 12800 / 256 = 50.
					tempShort = Util.DivideAndRound32(100 * tempShort, 256);
					loopRow["Output_Limit"] = (byte)tempShort;
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(30, 2);
					// Bytes 10, 11 and 12 hold the regulator, battery and alternator temperatures,
					// converted by Util.J1939_8bit_tC, with Fahrenheit from Util.CtoF.
					lineResult = Util.J1939_8bit_tC(Convert.ToByte(hexLine, 16));
					loopRow["Reg_Temp_C"] = lineResult;
					loopRow["Reg_Temp_F"] = Util.CtoF(lineResult);
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(33, 2);
					lineResult = Util.J1939_8bit_tC(Convert.ToByte(hexLine, 16));
					loopRow["Batt_Temp_C"] = lineResult;
					loopRow["Batt_Temp_F"] = Util.CtoF(lineResult);
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(36, 2);
					lineResult = Util.J1939_8bit_tC(Convert.ToByte(hexLine, 16));
					loopRow["Alt_Temp_C"] = lineResult;
					loopRow["Alt_Temp_F"] = Util.CtoF(lineResult);
				}
				catch
				{
				}

				try
				{
					// Byte 13 packs eight status bits, bit 0 upward: Spin, Soft_Start, OVCO_Latch,
					// Leader, OVCO_Leader, Warning, Field_Coil_Failure, Follower_Comm_Timeout.
					// transProp2 uses the same layout.
					hexLine = dr[0].ToString().Substring(39, 2);
					var tempByte = Convert.ToByte(hexLine, 16);
					if ((tempByte & 1) != 0)
					{
						loopRow["Spin"] = 1;
					}
					else
					{
						loopRow["Spin"] = 0;
					}

					if (((tempByte >> 1) & 1) != 0)
					{
						loopRow["Soft_Start"] = 1;
					}
					else
					{
						loopRow["Soft_Start"] = 0;
					}

					if (((tempByte >> 2) & 1) != 0)
					{
						loopRow["OVCO_Latch"] = 1;
					}
					else
					{
						loopRow["OVCO_Latch"] = 0;
					}

					if (((tempByte >> 3) & 1) != 0)
					{
						loopRow["Leader"] = 1;
					}
					else
					{
						loopRow["Leader"] = 0;
					}

					if (((tempByte >> 4) & 1) != 0)
					{
						loopRow["OVCO_Leader"] = 1;
					}
					else
					{
						loopRow["OVCO_Leader"] = 0;
					}

					if (((tempByte >> 5) & 1) != 0)
					{
						loopRow["Warning"] = 1;
					}
					else
					{
						loopRow["Warning"] = 0;
					}

					if (((tempByte >> 6) & 1) != 0)
					{
						loopRow["Field_Coil_Failure"] = 1;
					}
					else
					{
						loopRow["Field_Coil_Failure"] = 0;
					}

					if (((tempByte >> 7) & 1) != 0)
					{
						loopRow["Follower_Comm_Timeout"] = 1;
					}
					else
					{
						loopRow["Follower_Comm_Timeout"] = 0;
					}
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(42, 2);
					// Only bit 4 of byte 14 is read.
					var tempInt = ((Convert.ToByte(hexLine, 16) >> 4) & 1);
					if (tempInt != 0)
					{
						loopRow["Set_Point_Request_Timeout"] = 1;
					}
					else
					{
						loopRow["Set_Point_Request_Timeout"] = 0;
					}
				}
				catch
				{
				}

				// From byte 15, only bits 1 and 7 are read.
				try
				{
					hexLine = dr[0].ToString().Substring(45, 2);
					var tempByte = Convert.ToByte(hexLine, 16);
					if (((tempByte >> 1) & 1) != 0)
					{
						loopRow["Parallel_Operation_Not_Working"] = 1;
					}
					else
					{
						loopRow["Parallel_Operation_Not_Working"] = 0;
					}

					if (((tempByte >> 7) & 1) != 0)
					{
						loopRow["Surge_Protection_Not_Working"] = 1;
					}
					else
					{
						loopRow["Surge_Protection_Not_Working"] = 0;
					}
				}
				catch
				{
				}

				try
				{
					// Bytes 16 and 17 are low byte then high byte, so the later byte's text goes
					// first. For example, B8 then 0B gives "0BB8" = 3000, and 3000 / 1000 = 3.0.
					hexLine = dr[0].ToString().Substring(51, 2) + dr[0].ToString().Substring(48, 2);
					lineResult2 = Convert.ToInt32(hexLine, 16);
					lineResult2 = lineResult2 / 1000f;
					loopRow["Field_Coil_Resistance"] = (float)Math.Round(lineResult2, 2);
				}
				catch
				{
				}


				try
				{
					// The three counters use the same low-byte-first pairs: bytes 18-19, 20-21 and
					// 22-23.
					hexLine = dr[0].ToString().Substring(57, 2) + dr[0].ToString().Substring(54, 2);
					loopRow["Fly_Back_Counter"] = Convert.ToInt32(hexLine, 16);
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(63, 2) + dr[0].ToString().Substring(60, 2);
					loopRow["Ripple_Counter"] = Convert.ToInt32(hexLine, 16);
				}
				catch
				{
				}

				try
				{
					hexLine = dr[0].ToString().Substring(69, 2) + dr[0].ToString().Substring(66, 2);
					loopRow["Batteryless_Mode_Counter"] = Convert.ToInt32(hexLine, 16);
				}
				catch
				{
				}

				logged.Rows.Add(loopRow);
			}

			// The finished table goes through ClassDataFile.removeColumnsWithNoData before it is
			// returned.
			ClassDataFile.removeColumnsWithNoData(logged);
			return logged;
		}

		/// <summary>
		/// Dispatches on PGN. A message with any PGN not listed adds no row.
		/// </summary>
		public static void TranslateMessage(J1939Message msg, DataTable myDT)
		{
			switch (msg.PGN)
			{
				case 65237u:
					{
						transAlternatorSpeed(msg, myDT);
						break;
					}

				case 65271u:
					{
						transVoltage1(msg, myDT);
						break;
					}

				case 65442u:
					{
						transProp1(msg, myDT);
						break;
					}

				case 65443u:
					{
						transProp2(msg, myDT);
						break;
					}

				case 65489u:
					{
						transLeader(msg, myDT);
						break;
					}

				case 65490u:
					{
						transFollower(msg, myDT);
						break;
					}

				case 65504u:
					{
						transProp6(msg, myDT);
						break;
					}

				case 65191u:
					{
						transTemperature(msg, myDT);
						break;
					}
			}
		}

		/// <summary>
		/// Builds a getDataStructure table and appends one row per translated message, in file
		/// order. A line that fails to parse is skipped on its own, while a failure to open the
		/// file returns the empty table.
		/// </summary>
		public static DataTable TranslateSessionSource(string myFileName)
		{

			var myDT = getDataStructure();

			try
			{
				var strLine = string.Empty;
				using (var sr = new StreamReader(myFileName))
				{
					while ((strLine = sr.ReadLine()) != null)
					{
						// Only received lines, without ';', are parsed; a bad line is skipped.
						if (!strLine.Contains(";") && strLine.Contains(" Rx "))
						{ // CENTINEL Log file
							try
							{
								// An empty separator array makes Split break on whitespace.
								string[] strSplitLine = strLine.Split(new char[] { }, StringSplitOptions.RemoveEmptyEntries);
								var newMessage = new J1939Message();
								// Token layout: 0 is the message number with its ')' removed, 1 is
								// milliseconds, 4 is the hex ID, 6 is the data length, and 7
								// onward are hex data bytes.
								newMessage.number = uint.Parse(strSplitLine[0].Replace(")", ""));
								newMessage.Milliseconds = uint.Parse(strSplitLine[1]);
								newMessage.ID = Convert.ToUInt32(strSplitLine[4], 16);
								newMessage.dataLength = byte.Parse(strSplitLine[6]);
								// If dataLength exceeds the DATA buffer or the tokens on the line,
								// the exception drops the whole line.
								for (int i = 0, loopTo = newMessage.dataLength - 1; i <= loopTo; i++)
									newMessage.DATA[i] = byte.Parse(strSplitLine[7 + i], System.Globalization.NumberStyles.HexNumber);
								// Only frames whose source address is 0x1a are translated.
								if (newMessage.Src == (byte)0x1a)
									TranslateMessage(newMessage, myDT);
							}
							catch
							{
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
		/// Changes the given table in place and returns the same instance. Alt_Volt_28,
		/// Batt_Volt_28, Output, Reg_Temp_C, Alt_Temp_C and Batt_Temp_C must exist, and a second
		/// call on the same table throws because msgMinutes is already present.
		/// </summary>
		public DataTable DataTableToLegacyChart(DataTable DataLog)
		{
			// Need a couple columns to appease the chart code
			DataLog.Columns.Add("msgMinutes", typeof(double));
			DataLog.Columns.Add("Alternator_Speed_Scale", typeof(int));
			// This column is added but stays DBNull here.
			DataLog.Columns.Add("Battery2_Temperature_C", typeof(int));

			// change names for live chart
			// chose to not use normal driver names to minimize code changes
			DataLog.Columns["Alt_Volt_28"].ColumnName = "Alternator_Voltage_28";
			DataLog.Columns["Batt_Volt_28"].ColumnName = "Battery_Voltage_28";

			DataLog.Columns["Output"].ColumnName = "Percent_Field";

			DataLog.Columns["Reg_Temp_C"].ColumnName = "Regulator_Temperature_C";
			DataLog.Columns["Alt_Temp_C"].ColumnName = "Alternator_Temperature_C";
			DataLog.Columns["Batt_Temp_C"].ColumnName = "Battery_Temperature_C";

			foreach (DataRow av in DataLog.Rows)
			{
				// Every row needs numeric Msg_Milliseconds and Alt_Speed, because a DBNull cell
				// turns into an empty string that double.Parse rejects. For example, 90000 ms
				// becomes 1.5, and a speed of 2450 gives a scale of 24 after truncation.
				av["msgMinutes"] = double.Parse(av["Msg_Milliseconds"].ToString()) / 60000d;
				av["Alternator_Speed_Scale"] = (int)(double.Parse(av["Alt_Speed"].ToString()) / 100d);
			}

			return DataLog;
		}

		/// <summary>
		/// Returns a copy that keeps only the whitelisted columns; the input table is left
		/// unchanged.
		/// </summary>
		public DataTable CleanSessionForCustomer(DataTable myDT)
		{
			var newDT = myDT.Copy();
			var cols = listCustomerSessionColumns();

			// Loops over the original's columns while removing from the copy, so the collection
			// being enumerated is never modified.
			foreach (DataColumn dc in myDT.Columns)
			{
				bool colFound = false;
				foreach (var col in cols)
				{
					if (dc.ColumnName == col)
						colFound = true;
				}
				if (!colFound)
					newDT.Columns.Remove(dc.ColumnName);
			}

			return newDT;
		}

		/// <summary>
		/// Bytes 3 and 4 are the regulator and alternator temperatures, in °C offset by 40.
		/// </summary>
		private static void transTemperature(J1939Message newMsg, DataTable myDT)
		{ // PGN 65191
			var loopRow = myDT.NewRow();
			loopRow["Msg_Number"] = newMsg.number;
			loopRow["Msg_Milliseconds"] = newMsg.Milliseconds;
			try
			{
				var tempByte = newMsg.DATA[3];
				// Raw 0 and anything above 240 are ignored; 1 to 240 maps to -39 to 200 °C. For
				// example, 65 gives 25 °C and 77.0 °F.
				if (tempByte <= 240 && tempByte > 0)
				{
					var tempC = tempByte - 40d;
					loopRow["Reg_Temp_C"] = tempC;
					var tempF = tempC * 1.8d + 32d;
					loopRow["Reg_Temp_F"] = Math.Round(tempF, 1);
				}
			}
			catch
			{
			}

			try
			{
				var tempByte2 = newMsg.DATA[4];
				if (tempByte2 <= 240 && tempByte2 > 0)
				{
					var tempC2 = tempByte2 - 40d;
					loopRow["Alt_Temp_C"] = tempC2;
					var tempF2 = tempC2 * 1.8d + 32d;
					loopRow["Alt_Temp_F"] = Math.Round(tempF2, 1);
				}
			}
			catch
			{
			}
			myDT.Rows.Add(loopRow);
		}

		private static void transAlternatorSpeed(J1939Message msg, DataTable myDT)
		{
			var loopRow = myDT.NewRow();
			loopRow["Msg_Number"] = msg.number;
			loopRow["Msg_Milliseconds"] = msg.Milliseconds;
			try
			{
				// Bytes 0-1 are little-endian and signed, at 0.5 per bit. For example, 0x2710 =
				// 10000 gives 5000. Results outside 0 to just under 10000 are not stored.
				var tempDouble = Math.Round((short)((msg.DATA[1] << 8) + msg.DATA[0]) * 0.5d, 0);
				if (tempDouble < 10000d && tempDouble >= 0d)
					loopRow["Alt_Speed"] = tempDouble;
			}
			catch
			{
			}

			myDT.Rows.Add(loopRow);
		}

		private static void transVoltage1(J1939Message newMsg, DataTable myDT)
		{
			var loopRow = myDT.NewRow();
			loopRow["Msg_Number"] = newMsg.number;
			loopRow["Msg_Milliseconds"] = newMsg.Milliseconds;
			try
			{
				// Bytes 2-3 are little-endian at 0.05 V per bit; for example, 0x0230 = 560 gives
				// 28.0. Only values from 0 to just under 100 are kept. Bytes 6-7 below use the
				// same rule.
				var tempDouble = Math.Round((short)((newMsg.DATA[3] << 8) + newMsg.DATA[2]) * 0.05d, 1);
				if (tempDouble < 100d && tempDouble >= 0d)
					loopRow["Alt_Volt_28"] = tempDouble;
			}
			catch
			{
			}

			try
			{
				var tempDouble2 = Math.Round((short)((newMsg.DATA[7] << 8) + newMsg.DATA[6]) * 0.05d, 1);
				if (tempDouble2 < 100d && tempDouble2 >= 0d)
					loopRow["Batt_Volt_28"] = tempDouble2;
			}
			catch
			{
			}

			myDT.Rows.Add(loopRow);
		}

		

		private static void transProp1(J1939Message newMsg, DataTable myDT)
		{ // PGN 65442
			short tempShort = 0;
			var loopRow = myDT.NewRow();
			loopRow["Msg_Number"] = newMsg.number;
			loopRow["Msg_Milliseconds"] = newMsg.Milliseconds;
			try
			{
				ushort tempUInt = 0;
				// Bytes 0-1 are read as a signed 16-bit value. Only values above 32127 yield
				// hours, so the range is 1 to 640 and everything else becomes 0. For example,
				// 0x7DA0 = 32160 gives 33.
				tempShort = (short)((newMsg.DATA[1] << 8) + newMsg.DATA[0]);
				if (tempShort > 32127)
					tempUInt = (ushort)(tempShort - 32127);
				loopRow["Hour_Meter"] = tempUInt;
			}
			catch
			{
			}

			try
			{
				if (newMsg.DATA[2] == 0)
				{
					loopRow["Leader_Timeout"] = 0;
				}
				else
				{
					loopRow["Leader_Timeout"] = 1;
				}
			}
			catch
			{
			}

			try
			{
				// Warning is cleared only when byte 3 is exactly 0xFC; any other value sets it.
				if (newMsg.DATA[3] == 0xfc)
				{
					loopRow["Warning"] = 0;
				}
				else
				{
					loopRow["Warning"] = 1;
				}
			}
			catch
			{
			}

			try
			{
				loopRow["LED_Status"] = newMsg.DATA[4];
			}
			catch
			{
			}

			try
			{
				loopRow["OVCO_Counter"] = newMsg.DATA[5];
			}
			catch
			{
			}

			try
			{
				loopRow["Output"] = newMsg.DATA[6];
			}
			catch
			{
			}

			try
			{
				// Byte 7 is the battery temperature, with the same offset and range as
				// transTemperature.
				var tempByte = newMsg.DATA[7];
				if (tempByte <= 240 && tempByte > 0)
				{
					var tempC = tempByte - 40d;
					loopRow["Batt_Temp_C"] = tempC;
					var tempF = tempC * 1.8d + 32d;
					loopRow["Batt_Temp_F"] = Math.Round(tempF, 1);
				}
			}
			catch
			{
			}
			myDT.Rows.Add(loopRow);
		}

		private static void transProp2(J1939Message newMsg, DataTable myDT)
		{ // PGN 65443
			var loopRow = myDT.NewRow();
			loopRow["Msg_Number"] = newMsg.number;
			loopRow["Msg_Milliseconds"] = newMsg.Milliseconds;
			bool tempBool = false;

			// Byte 4 equal to 0xFF selects the second layout. This test is outside any try, so a
			// short DATA array throws back to TranslateSessionSource and the message adds no row.
			if (newMsg.DATA[4] == 0xff)
			{
				tempBool = true;
			}
			else
			{
				tempBool = false;
			}

			try
			{
				short x = 0;
				if (tempBool)
				{
					// In the 0xFF layout the set point is 16-bit little-endian; for example, 30 02
					// gives 560 * 0.05 = 28.0. Otherwise only byte 0 is used, so 0x30 gives 2.4.
					x = (short)((newMsg.DATA[1] << 8) + newMsg.DATA[0]);
				}
				else
				{
					x = newMsg.DATA[0];
				}
				double tempDouble = Math.Round(x * 0.05d, 1);
				if (tempDouble < 100d && tempDouble >= 0d)
					loopRow["Set_Point"] = tempDouble;
			}
			catch
			{
			}

			try
			{
				loopRow["Flags2"] = newMsg.DATA[5];
			}
			catch
			{
			}

			try
			{
				if (!tempBool)
				{
					// Flags3 exists only in the non-0xFF layout, where byte 6 is not status bits.
					loopRow["Flags3"] = newMsg.DATA[6];
				}
			}
			catch
			{
			}

			try
			{
				// Status bits come from byte 6 in the 0xFF layout and from byte 4 otherwise, with
				// the same bit order as the internal log.
				byte tempByte = 0;
				if (tempBool)
				{
					tempByte = newMsg.DATA[6];
				}
				else
				{
					tempByte = newMsg.DATA[4];
				}
				if ((tempByte & 1) != 0)
				{
					loopRow["Spin"] = 1;
				}
				else
				{
					loopRow["Spin"] = 0;
				}

				if (((tempByte >> 1) & 1) != 0)
				{
					loopRow["Soft_Start"] = 1;
				}
				else
				{
					loopRow["Soft_Start"] = 0;
				}

				if (((tempByte >> 2) & 1) != 0)
				{
					loopRow["OVCO_Latch"] = 1;
				}
				else
				{
					loopRow["OVCO_Latch"] = 0;
				}

				if (((tempByte >> 3) & 1) != 0)
				{
					loopRow["Leader"] = 1;
				}
				else
				{
					loopRow["Leader"] = 0;
				}

				if (((tempByte >> 4) & 1) != 0)
				{
					loopRow["OVCO_Leader"] = 1;
				}
				else
				{
					loopRow["OVCO_Leader"] = 0;
				}

				if (((tempByte >> 5) & 1) != 0)
				{
					loopRow["Warning"] = 1;
				}
				else
				{
					loopRow["Warning"] = 0;
				}

				if (((tempByte >> 6) & 1) != 0)
				{
					loopRow["Field_Coil_Failure"] = 1;
				}
				else
				{
					loopRow["Field_Coil_Failure"] = 0;
				}

				if (((tempByte >> 7) & 1) != 0)
				{
					loopRow["Follower_Comm_Timeout"] = 1;
				}
				else
				{
					loopRow["Follower_Comm_Timeout"] = 0;
				}
			}
			catch
			{
			}

			try
			{
				// In the 0xFF layout byte 7 is the battery type. Otherwise the battery type is
				// byte 2 and byte 7 is the charging stage.
				if (tempBool)
				{
					loopRow["Batt_Type"] = newMsg.DATA[7];
				}
				else
				{
					loopRow["Batt_Type"] = newMsg.DATA[2];
					loopRow["Charging_Stage"] = newMsg.DATA[7];
				}
			}
			catch
			{
			}

			myDT.Rows.Add(loopRow);
		}

		/// <summary>
		/// Byte 0 is the output. Bytes 1-2 and 6-7 are little-endian voltages at 0.05 per bit, each
		/// kept only from 0 to just under 100, and byte 3 is a flag byte.
		/// </summary>
		private static void transLeader(J1939Message newMsg, DataTable myDT)
		{ // PGN 65489
			var loopRow = myDT.NewRow();
			loopRow["Msg_Number"] = newMsg.number;
			loopRow["Msg_Milliseconds"] = newMsg.Milliseconds;
			try
			{
				loopRow["Output_Leader"] = newMsg.DATA[0];
			}
			catch
			{
			}

			try
			{
				var tempDouble = Math.Round((short)((newMsg.DATA[2] << 8) + newMsg.DATA[1]) * 0.05d, 1);
				if (tempDouble < 100d && tempDouble >= 0d)
					loopRow["Alt_Volt_28_Leader"] = tempDouble;
			}
			catch
			{
			}

			try
			{
				loopRow["Flags_Leader"] = newMsg.DATA[3];
			}
			catch
			{
			}

			try
			{
				var tempDouble2 = Math.Round((short)((newMsg.DATA[7] << 8) + newMsg.DATA[6]) * 0.05d, 1);
				if (tempDouble2 < 100d && tempDouble2 >= 0d)
					loopRow["Batt_Volt_28_Leader"] = tempDouble2;
			}
			catch
			{
			}
			myDT.Rows.Add(loopRow);
		}

		/// <summary>
		/// Same byte layout as transLeader, written to the Follower columns.
		/// </summary>
		private static void transFollower(J1939Message newMsg, DataTable myDT)
		{ // PGN 65490
			var loopRow = myDT.NewRow();
			loopRow["Msg_Number"] = newMsg.number;
			loopRow["Msg_Milliseconds"] = newMsg.Milliseconds;
			try
			{
				loopRow["Output_Follower"] = newMsg.DATA[0];
			}
			catch
			{
			}

			try
			{
				var tempDouble = Math.Round((short)((newMsg.DATA[2] << 8) + newMsg.DATA[1]) * 0.05d, 1);
				if (tempDouble < 100d && tempDouble >= 0d)
					loopRow["Alt_Volt_28_Follower"] = tempDouble;
			}
			catch
			{
			}

			try
			{
				loopRow["Flags_Follower"] = newMsg.DATA[3];
			}
			catch
			{
			}

			try
			{
				var tempDouble2 = Math.Round((short)((newMsg.DATA[7] << 8) + newMsg.DATA[6]) * 0.05d, 1);
				if (tempDouble2 < 100d && tempDouble2 >= 0d)
					loopRow["Batt_Volt_28_Follower"] = tempDouble2;
			}
			catch
			{
			}
			myDT.Rows.Add(loopRow);
		}

		/// <summary>
		/// Only byte 6 is read, stored as Soft_Ver.
		/// </summary>
		private static void transProp6(J1939Message newMsg, DataTable myDT)
		{ // PGN 65504
			var loopRow = myDT.NewRow();
			loopRow["Msg_Number"] = newMsg.number;
			loopRow["Msg_Milliseconds"] = newMsg.Milliseconds;
			try
			{
				loopRow["Soft_Ver"] = newMsg.DATA[6];
			}
			catch
			{
			}
			myDT.Rows.Add(loopRow);
		}
	}
}
