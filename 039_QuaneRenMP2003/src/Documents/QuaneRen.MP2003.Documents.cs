/*
 * Defines the integer codes for document and task states, payment settings, document types, header
 * keys and card print kinds. Many of the enums give a second or third name to an existing number,
 * so several names compare equal and convert to the same integer. Others extend a list with new
 * numbers after the first range. Because values are shared, Enum.ToString or Enum.GetName on such
 * a value may return any one of its names, and two aliases of one value cannot both appear as case
 * labels in one switch.
 */
namespace QuaneRen.MP2003.Documents {
	
	/// <summary>
	/// Backed by int; Opened, Draft and Active all equal New (0), so a status of 0 tests equal to
	/// any of the four.
	/// </summary>
	public enum DocumentStatus : int {
		New			= 0,
		BrowseOnly	= 1,
		Closed		= 2,
		Created		= 3,
		// names the documents domain (036) uses
		Opened = New,
		Draft = New,
		Active = New,
		Saved = Created,
		STATUS_LOCKED = BrowseOnly,
		STATUS_COMPLETED = Closed,
		Ready = 4,
		Different = 5,
		Editing = 6,
		NotConfirmed = 7,
		Clear = 8,
		Added = 9
	}
	
	/// <summary>
	/// There are only two values, and the aliases follow them: (PaymentAccountType)1 equals both
	/// Cashless and CheckingAccount.
	/// </summary>
	public enum PaymentAccountType {
		Cash			= 0, // Наличные
		Cashless		= 1, // Безналичные
		// names the documents domain (036) uses
		CashAccount = Cash,
		CheckingAccount = Cashless
	}
	
	/// <summary>
	/// IncludeVAT is 0, so a default or unset PriceType reads as IncludeVAT.
	/// </summary>
	public enum PriceType {
		IncludeVAT	= 0, // Цена с НДС
		ExcludeVAT	= 1  // Цена без НДС
	}
	
	/// <summary>
	/// Members are listed out of numeric order. By number they run New/Opened 0, Denied 1, Stoped
	/// 2, Finished 3, Imported 4, Closed 5, and comparisons such as &lt; use those numbers, not the
	/// listed order.
	/// </summary>
	public enum TaskStatus {
		New			= 0,
		Finished	= 3,
		Imported	= 4,
		// names the task gateway and the documents domain use
		Opened		= New,
		Denied		= 1,
		Stoped		= 2,
		Closed		= 5
	}

	/// <summary>
	/// Payment is 0 and therefore the default value.
	/// </summary>
	public enum PaymentModeType {
		Payment		= 0,
		Refund		= 1,
		Correction	= 2
	}

	/// <summary>
	/// After None the values are single bits 1, 2, 4 and 8, but there is no Flags attribute. An OR
	/// such as ReceiveComplete | SendComplete gives 6, which is no named member, so ToString prints
	/// "6" and Enum.IsDefined returns false.
	/// </summary>
	public enum PDTSyncStatus : int {
		None = 0,
		ReceiveStarted = 1,
		ReceiveComplete = 2,
		SendComplete = 4,
		SentToBOSS = 8,
		// names the task log and the mobile data server use for the states above (same numbers)
		DocNotSync = None,
		Insert = None,
		Open = None,
		TaskPreparedForReceive = ReceiveStarted,
		TaskReceived = ReceiveComplete,
		TaskSent = SendComplete
	}

	/// <summary>
	/// Numbers 0 to 23 skip 4, so (DocumentType)4 is not a defined member, and
	/// Enum.IsDefined(typeof(DocumentType), 4) is false.
	/// </summary>
	public enum DocumentType {
		DeliveryOrderRequest		= 0,
		InventoryRequest		= 1,
		Invoice		= 2,
		Inventory		= 3,
		DeliveryOrder		= 5,
		InventoryTask		= 6,
		InvoiceTask		= 7,
		DiscardingCertificate		= 8,
		BillPaid		= 9,
		BillToPay		= 10,
		Expenditure		= 11,
		TaxBill		= 12,
		ExpenditureTask		= 13,
		BillToPayTask		= 14,
		Receipt		= 15,
		CashInOrder		= 16,
		CashOutOrder		= 17,
		Relocation		= 18,
		RelocationTask		= 19,
		ExpenditureRefund		= 20,
		ExpenditureRefundTask		= 21,
		RelocationRequest		= 22,
		ExpenditureRefundRequest		= 23,
		// names the documents domain (036) uses
		IncomingInventory = Inventory,
		OutcomingInventory = 24,
		Demand = 25,
		InternalOutcoming = Relocation,
		InterstoreTransfer = 26,
		IncomingExpRefund = ExpenditureRefund,
		OutcomingExpRefund = 27,
		Transfer = 28,
		CopyTransfer = 29,
		InventoryActStatement = 30,
		PAR_OUTPUT = 31,
		SC_OUTPUT = 32,
		CN = 33,
		Undef = -1
	}

	/// <summary>
	/// Numbering starts at 1 with no member for 0, so default(PaymentSchemeType) holds 0, which
	/// matches no name. Money and Commodity equal 1 and 2, and Cash through ByPallet take 3 to 5.
	/// </summary>
	public enum PaymentSchemeType {
		FrontMoney			= 1,	// Предоплата
		GoodCredit			= 2, // Товарный кредит
		// names the documents domain (036) uses
		Money = FrontMoney,
		Commodity = GoodCredit,
		Cash = 3,
		NotCash = 4,
		ByPallet = 5
	}

	/// <summary>
	/// Numbers 1 to 80 leave 4, 5, 8, 9 and 42 unused; a cast such as (DocumentHeaderKey)42 still
	/// compiles but names no key.
	/// </summary>
	public enum DocumentHeaderKey {
		CompanyID										= 1,
		DocumentFirmID								= 2,
		SupplierDocNumber							= 3,
		ParentDocID										= 6,
		ParentDocNumber								= 7,
		Comment												= 10,
		Sum														= 11,
		SumVAT												= 12,
		CurrencyName									= 13,
		PrimaryWarehouseID						= 14,
		SupplierDocDate								= 15,
		OwnerID												= 16,
		OwnerFullName									= 17,
		DeliveryDate									= 18,
		CommitteeChairmanID						= 19,
		CommitteeChairmanFullName			= 20,
		FirstCommitteeMemberID				= 21,
		FirstCommitteeMemberFullName	= 22,
		SecondCommitteeMemberID				= 23,
		SecondCommitteeMemberFullName	= 24,
		ThirdCommitteeMemberID				= 25,
		ThirdCommitteeMemberFullName	= 26,
		CompanyName										= 27,
		CompanySName									= 28,
		DocumentFirmName							= 29,
		PrimaryWarehouseName					= 30,
		PrcLevelID										= 31,
		PaymentSchemeType							= 32,
		WarrantNumber									= 33,
		WarrantRecipient							= 34,
		WarrantDate										= 35,
		RefundPackageSum							= 36,
		CompanyCertificateNum					= 37,
		CompanyPhones									= 38,
		CompanyTaxIdentNum						= 39,
		CompanyJuridicalAddress				= 40,
		DocumentFirmAddress						= 41,
		PaymentAccountType						= 43,
		TaxBillParentPaymentDocNum		= 44,
		TaxBillParentPaymentDocDate		= 45,
		DiscountSum										= 46,
		DocumentFirmCertificateNum		= 47,
		DocumentFirmPhones						= 48,
		DocumentFirmTaxIdentNum				= 49,
		DocumentFirmRegistryNum				= 50,
		CompanyRegistryNum						= 51,
		ParentDocType									= 52,
		ParentDocDate									= 53,
		SumTotal											= 54,
		SumTotalVAT										= 55,
		UseVAT						= 56,
		AccountingType						= 57,
		PaymentModeType						= 58,
		CashOrderNum						= 59,
		TransactionPerson					= 60,
		Attachment						= 61,
		TaxGrpID						= 62,
		LoroAccount						= 63,
		ByDocument						= 64,
		SecondaryWarehouseID					= 65,
		SecondaryWarehouseName				= 66,
		SourcePersonID						= 67,
		TargetPersonID						= 68,
		SourcePersonName					= 69,
		TargetPersonName					= 70,
		TaxGrpRate						= 71,
		TaxGrpName						= 72,
		LowDifferenceBound					= 73,
		HiDifferenceBound					= 74,
		LowPartialDifferenceBound				= 75,
		HiPartialDifferenceBound				= 76,
		LowDifferenceSumTotalVATBound				= 77,
		HiDifferenceSumTotalVATBound				= 78,
		ExpectedTotalSumVAT					= 79,
		CanModifyDocGoodsList					= 80,
		// names the document search uses for the keys above
		FirmID								= DocumentFirmID,
		DocumentOwnerID						= OwnerID,
		// names the documents domain (036) uses
		BaseDocID = ParentDocID,
		BaseDocNum = ParentDocNumber,
		BaseDocType = ParentDocType,
		CompanyAddress = CompanyJuridicalAddress,
		CompanyFirmName = CompanyName,
		CreatorID = OwnerID,
		CreatorName = OwnerFullName,
		CurWarehouseID = PrimaryWarehouseID,
		DestWarehouseId = SecondaryWarehouseID,
		DifferenceBound1 = LowDifferenceBound,
		DifferenceBound2 = HiDifferenceBound,
		DifferenceTotalSumVATBound1 = LowDifferenceSumTotalVATBound,
		DifferenceTotalSumVATBound2 = HiDifferenceSumTotalVATBound,
		DiscountsSum = DiscountSum,
		DocCurrName = CurrencyName,
		DocCurrencyName = CurrencyName,
		FixCurName = CurrencyName,
		Valuta = CurrencyName,
		DocHeaderChairmanFullName = CommitteeChairmanFullName,
		DocHeaderChairmanID = CommitteeChairmanID,
		DocHeaderFirstMemberFullName = FirstCommitteeMemberFullName,
		DocHeaderFirstMemberID = FirstCommitteeMemberID,
		DocHeaderSecondMemberFullName = SecondCommitteeMemberFullName,
		DocHeaderSecondMemberID = SecondCommitteeMemberID,
		DocHeaderThirdMemberFullName = ThirdCommitteeMemberFullName,
		DocHeaderThirdMemberID = ThirdCommitteeMemberID,
		DocHeaderClientID = CompanyID,
		IDKlient = CompanyID,
		SupplierID = CompanyID,
		DocHeaderPriceID = PrcLevelID,
		IDPrcLevel = PrcLevelID,
		PrcLevel = PrcLevelID,
		PriceLevel = PrcLevelID,
		DocHeaderWarehouseID = PrimaryWarehouseID,
		IDSklad = PrimaryWarehouseID,
		WarehouseID = PrimaryWarehouseID,
		Warehouse = PrimaryWarehouseID,
		PrimaryWarehouse = PrimaryWarehouseID,
		SourceWarehouseID = PrimaryWarehouseID,
		SrcWarehouseID = PrimaryWarehouseID,
		WarehouseSourceID = PrimaryWarehouseID,
		HiPartialDifference = HiPartialDifferenceBound,
		LowPartialDifference = LowPartialDifferenceBound,
		PartialDifferenceBound1 = LowPartialDifferenceBound,
		PartialDifferenceBound2 = HiPartialDifferenceBound,
		ItemsSum = Sum,
		Summa = Sum,
		SummaNDS = SumVAT,
		Total = SumTotal,
		TotalSum = SumTotal,
		TotalVAT = SumTotalVAT,
		Note = Comment,
		PackageRefundSum = RefundPackageSum,
		ParentPaymentDocDate = TaxBillParentPaymentDocDate,
		ParentPaymentDocNum = TaxBillParentPaymentDocNum,
		PayVAT = UseVAT,
		PaymentSchemeTypeID = PaymentSchemeType,
		RelocationDownLimit = LowDifferenceBound,
		RelocationUpLimit = HiDifferenceBound,
		RelocationPartialDownLimit = LowPartialDifferenceBound,
		RelocationPartialUpLimit = HiPartialDifferenceBound,
		RelocationSumDownLimit = LowDifferenceSumTotalVATBound,
		RelocationSumUpLimit = HiDifferenceSumTotalVATBound,
		RelocationSumExpected = ExpectedTotalSumVAT,
		ResultDocCanChangeTDStructure = CanModifyDocGoodsList,
		SourceUserFullName = SourcePersonName,
		SourceUserID = SourcePersonID,
		TargetUserFullName = TargetPersonName,
		TargetUserID = TargetPersonID,
		WarrantNum = WarrantNumber,
		/// <summary>
		/// From AccNumber on, the keys are new and numbered 100 to 157 in order, apart from the 1
		/// to 80 block, so they cannot collide with any original key.
		/// </summary>
		AccNumber = 100,
		AccountConID = 101,
		AccountProvID = 102,
		AddressHistoryAddress = 103,
		AddressHistoryDesc = 104,
		BillDocType = 105,
		BillID = 106,
		BillNumber = 107,
		CompanyDesc = 108,
		ContactAddress = 109,
		ContactDesc = 110,
		CorrectionReason = 111,
		DWODocument = 112,
		DeliveryOrderDocType = 113,
		DeliveryOrderID = 114,
		DeliveryOrderNumber = 115,
		DestAgentID = 116,
		Discount = 117,
		DiscountPercent = 118,
		DocFactNum = 119,
		DocHeaderCurrencyID = 120,
		DocHeaderVATPriceID = 121,
		DocNumber = 122,
		DocSubType = 123,
		ExpenditureID = 124,
		ExpenditureNumber = 125,
		FakSumma = 126,
		IDDodOb = 127,
		InvoiceID = 128,
		InvoiceNumber = 129,
		InvoiceRoute = 130,
		ItemsSumPurchase = 131,
		MaxEtapDuration = 132,
		MaxMilestonesDuration = 133,
		OplataTip = 134,
		OrderRequisites = 135,
		Owner = 136,
		Payment = 137,
		PaymentDate = 138,
		PriceListID = 139,
		ProvContactAddress = 140,
		ProvContactDesc = 141,
		PurchaseSource = 142,
		SAUserDesc = 143,
		SAUserID = 144,
		SumTotalNV = 145,
		SummaNDSRevised = 146,
		SummaRevised = 147,
		SupplierDesc = 148,
		TotalDiscNDSSum = 149,
		TotalDiscNDSSumForSF = 150,
		TotalDiscSum = 151,
		TotalDiscSumForSF = 152,
		WarehouseAddress = 153,
		WarehouseDesc = 154,
		beginEditAppPath = 155,
		beginEditOn = 156,
		beginEditWS = 157
	}

	/// <summary>
	/// ComposCard is 0 and so the default print kind.
	/// </summary>
	public enum ComposCardPrintType {
		ComposCard = 0,
		ProdCard = 1
	}
}
