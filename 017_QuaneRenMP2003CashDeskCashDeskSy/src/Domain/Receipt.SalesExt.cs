/*
 * Fills one TR_SALES row for a receipt header, a receipt position or a payment, then attaches
 * key/value extension entries to it through AddNewSalesExt. SetHeaderData sets the common columns:
 * it numbers the row from the caller's counter, chooses the price level and the reason id, and
 * then calls SetSalesExt. SetSalesExt writes the entries shared by every kind of row and then the
 * entries for the kind named by the ReceiptTag. Many entries depend on flags in the current cash
 * profile. Culture-formatted rates and sums are rewritten with "." as the decimal separator.
 */
using System;
using System.Drawing.Printing;

using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.Entities;
using CashProfile = QuaneRen.MP2003.CashDesk.Globals.CashProfile;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Devices.ExtReceiptSystem;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Devices;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Чек.
	/// </summary>
	public partial class Receipt : IReceiptPrint, IPayment
	{
		#region Методы

		/// <summary>
		/// Задача расширенных данных чека для записи в соответствующую таблицу БД.
		/// </summary>
		/// <param name="salesType">Тип записей для записи.</param>
		/// <param name="sales">Запись данных из TR_SALES.</param>
		/// <param name="cashierId">ИД текущего продавца-кассира.</param>
		/// <param name="receiptItem">Позиция чека.</param>
		/// <param name="payment">Строка данных об оплате.</param>
		/// <param name="offlineReceiptItem">Офлайн позиция в чеке.</param>
		/// <param name="childPaymentParam">Дочерний объект с параметрами для записи в БД доп. инфы (если применимо).</param>
		protected virtual void SetSalesExt(ReceiptTag salesType, ReceiptDataSet.SALESRow sales, int cashierId, ReceiptItem receiptItem, PaymentData payment, OfflineReceiptItem offlineReceiptItem, PaymentParameters childPaymentParam)
		{
			// Session data supplies the work day id, which is added to every kind of row.
			SessionInfo sessionInfo = domainCommon.SessionInfo;

			AddNewSalesExt(SalesExtKeys.WorkDayId, sessionInfo.WorkDayId.ToString("0"), sales);

			AddNewSalesExt(SalesExtKeys.CashierId, cashierId.ToString("0"), sales);

			// Reads SALESTIME from the row, so the column has to be set before this runs;
			// SetHeaderData sets it before calling here.
			AddNewSalesExt(SalesExtKeys.PreviousSaleZReportSalesTime, sales.SALESTIME, sales);

			// Both the profile flag and a non-empty Z-report number are required; if either is
			// missing, no entry is written.
			if (CurrentCashProfile.Parameters[CashPvg.IS_PRINT_ZREPORT_NUMBER] && !string.IsNullOrEmpty(ZReportNumber))
			{
				/* номер последнего Z-отчёта */
				AddNewSalesExt(SalesExtKeys.LastZReportNumber, ZReportNumber, sales);
			}

			// Any tag other than the three handled below receives only the common entries written
			// above.
			switch (salesType)
			{
				case ReceiptTag.Header:

					/* дополнительные данные чека */
					foreach (SalesExtKeys extData in SalesExtData.Keys)
					{
						// Receipt-level entries collected in SalesExtData are copied first, before
						// the fixed header entries below.
						AddNewSalesExt(extData, SalesExtData[extData], sales);
					}

					if (this.isCancel)
					{
						// The cancelling cashier id uses the default ToString, while the other ids
						// here use the "0" format.
						AddNewSalesExt(SalesExtKeys.EraserCashierId, this.cancelCashierId.ToString(), sales);
					}

					/* доп. дисконтная система */
					if (!string.IsNullOrEmpty(this.extDiscountId))
					{
						AddNewSalesExt(SalesExtKeys.ExtDiscountId, this.extDiscountId, sales);
					}

					/* ид транзакции в доп. дисконтной системе */
					if (!string.IsNullOrEmpty(this.extDiscountTransId))
					{
						AddNewSalesExt(SalesExtKeys.ExtDiscountTransId, this.extDiscountTransId, sales);
					}

					/* код продолжаемой продажи */
					if (!string.IsNullOrEmpty(this.postponedBarcode))
					{
						AddNewSalesExt(SalesExtKeys.PostponedBarcode, this.postponedBarcode, sales);
					}

					/* продавец-кассир из исходной продажи (только для постоплатного завершения) */
					if (this.ReceiptEnvironment.ContainsKey(CashDeskDomainService.GetUniqueInstance().PostEndReceiptOriginalInfoKey))
					{
						// The environment value is cast to PostponedReceipt; a null value passes a
						// null cashier name, and a value of another type throws
						// InvalidCastException.
						AddNewSalesExt(SalesExtKeys.OriginalReceiptCashierName, ((CashDeskDomainService.PostponedReceipt)ReceiptEnvironment[CashDeskDomainService.GetUniqueInstance().PostEndReceiptOriginalInfoKey])?.CashierName, sales);
					}

					/* фискальный идентификатор (только для Касса-А) */
					if (!string.IsNullOrEmpty(FiscalUid) && !this.isCancel)
					{
						// The fiscal uid is written only for receipts that are not cancelled.
						AddNewSalesExt(SalesExtKeys.NOSFiscalUid, this.FiscalUid, sales);
					}

					/* авансовый чек/возврат авансового чека */
					if (IsAvans)
					{
						AddNewSalesExt(SalesExtKeys.IsAvansCheck, "1", sales);
					}

					/* имя клиента дисконта */
					if (this.CurrentCashProfile.Parameters[CashPvg.IS_PRINT_PPC])
					{
						// Checked only when the IS_PRINT_PPC flag is on; a null name is skipped,
						// but an empty name is still written.
						if (ReceiptDiscount?.Client?.ClientName != null)
						{
							AddNewSalesExt(SalesExtKeys.ReceiptDiscountClientName, ReceiptDiscount.Client.ClientName, sales);
						}
					}

					/* ид группы клиентов */
					if (CurrentCashProfile.Parameters[CashPvg.IS_SAVE_CLIENTGROUP_INFO] &&
						ReceiptDiscount?.Client?.ClientGroupId != null)
					{
						// The null-conditional chain makes the test fail when ReceiptDiscount or
						// its Client is null, so the dereference here cannot hit a null.
						AddNewSalesExt(SalesExtKeys.ReceiptDiscountClientGroupId,
									   this.ReceiptDiscount.Client.ClientGroupId.ToString("0"), sales);
					}

					/* бонус на чек */
					if (ReceiptBonusActive && ReceiptDiscount != null)
					{
						// Requires both an active receipt bonus and a discount object to read
						// BonusId from.
						AddNewSalesExt(SalesExtKeys.BonusId, ReceiptDiscount.BonusId.ToString(), sales);
					}

					/* внешние чековые системы */
					var ersys = CashDeskDomainService.GetUniqueInstance()?.ExtReceiptSystems;

					// When the service instance or its system list is null, no external receipt
					// entries are written.
					if (ersys != null)
					{
						foreach (IExtReceiptSystem ers in ersys)
						{
							if (this.ReceiptEnvironment.ContainsKey(ers.SystemGuid))
							{
								// Writes one entry per external system found in the environment,
								// as "guid:receiptId"; for a system G with receipt id 15 the value
								// is "G:15", and a null receipt id gives "G:".
								AddNewSalesExt(SalesExtKeys.ExtReceiptSystemGuidInreceiptInfo, String.Format("{0}:{1}", ers.SystemGuid, ((ExtReceiptInfo)this.ReceiptEnvironment[ers.SystemGuid])?.ReceiptId), sales);
							}
						}
					}

					if (CurrentCashProfile.Parameters[CashPvg.IS_ALL_CURRENCIES_EXCHANGE_RATE])
					{
						// Builds "id:rate" pairs joined by ";"; an empty currency list still
						// writes an entry with an empty value.
						string acer = string.Empty;

						foreach (CashProfile.CurrencyInfo ci in this.domainCommon.AllCurrencies)
						{
							if (!string.IsNullOrEmpty(acer))
							{
								acer = String.Concat(acer, ";");
							}

							// "0.0000##" gives four to six decimals; under a comma culture, rate
							// 27.5 for currency 3 becomes "27,5000" and then "3:27.5000".
							acer = String.Concat(acer, String.Format("{0}:{1}", ci.Id, ci.Rate.ToString("0.0000##").Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".")));
						}

						AddNewSalesExt(SalesExtKeys.AllCurrencyRates, acer, sales);
					}
					break;

				case ReceiptTag.Positions:

					/* позиция чека */
					if (receiptItem != null)
					{
						// Position-level entries from the item's own SalesExtData come before the
						// fixed position entries.
						foreach (SalesExtKeys extData in receiptItem.SalesExtData.Keys)
						{
							AddNewSalesExt(extData, receiptItem.SalesExtData[extData], sales);
						}

						/* ид товара/услуги/нетовара */
						AddNewSalesExt(SalesExtKeys.GoodsId, receiptItem.ArticleId.ToString("0"), sales);

						/* краткое название позиции чека */
						if (CurrentCashProfile.Parameters[CashPvg.IS_PRINT_ON_CHECK_SHORTGOODSNAME])
						{
							// The short name is written only when the profile prints short names
							// on the receipt.
							AddNewSalesExt(SalesExtKeys.ShortArticleName, receiptItem.ShortArticleName, sales);
						}

						// gtin
						if (!string.IsNullOrEmpty(receiptItem.Gtin))
						{
							AddNewSalesExt(SalesExtKeys.Gtin, receiptItem.Gtin, sales);
						}

						// localCode
						if (!string.IsNullOrEmpty(receiptItem.LocalCode))
						{
							AddNewSalesExt(SalesExtKeys.LocalCode, receiptItem.LocalCode, sales);
						}

						/* наименование упаковки товара */
						if (CurrentCashProfile.Parameters[CashPvg.IS_PRINT_CURPACK_ON_CHECK])
						{
							// Stores the name of the item's current package and is gated by the
							// same kind of print flag.
							AddNewSalesExt(SalesExtKeys.PackName, receiptItem.CurrentPackage.PackName, sales);
						}

						/* ид учётной группы */
						if (receiptItem.DepartmentId > 0)
						{
							// Only positive department ids are stored; zero or a negative id means
							// no entry.
							AddNewSalesExt(SalesExtKeys.DepartmentId, receiptItem.DepartmentId.ToString("0"), sales);
						}

						if (receiptItem.IsArtPayment)
						{
							AddNewSalesExt(SalesExtKeys.IsArtPayment, "1", sales);
						}
						if (receiptItem.IsService)
						{
							AddNewSalesExt(SalesExtKeys.IsService, "1", sales);
						}

						/* авансовая позиция */
						if (receiptItem.IsAvansItem)
						{
							AddNewSalesExt(SalesExtKeys.IsAvansGoodsInfo, "1", sales);
						}

						if (receiptItem.IsNoRefundReceiptItem)
						{
							AddNewSalesExt(SalesExtKeys.IsNoRefundReceiptItem, "1", sales);
						}

						// A ticket barcode is stored only after the ticket has been printed.
						if (receiptItem.IsTicket)
						{
							if (receiptItem.TicketPrinted)
							{
								/* штрих-код билета */
								AddNewSalesExt(SalesExtKeys.TicketBarcode, receiptItem.TicketBarcode, sales);
							}
						}

						// The serial number is written whenever the item requires one, even if the
						// value is empty.
						if (receiptItem.NeedSerialNumberEnter)
						{
							/* серийный номер */
							AddNewSalesExt(SalesExtKeys.SerialNumber, receiptItem.SerialNumber, sales);
						}

						// The null-conditional check skips items without an online transaction
						// result.
						if (!String.IsNullOrEmpty(receiptItem.OnlineArticleTransactionResult?.TransactionId))
						{
							AddNewSalesExt(SalesExtKeys.OnlineTransactionId, receiptItem.OnlineArticleTransactionResult.TransactionId, sales);
						}

						if (!String.IsNullOrEmpty(receiptItem.OnlineArticleTransactionResult?.ServiceId))
						{
							AddNewSalesExt(SalesExtKeys.OnlineServiceId, receiptItem.OnlineArticleTransactionResult.ServiceId, sales);
						}

						/* номер партии */
						if (receiptItem.NeedPartyNumberEnter)
						{
							AddNewSalesExt(SalesExtKeys.PartyNumber, receiptItem.PartyNumber, sales);
						}

						/* номер гарантийного талона */
						if (receiptItem.NeedPrintWarranty)
						{
							AddNewSalesExt(SalesExtKeys.WarrantyNumber, receiptItem.WarrantyNumber, sales);
						}

						/* УКЗ */
						if (receiptItem.NeedUkzEnter || receiptItem.NeedSiOrUkzEnter)
						{
							// An item that needs either code (NeedSiOrUkzEnter) gets both the UKZ
							// and the SI branch; cancelled positions store neither.
							if (!receiptItem.IsCancel)
							{
								AddNewSalesExt(SalesExtKeys.Ukz, receiptItem.Ukz, sales);
							}
						}

						/* SI-code */
						if (receiptItem.NeedSiEnter || receiptItem.NeedSiOrUkzEnter)
						{
							if (!receiptItem.IsCancel)
							{
								AddNewSalesExt(SalesExtKeys.Si, receiptItem.Si, sales);
							}
						}

						/* Ид кассира, отменившего позицию */
						if (receiptItem.IsCancel)
						{
							// A cancelled position records who cancelled it, using the "0" format.
							AddNewSalesExt(SalesExtKeys.EraserCashierId, receiptItem.CancelCashierId.ToString("0"), sales);
						}

						if (receiptItem.OnlineArticleMarkup.HasValue)
						{
							// The markup is written only when it has a value, using the type's own
							// "S" format.
							AddNewSalesExt(SalesExtKeys.AddMarkup, receiptItem.OnlineArticleMarkup.Value.ToString("S"), sales);
						}

						/* КупонОН в рамках онлайн-репрайс-предложения */
						if (!string.IsNullOrEmpty(receiptItem.DiscOfferOnlineCupon))
						{
							AddNewSalesExt(SalesExtKeys.DiscountOfferOnlineCupon, receiptItem.DiscOfferOnlineCupon, sales);
						}

						/* КупонОН в рамках онлайн-репрайс-позиции */
						if (!string.IsNullOrEmpty(receiptItem.DiscOnlineCupon))
						{
							AddNewSalesExt(SalesExtKeys.DiscountOnlineCupon, receiptItem.DiscOnlineCupon, sales);
						}

						/* (ОП) КупонОН в рамках онлайн-репрайс-предложения */
						if (!string.IsNullOrEmpty(receiptItem.BonusOnlineCupon))
						{
							AddNewSalesExt(SalesExtKeys.BonusOnlineCupon, receiptItem.BonusOnlineCupon, sales);
						}

						/* (ОП) КупонОН в рамках онлайн-репрайс-предложения */
						if (!string.IsNullOrEmpty(receiptItem.BonusOfferOnlineCupon))
						{
							AddNewSalesExt(SalesExtKeys.BonusOfferOnlineCupon, receiptItem.BonusOfferOnlineCupon, sales);
						}

						/* (ОП) КупонОН в рамках онлайн-репрайс-предложения */
						if (!string.IsNullOrEmpty(receiptItem.SalesOfferOnlineCupon))
						{
							AddNewSalesExt(SalesExtKeys.SalesOfferOnlineCupon, receiptItem.SalesOfferOnlineCupon, sales);
						}

						// The loop stops at the first match, so the primary-print flag is written
						// at most once per position.
						if (IsPrintPrimary)
						{
							foreach (var checkItem in ReceiptItemsForPrimary)
							{
								if (checkItem == receiptItem)
								{
									/* отправляется в основной чек */
									AddNewSalesExt(SalesExtKeys.IsPrintForPrimary, "1", sales);

									break;
								}
							}
						}

						// Same search against the secondary list; a position can carry both the
						// primary and the secondary flag.
						if (IsPrintSecondary)
						{
							foreach (var checkItem in ReceiptItemsForSecondary)
							{
								if (checkItem == receiptItem)
								{
									/* отправляется в дубликат чека */
									AddNewSalesExt(SalesExtKeys.IsPrintForSecondary, "1", sales);

									break;
								}
							}
						}

						/* Бонус НОС для позиции */
						if (receiptItem.BonusId > 0)
						{
							// Only positive bonus ids are stored for a position.
							AddNewSalesExt(SalesExtKeys.BonusId, receiptItem.BonusId.ToString(), sales);
						}

						/* оригинальная цена на продаваемый ТПУ */
						if (this.CurrentCashProfile.Parameters[CashPvg.IS_SAVE_FULL_PRICE])
						{
							// The full price uses the receipt's PriceLevelId, not the item's
							// PriceLevelId that SetHeaderData puts into PRCLEVELID.
							AddNewSalesExt(SalesExtKeys.FullPrice, receiptItem.CurrentPackage.GetPrice(this.PriceLevelId).ToString("S"), sales);
						}
					}

					// The offline item is handled separately from receiptItem; if both are given,
					// both sets of entries go into the same row.
					if (offlineReceiptItem != null)
					{
						foreach (SalesExtKeys extData in offlineReceiptItem.SalesExtData.Keys)
						{
							AddNewSalesExt(extData, offlineReceiptItem.SalesExtData[extData], sales);
						}

						/* ид товара/услуги/нетовара */
						if (offlineReceiptItem.ArticleId.HasValue)
						{
							// ArticleId is nullable here; with no value, no goods id entry is
							// written.
							AddNewSalesExt(SalesExtKeys.GoodsId, offlineReceiptItem.ArticleId.Value.ToString("0"), sales);
						}

						/* краткое название позиции чека */
						if (CurrentCashProfile.Parameters[CashPvg.IS_PRINT_ON_CHECK_SHORTGOODSNAME])
						{
							// The offline item's full ArticleName goes under the short-name key.
							AddNewSalesExt(SalesExtKeys.ShortArticleName, offlineReceiptItem.ArticleName, sales);
						}

						// gtin
						if (!string.IsNullOrEmpty(offlineReceiptItem.Gtin))
						{
							AddNewSalesExt(SalesExtKeys.Gtin, offlineReceiptItem.Gtin, sales);
						}

						// localCode
						if (!string.IsNullOrEmpty(offlineReceiptItem.LocalCode))
						{
							AddNewSalesExt(SalesExtKeys.LocalCode, offlineReceiptItem.LocalCode, sales);
						}

						/* наименование упаковки товара */
						if (CurrentCashProfile.Parameters[CashPvg.IS_PRINT_CURPACK_ON_CHECK])
						{
							AddNewSalesExt(SalesExtKeys.PackName, offlineReceiptItem.PackName, sales);
						}

						/* ид учётной группы */
						if (offlineReceiptItem.DepartmentId > 0)
						{
							AddNewSalesExt(SalesExtKeys.DepartmentId, offlineReceiptItem.DepartmentId.ToString("0"), sales);
						}

						if (offlineReceiptItem.IsArtPayment)
						{
							AddNewSalesExt(SalesExtKeys.IsArtPayment, "1", sales);
						}
						if (offlineReceiptItem.IsService)
						{
							AddNewSalesExt(SalesExtKeys.IsService, "1", sales);
						}

						/* авансовая позиция */
						if (offlineReceiptItem.IsAvansItem)
						{
							AddNewSalesExt(SalesExtKeys.IsAvansGoodsInfo, "1", sales);
						}

						/* УКЗ */
						if (offlineReceiptItem.IsNeedUkz || offlineReceiptItem.IsNeedSiOrUkz)
						{
							// Unlike online positions, offline UKZ and SI are written without any
							// cancellation check.
							AddNewSalesExt(SalesExtKeys.Ukz, offlineReceiptItem.Ukz, sales);
						}

						/* SI-code */
						if (offlineReceiptItem.IsNeedSi || offlineReceiptItem.IsNeedSiOrUkz)
						{
							AddNewSalesExt(SalesExtKeys.Si, offlineReceiptItem.Si, sales);
						}

						/* цена до матобработки */
						if (offlineReceiptItem.BasePrice.HasValue)
						{
							// The base price, before price processing, is stored under the
							// FullPrice key.
							AddNewSalesExt(SalesExtKeys.FullPrice, offlineReceiptItem.BasePrice.Value.ToString("S"), sales);
						}
					}
					break;

				// This branch dereferences payment, so payment rows must be given a non-null
				// PaymentData.
				case ReceiptTag.Payments:

					/* доп. информация об оплате по карте (транзакция в ПЦ, MFO банка, принявшего оплату) */
					if (payment.CardPaymentParameters != null)
					{
						/* данные дочерней оплаты имеют приоритет */
						if (childPaymentParam != null && !string.IsNullOrEmpty(childPaymentParam.TransactionInfo))
						{
							// The child's values take priority field by field: a child with
							// TransactionInfo but an empty MFO gives the child's transaction and
							// the parent payment's MFO.
							AddNewSalesExt(SalesExtKeys.CardPaymentTransactionInfo, childPaymentParam.TransactionInfo, sales);
						}
						else if (!string.IsNullOrEmpty(payment.CardPaymentParameters.TransactionInfo))
						{
							AddNewSalesExt(SalesExtKeys.CardPaymentTransactionInfo, payment.CardPaymentParameters.TransactionInfo, sales);
						}

						/* данные дочерней оплаты имеют приоритет */
						if (childPaymentParam != null && !string.IsNullOrEmpty(childPaymentParam.MFO))
						{
							AddNewSalesExt(SalesExtKeys.CardPaymentMfo, childPaymentParam.MFO, sales);
						}
						else if (!string.IsNullOrEmpty(payment.CardPaymentParameters.MFO))
						{
							AddNewSalesExt(SalesExtKeys.CardPaymentMfo, payment.CardPaymentParameters.MFO, sales);
						}
					}

					if (payment.IsMultyCurrencyPayment)
					{
						// Each currency adds four fields, "id:rate:sum:change", and the groups are
						// joined with the same ":", so two currencies give eight fields.
						string acper = string.Empty;
						foreach (int curId in payment.UseCurrencies)
						{
							// Each id in UseCurrencies is expected to exist in AllCurrencies,
							// since ci.Rate is read without a check.
							var ci = this.domainCommon.AllCurrencies.Find(obj => obj.Id == curId);
							if (!string.IsNullOrEmpty(acper))
							{
								acper += ":";
							}

							// With a child payment, the sum is Summa.DecimalAmount divided by 100
							// and the change is fixed at "0.00"; for example, 12345 becomes
							// "123.45".
							if (childPaymentParam != null)
							{
								/* количество дочерних пэйментов один, соответствующий одной валюте */
								acper += String.Format("{0}:{1}:{2}:{3}",
								curId,
								ci.Rate.ToString("0.0000").Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."), 
								(childPaymentParam.Summa.DecimalAmount / 100).ToString( "0.00" ).Replace( System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, "." ),
								"0.00" );
							}
							else
							{
								// Without a child payment, the sum and the change for each
								// currency come from the payment itself; rates use exactly four
								// decimals here.
								acper += String.Format("{0}:{1}:{2}:{3}",
								curId,
								ci.Rate.ToString("0.0000").Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."),
								payment.GetCurrencySumma(curId).ToString("0.00").Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."),
								payment.GetCurrencyChangeSumma(curId).ToString("0.00").Replace(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator, "."));
							}
						}

						// Uses the same AllCurrencyRates key as the header entry, but with the
						// four-field layout per currency.
						AddNewSalesExt(SalesExtKeys.AllCurrencyRates, acper, sales);
					}
					break;
			}
		}

		/// <summary>
		/// Задача заголовочных данных.
		/// </summary>
		/// <param name="salesType">Тип записей для сохранения.</param>
		/// <param name="sales">Запись данных из TR_SALES.</param>
		/// <param name="salesNum">Ид записи из TR_SALES.</param>
		/// <param name="cashierId">ИД текущего продавца-кассира.</param>
		/// <param name="receiptItem">Позиция чека.</param>
		/// <param name="payment">Строка данных об оплате.</param>
		/// <param name="offlineReceiptItem">Офлайн позиция чека.</param>
		/// <param name="childPaymentParam">Дочерний объект с данными об оплате в рамках дочернего объекта DOCUMENT
		/// (если применимо)</param>
		private void SetHeaderData(ReceiptTag salesType, ReceiptDataSet.SALESRow sales, ref int salesNum, int cashierId, ReceiptItem receiptItem, PaymentData payment, OfflineReceiptItem offlineReceiptItem, PaymentParameters childPaymentParam)
		{
			SessionInfo sessionInfo = this.domainCommon.SessionInfo;
			CashProfile cashProfile = this.domainCommon.CurrentCashProfile;

			// The price level is taken from the online item, else the offline item, else the
			// receipt.
			int prcLevelId;

			if (receiptItem != null)
			{
				prcLevelId = receiptItem.PriceLevelId;
			}
			else if (offlineReceiptItem != null)
			{
				prcLevelId = offlineReceiptItem.PrcLevelId;
			}
			else
			{
				prcLevelId = this.PriceLevelId;
			}

			// Post-increment: the row takes the current value and the caller's counter advances,
			// so a counter of 5 gives this row 5 and leaves the counter at 6.
			sales.SALESNUM = salesNum++;
			// A cancelled receipt stores "0" instead of its fiscal number.
			sales.FRECNUM = isCancel ? "0" : fiscalNumber;
			sales.SRECNUM = this.SystemNumber;
			sales.SESSID = sessionInfo.SessId;
			sales.SYSTEMID = sessionInfo.SystemId;
			sales.SYSTEMTYPE = (int)this.receiptSystemType;
			// Cancelled receipts take the current time; others take the print time. SetSalesExt
			// reads this value back.
			sales.SALESTIME = Const.DateTimeToString(isCancel ? DateTime.Now : timePrint);
			// CASHIERID comes from the session, while the cashierId argument is written only as an
			// extension entry, so the two can differ.
			sales.CASHIERID = sessionInfo.CashierId;

			/* Ид торговой точки */
			sales.SAREAID = sessionInfo.SareaId; 

			sales.PRCLEVELID = prcLevelId;
			// Maps the receipt type to 1 for a refund, 2 for Nulabel and 0 for any other type.
			sales.SALESREFUND = (short)(this.Type == ReceiptType.Refund ? 1
			                    : this.Type == ReceiptType.Nulabel ? 2
			                    : 0);
			sales.DELFLAG = 0;
			sales.UPDATENUM = 0;
			// The extension count is reset before SetSalesExt adds entries for this row.
			sales.SALESEXTCOUNT = 0;

			// For refunds, the header and positions take the refund reason id, or 0 when none is
			// set; payment rows take the payment's reason.
			if (this.Type == ReceiptType.Refund)
			{
				switch (salesType)
				{
					case ReceiptTag.Header:
					case ReceiptTag.Positions:
						/* причина возврата передаётся в заголовок и позиции чека */
						sales.TXTBINID = this.RefundReason != null ? this.RefundReason.Id : 0;
						break;

					// When the payment has no reason, TXTBINID keeps whatever value the row
					// already held.
					case ReceiptTag.Payments:
						/* causer & reason */
						if (payment.Reason != null)
						{
							sales.TXTBINID = payment.Reason.Id;
						}

						break;
				}
			}

			// Nulabel receipts follow the same pattern as refunds, using NulabelReason.
			if (this.Type == ReceiptType.Nulabel)
			{
				switch (salesType)
				{
					case ReceiptTag.Header:
					case ReceiptTag.Positions:
						/* причина анулирования передаётся в заголовок и позиции чека */
						sales.TXTBINID = this.NulabelReason != null ? this.NulabelReason.Id : 0;
						break;

					case ReceiptTag.Payments:
						/* causer & reason */
						if (payment.Reason != null)
						{
							sales.TXTBINID = payment.Reason.Id;
						}
						break;
				}
			}

			// For usual receipts, a reason is set only for cancellations or payment reasons;
			// otherwise TXTBINID is left untouched.
			if (this.Type == ReceiptType.Usual)
			{
				switch (salesType)
				{
					case ReceiptTag.Header:
						// A header row gets the cancel reason only when the whole receipt is
						// cancelled.
						if (isCancel && this.CancelReason != null)
						{
							sales.TXTBINID = this.CancelReason.Id;
						}
						break;

					case ReceiptTag.Positions:
						// receiptItem may be null when only an offline item is given; then no
						// cancel reason is taken from it.
						if (receiptItem != null && receiptItem.IsCancel && receiptItem.CancelReason != null)
						{
							sales.TXTBINID = receiptItem.CancelReason.Id;
						}
						break;

					case ReceiptTag.Payments:
						/* causer & reason */
						if (payment.Reason != null)
						{
							sales.TXTBINID = payment.Reason.Id;
						}

						break;
				}
			}

			// Extension entries are added last, after SALESTIME and the other columns are set.
			SetSalesExt(salesType, sales, cashierId, receiptItem, payment, offlineReceiptItem, childPaymentParam);
		}


		#endregion Методы
	}
}
