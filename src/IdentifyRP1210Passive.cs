/*
 * Finds an RP1210 datalink adapter listed in the Windows RP121032.ini and connects to it as a
 * J1939 client. It then listens for a fixed time to record known devices reporting from source
 * addresses 1A, 2B and 1E into a RichTextBox report. identifySOLMEDEXDevices first probes each
 * listed vendor DLL with a connect and disconnect and keeps the first that yields a valid client
 * ID. It then writes the header, reconnects, logs versions, opens all filters and polls
 * readRP1210Message until the window closes. readRP1210Message unpacks the vendor's raw buffer
 * through DecodeRxJ1939Message and hands the frame to the loop through the lastMSG fields.
 */
using System;
using System.Text;
using System.Media;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Drawing;
using System.Reflection;
using TalraLix;
using Peak.Can.Basic;
using System.Collections.Generic;
using System.Globalization;


namespace TalraLix
{
    /// <summary>
    /// Results of one search plus the RP1210 session state; the Source ID slots are never reset to
    /// 0, so a second run on the same instance skips addresses already found.
    /// </summary>
    class IdentifyRP1210Passive
    {
        /// <summary>
        /// Search window in seconds, read from application settings when the object is created.
        /// </summary>
        private int searchTime = Properties.Settings.Default.identifyDeviceDelay;

        public string userFacility = string.Empty;
        public string userVehicle = string.Empty;
        public string userMake = string.Empty;
        public string userModel = string.Empty;
        public string userTechnician = string.Empty;
        public string userComment = string.Empty;

        /// <summary>
        /// Wrapper around the vendor DLL's RP1210 functions; LoadDLLAndFunctions has to run before
        /// any call through it, and FreeLibraryAndFunctions releases the DLL again.
        /// </summary>
        public RP1210 myRP1210Class = new RP1210();

        public string ConnectProtocol = "J1939";  // protocol string
        /// <summary>
        /// Implementation name from RP121032.ini, without extension; after the probe it names the
        /// adapter used for the session.
        /// </summary>
        public string DLL = string.Empty;

        public bool AdapterFound = false; // found adpater
        public string AdapterVersion = string.Empty;  // found adapter version
        /// <summary>
        /// Values 0 to 127 are treated as a connected client and anything else as no client or an
        /// error code; disconnectSession sets it back to -1.
        /// </summary>
        public short ClientID = -1;   // client interface identifier

        /// <summary>
        /// One received frame as split up by DecodeRxJ1939Message.
        /// </summary>
        public struct sJ1939Message
        {
            public short nChannel;
            public uint ulTimeStamp;
            public byte ucSourceAddress;
            public byte ucDestAddress;
            public byte ucPriority;
            /// <summary>
            /// "BAM" or "RTS", chosen from bit 7 of the flag byte in the raw buffer.
            /// </summary>
            public string sHow;
            /// <summary>
            /// Holds only the low 16 bits of the PGN read from the buffer.
            /// </summary>
            public uint ulPGN;
            public short ulDataLength;
            public byte[] ucData;
            public string ucMessage;
        }

        /// <summary>
        /// State of the most recent frame, refreshed by each successful readRP1210Message;
        /// lastMSGDataLength first holds the raw buffer length and is then replaced by the payload
        /// length.
        /// </summary>
        private uint lastMSGCount;
        private uint lastMSGTimeStamp;
        private uint lastMSGTime;
        private byte lastMSGSourceAddress;
        private byte lastMSGDestinationAddress;
        private byte lastMSGPriority;
        private string lastMSGPGN;
        private short lastMSGDataLength;
        public byte[] lastMSGData;
        public string lastMSG;  

        /// <summary>
        /// Per-address results: ID 0 means not yet found, and only the first matching frame fills a
        /// slot.
        /// </summary>
        public int Source_1A_ID = 0;
        public string Source_1A_DeviceName = string.Empty;

        public int Source_2B_ID = 0;
        public string Source_2B_DeviceName = string.Empty;

        public int Source_1E_ID = 0;
        public string Source_1E_DeviceName = string.Empty;

        public RichTextBox Log = new RichTextBox();

        /// <summary>
        /// Set just before polling; the loop's deadline and each lastMSGTime are measured from it.
        /// </summary>
        private DateTime readStartTime;

        /// <summary>
        /// Runs the whole search and reports only through Log and the Source fields; exceptions are
        /// caught and logged.
        /// </summary>
        public void identifySOLMEDEXDevices()
        {

            int theOne = -1;
            DLL = string.Empty;  // we get to this call only with an adapter detected.

            // find a suitable RP1210 adapter with ignition on
            DataTable theTable = listAdapters();

            // Probes adapters in ini order: each DLL is loaded, connected, disconnected and freed,
            // and the loop stops at the first valid client ID. If none connects, DLL is left as
            // the last row's entry, or empty when there are no rows, and the connect below is
            // still attempted with it.
            for (int w = 0; w < theTable.Rows.Count; w++)
            {
                DLL = theTable.Rows[w]["DLL"].ToString();
                // Vendor name and version of the row being probed, used in the failure line;
                // getRP1210Version later replaces it if its query succeeds.
                AdapterVersion = theTable.Rows[w]["Vendor"].ToString();  // detected adapter

                ClientID = -1;  // client interface identifier
                try
                {
                    // RP1210 Client Interface
                    myRP1210Class.LoadDLLAndFunctions(DLL);

                    ClientID = myRP1210Class.pRP1210_ClientConnect((IntPtr)0, 1, ConnectProtocol, 0, 0, 0);

                    // The probe connection is closed at once so the DLL can be freed and loaded
                    // again for the real session.
                    if (ClientID < 128 && ClientID > -1)
                        myRP1210Class.pRP1210_ClientDisconnect(ClientID);
                    myRP1210Class.FreeLibraryAndFunctions();
                }
                catch
                {
                    Log.AppendText("Unable to connect to a RP1210 USB adapter. (" + AdapterVersion + ")" + Environment.NewLine);
                }

                if (ClientID < 128 && ClientID > -1)
                {
                    try
                    {
                        theOne = w;
                        break;
                    }
                    catch { }
                }
            }

            // Runs after the probe, so it clears the probe's failure lines and any listAdapters
            // messages from the log.
            initializeLog();

            try
            {
                Log.AppendText("Identify API call ... ");

                // RP1210 Client Interface
                myRP1210Class.LoadDLLAndFunctions(DLL);

                // Reconnects through the chosen DLL, since the probe's client was already closed.
                ClientID = myRP1210Class.pRP1210_ClientConnect((IntPtr)0, 1, ConnectProtocol, 0, 0, 0);

                // Same 0 to 127 validity test as in the probe.
                if (ClientID < 128 && ClientID > -1)
                {
                    Log.AppendText("connected successfully." + Environment.NewLine);

                    // Version and filter results are only logged; neither stops the search.
                    getRP1210Version();
                    clearAllRP1210Filters();

                    try
                    {
                        // get the device ID dictionary of devices we are interested in;
                        Dictionary<int, string> dictDevices = new Dictionary<int, string>();
                        // Keys are cast to int so they can be matched against the device IDs
                        // parsed from hex below.
                        dictDevices = System.Linq.Enumerable.ToDictionary(Translate.listDeviceIDs(), d => (int)d.Key, d => d.Value);

                        bool iFoundOne = false;
                        bool iFoundTwo = false;
                        bool iFoundThree = false;

                        readStartTime = DateTime.Now;
                        // Polls without sleeping until searchTime seconds have passed, even after
                        // all three slots are filled.
                        while ((DateTime.Now - readStartTime).TotalSeconds < searchTime)
                        {
                            bool detectedMsg = readRP1210Message();
                            if (detectedMsg)
                            {
                                string thePayload = string.Empty;  // id nibbles from the payload
                                string theData = string.Empty;     // full datafield
                                // Upper-case hex string with one space between bytes, so data byte
                                // n starts at character 3*n.
                                StringBuilder hex = new StringBuilder(lastMSGDataLength * 2);
                                foreach (byte b in lastMSGData)
                                    hex.AppendFormat("{0:x2} ", b);
                                theData = hex.ToString().Trim().ToUpper();

                                int deviceID = 0;
                                // Only these three source addresses are examined. For 1A the
                                // "Detected" line waits for an FFE0 frame, while 2B and 1E write
                                // it on their first frame of any PGN.
                                switch (lastMSGSourceAddress)
                                {
                                    case 0x1A:
                                        if (Source_1A_ID == 0)
                                        {  // expecting BAM with PGN FFE0
                                            if (lastMSGPGN == "FFE0")
                                            {
                                                if (!iFoundOne)
                                                {
                                                    Log.AppendText("Detected source address 1A ..." + Environment.NewLine);
                                                    iFoundOne = true;
                                                }

                                                // extract nibbles
                                                thePayload = theData.Substring(9, 2) + theData.Substring(6, 2) + theData.Substring(3, 2) + theData.Substring(0, 2);
                                                deviceID = int.Parse(thePayload, System.Globalization.NumberStyles.HexNumber);
                                                // An unmatched ID leaves the slot open for a later
                                                // frame from the same address.
                                                if (dictDevices.ContainsKey(deviceID))
                                                {  // we found ourselves a device
                                                    Source_1A_ID = deviceID;
                                                    Source_1A_DeviceName = dictDevices[deviceID];
                                                    Log.AppendText("... Found " + Source_1A_DeviceName + " source address 1A ." + Environment.NewLine);

                                                }
                                            }
                                        }
                                        break;
                                    case 0x2B:
                                        // Same decoding as for 1A: the first four bytes,
                                        // little-endian, as the device ID.
                                        if (Source_2B_ID == 0)
                                        {
                                            if (!iFoundTwo)
                                            {
                                                Log.AppendText("Detected source address 2B ..." + Environment.NewLine);
                                                iFoundTwo = true;
                                            }
                                            if (lastMSGPGN == "FFE0")
                                            {
                                                // extract nibbles
                                                thePayload = theData.Substring(9, 2) + theData.Substring(6, 2) + theData.Substring(3, 2) + theData.Substring(0, 2);
                                                deviceID = int.Parse(thePayload, System.Globalization.NumberStyles.HexNumber);
                                                if (dictDevices.ContainsKey(deviceID))
                                                {  // we found ourselves a device
                                                    Source_2B_ID = deviceID;
                                                    Source_2B_DeviceName = dictDevices[deviceID];
                                                    Log.AppendText("... Found " + Source_2B_DeviceName + " source address 2B ." + Environment.NewLine);

                                                }
                                            }
                                        }
                                        break;
                                    case 0x1E:
                                        if (Source_1E_ID == 0)
                                        {
                                            if (!iFoundThree)
                                            {
                                                Log.AppendText("Detected source address 1E ..." + Environment.NewLine);
                                                iFoundThree = true;
                                            }
                                            if (lastMSGPGN == "FFE0")
                                            {
                                                // extract nibbles
                                                thePayload = theData.Substring(9, 2) + theData.Substring(6, 2) + theData.Substring(3, 2) + theData.Substring(0, 2);
                                                deviceID = int.Parse(thePayload, System.Globalization.NumberStyles.HexNumber);
                                                if (dictDevices.ContainsKey(deviceID))
                                                {  // we found ourselves a device
                                                    Source_1E_ID = deviceID;
                                                    Source_1E_DeviceName = dictDevices[deviceID];
                                                    Log.AppendText("... Found " + Source_1E_DeviceName + " source address 1E ." + Environment.NewLine);

                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    catch
                    {
                        // Any exception in the loop ends polling early; disconnectSession still
                        // runs afterwards.
                        Log.AppendText("Error occurred during message read call." + Environment.NewLine);
                    }

                    // RP1210_ClientDisconnect(ClientID);
                    disconnectSession();
                }
                else
                {
                    // ClientID here is the value ClientConnect returned, so the log shows the code
                    // from the driver.
                    Log.AppendText("Unable to connect to a RP1210 USB adapter. Error number " + ClientID + "." + Environment.NewLine);
                }
            }
            catch
            {
                Log.AppendText("Error: Unable to connect to a RP1210 USB adapter. Error number " + ClientID + "." + Environment.NewLine);
            }
        }

        /// <summary>
        /// Writes the report header and user fields; it clears the box, so everything logged
        /// earlier in the run is lost.
        /// </summary>
        public void initializeLog()
        {
            Log.Clear();

            string dataStr = "Vehicle: " + userVehicle + " - passive device identification results: ";

            string appName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            string sversion = Properties.Resources.softwareVersion;
            string customer = Properties.Resources.customerName;
            // Requires an AssemblyCompany attribute on the executing assembly; without one the
            // cast yields null and reading Company throws, and this method's only caller here runs
            // it outside a try.
            string companyName = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(
                     System.Reflection.Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute), false)).Company;
            Log.AppendText(dataStr + Environment.NewLine);
            // Selects the text written so far, only the title line, so the bold Verdana font is
            // applied to that selection.
            Log.SelectAll();
            Log.SelectionFont = new Font("Verdana", 11, FontStyle.Bold);
            Log.AppendText(Environment.NewLine);
            Log.AppendText(companyName + "  -  J1939 Interface " + sversion + " " + customer + Environment.NewLine);
            Log.AppendText("Copyright (C) " + DateTime.Now.ToString("yyyy"));
            Log.AppendText(Environment.NewLine);
            Log.AppendText(Environment.NewLine);
            Log.AppendText("Report Date: " + DateTime.Now.ToString() + Environment.NewLine);
            Log.AppendText("Facility: " + userFacility + Environment.NewLine);
            Log.AppendText("Vehicle ID: " + userVehicle + Environment.NewLine);
            Log.AppendText("Make: " + userMake + Environment.NewLine);
            Log.AppendText("Model: " + userModel + Environment.NewLine);
            Log.AppendText("Technician: " + userTechnician + Environment.NewLine);
            Log.AppendText("Comments: " + userComment + Environment.NewLine);
            Log.AppendText(Environment.NewLine);   
            Log.AppendText("Initiating RP1210 USB Adapter Search..." + Environment.NewLine);
            Log.AppendText(Environment.NewLine);
        }

        /// <summary>
        /// Reads the API, DLL and firmware version strings into three 1000-character buffers and
        /// joins them into AdapterVersion; a return code below 128 counts as success.
        /// </summary>
        public bool getRP1210Version()
        {
            bool r = false;

            // version parts
            StringBuilder sbAPIVer = new StringBuilder(1000);
            StringBuilder sbDLLVer = new StringBuilder(1000);
            StringBuilder sbFWVer = new StringBuilder(1000);

            try
            {
                Log.AppendText("Version API call ... ");

                // RP1210_ReadDetailedVersion(ClientID, lpchAPIVersionInfo, lpchDLLVersionInfo, lpchFWVersionInfo);
                short rp1210ret = myRP1210Class.pRP1210_ReadDetailedVersion(ClientID, sbAPIVer, sbDLLVer, sbFWVer);
                if (rp1210ret < 128)
                {
                    Log.AppendText("success." + Environment.NewLine);

                    // Replaces the ini vendor text stored during the probe.
                    AdapterVersion = "API version: " + sbAPIVer.ToString() + "  DLL version: " + sbDLLVer.ToString() + "  FW version: " + sbFWVer.ToString();

                    Log.AppendText(AdapterVersion + Environment.NewLine);
                }
                else
                {
                    Log.AppendText("failed (" + rp1210ret + ")." + Environment.NewLine);
                    Log.AppendText("Unable to determine RP1210 adapter version." + Environment.NewLine);
                }
            }
            catch
            {
                Log.AppendText("Error: Unable to determine RP1210 adapter version." + Environment.NewLine);
            }

            return r;
        }

        /// <summary>
        /// Sends the set-all-filters-to-pass command with an empty payload so every frame reaches
        /// this client; only a return of exactly 0 counts as success.
        /// </summary>
        public bool clearAllRP1210Filters()
        {
            bool r = false;

            try
            {
                Log.AppendText("Filter API call ... ");

                byte[] bytch = new byte[0];
                // RP1210_SendCommand(RP1210_Set_All_Filters_States_to_Pass, ClientID, bytch, 0);
                short rp1210ret = myRP1210Class.pRP1210_SendCommand(myRP1210Class.RP1210_Set_All_Filters_States_to_Pass, ClientID, bytch, 0);
                if (rp1210ret == 0)
                {
                    Log.AppendText("success." + Environment.NewLine);
                    Log.AppendText("RP1210 adapter filters cleared successfully." + Environment.NewLine);
                    r = true;
                }
                else
                {
                    Log.AppendText("failed (" + rp1210ret + ")." + Environment.NewLine);
                    Log.AppendText("Unable to clear RP1210 adapter filters." + Environment.NewLine);
                }
            }
            catch
            {
                Log.AppendText("Error: Unable to clear RP1210 adapter filters." + Environment.NewLine);
            }

            return r;
        }

        /// <summary>
        /// Disconnects the client and unloads the DLL; the disconnect's return value is not
        /// examined.
        /// </summary>
        public bool disconnectSession()
        {
            bool r = false;

            try
            {
                // RP1210_ClientDisconnect(ClientID);
                myRP1210Class.pRP1210_ClientDisconnect(ClientID);
                myRP1210Class.FreeLibraryAndFunctions();
                // Reset so the client no longer passes the 0 to 127 validity test.
                ClientID = (short)(-1);
                r = true;
                r = true;
                Log.AppendText("Successfully disconnected from RP1210 USB adapter." + Environment.NewLine);
            }
            catch
            {
                Log.AppendText("Unable to disconnect from RP1210 USB adapter." + Environment.NewLine);
            }

            return r;
        }


        /// <summary>
        /// Reads one raw message into a 2048-byte buffer; a positive return is the number of bytes
        /// filled, which is then decoded into the lastMSG fields. Zero or a negative code makes it
        /// return false with those fields unchanged.
        /// </summary>
        public bool readRP1210Message()
        {
            bool r = false;

            string msgLine = string.Empty;
            string timeSinceStart = string.Empty;
            string timeSinceRead = string.Empty;
            string timeInDevice = string.Empty;

            try
            {
                // read message (remaining packets) block
                byte[] bytch = new byte[2048];
                short bufferSize = (short)bytch.Length;

                // J1939 Messages
                sJ1939Message newMessage = new sJ1939Message();

                try
                {
                    // RP1210_ReadMessage(ClientID, (object) bytch, 2048, (short)0);
                    lastMSGDataLength = myRP1210Class.pRP1210_ReadMessage(ClientID, bytch, 2048, 0);
                }
                catch
                {
                    Log.AppendText("Error occurred during message read - data length error." + Environment.NewLine);
                    // A read that throws is treated as no message.
                    lastMSGDataLength = 0;
                }

                // process all messages
                if (lastMSGDataLength > 0)
                {
                    // update message count
                    lastMSGCount += 1;

                    // decode the message by CAN protocol
                    newMessage = DecodeRxJ1939Message(bytch, lastMSGDataLength, ClientID);
                    lastMSGTimeStamp = newMessage.ulTimeStamp;
                    lastMSGTime = (uint)( DateTime.Now - readStartTime).TotalMilliseconds;
                    lastMSGSourceAddress = newMessage.ucSourceAddress;
                    lastMSGDestinationAddress = newMessage.ucDestAddress;
                    lastMSGPriority = newMessage.ucPriority;
                    // PGN as upper-case hex without padding, e.g. 0xFFE0 becomes "FFE0", the form
                    // the polling loop compares against.
                    lastMSGPGN = newMessage.ulPGN.ToString("X");
                    // Replaces the raw byte count with the payload length, ten less.
                    lastMSGDataLength = newMessage.ulDataLength;
                    lastMSGData = newMessage.ucData;
                    lastMSG = newMessage.ucMessage;  
                    r = true;
                }
            }
            catch
            {
                Log.AppendText("Error occurred during message read." + Environment.NewLine);
            }

            return r;
        }

        // decode a received message
        private static sJ1939Message DecodeRxJ1939Message(byte[] ucMessage, short nMsgLen, short nChannel)
        {    // struct for returned Message 
            // Raw buffer layout read below: bytes 0-3 timestamp, 4-6 PGN, 7 flag and priority, 8
            // source address, 9 destination address, 10 onward payload. nMsgLen must be at least
            // 10, otherwise the payload array size is negative and the allocation throws.
            sJ1939Message theMessage = new sJ1939Message();

            // index 0 thru 3 have timestamp
            theMessage.nChannel = nChannel;
            // Timestamp is big-endian: bytes 00 00 01 F4 give 500.
            theMessage.ulTimeStamp = (uint)ucMessage[0] << 24 | (uint)ucMessage[1] << 16 | (uint)ucMessage[2] << 8 |
                        (uint)ucMessage[3];
            // PGN bytes are little-endian: E0 FF 00 give 0x00FFE0, and the ushort cast keeps the
            // low 16 bits, 0xFFE0.
            theMessage.ulPGN = (ushort)((int)ucMessage[6] << 16 | (int)ucMessage[5] << 8 | (int)ucMessage[4]);

            // Bit 7 set marks the message as BAM, and the destination byte in the caller's buffer
            // is overwritten with 0xFF before it is read below.
            if ((ucMessage[7] & 128) == 128)   // 7 is the priority part
            {
                theMessage.sHow = "BAM";  // broadcast      
                ucMessage[9] = 255; // force destination address to xFF
            }
            else
                theMessage.sHow = "RTS";

            // Priority is the low three bits, so a flag byte of 0x86 gives BAM with priority 6.
            theMessage.ucPriority = (byte)((int)ucMessage[7] & 7);  
            theMessage.ucSourceAddress = ucMessage[8];
            theMessage.ucDestAddress = ucMessage[9];
            // Payload is everything after the ten header bytes: an 18-byte read leaves 8 data
            // bytes.
            theMessage.ulDataLength = (short)((int)nMsgLen - 10);  // data length
            theMessage.ucData = new byte[(int)theMessage.ulDataLength];

            Array.Copy((Array)ucMessage, 10, (Array)theMessage.ucData, 0, (int)theMessage.ulDataLength);



            StringBuilder hex = new StringBuilder(theMessage.ulDataLength * 2);
            foreach (byte b in theMessage.ucData)
                hex.AppendFormat("{0:x2} ", b);

            // Same hex text format the polling loop builds, kept on the message as ucMessage.
            theMessage.ucMessage = hex.ToString().Trim().ToUpper();

            return theMessage;
        }


        /// <summary>
        /// Builds a Vendor/DLL table from the RP1210 ini files in the Windows folder. It returns an
        /// empty table when RP121032.ini is missing and keeps whatever rows were added before a
        /// read failure.
        /// </summary>
        private System.Data.DataTable listAdapters()
        {  // list available RP1210 compliant adapters
            DataTable retTable = new DataTable();
            DataColumn col = new DataColumn("Vendor", System.Type.GetType("System.String"));
            DataColumn col1 = new DataColumn("DLL", System.Type.GetType("System.String"));
            retTable.Columns.Add(col);
            retTable.Columns.Add(col1);

            // ready to connect - RP1210 check and setup
            string iniPath = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\RP121032.ini";
            if (File.Exists(iniPath) == false)
            {
                Log.AppendText("Unable to identify an RP1210 compliant datalink adapter." + Environment.NewLine);
                return retTable;
            }

            try
            {
                // parse RP1210 settings and connect
                string dllNames = Utilities.ReadINIValue("RP1210Support", "APIImplementations", iniPath);
                // APIImplementations is a comma-separated list with empty entries dropped, so
                // "A,B," yields two rows.
                string[] dlls = dllNames.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string d in dlls)
                {
                    // Each implementation has its own ini named after it, whose VendorInformation
                    // section supplies the display text, e.g. Name "X" and Version "2" give "X
                    // version 2".
                    string path = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\" + d + ".ini";
                    string theAdapterVendor = Utilities.ReadINIValue("VendorInformation", "Name", path);
                    theAdapterVendor += " version " + Utilities.ReadINIValue("VendorInformation", "Version", path);

                    DataRow row = retTable.NewRow();
                    row["Vendor"] = theAdapterVendor;
                    row["DLL"] = d;
                    retTable.Rows.Add(row);

                }
            }
            catch
            {
                Log.AppendText("Unable to read RP1210 ini file." + Environment.NewLine);
            }

            return retTable;
        }

    }
}
