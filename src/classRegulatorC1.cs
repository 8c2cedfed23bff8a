using System;
using System.Linq;
using System.Data;
using System.IO;

namespace TalraLix
{
    /// <summary>
    /// Decodes live status messages from one source address into SessionLog. It also keeps the
    /// latest value of each field in the last_ members.
    /// </summary>
    class ClassRegulatorC1
    {
        public byte SourceID;
        public byte DeviceID;
        public DataTable SessionLog;

        // Instance Variables

        // Date and Time
        public uint last_Message_Number;
        public uint last_Milliseconds;

        // measurements
        public int last_Alternator_Temperature_C = 255;
        public int last_Alternator_Temperature_F = 255;
        public float last_Alternator_Voltage_28 = 255;
        public int last_Battery_Temperature_C = 255;
        public int last_Battery_Temperature_F = 255;
        public float last_Battery_Voltage_28 = 255;
        public int last_Regulator_Temperature_C = 255;
        public int last_Regulator_Temperature_F = 255;
        public ushort last_Alternator_Speed;
        public string last_Battery_Type = "n/a";

        // Flags
        public byte last_Flags = 0xff;
        // Flags - also leds
        public bool last_Alternator_Spinning;
        public bool last_Leader;
        public bool last_Ramp_Up;
        public bool last_OVCO_Latch;
        public bool last_Leader_OVCO_Latch;
        public bool last_Warning_Light;
        public bool last_Leader_Timeout;
        // LEDs
        public string last_LED_Status = "n/a";
        // Percentages
        public byte last_Percent_Output = 0xff;
        // Parameters
        public ushort last_OVCO_Counter;
        public ushort last_Hour_Meter;
        // Settings
        public float last_Set_Point = 0xff;
        // Version Numbers
        public string last_Bootloader_Version = "n/a";
        public string last_Hardware_Version = "n/a";
        public string last_Software_Version = "n/a";

        // Constructors
        public ClassRegulatorC1()
        {
            // The table is created once. Every translate call appends to it and never clears it.
            SessionLog = getDataStructure();
        }

        // Methods
        public DataTable getDataStructure()
        {
            DataTable dtRX = new DataTable();
            dtRX.Columns.Add("Message_Number", typeof(UInt32));
            dtRX.Columns.Add("Time_Stamp", typeof(DateTime));
            dtRX.Columns.Add("Milliseconds", typeof(UInt32));
            dtRX.Columns.Add("Alternator_Speed", typeof(UInt16));
            dtRX.Columns.Add("Alternator_Spinning", typeof(bool));
            dtRX.Columns.Add("Alternator_Temperature_C", typeof(int));
            dtRX.Columns.Add("Alternator_Temperature_F", typeof(int));
            dtRX.Columns.Add("Alternator_Voltage_28", typeof(float));
            dtRX.Columns.Add("Battery_Temperature_C", typeof(int));
            dtRX.Columns.Add("Battery_Temperature_F", typeof(int));
            dtRX.Columns.Add("Battery_Type", typeof(string));
            dtRX.Columns.Add("Battery_Voltage_28", typeof(float));
            dtRX.Columns.Add("Flags", typeof(byte));
            dtRX.Columns.Add("Hour_Meter", typeof(UInt16));
            dtRX.Columns.Add("Leader", typeof(bool));
            dtRX.Columns.Add("Leader_OVCO_Latch", typeof(bool));
            dtRX.Columns.Add("Leader_Timeout", typeof(bool));
            dtRX.Columns.Add("LED_Status", typeof(string));
            dtRX.Columns.Add("OVCO_Counter", typeof(UInt16));
            dtRX.Columns.Add("OVCO_Latch", typeof(bool));
            dtRX.Columns.Add("Percent_Output", typeof(byte));
            dtRX.Columns.Add("Ramp_Up", typeof(bool));
            dtRX.Columns.Add("Regulator_Temperature_C", typeof(int));
            dtRX.Columns.Add("Regulator_Temperature_F", typeof(int));
            dtRX.Columns.Add("Set_Point", typeof(float));
            dtRX.Columns.Add("Software_Version", typeof(string));
            dtRX.Columns.Add("Warning_Light", typeof(bool));
            return dtRX;
        }

        /// <summary>
        /// Only received lines from SourceID are decoded. A malformed line is skipped; an exception
        /// while reading the file ends parsing silently and returns the rows gathered so far.
        /// </summary>
        public DataTable TranslateSessionSource(string fileName)
        {
            try
            {
                // load a string to capture the line from the reader
                string line = string.Empty;

                using (System.IO.StreamReader sr = new StreamReader(fileName))
                {
                    while ((line = sr.ReadLine()) != null)
                    {
                        // scan each line
                        if (!(line.Contains(";"))) // skip the header and comments that start with ";"
                        {
                            if (line.Contains(" Rx ")) // skip transmitted messages such as address claims and requests
                            {
                                // make sure the address property is accessible; as with the peer, otherwise would throw error
                                try
                                {
                                    // load a message object with data line just read
                                    string[] strArray = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                                    J1939Message myMsg = new J1939Message();

                                    // first element strip to next ")"
                                    strArray[0] = strArray[0].TrimEnd(')');
                                    // The first token is the message number, followed by ")".
                                    myMsg.number = (UInt32)Convert.ToUInt32(strArray[0]);

                                    // second element time stamp is sec.microSec; strip the decimal
                                    int aPeriod = strArray[1].IndexOf('.');
                                    // Only whole seconds are kept, so "12.345" becomes 12. This value
                                    // is later stored in the Milliseconds column.
                                    if (-1 != aPeriod)
                                    {
                                        // stayed ony on the seconds part
                                        strArray[1] = strArray[1].Substring(0, aPeriod);
                                    }

                                    myMsg.timeStamp = (UInt32)Convert.ToUInt32(strArray[1]);

                                    // fifth element hex ID
                                    myMsg.ID = (UInt32)Convert.ToUInt32(strArray[4], 16);

                                    // the seventh element has # of data bytes
                                    myMsg.dataLength = (Int16)(Convert.ToInt16(strArray[6]));

                                    // data bytes start with 8th element in the string aray
                                    for (int k = 0; k < myMsg.dataLength; k++)
                                    {
                                        // A data length larger than the DATA buffer or the token count
                                        // throws here, and the line is skipped.
                                        myMsg.DATA[k] = Convert.ToByte(strArray[7 + k], 16);
                                    }
                                    // Filtering by source keeps messages from other nodes on the
                                    // same bus out of this table.
                                    if (myMsg.Src == this.SourceID)
                                    {
                                        TranslateJ1939Message(myMsg, this.SessionLog);
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch
            { }

            return this.SessionLog;
        }

        /// <summary>
        /// Dispatches on PGN. Each handler adds one row that fills only its own columns and leaves
        /// the rest null.
        /// </summary>
        public void TranslateJ1939Message(J1939Message msg, DataTable myDT)
        {
            switch (msg.PGN)
            {
                case 0xFED5: // TT_Alternator_RPM
                    transAlternatorSpeed(msg, myDT);
                    break;
                case 0xFEF7: //TT_Voltage_1
                    transVoltage1(msg, myDT);
                    break;
                case 0xFFC8: //TT_Proprietary_1 0xFFC8
                    transProp1(msg, myDT);
                    break;
                case 0xFFC9: //TT_Proprietary_2 0xFFC9
                    transProp2(msg, myDT);
                    break;
                case 0xFFE0: //TT_Proprietary_6
                    transProp6(msg, myDT);
                    break;
                case 0xFEA7: //TT_Temperature_2
                    transTemperature(msg, myDT);
                    break;
                default:
                    // other packets are not interpreted
                    break;
            }
        }

        private void transAlternatorSpeed(J1939Message msg, DataTable myDT)
        {
            //---------------------------------------------
            //	     ._______Alternator RPM 0:FFFF = 0 to 21,055.875	$ REGULATOR PIN 224
            //	0   J1939 48 bit Hex
            //	0   ppp | r | DP | PF | 0 8 B F0 00 | SRC | 00 0:1 02 03    000	absolute time
            //
            //	0                               00:01 02 03 04 05 06 07
            //	  REGULATOR TRANSMITTED PACKETS 
            //	  ~AB9BA76F,524,~798.00, ~1.005,8,0,B0,00, 06, 6E, 0A, 00, 00, 00, F6
            //	  ~BEBB98AD,525,~798.03, ~0.997,8,0,BF,F0, 00, 1A, B2, 05, FF, FF, FF
            //	  ~AC235DA3,526,~831.00,~33.096,8,0,BF,F0, 00, 1A, B2, 05, BE, 09, 00
            //	0                          00:01 02 03 04 05 06 07
            //	   ROUTER TRANSMITTED PACKETS PAIRS
            //	   ~BEBB98AD,525,~798.03, ~0.997,8,0,BF,F0, 00, 1A, B2, 05, FF, FF, FF
            //	   ~2176B31D,526,~798.00, ~0.708,8,0,F0,17, 80, 00, 00, FF, FF, FF, FF
            //	   ~0ABD929F,527,~798.00, ~1.002,8,0,B0,26, 05, 00, 00, 00, 00, 00, 7B
            //
            //	   ~AC235DA3,526,~831.00,~33.096,8,0,BF,F0, 00, 1A, B2, 05, BE, 09, 00
            //	   ~E14E426F,527,~831.00, ~0.006,8,0,F0,17, 80, 00, 00, FF, FF, FF, FF
            //	   ~A7102CAF,528,~831.00, ~0.005,8,0,B0,26, 05, 00, 00, 00, 00, 00, 7B
            //	--------------------------------------------------------------------------------

            DataRow myRow = myDT.NewRow();
            myRow["Message_Number"] = last_Message_Number = msg.number;
            myRow["Milliseconds"] = last_Milliseconds = msg.timeStamp;

            try
            {
                ushort userInt = Util.J1939_Alternator_RPM(msg.DATA, 0);
                //----------------------
                // never spins at this speed; clip the noise
                if (userInt > 10000) { userInt = 10000; }
                myRow["Alternator_Speed"] = last_Alternator_Speed = userInt;
            }
            catch
            { }

            myDT.Rows.Add(myRow);
        }

        private void transTemperature(J1939Message msg, DataTable myDT)
        {
            //---------------------------------------------
            //	TT_Temperature_2	9:1e 22 07 00 FF FF FF FF		REGULATOR PIN 225
            //	8 D0 FE  BF     reg 8  1 8 0xFF   BDC00004, Temperature - 2, APP 
            //	0 00
            //	1 00
            //	2 00
            //	3 00       = Regulator Temperature         (0 - 250)
            //	4 00       = Alternator Temperature        (0 - 250)
            //	5 FF
            //	6 FF
            //	7 FF
            //	---------------------------------------------
            DataRow myRow = myDT.NewRow();
            myRow["Message_Number"] = last_Message_Number = msg.number;
            myRow["Milliseconds"] = last_Milliseconds = msg.timeStamp;

            try
            {
                myRow["Regulator_Temperature_C"] = last_Regulator_Temperature_C = Util.J1939_8bit_tC (msg.DATA[3]);
                myRow["Regulator_Temperature_F"] = last_Regulator_Temperature_F = Util.CtoF (last_Regulator_Temperature_C);
            }
            catch
            { }

            try
            {
                myRow["Alternator_Temperature_C"] = last_Alternator_Temperature_C = Util.J1939_8bit_tC (msg.DATA[4]);
                myRow["Alternator_Temperature_F"] = last_Alternator_Temperature_F = Util.CtoF (last_Alternator_Temperature_C);
            }
            catch
            { }
            myDT.Rows.Add(myRow);
        }

        private void transVoltage1(J1939Message msg, DataTable myDT)
        {
            //	--------------------------------------------------------------------------------
            //	TT_Voltage_1 0:1f FF 16 FF FF FF 22 00 0C corresponds to PIN 209 - BATTERY_VOLTAGE
            //	TT_Voltage_1 0:1f FF 18 FF FF FF 22 00 C8 corresponds to PIN 209 - BATTERY_VOLTAGE (TEST MEASUREMENT; 10.0 V)
            //	8 one zero zero zero acquired via builder
            //	stop group 1 reg 8   1 8 0x22
            //	0 FF         =                     
            //	1 FF         =                    
            //	2 00         = Alternator Voltage  (01 to E7 = 1.006 to 33.096)   
            //	3 16         = Alternator Voltage  (01 to E7) * this produce a floating decimal which is difficult to reverse
            //	4 FF         
            //	5 FF
            //	6 18         = Battery Voltage     (01 to E7) 
            //	7 22         = Battery Voltage     (01 to C8) = (0.50.96V to 10.0V)
            //	---------------------------------------------

            DataRow myRow = myDT.NewRow();
            myRow["Message_Number"] = last_Message_Number = msg.number;
            myRow["Milliseconds"] = last_Milliseconds = msg.timeStamp;

            float voltLocal = 0;

            try
            {
                voltLocal = Util.J1939_ToVoltage_50mV(msg.DATA, 2);
                // Readings outside 0 to 100 V are discarded. The column is left null and the last_
                // value is kept.
                if (voltLocal >= 0 && voltLocal < 100)
                {
                    myRow["Alternator_Voltage_28"] = last_Alternator_Voltage_28 = voltLocal;
                }
            }
            catch
            { }

            try
            {
                voltLocal = Util.J1939_ToVoltage_50mV(msg.DATA, 6);
                if (voltLocal >= 0 && voltLocal < 100)
                {
                    myRow["Battery_Voltage_28"] = last_Battery_Voltage_28 = voltLocal;
                }
            }
            catch
            { }
            myDT.Rows.Add(myRow);
        }

        private void transProp1(J1939Message msg, DataTable myDT)
        {
            //---------------------------------------------
            //	0 00 21 FF FF 1E FF 02 00 igs       0xFFC8
            //  0 1B 32 FF FF 21 FF 02 03 igs
            //	0 00 21 FF FF 1F FF 01 01 igs switch FF to FF
            //---------------------------------------------

            DataRow myRow = myDT.NewRow();
            myRow["Message_Number"] = last_Message_Number = msg.number;
            myRow["Milliseconds"] = last_Milliseconds = msg.timeStamp;

            ushort userShort;

            try
            {
                userShort = Util.J1939_HourMeter(msg.DATA, 0);
                myRow["Hour_Meter"] = last_Hour_Meter = userShort;
            }
            catch
            { }
            try
            {
                // Any nonzero byte counts as timed out.
                if (msg.DATA[2] == 0) { myRow["Leader_Timeout"] = 0; last_Leader_Timeout = false; }
                else { myRow["Leader_Timeout"] = 1; last_Leader_Timeout = true; }
            }
            catch
            { }
            try
            {
                // Only 0xFC means the light is off. Any other value, including 0xFF, counts as on.
                if (msg.DATA[3] == 0xfc) { myRow["Warning_Light"] = 0; last_Warning_Light = false; }
                else { myRow["Warning_Light"] = 1; last_Warning_Light = true; }
            }
            catch
            { }

            try
            {
                // The raw code is stored in the column. Only last_LED_Status is translated, and
                // unknown codes show "Read Error".
                myRow["LED_Status"] = msg.DATA[4];
                switch (msg.DATA[4])
                {
                    case 0x01:
                        last_LED_Status = "Solid Green";
                        break;
                    case 0x02:
                        last_LED_Status = "Flashing Green";
                        break;
                    case 0x03:
                        last_LED_Status = "Solid Amber";
                        break;
                    case 0x04:
                        last_LED_Status = "Flashing Amber";
                        break;
                    default:
                        last_LED_Status = "Read Error";
                        break;
                }
            }
            catch
            { }

            try
            {
                myRow["OVCO_Counter"] = last_OVCO_Counter = msg.DATA[5];
            } catch
            { }
            try
            {
                myRow["Percent_Output"] = last_Percent_Output = msg.DATA[6];
            } catch
            { }
            try
            {
                myRow["Battery_Temperature_C"] = last_Battery_Temperature_C = Util.J1939_8bit_tC(msg.DATA[7]);
                myRow["Battery_Temperature_F"] = last_Battery_Temperature_F = Util.CtoF(last_Battery_Temperature_C);
            } catch
            { }
            myDT.Rows.Add(myRow);
        }

        private void transProp2(J1939Message msg, DataTable myDT)
        {
            byte userByte;
            //--------------------------
            //--------------------------
            //    0xFFC9
            //  0x49   0x15    0xFF     0xFF     0x13   0xFF     0xFE     0x02   BDC00004, APP, Ch# = 1
            //0 0x4a   0x15    0xfe     0xff     0x04   0x00     0x00     0x10
            //0 0x4a   0x15    0xff     0xff     0x41   0x46     0x30     0x30 	set point 121.5
            //0 0x4a   0x15    0xff     0xff     0x41   0x47     0x30     0x30 	set point 121.5
            //0 0x4a   0x15    0xff     0xff     0x41   0x48     0x30     0x30 	set point 121.5

            //0 0x49   0x15    0xff     0xff     0x13   0xff     0xfc     0x02 	bmac poshv gateway
            //0 0x49   0x15    0xfe     0xff     0x04   0x08     0x20     0x12  	mill net
            //--------------------------
            DataRow myRow = myDT.NewRow();
            myRow["Message_Number"] = last_Message_Number = msg.number;
            myRow["Milliseconds"] = last_Milliseconds = msg.timeStamp;

            try
            {
                float voltLocal;
                voltLocal = Util.J1939_ToVoltage_50mV(msg.DATA, 0);
                if (voltLocal >= 0 && voltLocal < 100)
                {
                    myRow["Set_Point"] = last_Set_Point = voltLocal;
                }
            } catch
            { }
            try
            {
                // The same byte 6 is stored both whole, as Flags, and split into bits below.
                myRow["Flags"] = last_Flags = msg.DATA[6];
            } catch
            { }

            // convert to a byte and mask off the bits to represent the leds
            try
            {
                userByte = msg.DATA[6];
                if ((userByte & 0x01) != 0)
                { myRow["Alternator_Spinning"] = 1; last_Alternator_Spinning = true; }
                else
                { myRow["Alternator_Spinning"] = 0; last_Alternator_Spinning = false; }

                if (((userByte >> 1) & 0x01) != 0)
                { myRow["Ramp_Up"] = 1; last_Ramp_Up = true; }
                else
                { myRow["Ramp_Up"] = 0; last_Ramp_Up = false; }

                if (((userByte >> 2) & 0x01) != 0)
                { myRow["OVCO_Latch"] = 1; last_OVCO_Latch = true; }
                else
                { myRow["OVCO_Latch"] = 0; last_OVCO_Latch = false; }

                if (((userByte >> 3) & 0x01) != 0)
                { myRow["Leader"] = 1; last_Leader = true; }
                else
                { myRow["Leader"] = 0; last_Leader = false; }

                if (((userByte >> 4) & 0x01) != 0)
                { myRow["Leader_OVCO_Latch"] = 1; last_Leader_OVCO_Latch = true; }
                else
                { myRow["Leader_OVCO_Latch"] = 0; last_Leader_OVCO_Latch = false; }
            } catch
            { }

            // battery type
            try
            {
                // The raw code goes into the string column. Only last_Battery_Type holds the
                // readable label, and codes outside 1 to 4 show "Read Error".
                myRow["Battery_Type"] = msg.DATA[7];
                switch (msg.DATA[7])
                {
                    case 1:
                        last_Battery_Type = "[1] 27.5V/8D";
                        break;
                    case 2:
                        last_Battery_Type = "[2] 28.0V/G31";
                        break;
                    case 3:
                        last_Battery_Type = "[3] 28.5V/AGM";
                        break;
                    case 4:
                        last_Battery_Type = "[4] 29.0V";
                        break;
                    default:
                        last_Battery_Type = "Read Error";
                        break;
                }
            } catch
            { }

            myDT.Rows.Add(myRow);
        }

        private void transProp6(J1939Message msg, DataTable myDT)
        {
            //--------------------------
            //  0x4C   0x15    0xFF     0xFB     0x42     0x9D     0x28     0x00   BDC00004, APP, Ch# = 1
            //0 4c   0x15    0xff     0xfb     0x42     0x31     0x28     0x00 	
            //0 4d   0x15    0xff     0xfb     0x42     0x9d     0x28     0x00 	
            //--------------------------
            DataRow myRow = myDT.NewRow();
            myRow["Message_Number"] = last_Message_Number = msg.number;
            myRow["Milliseconds"] = last_Milliseconds = msg.timeStamp;
            // The version is reset first, so a failed decode shows "n/a" instead of a stale value.
            last_Software_Version = "n/a";

            try
            {
                string s = BitConverter.ToString(msg.DATA);
                // BitConverter text is "XX-XX-…" with 3 characters per byte, so index 18 is
                // DATA[6]. Its two hex digits get a dot inserted, so 0x28 gives "2.8".
                myRow["Software_Version"] = last_Software_Version = s.Substring(18, 2).Insert(1, ".");
            }
            catch
            { }

            myDT.Rows.Add(myRow);
        }
    }
}
