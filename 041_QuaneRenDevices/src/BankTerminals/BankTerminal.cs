using System;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.BankTerminals
{
	/// <summary>
	/// Each mode owns a block of three TransactionType values.
	/// </summary>
	public enum BankTerminalTransactionMode
	{
		Sales          = 0,
		Bonus          = 1,
		ClosedLoop     = 2,
		Ext1           =3,
		Ext2           =4,
		Ext3           =5
	}

	[Serializable]
	public enum BankTerminalExtParam
	{
		CardCode = 100000
	}

	public enum TransactionType
	{
		/// <summary>
		/// Values follow the rule mode * 3 + operation, where 0 is payment, 1 is refund and 2 is
		/// cancel. For example, Ext2Refund is 4 * 3 + 1 = 13. Mode and operation can be recovered
		/// as value / 3 and value % 3. A new mode needs its own block of three with the same
		/// offsets.
		/// </summary>
		Payment = (int)BankTerminalTransactionMode.Sales,
		/// <summary>
		/// Sales is 0, so the plain payment triple takes the values 0, 1 and 2.
		/// </summary>
		Refund = (int)BankTerminalTransactionMode.Sales + 1,
		Cancel = (int)BankTerminalTransactionMode.Sales + 2,

		BonusPayment = (int)BankTerminalTransactionMode.Bonus * 3,
		BonusRefund = (int)BankTerminalTransactionMode.Bonus * 3 + 1,
		BonusCancel = (int)BankTerminalTransactionMode.Bonus * 3 + 2,

		ClosedLoopPayment = (int)BankTerminalTransactionMode.ClosedLoop * 3,
		ClosedLoopRefund = (int)BankTerminalTransactionMode.ClosedLoop * 3 + 1,
		ClosedLoopCancel = (int)BankTerminalTransactionMode.ClosedLoop * 3 + 2,

		Ext1Payment = (int)BankTerminalTransactionMode.Ext1 * 3,
		Ext1Refund = (int)BankTerminalTransactionMode.Ext1 * 3 + 1,
		Ext1Cancel = (int)BankTerminalTransactionMode.Ext1 * 3 + 2,
		Ext2Payment = (int)BankTerminalTransactionMode.Ext2 * 3,
		Ext2Refund = (int)BankTerminalTransactionMode.Ext2 * 3 + 1,
		Ext2Cancel = (int)BankTerminalTransactionMode.Ext2 * 3 + 2,
		Ext3Payment = (int)BankTerminalTransactionMode.Ext3 * 3,
		Ext3Refund = (int)BankTerminalTransactionMode.Ext3 * 3 + 1,
		Ext3Cancel = (int)BankTerminalTransactionMode.Ext3 * 3 + 2
	}

	public delegate void PrintMessageEventHandler(object sender, MessageEventArgs e);
	public delegate void StatusMessageEventHandler(object sender, MessageEventArgs e);

	/// <summary>
	/// Transaction calls operate on TransactionType values built from the mode blocks above.
	/// </summary>
	public interface IBankTerminal : IDevice
	{
		string					BankName { get; }

		/// <summary>
		/// Checks support for a transaction type ahead of ExecuteTransaction.
		/// </summary>
		bool                    CanExecuteTransaction(TransactionType transactionType);

		/// <summary>
		/// Takes the amount twice: as Money, and as currencySum with its currencyCode and
		/// decimalPlace.
		/// </summary>
		PaymentParameters		ExecuteTransaction(Money summa, 
			PaymentParameters paymentParameters,
			TransactionType transactionType,
			TransactionInfoParameter[] extParameters, decimal currencySum, int currencyCode, byte decimalPlace);

		/// <summary>
		/// Returns the extra fields a transaction type asks for, which can be filled and passed to
		/// CheckExtendedParameters and ExecuteTransaction.
		/// </summary>
		TransactionInfoParameter[] GetExtendedParameters(TransactionType transactionType);
		void					CheckExtendedParameters(TransactionInfoParameter[] extParameters, 
			TransactionType transactionType);
		void					Init(int sareaId, int systemId, int currencyId, int deviceId);
		AccountInfo[] GetAccountsInfo(string cardCode);
		void					Stop();
		bool					IsOfflineMode { get; }
		void					OfflineAuthorization(string authorizationCode);
		void                    VirtualPort(string message);		
		void                    OpenWorkDay();
		void                    CloseWorkDay();
		object                  ExecuteUserCommand(int commandId, object commandData);

		event StatusMessageEventHandler StatusMessage;
		event PrintMessageEventHandler PrintMessage;
	}
}
