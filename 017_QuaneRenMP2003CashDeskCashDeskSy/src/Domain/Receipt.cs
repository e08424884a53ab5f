/*
 * Adds a line to the receipt, either from an entered article code (AddReceiptItem) or from a
 * package id with optional marking codes (AddReceiptItemFromPack). Both methods follow the same
 * path. They block status-change notifications, time the operation, open the receipt if needed and
 * raise AddReceiptBeforeAdd. They then resolve an Article, check the sale permission, modifier,
 * tariffication and marking rules, build a ReceiptItem, run the sale-policy check, apply the
 * quantity, join the item, recalculate discounts and raise AddReceiptAfterAdd. Domain errors are
 * stored in articleError and reported through AddReceiptError. The fields articleWasFound and
 * articleError, and the mode flags, are left set for callers to read after the call.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.Globals;
using static QuaneRen.MP2003.CashDesk.Globals.Const;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.CashDeskSys.PerformanceCenter;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Занимается созданием объекта чека
	/// </summary>
	public partial class Receipt : IReceiptPrint, IPayment
	{
		#region "protected Method"

		/// <summary>
		/// добавление позиции в чек
		/// </summary>
		/// <param name="artCode"></param>
		/// <param name="device"></param>
		/// <param name="extData"></param>
		/// <returns></returns>
		protected virtual bool AddReceiptItem(
			string artCode, 
			CashProfile.Device device, 
			object extData, 
			bool isModificator, 
			bool needFindDiscount,
			int? hallId,
			int? placeId,
			Quantity? count,
			decimal? decimalCount,
			Money? customPrice)
		{
			// res starts true and is reset to false just before each CheckAddReceipt call, so it
			// ends false only when that check returns false or throws; the error handling at the
			// end uses it to decide whether to show a message.
			bool res = true;
            // While operations are blocked the call returns false before anything is opened, timed
            // or blocked.
            if (OperationsBlocked)
                return false;
			PerformanceCenter.PerformanceCenter pc = PerformanceCenter.PerformanceCenter.GetUniqueInstance();
			// changeStatus is true only if this call took the status-change block; only then does
			// this call release it, in the finally block or earlier on success.
			bool changeStatus = this.BlockStatusChanged();
			try
			{
				pc.Start(PerformanceType.AddArticle);
				bool isPack = false;
				bool isExtPack = false;
				// extData is only inspected when it is an ArticleInputType; any other object, or
				// null, leaves both pack flags false and the code is treated as an article code.
				if (extData is ArticleInputType)
				{
					switch ((ArticleInputType)extData)
					{
						case ArticleInputType.Package:
							isPack = true;
							break;
						case ArticleInputType.PackageFromExtSystem:
							// An external-system package is also a package, but it skips the
							// confirmation question asked for EAN package input below.
							isPack = isExtPack = true;
							break;
				

					}

				}
				// Reset here so that each return path below states for itself whether an article
				// was found.
				this.articleWasFound = false;
				CashProfile profile = this.domainCommon.CurrentCashProfile;
				//для определения явного ввода товара пользователем
				bool isHandle = false;
				// isHandle becomes true only when the input device is one of the profile's scale
				// devices; it also starts the AddClient timer in that case.
				CashProfile.Device[] devs = profile.Subsystems.GetDevices(Subsystems.Scale);

				foreach (CashProfile.Device scale in devs)
				{
					if (scale == device)
					{
						isHandle = true;
						pc.Start(PerformanceType.AddClient);
						break;
					}
				}
				if (!this.IsOpen)
				{
					this.Open();
				}

				// Open may fail to open the receipt, and no item may be added while payment or
				// item-info entry is in progress.
				if (!this.IsOpen || this.IsPaymentMode || this.IsReceiptItemInfoMode)
				{
					return false;
				}
				this.articleError = null;
				// eventObj is passed to every event raised by this call and gains keys as the call
				// proceeds (code, device, then error or article).
				Hashtable eventObj = new Hashtable();
				eventObj.Add(CashDeskEventInfo.Receipt, this);
				try
				{

					eventObj.Add(CashDeskEventInfo.ArticleCode, artCode);
					eventObj.Add(CashDeskEventInfo.Device, device);
					EventCenter.SendEvent(CashDeskEvents.AddReceiptBeforeAdd, eventObj);

					//получили данные по артикулу
					Article article = null;
					if (isPack)
					{
                        // For package input the code is parsed as an int package id; a non-numeric
                        // code raises FormatException, which the MPDomainException handler below
                        // does not catch.
                        article = new Article(artCode, this.PriceLevelId, int.Parse(artCode), domainCommon, hallId, placeId);

						res = false;
                        res = CheckAddReceipt(article);

						// When the profile asks for confirmation of EAN package input, a "no"
						// answer aborts through MPDomainException, so it ends in the common error
						// handling below.
						if (!isExtPack && profile.Parameters[CashPvg.ASK_ABOUT_INPUT_PACK_BY_EAN] &&
							!domainCommon.ShowDomainMessage(MessageType.Question, 
							string.Format(CashDeskSysStrings.GetString(57), 
							string.Format("{0}({1})", article.ArticleName, article.Pack.PackName))))
						{
							throw new QuaneRen.MP2003.CashDesk.Globals.Exceptions.MPDomainException(CashDeskSysStrings.GetString(1116));
						}
					}
					else
					{
						try
						{
                            article = new Article(artCode, this.PriceLevelId, domainCommon, hallId, placeId);

							res = false;
                            res = CheckAddReceipt(article);

                            // If the article has several packages and the profile enables the
                            // choice dialog, the add is parked: the call arguments are saved in
                            // PackagesChooseInfoData, choose mode is set and false is returned
                            // with articleWasFound left true. The receipt is not closed on this
                            // path.
                            if (profile.Parameters[CashPvg.SHOW_PACK_CHOOSE_DIALOG] && article.Packages.Length > 1)
                            {
                                this.PackagesChooseInfoData = new PackagesChooseInfo(
                                    article.Packages,
                                    device,
                                    isModificator,
                                    hallId,
                                    placeId,
                                    count,
                                    decimalCount,
                                    customPrice);

                                this.IsPackagesChooseMode = true;
                                this.articleWasFound = true;
                                return false;
                            }
                        }
                        catch (MPDomainTooMuchArtException exc)
						{
                            // A code that matches several articles is resolved here: a single
                            // match is used directly, otherwise the cashier chooses, if the
                            // profile allows it.
                            Log.Write(exc, this);
							this.articleWasFound = needFindDiscount;
                            if (exc.Articles.Length == 1)
                            {
                                article = exc.Articles[0];

                                res = false;
                                res = CheckAddReceipt(article);
                            }
                            else
                            {
                                // Without the choose-article parameter an ambiguous code is
                                // reported as an error and the add is abandoned.
                                if (!profile.Parameters[CashPvg.CHOOSE_ARTICLE_FROM])
                                {
                                    this.ErrorAddReceiptItem(eventObj, exc.Message);
                                    return false;
                                }
                                else
                                {
                                    //вызов выбора артикула
                                    Object[] result = domainCommon.RunDomainAction(DomainActions.ChooseArticle, exc.Articles);
                                    // A null result, an empty first slot or a non-Article first
                                    // slot is treated as a cancelled choice.
                                    if (result == null ||
                                        result[0] == null ||
                                        !(result[0] is Article))
                                    {
                                        this.ErrorAddReceiptItem(eventObj, exc.Message, false);
                                        return false;
                                    }
                                    article = (Article)result[0];


                                    res = false;
                                    res = CheckAddReceipt(article);
                                }
                            }
						}
                        catch (MPDomainTooMuchPackException exc)
                        {
                            // Several packages for the code put the receipt into package-choose
                            // mode with the saved arguments, the same way as the dialog branch
                            // above, but an error is also reported.
                            PackagesChooseInfoData = new PackagesChooseInfo(
                                exc.Packages,
                                device,
                                isModificator,
                                hallId,
                                placeId,
                                count,
                                decimalCount,
                                customPrice);

                            this.IsPackagesChooseMode = true;
                            this.ErrorAddReceiptItem(eventObj, exc.Message, false);
                            this.articleWasFound = true;
                            return false;
                        }
					}
					// From here on articleWasFound mirrors needFindDiscount; the marking checks
					// below reset it to false before they throw.
					this.articleWasFound = needFindDiscount;
					if (!domainCommon.CheckPermission(CashierPermissions.CanSale))
					{
						eventObj.Add(CashDeskEventInfo.Error, CashDeskSysStrings.GetString(17));
						EventCenter.SendEvent(CashDeskEvents.AddReceiptError, eventObj);
                        // Without the sale permission a receipt that still has no items is closed.
                        // Unlike the later checks, this one does not look at receiptDiscount.
                        if (this.ReceiptItems.Length == 0)
                        {
                            this.Close(false);
                        }
						return false;
					}
					Receipt.ReceiptItem modItem = null;
					// A modifier is attached to the current item. If the current item is itself a
					// modifier, its parent is used instead, so modifiers always hang off a
					// non-modifier item.
					if (isModificator)
					{
						//определение позиции по модификатору
						if (this.CurrentReceiptItem != null &&
							this.CurrentReceiptItem.IsModificator)
						{
							modItem = this.CurrentReceiptItem.ParentItem;
						}
						else
						{
							modItem = this.CurrentReceiptItem;
						}
					}

					//Если тарифицируемая пачка, то проверить, а не дублируется ли она?
                    if (UseTariffication && article.Pack.IsTariffication)
                    {
                        //проверка на тарифицкацию артикулов
                        if (TarifficationCode != article.ArticleId)
                        {
                            this.ErrorAddReceiptItem(eventObj, CashDeskSysStrings.GetString(1143));
                            return false;
                        }

                        if (TarifficationItem != null)
                        {

                            this.ErrorAddReceiptItem(eventObj, CashDeskSysStrings.GetString(1146));
                            return false;
                        }

                    }



					// Артикулу не задан гтин 
					if (string.IsNullOrEmpty(article.Gtin.Trim()))
					{
						// При этом артикул маркируемый
						if ((article.Pack.NeedUkzEnter || article.Pack.NeedSiEnter || article.Pack.NeedSiOrUkzEnter))
						{
							articleWasFound = false;
							throw new MPDomainException("Не задан GTIN в карточке маркируемого товара!");
						}
					}

					// Если маркируемый по УКЗ или по СИ или по СИ+УКЗ проверяем что количество неделимое 
					if (article.Pack.NeedUkzEnter || article.Pack.NeedSiEnter || article.Pack.NeedSiOrUkzEnter)
					{
						// Marked goods are allowed only with piece or weight quantities, or a
						// weight barcode whose partial type is Tenth; any other type is rejected.
						if (article.Count.Type != Quantity.QuantityTypes.Pieces && 
							article.Count.Type != Quantity.QuantityTypes.Weight && 
							(article.Count.Type != Quantity.QuantityTypes.WeighBarcode || article.Count.PartialType != Quantity.PartialTypes.Tenth))
						{
							articleWasFound = false;
							throw new MPDomainException("Количество не может быть делимым по маске для маркируемого товара!");
						}
					}

					//  Если маркируемый по СИ или по СИ+УКЗ проверяем, что данной СИ ещё нет в бланке
					if (article.Pack.NeedSiEnter || article.Pack.NeedSiOrUkzEnter)
					{
						// An SI already present in this receipt is rejected, so the same code
						// cannot be sold twice on one receipt.
						if (!string.IsNullOrEmpty(article.Si) && this.ContainsSi(article.Si))
						{
							this.articleWasFound = false;
							throw new MPDomainException("СИ уже было отсканировано в данном чеке!");
						}

					}

					// Если задана СИ но товар не маркируемый бросать ошибку
					if (!string.IsNullOrEmpty(article.Si))
					{
						// An SI on a package that needs neither SI nor SI-or-UKZ is rejected.
						if (!article.Pack.NeedSiEnter && !article.Pack.NeedSiOrUkzEnter)
						{
							articleWasFound = false;
							throw new MPDomainException(CashDeskSysStrings.GetString(1017));
						}
					}

					// A modifier cannot be attached to an item whose modifiers are blocked.
					if (modItem != null && modItem.ModificatorBlocked)
					{
						this.ErrorAddReceiptItem(eventObj, CashDeskSysStrings.GetString(1129));
						return false;
					}
					
					Receipt.ReceiptItem receiptItem = new Receipt.ReceiptItem(
						article,
						domainCommon,
						this,
						modItem,
						this.GetNewReceiptItemId(),
                        customPrice);

					// Sale-policy check. When a message is to be shown, a question lets the
					// cashier's answer become the result (with IsContinue cleared), and a plain
					// error only informs. Otherwise a generic message naming the sale policy is
					// shown. The add stops unless Result or IsContinue is true, and an empty
					// receipt without a receipt discount is closed.
					CanSaleResult canadd = this.IsCanAdd(receiptItem);
					if (!canadd.Result)
					{
						if (canadd.IsShowErrorMessage)
						{
							if (canadd.IsShowErrorMessage)
							{
								if (canadd.IsQuestion)
								{
									canadd.Result = domainCommon.ShowDomainMessage(MessageType.ErrorQuestion, true, canadd.Message);
									canadd.IsContinue = false;
								}
								else
								{
                                    domainCommon.ShowDomainMessage(MessageType.Error, true, canadd.Message);
								}
							}
						}
						else
						{
							domainCommon.ShowDomainMessage(MessageType.Error, true, string.Format(CashDeskSysStrings.GetString(1155), canadd.SalePolicyName));
						}
						if (!canadd.Result && !canadd.IsContinue)
						{
							if (this.ReceiptItems.Length == 0 && this.receiptDiscount == null)
							{
								this.Close(false);
							}
							return false;
						}
					}

                    if (receiptItem.IsOnlineArticle)
                    {
                        // Online articles need their extra parameters set; if that fails the add
                        // is abandoned.
                        if (!SetOnlineArticleExtParameters(receiptItem))
                        {
                            ErrorAddReceiptItem(eventObj, CashDeskSysStrings.GetString(1164), false);
                            return false;
                        }
                    }

                    // An explicit Quantity wins over decimalCount, which keeps the article's
                    // quantity type and partial type. With neither, the article keeps its own
                    // count.
                    if (count.HasValue)
                        article.Count = count.Value;
                    else if (decimalCount.HasValue)
                        article.Count = new Quantity(decimalCount.Value, article.Count.Type, article.Count.PartialType);

                    this.JoinItems(receiptItem);
                    if (receiptItem.NeedPriceEnter)
                    {
                        if (!receiptItem.ManualPrice.HasValue)
                            IsReceiptItemMaualPriceMode = true;
                    }

                    // Item-info entry is required when the quantity is empty, a serial or party
                    // number is needed, or a required marking code is blank (a blank SI-or-UKZ
                    // item needs both blank). Tariffication and addition items never enter this
                    // mode.
                    if (article.Count.IsEmpty || receiptItem.NeedSerialNumberEnter || receiptItem.NeedPartyNumberEnter || (
					        (receiptItem.NeedSiEnter && string.IsNullOrEmpty(receiptItem.Si?.Trim())) || (receiptItem.NeedUkzEnter && string.IsNullOrEmpty(receiptItem.Ukz?.Trim())) ||
					        (receiptItem.NeedSiOrUkzEnter && string.IsNullOrEmpty(receiptItem.Si?.Trim()) && string.IsNullOrEmpty(receiptItem.Ukz?.Trim()))))
					{
						if (!receiptItem.IsTariffication
							 && !receiptItem.IsAddition)
						{
							this.IsReceiptItemInfoMode = true;
						}
					}
                    // Discounts are recalculated only after the item has been joined, so
                    // AddReceiptAfterAdd sees the updated totals.
                    this.CalcDiscount();

					eventObj.Add(CashDeskEventInfo.Article, article);
					EventCenter.SendEvent(CashDeskEvents.AddReceiptAfterAdd, eventObj);

					// On success the status block is released here so that OnStatusChanged can be
					// raised. The finally block still runs afterwards.
					if (changeStatus)
					{
						ReleaseStatusChanged();
						this.OnStatusChanged();
					}
					ShowArticleInfoOnPrinter(receiptItem);
					return true;

				}
				catch (QuaneRen.MP2003.CashDesk.Globals.Exceptions.MPDomainException exc)
				{
					// Only MPDomainException is turned into articleError; other exception types
					// propagate after the finally block runs.
					this.articleError = exc;
				}
				// A failed add leaves no empty receipt behind unless it carries a receipt
				// discount.
				if (this.ReceiptItems.Length == 0 && this.receiptDiscount == null)
				{
					this.Close(false);
				}

                if (this.articleError != null)
				{
					eventObj.Add(CashDeskEventInfo.Error, articleError.Message);
					EventCenter.SendEvent(CashDeskEvents.AddReceiptError, eventObj);
					// The error event is always raised, but the message box needs res true and one
					// of: not from a scale, package input, or no discount lookup. Example: a scale
					// entry with needFindDiscount true and a plain code raises only the event.
					if ((!isHandle || isPack || !needFindDiscount) && res)
					{
						this.domainCommon.ShowDomainMessage(MessageType.Error, true, 
							string.Format("{0} {1} {2}", articleError.Message, CashDeskSysStrings.GetString(1189), artCode));
					}
					// When CheckAddReceipt failed, articleError is cleared, so callers see no
					// stored error for that case.
					if (!res)
					{
						this.articleError = null;
					}
					
					return false;
				}
				return true;
			}
			finally
			{
				// Releases the block only if this call took it, on every exit including early
				// returns and propagated exceptions.
				if (changeStatus)
				{
					this.ReleaseStatusChanged();
				}
				pc.Stop(PerformanceType.AddArticle);
			}
		}

		/// <summary>
		/// Convenience overload with no hall, place, Quantity or custom price. Its count is passed
		/// as decimalCount, so the article's quantity type is kept.
		/// </summary>
		public bool AddReceiptItemFromPack(
			int packId,
			CashProfile.Device device,
			bool isModificator,
			bool needFindDiscount,
            decimal count,
		    string ukz,
		    string si)
		{
			return AddReceiptItemFromPack(packId, device, isModificator, needFindDiscount, null, null, null, count, null, ukz, si);
		}

		/// <summary>
		/// добавление позиции в чек
		/// </summary>
		/// <param name="packId"></param>
		/// <param name="device"></param>
		/// <returns></returns>
		protected virtual bool AddReceiptItemFromPack(
			int packId,
			CashProfile.Device device,
			bool isModificator,
			bool needFindDiscount,
			int? hallId,
			int? placeId,
			Quantity? count,
			decimal? decimalCount,
			Money? customPrice,
            string ukz,
            string si)
		{
			// Same meaning as in AddReceiptItem: res ends false only when CheckAddReceipt returns
			// false or throws.
			bool res = true;
			if (OperationsBlocked)
				return false;

			// Timing, status blocking and receipt opening follow the same steps as AddReceiptItem.
			PerformanceCenter.PerformanceCenter pc = PerformanceCenter.PerformanceCenter.GetUniqueInstance();
			bool changeStatus = this.BlockStatusChanged();
			try
			{
				pc.Start(PerformanceType.AddArticle);

				this.articleWasFound = false;
				CashProfile profile = this.domainCommon.CurrentCashProfile;
				//для определения явного ввода товара пользователем
				bool isHandle = false;
				CashProfile.Device[] devs = profile.Subsystems.GetDevices(Subsystems.Scale);

				foreach (CashProfile.Device scale in devs)
				{
					if (scale == device)
					{
						isHandle = true;
						pc.Start(PerformanceType.AddClient);
						break;
					}
				}
				if (!this.IsOpen)
				{
					this.Open();
				}

				if (!this.IsOpen || this.IsPaymentMode || this.IsReceiptItemInfoMode)
				{
					return false;
				}
				this.articleError = null;
				Hashtable eventObj = new Hashtable();
				eventObj.Add(CashDeskEventInfo.Receipt, this);
				try
				{

					// The package id, as text, stands in the event where AddReceiptItem puts the
					// article code.
					eventObj.Add(CashDeskEventInfo.ArticleCode, packId.ToString());
					eventObj.Add(CashDeskEventInfo.Device, device);
					EventCenter.SendEvent(CashDeskEvents.AddReceiptBeforeAdd, eventObj);

					//получили данные по артикулу
					Article article = null;
                    // The article is looked up by package id, so none of the code-ambiguity or
                    // package-choice branches of AddReceiptItem apply here.
                    article = new Article(packId, this.PriceLevelId, domainCommon, hallId, placeId);

					res = false;
					res = CheckAddReceipt(article);

					// From here on articleWasFound mirrors needFindDiscount, as in AddReceiptItem.
					this.articleWasFound = needFindDiscount;
					if (!domainCommon.CheckPermission(CashierPermissions.CanSale))
					{
						eventObj.Add(CashDeskEventInfo.Error, CashDeskSysStrings.GetString(17));
						EventCenter.SendEvent(CashDeskEvents.AddReceiptError, eventObj);
						if (this.ReceiptItems.Length == 0)
						{
							this.Close(false);
						}
						return false;
					}
					Receipt.ReceiptItem modItem = null;
					if (isModificator)
					{
						//определение позиции по модификатору
						if (this.CurrentReceiptItem != null &&
							this.CurrentReceiptItem.IsModificator)
						{
							modItem = this.CurrentReceiptItem.ParentItem;
						}
						else
						{
							modItem = this.CurrentReceiptItem;
						}
					}

					//проверка на тарифицкацию артикулов
                    if (UseTariffication && article.Pack.IsTariffication)
                    {
                        // Same tariffication rule: the article id must equal TarifficationCode and
                        // only one tariffication item is allowed.
                        if (TarifficationCode != article.ArticleId)
                        {
                            this.ErrorAddReceiptItem(eventObj, CashDeskSysStrings.GetString(1143));
                            return false;
                        }

                        if (TarifficationItem != null)
                        {

                            this.ErrorAddReceiptItem(eventObj, CashDeskSysStrings.GetString(1146));
                            return false;

                        }

                    }

					// Артикулу не задан гтин 
					if (string.IsNullOrEmpty(article.Gtin.Trim()))
					{
						// При этом артикул маркируемый
						if ((article.Pack.NeedUkzEnter || article.Pack.NeedSiEnter || article.Pack.NeedSiOrUkzEnter))
						{
							articleWasFound = false;
							throw new MPDomainException("Не задан GTIN в карточке маркируемого товара!");
						}
					}

					// Если маркируемый по УКЗ или по СИ или по СИ+УКЗ проверяем что количество неделимое 
					if (article.Pack.NeedUkzEnter || article.Pack.NeedSiEnter || article.Pack.NeedSiOrUkzEnter)
					{
						// Same rule as in AddReceiptItem: only piece or weight quantities, or a
						// weight barcode with partial type Tenth.
						if (article.Count.Type != Quantity.QuantityTypes.Pieces &&
							article.Count.Type != Quantity.QuantityTypes.Weight &&
							(article.Count.Type != Quantity.QuantityTypes.WeighBarcode || article.Count.PartialType != Quantity.PartialTypes.Tenth))
						{
							articleWasFound = false;
							throw new MPDomainException("Количество не может быть делимым по маске для маркируемого товара!");
						}
						// Если маркируемый товар определен как количество в упаковке или вес, то предварительно количество должно равняться 1 или 1кг
                        if (article.Count.Type != Quantity.QuantityTypes.Pieces && decimalCount.HasValue && decimalCount.Value != 1)
						{
							articleWasFound = false;
							throw new MPDomainException("Количество для маркируемого товара должно быть равно 1!");
						}else if (count.HasValue && (count.Value.Type == Quantity.QuantityTypes.Weight && count.Value.Amount != 1 ||
							count.Value.Type == Quantity.QuantityTypes.WeighBarcode && count.Value.Amount != 1000))
						{
							articleWasFound = false;
							throw new MPDomainException("Количество для маркируемого товара должно быть равно 1!");
						}
					}

					// Если задана СИ но товар не маркируемый бросать ошибку
					if (!string.IsNullOrEmpty(article.Si))
					{
						// An SI on a package that needs neither SI nor SI-or-UKZ is rejected.
						if (!article.Pack.NeedSiEnter && !article.Pack.NeedSiOrUkzEnter)
						{
							articleWasFound = false;
							throw new MPDomainException(CashDeskSysStrings.GetString(1017));
						}
					}

					if (modItem != null && modItem.ModificatorBlocked)
					{
						this.ErrorAddReceiptItem(eventObj, CashDeskSysStrings.GetString(1129));
						return false;
					}

                    // Validated marking codes are collected first and written to the receipt item
                    // only after it is built.
                    string siUkz = null;

                    // Маркируемый и нужно ввести УКЗ
				    if (article.Pack.NeedUkzEnter)
                    {
                        // УКЗ не задан
                        if (string.IsNullOrEmpty(ukz))
                            throw new MPDomainException("УКЗ необходимо заполнить!");

                        // УКЗ не соответствует регулярному выражению
                        if (!profile.Parameters.UkzRegex.IsMatch(ukz))
                            throw new MPDomainException("УКЗ имеет неверный формат!");

                        // УКЗ был введён ранее и, возможно, даже отсканирован
                        if (ContainsUkz(ukz))
                            throw new MPDomainException("УКЗ уже существует в данном чеке!");

                        siUkz = ukz;
				    }

                    string siCode = null;
                    uint? siQuantity = null;
                    // The SI regex may define named groups gtin, qty and dec_place; groups that
                    // are absent or empty are skipped.
                    uint? siDecPlace = null;

                    // Маркируемый и нужно сканировать СИ
                    if (article.Pack.NeedSiEnter)
                    {
                        // СИ не задан
                        if (string.IsNullOrEmpty(si))
                            throw new MPDomainException("СИ необходимо заполнить!");

                        // СИ не соответствует регулярному выражению
                        if (!profile.Parameters.SiRegex.IsMatch(si))
                            throw new MPDomainException("СИ имеет неверный формат!");

				        // The SI is matched a second time to read its groups; IsMatch above
				        // guarantees that the match succeeds.
				        GroupCollection siGroups = profile.Parameters.SiRegex.Match(si).Groups;
				        // Gtin в справочнике и Gtin в скане не совпадают
                        if (!string.IsNullOrEmpty(siGroups["gtin"]?.Value) && article.Gtin != siGroups["gtin"]?.Value)
                            throw new MPDomainException("СИ не соответствует даному товару!");

                        // СИ была введёна ранее и, возможно, даже отсканирована
					    if (this.ContainsSi(si))
					        throw new MPDomainException("СИ уже существует в данном чеке!");

					    // Расчет количества из СИ
                        if (!string.IsNullOrEmpty(siGroups["qty"]?.Value))
                        {
                            try
                            {
                                // The quantity from the SI is scaled to thousandths: qty times
                                // 1000 divided by 10 to the power dec_place. Example: qty 15 with
                                // dec_place 1 gives 1500, and qty 1500 with dec_place 3 gives
                                // 1500. Without dec_place, or with 0, the parsed qty is used as
                                // is.
                                siQuantity = uint.Parse(siGroups["qty"]?.Value);

                                if (siQuantity != null && !string.IsNullOrEmpty(siGroups["dec_place"]?.Value))
                                {
                                    siDecPlace = uint.Parse(siGroups["dec_place"]?.Value);

                                    if (siDecPlace > 0)
                                        siQuantity = siQuantity * 1000 / (uint)(System.Math.Pow(10, (double)siDecPlace));
                                }
                            }
                            catch (Exception exception)
                            {
                                // A non-numeric or out-of-range qty or dec_place is logged and
                                // rethrown as MPDomainException, so it ends in the common error
                                // handling.
                                Log.Write(exception, this);
                                throw new MPDomainException("Не удается получить количеств из СИ!", exception);
                            }
                        }

                        siCode = si;
                    }

                    // Маркируемый и нужно сканировать СИ или УКЗ
					if (article.Pack.NeedSiOrUkzEnter)
					{
                        // И СИ и УКЗ не задано
                        if (string.IsNullOrEmpty(si) && string.IsNullOrEmpty(ukz))
                            throw new MPDomainException("СИ или УКЗ необходимо заполнить!");

                        if (!string.IsNullOrEmpty(si))
                        {
                            // СИ не соответствует регулярному выражению
                            if (!profile.Parameters.SiRegex.IsMatch(si))
                                throw new MPDomainException("СИ имеет неверный формат!");

                            // Same SI checks and quantity scaling as the SI-only branch above.
                            GroupCollection siGroups = profile.Parameters.SiRegex.Match(si).Groups;

                            // Gtin в справочнике и Gtin в скане не совпадают
                            if (!string.IsNullOrEmpty(siGroups["gtin"]?.Value) && article.Gtin != siGroups["gtin"]?.Value)
                                throw new MPDomainException("СИ не соответствует даному товару!");

                            // СИ была введёна ранее и, возможно, даже отсканирована
                            if (this.ContainsSi(si))
                                throw new MPDomainException("СИ уже существует в данном чеке!");

                            // Расчет количества из СИ
                            if (!string.IsNullOrEmpty(siGroups["qty"]?.Value))
                            {
                                try
                                {
                                    siQuantity = uint.Parse(siGroups["qty"]?.Value);

                                    if (siQuantity != null && !string.IsNullOrEmpty(siGroups["dec_place"]?.Value))
                                    {
                                        siDecPlace = uint.Parse(siGroups["dec_place"]?.Value);

                                        if (siDecPlace > 0)
                                            siQuantity = siQuantity * 1000 / (uint)(System.Math.Pow(10, (double)siDecPlace));
                                    }
                                }
                                catch (Exception exception)
                                {
                                    Log.Write(exception, this);
                                    throw new MPDomainException("Не удается получить количеств из СИ!", exception);
                                }
                            }

                            siCode = si;
                        }
                        else if (!string.IsNullOrEmpty(ukz))
                        {
                            // УКЗ не соответствует регулярному выражению
                            if (!profile.Parameters.UkzRegex.IsMatch(ukz))
                                throw new MPDomainException("УКЗ имеет неверный формат!");

                            // УКЗ был введён ранее и, возможно, даже отсканирован
                            if (ContainsUkz(ukz))
                                throw new MPDomainException("УКЗ уже существует в данном чеке!");

                            // UKZ-only path: it must match the profile's pattern and must not
                            // already be in this receipt.
                            siUkz = ukz;
						}
					}
					
					// Ukz and Si are set before IsCanAdd, so the sale-policy check and JoinItems
					// see the marking codes.
					Receipt.ReceiptItem receiptItem = new Receipt.ReceiptItem(
						article,
						domainCommon,
						this,
						modItem,
						this.GetNewReceiptItemId(),
                        customPrice);

                    // Устанавливаем укз и стикер
                    receiptItem.Ukz = siUkz;
                    receiptItem.Si = siCode;

					CanSaleResult canadd = this.IsCanAdd(receiptItem);
					// Same sale-policy handling as in AddReceiptItem: a question lets the answer
					// decide, and the add stops unless Result or IsContinue is true.
					if (!canadd.Result)
					{
						if (canadd.IsShowErrorMessage)
						{
							if (canadd.IsShowErrorMessage)
							{
								if (canadd.IsQuestion)
								{
									canadd.Result = domainCommon.ShowDomainMessage(MessageType.ErrorQuestion, true, canadd.Message);
									canadd.IsContinue = false;
								}
								else
								{
									domainCommon.ShowDomainMessage(MessageType.Error, true, canadd.Message);
								}
							}
						}
						else
						{
							domainCommon.ShowDomainMessage(MessageType.Error, true, string.Format(CashDeskSysStrings.GetString(1155), canadd.SalePolicyName));
						}
						if (!canadd.Result && !canadd.IsContinue)
						{
							if (this.ReceiptItems.Length == 0 && this.receiptDiscount == null)
							{
								this.Close(false);
							}
							return false;
						}
					}

                    if (receiptItem.IsOnlineArticle)
                    {
                        // Online articles need their extra parameters set; if that fails the add
                        // is abandoned.
                        if (!SetOnlineArticleExtParameters(receiptItem))
                        {
                            ErrorAddReceiptItem(eventObj, CashDeskSysStrings.GetString(1164), false);
                            return false;
                        }
                    }

                    // Quantity precedence: the SI-derived amount first, then an explicit Quantity,
                    // then decimalCount. Example: siQuantity 1500 becomes a Quantity of 1500 with
                    // the article's own type and partial type.
                    if (siQuantity.HasValue)
						article.Count = new Quantity(siQuantity.Value, article.Count.Type, article.Count.PartialType);
					else if (count.HasValue)
						article.Count = count.Value;
					else if (decimalCount.HasValue)
						article.Count = new Quantity(decimalCount.Value, article.Count.Type, article.Count.PartialType);

					// The item is joined only after its quantity and marking codes are final.
					this.JoinItems(receiptItem);
					if (receiptItem.NeedPriceEnter)
					{
						if (!receiptItem.ManualPrice.HasValue)
							IsReceiptItemMaualPriceMode = true;
					}
					// Item-info entry is required when the quantity is empty, a serial or party
					// number is needed, or a required marking code is still blank; tariffication
					// and addition items are exempt.
					if (article.Count.IsEmpty || receiptItem.NeedSerialNumberEnter || receiptItem.NeedPartyNumberEnter || (
							(receiptItem.NeedSiEnter && string.IsNullOrEmpty(receiptItem.Si?.Trim())) || (receiptItem.NeedUkzEnter && string.IsNullOrEmpty(receiptItem.Ukz?.Trim())) ||
							(receiptItem.NeedSiOrUkzEnter && string.IsNullOrEmpty(receiptItem.Si?.Trim()) && string.IsNullOrEmpty(receiptItem.Ukz?.Trim()))))
                        {
						if (!receiptItem.IsTariffication
							 && !receiptItem.IsAddition)
						{
							this.IsReceiptItemInfoMode = true;
						}
					}
                    // Discounts are recalculated after the join, before AddReceiptAfterAdd is
                    // raised.
                    this.CalcDiscount();

					eventObj.Add(CashDeskEventInfo.Article, article);
					EventCenter.SendEvent(CashDeskEvents.AddReceiptAfterAdd, eventObj);

					// On success the block is released early so that OnStatusChanged can be
					// raised; the finally block still runs.
					if (changeStatus)
					{
						ReleaseStatusChanged();
						this.OnStatusChanged();
					}
					ShowArticleInfoOnPrinter(receiptItem);
					return true;

				}
				catch (QuaneRen.MP2003.CashDesk.Globals.Exceptions.MPDomainException exc)
				{
					// Marking and format errors thrown above all end here; other exception types
					// propagate.
					this.articleError = exc;
				}
				// A failed add leaves no empty receipt behind unless it carries a receipt
				// discount.
				if (this.ReceiptItems.Length == 0 && this.receiptDiscount == null)
				{
					this.Close(false);
				}

                if (this.articleError != null)
				{
					eventObj.Add(CashDeskEventInfo.Error, articleError.Message);
					EventCenter.SendEvent(CashDeskEvents.AddReceiptError, eventObj);
					// Unlike AddReceiptItem, the message depends only on res, so scale input and
					// needFindDiscount do not suppress it.
					if (res)
					{
						this.domainCommon.ShowDomainMessage(MessageType.Error, true,
							string.Format("{0} {1} {2}", articleError.Message, CashDeskSysStrings.GetString(1189), packId.ToString()));
					}
					if (!res)
					{
						this.articleError = null;
					}

					return false;
				}
				return true;
			}
			finally
			{
				// Releases the block only if this call took it, on every exit.
				if (changeStatus)
				{
					this.ReleaseStatusChanged();
				}
				pc.Stop(PerformanceType.AddArticle);
			}
		}

		#endregion
	}
}
