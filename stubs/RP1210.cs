// Stand-in for the RP1210 wrapper class that loads an RP1210 vendor DLL and calls its functions.
// No vendor DLL or adapter is on this machine, so "loading" an implementation binds the stand-in's
// own functions, which talk to the simulated bus in SimulatedBus.cs. Buffers keep the RP1210 J1939
// layouts that the callers decode. Receive: timestamp (4 bytes, big-endian), PGN (3 bytes,
// little-endian), how/priority, source, destination, data. Send: PGN (3 bytes, little-endian),
// how/priority, source, destination, data. Command numbers and error codes are the stand-in's own.
using System;
using System.Text;
using TalraLix.Stubs;

namespace TalraLix
{
    public class RP1210
    {
        public delegate short ClientConnectFunction(IntPtr hwndClient, short deviceID, string protocol, int txBufferSize, int rcvBufferSize, short isAppPacketizingIncomingMsgs);
        public delegate short ClientDisconnectFunction(short clientID);
        public delegate short ReadDetailedVersionFunction(short clientID, StringBuilder apiVersion, StringBuilder dllVersion, StringBuilder fwVersion);
        public delegate short SendCommandFunction(short commandNumber, short clientID, byte[] clientCommand, short msgSize);
        public delegate short ReadMessageFunction(short clientID, byte[] apiMessage, short bufferSize, short blockOnRead);

        public short RP1210_Set_All_Filters_States_to_Pass = 3;
        public short NULL_WINDOW = 0;
        public short NON_BLOCKING_IO = 0;

        const short ERR_DLL_NOT_LOADED = 129;
        const short ERR_CLIENT_NOT_CONNECTED = 130;
        const short ERR_DEVICE_NOT_CONNECTED = 134;
        const short ERR_INVALID_COMMAND = 144;

        public ClientConnectFunction pRP1210_ClientConnect;
        public ClientDisconnectFunction pRP1210_ClientDisconnect;
        public ReadDetailedVersionFunction pRP1210_ReadDetailedVersion;
        public SendCommandFunction pRP1210_SendCommand;
        public ReadMessageFunction pRP1210_ReadMessage;

        string mDLL = null;
        short mClientID = -1;

        public void LoadDLLAndFunctions(string dllName)
        {
            if (string.IsNullOrEmpty(dllName))
                throw new DllNotFoundException("No RP1210 implementation named.");
            mDLL = dllName;
            pRP1210_ClientConnect = clientConnect;
            pRP1210_ClientDisconnect = clientDisconnect;
            pRP1210_ReadDetailedVersion = readDetailedVersion;
            pRP1210_SendCommand = sendCommand;
            pRP1210_ReadMessage = readMessage;
        }

        public void FreeLibraryAndFunctions()
        {
            mDLL = null;
        }

        public short clientConnect(IntPtr hwndClient, short deviceID, string protocol, int txBufferSize, int rcvBufferSize, short isAppPacketizingIncomingMsgs)
        {
            if (mDLL == null)
                return ERR_DLL_NOT_LOADED;
            if (!SimulatedBus.Connect())
                return ERR_DEVICE_NOT_CONNECTED;
            mClientID = 1;
            return mClientID;
        }

        public short clientDisconnect(short clientID)
        {
            if (clientID != mClientID)
                return ERR_CLIENT_NOT_CONNECTED;
            SimulatedBus.Disconnect();
            mClientID = -1;
            return 0;
        }

        public short readDetailedVersion(short clientID, StringBuilder apiVersion, StringBuilder dllVersion, StringBuilder fwVersion)
        {
            if (clientID != mClientID)
                return ERR_CLIENT_NOT_CONNECTED;
            apiVersion.Append("RP1210 stand-in");
            dllVersion.Append(mDLL);
            fwVersion.Append("simulated bus");
            return 0;
        }

        public short sendCommand(short commandNumber, short clientID, byte[] clientCommand, short msgSize)
        {
            if (clientID != mClientID)
                return ERR_CLIENT_NOT_CONNECTED;
            if (commandNumber != RP1210_Set_All_Filters_States_to_Pass)
                return ERR_INVALID_COMMAND;
            SimulatedBus.OpenFilter();
            return 0;
        }

        /// <summary>Packs the next frame into apiMessage and returns its length, or 0 when none is waiting.</summary>
        public short readMessage(short clientID, byte[] apiMessage, short bufferSize, short blockOnRead)
        {
            if (clientID != mClientID)
                return (short)-ERR_CLIENT_NOT_CONNECTED;
            BusFrame frame = SimulatedBus.Receive();
            if (frame == null)
                return 0;
            byte pf = (byte)(frame.ID >> 16);
            apiMessage[0] = (byte)(frame.Millis >> 24);
            apiMessage[1] = (byte)(frame.Millis >> 16);
            apiMessage[2] = (byte)(frame.Millis >> 8);
            apiMessage[3] = (byte)frame.Millis;
            apiMessage[4] = (byte)(frame.ID >> 8);
            apiMessage[5] = pf;
            apiMessage[6] = (byte)((frame.ID >> 24) & 3);
            apiMessage[7] = (byte)((frame.ID >> 26) & 7);
            apiMessage[8] = (byte)frame.ID;
            // PDU1 frames (PF below 240) are addressed to the PS byte, the others to everybody.
            apiMessage[9] = pf < 240 ? (byte)(frame.ID >> 8) : (byte)0xFF;
            Array.Copy(frame.Data, 0, apiMessage, 10, frame.Data.Length);
            return (short)(10 + frame.Data.Length);
        }

        /// <summary>Unpacks a J1939 send buffer into a 29-bit frame and puts it on the bus.</summary>
        public short sendMessage(short clientID, byte[] clientMessage, short msgSize, short notifyStatusOnTx, short blockOnSend)
        {
            if (clientID != mClientID)
                return ERR_CLIENT_NOT_CONNECTED;
            uint pgn = (uint)(clientMessage[0] | clientMessage[1] << 8 | clientMessage[2] << 16);
            // The how/priority byte holds the priority in its low three bits.
            uint priority = clientMessage[3] & 7u;
            if (((pgn >> 8) & 0xFF) < 240)
                pgn = (pgn & 0x3FF00) | clientMessage[5];
            uint id = priority << 26 | pgn << 8 | clientMessage[4];
            byte[] data = new byte[msgSize - 6];
            Array.Copy(clientMessage, 6, data, 0, data.Length);
            SimulatedBus.Send(id, data, data.Length);
            return 0;
        }
    }
}
