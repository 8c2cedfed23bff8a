/*
 * Wraps one CAN connection that runs through either the PCAN-Basic API or a vendor RP1210 DLL, and
 * mAdapterType picks the branch inside each method. A caller sets mAdapterType and calls
 * findFirstWorkingAdapter. For RP1210 it probes the rows from listAdapters and leaves DLL and
 * mVendor set. The caller then calls connectSession to open the link, which also reads the version
 * and opens all filters. After that readMessage polls one frame at a time into a J1939Message, and
 * sendDeviceDataLogRequest writes one fixed-format request. disconnectSession closes the link and,
 * for RP1210, unloads the DLL. Errors appear as message boxes, and callers see them only as false,
 * -1 or empty results.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Peak.Can.Basic;

namespace TalraLix
{
    class AdapterMini
    {
        /// <summary>
        /// Every RP1210 call goes through this object. findFirstWorkingAdapter and connectSession
        /// load it with a vendor DLL, and disconnectSession releases that DLL.
        /// </summary>
        public RP1210   myRP1210Class = new RP1210();
        /// <summary>
        /// Name of the RP1210 implementation to load. connectSession reads it, so it must be set
        /// before an RP1210 connect, for example by findFirstWorkingAdapter.
        /// </summary>
        public string   DLL = string.Empty;
        public string   mVendor = string.Empty;
        public string   mVersion = string.Empty;
        public string   ConnectProtocol = "J1939";
        /// <summary>
        /// RP1210 client handle, where -1 means not connected. Everywhere in this class, a value
        /// from 0 to 127 counts as a successful connect.
        /// </summary>
        public short    ClientID = -1;
        /// <summary>
        /// Chooses the branch each method takes. PEAK_USB uses the PCAN-Basic calls, and outside
        /// findFirstWorkingAdapter every other value falls through to the RP1210 path.
        /// </summary>
        public CAN_ADAPTER mAdapterType = CAN_ADAPTER.CAN_ADAPTER_INVALID;

        public DateTime StartTime = DateTime.Now;

        /// <summary>
        /// Running receive counter. readMessage pre-increments it, so the first counted message
        /// gets number 1.
        /// </summary>
        public uint     MessageCount = 0;
        /// <summary>
        /// PCAN channel used by every PEAK call in this class.
        /// </summary>
        ushort  mPcanHandle = (ushort)TPCANHandle.PCAN_USBBUS1;
        public TPCANBaudrate mBaudrate = TPCANBaudrate.PCAN_BAUD_250K;
        /// <summary>
        /// Timestamp of the first counted message, used as the zero point for Milliseconds. A value
        /// of 0 means it has not been taken yet.
        /// </summary>
        public uint     StartMilliSeconds = 0;
        /*******************************************/
        public int findFirstWorkingAdapter()
        {
            // listAdapters runs for every adapter type. For CAN2USB and others it still takes its
            // RP1210 ini search path and may show that path's dialogs.
            DataTable dt = new DataTable();
            dt = listAdapters();
            int result = -1;

            DLL = "";
            mVendor = "";
            // Returns the index of the first usable row for RP1210, or -1 if none works. For every
            // other adapter type it returns 0 without probing.
            switch (mAdapterType)
            {
                case CAN_ADAPTER.CAN_ADAPTER_PEAK_USB:
                    {
                        mVendor = "PEAK-System Technik GmbH";
                        return 0;
                    }
                case CAN_ADAPTER.CAN_ADAPTER_RP1210:
                    {
                        // Rows are tried in table order. DLL and mVendor keep the values of the
                        // last row tried, which is the working row when the loop breaks.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            DLL = dt.Rows[i]["DLL"].ToString();
                            mVendor = dt.Rows[i]["Vendor"].ToString();
                            ClientID = -1;

                            try
                            {
                                myRP1210Class.LoadDLLAndFunctions(DLL);
                                // clientConnect returns a client ID. If the load or connect
                                // throws, a dialog is shown and ClientID stays -1, so the range
                                // check below skips this row.
                                ClientID = myRP1210Class.clientConnect(IntPtr.Zero, 1, ConnectProtocol, 0, 0, 0);
                            }
                            catch
                            {
                                MessageBox.Show("", "Unable to connect to " + mVendor);
                            }
                            // The probe connection is closed again at once. connectSession later
                            // opens the real one, using the DLL left set here.
                            if (ClientID > -1 && ClientID < 128)
                            {
                                try
                                {
                                    myRP1210Class.clientDisconnect(ClientID);
                                    result = i;
                                    break;
                                }
                                catch
                                {
                                    // If the disconnect throws, the row is not accepted and the
                                    // search moves on to the next row.
                                    continue;
                                }
                            }
                        }
                        break;
                    }
                case CAN_ADAPTER.CAN_ADAPTER_CAN2USB:
                    {
                        MessageBox.Show("CAN2USB is not yet implemented", MyStrings.errMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return 0;
                    }
                default: return 0;
            }
            return result;
        }

        /*******************************************/
        public string getVersion()
        {

            // Cleared first so that a failed query returns an empty string rather than an older
            // version.
            mVersion = String.Empty;

            if (CAN_ADAPTER.CAN_ADAPTER_PEAK_USB == this.mAdapterType)
            {
                StringBuilder lString = new StringBuilder(256);

                // Gets the information about the API version
                TPCANStatus pStatus = PCANBasic.GetValue((ushort)TPCANHandle.PCAN_NONEBUS, TPCANParameter.PCAN_API_VERSION, lString, 256);
                // The channel query reuses lString, so only the channel text reaches mVersion. The
                // API version query only decides whether the channel query runs.
                if (TPCANStatus.PCAN_ERROR_OK == pStatus)
                {
                    // Gets the information about the channel version
                    pStatus = PCANBasic.GetValue((ushort)mPcanHandle, TPCANParameter.PCAN_CHANNEL_VERSION, lString, 256);
                    if (TPCANStatus.PCAN_ERROR_OK == pStatus)
                    {
                        mVersion = String.Empty;
                        // Each line of the channel text is appended with a leading space, so two
                        // lines A and B give " A B".
                        string[] verStr = lString.ToString().Split('\n');
                        for (int i = 0; i < verStr.Length; i++)
                        {
                            mVersion += " " + verStr[i];
                        }
                    }
                }

                // If an error occurred, it will be shown to user
                if (pStatus != TPCANStatus.PCAN_ERROR_OK)
                {
                    MessageBox.Show("", "Failed to identify mAdapterType adapter version.");
                }
            }
            else
            {
                StringBuilder APIString = new StringBuilder(1000), DLLString = new StringBuilder(1000), FWString = new StringBuilder(1000);
                try
                {
                    // A return below 128 counts as success. On any other return mVersion stays
                    // empty and no dialog is shown.
                    if (myRP1210Class.readDetailedVersion(ClientID, APIString, DLLString, FWString) < 128)
                        mVersion = "API version: " + APIString.ToString() + "  DLL version: " + DLLString.ToString() + "  FW version: " + FWString.ToString();
                }
                catch
                {
                    MessageBox.Show("", "Failed to identify RP1210 adapter version.");
                }
            }
            return mVersion;
        }
        /*******************************************/
        public bool clearAllFilters()
        {
            if (CAN_ADAPTER.CAN_ADAPTER_PEAK_USB == this.mAdapterType)
            {
                try
                {

                    // An open filter passes every CAN ID, which removes any narrower filter set
                    // earlier on the channel.
                    UInt32 filterType = PCANBasic.PCAN_FILTER_OPEN;

                    TPCANStatus pStatus = PCANBasic.SetValue(this.mPcanHandle,
                           TPCANParameter.PCAN_MESSAGE_FILTER, ref filterType, sizeof(UInt32));

                    if (pStatus == TPCANStatus.PCAN_ERROR_OK)
                        return true;

                    string thing = string.Empty; string message = "Failed to clear mAdapterType filters.";
                    MessageBox.Show(thing, message);
                    return false;
                }
                catch
                {
                    string thing = string.Empty; string message = "Failed to clear mAdapterType filters.";
                    MessageBox.Show(thing, message);
                    return false;
                }
            }
            else
            {
                try
                {
                    byte[] buffer = new byte[0];
                    // The command carries no payload, so an empty buffer and length 0 are passed.
                    // A return of 0 counts as success.
                    if (myRP1210Class.sendCommand(myRP1210Class.RP1210_Set_All_Filters_States_to_Pass, ClientID, buffer, 0) == 0)
                        return true;

                    string thing = string.Empty; string message = "Failed to clear RP1210 filters.";
                    MessageBox.Show(thing, message);
                    return false;
                }
                catch
                {
                    string thing = string.Empty; string message = "Failed to clear RP1210 filters.";
                    MessageBox.Show(thing, message);
                    return false;
                }

            }
        }
        /*******************************************/
        public bool connectSession()
        {
            bool isOK = false;

            if (CAN_ADAPTER.CAN_ADAPTER_PEAK_USB == this.mAdapterType)
            {
                /*************** FOR PEAK adapter *****************/
                try
                {
                    // Opens the channel at mBaudrate, which is 250K unless a caller changed it.
                    if (PCANBasic.Initialize(mPcanHandle, mBaudrate, TPCANType.PCAN_TYPE_ISA, 0, 0) == TPCANStatus.PCAN_ERROR_OK)
                    {
                        // The version and filter results are not checked here. isOK reflects only
                        // the initialize call, and the two helpers show their own dialogs on
                        // failure.
                        getVersion();
                        clearAllFilters();

                        isOK = true;
                    }
                    else
                    {
                        MessageBox.Show("Error: Unable to find mAdapterType adapter - Initialization Failed!", "Failed to find mAdapterType adapter.");
                    }
                }
                catch
                {
                    MessageBox.Show("Error: Unable to connect to mAdapterType adapter - Initialization Failed!", "Failed to connect to mAdapterType adapter.");
                }
            }
            else
            {
                /*************** FOR GENERIC RP1210 adapter *****************/
                try
                {
                    myRP1210Class.LoadDLLAndFunctions(DLL);
                    ClientID = myRP1210Class.clientConnect(IntPtr.Zero, 1, ConnectProtocol, 0, 0, 0);
                    // An ID outside 0 to 127 returns false without a dialog. Only a throw shows
                    // one.
                    if (ClientID < 128 && ClientID > -1)
                    {
                        getVersion();
                        clearAllFilters();

                        isOK = true;
                    }
                }
                catch
                {
                    string thing = "Failed to connect to RP1210 adapter " + mVendor + ".";
                    MessageBox.Show("", thing);
                }
            }
            return isOK;
        }
        /*******************************************/
        public bool disconnectSession()
        {
            bool isOK = false;
            if (CAN_ADAPTER.CAN_ADAPTER_PEAK_USB == mAdapterType)
            {
                try
                {
                    // The PCAN status is not checked, so isOK is true whenever the call does not
                    // throw.
                    PCANBasic.Uninitialize(mPcanHandle);
                    isOK = true;
                }
                catch
                {
                    string thing = string.Empty;
                    string message = "Failed to disconnect from mAdapterType adapter " + mVendor + ".";
                    MessageBox.Show(thing, message);
                }
            }
            else
            {
                try
                {
                    // Order matters here. The client is disconnected while the DLL functions are
                    // still loaded, then the library is freed and ClientID reset to -1 so later
                    // calls see no connection.
                    myRP1210Class.clientDisconnect(ClientID);
                    myRP1210Class.FreeLibraryAndFunctions();
                    ClientID = -1;
                    isOK = true;
                }
                catch
                {
                    string thing = string.Empty;
                    string message = "Failed to disconnect from RP1210 adapter " + mVendor + ".";
                    MessageBox.Show(thing, message);
                }
            }
            return isOK;
        }
        /*******************************************/
        private DataTable listAdapters()
        {
            // The table always has Vendor and DLL string columns, so callers get an empty table
            // rather than null when nothing is found.
            DataTable adapters = new DataTable();
            DataColumn col = new DataColumn("Vendor", Type.GetType("System.String"));
            DataColumn col1 = new DataColumn("DLL", Type.GetType("System.String"));
            adapters.Columns.Add(col);
            adapters.Columns.Add(col1);

            if (CAN_ADAPTER.CAN_ADAPTER_PEAK_USB == mAdapterType)
            {
                /***** Peak Adapter ******/
                StringBuilder idString = new StringBuilder(256);
                try
                {
                    TPCANStatus pStatus =  PCANBasic.GetValue((ushort)TPCANHandle.PCAN_NONEBUS, TPCANParameter.PCAN_API_VERSION, idString, 256);
                    if (pStatus == TPCANStatus.PCAN_ERROR_OK)
                    {
                        pStatus = PCANBasic.GetValue((ushort)mPcanHandle, TPCANParameter.PCAN_CHANNEL_VERSION, idString, 256);
                        if (pStatus == TPCANStatus.PCAN_ERROR_OK)
                        {
                            string[] name = idString.ToString().Split('\n');
                            DataRow row = adapters.NewRow();
                            row["Vendor"] = name[3].Trim() + " " + name[0].Trim();
                            row["DLL"] = name[0];
                            adapters.Rows.Add(row);
                        }
                    }

                    // If an error occurred, it will be shown to user
                    if (pStatus != TPCANStatus.PCAN_ERROR_OK)
                    {
                        string thing = string.Empty;
                        string message = "Failed to find a mAdapterType adapter.";
                        MessageBox.Show(thing, message);
                    }
                }
                catch
                {
                    string thing = string.Format("Problem: Unable to find a mAdapterType USB adapter.{0}{0}Please make sure the adapter is properly installed on this computer.", Environment.NewLine);
                    string message = "Unable to identify a mAdapterType USB adapter." + Environment.NewLine;
                    MessageBox.Show(thing, message);
                }
                // The PEAK branch returns here, so it produces at most one row.
                return adapters;
            }

            /***** searching for generic RP1210 adapters ******/
            string iniPath = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\RP121032.ini";
            // The master ini lives in the Windows folder. Without it, no RP1210 rows are produced.
            if (!System.IO.File.Exists(iniPath))
            {
                string thing = string.Format("Problem: Unable to find a compliant adapter{0}{0}Please make sure an RP1210 compliant vehicle datalink adapter is properly installed on this computer.", Environment.NewLine);
                string message = "Unable to identify an RP1210 compliant datalink adapter." + Environment.NewLine;
                MessageBox.Show(thing, message);
                return adapters;
            }
            try
            {
                // APIImplementations is a comma-separated list of implementation names. Empty
                // entries are dropped, so "A,,B" yields rows for A and B only.
                string[] iniDlls = Utilities.ReadINIValue("RP1210Support", "APIImplementations", iniPath).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string iniDll in iniDlls)
                {
                    // Each name has its own ini in the Windows folder. A Name of X and a Version
                    // of 2 give the Vendor "X version 2", and DLL holds the bare name that
                    // connectSession later loads.
                    string pathToIni = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\" + iniDll + ".ini";
                    string vendor = Utilities.ReadINIValue("VendorInformation", "Name", pathToIni);
                    vendor = vendor + " version " + Utilities.ReadINIValue("VendorInformation", "Version", pathToIni);
                    DataRow row = adapters.NewRow();
                    row["Vendor"] = vendor;
                    row["DLL"] = iniDll;
                    adapters.Rows.Add(row);
                }
            }
            catch
            {
                // Rows added before the failure stay in the table that is returned.
                string thing = string.Format("Error: Unable to read RP1210 ini file{0}{0}Please make sure an RP1210 compliant vehicle datalink adapter is properly installed on this computer.", Environment.NewLine);
                string message = "Unable to read RP1210 ini file.";
                MessageBox.Show(thing, message);
            }
            return adapters;
        }
        /*******************************************/
        public J1939Message readMessage()
        {
            // Returned as freshly constructed when nothing usable was read. Only a successful read
            // with data fills its fields.
            J1939Message newMsg = new J1939Message();

            if (CAN_ADAPTER.CAN_ADAPTER_PEAK_USB == mAdapterType)
            {
                /***** PEAK message read ******/
                try
                {
                    TPCANMsg msg;
                    TPCANTimestamp ts;
                    if (PCANBasic.Read(mPcanHandle, out msg, out ts) == TPCANStatus.PCAN_ERROR_OK)
                    {
                        // Zero-length frames are returned as the empty message and do not advance
                        // MessageCount.
                        if (0 == msg.LEN)
                        {
                            return newMsg;
                        }

                        // The first counted frame fixes the zero point, and every later
                        // Milliseconds value is measured from it.
                        if (0 == StartMilliSeconds)
                        {
                            StartMilliSeconds = ts.millis + (ts.millis_overflow * (UInt32.MaxValue));
                        }

                        newMsg.number = ++MessageCount;
                        newMsg.Milliseconds = ts.millis + (ts.millis_overflow * (UInt32.MaxValue)) - StartMilliSeconds;
                        // bus holds the PCAN handle in this branch and the client ID in the RP1210
                        // branch.
                        newMsg.bus = mPcanHandle;
                        newMsg.Type = CAN_MsgType.Rx;
                        newMsg.ID = msg.ID;
                        newMsg.dataLength = msg.LEN;
                        newMsg.DATA = msg.DATA;
                    }

                }
                catch
                {
                    string thing = string.Empty;
                    string message = "mAdapterType adapter read message error.";
                    MessageBox.Show(thing, message);
                }

            }
            else
            {
                /***** RP1210 message read ******/
                byte[] msg = new byte[2048];
                short len = 0;

                // Read J1939 Message
                try
                {
                    // If this throws, len stays 0, so the empty message is returned after the
                    // dialog.
                    len = myRP1210Class.readMessage(ClientID, msg, 2048, 0);
                }
                catch
                {
                    string thing = string.Empty;
                    string message = "Error: adapter read msg length returned " + len.ToString();
                    MessageBox.Show(thing, message);
                }

                // Bytes 0 to 3 are read as a big-endian timestamp and data starts at byte 10, so
                // len must exceed 10. For example, len 18 gives 8 data bytes, msg[10] to msg[17].
                if (len > 10)
                {
                    if (0 == StartMilliSeconds)
                    {
                        StartMilliSeconds = (uint)(msg[0] << 24) + (uint)(msg[1] << 16) + (uint)(msg[2] << 8) + (uint)msg[3];
                    }

                    newMsg.number = ++MessageCount;
                    newMsg.Milliseconds = (uint)(msg[0] << 24) + (uint)(msg[1] << 16) + (uint)(msg[2] << 8) + (uint)msg[3] - StartMilliSeconds;
                    newMsg.bus = (byte)ClientID;
                    newMsg.Type = CAN_MsgType.Rx;
                    // + binds tighter than |, so bytes 5, 4 and 8 are summed first, then OR-ed
                    // with the low three bits of byte 7 shifted to bit 26. For example, msg[7]=6,
                    // msg[5]=0xFF, msg[4]=0xC9 and msg[8]=0xFA give 0x18000000 | 0xFFC9FA =
                    // 0x18FFC9FA.
                    newMsg.ID = ((msg[7] & 7u) << 26) | ((uint)msg[5] << 16) + ((uint)msg[4] << 8) + msg[8];
                    newMsg.dataLength = (Int16)(len - 10);
                    newMsg.DATA = new byte[newMsg.dataLength];
                    for (int i = 0; i < newMsg.dataLength; i++)
                    {
                        newMsg.DATA[i] = msg[10 + i];
                    }
                }
            }
            return newMsg;
        }
        /*******************************************/
        public bool sendDeviceDataLogRequest(UInt32 hexDeviceID, byte hexSouceAddress)
        {
            bool isOK = false;

            if (CAN_ADAPTER.CAN_ADAPTER_PEAK_USB == mAdapterType)
            {
                try
                {
                    // The request always uses this fixed extended ID and eight data bytes. The
                    // RP1210 branch sends the same eight data bytes after its header.
                    TPCANMsg msg = new TPCANMsg()
                    {
                        DATA = new byte[8],
                        ID = 0x18FFC9FA,
                        LEN = 8,
                        MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED
                    };

                    // hexDeviceID is stored little-endian in bytes 1 to 4, so 0x12345678 gives 78
                    // 56 34 12. Bytes 5 to 7 are filled with 0xFF.
                    msg.DATA[0] = hexSouceAddress;
                    msg.DATA[1] = (byte)(hexDeviceID & 0x000000ff);
                    msg.DATA[2] = (byte)((hexDeviceID & 0x0000ff00) >> 8);
                    msg.DATA[3] = (byte)((hexDeviceID & 0x00ff0000) >> 16);
                    msg.DATA[4] = (byte)((hexDeviceID & 0xff000000) >> 24);
                    msg.DATA[5] = 0xff;
                    msg.DATA[6] = 0xff;
                    msg.DATA[7] = 0xff;
                    if (PCANBasic.Write(mPcanHandle, ref msg) == TPCANStatus.PCAN_ERROR_OK)
                        isOK = true;
                }
                catch
                {
                    MessageBox.Show("Adapter Mini Error", "Failed to send data log request via mAdapterType.");
                    isOK = false;
                }
            }
            else
            {
                /***** RP1210 message send ******/
                try
                {
                    // This is the RP1210 J1939 send layout: PGN in little-endian order (C9 FF 00),
                    // then a byte holding priority 6 (0x06), then source 0xFA, then destination,
                    // then data. Here the destination byte is hexSouceAddress, and the same value
                    // is also the first data byte, which matches the PEAK payload.
                    byte[] data = new byte[14] 
                {
                    0xc9,
                    0xff, 0x00, 0x06, 0xfa,
                    hexSouceAddress,
                    hexSouceAddress,
                    (byte)(hexDeviceID & 0x000000ff),
                    (byte)((hexDeviceID & 0x0000ff00) >> 8),
                    (byte)((hexDeviceID & 0x00ff0000) >> 16),
                    (byte)((hexDeviceID & 0xff000000) >> 24),
                    0xff, 0xff, 0xff};
                    // All 14 bytes, header plus data, are passed as the message length. A return
                    // of 0 means the send succeeded.
                    if (myRP1210Class.sendMessage((short)ClientID, data, (short)data.Length, myRP1210Class.NULL_WINDOW, myRP1210Class.NON_BLOCKING_IO) == 0)
                    {
                        isOK = true;
                    }
                    else
                    {
                        MessageBox.Show("Adapter Mini RP1210 Send Error", "pRP1210_SendMessage returned ", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        isOK = false;
                    }
                }
                catch
                {
                    MessageBox.Show("Adapter Mini RP1210 Send Error", "pRP1210_SendMessage returned ", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    isOK = false;
                }
            }
            return isOK;
        }
    }
}
