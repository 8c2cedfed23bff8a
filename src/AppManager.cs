/*
 * An empty class whose constructor does nothing.
 */
using System.Windows.Forms;

using ctlGauge;

namespace TalraLix
{
    class AppManager
    {   
        public AppManager() {}
    }
}
