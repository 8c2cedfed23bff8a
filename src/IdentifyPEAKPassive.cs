/*
 * Opens the PCAN USB channel at 250K, listens passively for a fixed number of seconds, and records
 * which known devices report from source addresses 1A, 2B and 1E, writing a readable report into
 * the Log RichTextBox. identifySOLMEDEXDevices drives the run: it writes the report header,
 * initializes the channel, logs the API and channel versions, and opens the acceptance filter. It
 * then polls readPEAKMessage until the time is up and finally uninitializes the channel.
 * readPEAKMessage passes each frame to the loop through the lastMSG fields rather than a return
 * value, so those fields only describe a new frame right after it returns true. The user fields
 * must be set before a run, because the header copies them.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using TalraLix;
using Peak.Can.Basic;
using System.Collections.Generic;
using System.Globalization;


namespace TalraLix
{
    /// <summary>
    /// Holds both the results of one search and the channel settings; the Source ID slots are never
    /// reset to 0, so a second run on the same instance skips addresses already found.
    /// </summary>
    class IdentifyPEAKPassive
    {
        /// <summary>
        /// Search window in seconds, read from application settings when the object is created; the
        /// polling loop compares it against elapsed TotalSeconds.
        /// </summary>
        private int searchTime = Properties.Settings.Default.identifyDeviceDelay;

        /// <summary>
        /// Free-text report fields copied into the log header by initializeLog; they stay empty
        /// unless the caller sets them before the run.
        /// </summary>
        public string userFacility = string.Empty;
        public string userVehicle = string.Empty;
        public string userMake = string.Empty;
        public string userModel = string.Empty;
        public string userTechnician = string.Empty;
        public string userComment = string.Empty;

        public bool AdapterFound = false; // found adpater
        /// <summary>
        /// Filled by getPEAKVersion with the channel version text, each line prefixed by an
        /// indented asterisk.
        /// </summary>
        public string AdapterVersion = string.Empty;  // found adapter version
        public short ClientID = -1;   // client interface identifier

        /// <summary>
        /// State of the most recent frame, overwritten by each successful readPEAKMessage and read
        /// by the polling loop straight afterwards.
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

        // device and factory ECU software versions
        public int Source_1A_ID = 0;
        /// <summary>
        /// Per-address results: an ID of 0 means nothing recognised yet at that address, and the
        /// loop only fills a slot while its ID is still 0, so the first matching frame wins.
        /// </summary>
        public string Source_1A_DeviceName = string.Empty;
        public string Source_1A_SoftwareVersion = string.Empty;

        public int Source_2B_ID = 0;
        public string Source_2B_DeviceName = string.Empty;
        public string Source_2B_SoftwareVersion = string.Empty;

        public int Source_1E_ID = 0;
        public string Source_1E_DeviceName = string.Empty;
        public string Source_1E_SoftwareVersion = string.Empty;

        public RichTextBox Log = new RichTextBox();

        // PEAK CAN specifics
        private byte m_PcanHandle = PCANBasic.PCAN_USBBUS1;
        /// <summary>
        /// The baud rate and the hardware settings below are passed unchanged to
        /// PCANBasic.Initialize; only the baud rate is public and can be changed before a run.
        /// </summary>
        public TPCANBaudrate m_Baudrate = TPCANBaudrate.PCAN_BAUD_250K;
        private TPCANType m_HwType = TPCANType.PCAN_TYPE_ISA;
        private uint m_IOPort = 0;
        private UInt16 m_Interrupt = 0;
        /// <summary>
        /// Passed to MessageStatus for each frame; nothing in this class changes it from 0.
        /// </summary>
        private int m_Count = 0;

        /// <summary>
        /// Set just before polling; the loop's deadline and each lastMSGTime are measured from it.
        /// </summary>
        private DateTime readStartTime;

        /// <summary>
        /// Runs one passive search end to end and reports only through Log and the Source fields;
        /// exceptions inside it are turned into log lines.
        /// </summary>
        public void identifySOLMEDEXDevices()
        {
            // Clears the log first, so any earlier report in the same box is lost.
            initializeLog();

            try
            {
                Log.AppendText("Identify API call ... ");

                // Connects a selected PCAN-Basic channel.
                TPCANStatus stsResult = PCANBasic.Initialize(m_PcanHandle, m_Baudrate, m_HwType, m_IOPort, m_Interrupt);
                // Only PCAN_ERROR_OK counts as connected; any other status goes to the failure
                // message and no disconnect is attempted.
                if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                {
                    Log.AppendText("connected successfully (" + stsResult + ")." + Environment.NewLine);

                    // Both results are only logged; a version or filter failure does not stop the
                    // search.
                    getPEAKVersion();
                    clearAllPEAKFilters();

                    try
                    {
                        // get the device ID dictionary of devices we are interested in;
                        Dictionary<int, string> dictDevices = new Dictionary<int, string>();
                        // Keys are cast to int so they can be matched against the device IDs
                        // parsed from hex below.
                        dictDevices = System.Linq.Enumerable.ToDictionary(Translate.listDeviceIDs(), d => (int)d.Key, d => d.Value);

                        // These flags keep each "Detected" line to at most one per address per
                        // run.
                        bool iFoundOne = false;
                        bool iFoundTwo = false;
                        bool iFoundThree = false;

                        readStartTime = DateTime.Now;
                        // Busy-polls without sleeping: PCANBasic.Read returns at once when the
                        // receive queue is empty, so the loop spins until searchTime seconds have
                        // passed, even after all three slots are filled.
                        while ((DateTime.Now - readStartTime).TotalSeconds < searchTime)
                        {
                            bool detectedMsg = readPEAKMessage();
                            if (detectedMsg)
                            {
                                string thePayload = string.Empty;  // id nibbles from the payload
                                string theData = string.Empty;     // full datafield
                                // Builds an upper-case hex string with one space between bytes
                                // from every element of lastMSGData, e.g. 0x0A 0xFF become "0A
                                // FF", so data byte n starts at character 3*n.
                                StringBuilder hex = new StringBuilder(lastMSGDataLength * 2);
                                foreach (byte b in lastMSGData)
                                    hex.AppendFormat("{0:x2} ", b);
                                theData = hex.ToString().Trim().ToUpper();

                                int deviceID = 0;
                                // Only these three source addresses are examined; frames from any
                                // other address are read and dropped.
                                switch (lastMSGSourceAddress)
                                {
                                    case 0x1A:
                                        // For 1A the "Detected" line is written only once an FFE0
                                        // frame arrives, whereas 2B and 1E write it on their first
                                        // frame of any PGN.
                                        if (Source_1A_ID == 0)
                                        {  // expecting source address 1A with PGN FFE0
                                            if (lastMSGPGN == "FFE0")
                                            {
                                                if (!iFoundOne)
                                                {
                                                    Log.AppendText("Detected source address 1A ..." + Environment.NewLine);
                                                    iFoundOne = true;
                                                }

                                                // extract nibbles
                                                thePayload = theData.Substring(0, 2);
                                                // The device ID is the first data byte alone, so a
                                                // payload starting "2C" gives 0x2C = 44, which is
                                                // looked up in dictDevices; an unknown ID leaves the
                                                // slot open for a later frame.
                                                deviceID = int.Parse(thePayload, System.Globalization.NumberStyles.HexNumber);
                                                if (dictDevices.ContainsKey(deviceID))
                                                {  // we found ourselves a device
                                                    Source_1A_ID = deviceID;
                                                    Source_1A_DeviceName = dictDevices[deviceID];
                                                    // Offset 18 is the seventh byte (index 6): for "01
                                                    // 02 03 04 05 06 07 08" this yields "07", which the
                                                    // log line shows as "0.7" by inserting a dot after
                                                    // the first digit. A payload shorter than seven
                                                    // bytes throws here, and the catch below then ends
                                                    // the whole search.
                                                    Source_1A_SoftwareVersion = theData.Substring(18, 2).ToString();
                                                    Log.AppendText("... Found " + Source_1A_DeviceName + " source address 1A software version " + Source_1A_SoftwareVersion.Insert(1, ".") + Environment.NewLine);

                                                }
                                            }
                                        }
                                        break;
                                    case 0x2B:
                                        // Same decoding as for 1A: first byte as the device ID,
                                        // seventh byte as the software version.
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
                                                thePayload = theData.Substring(0, 2);
                                                deviceID = int.Parse(thePayload, System.Globalization.NumberStyles.HexNumber);
                                                if (dictDevices.ContainsKey(deviceID))
                                                {  // we found ourselves a device
                                                    Source_2B_ID = deviceID;
                                                    Source_2B_DeviceName = dictDevices[deviceID];
                                                    Source_2B_SoftwareVersion = theData.Substring(18, 2).ToString();
                                                    Log.AppendText("... Found " + Source_2B_DeviceName + " source address 2B software version " + Source_2B_SoftwareVersion.Insert(1, ".") + Environment.NewLine);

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
                                                thePayload = theData.Substring(0, 2);
                                                deviceID = int.Parse(thePayload, System.Globalization.NumberStyles.HexNumber);
                                                if (dictDevices.ContainsKey(deviceID))
                                                {  // we found ourselves a device
                                                    Source_1E_ID = deviceID;
                                                    Source_1E_DeviceName = dictDevices[deviceID];
                                                    Source_1E_SoftwareVersion = theData.Substring(18, 2).ToString();
                                                    Log.AppendText("... Found " + Source_1E_DeviceName + " source address 1E software version " + Source_1E_SoftwareVersion.Insert(1, ".") + Environment.NewLine);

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
                        // Reached on any exception inside the polling loop; polling stops there,
                        // but the channel is still uninitialized below.
                        Log.AppendText("Error occurred during message read call." + Environment.NewLine);
                    }

                    // Disconnects a CANHardware that has already been initialized.
                    disconnectSession();
                }
                else
                {
                    Log.AppendText("Unable to connect to a PEAK USB adapter." + Environment.NewLine);
                }
            }
            catch
            {
                // Catches exceptions thrown outside the inner try, including from Initialize
                // itself.
                Log.AppendText("Error: Unable to connect to a PEAK USB adapter." + Environment.NewLine);
            }
        }

        /// <summary>
        /// Writes the report header: a bold title line, the company, version and customer strings,
        /// then the user fields. Because it clears the box, it has to run before anything else is
        /// logged in a run.
        /// </summary>
        public void initializeLog()
        {
            Log.Clear();

            string dataStr = "Vehicle: " + userVehicle + " - passive device identification results: ";

            string appName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            string sversion = Properties.Resources.softwareVersion;
            string customer = Properties.Resources.customerName;
            // Requires an AssemblyCompany attribute on the executing assembly; without one the
            // cast yields null and reading Company throws, and identifySOLMEDEXDevices calls this
            // method outside its try.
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
            Log.AppendText("Initiating PEAK USB Adapter Search..." + Environment.NewLine);
            Log.AppendText(Environment.NewLine);
        }

        /// <summary>
        /// Logs the PCAN-Basic API version and then the channel's version text, returning true only
        /// when both queries succeed.
        /// </summary>
        public bool getPEAKVersion()
        {
            bool r = false;

            try
            {
                TPCANStatus stsResult;
                // We execute the "Read" function of the PCANBasic                
                StringBuilder buffer = new StringBuilder(256);

                // PCAN_NONEBUS addresses the library itself rather than a channel, which is how
                // the API version is queried.
                stsResult = PCANBasic.GetValue((byte)PCANBasic.PCAN_NONEBUS, TPCANParameter.PCAN_API_VERSION, buffer, 256);
                Log.AppendText("Version API call ... ");
                if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                {
                    Log.AppendText("success (" + stsResult + ")." + Environment.NewLine);

                    Log.AppendText("Version info parse ... ");
                    stsResult = PCANBasic.GetValue(m_PcanHandle, TPCANParameter.PCAN_CHANNEL_VERSION, buffer, 256);
                    if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                    {
                        Log.AppendText("success (" + stsResult + ")." + Environment.NewLine);

                        string[] str;
                        string sversionInfo = string.Empty;
                        // Multi-line version text is flattened onto one log line: "A\nB" becomes "
                        // * A     * B".
                        str = buffer.ToString().Split('\n');
                        for (int i = 0; i < str.Length; i++)
                        {
                            sversionInfo += "     * " + str[i];
                        }
                        AdapterVersion = sversionInfo;

                        Log.AppendText(AdapterVersion + Environment.NewLine);

                        r = true;
                    }
                }

                // Shared failure report for either query: stsResult still holds whichever status
                // was not OK.
                if (stsResult != TPCANStatus.PCAN_ERROR_OK)
                {
                    Log.AppendText("failed (" + stsResult + ")." + Environment.NewLine);
                    Log.AppendText("Unable to determine PEAK adapter version." + Environment.NewLine);
                }
            }
            catch
            {
                Log.AppendText("Error: Unable to determine PEAK adapter version." + Environment.NewLine);
            }

            return r;
        }

        /// <summary>
        /// Sets the channel's message filter to fully open so every frame reaches the receive
        /// queue; it targets m_PcanHandle, so it belongs after a successful Initialize.
        /// </summary>
        public bool clearAllPEAKFilters()
        {
            bool r = false;

            try
            {
                // Sets the state of the message filter
                uint uiEnable = (uint)PCANBasic.PCAN_FILTER_OPEN;


                Log.AppendText("Filter API call ... ");
                // The value is passed by reference together with its size, 4 bytes for a uint.
                TPCANStatus stsResult = PCANBasic.SetValue(m_PcanHandle, TPCANParameter.PCAN_MESSAGE_FILTER, ref uiEnable, sizeof(uint));
                if (stsResult == TPCANStatus.PCAN_ERROR_OK)
                {
                    Log.AppendText("success (" + stsResult + ")." + Environment.NewLine);
                    Log.AppendText("PEAK adapter filters cleared successfully." + Environment.NewLine);
                    r = true;
                }
                else
                {
                    Log.AppendText("failed (" + stsResult + ")." + Environment.NewLine);
                    Log.AppendText("Unable to clear PEAK adapter filters." + Environment.NewLine);
                }
            }
            catch
            {
                Log.AppendText("Error: Unable to clear PEAK adapter filters." + Environment.NewLine);
            }

            return r;
        }

        /// <summary>
        /// Uninitializes the channel; the returned status is not examined, so the method returns
        /// true whenever no exception is thrown.
        /// </summary>
        public bool disconnectSession()
        {
            bool r = false;

            try
            {
                // Disconnects a CANHardware that has already been initialized.
                PCANBasic.Uninitialize(m_PcanHandle);

                r = true;

                Log.AppendText("Successfully disconnected from PEAK USB adapter." + Environment.NewLine);
            }
            catch
            {
                Log.AppendText("Unable to disconnect from PEAK USB adapter." + Environment.NewLine);
            }

            return r;
        }

        /// <summary>
        /// Reads at most one frame from the receive queue. On success it copies the frame into the
        /// lastMSG fields and returns true; on an empty queue or any other non-OK status it leaves
        /// them untouched and returns false.
        /// </summary>
        public bool readPEAKMessage()
        {
            bool r = false;

            TPCANMsg CANMsg;
            MessageStatus stsResult;
            // PCAN timestamp
            TPCANTimestamp CANTimeStamp;


            string msgLine = string.Empty;
            string timeSinceStart = string.Empty;
            string timeSinceRead = string.Empty;
            string timeInDevice = string.Empty;

            TPCANStatus retVal;

            // variables
            string thePayload = string.Empty;  // id nibbles from the payload
            string theData = string.Empty;     // full datafield
            string tmpStr = string.Empty;

            try
            {
                // read message (remaining packets) block
                // We execute the "Read" function of the PCANBasic
                retVal = PCANBasic.Read(m_PcanHandle, out CANMsg, out CANTimeStamp);
                if (retVal == TPCANStatus.PCAN_ERROR_OK)
                {
                    stsResult = new MessageStatus(CANMsg, CANTimeStamp, m_Count);

                    lastMSGCount += 1;
                    lastMSGTimeStamp = CANTimeStamp.millis;
                    // Milliseconds since the search started, unlike lastMSGTimeStamp, which holds
                    // the adapter's own millisecond count.
                    lastMSGTime = (uint)(DateTime.Now - readStartTime).TotalMilliseconds;
                    lastMSGDestinationAddress = 0xFA;   // public (0xFF) or global (0xFE) or diagnostic (0XF9)
                    lastMSGPriority = 6;               // send low by default
                    
                    // Splits the hex ID string by position: characters 2-5 become the PGN and 6-7
                    // the source address, so "18FFE01A" yields PGN "FFE0" and source 0x1A. The PGN
                    // stays a string, compared as "FFE0" by the caller.
                    string thePGN = stsResult.IdString.Substring(2, 4);
                    byte theSourceAddress = byte.Parse(stsResult.IdString.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    lastMSGSourceAddress = theSourceAddress;
                    lastMSGPGN = thePGN;
                    lastMSGDataLength = CANMsg.LEN;
                    // DATA is the frame's whole byte array, not cut to LEN, so the caller's hex
                    // string covers every element of it.
                    lastMSGData = CANMsg.DATA;
                    lastMSG = stsResult.DataString;

                    r = true;
                }
            }
            catch
            {
                Log.AppendText("Error occurred during message read." + Environment.NewLine);
            }

            return r;
        }
    }
}
