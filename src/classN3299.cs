/*
 * Turns a text session log into a table of decoded regulator log records. GetInternalDataLog keeps
 * the lines that carry " 18FFCC" packets and drops the first 512 of them. It stores the payload
 * bytes of each kept line as one space-separated hex string. Every four such strings are joined
 * into one record, which TranslateInternalDataLog decodes by fixed character offsets into the
 * column set from UniversalDataStructure, timing each record by its position.
 * DataTableToLegacyChart takes that decoded table, renames some columns and adds minute and
 * speed-scale columns.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;

namespace TalraLix
{
  class ClassN3299
  {
    //******************************************************
    // Device Constants
    //******************************************************
    public int DeviceID = 63;
    public string DevicePartNumber = String.Empty;
    public string PCBAssembly = String.Empty;
    public string PCBSerialNumber = String.Empty;
    public string PCBProductionDate = String.Empty;
    public string ProductSerialNumber = String.Empty;
    public string ProductProductionDate = String.Empty;

    // data log zone starts after 128 byte header
    public const ushort DataLogLength = 16384;
    public uint NextRecordPointer = 1024;
    public const ushort DataLogHeaderLength = 128;

    // live session log starts after the 512 byte live session header
    public const ushort DataLogLiveSessionStart = 512;
    public const ushort DataLogLiveSessionLength = 0;

    // 256 Hz is timer applied to obc max log size and duration    
    public const ulong DataLogRate = 30000;

    // From dashboard request in 2015, display rate sent to $290
    public const ushort DashboardDisplayRate = 200; // 200 Hz

    //******************************************************
    // Instance Variables
    //******************************************************
    public string DeviceName = "N3299";
    public string DeviceFamily = "Regulator";
    public string DeviceDescription = "28V regulator";
    public byte DeviceAddress = 26;
    public uint MemorySize = 0;

    public uint RecordLength = 0;
    public uint TimePeriod = 0;

    public uint OverflowCounter = 0;
    public byte OVCOCounter = 0;

    public byte HardwareVersion = 0; // default until found
    public byte SoftwareVersion = 0; // default until found

    public byte BootLoaderSoftwareVersion = 0; // default until found

    public int HourMeter = 0; // default until found

    /// <summary>
    /// Reads a ".solmedex" session log and returns the regulator's internal data log as a decoded table.
    /// Any exception while reading or parsing is swallowed, and whatever was built so far is
    /// returned. That result can be an empty table.
    /// </summary>
    public DataTable GetInternalDataLog(string SessionDataLog) // String fileName -- to csv format, convert from 8x3 to 8x4, 
    {
      // Holds one row per kept packet, with its payload bytes as a single string such as "1E 80
      // 40".
      DataTable myDT8 = new DataTable();
      myDT8.Columns.Add("DL8", typeof(String));

      // Holds one row per four consecutive packets, with their strings joined by spaces.
      DataTable myDT8x4 = new DataTable();
      myDT8x4.Columns.Add("DL8x4", typeof(String));

      // Stays an empty table with no columns when a step before the translation throws, and is
      // returned that way.
      DataTable myDT = new DataTable();
      DataRow myRow;

      // Counts every CCP line, the skipped ones included, so the 512 cut-off is measured in
      // packets, not bytes.
      int totalMessages = 0;

      int logMessages = 0;


      //  1. load rows from the solmedex file if they are backround log messages
      //  2. pass each raw string to the parser

      try
      {
        // load a string to capture the line from the reader
        string line = string.Empty;

        using (System.IO.StreamReader sr = new StreamReader(SessionDataLog))
        {
          while ((line = sr.ReadLine()) != null)
          {
            // A line containing a semicolon anywhere is ignored as a whole, not just from the
            // semicolon on.
            if (!line.Contains(";")) // skip the headers
            {
              if (line.Contains(" 18FFCC"))  // identify CCP packets
              {
                totalMessages++;  // use as key

                // With the limit at 512, packets 1 to 512 are only counted, and the 513th is the
                // first one stored.
                if (totalMessages > DataLogLiveSessionStart)  // eliminate live session
                {
                  logMessages++;

                  string bigString = string.Empty;
                  DataRow myRow8 = myDT8.NewRow();
                  // Splits on spaces and drops empty entries, so runs of spaces between columns do
                  // not shift token positions.
                  string[] strArray = line.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                  // Lines with the " 18FFCC1A " ID carry one more token before the length, so
                  // their length is token 6 and their data starts at token 7. All other CCP lines
                  // use token 5 and token 6. For example, a 1A line with length 6 copies tokens 7
                  // to 12.
                  if (line.Contains(" 18FFCC1A "))
                  {
                    // The length token comes from the line itself. A line with fewer tokens than
                    // it claims throws here and ends the read; the rows read before it are kept.
                    UInt16 countThis = UInt16.Parse(strArray[6]);
                    for (int i = 7; i < (countThis + 7); i++)
                    {
                      // Appends each token followed by one space, giving "AA BB CC ".
                      bigString = bigString + strArray[i] + " ";
                    }
                  }
                  else
                  {
                    // A non-numeric length token throws here as well, which ends the whole read.
                    UInt16 countThis = UInt16.Parse(strArray[5]);
                    bigString = string.Empty;
                    for (int i = 6; i < (countThis + 6); i++)
                    {
                      bigString = bigString + strArray[i] + " ";
                    }
                  }
                  // Trim drops the trailing space left by the loop; a zero length gives an empty
                  // string.
                  myRow8[0] = bigString.Trim();
                  myDT8.Rows.Add(myRow8);
                }
              }
            }
          }
        }
      }
      catch
      { }
      try
      {
        string myState = string.Empty;
        // Position within the current group of four. Rows enumerate in the order they were added,
        // so groups follow file order.
        byte countPackets = 1;
        foreach (DataRow myRow10 in myDT8.Rows)
        {
          switch (countPackets)
          {
            case 1:
              myState = myRow10[0].ToString();
              countPackets++;
              break;
            case 2:
              myState = myState + " " + myRow10[0].ToString();
              countPackets++;
              break;
            case 3:
              myState = myState + " " + myRow10[0].ToString();
              countPackets++;
              break;
            // Reached on the fourth row of a group: it appends that row, emits the joined string
            // and restarts the count at 1. Rows left over when the count is not a multiple of four
            // are never emitted, so ten packets give two records.
            default:
              myState = myState + " " + myRow10[0].ToString();

              myRow = myDT8x4.NewRow();
              myRow[0] = myState;

              myDT8x4.Rows.Add(myRow);

              countPackets = 1;
              break;
          }
        }
        // Runs before the CSV export, so a failure while writing the files leaves the decoded
        // table already assigned.
        myDT = TranslateInternalDataLog(myDT8x4);

        // The intermediate tables are written out only when this check passes. Both paths are
        // built by replacing ".solmedex", so an input without that extension would overwrite itself.
        if(Utilities.IsSafeDomain())
        {
          // Replace changes every occurrence of ".solmedex" in the path. The ".txt" file gets the
          // per-packet rows and the "_2.txt" file gets the four-packet records.
          string myPath = SessionDataLog.Replace(".solmedex", ".txt");
          TalraLix.Data.toCSV(myDT8, myPath);
          myPath = SessionDataLog.Replace(".solmedex", "_2.txt");
          TalraLix.Data.toCSV(myDT8x4, myPath);
        }
      }
      catch
      { }
      //-----------------------------------------------------------------------------------
      //	/18FF90BF / 40:~ 15.~      35       1  49  39   0  70  28 201   8 1   0 255   0
      //	/18FF90BF / 40:~ 20.~      35       2  59  25    175      1 255  11  80      80
      //	/18FF90BF / 40:~ 25.~      35       3   2  68  35   0  68   0   0   8 1   0   0
      //	/18FF90BF / 40:~ 30.~      35       4 14  60 129  96 160      4 160  39 163  36
      //	/18FF90BF / 40:~ 35.~      35       5  42   3   0 114   9 214  77 214  77 248 130
      //	/18FF90BF / 40:~ 40.~      35       6 159  20  64 186  97 190 107  99   7   0 252
      //	/18FF90BF / 40:~ 45.~      35       7 130  50  64 180  95 191  37  93   7   3 252
      //	/18FF90BF / 40:~ 50.~      35       8 131  42  64 190 102  73 159  96   7   0 252
      //	/18FF90BF / 40:~ 55.~      35       9 130  60  64 189 107  74 147  96   7   3 252
      //													
      //	/18FF90BF / 40:~475.~      35      78 143  50  64 181 103  91  81  97   7 252 252
      //	/18FF90BF / 40:~480.~      35      79 124  68  64 183 108  91  76  97   7 252 252
      //	/18FF90BF / 40:~485.~      35      80 137  55  64 181  98  91  62  97   7 252 252
      //	--------------------------------------------------------------------------------

      return myDT;
    }

    /// <summary>
    /// Decodes each joined record by fixed offsets: byte n of the string starts at character 3n,
    /// which holds while every token is two hex digits. Each field is parsed in its own try, so a
    /// short or malformed record leaves only the affected columns unset and the row is still added.
    /// </summary>
    private DataTable TranslateInternalDataLog(DataTable DataLog)
    {
      DataTable myDT = TalraLix.UniversalDataStructure.GetDataTable();

      string myStrLine = string.Empty;
      int valueHold = 0;
      byte userHold0 = 0;
      byte userHold1 = 0;
      byte userHold2 = 0;
      double value2 = 0;
      ulong mathCounter = 0;
      byte lineCounter = 0;

      foreach (DataRow myRow in DataLog.Rows)
      {
        // Starts at 1 for the first record, and the time below is derived from it.
        mathCounter++; // math is based on position
        lineCounter++;
        DataRow myRow2 = myDT.NewRow();

        myRow2["Msg_Number"] = mathCounter;
        // Records are timed by position only: record 3 gets 3 × 30000 = 90000 ms.
        myRow2["Msg_Milliseconds"] = (double)(mathCounter * DataLogRate);
        //---------------------------------------------
        try
        {
          // Byte 0 holds the two high bits for each of bytes 1 to 4. If it fails to parse,
          // userHold2 keeps the value from the previous record.
          userHold0 = byte.Parse(myRow[0].ToString().Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
          userHold2 = userHold0;
        }
        catch {  }
        try
        {
          // Bits 0–1 of byte 0 extend byte 1 to a 10-bit value: a bit value of 1 adds 512, 2 adds
          // 256 and 3 adds 768. For example, byte 1 = "80" (128) with bits 01 gives 640, and 640 ×
          // .035542 rounds to 22.75.
          valueHold = int.Parse(myRow[0].ToString().Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
          value2 = 0;
          int temp2a = userHold2 & 0x3;
          switch (temp2a)
          {
            case 1:
              valueHold = valueHold + 512;
              break;
            case 2:
              valueHold = valueHold + 256;
              break;
            case 3:
              valueHold = valueHold + 768;
              break;
            default: // do nothing
              break;
          }

          value2 = Math.Round(valueHold * .035542, 2);
          myRow2["Alt_Volt_28"] = value2;
        }
        catch { }
        try
        {
          valueHold = int.Parse(myRow[0].ToString().Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
          value2 = 0;
          // Shift binds tighter than &, so this reads bits 2–3 of byte 0. The same pattern takes
          // bits 4–5 and 6–7 for the next two fields.
          int temp2b = userHold2 >> 2 & 0x3;
          switch (temp2b)
          {
            case 1:
              valueHold = valueHold + 512;
              break;
            case 2:
              valueHold = valueHold + 256;
              break;
            case 3:
              valueHold = valueHold + 768;
              break;
            default: // do nothing
              break;
          }

          value2 = Math.Round(valueHold * .035542, 2);
          myRow2["Batt_Volt_28"] = value2;
        }
        catch { }
        try
        {
          valueHold = int.Parse(myRow[0].ToString().Substring(9, 2), System.Globalization.NumberStyles.HexNumber);
          value2 = 0;
          int temp2c = userHold2 >> 4 & 0x3;
          switch (temp2c)
          {
            case 1:
              valueHold = valueHold + 512;
              break;
            case 2:
              valueHold = valueHold + 256;
              break;
            case 3:
              valueHold = valueHold + 768;
              break;
            default: // do nothing
              break;
          }

          value2 = Math.Round(valueHold * .035542, 2);
          myRow2["Set_Point"] = value2;
        }
        catch { }
        try
        {
          valueHold = int.Parse(myRow[0].ToString().Substring(12, 2), System.Globalization.NumberStyles.HexNumber);
          value2 = 0;
          int temp2d = userHold2 >> 6 & 0x3;
          switch (temp2d)
          {
            case 1:
              valueHold = valueHold + 512;
              break;
            case 2:
              valueHold = valueHold + 256;
              break;
            case 3:
              valueHold = valueHold + 768;
              break;
            default: // do nothing
              break;
          }

          value2 = Math.Round(valueHold * .035542, 2);
          myRow2["IGN_Voltage"] = value2;
        }
        catch { }
        //---------------------------------------------
        try
        {
          // Byte 5 plays the same role for bytes 6 and 7, supplying their bits 0–1 and 2–3
          // respectively.
          userHold0 = byte.Parse(myRow[0].ToString().Substring(15, 2), System.Globalization.NumberStyles.HexNumber);
          userHold1 = userHold0;
        }
        catch { }
        try
        { // field coil current
          valueHold = int.Parse(myRow[0].ToString().Substring(18, 2), System.Globalization.NumberStyles.HexNumber);
          value2 = 0;
          int temp1 = userHold1 & 0x3;
          switch (temp1)
          {
            case 1:
              valueHold = valueHold + 512;
              break;
            case 2:
              valueHold = valueHold + 256;
              break;
            case 3:
              valueHold = valueHold + 768;
              break;
            default: // do nothing
              break;
          }

          // Unlike the voltages, the current is stored as the raw extended count, without scaling.
          value2 = valueHold;
          myRow2["Field_Coil_Current"] = value2;
        }
        catch { }
        try
        { // field coil current
          valueHold = int.Parse(myRow[0].ToString().Substring(21, 2), System.Globalization.NumberStyles.HexNumber);
          value2 = 0;
          int temp2b = userHold1 >> 2 & 0x3;
          switch (temp2b)
          {
            case 1:
              valueHold = valueHold + 512;
              break;
            case 2:
              valueHold = valueHold + 256;
              break;
            case 3:
              valueHold = valueHold + 768;
              break;
            default: // do nothing
              break;
          }

          value2 = valueHold;
          myRow2["Field_Coil_Current2"] = value2;
        }
        catch { }

        try
        { // Alt_Speed
          valueHold = int.Parse(myRow[0].ToString().Substring(24, 2), System.Globalization.NumberStyles.HexNumber);
          // Each count stands for 100, so "1E" (30) gives 3000.
          value2 = valueHold * 100;
          myRow2["Alt_Speed"] = value2;
        }
        catch { }

        try
        { // field duty cycle state "Output"
          // Stored as the raw byte value.
          userHold0 = byte.Parse(myRow[0].ToString().Substring(27, 2), System.Globalization.NumberStyles.HexNumber);
          myRow2["Output"] = userHold0;
        }
        catch { }
        try
        { // field dial limit state "Output"
          userHold0 = byte.Parse(myRow[0].ToString().Substring(30, 2), System.Globalization.NumberStyles.HexNumber);
          // Scales the byte as a share of 256: "80" (128) gives 50, and "FF" rounds to 100.
          value2 = userHold0 / 256.0 * 100;
          myRow2["Output_Limit"] = Math.Round(value2, 0);
        }
        catch { }
        // temperature readings  
        try
        {
          // The value 255 leaves both columns unset. Otherwise the byte is offset by 40, so "64"
          // (100) gives 60 °C and 140 °F.
          valueHold = int.Parse(myRow[0].ToString().Substring(33, 2), System.Globalization.NumberStyles.HexNumber);
          if (valueHold < 255)
          {
            valueHold = valueHold - 40;
            myRow2["Reg_Temp_C"] = valueHold;

            double dou = (double)valueHold;
            dou = (dou * 1.8) + 32.0;
            myRow2["Reg_Temp_F"] = dou;

          }
        }
        catch { }
        try
        {
          valueHold = int.Parse(myRow[0].ToString().Substring(36, 2), System.Globalization.NumberStyles.HexNumber);
          if (valueHold < 255)
          {
            valueHold = valueHold - 40;
            myRow2["Batt_Temp_C"] = valueHold;
            double dou = (double)valueHold;
            dou = (dou * 1.8) + 32.0;
            myRow2["Batt_Temp_F"] = dou;
          }
        }
        catch { }
        try
        {
          // This field holds the alternator temperature, using the same offset as the ones above.
          valueHold = int.Parse(myRow[0].ToString().Substring(39, 2), System.Globalization.NumberStyles.HexNumber);
          if (valueHold < 255)
          {
            valueHold = valueHold - 40;
            myRow2["Alt_Temp_C"] = valueHold;
            double dou = (double)valueHold;
            dou = (dou * 1.8) + 32.0;
            myRow2["Alt_Temp_F"] = dou;
          }
        }
        catch { }

        try
        {
          userHold0 = byte.Parse(myRow[0].ToString().Substring(42, 2), System.Globalization.NumberStyles.HexNumber);
          myRow2["Voltage_Selector"] = userHold0;
        }
        catch { }


        try
        { // regulator flags
          // Each of the eight bits of byte 15 becomes a 0/1 column, from bit 0 (Spin) to bit 7
          // (Follower_Comm_Timeout).
          userHold0 = byte.Parse(myRow[0].ToString().Substring(45, 2), System.Globalization.NumberStyles.HexNumber);
          if ((userHold0 & 0x01) != 0)
          { myRow2["Spin"] = 1; }
          else
          { myRow2["Spin"] = 0; }

          if (((userHold0 >> 1) & 0x01) != 0)
          { myRow2["Soft_Start"] = 1; }
          else
          { myRow2["Soft_Start"] = 0; }

          if (((userHold0 >> 2) & 0x01) != 0)
          { myRow2["OVCO_Latch"] = 1; }
          else
          { myRow2["OVCO_Latch"] = 0; }

          if (((userHold0 >> 3) & 0x01) != 0)
          { myRow2["Leader"] = 1; }
          else
          { myRow2["Leader"] = 0; }

          if (((userHold0 >> 4) & 0x01) != 0)
          { myRow2["OVCO_Leader"] = 1; }
          else
          { myRow2["OVCO_Leader"] = 0; }

          if (((userHold0 >> 5) & 0x01) != 0)
          { myRow2["Warning"] = 1; }
          else
          { myRow2["Warning"] = 0; }

          if (((userHold0 >> 6) & 0x01) != 0)
          { myRow2["Field_Coil_Failure"] = 1; }
          else
          { myRow2["Field_Coil_Failure"] = 0; }

          if (((userHold0 >> 7) & 0x01) != 0)
          { myRow2["Follower_Comm_Timeout"] = 1; }
          else
          { myRow2["Follower_Comm_Timeout"] = 0; }
        }
        catch { }
        try
        { // more regulator flags (expanded this message sometime in Aug, 2012
          userHold0 = byte.Parse(myRow[0].ToString().Substring(48, 2), System.Globalization.NumberStyles.HexNumber);
          // Only bit 4 of byte 16 is decoded; its other bits are ignored.
          if (((userHold0 >> 4) & 0x01) != 0)
          { myRow2["Set_Point_Request_Timeout"] = 1; }
          else
          { myRow2["Set_Point_Request_Timeout"] = 0; }
        }
        catch { }
        try
        { // more regulator flags (expanded this message sometime in Aug, 2012
          // Only bits 1 and 7 of byte 17 are decoded.
          userHold0 = byte.Parse(myRow[0].ToString().Substring(51, 2), System.Globalization.NumberStyles.HexNumber);
          if (((userHold0 >> 1) & 0x01) != 0)
          { myRow2["Parallel_Operation_Not_Working"] = 1; }
          else
          { myRow2["Parallel_Operation_Not_Working"] = 0; }

          if (((userHold0 >> 7) & 0x01) != 0)
          { myRow2["Surge_Protection_Not_Working"] = 1; }
          else
          { myRow2["Surge_Protection_Not_Working"] = 0; }
        }
        catch { }
        try
        {
          // Bytes 18 and 19 form a little-endian 16-bit value, so byte 19's text goes first. For
          // example, "E8" then "03" makes "03E8" = 1000, stored as 1.00.
          valueHold = int.Parse(myRow[0].ToString().Substring(57, 2) + myRow[0].ToString().Substring(54, 2), System.Globalization.NumberStyles.HexNumber);
          value2 = Math.Round(valueHold / 1000.0, 2);
          myRow2["Field_Coil_Resistance"] = value2;
        }
        catch { }
        try
        {
          valueHold = int.Parse(myRow[0].ToString().Substring(63, 2) + myRow[0].ToString().Substring(60, 2), System.Globalization.NumberStyles.HexNumber);
          value2 = Math.Round(valueHold / 1000.0, 2);
          myRow2["Field_Coil_Resistance2"] = value2;
        }
        catch { }
        try
        {
          // Uses the same byte order for bytes 22 and 23 and keeps the raw count.
          valueHold = int.Parse(myRow[0].ToString().Substring(69, 2) + myRow[0].ToString().Substring(66, 2), System.Globalization.NumberStyles.HexNumber);
          myRow2["Fly_Back_Counter"] = valueHold;
        }
        catch { }

        // The row is added even when every field failed, so the row count always equals the record
        // count.
        myDT.Rows.Add(myRow2);
      }

      // Called once, after all rows exist, so it sees the complete table.
      ClassDataFile.removeColumnsWithNoData(myDT);

      return myDT;
    }

    /// <summary>
    /// Changes the table passed in and returns that same instance. Each column it renames must be
    /// present: the name lookup returns null for a missing column, and setting the name on null
    /// throws a NullReferenceException.
    /// </summary>
    public DataTable DataTableToLegacyChart(DataTable DataLog)
    {
      DataLog.Columns.Add("msgMinutes", typeof(double));
      DataLog.Columns.Add("Alternator_Speed_Scale", typeof(int));
      DataLog.Columns.Add("Battery2_Temperature_C", typeof(int));

      DataLog.Columns["Alt_Volt_28"].ColumnName = "Alternator_Voltage_28";
      DataLog.Columns["Batt_Volt_28"].ColumnName = "Battery_Voltage_28";
      DataLog.Columns["Output"].ColumnName = "Percent_Field";

      DataLog.Columns["Reg_Temp_C"].ColumnName = "Regulator_Temperature_C";
      DataLog.Columns["Alt_Temp_C"].ColumnName = "Alternator_Temperature_C";
      DataLog.Columns["Batt_Temp_C"].ColumnName = "Battery_Temperature_C";

      foreach (DataRow myRow in DataLog.Rows)
      {
        // Converts the positional time to minutes, so 90000 ms becomes 1.5.
        myRow["msgMinutes"] = (Double.Parse(myRow["Msg_Milliseconds"].ToString()) / 60000.00);
        // Reverses the ×100 of the speed decode and truncates, so 3050 becomes 30.
        myRow["Alternator_Speed_Scale"] = (int)(Double.Parse(myRow["Alt_Speed"].ToString()) / 100.0);
      }
      return DataLog;
    }
  }
}
