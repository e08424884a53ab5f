/*
 * Builds a list of event listeners by scanning the application's base directory for DLLs and
 * creating every exported type that implements IEventCenterClient. Each sent event goes to those
 * listeners, then to MessageCenter, and most event codes then reset the temporary cashier profile.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

using QuaneRen.MP2003.CashDesk.Globals;

using QuaneRen.MP2003.Globals.CashDesk;


namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
	public static class EventCenter
	{
		private delegate void OnEvent(CashDeskEvents eventCode, Hashtable parameters);

		private static List<IEventCenterClient> clients;

		static EventCenter()
		{
			clients = new List<IEventCenterClient>();

			string interfaceName = typeof(IEventCenterClient).Name;

			DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			FileInfo[] files = di.GetFiles("*.dll");

			foreach (FileInfo file in files)
			{
				try
				{
					Assembly assembly = Assembly.LoadFile(file.FullName);

					Type[] types = assembly.GetExportedTypes();

					foreach (Type t in types)
					{
						// The interface is matched by simple name only; a same-named interface
						// from another namespace passes here, then fails the cast and is skipped.
						if (t.GetInterface(interfaceName) != null)
						{
							try
							{
								// Types without a public parameterless constructor throw here and
								// are left out.
								IEventCenterClient instance = (IEventCenterClient)Activator.CreateInstance(t);

								clients.Add(instance);
							}
							catch (Exception)
							{
								//скрыть ошибку
							}
						}
					}
				}
				catch (Exception)
				{
					//скрыть ошибку
				}
			}
		}

		public static void SendEvent(CashDeskEvents eventCode)
		{
			// Passes an empty table so clients never receive null parameters.
			SendEvent(eventCode, new Hashtable());
		}

		/// <summary>
		/// Synchronized on a static method locks the type, so concurrent events are delivered one
		/// at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SendEvent(CashDeskEvents eventCode, Hashtable parameters)
		{
			foreach (IEventCenterClient client in clients)
			{
				client.OnEvent(eventCode, parameters);
			}
			MessageService.MessageCenter.GetUniqueInstance().SendEvent(eventCode, parameters);
			//Переключение в мод основного кассира
			switch (eventCode)
			{
				case CashDeskEvents.CashDesk_CashierChange_EndShift:
					break;
				case CashDeskEvents.CashDesk_CashOperation:
					break;
				// Every other event code calls ResetTempCashier.
				default:
					QuaneRen.MP2003.CashDesk.Globals.CashProfile profile;
					profile = QuaneRen.MP2003.CashDesk.Globals.CashProfile.GetUniqueInstance();
					profile.Cashier.ResetTempCashier();
					break;
			}
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public static void SendError(Exception err)
		{
		}
	}
}
