// Stand-in for PEAK's PCAN-Basic .NET API (Peak.Can.Basic), which needs PEAK's driver and a
// PCAN-USB adapter. It holds only the members the program calls, and it talks to the simulated
// bus in SimulatedBus.cs instead of a device. Enum values are this stand-in's own.
using System;
using System.Text;
using TalraLix.Stubs;

namespace Peak.Can.Basic
{
    public enum TPCANHandle : byte
    {
        PCAN_NONEBUS = PCANBasic.PCAN_NONEBUS,
        PCAN_USBBUS1 = PCANBasic.PCAN_USBBUS1
    }

    // The bit rate in bit/s.
    public enum TPCANBaudrate : uint
    {
        PCAN_BAUD_1M = 1000000,
        PCAN_BAUD_500K = 500000,
        PCAN_BAUD_250K = 250000,
        PCAN_BAUD_125K = 125000
    }

    public enum TPCANStatus : uint
    {
        PCAN_ERROR_OK,
        PCAN_ERROR_QRCVEMPTY,
        PCAN_ERROR_INITIALIZE,
        PCAN_ERROR_ILLHW,
        PCAN_ERROR_ILLPARAMTYPE
    }

    public enum TPCANParameter : byte
    {
        PCAN_API_VERSION,
        PCAN_CHANNEL_VERSION,
        PCAN_MESSAGE_FILTER
    }

    public enum TPCANType : byte
    {
        PCAN_TYPE_ISA
    }

    public enum TPCANMessageType : byte
    {
        PCAN_MESSAGE_STANDARD,
        PCAN_MESSAGE_EXTENDED
    }

    public enum TPCANMode : byte
    {
        PCAN_MODE_STANDARD,
        PCAN_MODE_EXTENDED
    }

    public struct TPCANMsg
    {
        public uint ID;
        public TPCANMessageType MSGTYPE;
        public byte LEN;
        public byte[] DATA;
    }

    public struct TPCANTimestamp
    {
        public uint millis;
        public ushort millis_overflow;
        public ushort micros;
    }

    public static class PCANBasic
    {
        public const byte PCAN_NONEBUS = 0x00;
        public const byte PCAN_USBBUS1 = 0x51;
        public const uint PCAN_FILTER_OPEN = 1;

        /// <summary>
        /// The bit rate and hardware arguments are ignored in this stub, unlike PCAN-Basic, which
        /// sets the channel to the given bit rate.
        /// </summary>
        public static TPCANStatus Initialize(ushort channel, TPCANBaudrate baudrate, TPCANType hwType, uint ioPort, ushort interrupt)
        {
            if (channel != PCAN_USBBUS1)
                return TPCANStatus.PCAN_ERROR_ILLHW;
            return SimulatedBus.Connect() ? TPCANStatus.PCAN_ERROR_OK : TPCANStatus.PCAN_ERROR_ILLHW;
        }

        public static TPCANStatus Uninitialize(ushort channel)
        {
            SimulatedBus.Disconnect();
            return TPCANStatus.PCAN_ERROR_OK;
        }

        /// <summary>
        /// Every frame is reported as extended, with only millis set in the timestamp, unlike
        /// PCAN-Basic, which gives each frame's own type and fills millis_overflow and micros.
        /// </summary>
        public static TPCANStatus Read(ushort channel, out TPCANMsg message, out TPCANTimestamp timestamp)
        {
            message = new TPCANMsg { DATA = new byte[8] };
            timestamp = new TPCANTimestamp();
            if (!SimulatedBus.Connected)
                return TPCANStatus.PCAN_ERROR_INITIALIZE;
            BusFrame frame = SimulatedBus.Receive();
            if (frame == null)
                return TPCANStatus.PCAN_ERROR_QRCVEMPTY;
            message.ID = frame.ID;
            message.MSGTYPE = TPCANMessageType.PCAN_MESSAGE_EXTENDED;
            message.LEN = (byte)Math.Min(frame.Data.Length, 8);
            Array.Copy(frame.Data, message.DATA, message.LEN);
            timestamp.millis = frame.Millis;
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus Write(ushort channel, ref TPCANMsg message)
        {
            if (!SimulatedBus.Connected)
                return TPCANStatus.PCAN_ERROR_INITIALIZE;
            SimulatedBus.Send(message.ID, message.DATA, message.LEN);
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus FilterMessages(ushort channel, uint fromID, uint toID, TPCANMode mode)
        {
            if (!SimulatedBus.Connected)
                return TPCANStatus.PCAN_ERROR_INITIALIZE;
            SimulatedBus.SetFilter(fromID, toID);
            return TPCANStatus.PCAN_ERROR_OK;
        }

        public static TPCANStatus GetValue(ushort channel, TPCANParameter parameter, StringBuilder buffer, uint bufferLength)
        {
            buffer.Clear();
            if (parameter == TPCANParameter.PCAN_API_VERSION)
                buffer.Append("PCAN-Basic stand-in 1.0");
            else if (parameter == TPCANParameter.PCAN_CHANNEL_VERSION && channel == PCAN_USBBUS1)
                buffer.Append("PCAN-USB stand-in\nsimulated bus\nTALRALIX_BUS_FRAMES\nTalraLix");
            else
                return TPCANStatus.PCAN_ERROR_ILLPARAMTYPE;
            return TPCANStatus.PCAN_ERROR_OK;
        }

        /// <summary>
        /// Filter values other than PCAN_FILTER_OPEN are accepted and change nothing in this stub,
        /// unlike PCAN-Basic, where the closing value stops all reception.
        /// </summary>
        public static TPCANStatus SetValue(ushort channel, TPCANParameter parameter, ref uint value, uint bufferLength)
        {
            if (parameter != TPCANParameter.PCAN_MESSAGE_FILTER)
                return TPCANStatus.PCAN_ERROR_ILLPARAMTYPE;
            if (!SimulatedBus.Connected)
                return TPCANStatus.PCAN_ERROR_INITIALIZE;
            if (value == PCAN_FILTER_OPEN)
                SimulatedBus.OpenFilter();
            return TPCANStatus.PCAN_ERROR_OK;
        }
    }
}
