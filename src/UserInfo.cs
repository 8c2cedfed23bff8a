/*
 * Holds the operator's adapter and bus choices and the vehicle and session details, which Session
 * reads to pick decoders and to name the data file.
 */
using Peak.Can.Basic;

using System;

namespace TalraLix {
    public class UserInfo {
        public CAN_ADAPTER mAdapterType;
        public TPCANBaudrate mBaudrate;

        public string mSessionID;
        public string mSessionName;
        public string mSessionDataFile;

        public string mFacility;
        public string mVehicle;
        public string mMake;
        public string mModel;
        public string mTechnician;
        public string mComment;

        public string mRegLeader;
        /// <summary>
        /// Regulator IDs that Session.translateMessage passes to the decoders; leader IDs 22, 54
        /// and 63 get special handling there.
        /// </summary>
        public uint mRegLeaderID;
        public string mRegFollower;
        public uint mRegFollowerID;

        public string mSelectedDeviceName;
        public int mConnectChannel;

        public DateTime mStartTime;

        /// <summary>
        /// Strings start empty rather than null, the adapter starts invalid until one is chosen,
        /// the bus rate at 250K and the channel at 1. The start time is taken at construction.
        /// </summary>
        public UserInfo() {
            this.mAdapterType = CAN_ADAPTER.CAN_ADAPTER_INVALID;
            this.mBaudrate = TPCANBaudrate.PCAN_BAUD_250K;
            this.mSessionID = "";
            this.mSessionName = "";
            this.mSessionDataFile = "";
            this.mFacility = "";
            this.mVehicle = "";
            this.mMake = "";
            this.mModel = "";
            this.mTechnician = "";
            this.mComment = "";
            this.mRegLeader = "";
            this.mRegLeaderID = 0;
            this.mRegFollower = "";
            this.mRegFollowerID = 0;
            this.mSelectedDeviceName = "";
            this.mConnectChannel = 1;
            this.mStartTime = DateTime.Now;
        }
    }
}
