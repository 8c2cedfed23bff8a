using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;   // Factory
using System.Windows.Forms;      // TabControl

namespace TalraLix
{
    class ClassN3273
    {
        // Header information
        private byte mJ1939sa;      // The SA is the only identifier for a J1939 bus (2**8)
        private uint mDeviceId = 0;
        // Data Log synchronization properties
        public DataTable mSessionLog;

        public J1939Message mLastMsg;      // Stores the last Rx'd raw message
        public uint mDataLogMsgs = 0;      // Msgs in queue
        public uint mMaxDataLogMsgs = 0;   // Cutoff for data log completion
        public uint mDataLogProgressBar = 0;
        /// <summary>
        /// Counters and progress values used by callers to track data-log progress; nothing in this
        /// class updates them.
        /// </summary>
        public uint mRxTotalMsgs = 0;  // Data from each Rx'd Msg


        public byte J1939sa { get { return mJ1939sa; } }
        public uint DeviceId { get { return mDeviceId; } }


        public int DashboardDisplayRate = 200;                  // Each message is the same as with N3880, for commonality use 200 mSec

        public UInt16 last_Alternator_Speed = 10000;            // 0 - 10,000
        /// <summary>
        /// Starting values of 255 mark a reading not yet received.
        /// </summary>
        public int last_Alternator_Temperature_C = 255;         // Signed Int8 in "C + 50" format. -40 to +210, 
        public int last_Alternator_Temperature_F = 255;         // Signed Int8 in "C + 50" format. -40 to +210, 
        public float last_Alternator_Voltage = 255;             // 0xFF00 = Error Indicator
        public int last_Battery_Temperature_C = 255;            // 0xFF00 = Error Indicator
        public int last_Battery_Temperature_F = 255;            // 0xFF00 = Error Indicator
        public string last_Battery_Type = "n/a";                // 1 - 4, 0 and 5-255 are faults
        public bool last_Alternator_Spinning;                   // Bit 0 - 0 = Stop, 1 = Run
        public float last_Battery_Voltage = 255;                // 0xFF00 = Error Indicator
        public byte last_Fast_Percent_Output = 255;             // 0-100% (0-250), values of 251-255 are faults
        public float last_Fast_Alternator_Voltage;
        public byte last_Fast_Flags = 255;                      // Bit 0:  0 = Stop, 1 = Run Alternator (redundant)
        public byte last_Flags = 255;                           // Bits 0 = Transitioning, 1 = Ramp Up, 2 = Ramp Mode/Lockout?*, 3 = Leader/Follower, 4 = Leader OVCO Latch, 5 = Warning/Sanity Light, 6 = 28 V, 7 = TR1 Compatibility Fault
        public bool last_OVCO_Latch;                            //  OVCO Latch from FF01, Leader OVCO Latch = FF02 Bit 4
        public bool last_Ramp_Up;                               // FF01 = bit 1 (redundant?)
        public bool last_Leader;                                // Bit 2 - 0 = Follower, 1 = Leader
        public bool last_Leader_OVCO_Latch;                     //  Bit 3 - 0 = OVCO Latch Cleared, 1 = OVCO Latch Set
        public bool last_Leader_Timeout;                        //  Bit 4 - 0 = No Timeout, 1 = Timeout (has occurred)
        public bool last_Warning_Light = false;                 //  FF01 Bit 5 - FEF7, partial redundant (CheckEngine has no known equivalent)
        public string last_LED_Status = "n/a";                  //    0 = No LED Status fault
        //    1 = N3273 is not regulating or charging normally
        //    2 = Charging normally on lead-acid battery 
        //    3 = Profile data not programmed.  N3273 will not regulate voltage
        //    4 = Battery temperature sensor fault 
        //    5 = OVCO – premature shutdown limits alternator output 
        //    6 = Alternator field wire open or internal alternator fault
        public byte last_Percent_Output = 255;                  //  OVCO Latch from FF01, Leader OVCO Latch = FF02 Bit 4
        public bool last_26V_Setpoint;                          //  FF01 Bit 6 - 0 = OutputMap(SetPointValue), 1 = OutputMap(SetPoint) (redundant?)
        public float last_Set_Point = 255;                      // 0xFF00 = Error Indicator
        public int last_Regulator_Temperature_C = 255;          // Signed Int8 in "C + 50" format. -40 to +210
        public int last_Regulator_Temperature_F = 255;          // Signed Int8 in "C + 50" format. -40 to +210
        public bool last_Switching_Transistor_Failure;          // FF02 Bit 6, switching transistor fault indicator, will be redundant to Flags ?
        public string last_Hardware_Version = "n/a";            // FFE0 Scaled from file ("12" to "1.2"), OVCO counter share bytes
        public string last_Software_Version = "n/a";            // FFE0 Scaled from file ("2D" to "4.5"), IGBT driver fault share bytes

        //  Create the DataTable for the session
        public ClassN3273(UInt32 deviceId, byte J1939SA)
        {
            mDeviceId = deviceId;
            mJ1939sa = J1939SA;

            mLastMsg = new J1939Message();

            // The session table is built once per instance and rows accumulate in it for the whole
            // session.
            mSessionLog = getDataStructure();

        } // end ClassN3273


        /**************************************************************************
            *  Format the data capture table to be a copy of Customer Session Log
            ***************************************************************************/
        public DataTable getDataStructure()
        {
            // DataTable Columns
            DataTable myDT = new DataTable
            {
                Columns =
                {
                    { "Message_Number", typeof(UInt32) },                    //  0 -- uint32_t integer type for N2020, search "456 5%" for overrun reference
                    { "Message_Milliseconds", typeof(UInt32) },              //  1 
                    { "Alternator_Speed", typeof(UInt16)},                   //  2
                    { "Alternator_Spinning", typeof(Boolean)},               //  3
                    { "Alternator_Temperature_C", typeof(int)},              //  4
                    { "Alternator_Temperature_F", typeof(int)},              //  5
                    { "Alternator_Voltage", typeof(float)},                  //  6
                    { "Battery_Temperature_C", typeof(int)},                 //  7
                    { "Battery_Temperature_F", typeof(int)},                 //  8
                    { "Battery_Type", typeof(string)},                       //  9
                    { "Battery_Voltage", typeof(float)},                     //  10
                    { "Fast_Percent_Output", typeof(byte) },                 //  11
                    { "Fast_Alternator_Voltage", typeof(float)},             //  12
                    { "Fast_Flags", typeof(byte) },                          //  13
                    // 0xFEF7
                    { "Flags", typeof(byte) },                               //  14
                    { "Hour_Meter", typeof(UInt16)},                         //  15
                    { "Leader", typeof(Boolean)},                            //  16
                    { "Leader_OVCO_Latch", typeof(Boolean)},                 //  17
                    { "Leader_Timeout", typeof(Boolean)},                    //  18
                    { "LED_Status", typeof(string)},                         //  19
                    { "OVCO_Counter", typeof(UInt16)},                       //  20
                    { "OVCO_Latch", typeof(Boolean)},                        //  21
                    { "Percent_Output", typeof(byte) },                      //  22
                    { "Ramp_Up", typeof(Boolean)},                           //  23
                    { "Regulator_Temperature_C", typeof(int)},               //  24
                    { "Regulator_Temperature_F", typeof(int)},               //  25
                    { "Set_Point", typeof(float)},                           //  26
                    { "26V_Setpoint", typeof(Boolean)},                      //  27
                    { "Software_Version", typeof(string)},                   //  28
                    { "Switching_Transistor_Failure", typeof(Boolean) },     //  29
                    { "Warning_Light", typeof(Boolean) },                    //  30
                    { "Hardware_Version", typeof(string)},                   //  31

            }
            }; // end myDT

            return myDT;
        } // end getDataStructure()




        /********************************
         * getLeaderFilterIDs()
         *********************************/
        public UInt32[] getLeaderFilterIDs()
        {
            // Each identifier has this unit's source address in its low byte, so filters follow
            // whatever address the constructor was given.
            UInt32[] IDs = {
                0x1CFEA700u | mJ1939sa,
                0x18FED500u | mJ1939sa,
                0x18FEF700u | mJ1939sa,
                0x18FFC800u | mJ1939sa,
                0x18FFC900u | mJ1939sa,
                0x18FFCC00u | mJ1939sa,
                0x18FFD100u | mJ1939sa,
                0x18FFD200u | mJ1939sa,
                0x18FFE000u | mJ1939sa
            };

            return IDs;
        } // end getLeaderFilterIDs()



        /********************************
         * getFollowerFilterIDs()
         *********************************/
        public UInt32[] getFollowerFilterIDs()
        {
            // Follower filters carry a fixed source address 0x2B, not the instance's address.
            UInt32[] IDs = {
                0x1CFEA72B,
                0x18FED52B,
                0x18FEF72B,
                0x18FFC82B,
                0x18FFC92B,
                0x18FFCC2B,
                0x18FFD12B,
                0x18FFD22B,
                0x18FFE02B
            };

            return IDs;
        } // end getFollowerFilterIDs()



        /*********************************
        * Derive values for all mEng members from the J1939 message data and message type (PGN)
        * Stores converted values in last_Ng members, and optionally copies row from last_Ng members and object mLastMsg 
        * as row in DT, which can be plotted if needed
        *********************************/
        public bool TranslateJ1939Message(J1939Message msg)
        {
            // Every case adds one row to mSessionLog except FFCC, which does nothing; the method
            // returns true whatever the PGN.
            switch (msg.PGN)
            {
                case 0x00FFD1:   // FFD1 (FFDx Alternator Command Setpoint + quick update values
                case 0x00FFD2:   // FFD2 
                    transFFDx(msg);
                    break;
                case 0x00FEF7:   // FEF7
                    transFEF7(msg);
                    break;
                case 0x00FFC8:   // FFC8
                    transFFC8(msg);
                    break;
                case 0x00FFC9:   // FFC9
                    transFFC9(msg);
                    break;
                case 0x00FFE0:   //  FFE0
                    transFFE0(msg);
                    break;
                case 0x00FEA7:   // FEA7
                    transFEA7(msg);
                    break;
                case 0x00FED5:   // FED5
                    transFED5(msg);
                    break;
                case 0x00FFCC:  // FFCC
                    transFFCC(msg);
                    break;
            }
            // Unknown PGNs still return true, so the result does not indicate that a message was
            // used.
            return true;
        } // end  TranslateJ1939Message(J1939Message msg)




        /***********************
         * Set FFD1 and FFD2 -- quick update versions of FFC8 and FFC9, essentially a subset
         ***********************/
        private void transFFDx(J1939Message msg)
        {
            DataRow myRow = mSessionLog.NewRow();

            // Temporary value scratchpad, used several times each message
            float tempPHY;

            myRow["Message_Number"] = msg.number;
            myRow["Message_Milliseconds"] = msg.Milliseconds;


            // FFDx Percent Output -- FFCC extended to include output value, early indicator of leader fault
            try
            {
                // A raw byte, 0 to 250 for 0 to 100 percent per the field note; it is stored
                // unscaled.
                myRow["Fast_Percent_Output"] = last_Fast_Percent_Output = msg.DATA[0];   // 0 - 250
            }
            catch { }

            // FFDx Leader Voltage*10 --  FFDx Bytes 2+3 (Aliased to leader Battery Voltage, not Alternator Voltage) 
            try
            {
                tempPHY = Util.J1939_ToVoltage_50mV(msg.DATA, 1);

                // Readings outside 0 to under 100 V are not stored and the previous last_ value
                // stays.
                if (tempPHY >= 0 && tempPHY < 100)
                {
                    myRow["Fast_Alternator_Voltage"] = last_Fast_Alternator_Voltage = tempPHY;
                }
                else { /* Fault */ }
            }
            catch { }   // Leave Battery Voltage N/A


            // FFDx Flag Byte -- FFCC includes Transitioning but not Solenoid value, Early indicator
            try
            {
                myRow["Fast_Flags"] = last_Fast_Flags = msg.DATA[3];
            }
            catch { }

            // FFDx Battery Voltage*10 -- FFDx Bytes 7+8 (Aliased to leader Battery Voltage, not Alternator Voltage) 
            try
            {
                tempPHY = Util.J1939_ToVoltage_50mV(msg.DATA, 6);

                if (tempPHY >= 0 && tempPHY < 100)
                {
                    // "Fast_Battery_Voltage" is not a column of getDataStructure, so this
                    // assignment throws and the catch leaves last_Battery_Voltage unset for this
                    // message.
                    myRow["Fast_Battery_Voltage"] = last_Battery_Voltage = tempPHY;
                }
                else { /* Fault */ }
            }
            catch { }


            mSessionLog.Rows.Add(myRow);

        } // end transFFDx()



        /***********************
         * Set FEA7 100 MSec -- Alternator and Regulator Temp
         ***********************/
        private void transFEA7(J1939Message msg)
        {
            // FEA7 Source Proprietary output has FC = 252, ObjectID 241 from service port on this last run
            DataRow myRow = mSessionLog.NewRow();
            myRow["Message_Number"] = msg.number;
            myRow["Message_Milliseconds"] = msg.Milliseconds;

            // Regulator Temperature -- FEA7 Source
            try
            {
                // One temperature byte with a 40 offset, e.g. raw 65 gives 25 C.
                last_Regulator_Temperature_C = Util.J1939_8bit_tC(msg.DATA[3]); //  minus 40
                last_Regulator_Temperature_F = Util.CtoF(last_Regulator_Temperature_C);
                myRow["Regulator_Temperature_C"] = last_Regulator_Temperature_C;
                myRow["Regulator_Temperature_F"] = last_Regulator_Temperature_F;
            }
            catch { }  // silent fail

            // Alternator Temperature -- FEA7 Source
            try
            {
                last_Alternator_Temperature_C = Util.J1939_16bit_Prop_tC(msg.DATA, 4);
                last_Alternator_Temperature_F = Util.CtoF(last_Alternator_Temperature_C);
                myRow["Alternator_Temperature_C"] = last_Alternator_Temperature_C;
                myRow["Alternator_Temperature_F"] = last_Alternator_Temperature_F;
            }
            catch { }  // silent fail

            mSessionLog.Rows.Add(myRow);

        } // end transFEA7()


        /***********************
         * Set FED5 100 MSec -- Alternator Speed
         ***********************/
        private void transFED5(J1939Message msg)
        {
            // FED5 Source Proprietary Rate is 100 mSec
            DataRow myRow = mSessionLog.NewRow();
            myRow["Message_Number"] = msg.number;
            myRow["Message_Milliseconds"] = msg.Milliseconds;

            // Alternator RPM
            try
            {
                UInt16 RPM = Util.J1939_Alternator_RPM(msg.DATA, 0);
                // Speeds above 10000 are clamped so the stored value never exceeds the gauge
                // range.
                if (RPM > 10000) { RPM = 10000; }
                myRow["Alternator_Speed"] = last_Alternator_Speed = RPM;
            }
            catch { }

            mSessionLog.Rows.Add(myRow);

        } // end transFED5()



        /***********************
         * Set FEF7 100 mSec
         ***********************/
        private void transFEF7(J1939Message msg)
        {
            // FEF7 Source sets to 3273+OBJECT_ID*4 (247 at 0x10BA33D#* HEX, dec 2476406589)
            DataRow myRow = mSessionLog.NewRow();
            myRow["Message_Number"] = msg.number;
            myRow["Message_Milliseconds"] = msg.Milliseconds;

            // Reset last_values
            last_Alternator_Voltage = 255;
            // Both voltages are reset first so a rejected or failed reading leaves 255 as the
            // unavailable marker.
            last_Battery_Voltage = 255;

            float tempPHY;  // Scratch for calculations

            // Alternator Voltage*10 -- IGB output voltage, tracks Battery Voltage until voltage limit is saturated
            // FEF7 Source stuck on 3273+OBJECT_ID*4 value at 0x10BA33Dx HEX) 
            try
            {
                // Bytes at indexes 2 and 3 give the alternator voltage; 6 and 7 give the battery
                // voltage.
                tempPHY = Util.J1939_ToVoltage_50mV(msg.DATA, 2);
                if (tempPHY >= 0 && tempPHY < 100)
                {
                    myRow["Alternator_Voltage"] = last_Alternator_Voltage = tempPHY;
                }
                else { /* Fault */ }
            }
            catch { } // silent fail

            // Battery Voltage*10 -- FEF7 Bytes 7+8 = FFC9 Bytes 2+3
            try
            {
                tempPHY = Util.J1939_ToVoltage_50mV(msg.DATA, 6);
                if (tempPHY >= 0 && tempPHY < 100)
                {
                    myRow["Battery_Voltage"] = last_Battery_Voltage = tempPHY;
                }
                else { /* Fault */ }
            }
            catch { }   // Leave Battery Voltage N/A

            mSessionLog.Rows.Add(myRow);

        } // end transFEF7()



        /***********************
         * Set FFC8
         ***********************/
        private void transFFC8 (J1939Message msg)
        {
            // FFC8 Source sets to 3273+OBJECT_ID*4 (247 at 0x10BA33D#* HEX, dec 2476406589)
            DataRow myRow = mSessionLog.NewRow();
            myRow["Message_Number"] = msg.number;
            myRow["Message_Milliseconds"] = msg.Milliseconds;

            // Reset last_values
            last_Leader_Timeout = true;
            // Timeout and warning start as set, so a failed read reports the fault state rather
            // than clearing it.
            last_Warning_Light = true;
            last_LED_Status = "n/a";


            // Leader Timeout Status Flag -- FFCC Bytes 2
            try
            {
                // Any nonzero byte 2 counts as a timeout.
                if (msg.DATA[2] == 0x00)
                {
                    myRow["Leader_Timeout"] = 0; last_Leader_Timeout = false;
                }
                else
                {
                    myRow["Leader_Timeout"] = 1; last_Leader_Timeout = true;
                }
            }
            catch { }

            // Warning Light Status -- FFCC Bytes 3
            try
            {
                // Only exactly 0xFC means the warning light is off; every other value, including
                // 0xFF, counts as on.
                if (msg.DATA[3] == 0xFC)
                {
                    myRow["Warning_Light"] = 0;
                    last_Warning_Light = false;
                }
                else
                {
                    myRow["Warning_Light"] = 1;
                    last_Warning_Light = true;
                }
            }
            catch { }


            // LED Status -- FEA7 Byte 1 has a duplicate
            try
            {
                myRow["LED_Status"] = msg.DATA[4];
                switch (msg.DATA[4])
                {
                    case 1: last_LED_Status = "Solid Green"; break;
                    case 2: last_LED_Status = "Flashing Green"; break;
                    case 3: last_LED_Status = "Solid Amber"; break;
                    case 4: last_LED_Status = "Flashing Amber"; break;
                    // Any code outside 1 to 4 is shown as a read error; the raw code is still
                    // stored.
                    default: last_LED_Status = "Read Error"; break;
                }
            }
            catch { }

            // Percent Output 0 - 250 -- FFDx DATA[0]
            try
            {
                // Percent output is byte 6 of this message.
                myRow["Percent_Output"] = last_Percent_Output = msg.DATA[6];
            }
            catch { }

            // Battery Temp -- OVCO Counter share bytes
            try
            {
                last_Battery_Temperature_C = Util.J1939_8bit_tC(msg.DATA[7]);
                last_Battery_Temperature_F = Util.CtoF(last_Battery_Temperature_C);
                myRow["Battery_Temperature_C"] = last_Battery_Temperature_C;
                myRow["Battery_Temperature_F"] = last_Battery_Temperature_F;
            }
            catch { }

            mSessionLog.Rows.Add(myRow);

        } // end transFFC8()


        /***********************
         * Set FFC9
         ***********************/
        private void transFFC9 (J1939Message msg)
        {
            // FFC9 Source sets to 3273+OBJECT_ID*4 (247 at 0x10BA33D#* HEX, dec 2476406589)
            DataRow myRow = mSessionLog.NewRow();
            myRow["Message_Number"] = msg.number;
            myRow["Message_Milliseconds"] = msg.Milliseconds;

            // Reset last_values
            last_Set_Point = 255;       // disconnect state
            // The latches start set so a failed flag parse leaves them in the latched state.
            last_OVCO_Latch = true;     // safe state
            last_Leader_OVCO_Latch = true;   // safe state
            last_Battery_Type = "n/a";  // disconnect Battery State

            // Voltage Setpoint -- FFCC Bytes 0+1
            try
            {
                float VoltageSetpoint = Util.J1939_ToVoltage_50mV(msg.DATA, 0);
                if (VoltageSetpoint >= 0 && VoltageSetpoint < 100)
                {
                    myRow["Set_Point"] = last_Set_Point = VoltageSetpoint;
                }
                else { /* Fault */ }
            }
            catch { } // silent fail


            // Status Flag Bits 0 - 6 -- FFCC Byte 6
            try
            {
                // Alternator State -- Bit 0 - 0 = Stop, 1 = Run -- FFDx Fast Flags Byte 3
                if ((msg.DATA[6] & (0x01)) == 0) { myRow["Alternator_Spinning"] = 0; last_Alternator_Spinning = false; }
                else { myRow["Alternator_Spinning"] = 1; last_Alternator_Spinning = true; }

                // Ramp Up -- FFC9 bit 1, FFCC Bit 1  (redundant to FFC9?)
                if ((msg.DATA[6] & (0x02)) == 0) { myRow["Ramp_Up"] = 0; last_Ramp_Up = false; }
                else { myRow["Ramp_Up"] = 1; last_Ramp_Up = true; }

                // Leader/Follower Status -- FFC9 Bit 3
                if ((msg.DATA[6] & (0x08)) == 0) { myRow["Leader"] = 0; last_Leader = false; }
                else { myRow["Leader"] = 1; last_Leader = true; }

                // Leader OVCO Latch Status -- FFC9 Bit 4 -- FFDx Fast Flags Byte 4
                if ((msg.DATA[6] & (0x10)) == 0) { myRow["Leader_OVCO_Latch"] = 0; last_Leader_OVCO_Latch = false; }
                else { myRow["Leader_OVCO_Latch"] = 1; last_Leader_OVCO_Latch = true; }

                // Warning/Sanity Light -- FFC9 Bit 5 -- FFDx Fast Flags Byte 5
                if ((msg.DATA[6] & (0x20)) == 0) { myRow["Warning_Light"] = 0; last_Warning_Light = false; }
                else { myRow["Warning_Light"] = 1; last_Warning_Light = true; }

                // 28 V Setpoint Selected / Temp Compensated Selected -- FFDx Fast Flags Byte 6
                if ((msg.DATA[6] & (0x40)) == 0) { myRow["26V_Setpoint"] = 0; last_26V_Setpoint = false; }
                else { myRow["26V_Setpoint"] = 1; last_26V_Setpoint = true; }

                // Switching Transistor Failure -- FFC9 Bit 7 -- FFDx Fast Flags Byte 7
                if ((msg.DATA[6] & (0x80)) == 0) { myRow["Switching_Transistor_Failure"] = 0; last_Switching_Transistor_Failure = false; }
                else { myRow["Switching_Transistor_Failure"] = 1; last_Switching_Transistor_Failure = true; }
            }

            catch { }   // Leave Flags with last_Flags values

            // Battery Type -- FFCC Byte 7, 0 - 5 (serial stream against manual?)
            try
            {
                // The raw byte is stored as text in the string column; only codes 1 to 4 are valid
                // types.
                myRow["Battery_Type"] = msg.DATA[7];
                switch (msg.DATA[7])
                {
                    case 1: last_Battery_Type = "1"; break;
                    case 2: last_Battery_Type = "2"; break;
                    case 3: last_Battery_Type = "3"; break;
                    case 4: last_Battery_Type = "4"; break;
                    default: last_Battery_Type = "Invalid Type"; break; // Errors
                }
            }
            catch { }   // silent fail 

            mSessionLog.Rows.Add(myRow);

        } // end transFFC9()



        /***********************
         * Set FFE0 (N3273+SA or 8x39+SA, 0x08C05Exx)
         ***********************/
        private void transFFE0(J1939Message msg)
        {
            DataRow myRow = mSessionLog.NewRow();
            myRow["Message_Number"] = msg.number;
            myRow["Message_Milliseconds"] = msg.Milliseconds;

            // Hardware and Software Version
            try
            {
                // Offset 6 in the dashed hex string is the byte at index 2, and offset 18 is index
                // 6.
                string hexDataString = BitConverter.ToString(msg.DATA);
                myRow["Hardware_Version"] = last_Hardware_Version = hexDataString.Substring(6, 2).Insert(1, ".");  // D
                myRow["Software_Version"] = last_Software_Version = hexDataString.Substring(18, 2).Insert(1, ".");//D
            }
            catch { }  // silent fail

            mSessionLog.Rows.Add(myRow);

        } // end transFFE0()



        /***********************
         * Set FFCC
         ***********************/
        private void transFFCC(J1939Message msg)
        {
            // Hardware Version is not confirmed, do nothing
        } // end transFFCC()


    } // end ClassN3273
} // end namespace
