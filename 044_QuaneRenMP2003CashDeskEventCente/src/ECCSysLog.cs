/*
 * Turns each cash-desk event and its Hashtable of parameters into one text line of colon-separated
 * fields and writes it to the log through the database writer added in the constructor. OnEvent
 * first picks a cash profile: the receipt's own profile when a receipt is passed, otherwise the
 * singleton. It drops the event when that profile ignores the sales area or does not want this
 * event code. Otherwise it appends common fields in a fixed order, then fields that depend on the
 * event code, then an optional description. WriteData then fills the log header ids from the
 * receipt or the profile. Exceptions raised while building or writing the line are caught and
 * logged.
 */
using System;
using System.Collections;

using QuaneRen.Globals;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.MPLog;
using QuaneRen.MP2003.CashDesk.Globals;
using static QuaneRen.MP2003.CashDesk.CashDeskSys.DeviceManager;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using CashProfile = QuaneRen.MP2003.CashDesk.Globals.CashProfile;
using Article = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Article;
using Cashier = QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway.Cashier;

namespace QuaneRen.MP2003.CashDesk.EventCenterClients.SysLog
{
	public class ECCSysLog : IEventCenterClient
	{
		#region Constants
		/// <summary>
		/// Nothing escapes this separator inside values, so a name or description that contains ":"
		/// moves every later field for a reader that splits the line on it.
		/// </summary>
		private const string paramSeparator = ":";
		#endregion
		/// <summary>
		/// The lines go to the database log of the cash desk's local database.
		/// </summary>
		public ECCSysLog()
		{
			// The writer is registered here, before any event arrives, so that the MPDatabaseLog
			// writer type named in WriteData has an instance in the log's writer list.
			Log.AddWriterToList(new MPDatabaseLog(DataHolder.GetUniqueInstance().LocalDB));
		}
		#region IEventCenterClient Interface Implementation
		public string ClientName 
		{ 
			// Fixed display name this client reports to the event center; it does not depend on
			// any state.
			get { return "Системный лог"; }
		}
		
		/// <summary>
		/// The parameters table must not be null: the first Contains call would throw, the catch
		/// below would log the exception, and no line would be written for the event.
		/// </summary>
		public void OnEvent(CashDeskEvents eventCode, Hashtable parameters)
		{
			try
			{
				Receipt receipt = null;
				// The singleton is only a fallback. When a Receipt is passed, its
				// CurrentCashProfile replaces it, so the filters below use the receipt's profile.
				// A value under the Receipt key that is not a Receipt throws, and the whole event
				// is lost to the catch.
				CashProfile profile = CashProfile.GetUniqueInstance();

				if (parameters.Contains(CashDeskEventInfo.Receipt))
				{
					receipt = (Receipt) parameters[CashDeskEventInfo.Receipt];
					profile = receipt.CurrentCashProfile;
				}

				// Returns before any string is built, so events for an ignored sales area cost
				// only the profile lookup.
				if (profile.IgnoreSarea)
					return;

                // The per-event decision belongs to the profile (see EvenNeedLog), so which events
                // appear in the log is configured there, not in this class.
                if (!this.EvenNeedLog(eventCode, profile))
                    return;

				// Each common block below ends with its own trailing separator, so the next block
				// can append directly. The switch fields later usually end without one.
				string info = "";

				// The slot is written one-based. For example, SystemNumber 1520 and ReceiptSlot 0
				// give "1520:1:".
				if (receipt != null)
				{
					info += receipt.SystemNumber;
					info += paramSeparator;
					info += receipt.ReceiptSlot + 1;
					info += paramSeparator;
				}

				if (parameters.Contains(CashDeskEventInfo.Item) && (parameters[CashDeskEventInfo.Item] is Receipt.ReceiptItem))
				{
					// Here the Item parameter is read only when it is a receipt line; the
					// CreateReceipt and online-order cases below read the same key as Article.
					Receipt.ReceiptItem item = (Receipt.ReceiptItem)parameters[CashDeskEventInfo.Item];
					
					// Order: article code, price level, pack, price, count amount, total cost,
					// count type as an integer. Each field is followed by the separator.
					info += item.ArticleCode;
					info += paramSeparator;
					info += item.PriceLevelId;
					info += paramSeparator;
					info += item.PackId;
					info += paramSeparator;
					info += item.Price.ToString("S");
					info += paramSeparator;
					info += item.Count.Amount;
					info += paramSeparator;
					info += item.TotalCost.ToString("S");
					info += paramSeparator;
					info += ((int)item.Count.Type).ToString();
					info += paramSeparator;
				}

				// The DeviceType key holds a CashProfile.Device object, not an enum value, and its
				// DeviceType is written as an integer.
				if (parameters.Contains(CashDeskEventInfo.DeviceType))
				{
					CashProfile.Device device = (CashProfile.Device)parameters[CashDeskEventInfo.DeviceType];
					info += (int)device.DeviceType;
					info += paramSeparator;
				}

				// CashDeskName is also appended inside several switch cases (print text document,
				// local client, online order), so it appears twice in those lines.
				if (parameters.Contains(CashDeskEventInfo.CashDeskName))
				{
					info += (string)parameters[CashDeskEventInfo.CashDeskName];
					info += paramSeparator;
				}

				// Two cashier classes are accepted, and each contributes its id and name. A value
				// of any other type under this key adds nothing and raises no error.
				if (parameters.Contains(CashDeskEventInfo.Cashier))
				{
					if (parameters[CashDeskEventInfo.Cashier] is QuaneRen.MP2003.Entities.Cashier)
					{
						QuaneRen.MP2003.Entities.Cashier cashier = (QuaneRen.MP2003.Entities.Cashier)parameters[CashDeskEventInfo.Cashier];

						info += cashier.Id;
						info += paramSeparator;
						info += cashier.Name;
						info += paramSeparator;
					}
					else if (parameters[CashDeskEventInfo.Cashier] is Cashier)
					{
						Cashier cashier = (Cashier)parameters[CashDeskEventInfo.Cashier];

						info += cashier.CashierId;
						info += paramSeparator;
						info += cashier.CashierName;
						info += paramSeparator;
					}
				}

				if (parameters.Contains(CashDeskEventInfo.Client) && (parameters[CashDeskEventInfo.Client] is QuaneRen.MP2003.Entities.Client))
				{
					// Only the Entities client type is written here; the CashDeskSys client type
					// that the print and online-order cases below expect under the same key is
					// left to those cases.
					QuaneRen.MP2003.Entities.Client cashier = (QuaneRen.MP2003.Entities.Client)parameters[CashDeskEventInfo.Client];

					info += cashier.ClientID;
					info += paramSeparator;
					info += cashier.ClientName;
					info += paramSeparator;
				}

				// Unlike the cashier and client blocks, this block uses a null check instead of a
				// type test. A non-null value that is not a DCard throws on the cast, and the
				// event is lost to the catch.
				if (parameters.Contains(CashDeskEventInfo.Card) && (parameters[CashDeskEventInfo.Card] != null))
				{
					DCard card = (DCard)parameters[CashDeskEventInfo.Card];

					info += card.CardID;
					info += paramSeparator;
					info += card.CardCode;
					info += paramSeparator;
				}

				// Same rule as the card block: null is skipped, and a value of a different type
				// throws and drops the whole line.
				if (parameters.Contains(CashDeskEventInfo.Account) && (parameters[CashDeskEventInfo.Account] != null))
				{
					Account account = (Account)parameters[CashDeskEventInfo.Account];

					info += account.AccountID;
					info += paramSeparator;
					info += account.ClientID;
					info += paramSeparator;
					info += account.AccountSum.ToString("S");
					info += paramSeparator;
				}

				// Events not listed in any case add nothing here; only the common fields and the
				// description are logged for them.
				switch (eventCode)
				{
					case CashDeskEvents.CloseCashierSessionFunction : 
						if (parameters.Contains(CashDeskEventInfo.OperationsLimitReached))
						{
							info += (string)parameters[CashDeskEventInfo.OperationsLimitReached];
						}break;

					// Same field order as the receipt-item block above, but without total cost,
					// and the price level and pack come from Article.Pack. The Item value here
					// must be an Article.
					case CashDeskEvents.CreateReceiptFunction: 
						if (parameters.Contains(CashDeskEventInfo.Item))
						{
							Article article = (Article)parameters[CashDeskEventInfo.Item];
							info += article.ArticleCode;
							info += paramSeparator;
							info += article.Pack.PriceLevelId;
							info += paramSeparator;
							info += article.Pack.PackId;
							info += paramSeparator;
							info += article.Price.ToString("S");
							info += paramSeparator;
							info += article.Count.Amount;
							info += paramSeparator;
							info += ((int)article.Count.Type).ToString();
						}break;

					case CashDeskEvents.CancelReceiptFunction: 
						if (parameters.Contains(CashDeskEventInfo.DriverUnitToCashdesk))
						{
							info += (string)parameters[CashDeskEventInfo.DriverUnitToCashdesk];
						}break;

					case CashDeskEvents.AnnulationReceiptFunction:
					case CashDeskEvents.CorrectionReceiptFunction:						
					case CashDeskEvents.RefundReceiptFunction:
						// These events also pass the Receipt that was written at the start of the
						// line, so its number and slot appear twice, for example
						// "1520:1:...1520:1".
						if (parameters.Contains(CashDeskEventInfo.Receipt))
						{
							Receipt rec = (Receipt)parameters[CashDeskEventInfo.Receipt];
							info += rec.SystemNumber;
							info += paramSeparator;
							info += rec.ReceiptSlot + 1;
						}break;

					case CashDeskEvents.CashInFunction: 
					case CashDeskEvents.CashOutFunction: 
					case CashDeskEvents.CashIncomeFunction: 
						// Writes the payment type as an integer, then the sum, then 1 for
						// PaymentOut and 0 for any other action.
						if (parameters.Contains(CashDeskEventInfo.PaymentData))
						{
							PaymentData payment = (PaymentData)parameters[CashDeskEventInfo.PaymentData];
							info += (int)payment.PaymentType;
							info += paramSeparator;
							info += payment.Summa.ToString("S");
							info += paramSeparator;
							info += (payment.PaymentAction == PaymentAction.PaymentOut ? 1 : 0);
						}break;

					case CashDeskEvents.CashInFunctionSucceeded:				
					case CashDeskEvents.CashOutFunctionSucceeded: 				
					case CashDeskEvents.CashIncomeFunctionSucceeded:			
						// The DeviceResultCode value is unboxed as a CashDeskPaymentType and
						// written as its integer value.
						if (parameters.Contains(CashDeskEventInfo.DeviceResultCode))
						{
							CashDeskPaymentType type = (CashDeskPaymentType)parameters[CashDeskEventInfo.DeviceResultCode];
							info += (int)type;
						}break;

					case CashDeskEvents.CashInFunctionFailed:					
					case CashDeskEvents.CashOutFunctionFailed:					
					case CashDeskEvents.CashIncomeFunctionFailed:
						if (parameters.Contains(CashDeskEventInfo.FailedOperation))
						{
							PaymentQuestionAction action = (PaymentQuestionAction)parameters[CashDeskEventInfo.FailedOperation];
							info += (int)action;
						}break;

					// The succeeded group and the failed group below produce the same fields: new
					// quantity amount, then its type as an integer.
					case CashDeskEvents.AddArticleFunctionSucceeded:			
					case CashDeskEvents.ChangeArticleQuantityFunctionSucceeded: 
					case CashDeskEvents.DeletePositionFunctionSucceeded:        
						if (parameters.Contains(CashDeskEventInfo.NewQuantity))
						{
							QuaneRen.Globals.Units.Quantity qty = (QuaneRen.Globals.Units.Quantity)parameters[CashDeskEventInfo.NewQuantity];
							info += qty.Amount;
							info += paramSeparator;
							info += ((int)qty.Type).ToString();
						}break;

					case CashDeskEvents.AddArticleFunctionFailed:				
					case CashDeskEvents.ChangeArticleQuantityFunctionFailed:	
					case CashDeskEvents.DeletePositionFunctionFailed:			
						if (parameters.Contains(CashDeskEventInfo.NewQuantity))
						{
							QuaneRen.Globals.Units.Quantity qty = (QuaneRen.Globals.Units.Quantity)parameters[CashDeskEventInfo.NewQuantity];
							info += qty.Amount;
							info += paramSeparator;
							info += ((int)qty.Type).ToString();
						}break;

					case CashDeskEvents.CashierLoginFunctionFailed: 
					case CashDeskEvents.CashierLoginFunctionSucceeded:	
					case CashDeskEvents.CashierLoginCashdeskFunctionCompleted: 
						// The value must be a boxed int; any other type throws on unboxing, and
						// the event is lost to the catch.
						if (parameters.Contains(CashDeskEventInfo.CashierID))
						{
							int cashierId = (int)parameters[CashDeskEventInfo.CashierID];
							info += cashierId;
						}break;

					case CashDeskEvents.StatisticsFunctionFailed: 
					case CashDeskEvents.StatisticsFunctionSuccessed: 
					case CashDeskEvents.StatisticsFunctionCalled:
						if (parameters.Contains(CashDeskEventInfo.StatisticsReportType))
						{
							ReportType reportType = (ReportType)parameters[CashDeskEventInfo.StatisticsReportType];
							info += (int)reportType;
						}break;

					case CashDeskEvents.AddReceiptToPrintQueueSessionFunctionSucceeded: 
					case CashDeskEvents.AddReceiptToPrintQueueSessionFunctionFailed:
					case CashDeskEvents.AddReceiptToPrintQueueSessionFunctionCalled:
						// The separator after this block is written even when there is no offline
						// item, so the quantity stays in a fixed place. With only NewQuantity of
						// amount 2 and type 0, the case adds ":2:0".
						if (parameters.Contains(CashDeskEventInfo.OfflineReceiptItem))
						{
							Receipt.OfflineReceiptItem receiptItem = (Receipt.OfflineReceiptItem)parameters[CashDeskEventInfo.OfflineReceiptItem];
							info += receiptItem.ArticleCode;
							info += paramSeparator;
							info += receiptItem.PackId;
							info += paramSeparator;
							info += receiptItem.Price.ToString("S");
							info += paramSeparator;
							info += receiptItem.SelectedCount.Amount;
							info += paramSeparator;
							info += receiptItem.TotalCost.ToString("S");
							info += paramSeparator;
							info += ((int)receiptItem.SelectedCount.Type).ToString();
						}
						info += paramSeparator;
						if (parameters.Contains(CashDeskEventInfo.NewQuantity))
						{
							QuaneRen.Globals.Units.Quantity qty = (QuaneRen.Globals.Units.Quantity)parameters[CashDeskEventInfo.NewQuantity];
							info += qty.Amount;
							info += paramSeparator;
							info += ((int)qty.Type).ToString();
						}break;

					case CashDeskEvents.PrePrintReceiptToPrintQueueSessionFunctionCalled: 
					case CashDeskEvents.PrePrintReceiptToPrintQueueSessionFunctionSucceeded: 
					case CashDeskEvents.PrePrintReceiptToPrintQueueSessionFunctionFailed: 
						// Only the queue counter passed under this key is logged for the pre-print
						// events.
						if (parameters.Contains(CashDeskEventInfo.DriverUnitToSession_ReceiptQpc))
						{
							int receiptQpc = (int)parameters[CashDeskEventInfo.DriverUnitToSession_ReceiptQpc];
							info += receiptQpc;
						}break;

					case CashDeskEvents.PrintTextDocumentFunctionSucceeded:						
					case CashDeskEvents.PrintTextDocumentFunctionCalled: 						
					case CashDeskEvents.PrintTextDocumentFunctionFailed: 						
						// Writes the cash desk name, then an unconditional separator, then client
						// card code and name. The Client value here must be the
						// CashDeskSys.Domain.Client type; the Entities type would throw on the
						// cast.
						if (parameters.Contains(CashDeskEventInfo.CashDeskName))
						{
							info += (string)parameters[CashDeskEventInfo.CashDeskName];
						}
						info += paramSeparator;
						if (parameters.Contains(CashDeskEventInfo.Client))
						{
							CashDeskSys.Domain.Client client = (CashDeskSys.Domain.Client)parameters[CashDeskEventInfo.Client];
							info += client.CardCode;
							info += paramSeparator;
							info += client.ClientName;
						}break;

					case CashDeskEvents.AddLocalClientFunctionFailed: 
					case CashDeskEvents.AddLocalClientFunctionSucceeded:
					case CashDeskEvents.AddLocalClientFunctionCalled:
					case CashDeskEvents.GetLocalClientFunctionFailed:
					case CashDeskEvents.GetLocalClientFunctionSucceeded:
					case CashDeskEvents.GetLocalClientFunctionCalled:
						if (parameters.Contains(CashDeskEventInfo.CashDeskName))
						{
							info += (string)parameters[CashDeskEventInfo.CashDeskName];
						}break;

					case CashDeskEvents.HotKeyOnlineAddOrderFunctionCalled: 
					case CashDeskEvents.HotKeyOnlineAddOrderFunctionFailed: 
					case CashDeskEvents.HotKeyOnlineAddOrderFunctionSucceeded: 
					case CashDeskEvents.OnlineAddOrderFunctionGetDiscountSectionsFailed:
					case CashDeskEvents.OnlineAddOrderFunctionGetDiscountSectionsCalled:
					case CashDeskEvents.OnlineAddOrderFunctionGetDiscountSectionsSucceeded:
					case CashDeskEvents.OnlineAddOrderFunctionOpenOrderFailed:
					case CashDeskEvents.OnlineAddOrderFunctionOpenOrderCalled:
					case CashDeskEvents.OnlineAddOrderFunctionOpenOrderSucceeded:	
						if (parameters.Contains(CashDeskEventInfo.CashDeskName))
						{
							info += (string)parameters[CashDeskEventInfo.CashDeskName];
						}
						// A separator is added only when something is already in the line, so a
						// line that starts with the article code has no leading colon.
						if (info.Length > 0)
						{
							info += paramSeparator;
						}
						if (parameters.Contains(CashDeskEventInfo.Item))
						{
							Article article = (Article)parameters[CashDeskEventInfo.Item];
							info += article.ArticleCode;
							info += paramSeparator;
							info += article.Pack.PriceLevelId;
							info += paramSeparator;
							info += article.Pack.PackId;
							info += paramSeparator;
							info += article.Price.ToString("S");
							info += paramSeparator;
							info += article.Count.Amount;
							info += paramSeparator;
							info += ((int)article.Count.Type).ToString();
						}
						if (info.Length > 0)
						{
							info += paramSeparator;
						}
						if (parameters.Contains(CashDeskEventInfo.Client))
						{
							CashDeskSys.Domain.Client client = (CashDeskSys.Domain.Client)parameters[CashDeskEventInfo.Client];
							info += client.CardCode;
							info += paramSeparator;
							info += client.ClientName;
						}break;

					case CashDeskEvents.GetTaxGroupsSucceeded:						
					case CashDeskEvents.GetTaxGroupsCalled: 						
					case CashDeskEvents.GetTaxGroupsFailed: 						
						// Each table entry becomes "group=rate", with entries joined by commas,
						// for example "1=20,2=10". Hashtable enumeration order is not defined, so
						// the order of the pairs can differ between lines.
						if (parameters.Contains(CashDeskEventInfo.TaxGroupValues))
						{
							string taxGroupValues = "";
							Hashtable taxGroupValuesTable = (Hashtable)parameters[CashDeskEventInfo.TaxGroupValues];
                            
                            foreach(QuaneRen.Devices.Printers.TaxGrp key in taxGroupValuesTable.Keys)
                            {
								QuaneRen.Devices.Printers.PrinterTaxGrp taxGrp = (QuaneRen.Devices.Printers.PrinterTaxGrp)taxGroupValuesTable[key];
								if (taxGroupValues.Length != 0)
								{
									taxGroupValues += ",";
								}
								taxGroupValues += string.Format("{0}={1}", (int)key, taxGrp.Rate.Amount);
							}
							info += taxGroupValues;
						}
						// Always written, so the new values stay in the second position even when
						// the old table is absent.
						info += paramSeparator;
						if (parameters.Contains(CashDeskEventInfo.NewTaxGroupValues))
						{
							string newGroupValues = "";
							Hashtable newGroupValuesTable = (Hashtable)parameters[CashDeskEventInfo.NewTaxGroupValues];

							// Same formatting as the old-values loop above. Keys must be TaxGrp
							// and values PrinterTaxGrp, or the cast throws.
							foreach (QuaneRen.Devices.Printers.TaxGrp key in newGroupValuesTable.Keys)
							{
								QuaneRen.Devices.Printers.PrinterTaxGrp taxGrp = (QuaneRen.Devices.Printers.PrinterTaxGrp)newGroupValuesTable[key];
								if (newGroupValues.Length != 0)
								{
									newGroupValues += ",";
								}
								newGroupValues += string.Format("{0}={1}", (int)key, taxGrp.Rate.Amount);
							}
							info += newGroupValues;
						}break;
					
					case CashDeskEvents.GetZReportDataSessionFunctionSucceeded:		
					case CashDeskEvents.GetZReportDataSessionFunctionCalled: 		
					case CashDeskEvents.GetZReportDataSessionFunctionFailed: 		
						// Both bounds are written as 14-digit timestamps in the yyyyMMddHHmmss
						// pattern, separated by one colon even when a bound is missing.
						if (parameters.Contains(CashDeskEventInfo.GetZReportDataBeginDate))
						{
							DateTime date = (DateTime)parameters[CashDeskEventInfo.GetZReportDataBeginDate];
							info += date.ToString("yyyyMMddHHmmss");
						}
						info += paramSeparator;
						if (parameters.Contains(CashDeskEventInfo.GetZReportDataEndDate))
						{
							DateTime date = (DateTime)parameters[CashDeskEventInfo.GetZReportDataEndDate];
							info += date.ToString("yyyyMMddHHmmss");
						}break;

					// This group and the three discount groups after it all log only the DiscId
					// from the TotalDiscountInfo value.
					case CashDeskEvents.GetTotalDiscByReceiptFunctionFailed: 		
					case CashDeskEvents.GetTotalDiscByReceiptFunctionCalled: 		
					case CashDeskEvents.GetTotalDiscByReceiptFunctionSucceeded: 	
						if (parameters.Contains(CashDeskEventInfo.TotalDiscountInfo))
						{		
							DiscValues discValues = (DiscValues)parameters[CashDeskEventInfo.TotalDiscountInfo];
							info += discValues.DiscId;
						}break;
					
					case CashDeskEvents.GetTotalDiscByReceiptFunctionFailedAndSizeDisabled:
					case CashDeskEvents.GetTotalDiscByReceiptFunctionCalledAndSizeDisabled: 
					case CashDeskEvents.GetTotalDiscByReceiptFunctionSucceededAndSizeDisabled: 
						if (parameters.Contains(CashDeskEventInfo.TotalDiscountInfo))
						{
							DiscValues discValues = (DiscValues)parameters[CashDeskEventInfo.TotalDiscountInfo];
							info += discValues.DiscId;
						}break;

					case CashDeskEvents.SetTotalDiscByReceiptFunctionSucceeded: 
					case CashDeskEvents.SetTotalDiscByReceiptFunctionCalled: 
					case CashDeskEvents.SetTotalDiscByReceiptFunctionFailed: 
						if (parameters.Contains(CashDeskEventInfo.TotalDiscountInfo))
						{		
							DiscValues discValues = (DiscValues)parameters[CashDeskEventInfo.TotalDiscountInfo];
							info += discValues.DiscId;
						}break;

					case CashDeskEvents.SetTotalDiscByReceiptFunctionSucceededAndSizeDisabled: 
					case CashDeskEvents.SetTotalDiscByReceiptFunctionCalledAndSizeDisabled: 
					case CashDeskEvents.SetTotalDiscByReceiptFunctionFailedAndSizeDisabled: 
						if (parameters.Contains(CashDeskEventInfo.TotalDiscountInfo))
						{
							DiscValues discValues = (DiscValues)parameters[CashDeskEventInfo.TotalDiscountInfo];
							info += discValues.DiscId;
						}break;

					case CashDeskEvents.GetBankingDataBankingFunctionFailed: 						
					case CashDeskEvents.GetBankingDataBankingFunctionCalled: 						
					case CashDeskEvents.GetBankingDataBankingFunctionSucceeded: 						
						// The type test skips values under the Terminal key that are not a
						// BankTerminal, instead of throwing.
						if (parameters.Contains(CashDeskEventInfo.Terminal) && (parameters[CashDeskEventInfo.Terminal] is BankTerminal))
						{
							BankTerminal terminal = (BankTerminal)parameters[CashDeskEventInfo.Terminal];
							info += terminal.BankName;
						}break;

					case CashDeskEvents.GetBankingOperationExitCodeBankingFunctionFailed:					
					case CashDeskEvents.GetBankingOperationExitCodeBankingFunctionCalled: 					
					case CashDeskEvents.GetBankingOperationExitCodeBankingFunctionSucceeded:				
						// Four fields are separated by three separators that are always written.
						// For example, with only NeedPrintDublicate true, the case adds "1:::".
						if (parameters.Contains(CashDeskEventInfo.NeedPrintDublicate))
						{
							bool needPrintDublicate = (bool)parameters[CashDeskEventInfo.NeedPrintDublicate];
							info += (needPrintDublicate ? 1 : 0);
						}
						info += paramSeparator;
						if (parameters.Contains(CashDeskEventInfo.Summ))
						{
							QuaneRen.Globals.Units.Money summ = (QuaneRen.Globals.Units.Money)parameters[CashDeskEventInfo.Summ];
							info += summ.ToString("S"); 
						}
						info += paramSeparator;
						if (parameters.Contains(CashDeskEventInfo.RefundSumm))
						{
							decimal refundSumm = (decimal)parameters[CashDeskEventInfo.RefundSumm];
							// The "0.##" format drops trailing zeros: 12.5m gives "12.5", and 12m
							// gives "12".
							info += refundSumm.ToString("0.##");
						}
						info += paramSeparator;
						if (parameters.Contains(CashDeskEventInfo.ReceiptSeparators))
						{
							int receiptSeparators = (int)parameters[CashDeskEventInfo.ReceiptSeparators];
							// The count is written as a plain integer with no grouping.
							info += receiptSeparators.ToString("0");
						}break;

					case CashDeskEvents.CheckBankingDataBankingFunctionFailed:			
					case CashDeskEvents.CheckBankingDataBankingFunctionCalled: 			
					case CashDeskEvents.CheckBankingDataBankingFunctionSucceeded: 		
						if (parameters.Contains(CashDeskEventInfo.Terminal) && (parameters[CashDeskEventInfo.Terminal] is BankTerminal))
						{
							BankTerminal terminal = (BankTerminal)parameters[CashDeskEventInfo.Terminal];
							info += terminal.BankName;
						}break;

					case CashDeskEvents.RestoreSessionSucceeded: 
					case CashDeskEvents.RestoreSessionCalled: 
					case CashDeskEvents.RestoreSessionFailed: 
						// Writes the begin and end counters with one separator between them that
						// is always written, so the end counter keeps its position when the begin
						// counter is absent.
						if (parameters.Contains(CashDeskEventInfo.ReceiptBeginQpc))
						{
							int receiptQpc = (int)parameters[CashDeskEventInfo.ReceiptBeginQpc];
							info += receiptQpc;
						}
						info += paramSeparator;
						if (parameters.Contains(CashDeskEventInfo.ReceiptEndQpc))
						{
							int receiptQpc = (int)parameters[CashDeskEventInfo.ReceiptEndQpc];
							info += receiptQpc;
						}break;
					case CashDeskEvents.RestoreReceiptSucceeded: 
					case CashDeskEvents.RestoreReceiptCalled: 
					case CashDeskEvents.RestoreReceiptFailed: 
						if (parameters.Contains(CashDeskEventInfo.Receipt))
						{
							Receipt aReceipt = (Receipt)parameters[CashDeskEventInfo.Receipt];
							// Writes the bool as "True" or "False", unlike the duplicate flag
							// above, which is written as 1 or 0.
							info += aReceipt.IsAvans.ToString();
						}break;

					case CashDeskEvents.FinalizeAnnulationSessionSucceeded: 
					case CashDeskEvents.FinalizeAnnulationSessionCalled: 
					case CashDeskEvents.FinalizeAnnulationSessionFailed: 
						// The session-level finalize events log the begin counter; the
						// receipt-level ones below use the ReceiptQpc key instead.
						if (parameters.Contains(CashDeskEventInfo.ReceiptBeginQpc))
						{
							int receiptQpc = (int)parameters[CashDeskEventInfo.ReceiptBeginQpc];
							info += receiptQpc;
						}break;

					case CashDeskEvents.FinalizeAnnulationSucceeded: 
					case CashDeskEvents.FinalizeAnnulationCalled: 
					case CashDeskEvents.FinalizeAnnulationFailed: 
						if (parameters.Contains(CashDeskEventInfo.ReceiptQpc))
						{
							int receiptQpc = (int)parameters[CashDeskEventInfo.ReceiptQpc];
							info += receiptQpc;
						}break;
				}
				// The description always comes last. It is preceded by a separator only when the
				// line is not empty, so a line that holds only a description has no leading colon.
				if (parameters.Contains(CashDeskEventInfo.Description))
				{
					if (info.Length > 0)
					{
						info += paramSeparator;
					}
					info += (string)parameters[CashDeskEventInfo.Description];
				}

				// The enum is passed as its integer value, and that value becomes the log's event
				// code.
				WriteData(info, (int)eventCode, receipt);
			}
			catch(Exception e)
			{
				// The exception is logged with this client as its source, and OnEvent returns
				// normally, so the event center continues and this event leaves no line of its
				// own.
				Log.Write(e, this);
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Fills the log header and writes data as a Trace message. Ids come from the receipt's
		/// current values when a receipt is present, otherwise from the singleton profile.
		/// </summary>
		private void WriteData(string data, int eventCode, Receipt receipt)
		{
			CashProfile profile = CashProfile.GetUniqueInstance();

			QuaneRen.MP2003.Globals.MPLogInfo logInfo = new QuaneRen.MP2003.Globals.MPLogInfo();
			logInfo.SystemID = receipt != null ? receipt.CurrentCashDeskId : profile.CashDeskId;
			logInfo.SAreaID = receipt != null ? receipt.CurrentSareaId : profile.SareaId;
			// Without a receipt, profile.Cashier must be set; a null cashier throws here, and
			// OnEvent's catch logs it instead of the event.
			logInfo.CashierID = receipt != null ? receipt.CurrentCashierId : profile.Cashier.CashierId;
			logInfo.EventCode = eventCode;
			// Every line from this client is tagged as coming from the processing cash desk.
			logInfo.SysType = SystemType.ProcessingCashDesk;

            QuaneRen.MP2003.DataProviders.DBLogData logData = new QuaneRen.MP2003.DataProviders.DBLogData(DBLogType.MPLog, logInfo);
			// typeof(MPDatabaseLog) is the only type in the writer type array passed to Log.Write.
			Log.Write(data, Log.MessageType.Trace, logData, new System.Type[] { typeof(MPDatabaseLog) });
		}

        /// <summary>
        /// Delegates to the profile's per-event switch using the event's integer code, the same
        /// value WriteData stores as EventCode.
        /// </summary>
        private bool EvenNeedLog(CashDeskEvents eventCode, CashProfile profile)
        {
            return profile.NeedSysLogEvent((int)eventCode);
        }
		#endregion
	}
}
