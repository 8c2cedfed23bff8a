using System;
using System.IO;

namespace TalraLix
{
    // set up the folder for captured data logs
    class ClassDataFolder
    {
        /// <summary>
        /// This resolves the log folder from the user setting or the default resource and creates
        /// the folder if needed. The resolved path is not stored or returned.
        /// </summary>
        public static void setDataFolder()
        {
            string df = String.Empty;
            if (TalraLix.Properties.Resources.dataLogFolderDefault == TalraLix.Properties.Settings.Default.dataLogFolderUser)
            {
                df = TalraLix.Properties.Resources.dataLogFolderDefault;
                // A default starting with "Documents\" is rebased onto the user's personal folder.
                // Offset 9 drops "Documents" but keeps the backslash, so the result is
                // "<Personal>\rest".
                if (df.StartsWith(@"Documents\"))
                {
                    df = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + df.Substring(9, df.Length - 9).Trim();
                }
            }
            else
            {
                df = TalraLix.Properties.Settings.Default.dataLogFolderUser;
            }
            try
            {
                if (!Directory.Exists(df))
                {
                    Directory.CreateDirectory(df);
                }
            }
            catch
            {
                // If creation fails, the method falls back to resolving the default path, but it
                // does not try to create that folder.
                df = TalraLix.Properties.Resources.dataLogFolderDefault;
                if (df.StartsWith(@"Documents\"))
                {
                    df = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + df.Substring(9, df.Length - 9).Trim();
                }
            }
        }
    }
}
