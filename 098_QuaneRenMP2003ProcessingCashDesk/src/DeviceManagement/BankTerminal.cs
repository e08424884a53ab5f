/*
 * Wraps bank payment terminal drivers so the cash desk can list the terminals able to run a
 * transaction type and run a payment on one of them. BankTerminalManager keeps one
 * BankTerminalHolder per terminal, keyed by the holder's BankTerminal descriptor. A holder's
 * constructor opens and initializes its driver, so a driver that throws while connecting is never
 * added. During a transaction the holder attaches the payment view, collects extended parameters,
 * registers itself as a virtual port when the device port is virtual, runs the driver and writes
 * the returned parameters back into the PaymentInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Devices;
using Entities = QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.Devices.OutputDevices;

namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
	using Globals = QuaneRen.Globals;

	/// <summary>
	/// Read-only descriptor of a connected terminal, built only after the driver's Open and Init
	/// succeed; callers get it from GetBankTerminals and pass it back to pick the terminal for
	/// RunTransaction.
	/// </summary>
	public class BankTerminal
	{
		private Entities.Profile.Device device;
		private string bankName;
		private bool isOffline;

		internal BankTerminal( Entities.Profile.Device device, string bankName, bool isOffline )
		{
			this.device = device;
			this.bankName = bankName;
			this.isOffline = isOffline;
		}

		public Entities.Profile.Device Device
		{
			get { return device; }
		}

		public string BankName
		{
			get { return bankName; }
		}

		public bool IsOffline
		{
			get { return isOffline; }
		}
	}

	/// <summary>
	/// Owns one driver; as IBankTerminalPaymentActions it lets the payment view stop or confirm the
	/// running payment, and as IVirtualPort it can be registered with VirtualPortManager.
	/// </summary>
	internal class BankTerminalHolder : IVirtualPort, IBankTerminalPaymentActions
	{
		private IBankTerminal terminal;
		private BankTerminal bankTerminal;
		private string messageForVirtualPort = "";

		private Entities.Profile.PCashProfile profile;

		/// <summary>
		/// Non-null only while RunTransaction runs; Terminal_StatusMessage relies on null meaning
		/// no view to report to.
		/// </summary>
		private IShowBankTerminalPayment showBankTerminalPayment;

		internal BankTerminalHolder(
			Entities.Profile.PCashProfile profile,
			IBankTerminal terminal,
			Entities.Profile.Device device
			)
		{
			// Must be set before Init, which reads SareaId, CashDeskId and CurrencyId from the
			// profile.
			this.profile = profile;

			Init( terminal, device );
		}

		internal void RunTransaction(
			Entities.DocumentPrint.PaymentInfo paymentInfo, 
			IShowBankTerminalPayment showBankTerminalPayment
			)
		{
			if( terminal == null )
			{
				throw new DeviceManagementException( CultureStrings.BankTerminalNotInit );
			}

			try
			{
				this.showBankTerminalPayment = showBankTerminalPayment;
				showBankTerminalPayment.BankTerminalPaymentActions = this;

				// Runs after the view is stored because filling the parameters may call the view's
				// FillExtParameters and ShowError.
				TransactionInfoParameter[] extParameters = FillBankTerminalExtParameters( paymentInfo.TransactionType );

				try
				{
					// A virtual-port device is registered only for the span of the driver call,
					// and the finally block removes it even when the driver throws.
					if( this.BankTerminal.Device.DevicePort.Type == PortType.Virtual )
					{
						VirtualPortManager.GetUniqueInstance().AddVirtualPort( this );
					}

					// The amount is passed twice, as Money and as DecimalAmount / 100: for
					// example, a DecimalAmount of 12345 is passed as 123.45. Currency id 0 is used
					// when the profile has none, and the last argument is 0 when DoNotShowCoins is
					// set and 2 otherwise.
					PaymentParameters result = terminal.ExecuteTransaction(
						paymentInfo.Summa,
						paymentInfo.PaymentParameters,
						paymentInfo.TransactionType,
						extParameters,
						paymentInfo.Summa.DecimalAmount / 100,
						profile.CurrencyId.HasValue ? profile.CurrencyId.Value : 0,
						Globals.Units.Money.DoNotShowCoins ? (byte)0 : (byte)2
						);

					paymentInfo.PaymentParameters = result;
				}
				finally
				{
					if( this.BankTerminal.Device.DevicePort.Type == PortType.Virtual )
					{
						VirtualPortManager.GetUniqueInstance().RemoveVirtualPort( this );
					}
				}
			}
			finally
			{
				// Clearing the view makes later driver status messages be dropped and detaches the
				// view from this transaction.
				this.showBankTerminalPayment = null;
			}
		}

		internal BankTerminal BankTerminal
		{
			get { return bankTerminal; }
		}

		/// <summary>
		/// Throws DeviceManagementException when there is no driver; GetBankTerminals catches that
		/// and leaves the terminal out of its list.
		/// </summary>
		internal bool CanExecuteTransaction( TransactionType transactionType )
		{
			if( terminal == null )
			{
				throw new DeviceManagementException( CultureStrings.BankTerminalNotInit );
			}

			return terminal.CanExecuteTransaction( transactionType );
		}

		private void Init(
			IBankTerminal terminal,
			Entities.Profile.Device device
			)
		{
			string message;

			try
			{
				this.terminal = terminal;

				// The status handler is attached before Open and Init, so status messages raised
				// during connection also reach the handler. Outside a transaction there is no
				// payment view, and the handler drops the message.
				terminal.StatusMessage += new StatusMessageEventHandler( Terminal_StatusMessage );

				// Parameters come from the profile device, given the driver's current ones, and
				// are set before Open so the connection uses them.
				terminal.Parameters = device.GetDeviceParameters( terminal.Parameters );
				terminal.Open( device.DevicePort );

				terminal.Init(
					profile.SareaId,
					profile.CashDeskId,
					profile.CurrencyId.HasValue ? profile.CurrencyId.Value : 0,
					device.IdDevice
					);

				// Created last, so BankName and IsOfflineMode are read from an opened and
				// initialized driver.
				bankTerminal = new BankTerminal(
					device,
					terminal.BankName,
					terminal.IsOfflineMode
					);
			}
			catch( DeviceException ex )
			{
				// Only DeviceException is turned into DeviceManagementNotConnectException, with
				// the device's friendly name and the reason; any other exception propagates
				// unchanged.
				Globals.Log.Write( ex, this );

				message = String.Format( CultureStrings.DeviceNotConnect, device.DeviceFriendlyName, ex.Message );

				throw new DeviceManagementNotConnectException( message );
			}
		}

		/// <summary>
		/// Returns the driver's array unchanged, possibly null, when no entry needs filling.
		/// Otherwise it asks the view to fill the array and has the driver check it, repeating
		/// until the check passes. When the view returns false, it throws
		/// BankTerminalExtParametersNotSet.
		/// </summary>
		private TransactionInfoParameter[] FillBankTerminalExtParameters( TransactionType transactionType )
		{
			TransactionInfoParameter[] result = terminal.GetExtendedParameters( transactionType );

			bool isFillExtParameter = false;

			if( result != null )
			{
				foreach( TransactionInfoParameter item in result )
				{
					if( item.NeedFill )
					{
						isFillExtParameter = true;
						break;
					}
				}
			}

			if( !isFillExtParameter )
			{
				// не надо заполнять дополнительные параметры
				return result;
			}

			while( showBankTerminalPayment.FillExtParameters( result ) )
			{
				try
				{
					//выбрасывает исключени, в котором указываются, какой потерянный параметр
					terminal.CheckExtendedParameters( result, transactionType );
					return result;
				}
				catch( Exception ex )
				{
					// A failed check is logged and shown to the operator, and the loop asks the
					// view to fill the parameters again.
					Globals.Log.Write( ex, this );

					showBankTerminalPayment.ShowError( ex.Message );
				}
			}

			throw new DeviceManagementException( CultureStrings.BankTerminalExtParametersNotSet );
		}

		private void Terminal_StatusMessage( object sender, MessageEventArgs e )
		{
			// Copied to a local so the null check and the call use the same reference even if
			// RunTransaction clears the field between them.
			IShowBankTerminalPayment view = showBankTerminalPayment;

			if( view != null )
			{
				view.ShowPaymentStatus( e.Message );
			}
		}

		#region IBankTerminalPaymentActions Members

		public void StopPayment()
		{
			if( terminal == null )
			{
				throw new DeviceManagementException( CultureStrings.BankTerminalNotInit );
			}

			terminal.Stop();
		}

		public void ConfirmPayment( string confirmCode )
		{
			if( terminal == null )
			{
				throw new DeviceManagementException( CultureStrings.BankTerminalNotInit );
			}

			terminal.OfflineAuthorization( confirmCode );
		}

		#endregion

		#region IVirtualPort Members

		/// <summary>
		/// Identifies this holder by the number of the device's port.
		/// </summary>
		public int IODeviceId
		{
			get { return this.BankTerminal.Device.DevicePort.Number; }
		}

		public string MessageForVirtualPort
		{
			get { return messageForVirtualPort; }
			set { messageForVirtualPort = value; }
		}

		public void VirtualPort( string message )
		{
			terminal.VirtualPort( message );
		}

		#endregion
	}

	/// <summary>
	/// Init must run before AddBankTerminal, because each holder captures the profile when it is
	/// built. Clear only empties the dictionary and makes no call on the drivers.
	/// </summary>
	public class BankTerminalManager
	{
		private Entities.Profile.PCashProfile profile;

		private Dictionary<BankTerminal, BankTerminalHolder> terminals =
			new Dictionary<BankTerminal, BankTerminalHolder>();

		internal BankTerminalManager()
		{
		}

		internal void Init( Entities.Profile.PCashProfile profile )
		{
			this.profile = profile;
		}

		internal void Clear()
		{
			terminals.Clear();
		}

		internal void AddBankTerminal( IBankTerminal terminal, Entities.Profile.Device device )
		{
			BankTerminalHolder holder = new BankTerminalHolder( profile, terminal, device );
			terminals.Add( holder.BankTerminal, holder );
		}

		/// <summary>
		/// Synchronized locks this instance, so listing terminals and running a transaction never
		/// overlap, and a second transaction waits for the first to finish.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public BankTerminal[] GetBankTerminals( TransactionType transactionType )
		{
			List<BankTerminal> result = new List<BankTerminal>();

			foreach( BankTerminal bankTerminal in terminals.Keys )
			{
				try
				{
					if( terminals[bankTerminal].CanExecuteTransaction( transactionType ) )
					{
						result.Add( bankTerminal );
					}
				}
				catch( DeviceManagementException ex )
				{
					Globals.Log.Write( ex, this );

					continue;
				}
			}

			return result.ToArray();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public void RunTransaction(
			BankTerminal bankTerminal,
			Entities.DocumentPrint.PaymentInfo paymentInfo,
			IShowBankTerminalPayment showBankTerminalPayment
			)
		{
			// The indexer throws KeyNotFoundException for a descriptor that is not held by this
			// manager.
			terminals[bankTerminal].RunTransaction( paymentInfo, showBankTerminalPayment );
		}
	}
}
