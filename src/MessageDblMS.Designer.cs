using System;
using System.Windows.Forms;

namespace TalraLix
{   
    class MessageDblMS // MessageDblMS
    {
        private byte[] data; // holds instance class data.
        private ulong number = 0;
        public ulong Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }
        private DateTime received = DateTime.MinValue;
        public DateTime Received
        {
            get
            {
                return received;
            }
            set
            {
                received = value;
            }
        }
        private double milliseconds = 0;
        public double Milliseconds
        {
            get
            {
                return milliseconds;
            }
            set
            {
                milliseconds = value;
            }
        }
        private ushort microseconds = 0;
        public ushort Microseconds
        {
            get
            {
                return microseconds;
            }
            set
            {
                microseconds = value;
            }  
        }
        private byte bus = 1;
        public byte Bus
        {
            get
            {
                return bus;
            }
            set
            {
                bus = value;
            }   
        }
        private string type = string.Empty;
        public string Type
        {
            get 
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
        private byte priority = 0;
        public byte Priority
        {
            get
            {
                return priority;
            }
            set
            {
                priority = value;
            }
        }
        private uint id = 0;
        public uint ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        private ushort pgn = 0;
        public ushort PGN
        {
            get
            {
                return pgn;
            }
            set
            {
                pgn = value;
            }
        }
        private byte sourceaddress = 0;
        public byte SourceAddress
        {
            get
            {
                return sourceaddress;
            }
            set
            {
                sourceaddress = value;
            }
        }
        private byte destinationaddress = 0;
        public byte DestinationAddress
        {
            get
            {
                return destinationaddress;
            }
            set
            {
                destinationaddress = value;
            }
        }
        private string reserved = "FF";
        public string Reserved
        {
            get
            {
                return reserved;
            }
            set
            {
                reserved = value;
            }
        }
        private ushort datalength = 0;
        public ushort DataLength
        {
            get
            {
                return datalength;
            }
            set
            {
                datalength = value;
                data = new byte[datalength];
            }
        }
        public byte[] Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
    } // end MessageDblMS  class
} // end TalraLix namespace
