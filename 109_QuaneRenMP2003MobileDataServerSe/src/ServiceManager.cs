/*
 * Serves barcode lookups for kiosk devices. Start reads the host station ID from a guest session,
 * opens the database, loads settings and opens a server for each configured kiosk, hooking its
 * error, scan and shutdown events. A scan resolves the kiosk's sales area, tries to price the
 * barcode as a good through a temporary receipt, and otherwise looks it up as a discount card.
 * Replies are semicolon-delimited strings, or empty when nothing matches or an error was logged.
 * Start and Stop share one lock, and IsRunning is true while any kiosk server is open.
 */
using System;
using QuaneRen.Globals.Threads;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.Kiosks;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.MP2003.Documents.Domain;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.Devices;

namespace QuaneRen.MP2003.MobileDataServer.Service.KioskTerm
{
	/// <summary>
	/// Implements server for Kiosk service.
	/// </summary>
	internal class ServiceManager : IRunableService
	{
		/// <summary>
		/// Lazily created singleton; reads and writes go through the guard lock in
		/// GetUniqueInstance.
		/// </summary>
		private static ServiceManager kioskServiceMgr = null;
		private static object guard = new object();
		/// <summary>
		/// Opened in Start and closed in Stop, or in Start's catch block when startup fails.
		/// </summary>
		private MPBaseMediator dataBase = new MPBaseMediator();
		
		EventHandler<SafeThread.EndEventArgs> serviceEndEvent;	// Service end event

		/// <summary>
		/// Separate from guard so that starting and stopping never contend with instance lookup.
		/// </summary>
		private object startStopGuard = new object();
		private SettingsMain settingsMain = null;
		/// <summary>
		/// SystemID of the host, set in Start and passed to every lookup receipt in FindGoodInfo.
		/// </summary>
		private int hostStationId = 0;

		static ServiceManager()
		{
		}

		/// <summary>
		/// Forbids clients to use constructor.
		/// </summary>
		private ServiceManager()
		{
		}

		/// <summary>
		/// Returns unique instance.
		/// </summary>
		/// <returns>ServiceManager instance.</returns>
		internal static ServiceManager GetUniqueInstance()
		{
			// The lock ensures concurrent first callers all receive the same instance.
			lock (guard)
			{
				if (kioskServiceMgr == null)
				{
					kioskServiceMgr = new ServiceManager();
				}
				return kioskServiceMgr;
			}
		}

		/// <summary>
		/// Starts kiosk servers.
		/// </summary>
		/// <exception cref="Exception">If any error accures.</exception>
		/// <exception cref="DeviceException">If service was aleady started.</exception>
		public void Start()
		{
			lock (startStopGuard)
			{
				Session session = null;
				if (IsRunning)
				{
					throw new DeviceException(CultureStrings.ServiceAlreadyRunning);
				}
				try
				{
					session = ManagementService.GetUniqueInstance().OpenGuestSession(true);
					hostStationId = session.EnviromentSettings.SystemID;	

					dataBase.Open(null, false, false);

					settingsMain = new SettingsMain(dataBase);
					settingsMain.Load();

					// Required up front because FindGoodInfo reads CashProfileID.Value for every
					// scan.
					if (!settingsMain.CashProfileID.HasValue)
					{
						throw new MPException(CultureStrings.CashProfileNotSelected);
					}

					if (settingsMain.Devices.Count == 0)
					{
						throw new MPException(CultureStrings.DeviceListIsEmpty);
					}

					// StartDevice logs and swallows per-kiosk failures, so one bad port does not
					// abort the rest; the IsRunning check below fails only if no server opened.
					foreach (Kiosk kiosk in settingsMain.Devices)
					{
						StartDevice(kiosk);
					}

					if (!IsRunning)
					{
						throw new MPException(CultureStrings.NoDeviceOpened);
					}

					Log.Write(CultureStrings.ServerStarted, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ServerStart)); 
				}
				catch (Exception exc)
				{
					Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ServerError)); 
					if (dataBase != null)
					{
						dataBase.Close();
					}
					throw;
				}
			}
		}

		/// <summary>
		/// Stops kiosk server
		/// </summary>
		public void Stop()
		{
			lock (startStopGuard)
			{
				// Nothing to do when no kiosk server is open, including before the first Start.
				if (!IsRunning)
				{
					return;
				}

				// Every configured kiosk is closed and unhooked, including those whose Open
				// failed.
				foreach (Kiosk kiosk in settingsMain.Devices)
				{
					StopDevice(kiosk);
				}

				if (dataBase != null)
				{
					dataBase.Close();
				}
			}
		}

		/// <summary>
		/// Returns true if server is running.
		/// </summary>
		public bool IsRunning
		{
			get
			{
				// Null until Start has loaded settings.
				if (settingsMain == null)
				{
					return false;
				}

				// Any single open server counts as running.
				foreach (Kiosk kiosk in settingsMain.Devices)
				{
					if (kiosk.KioskServer.IsOpened)
					{
						return true;
					}
				}

				return false;
			}
		}

		public event EventHandler<SafeThread.EndEventArgs> EndService
		{
			add
			{
				serviceEndEvent += value;
			}
			remove
			{
				serviceEndEvent -= value;
			}
		}

		private bool StartDevice(Kiosk kiosk)
		{
			try
			{
				// Handlers are attached before Open so events raised while opening are already
				// handled.
				kiosk.KioskServer.Error += new EventHandler<KioskErrorEventArgs>(OnServerError);
				kiosk.KioskServer.Scanned += new EventHandler<KioskScannedEventArgs>(OnKioskScanned);
				kiosk.KioskServer.ServerShutdown += new EventHandler<KioskServerShutdownEventArgs>(OnServerShutdown);
				kiosk.KioskServer.Open(kiosk.Port);
				return true;
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ServerError)); 
				return false;
			}
		}

		private void StopDevice(Kiosk kiosk)
		{
			kiosk.KioskServer.Close();
			// Removing with new delegate instances works because delegates compare equal by target
			// and method.
			kiosk.KioskServer.Error -= new EventHandler<KioskErrorEventArgs>(OnServerError);
			kiosk.KioskServer.Scanned -= new EventHandler<KioskScannedEventArgs>(OnKioskScanned);
			kiosk.KioskServer.ServerShutdown -= new EventHandler<KioskServerShutdownEventArgs>(OnServerShutdown);
		}


		private void OnServerShutdown(object sender, KioskServerShutdownEventArgs args)
		{
			if (args.IsError)
			{
				if (args.Exception != null)
				{
					Log.Write(CultureStrings.ServerErrorShutdown + args.Exception.Message, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ServerError));
				}
				else
				{
					Log.Write(CultureStrings.ServerErrorShutdownUnknown, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ServerError));
				}
			}
			else
			{
				Log.Write(CultureStrings.ServerStopped, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ServerStart));
			}
			// Every kiosk server shutdown is forwarded to EndService subscribers with the same
			// error flag and exception.
			if (serviceEndEvent != null) serviceEndEvent(this, new SafeThread.EndEventArgs(args.IsError, args.Exception));
		}

		private void OnServerError(object sender, KioskErrorEventArgs args)
		{
			Log.Write(args.Exception, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ServerError));
		}

		private void OnKioskScanned(object sender, KioskScannedEventArgs args)
		{
			// The response is set synchronously on the event args so the kiosk server can read it
			// once the handler returns.
			args.HostResponse = GetBarcodeInfo(args.StationID, args.Barcode);
		}

		private string GetBarcodeInfo(string stationID, string barcode)
		{
			Session session = null;
			try
			{ 
				// No value means the station is not in the device settings; a zero value is
				// treated as an area that was never assigned.
				int? sareaID = settingsMain.GetDeviceSArea(stationID);
				if (!sareaID.HasValue)
				{
					string err = String.Format(CultureStrings.DeviceIsAbsent, stationID);
					Log.Write(err, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.RequestedProfileNotFound));
					return ""; 
				}
				if (sareaID.Value == 0)
				{
					string err = String.Format(CultureStrings.DeviceSAreaIsZero, stationID);
					Log.Write(err, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.RequestedProfileNotFound));
					return ""; 
				}

				// Goods are tried first; an empty result means no match or a logged failure, so
				// the card lookup follows.
				string resp = FindGoodInfo(sareaID.Value, barcode);
				if (resp.Length != 0)
				{
					return resp;
				}

				// The session is opened only for the card lookup and is closed in the finally
				// block.
				session = ManagementService.GetUniqueInstance().OpenGuestSession(true);

				SArea sarea = SArea.FindAlive(sareaID.Value, session);
				if (sarea == null)
				{
					string err = String.Format(CultureStrings.SAreaNotFound, sareaID.Value);
					Log.Write(err, Log.MessageType.Warning, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.RequestedProfileNotFound));
					return "";
				}

				resp = FindDCardInfo(session, sarea, barcode);
				if (resp.Length != 0)
				{
					return resp;
				}

				return "";
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ServerError));
				return "";
			}
			finally
			{
				if (session != null)
				{
					session.Close();
				}
			}
		}

		private string FindGoodInfo(int sareaID, string barcode)
		{
			SimpleReceipt receipt = null;
			try
			{
				// The receipt is used only for pricing and is cancelled in the finally block,
				// never committed.
				receipt = new SimpleReceipt(0, sareaID, hostStationId, 0, "", 0, SystemType.Kiosk, settingsMain.CashProfileID.Value);
				receipt.Open();
				receipt.AddReceiptItem(barcode);
				SimpleReceiptItem[] receiptItems = receipt.GetReceiptItems();
				if (receiptItems.Length == 0)
				{
					return "";
				}
				else if (receiptItems.Length > 1)
				{
					// Several matching packs make the barcode ambiguous, so the warning text
					// itself is sent back as the reply.
					Log.Write(CultureStrings.FoundSeveralPacks, Log.MessageType.Warning, null);
					return CultureStrings.FoundSeveralPacks;
				}

				Quantity q = receiptItems[0].Quantity;
				// Unit price is the total cost divided by quantity, e.g. total 30 over quantity 3
				// gives 10.
				Money m = receiptItems[0].TotalCost / q;
				string resp = "";
				// The name may use 24 characters minus the price length, capped at 20: a cost
				// "125.50" leaves 18, and a cost "9" gives 23, which is capped to 20.
				int maxLenghtDiff = 20;				
				int maxLenght = 20 + 4;
				
				// Falls back to the full article name when the short name is blank.
				string name = receiptItems[0].ShortArticleName.Trim();
				if (name.Length == 0)
				{
					name = receiptItems[0].ArticleName.Trim();
				}

				string cost = m.Amount.ToString();
				int allowedLenght = maxLenght - cost.Length;
				if (allowedLenght > maxLenghtDiff) { allowedLenght = maxLenghtDiff; }
				if (name.Length > allowedLenght)
				{
					name = name.Substring(0, allowedLenght);
				}

				// For this quantity type the quantity field carries the fixed "00000" in place of
				// an amount.
				if (q.Type == Quantity.QuantityTypes.FErrorCode)
				{
					// Reply layout is ;barcode;name;quantity;unit cost; with empty fields at both
					// ends.
					resp = String.Format(";{0};{1};00000;{2};", barcode, name, cost);
				}
				else
				{
					resp = String.Format(";{0};{1};{2};{3};", barcode, name, q.Amount, cost);
				}

				return resp;

			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ServerError));
				return "";
			}
			finally
			{
				if (receipt != null)
				{
					receipt.CancelReceipt();
				}
			}
		}

		private string FindDCardInfo(Session session, SArea sarea, string barcode)
		{
			try
			{
				DCard card = DCard.FindByCode(barcode, session);
				if (card == null)
				{
					return "";
				}

				// The client group's discount for this sales area is preferred, with the group
				// default as fallback.
				Disc disc = card.Client.ClientGrp.FindDisc(sarea);
				if (disc == null)
				{
					disc = card.Client.ClientGrp.DefaultDisc;
				}
				if (disc == null)
				{
					return "";
				}

				// Without a loyalty club on the firm no reply is sent, even when a discount was
				// found.
				if (sarea.Firm.LoyaltyClub == null)
				{
					return "";
				}

				// Discount names longer than 20 characters are cut to 20.
				int maxSize = 20;
				string discName = disc.DiscName;
				if (discName.Length > maxSize)
				{
					discName = discName.Substring(0, maxSize);
				}

				// The accumulated sum stays 0 when the client has no record for this loyalty club.
				int sum = 0;
				ClientSum clientSum = card.Client.LoadClientSum(sarea.Firm.LoyaltyClub);
				if (clientSum != null)
				{
					sum = clientSum.Sum.Amount;
				}

				// Card reply layout is ;0;discount name;000;sum;, mirroring the goods reply
				// fields.
				return String.Format(";0;{0};000;{1};", discName, sum);
			}
			catch (Exception exc)
			{
				Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ServerError));
				return "";
			}
		}
	}
}
