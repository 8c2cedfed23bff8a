/*
 * Holds one TDDState, starting as INACTIVE, behind a property whose getter and setter each lock
 * the instance, so threads read and write it in turn.
 */
namespace TalraLix
{
    public class DatalogState
    {
        TDDState mState;

        public DatalogState()
        {
            mState = TDDState.INACTIVE;
        }

        public TDDState State
        {
            get
            {
                lock (this)
                {
                    return mState;
                }
            }

            set
            {
                lock (this)
                {
                    mState = value;
                }
            }
        }
    }
}
