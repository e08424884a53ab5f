/*
 * Builds folder paths from AppDomain.CurrentDomain.BaseDirectory. Each property first makes sure
 * the base ends with a separator, so an appended folder name cannot merge with the last folder.
 * SettingsPath and BaseDirectoryPath return that same base. DatabasePath adds Data, and
 * FastReportsPath adds Reports and PCashDesk. Every result ends with a separator and is worked out
 * again on each read.
 */
using System;
using System.IO;

namespace QuaneRen.MP2003.ProcessingCashDesk.Globals
{    
    /// <summary>
    /// Declared without an access modifier, so it is internal; other assemblies reach it only
    /// through ISysEnvironment.
    /// </summary>
    class WinSysEnvironment : ISysEnvironment
    {
        #region ISysEnvironment Members

        public String SettingsPath
        {
            get
            {
                String applicationPath = AppDomain.CurrentDomain.BaseDirectory;
                // Example: "C:\App" becomes "C:\App\", while "C:\App\" is left as it is.
                if (!applicationPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    applicationPath = applicationPath + Path.DirectorySeparatorChar;
                }
                return applicationPath;                                       
            }
        }

        public String BaseDirectoryPath
        {
            get
            {
                String applicationPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!applicationPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    applicationPath += Path.DirectorySeparatorChar;
                }
                return applicationPath;
            }            
        }

        public String DatabasePath
        {
            get
            {
                String applicationPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!applicationPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    applicationPath += Path.DirectorySeparatorChar;
                }
                // Example: base "C:\App\" gives "C:\App\Data\".
                applicationPath += "Data";
                applicationPath +=
                    Path.DirectorySeparatorChar;
                
                return applicationPath;
            }  
        }

        public String FastReportsPath
        {
            get
            {
                String applicationPath = AppDomain.CurrentDomain.BaseDirectory;
                if (!applicationPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    applicationPath += Path.DirectorySeparatorChar;
                }
                // Example: base "C:\App\" gives "C:\App\Reports\PCashDesk\".
                applicationPath += "Reports";
                applicationPath +=
                    Path.DirectorySeparatorChar;
                applicationPath += "PCashDesk";
                applicationPath +=
                    Path.DirectorySeparatorChar;
                return applicationPath;
            }
        }

        #endregion
    }
}
