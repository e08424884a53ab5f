using System.Collections.Generic;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	public partial class Receipt
	{
		/// <summary>
		/// Загружает строки сохранённого чека (продажи SALES с его ключом: зона, касса, смена, номер чека) как
		/// строки исходного чека для возврата или счёта; строка заголовка чека даёт фискальный номер и время,
		/// строки оплат - оплаты исходного чека. Чек открывается: возврат по нему оплачивается; позиции к возврату не выбраны.
		/// </summary>
		public void LoadOfflineData(OfflineReceiptDataSet offlineDataSet, RefundReceiptReason reason, int slotNumber)
		{
			// открытие чека очищает его оплаты и причину возврата: сначала открыть, потом загрузить
			Open();
			this.refundReceiptReason = reason;
			this.receiptSlot = slotNumber;
			offlineReceiptItems.Clear();
			offlinePayments.Clear();
			foreach (OfflineReceiptDataSet.SALESRow row in offlineDataSet.SALES)
			{
				if (row.SAREAID != reason.SareaId || row.SYSTEMID != reason.SystemId ||
					row.SESSID != reason.SessId || row.SRECNUM != reason.SRecNum)
					continue;
				if (row.SALESTAG == SyncConst.Sales.SalesTagIdPayment)
				{
					PaymentData payment = new PaymentData(new Money(row.IsSALESSUMNull() ? 0m : row.SALESSUM), (CashDeskPaymentType)row.SALESTYPE,
						null, PaymentAction.Payment, ReceiptType.Payment, null, null);
					// документ оплаты (счёт клиента) - его Guid в SALESEXT: возврат оплаты ссылается на него
					OfflineReceiptDataSet.SALESEXTRow paymentDocument = offlineDataSet.SALESEXT.FindBySALESNUMSESSIDSALESEXTKEYSYSTEMIDSAREAID(
						row.SALESNUM, row.SESSID, (int)SalesExtConst.PaymentDocumentId, row.SYSTEMID, row.SAREAID);
					if (paymentDocument != null)
						payment.CardPaymentParameters = new PaymentParameters(payment.Summa, "", "", row.IsSALESBARCNull() ? "" : row.SALESBARC, "",
							TransactionType.Sale) { TransactionInfo = paymentDocument.SALESEXTVALUE };
					offlinePayments.Add(payment);
					continue;
				}
				if (row.SALESTAG != SyncConst.Sales.SalesTagIdGood)
				{
					if (!row.IsFRECNUMNull()) reason.FRecNum = row.FRECNUM;
					if (!row.IsSALESTIMENull()) reason.SalesTime = row.SALESTIME;
					continue;
				}
				OfflineReceiptItem item = new OfflineReceiptItem();
				item.SalesNum = row.SALESNUM;
				item.SRecNum = row.SRECNUM;
				item.SessId = row.SESSID;
				item.SystemId = row.SYSTEMID;
				item.SAreaId = row.SAREAID;
				item.SystemType = receiptSystemType;
				item.FRecNum = row.IsFRECNUMNull() ? "" : row.FRECNUM;
				item.ArticleCode = row.IsSALESCODENull() ? 0 : row.SALESCODE;
				item.PackName = row.IsPACKNAMENull() ? "" : row.PACKNAME;
				item.ArticleName = item.PackName;
				item.ShortArticleName = item.PackName;
				item.BarCode = row.IsSALESBARCNull() ? "" : row.SALESBARC;
				item.Price = new Money(row.IsSALESPRICENull() ? 0m : row.SALESPRICE);
				item.Count = new Quantity(row.IsSALESCOUNTNull() ? 0 : row.SALESCOUNT);
				item.SelectedCount = new Quantity(0, item.Count.Type, item.Count.PartialType);
				item.TotalDiscountSum = new Money(row.IsSALESDISCNull() ? 0m : row.SALESDISC);
				item.IsPrintedPrimary = true;
				item.SalesExtData = new Dictionary<SalesExtKeys, string>();
				offlineReceiptItems.Add(item);
			}
		}
	}
}
