/*
 * Runs the cashier's scan of an article code against a sale receipt and handles several
 * receipt-wide actions around it. FindReceiptItem opens the receipt if needed and builds an
 * Article. CheckAddReceipt gathers required flight or direction data and checks printer capacity.
 * FindReceiptItem then applies permission, tariffication, marking-code and sale-policy checks, and
 * closes an empty receipt again when any check fails. The refund-selection, item-info-mode and
 * manual-price-mode methods share one pattern: BlockStatusChanged at entry, a release in finally,
 * and one OnStatusChanged raised on success. The remaining methods save advance-out rows to the
 * SALES table and show item, payment and thanks text on the customer display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.Devices;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	public partial class Receipt : IReceiptPrint, IPayment
	{
		/// <summary>
		/// Returns true only when the scanned code passes every check, and false otherwise. Every
		/// failure path reports its error, through a message, an ErrorFindArticle event or the
		/// catch below, and closes the receipt again if it holds no items.
		/// </summary>
		public bool FindReceiptItem(string artCode, CashProfile.Device device)
		{
			
			// showError records whether a caught domain error should still be shown here. It is set
			// to false just before CheckAddReceipt, so an error thrown inside it is not shown a
			// second time, since that method shows its own message first.
			bool showError = true;

            // Nothing is opened or reset while the receipt is blocked, so the article state from
            // the previous scan stays as it was.
            if (OperationsBlocked)
            {
                //объекты заблокированы (печатается, оплачивается и т.д.)
                return false;
            }

            articleWasFound = false;

			if (!IsOpen)
			{
				// A scan on a closed receipt opens it here. The failure paths below call
				// Close(false) when ReceiptItems is empty, so a failed first scan leaves no empty
				// receipt open.
				Open();
			}

			// Reading IsOpen again covers the case where Open did not succeed. Scans are refused
			// while payment or item-info mode is active.
			if (!IsOpen || IsPaymentMode || IsReceiptItemInfoMode)
			{
				return false;
			}
			// Cleared on each scan, so articleError only ever describes the current code.
			articleError = null;

			// The same table is passed to the error events. It gains an Error key at most once per
			// call, because every path that adds Error then returns.
			Hashtable eventInfo = new Hashtable();
			eventInfo.Add(CashDeskEventInfo.Receipt, this);
			try
			{
				eventInfo.Add(CashDeskEventInfo.ArticleCode, artCode);
				eventInfo.Add(CashDeskEventInfo.Device, device);

				Article article = null;
				try
				{
					// An MPDomainException thrown here skips to the outer catch while showError is
					// still true.
					article = new Article(artCode, PriceLevelId, domainCommon, null, null);
					// If the Article constructor throws a domain error, showError is still true and
					// the error is reported below together with the scanned code. If the error
					// comes from CheckAddReceipt, showError stays false.
					showError = false;
					showError = CheckAddReceipt(article);
				}
				catch (MPDomainTooMuchArtException tooMuchArtException)
				{
					Log.Write(tooMuchArtException, this);
					ErrorAddReceiptItem(eventInfo, tooMuchArtException.Message);
					return false;
				}
				catch (MPDomainTooMuchPackException tooMuchPackException)
				{
					// Not logged, and false suppresses the message, so only the ErrorFindArticle
					// event and the empty-receipt close happen.
					ErrorAddReceiptItem(eventInfo, tooMuchPackException.Message, false);
					return false;
				}

				// When the permission is missing, the error is only placed into eventInfo, no
				// event is sent from here, and an empty receipt is closed.
				if (!domainCommon.CheckPermission(CashierPermissions.EditReceiptPosition))
				{
					eventInfo.Add(CashDeskEventInfo.Error, CashDeskSysStrings.GetString(17));
					if (ReceiptItems.Length == 0)
						Close(false);

					return false;
				}

                // With tariffication in use, a tariffication pack is accepted only if it is the
                // configured TarifficationCode article and no tariffication item is on the receipt
                // yet.
                if (UseTariffication && article.Pack.IsTariffication)
                {
                    if (TarifficationCode != article.ArticleId)
                    {
                        ErrorAddReceiptItem(eventInfo, CashDeskSysStrings.GetString(1143));
                        return false;
                    }
                    
                    if (TarifficationItem != null)
                    {
                        ErrorAddReceiptItem(eventInfo, CashDeskSysStrings.GetString(1146));
                        return false;
                    }
                }

				// A marked article must have a non-blank GTIN. A blank GTIN on an unmarked article
				// is allowed.
				if (string.IsNullOrEmpty(article.Gtin.Trim()))
				{
					//попытка продать маркируемый товар с пустым GTIN
					if (article.Pack.NeedUkzEnter || article.Pack.NeedSiEnter || article.Pack.NeedSiOrUkzEnter)
					{
						articleWasFound = false;
						throw new MPDomainException("Не задан GTIN в карточке маркируемого товара!");
					}
				}

				//подключен параметр "Запрошен ввод УКЗ (для ЗВ)"
				//или подключен параметр "Запрошен ввод СИ (для ТН ВЭД)"
				//или подключен параметр "Запрошен ввод СИ или УКЗ (для ТН ВЭД)"
				if (article.Pack.NeedUkzEnter || article.Pack.NeedSiEnter || article.Pack.NeedSiOrUkzEnter)
				{
					//можно использовать только штучный или упаковочный товар в полной упаковке
					if (!((article.Count.Type == Quantity.QuantityTypes.Unit) ||
					      (article.Count.Type == Quantity.QuantityTypes.Package) ||
					      ((article.Count.Type == Quantity.QuantityTypes.PartialUnit) &&
					       (article.Count.PartialType == Quantity.PartialTypes.Full))))
					{
						// Marked goods may be sold only as whole units, whole packages, or a
						// partial-unit count of type Full. Any other count throws to the outer
						// catch.
						articleWasFound = false;
						throw new MPDomainException("Количество не может быть делимым по маске для маркируемого товара!");
					}
				}

				//подключен параметр "Запрошен ввод СИ (для ТН ВЭД)"
				//или подключен параметр "Запрошен ввод СИ или УКЗ (для ТН ВЭД)"
				if (article.Pack.NeedSiEnter || article.Pack.NeedSiOrUkzEnter)
				{
					// Rejects an identification code already present on this receipt, so the same
					// code cannot be sold twice in one receipt.
					if (!string.IsNullOrEmpty(article.Si) && ContainsSi(article.Si))
					{
						articleWasFound = false;
						throw new MPDomainException("СИ уже было отсканировано в данном чеке!");
					}
				}

				// The opposite case: a code carrying an identification code is rejected when its
				// pack requires neither SI nor SI-or-UKZ entry.
				if (!string.IsNullOrEmpty(article.Si) && !article.Pack.NeedSiEnter && !article.Pack.NeedSiOrUkzEnter)
				{
					articleWasFound = false;
					throw new MPDomainException(CashDeskSysStrings.GetString(1017));
				}

				// GetNewReceiptItemId advances the counter even when this item is rejected below.
				ReceiptItem item = new ReceiptItem(article, domainCommon, this, null, GetNewReceiptItemId(), null);
				CanSaleResult canAdd = IsCanAdd(item);
				if (!canAdd.Result)
				{
					if (canAdd.IsShowErrorMessage)
					{
						if (canAdd.IsQuestion)
						{
							// For a question, Result becomes the cashier's answer. IsContinue is
							// forced false, so a "no" answer ends the scan at the check below, and
							// a "yes" lets the item proceed.
							canAdd.Result = domainCommon.ShowDomainMessage(MessageType.ErrorQuestion, true, canAdd.Message);
							canAdd.IsContinue = false;
						}
						else
						{
							domainCommon.ShowDomainMessage(MessageType.Error, true, canAdd.Message);
						}
					}
					else
					{
						// Without a prepared message, the error text is built from string 1155
						// with the name of the sale policy that refused the item.
						domainCommon.ShowDomainMessage(MessageType.Error, true,
							string.Format(CashDeskSysStrings.GetString(1155), canAdd.SalePolicyName));
					}

					// An item continues only if the check finally allowed it or the result asked
					// to continue. The receipt is closed here only when it has no items and no
					// receipt discount.
					if (!canAdd.Result && !canAdd.IsContinue)
					{
						if (ReceiptItems.Length == 0 && receiptDiscount == null)
							Close(false);

						return false;
					}
				}

				if (item.IsOnlineArticle)
				{
					// Online articles need their extra parameters filled. On failure the
					// ErrorFindArticle event is sent without showing a message.
					if (!SetOnlineArticleExtParameters(item))
					{
						ErrorAddReceiptItem(eventInfo, CashDeskSysStrings.GetString(1164), false);

						return false;
					}
				}

				// Every check passed for the scanned code.
				return true;
			}
			catch (MPDomainException domainEx)
			{
				// Only MPDomainException is caught here. Other exception types leave the method
				// without the close or message below.
				articleError = domainEx;

			}

			if (ReceiptItems.Length == 0 && receiptDiscount == null)
				Close(false);

			if (articleError != null)
			{
				if (showError)
				{
					// The message joins the error text, string 1189 and the scanned code, for
					// example "<error> <1189 text> 4600001".
					domainCommon.ShowDomainMessage(MessageType.Error, true,
						string.Format("{0} {1} {2}", articleError.Message, CashDeskSysStrings.GetString(1189),
							artCode));
				}
				// An error already shown inside CheckAddReceipt is not kept in articleError. An
				// error shown here stays there after the method returns.
				if (!showError)
					articleError = null;

				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Returns true when no extra data had to be requested, or when the cashier supplied all of
		/// it. Each refusal is shown first and then thrown as MPDomainException, which is why the
		/// caller must not show it again.
		/// </summary>
		private bool CheckAddReceipt(Article article)
		{
			bool result = true;

			CashProfile currentCashProfile = domainCommon.CurrentCashProfile;

			// With REQARTICLECARD set, a receipt-level discount with a client is required before
			// any article is added.
			if (currentCashProfile.Parameters[CashPvg.REQARTICLECARD])
			{
				if (ReceiptDiscount == null || ReceiptDiscount.Client == null)
				{
					domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(1207));
					throw new MPDomainException(CashDeskSysStrings.GetString(1207));
				}
			}

			List<SalesExtInfoParameter> extInfo = new List<SalesExtInfoParameter>();

			if (currentCashProfile.Parameters[CashPvg.FILTEREIPRBF])
			{
				// The direction is asked for only once per receipt. After it is stored in
				// SalesExtData, later scans skip this prompt.
				if (!SalesExtData.ContainsKey(SalesExtKeys.LiftOffDirection))
				{
					object def = null;
					// With exactly one configured direction, that direction is preselected. With
					// zero or several directions, no default is offered.
					if (currentCashProfile.Parameters.Directions.Keys.Count == 1)
					{
						using (Dictionary<object, string>.KeyCollection.Enumerator
							enum1 = currentCashProfile.Parameters.Directions.Keys.GetEnumerator())
						{
							enum1.MoveNext();
							def = enum1.Current;
						}
					}
					// An empty DirectionParamName falls back to a built-in label for the prompt.
					extInfo.Add(new SalesExtInfoParameter(SalesExtKeys.LiftOffDirection,
						string.IsNullOrEmpty(currentCashProfile.Parameters.DirectionParamName)
							? "Прилет/вылет"
							: currentCashProfile.Parameters.DirectionParamName)
					{
						DataType = SalesExtParameterDataType.Array,
						Values = currentCashProfile.Parameters.Directions,
						Value = def
					});
				}
			}

			if (currentCashProfile.Parameters[CashPvg.PROMPTFORRBD])
			{
				// If any one of destination, day or month is missing, all three are asked for
				// again together.
				if (!SalesExtData.ContainsKey(SalesExtKeys.Destination) || !SalesExtData.ContainsKey(SalesExtKeys.MonthOfFly) || !SalesExtData.ContainsKey(SalesExtKeys.DayOfFly))
				{
					extInfo.Add(new SalesExtInfoParameter(SalesExtKeys.Destination, CashDeskSysStrings.GetString(2888)));
					extInfo.Add(new SalesExtInfoParameter(SalesExtKeys.DayOfFly, CashDeskSysStrings.GetString(2887)));
					extInfo.Add(new SalesExtInfoParameter(SalesExtKeys.MonthOfFly, CashDeskSysStrings.GetString(2886)));
				}
			}

			if (currentCashProfile.Parameters[CashPvg.REQNUMBERFLYIFRARTS])
			{
				// If either the flight number or the airport is missing, the combined flight info
				// and both fields are prompted.
				if (!SalesExtData.ContainsKey(SalesExtKeys.FlightNumber) || !SalesExtData.ContainsKey(SalesExtKeys.FlightAirport))
				{
					extInfo.Add(new SalesExtInfoParameter(SalesExtKeys.FlightInfo, CashDeskSysStrings.GetString(2899)));
					extInfo.Add(new SalesExtInfoParameter(SalesExtKeys.FlightAirport, "Код аэропорта"));
					extInfo.Add(new SalesExtInfoParameter(SalesExtKeys.FlightNumber, "Номер рейса"));
				}
			}


			

			bool ok = true;
			// Repeats the prompt until every field has a value. An empty field shows a warning and
			// asks again, and closing the prompt ends the loop with an exception. With no fields
			// to ask, the loop is skipped and result stays true.
			while (extInfo.Count > 0)
			{
				result = false;


				// The action's first returned element is the confirmation flag. The values the
				// cashier entered are then read back from each parameter's Value.
				ok = (bool)domainCommon.RunDomainAction(DomainActions.ReceiptSalesExtParamsEnter, new object[] { extInfo.ToArray(), CashDeskSysStrings.GetString(2890) })[0];
				if (ok)
				{
					try
					{
						string flightAirport = string.Empty;
						string flightNumber = string.Empty;

						foreach (var info in extInfo)
						{
							// Stops at the first empty value with result false. Values stored
							// before that point stay in SalesExtData and are overwritten on the
							// next pass.
							if (string.IsNullOrEmpty(info.Value?.ToString()))
							{
								result = false;
								domainCommon.ShowDomainMessage(MessageType.Warning, string.Format(CashDeskSysStrings.GetString(127), info.Description));

								break;
							}
							result = true;
							// Stored as strings, overwriting any earlier value for the same key.
							if (SalesExtData.ContainsKey(info.Id))
							{
								SalesExtData[info.Id] = info.Value.ToString();
							}
							else
							{
								SalesExtData.Add(info.Id, info.Value.ToString());
							}

							if (info.Id == SalesExtKeys.FlightAirport)
							{
								flightAirport = info.Value.ToString();
							}
							else if (info.Id == SalesExtKeys.FlightNumber)
							{
								flightNumber = info.Value.ToString();
							}
						}

                        // Airport "SVO" and number "123" give "SVO123". The combined key is
                        // written only when at least one part is non-blank.
                        string flightAirAndNum = (flightAirport + flightNumber).Trim();

                        if (!string.IsNullOrEmpty(flightAirAndNum))
                        {
                            if (SalesExtData.ContainsKey(SalesExtKeys.FlightNumberAndAirPort))
                            {
                                SalesExtData[SalesExtKeys.FlightNumberAndAirPort] = flightAirAndNum;
                            }
                            else
                            {
                                SalesExtData.Add(SalesExtKeys.FlightNumberAndAirPort, flightAirAndNum);
                            }
                        }
					}
					catch (Exception ex)
					{
						// Any failure while storing is logged, shown, and rethrown as
						// MPDomainException, so FindReceiptItem's catch can record it.
						Log.Write(ex, this);
						domainCommon.ShowDomainMessage(MessageType.Error, ex.Message);
						throw new MPDomainException(ex.Message, ex);
					}
				}

				if (result)
					break;

				// A false ok means the prompt was closed without confirming, which aborts the
				// whole scan.
				if (!ok) //action closed
				{
					domainCommon.ShowDomainMessage(MessageType.Error, CashDeskSysStrings.GetString(128));
					throw new MPDomainException(CashDeskSysStrings.GetString(128));
				}
			}

			// The capacity check runs unless WITHOUTLISENS is set. The counts include the new
			// article: 3 packs, 1 SI and 2 units on the receipt, plus a new SI-requiring article,
			// give CheckSizeReceipt(4, 2, 2).
			if (!currentCashProfile.Parameters[CashPvg.WITHOUTLISENS])
			{
				int qtyPacks, qtyUnits, qtySI;
				qtyPacks = GetQtyItems(out qtySI, out qtyUnits);
				qtyPacks = qtyPacks + 1;

				if (article.Pack.NeedSiEnter || article.Pack.NeedSiOrUkzEnter)
					qtySI = qtySI + 1;

				if (article.Pack.NeedUkzEnter)
					qtyUnits = qtyUnits + 1;

				// With no print manager or no primary printer, the ?? true makes the check pass.
				if (!(PrintManager?.PrimaryPrinter?.CheckSizeReceipt(qtyPacks, qtyUnits, qtySI) ?? true))
				{
					result = false;
					domainCommon.ShowDomainMessage(MessageType.Error, "Превышен максимально допустимый объем чека!");
					throw new MPDomainException("Превышен максимально допустимый объем чека!");
				}
			}

			return result;

		}

		private int GetNewReceiptItemId()
		{
			// The post-increment returns the current value and then advances it, so ids are handed
			// out in sequence: 0, 1, 2 and so on from whatever the field held.
			return receiptItemId++;
		}

		/// <summary>
		/// Обработка ошибки добавления и вывод сообщений 
		/// </summary>
		/// <param name="eventInfo">таблица</param>
		/// <param name="msg">сообщение</param>
		private void ErrorAddReceiptItem(Hashtable eventInfo, string msg)
		{
			// The two-argument form always shows the message.
			ErrorAddReceiptItem(eventInfo, msg, true);
		}

		/// <summary>
		/// Обработка ошибки добавления и вывод сообщений 
		/// </summary>
		/// <param name="eventInfo">таблица</param>
		/// <param name="msg">сообщение</param>
		private void ErrorAddReceiptItem(Hashtable eventInfo, string msg, bool showError)
		{
			// Adds the Error key, so the eventInfo passed in must not already contain one, since
			// Hashtable.Add throws on a duplicate key.
			eventInfo.Add(CashDeskEventInfo.Error, msg);
			EventCenter.SendEvent(CashDeskEvents.ErrorFindArticle, eventInfo);

			if (showError)
				domainCommon.ShowDomainMessage(MessageType.Error, msg);
			// This close is based only on item count, and unlike FindReceiptItem's own close it
			// ignores any receipt discount.
			if (ReceiptItems.Length == 0)
				Close(false);
		}

		/// <summary>
		/// Обнулить возвращаемые единицы товара
		/// </summary>
		public void ClearRefundItems()
		{
			// The status-change block is released before OnStatusChanged so that a single
			// notification follows the bulk change. The finally block also releases it on the
			// permission-denied return.
			bool changeOn = BlockStatusChanged();
			try
			{
				Hashtable eventInfo = new Hashtable();
				eventInfo.Add(CashDeskEventInfo.Receipt, this);

				EventCenter.SendEvent(CashDeskEvents.BeforeRefundItemsClear, eventInfo);

				if (!domainCommon.CheckPermission(CashierPermissions.RefundItemsSelect))
				{
					eventInfo.Add(CashDeskEventInfo.Error, CashDeskSysStrings.GetString(17));
					EventCenter.SendEvent(CashDeskEvents.RefundItemsClearFail, eventInfo);
					return;
				}

				foreach (OfflineReceiptItem item in offlineReceiptItems)
				{
					// Resets the selection to zero but keeps the item's quantity type and partial
					// type, and drops any scanned SI or UKZ.
					item.SelectedCount = new Quantity(0, item.Count.Type, item.Count.PartialType);
					item.Si = null;
					item.Ukz = null;
				}

				EventCenter.SendEvent(CashDeskEvents.RefundItemsCleared, eventInfo);

				if (changeOn)
				{
					ReleaseStatusChanged();
					OnStatusChanged();
				}
			}
			finally
			{
				if (changeOn)
					ReleaseStatusChanged();
			}
		}

		/// <summary>
		/// Выбрать max кол-во возвращаемых единиц для всех позиций
		/// </summary>
		public void SetMaxAllRefundItems()
		{
			// Same block, event and permission pattern as ClearRefundItems, but with the
			// RefundItemsSelectAll permission and events.
			bool changeOn = BlockStatusChanged();
			try
			{
				Hashtable eventInfo = new Hashtable();
				eventInfo.Add(CashDeskEventInfo.Receipt, this);

				EventCenter.SendEvent(CashDeskEvents.BeforeRefundItemsSelectAll, eventInfo);

				if (!domainCommon.CheckPermission(CashierPermissions.RefundItemsSelectAll))
				{
					eventInfo.Add(CashDeskEventInfo.Error, CashDeskSysStrings.GetString(17));
					EventCenter.SendEvent(CashDeskEvents.RefundItemsSelectAllFail, eventInfo);
					return;
				}

				foreach (OfflineReceiptItem item in offlineReceiptItems)
				{
					// Selects each item's full original count for refund.
					item.SelectedCount = item.Count;
				}

				EventCenter.SendEvent(CashDeskEvents.RefundItemsAllSelected, eventInfo);

				if (changeOn)
				{
					ReleaseStatusChanged();
					OnStatusChanged();
				}
			}
			finally
			{
				if (changeOn)
					ReleaseStatusChanged();
			}
		}

		/// <summary>
		/// Выбрать max кол-во возвращаемых единиц без маркировки для всех позиций
		/// </summary>
		public void SetMaxAllNulabelItems()
		{
			// Unlike the two methods above, it checks no permission and sends no events.
			bool changeOn = BlockStatusChanged();

			try
			{
				foreach (var selectedItem in offlineReceiptItems)
				{
					selectedItem.SelectedCountNulabel = selectedItem.Count;
				}

				if (changeOn)
				{
					ReleaseStatusChanged();
					OnStatusChanged();
				}
			}
			finally
			{
				if (changeOn)
					ReleaseStatusChanged();
			}
		}

		/// <summary>
		/// Ничего не делающее действие - для сброса состояния индицируемого на дисплее покупателя
		/// </summary>
		public void EmptyAction()
		{
			// Does nothing except raise OnStatusChanged when the block was acquired here, which
			// lets listeners such as the customer display refresh.
			bool changeOn = BlockStatusChanged();
			try
			{
				if (changeOn)
				{
					ReleaseStatusChanged();
					OnStatusChanged();
				}
			}
			finally
			{
				if (changeOn)
					ReleaseStatusChanged();
			}
		}

		/// <summary>
		/// Collects, in receipt order, the items whose ParentItem is the given item. An item with
		/// no children gives an empty array.
		/// </summary>
		internal ReceiptItem[] GetModificators(ReceiptItem receiptItem)
		{
			List<ReceiptItem> result = new List<ReceiptItem>();
			foreach (ReceiptItem item in receiptItems)
			{
				if (item.ParentItem == receiptItem)
					result.Add(item);
			}

			return result.ToArray();
		}

		/// <summary>
		/// Only MPCashDeskException and DeviceException become DrawerOpenFail events. Any other
		/// exception propagates to the caller.
		/// </summary>
		private void OpenCashBox()
		{
			Hashtable eventInfo = new Hashtable();
			try
			{
				EventCenter.SendEvent(CashDeskEvents.BeforeDrawerOpen, eventInfo);
				PrintManager.OpenDrawer();
				EventCenter.SendEvent(CashDeskEvents.DrawerOpen, eventInfo);
			}
			catch (MPCashDeskException cdEx)
			{
				Log.Write(cdEx, this);
				eventInfo.Add(CashDeskEventInfo.Error, cdEx.Message);
				EventCenter.SendEvent(CashDeskEvents.DrawerOpenFail, eventInfo);
			}
			catch (DeviceException devEx)
			{
				Log.Write(devEx, this);
				eventInfo.Add(CashDeskEventInfo.Error, devEx.Message);
				EventCenter.SendEvent(CashDeskEvents.DrawerOpenFail, eventInfo);
			}
		}

		public void ResetIsOnlinePrinted()
		{
			foreach (ReceiptItem item in receiptItems)
			{
				// Sets the flag to true on every item, despite the method's name.
				item.IsOnlinePrinted = true;
			}
		}

		public void BlockModificators()
		{
			foreach (ReceiptItem item in receiptItems)
			{
				item.ModificatorBlocked = true;
			}
		}

		/// <summary>
		/// Leaves item-info mode only when the current item is complete. Each early return without
		/// a mode change keeps the cashier in the mode to finish input, and ShowIndicatorInfo runs
		/// on every exit.
		/// </summary>
		public void EndReceiptItemInfoMode(bool commit)
		{
			bool changeOn = BlockStatusChanged();
			try
			{
				// An empty count cancelled without commit drops the item, unless it is a
				// tariffication item.
				if (CurrentReceiptItem.Count.IsEmpty && !commit && !CurrentReceiptItem.IsTariffication)
				{
					CurrentReceiptItem.Cancel();
					// A null current item after Cancel means the item is gone, so the mode ends at
					// once. If the item still exists but is not marked cancelled, the mode is
					// kept.
					if (CurrentReceiptItem == null)
					{
						this.isReceiptItemInfoMode = false;
						if (changeOn)
						{
							ReleaseStatusChanged();
							OnStatusChanged();
						}
						return;
					}
					if (!CurrentReceiptItem.IsCancel)
					{
						return;
					}
				}

				// Serial and party numbers are required for both commit and cancel. Either missing
				// value keeps the mode on.
				if (CurrentReceiptItem.NeedSerialNumberEnter)
				{
					if (string.IsNullOrEmpty(CurrentReceiptItem.SerialNumber?.Trim()))
					{
						domainCommon.ShowDomainMessage(MessageType.Error, "Введите серийный номер!");
						return;
					}
				}

				if (CurrentReceiptItem.NeedPartyNumberEnter)
				{
					if (string.IsNullOrEmpty(CurrentReceiptItem.PartyNumber?.Trim()))
					{
						domainCommon.ShowDomainMessage(MessageType.Error, "Введите номер партии!");
						return;
					}
				}

				//обязательный ввод УКЗ или СИ включен
				if (CurrentReceiptItem.NeedUkzEnter || (CurrentReceiptItem.NeedSiEnter || CurrentReceiptItem.NeedSiOrUkzEnter))
				{
					//финализация добавления позиции
					if (commit)
					{
						//ввод УКЗ включен, но УКЗ не отсканировано
						if (CurrentReceiptItem.NeedUkzEnter)
						{
							if (string.IsNullOrEmpty(CurrentReceiptItem.Ukz?.Trim()))
							{
								//отображаем сообщение об ошибке в поле не введенного УКЗ
								domainCommon.ShowDomainMessage(MessageType.Error, "Отсканируйте УКЗ товара!");

								//заходим снова в ввод УКЗ	
								return;
							}


						}

						//ввод СИ включен, но СИ не отсканировано
						if (CurrentReceiptItem.NeedSiEnter)
						{
							if (string.IsNullOrEmpty(CurrentReceiptItem.Si?.Trim()))
							{
								//отображаем сообщение об ошибке в поле не введенного СИ
								domainCommon.ShowDomainMessage(MessageType.Error, "Отсканируйте Средство Идентификации товара!");

								//заходим снова в ввод СИ
								return;

							}
						}

						//ввод СИ или УКЗ включен, но СИ и УКЗ не отсканированы
						if (CurrentReceiptItem.NeedSiOrUkzEnter
							&& string.IsNullOrEmpty(CurrentReceiptItem.Si?.Trim())
							&& string.IsNullOrEmpty(CurrentReceiptItem.Ukz?.Trim()))
						{
							//отображаем сообщение об ошибке в поле не введенного СИ или УКЗ
							domainCommon.ShowDomainMessage(MessageType.Error, "Отсканируйте Средство Идентификации товара или УКЗ!");

							//заходим снова в ввод СИ
							return;

						}
					}
					//отмена добавления позиции
					else
					{
						//ввод УКЗ включен, но УКЗ не отсканировано
						//или ввод СИ включен, но СИ не отсканировано
						//или ввод СИ или УКЗ включен, но СИ или УКЗ не отсканированы
						if ((CurrentReceiptItem.NeedUkzEnter && string.IsNullOrEmpty(CurrentReceiptItem.Ukz?.Trim()))
							|| (CurrentReceiptItem.NeedSiEnter && string.IsNullOrEmpty(CurrentReceiptItem.Si?.Trim()))
							|| (CurrentReceiptItem.NeedSiOrUkzEnter && string.IsNullOrEmpty(CurrentReceiptItem.Si?.Trim()) && string.IsNullOrEmpty(CurrentReceiptItem.Ukz?.Trim())))
						{

							//отменяем данную позицию
							var test = CurrentReceiptItem;
							// The cancelled item is also removed from the list, so the same
							// barcode can be added again later.
							test.Cancel();
							//и удаляем данную позицию из списка позиций чека (чтобы иметь возможность добавлять обратно другой товар с тем же штрихкодом,
							//если в начале была зажата кнопка "CAPS" для добавления нового товара в упаковке, когда он уже добавлен как товар в штуках)
							RemoveReceiptItem(test);

							//с новой позицией ничего не делаем - пользователь вызвал ввод
							//убирается фокус с компонента на котором отображается название товара
							isReceiptItemInfoMode = false;

							// On this cancel path, JoinItems and CalcDiscount are not run.
							if (changeOn)
							{
								ReleaseStatusChanged();
								OnStatusChanged();
							}
							return;

						}						
					}				
				}

				// The property is read back after it is set, so the method returns early if the
				// mode is still on after the setter runs.
				IsReceiptItemInfoMode = false;

				if (IsReceiptItemInfoMode)
				{
					return;
				}

				// Finishes the item first, then merges it with matching items and recalculates
				// discounts on the merged result.
				CurrentReceiptItem.EndItemInfoMode(commit);

				JoinItems(currentReceiptItem);

				CalcDiscount();

			}
			finally
			{
				if (changeOn)
					ReleaseStatusChanged();
				ShowIndicatorInfo();
			}
		}


		/// <summary>
		/// Mirrors EndReceiptItemInfoMode's handling of an empty, uncommitted item, but checks no
		/// serial, party or marking data and does not refresh the indicator.
		/// </summary>
		public void EndReceiptItemManualPriceMode(bool commit)
		{
			bool changeOn = BlockStatusChanged();
			try
			{
				if (CurrentReceiptItem.Count.IsEmpty && !commit && !CurrentReceiptItem.IsTariffication)
				{
					CurrentReceiptItem.Cancel();
					if (CurrentReceiptItem == null)
					{
						this.isReceiptItemManualPriceMode = false;
						if (changeOn)
						{
							ReleaseStatusChanged();
							OnStatusChanged();
						}
						return;
					}
					if (!CurrentReceiptItem.IsCancel)
					{
						return;
					}
				}

				isReceiptItemManualPriceMode = false;

				if (isReceiptItemManualPriceMode)
				{
					return;
				}

				// Runs only when the item was not dropped: it merges the edited item and
				// recalculates discounts.
				JoinItems(currentReceiptItem);

				CalcDiscount();

			}
			finally
			{
				if (changeOn)
					ReleaseStatusChanged();
			}
		}

		#region AvansOut
		internal bool IsAvansOut
		{
			get { return isAvansOut; }
			set { isAvansOut = value; }
		}

		internal void CloseAvansOut()
		{
			//сохраняем
			SaveAvansOut();
			//закрываем
			Close(false);
		}

		private void SaveAvansOut()
		{
			// Clearing both tables first means only the rows built in this call are saved.
			dataSet.SALES.Clear();
			dataSet.SALESEXT.Clear();

			foreach (OfflineReceiptItem offlineReceiptItem in offlineReceiptItems)
			{
				// Items with no selected quantity are skipped, so only selected refund lines
				// produce SALES rows.
				if (offlineReceiptItem.SelectedCount.Amount > 0)
				{
					AddAvansOutItem(offlineReceiptItem);
				}
			}

			salesGateway.Save(salesGateway, salesExtGateway);

			this.receiptSaved = true;
		}

		private void AddAvansOutItem(OfflineReceiptItem offlineReceiptItem)
		{
			ReceiptDataSet.SALESRow salesRow = dataSet.SALES.NewSALESRow();
			SessionInfo sessionInfo = domainCommon.SessionInfo;
			// The sales number is the next refund number padded on the right to three digits,
			// followed by SalesNum padded on the left to five. RefundItemMaxNumber 4 and SalesNum
			// 12 give "5" then "500" then "50000012". A value above 999 or 99999 makes a pad count
			// negative, and the string constructor throws ArgumentOutOfRangeException.
			string salesNum = (offlineReceiptItem.RefundItemMaxNumber + 1).ToString();
			salesNum += new string('0', 3 - salesNum.Length);
			string tmp = offlineReceiptItem.SalesNum.ToString();
			tmp = (new string('0', 5-tmp.Length)) + tmp;
			salesNum += tmp;
			salesRow.SALESNUM = int.Parse(salesNum);
			salesRow.FRECNUM = offlineReceiptItem.FRecNum;
			salesRow.SRECNUM = offlineReceiptItem.SRecNum;
			salesRow.SESSID = offlineReceiptItem.SessId;
			salesRow.SYSTEMID = offlineReceiptItem.SystemId;
			salesRow.SYSTEMTYPE = (int)offlineReceiptItem.SystemType;
			salesRow.SALESTIME = Const.DateTimeToString(DateTime.Now);
			salesRow.CASHIERID = sessionInfo.CashierId;
			salesRow.SAREAID = offlineReceiptItem.SAreaId;
			salesRow.PRCLEVELID = offlineReceiptItem.PrcLevelId;
			salesRow.SALESREFUND = 0;
			salesRow.DELFLAG = 0;
			salesRow.UPDATENUM = 0;
			salesRow.SALESEXTCOUNT = 0;
			salesRow.SALESTAG = 4;
			salesRow.SALESCANC = 0;
			salesRow.SALESCODE = offlineReceiptItem.ArticleCode;
			salesRow.SALESBARC = offlineReceiptItem.BarCode;
			salesRow.SALESPRICE = offlineReceiptItem.Price.DecimalAmount;
			salesRow.SALESCOUNT = offlineReceiptItem.SelectedCount.Amount;
			salesRow.SALESTYPE = (int)offlineReceiptItem.SelectedCount.Type;
			salesRow.PACKCOUNT = offlineReceiptItem.PackQuant;
			salesRow.SALESFLAGS = 0;
			// The stored sum is the cost net of all discounts, while SALESDISC keeps the discount
			// separately.
			salesRow.SALESSUM = (offlineReceiptItem.Cost - offlineReceiptItem.TotalDiscountSum).DecimalAmount;
			salesRow.BONUSSUM = offlineReceiptItem.TotalBonusSum.DecimalAmount;
			salesRow.SALESDISC = offlineReceiptItem.TotalDiscountSum.DecimalAmount;
			salesRow.SALESBONUS = offlineReceiptItem.BonusPaymentSum.DecimalAmount;
			salesRow.PACKNAME = offlineReceiptItem.PackId;
			// The tax is stored as its enum's integer value, written as text.
			salesRow.SALESATTRS = ((int)offlineReceiptItem.Tax).ToString();
			dataSet.SALES.AddSALESRow(salesRow);
		}
		#endregion

		#region PrintInformation
		/// <summary>
		/// Display errors are logged and swallowed, so ShowArticleInfo still runs even if the
		/// printer's display fails.
		/// </summary>
		private void ShowArticleInfoOnPrinter(ReceiptItem item)
		{
			try
			{
				if ((domainCommon.CurrentCashProfile.Parameters[CashPvg.PRNTCLIENTVIEW]))
				{

					// When the item has prepared indicator strings, the first goes to the top line
					// and the second, or a blank, to the extended line. Otherwise the printer
					// formats name, count, cost and receipt total itself.
					if (item.IndicatorStrings != null && item.IndicatorStrings.Length > 0)
					{
						PrintManager.PrimaryPrinter.ShowDisplayLine(item.IndicatorStrings[0], DisplayLineType.Top);
						PrintManager.PrimaryPrinter.ShowDisplayLine(item.IndicatorStrings.Length > 1 ? item.IndicatorStrings[1] : string.Empty, DisplayLineType.Extended);
					}
					else
					{
						PrintManager.ShowItemInfo(item.ArticleName, item.Count, item.Cost, ReceiptSum);
					}
				}
			}
			catch (MPCashDeskException cdEx)
			{
				Log.Write(cdEx, this);
			}
			catch (DeviceException devEx)
			{
				Log.Write(devEx, this);
			}

			ShowArticleInfo(item);
		}

		private void ShowPaymentInfoOnPrinter()
		{
			try
			{
				// Shows the receipt sum and the change on the printer's customer display when
				// PRNTCLIENTVIEW is on, then always on the main indicator.
				if ((domainCommon.CurrentCashProfile.Parameters[CashPvg.PRNTCLIENTVIEW]))
				{
					PrintManager.PrimaryPrinter.ShowPaymentInfo(ReceiptSum, CashDeskSysStrings.GetString(39), ChangeSum, CashDeskSysStrings.GetString(38));
				}
			}
			catch (MPCashDeskException cdEx)
			{
				Log.Write(cdEx, this);
			}
			catch (DeviceException devEx)
			{
				Log.Write(devEx, this);
			}

			ShowPaymentInfo();
		}

		private void ShowBonusInfoOnPrinter()
		{
			try
			{
				// Shows the client's bonus balance with two decimals ("F"), only when a client is
				// attached to the receipt discount.
				if (domainCommon.CurrentCashProfile.Parameters[CashPvg.PRTDISCONINDICATOR])
				{
					if (ReceiptDiscount != null && ReceiptDiscount.Client != null)
					{
						PrintManager.PrimaryPrinter.ShowDisplayLine(CashDeskSysStrings.GetString(81), DisplayLineType.Top);
						PrintManager.PrimaryPrinter.ShowDisplayLine(ReceiptDiscount.Client.ClientBonusSumma.ToString("F"), DisplayLineType.Extended);
					}
				}
			}
			catch (MPCashDeskException cdEx)
			{
				Log.Write(cdEx, this);
			}
			catch (DeviceException devEx)
			{
				Log.Write(devEx, this);
			}
		}

		private void ShowThanks()
		{
			DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(CashDeskSysStrings.GetString(87), 0);
			if (ChangeSum > new Money(0))
			{
				DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(CashDeskSysStrings.GetString(86), ChangeSum.ToString((CurrentCashProfile.Parameters[CashPvg.INDICATORNUMBERFORMAT] ? "N" : "F")), 1);
			}
			else
			{
				DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(string.Empty, 1);
			}
		}

		#endregion
	}
}
