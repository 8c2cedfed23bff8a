using System;

namespace TalraLix
{
    /// <summary>
    /// How a message came into the log: received, transmitted or part of a device's data log.
    /// </summary>
    public enum CAN_MsgType { Rx, Tx, DL }

    /// <summary>
    /// One J1939 frame as the program logs it. PGN and Src are taken from the 29-bit ID.
    /// </summary>
    public class J1939Message
    {
        public static readonly string[] mTypeAsString = { "Rx", "Tx", "DL" };

        public uint number;
        public uint Milliseconds;
        public uint timeStamp;
        public DateTime received;
        public ushort bus;
        public uint ID;
        public short dataLength;
        public byte[] DATA;
        public CAN_MsgType Type;

        public J1939Message()
        {
            DATA = new byte[8];
        }

        // PGN is bits 8 to 23 of the ID, for example 0x18FFE01A gives 0xFFE0.
        public uint PGN
        {
            get { return (ID >> 8) & 0xFFFF; }
        }

        // The source address is the low byte of the ID.
        public byte Src
        {
            get { return (byte)(ID & 0xFF); }
        }
    }
}
