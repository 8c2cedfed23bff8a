/*
 * Decodes CAN frames, passed in as hex text, into display strings and chart rows. translateMessage
 * first picks a block by register ID and then switches on the PGN, calling a fixed list of small
 * trans* decoders. Each decoder reads bytes at fixed text offsets, scales the value or looks it
 * up, and adds the resulting string to the dictionary that is shared for that call. Numeric
 * decoders also append a DataRow to the caller's DataTable, holding msgCount, msgTime, msgMinutes
 * and one value column. Dictionary.Add rejects a key that is already present, so within one
 * message a code can be filled only once. getDeviceID and the static device table built by
 * listDeviceIDs are public alongside the decoders.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace TalraLix
{
    /// <summary>
    /// Every member is static, so nothing carries over between calls except the device tables built
    /// during type initialization. All per-message state lives in the dictionary and the DataTable
    /// handed to each decoder.
    /// </summary>
    class Translate
    {
        /// <summary>
        /// These integer codes are the keys of the dictionary that translateMessage returns, and
        /// each decoder stores its display string under one of them. The numbering skips 18 to 21,
        /// and the C2002-only codes continue from 58 upward.
        /// </summary>
        public const Int32 Unknown_Data      				= 0;
        public const Int32 Alternator_Speed					= 1;
  		public const Int32 Alternator_Speed_Scale   		= 2;
		public const Int32 Alternator_Temperature_C 		= 3;
		public const Int32 Alternator_Temperature_F 		= 4;
		public const Int32 Alternator_Voltage_28   			= 5;
		public const Int32 Alternator_Voltage_14   			= 6;
		public const Int32 Battery_Temperature_C	 		= 7;
		public const Int32 Battery_Temperature_F    		= 8;
		public const Int32 Battery2_Temperature_C   		= 9;
		public const Int32 Battery2_Temperature_F   	    = 10;
		public const Int32 Battery_Type						= 11;
		/// <summary>
		/// Besides being a key, the value 12 is passed to Substring as a character offset by many
		/// decoders, where it selects byte 4 of msgData. Renumbering this code would silently move
		/// those reads.
		/// </summary>
		public const Int32 Battery_Voltage_28       		= 12;
		public const Int32 Battery_Voltage_14       		= 13;
		public const Int32 Charge_Indicator					= 14;
		/// <summary>
		/// The value 15 is likewise used as a Substring offset, selecting byte 5 (characters
		/// 15-16), in decoders such as transOVCOCounter, transFlags2, transHourMeterV2 and
		/// transBootLoaderVersion. It therefore cannot be renumbered like an ordinary key.
		/// </summary>
		public const Int32 Device_ID						= 15;
		public const Int32 Device_Name						= 16;
        public const Int32 Equalizer_Output_Current         = 17;
		public const Int32 Hour_Meter						= 22;
    	public const Int32 Leader_Timeout					= 23;
    	public const Int32 LED_Status						= 24;
    	public const Int32 Percent_Field					= 25;
    	public const Int32 Percent_Field_Limit				= 26;
    	public const Int32 OVCO_Counter						= 27;
    	public const Int32 OVCO_Latch						= 28;
		public const Int32 Ramp								= 29;
		public const Int32 Regulator_Temperature_C 			= 30;
		public const Int32 Regulator_Temperature_F 			= 31;
		public const Int32 Set_Point						= 32;
		public const Int32 Set_Point_Battery_C				= 33;
		public const Int32 Set_Point_Battery_F				= 34;
		public const Int32 Software_Version					= 35;
		public const Int32 Spin								= 36;
		public const Int32 Warning_Light					= 37;
		public const Int32 Hour_Meter_Format				= 38;
        public const Int32 Charging_Stage                   = 39;
        /// <summary>
        /// Many temperature decoders also subtract the value 40 from their raw byte. For example,
        /// raw 65 becomes 65 - 40 = 25 °C. Changing this number would shift every such temperature
        /// along with the key.
        /// </summary>
        public const Int32 Alternator_Current               = 40;
        /// <summary>
        /// Only transBatteryTypeV7 fills this code, at the same time as Battery_Type.
        /// </summary>
        public const Int32 Battery_Location                 = 41;
        public const Int32 Fieldcoil_Fault                  = 42;
        /// <summary>
        /// Flags_2 and Flags_3 hold the raw hex text of bytes 5 and 6 when transFlagsV2 writes
        /// them. When transFlags2 and transFlags3 write them, they hold the decimal value instead,
        /// so the same byte can appear as "1A" or as "26".
        /// </summary>
        public const Int32 Flags_2                          = 43;
        public const Int32 Flags_3                          = 44;
        /// <summary>
        /// These codes carry the display values, but transDeviceTemperature and the 0x00FFE2 branch
        /// of trans_C2002_PGNs chart the same readings in the Regulator_Temperature_C and _F
        /// columns.
        /// </summary>
        public const Int32 Device_Temperature_C             = 45;
        public const Int32 Device_Temperature_F             = 46;
        public const Int32 Battery_Current_28               = 47;
        public const Int32 Battery_Current_14               = 48;
        /// <summary>
        /// Only transLEDStatusV7 writes these two codes. It takes the low nibble of byte 4 for the
        /// first and the high nibble for the second.
        /// </summary>
        public const Int32 LED_Status_28                    = 49;
        public const Int32 LED_Status_14                    = 50;
        public const Int32 Comp_Voltage                     = 51;
        /// <summary>
        /// transFlags2V2 sets this to "Single" or "Dual" from bit 5 of byte 6.
        /// </summary>
        public const Int32 Operation_Status                 = 52;
        public const Int32 Sense_Voltage                    = 53;
        public const Int32 Surge_Suppresion                 = 54;
        public const Int32 Set_Point_14                     = 55;
        public const Int32 Hardware_Version                 = 56;
        public const Int32 BootLoader_Version               = 57;

        //Values unique to C2002
        public const Int32 C2002_TimeToSleep                = 58;
        /// <summary>
        /// The 0x00FFE6 branch of trans_C2002_PGNs fills the flag codes from C2002_fShutDown onward
        /// with a two-bit field each, rendered as "00" to "03". C2002_TimeToSleep comes from byte 3
        /// of PGN 0x00FFE2.
        /// </summary>
        public const Int32 C2002_fShutDown                  = 59;
        public const Int32 C2002_fStandBy                   = 60;
        public const Int32 C2002_fHwFault                   = 61;
        public const Int32 C2002_fOverHeat                  = 62;
        public const Int32 C2002_fIoutLimit                 = 63;
        public const Int32 C2002_fRmtSense                  = 64;
        public const Int32 C2002_fUvFault                   = 65;
        public const Int32 C2002_fImbFault                  = 66;
        public const Int32 C2002_fOvFault                   = 67;
        public const Int32 C2002_fDevFault                  = 68;
        public const Int32 C2002_fRcFault                   = 69;
        public const Int32 C2002_fLVD                       = 70;
        public const Int32 C2002_f14VBPPS                   = 71;
        public const Int32 C2002_fHeartBeat                 = 72;
        public const Int32 C2002_LVD_Voltage                = 73;
        public const Int32 C2002_LVD_SignalPulse            = 74;
        public const Int32 C2002_CSPWR_Status               = 75;
        public const Int32 C2002_PRGOUT_HSLS_Status         = 76;
        public const Int32 C2002_PRGOUT_ONOFF_Status        = 77;
        public const Int32 C2002_PRGOUT_Flags               = 78;

        public const Int32 C2002_DP                         = 3;                            //Decimal Places for C2002 PGN
        public const String C2002_DP_string                  = "0.000";              //Decimal Places for C2002 PGN (in string format)

        /**
         * This will translate a CAN message into values to be dispayed to the user. this function may also
         * 	store DataRow in chartData which is a General Data table with all the parameters that need to be
         * 	charted as they come in.
         * @param	msgPGN - 24 bit PGN of CAN message
         * @param	msgRegID - 16 bit Register ID being transmitted from the device
         * @param	msgData - 8 byte data field of the CAN frame
         * @param	chartData - General Data table with all the parameters that need to be charted as they come in.
         * @return	Dictionary<Int32,string> - returns a dictionary in Int32, String format
         */
        public static Dictionary<Int32, String> translateMessage(UInt32 msgPGN, UInt32 msgRegID, String msgData, UInt32 msgTime, UInt32 msgCount, DataTable myChartData)
        {
            // A new dictionary is created for each call and filled by every decoder in the matched
            // branch. An unknown register ID, or a PGN that matches no case, returns it empty. All
            // decoders read msgData so that byte n starts at character 3n (bytes 0-7 at 0, 3, ...,
            // 21), with two hex digits per byte.
            Dictionary<Int32, String> returnValue = new Dictionary<Int32, String>();
            //msgRegID = Register ID
            //msgPGN = Parameter Group Number

            //IC Register ID = 1, 12, 16, 17, 18, 21, 43, 44, 64, 81, 84, 85
            if (msgRegID == 1 || msgRegID == 12 || msgRegID == 16 || msgRegID == 17 || msgRegID == 18 || msgRegID == 21 
                || msgRegID == 43 || msgRegID == 44 || msgRegID == 64 || msgRegID == 81 
                || msgRegID == 84 || msgRegID == 85)
            {
                // Decoders that have no try block (hour meter, flags, LED, battery type, versions
                // and so on) let Substring or Convert exceptions from short or non-hex data escape
                // translateMessage. The caller then gets the exception rather than the partly
                // filled dictionary. PGN 65271 below is the decimal form of 0x00FEF7, which is
                // used in the other blocks.
                switch (msgPGN)
                {   //Choose the appropriate set of PGNs
                    // In this layout, Alternator_Voltage_28 comes from bytes 3:2 and
                    // Battery_Voltage_28 from bytes 7:6. Both are little-endian words at 0.05 per
                    // count.
                    case 65271:                                      // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);// Battery Voltage 28V
                        break;
                    // The seven decoders for this PGN split the eight bytes between them: hour
                    // meter bytes 1:0, leader timeout byte 2, warning light byte 3, LED status
                    // byte 4, OVCO counter byte 5, percent field byte 6 and battery temperature
                    // byte 7.
                    case 0x00FFC8:                                  // 0x00FFC8 = J1939PF65480
                        transHourMeter(msgData, msgTime, msgCount, returnValue, myChartData);                 //Hour_Meter
                        transLeaderTimeout(msgData, msgTime, msgCount, returnValue);
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transLEDStatus(msgData, msgTime, msgCount, returnValue);
                        transOVCOCounter(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    // Set point comes from bytes 1:0, the Spin/Ramp/OVCO latch bits from byte 6,
                    // and the battery type code from byte 7.
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData);   //Set_Point
                        transFlags(msgData, msgTime, msgCount, returnValue);           //Ramp, Spin, and OVCO Latch
                        transBatteryType(msgData, msgTime, msgCount, returnValue);    //Battery_Type mode
                        break;
                    // The device ID is the little-endian word in bytes 3..0, and the software
                    // version comes from byte 6.
                    case 0x00FFE0:                                  // 0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);       //Device_ID,Device_Name
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);    //Software_Version
                        break;
                    // Regulator temperature comes from byte 3. transAlternatorTemperature reads
                    // bytes 5:4 as a word, so it yields a temperature only while byte 5 is zero.
                    case 0x00FEA7:                                    // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        transAlternatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Temperature_C, F
                        break;
                    // Written without leading zeros, but 0xFED5 is the same value as 0x00FED5 used
                    // in the other blocks.
                    case 0xFED5:                                     // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);            //Alternator_Speed
                        break;
                    // In the dual layout, percent field is byte 0, the alternator voltage is bytes
                    // 2:1, the flag bits are byte 3 and the battery voltage is bytes 7:6. This
                    // block decodes 0x00FFD1 and 0x00FFD2 identically.
                    case 0x00FFD1:                                  // 0x00FFD1 = J1939PF65489
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFD2:                                  // 0x00FFD2 = J1939PF65490
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                }
                // Each block returns even when its switch matched nothing, so a register ID never
                // falls through into a later block.
                return returnValue;
            }
            //IC Register ID = 22, 101
            if (msgRegID == 22 || msgRegID == 101)
            {
                // This group uses transLEDStatusV4 (0xF0-based LED codes), transFlagsV2 (byte 4
                // bits plus bytes 5 and 6 as text) and transBatteryTypeV5 (byte 2) for its status
                // PGNs.
                switch (msgPGN)
                {   //Choose the appropriate set of PGNs
                    case 0x00FEF7:                                 // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28, 14
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28, 14
                        break;
                    case 0x00FFC8:                                  // 0x00FFC8 = J1939PF65480
                        transHourMeter(msgData, msgTime, msgCount, returnValue, myChartData);                 //Hour_Meter
                        transLeaderTimeout(msgData, msgTime, msgCount, returnValue);
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transLEDStatusV4(msgData, msgTime, msgCount, returnValue);//LED_Sataus
                        transOVCOCounter(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData);   //Set_Point
                        transFlagsV2(msgData, msgTime, msgCount, returnValue);           //Ramp, Spin, and OVCO Latch, Surge
                        transBatteryTypeV5(msgData, msgTime, msgCount, returnValue);    //Battery_Type
                        break;
                    case 0x00FFE0:                                  // 0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);       //Device_ID,Device_Name
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);   //Software_Version
                        break;
                    case 0x00FEA7:                               // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        // The V2 alternator temperature reads byte 4 alone, not the 5:4 word used
                        // by transAlternatorTemperature.
                        transAlternatorTemperatureV2(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Temperature_C, F
                        break;
                    case 0x00FED5:                                 // 0x00FED5  = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);            //Alternator_Speed
                        break;
                    case 0x00FFD1:                                  // 0x00FFD1 = J1939PF65489
                        // For this group, 0x00FFD1 carries only the two voltages, while 0x00FFD2
                        // also decodes percent field from byte 0.
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFD2:                                  // 0x00FFD2 = J1939PF65490
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                }
                return returnValue;
            }
            //IC Register ID = 55
            if (msgRegID == 55)
            {
                // For register 55, only the percent field is taken from 0x00FFC8, and only the
                // battery type from 0x00FFC9.
                switch (msgPGN)
                {   //Choose the appropriate set of PGNs
                    case 0x00FEF7:                                 // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28
                        break;
                    case 0x00FFC8:                                  // 0x00FFC8 = J1939PF65480
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transBatteryType(msgData, msgTime, msgCount, returnValue);    //Battery_Type
                        break;
                    case 0x00FFE0:                                  // 0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);       //Device_ID,Device_Name
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);   //Software_Version
                        break;
                    case 0x00FEA7:                              // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        transAlternatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Temperature_C, F
                        break;
                    case 0x00FED5:                                 // 0x00FED5  = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Speed
                        break;
                    case 0x00FFD1:                                  // 0x00FFD1 = J1939PF65489
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFD2:                                  // 0x00FFD2 = J1939PF65490
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                }

                return returnValue;
            }
            //IC Register ID = 42
            if (msgRegID == 42)
            {
                // Register 42 uses its own PGNs, 0x00FE2A and 0x00FF1A, with the values packed at
                // different offsets from the other layouts.
                switch (msgPGN)
                {       //Choose the appropriate set of PGNs
                    // Software version is byte 0, percent field byte 1, warning light byte 2, set
                    // point bytes 4:3 and battery voltage bytes 6:5.
                    case 0x00FE2A:                                 // 0x00FE2A = J1939PF65066
                        transSoftwareVersionV3(msgData, msgTime, msgCount, returnValue);  //Software_Version
                        transPercentFieldV2(msgData, msgTime, msgCount, returnValue, myChartData);//Percent Field
                        transWarningLightV2(msgData, msgTime, msgCount, returnValue);//Warning Light
                        transSetPointV2(msgData, msgTime, msgCount, returnValue, myChartData); //Set Point
                        transBatteryVoltage28V2(msgData, msgTime, msgCount, returnValue, myChartData);//Battery Voltage 28
                        break;
                    // Regulator temperature is byte 0, speed bytes 2:1, alternator voltage bytes
                    // 4:3, OVCO counter byte 5, LED status byte 6 (V3 colour table) and alternator
                    // temperature byte 7.
                    case 0x00FF1A:                                 // 0x00FF1A = J1939PF65306
                        transRegulatorTemperatureV2(msgData, msgTime, msgCount, returnValue, myChartData);//regulator's temperate
                        transAlternatorSpeedV2(msgData, msgTime, msgCount, returnValue, myChartData);   //Alternator_Speed
                        transAlternatorVoltage28V2(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transOVCOCounter(msgData, msgTime, msgCount, returnValue);    //OVCO_Counter
                        transLEDStatusV3(msgData, msgTime, msgCount, returnValue);    //LED_Sataus
                        transAlternatorTemperatureV3(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Temperature_C, F
                        break;
                }
                return returnValue;
            }
            //IC Register ID = 25
            if (msgRegID == 25)
            {
                // Register 25 reads the software version from byte 6 of 0x00FFC9 together with the
                // battery type in byte 7. It decodes no flag bits.
                switch (msgPGN)
                {
                    case 0x00FEA7:                                    // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FED5:                                 // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FEF7:                                 // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFC8:                                  // 0x00FFC8 = J1939PF65480
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData);   //Set_Point
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);   //Software_Version
                        transBatteryType(msgData, msgTime, msgCount, returnValue);    //Battery_Type
                        break;
                    // These PGNs are recognised here but produce no entries, so register 25
                    // returns an empty dictionary for them.
                    case 0x00FFD1:                                  // 0x00FFD1 = J1939PF65489
                        break;
                    case 0x00FFD2:                                  // 0x00FFD2 = J1939PF65490
                        break;
                }

                return returnValue;
            }
            //IC Register ID = 51
            if (msgRegID == 51)
            {
                // Register 51 reuses bytes 2 and 4 of 0x00FFC8 for a second battery temperature
                // and a limp-mode reason in place of leader timeout and LED colour.
                switch (msgPGN)
                {   //Choose the appropriate set of PGNs
                    case 0x00FEF7:                                 // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28
                        break;
                    case 0x00FFC8:                                  // 0x00FFC8 = J1939PF65480
                        transHourMeter(msgData, msgTime, msgCount, returnValue, myChartData);                 //Hour_Meter
                        transBattery2Temperature(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_2_Temperature_C, F
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        // transLimpMode stores its text under LED_Status, so the LED code shows
                        // limp-mode reasons for this register.
                        transLimpMode(msgData, msgTime, msgCount, returnValue);//LED_Sataus
                        transOVCOCounter(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData);
                        // The battery set point comes from byte 2 as an offset-40 temperature,
                        // next to the voltage set point in bytes 1:0.
                        transSetPointBattery(msgData, msgTime, msgCount, returnValue, myChartData);      //Set_Point_Battery
                        transFlags(msgData, msgTime, msgCount, returnValue);//Ramp, Spin, and OVCO Latch
                        transBatteryTypeV2(msgData, msgTime, msgCount, returnValue);//Battery_Type
                        // Byte 5 is stored as raw hex text under Hour_Meter_Format.
                        transHourOverflow(msgData, msgTime, msgCount, returnValue);
                        break;
                    case 0x00FFE0:                                 // 0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);       //Device_ID,Device_Name
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);    //Software_Version
                        break;
                    case 0x00FEA7:                                 // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        transAlternatorTemperatureV2(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Temperature_C, F
                        break;
                    case 0x00FED5:                                  // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                }
                return returnValue;
            }


            //IC Register ID = 0x18A6
            if (msgRegID == 6310)
            {

                // Register 6310 (0x18A6) sends its status on 0x00FFA2 and 0x00FFA3 instead of
                // 0x00FFC8 and 0x00FFC9. The byte positions are those of 0x00FFC8, minus leader
                // timeout and LED status.
                switch (msgPGN)
                {       //Choose the appropriate set of PGNs
                    case 0x00FED5:                                  // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Speed
                        break;
                    case 0x00FEF7:                                 // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28&14
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28&14
                        break;
                    case 0x00FFA2:                                 // 0x00FFA2 = J1939PF65442
                        transHourMeter(msgData, msgTime, msgCount, returnValue, myChartData);                 //Hour_Meter
                        transOVCOCounter(msgData, msgTime, msgCount, returnValue);
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    case 0x00FFA3:                                 // 0x00FFA3 = J1939PF65443
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData); //Set_Point
                        // transBatteryTypeV6 reads byte 7 and uses the same voltage labels as
                        // transBatteryType.
                        transBatteryTypeV6(msgData, msgTime, msgCount, returnValue);    //Battery_Type
                        transFlags(msgData, msgTime, msgCount, returnValue);//Ramp, Spin, and OVCO Latch
                        break;
                    // For this register, 0x00FFE0 yields only the software version; no device ID
                    // or device name is stored.
                    case 0x00FFE0:                                   // 0x00FFE0 = J1939PF65504
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);   //Software_Version
                        break;
                    case 0x00FEA7:                                  // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        transAlternatorTemperatureV2(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Temperature_C, F
                        break;
                    case 0x00FFD1:                                  // 0x00FFD1 = J1939PF65489
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFD2:                                  // 0x00FFD2 = J1939PF65490
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                }
                return returnValue;
            }

            //RI Register ID = 63, 176, 139, 78, 178
            if (msgRegID == 63 || msgRegID == 78 || msgRegID == 139 || msgRegID == 176 || msgRegID == 178)
            {
                // On 0x00FFA3 this group reads the battery type from byte 2, the flag bits from
                // byte 4 and the charging stage from byte 7.
                switch (msgPGN)
                {

                    case 0x00FED5:                                  // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);            //Alternator_Speed
                        break;
                    case 0x00FEF7:                                 // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28&14
                        break;
                    case 0x00FFA2:                                 // 0x00FFA2 = J1939PF65442
                        transHourMeter(msgData, msgTime, msgCount, returnValue, myChartData);                 //Hour_Meter
                        transOVCOCounter(msgData, msgTime, msgCount, returnValue);
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    case 0x00FFA3:                                 // 0x00FFA3 = J1939PF65443
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData);   //Set_Point
                        transBatteryTypeV5(msgData, msgTime, msgCount, returnValue);    //Battery_Type
                        transFlagsV2(msgData, msgTime, msgCount, returnValue);           //Ramp, Spin, and OVCO Latch, Surge
                        // transChargingStage has no try block, so malformed text here escapes
                        // translateMessage.
                        transChargingStage(msgData, msgTime, msgCount, returnValue); //Charging Stage
                        break;
                    case 0x00FFD1:                                  // 0x00FFD1 = J1939PF65489
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFD2:                                  // 0x00FFD2 = J1939PF65490
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFE0:                                   // 0x00FFE0 = J1939PF65504
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);   //Software_Version
                        break;
                    case 0x00FEA7:                                  // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        transAlternatorTemperatureV2(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Temperature_C, F
                        break;
                }
                return returnValue;
            }

            //RI Register ID = 82, 89, 90
            if (msgRegID == 82 || msgRegID == 89 || msgRegID == 90)
            {
                // This group matches 22/101 except for the LED table (transLEDStatus, 0x01-based),
                // full dual decoding on 0x00FFD1, and offset-40 alternator temperature from bytes
                // 5:4.
                switch (msgPGN)
                {

                    case 0x00FED5:                                  // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);            //Alternator_Speed
                        break;
                    case 0x00FEF7:                                 // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28&14
                        break;
                    case 0x00FFC8:                                 // 0x00FFC8 = J1939PF65480
                        transHourMeter(msgData, msgTime, msgCount, returnValue, myChartData);                 //Hour_Meter
                        transLeaderTimeout(msgData, msgTime, msgCount, returnValue);
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transLEDStatus(msgData, msgTime, msgCount, returnValue);       //LED_Sataus
                        transOVCOCounter(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    case 0x00FFC9:                                 // 0x00FFC9 = J1939PF65481
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData);   //Set_Point
                        transFlagsV2(msgData, msgTime, msgCount, returnValue);          //Ramp, Spin, and OVCO Latch, Surge
                        transBatteryTypeV5(msgData, msgTime, msgCount, returnValue);    //Battery_Type
                        break;
                    case 0x00FFE0:                                 // 0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);       //Device_ID,Device_Name
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);   //Software_Version
                        break;

                    case 0x00FFD1:                                  // 0x00FFD1 = J1939PF65489
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFD2:                                  // 0x00FFD2 = J1939PF65490
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FEA7:                                  // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        transAlternatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Temperature_C, F
                        break;
                }
                return returnValue;
            }

            //RI Register ID = 105, 135, 142, 158
            if (msgRegID == 105 || msgRegID == 135 || msgRegID == 142 || msgRegID == 158)
            {
                // On 0x00FFA2 this group uses the 0xF1-0xF6 LED table. On 0x00FFA3 it uses
                // transFlagsV3, which adds warning light bit 5, and the 14 V battery labels of
                // transBatteryTypeV9.
                switch (msgPGN)
                {
                    case 0x00FED5:                                  // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Speed
                        break;
                    case 0x00FEF7:                                 // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28&14
                        break;
                    case 0x00FFA2:                                 // 0x00FFA2 = J1939PF65442
                        transHourMeter(msgData, msgTime, msgCount, returnValue, myChartData);//Hour_Meter
                        transLeaderTimeout(msgData, msgTime, msgCount, returnValue);
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transLEDStatusV6(msgData, msgTime, msgCount, returnValue);//LED_Sataus
                        transOVCOCounter(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    case 0x00FFA3:                                 // 0x00FFA3 = J1939PF65443
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData);   //Set_Point
                        transFlagsV3(msgData, msgTime, msgCount, returnValue);           //Ramp, Spin
                        transBatteryTypeV9(msgData, msgTime, msgCount, returnValue);    //Battery_Type
                        break;
                    case 0x00FFE0:                                 // 0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);       //Device_ID,Device_Name
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);    //Software_Version
                        break;

                    case 0x00FFD1:                                  // 0x00FFD1 = J1939PF65489
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFD2:                                  // 0x00FFD2 = J1939PF65490
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FEA7:                                  // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        transAlternatorTemperatureV2(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Temperature_C, F
                        break;
                }
                return returnValue;
            }

            //RI Register ID = 47, 73
            if (msgRegID == 47 || msgRegID == 73)
            {
                // Registers 47 and 73 decode 0x00FEF7 and 0x00FE8D inline rather than through the
                // helpers; these locals are reused for each value in turn.
                DataRow dr;
                String myTemp;
                UInt16 myU16;
                Single mySingle;

                switch (msgPGN)
                {
                    //----------------------------------------------
                    case 0x00FEF7:                                  // 0x00FEF7 = J1939PF65271
                        // Bytes 3:2 are joined high byte first, so the text "30 02" in bytes 2 and
                        // 3 becomes 0x0230. No try surrounds this block, so a short or non-hex
                        // msgData throws out of translateMessage.
                        myTemp = msgData.Substring(9, 2) + msgData.Substring(6, 2); //Alternator_Voltage_28
                        myU16 = Convert.ToUInt16(myTemp, 16);
                        // "---" stays as the display text unless the range check below replaces
                        // it.
                        myTemp = "---";

                        // Only the upper bound is checked here, so unlike transAlternatorVoltage28
                        // a raw zero is shown as 0.0 and is charted.
                        if (myU16 < 0x7FFF)
                        {
                            // 0.05 per count: raw 0x0230 = 560 gives 28.0.
                            mySingle = (Convert.ToSingle(myU16) * 0.05f);
                            myTemp = mySingle.ToString("0.0");

                            dr = myChartData.NewRow();
                            dr["msgCount"] = msgCount;
                            dr["msgTime"] = msgTime;
                            // msgMinutes is msgTime / 60000, rounded to two places; msgTime 90000
                            // gives 1.5.
                            dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                            dr["Alternator_Voltage_28"] = mySingle;
                            myChartData.Rows.Add(dr);
                        }

                        returnValue.Add(Alternator_Voltage_28, myTemp);

                        // Bytes 5:4 hold Alternator_Voltage_14 at the same 0.05 scale; raw 280
                        // gives 14.0.
                        myTemp = msgData.Substring(15, 2) + msgData.Substring(12, 2);   //Alternator_Voltage_14
                        myU16 = Convert.ToUInt16(myTemp, 16);
                        myTemp = "---";

                        if (myU16 < 0x7FFF)
                        {
                            mySingle = (Convert.ToSingle(myU16) * 0.05f);
                            myTemp = mySingle.ToString("0.0");

                            dr = myChartData.NewRow();
                            dr["msgCount"] = msgCount;
                            dr["msgTime"] = msgTime;
                            dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                            dr["Alternator_Voltage_14"] = mySingle;
                            myChartData.Rows.Add(dr);
                        }
                        returnValue.Add(Alternator_Voltage_14, myTemp);

                        // Here byte 6 is taken as the high byte and byte 7 as the low byte.
                        // transBatteryVoltage28 joins the same two bytes as 7:6.
                        myTemp = msgData.Substring(18, 2) + msgData.Substring(21, 2);   //Battery_Voltage_28
                        myU16 = Convert.ToUInt16(myTemp, 16);
                        myTemp = "---";

                        if (myU16 < 0x7FFF)
                        {
                            mySingle = (Convert.ToSingle(myU16) * 0.05f);
                            myTemp = mySingle.ToString("0.0");

                            dr = myChartData.NewRow();
                            dr["msgCount"] = msgCount;
                            dr["msgTime"] = msgTime;
                            dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                            dr["Battery_Voltage_28"] = mySingle;
                            myChartData.Rows.Add(dr);
                        }
                        returnValue.Add(Battery_Voltage_28, myTemp);
                        break;
                    //---------------------------------------------
                    case 0x00FE8D:                                  // 0x00FE8D = J1939PF65165
                        // PGN 0x00FE8D carries Battery_Voltage_14 in bytes 1:0 at 0.05 per count.
                        // Zero is accepted and 0x7FFF and above show "---".
                        myTemp = msgData.Substring(3, 2) + msgData.Substring(0, 2); //Battery_Voltage_14
                        myU16 = Convert.ToUInt16(myTemp, 16);
                        myTemp = "---";

                        if (myU16 < 0x7FFF)
                        {
                            mySingle = (Convert.ToSingle(myU16) * 0.05f);
                            myTemp = mySingle.ToString("0.0");

                            dr = myChartData.NewRow();
                            dr["msgCount"] = msgCount;
                            dr["msgTime"] = msgTime;
                            dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                            dr["Battery_Voltage_14"] = mySingle;
                            myChartData.Rows.Add(dr);
                        }
                        returnValue.Add(Battery_Voltage_14, myTemp);
                        break;
                    //---------------------------------------------
                    case 0x00FFC8:                                  // 0x00FFC8 = J1939PF65480
                        transHourMeter(msgData, msgTime, msgCount, returnValue, myChartData);                 //Hour_Meter
                        transLeaderTimeout(msgData, msgTime, msgCount, returnValue);
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transLEDStatus(msgData, msgTime, msgCount, returnValue);
                        transOVCOCounter(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData);   //Set_Point
                        transFlags(msgData, msgTime, msgCount, returnValue);         //Ramp, Spin, OVCO Latch
                        transBatteryType(msgData, msgTime, msgCount, returnValue);    //Battery_Type
                        break;
                    case 0x00FFE0:                                  // 0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);       //Device_ID,Device_Name
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);    //Software_Version
                        break;
                    case 0x00FEA7:                                  // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        transAlternatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Temperature_C, F
                        break;
                    case 0x00FED5:                                  // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);         //Alternator_Speed
                        break;
                    case 0x00FFD1:                                  // 0x00FFD1 = J1939PF65489
                        transPercentFieldDual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transFlagsDual(msgData, msgTime, msgCount, returnValue);       //Spin, Ramp, and OVCO Latch Dual
                        transAlternatorVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryVoltage28Dual(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    // Recognised but not decoded, so for these registers 0x00FFD2 returns an empty
                    // dictionary.
                    case 0x00FFD2:                                  // 0x00FFD2 = J1939PF65490
                        break;
                }
                return returnValue;
            }

            //RI Register ID = 54
            if (msgRegID == 54)
            {
                // The C2002 decoder runs first for every PGN of register 54. Its values are
                // therefore the ones kept for any code that both it and the switch below produce,
                // because the later decoders cannot add an existing key.
                trans_C2002_PGNs(msgPGN, msgData, msgTime, msgCount, returnValue, myChartData);

                switch (msgPGN)
                {   //Choose the appropriate set of PGNs
                    case 0x00FFD6:                                  // 0x00FFD6 = J1939PGN65494
                        transEqualizerVoltageLS(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_14
                        transEqualizerVoltageHS(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28
                        transEqualizerCurrentLS(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Current_14
                        transEqualizerCurrentHS(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Current_28
                        break;
                    case 0x00FFD9:                                  // 0x00FFD9 = J1939PGN65497
                        transEqualizerBatteryBankTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    case 0x00FFE0:                                  // 0x00FFE0 = J1939PF65504
                        // Exceptions from the four identity decoders are swallowed here, so
                        // whatever was added before the failure is still returned.
                        try
                        {
                            transDeviceID(msgData, msgTime, msgCount, returnValue);//Device_ID,Device_Name
                            transHardwareVersion(msgData, msgTime, msgCount, returnValue);//Hardware_Version
                            transSoftwareVersion(msgData, msgTime, msgCount, returnValue);//Software_Version
                            transBootLoaderVersion(msgData, msgTime, msgCount, returnValue);//BootLoader_Version
                        }
                        catch
                        {
                        }
                        break;
                    case 0x00FFE2:                                  // 0x00FFE2 = J1939PGN65506
                        transEqualizerOutputCurrent(msgData, msgTime, msgCount, returnValue, myChartData);//Equalizer_Output_Current
                        transDeviceTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Device_Temperature_C, F
                        transPWMDCDC(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    // 0x00FFE6 and 0x00FFE7 are decoded only by trans_C2002_PGNs above; these
                    // empty cases keep them out of the default branch.
                    case 0x00FFE6:                                  // 0x00FFE6 = J1939PGN65510
                        break;
                    case 0x00FFE7:                                  // 0x00FFE7 = J1939PGN65511
                        break;
                    default:
                        return returnValue;
                }
                return returnValue;
            }

            //RI Register ID = 58
            if (msgRegID == 58)
            {
                // Register 58 reads the hour meter from bytes 5:4. Its 0x00FFC9 packs OVCO counter
                // (byte 2), software version (byte 5, zeros trimmed), sense status (byte 6) and
                // battery type (byte 7).
                switch (msgPGN)
                {
                    case 0x00FED5:                                  // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Speed
                        break;
                    case 0x00FEF7:                                  // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28&14
                        break;
                    case 0x00FEA7:                                  // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        break;
                    case 0x00FFC8:                                  // 0x00FFC8 = J1939PF65480
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transHourMeterV2(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transOVCOCounterV2(msgData, msgTime, msgCount, returnValue);
                        transSoftwareVersionV2(msgData, msgTime, msgCount, returnValue);
                        transLEDStatusV2(msgData, msgTime, msgCount, returnValue);
                        transBatteryTypeV3(msgData, msgTime, msgCount, returnValue);
                        break;
                    case 0x00FFE0:                                  //0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);
                        break;
                }
                return returnValue;
            }

            //RI Register ID = 11
            if (msgRegID == 11)
            {
                // Register 11 adds alternator current on 0x00FE52 and moves the set point to
                // 0x00FFCD bytes 1:0. Its 0x00FFC9 holds the software version in byte 5 and the
                // battery type and location in byte 7.
                switch (msgPGN)
                {
                    case 0x00FE52:                                  // 0x00FE52 = J1939PGN65106
                        transAlternatorCurrent(msgData, msgTime, msgCount, returnValue, myChartData);           //Alternator_Current
                        break;
                    case 0x00FED5:                                  // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);             //Alternator_Speed
                        break;
                    case 0x00FEF7:                                  // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);         //Alternator_Voltage_28
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);            //Battery_Voltage_28
                        break;
                    case 0x00FEA7:                                 // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);        //Regulator_Temperature_C, F
                        transAlternatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);       //Alternator_Temperature_C, F
                        break;
                    case 0x00FFC8:                                 // 0x00FFC8 = j1939PF65480
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Temperature_C, F
                        break;
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transSoftwareVersionV4(msgData, msgTime, msgCount, returnValue); //Software_Version
                        transBatteryTypeV7(msgData, msgTime, msgCount, returnValue);    //Battery_Type and Location
                        break;
                    case 0x00FFCD:                                  // 0x00FFCD = J1939PF65485
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData);   //Set_Point
                        break;
                }
                return returnValue;
            }

            //RI Register ID = 96
            if (msgRegID == 96)
            {
                // Register 96 uses the 0x00-0x0E LED table of transLEDStatusV5 and reads the
                // battery type from byte 2.
                switch (msgPGN)
                {
                    case 0x00FED5:                                  // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Speed
                        break;
                    case 0x00FEF7:                                  // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28&14
                        break;
                    case 0x00FEA7:                                  // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        transAlternatorTemperatureV2(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Temperature_C, F
                        break;
                    case 0x00FFC8:                                  // 0x00FFC8 = J1939PF65480
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transHourMeter(msgData, msgTime, msgCount, returnValue, myChartData);//Hour_Meter
                        transLEDStatusV5(msgData, msgTime, msgCount, returnValue);//LED_Sataus
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        transOVCOCounter(msgData, msgTime, msgCount, returnValue);
                        break;
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData);//Set_Point
                        transBatteryTypeV5(msgData, msgTime, msgCount, returnValue);    //Battery_Type
                        break;
                    case 0x00FFE0:                                  // 0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);       //Device_ID,Device_Name
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);    // Software_Version
                        break;
                }
                return returnValue;
            }

            //RI Register ID = 95
            if (msgRegID == 95)
            {
                // Register 95 decodes the combined type/location labels from byte 2 and the full
                // flag set from bytes 4 to 6.
                switch (msgPGN)
                {
                    case 0x00FED5:                                  // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Speed
                        break;
                    case 0x00FEF7:                                 // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28
                        break;
                    case 0x00FFC8:                                  // 0x00FFC8 = J1939PF65480
                        transHourMeter(msgData, msgTime, msgCount, returnValue, myChartData);//Hour_Meter
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transLEDStatusV4(msgData, msgTime, msgCount, returnValue);//LED_Sataus
                        transOVCOCounter(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData);   //Set_Point
                        transBatteryTypeV8(msgData, msgTime, msgCount, returnValue);    //Battery_Type and Location
                        transFlagsV2(msgData, msgTime, msgCount, returnValue);          //Flags
                        // Any exception from transFlags2 or transFlags3 is swallowed, so the
                        // entries already added stay in the dictionary and the method still
                        // returns it.
                        try
                        {
                            transFlags2(msgData, msgTime, msgCount, returnValue, myChartData);  //Flags2
                            transFlags3(msgData, msgTime, msgCount, returnValue);//Flags3
                        }
                        catch
                        {
                        }
                        break;
                    case 0x00FFE0:                                  // 0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);       //Device_ID,Device_Name
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);//Software_Version
                        break;
                    case 0x00FEA7:                                  // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        transAlternatorTemperatureV2(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Temperature_C, F
                        break;
                }
                return returnValue;
            }

            //RI Register ID 1010, 1011, 1012, 1013
            if (msgRegID == 1010 || msgRegID == 1011 || msgRegID == 1012 || msgRegID == 1013)
            {
                // Registers 1010-1013 match register 58, except that the battery type comes from
                // byte 1 through the 0xE0-based codes of transBatteryTypeV4.
                switch (msgPGN)
                {
                    case 0x00FED5:                                  // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Speed
                        break;
                    case 0x00FEF7:                                 // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transBatteryVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28&14
                        break;
                    case 0x00FEA7:                                  // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        break;
                    case 0x00FFC8:                                  // 0x00FFC8 = J1939PF65480
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transHourMeterV2(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transOVCOCounterV2(msgData, msgTime, msgCount, returnValue);
                        transSoftwareVersionV2(msgData, msgTime, msgCount, returnValue);
                        transLEDStatusV2(msgData, msgTime, msgCount, returnValue);
                        transBatteryTypeV4(msgData, msgTime, msgCount, returnValue);
                        break;
                    case 0x00FFE0:                                  // 0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);
                        break;
                }
                return returnValue;
            }

            //RI Register ID = 108
            if (msgRegID == 108)
            {
                // Register 108 reports both buses on 0x00FEF7: alternator 28 in bytes 3:2,
                // alternator 14 in bytes 7:6, battery 28 in bytes 1:0, and battery 14 in bytes 5:4
                // at the finer 0.005 scale.
                switch (msgPGN)
                {
                    case 0x00FED5:                                  // 0x00FED5 = J1939PF65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Speed
                        break;
                    case 0x00FEF7:                                 // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transAlternatorVoltage14V2(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_14
                        transBatteryVoltage28V3(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_28
                        transBatteryVoltage14(msgData, msgTime, msgCount, returnValue, myChartData);//Battery_Voltage_14
                        break;
                    case 0x00FEA7:                                  // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        break;
                    case 0x00FFC8:                                  // 0x00FFC8 = J1939PF65480
                        transHourMeter(msgData, msgTime, msgCount, returnValue, myChartData);//Hour_Meter
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        // transLEDStatusV7 splits byte 4 into two nibbles and fills LED_Status_28
                        // and LED_Status_14 instead of LED_Status.
                        transLEDStatusV7(msgData, msgTime, msgCount, returnValue);//LED_Sataus
                        transOVCOCounter(msgData, msgTime, msgCount, returnValue);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    // Set point is bytes 1:0, the 14 V set point bytes 3:2, the compensation
                    // voltage byte 4 and the flag bits byte 5. Byte 6 bit 5 gives single/dual
                    // operation, and byte 7 bits 6-7 give the sense and surge states.
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transSetPoint(msgData, msgTime, msgCount, returnValue, myChartData);   //Set_Point
                        transSetPoint14(msgData, msgTime, msgCount, returnValue, myChartData);  //Set_Point_14
                        transCompVoltage(msgData, msgTime, msgCount, returnValue, myChartData);  //Comp_Voltage
                        transFlagsV4(msgData, msgTime, msgCount, returnValue, myChartData);           //Ramp, Spin, OVCO Flags
                        transFlags2V2(msgData, msgTime, msgCount, returnValue);//Flags2
                        transFlags3V2(msgData, msgTime, msgCount, returnValue);//Flags3
                        break;
                    case 0x00FFE0:                                  // 0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);       //Device_ID,Device_Name
                        transHardwareVersion(msgData, msgTime, msgCount, returnValue); //Hardware_Version
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);    // Software_Version
                        break;
                }
                return returnValue;
            }

            //RI Register ID = 1000
            if (msgRegID == 1000)
            {
                // Register 1000 is matched before the catch-all for 1000 and above. It reads the
                // hour meter from bytes 1:0 and decodes only alternator voltages on 0x00FEF7.
                switch (msgPGN)
                {
                    case 0x00FED5:                                  // 0x00FED5 = 65237
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Speed
                        break;
                    case 0x00FEF7:                                 // 0x00FEF7 = J1939PF65271
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_28
                        transAlternatorVoltage14V2(msgData, msgTime, msgCount, returnValue, myChartData);//Alternator_Voltage_14
                        break;
                    case 0x00FEA7:                                 // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Regulator_Temperature_C, F
                        break;
                    case 0x00FFC8:                                 // 0x00FFC8 = J1939PF65480
                        transWarningLight(msgData, msgTime, msgCount, returnValue);
                        transHourMeter(msgData, msgTime, msgCount, returnValue, myChartData);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);//Batteru_Temperature_C, F
                        break;
                    case 0x00FFC9:                                  // 0x00FFC9 = J1939PF65481
                        transOVCOCounterV2(msgData, msgTime, msgCount, returnValue);
                        transSoftwareVersionV2(msgData, msgTime, msgCount, returnValue);
                        transLEDStatusV2(msgData, msgTime, msgCount, returnValue);
                        transBatteryTypeV4(msgData, msgTime, msgCount, returnValue);
                        break;
                    case 0x00FFE0:                                 // 0x00FFE0 = J1939PF65504
                        transDeviceID(msgData, msgTime, msgCount, returnValue);
                        break;
                }
                return returnValue;
            }

            //RI Register ID >= 1000
            if (msgRegID >= 1000)
            {
                // This catch-all must stay after the blocks for 1000, 1010-1013 and 6310, or it
                // would capture those IDs first. Its 0x00FFCB packs speed (bytes 1:0), both
                // alternator voltages (bytes 3:2 and 5:4) and percent field (byte 6).
                switch (msgPGN)
                {
                    case 0x00FFCB:                                  // 0x00FFCB = J1939PF65483
                        transAlternatorSpeed(msgData, msgTime, msgCount, returnValue, myChartData);
                        transAlternatorVoltage28(msgData, msgTime, msgCount, returnValue, myChartData);
                        transAlternatorVoltage14(msgData, msgTime, msgCount, returnValue, myChartData);
                        transPercentField(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FEA7:                                  // 0x00FEA7 = J1939PF65191
                        transRegulatorTemperature(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFC9:                                 // 0x00FFC9 = J1939PF65481
                        transSoftwareVersion(msgData, msgTime, msgCount, returnValue);
                        break;
                    case 0x00FFC8:                                 // 0x00FFC8 = J1939PF65480
                        transBatteryTemperature(msgData, msgTime, msgCount, returnValue, myChartData);
                        break;
                    case 0x00FFCA:                                 // 0x00FFCA = J1939PF65482
                        transChargingIndicators(msgData, msgTime, msgCount, returnValue);     //Charging Indicator (28V and 14V)
                        break;
                }
                return returnValue;
            }

            // Reached only for register IDs that no block matches; the dictionary is returned
            // empty.
            return returnValue;
        }

        /// <summary>
        /// Reads bytes 1:0 as a little-endian word, halves it and rounds to whole RPM with
        /// Math.Round, which rounds halves to even. Raw 0x1F40 = 8000 shows 4000 and charts 40; raw
        /// 8001 gives 4000.5, which rounds to 4000. The display entry is added before the chart
        /// row, so a missing chart column or null table loses only the row, and the catch swallows
        /// the error.
        /// </summary>
        private static void transAlternatorSpeed(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myRPM = String.Empty;
            double myRPMz = 0;

            try
            {
                //extract Alternator_speed from original message
                myRPMz = Math.Round(Int32.Parse(msgData.Substring(3, 2) + msgData.Substring(0, 2), System.Globalization.NumberStyles.HexNumber) * 0.5, 0);

                if (myRPMz < 0)
                {
                    translationTable.Add(Alternator_Speed, "UL");
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Speed_Scale"] = 0;
                    myChartData.Rows.Add(dr);
                }
                else if (myRPMz > 9999)
                {
                    // Above 9999 the display shows "OL" and the chart scale is pinned at 100. Raw
                    // 0xFFFF halves to 32767.5 and lands here.
                    translationTable.Add(Alternator_Speed, "OL");
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Speed_Scale"] = 100;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    // Values 0 to 9999 are shown as whole numbers, and the chart gets hundreds of
                    // RPM rounded to even: 4050 / 100 = 40.5 rounds to 40.
                    translationTable.Add(Alternator_Speed, myRPMz.ToString("0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    // chart the speed in hundreds of RPM
                    dr["Alternator_Speed_Scale"] = (UInt16)Math.Round((myRPMz/100), 0);

                    myChartData.Rows.Add(dr);

                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Same scaling and limits as transAlternatorSpeed, but the word is taken from bytes 2:1
        /// for the register-42 layout.
        /// </summary>
        private static void transAlternatorSpeedV2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myRPM = String.Empty;
            Double myRPMz = 0;

            try
            {
                //extract Alternator_speed from original message
                myRPMz = Math.Round(Int32.Parse(msgData.Substring(6, 2) + msgData.Substring(3, 2), System.Globalization.NumberStyles.HexNumber) * 0.5, 0);

                if (myRPMz < 0)
                {
                    translationTable.Add(Alternator_Speed, "UL");
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Speed_Scale"] = 0;
                    myChartData.Rows.Add(dr);
                }
                else if (myRPMz > 9999)
                {
                    translationTable.Add(Alternator_Speed, "OL");
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Speed_Scale"] = 100;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Alternator_Speed, myRPMz.ToString("0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    // chart the speed in hundreds of RPM
					dr["Alternator_Speed_Scale"] = (UInt16)Math.Round((myRPMz/100),0);

                    myChartData.Rows.Add(dr);

                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Current from bytes 1:0 as raw * 0.05 - 1600, computed in Int32 and truncated toward
        /// zero. The value is not charted, and the chart and time arguments go unused.
        /// </summary>
        private static void transAlternatorCurrent(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                Int32 myU16 = Convert.ToInt32(msgData.Substring(3, 2) + msgData.Substring(0, 2), 16);
                // Multiplying by 5 and dividing by 100 equals * 0.05 without floating point. Raw
                // 0x8000 = 32768 gives (163840 - 160000) / 100 = 38, and raw 0 gives -1600.
                Int32 myI32 = ((myU16 * 5) - 160000) / 100;
                translationTable.Add(Alternator_Current, myI32.ToString());
            }
            catch
            {
            }
            return;
        }
        /// <summary>
        /// Same formula as transAlternatorCurrent applied to bytes 5:4 (offsets 15 and 12), stored
        /// as Battery_Current_14.
        /// </summary>
        private static void transEqualizerCurrentLS(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                Int32 myU16 = Convert.ToInt32(msgData.Substring(Device_ID, 2) + msgData.Substring(Battery_Voltage_28, 2), 16);
                Int32 myI32 = ((myU16 * 5) - 160000) / 100;
                translationTable.Add(Battery_Current_14, myI32.ToString());
            }
            catch
            {
            }
            return;
        }
        /// <summary>
        /// Same formula applied to bytes 7:6, stored as Battery_Current_28.
        /// </summary>
        private static void transEqualizerCurrentHS(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                Int32 myU16 = Convert.ToInt32(msgData.Substring(21, 2) + msgData.Substring(18, 2), 16);
                Int32 myI32 = ((myU16 * 5) - 160000) / 100;
                translationTable.Add(Battery_Current_28, myI32.ToString());
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Regulator temperature from byte 3 as an offset-40 value. Raw 1 to 240 gives -39 to 200
        /// °C. Raw 0 and 241-255 both show "---" and chart nothing.
        /// </summary>
        private static void transRegulatorTemperature(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myU16 = Convert.ToUInt16(msgData.Substring(9, 2), 16);

                if (myU16 > 0 && myU16 <= 240)
                {
                    Int32 myI32 = myU16 - Alternator_Current;
                    translationTable.Add(Regulator_Temperature_C, myI32.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Regulator_Temperature_C"] = myI32;
                    myChartData.Rows.Add(dr);
                    // Integer Fahrenheit, (320 + 18C) / 10, truncated toward zero: 25 °C gives 77,
                    // and -39 °C gives -382 / 10 = -38.
                    myI32 = ((320 + (myI32 * 18)) / 10);
                    translationTable.Add(Regulator_Temperature_F, myI32.ToString());
                    dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Regulator_Temperature_F"] = myI32;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Regulator_Temperature_C, "---");
                    translationTable.Add(Regulator_Temperature_F, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Same offset-40 conversion, reading byte 0 for the register-42 layout.
        /// </summary>
        private static void transRegulatorTemperatureV2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myU16 = Convert.ToUInt16(msgData.Substring(0, 2), 16);

                if (myU16 > 0 && myU16 <= 240)
                {
                    Int32 myI32 = myU16 - Alternator_Current;
                    translationTable.Add(Regulator_Temperature_C, myI32.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Regulator_Temperature_C"] = myI32;
                    myChartData.Rows.Add(dr);
                    myI32 = ((320 + (myI32 * 18)) / 10);
                    translationTable.Add(Regulator_Temperature_F, myI32.ToString());
                    dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Regulator_Temperature_F"] = myI32;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Regulator_Temperature_C, "---");
                    translationTable.Add(Regulator_Temperature_F, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Reads bytes 5:4 as one word, but only 1 to 240 is accepted, so a reading appears only
        /// while byte 5 is 00. For example, 00 50 gives 80 - 40 = 40 °C and (320 + 720) / 10 = 104
        /// °F.
        /// </summary>
        private static void transAlternatorTemperature(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myU16 = Convert.ToUInt16(msgData.Substring(Device_ID, 2) + msgData.Substring(Battery_Voltage_28, 2), 16);

                if (myU16 > 0 && myU16 <= 240)
                {
                    Int32 myI32 = myU16 - Alternator_Current;
                    translationTable.Add(Alternator_Temperature_C, myI32.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Temperature_C"] = myI32;
                    myChartData.Rows.Add(dr);
                    myI32 = ((320 + (myI32 * 18)) / 10);
                    translationTable.Add(Alternator_Temperature_F, myI32.ToString());
                    dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["msgTime"] = msgTime;
                    dr["Alternator_Temperature_F"] = myI32;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Alternator_Temperature_C, "---");
                    translationTable.Add(Alternator_Temperature_F, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Same offset-40 conversion from byte 4 alone, written into the same codes and chart
        /// columns as transAlternatorTemperature.
        /// </summary>
        private static void transAlternatorTemperatureV2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            UInt16 myUI16 = 0;
            Int32 myI32 = 0;

            try
            {
                myUI16 = Convert.ToUInt16(msgData.Substring(Battery_Voltage_28, 2), 16);

                if (myUI16 > 0 && myUI16 <= 240)
                {
                    myI32 = myUI16 - Alternator_Current;
                    translationTable.Add(Alternator_Temperature_C, myI32.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Temperature_C"] = myI32;
                    myChartData.Rows.Add(dr);
                    myI32 = ((320 + (myI32 * 18)) / 10);
                    translationTable.Add(Alternator_Temperature_F, myI32.ToString());
                    dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Temperature_F"] = myI32;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Alternator_Temperature_C, "---");
                    translationTable.Add(Alternator_Temperature_F, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Byte 7 variant used by register 42, otherwise identical to the V2 conversion.
        /// </summary>
        private static void transAlternatorTemperatureV3(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myU16 = Convert.ToUInt16(msgData.Substring(21, 2), 16);

                if (myU16 > 0 && myU16 <= 240)
                {
                    Int32 myI32 = myU16 - Alternator_Current;
                    translationTable.Add(Alternator_Temperature_C, myI32.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Temperature_C"] = myI32;
                    myChartData.Rows.Add(dr);
                    myI32 = ((320 + (myI32 * 18)) / 10);
                    translationTable.Add(Alternator_Temperature_F, myI32.ToString());
                    dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["msgTime"] = msgTime;
                    dr["Alternator_Temperature_F"] = myI32;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Alternator_Temperature_C, "---");
                    translationTable.Add(Alternator_Temperature_F, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Bytes 3:2 as a little-endian word at 0.05 per count. Only 1 to 0x7FFE is shown and
        /// charted; zero and 0x7FFF or more show "---". Raw 560 gives 28.0.
        /// </summary>
        private static void transAlternatorVoltage28(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myUI16 = Convert.ToUInt16(msgData.Substring(9, 2) + msgData.Substring(6, 2), 16);

                if (myUI16 > 0 && myUI16 < 0x7FFF)
                {
                    Single myFloat = (myUI16 * 0.05f);
                    translationTable.Add(Alternator_Voltage_28, myFloat.ToString("0.0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Voltage_28"] = myFloat;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Alternator_Voltage_28, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Same scale and limits, reading bytes 4:3.
        /// </summary>
        private static void transAlternatorVoltage28V2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myUI16 = Convert.ToUInt16(msgData.Substring(Battery_Voltage_28, 2) + msgData.Substring(9, 2), 16);

                if (myUI16 > 0 && myUI16 < 0x7FFF)
                {
                    Single myFloat = (0.05f * myUI16);
                    translationTable.Add(Alternator_Voltage_28, myFloat.ToString("0.0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Voltage_28"] = myFloat;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Alternator_Voltage_28, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Same scale and limits, reading bytes 2:1 of the dual-layout PGNs.
        /// </summary>
        private static void transAlternatorVoltage28Dual(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myUI16 = Convert.ToUInt16(msgData.Substring(6, 2) + msgData.Substring(3, 2), 16);

                if (myUI16 > 0 && myUI16 < 0x7FFF)
                {
                    Single myFloat = (0.05f * myUI16);
                    translationTable.Add(Alternator_Voltage_28, myFloat.ToString("0.0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Voltage_28"] = myFloat;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Alternator_Voltage_28, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Bytes 5:4 at 0.05 per count into Alternator_Voltage_14; raw 280 gives 14.0.
        /// </summary>
        private static void transAlternatorVoltage14(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myUI16 = Convert.ToUInt16(msgData.Substring(Device_ID, 2) + msgData.Substring(Battery_Voltage_28, 2), 16);

                if (myUI16 > 0 && myUI16 < 0x7FFF)
                {
                    Single myFloat = (0.05f * myUI16);
                    translationTable.Add(Alternator_Voltage_14, myFloat.ToString("0.0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Voltage_14"] = myFloat;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Alternator_Voltage_14, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Same as transAlternatorVoltage14 but reading bytes 7:6, for register 108.
        /// </summary>
        private static void transAlternatorVoltage14V2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myUI16 = Convert.ToUInt16(msgData.Substring(21, 2) + msgData.Substring(18, 2), 16);

                if (myUI16 > 0 && myUI16 < 0x7FFF)
                {
                    Single myFloat = (0.05f * myUI16);
                    translationTable.Add(Alternator_Voltage_14, myFloat.ToString("0.0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Alternator_Voltage_14"] = myFloat;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Alternator_Voltage_14, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Bytes 7:6 at 0.05 per count. Zero and 0x7FFF or above show "---".
        /// </summary>
        private static void transBatteryVoltage28(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {

                UInt16 myUI16 = Convert.ToUInt16(msgData.Substring(21, 2) + msgData.Substring(18, 2), 16);

                if (myUI16 > 0 && myUI16 < 0x7FFF)
                {
                    Single myFloat = (0.05f * myUI16);
                    translationTable.Add(Battery_Voltage_28, myFloat.ToString("0.0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Battery_Voltage_28"] = myFloat;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Battery_Voltage_28, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Reads bytes 6:5, with byte 6 as the high byte, for the register-42 layout.
        /// </summary>
        private static void transBatteryVoltage28V2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myUI16 = Convert.ToUInt16(msgData.Substring(18, 2) + msgData.Substring(Device_ID, 2), 16);

                if (myUI16 > 0 && myUI16 < 0x7FFF)
                {
                    Single myFloat = (0.05f * myUI16);
                    translationTable.Add(Battery_Voltage_28, myFloat.ToString("0.0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Battery_Voltage_28"] = myFloat;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Battery_Voltage_28, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Reads bytes 1:0, for register 108.
        /// </summary>
        private static void transBatteryVoltage28V3(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myUI16 = Convert.ToUInt16(msgData.Substring(3, 2) + msgData.Substring(0, 2), 16);

                if (myUI16 > 0 && myUI16 < 0x7FFF)
                {
                    Single myFloat = (0.05f * myUI16);
                    translationTable.Add(Battery_Voltage_28, myFloat.ToString("0.0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Battery_Voltage_28"] = myFloat;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Battery_Voltage_28, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Same bytes and scale as transBatteryVoltage28, called from the dual-layout PGNs.
        /// </summary>
        private static void transBatteryVoltage28Dual(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myUI16 = Convert.ToUInt16(msgData.Substring(21, 2) + msgData.Substring(18, 2), 16);

                if (myUI16 > 0 && myUI16 < 0x7FFF)
                {
                    Single myFloat = (0.05f * myUI16);
                    translationTable.Add(Battery_Voltage_28, myFloat.ToString("0.0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Battery_Voltage_28"] = myFloat;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Battery_Voltage_28, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Bytes 5:4 at the finer 0.005 per count, still shown with one decimal. Raw 2800 gives
        /// 14.0.
        /// </summary>
        private static void transBatteryVoltage14(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myUI16 = Convert.ToUInt16(msgData.Substring(Device_ID, 2) + msgData.Substring(Battery_Voltage_28, 2), 16);

                if (myUI16 > 0 && myUI16 < 0x7FFF)
                {
                    Single myFloat = (0.005f * myUI16);
                    translationTable.Add(Battery_Voltage_14, myFloat.ToString("0.0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Battery_Voltage_14"] = myFloat;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Battery_Voltage_14, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// A single byte (byte 4) at 0.05 per count, accepted from 1 to 254 and shown with two
        /// decimals, e.g. 0x14 = 20 gives "1.00". It is not charted.
        /// </summary>
        private static void transCompVoltage(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myUI16 = Convert.ToUInt16(msgData.Substring(Battery_Voltage_28, 2), 16);

                if (myUI16 > 0 && myUI16 < 0xFF)
                {
                    Single myFloat = (0.05f * myUI16);
                    translationTable.Add(Comp_Voltage, myFloat.ToString("0.00"));
                }
                else
                {
                    translationTable.Add(Comp_Voltage, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Bytes 3:2 at 0.005 per count with two decimals; raw 5600 gives "28.00". The value is
        /// shown as Battery_Voltage_28.
        /// </summary>
        private static void transEqualizerVoltageHS(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                UInt16 myUI16 = Convert.ToUInt16(msgData.Substring(9, 2) + msgData.Substring(6, 2), 16);

                if (myUI16 > 0 && myUI16 < 0x7FFF)
                {
                    Single myFloat = (0.005f * myUI16);
                    translationTable.Add(Battery_Voltage_28, myFloat.ToString("0.00"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Battery_Voltage_28"] = myFloat;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Battery_Voltage_28, "---");
                }
            }
            catch
            {
            }
            return;
        }
        /// <summary>
        /// Bytes 1:0 at 0.005 per count into Battery_Voltage_14; raw 2800 gives "14.00".
        /// </summary>
        private static void transEqualizerVoltageLS(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            UInt16 myUI16 = 0;
            Single myFloat = 0.0f;
            try
            {
                myUI16 = Convert.ToUInt16(msgData.Substring(3, 2) + msgData.Substring(0, 2), 16);

                if (myUI16 > 0 && myUI16 < 0x7FFF)
                {
                    myFloat = (0.005f * myUI16);
                    translationTable.Add(Battery_Voltage_14, myFloat.ToString("0.00"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Battery_Voltage_14"] = myFloat;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Battery_Voltage_14, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Byte 7 is matched as a whole. A low nibble of 5 marks 28 V charging and a high nibble of
        /// 5 marks 14 V charging, and only the four exact combinations are named, so 0x15 shows the
        /// unknown text. There is no try, so bad text throws to the caller.
        /// </summary>
        private static void transChargingIndicators(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            UInt16 myU16 = Convert.ToUInt16(msgData.Substring(21, 2), 16);
            String myTemp;
            switch (myU16)
            {
                case 0x0:
                    myTemp = "28V Not Charging | 14V Not Charging";
                    break;
                case 0x5:
                    myTemp = "28V Charging | 14V Not Charging";
                    break;
                case 0x50:
                    myTemp = "28V Not Charging | 14V Charging";
                    break;
                case 0x55:
                    myTemp = "28V Charging | 14V Charging";
                    break;
                default:
                    myTemp = "Unknown Charging Status";
                    break;
            }
            translationTable.Add(Charge_Indicator, myTemp);
        }

        /// <summary>
        /// Byte 7 shown as a decimal stage number, e.g. 0x03 gives "3"; 0xFF shows "n/a".
        /// </summary>
        private static void transChargingStage(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {

            Byte myU8;

            myU8 = Convert.ToByte(msgData.Substring(21, 2), 16);

            if (myU8 == 0xFF)
            {
                translationTable.Add(Charging_Stage, "n/a");
            }
            else
            {
                translationTable.Add(Charging_Stage, myU8.ToString());
            }
        }

        /// <summary>
        /// Byte 5 as an offset-40 temperature, with Fahrenheit computed in double and left
        /// unrounded for display: 25 gives 77, and 26 gives 78.8. The chart rows are rounded and go
        /// into the regulator temperature columns.
        /// </summary>
        private static void transDeviceTemperature(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;

            try
            {
                myTemp32 = Int32.Parse(msgData.Substring(Device_ID, 2), System.Globalization.NumberStyles.HexNumber);
                if (myTemp32 > 0 && myTemp32 <= 240)
                {
                    Double myDouble = myTemp32 - Alternator_Current;
                    translationTable.Add(Device_Temperature_C, myDouble.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Regulator_Temperature_C"] = Math.Round(myDouble, 0);
                    myChartData.Rows.Add(dr);
                    myDouble = ((myDouble * 1.8) + 32);
                    translationTable.Add(Device_Temperature_F, myDouble.ToString());
                    DataRow myrow = myChartData.NewRow();
                    myrow["msgCount"] = msgCount;
                    myrow["msgTime"] = msgTime;
                    myrow["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    myrow["Regulator_Temperature_F"] = Math.Round(myDouble, 0);
                    myChartData.Rows.Add(myrow);

                }
                else
                {
                    translationTable.Add(Device_Temperature_C, "---");
                    translationTable.Add(Device_Temperature_F, "---");
                }
            }
            catch
            {
            }
            return;
        }

        private static void transPWMDCDC(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
        }

        /// <summary>
        /// Bytes 1:0, with (raw - 1600) * 0.05 rounded to one decimal. Raw 2000 gives 20.0 and raw
        /// 1000 gives -30.0. Raw 0 and 0x7FFF or above show "---".
        /// </summary>
        private static void transEqualizerOutputCurrent(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;
            Double doubleVal = 0;

            try
            {
                myTemp32 = Int32.Parse(msgData.Substring(3, 2) + msgData.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);

                if (myTemp32 > 0 && myTemp32 < 0x7FFF)
                {
                    doubleVal = Math.Round((((double)myTemp32 - 1600) * 0.05), 1);
                    translationTable.Add(Equalizer_Output_Current, doubleVal.ToString("0.0"));
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Equalizer_Output_Current"] = doubleVal;
                    myChartData.Rows.Add(dr);

                }
                else
                {
                    translationTable.Add(Equalizer_Output_Current, "---");
                }

            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Bytes 1:0 are parsed as a signed Int16, then 0x7D7F (32127) is subtracted in Int16
        /// arithmetic. Raw 0x7E00 gives 32256 - 32127 = 129. Under the default unchecked context,
        /// raw 0x8000 (-32768) wraps to 641. There is no try and nothing is charted.
        /// </summary>
        private static void transHourMeter(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            Int16 myI16 = Convert.ToInt16(msgData.Substring(3, 2) + msgData.Substring(0, 2), 16);
            myI16 -= 0x7D7F;
            translationTable.Add(Hour_Meter, myI16.ToString());

            return;
        }

        /// <summary>
        /// Same offset and Int16 wrap as transHourMeter, reading bytes 5:4.
        /// </summary>
        private static void transHourMeterV2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            Int16 myI16 = Convert.ToInt16(msgData.Substring(Device_ID, 2) + msgData.Substring(Battery_Voltage_28, 2), 16);
            myI16 -= 0x7D7F;
            translationTable.Add(Hour_Meter, myI16.ToString());
            return;
        }

        /// <summary>
        /// Byte 2 is compared as text: "00" shows Off and anything else shows On.
        /// </summary>
        private static void transLeaderTimeout(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp;
            if (msgData.Substring(6, 2) != "00")
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Leader_Timeout, myTemp);
            return;
        }

        /// <summary>
        /// Byte 3 is compared as text with the case-sensitive "FC", so the hex text must be upper
        /// case for Off; any other value shows On.
        /// </summary>
        private static void transWarningLight(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp;
            if (msgData.Substring(9, 2) != "FC")
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Warning_Light, myTemp);
        }

        /// <summary>
        /// Same test as transWarningLight, applied to byte 2.
        /// </summary>
        private static void transWarningLightV2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp;
            if (msgData.Substring(6, 2) != "FC")
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Warning_Light, myTemp);
        }


        /// <summary>
        /// Byte 4 codes 1 to 4 map to LED colours; 0 and every other value show "Unknown".
        /// </summary>
        private static void transLEDStatus(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String mystr;
            Byte ledByte = Convert.ToByte(msgData.Substring(Battery_Voltage_28, 2), 16);
            switch (ledByte)
            {
                case 0x01:
                    mystr = "Solid Green";
                    break;
                case 0x02:
                    mystr = "Flashing Amber";
                    break;
                case 0x03:
                    mystr = "Solid Amber";
                    break;
                case 0x04:
                    mystr = "Flashing Red";
                    break;
                default:
                    mystr = "Unknown";
                    break;
            }
            translationTable.Add(LED_Status, mystr);
        }

        /// <summary>
        /// Byte 6 equal to 0xFC reports "Sense OK", and any other value "Sense Error", under the
        /// LED_Status code.
        /// </summary>
        private static void transLEDStatusV2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            Byte ledByte = Convert.ToByte(msgData.Substring(18, 2), 16);
            String mystr;
            if (ledByte == 0xFC)
            {
                mystr = "Sense OK";
            }
            else
            {
                mystr = "Sense Error";
            }
            translationTable.Add(LED_Status, mystr);
        }

        /// <summary>
        /// Byte 6 with a colour table that differs from transLEDStatus: code 2 is flashing green
        /// and code 4 flashing amber.
        /// </summary>
        private static void transLEDStatusV3(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String mystr;
            Byte ledByte = Convert.ToByte(msgData.Substring(18, 2), 16);
            switch (ledByte)
            {
                case 0x1:
                    mystr = "Solid Green";
                    break;
                case 0x02:
                    mystr = "Flashing Green";
                    break;
                case 0x03:
                    mystr = "Solid Amber";
                    break;
                case 0x04:
                    mystr = "Flashing Amber";
                    break;
                default:
                    mystr = "Unknown";
                    break;
            }
            translationTable.Add(LED_Status, mystr);
        }

        /// <summary>
        /// Byte 4 codes 0xF0 to 0xFE, with 0xF7 and 0xFF falling to "Unknown".
        /// </summary>
        private static void transLEDStatusV4(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String mystr;
            Byte ledByte = Convert.ToByte(msgData.Substring(Battery_Voltage_28, 2), 16);
            switch (ledByte)
            {
                case 0xF0:
                    mystr = "Off";
                    break;
                case 0xF1:
                    mystr = "Solid Green";
                    break;
                case 0xF2:
                    mystr = "Flashing Amber";
                    break;
                case 0xF3:
                    mystr = "Solid Amber";
                    break;
                case 0xF4:
                    mystr = "Flashing Red";
                    break;
                case 0xF5:
                    mystr = "Flashing Green";
                    break;
                case 0xF6:
                    mystr = "Solid Red";
                    break;
                case 0xF8:
                    mystr = "Sleep Flash Amber";
                    break;
                case 0xF9:
                    mystr = "Sleep Flash Red";
                    break;
                case 0xFA:
                    mystr = "Sleep Flash Green";
                    break;
                case 0xFB:
                    mystr = "Fast Flash Amber";
                    break;
                case 0xFC:
                    mystr = "Fast Flash Red";
                    break;
                case 0xFD:
                    mystr = "Fast Flash Green";
                    break;
                case 0xFE:
                    mystr = "Alternate Colors";
                    break;
                default:
                    mystr = "Unknown";
                    break;
            }
            translationTable.Add(LED_Status, mystr);
        }

        /// <summary>
        /// The same states as transLEDStatusV4 with the high nibble cleared (0x00-0x0E), so 0xF1
        /// here shows "Unknown".
        /// </summary>
        private static void transLEDStatusV5(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String mystr;
            Byte ledByte = Convert.ToByte(msgData.Substring(Battery_Voltage_28, 2), 16);
            switch (ledByte)
            {
                case 0x00:
                    mystr = "Off";
                    break;
                case 0x01:
                    mystr = "Solid Green";
                    break;
                case 0x02:
                    mystr = "Flashing Amber";
                    break;
                case 0x03:
                    mystr = "Solid Amber";
                    break;
                case 0x04:
                    mystr = "Flashing Red";
                    break;
                case 0x05:
                    mystr = "Flashing Green";
                    break;
                case 0x06:
                    mystr = "Solid Red";
                    break;
                case 0x08:
                    mystr = "Sleep Flash Amber";
                    break;
                case 0x09:
                    mystr = "Sleep Flash Red";
                    break;
                case 0x0A:
                    mystr = "Sleep Flash Green";
                    break;
                case 0x0B:
                    mystr = "Fast Flash Amber";
                    break;
                case 0x0C:
                    mystr = "Fast Flash Red";
                    break;
                case 0x0D:
                    mystr = "Fast Flash Green";
                    break;
                case 0x0E:
                    mystr = "Alternate Colors";
                    break;
                default:
                    mystr = "Unknown";
                    break;
            }
            translationTable.Add(LED_Status, mystr);
        }

        /// <summary>
        /// Only 0xF1 to 0xF6 are named; 0xF0, which transLEDStatusV4 shows as Off, gives "Unknown"
        /// here.
        /// </summary>
        private static void transLEDStatusV6(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String mystr;
            Byte ledByte = Convert.ToByte(msgData.Substring(Battery_Voltage_28, 2), 16);
            switch (ledByte)
            {
                case 0xF1:
                    mystr = "Solid Green";
                    break;
                case 0xF2:
                    mystr = "Flashing Amber";
                    break;
                case 0xF3:
                    mystr = "Solid Amber";
                    break;
                case 0xF4:
                    mystr = "Flashing Red";
                    break;
                case 0xF5:
                    mystr = "Flashing Green";
                    break;
                case 0xF6:
                    mystr = "Solid Red";
                    break;
                default:
                    mystr = "Unknown";
                    break;
            }
            translationTable.Add(LED_Status, mystr);
        }

        /// <summary>
        /// One byte carries two LED states. The low nibble goes to LED_Status_28 and the high
        /// nibble to LED_Status_14, so 0x31 shows solid green for 28 and solid amber for 14. Nibble
        /// 7 and 15 both show "Unavailable".
        /// </summary>
        private static void transLEDStatusV7(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String mystr;
            Byte twoLedBytes = Convert.ToByte(msgData.Substring(Battery_Voltage_28, 2), 16);
            Byte ledByte1 = (Byte)((twoLedBytes) & 0x0F);
            Byte ledByte2 = (Byte)((twoLedBytes & 0xF0) >> 4);
            switch (ledByte1)
            {
                case 0x00:
                    mystr = "Off";
                    break;
                case 0x01:
                    mystr = "Solid Green";
                    break;
                case 0x02:
                    mystr = "Flashing Amber";
                    break;
                case 0x03:
                    mystr = "Solid Amber";
                    break;
                case 0x04:
                    mystr = "Flashing Red";
                    break;
                case 0x05:
                    mystr = "Flashing Green";
                    break;
                case 0x06:
                    mystr = "Solid Red";
                    break;
                case 0x07:
                    mystr = "Unavailable";
                    break;
                case 0x08:
                    mystr = "Sleep Flash Amber";
                    break;
                case 0x09:
                    mystr = "Sleep Flash Red";
                    break;
                case 0x0A:
                    mystr = "Sleep Flash Green";
                    break;
                case 0x0B:
                    mystr = "Fast Flash Amber";
                    break;
                case 0x0C:
                    mystr = "Fast Flash Red";
                    break;
                case 0x0D:
                    mystr = "Fast Flash Green";
                    break;
                case 0x0E:
                    mystr = "Alternating Colors";
                    break;
                default:
                    mystr = "Unavailable";
                    break;
            }
            translationTable.Add(LED_Status_28, mystr);
            switch (ledByte2)
            {
                case 0x00:
                    mystr = "Off";
                    break;
                case 0x01:
                    mystr = "Solid Green";
                    break;
                case 0x02:
                    mystr = "Flashing Amber";
                    break;
                case 0x03:
                    mystr = "Solid Amber";
                    break;
                case 0x04:
                    mystr = "Flashing Red";
                    break;
                case 0x05:
                    mystr = "Flashing Green";
                    break;
                case 0x06:
                    mystr = "Solid Red";
                    break;
                case 0x07:
                    mystr = "Unavailable";
                    break;
                case 0x08:
                    mystr = "Sleep Flash Amber";
                    break;
                case 0x09:
                    mystr = "Sleep Flash Red";
                    break;
                case 0x0A:
                    mystr = "Sleep Flash Green";
                    break;
                case 0x0B:
                    mystr = "Fast Flash Amber";
                    break;
                case 0x0C:
                    mystr = "Fast Flash Red";
                    break;
                case 0x0D:
                    mystr = "Fast Flash Green";
                    break;
                case 0x0E:
                    mystr = "Alternating Colors";
                    break;
                default:
                    mystr = "Unavailable";
                    break;
            }
            translationTable.Add(LED_Status_14, mystr);
        }

        /// <summary>
        /// Byte 4 codes 0 to 4 are reported as limp-mode reasons under LED_Status; other values
        /// show "Unknown".
        /// </summary>
        private static void transLimpMode(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            Byte ledByte = Convert.ToByte(msgData.Substring(Battery_Voltage_28, 2), 16);
            String mystr;
            switch (ledByte)
            {
                case 0x00:
                    mystr = "LED Off";
                    break;
                case 0x01:
                    mystr = "OVCO";
                    break;
                case 0x02:
                    mystr = "Under 2000 RPM";
                    break;
                case 0x03:
                    mystr = "Bad Battery/Alt Temp Sensor";
                    break;
                case 0x04:
                    mystr = "Limp Mode";
                    break;
                default:
                    mystr = "Unknown";
                    break;
            }
            translationTable.Add(LED_Status, mystr);
        }

        /// <summary>
        /// Byte 5 shown as a decimal count from 0 to 255; 0x0A gives "10".
        /// </summary>
        private static void transOVCOCounter(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            Byte ovcoByte = Convert.ToByte(msgData.Substring(Device_ID, 2), 16);
            translationTable.Add(OVCO_Counter, ovcoByte.ToString());
        }

        /// <summary>
        /// Same as transOVCOCounter, reading byte 2.
        /// </summary>
        private static void transOVCOCounterV2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            Byte ovcoByte = Convert.ToByte(msgData.Substring(6, 2), 16);
            translationTable.Add(OVCO_Counter, ovcoByte.ToString());
        }

        /// <summary>
        /// Byte 6 is shown and charted as a whole number from 0 to 254. The value 255 shows "---".
        /// </summary>
        private static void transPercentField(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;

            try
            {
                myTemp32 = Int32.Parse(msgData.Substring(18, 2), System.Globalization.NumberStyles.HexNumber);

                if (myTemp32 < 255 && myTemp32 >= 0)
                {
                    translationTable.Add(Percent_Field, myTemp32.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Percent_Field"] = myTemp32;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Percent_Field, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Same limits as transPercentField, reading byte 1.
        /// </summary>
        private static void transPercentFieldV2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;

            try
            {
                myTemp32 = Int32.Parse(msgData.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);

                if (myTemp32 < 255 && myTemp32 >= 0)
                {
                    translationTable.Add(Percent_Field, myTemp32.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Percent_Field"] = myTemp32;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Percent_Field, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Same limits as transPercentField, reading byte 0.
        /// </summary>
        private static void transPercentFieldDual(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;

            try
            {
                myTemp32 = Int32.Parse(msgData.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);

                if (myTemp32 < 255 && myTemp32 >= 0)
                {
                    translationTable.Add(Percent_Field, myTemp32.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Percent_Field"] = myTemp32;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Percent_Field, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Offset-40 temperature in byte 7. The °F value comes from Util.CtoF.
        /// </summary>
        private static void transBatteryTemperature(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                Int32 myI32 = Int32.Parse(msgData.Substring(21, 2), System.Globalization.NumberStyles.HexNumber);

                if (myI32 > 0 && myI32 <= 240) // default value for representing an error (invalid/not available)
                {
                    // Minutes are computed once and reused for both chart rows.
                    Single myTime = (Single)Math.Round((((float)msgTime) / 60000), 2);
                    // Raw 1 to 240 gives -39 to 200 °C; raw 65 gives 25. Raw 0 and 241-255 take
                    // the "---" branch.
                    myI32 -= Alternator_Current;
                    translationTable.Add(Battery_Temperature_C, myI32.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = myTime;
                    dr["Battery_Temperature_C"] = myI32;
                    myChartData.Rows.Add(dr);
                    Int32 myI5 = Util.CtoF(myI32);
                    translationTable.Add(Battery_Temperature_F, myI5.ToString());
                    dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = myTime;
                    dr["Battery_Temperature_F"] = myI5;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Battery_Temperature_C, "---");
                    translationTable.Add(Battery_Temperature_F, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Byte 2 with the same offset-40 scheme and Fahrenheit helper as transBatteryTemperature,
        /// stored under the Battery2 codes and columns.
        /// </summary>
        private static void transBattery2Temperature(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            try
            {
                Int32 myI32 = Int32.Parse(msgData.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);

                if (myI32 > 0 && myI32 <= 240)
                {
                    Single myTime = (Single)Math.Round((((float)msgTime) / 60000), 2);
                    myI32 -= Alternator_Current;
                    translationTable.Add(Battery2_Temperature_C, myI32.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = myTime;
                    dr["Battery2_Temperature_C"] = myI32;
                    myChartData.Rows.Add(dr);
                    Int32 myI5 = Util.CtoF(myI32);
                    translationTable.Add(Battery2_Temperature_F, myI5.ToString());
                    dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = myTime;
                    dr["Battery2_Temperature_F"] = myI5;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Battery2_Temperature_C, "---");
                    translationTable.Add(Battery2_Temperature_F, "---");
                }
            }
            catch
            {
            }

            return;
        }

        /// <summary>
        /// Decodes the register-54 PGNs in one place, with a separate branch for each PGN. The
        /// 0x00FFE0 and 0x00FFE6 branches have no try, and translateMessage calls this without one,
        /// so their exceptions reach the caller.
        /// </summary>
        private static void trans_C2002_PGNs(UInt32 msgPGN, String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;
            Int32 myTempByte = 0;
            Double dblVal = 0;
            Double lowSideVal = 0;

            switch (msgPGN)
            {
                case 0x00FFD6:                                  // 0x00FFD6 = J1939PGN65494
                    {
                        try
                        {
                            // Bytes 1:0 at 0.005 per count, rounded to three places; raw 2800
                            // gives 14.000.
                            myTemp = msgData.Substring(3, 2) + msgData.Substring(0, 2);
                            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);

                            if (myTemp32 <= 0 || myTemp32 >= 0x7FFF)
                            {
                                translationTable.Add(Battery_Voltage_14, "---");
                            }
                            else
                            {
                                dblVal = Math.Round(myTemp32 * 0.005, 3);
                                translationTable.Add(Battery_Voltage_14, dblVal.ToString("0.000"));
                                // lowSideVal stays 0 when the low-side word is out of range, so
                                // the high side is then shown unreduced.
                                lowSideVal = dblVal;

                                DataRow dr = myChartData.NewRow();
                                dr["msgCount"] = msgCount;
                                dr["msgTime"] = msgTime;
                                dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                                dr["Battery_Voltage_14"] = dblVal;
                                myChartData.Rows.Add(dr);
                            }

                            myTemp = msgData.Substring(9, 2) + msgData.Substring(6, 2);
                            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);

                            if (myTemp32 <= 0 || myTemp32 >= 0x7FFF)
                            {
                                translationTable.Add(Battery_Voltage_28, "---");
                            }
                            else
                            {
                                dblVal = Math.Round(myTemp32 * 0.005, 3);
                                // Battery_Voltage_28 is shown and charted as the high-side reading
                                // minus the low side. Raw 5600 gives 28.000 - 14.000 = 14.000.
                                double myDouble = dblVal - lowSideVal;
                                translationTable.Add(Battery_Voltage_28, myDouble.ToString("0.000"));

                                DataRow dr = myChartData.NewRow();
                                dr["msgCount"] = msgCount;
                                dr["msgTime"] = msgTime;
                                dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                                dr["Battery_Voltage_28"] = myDouble;
                                myChartData.Rows.Add(dr);
                            }

                            myTemp = msgData.Substring(Device_ID, 2) + msgData.Substring(Battery_Voltage_28, 2);
                            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);
                            // Bytes 5:4 as raw * 0.05 - 1600, shown without decimals and with no
                            // range check; raw 32000 gives 0 and raw 33000 gives 50.
                            dblVal = ((double)myTemp32 * 0.05) - (double)1600;
                            translationTable.Add(Battery_Current_14, dblVal.ToString("0"));

                            // Same current formula for bytes 7:6.
                            myTemp = msgData.Substring(21, 2) + msgData.Substring(18, 2);
                            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);
                            dblVal = ((double)myTemp32 * 0.05) - (double)1600;
                            translationTable.Add(Battery_Current_28, dblVal.ToString("0"));
                        }
                        catch
                        {
                        }
                        break;
                    }
                //---------------------------------------------
                case 0x00FFD9:                                  // 0x00FFD9 = J1939PGN65497
                    {
                        try
                        {
                            // Only frames whose byte 0 text is exactly "05" carry the temperature;
                            // otherwise the break leaves both codes unset.
                            myTemp = msgData.Substring(0, 2);
                            if (myTemp != "05")
                                break;
                            // Byte 6 is the high byte and byte 5 the low byte. The value is raw *
                            // 0.1 - 3000, accepted from 1 to 65000, so raw 30250 gives about 25 °C
                            // and 77 °F. The display keeps decimals and the chart rounds them.
                            myTemp = msgData.Substring(18, 2) + msgData.Substring(Device_ID, 2);
                            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);

                            if (myTemp32 <= 65000 && myTemp32 > 0)
                            {
                                dblVal = ((double)myTemp32 * 0.1) - (double)3000;
                                translationTable.Add(Battery_Temperature_C, dblVal.ToString());
                                DataRow dr = myChartData.NewRow();
                                dr["msgCount"] = msgCount;
                                dr["msgTime"] = msgTime;
                                dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                                dr["Battery_Temperature_C"] = Math.Round(dblVal, 0);
                                myChartData.Rows.Add(dr);
                                dblVal = ((dblVal * 1.8) + 32);
                                translationTable.Add(Battery_Temperature_F, dblVal.ToString());
                                DataRow myrow = myChartData.NewRow();
                                myrow["msgCount"] = msgCount;
                                myrow["msgTime"] = msgTime;
                                myrow["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                                myrow["Battery_Temperature_F"] = Math.Round(dblVal, 0);
                                myChartData.Rows.Add(myrow);
                            }
                            else
                            {
                                translationTable.Add(Battery_Temperature_C, "---");
                                translationTable.Add(Battery_Temperature_F, "---");
                            }
                        }
                        catch
                        {
                        }
                        break;
                    }


                // Same identity decoders as the 0x00FFE0 case in translateMessage, but without a
                // try, so an error here propagates.
                case 0x00FFE0:                                  // 0x00FFE0 = J1939PF65504
                    transDeviceID(msgData, msgTime, msgCount, translationTable);
                    transHardwareVersion(msgData, msgTime, msgCount, translationTable);
                    transSoftwareVersion(msgData, msgTime, msgCount, translationTable);
                    transBootLoaderVersion(msgData, msgTime, msgCount, translationTable);
                    break;

                //---------------------------------------------
                case 0x00FFE2:                                  // 0x00FFE2 = J1939PGN65506
                    {
                        try
                        {
                            // Output current is raw / 20 - 1600 in integer steps, clamped above at
                            // 125 but not below. Raw 33000 gives 50, raw 40000 gives 400 then 125,
                            // and raw 20000 gives -600.
                            myTemp = msgData.Substring(3, 2) + msgData.Substring(0, 2);
                            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);

                            if (myTemp32 <= 0 || myTemp32 >= 0xFFFF)
                            {
                                translationTable.Add(Equalizer_Output_Current, "---");
                            }
                            else
                            {
                                myTemp32 = myTemp32 / 20;
                                myTemp32 -= 1600;
                                if (myTemp32 > 125)

                                {
                                    myTemp32 = 125;
                                }
                                translationTable.Add(Equalizer_Output_Current, myTemp32.ToString());
                                DataRow dr = myChartData.NewRow();
                                dr["msgCount"] = msgCount;
                                dr["msgTime"] = msgTime;
                                dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                                dr["Equalizer_Output_Current"] = myTemp32;
                                myChartData.Rows.Add(dr);
                            }

                            // Byte 3 as a plain decimal count.
                            myTemp = msgData.Substring(9, 2);
                            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);
                            translationTable.Add(C2002_TimeToSleep, myTemp32.ToString());

                            // Byte 5 goes through * 4 / 10 then * 2 / 5 in integer steps,
                            // truncating each time. Byte 200 gives 80 and then 32, and byte 255
                            // gives 102 and then 40.
                            myTemp = msgData.Substring(Device_ID, 2);
                            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);
                            myTemp32 *= 4;
                            myTemp32 /= 10;
                            if (myTemp32 > 250)
                            {
                                translationTable.Add(Percent_Field, "n/a");
                            }
                            else
                            {
                                myTemp32 <<= 1;   //*= 2, multiple by two
                                myTemp32 /= 5; //Divide by 5
                                translationTable.Add(Percent_Field, myTemp32.ToString());
                                DataRow dr = myChartData.NewRow();
                                dr["msgCount"] = msgCount;
                                dr["msgTime"] = msgTime;
                                dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                                dr["Percent_Field"] = myTemp32;
                                myChartData.Rows.Add(dr);
                            }

                            myTemp = msgData.Substring(18, 2);
                            // The low nibble of byte 6 maps to a two-digit code for 0, 1, 4, 5, 6
                            // and 15, and "99" otherwise. 0x35 gives "05" and 0x03 gives "99".
                            myTemp32 = 0x0F & Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);
                            String fStatus = String.Empty;
                            switch (myTemp32)
                            {
                                case 0: fStatus = "00"; break;
                                case 1: fStatus = "01"; break;
                                case 4: fStatus = "04"; break;
                                case 5: fStatus = "05"; break;
                                case 6: fStatus = "06"; break;
                                case 15: fStatus = "15"; break;
                                default: fStatus = "99"; break;
                            }
                            translationTable.Add(LED_Status, fStatus);

                            // Byte 7 as an offset-40 temperature, displayed unrounded and charted
                            // rounded in the regulator temperature columns.
                            myTemp = msgData.Substring(21, 2);
                            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);
                            if (myTemp32 <= 240 && myTemp32 > 0) // Default value for representing an error (invalid/not available)
                            {
                                Double temp = (myTemp32 - Alternator_Current);
                                myTemp = temp.ToString();
                                translationTable.Add(Device_Temperature_C, myTemp);
                                DataRow dr = myChartData.NewRow();
                                dr["msgCount"] = msgCount;
                                dr["msgTime"] = msgTime;
                                dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                                dr["Regulator_Temperature_C"] = Math.Round(temp, 0);
                                myChartData.Rows.Add(dr);
                                temp = ((temp * 1.8) + 32);
                                myTemp = temp.ToString();
                                translationTable.Add(Device_Temperature_F, myTemp);
                                DataRow myrow = myChartData.NewRow();
                                myrow["msgCount"] = msgCount;
                                myrow["msgTime"] = msgTime;
                                myrow["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                                myrow["Regulator_Temperature_F"] = Math.Round(temp, 0);
                                myChartData.Rows.Add(myrow);
                            }
                            else
                            {
                                translationTable.Add(Device_Temperature_C, "---");
                                translationTable.Add(Device_Temperature_F, "---");
                            }
                        }
                        catch
                        {
                        }
                    }
                    break;
                //---------------------------------------------
                case 0x00FFE6:                                  // 0x00FFE6 = J1939PGN65510
                    {
                        // Byte 0 holds two-bit fields at bits 0-1, 2-3 and 6-7. 0x4D = 0100 1101
                        // gives shut-down "01", stand-by "03" and hardware fault "01".
                        myTemp = msgData.Substring(0, 2);
                        myTempByte = 0xFF & Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);

                        myTemp32 = 0x03 & myTempByte;
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_fShutDown, myTemp);
                        myTemp32 = 0x03 & (myTempByte >> 2);
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_fStandBy, myTemp);
                        myTemp32 = 0x03 & (myTempByte >> 6);
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_fHwFault, myTemp);
                        // In byte 1, bits 4-5 are not read; the other three pairs give over-heat,
                        // current-limit and remote-sense states.
                        myTemp = msgData.Substring(3, 2);
                        myTempByte = 0xFF & Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);

                        myTemp32 = 0x03 & myTempByte;
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_fOverHeat, myTemp);
                        myTemp32 = 0x03 & (myTempByte >> 2);
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_fIoutLimit, myTemp);
                        myTemp32 = 0x03 & (myTempByte >> 6);
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_fRmtSense, myTemp);

                        // All four pairs of byte 2 are used, from bits 0-1 up to bits 6-7.
                        myTemp = msgData.Substring(6, 2);
                        myTempByte = 0xFF & Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);

                        myTemp32 = 0x03 & myTempByte;
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_fUvFault, myTemp);
                        myTemp32 = 0x03 & (myTempByte >> 2);
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_fImbFault, myTemp);
                        myTemp32 = 0x03 & (myTempByte >> 4);
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_fOvFault, myTemp);
                        myTemp32 = 0x03 & (myTempByte >> 6);
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_fDevFault, myTemp);

                        // Byte 3 pairs at bits 0-1, 4-5 and 6-7 are read; bits 2-3 are skipped.
                        myTemp = msgData.Substring(9, 2);
                        myTempByte = 0xFF & Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);
                        myTemp32 = 0x03 & myTempByte;
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_fRcFault, myTemp);
                        myTemp32 = 0x03 & (myTempByte >> 4);
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_f14VBPPS, myTemp);
                        myTemp32 = 0x03 & (myTempByte >> 6);
                        myTemp = myTemp32.ToString("00");
                        translationTable.Add(C2002_fLVD, myTemp);

                        myTemp = msgData.Substring(11, 2);
                        myTempByte = 0xFF & Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);
                        //Heartbeat
                    }
                    break;
                //---------------------------------------------
                case 0x00FFE7:                                  // 0x00FFE7 = J1939PGN65511
                    {
                        if ((msgData[0] == 0xFF) && (msgData[1] == 0xFF) && (msgData[2] == 0xFF) && (msgData[3] == 0xFF))
                        {
                            translationTable.Add(C2002_LVD_Voltage, "n/a");
                            translationTable.Add(C2002_LVD_SignalPulse, "n/a");
                            translationTable.Add(C2002_CSPWR_Status, "n/a");
                            translationTable.Add(C2002_PRGOUT_HSLS_Status, "n/a");
                            translationTable.Add(C2002_PRGOUT_ONOFF_Status, "n/a");
                            translationTable.Add(C2002_PRGOUT_Flags, "n/a");
                        }

                        myTemp = msgData.Substring(3, 2) + msgData.Substring(0, 2);
                        myTempByte = 0xFFFF & Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);
                    }
                    break;
                default:
                    break;
            }
            return;
        }

        /// <summary>
        /// Same decoding as the 0x00FFD9 branch of trans_C2002_PGNs. The "05" check sits before the
        /// try, so a short or null msgData throws from it rather than being swallowed.
        /// </summary>
        private static void transEqualizerBatteryBankTemperature(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;

            myTemp = msgData.Substring(0, 2);
            if (myTemp != "05")
                return;
            try
            {
                myTemp = msgData.Substring(18, 2) + msgData.Substring(Device_ID, 2);
                myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);

                if (myTemp32 <= 65000 && myTemp32 > 0)
                {
                    Double doubleVal = ((double)myTemp32 * 0.1) - (double)3000;
                    translationTable.Add(Battery_Temperature_C, doubleVal.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Battery_Temperature_C"] = Math.Round(doubleVal, 0);
                    myChartData.Rows.Add(dr);
                    doubleVal = ((doubleVal * 1.8) + 32);
                    translationTable.Add(Battery_Temperature_F, doubleVal.ToString());
                    DataRow myrow = myChartData.NewRow();
                    myrow["msgCount"] = msgCount;
                    myrow["msgTime"] = msgTime;
                    myrow["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    myrow["Battery_Temperature_F"] = Math.Round(doubleVal, 0);
                    myChartData.Rows.Add(myrow);
                }
                else
                {
                    translationTable.Add(Battery_Temperature_C, "---");
                    translationTable.Add(Battery_Temperature_F, "---");
                }
            }
            catch
            {
            }
            return;
        }

        private static void transEqualizerFlags(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;

            myTemp = msgData.Substring(0, 2);
            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);

            return;
        }

        /// <summary>
        /// Stores byte 7 as a decimal under LED_Status.
        /// </summary>
        private static void transEqualizerMode(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;

            myTemp = msgData.Substring(21, 2);
            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);
            translationTable.Add(LED_Status, myTemp32.ToString());
            return;
        }

        /// <summary>
        /// Stores byte 6 as a decimal under Leader_Timeout.
        /// </summary>
        private static void transEqualizerSensor(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;

            myTemp = msgData.Substring(18, 2);
            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);
            translationTable.Add(Leader_Timeout, myTemp32.ToString());
            return;
        }

        /// <summary>
        /// Bytes 1:0 * 0.05 plus 0.01 in decimal, then rounded to one place. The extra 0.01 makes a
        /// value ending in .05 round up instead of to even. Raw 561 gives 28.05 + 0.01 = 28.06,
        /// shown as 28.1, and raw 560 gives 28.0. Only values above 0 and below 255 are shown and
        /// charted.
        /// </summary>
        private static void transSetPoint(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            Decimal mySp = 0;

            try
            {
                mySp = Math.Round((Int32.Parse(msgData.Substring(3, 2) + msgData.Substring(0, 2), System.Globalization.NumberStyles.HexNumber) * (decimal).05 + (decimal).01), 1);

                if (mySp < 255 && mySp > 0)
                {
                    translationTable.Add(Set_Point, mySp.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Set_Point"] = mySp;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Set_Point, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Same arithmetic on bytes 3:2. The value is stored under Set_Point_14 but charted in the
        /// Set_Point column.
        /// </summary>
        private static void transSetPoint14(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            Decimal mySp = 0;

            try
            {
                mySp = Math.Round((Int32.Parse(msgData.Substring(9, 2) + msgData.Substring(6, 2), System.Globalization.NumberStyles.HexNumber) * (decimal).05 + (decimal).01), 1);

                if (mySp < 255 && mySp > 0)
                {
                    translationTable.Add(Set_Point_14, mySp.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Set_Point"] = mySp;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Set_Point_14, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Same arithmetic on bytes 4:3, for the register-42 layout.
        /// </summary>
        private static void transSetPointV2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            Decimal mySp = 0;

            try
            {
                mySp = Math.Round((Int32.Parse(msgData.Substring(Battery_Voltage_28, 2) + msgData.Substring(9, 2), System.Globalization.NumberStyles.HexNumber) * (decimal).05 + (decimal).01), 1);

                if (mySp < 255 && mySp > 0)
                {
                    translationTable.Add(Set_Point, mySp.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Set_Point"] = mySp;
                    myChartData.Rows.Add(dr);
                }
                else
                {
                    translationTable.Add(Set_Point, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Byte 2 from 1 to 254 as an offset-40 temperature, with Fahrenheit as C * 1.8 + 32 shown
        /// unrounded and charted rounded; raw 65 gives 25 and 77.
        /// </summary>
        private static void transSetPointBattery(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;

            try
            {
                myTemp32 = Int32.Parse(msgData.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                if (myTemp32 < 255 && myTemp32 > 0)
                {
                    Double temp = (myTemp32 - Alternator_Current);
                    translationTable.Add(Set_Point_Battery_C, temp.ToString());
                    DataRow dr = myChartData.NewRow();
                    dr["msgCount"] = msgCount;
                    dr["msgTime"] = msgTime;
                    dr["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    dr["Set_Point_Battery_C"] = Math.Round(temp, 0);
                    myChartData.Rows.Add(dr);
                    temp = ((temp * 1.8) + 32);
                    translationTable.Add(Set_Point_Battery_F, temp.ToString());
                    DataRow myrow = myChartData.NewRow();
                    myrow["msgCount"] = msgCount;
                    myrow["msgTime"] = msgTime;
                    myrow["msgMinutes"] = Math.Round((((float)msgTime) / 60000), 2);
                    myrow["Set_Point_Battery_F"] = Math.Round(temp, 0);
                    myChartData.Rows.Add(myrow);
                }
                else
                {
                    translationTable.Add(Set_Point_Battery_C, "---");
                    translationTable.Add(Set_Point_Battery_F, "---");
                }
            }
            catch
            {
            }
            return;
        }

        /// <summary>
        /// Byte 6 is turned into an eight-character binary string, so index 7 is bit 0 (Spin),
        /// index 6 is bit 1 (Ramp) and index 5 is bit 2 (OVCO latch). 0x05 becomes "00000101",
        /// which gives Spin On, Ramp Off and latch On.
        /// </summary>
        private static void transFlags(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp;
            String myFlags;
            Byte myHexByte = Convert.ToByte(msgData.Substring(18, 2), 16);
            myFlags = (Convert.ToString(myHexByte, 2)).PadLeft(8, '0');
            if (myFlags.Substring(7, 1) == "1")
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Spin, myTemp);
            if (myFlags.Substring(6, 1) == "1")
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Ramp, myTemp);
            if (myFlags.Substring(5, 1) == "1")
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(OVCO_Latch, myTemp);
        }

        /// <summary>
        /// Byte 4 bits 0, 1, 2 and 6 give Spin, Ramp, OVCO latch and field-coil fault. Bytes 5 and
        /// 6 are copied as raw hex text into Flags_2 and Flags_3.
        /// </summary>
        private static void transFlagsV2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp;
            Byte flags = Byte.Parse(msgData.Substring(Battery_Voltage_28, 2), System.Globalization.NumberStyles.HexNumber);
            if ((flags & 0x01) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Spin, myTemp);
            if ((flags & 0x02) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Ramp, myTemp);
            if ((flags & 0x04) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(OVCO_Latch, myTemp);

            if ((flags & 0x40) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Fieldcoil_Fault, myTemp);

            translationTable.Add(Flags_2, msgData.Substring(Device_ID, 2));
            translationTable.Add(Flags_3, msgData.Substring(18, 2));
        }
        /// <summary>
        /// Byte 4 with the same bits as transFlagsV2, plus bit 5 reported as Warning_Light; no raw
        /// bytes are copied.
        /// </summary>
        private static void transFlagsV3(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp;
            Byte flags = Byte.Parse(msgData.Substring(Battery_Voltage_28, 2), System.Globalization.NumberStyles.HexNumber);
            if ((flags & 0x01) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Spin, myTemp);
            if ((flags & 0x02) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Ramp, myTemp);
            if ((flags & 0x04) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(OVCO_Latch, myTemp);

            if ((flags & 0x20) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Warning_Light, myTemp);


            if ((flags & 0x40) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Fieldcoil_Fault, myTemp);

        }
        /// <summary>
        /// Byte 5, using the same bit positions as transFlagsV3. Bit 6 reads "Fault" or "Ok" rather
        /// than On/Off.
        /// </summary>
        private static void transFlagsV4(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            String myTemp;
            Byte flags = Byte.Parse(msgData.Substring(Device_ID, 2), System.Globalization.NumberStyles.HexNumber);
            if ((flags & 0x01) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Spin, myTemp);
            if ((flags & 0x02) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Ramp, myTemp);
            if ((flags & 0x04) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(OVCO_Latch, myTemp);

            if ((flags & 0x20) > 0)
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Warning_Light, myTemp);

            if ((flags & 0x40) > 0)
            {
                myTemp = "Fault";
            }
            else
            {
                myTemp = "Ok";
            }
            translationTable.Add(Fieldcoil_Fault, myTemp);
        }

        /// <summary>
        /// Byte 5 stored as a decimal number.
        /// </summary>
        private static void transFlags2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable, DataTable myChartData)
        {
            Byte flags2 = Convert.ToByte(msgData.Substring(Device_ID, 2), 16);
            translationTable.Add(Flags_2, flags2.ToString());
        }

        /// <summary>
        /// Byte 6 bit 5; the shift binds tighter than &amp;, so this tests (flags &gt;&gt; 5) &amp;
        /// 1. Set means "Single" and clear means "Dual".
        /// </summary>
        private static void transFlags2V2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            Byte flags = Convert.ToByte(msgData.Substring(18, 2), 16);
            if ((flags >> 5 & 0x01) != 0)
            {
                translationTable.Add(Operation_Status, "Single");
            }
            else
            {
                translationTable.Add(Operation_Status, "Dual");
            }
        }

        /// <summary>
        /// Byte 6 stored as a decimal number.
        /// </summary>
        private static void transFlags3(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;

            myTemp = msgData.Substring(18, 2);
            myTemp32 = Int32.Parse(myTemp, System.Globalization.NumberStyles.HexNumber);
            translationTable.Add(Flags_3, myTemp32.ToString());
            return;
        }
        /// <summary>
        /// Byte 7 bit 6 reports sense voltage "Fail" and bit 7 reports surge suppression
        /// "Disabled"; a clear bit gives "OK".
        /// </summary>
        private static void transFlags3V2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp = String.Empty;
            Byte flags3 = Byte.Parse(msgData.Substring(21, 2), System.Globalization.NumberStyles.HexNumber);
            if ((flags3 >> 6 & 0x01) != 0)
            {
                translationTable.Add(Sense_Voltage, "Fail");
            }
            else
            {
                translationTable.Add(Sense_Voltage, "OK");
            }
            if ((flags3 >> 7 & 0x01) != 0)
            {
                translationTable.Add(Surge_Suppresion, "Disabled");
            }
            else
            {
                translationTable.Add(Surge_Suppresion, "OK");
            }
        }
        /// <summary>
        /// Same bit positions as transFlags, read from byte 3 of the dual-layout PGNs.
        /// </summary>
        private static void transFlagsDual(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp = String.Empty;
            String myFlags = String.Empty;
            Byte myHexByte = Convert.ToByte(msgData.Substring(9, 2), 16);
            myFlags = (Convert.ToString(myHexByte, 2)).PadLeft(8, '0');
            if (myFlags.Substring(7, 1) == "1")
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Spin, myTemp);
            if (myFlags.Substring(6, 1) == "1")
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(Ramp, myTemp);
            if (myFlags.Substring(5, 1) == "1")
            {
                myTemp = "On";
            }
            else
            {
                myTemp = "Off";
            }
            translationTable.Add(OVCO_Latch, myTemp);
        }

        /// <summary>
        /// Byte 7 codes 1 to 4 map to charge-voltage labels; any other value gives "n/a".
        /// </summary>
        private static void transBatteryType(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp;
            Byte batteryByte = Convert.ToByte(msgData.Substring(21, 2), 16);
            switch (batteryByte)
            {
                case 1:
                    myTemp = "[1] 27.5V/8D";
                    break;
                case 2:
                    myTemp = "[2] 28.0V/G31";
                    break;
                case 3:
                    myTemp = "[3] 28.5V/AGM";
                    break;
                case 4:
                    myTemp = "[4] 29.0V";
                    break;
                default:
                    myTemp = "n/a";
                    break;
            }
            translationTable.Add(Battery_Type, myTemp);
        }

        /// <summary>
        /// Byte 7 with a different label set for register 51, where any other value gives
        /// "Unknown".
        /// </summary>
        private static void transBatteryTypeV2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp;
            Byte batteryByte = Convert.ToByte(msgData.Substring(21, 2), 16);
            switch (batteryByte)
            {
                case 1:
                    myTemp = "[1] Lead Acid";
                    break;
                case 2:
                    myTemp = "[2] Gel";
                    break;
                case 3:
                    myTemp = "[3] 27.5 Limp Mode";
                    break;
                default:
                    myTemp = "Unknown";
                    break;
            }
            translationTable.Add(Battery_Type, myTemp);
        }

        /// <summary>
        /// Byte 7 codes 0 to 3 map to labels numbered [1] to [4], one higher than the raw code.
        /// </summary>
        private static void transBatteryTypeV3(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp;
            Byte batteryByte = Convert.ToByte(msgData.Substring(21, 2), 16);
            switch (batteryByte)
            {
                case 0:
                    myTemp = "[1] Hawker";
                    break;
                case 1:
                    myTemp = "[2] 6TMF";
                    break;
                case 2:
                    myTemp = "[3] Hawker/6TMF";
                    break;
                case 3:
                    myTemp = "[4] Other Types";
                    break;
                default:
                    myTemp = "n/a";
                    break;
            }
            translationTable.Add(Battery_Type, myTemp);
        }

        /// <summary>
        /// Byte 1 codes 0xE0 to 0xE3 map to labels [1] to [4].
        /// </summary>
        private static void transBatteryTypeV4(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp;
            Byte batteryByte = Convert.ToByte(msgData.Substring(3, 2), 16);
            switch (batteryByte)
            {
                case 0xE0:
                    myTemp = "[1] Generic";
                    break;
                case 0xE1:
                    myTemp = "[2] 6TL";
                    break;
                case 0xE2:
                    myTemp = "[3] 6TMF";
                    break;
                case 0xE3:
                    myTemp = "[4] Hawker";
                    break;
                default:
                    myTemp = "n/a";
                    break;
            }
            translationTable.Add(Battery_Type, myTemp);
        }

        /// <summary>
        /// Same labels as transBatteryType, read from byte 2; the initial "n/a" covers every
        /// unmatched code.
        /// </summary>
        private static void transBatteryTypeV5(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp = "n/a";
            Byte batteryByte = Convert.ToByte(msgData.Substring(6, 2), 16);
            switch (batteryByte)
            {
                case 1:
                    myTemp = "[1] 27.5V/8D";
                    break;
                case 2:
                    myTemp = "[2] 28.0V/G31";
                    break;
                case 3:
                    myTemp = "[3] 28.5V/AGM";
                    break;
                case 4:
                    myTemp = "[4] 29.0V";
                    break;
            }
            translationTable.Add(Battery_Type, myTemp);
        }

        /// <summary>
        /// Same labels as transBatteryType, read from byte 7 with Int32.Parse.
        /// </summary>
        private static void transBatteryTypeV6(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;
            String batteryType = "n/a";

            myTemp32 = Int32.Parse(msgData.Substring(21, 2), System.Globalization.NumberStyles.HexNumber);
            switch (myTemp32)
            {
                case 1:
                    batteryType = "[1] 27.5V/8D";
                    break;
                case 2:
                    batteryType = "[2] 28.0V/G31";
                    break;
                case 3:
                    batteryType = "[3] 28.5V/AGM";
                    break;
                case 4:
                    batteryType = "[4] 29.0V";
                    break;
            }
            translationTable.Add(Battery_Type, batteryType);
        }

        /// <summary>
        /// Byte 7 codes 1 to 4 set both a type and an install location, so two codes are always
        /// written together. Other values set both to "Unknown".
        /// </summary>
        private static void transBatteryTypeV7(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp = String.Empty;
            Int32 myTemp32 = 0;
            String batteryType = "n/a";
            String batteryLocation = "n/a";

            myTemp32 = Int32.Parse(msgData.Substring(21, 2), System.Globalization.NumberStyles.HexNumber);
            switch (myTemp32)
            {
                case 1:
                    batteryType = "[1] Hawker";
                    batteryLocation = "In Engine Compartment";
                    break;
                case 2:
                    batteryType = "[2] Hawker";
                    batteryLocation = "Outside Engine Compartment";
                    break;
                case 3:
                    batteryType = "[3] 6TMF";
                    batteryLocation = "In Engine Compartment";
                    break;
                case 4:
                    batteryType = "[4] 6TMF";
                    batteryLocation = "Outside Engine Compartment";
                    break;
                default:
                    batteryType = "Unknown";
                    batteryLocation = "Unknown";
                    break;
            }
            translationTable.Add(Battery_Type, batteryType);
            translationTable.Add(Battery_Location, batteryLocation);
        }

        /// <summary>
        /// Byte 2 codes 1 to 4 combine type and location in a single label under Battery_Type.
        /// </summary>
        private static void transBatteryTypeV8(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String batteryType;
            Byte batteryByte = Convert.ToByte(msgData.Substring(6, 2), 16);
            switch (batteryByte)
            {
                case 1:
                    batteryType = "[1] Hawker Inside";
                    break;
                case 2:
                    batteryType = "[2] Hawker Outside";
                    break;
                case 3:
                    batteryType = "[3] 6TMF Inside";
                    break;
                case 4:
                    batteryType = "[4] 6TMF Outside";
                    break;
                default:
                    batteryType = "Unknown";
                    break;
            }
            translationTable.Add(Battery_Type, batteryType);
        }

        /// <summary>
        /// Byte 2 codes 1 to 4 map to 14 V class labels; other values give "n/a".
        /// </summary>
        private static void transBatteryTypeV9(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            String myTemp = "n/a";
            Byte batteryByte = Convert.ToByte(msgData.Substring(6, 2), 16);
            switch (batteryByte)
            {
                case 1:
                    myTemp = "[1] 13.8V/8D";
                    break;
                case 2:
                    myTemp = "[2] 14.0V/G31";
                    break;
                case 3:
                    myTemp = "[3] 14.3V/AGM";
                    break;
                case 4:
                    myTemp = "[4] 14.5V";
                    break;
            }
            translationTable.Add(Battery_Type, myTemp);
        }

        /**
         * 
         * @param	data	the RA field containing the device ID
         * @return	UInt32	the 32-bit device ID
         */
        public static UInt32 getDeviceID(String data)
        {
            try
            {
                // Bytes 3, 2, 1 and 0 are joined high byte first, forming a little-endian 32-bit
                // ID; "36 00 00 00" gives 0x36 = 54.
                return Convert.ToUInt32(data.Substring(9, 2) + data.Substring(6, 2) + data.Substring(3, 2) + data.Substring(0, 2), 16);
            }
            catch
            {
                // Any exception from short or non-hex text yields 0 instead of propagating.
                return 0;
            }
        }

        /// <summary>
        /// getDeviceID swallows its own parse errors, so malformed text stores the ID "0". The same
        /// number is then passed to the name lookup.
        /// </summary>
        private static void transDeviceID(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            //Device id message
            UInt32 deviceID = Translate.getDeviceID(msgData);

            translationTable.Add(Device_ID, deviceID.ToString());

            translationTable.Add(Device_Name, Devices.findDeviceName(deviceID));
        }

		/// <summary>
		/// Byte 4 text with a dot after its first digit: "21" becomes "2.1". The digits stay hex,
		/// so "1A" becomes "1.A".
		/// </summary>
		private static void transHardwareVersion(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            translationTable.Add(Hardware_Version, msgData.Substring(12, 2).Insert(1, "."));
        }

		/// <summary>
		/// Byte 6 formatted the same way, as digit, dot, digit.
		/// </summary>
		private static void transSoftwareVersion(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            translationTable.Add(Software_Version, msgData.Substring(18, 2).Insert(1, "."));
        }

		/// <summary>
		/// Byte 5 formatted the same way.
		/// </summary>
		private static void transBootLoaderVersion(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            translationTable.Add(BootLoader_Version, msgData.Substring(Device_ID, 2).Insert(1, "."));
        }

        /// <summary>
        /// TrimStart removes every leading '0' rather than inserting a dot, so "05" becomes "5".
        /// </summary>
        private static void transSoftwareVersionV2(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            //Put software version Data[5] into translationTable
            translationTable.Add(Software_Version, msgData.Substring(Device_ID, 2).TrimStart('0'));
        }

        private static void transSoftwareVersionV3(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            //Put software version Data[0] into translationTable
            translationTable.Add(Software_Version, msgData.Substring(0, 2).Insert(1, "."));
        }

        private static void transSoftwareVersionV4(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            //Put software version Data[5] into translationTable
            translationTable.Add(Software_Version, msgData.Substring(Device_ID, 2).Insert(1, "."));
        }

        private static void transHourOverflow(String msgData, UInt32 msgTime, UInt32 msgCount, Dictionary<Int32, String> translationTable)
        {
            //Put overflow Data into translation table for issue with hour data
            translationTable.Add(Hour_Meter_Format, msgData.Substring(Device_ID, 2));
        }

        /// <summary>
        /// Built once during type initialization, before mDevices in textual order. Because
        /// Dictionary.Add throws on a repeated key, a duplicate in listDeviceIDs would make every
        /// later use of Translate fail with a TypeInitializationException.
        /// </summary>
        public static Dictionary<UInt32, String> myDevices = listDeviceIDs();
        public static Devices mDevices = new Devices();

        /// <summary>
        /// Every call returns a fresh dictionary mapping numeric IDs to model labels. Keys must be
        /// unique, but their order does not matter for lookup, which is why 0x2F can sit after
        /// 0x48.
        /// </summary>
        public static Dictionary<UInt32, String> listDeviceIDs()
    {
        Dictionary<UInt32, String> newDictionary = new Dictionary<UInt32, String>();

            /** CANTX Devices **/
            newDictionary.Add(0x0B, "N3254");
	    newDictionary.Add(0x0C, "N3265");
	    newDictionary.Add(0x0D, "A2-340");
	    newDictionary.Add(0x10, "A2-346");
	    newDictionary.Add(0x11, "A2-363");
	    newDictionary.Add(0x12, "A2-341");
	    newDictionary.Add(0x14, "A2-365");
	    newDictionary.Add(0x15, "A2-367");		
	    newDictionary.Add(0x16, "A2-368");
	    newDictionary.Add(0x18, "A2-342");
            newDictionary.Add(0x19, "A2-351");
            newDictionary.Add(0x1A, "A2-343");
            newDictionary.Add(0x2A, "N3274");   
            newDictionary.Add(0x2B, "N3276");
            newDictionary.Add(0x2C, "A2-362");
            newDictionary.Add(0x33, "A2-371");
            newDictionary.Add(0x35, "A2-372");
            newDictionary.Add(0x36, "C2002");
            newDictionary.Add(0x37, "N3283");
            newDictionary.Add(0x3A, "N3285");
            newDictionary.Add(0x3B, "A2-375");
            newDictionary.Add(0x3C, "A2-376");
            newDictionary.Add(0x3F, "A2-377");
            newDictionary.Add(0x40, "A2-381");
            newDictionary.Add(0x43, "A2-378");
            newDictionary.Add(0x44, "A2-379");
            newDictionary.Add(0x45, "C2005");
            newDictionary.Add(0x48, "N2019");
            newDictionary.Add(0x2F, "N3280");
            newDictionary.Add(0x49, "N3290");
            newDictionary.Add(0x4A, "A2-308");
            newDictionary.Add(0x4B, "A2-382");
            newDictionary.Add(0x4C, "C2006");
            newDictionary.Add(0x4E, "A2-387");
            newDictionary.Add(0x50, "N2020");
            newDictionary.Add(0x51, "A2-388");
            newDictionary.Add(0x52, "A2-389");
            newDictionary.Add(0x54, "A2-390");
            newDictionary.Add(0x55, "A2-391");
            newDictionary.Add(0x59, "A2-398");
            newDictionary.Add(0x5A, "A2-399");
            newDictionary.Add(0x60, "N3298");
            newDictionary.Add(0x5F, "N3299");
            newDictionary.Add(0x65, "A2-392");
            newDictionary.Add(0x69, "A2-3109");
            newDictionary.Add(0x6C, "N32109");
            newDictionary.Add(0x87, "A2-3108");
            newDictionary.Add(0x8B, "A2-3102");  
            newDictionary.Add(0xB0, "A2-3113");
            newDictionary.Add(0xB2, "A2-3119");
            newDictionary.Add(0x8E, "A2-3114");
            /** CANRX Devices **/
            newDictionary.Add(0x3E8, "N3223");   
            newDictionary.Add(0x3F2, "N3218");    
            newDictionary.Add(0x3F3, "N3234");       
            newDictionary.Add(0x3F4, "N3269");	
            newDictionary.Add(0x3F5, "N3235");                      
            
            return newDictionary;
        }
    }
}
