using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Peak.Can.Basic;

namespace TalraLix
{
    /// <summary>
    /// What the PEAK driver reports about one channel.
    /// </summary>
    public class PeakAdapterInfo
    {
        public string mFormatName = string.Empty;
        public ushort mHandle;
        public uint mDeviceID;
        public string mHwName = string.Empty;
        public string mAPIversion = string.Empty;
        public string mChnVersion = string.Empty;
        public string mTraceLocation = string.Empty;
    }

    /// <summary>
    /// One RP1210 implementation listed in RP121032.ini.
    /// </summary>
    public class RP1210AdapterInfo
    {
        public string mVendor = string.Empty;
        public string mDLLname = string.Empty;
        public string mAPIversion = string.Empty;
        public string mProtocol = string.Empty;
        public int mClientID = -1;
    }

    public class CAN2USBAdapterInfo
    {
        public string mFormatName = string.Empty;
    }

    /// <summary>
    /// The dashboards' adapter. It opens the adapter chosen in the static mAdapterType through an
    /// AdapterMini, which does the connecting and reading, and adds what a live session needs: the
    /// session fed with every message read, the bus load, an acceptance filter and the commands
    /// sent to the regulators.
    /// </summary>
    class Adapter
    {
        public static CAN_ADAPTER mAdapterType = CAN_ADAPTER.CAN_ADAPTER_INVALID;
        public static TPCANBaudrate mBaudrate = TPCANBaudrate.PCAN_BAUD_250K;

        public static List<PeakAdapterInfo> mPeakAdapterInfoList = new List<PeakAdapterInfo>();
        public static List<RP1210AdapterInfo> mRP1210AdapterInfoList = new List<RP1210AdapterInfo>();
        public static List<CAN2USBAdapterInfo> mCAN2USBAdapterInfoList = new List<CAN2USBAdapterInfo>();

        public Session mSession;
        public string mVendor = string.Empty;
        public string mVersion = string.Empty;
        public J1939Message mMsg = new J1939Message();
        public double mCANBusLoad = 0;
        public bool TXSetpointSent = false;

        private AdapterMini mMini = new AdapterMini();
        private readonly ushort mPcanHandle = (ushort)TPCANHandle.PCAN_USBBUS1;

        // Messages counted since the bus load was last worked out.
        private uint mLoadCount = 0;
        private DateTime mLoadStart = DateTime.Now;

        /// <summary>
        /// Fills the three info lists from what the drivers report: the PEAK channel and its
        /// versions, and each RP1210 implementation in the INI files.
        /// </summary>
        public static void listAdapters()
        {
            mPeakAdapterInfoList.Clear();
            mRP1210AdapterInfoList.Clear();

            StringBuilder api = new StringBuilder(256);
            StringBuilder channel = new StringBuilder(256);
            if (PCANBasic.GetValue((ushort)TPCANHandle.PCAN_NONEBUS, TPCANParameter.PCAN_API_VERSION, api, 256) == TPCANStatus.PCAN_ERROR_OK
                && PCANBasic.GetValue((ushort)TPCANHandle.PCAN_USBBUS1, TPCANParameter.PCAN_CHANNEL_VERSION, channel, 256) == TPCANStatus.PCAN_ERROR_OK)
            {
                string[] lines = channel.ToString().Split('\n');
                mPeakAdapterInfoList.Add(new PeakAdapterInfo
                {
                    mFormatName = lines[0].Trim() + " (USB 1)",
                    mHandle = (ushort)TPCANHandle.PCAN_USBBUS1,
                    mHwName = lines[0].Trim(),
                    mAPIversion = api.ToString(),
                    mChnVersion = channel.ToString().Replace('\n', ' ')
                });
            }

            string iniPath = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\RP121032.ini";
            if (!System.IO.File.Exists(iniPath))
                return;
            string[] dlls = Utilities.ReadINIValue("RP1210Support", "APIImplementations", iniPath).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string dll in dlls)
            {
                string dllIni = Environment.GetFolderPath(Environment.SpecialFolder.Windows) + "\\" + dll + ".ini";
                RP1210AdapterInfo info = new RP1210AdapterInfo
                {
                    mVendor = Utilities.ReadINIValue("VendorInformation", "Name", dllIni),
                    mDLLname = dll,
                    mAPIversion = Utilities.ReadINIValue("VendorInformation", "Version", dllIni),
                    mProtocol = "J1939"
                };
                // The client ID is the one the implementation hands out on a trial connect.
                RP1210 rp1210 = new RP1210();
                try
                {
                    rp1210.LoadDLLAndFunctions(dll);
                    short clientID = rp1210.clientConnect(IntPtr.Zero, 1, info.mProtocol, 0, 0, 0);
                    if (clientID > -1 && clientID < 128)
                    {
                        info.mClientID = clientID;
                        rp1210.clientDisconnect(clientID);
                    }
                    rp1210.FreeLibraryAndFunctions();
                }
                catch { }
                mRP1210AdapterInfoList.Add(info);
            }
        }

        /// <summary>
        /// Finds and opens the adapter of the chosen type at the chosen bit rate.
        /// </summary>
        public bool connectSession(out string status)
        {
            mMini = new AdapterMini { mAdapterType = mAdapterType, mBaudrate = mBaudrate };
            mLoadCount = 0;
            mLoadStart = DateTime.Now;
            if (mMini.findFirstWorkingAdapter() < 0)
            {
                status = "Unable to find an active " + mAdapterType + " adapter.\n";
                return false;
            }
            if (!mMini.connectSession())
            {
                status = "Failed to connect to " + mMini.mVendor + ".\n";
                return false;
            }
            mVendor = mMini.mVendor;
            mVersion = mMini.mVersion;
            status = "Connected to " + mVendor + " at " + mBaudrate + ".\n";
            return true;
        }

        public bool disconnectSession()
        {
            return mMini.disconnectSession();
        }

        public void createStatusInfo(out string status, string sessionID)
        {
            status = "Session: " + sessionID + "\nVendor: " + mVendor + "\nVersion: " + mVersion + "\n";
        }

        /// <summary>
        /// Reads one message without blocking; number is 0 when none was waiting. Each message
        /// read is handed to the session, which decodes it.
        /// </summary>
        public J1939Message readMessage()
        {
            J1939Message msg = mMini.readMessage();
            mMsg = msg;
            if (msg.number != 0)
            {
                // Data-log frames are logged as DL, as VirtualDataLog.AddMessageFromSession does.
                if (msg.PGN == 0xFFCC)
                    msg.Type = CAN_MsgType.DL;
                mLoadCount++;
                feedSession(msg);
            }
            // The load is the message rate as a percentage of 1633 msg/s, as the recorder shows it.
            double seconds = (DateTime.Now - mLoadStart).TotalSeconds;
            if (seconds >= 1)
            {
                mCANBusLoad = Math.Round(100.0 * mLoadCount / seconds / 1633, 2);
                mLoadCount = 0;
                mLoadStart = DateTime.Now;
            }
            return msg;
        }

        private void feedSession(J1939Message msg)
        {
            if (mSession == null)
                return;
            mSession.lastMSGCount = msg.number;
            mSession.lastMSGTimeStamp = msg.timeStamp;
            mSession.lastMSGTime = msg.Milliseconds;
            mSession.lastMSGSourceAddress = msg.Src;
            mSession.lastMSGDestinationAddress = (byte)(((msg.ID >> 16) & 0xFF) < 240 ? msg.PGN & 0xFF : 0xFF);
            mSession.lastMSGPriority = (byte)((msg.ID >> 26) & 7);
            mSession.lastMSGBus = msg.bus;
            mSession.lastMSGPGN = msg.PGN;
            mSession.lastMSGID = msg.ID;
            mSession.lastMSGDataLength = msg.dataLength;
            mSession.lastMSGData = msg.DATA;
            StringBuilder hex = new StringBuilder();
            for (int i = 0; i < msg.dataLength; i++)
                hex.AppendFormat("{0:X2} ", msg.DATA[i]);
            mSession.lastMSGhex = hex.ToString().Trim();
            mSession.lastJ1939Msg = msg;
            mSession.translateMessage();
        }

        /// <summary>
        /// The lowest and highest ID of both lists.
        /// </summary>
        public void findCANFilterFromToId(uint[] leaderIDs, uint[] followerIDs, out uint fromID, out uint toID)
        {
            fromID = uint.MaxValue;
            toID = uint.MinValue;
            foreach (uint id in leaderIDs.Concat(followerIDs))
            {
                fromID = Math.Min(fromID, id);
                toID = Math.Max(toID, id);
            }
        }

        /// <summary>
        /// Lets only IDs from id[0] to id[1] through. RP1210 adapters keep all filters open.
        /// </summary>
        public bool setCANFilters(uint[] id)
        {
            if (mAdapterType != CAN_ADAPTER.CAN_ADAPTER_PEAK_USB)
                return true;
            return PCANBasic.FilterMessages(mPcanHandle, id[0], id[1], TPCANMode.PCAN_MODE_EXTENDED) == TPCANStatus.PCAN_ERROR_OK;
        }

        /// <summary>
        /// Sends one extended frame. RP1210 adapters take it in the J1939 send layout that
        /// AdapterMini uses: PGN (3 bytes, little-endian), priority, source, destination, data.
        /// </summary>
        public bool sendCANmsg(TPCANMsg msg)
        {
            if (mAdapterType == CAN_ADAPTER.CAN_ADAPTER_PEAK_USB)
                return PCANBasic.Write(mPcanHandle, ref msg) == TPCANStatus.PCAN_ERROR_OK;

            byte[] data = new byte[6 + msg.LEN];
            data[0] = (byte)(msg.ID >> 8);
            data[1] = (byte)(msg.ID >> 16);
            data[2] = (byte)((msg.ID >> 24) & 3);
            data[3] = (byte)((msg.ID >> 26) & 7);
            data[4] = (byte)msg.ID;
            data[5] = ((msg.ID >> 16) & 0xFF) < 240 ? (byte)(msg.ID >> 8) : (byte)0xFF;
            Array.Copy(msg.DATA, 0, data, 6, msg.LEN);
            RP1210 rp1210 = mMini.myRP1210Class;
            return rp1210.sendMessage(mMini.ClientID, data, (short)data.Length, rp1210.NULL_WINDOW, rp1210.NON_BLOCKING_IO) == 0;
        }

        public bool sendLeaderDataLogRequest(out TPCANMsg sent, byte targetSA, byte toolSA)
        {
            return sendDataLogRequest(out sent, targetSA, toolSA, mSession.userInfo.mRegLeaderID);
        }

        public bool sendFollowerDataLogRequest(out TPCANMsg sent, byte targetSA, byte toolSA)
        {
            return sendDataLogRequest(out sent, targetSA, toolSA, mSession.userInfo.mRegFollowerID);
        }

        /// <summary>
        /// The data-log request: PGN FFC9 from the tool, data [target SA, device ID
        /// little-endian x4, FF FF FF].
        /// </summary>
        private bool sendDataLogRequest(out TPCANMsg sent, byte targetSA, byte toolSA, uint deviceID)
        {
            sent = newFrame(0xFFC9, toolSA, targetSA);
            BitConverter.GetBytes(deviceID).CopyTo(sent.DATA, 1);
            return sendCANmsg(sent);
        }

        /// <summary>
        /// Commands the regulator at SA to hold the voltage set point: PGN AlternatorCommandV,
        /// data [SA, volts at 50 mV a bit, little-endian], the rest FF.
        /// </summary>
        public bool sendSetPointRequest(decimal volts, int toolSA, byte SA, ushort bus, uint msgNumber, uint ms, VirtualDataLog log)
        {
            TPCANMsg msg = newFrame((uint)J1939.parameterGroup.AlternatorCommandV, (byte)toolSA, SA);
            BitConverter.GetBytes((ushort)Math.Round(volts / 0.05m)).CopyTo(msg.DATA, 1);
            return sendCommand(msg, bus, msgNumber, ms, log);
        }

        /// <summary>
        /// Commands the regulator at SA to a fixed field output: PGN AlternatorCommandX, data [SA,
        /// percent], the rest FF.
        /// </summary>
        public bool sendSetPointOutputRequest(byte percent, int toolSA, byte SA, ushort bus, uint msgNumber, uint ms, VirtualDataLog log)
        {
            TPCANMsg msg = newFrame((uint)J1939.parameterGroup.AlternatorCommandX, (byte)toolSA, SA);
            msg.DATA[1] = percent;
            return sendCommand(msg, bus, msgNumber, ms, log);
        }

        /// <summary>
        /// Sends the command and logs it as a Tx line stamped with the given number and time.
        /// </summary>
        private bool sendCommand(TPCANMsg msg, ushort bus, uint msgNumber, uint ms, VirtualDataLog log)
        {
            if (!sendCANmsg(msg))
                return false;
            J1939Message logged = new J1939Message
            {
                number = msgNumber,
                Milliseconds = ms,
                received = DateTime.Now,
                bus = bus,
                Type = CAN_MsgType.Tx,
                ID = msg.ID,
                dataLength = msg.LEN,
                DATA = msg.DATA
            };
            log.AddMessage(logged);
            TXSetpointSent = true;
            return true;
        }

        // An 8-byte priority 6 frame from toolSA with the target SA in its first byte and the
        // rest FF.
        private static TPCANMsg newFrame(uint pgn, byte toolSA, byte targetSA)
        {
            TPCANMsg msg = new TPCANMsg
            {
                ID = 0x18000000u | (pgn << 8) | toolSA,
                LEN = 8,
                MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED,
                DATA = new byte[] { targetSA, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }
            };
            return msg;
        }
    }
}
