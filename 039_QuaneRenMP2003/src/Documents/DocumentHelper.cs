/*
 * Maps DocumentType values, plus the quantity, partial-weight, payment-mode and print-form enums,
 * to localized display names, report prefixes, permission objects and related task types, all
 * through static switch lookups with no state beyond the read-only UnknownID. The lookups throw a
 * localized MPException for any value they do not list, except GetComposCardPrintFormName and
 * GetTaskDocType, which throw DocumentException. GetTaskDocType builds its error text through
 * GetDocName, so a type missing from both lookups surfaces as the name lookup's MPException. The
 * two predicates never throw and return false for any unlisted value.
 */
using System;
using static QuaneRen.Globals.Units.Quantity;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents
{
	/// <summary>
	/// Вспомогательный класс для работы с докусаментами
	/// </summary>
	public class DocumentHelper
	{

		/// <summary>
		/// Возвращает тип объекта прав доступа на основе типа документа.
		/// </summary>
		/// <param name="documentType">Тип документа.</param>
		/// <returns>Тип объекта прав доступа.</returns>
		public static QuaneRen.MP2003.Globals.UserPermission.PermissionObject ConvertToPermissionObject(DocumentType documentType)
		{
			// A request type and its base document share one permission object, e.g.
			// DeliveryOrderRequest and DeliveryOrder both give AccessDeliveryOrderDocument. Task
			// types and Receipt are not listed, so they reach the default and throw even though
			// GetDocName accepts them.
			switch (documentType)
			{
				case DocumentType.DeliveryOrderRequest:
				case DocumentType.DeliveryOrder:
					return QuaneRen.MP2003.Globals.UserPermission.PermissionObject.AccessDeliveryOrderDocument;

				case DocumentType.DiscardingCertificate:
					return QuaneRen.MP2003.Globals.UserPermission.PermissionObject.AccessDiscardingCertificate;

				case DocumentType.InventoryRequest:
				case DocumentType.Inventory:
					return QuaneRen.MP2003.Globals.UserPermission.PermissionObject.AccessInventoryDocument;

				case DocumentType.Invoice:
					return QuaneRen.MP2003.Globals.UserPermission.PermissionObject.AccessInvoiceDocument;

				case DocumentType.Expenditure:
					return QuaneRen.MP2003.Globals.UserPermission.PermissionObject.AccessExpenditureDocument;

				// Both bill kinds share AccessBillDocument, though IsRequestDocument counts only
				// BillPaid as a request, so the two differ elsewhere but not in access rights.
				case DocumentType.BillPaid:
				case DocumentType.BillToPay:
					return QuaneRen.MP2003.Globals.UserPermission.PermissionObject.AccessBillDocument;

				case DocumentType.TaxBill:
					return QuaneRen.MP2003.Globals.UserPermission.PermissionObject.AccessTaxBillDocument;

				case DocumentType.CashInOrder:
					return QuaneRen.MP2003.Globals.UserPermission.PermissionObject.AccessCashInOrderDocument;

				case DocumentType.CashOutOrder:
					return QuaneRen.MP2003.Globals.UserPermission.PermissionObject.AccessCashOutOrderDocument;

				case DocumentType.Relocation:
				case DocumentType.RelocationRequest:
					return QuaneRen.MP2003.Globals.UserPermission.PermissionObject.AccessRelocationDocument;

				case DocumentType.ExpenditureRefund:
				case DocumentType.ExpenditureRefundRequest:
					return QuaneRen.MP2003.Globals.UserPermission.PermissionObject.AccessExpenditureRefundDocument;

				default:
					// The message is the localized UnknownDocType template with the enum's
					// ToString() inserted, so an undefined numeric value shows as its number.
					throw new MPException(String.Format(CultureStrings.UnknownDocType, documentType.ToString()));
			}
		}

		/// <summary>
		/// ID документа, указывающее на то,
		/// что он не является корректным
		/// </summary>
		public readonly static int UnknownID = -1;

		#region Имена
		/// <summary>
		/// Возвращает имя типа количества.
		/// </summary>
		/// <param name="quantityType">Тип количества.</param>
		/// <returns>Имя типа количества.</returns>
		public static string GetName(QuaneRen.Globals.Units.Quantity.QuantityTypes quantityType)
		{
			// Unlisted values leave the switch without a default and reach the throw below, which
			// has the same effect as a default branch.
			switch (quantityType)
			{
				case QuantityTypes.NoWeight:
					return CultureStrings.QuantityTypeNoWeight;
				case QuantityTypes.PartialWeight:
					return CultureStrings.QuantityTypePartial;
				case QuantityTypes.Weight:
					return CultureStrings.QuantityTypeWeight;
			}

			throw new QuaneRen.MP2003.Globals.MPException(
				string.Format(CultureStrings.UnknownQuantityType, quantityType.ToString()));
		}

		/// <summary>
		/// Возвращает название типа дробности.
		/// </summary>
		/// <param name="partialType">Тип дробности.</param>
		/// <returns>Назвение типа дробности.</returns>
		public static string GetName(QuaneRen.Globals.Units.Quantity.PartialTypes partialType)
		{
			// Exactly four partial types are named; any other value, including an undefined
			// numeric cast, falls through to the MPException below.
			switch (partialType)
			{
				case PartialTypes.HalfKg:
					return CultureStrings.PartialTypeHalf;
				case PartialTypes.OneKg:
					return CultureStrings.PartialTypeOne;
				case PartialTypes.QuarterKg:
					return CultureStrings.PartialTypeQuarter;
				case PartialTypes.TenKg:
					return CultureStrings.PartialTypeTen;
			}

			throw new QuaneRen.MP2003.Globals.MPException(
				string.Format(CultureStrings.UnknownPartialType, partialType.ToString()));
		}

		/// <summary>
		/// Возвращает имя режима работы с денежным документом.
		/// </summary>
		/// <param name="paymentModeType">Режим работы с денежным документом.</param>
		/// <returns>Имя режима работы с денежным документом.</returns>
		public static string GetName(PaymentModeType paymentModeType)
		{
			// Correction, Payment and Refund each get their own localized label; any other value
			// falls through to the throw after the switch.
			switch (paymentModeType)
			{
				case PaymentModeType.Correction:
					return CultureStrings.CorrectionPaymentModeType;
				case PaymentModeType.Payment:
					return CultureStrings.PaymentPaymentModeType;
				case PaymentModeType.Refund:
					return CultureStrings.RefundPaymentModeType;
			}

			throw new QuaneRen.MP2003.Globals.MPException(
				string.Format(CultureStrings.UnknownPaymentModeType, paymentModeType.ToString()));
		}

		/// <summary>
		/// Возвращает имя документа
		/// </summary>
		/// <param name="documentType">тип документа</param>
		/// <returns>Имя документа соответствующего типа</returns>
		public static string GetDocName(DocumentType documentType)
		{
			// The widest DocumentType lookup here: its 23 cases include every DocumentType named
			// in the file's other switches, so the name lookup used inside GetTaskDocType's error
			// branch succeeds for any type those switches know.
			switch (documentType)
			{
				case DocumentType.Inventory:
					return CultureStrings.DocNameInventory;

				case DocumentType.InventoryRequest:
					return CultureStrings.DocNameInventoryRequest;

				case DocumentType.InventoryTask:
					return CultureStrings.DocNameInventoryTask;

				case DocumentType.Invoice:
					return CultureStrings.DocNameInvoice;

				case DocumentType.InvoiceTask:
					return CultureStrings.DocNameInvoiceTask;

				case DocumentType.DeliveryOrder:
					return CultureStrings.DocNameDeliveryOrder;

				case DocumentType.DeliveryOrderRequest:
					return CultureStrings.DocNameDeliveryOrderRequest;

				case DocumentType.DiscardingCertificate:
					return CultureStrings.DocNameDiscardingCertificate;

				case DocumentType.BillPaid:
					return CultureStrings.DocNameBillPaid;

				case DocumentType.BillToPay:
					return CultureStrings.DocNameBillToPay;

				case DocumentType.BillToPayTask:
					return CultureStrings.DocNameBillToPayTask;

				case DocumentType.Expenditure:
					return CultureStrings.DocNameExpenditure;

				case DocumentType.ExpenditureTask:
					return CultureStrings.DocNameExpenditureTask;

				case DocumentType.TaxBill:
					return CultureStrings.DocNameTaxBill;

				case DocumentType.Receipt:
					return CultureStrings.DocNameReceipt;

				case DocumentType.CashInOrder:
					return CultureStrings.DocNameCashInOrder;

				case DocumentType.CashOutOrder:
					return CultureStrings.DocNameCashOutOrder;

				case DocumentType.Relocation:
					return CultureStrings.DocNameRelocation;

				case DocumentType.RelocationRequest:
					return CultureStrings.DocNameRelocationRequest;

				case DocumentType.RelocationTask:
					return CultureStrings.DocNameRelocationTask;

				case DocumentType.ExpenditureRefund:
					return CultureStrings.DocNameExpenditureRefund;

				case DocumentType.ExpenditureRefundRequest:
					return CultureStrings.DocNameExpenditureRefundRequest;

				case DocumentType.ExpenditureRefundTask:
					return CultureStrings.DocNameExpenditureRefundTask;
				
				default:
					throw new MPException(String.Format(CultureStrings.UnknownDocType, documentType.ToString()));
			}
		}

		/// <summary>
		///возвращает имя формы печати для ComposCard или ProdCard.
		/// </summary>
		/// <param name="printType">Тип формы печати.</param>
		/// <returns>Имя формы печати.</returns>
		public static string GetComposCardPrintFormName(ComposCardPrintType printType)
		{
			// Unlike the name lookups above, an unknown print type raises DocumentException, and
			// the enum value itself, not its ToString() result, is passed to string.Format.
			switch (printType)
			{
				case ComposCardPrintType.ComposCard:
					return CultureStrings.ComposCardPrintFormName;
				case ComposCardPrintType.ProdCard:
					return CultureStrings.ProdCardPrintFormName;
				default:
					throw new QuaneRen.MP2003.Globals.DocumentException(
						 string.Format(CultureStrings.UnknownComposCardPrintType, printType));
			}
		}

		#endregion

		#region Префиксы для отчетов
		/// <summary>
		/// Возвращает префикс для отчета по документу
		/// </summary>
		/// <param name="documentType">Тип документа</param>
		/// <returns>Префикс для отчета по документу имеющего тип documentType</returns>
		public static string GetDocPrefix(DocumentType documentType)
		{
			// Cash-in and cash-out orders have names and permission objects but no case here, so
			// asking for their report prefix throws.
			switch (documentType)
			{

				case DocumentType.Inventory:
					return CultureStrings.DocPrefixInventory;

				case DocumentType.InventoryRequest:
					return CultureStrings.DocPrefixInventoryRequest;

				case DocumentType.InventoryTask:
					return CultureStrings.DocPrefixInventoryTask;

				case DocumentType.Invoice:
					return CultureStrings.DocPrefixInvoice;

				case DocumentType.InvoiceTask:
					return CultureStrings.DocPrefixInvoiceTask;

				case DocumentType.DeliveryOrder:
					return CultureStrings.DocPrefixDeliveryOrder;

				case DocumentType.DeliveryOrderRequest:
					return CultureStrings.DocPrefixDeliveryOrderRequest;

				case DocumentType.DiscardingCertificate:
					return CultureStrings.DocPrefixDiscardingCertificate;

				case DocumentType.BillPaid:
				// Paid and to-pay bills share one prefix, DocPrefixBill, while BillToPayTask keeps
				// a separate one below.
				case DocumentType.BillToPay:
					return CultureStrings.DocPrefixBill;

				case DocumentType.Expenditure:
					return CultureStrings.DocPrefixExpenditure;

				case DocumentType.TaxBill:
					return CultureStrings.DocPrefixTaxBill;

				case DocumentType.BillToPayTask:
					return CultureStrings.DocPrefixBillToPayTask;

				case DocumentType.ExpenditureTask:
					return CultureStrings.DocPrefixExpenditureTask;

				case DocumentType.Receipt:
					return CultureStrings.DocPrefixReceipt;

				case DocumentType.Relocation:
					return CultureStrings.DocPrefixRelocation;
				
				case DocumentType.RelocationRequest:
					return CultureStrings.DocPrefixRelocationRequest;
					
				case DocumentType.RelocationTask:
					return CultureStrings.DocPrefixRelocationTask;

				case DocumentType.ExpenditureRefund:
					return CultureStrings.DocPrefixExpenditureRefund;
				
				case DocumentType.ExpenditureRefundRequest:
					return CultureStrings.DocPrefixExpenditureRefundRequest;
				
				case DocumentType.ExpenditureRefundTask:
					return CultureStrings.DocPrefixExpenditureRefundTask;

				default:
					throw new MPException(String.Format(CultureStrings.UnknownDocType, documentType.ToString()));
			}

		}
		#endregion

		#region Информация о документе

		/// <summary>
		/// Возвращает тип задания соответствующий типу документа
		/// </summary>
		/// <param name="documentType">Тип документа</param>
		/// <returns>Тип задания соответствующий типу документа</returns>
		public static DocumentType GetTaskDocType(DocumentType documentType)
		{
			// Maps a working document to the task type it is created from; e.g. Relocation gives
			// RelocationTask. InventoryRequest is the only request type that maps (to
			// InventoryTask); the other request types, BillPaid and task types themselves throw.
			switch (documentType)
			{

				case DocumentType.Invoice:
					return DocumentType.InvoiceTask;

				case DocumentType.InventoryRequest:
				case DocumentType.Inventory:
					return DocumentType.InventoryTask;

				case DocumentType.Expenditure:
					return DocumentType.ExpenditureTask;

				case DocumentType.ExpenditureRefund:
					return DocumentType.ExpenditureRefundTask;

				case DocumentType.BillToPay:
					return DocumentType.BillToPayTask;

				case DocumentType.Relocation:
					return DocumentType.RelocationTask;
				
				default:
					// The message names the document through GetDocName, so a type GetDocName does
					// not list throws MPException from that call instead of this
					// DocumentException.
					throw new DocumentException(
						String.Format(CultureStrings.TaskDocTypeNotFound,
						GetDocName(documentType))
						);
			}
		}

		/// <summary>
		/// Возвращает тру - если документ является заданием
		/// </summary>
		/// <param name="documentType">Тип документа</param>
		/// <returns>Тру - если документ является заданием</returns>
		public static bool IsTaskDocument(DocumentType documentType)
		{
			// The six types returning true are exactly the six results GetTaskDocType can produce,
			// so IsTaskDocument(GetTaskDocType(x)) is true whenever that lookup does not throw.
			switch (documentType)
			{
				case DocumentType.InventoryTask:
				case DocumentType.InvoiceTask:
				case DocumentType.ExpenditureTask:
				case DocumentType.BillToPayTask:
				case DocumentType.RelocationTask:
				case DocumentType.ExpenditureRefundTask:
					return true;
				
				default:
					return false;
			}
		}

		/// <summary>
		/// Возвращает true - если документ является требованием
		/// </summary>
		/// <param name="documentType">Тип документа</param>
		/// <returns>True - если документ является требованием</returns>
		public static bool IsRequestDocument(DocumentType documentType)
		{
			// BillPaid counts as a request here although its name has no Request suffix; any type
			// not listed, including unknown values, gives false instead of an exception.
			switch (documentType)
			{
				case DocumentType.DeliveryOrderRequest:
				case DocumentType.InventoryRequest:
				case DocumentType.BillPaid:
				case DocumentType.RelocationRequest:
				case DocumentType.ExpenditureRefundRequest:
					return true;

				default:
					return false;
			}
		}
		#endregion

	}

}
