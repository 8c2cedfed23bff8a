/*
 * Decodes recorded J1939 session files for the A2-339 regulator into a table from
 * UniversalDataStructure.GetDataTable. TranslateSessionSource reads the file and keeps lines that
 * contain " Rx " and no semicolon. It builds a J1939Message from each such line and passes those
 * whose source equals DeviceAddress to TranslateMessage, which picks a PGN decoder. A malformed
 * line drops only its own frame, while a failure to open or read the file returns the rows
 * gathered so far.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace TalraLix
{
    class ClassA2_339
    {

        public int DeviceID;

        public string DevicePartNumber = string.Empty;

        public string PCBAssembly = string.Empty;
        public string PCBSerialNumber = string.Empty;
        public string PCBProductionDate = string.Empty;
        public string ProductSerialNumber = string.Empty;
        public string ProductProductionDate = string.Empty;

        public uint NextRecordPointer = 1024;

        public const UInt16 DataLogLength = 16384;
        public const UInt16 DataLogHeaderLength = 128;
        public const UInt16 DataLogLiveSessionStart = 512;
        public const UInt16 DataLogLiveSessionLength = 0; //Replay all Internal Data Log
        /*The raw data logged values represent the actual values*/
        public const UInt64 DataLogRate = 30000; // 10000 * 3 = 30000
        public const UInt16 DashboardDisplayRate = 200;
        public uint MemorySize;
        public uint RecordLength;
        public uint TimePeriod;

        /* Maximum Data */
        public uint OverflowCounter;
        public byte OVCOCounter;

        public string DeviceName = "A2-339";
        public string DeviceFamily = "Regulator";
        public string DeviceDescription = "42V regulator with 10KW power Limit.";
        public byte DeviceAddress = 26;
        public byte HardwareVersion;
        public byte SoftwareVersion;
        public byte BootLoaderSoftwareVersion;

        public int HourMeter;

        /// <summary>
        /// Handles five PGNs: FEF7 and FFC8 go to their v2 decoders and FEA7 to the plain
        /// TranslateFEA7. Any other PGN is ignored.
        /// </summary>
        public void TranslateMessage(J1939Message msg, System.Data.DataTable myDT)
        {

            switch (msg.PGN)
            {
                case 0xFED5: PGN.TranslateFED5(msg, myDT); break;
                case 0xFEF7: PGN.TranslateFEF7v2(msg, myDT); break;
                case 0xFFC8: PGN.TranslateFFC8v2(msg, myDT); break;
                case 0xFEA7: PGN.TranslateFEA7(msg, myDT); break;
                case 0xFFCA: PGN.TranslateFFCA(msg, myDT); break;
            }

        }

        public System.Data.DataTable TranslateSessionSource(string fileName)
        {
            System.Data.DataTable myDT = UniversalDataStructure.GetDataTable();
            try
            {
                string line = string.Empty;
                using (System.IO.StreamReader file = new System.IO.StreamReader(fileName))
                {
                    while ((line = file.ReadLine()) != null)
                    {
                        if (!line.Contains(";"))
                        {
                            // Only received (Rx) lines are decoded.
                            if (line.Contains(" Rx "))
                            {
                                try
                                {
                                    // Splits on any whitespace. Tokens 0, 1, 4, 6 and 7 onward are
                                    // the number, the time, the hex identifier, the byte count and
                                    // the data bytes.
                                    string[] items = line.Split(new char[0], StringSplitOptions.RemoveEmptyEntries);

                                    J1939Message j1939_msg = new J1939Message();
                                    // A token such as "15)" parses as 15, and the time keeps only
                                    // its whole part, so "1234.9" becomes 1234.
                                    items[0] = items[0].TrimEnd(')');
                                    j1939_msg.number = UInt32.Parse(items[0]);
                                    int i = items[1].IndexOf('.');
                                    if (-1 != i)
                                    {
                                        items[1] = items[1].Substring(0, i);
                                    }
                                    j1939_msg.timeStamp = UInt32.Parse(items[1]);
                                    j1939_msg.ID = UInt32.Parse(items[4], System.Globalization.NumberStyles.HexNumber);
                                    j1939_msg.dataLength = Int16.Parse(items[6]);
                                    for (int i2 = 0; i2 < j1939_msg.dataLength; i2++)
                                    {
                                        // Data tokens are hex. A byte count above the tokens on
                                        // the line throws, and the inner catch skips just this
                                        // line.
                                        j1939_msg.DATA[i2] = System.Convert.ToByte(items[7 + i2], 16);
                                    }
                                    // Only frames from source address 26, the DeviceAddress value,
                                    // are decoded.
                                    if (j1939_msg.Src == DeviceAddress)
                                    {
                                        TranslateMessage(j1939_msg, myDT);
                                    }
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
            catch { }
            return myDT;
        }

    }
}
