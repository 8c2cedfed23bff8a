using System;
using System.Data;
using System.Linq;

namespace TalraLix
{
    class ClassN3274
    {
        // Data related to each data log session
        // These are used to display related details on the dashboard
        // and to help with navigation within the data grid
        public DataTable SessionLog;
        public int ErrorCount;

        /// <summary>
        /// These settings are only stored here and are not read by this class.
        /// </summary>
        public ushort DataLogHeaderLength = 128;   // bytes, characters in XLog header?
        public UInt64 DataLogRate = 30000000;      // 30 second intervals
        public ushort DashboardDisplayRate = 200;  // do nothing, development reference only: 200 mSec is the fastest refresh for overrun purposes
        // Additional values found in Customer Session Logs, currently unused Msg ID values:  
        //   0xFE3D is only used if Serial Number is picked up (for only N3273?)
        //   0xFFD1 Proprietary, "Quick Update Version of FFC8"?
        //   0xFFD2 Proprietary, "Quick Update Version of FFC9", used mainly for dash tach display (for only N3273 off EXP2 connector?)
        //   0xFEF3 Proprietary, used for FlexPower/Lead-Acid

        public ushort last_OVCO_Counter = 0;
        public byte last_Charging_Curve;        // 0 - 3

        // Data collection placeholders
        public UInt64 last_Message_Number = 0;
        public UInt64 last_Message_Milliseconds = 0;
        /// <summary>
        /// Starting values of 255, or 10000 for speed, mark readings not yet received.
        /// </summary>
        public ushort last_Alternator_Speed = 10000;   // 0 - 10,000
        public double last_Alternator_Temperature_C = 255;  // Signed Int8 in "C + 50" format. -40 to +210,
        public double last_Alternator_Temperature_F = 255;  // Signed Int8 in "C + 50" format. -40 to +210,
        public double last_Alternator_Voltage = 255;   // 0xFF00 = Error Indicator
        public double last_Battery_Temperature_C = 255;  // 0xFF00 = Error Indicator
        public double last_Battery_Temperature_F = 255;  // 0xFF00 = Error Indicator
        public double last_Battery_Voltage = 255;   // 0xFF00 = Error Indicator
        public string last_LED_Status = "n/a";        //  n/a, fault = 0, 2 Solid Green = B, 4 Flashing Yellow = D0
        public byte last_Percent_Output = 255;   // OCVO Latch from FF01, Leader OVCO Latch = FF02 Bit 4
        public double last_Regulator_Temperature_C = 255;  // Signed Int8 in "C + 50" format. -40 to +210
        public double last_Regulator_Temperature_F = 255;  // Signed Int8 in "C + 50" format. -40 to +210
        public double last_Set_Point = 255;   // 0xFF00 = Error Indicator
        public string last_Software_Version = "n/a";  // FFE0 Scaled from file ("12" to "1.2"), OVCO counter share bytes
        public bool last_Warning_Light = false;
        
        //  Create the DataTable for the session
        public ClassN3274()
        {
            // Every instance starts with an empty table built from the fixed column set.
            SessionLog = getDataStructure();

        } // end ClassN3274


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
                      { "Message_Number", typeof(UInt64) },                   //  0 
                      { "Message_Milliseconds", typeof(UInt64) },             //  1 -- ulong integer type for N2020, search "456 5%" for overrun reference
                      { "Alternator_Speed", typeof(UInt16)},                  //  2
                      { "Alternator_Temperature_C", typeof(double)},          //  3
                      { "Alternator_Temperature_F", typeof(double)},          //  4
                      { "Alternator_Voltage", typeof(double)},                //  5
                      { "Battery_Voltage", typeof(double)},                   //  6
                      { "Charging_Curve", typeof(byte) },                     //  7
                      { "LED_Status", typeof(string)},                        //  8
                      { "OVCO_Counter", typeof(UInt16)},                      //  9
                      { "Percent_Output", typeof(byte) },                     // 10
                      { "Regulator_Temperature_C", typeof(double)},           // 11
                      { "Regulator_Temperature_F", typeof(double)},           // 12
                      { "Set_Point", typeof(double)},                         // 13
                      { "Software_Version", typeof(string)},                  // 14
                     // Flag-derived values (is there a way to derive these on the fly?)
                      {"Warning_Light", typeof(bool) }                        // 15
            }
            }; // end myDT

            return myDT;
        } // end getDataStructure()


    } // end ClassN3274
} // end namespace
