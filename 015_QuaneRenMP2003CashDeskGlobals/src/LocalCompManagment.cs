/*
 * Static helpers that control the workstation. They can make this executable the Windows logon
 * shell by writing the Winlogon Shell value under HKLM. They can power off or reboot the machine
 * through WMI, and bring a form to the foreground. The shell state is read back by comparing the
 * registry value with the full path of the running executable. RestartApplication is only a stored
 * flag that callers set and read.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Management;
using Microsoft.Win32;
using System.Windows.Forms;

namespace QuaneRen.MP2003.CashDesk.Globals
{
    /// <summary>
    /// Caсс на компьютере
    /// </summary>
    public class LocalCompManagment
    {
        /// <summary>
        /// Путь для запуска
        /// </summary>
        private static readonly string appStartupPath =
            Application.StartupPath + Path.DirectorySeparatorChar + AppDomain.CurrentDomain.FriendlyName;

        /// <summary>
        /// Имя ключь реестра где хранится параметр work-direct explorer-а
        /// </summary>
        private static readonly string WinLogonKeyName = @"Software\Microsoft\Windows NT\CurrentVersion\Winlogon";

        /// <summary>
        /// Имя параметра
        /// </summary>
        private static readonly string WinLogonParamName = "Shell";

        /// <summary>
        /// Value restored to Shell when StartLikeExplorer is set to false.
        /// </summary>
        private static readonly string WinLogonValueDef = "explorer.exe";

        /// <summary>
        /// Перезапускать или нет само приложение
        /// </summary>
        private static bool restartApplication = false;



        /// <summary>
        /// The result of the native call is ignored by ActivateApplication.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Параметр
        /// </summary>
        public static string AppStartupPath
        {
            // Application folder joined with the domain's friendly name. For a default domain that
            // name is the executable's file name, giving a path such as "C:\\App\\app.exe".
            get { return appStartupPath; }
        }
        /// <summary>
        /// Параметр
        /// </summary>
        public static bool RestartApplication
        {
            get { return restartApplication; }
            set { restartApplication = value; }
        }

        /// <summary>
        /// Запускать ли процесс как оболочку WINDOWS explorer
        /// </summary>
        public static bool StartLikeExplorer
        {
            get
            {
                // Opened read-only. A missing Shell value reports false.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(WinLogonKeyName);

                object value = key.GetValue(WinLogonParamName);
                if (value == null) return false;

                string path = Convert.ToString(value);
                path = path.ToLower();
                
                // Both sides are lowercased, so only the drive and path letter case may differ. A
                // Shell value with quotes or arguments does not match.
                if (path == AppStartupPath.ToLower()) 
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    // CreateSubKey opens the key for writing and creates it if absent. Writing
                    // under HKLM needs administrator rights.
                    RegistryKey key = Registry.LocalMachine.CreateSubKey(WinLogonKeyName);
                    key.SetValue(WinLogonParamName, AppStartupPath);
                }
                else
                {
                    RegistryKey key = Registry.LocalMachine.CreateSubKey(WinLogonKeyName);
                    key.SetValue(WinLogonParamName, WinLogonValueDef);
                }
            }
        }

        /// <summary>
        /// Выключение ПК средствами WMI
        /// </summary>
        public static void Shutdown()
        {
            ShutdownReboot(false);
        }

        /// <summary>
        /// Ребут ПК средствами WMI
        /// </summary>
        public static void Reboot()
        {
            ShutdownReboot(true);
        }


        /// <summary>
        /// Активировать форму
        /// </summary>
        /// <param name="form"></param>
        public static void ActivateApplication(Form form)
        {
            SetForegroundWindow(form.Handle);
        }

        /// <summary>
        /// Выполнение выключения ПК или ребут
        /// </summary>
        private static void ShutdownReboot(bool isReboot)
        {
            // The default scope is the local machine's root\\cimv2 namespace.
            ManagementScope mss = new ManagementScope();
            
            // Enabling privileges lets the WMI call use the shutdown privilege that the Reboot and
            // Shutdown methods require.
            mss.Options.EnablePrivileges = true;
            mss.Connect();

            ObjectQuery oq = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");

            ManagementObjectSearcher mgos = new ManagementObjectSearcher(mss, oq);

            // The method is invoked on every operating-system instance the query returns, normally
            // just one.
            foreach (ManagementObject obj in mgos.Get())
            {
                if (isReboot == true)
                    obj.InvokeMethod("Reboot", new object[] { });
                else
                    obj.InvokeMethod("Shutdown", new object[] { });
            }
        }


    }

} 
