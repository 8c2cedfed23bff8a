using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace TalraLix
{
	class ClassA2_389
	{
		#region Constructors
		public ClassA2_389()
		{
		}// constructor new device
		#endregion Constructors

		#region Global Variables
		public int DeviceID = 82;
		public string DevicePartNumber = string.Empty;
		public string PCBAssembly = string.Empty;
		public string PCBSerialNumber = string.Empty;
		public string PCBProductionDate = string.Empty;
		public string ProductSerialNumber = string.Empty;
		public string ProductProductionDate = string.Empty;

		public const ushort DataLogLength = 16384;
		public const ushort DataLogHeaderLength = 128;
		public const ushort DataLogLiveSessionStart = 512;
		public const ushort DataLogLiveSessionLength = 0;
		public uint NextRecordPointer = 1024;

		public uint MemorySize;
		public uint RecordLength;
		public uint TimePeriod;

		public uint OverflowCounter;
		public byte OVCOCounter;
		public byte HardwareVersion;
		public byte SoftwareVersion;
		public byte BootLoaderSoftwareVersion;
		public int HourMeter;

		public const ulong DataLogRate = 30000;
		public const ushort DashboardDisplayRate = 200; // times above

		public string DeviceName = "A2-389";
		public string DeviceFamily = "Regulator";
		public string DeviceDescription = "28V regulator with temperature sense, voltage sense and manual adjustable voltage setting switch.";
		public byte DeviceAddress = 0x1A;
		#endregion Global Variables

		public string[] listCustomerSessionColumns() // special columns customer would see in generated Excel
		{
			return new string[] { // report as manufacturer would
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
				"Warning"
			};
		}

		/// <summary>
		/// Reads a session file and rebuilds the stored internal data log. Only lines without ";"
		/// that carry an " 18FFCC" frame count. The first DataLogLiveSessionStart (512) such frames
		/// are skipped, and every later frame's data bytes become one row of frames. An exception
		/// while reading ends the read, and the rows read before it are still translated. Any later
		/// exception leaves the method returning whatever the translated table holds.
		/// </summary>
		public DataTable GetInternalDataLog(string SessionDataLog)
		{
			DataTable frames = new DataTable();
			frames.Columns.Add("DL8x4", typeof(string));

			DataTable records = new DataTable();
			records.Columns.Add("DL8x3", typeof(string));

			DataTable translated = new DataTable();

			string s = string.Empty;
			DataRow dr;
			int keptFrames = 0;
			int frameCount = 0;
			try
			{
				using (StreamReader sr = new StreamReader(SessionDataLog))
				{
					while ((s = sr.ReadLine()) != null)
					{
						if (!s.Contains(";"))
						{
							if (s.Contains(" 18FFCC"))
							{
								// frameCount counts every matching frame, including the skipped ones,
								// so frame 513 is the first kept.
								frameCount++; if (frameCount > DataLogLiveSessionStart)
								{
									keptFrames++;
									string container = string.Empty;
									DataRow frameRow = frames.NewRow();
									string[] parts = s.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
									// For this ID the length field sits one token later than for
									// the other 18FFCC frames, so both the length index and the
									// data start shift by one.
									if (s.Contains(" 18FFCC1A "))
									{
										UInt16 length = UInt16.Parse(parts[6]);
										for (int j = 7; j < length + 7; j++) { container += parts[j] + " "; }
									}
									else
									{
										UInt16 length = UInt16.Parse(parts[5]);
										container = string.Empty;
										for (int j = 6; j < length + 6; j++) { container += parts[j] + " "; }
									}
									frameRow[0] = container.Trim();
									frames.Rows.Add(frameRow);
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
				s = string.Empty;
				// Three consecutive frames are joined into one row of records, giving the space-separated
				// byte string TranslateInternalDataLog expects. One or two trailing frames that do
				// not complete a group of three are never added.
				byte frameInRecord = 1;

				foreach (DataRow frame in frames.Rows)
				{
					switch (frameInRecord)
					{
						case 1: s = frame[0].ToString(); frameInRecord++; break;
						case 2: s = s + " " + frame[0].ToString(); frameInRecord++; break;
						default:
							s = s + " " + frame[0].ToString();
							dr = records.NewRow(); dr[0] = s;
							records.Rows.Add(dr);
							frameInRecord = 1; break;
					}
				}
				translated = TranslateInternalDataLog(records);
				if (Utilities.IsSafeDomain())
				{
					string path = SessionDataLog.Replace(".solmedex", ".txt");
					// generate data file log right here
					Data.toCSV(frames, path);
					Data.toCSV(records, path);
				}
			}
			catch
			{
			}
			return translated;
		}

		/// <summary>
		/// Each row of DataLog is a string of hex bytes "XX XX ...". Data(n) starts at character
		/// 3*n. Each field is parsed in its own try, so a short or bad row only leaves the affected
		/// columns unset. b and i keep values between fields, so every parse assigns them before
		/// use.
		/// </summary>
		private DataTable TranslateInternalDataLog(DataTable DataLog)
		{
			DataTable translated = UniversalDataStructure.GetDataTable();

			string s = string.Empty;
			int i = 0;
			byte b = 0x00;
			byte voltageHighBits = 0x00;
			byte currentHighBits = 0;
			double v = 0.00;

			ulong recordNumber = 0;
			byte j = 0x00;
			foreach (DataRow record in DataLog.Rows)
			{
				recordNumber++;
				j++;
				DataRow dr = translated.NewRow();
				dr["Msg_Number"] = recordNumber; // test number = msgNumber
				// Records are DataLogRate (30000) ms apart. Record 2 gives 60000 ms.
				dr["Msg_Milliseconds"] = (double)(recordNumber * DataLogRate);
				try
				{// Data(0) 
					// The first byte holds the two upper bits for each of the next four voltage
					// fields, two bits per field starting at bit 0. voltageHighBits keeps it because b is
					// reused later.
					b = Byte.Parse(record[0].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber); voltageHighBits = b;
				}
				catch { }
				try
				{// Data(0) 
					i = Int32.Parse(record[0].ToString().Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
					int p = voltageHighBits & 0x03;
					// The bit pair maps with its bits swapped: 1 adds 0x200 and 2 adds 0x100. For
					// example, low byte 0x20 with pair 2 gives 288, and 288 * 0.035542 rounds to
					// 10.24 V.
					switch (p)
					{
						case 1: i += 0x200; break;
						case 2: i += 0x100; break;
						case 3: i += 0x300; break;
					}
					v = Math.Round(i * 0.035542, 2);
					dr["Alt_Volt_28"] = v;
				}
				catch { }
				try
				{// Data(1) 
					i = Int32.Parse(record[0].ToString().Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
					int p = (voltageHighBits >> 2) & 0x03;
					switch (p)
					{
						case 1: i += 0x200; break;
						case 2: i += 0x100; break;
						case 3: i += 0x300; break;
					}
					v = Math.Round(i * 0.035542, 2);
					dr["Batt_Volt_28"] = v;
				}
				catch { }
				try
				{// Data(2) 
					i = Int32.Parse(record[0].ToString().Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
					int p = (voltageHighBits >> 4) & 0x03;
					switch (p)
					{
						case 1: i += 0x200; break;
						case 2: i += 0x100; break;
						case 3: i += 0x300; break;
					}
					v = Math.Round(i * 0.035542, 2);
					dr["Set_Point"] = v;
				}
				catch { }
				try
				{// Data(3) 
					i = Int32.Parse(record[0].ToString().Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
					int p = (voltageHighBits >> 6) & 0x03;
					switch (p)
					{
						case 1: i += 0x200; break;
						case 2: i += 0x100; break;
						case 3: i += 0x300; break;
					}
					v = Math.Round(i * 0.035542, 2);
					dr["IGN_Voltage"] = v;
				}
				catch { }
				try
				{// Data(4) 
					// currentHighBits holds the upper-bit pairs for the field coil current. Only bits 2-3
					// are used here.
					b = Byte.Parse(record[0].ToString().Substring(15, 2), System.Globalization.NumberStyles.HexNumber); currentHighBits = b;
				}
				catch { }
				try
				{// Data(4) 
					i = Int32.Parse(record[0].ToString().Substring(18, 2), System.Globalization.NumberStyles.HexNumber);
					int p = (currentHighBits >> 2) & 0x03;
					switch (p)
					{
						case 1: i += 0x200; break;
						case 2: i += 0x100; break;
						case 3: i += 0x300; break;
					}
					v = i;
					dr["Field_Coil_Current"] = v;
				}
				catch { }
				try
				{// Data(5) 
					i = Int32.Parse(record[0].ToString().Substring(21, 2), System.Globalization.NumberStyles.HexNumber);
					v = i * 100;
					dr["Alt_Speed"] = v;
				}
				catch { }
				try
				{// Data(6) 
					b = 0; b = Byte.Parse(record[0].ToString().Substring(24, 2), System.Globalization.NumberStyles.HexNumber);
					dr["Output"] = b;
				}
				catch { }
				try
				{// Data(7) 
					b = 0; b = Byte.Parse(record[0].ToString().Substring(27, 2), System.Globalization.NumberStyles.HexNumber);
					// Scales the byte to a percentage. 128 gives 50.
					v = ((double)b / 256) * 100;
					dr["Output_Limit"] = Math.Round(v, 0); // OK
				}
				catch { }
				try
				{// Data(8) 
					i = Int32.Parse(record[0].ToString().Substring(30, 2), System.Globalization.NumberStyles.HexNumber);
					// 0xFF is treated as no reading, so the temperature columns stay empty.
					// Otherwise the offset is 40, so 0x41 (65) gives 25 C and 77 F.
					if (i < 0xFF)
					{
						i -= 40; dr["Reg_Temp_C"] = i;
						double f = (i * 1.8000) + 32.00; dr["Reg_Temp_F"] = f;
					}
				}
				catch { }
				try
				{// Data(9) 
					i = Int32.Parse(record[0].ToString().Substring(33, 2), System.Globalization.NumberStyles.HexNumber);
					if (i < 0xFF)
					{
						i -= 40; dr["Batt_Temp_C"] = i;
						double f = (i * 1.8000) + 32.00; dr["Batt_Temp_F"] = f;
					}
				}
				catch { }
				try
				{// Data(10) 
					// Writes the Alt_Temp columns, with the same offset and no-reading value as
					// Data(9).
					i = Int32.Parse(record[0].ToString().Substring(36, 2), System.Globalization.NumberStyles.HexNumber);
					if (i < 0xFF)
					{
						i -= 40; dr["Alt_Temp_C"] = i;
						double f = (i * 1.8000) + 32.00; dr["Alt_Temp_F"] = f;
					}
				}
				catch { }
				try
				{// Data(11) 
					b = byte.Parse(record[0].ToString().Substring(39, 2), System.Globalization.NumberStyles.HexNumber);
					if ((b & 0x01) != 0) { dr["Spin"] = 0x01; } else { dr["Spin"] = 0x00; }
					if (((b >> 1) & 0x01) != 0) { dr["Soft_Start"] = 0x01; } else { dr["Soft_Start"] = 0x00; }
					if (((b >> 2) & 0x01) != 0) { dr["OVCO_Latch"] = 0x01; } else { dr["OVCO_Latch"] = 0x00; }
					if (((b >> 3) & 0x01) != 0) { dr["Leader"] = 0x01; } else { dr["Leader"] = 0x00; }
					if (((b >> 4) & 0x01) != 0) { dr["OVCO_Leader"] = 0x01; } else { dr["OVCO_Leader"] = 0x00; }
					if (((b >> 5) & 0x01) != 0) { dr["Warning"] = 0x01; } else { dr["Warning"] = 0x00; }
					if (((b >> 6) & 0x01) != 0) { dr["Field_Coil_Failure"] = 0x01; } else { dr["Field_Coil_Failure"] = 0x00; }
					if (((b >> 7) & 0x01) != 0) { dr["Follower_Comm_Timeout"] = 0x01; } else { dr["Follower_Comm_Timeout"] = 0x00; }
				}
				catch { }
				try
				{// Data(12) 
					b = byte.Parse(record[0].ToString().Substring(42, 2), System.Globalization.NumberStyles.HexNumber);
					if (((b >> 4) & 0x01) != 0) { dr["Set_Point_Request_Timeout"] = 0x01; } else { dr["Set_Point_Request_Timeout"] = 0x00; }
				}
				catch { }
				try
				{// Data(13) 
					b = byte.Parse(record[0].ToString().Substring(45, 2), System.Globalization.NumberStyles.HexNumber);
					if (((b >> 1) & 0x01) != 0) { dr["Parallel_Operation_Not_Working"] = 0x01; } else { dr["Parallel_Operation_Not_Working"] = 0x00; }
					if (((b >> 7) & 0x01) != 0) { dr["Surge_Protection_Not_Working"] = 0x01; } else { dr["Surge_Protection_Not_Working"] = 0x00; }
				}
				catch { }
				try
				{// Data(14)
					// The two-byte value is little-endian. The second byte is put first, so "E8
					// 03" reads as 0x03E8 = 1000, which gives 1.00.
					i = Int32.Parse(record[0].ToString().Substring(51, 2) + record[0].ToString().Substring(48, 2), System.Globalization.NumberStyles.HexNumber);
					v = (double)Math.Round((Decimal)i / 1000, 2);
					dr["Field_Coil_Resistance"] = v;
				}
				catch { }
				try
				{// Data(15) 
					i = Int32.Parse(record[0].ToString().Substring(57, 2) + record[0].ToString().Substring(54, 2), System.Globalization.NumberStyles.HexNumber);
					dr["Fly_Back_Counter"] = i;
				}
				catch { }
				try
				{// Data(16) 
					i = Int32.Parse(record[0].ToString().Substring(63, 2) + record[0].ToString().Substring(60, 2), System.Globalization.NumberStyles.HexNumber);
					dr["Ripple_Counter"] = i;
				}
				catch { }
				try
				{// Data(17) 
					i = Int32.Parse(record[0].ToString().Substring(69, 2) + record[0].ToString().Substring(66, 2), System.Globalization.NumberStyles.HexNumber);
					dr["Batteryless_Mode_Counter"] = i;
				}
				catch { }
				translated.Rows.Add(dr);
			}
			// Columns that no row filled are dropped, so callers must not assume that every
			// UniversalDataStructure column exists.
			ClassDataFile.removeColumnsWithNoData(translated);
			return translated;
		}

		/// <summary>
		/// Only the listed PGNs are decoded. Any other message leaves myDT unchanged.
		/// </summary>
		public void TranslateMessage(J1939Message msg, DataTable myDT)
		{
			switch (msg.PGN)
			{
				case 65237:
					PGN.TranslateFED5(msg, myDT);
					break;
				case 65271:
					PGN.TranslateFEF7(msg, myDT);
					break;
				case 65480:
					PGN.TranslateFFC8(msg, myDT);
					break;
				case 65481:
					PGN.TranslateFFC9(msg, myDT);
					break;
				case 65489:
					PGN.TranslateFFD1(msg, myDT);
					break;
				case 65490:
					PGN.TranslateFFD2(msg, myDT);
					break;
				case 65504:
					PGN.TranslateFFE0(msg, myDT);
					break;
				case 65191:
					PGN.TranslateFEA7v2(msg, myDT); // V02
					break;
			}
		}

		/// <summary>
		/// To columns that match legacy chart naming/units
		/// and default line colors for easier comparison
		/// </summary>
		/// <param name="DataLog"></param>
		/// <returns></returns>
		public DataTable DataTableToLegacyChart(DataTable DataLog)
		{
			// These columns are added to the passed table itself, and the renames below also
			// change the caller's table. Calling this twice on the same table throws on the
			// duplicate column add.
			DataLog.Columns.Add("msgMinutes", typeof(double));
			DataLog.Columns.Add("Alternator_Speed_Scale", typeof(int));
			DataLog.Columns.Add("Battery2_Temperature_C", typeof(int));

			// rename these columns so charting tool renders graphing lines with same
			// colors and styles seen on other "legacy" chart views.
			DataLog.Columns["Alt_Volt_28"].ColumnName = "Alternator_Voltage_28";
			DataLog.Columns["Batt_Volt_28"].ColumnName = "Battery_Voltage_28";
			DataLog.Columns["Output"].ColumnName = "Percent_Field";
			DataLog.Columns["Reg_Temp_C"].ColumnName = "Regulator_Temperature_C";
			DataLog.Columns["Alt_Temp_C"].ColumnName = "Alternator_Temperature_C";
			DataLog.Columns["Batt_Temp_C"].ColumnName = "Battery_Temperature_C";
			foreach (DataRow row in DataLog.Rows)
			{
				// calc minutes column for charting x axis
				row["msgMinutes"] = Double.Parse(row["Msg_Milliseconds"].ToString()) / 60000;
				String speed = row["Alt_Speed"].ToString();
				// Rows with no speed leave Alternator_Speed_Scale empty. 2300 rpm scales to 23,
				// and the int cast truncates any fraction.
				if (!string.IsNullOrEmpty(speed))
				{
					double converted = Double.Parse(speed);
					row["Alternator_Speed_Scale"] = (int)(converted / 100);
				}
			}
			return DataLog;
		}

		/// <summary>
		/// Parses each logged frame line into a J1939Message. Only frames from DeviceAddress are
		/// translated. Only received (Rx) lines without ";" are translated. Any parse error ends reading and
		/// returns the rows gathered so far.
		/// </summary>
		public DataTable TranslateSessionSource(string fileName)
		{
			DataTable _DT = UniversalDataStructure.GetDataTable();

			try
			{
				string s = string.Empty;

				using (StreamReader sr = new StreamReader(fileName))
				{
					while ((s = sr.ReadLine()) != null)
					{
						if (!s.Contains(";"))
						{
							if (s.Contains(" Rx "))
							{
								// A malformed line or a failing translation of one frame is ignored,
								// and reading continues with the next line.
								try
								{
									// An empty separator array makes Split break on whitespace.
									string[] substrings = s.Split(new char[] { }, StringSplitOptions.RemoveEmptyEntries);
									J1939Message myJ1939Message = new J1939Message();
									substrings[0] = substrings[0].TrimEnd(')');
									myJ1939Message.number = Convert.ToUInt32(substrings[0]);
									int indexFoundPeriod = substrings[1].IndexOf('.');
									// The fractional part of the timestamp is dropped, so it parses as
									// a whole uint.
									if (-1 != indexFoundPeriod) { substrings[1] = substrings[1].Substring(0, indexFoundPeriod); }
									myJ1939Message.timeStamp = Convert.ToUInt32(substrings[1]);
									myJ1939Message.ID = Convert.ToUInt32(substrings[4], 16);
									myJ1939Message.dataLength = Convert.ToInt16(substrings[6]);
									for (int i = 0; i < myJ1939Message.dataLength; i++)
									{
										myJ1939Message.DATA[i] = Convert.ToByte(substrings[7 + i], 16);
									}
									if (myJ1939Message.Src == DeviceAddress) { TranslateMessage(myJ1939Message, _DT); }
								}
								catch
								{
								}
							}
						}
					}
				}
			}
			catch
			{
			}
			return _DT;
		}

		/// <summary>
		/// limit DataTable to columns actually seen as customer
		/// would in their DVCI session tool.
		/// </summary>
		/// <param name="myDT"></param>
		/// <returns></returns>
		public DataTable CleanSessionForCustomer(DataTable myDT)
		{
			// Columns are removed from the copy while the loop walks the original's Columns, so
			// removing does not disturb the enumeration. myDT itself stays unchanged.
			DataTable dt = myDT.Copy();
			string[] NameInCsvExportToExcel = listCustomerSessionColumns();
			foreach (DataColumn column in myDT.Columns)
			{
				bool keepContinue = false;
				foreach (string name in NameInCsvExportToExcel)
				{
					if (column.ColumnName == name)
					{ keepContinue = true; }
				}
				if (!keepContinue)
				{
					dt.Columns.Remove(column.ColumnName);
				}
			}
			return dt;
		}

	}
}
