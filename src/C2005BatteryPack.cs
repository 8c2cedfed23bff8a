/*
 * Holds a battery pack's latest readings and status bytes as public fields, flags choosing which
 * readings are charted, and per-slot PGN counter and timeout state. The constructor zeroes the
 * readings and clears the chart flags. It also builds three arrays of mMaxPGNCntrs (5) slots,
 * loading every timeout slot with pgn_timeout, which is 50 when the argument is omitted.
 */
using System;
using System.Windows.Forms;

namespace TalraLix
{
    class C2005BatteryPack
    {
        public float m12V;
        public float m24V;
        public float mPackAmps;
        public float mAmpHrsIn;
        public float mAmpHrsOut;
        public int mTemp;
        public UInt16 mHrMtr;
        public int mTm2Slp;
        public int mBattCycles;
        public byte mHwVer;
        public byte mBlVer;
        public byte mFwVer;
        public byte mFlags;
        public byte mLEDcolor;
        public byte mOldLEDcolor;
        public const UInt32 mMaxPGNCntrs = 5;
        public UInt32[] mPGNCntrs;
        public UInt32[] mPGNCntrsTimeout;
        public Boolean[] mbPGNTimeout;
        public UInt32 mPGNTimeout;

        public bool m12V_chart;
        public bool m24V_chart;
        public bool mPackAmps_chart;
        public bool mTemp_chart;

        public C2005BatteryPack(UInt32 pgn_timeout=50)
        {
            m12V = (float)0;
            m24V = (float)0;
            mPackAmps = (float)0;
            mAmpHrsIn = (float)0;
            mAmpHrsOut = (float)0;
            mTemp = 0;
            mHrMtr = (UInt16)0;
            mTm2Slp = 0;
            mBattCycles = 0;
            mHrMtr = 0;
            mBlVer = 0;
            mFwVer = 0;
            mFlags = 0;
            mLEDcolor = 0;
            mOldLEDcolor = 0;

            m12V_chart = false;
            m24V_chart = false;
            mPackAmps_chart = false;
            mTemp_chart = false;

            mPGNTimeout = pgn_timeout;
            // All three PGN arrays take their length from mMaxPGNCntrs, so one index addresses the
            // same slot in each, and changing that constant resizes them together.
            mPGNCntrs = new UInt32[mMaxPGNCntrs];
            mPGNCntrsTimeout = new UInt32[mMaxPGNCntrs];
            mbPGNTimeout = new Boolean[mMaxPGNCntrs];

            for (UInt32 i = 0; i < mMaxPGNCntrs; i++)
            {
                mPGNCntrs[i] = 0;
                mPGNCntrsTimeout[i] = mPGNTimeout;
                mbPGNTimeout[i] = false;
            }

        }
    }
}
