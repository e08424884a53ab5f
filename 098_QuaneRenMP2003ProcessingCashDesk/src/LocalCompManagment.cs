/*
 * Machine-level helpers: reading and switching whether this executable is the Windows shell in the
 * Winlogon registry key, bringing a form to the front, and shutting down or rebooting through WMI.
 * All members are static. Shutdown and Reboot both funnel into ShutdownReboot with a flag.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Management;
using System.Security.Principal;
using Microsoft.Win32;


namespace QuaneRen.MP2003.ProcessingCashDesk
{
	/// <summary>
	/// LocalCompManagment содержит ряд улитных статических методов.
	/// Однопоточный класс.
	/// </summary>
	public class LocalCompManagment
	{
		#region Fields

		/// <summary>
		/// Full path of the running program, built from the startup folder and the app domain's
		/// friendly name; StartLikeExplorer compares the Shell value against it.
		/// </summary>
		static readonly string appStartupPath = Application.StartupPath + Path.DirectorySeparatorChar + AppDomain.CurrentDomain.FriendlyName;
		static readonly string WinLogonKeyName = @"Software\Microsoft\Windows NT\CurrentVersion\Winlogon";
		static readonly string WinLogonParamName = "Shell";
		static readonly string WinLogonValueDef = "explorer.exe";

		#endregion

		#region DllImports

		[DllImport("User32.dll")]
		private static extern int SetForegroundWindow(IntPtr hWnd);

		#endregion

		#region Properties
		static bool restartApplication = false;

		public static string AppStartupPath
		{
			get
			{
				return appStartupPath;
			}
		}

		public static bool RestartApplication
		{
			get
			{
				return restartApplication;
			}
			set
			{
				restartApplication = value;
			}
		}

		/// <summary>
		/// The getter is true only when the HKLM Winlogon Shell value equals AppStartupPath,
		/// ignoring case through ToLower on both sides; a missing value gives false. The setter
		/// writes either AppStartupPath or explorer.exe, so turning it off restores the default
		/// shell. Writing under HKLM needs administrative rights.
		/// </summary>
		public static bool StartLikeExplorer
		{
			get
			{
				RegistryKey key = Registry.LocalMachine.OpenSubKey(WinLogonKeyName);
				object stringValue = key.GetValue(WinLogonParamName);
				if (stringValue == null)
				{
					return false;
				}
				else
				{
					string value = Convert.ToString(stringValue);
					value = value.ToLower();
					if (value == AppStartupPath.ToLower())
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
			set
			{
				if (value)
				{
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

		#endregion

		#region Shutdown

		public static void Shutdown()
		{
			ShutdownReboot(false);
		}
		
		public static void Reboot()
		{
			ShutdownReboot(true);
		}

		#endregion

		#region ActivateApplication

		/// <summary>
		/// Calls the Win32 SetForegroundWindow on the form's handle. Reading Handle creates the
		/// window if it does not exist yet.
		/// </summary>
		public static void ActivateApplication(Form form)
		{
			try
			{
				SetForegroundWindow(form.Handle);
			}
			catch (EntryPointNotFoundException)
			{
				// No User32 (Mono on Linux): the form activates itself.
				form.Activate();
			}
			catch (DllNotFoundException)
			{
				// The same fallback applies when the library itself cannot be loaded.
				form.Activate();
			}
		}

		#endregion

		#region ShutdownReboot

		/// <summary>
		/// EnablePrivileges is set before Connect because the Shutdown and Reboot WMI methods need
		/// the shutdown privilege enabled on the connection. The query returns the operating-system
		/// object, and the chosen method is invoked on each result.
		/// </summary>
		private static void ShutdownReboot(bool isReboot)
		{
			ManagementScope mgmtScope = new ManagementScope();
			mgmtScope.Options.EnablePrivileges = true;
			mgmtScope.Connect();
			ObjectQuery objectQuery = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
			ManagementObjectSearcher searcher = new ManagementObjectSearcher(mgmtScope, objectQuery);
			foreach (ManagementObject mgmtObj in searcher.Get())
			{
				if (isReboot)
				{
					mgmtObj.InvokeMethod("Reboot", new object[] { });
				}
				else
				{
					mgmtObj.InvokeMethod("Shutdown", new object[] { });					
				}
			}
		}
		
		#endregion
	}
}
