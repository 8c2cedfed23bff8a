/*
 * Holds an error message with its numeric code; the default constructor gives an empty message and
 * code 0.
 */
namespace TalraLix
{
    public class RP1210Errors
    {
        public string mErrMsg;
        public int mErrCode;

        public RP1210Errors()
        {
            mErrMsg = "";
            mErrCode = 0;
        }

        public RP1210Errors(string msg, int errCode)
        {
            mErrMsg = msg;
            mErrCode = errCode;
        }
    }
}
