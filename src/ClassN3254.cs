/*
 * Holds a device id and a J1939 source address; both are set only by the constructor and are
 * exposed through read-only properties, with no further behaviour.
 */
using System;
using System.Windows.Forms;      // TabControl
using System.Diagnostics;        // Debug.Write

namespace TalraLix
{
    class ClassN3254
    {
        // Header information

        private byte mJ1939sa;
        public byte J1939sa { get { return mJ1939sa; } }
        private uint mDeviceId = 0;
        public uint DeviceId { get { return mDeviceId; } }
        /// <summary>
        /// Arguments are stored unchanged, with no range checks.
        /// </summary>
        public ClassN3254(UInt32 deviceId, byte J1939SA)
        {
            mDeviceId = deviceId;
            mJ1939sa = J1939SA;

        } // end ClassN3254
    }
}
