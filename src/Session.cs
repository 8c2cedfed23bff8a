/*
 * Keeps the state of one CAN monitoring session and turns each received J1939 message into display
 * strings and numbers. A caller fills the lastMSG fields with one message and then calls
 * translateMessage. That method picks a decoder by source address and registered regulator IDs,
 * copies the returned key/value pairs into named string fields, and passes chart tables to the
 * translators. Values persist across calls, so each field holds the latest reading for its key and
 * starts at "n/a" or zero. createDataFileName and getSOLMEDEXInfo build the session's data file
 * name and an about text.
 */
using Peak.Can.Basic;

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TalraLix {
    class Session {
        /// <summary>
        /// Only set by the Session(DataLog) constructor; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        public DataLog mDataLog;

        // Last Message
        public uint lastMSGCount;
        /// <summary>
        /// These fields describe the single most recent message. translateMessage reads the source
        /// address, PGN, hex text, time and count for the decoded devices, and lastMSGData for the
        /// raw battery-pack frames. All of them must be set for the same message before each call.
        /// </summary>
        public uint lastMSGTimeStamp;
        public uint lastMSGTime;
        public byte lastMSGSourceAddress;
        public byte lastMSGDestinationAddress;
        public byte lastMSGPriority;
        public UInt16 lastMSGBus;
        public uint lastMSGPGN;
        public uint lastMSGID;
        public Int16 lastMSGDataLength;
        /// <summary>
        /// Raw payload bytes. convertMessage copies lastMSGDataLength of them, and the 243–246
        /// branch reads fixed offsets 0, 2, 5 and 6; a read at any offset that throws falls back to
        /// zero.
        /// </summary>
        public byte[] lastMSGData;
        /// <summary>
        /// Hex text of the payload, the form the Translate and ClassC2002 decoders receive.
        /// </summary>
        public string lastMSGhex;


        public J1939Message mLastMsg;
        /// <summary>
        /// Receives the error entry when createDataFileName fails.
        /// </summary>
        public ErrorLog mErrorLog = new ErrorLog();

        /// <summary>
        /// Result of the last leader-side decode (sources 26 and 48, or 30 with leader ID 54). Each
        /// such call replaces it rather than merging, while the named fields below accumulate.
        /// </summary>
        public Dictionary<int, string> translatedMSGData = new Dictionary<int, string>();
        /// <summary>
        /// The same for the follower sources 43 and 49.
        /// </summary>
        public Dictionary<int, string> translatedMSGDataFollower = new Dictionary<int, string>();

        /// <summary>
        /// Built in Initialize. myChartData goes to the leader-side and address-30 decoders, and
        /// myChartData2 to the follower decoder.
        /// </summary>
        public DataTable myChartData;
        public DataTable myChartData2;
        public DataTable myUniversalData;

        public UserInfo userInfo = new UserInfo();
        public J1939Message lastJ1939Msg = new J1939Message();

        /// <summary>
        /// Leader values as strings, set in translateMessage by the integer codes the translator
        /// returns. Each keeps "n/a" until its code first arrives, then keeps the latest value even
        /// when later messages omit that code.
        /// </summary>
        public String Alternator_Speed = "n/a";
        public String Alternator_Temperature_C = "n/a";
        public String Alternator_Temperature_F = "n/a";
        public String Alternator_Voltage_28 = "n/a";
        public String Alternator_Voltage_14 = "n/a";

        public String Battery_Temperature_C = "n/a";
        public String Battery_Temperature_F = "n/a";
        public String Battery2_Temperature_C = "n/a";
        public String Battery2_Temperature_F = "n/a";

        public String Battery_Type = "n/a";
        public String Battery_Voltage_28 = "n/a";
        public String Battery_Voltage_14 = "n/a";

        public String Charge_Indicator = "n/a";
        public String Charging_Stage = "n/a";

        public String Device_ID = "n/a";
        public String Device_Name = "n/a";

        /// <summary>
        /// Filled from codes 15 and 16 only by the address-30 branch, so that device's ID and name
        /// do not overwrite Device_ID and Device_Name.
        /// </summary>
        public String Device_1E_ID = "n/a";
        public String Device_1E_Name = "n/a";

        public String Device_Temperature_C = "n/a";
        public String Device_Temperature_F = "n/a";

        public String Hour_Meter = "n/a";
        public String Leader_Timeout = "n/a";
        public String LED_Status = "n/a";
        public String Percent_Field = "n/a";
        public String OVCO_Counter = "n/a";
        public String OVCO_Latch = "n/a";
        public String Ramp = "n/a";
        public String Regulator_Temperature_C = "n/a";
        public String Regulator_Temperature_F = "n/a";
        public String Set_Point = "n/a";
        public String Set_Point_Battery_C = "n/a";
        public String Set_Point_Battery_F = "n/a";
        public String Software_Version = "n/a";
        public String BootLoader_Version = "n/a";
        public String Spin = "n/a";
        public String Warning_Light = "n/a";

        /// <summary>
        /// Follower counterparts, written only for source addresses 43 and 49, using the same codes
        /// as the leader fields.
        /// </summary>
        public String Alternator_Speed_2 = "n/a";
        public String Alternator_Temperature_C_2 = "n/a";
        public String Alternator_Temperature_F_2 = "n/a";
        public String Alternator_Voltage_28_2 = "n/a";
        public String Alternator_Voltage_14_2 = "n/a";

        public String Battery_Temperature_C_2 = "n/a";
        public String Battery_Temperature_F_2 = "n/a";
        public String Battery2_Temperature_C_2 = "n/a";
        public String Battery2_Temperature_F_2 = "n/a";

        public String Battery_Type_2 = "n/a";
        public String Battery_Voltage_28_2 = "n/a";
        public String Battery_Voltage_14_2 = "n/a";

        public String Charge_Indicator_2 = "n/a";
        public String Charging_Stage_2 = "n/a";

        public String Device_ID_2 = "n/a";
        public String Device_Name_2 = "n/a";
        /// <summary>
        /// Written by code 42 in the 26/48 leader branch; the follower branch never sets it.
        /// </summary>
        public String Fieldcoil_Fault = "n/a";

        public String Hour_Meter_2 = "n/a";
        public String Leader_Timeout_2 = "n/a";
        public String LED_Status_2 = "n/a";
        public String Percent_Field_2 = "n/a";
        public String OVCO_Counter_2 = "n/a";
        public String OVCO_Latch_2 = "n/a";
        public String Ramp_2 = "n/a";
        public String Regulator_Temperature_C_2 = "n/a";
        public String Regulator_Temperature_F_2 = "n/a";
        public String Set_Point_2 = "n/a";
        public String Set_Point_Battery_C_2 = "n/a";
        public String Set_Point_Battery_F_2 = "n/a";
        public String Software_Version_2 = "n/a";
        public String Spin_2 = "n/a";
        public String Warning_Light_2 = "n/a";
        /// <summary>
        /// Starts as "FF" rather than "n/a" and is replaced by code 38 from the 26/48 branch.
        /// </summary>
        public String Hour_Meter_Format = "FF";

        /// <summary>
        /// Battery_Current_28 and Battery_Current_14 (codes 47 and 48) are set only by the
        /// address-30 branch. The other fields here that translateMessage sets come from the 26/48
        /// branch.
        /// </summary>
        public String Alternator_Current = "n/a";
        public String Battery_Location = "n/a";
        public String Flags_2 = "n/a";
        public String Flags_3 = "n/a";
        public String Battery_Current_28 = "n/a";
        public String Battery_Current_14 = "n/a";
        public String LED_Status_28 = "n/a";
        public String LED_Status_14 = "n/a";
        public String Comp_Voltage = "n/a";
        public String Hardware_Version = "n/a";
        public String Operation_Status = "n/a";
        public String Sense_Voltage = "n/a";
        public String Surge_Suppresion = "n/a";
        public String Set_Point_14 = "n/a";

        /// <summary>
        /// Holds 32 entries, all null until assigned.
        /// </summary>
        public String[] C2002_Flags = new String[32];

        // Variables for 2005
        public float C2005A_Pack_Low_Voltage;
        /// <summary>
        /// Battery pack readings for source addresses 243, 244, 245 and 246 (packs A to D), decoded
        /// straight from lastMSGData. They start at zero, and a failed conversion also stores zero.
        /// </summary>
        public float C2005A_Pack_High_Voltage;
        public int C2005A_Pack_Current;
        public int C2005A_Pack_Temperature_C;

        public float C2005B_Pack_Low_Voltage;
        public float C2005B_Pack_High_Voltage;
        public int C2005B_Pack_Current;
        public int C2005B_Pack_Temperature_C;

        public float C2005C_Pack_Low_Voltage;
        public float C2005C_Pack_High_Voltage;
        public int C2005C_Pack_Current;
        public int C2005C_Pack_Temperature_C;

        public float C2005D_Pack_Low_Voltage;
        public float C2005D_Pack_High_Voltage;
        public int C2005D_Pack_Current;
        public int C2005D_Pack_Temperature_C;

        /// <summary>
        /// Both constructors build the tables before anything else, so the tables are assigned
        /// before any other member can run.
        /// </summary>
        public Session() { Initialize(); }
        public Session(DataLog dlog) { Initialize(); this.mDataLog = dlog; }
        private void Initialize() {
            // Leader and follower each get their own table, so their chart data stays apart.
            this.myChartData = Utilities.getJ1939DataTable();
            this.myChartData2 = Utilities.getJ1939DataTable();
            this.myUniversalData = UniversalDataStructure.GetDataTable();
        }

        /// <summary>
        /// Decodes the message currently held in the lastMSG fields. The branch is chosen by source
        /// address: 26/48 leader, 43/49 follower, 30 with leader ID 54, and 243–246 battery packs;
        /// any other address changes nothing. The outer catch swallows every exception, so a
        /// decoder that throws leaves the named fields as earlier messages set them.
        /// </summary>
        public void translateMessage() {
            try {
                if (lastMSGSourceAddress == 26 || lastMSGSourceAddress == 48) {

                    // For leader ID 22, the decoder ID depends on Software_Version, which code 35
                    // fills from an earlier message. TryParse always overwrites tValue and writes
                    // 0 when parsing fails. So while the version is still "n/a", tValue is 0 and
                    // decoder 1 is used. "3.1" also selects 1, while "3.2" or higher passes 22
                    // through.
                    if (userInfo.mRegLeaderID == 22) {
                        double tValue = 0.5;
                        double.TryParse(Software_Version, out tValue);
                        if (tValue < 3.2) {
                            translatedMSGData = Translate.translateMessage(lastMSGPGN, 1, lastMSGhex, lastMSGTime, lastMSGCount, myChartData);
                        }
                        else
                        {
                            translatedMSGData = Translate.translateMessage(lastMSGPGN, this.userInfo.mRegLeaderID, lastMSGhex, lastMSGTime, lastMSGCount, myChartData);
                        }
                    } else if (userInfo.mRegLeaderID == 63) {
                        // For leader ID 63 the same parse applies: "n/a" gives 0, and any version
                        // up to 1 (for example "1.0") selects decoder 6310, while "1.1" passes 63.
                        double tValue = 0.00;
                        double.TryParse(Software_Version, out tValue);
                        if (tValue <= 1) {
                            translatedMSGData = Translate.translateMessage(lastMSGPGN, 6310, lastMSGhex, lastMSGTime, lastMSGCount, myChartData);
                        } else {
                            translatedMSGData = Translate.translateMessage(lastMSGPGN, this.userInfo.mRegLeaderID, lastMSGhex, lastMSGTime, lastMSGCount, myChartData);
                        }                        
                    } else {
                        translatedMSGData = Translate.translateMessage(lastMSGPGN, this.userInfo.mRegLeaderID, lastMSGhex, lastMSGTime, lastMSGCount, myChartData);
                    }                    

                    // Codes not listed are ignored, and a field is overwritten only when its code
                    // appears in this message. Readings carried by different PGNs therefore build
                    // up across calls.
                    foreach (KeyValuePair<int, string> datum in translatedMSGData) {
                        switch (datum.Key) {
                            case 1:
                                Alternator_Speed = datum.Value;
                                break;
                            case 40:
                                Alternator_Current = datum.Value;
                                break;
                            case 3:
                                Alternator_Temperature_C = datum.Value;
                                break;
                            case 4:
                                Alternator_Temperature_F = datum.Value;
                                break;
                            case 5:
                                Alternator_Voltage_28 = datum.Value;
                                break;
                            case 6:
                                Alternator_Voltage_14 = datum.Value;
                                break;
                            case 7:
                                Battery_Temperature_C = datum.Value;
                                break;
                            case 8:
                                Battery_Temperature_F = datum.Value;
                                break;
                            case 9:
                                Battery2_Temperature_C = datum.Value;
                                break;
                            case 10:
                                Battery2_Temperature_F = datum.Value;
                                break;
                            case 11:
                                Battery_Type = datum.Value;
                                break;
                            case 41:
                                Battery_Location = datum.Value;
                                break;
                            case 12:
                                Battery_Voltage_28 = datum.Value;
                                break;
                            case 13:
                                Battery_Voltage_14 = datum.Value;
                                break;
                            case 14:
                                Charge_Indicator = datum.Value;
                                break;
                            case 39:
                                Charging_Stage = datum.Value;
                                break;
                            case 51:
                                Comp_Voltage = datum.Value;
                                break;
                            case 15:
                                Device_ID = datum.Value;
                                break;
                            case 16:
                                Device_Name = datum.Value;
                                break;
                            case 42:
                                Fieldcoil_Fault = datum.Value;
                                break;
                            case 56:
                                Hardware_Version = datum.Value;
                                break;
                            case 22:
                                Hour_Meter = datum.Value;
                                break;
                            case 23:
                                Leader_Timeout = datum.Value;
                                break;
                            case 24:
                                LED_Status = datum.Value;
                                break;
                            case 49:
                                LED_Status_28 = datum.Value;
                                break;
                            case 50:
                                LED_Status_14 = datum.Value;
                                break;
                            case 25:
                                Percent_Field = datum.Value;
                                break;
                            case 52:
                                Operation_Status = datum.Value;
                                break;
                            case 27:
                                OVCO_Counter = datum.Value;
                                break;
                            case 28:
                                OVCO_Latch = datum.Value;
                                break;
                            case 29:
                                Ramp = datum.Value;
                                break;
                            case 30:
                                Regulator_Temperature_C = datum.Value;
                                break;
                            case 31:
                                Regulator_Temperature_F = datum.Value;
                                break;
                            case 35:
                                // Storing the version here affects the decoder choice above on the
                                // next call, not this one.
                                Software_Version = datum.Value;
                                break;
                            case 53:
                                Sense_Voltage = datum.Value;
                                break;
                            case 32:
                                Set_Point = datum.Value;
                                break;
                            case 55:
                                Set_Point_14 = datum.Value;
                                break;
                            case 33:
                                Set_Point_Battery_C = datum.Value;
                                break;
                            case 34:
                                Set_Point_Battery_F = datum.Value;
                                break;
                            case 36:
                                Spin = datum.Value;
                                break;
                            case 54:
                                Surge_Suppresion = datum.Value;
                                break;
                            case 37:
                                Warning_Light = datum.Value;
                                break;
                            case 38:
                                Hour_Meter_Format = datum.Value;
                                break;
                            case 43:
                                Flags_2 = datum.Value;
                                break;
                        }
                    }
                } else if (lastMSGSourceAddress == 43 || lastMSGSourceAddress == 49) {
                    // The follower decoder uses mRegFollowerID with no version check and writes to
                    // myChartData2. Codes above 37 are ignored in this branch.
                    translatedMSGDataFollower = Translate.translateMessage(lastMSGPGN, this.userInfo.mRegFollowerID, lastMSGhex, lastMSGTime, lastMSGCount, myChartData2);

                    foreach (KeyValuePair<int, string> datum in translatedMSGDataFollower) {
                        switch (datum.Key) {
                            case 1:
                                Alternator_Speed_2 = datum.Value;
                                break;
                            case 3:
                                Alternator_Temperature_C_2 = datum.Value;
                                break;
                            case 4:
                                Alternator_Temperature_F_2 = datum.Value;
                                break;
                            case 5:
                                Alternator_Voltage_28_2 = datum.Value;
                                break;
                            case 6:
                                Alternator_Voltage_14_2 = datum.Value;
                                break;
                            case 7:
                                Battery_Temperature_C_2 = datum.Value;
                                break;
                            case 8:
                                Battery_Temperature_F_2 = datum.Value;
                                break;
                            case 9:
                                Battery2_Temperature_C_2 = datum.Value;
                                break;
                            case 10:
                                Battery2_Temperature_F_2 = datum.Value;
                                break;
                            case 11:
                                Battery_Type_2 = datum.Value;
                                break;
                            case 12:
                                Battery_Voltage_28_2 = datum.Value;
                                break;
                            case 13:
                                Battery_Voltage_14_2 = datum.Value;
                                break;
                            case 14:
                                Charge_Indicator_2 = datum.Value;
                                break;
                            case 15:
                                Device_ID_2 = datum.Value;
                                break;
                            case 16:
                                Device_Name_2 = datum.Value;
                                break;
                            case 22:
                                Hour_Meter_2 = datum.Value;
                                break;
                            case 23:
                                Leader_Timeout_2 = datum.Value;
                                break;
                            case 24:
                                LED_Status_2 = datum.Value;
                                break;
                            case 25:
                                Percent_Field_2 = datum.Value;
                                break;
                            case 27:
                                OVCO_Counter_2 = datum.Value;
                                break;
                            case 28:
                                OVCO_Latch_2 = datum.Value;
                                break;
                            case 29:
                                Ramp_2 = datum.Value;
                                break;
                            case 30:
                                Regulator_Temperature_C_2 = datum.Value;
                                break;
                            case 31:
                                Regulator_Temperature_F_2 = datum.Value;
                                break;
                            case 35:
                                Software_Version_2 = datum.Value;
                                break;
                            case 32:
                                Set_Point_2 = datum.Value;
                                break;
                            case 33:
                                Set_Point_Battery_C_2 = datum.Value;
                                break;
                            case 34:
                                Set_Point_Battery_F_2 = datum.Value;
                                break;
                            case 36:
                                Spin_2 = datum.Value;
                                break;
                            case 37:
                                Warning_Light_2 = datum.Value;
                                break;
                        }
                    }
                } else if (lastMSGSourceAddress == 30 && userInfo.mRegLeaderID == 54) {
                    // Address 30 is decoded only when the leader ID is 54. Its values share the
                    // leader fields and overwrite readings from sources 26/48, except codes 15 and
                    // 16.
                    translatedMSGData = Translate.translateMessage(lastMSGPGN, this.userInfo.mRegLeaderID, lastMSGhex, lastMSGTime, lastMSGCount, myChartData);
                    // ClassC2002 receives the same message and myChartData; its return value is
                    // not used here.
                    ClassC2002.translateMessage(lastMSGPGN, lastMSGhex, lastMSGTime, lastMSGCount, myChartData);
                    
                    foreach (KeyValuePair<int, string> datum in translatedMSGData) {
                        switch(datum.Key) {
                            case 5:
                                Alternator_Voltage_28 = datum.Value;
                                break;
                            case 6:
                                Alternator_Voltage_14 = datum.Value;
                                break;
                            case 7:
                                Battery_Temperature_C = datum.Value;
                                break;
                            case 8:
                                Battery_Temperature_F = datum.Value;
                                break;
                            case 9:
                                Battery2_Temperature_C = datum.Value;
                                break;
                            case 10:
                                Battery2_Temperature_F = datum.Value;
                                break;
                            case 11:
                                Battery_Type = datum.Value;
                                break;
                            case 12:
                                Battery_Voltage_28 = datum.Value;
                                break;
                            case 13:
                                Battery_Voltage_14 = datum.Value;
                                break;
                            case 47:
                                Battery_Current_28 = datum.Value;
                                break;
                            case 48:
                                Battery_Current_14 = datum.Value;
                                break;
                            case 15:
                                Device_1E_ID = datum.Value;
                                break;
                            case 16:
                                Device_1E_Name = datum.Value;
                                break;
                            case 22:
                                Hour_Meter = datum.Value;
                                break;
                            case 23:
                                Leader_Timeout = datum.Value;
                                break;
                            case 24:
                                LED_Status = datum.Value;
                                break;
                            case 25:
                                Percent_Field = datum.Value;
                                break;
                            case 29:
                                Ramp = datum.Value;
                                break;
                            case 35:
                                Software_Version = datum.Value;
                                break;
                            case 32:
                                Set_Point = datum.Value;
                                break;
                            case 33:
                                Set_Point_Battery_C = datum.Value;
                                break;
                            case 34:
                                Set_Point_Battery_F = datum.Value;
                                break;
                            case 36:
                                Spin = datum.Value;
                                break;
                            case 37:
                                Warning_Light = datum.Value;
                                break;
                        }
                    }
                }else if(lastMSGSourceAddress  >= 243 && lastMSGSourceAddress  <= 246) {
                    // Battery-pack frames are decoded directly from the bytes rather than through
                    // Translate. Only PGNs 0xFFD6 and 0xFFD9 are handled; other PGNs from these
                    // addresses change nothing.
                    if(lastMSGPGN == 0xFFD6) {
                        // Each default stays 0 when its conversion throws. Each read has its own
                        // try, so one failing offset does not stop the others.
                        float tempLowVoltage = 0;
                        float tempHighVoltage = 0;
                        int tempCurrent = 0;

                        try {
                            tempLowVoltage = Util.J1939_ToVoltage_5mV(lastMSGData, 0);
                        } catch { }
                        try { 
                            tempHighVoltage = Util.J1939_ToVoltage_5mV(lastMSGData, 2);
                        } catch { }
                        try { 
                            tempCurrent = Util.J1939_ToCurrent(lastMSGData, 6);
                        } catch { }

                        // The pack letter follows the address: 243 is A, 244 B, 245 C, 246 D. All
                        // three values are written together, so a failed read replaces that pack's
                        // previous reading with 0.
                        switch(lastMSGSourceAddress) { 
                            case 243:
                                this.C2005A_Pack_Low_Voltage = tempLowVoltage;
                                this.C2005A_Pack_High_Voltage = tempHighVoltage;
                                this.C2005A_Pack_Current = tempCurrent;
                                break;
                            case 244:
                                this.C2005B_Pack_Low_Voltage = tempLowVoltage;
                                this.C2005B_Pack_High_Voltage = tempHighVoltage;
                                this.C2005B_Pack_Current = tempCurrent;
                                break;
                            case 245:
                                this.C2005C_Pack_Low_Voltage = tempLowVoltage;
                                this.C2005C_Pack_High_Voltage = tempHighVoltage;
                                this.C2005C_Pack_Current = tempCurrent;
                                break;
                            case 246:
                                this.C2005D_Pack_Low_Voltage = tempLowVoltage;
                                this.C2005D_Pack_High_Voltage = tempHighVoltage;
                                this.C2005D_Pack_Current = tempCurrent;
                                break;
                        }

                    }else if(lastMSGPGN == 0xFFD9) {
                        int tempValTC = 0;
                        try {
                            // The reading at offset 5 is clamped to the range -240 to 240, so 300
                            // becomes 240, -500 becomes -240 and 25 stays 25. If the conversion
                            // throws, the clamp is skipped and 0 is stored.
                            tempValTC = Util.J1939_16bit_Prop2_tC(lastMSGData, 5);
                            if (-240 > tempValTC) {
                                tempValTC = -240;
                            } else if (240 < tempValTC) {
                                tempValTC = 240;
                            }


                        } catch { }
                        switch (lastMSGSourceAddress) {
                            case 243:
                                this.C2005A_Pack_Temperature_C = tempValTC;
                                break;
                            case 244:
                                this.C2005B_Pack_Temperature_C = tempValTC;
                                break;
                            case 245:
                                this.C2005C_Pack_Temperature_C = tempValTC;
                                break;
                            case 246:
                                this.C2005D_Pack_Temperature_C = tempValTC;
                                break;
                        }

                    }
                }
            } catch { }
        }

        /// <summary>
        /// Builds a J1939Message from the last-message fields. The ID places the PGN above the
        /// source address, so PGN 0xFFD6 from address 243 (0xF3) gives 0xFFD6F3. Any exception is
        /// swallowed and the message is returned as far as it was filled; if the copy loop throws,
        /// the Milliseconds and ID assignments are skipped.
        /// </summary>
        private J1939Message convertMessage() {
            J1939Message myMsg = new J1939Message();

            try {
                myMsg.DATA = this.lastMSGData;
                myMsg.dataLength = this.lastMSGDataLength;
                // A zero or negative lastMSGDataLength skips the loop.
                for (int i = 0; i < myMsg.dataLength; i++) {
                    myMsg.DATA[i] = this.lastMSGData[i];
                }
                myMsg.Milliseconds = 0;
                myMsg.ID = (this.lastMSGPGN << 8) | this.lastMSGSourceAddress;
            } catch {
                // Ignore simple exceptions
            }
            return myMsg;
        }

        /// <summary>
        /// Composes the session ID and data file path from UserInfo without touching the file
        /// system. It returns false after logging when an exception occurs, and true otherwise.
        /// </summary>
        public bool createDataFileName(string logFilePath) {
            try {
                if (string.IsNullOrWhiteSpace(this.userInfo.mSessionName)) {
                    // The ID is the vehicle, an underscore and the local time to the second in
                    // yyyyMMdd-HHmmss form. A non-blank session name is appended after another
                    // underscore, so vehicle "T1" with name "run" gives "T1_<time>_run". Two calls
                    // within the same second with the same inputs produce the same ID.
                    this.userInfo.mSessionID = this.userInfo.mVehicle + "_" + DateTime.Now.ToString("yyyyMMdd-HHmmss");
                } else {
                    this.userInfo.mSessionID = this.userInfo.mVehicle + "_" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + "_" + this.userInfo.mSessionName;
                }

                // logFilePath is joined by plain concatenation, so it must already end with a
                // directory separator.
                this.userInfo.mSessionDataFile = logFilePath + this.userInfo.mSessionID + ".solmedex";
            } catch (Exception e) {
                // The error goes to mErrorLog and is also written to the console with a timestamp.
                this.mErrorLog.logError($"Error creating SOLMEDEX Data Log directory in MyDocuments.\n    {e.ToString()}", "Unable to create a Data Log file in Documents folder.");
                Console.WriteLine("{0} Error saving data log table to file: {1}", DateTime.Now.ToString(MyStrings.DTFormat), e.ToString());
                return false;
            }
            return true;
        }

        public string getSOLMEDEXInfo() {
            return ((System.Reflection.AssemblyCompanyAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyCompanyAttribute), false)).Company + "\nJ1939 Interface " + TalraLix.Properties.Resources.softwareVersion + " " + TalraLix.Properties.Resources.customerName + "\nCopyright (C) " + DateTime.Now.ToString("yyyy");
        }
    }
}
