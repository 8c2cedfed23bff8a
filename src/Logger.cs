/*
 * Provides shared format strings and two ways to record errors. LogWritter appends timestamped
 * lines to ErrorLog.txt in the directory of the executing assembly, opening a StreamWriter for
 * each entry and closing it after the write, and shows a message box if writing fails. ErrorLog
 * keeps the session's errors in an in-memory table of date, shown message and detail. It echoes
 * each one to the console, shows a message box when there is user text, and can summarize or clear
 * what it holds.
 */
using TalraLix.Properties;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
namespace TalraLix
{
    public static class MyStrings
    {
        /// <summary>
        /// A DateTime pattern for year/month/day and 24-hour time to milliseconds; the pattern
        /// itself already ends with a colon and a space.
        /// </summary>
        public static string DTFormat = "yyyy/MM/dd HH:mm:ss.fff: ";
        public static string errLogFileName = "ErrorLog.txt";
        public static string logStarted = "--- Log started ---";
        public static string logStopped = "--- Log stopped ---";
        /// <summary>
        /// Read from the project resources when MyStrings is first used.
        /// </summary>
        public static string errMsgTitle = Resources.messageboxTitle.ToString();
        public static string Downloading = "Downloading: 0%";
    }

    /// <summary>
    /// Appends to ErrorLog.txt next to the executable. The writer is opened for each write and
    /// closed again after it.
    /// </summary>
    public class LogWritter
    {
        /// <summary>
        /// A bare file name; logWrite joins it to the executing assembly's directory, not to the
        /// working directory.
        /// </summary>
        private string logFileName = MyStrings.errLogFileName;
        private StreamWriter m_Writer;
        /// <summary>
        /// True only between opening m_Writer and closing it; each completed write sets it back to
        /// false, so the next call reopens the file in append mode.
        /// </summary>
        public bool m_WriterOpen { get; set; }

        public LogWritter()
        {
            m_WriterOpen = false;
        }

        /// <summary>
        /// Writes one entry straight away when either message is non-empty; with both empty, it
        /// only sets up the instance.
        /// </summary>
        public LogWritter(string msgLog = "", string msgShow = "")
        {
            m_WriterOpen = false;
            if (msgLog.Length > 0 || msgShow.Length > 0)
            {
                logWrite(msgLog, msgShow);
            }


        }

        /// <summary>
        /// The compiler fills these parameters with the caller's member, file and line, which go to
        /// the Trace listeners when a write fails.
        /// </summary>
        static void logInfo([CallerMemberName] string memberName = "",
            [CallerFilePath] string sourceFilePath = "",
            [CallerLineNumber] int sourceLineNumber = 0)
        {
            Trace.WriteLine("Method name: " + memberName);
            Trace.WriteLine("FilePath: " + sourceFilePath);
            Trace.WriteLine("LineNumber: " + sourceLineNumber);
        }

        /// <summary>
        /// Writes "time: member,file,line -&gt; msgLog:msgShow". A call with just two strings binds
        /// to the two-parameter overload below, because C# prefers the candidate that needs no
        /// default arguments. This one is reached only when a caller-info argument is passed
        /// explicitly.
        /// </summary>
        public void logWrite(string msgLog, string msgShow, [CallerMemberName] string memberName = "",
            [CallerFilePath] string sourceFilePath = "",
            [CallerLineNumber] int sourceLineNumber = 0)
        {
            try
            {
                if (m_WriterOpen != true)
                {
                    string logFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + logFileName;
                    m_Writer = new StreamWriter(logFilePath, true);
                    m_WriterOpen = true;
                }

                m_Writer.Write("\r\n{0}: {1},{2},{3} -> {4}:{5}", DateTime.Now.ToString(MyStrings.DTFormat), memberName, sourceFilePath, sourceLineNumber, msgLog, msgShow);
                m_Writer.Flush();
                m_Writer.Close();
                m_WriterOpen = false;
            }

            catch (Exception ex)
            {
                logInfo();
                // A failure is reported in a message box instead of being rethrown to the caller.
                MessageBox.Show(ex.Message, Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        public void logWrite(string msgLog, string msgShow)
        {
            // Unlike the overload above, this one also echoes msgLog to the console, and its file
            // line holds only the time, msgLog and msgShow.
            Console.WriteLine("{0}{1}", DateTime.Now.ToString(MyStrings.DTFormat), msgLog);

            try
            {
                if (m_WriterOpen != true)
                {
                    string logFilePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + logFileName;
                    m_Writer = new StreamWriter(logFilePath, true);
                    m_WriterOpen = true;
                }
                m_Writer.Write("\r\n{0}: {1}:{2}", DateTime.Now.ToString(MyStrings.DTFormat), msgLog, msgShow);
                m_Writer.Flush();
                m_Writer.Close();
                m_WriterOpen = false;
            }

            catch (Exception ex)
            {
                logInfo();
                MessageBox.Show(ex.Message, Resources.messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
    }//end of LogWritter

    class ErrorLog
    {
        /*
         * eDate
         * showMsg
         * errorMsg
         */
        private DataTable errorLogTable;
        private string errorMsgTitle = Resources.messageboxTitle.ToString();

        public ErrorLog()
        {
            // Rows exist only in memory for the life of this object. summarizeErrors reads them
            // back by position: 0 for the date and 2 for errorMsg.
            errorLogTable = new DataTable();
            errorLogTable.Columns.Add("eDate", typeof(DateTime));
            errorLogTable.Columns.Add("showMsg", typeof(string));
            errorLogTable.Columns.Add("errorMsg", typeof(string));
        }

        public void logError(string errorMsg, string showMsg)
        {
            DataRow newRow = errorLogTable.NewRow();
            newRow["eDate"] = DateTime.Now;
            newRow["showMsg"] = showMsg;
            newRow["errorMsg"] = errorMsg;

            errorLogTable.Rows.Add(newRow);
            // Every error goes to the console, but a message box appears only when showMsg has
            // text, so a null or empty showMsg records the error quietly.
            Console.WriteLine("{0} : {1}", DateTime.Now.ToString(MyStrings.DTFormat), errorMsg);

            // MessageBox to the user

            if (string.IsNullOrEmpty(showMsg) == false)
            {
                MessageBox.Show(showMsg, errorMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void clearErrorLogTable()
        {
            errorLogTable.Rows.Clear();
        }

        /// <summary>
        /// Builds a heading plus one tab-indented "date - errorMsg" line per row in insertion
        /// order, or a "No recorded errors" line when the table is empty; showMsg is left out of
        /// the summary.
        /// </summary>
        public StringBuilder summarizeErrors()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("\nErrors encountered during this session:");
            if (errorLogTable.Rows.Count == 0)
            {
                sb.AppendLine("\t - No recorded errors.\n");
            }
            for (int index = 0; index < errorLogTable.Rows.Count; index++)
            {
                sb.AppendLine("\n\t" + errorLogTable.Rows[index][0].ToString() + " - "
                              + errorLogTable.Rows[index][2].ToString());
            }
            return sb;
        }



    }
}
