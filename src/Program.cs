using System;
using System.Threading;
using System.Globalization;
using System.Windows.Forms;

namespace TalraLix
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main( string[] arguments )
        {
            // This must run before any window is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            // Gauge absorb the "." (dot) but take into consideration the comma (,) so the values has to be displayed clear.
            if (Thread.CurrentThread.CurrentCulture.Name != "en-US")
            {
                CultureInfo US = CultureInfo.CreateSpecificCulture("en-US");
                Application.CurrentCulture = US;
                Thread.CurrentThread.CurrentCulture = US;
                Thread.CurrentThread.CurrentUICulture = US;
            }
            // The culture is switched before the main form is built, so every control formats with
            // it.
            Application.Run(new Main(arguments));
        }
    }
}
