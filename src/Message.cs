/*
 * Plain data holder for one bus message, with a property for each field and no behaviour beyond
 * storing values, except that setting DataLength allocates a fresh data array of that size.
 */
using System;
using System.Windows.Forms;

namespace TalraLix
{
    class Message
    {
        /// <summary>
        /// Defaults are bus 1, reserved "FF" and zero or empty elsewhere; data stays null until
        /// DataLength or Data is set.
        /// </summary>
        private ulong number = 0;
        private DateTime received = DateTime.MinValue;
        private ulong milliseconds = 0;
		private UInt16 microseconds = 0;
		private byte bus = 1;
		private string type = string.Empty;
		private byte priority = 0;
		private UInt32 id = 0;
		/// <summary>
		/// PGN is only 16 bits wide, while ID holds a full 32-bit identifier.
		/// </summary>
		private UInt16 pgn = 0;
        private byte sourceaddress = 0;
        private byte destinationaddress = 0;
        private string reserved = "FF";
        private UInt16 datalength = 0;

		private byte[] data;

        public ulong Number
        {
            get { return number; }
            set { number = value; }
        }

        public DateTime Received
        {
            get { return received; }
            set { received = value; }
        }
        public ulong Milliseconds
        {
            get { return milliseconds; }
            set { milliseconds = value; }
        }

        public UInt16 Microseconds
        {
            get { return microseconds; }
            set { microseconds = value; }
        }

        public byte Bus
        {
            get { return bus; }
            set { bus = value; }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public byte Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public UInt32 ID
        {
            get { return id; }
            set { id = value; }
        }

        public UInt16 PGN
        { 
            get { return pgn; }
            set { pgn = value; }
        }

        public byte SourceAddress
        {
            get { return sourceaddress; }
            set { sourceaddress = value; }
        }
        public byte DestinationAddress
        {
            get { return destinationaddress; }
            set { destinationaddress = value; }
        }
        public string Reserved
        {
            get { return reserved; }
            set { reserved = value; }
        }

        public UInt16 DataLength
        {
            get { return datalength; }
            // Setting the length discards any existing data and allocates a zero-filled array of
            // that many bytes, so set DataLength before filling Data; assigning Data directly does
            // not update DataLength.
            set { datalength = value; data = new byte[datalength]; }
        }

        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
