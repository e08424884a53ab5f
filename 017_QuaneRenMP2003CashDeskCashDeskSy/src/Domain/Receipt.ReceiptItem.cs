// The core of the receipt item (Receipt.ReceiptItem): the sold article, its price, quantity,
// discounts and bonuses, cancelling, and the item flags read from the package properties. The
// online-article and tariffication part is in Receipt.TicketsAndOnline.cs. Also the refund item
// (Receipt.OfflineReceiptItem) that a refund or null-label receipt carries.
using System;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.Printers;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using NumProperty = QuaneRen.MP2003.Globals.SyncConst.NumProperty;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	public partial class Receipt
	{
		[Serializable]
		public partial class ReceiptItem
		{
			/// <summary>
			/// Состояние тарификации позиции.
			/// </summary>
			public enum ReceiptItemTarifficationStatus
			{
				Running,
				NotRunning,
				Stopped,
				Pause,
				NotTariffication
			}

			#region Поля

			[NonSerialized]
			private IDomainCommon domainCommon;
			private Receipt receipt;
			private Article article;
			private ReceiptItem parentItem;
			private int itemId;

			private bool isCancel;
			private TxtBinInfo cancelReason;
			private int cancelCashierId;
			private int cancelCashierForRestaurant;
			private bool blockCreateCanceledItemForRestaurant;
			private bool modificatorBlocked;
			private bool doNotJoin;
			private bool isNoRefundReceiptItem;
			private bool isSaved;
			private bool isFirstSaved;
			private bool itemWasServedUp;
			private Quantity savedCount;

			private Money offerSum = new Money(0);
			private int offerId;
			private string offerDescription = "";
			private Money receiptDiscountSum = new Money(0);
			private Money bonusSum = new Money(0);
			private Money receiptBonusSum = new Money(0);
			private int bonusId;
			private string bonusDescription = "";
			private Money minRestBonusPayment = new Money(0);
			private Dictionary<PaymentData, Money> bonusPayments = new Dictionary<PaymentData, Money>();
			private Quantity articleSetCount;
			private Quantity bonusArticleSetCount;
			private List<string> extValuesOfLoyalty = new List<string>();
			private int? gamesCount;

			private string serialNumber;
			private string partyNumber;
			private string warrantyNumber;
			private string ukz;
			private string si;
			private bool ticketPrinted;
			private bool isOnlinePrinted;
			private Dictionary<SalesExtKeys, string> salesExtData = new Dictionary<SalesExtKeys, string>();

			private OnlineArticleTransactionInfo onlineArticleTransactionInfo;
			private OnlineArticleTransactionResult onlineArticleTransactionResult;
			private Money? onlineArticlePrice;
			private Money? customArticlePrice;
			private Money? onlineArticleMinPrice;
			private Money? onlineArticleMarkup;
			private bool onlineInfoPrinted;
			private string[] indicatorStrings;
			private string ticketBarcode;
			private ReceiptItem parentOnlineArtItem;
			private ReceiptItem additionalOnlineArtItem;
			private ReceiptItem additionalOnlineArtItem2;

			private Guid tarifficationSession = Guid.NewGuid();
			private TariffCalculation tariffCalculation;
			private ReceiptItemTarifficationStatus tarifficationStatus = ReceiptItemTarifficationStatus.NotRunning;

			#endregion

			/// <param name="parentItem">Позиция, к которой добавлен модификатор (null - обычная позиция).</param>
			/// <param name="customPrice">Цена, заданная при добавлении (null - цена упаковки).</param>
			public ReceiptItem(Article article, IDomainCommon domainCommon, Receipt receipt, ReceiptItem parentItem, int itemId, Money? customPrice)
			{
				this.article = article;
				this.domainCommon = domainCommon;
				this.receipt = receipt;
				this.parentItem = parentItem;
				this.itemId = itemId;
				this.savedCount = article.Count.EmptyQuantity;
				this.articleSetCount = article.Count.EmptyQuantity;
				this.bonusArticleSetCount = article.Count.EmptyQuantity;
				if (customPrice.HasValue)
					this.CustomArticlePrice = customPrice;
			}

			internal void InitAfterDeserialization(IDomainCommon domainCommon, Receipt receipt)
			{
				this.domainCommon = domainCommon;
				this.receipt = receipt;
				this.article.InitAfterDeserialization(domainCommon);
			}

			#region Товар

			public Receipt Receipt { get { return receipt; } }
			public int ItemId { get { return itemId; } }
			public ReceiptItem ParentItem { get { return parentItem; } }
			public bool IsModificator { get { return parentItem != null; } }
			public bool IsParentModificator { get { return receipt.GetModificators(this).Length > 0; } }
			public ArtInfo[] Modificators { get { return article.Modificators; } }

			public Article GetArticle() { return article; }
			public Article.Package CurrentPackage { get { return article.Pack; } }
			public int ArticleCode { get { return article.ArticleCode; } }
			public int ArticleId { get { return article.ArticleId; } }
			public int SystemArticleCode { get { return article.SystemArticleCode; } }
			public string ArticleName { get { return article.ArticleName; } }
			public string ShortArticleName { get { return article.ShortArticleName; } }

			/// <summary>
			/// Название для показа: упаковка, если у товара их несколько.
			/// </summary>
			public string ArticleNameForView
			{
				get
				{
					if (article.Packages.Length > 1)
						return string.Format("{0}({1})", article.ArticleName, article.PackName);
					return article.ArticleName;
				}
			}

			public string BarCode { get { return article.BarCode; } }
			public string BarcExtData { get { return article.BarcExtData; } }
			public string Gtin { get { return article.Gtin; } }
			public string LocalCode { get { return article.LocalCode; } }
			public string Si { get { return si ?? article.Si; } set { si = value; } }
			public string Ukz { get { return ukz; } set { ukz = value; } }
			public string UnitName { get { return article.Pack.UnitName; } }
			public int PackId { get { return article.Pack.PackId; } }
			public TaxGrp Tax { get { return article.Tax; } }
			public int PriceLevelId { get { return article.Pack.PriceLevelId; } }
			public DiscValues[] Offers { get { return article.Offers; } }

			/// <summary>
			/// Учётная группа - первая группа дерева групп товара.
			/// </summary>
			public int DepartmentId
			{
				get
				{
					int[] groups = article.GroupTree;
					return groups.Length > 0 ? groups[0] : 0;
				}
			}

			/// <summary>
			/// Ставит цену уровня цен (скидка уровнем цен); false - у упаковки нет цены этого уровня.
			/// </summary>
			public bool SetPriceLevel(int priceLevel)
			{
				try
				{
					article.SetPriceLevel(priceLevel);
					return true;
				}
				catch (MPDomainException)
				{
					return false;
				}
			}

			public void ResetPriceLevel()
			{
				article.SetPriceLevel(receipt.PriceLevelId);
			}

			private bool GetFlag(NumProperty.PropertyKey key)
			{
				return article.Pack.GetNumberProperty(key) != 0;
			}

			public bool IsNoFiscalArticle { get { return GetFlag(NumProperty.PropertyKey.SaleNoFiscal); } }
			public bool NeedPriceEnter { get { return GetFlag(NumProperty.PropertyKey.NoPrice); } }
			public bool IsNoQuantity { get { return GetFlag(NumProperty.PropertyKey.NoQuantity); } }
			public int PackQuant { get { return CurrentPackage.PackQuant; } }
			public bool IsTariffication { get { return GetFlag(NumProperty.PropertyKey.IsTariffication) || article.Pack.IsTariffication; } }
			public bool IsAddition { get { return GetFlag(NumProperty.PropertyKey.IsAddition); } }
			public bool IsTicket { get { return GetFlag(NumProperty.PropertyKey.IsTicket); } }
			public bool NeedSerialNumberEnter { get { return GetFlag(NumProperty.PropertyKey.NeedSerialNumberEnter) && string.IsNullOrEmpty(serialNumber); } }
			public bool NeedPartyNumberEnter { get { return GetFlag(NumProperty.PropertyKey.NeedPartyNumberEnter) && string.IsNullOrEmpty(partyNumber); } }
			public int WarrantyPeriod { get { return article.Pack.GetNumberProperty(NumProperty.PropertyKey.WarrantyPeriod); } }
			public bool IsAntiShopliftingDevice { get { return GetFlag(NumProperty.PropertyKey.HasAntiShopliftingDevice); } }
			public bool IsAgeRestriction { get { return GetFlag(NumProperty.PropertyKey.HasAgeRestriction); } }
			public bool IsService { get { return article.Pack.GetNumberProperty(NumProperty.PropertyKey.PayInstrument) == 4; } }
			public bool IsArtPayment { get { return article.Pack.GetNumberProperty(NumProperty.PropertyKey.PayInstrument) > 0; } }
			public bool IsAvansItem { get { return receipt.IsAvans; } }
			public bool NeedSiEnter { get { return article.Pack.NeedSiEnter; } }
			public bool NeedUkzEnter { get { return article.Pack.NeedUkzEnter; } }
			public bool NeedSiOrUkzEnter { get { return article.Pack.NeedSiOrUkzEnter; } }

			/// <summary>
			/// Гарантийный талон печатается для позиции с гарантийным сроком один раз.
			/// </summary>
			public bool NeedPrintWarranty { get; set; }

			public string SerialNumber { get { return serialNumber; } set { serialNumber = value; } }
			public string PartyNumber { get { return partyNumber; } set { partyNumber = value; } }
			public string WarrantyNumber { get { return warrantyNumber; } set { warrantyNumber = value; } }
			public bool TicketPrinted { get { return ticketPrinted; } set { ticketPrinted = value; } }
			public bool IsOnlinePrinted { get { return isOnlinePrinted; } set { isOnlinePrinted = value; } }
			public bool IsNoRefundReceiptItem { get { return isNoRefundReceiptItem; } set { isNoRefundReceiptItem = value; } }
			public bool DoNotJoin { get { return doNotJoin; } set { doNotJoin = value; } }
			public bool ModificatorBlocked { get { return modificatorBlocked; } set { modificatorBlocked = value; } }
			public bool ItemWasServedUp { get { return itemWasServedUp; } set { itemWasServedUp = value; } }
			public bool IsSaved { get { return isSaved; } }
			public bool IsFirstSaved { get { return isFirstSaved; } }
			public int? GamesCount { get { return gamesCount; } set { gamesCount = value; } }
			public Dictionary<SalesExtKeys, string> SalesExtData { get { return salesExtData; } }
			public List<string> ExtValuesOfLoyalty { get { return extValuesOfLoyalty; } }

			public string DiscOnlineCupon { get; set; }
			public string DiscOfferOnlineCupon { get; set; }
			public string BonusOnlineCupon { get; set; }
			public string BonusOfferOnlineCupon { get; set; }
			public string SalesOfferOnlineCupon { get; set; }

			#endregion

			#region Цена и количество

			/// <summary>
			/// Цена: по тарификации, от онлайн-сервиса, заданная при добавлении, введённая вручную или цена упаковки.
			/// </summary>
			public Money Price
			{
				get
				{
					if (tariffCalculation != null)
						return tariffCalculation.Price;
					if (onlineArticlePrice.HasValue)
						return onlineArticlePrice.Value;
					if (customArticlePrice.HasValue)
						return customArticlePrice.Value;
					return article.Price;
				}
			}

			public Money? ManualPrice
			{
				get { return article.Pack.ManualPrice; }
				set { article.Pack.ManualPrice = value; }
			}

			public Money MinPrice
			{
				get { return onlineArticleMinPrice.HasValue ? onlineArticleMinPrice.Value : article.MinPrice; }
			}

			/// <summary>
			/// Мин. цена для бонусов: без расширенной мин. цены упаковки - бонусная мин. цена
			/// </summary>
			public Money ExtMinPrice { get { return article.ExtMinPrice ?? article.BonusMinPrice; } }
			public Money BonusMinPrice { get { return article.BonusMinPrice; } }

			/// <summary>
			/// Количество. Изменение заблокированного модификатора или аннулированной позиции не допускается;
			/// уменьшение требует права кассира на уменьшение количества своего типа.
			/// </summary>
			public Quantity Count
			{
				get { return tariffCalculation != null ? tariffCalculation.Count : article.Count; }
				set
				{
					if (isCancel || value == article.Count)
						return;
					if (modificatorBlocked && IsModificator)
					{
						domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1129));
						return;
					}
					if (!article.Count.IsEmpty && value < article.Count && !domainCommon.CheckPermission(DecreasePermission(value)))
					{
						domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(17));
						return;
					}
					bool changed = receipt.BlockStatusChanged();
					try
					{
						article.Count = value;
						if (changed)
						{
							receipt.ReleaseStatusChanged();
							receipt.OnStatusChanged();
						}
					}
					finally
					{
						if (changed)
							receipt.ReleaseStatusChanged();
					}
				}
			}

			private static CashierPermissions DecreasePermission(Quantity quantity)
			{
				if (quantity.Type == Quantity.QuantityTypes.Weight)
					return CashierPermissions.DecreaseWeightQuantity;
				if (quantity.PartialType != Quantity.PartialTypes.None)
					return CashierPermissions.DecreasePartialQuantity;
				return CashierPermissions.DecreaseNoWeightQuantity;
			}

			/// <summary>
			/// Количество для показа: у аннулированной позиции - ноль.
			/// </summary>
			public Quantity CountView
			{
				get { return isCancel ? Count.EmptyQuantity : Count; }
			}

			public void PlusOne()
			{
				Quantity count = Count;
				count.PlusOne();
				Count = count;
			}

			public void MinusOne()
			{
				Quantity count = Count;
				count.MinusOne();
				if (count.IsEmpty)
					return;
				Count = count;
			}

			/// <summary>
			/// Стоимость позиции без скидок; аннулированная позиция ничего не стоит.
			/// </summary>
			public Money Cost
			{
				get { return isCancel ? new Money(0) : Price * Count; }
			}

			/// <summary>
			/// Стоимость со скидками.
			/// </summary>
			public Money TotalCost
			{
				get { return Cost - TotalDiscountSum; }
			}

			#endregion

			#region Скидки и бонусы

			public Money OfferSum
			{
				get { return isCancel ? new Money(0) : offerSum; }
				set { offerSum = value; }
			}

			public int OfferId { get { return offerId; } set { offerId = value; } }
			public string OfferDescription { get { return offerDescription; } set { offerDescription = value; } }

			public Money ReceiptDiscountSum
			{
				get { return isCancel ? new Money(0) : receiptDiscountSum; }
				set { receiptDiscountSum = value; }
			}

			public Money TotalDiscountSum
			{
				get { return OfferSum + ReceiptDiscountSum; }
			}

			public Money BonusSum
			{
				get { return isCancel ? new Money(0) : bonusSum; }
				set { bonusSum = value; }
			}

			public Money ReceiptBonusSum
			{
				get { return isCancel ? new Money(0) : receiptBonusSum; }
				set { receiptBonusSum = value; }
			}

			public Money TotalBonusSum
			{
				get { return BonusSum + ReceiptBonusSum; }
			}

			public int BonusId { get { return bonusId; } set { bonusId = value; } }
			public string BonusDescription { get { return bonusDescription; } set { bonusDescription = value; } }

			/// <summary>
			/// Часть стоимости, которая должна остаться оплаченной не бонусами.
			/// </summary>
			public Money MinRestBonusPayment { get { return minRestBonusPayment; } set { minRestBonusPayment = value; } }

			public void AddBonusPayment(PaymentData paymentData, Money sum)
			{
				bonusPayments[paymentData] = sum;
			}

			public void RemoveBonusPayment(PaymentData paymentData)
			{
				bonusPayments.Remove(paymentData);
			}

			public Money BonusSumByPayment(PaymentData paymentData)
			{
				Money sum;
				return bonusPayments.TryGetValue(paymentData, out sum) ? sum : new Money(0);
			}

			/// <summary>
			/// Сумма позиции, оплаченная бонусами.
			/// </summary>
			public Money BonusPaymentSum
			{
				get
				{
					Money sum = new Money(0);
					foreach (Money payment in bonusPayments.Values)
						sum += payment;
					return sum;
				}
			}

			/// <summary>
			/// Сколько ещё можно оплатить бонусами.
			/// </summary>
			public Money RestBonusPayment
			{
				get
				{
					Money rest = TotalCost - minRestBonusPayment - BonusPaymentSum;
					return rest > new Money(0) ? rest : new Money(0);
				}
			}

			public Quantity ArticleSetCount { get { return articleSetCount; } set { articleSetCount = value; } }
			public Quantity BonusArticleSetCount { get { return bonusArticleSetCount; } set { bonusArticleSetCount = value; } }
			public void ResetArticleSetCount() { articleSetCount = Count.EmptyQuantity; }
			public void ResetBonusArticleSetCount() { bonusArticleSetCount = Count.EmptyQuantity; }

			#endregion

			#region Аннулирование

			public bool IsCancel { get { return isCancel; } }

			public TxtBinInfo CancelReason { get { return cancelReason; } set { cancelReason = value; } }
			public int CancelCashierId { get { return cancelCashierId; } }
			public int CancelCashierForRestaurant { get { return cancelCashierForRestaurant; } set { cancelCashierForRestaurant = value; } }
			internal bool BlockCreateCanceledItemForRestaurant { get { return blockCreateCanceledItemForRestaurant; } set { blockCreateCanceledItemForRestaurant = value; } }

			/// <summary>
			/// Количество, уже сохранённое в заказе: его уменьшение - отмена заказанного.
			/// </summary>
			public Quantity RestForCanceledItemCount { get { return isSaved ? savedCount : Count.EmptyQuantity; } }

			internal void SetSaved()
			{
				isFirstSaved = !isSaved;
				isSaved = true;
				savedCount = Count;
			}

			/// <summary>
			/// Аннулирует позицию вместе с её модификаторами. Позиция без количества удаляется из чека.
			/// </summary>
			public void Cancel()
			{
				if (isCancel)
					return;
				// a blocked modificator is cancelled only with its parent (Receipt.CancelModificators)
				if (modificatorBlocked && IsModificator)
				{
					domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1129));
					return;
				}
				Hashtable eventInfo = new Hashtable();
				eventInfo.Add(CashDeskEventInfo.Receipt, receipt);
				eventInfo.Add(CashDeskEventInfo.ReceiptItem, this);
				EventCenter.SendEvent(CashDeskEvents.CancelReceiptItemTry, eventInfo);
				if (!Count.IsEmpty && !domainCommon.CheckPermission(CashierPermissions.CancelReceiptItem))
				{
					EventCenter.SendEvent(CashDeskEvents.CancelReceiptItemDenied, eventInfo);
					domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(17));
					return;
				}
				bool changed = receipt.BlockStatusChanged();
				try
				{
					if (Count.IsEmpty)
					{
						receipt.RemoveReceiptItem(this);
					}
					else
					{
						if (cancelReason == null)
							cancelReason = receipt.CancelReason;
						cancelCashierId = domainCommon.CurrentCashierId;
						isCancel = true;
						receipt.CancelModificators(this);
					}
					receipt.CalcDiscount();
					EventCenter.SendEvent(CashDeskEvents.CancelReceiptItem, eventInfo);
					if (changed)
					{
						receipt.ReleaseStatusChanged();
						receipt.OnStatusChanged();
					}
				}
				finally
				{
					if (changed)
						receipt.ReleaseStatusChanged();
				}
			}

			#endregion

			#region Ввод данных позиции

			private Quantity countBeforeInfoMode;

			internal void BeginItemInfoMode()
			{
				countBeforeInfoMode = Count;
			}

			/// <param name="commit">false - введённое количество отменяется.</param>
			internal void EndItemInfoMode(bool commit)
			{
				if (!commit && !countBeforeInfoMode.IsEmpty)
					article.Count = countBeforeInfoMode;
			}

			#endregion

			#region Тарификация

			public ReceiptItemTarifficationStatus TarifficationStatus
			{
				get { return IsTariffication ? tarifficationStatus : ReceiptItemTarifficationStatus.NotTariffication; }
				private set { tarifficationStatus = value; }
			}

			/// <summary>
			/// Тарификация возможна для тарифицируемой неаннулированной позиции открытого чека.
			/// </summary>
			private void CheckTarifficationAction()
			{
				if (!IsTariffication)
					throw new MPDomainException(CashDeskSysStrings.GetString(1168));
				if (isCancel)
					throw new MPDomainException(CashDeskSysStrings.GetString(1096));
			}

			private void SetTarifficationInfo(TarifficationInfo tarifficationInfo)
			{
				if (tarifficationInfo != null)
					tariffCalculation = article.CalculateTariffication(tarifficationInfo);
			}

			public void TarifficationPause()
			{
				CheckTarifficationAction();
				SetTarifficationInfo(domainCommon.CashDeskOnlineService.TarifficationService.Pause(tarifficationSession));
				TarifficationStatus = ReceiptItemTarifficationStatus.Pause;
			}

			public void RefreshTarifficationStatus()
			{
				if (tarifficationStatus == ReceiptItemTarifficationStatus.Running)
					SetTarifficationInfo(domainCommon.CashDeskOnlineService.TarifficationService.GetTarifficationInfo(tarifficationSession));
			}

			#endregion
		}

		/// <summary>
		/// Позиция чека, по которому оформляется возврат или аннулирование (строка продаж исходного чека).
		/// </summary>
		[Serializable]
		public class OfflineReceiptItem
		{
			[NonSerialized]
			private IDomainCommon domainCommon;
			[NonSerialized]
			private Receipt receipt;

			public int SalesNum { get; set; }
			public int RefundItemMaxNumber { get; set; }
			public string FRecNum { get; set; }
			public int SRecNum { get; set; }
			public int SessId { get; set; }
			public int SystemId { get; set; }
			public SystemType SystemType { get; set; }
			public int SAreaId { get; set; }
			public int PrcLevelId { get; set; }
			public int? ArticleId { get; set; }
			public int ArticleCode { get; set; }
			public string ArticleName { get; set; }
			public string ShortArticleName { get; set; }
			public int SystemArticleCode { get; set; }
			public string UnitName { get; set; }
			public string BarCode { get; set; }
			public string Gtin { get; set; }
			public string LocalCode { get; set; }
			public string Si { get; set; }
			public string Ukz { get; set; }
			public int DepartmentId { get; set; }
			public string PackId { get; set; }
			public string PackName { get; set; }
			public int PackQuant { get; set; }
			public bool IsNoQuantity { get; set; }
			public TaxGrp Tax { get; set; }
			public Money Price { get; set; }
			public Money? BasePrice { get; set; }
			public Quantity Count { get; set; }
			public Quantity SelectedCount { get; set; }
			public Quantity SelectedCountNulabel { get; set; }
			public Money TotalDiscountSum { get; set; }
			public Money TotalBonusSum { get; set; }
			public Money BonusPaymentSum { get; set; }
			public Money RefundedPaymentBonus { get; set; }
			public bool IsPrintedPrimary { get; set; }
			public bool IsPrintedSecondary { get; set; }
			public bool IsService { get; set; }
			public bool IsAvansItem { get; set; }
			public bool IsArtPayment { get; set; }
			public bool IsNeedSi { get; set; }
			public bool IsNeedUkz { get; set; }
			public bool IsNeedSiOrUkz { get; set; }
			public Dictionary<SalesExtKeys, string> SalesExtData { get; set; }

			/// <summary>
			/// Стоимость возвращаемого количества.
			/// </summary>
			public Money Cost
			{
				get { return Price * SelectedCount; }
			}

			public Money TotalCost
			{
				get { return Cost - TotalDiscountSum; }
			}

			/// <summary>
			/// Стоимость всей строки исходного чека со скидкой.
			/// </summary>
			public Money OriginalTotalCost
			{
				get { return Price * Count - TotalDiscountSum; }
			}

			internal void InitAfterDeserialization(IDomainCommon domainCommon, Receipt receipt)
			{
				this.domainCommon = domainCommon;
				this.receipt = receipt;
			}
		}
	}
}
