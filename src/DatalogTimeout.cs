/*
 * Pairs a repeating System.Timers.Timer with a stored counter, and guards the counter, the
 * interval, enabling and handler subscription with a lock on the instance. The timer starts
 * disabled, so callers add handlers through Elapsed and then call Enabled(true). This class stores
 * the counter but never changes it itself.
 */
using System;
using System.Timers;

namespace TalraLix
{
    public class DatalogTimeout
    {
        private UInt32 mCounter;
        private System.Timers.Timer mTimer;

        /// <summary>
        /// The defaults give a 100 ms period and a counter of 50; AutoReset makes the timer fire
        /// every period once it is enabled, not just once.
        /// </summary>
        public DatalogTimeout(double interval = 100, UInt32 counter = 50)
        {
            this.mCounter = counter;
            this.mTimer = new System.Timers.Timer();
            this.mTimer.Enabled = false;
            this.mTimer.AutoReset = true;
            this.mTimer.Interval = interval;
        }

        public UInt32 Counter
        {
            get
            {
                lock (this)
                {
                    return mCounter;
                }
            }

            set
            {
                lock (this)
                {
                    mCounter = value;
                }
            }
        }

        public void SetInterval(double interval)
        {
            lock (this)
            {
                mTimer.Interval = interval;
            }
        }

        public void Enabled(bool enabled)
        {
            lock (this)
            {
                mTimer.Enabled = enabled;
            }
        }

        public void Elapsed(ElapsedEventHandler elapsedMethod)
        {
            lock (this)
            {
                mTimer.Elapsed += elapsedMethod;
            }
        }
    }
}
