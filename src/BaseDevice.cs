/*
 * Holds per-device state: device ID, J1939 source address, an empty session log table, the last
 * message and a receive count.
 */
using System.Data;
using System.Windows.Forms;

namespace TalraLix
{
    class BaseDevice
    {
        public uint mDeviceId;
        public byte mJ1939SA;
        public DataTable mSessionLog;
        public J1939Message mLastMsg;
        public uint mRxTotalMsgs;

        public BaseDevice(uint deviceId, byte sa)
        {
            mDeviceId = deviceId;
            mJ1939SA = sa;
            mSessionLog = new DataTable();
            mLastMsg = new J1939Message();
        }
    }
}
