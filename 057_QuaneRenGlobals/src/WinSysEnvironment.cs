/*
 * Supplies system defaults: a log code page, and a default log file path built from the
 * application's base directory and domain name. It also provides the newline string, the base
 * directory, and a method name taken from an exception.
 */
using System;
using System.IO;

namespace QuaneRen.Globals
{
	/// <summary>
	/// Summary description for WinSysEnvironment.
	/// </summary>
    public class WinSysEnvironment : ISysEnvironment
    {

        public int DefaultLogCodePage
        {
            get
            {
                return 1251;
            }
        }

        public string DefaultLogName
        {
            get
            {
                string logName = AppDomain.CurrentDomain.BaseDirectory;
                if (!logName.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    logName += Path.DirectorySeparatorChar.ToString();
                }
                
                
                // Colons are removed from the domain's friendly name before it becomes a file
                // name, e.g. base C:\App\ and name MyApp.exe give C:\App\MyApp.exe.log.
                string fileName = AppDomain.CurrentDomain.FriendlyName;
                fileName = fileName.Replace(":","");
                return String.Format("{0}{1}.log", logName, fileName);

            }
        }

        public string NewLine
        { 
            get
            {
                return System.Environment.NewLine;
            }
        }

        public string GetTargetSiteName(Exception ex)
        {
            // An exception with no target site reports "?" instead of a method name.
            if (ex.TargetSite == null)
            {
                return "?";
            }
            return ex.TargetSite.Name;

        }

        public string BaseDirectory
        {
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }
    }
}
