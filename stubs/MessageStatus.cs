// Stand-in for PEAK's MessageStatus helper from their sample code: it formats a received frame
// for display. IdString is the ID as eight hex digits, DataString the data bytes in hex.
using System.Linq;
using Peak.Can.Basic;

namespace TalraLix
{
    class MessageStatus
    {
        private TPCANMsg mMsg;
        private TPCANTimestamp mTimeStamp;
        private int mIndex;

        public MessageStatus(TPCANMsg canMsg, TPCANTimestamp canTimestamp, int listIndex)
        {
            mMsg = canMsg;
            mTimeStamp = canTimestamp;
            mIndex = listIndex;
        }

        public string IdString
        {
            get { return mMsg.ID.ToString("X8"); }
        }

        public string DataString
        {
            get { return string.Join(" ", mMsg.DATA.Take(mMsg.LEN).Select(b => b.ToString("X2"))); }
        }
    }
}
