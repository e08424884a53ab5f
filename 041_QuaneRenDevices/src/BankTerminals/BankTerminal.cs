/*
 * Declares the shared codes and the driver contract for bank card terminals. The first six
 * transaction modes (0 to 5) each own a block of three TransactionType values, where payment,
 * refund and cancel are mode*3 plus 0, 1 and 2. Operations of single drivers take values from 100,
 * and many names are aliases of values already defined. A caller can check a type with
 * CanExecuteTransaction, get and check its extended parameters, run ExecuteTransaction, and
 * receive status and print text through two events.
 */
using System;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.BankTerminals
{
	/// <summary>
	/// Values 0 to 5 are the modes that own TransactionType blocks; values from 6 name modes with
	/// no such block.
	/// </summary>
	public enum BankTerminalTransactionMode
	{
		Sales          = 0,
		Bonus          = 1,
		ClosedLoop     = 2,
		Ext1           =3,
		Ext2           =4,
		Ext3           =5,

		// Names of other driver branches. ServicePayment..Reserved are the six modes above under
		// another branch's names; the rest are modes of single drivers.
		ServicePayment = Sales,
		ServicePayment1 = Bonus,
		ServicePayment2 = ClosedLoop,
		ServicePayment3 = Ext1,
		NoPayments = Ext2,
		Reserved = Ext3,
		AutomaticReturn = 6,
		Bankomsvjas_JP1_2 = 7,
		Cascade = 8,
		CascadePOSNumber = 9,
		CertificateMode = 10,
		CloseWorkDay = 11,
		FormMode = 12,
		NBU102 = 13,
		NBU106 = 14,
		NBU302 = 15,
		OfflineMode = 16,
		OnlyCancel = 17,
		OnlyCash = 18,
		OnlyNonCash = 19,
		OnlyRefund = 20,
		OnlySale = 21,
		OnlySberbank = 22,
		OnlySocial = 23,
		OperatorMode = 24,
		PaymentOnSale = 25,
		PaymentWithCardholderStatement = 26,
		PaymentWithoutFiscal1 = 27,
		PaymentWithoutFiscal2 = 28,
		PostPaidOperatorMode = 29,
		PrePaidOperatorMode = 30,
		Report = 31,
		Return = 32,
		ReturnOnSale = 33,
		ReversCascade = 34,
		ReversMagnetic = 35,
		ReversPOSNumber = 36,
		VeriFone20 = 37,
		VeriFoneMMC_EMV656_Moldavia = 38
	}

	[Serializable]
	public enum BankTerminalExtParam
	{
		CardCode = 100000
	}

	/// <summary>
	/// For a block mode m, the three values are m*3, m*3+1 and m*3+2, which fill 0 to 17 with no
	/// gap or overlap. For example, ClosedLoop (2) gives 6, 7 and 8. Dividing such a value by 3
	/// gives back the mode, and the remainder gives the operation.
	/// </summary>
	public enum TransactionType
	{
		/// <summary>
		/// Sales is 0, so these come to 0, 1 and 2, the same pattern as the blocks below.
		/// </summary>
		Payment = (int)BankTerminalTransactionMode.Sales,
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
		Ext3Cancel = (int)BankTerminalTransactionMode.Ext3 * 3 + 2,

		// Operations of single drivers, each with its own value from 100 on, since one driver
		// switches over several of them at once.
		AdvanceCancel = 100,
		AdvanceCancelEx = 101,
		AdvancePurchase = 102,
		AdvancePurchaseEx = 103,
		AdvanceRefound = 104,
		AdvanceRefoundEx = 105,
		Auth = 106,
		AuthReverse = 107,
		Authorization = 108,
		Authorization_v_1_02 = 109,
		Authorization_v_3_02 = 110,
		Authorization_v_Bankomsvjas_JP1_2 = 111,
		Authorization_v_VeriFone20 = 112,
		Authorization_v_VeriFoneMMC_EMV656_Moldavia = 113,
		BankClientCancel = 114,
		BankClientCancelEx = 115,
		BankClientPayment = 116,
		BankClientPaymentEx = 117,
		BankClientRefund = 118,
		BankClientRefundEx = 119,
		// the gift-certificate terminal's name of the sale's payment
		Buy = Payment,
		// the processing cash desk's names (PaymentController) of the terminal's sale and bonus transactions
		CancelBonus = BonusCancel,
		CancelCard = Cancel,
		/// <summary>
		/// Numbers 120 to 122 belong to no member, because the three names above reuse block
		/// values.
		/// </summary>
		CancelEx = 123,
		CancelPayment = 124,
		CancelReturn = 125,
		CancelReturnOnSale = 126,
		Cancellation = 127,
		CancellationNonCash = 128,
		CancellationSberbank = 129,
		CancellationSocial = 130,
		CardPay = 131,
		CardPayByPDF = 132,
		CardPayContinue = 133,
		CardPayPOSNumber = 134,
		CardPayPOSNumberByPDF = 135,
		CardPayPOSNumberContinue = 136,
		CardPayment = 137,
		CardPaymentCancel = 138,
		CardRefund = 139,
		CardRefundByPDF = 140,
		CardRefundContinue = 141,
		CardRefundPOSNumber = 142,
		CardRefundPOSNumberByPDF = 143,
		CardRefundPOSNumberContinue = 144,
		CardReverse = 145,
		CardReverseByPDF = 146,
		CardReverseContinue = 147,
		CardReversePOSNumber = 148,
		CardReversePOSNumberByPDF = 149,
		CardReversePOSNumberContinue = 150,
		ChangeBalanceCancelCheque = 151,
		ChangeBalancePaymentCheque = 152,
		ChangeBalanceRefundCheque = 153,
		CreditBuy = 154,
		CreditCancel = 155,
		CreditRefund = 156,
		ForceCancelPayment = 157,
		ForceCancelPaymentOnSale = 158,
		ForceCancelReturn = 159,
		ForceCancelReturnOnSale = 160,
		InstallmentBuy = 161,
		InstallmentCancel = 162,
		InstallmentRefund = 163,
		Mixed = 164,
		MixedNonCash = 165,
		MixedSberbank = 166,
		MixedSocial = 167,
		OperationCancel = 168,
		Payment1 = 169,
		Payment1Cancel = 170,
		Payment1CancelFinally = 171,
		Payment2 = 172,
		Payment2Cancel = 173,
		Payment2CancelFinally = 174,
		Payment3 = 175,
		Payment3Cancel = 176,
		Payment3CancelFinally = 177,
		/// <summary>
		/// Takes block value 3 and leaves 178 unused; 185, 195, 197, 199 and 200 are left unused
		/// the same way by the aliases at those positions.
		/// </summary>
		PaymentBonus = BonusPayment,
		PaymentCancel = 179,
		PaymentCancelCertificate = 180,
		PaymentCancelFinally = 181,
		PaymentCancelForm = 182,
		PaymentCancelOffline = 183,
		PaymentCancelOnSale = 184,
		PaymentCard = Payment,
		PaymentCertificate = 186,
		PaymentForm = 187,
		PaymentOffline = 188,
		PaymentOnSale = 189,
		Payment_v_1_02 = 190,
		Payment_v_3_02 = 191,
		Payment_v_Bankomsvjas_JP1_2 = 192,
		Payment_v_VeriFone20 = 193,
		Payment_v_VeriFoneMMC_EMV656_Moldavia = 194,
		// the cash desk's names (PaymentData) of the sale's payment and refund
		Purchase = Payment,
		PurchaseEx = 196,
		Refound = Refund,
		RefoundEx = 198,
		RefundBonus = BonusRefund,
		RefundCard = Refund,
		RefundReverse = 201,
		Refund_v_1_02 = 202,
		Refund_v_3_02 = 203,
		Refund_v_Bankomsvjas_JP1_2 = 204,
		Refund_v_VeriFone20 = 205,
		Refund_v_VeriFoneMMC_EMV656_Moldavia = 206,
		Return = 207,
		ReturnCertificate = 208,
		ReturnForm = 209,
		ReturnOffline = 210,
		ReturnOnSale = 211,
		Sale = 212,
		SaleNonCash = 213,
		SaleReverse = 214,
		SaleSberbank = 215,
		SaleSocial = 216
	}

	/// <summary>
	/// The two delegates have the same signature but are distinct types, so one handler method fits
	/// both events while a delegate instance of one can't be assigned to the other.
	/// </summary>
	public delegate void PrintMessageEventHandler(object sender, MessageEventArgs e);
	public delegate void StatusMessageEventHandler(object sender, MessageEventArgs e);

	public interface IBankTerminal : IDevice
	{
		string					BankName { get; }

		/// <summary>
		/// Aliases share values, so asking about Purchase is the same as asking about Payment.
		/// </summary>
		bool                    CanExecuteTransaction(TransactionType transactionType);

		/// <summary>
		/// The signatures let a caller get the parameter list for a type from
		/// GetExtendedParameters, fill in each Value, validate with CheckExtendedParameters, and
		/// pass the array here along with the sum and currency data.
		/// </summary>
		PaymentParameters		ExecuteTransaction(Money summa, 
			PaymentParameters paymentParameters,
			TransactionType transactionType,
			TransactionInfoParameter[] extParameters, decimal currencySum, int currencyCode, byte decimalPlace);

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
		/// <summary>
		/// For the first six modes, multiplying by 3 gives the matching payment type; for example,
		/// Bonus (1) gives BonusPayment (3).
		/// </summary>
		BankTerminalTransactionMode TransactionMode { get; }
		void                    CreateClientWithdraw(Money summa);

		event StatusMessageEventHandler StatusMessage;
		event PrintMessageEventHandler PrintMessage;
	}
}
