/*
 * Carries one device's identity as public fields with zero and empty defaults, and formats them as
 * a block of text with one field per line.
 */
using System;

namespace TalraLix
{
    public class DevicePgnInfo
    {
        public byte mJ1939SA;
        public UInt32 mDeviceID;
        public byte mHwVer;
        public byte mBlVer;
        public byte mSwVer;
        public String mDeviceName;
        public int mDevicesRowIndex;

        public DevicePgnInfo()
        {
            mJ1939SA = 0;
            mDeviceID = 0;
            mHwVer = 0;
            mBlVer = 0;
            mSwVer = 0;
            mDeviceName = "";
            mDevicesRowIndex = -1;  // negative value means DeviceID is not in DDT.csv at all
        }
        public string formatAsText()
        {
            // The ID prints as eight upper-case hex digits and the SA as two, each followed by h,
            // so ID 4660 and SA 3 give 00001234h and 03h; the version bytes print in decimal.
            return (
                "DeviceID: " + String.Format("{0:X8}h", mDeviceID) +
                "\nJ1939 SA: " + String.Format("{0:X2}h", mJ1939SA) +
                "\nHw Ver: " + mHwVer.ToString() +
                "\nBl Ver: " + mBlVer.ToString() +
                "\nSw Ver: " + mSwVer.ToString() +
                "\nDevice Name: " + mDeviceName);
        }
    }
}
