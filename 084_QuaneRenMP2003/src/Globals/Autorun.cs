using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// Reads and writes the per-machine Run key, so the value named after the system type is
    /// started at Windows logon. Writing needs rights to HKEY_LOCAL_MACHINE.
    /// </summary>
    public class Autorun
    {
        public static readonly String ParamRunService ="/hidden";
        public static readonly String ParamSmallEditionMode = "/se";
        public static readonly String ParamUnlockApp = "/unlock";
        private const string KeyName = "Software\\Microsoft\\Windows\\CurrentVersion\\Run";

        /// <summary>
        /// Only checks that a value with this name exists; its command line is not compared with
        /// the current one.
        /// </summary>
        public static bool IsAutorun(SystemType systemType)
        {
            RegistryKey reg =Registry.LocalMachine.OpenSubKey(KeyName);

            object value = reg.GetValue(systemType.ToString());
            if (value==null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public static void SetAutorun(SystemType systemType, bool autorun, bool isSmallEdition)
        {
            // Builds "<startup folder>\<exe name> /hidden [/se]". The path is not quoted, so a
            // startup folder with spaces yields a command line that splits at the first space.
            string parameters = System.Windows.Forms.Application.StartupPath;
            if (!parameters.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                parameters += Path.DirectorySeparatorChar;
            }
            parameters += AppDomain.CurrentDomain.FriendlyName + " " + ParamRunService;

            if (isSmallEdition)
            {
                parameters += " " + ParamSmallEditionMode;
            }

            if (autorun)
            {
                RegistryKey reg = Registry.LocalMachine.OpenSubKey(KeyName, true);
                reg.SetValue(systemType.ToString(), parameters);
            }
            else
            {
                RegistryKey reg = Registry.LocalMachine.OpenSubKey(KeyName, true);
                // The false flag makes removal of an absent value a no-op instead of an exception.
                reg.DeleteValue(systemType.ToString(), false);
            }
        }
    }
}
