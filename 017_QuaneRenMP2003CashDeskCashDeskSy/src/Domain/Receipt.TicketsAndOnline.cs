/*
 * Part of a receipt line item that prints tickets, handles online-service articles and runs
 * tariffication sessions. CheckOnlineArticleTransactionInfo checks and stores the transaction info
 * and can add linked deposit or extra-price items to the receipt. LoadOnlineInfo then runs the
 * transaction, and its result decides whether OnlinePrintInfo has anything to print and whether
 * OnlineCancel has anything to cancel. Methods that change state wrap the change in the receipt's
 * BlockStatusChanged/ReleaseStatusChanged pair and raise OnStatusChanged themselves when they took
 * the block, so the receipt reports one status change. Tariffication start and stop each send
 * before, after and error events around a permission check and a tariffication service call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Globals.TemplatePrintInfo;
using QuaneRen.Globals.PrintService.Templates.Cheque;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineArticleServices;

using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;
using OnlinePropertyKey = QuaneRen.MP2003.Globals.SyncConst.StrProperty.PropertyKey;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <exclude/>
	public partial class Receipt : IReceiptPrint, IPayment
	{
		public partial class ReceiptItem
		{
			#region Ticket

			/// <summary>
			/// Fills the current cash profile's ticket template with the item and receipt data and
			/// returns its printer. Throws MPDomainException for a non-ticket item.
			/// </summary>
			public ITemplatePrintInfo CreateTicket()
			{
				if(!IsTicket)
					throw new MPDomainException(CashDeskSysStrings.GetString(1168));

				// The barcode must exist before the BARCODE fields below are filled, because they
				// read TicketBarcode.
				CreateBarcodeForTicket();

				CashProfile cashProfile = this.domainCommon.CurrentCashProfile;
				ChequeBodyTemplate ticketBodyTemplate = cashProfile.Parameters.TicketTemplate;

				ticketBodyTemplate.SetServiceData(ServiceItem.CURRENT_DATE_TIME, DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
				ticketBodyTemplate.SetServiceData(ServiceItem.SYSTEM_ID, this.domainCommon.SessionInfo.SystemId.ToString());

				// Client and discount names are set only when present and not empty, so their
				// template fields get no value otherwise.
				if(this.receipt.receiptDiscount != null && this.receipt.receiptDiscount.Client != null && this.receipt.receiptDiscount.Client.ClientName != "")
					ticketBodyTemplate.SetServiceData(ServiceItem.CLIENT_NAME, this.receipt.receiptDiscount.Client.ClientName);

				if(this.receipt.receiptDiscount != null && this.receipt.receiptDiscount.DiscName != "")
					ticketBodyTemplate.SetServiceData(ServiceItem.DISCOUNT_NAME, this.receipt.receiptDiscount.DiscName);

				//Если с метрики разрешено выводить, то выводим
				if(cashProfile.Parameters[CashPvg.CHEQ_PRN_BALANCE_BON] && this.receipt.ReceiptDiscount != null && this.receipt.ReceiptDiscount.Client != null && this.receipt.ReceiptDiscount.Client.ClientBonusSumma != new Money(0))
				{
					// The bonus date is an empty string when the client has no update time; the
					// balance goes through GetBonusSum before printing.
					string dt= this.receipt.ReceiptDiscount.Client.ClntSummaUpdateTime.HasValue?this.receipt.ReceiptDiscount.Client.ClntSummaUpdateTime.Value.ToString("dd.MM.yy HH:mm"):string.Empty;
					ticketBodyTemplate.SetServiceData(ServiceItem.CLIENT_BONUS_SUMMA, this.receipt.GetBonusSum(cashProfile, this.receipt.ReceiptDiscount.Client.ClientBonusSumma).ToString());
					ticketBodyTemplate.SetServiceData(ServiceItem.CLIENT_BONUS_SUMMA_DATE, dt);
				}

				ticketBodyTemplate.SetServiceData(ServiceItem.ARTICLE_NAME, this.ShortArticleName);
				ticketBodyTemplate.SetServiceData(ServiceItem.ARTICLE_PRICE, this.Price.ToString("F"));
				ticketBodyTemplate.SetServiceData(ServiceItem.ARTICLE_AMOUNT, this.TotalCost.ToString("F"));
				ticketBodyTemplate.SetServiceData(ServiceItem.DISCOUNT_SUMMA, this.TotalDiscountSum.ToString("F"));
				ticketBodyTemplate.SetServiceData(ServiceItem.BARCODE, this.TicketBarcode);
				// The same barcode value fills both barcode fields.
				ticketBodyTemplate.SetServiceData(ServiceItem.BARCODE_14, this.TicketBarcode);
				ticketBodyTemplate.SetServiceData(ServiceItem.CASHIER, this.domainCommon.CurrentCashierName);

				if(this.receipt.ReceiptDiscount != null && this.receipt.ReceiptDiscount.Client != null)
					ticketBodyTemplate.SetServiceData(ServiceItem.SC_TYPE_NAME, this.receipt.ReceiptDiscount.Client.ClientGroupName);

				return ticketBodyTemplate.GetTemplatePrinter();
			}

			/// <summary>
			/// Builds the ticket barcode from the session's area, system and session ids plus a
			/// sales number that the receipt gives for this item.
			/// </summary>
			private void CreateBarcodeForTicket()
			{
				bool wasChanged = this.receipt.BlockStatusChanged();
				try
				{
					SessionInfo sessionInfo = this.domainCommon.SessionInfo;
					int salesNum = this.receipt.GetSalesNumForTicket(this);

					this.ticketBarcode = CashDeskHelper.CreateReceiptBarcode(
						sessionInfo.SareaId,
						sessionInfo.SystemId,
						sessionInfo.SessId,
						salesNum);

					// Only the call that took the block raises the status change. The finally
					// clause releases the block if an exception is thrown.
					if(wasChanged)
					{
						this.receipt.ReleaseStatusChanged();
						this.receipt.OnStatusChanged();
					}
				}
				finally
				{
					if(wasChanged)
						this.receipt.ReleaseStatusChanged();
				}
			}

			public string TicketBarcode
			{
				get { return this.ticketBarcode; }
			}
			#endregion

			/// <summary>
			/// Returns true when nothing is left to cancel and false when cancellation fails. An
			/// item with no transaction result counts as cancelled at once. A cancel through the
			/// service is used when the service allows it and the online info has not been printed
			/// yet. Otherwise the cancel is only local and needs the manual-cancel permission.
			/// </summary>
			public bool OnlineCancel()
			{
				if(!this.OnlineInfoWasLoaded)
					return true;

				Hashtable info = new Hashtable();
				info.Add(CashDeskEventInfo.RECEIPT, this.receipt);
				info.Add(CashDeskEventInfo.RECEIPTITEM, this);
				EventCenter.SendEvent(CashDeskEvents.BEFORE_CANCEL_ONLINE_ITEM_TRANS, info);

				if(this.IsOnlineArticleSupportCancel)
				{
					try
					{
						this.OnlineArticleService.CancelTransaction(this.OnlineArticleTransactionResult);
						// The result is cleared only after the service cancel succeeds, so a
						// failed cancel keeps OnlineInfoWasLoaded true.
						this.OnlineArticleTransactionResult = null;
					}
					catch(Exception ex)
					{
						Log.Write(ex, this);
						this.domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
						info.Add(CashDeskEventInfo.MESSAGE, ex.Message);
						EventCenter.SendEvent(CashDeskEvents.ON_ERROR_CANCEL_ONLINE_ITEM_TRANS, info);
						return false;
					}
				}
				else
				{
					if(!this.domainCommon.CheckPermission(CashierPermissions.MANUAL_CANCEL_ONLINE_ARTICLE))
					{
						info.Add(CashDeskEventInfo.MESSAGE, CashDeskSysStrings.GetString(17));
						EventCenter.SendEvent(CashDeskEvents.ON_ERROR_CANCEL_ONLINE_ITEM_TRANS, info);
						return false;
					}
				}

				EventCenter.SendEvent(CashDeskEvents.AFTER_CANCEL_ONLINE_ITEM_TRANS, info);

				// On the manual path no service is contacted; clearing the result here is the
				// whole cancellation.
				this.OnlineArticleTransactionResult = null;
				return true;
			}

			/// <summary>
			/// True when the online service registry has a service under the name stored in the
			/// article's pack properties.
			/// </summary>
			public bool IsOnlineArticle
			{
				get
				{
					OnlineArticleService onlineArtService = CashDeskSys.OnlineArticleServices.OnlineArticleService.GetUniqueInstance();
					return onlineArtService.HasOnlineService(this.article.Pack.GetStringProperty(OnlinePropertyKey.NAME));
				}
			}

			/// <summary>
			/// Set by LoadOnlineInfo and cleared by OnlineCancel. The transaction result is the
			/// only marker that a transaction has run.
			/// </summary>
			internal bool OnlineInfoWasLoaded
			{
				get { return this.OnlineArticleTransactionResult != null; }
			}

			/// <summary>
			/// Once the online info has been printed this turns false, and OnlineCancel falls back
			/// to the manual-permission path.
			/// </summary>
			public bool IsOnlineArticleSupportCancel
			{
				get { return this.OnlineArticleService.IsServiceSupportCancelTransaction(this.OnlineArticleServiceId) && !this.OnlineInfoPrinted; }
			}

			public OnlineArticleTransactionResult OnlineArticleTransactionResult
			{
				get { return this.onlineArticleTransactionResult; }
				private set { this.onlineArticleTransactionResult = value; }
			}

			/// <summary>
			/// Setting a non-null price also loads the article's system code for that price.
			/// Setting null only clears the field.
			/// </summary>
			private Money? OnlineArticlePrice
			{
				get { return this.onlineArticlePrice; }
				set { this.onlineArticlePrice = value; if(this.onlineArticlePrice != null) this.article.LoadSystemArtCode(this.onlineArticlePrice.Value); }
			}

			private Money? CustomArticlePrice
			{
				get { return this.customArticlePrice; }
				set { this.customArticlePrice = value; if(this.customArticlePrice != null) this.article.LoadSystemArtCode(this.customArticlePrice.Value); }
			}

			private Money? OnlineArticleMinPrice
			{
				get { return this.onlineArticleMinPrice; }
				set { this.onlineArticleMinPrice = value; }
			}

			public Money? OnlineArticleMarkup
			{
				get { return this.onlineArticleMarkup; }
				private set { this.onlineArticleMarkup = value; }
			}

			/// <summary>
			/// Setting this counts as a receipt status change and is reported once through the
			/// block/release pair.
			/// </summary>
			internal bool OnlineInfoPrinted
			{
				get { return this.onlineInfoPrinted; }
				set 
				{
					bool wasChanged = this.receipt.BlockStatusChanged();
					try
					{
						this.onlineInfoPrinted = value;
						if(wasChanged)
						{
							this.receipt.ReleaseStatusChanged();
							this.receipt.OnStatusChanged();
						}
					}
					finally 
					{
						if(wasChanged)
							this.receipt.ReleaseStatusChanged();
					}
				}
			}

			internal string[] IndicatorStrings
			{
				get { return this.indicatorStrings; }
				private set { this.indicatorStrings = value; }
			}

			/// <summary>
			/// Gives the lines printed for the online transaction: the article's usage text split
			/// to the secondary printer's line width, then the service's printer strings. Returns
			/// null when there is no result or no printer strings.
			/// </summary>
			internal string[] OnlinePrintInfo
			{
				get
				{
					if(this.OnlineArticleTransactionResult == null || this.OnlineArticleTransactionResult.PrinterStrings == null)
						return null;

					List<string> resultStrings = new List<string>();

					string usageInfo = this.article.Pack.GetStringProperty(OnlinePropertyKey.USAGEINFO);

					if(!string.IsNullOrEmpty(usageInfo))
					{
						// Falls back to 40 characters when the printer features cannot be read.
						int lineLen = 40;
						try
						{
							lineLen = this.receipt.PrintManager.GetPrinterFeatures(PrinterType.Secondary).TextDocLineLength;
						}
						catch(Exception ex)
						{
							Log.Write(ex, this);
						}
						int i = 0;
						// Splits the text into fixed-width chunks. For 95 characters and width 40:
						// chunks of 40 at 0 and at 40, then at 80 the full chunk would end at 120,
						// so its length becomes 40-(120-95)=15. For exactly 80 characters the
						// third length comes out 0, so no empty line is added.
						while(true)
						{
							int charsLen = lineLen;
							int startIndex = i*lineLen;
							if(startIndex + charsLen > usageInfo.Length)
							{
								charsLen = charsLen - (startIndex + charsLen - usageInfo.Length);
								if(charsLen <= 0) break;
								resultStrings.Add(usageInfo.Substring(startIndex, charsLen));
								break;
							}

							resultStrings.Add(usageInfo.Substring(startIndex, charsLen));
							i++;
						}
					}

					resultStrings.AddRange(this.OnlineArticleTransactionResult.PrinterStrings);
					return resultStrings.ToArray();
				}
			}

			/// <summary>
			/// Runs the online transaction once and keeps its result. It needs three things first:
			/// no result loaded yet, the article is an online article, and the transaction info
			/// field is already set. Reading OnlineArticleTransactionInfo or calling
			/// CheckOnlineArticleTransactionInfo sets that field.
			/// </summary>
			internal void LoadOnlineInfo()
			{
				bool wasChanged = this.receipt.BlockStatusChanged();
				try
				{
					if(this.OnlineInfoWasLoaded)
						throw new MPDomainException(CashDeskSysStrings.GetString(1123));
					if(!this.IsOnlineArticle)
						throw new MPDomainException(CashDeskSysStrings.GetString(1122));
					if(this.onlineArticleTransactionInfo == null)
						throw new MPDomainException(CashDeskSysStrings.GetString(1164));

					// This reads the property, not the field, so Cost and Count are refreshed from
					// the item just before the service runs.
					this.OnlineArticleTransactionResult = this.OnlineArticleService.RunTransaction(this.OnlineArticleTransactionInfo);

					if(wasChanged)
					{
						this.receipt.ReleaseStatusChanged();
						this.receipt.OnStatusChanged();
					}
				}
				finally
				{
					if(wasChanged)
						this.receipt.ReleaseStatusChanged();
				}
			}

			internal string OnlineArticleServiceName
			{
				get { return this.article.Pack.GetStringProperty(OnlinePropertyKey.NAME); }
			}

			internal string OnlineArticleServiceId
			{
				get { return this.article.Pack.GetStringProperty(OnlinePropertyKey.SERVICE_CONTRACT_ITEM_EXTERNALID); }
			}

			/// <summary>
			/// Looked up by service name in the shared registry on every access, not cached.
			/// </summary>
			private IOnlineArticleService OnlineArticleService
			{
				get { return CashDeskSys.OnlineArticleServices.OnlineArticleService.GetUniqueInstance().GetService(this.OnlineArticleServiceName); }
			}

			/// <summary>
			/// Fetched lazily from the service by the contract-item id. Every read overwrites Cost
			/// and Count with the item's current values. ARTICLE and the primary printer width are
			/// added only when missing, so repeated reads don't add them twice.
			/// </summary>
			public OnlineArticleTransactionInfo OnlineArticleTransactionInfo
			{
				get 
				{ 
					if(this.onlineArticleTransactionInfo == null)
						this.onlineArticleTransactionInfo = this.OnlineArticleService.GetTransactionInfo(this.OnlineArticleServiceId);

					if(this.onlineArticleTransactionInfo != null)
					{
						this.onlineArticleTransactionInfo.Cost = this.TotalCost;
						this.onlineArticleTransactionInfo.Count = this.Count;

						if(!this.onlineArticleTransactionInfo.ExtParameters.ContainsKey(ExtParameterKey.ARTICLE))
							this.onlineArticleTransactionInfo.ExtParameters.Add(ExtParameterKey.ARTICLE, this.article);

						if(!this.onlineArticleTransactionInfo.ExtParameters.ContainsKey(ExtParameterKey.PRINTER_FEATURES_WIDTH))
							this.onlineArticleTransactionInfo.ExtParameters.Add(ExtParameterKey.PRINTER_FEATURES_WIDTH, this.receipt.PrintManager.GetPrinterFeatures(PrinterType.Primary).TextDocLineLength);
					}

					return this.onlineArticleTransactionInfo; 
				}
			}

			/// <summary>
			/// Checks transaction info entered for this item and applies its extra parameters. A
			/// null argument does nothing. If the service check or the cashier's refusal throws,
			/// the info is not stored, because it is assigned only on the last line.
			/// </summary>
			internal void CheckOnlineArticleTransactionInfo(OnlineArticleTransactionInfo onlineArticleTransactionInfo)
			{
				if(onlineArticleTransactionInfo == null)
					return;

				this.OnlineArticleService.CheckTransactionInfo(onlineArticleTransactionInfo);

				// Text passed in PRINTST is printed on the primary printer at once, and only when
				// it is a non-empty string array.
				if(onlineArticleTransactionInfo.ExtParameters.ContainsKey(ExtParameterKey.PRINTST))
				{
					if(onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.PRINTST] is string[])
					{
						string[] printStrings = (string[])onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.PRINTST];
						if(printStrings != null && printStrings.Length > 0)
						{
							this.receipt.PrintManager.PrintTextDoc(printStrings, PrinterType.Primary);
						}
					}
				}

				if(onlineArticleTransactionInfo.ExtParameters.ContainsKey(ExtParameterKey.IS_CANC_REQ) && onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.IS_CANC_REQ] is bool)
				{
					// When the service asks for confirmation and the cashier declines, an
					// MPDomainException with an empty message aborts the rest of the check.
					if((bool)onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.IS_CANC_REQ])
						if(!this.domainCommon.ShowDomainMessage(MessageType.Question, CashDeskSysStrings.GetString(97)))
							throw new MPDomainException(string.Empty);
				}

				// Online items are marked not to join with other lines whatever the parameters
				// contain.
				this.DoNotJoin = true;
				if(onlineArticleTransactionInfo.ExtParameters.ContainsKey(ExtParameterKey.DEPOSIT_PRICE) && onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.DEPOSIT_PRICE] is Money)
				{
					this.OnlineArticlePrice = (Money)onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.DEPOSIT_PRICE];

					// Without a separate minimum, the minimum price equals the deposit price.
					if(onlineArticleTransactionInfo.ExtParameters.ContainsKey(ExtParameterKey.DEPOSIT_MIN_PRICE) && onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.DEPOSIT_MIN_PRICE] is Money)
						this.OnlineArticleMinPrice = (Money)onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.DEPOSIT_MIN_PRICE];
					else
						this.OnlineArticleMinPrice = this.OnlineArticlePrice;
				}

				// A deposit article code with its price adds a linked line for one unit through an
				// internal device. The new line gets a fixed price, no joining, no refund, and a
				// link back to this item.
				if(onlineArticleTransactionInfo.ExtParameters.ContainsKey(ExtParameterKey.DEPOSIT_ARTCODE)
					&& onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.DEPOSIT_ARTCODE] is int
					&& onlineArticleTransactionInfo.ExtParameters.ContainsKey(ExtParameterKey.DEPOSIT_ARTPRICE)
					&& onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.DEPOSIT_ARTPRICE] is Money)
				{
					int artCode = (int)onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.DEPOSIT_ARTCODE];
					Money artPrice = (Money)onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.DEPOSIT_ARTPRICE];

					CashProfile.Device internalSystemDevice = new CashProfile.Device(0,
						"InternalSystem",
						"InternalSystem",
						QuaneRen.Devices.DeviceType.Unknown, new QuaneRen.Devices.Port(QuaneRen.Devices.PortType.Unknown));

					if(this.Receipt.AddReceiptItem(artCode.ToString(),
						internalSystemDevice,
						null,
						false, 
						false, 
						null, 
						null,
						new QuaneRen.Globals.Units.Quantity(1, QuaneRen.Globals.Units.Quantity.QuantityTypes.QUANTITY_TYPE_COUNTABLE),
						null,
						null))
					{
						ReceiptItem receiptItem = this.Receipt.CurrentReceiptItem;
						// The new line is linked only when the receipt's current item is a
						// different item after the add.
						if(receiptItem != null && receiptItem != this)
						{
							receiptItem.OnlineArticlePrice = artPrice;
							receiptItem.OnlineArticleMinPrice = artPrice;
							receiptItem.DoNotJoin = true;
							receiptItem.IsNoRefundReceiptItem = true;
							receiptItem.parentOnlineArtItem = this;

							this.additionalOnlineArtItem = receiptItem;
						}
					}
				}

				// Same handling as the deposit block, keyed by the fuel extra-price parameters and
				// stored in the second linked-item field.
				if(onlineArticleTransactionInfo.ExtParameters.ContainsKey(ExtParameterKey.FUEL_EXTRA_PRICE)
					&& onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.FUEL_EXTRA_PRICE] is int
					&& onlineArticleTransactionInfo.ExtParameters.ContainsKey(ExtParameterKey.FUEL_EXTRA_PRICE_AMOUNT)
					&& onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.FUEL_EXTRA_PRICE_AMOUNT] is Money)
				{
					int artCode = (int)onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.FUEL_EXTRA_PRICE];
					Money artPrice = (Money)onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.FUEL_EXTRA_PRICE_AMOUNT];

					CashProfile.Device internalSystemDevice = new CashProfile.Device(0,
						"InternalSystem",
						"InternalSystem",
						QuaneRen.Devices.DeviceType.Unknown, new QuaneRen.Devices.Port(QuaneRen.Devices.PortType.Unknown));

					if(this.Receipt.AddReceiptItem(artCode.ToString(),
						internalSystemDevice,
						null,
						false, 
						false, 
						null, 
						null,
						new QuaneRen.Globals.Units.Quantity(1, QuaneRen.Globals.Units.Quantity.QuantityTypes.QUANTITY_TYPE_COUNTABLE),
						null,
						null))
					{
						ReceiptItem receiptItem = this.Receipt.CurrentReceiptItem;
						if(receiptItem != null && receiptItem != this)
						{
							receiptItem.OnlineArticlePrice = artPrice;
							receiptItem.OnlineArticleMinPrice = artPrice;
							receiptItem.DoNotJoin = true;
							receiptItem.IsNoRefundReceiptItem = true;
							receiptItem.parentOnlineArtItem = this;

							this.additionalOnlineArtItem2 = receiptItem;
						}
					}
				}

				if(onlineArticleTransactionInfo.ExtParameters.ContainsKey(ExtParameterKey.MARKUP) && onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.MARKUP] is Money)
				{
					this.OnlineArticleMarkup = (Money)onlineArticleTransactionInfo.ExtParameters[ExtParameterKey.MARKUP];
				}

				this.IndicatorStrings = onlineArticleTransactionInfo.IndicatorStrings;
				this.onlineArticleTransactionInfo = onlineArticleTransactionInfo;
			}

			/// <summary>
			/// An MPDomainException from any step, including CheckTarifficationAction, sends the
			/// error event, is logged and is shown to the cashier. Other exceptions propagate. The
			/// status becomes Running only after the service start returns.
			/// </summary>
			public void TarifficationStart(int hallNumber, int placeNumber)
			{
				Hashtable eventInfo = new Hashtable();
				eventInfo.Add(CashDeskEventInfo.RECEIPT, receipt);
				eventInfo.Add(CashDeskEventInfo.RECEIPTITEM, this);

				try
				{
					EventCenter.SendEvent(CashDeskEvents.BEFORE_TARIFFICATION_START, eventInfo);

					this.CheckTarifficationAction();

					// A missing permission ends the call with an error event but no exception and
					// no status change.
					if(!this.domainCommon.CheckPermission(CashierPermissions.TARIFFICATION_START))
					{
						eventInfo.Add(CashDeskEventInfo.MESSAGE, CashDeskSysStrings.GetString(17));
						EventCenter.SendEvent(CashDeskEvents.ON_ERROR_TARIFFICATION_START, eventInfo);
						return;
					}

					this.domainCommon.CashDeskOnlineService.TarifficationService.Start(this.tarifficationSession, hallNumber, placeNumber);
					EventCenter.SendEvent(CashDeskEvents.AFTER_TARIFFICATION_START, eventInfo);

					this.TarifficationStatus = Domain.Receipt.ReceiptItem.ReceiptItemTarifficationStatus.Running;
				}
				catch(MPDomainException ex)
				{
					Log.Write(ex, this);

					eventInfo.Add(CashDeskEventInfo.MESSAGE, ex.Message);
					EventCenter.SendEvent(CashDeskEvents.ON_ERROR_TARIFFICATION_START, eventInfo);

					this.domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
				}
			}

			/// <summary>
			/// Stops the session and applies the returned tariffication info. It then loads the
			/// article's system code for Price, which is read after that info is applied. Error
			/// handling matches TarifficationStart.
			/// </summary>
			public void TarifficationStop()
			{
				Hashtable eventInfo = new Hashtable();
				eventInfo.Add(CashDeskEventInfo.RECEIPT, receipt);
				eventInfo.Add(CashDeskEventInfo.RECEIPTITEM, this);

				try
				{
					EventCenter.SendEvent(CashDeskEvents.BEFORE_TARIFFICATION_STOP, eventInfo);

					this.CheckTarifficationAction();

					if(!this.domainCommon.CheckPermission(CashierPermissions.TARIFFICATION_STOP))
					{
						eventInfo.Add(CashDeskEventInfo.MESSAGE, CashDeskSysStrings.GetString(17));
						EventCenter.SendEvent(CashDeskEvents.ON_ERROR_TARIFFICATION_STOP, eventInfo);
						return;
					}

					this.SetTarifficationInfo(this.domainCommon.CashDeskOnlineService.TarifficationService.Stop(this.tarifficationSession));
					EventCenter.SendEvent(CashDeskEvents.AFTER_TARIFFICATION_STOP, eventInfo);

					this.article.LoadSystemArtCode(this.Price);

					// Stopped is set only when the stop, the after-event and the code load all
					// succeed.
					this.TarifficationStatus = Domain.Receipt.ReceiptItem.ReceiptItemTarifficationStatus.Stopped;
				}
				catch(MPDomainException ex)
				{
					Log.Write(ex, this);

					eventInfo.Add(CashDeskEventInfo.MESSAGE, ex.Message);
					EventCenter.SendEvent(CashDeskEvents.ON_ERROR_TARIFFICATION_STOP, eventInfo);

					this.domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
				}
			}
		}
	}
}
