/*
 * Static helpers that turn raw J1939 message bytes into engineering values, convert temperatures
 * between Celsius and Fahrenheit, and do rounded integer division. Out-of-range or not-available
 * raw values map to fixed sentinels (0xFF, 0xFFFF, int.MaxValue or 0), which differ from one
 * helper to another. Also converts between DateTime and the day-plus-fraction numbers written to
 * log headers, and strips invalid characters from file names.
 */
using System;
using System.IO;
using System.Text;

namespace TalraLix
{
    public class Util
    {
        /// <summary>
        /// Tests bit pos of b, counting from the least significant bit: bitTest(0x04, 2) is true
        /// and bitTest(0x04, 1) is false.
        /// </summary>
        public static Boolean bitTest(Byte b, int pos)
        {
            return ((b & (1 << pos)) != 0);
        }

        /// <summary>
        /// Rounds the quotient to the nearest integer and returns 0 for a zero divider instead of
        /// throwing.
        /// </summary>
        public static uint DivideAndRound32(uint dividend, uint divider)
        {
            if (divider == 0) return 0;
            uint result = dividend / divider;
            // The result rises only when the remainder is more than half the divider, so exact
            // halves round down: 8/3 is 2 remainder 2, and 4 > 3 gives 3, but 7/2 is 3 remainder
            // 1, and 2 > 2 is false, so it stays 3.
            if (2 * (dividend % divider) > divider) result++;
            return result;
        }

        public static int DivideAndRoundInt32(int dividend, int divider)
        {
            if (divider == 0) return 0;
            int result = dividend / divider;
            if (2 * (dividend % divider) > divider) result++;
            return result;
        }

        /// <summary>
        /// Maps Celsius from -40 to 210 to Fahrenheit as (160 + 9*tC)/5, which equals 32 + 9*tC/5
        /// with integer truncation: 100 gives 1060/5 = 212. Inputs outside that range return the
        /// sentinel 0xFFFF.
        /// </summary>
        public static int CtoF(int tC)
        {
            int tF = 0xFFFF;
            if (-40 <= tC && tC <= 210)
                tF = (160 + 9 * tC) / 5;
            return tF;
        }

        /// <summary>
        /// Accepts -40 to 410 F and returns 0xFFFF otherwise; 212 gives (1060 - 160)/9 = 100.
        /// </summary>
        public static int FtoC(int tF)
        {
            int tC = 0xFFFF;
            if (-40 <= tF && tF <= 410)
                tC = (5 * tF - 32 * 5) / 9;
            return tC;
        }

        /// <summary>
        /// One-byte temperature with a -40 offset: raw 0 to 250 gives -40 to 210 C, and anything
        /// above 250 returns the sentinel 0xFF.
        /// </summary>
        public static int J1939_8bit_tC(byte t)
        {
            int t_C = 0xFF;
            if (t <= 250)
                t_C = (-40 + t);
            return t_C;
        }

        public static int J1939_16bit_Prop2_tC(byte[] ba, int pos)
        {
            // Reads a little-endian ushort at pos, scales it by 0.1 with integer division and then
            // removes an offset of 3000: raw 30250 gives 3025 - 3000 = 25.
            int t_C = BitConverter.ToUInt16(ba, pos) / 10 - 3000;
            return t_C;
        }

        /// <summary>
        /// Raw values up to 0xF000 become raw - 40 C, for example 65 gives 25; anything larger
        /// returns int.MaxValue.
        /// </summary>
        public static int J1939_16bit_Prop_tC(byte[] ba, int pos)
        {
            int t_C = 0x7FFFFFFF;
            UInt16 t = BitConverter.ToUInt16(ba, pos);
            if (t <= 0xF000)
                t_C = t - 40;
            return t_C;
        }

        public static float J1939_ToVoltage_5mV(byte[] ba, int index = 0)
        {
            float Volt = 0;
            UInt16 x = BitConverter.ToUInt16(ba, index);
            // Raw values from 0xFE00 up are treated as not available and leave the result at 0 V;
            // otherwise each count is 5 mV, so 5600 gives 28.0 V.
            if (x < 0xFE00)
            {
                Volt = x;
                Volt = Volt * 0.005f;
            }
            return Volt;
        }

        public static float J1939_ToVoltage_50mV(byte[] ba, int index = 0)
        {
            float Volt = 0;
            // Same not-available rule as the 5 mV helper, but each count is 50 mV, so 560 gives
            // 28.0 V.
            UInt16 x = BitConverter.ToUInt16(ba, index);
            if (x < 0xFE00)
            {
                Volt = x;
                Volt = Volt * 0.05f;
            }
            return Volt;
        }

        public static float J1939_ToCurrentFloat(byte[] ba, int index = 0)
        {
            UInt16 j1939_Amps = BitConverter.ToUInt16(ba, index);
            int Amps = j1939_Amps;
            // Each count is 0.05 A with a -1600 A offset: raw 32100 gives 1605 - 1600 = 5.0 A. No
            // not-available check is made.
            return (Amps / 20.0f) - 1600;                         // F_16BIT_CE1 Official Method
        }

        public static short J1939_ToCurrent(byte[] ba, int index = 0)
        {
            UInt16 j1939_Amps = BitConverter.ToUInt16(ba, index);
            // Uses rounded division before the offset: raw 32010 gives 1600 remainder 10 (20 > 20
            // is false) and so 0 A, while 32011 rounds to 1601 and gives 1 A.
            uint Amps = DivideAndRound32(j1939_Amps, 20);
            return (short)((short)Amps - 1600);
        }

        public static ushort J1939_Alternator_RPM(byte[] ba, int index = 0)
        {
            UInt16 rpm = BitConverter.ToUInt16(ba, index);
            // Each count is half a revolution per minute; integer division drops odd counts, so
            // 3001 gives 1500.
            rpm = (ushort)(rpm / 2);
            return rpm;
        }

        public static ushort J1939_HourMeter(byte[] ba, int index = 0)
        {
            UInt16 Total_Hours = BitConverter.ToUInt16(ba, index);
            // Subtracts a fixed offset in 16-bit arithmetic; the cast keeps the result within
            // ushort.
            Total_Hours = (ushort)(Total_Hours - 0x7D7F);
            return Total_Hours;
        }

        public static string ScrubFileName(string value)
        {
            StringBuilder sb = new StringBuilder(value);

            // Removes every character the platform rejects in file names; a name made only of such
            // characters comes back as an empty string.
            foreach (char c in Path.GetInvalidFileNameChars())
                sb.Replace(c.ToString(), "");

            return sb.ToString();
        }

        /// <summary>
        /// The integer part is a count of days after a fixed epoch and the fraction is the time of
        /// day, the same form as an OLE Automation date: 1.5 gives the day after the epoch at
        /// 12:00:00.000.
        /// </summary>
        public static DateTime PCAN2DateTime(double value)
        {
            double int_part = Math.Truncate(value);
            double frac_part = value % 1;

            int value_date = (int)int_part;
            // The fraction is turned into whole milliseconds by truncation and then split into
            // hours, minutes, seconds and milliseconds by repeated division and subtraction.
            int value_time = (int)(frac_part * 24 * 3600 * 1000);

            int value_hours, value_minutes, value_seconds, value_milliseconds;

            value_hours = value_time / (3600 * 1000);
            value_time = value_time - value_hours * (3600 * 1000);
            value_minutes = value_time / (60 * 1000);
            value_time = value_time - value_minutes * (60 * 1000);
            value_seconds = value_time / 1000;
            value_time = value_time - value_seconds * 1000;
            value_milliseconds = value_time;

            DateTime dt = new DateTime(1899, 12, 30);
            return dt.AddDays(value_date) + new TimeSpan(0, value_hours, value_minutes, value_seconds, value_milliseconds);
        }

        public static double DateTime2PCAN(DateTime now)
        {
            DateTime startDt = new DateTime(1899, 12, 30);
            TimeSpan elapsed = now.Subtract(startDt);
            int value_date = elapsed.Days;
            // Inverse of PCAN2DateTime: whole days of elapsed time form the integer part and
            // hours, minutes, seconds and milliseconds are added as fractions of a day, so 1 day 6
            // hours gives 1.25.
            double value_time = elapsed.Hours / 24.0 + elapsed.Minutes / (24.0 * 60) + elapsed.Seconds / (24.0 * 60 * 60) + elapsed.Milliseconds / (24.0 * 60 * 60 * 1000);
            return value_date + value_time;
        }

    }
}
