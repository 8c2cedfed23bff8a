/*
 * Decodes J1939 messages from one regulator device into a session log table and a set of
 * latest-value fields. TranslateJ1939Message picks a private handler by the message PGN. Each
 * handler creates a row from mSessionLog, stamps it with the message number and milliseconds,
 * parses payload bytes into matching last_ fields and columns, then appends the row. Each parse
 * step has its own empty catch, so a short or malformed payload leaves that column DBNull and its
 * field at its prior or reset value, while the rest of the row is still logged.
 */
using System;
using System.Data;

namespace TalraLix {
  /// <summary>
  /// Per-device state: the identity given to the constructor, the session table, and one last_
  /// field per logged channel, so callers can read the newest value without scanning rows.
  /// </summary>
  internal class ClassN3290 {
    /// <summary>
    /// Set only by the constructor and exposed read-only through J1939sa.
    /// </summary>
    private byte mJ1939sa;

    /// <summary>
    /// Forms the J1939 message address for the ECM
    /// </summary>
    public byte J1939sa {
      get { return mJ1939sa; }
    }

    private uint mDeviceId;

    /// <summary>
    /// Device J1939 ID
    /// </summary>
    public uint DeviceId {
      get { return mDeviceId; }
    }

    /// <summary>
    /// False for leader and true for follower.
    /// </summary>
    public bool IsFollower;

    /// <summary>
    /// Built by getDataStructure in the constructor; every recognized PGN appends one row,
    /// including rows where no payload field parsed.
    /// </summary>
    public System.Data.DataTable mSessionLog;

    /// <summary>
    /// Every handler overwrites this and last_Message_Milliseconds before parsing the payload.
    /// </summary>
    public uint last_Message_Number = 0;

    public uint last_Message_Milliseconds = 0;

    public J1939Message mLastMsg = new J1939Message();

    public bool last_Alternator_Spinning = false;

    public bool last_Alternator_Temperature_Error = false;

    public float last_Alternator_Voltage = 0;

    public float last_Alternator_Voltage2 = 0;

    public float last_Alternator_Voltage_Highest = 0;

    public bool last_Alternator_Voltage_Error = false;

    public bool last_Alternator_Voltage2_Error = false;

    public float last_Alternator_Phase_Voltage = 0;

    public float last_Alternator_Phase2_Voltage = 0;

    public bool last_Alternator_Phase_Voltage_Error = false;

    public bool last_Alternator_Phase2_Voltage_Error = false;

    /// <summary>
    /// Starts at 10000, the same ceiling transSpeed clamps decoded speeds to.
    /// </summary>
    public ushort last_Alternator_Speed = 10000;

    public string last_Alternator_Status = "n/a";

    /// <summary>
    /// Defaults of 255, 65535 (UInt16.MaxValue) and "n/a" stay until a message carrying the channel
    /// is decoded; some handlers reset fields to these values before parsing.
    /// </summary>
    public int last_Alternator_Temperature_C = 255;

    public int last_Alternator_Temperature_F = UInt16.MaxValue;

    public bool last_BMS_Communication_Error = false;

    public int last_Battery_Temperature_C = 255;

    public int last_Battery_Temperature_F = 65535;

    public int last_Battery2_Temperature_C = 255;

    public int last_Battery2_Temperature_F = 65535;

    public string last_Battery_Type = "n/a";

    public float last_Battery_Voltage = 0;

    public float last_Battery2_Voltage = 0;

    public float last_Battery_Voltage_Highest = 0;

    public string last_Bootloader_Version = "n/a";

    public bool last_Electronics_Battery_Voltage_Error = false;

    public bool last_Electronics_Battery_Temperature_Error = false;

    public bool last_Follower_Communication_Error = false;

    /// <summary>
    /// Written by the 0xFFC9, 0xFFD1/0xFFD2 and 0xFFE0 handlers from different byte positions, so
    /// the value reflects whichever of those arrived last.
    /// </summary>
    public byte last_Flags = 255;

    public byte last_Flags2 = 255;

    public byte last_Flags3 = 255;

    public string last_Hardware_Version = "n/a";

    public ushort last_Hour_Meter = 0;

    public bool last_Hull_Battery_Voltage_Error = false;

    public bool last_Hull_Battery_Temperature_Error = false;

    public bool last_Independent_Operation = false;

    /// <summary>
    /// Has no initializer, so it starts false until transFlagSet1 runs.
    /// </summary>
    public bool last_Leader;

    public bool last_Leader_OVCO_Latch = false;

    public bool last_Leader_Communication_Error = false;

    public string last_LED_Status = "n/a";

    public ushort last_OVCO_Counter = 0;

    public bool last_OVCO_Latch = false;

    public byte last_Percent_Output = 255;

    public byte last_Percent_Output_Control = 255;

    public bool last_26V_Setpoint = false;

    public bool last_Soft_Start = false;

    public string last_Software_Version = "n/a";

    public bool last_Switching_Transistor_Failure = false;

    /// <summary>
    /// Shared by transProprietary1 (byte 3 of 0xFFC8) and transFlagSet1 (bit 5 of the 0xFFE0
    /// flags); the later message wins.
    /// </summary>
    public bool last_Warning_Light = false;

    public int last_Regulator_Temperature_C = 255;

    public int last_Regulator_Temperature_F = 65535;

    public float last_Set_Point = 255;

    public int last_Set_Point_Temperature_C = 255;

    public int last_Set_Point_Temperature_F = 65535;

    public uint mDataLogMsgs = 0;

    public uint mMaxDataLogMsgs = 0;

    public uint mDataLogProgressBar = 0;

    public uint mRxTotalMsgs = 0;

    /// <summary>
    /// Stores the identity and builds the log table, so mSessionLog is non-null as soon as the
    /// object exists.
    /// </summary>
    public ClassN3290(uint deviceId, byte J1939SA) {
      mDeviceId = deviceId;
      mJ1939sa = J1939SA;
      mSessionLog = getDataStructure(); // Structured custom for regulator
    }

    /// <summary>
    /// Creates a new table with the device columns
    /// </summary>
    public DataTable getDataStructure() {
      // Column names equal the last_ field names without the prefix. Handlers look columns up by
      // these exact strings, and a name mismatch makes the DataRow indexer throw. Inside a
      // handler's try block that throw is swallowed and the value silently dropped; on the
      // message-number lines it leaves the handler.
      DataTable myLog = new DataTable {
        Columns = {
          { "Message_Number", typeof(uint) },
          { "Message_Milliseconds", typeof(uint) },

          { "Alternator_Speed", typeof(ushort) },
          { "Alternator_Spinning", typeof(bool) },
          { "Alternator_Status", typeof(string) },
          { "Alternator_Temperature_C", typeof(int) },
          { "Alternator_Temperature_F", typeof(int) },
          { "Alternator_Temperature_Error", typeof(bool) },
          { "Alternator_Voltage", typeof(float) },
          { "Alternator_Voltage2", typeof(float) },
          { "Alternator_Voltage_Highest", typeof(float) },
          { "Alternator_Voltage_Error", typeof(bool) },
          { "Alternator_Voltage2_Error", typeof(bool) },
          { "Alternator_Phase_Voltage", typeof(float) },
          { "Alternator_Phase2_Voltage", typeof(float) },
          { "Alternator_Phase_Voltage_Error", typeof(bool) },
          { "Alternator_Phase2_Voltage_Error", typeof(bool) },
          { "BMS_Communication_Error", typeof(bool) },
          { "Battery_Temperature_C", typeof(int) },
          { "Battery_Temperature_F", typeof(int) },
          { "Battery2_Temperature_C", typeof(int) },
          { "Battery2_Temperature_F", typeof(int) },
          { "Battery_Type", typeof(string) },
          { "Battery_Voltage", typeof(float) },
          { "Battery2_Voltage", typeof(float) },
          { "Battery_Voltage_Highest", typeof(float) },
          { "Bootloader_Version", typeof(string) },
          { "Electronics_Battery_Voltage_Error", typeof(bool) },
          { "Electronics_Battery_Temperature_Error", typeof(bool) },
          { "Flags", typeof(byte) },
          { "Flags2", typeof(byte) },
          { "Flags3", typeof(byte) },
          { "Follower_Communication_Error", typeof(bool) },
          { "Hardware_Version", typeof(string) },
          { "Hour_Meter", typeof(ushort) },
          { "Hull_Battery_Voltage_Error", typeof(bool) },
          { "Hull_Battery_Temperature_Error", typeof(bool) },
          { "Independent_Operation", typeof(bool) },
          { "Leader", typeof(bool) },
          { "Leader_OVCO_Latch", typeof(bool) },
          { "Leader_Communication_Error", typeof(bool) },
          { "LED_Status", typeof(string) },
          { "OVCO_Counter", typeof(ushort) },
          { "OVCO_Latch", typeof(bool) },
          { "Percent_Output", typeof(byte) },
          { "Percent_Output_Control", typeof(byte) },
          { "Regulator_Temperature_C", typeof(int) },
          { "Regulator_Temperature_F", typeof(int) },
          { "Set_Point", typeof(float) },
          { "Set_Point_Temperature_C", typeof(int) },
          { "Set_Point_Temperature_F", typeof(int) },
          { "26V_Setpoint", typeof(bool) },
          { "Soft_Start", typeof(bool) },
          { "Software_Version", typeof(string) },
          { "Switching_Transistor_Failure", typeof(bool) },
          { "Warning_Light", typeof(bool) },
        }
      };
      return myLog;

    }

    /// <summary>
    /// Maps J1939 messages to Regulator channels.
    /// </summary>
    public bool TranslateJ1939Message(J1939Message msg) {
      // A PGN not listed here falls through with no handler called and no row added.
      switch (msg.PGN) {
        // 0xFFD1 and 0xFFD2 share one payload layout, so both go to transFFDx.
        case 0xFFD1:
          transFFDx(msg);
          break;

        case 0xFFD2:
          transFFDx(msg);
          break;

        case 0xFED5:
          transSpeed(msg);
          break;

        case 0xFEF7:
          transVoltage(msg);
          break;

        case 0xFE8D:
          transVoltage2(msg);
          break;

        case 0xFFC8:
          transProprietary1(msg);
          break;
        case 0xFFC9:
          transProprietary2(msg);
          break;

        case 0xFFE0: //Software and hardware version
          transProprietary6(msg);
          break;

        case 0xFE50: //Battery temps
          transTemperature2(msg);
          break;

        case 0xFEA7: //Regulator temps
          transTemperature(msg);
          break;
      }
      // Returns true whether or not the PGN matched and whatever the handler managed to parse.
      return true;
    }

    /// <summary>
    /// PGN 0xFEA7: payload byte 3 is the regulator temperature and byte 4 the alternator
    /// temperature. Each is converted to Celsius by Util.J1939_8bit_tC, then to Fahrenheit by
    /// Util.CtoF.
    /// </summary>
    private void transTemperature(J1939Message msg) {
      DataRow dr = mSessionLog.NewRow();

      // The chained assignment stores the same value in the field and in the row.
      dr["Message_Number"] = last_Message_Number = msg.number;
      dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

      try {
        last_Regulator_Temperature_C = Util.J1939_8bit_tC(msg.DATA[3]);
        last_Regulator_Temperature_F = Util.CtoF(last_Regulator_Temperature_C);
        dr["Regulator_Temperature_C"] = last_Regulator_Temperature_C;
        dr["Regulator_Temperature_F"] = last_Regulator_Temperature_F;
      }
      catch {
      }
      try {
        last_Alternator_Temperature_C = Util.J1939_8bit_tC(msg.DATA[4]);
        last_Alternator_Temperature_F = Util.CtoF(last_Alternator_Temperature_C);
        dr["Alternator_Temperature_C"] = last_Alternator_Temperature_C;
        dr["Alternator_Temperature_F"] = last_Alternator_Temperature_F;
      }
      catch {
      }

      mSessionLog.Rows.Add(dr);
    }
    /// <summary>
    /// PGN 0xFE50: payload bytes 0 and 1 hold the two battery temperatures, decoded as in
    /// transTemperature.
    /// </summary>
    private void transTemperature2(J1939Message msg) {
      DataRow dr = mSessionLog.NewRow();

      dr["Message_Number"] = last_Message_Number = msg.number;
      dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

      try {
        last_Battery_Temperature_C = Util.J1939_8bit_tC(msg.DATA[0]);
        last_Battery_Temperature_F = Util.CtoF(last_Battery_Temperature_C);
        dr["Battery_Temperature_C"] = last_Battery_Temperature_C;
        dr["Battery_Temperature_F"] = last_Battery_Temperature_F;
      }
      catch {
      }
      try {
        last_Battery2_Temperature_C = Util.J1939_8bit_tC(msg.DATA[1]);
        last_Battery2_Temperature_F = Util.CtoF(last_Battery2_Temperature_C);
        dr["Battery2_Temperature_C"] = last_Battery2_Temperature_C;
        dr["Battery2_Temperature_F"] = last_Battery2_Temperature_F;
      }
      catch {
      }

      mSessionLog.Rows.Add(dr);
    }

    /// <summary>
    /// PGN 0xFED5: speed from the payload starting at byte 0, and charge status from byte 2.
    /// </summary>
    private void transSpeed(J1939Message msg) {
      DataRow dr = mSessionLog.NewRow();

      dr["Message_Number"] = last_Message_Number = msg.number;
      dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;
      // Reset first, so a status parse that throws reports "n/a" rather than the previous status.
      last_Alternator_Status = "n/a";

      try {
        ushort newSpeed = Util.J1939_Alternator_RPM(msg.DATA, 0);
        // Example: a decoded 12000 is stored as 10000; 8500 is stored unchanged.
        if (newSpeed > 10000)
          newSpeed = 10000;
        dr["Alternator_Speed"] = last_Alternator_Speed = newSpeed;
      }
      catch {
      }
      try {
        // Example with z = 0x06: a leader uses the low bits, 0x06 & 3 = 2, giving "Error"; a
        // follower first shifts, 0x06 >> 2 = 1, giving "Charging".
        byte z = msg.DATA[2];

        // Adjustment for follower in parallel configuration.
        if (IsFollower) z = (byte)(z >> 2);

        // The value 3 maps to "n/a". The status goes only to last_Alternator_Status; the row's
        // Alternator_Status column stays DBNull.
        switch (0x3 & z) {
          case 0:
            last_Alternator_Status = "Not Charging";
            break;
          case 1:
            last_Alternator_Status = "Charging";
            break;
          case 2:
            last_Alternator_Status = "Error";
            break;
          default:
            last_Alternator_Status = "n/a";
            break;
        }
      }
      catch {
      }

      mSessionLog.Rows.Add(dr);
    }

    /// <summary>
    /// PGN 0xFEF7: voltages decoded at payload offsets 2, 4 and 6 by Util.J1939_ToVoltage_50mV.
    /// </summary>
    private void transVoltage(J1939Message msg) {
      DataRow dr = mSessionLog.NewRow();

      dr["Message_Number"] = last_Message_Number = msg.number; ;
      dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

      float vAlt = 0;

      try {
        vAlt = Util.J1939_ToVoltage_50mV(msg.DATA, 2);
        // Only readings from 0 up to just under 100 are kept. A reading outside that range leaves
        // the column DBNull and the field at its previous value, since this handler resets nothing
        // first.
        if (0 <= vAlt && vAlt < 100)
          dr["Alternator_Voltage"] = last_Alternator_Voltage = vAlt;
      }
      catch {
      }
      try {
        vAlt = Util.J1939_ToVoltage_50mV(msg.DATA, 4);
        if (0 <= vAlt && vAlt < 100)
          dr["Alternator_Voltage2"] = last_Alternator_Voltage2 = vAlt;
      }
      catch {
      }
      try {
        vAlt = Util.J1939_ToVoltage_50mV(msg.DATA, 6);
        if (0 <= vAlt && vAlt < 100)
          dr["Battery_Voltage"] = last_Battery_Voltage = vAlt;
      }
      catch {
      }

      mSessionLog.Rows.Add(dr);
    }
    /// <summary>
    /// PGN 0xFE8D: the second battery voltage at payload offset 0, with the same 0–100 filter as
    /// transVoltage.
    /// </summary>
    private void transVoltage2(J1939Message msg) {
      DataRow dr = mSessionLog.NewRow();

      dr["Message_Number"] = last_Message_Number = msg.number; ;
      dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

      float vAlt = 0;

      try {
        vAlt = Util.J1939_ToVoltage_50mV(msg.DATA, 0);
        if (vAlt >= 0 && vAlt < 100)
          dr["Battery2_Voltage"] = last_Battery2_Voltage = vAlt;
      }
      catch {
      }

      mSessionLog.Rows.Add(dr);
    }

    /// <summary>
    /// PGN 0xFFC8: hour meter, warning light, LED state, OVCO counter and the two output
    /// percentages.
    /// </summary>
    private void transProprietary1(J1939Message msg) {
      DataRow dr = mSessionLog.NewRow();

      dr["Message_Number"] = last_Message_Number = msg.number;
      dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

      // These fields are reset before parsing, so any byte that fails to parse shows its default
      // instead of a value from an earlier message.
      last_Warning_Light = false;

      last_LED_Status = "n/a";

      last_OVCO_Counter = 255;

      last_Percent_Output = 255;
      last_Percent_Output_Control = 255;

      try {
        // BitConverter uses the machine's byte order. On a little-endian host, DATA[0] = 0x10 and
        // DATA[1] = 0x02 give 0x0210 = 528.
        dr["Hour_Meter"] = last_Hour_Meter = BitConverter.ToUInt16(msg.DATA, 0);
      }
      catch {
      }
      try {
        // Only an exact 0xFC counts as off; any other byte value turns the warning light on.
        if (msg.DATA[3] == 0xFC) {
          dr["Warning_Light"] = 0;
          last_Warning_Light = false;
        }
        else {
          dr["Warning_Light"] = 1;
          last_Warning_Light = true;
        }
      }
      catch {
      }
      try {
        // The raw byte goes into the LED_Status column; the text mapping below is kept only in
        // last_LED_Status.
        dr["LED_Status"] = msg.DATA[4];

        // Byte values other than 1, 2 and 3 leave the "n/a" set by the reset above.
        switch (msg.DATA[4]) {
          case 1:
            last_LED_Status = "Flashing Amber";
            break;
          case 2:
            last_LED_Status = "Off";
            break;
          case 3:
            last_LED_Status = "Solid Amber";
            break;
        }
      }
      catch {
      }
      try {
        // A single byte is widened into the ushort field, so the counter ranges from 0 to 255.
        dr["OVCO_Counter"] = last_OVCO_Counter = msg.DATA[5];
      }
      catch {
      }
      try {
        dr["Percent_Output"] = last_Percent_Output = msg.DATA[6];
      }
      catch {
      }
      try {
        dr["Percent_Output_Control"] = last_Percent_Output_Control = msg.DATA[7];
      }
      catch {
      }

      mSessionLog.Rows.Add(dr);
    }
    /// <summary>
    /// PGN 0xFFC9: set point voltage at offset 0, set point temperature in byte 2, phase voltages
    /// at offsets 4 and 6, and the flag byte at 5.
    /// </summary>
    private void transProprietary2(J1939Message msg) {
      DataRow dr = mSessionLog.NewRow();

      // FF C9

      dr["Message_Number"] = last_Message_Number = msg.number;
      dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

      // The reset value 255 lies outside the 0–100 range the voltage checks accept, so no stored
      // reading can equal it. last_Set_Point is not reset here.
      last_Flags = 255;
      last_Alternator_Phase_Voltage = 255;
      last_Alternator_Phase2_Voltage = 255;

      float vAlt = 0;
      try {
        // Out-of-range set points leave both the column and last_Set_Point unchanged.
        vAlt = Util.J1939_ToVoltage_50mV(msg.DATA, 0);
        if (0 <= vAlt && vAlt < 100)
          dr["Set_Point"] = last_Set_Point = vAlt;
      }
      catch {
      }
      try {
        last_Set_Point_Temperature_C = Util.J1939_8bit_tC(msg.DATA[2]);
        last_Set_Point_Temperature_F = Util.CtoF(last_Set_Point_Temperature_C);
        dr["Set_Point_Temperature_C"] = last_Set_Point_Temperature_C;
        dr["Set_Point_Temperature_F"] = last_Set_Point_Temperature_F;
      }
      catch {
      }
      try {
        // Stored raw; this handler does not expand the bits into the boolean fields.
        dr["Flags"] = last_Flags = msg.DATA[5];
      }
      catch {
      }
      try {
        vAlt = Util.J1939_ToVoltage_50mV(msg.DATA, 4);
        if (0 <= vAlt && vAlt < 100)
          dr["Alternator_Phase_Voltage"] = last_Alternator_Phase_Voltage = vAlt;
      }
      catch {
      }
      try {
        vAlt = Util.J1939_ToVoltage_50mV(msg.DATA, 6);
        if (0 <= vAlt && vAlt < 100)
          dr["Alternator_Phase2_Voltage"] = last_Alternator_Phase2_Voltage = vAlt;
      }
      catch {
      }

      mSessionLog.Rows.Add(dr);
    }

    /// <summary>
    /// Percent output in byte 0, highest alternator voltage at offset 1, three raw flag bytes in
    /// bytes 3–5, and highest battery voltage at offset 6.
    /// </summary>
    private void transFFDx(J1939Message msg) {
      DataRow dr = mSessionLog.NewRow();

      // FF D1: PGN 65489 Proprietary C
      // FF D2: PGN 65490 Proprietary E

      dr["Message_Number"] = last_Message_Number = msg.number;
      dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

      float vAlt = 0;

      try {
        // Shares the Percent_Output column and field with byte 6 of PGN 0xFFC8.
        dr["Percent_Output"] = last_Percent_Output = msg.DATA[0];
      }
      catch {
      }
      try {
        vAlt = Util.J1939_ToVoltage_50mV(msg.DATA, 1);
        if (0 <= vAlt && vAlt < 100)
          dr["Alternator_Voltage_Highest"] = last_Alternator_Voltage_Highest = vAlt;
      }
      catch {
      }
      try {
        // All three flag bytes sit in one try. If byte 5 is missing, Flags and Flags2 are already
        // written before the index throws.
        dr["Flags"] = last_Flags = msg.DATA[3];
        dr["Flags2"] = last_Flags2 = msg.DATA[4];
        dr["Flags3"] = last_Flags3 = msg.DATA[5];
      }
      catch {
      }
      try {
        vAlt = Util.J1939_ToVoltage_50mV(msg.DATA, 6);
        if (0 <= vAlt && vAlt < 100)
          dr["Battery_Voltage_Highest"] = last_Battery_Voltage_Highest = vAlt;
      }
      catch {
      }

      mSessionLog.Rows.Add(dr);
    }

    /// <summary>
    /// PGN 0xFFE0: version strings from payload bytes 2–4, then flag bytes 5–7, which are both
    /// stored raw and expanded into booleans.
    /// </summary>
    private void transProprietary6(J1939Message msg) {
      // FF E0

      DataRow dr = mSessionLog.NewRow();

      dr["Message_Number"] = last_Message_Number = msg.number;
      dr["Message_Milliseconds"] = last_Message_Milliseconds = msg.Milliseconds;

      try {
        // BitConverter.ToString writes each byte as two hex digits separated by dashes, so byte i
        // always starts at index 3*i.
        string s = BitConverter.ToString(msg.DATA);
        // Example: DATA = {00,00,12,34,56,...} gives "00-00-12-34-56-...". Index 6 is byte 2,
        // "12", which becomes "1.2"; index 9 is byte 3, giving "3.4"; index 12 is byte 4, giving
        // "5.6". A payload shorter than five bytes throws before every version is set.
        dr["Hardware_Version"] = last_Hardware_Version = s.Substring(6, 2).Insert(1, ".");
        dr["Bootloader_Version"] = last_Bootloader_Version = s.Substring(9, 2).Insert(1, ".");
        dr["Software_Version"] = last_Software_Version = s.Substring(12, 2).Insert(1, ".");
      }
      catch {
      }
      try {
        dr["Flags"] = last_Flags = msg.DATA[5];
        dr["Flags2"] = last_Flags2 = msg.DATA[6];
        dr["Flags3"] = last_Flags3 = msg.DATA[7];

        // The helpers write their flag columns into this same row before it is added. Each helper
        // clears its own fields first, so bits cleared in this message reset the fields set by an
        // earlier one.
        transFlagSet1(last_Flags, dr);
        transFlagSet2(last_Flags2, dr);
        transFlagSet3(last_Flags3, dr);
      }
      catch {
      }

      mSessionLog.Rows.Add(dr);
    }

    /// <summary>
    /// Expands the first flag byte into eight boolean fields. Only set bits write 1 into the row;
    /// clear bits leave their columns DBNull.
    /// </summary>
    private void transFlagSet1(byte newFlag, DataRow myRow) {
      last_Alternator_Spinning = false;
      last_Soft_Start = false;
      last_OVCO_Latch = false;
      last_Leader = false;
      last_Leader_OVCO_Latch = false;
      last_Warning_Light = false;
      last_26V_Setpoint = false;
      last_Switching_Transistor_Failure = false;

      try {
        // Bit index 0 through 7, as tested by Util.bitTest, selects one flag each.
        if (Util.bitTest(newFlag, 0)) {
          myRow["Alternator_Spinning"] = 1;
          last_Alternator_Spinning = true;
        }
        if (Util.bitTest(newFlag, 1)) {
          myRow["Soft_Start"] = 1;
          last_Soft_Start = true;
        }
        if (Util.bitTest(newFlag, 2)) {
          myRow["OVCO_Latch"] = 1;
          last_OVCO_Latch = true;
        }
        if (Util.bitTest(newFlag, 3)) {
          myRow["Leader"] = 1;
          last_Leader = true;
        }
        if (Util.bitTest(newFlag, 4)) {
          myRow["Leader_OVCO_Latch"] = 1;
          last_Leader_OVCO_Latch = true;
        }
        if (Util.bitTest(newFlag, 5)) {
          myRow["Warning_Light"] = 1;
          last_Warning_Light = true;
        }
        if (Util.bitTest(newFlag, 6)) {
          myRow["26V_Setpoint"] = 1;
          last_26V_Setpoint = true;
        }
        if (Util.bitTest(newFlag, 7)) {
          myRow["Switching_Transistor_Failure"] = 1;
          last_Switching_Transistor_Failure = true;
        }
      }
      catch {
        // If any step throws, every field in this set reads true. Row columns already written keep
        // their values.
        last_Alternator_Spinning = true;
        last_Soft_Start = true;
        last_OVCO_Latch = true;
        last_Leader = true;
        last_Leader_OVCO_Latch = true;
        last_Warning_Light = true;
        last_26V_Setpoint = true;
        last_Switching_Transistor_Failure = true;
      }
    }

    /// <summary>
    /// Expands the second flag byte into the eight communication, battery and alternator voltage
    /// error fields, using the same clear-then-set pattern as transFlagSet1.
    /// </summary>
    private void transFlagSet2(byte newFlag, DataRow myRow) {
      last_Leader_Communication_Error = false;
      last_Follower_Communication_Error = false;
      last_Hull_Battery_Voltage_Error = false;
      last_Electronics_Battery_Voltage_Error = false;
      last_Hull_Battery_Temperature_Error = false;
      last_Electronics_Battery_Temperature_Error = false;
      last_Alternator_Voltage_Error = false;
      last_Alternator_Voltage2_Error = false;

      try {
        if (Util.bitTest(newFlag, 0)) {
          myRow["Leader_Communication_Error"] = 1;
          last_Leader_Communication_Error = true;
        }
        if (Util.bitTest(newFlag, 1)) {
          myRow["Follower_Communication_Error"] = 1;
          last_Follower_Communication_Error = true;
        }
        if (Util.bitTest(newFlag, 2)) {
          myRow["Hull_Battery_Voltage_Error"] = 1;
          last_Hull_Battery_Voltage_Error = true;
        }
        if (Util.bitTest(newFlag, 3)) {
          myRow["Electronics_Battery_Voltage_Error"] = 1;
          last_Electronics_Battery_Voltage_Error = true;
        }
        if (Util.bitTest(newFlag, 4)) {
          myRow["Hull_Battery_Temperature_Error"] = 1;
          last_Hull_Battery_Temperature_Error = true;
        }
        if (Util.bitTest(newFlag, 5)) {
          myRow["Electronics_Battery_Temperature_Error"] = 1;
          last_Electronics_Battery_Temperature_Error = true;
        }
        if (Util.bitTest(newFlag, 6)) {
          myRow["Alternator_Voltage_Error"] = 1;
          last_Alternator_Voltage_Error = true;
        }
        if (Util.bitTest(newFlag, 7)) {
          myRow["Alternator_Voltage2_Error"] = 1;
          last_Alternator_Voltage2_Error = true;
        }
      }
      catch {
        // A failure marks every error in this set as raised.
        last_Leader_Communication_Error = true;
        last_Follower_Communication_Error = true;
        last_Hull_Battery_Voltage_Error = true;
        last_Electronics_Battery_Voltage_Error = true;
        last_Hull_Battery_Temperature_Error = true;
        last_Electronics_Battery_Temperature_Error = true;
        last_Alternator_Voltage_Error = true;
        last_Alternator_Voltage2_Error = true;
      }
    }

    /// <summary>
    /// Reads only bits 0 through 4 of the third flag byte; bits 5 to 7 are not examined.
    /// </summary>
    private void transFlagSet3(byte newFlag, DataRow myRow) {
      last_Alternator_Temperature_Error = false;
      last_Alternator_Phase_Voltage_Error = false;
      last_Alternator_Phase2_Voltage_Error = false;
      last_BMS_Communication_Error = false;
      last_Independent_Operation = false;

      try {
        if (Util.bitTest(newFlag, 0)) {
          myRow["Alternator_Temperature_Error"] = 1;
          last_Alternator_Temperature_Error = true;
        }
        if (Util.bitTest(newFlag, 1)) {
          myRow["Alternator_Phase_Voltage_Error"] = 1;
          last_Alternator_Phase_Voltage_Error = true;
        }
        if (Util.bitTest(newFlag, 2)) {
          myRow["Alternator_Phase2_Voltage_Error"] = 1;
          last_Alternator_Phase2_Voltage_Error = true;
        }
        if (Util.bitTest(newFlag, 3)) {
          myRow["BMS_Communication_Error"] = 1;
          last_BMS_Communication_Error = true;
        }
        if (Util.bitTest(newFlag, 4)) {
          myRow["Independent_Operation"] = 1;
          last_Independent_Operation = true;
        }
      }
      catch {
        // As in the other flag sets, any failure reports all five fields as true.
        last_Alternator_Temperature_Error = true;
        last_Alternator_Phase_Voltage_Error = true;
        last_Alternator_Phase2_Voltage_Error = true;
        last_BMS_Communication_Error = true;
        last_Independent_Operation = true;
      }
    }
  }
}
