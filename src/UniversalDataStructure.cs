/*
 * Defines one fixed column schema, as an empty DataTable, for decoded device messages: a message
 * number, its millisecond offset and a timestamp, followed by one typed column per decoded
 * reading. Utilities.AddTimeStamp and Utilities.SetOrderForReport01 look these columns up by name,
 * so renaming one here breaks those lookups.
 */
using System;
using System.Data;

namespace TalraLix
{
    /// <summary>
    /// Holds no state; its only member builds a new table on every call, so callers never share
    /// rows or column objects through it.
    /// </summary>
    class UniversalDataStructure
    {
        /// <summary>
        /// Returns a new table with no rows and no primary key, with columns in declaration order,
        /// so Msg_Number, Msg_Milliseconds and Msg_Time_Stamp start at ordinals 0 to 2. When
        /// Utilities.SetOrderForReport01 moves Alt_Volt_28 to ordinal 2 and the next sixteen
        /// columns after it, Msg_Time_Stamp is pushed back one place per move and ends just behind
        /// that block. Msg_Time_Stamp starts empty and is filled by Utilities.AddTimeStamp from
        /// Msg_Milliseconds. Temperatures come as paired _C and _F integer columns, and several
        /// readings have plain, _Leader and _Follower variants.
        /// </summary>
        public static DataTable GetDataTable() => new DataTable()
        {
            Columns ={
                    {"Msg_Number", typeof(uint)},
                    {"Msg_Milliseconds", typeof(uint)},
                    {"Msg_Time_Stamp", typeof(DateTime)},
                    {"Alt_Amps", typeof(short)},
                    {"Alt_Speed", typeof(ushort)},
                    {"Spin", typeof(bool)},
                    {"Alt_Temp_C", typeof(int)},
                    {"Alt_Temp_F", typeof(int)},
                    {"Alt_Volt_28", typeof(float)},
                    {"Alt_Volt_28_Leader", typeof(float)},
                    {"Alt_Volt_28_Follower", typeof(float)},
                    {"Alt_Volt_Sense", typeof(bool)},
                    {"Batt_Temp_C", typeof(int)},
                    {"Batt_Temp_F", typeof(int)},
                    {"Batt_SOC_Ref", typeof(byte)},
                    {"Batt_Temp_C_Ref", typeof(int)},
                    {"Batt_Temp_F_Ref", typeof(int)},
                    {"Batt_Type", typeof(byte)},
                    {"Batt_Volt_28", typeof(float)},
                    {"Batt2_Temp_C", typeof(int)},
                    {"Batt2_Temp_F", typeof(int)},
                    {"Batt2_SOC_Ref", typeof(byte)},
                    {"Batt2_Temp_C_Ref", typeof(int)},
                    {"Batt2_Temp_F_Ref", typeof(int)},
                    {"Batt2_Type", typeof(byte)},
                    {"Batt2_Volt_28", typeof(float)},
                    {"Batt_Volt_28_Leader", typeof(float)},
                    {"Batt_Volt_28_Follower", typeof(float)},
                    {"Batteryless_Mode_Counter", typeof(int)},
                    {"Bootloader_Version", typeof(string)},
                    {"Comm_Follower", typeof(bool)},
                    {"Comm_Smart_Sense_Current", typeof(bool)},
                    {"Comm_Smart_Sense_Temp", typeof(bool)},
                    {"Comm_Smart_Sense_Voltage", typeof(bool)},
                    {"Compensation_Voltage", typeof(float)},
                    {"Device_ID", typeof(int)},
                    {"Follower_Comm_Timeout", typeof(bool)},
                    {"Field_Coil", typeof(bool)},
                    {"Field_Coil_Current", typeof(float)},
                    {"Field_Coil_Current2", typeof(float)},
                    {"Field_Coil_Failure", typeof(bool)},
                    {"Field_Coil_Resistance", typeof(float)},
                    {"Field_Coil_Resistance2", typeof(float)},
                    {"Flags1", typeof(byte)},
                    {"Flags2", typeof(byte)},
                    {"Flags3", typeof(byte)},
                    {"Fly_Back_Counter", typeof(int)},
                    {"Hardware_Version", typeof(string)},
                    {"Leader", typeof(bool)},
                    {"Hour_Meter", typeof(ushort)},
                    {"IGN_Voltage", typeof(float)},
                    {"LED_Status_ID", typeof(byte)},
                    {"LED_Status", typeof(string)},
                    {"Output", typeof(byte)},
                    {"Output_Leader", typeof(byte)},
                    {"Output_Follower", typeof(byte)},
                    {"Output_Limit", typeof(byte)},
                    {"OVCO_Counter", typeof(byte)},
                    {"OVCO_Latch", typeof(bool)},
                    {"OVCO_Leader", typeof(bool)},
                    {"Parallel_Operation", typeof(bool)},
                    {"Parallel_Operation_Not_Working", typeof(bool)},
                    {"Reg_Temp_C", typeof(int)},
                    {"Reg_Temp_F", typeof(int)},
                    {"Ripple_Counter", typeof(int)},
                    {"Ripple_Voltage", typeof(float)},
                    {"Set_Point", typeof(float)},
                    {"Set_Point_Leader", typeof(float)},
                    {"Set_Point_Follower", typeof(float)},
                    {"Set_Point_Request_Timeout", typeof(bool)},
                    {"Soft_Start", typeof(bool)},
                    {"Software_Version", typeof(string)},
                    {"Surge_Circuit", typeof(bool)},
                    {"Surge_Protection_Not_Working", typeof(bool)},
                    {"Timeout", typeof(bool)},
                    {"Timeout_Leader", typeof(bool)},
                    {"Timeout_Follower", typeof(bool)},
                    {"Voltage_Selector", typeof(byte)},
                    {"Warning", typeof(bool)}
                }
        };
    }
}
