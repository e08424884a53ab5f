/*
 * Calculates discounts, receipt-level discounts and bonuses for each receipt item in place, using
 * a ConditionalParser to turn each offer or receipt discount into a DiscValue. CalcDiscount walks
 * the items, calling CalcOffer and then CalcReceiptDiscount for each one, and finishes with
 * CalcAfterReceiptDiscount, which splits a receipt-wide absolute sum across the items collected
 * along the way. CalcBonus runs the same kind of pass with CalcBonus and CalcReceiptBonus per
 * item, and counts the item's TotalDiscountSum as already given. The instance keeps state between
 * calls: the parser, the list of items for the absolute discount, its DiscValue, and a per-item
 * price-level flag. For that reason each pass must start through its public entry point.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using static QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Receipt;
using QuaneRen.MP2003.CashDesk.Discount.DiscParser;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using Client = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Client;

namespace QuaneRen.MP2003.CashDesk.Discount
{

	/// <summary>
	/// Стандартная скидка
	/// </summary>
	public class StdDiscount: IDiscount
	{

		//Условный парсер
		private ConditionalParser conditionalParser = new ConditionalParser();
		//true если цена чека изменяется под воздействием скидки или её акции
		private bool isPriceLevelChanged;
		//Товарные позиции, участвующие в абсолютной скидке на чек
		private List<ReceiptItem> itemsForAbsDiscount = new List<ReceiptItem>();
		//Скидка для абсолютной скидки на чек
		private DiscValue discValuesForAbsDiscout;

		
		/// <summary>
		/// Конструктор класса
		/// </summary>
		public StdDiscount()
		{
		
		}


		#region Методы



		/// <summary>
		/// Получение новой цены
		/// </summary>
		/// <param name="discValue">Величина скидки</param>
		/// <param name="receiptItem">Позиция чека</param>
		/// <param name="minPrice">Минимальная цена товара</param>
		/// <returns>Новая цена</returns>
		private Money GetNewPrice(DiscValue discValue, ReceiptItem receiptItem, Money minPrice)
		{
			// Same as the four-argument overload with no extra amount added to the floor.
			return GetNewPrice(discValue, receiptItem, new Money(0.0m), minPrice);
		}



		/// <summary>
		/// Получение новой цены
		/// </summary>
		/// <param name="discValue">Величина скидки</param>
		/// <param name="receiptItem">Позиция чека</param>
		/// <param name="additionalMinPrice">Аддитивная мин. цена</param>
		/// <param name="minPrice">Минимальная цена товара</param>
		/// <returns>Новая цена</returns>
		private Money GetNewPrice(DiscValue discValue, ReceiptItem receiptItem, Money additionalMinPrice, Money minPrice)
		{
			// For Price the discount value is the new unit price itself; for any other type (Money
			// here) it is subtracted from the current price. The result is then clamped in order:
			// up to minPrice plus additionalMinPrice, down to the current price, then up to zero.
			// For example, price 100, Money 30, minPrice 80 and additional 5 give 70, which is
			// raised to 85.
			Money newPrice;
			
			if (discValue.Type == DiscValueType.Price)
				newPrice = discValue.MoneyValue;
			else
				newPrice = receiptItem.Price - discValue.MoneyValue;

			// Because the upper clamp runs after the lower one, a floor above the current price
			// yields the current price unchanged.
			minPrice += additionalMinPrice;
			if (newPrice < minPrice) newPrice = minPrice;
			if (newPrice > receiptItem.Price) newPrice = receiptItem.Price;
			if (newPrice < 0.0m) newPrice = 0.0m;

			return newPrice;
		}


		/// <summary>
		/// Вычисляет новую стоимость позиции
		/// </summary>
		/// <param name="discValue">Скидка</param>
		/// <param name="receiptItem">Позиция чека</param>
		/// <param name="additionalSum">Сумма аддитивной скидки</param>
		/// <param name="minPrice">Мин цена</param>
		/// <returns>Новая стоимость позиции чека</returns>
		private Money GetNewCost(DiscValue discValue, ReceiptItem receiptItem, Money additionalSum, Money minPrice)
		{
			// Works on the whole position cost, or, for an article set, only on the set quantity
			// at the item price. It removes additionalSum, applies the discount, adds the amount
			// back, and clamps between the position minimum and the original cost. Example without
			// a set: cost 1000, additionalSum 100, count 10, minPrice 50, AbsSumma 200 gives cost
			// 900, floor 600, new cost 700, then 800 after adding back, which is inside [600,
			// 1000].
			Money newCost = 0.0m;

			Money cost;
			Money posMinCost;
			Money corr = 0.0m;

			// For an article set, the additional sum is spread per set unit as corr. The check on
			// an empty quantity keeps that division from running, and corr then stays zero.
			if (discValue.IsArticleSet)
			{
				cost = receiptItem.Price * discValue.ArticleSetQuantity;
				posMinCost = discValue.ArticleSetQuantity * minPrice;
				if (!discValue.ArticleSetQuantity.IsEmpty)
				{
					corr = additionalSum / discValue.ArticleSetQuantity;
					cost -= corr;
					posMinCost += corr;
				}
			}
			else
			{
				cost = receiptItem.Cost - additionalSum;
				posMinCost = receiptItem.Count * minPrice + additionalSum;
			}

			// AbsSumma subtracts a money amount. Every other type here subtracts PercentValue
			// through the Money and Percent subtraction operator.
			if (discValue.Type == DiscValueType.AbsSumma)
				newCost = cost - discValue.MoneyValue;
			else
				newCost = cost - discValue.PercentValue;

			// Adds back what was removed before the discount, so the clamps compare full costs,
			// and the floor already includes the same amount.
			if (discValue.IsArticleSet)
			{
				newCost += corr;
				cost += corr;
			}
			else
			{
				newCost += additionalSum;
				cost += additionalSum;
			}
			if (newCost < posMinCost) newCost = posMinCost;
			if (newCost > cost) newCost = cost;
			if (newCost < 0.0m) newCost = 0.0m;
			// Units beyond the set quantity are charged at full price, so the result is again a
			// cost for the whole item.
			if (discValue.IsArticleSet)
				newCost += receiptItem.Price * (receiptItem.Count - discValue.ArticleSetQuantity);


			return newCost;
		}


		/// <summary>
		/// Вычисляет новую стоимость позиции
		/// </summary>
		/// <param name="discValue">Скидка</param>
		/// <param name="receiptItem">Позиция чека</param>
		/// <param name="minPrice">Мин цена</param>
		/// <returns>Новая стоимость позиции чека</returns>
		private Money GetNewCost(DiscValue discValue, ReceiptItem receiptItem, Money minPrice)
		{
			// Same as the four-argument overload with no additional sum already taken.
			return GetNewCost(discValue, receiptItem, new Money(0.0m), minPrice);
		}


		/// <summary>
		/// Рассчитывает скидку на чек после скидок на позиции
		/// </summary>
		private void CalcAfterReceiptDiscount(Receipt receipt)
		{
			//Если нет позиции для расчета абс. скидки - выходим 
			if (itemsForAbsDiscount.Count == 0)
				return;
			// Only an AbsSumma receipt discount is deferred to this step. CalcReceiptDiscount
			// fills the list and this value only in that case.
			if (discValuesForAbsDiscout == null || discValuesForAbsDiscout.Type != DiscValueType.AbsSumma)
				return;

			//Рассчитаем сумму скидок на позиции
			Money posDiscSum = 0.0m;
			// Each item's headroom is its TotalCost above MinPrice times Count. The discount is
			// capped at the total headroom and then shared in proportion to it. Example: disc 30
			// and headrooms 60 and 40 give 18 and 12.
			Money resDiscSum = 0.0m;
			Money disc = discValuesForAbsDiscout.MoneyValue;
			foreach (ReceiptItem receiItem in itemsForAbsDiscount)
				posDiscSum += receiItem.TotalCost - (receiItem.MinPrice * receiItem.Count);
			if (disc > posDiscSum)
				disc = posDiscSum;

			//Если есть скидка на позиции
			if (posDiscSum > 0.0m)
			{
				//Расчитаем и поделим скидку по позициям
				foreach (ReceiptItem receiItem in itemsForAbsDiscount)
				{
					// This assignment replaces whatever ReceiptDiscountSum the item had. Items
					// reach this list only through the AbsSumma branch, which sets no per-item sum
					// of its own.
					Money discShare = receiItem.TotalCost - (receiItem.MinPrice * receiItem.Count);
					Money resDiscShare = discShare * (disc / posDiscSum);
					receiItem.ReceiptDiscountSum = resDiscShare;
					resDiscSum += resDiscShare;
				}
				//Попробуем поставить недостающую сумму
				if (resDiscSum != disc)
					foreach (ReceiptItem receiItem in itemsForAbsDiscount)
					{
						// If the proportional shares do not add up to disc exactly, this loop
						// walks the items again. It adds to each one the smaller of its headroom
						// and what is still missing, and stops once the total matches.
						Money discShare = receiItem.TotalCost - (receiItem.MinPrice * receiItem.Count);
						if (discShare < disc - resDiscSum)
						{
							receiItem.ReceiptDiscountSum += discShare;
							resDiscSum += discShare;
						}
						else
						{
							receiItem.ReceiptDiscountSum += disc - resDiscSum;
							resDiscSum += disc - resDiscSum;
						}
						if (resDiscSum == disc)
							break;
					}	
			}
		}

		/// <summary>
		/// Округление скидки
		/// </summary>
		/// <param name="receiptItem">Позиция чека</param>
		/// <param name="sum">Сумма скидки</param>
		/// <param name="minPrice">Минимальная цена</param>
		/// <returns>Округленная сумма скидки</returns>
		private Money RoundSum(ReceiptItem receiptItem, Money sum, Money minPrice)
		{

			// posDif is how far the position cost sits above the minimum price for the whole
			// count. The returned sum is never larger than this.
			Money posDif = receiptItem.Cost - (minPrice * receiptItem.Count);

			// With OfferScalePrice set, a unit price is derived from the discounted cost and the
			// sum is rebuilt from it. This makes the sum match a unit price times the count,
			// within the accuracy of Money arithmetic. An empty count or a zero sum skips this, so
			// no division by zero happens.
			if (receiptItem.Receipt.CurrentCashProfile.Parameters[CashPvg.OfferScalePrice])
			{
				if (!receiptItem.Count.IsEmpty && sum != 0.0m)
				{
					Money price = (receiptItem.Cost - sum) / receiptItem.Count;
					sum = receiptItem.Cost - (price * receiptItem.Count);
				}
			}
			else
			{
				// Without OfferScalePrice, the sum is rounded to the number of digits the cash
				// profile sets for discounts.
				sum.Round(receiptItem.Receipt.CurrentCashProfile.Parameters.NumberCountForRoundDiscount);
			}



			//Проверим скидку на мин. цену
			if (sum > posDif)
				sum = posDif;
			return sum;

		}



		/// <summary>
		/// Расчет акций для позиции чека
		/// </summary>
		/// <param name="receipt"></param>
		/// <param name="receiptItem"></param>
		private void CalcOffer(Receipt receipt, ReceiptItem receiptItem)
		{
			// Clears the item's price level and offer result first, so each call works from the
			// base price and no earlier pass leaves anything behind.
			bool displayDiscOffer =		receipt.CurrentCashProfile.Parameters[CashPvg.DisplayDiscOffer];
			bool needColculateAllOffer = receipt.CurrentCashProfile.Parameters[CashPvg.NeedColculateAllOffer];

			receiptItem.ResetPriceLevel();
			receiptItem.OfferSum = 0.0m;
			receiptItem.OfferDescription = "";
			receiptItem.OfferId = 0;
			// Each offer is checked in order. Unless NeedColculateAllOffer is set, the first offer
			// whose condition yields a value ends the loop, even if that value is only a price
			// level. A domain exception from one offer is logged and the loop moves on to the next
			// one.
			foreach (DiscValues offer in receiptItem.Offers)
			{
				try
				{
					DiscValues del = offer;

					DiscValue discValue = conditionalParser.GetDisconutValue(offer, receipt, receiptItem);
					if (discValue != null)
					{

						Money offerValue = 0.0m;
						switch (discValue.Type)
						{
							case DiscValueType.AbsSumma:
								// Each type is turned into a money amount off the item. AbsSumma
								// and Percent go through GetNewCost, while Money and Price go
								// through GetNewPrice for the unit price. Every type except
								// AbsSumma is passed through RoundSum.
								offerValue = receiptItem.Cost - GetNewCost(discValue, receiptItem, receiptItem.MinPrice);
								break;
							case DiscValueType.Money:
								if (discValue.IsArticleSet)
									offerValue = RoundSum(receiptItem, (receiptItem.Price - GetNewPrice(discValue, receiptItem, receiptItem.MinPrice))
													* discValue.ArticleSetQuantity, receiptItem.MinPrice);
								else
									offerValue = RoundSum(receiptItem, receiptItem.Cost - (GetNewPrice(discValue, receiptItem, receiptItem.MinPrice)
													* receiptItem.Count), receiptItem.MinPrice);
								break;
							case DiscValueType.Price:
								if (discValue.IsArticleSet)
									offerValue = RoundSum(receiptItem, (receiptItem.Price - GetNewPrice(discValue, receiptItem, receiptItem.MinPrice))
													* discValue.ArticleSetQuantity, receiptItem.MinPrice);
								else
									offerValue = RoundSum(receiptItem, receiptItem.Cost - (GetNewPrice(discValue, receiptItem, receiptItem.MinPrice)
													* receiptItem.Count), receiptItem.MinPrice);
								break;
							case DiscValueType.Percent:
								offerValue = RoundSum(receiptItem, receiptItem.Cost - GetNewCost(discValue, receiptItem, receiptItem.MinPrice), 
														receiptItem.MinPrice);
								break;
							// A price-level offer does not give a money amount. It changes the
							// item's price level and sets isPriceLevelChanged, which
							// CalcReceiptDiscount checks for this item.
							case DiscValueType.PrcLevel:
								receiptItem.SetPriceLevel(discValue.PrcLevel);
								receiptItem.OfferDescription = del.DiscName;
								receiptItem.OfferId = del.DiscId;
								isPriceLevelChanged = true;
								break;
						}

						// The largest offer amount wins. With >=, a later offer of equal value
						// replaces an earlier one. PrcLevel is left out because its offerValue
						// stays zero.
						if (offerValue >= receiptItem.OfferSum && discValue.Type != DiscValueType.PrcLevel)
						{
							if (del != null)
							{
								receiptItem.OfferDescription = del.DiscName;
								receiptItem.OfferId = del.DiscId;
							}
							receiptItem.OfferSum = offerValue;	
							
							// The text "Скидка {0} %" written here is later parsed back by
							// CalcReceiptDiscount. Both places must keep the same format.
							if (del != null && displayDiscOffer && discValue.Type == DiscValueType.Percent)
								receiptItem.OfferDescription = string.Format("Скидка {0} %", discValue.PercentValue);
						
							if (discValue.IsArticleSet)
								receiptItem.ArticleSetCount = discValue.ArticleSetQuantity;
						}
						if (!needColculateAllOffer)
							break;
					}
				}
				catch (MPDomainException dex)
				{
					Log.Write(dex,this);
				}

			}
		}


		/// <summary>
		/// Расчет чековых скидок для позиции чека
		/// </summary>
		/// <param name="receipt"></param>
		/// <param name="receiptItem"></param>
		private void CalcReceiptDiscount(Receipt receipt, ReceiptItem receiptItem)
		{
			// Profile flags read once per item. They decide whether the receipt discount stacks on
			// top of the offer or competes with it, and whether a price-level offer blocks it.
			bool isAdditive = receipt.CurrentCashProfile.Parameters[CashPvg.ReceiptsDiscountAdditive];
			bool displayDiscOffer =	receipt.CurrentCashProfile.Parameters[CashPvg.DisplayDiscOffer];
			bool addReceiptDiscIgnore	= receipt.CurrentCashProfile.Parameters[CashPvg.IgnoreRulesReceiptDiscount];
			bool displaySetDisc = receipt.CurrentCashProfile.Parameters[CashPvg.SetDisc];

			Percent offerDiscount = 0;
			bool needCalcPercentString = false;

			receiptItem.ReceiptDiscountSum = 0.0m;

			// The price level is reset only if CalcOffer did not set one for this item.
			// isPriceLevelChanged is cleared for each item in CalcDiscount.
			if(!isPriceLevelChanged)
				receiptItem.ResetPriceLevel();

			if (receipt.ReceiptDiscount == null)
				return;

			DiscValue discValue = null;
			try
			{
				discValue = conditionalParser.GetDisconutValue(receipt.ReceiptDiscount, receipt, receiptItem);
			}
			catch (MPDomainException dex)
			{
				Log.Write(dex, this);
			}


			if (discValue != null)
			{
				Money discValueInMoney = 0.0m;

				receipt.ReceiptDiscountActive = true;
				
				switch (discValue.Type)
				{

					// An absolute receipt discount is not applied here. The item is queued and the
					// value is kept for CalcAfterReceiptDiscount, and discValueInMoney stays zero,
					// so the code below does nothing.
					case DiscValueType.AbsSumma:
						discValueInMoney = 0.0m;
						itemsForAbsDiscount.Add(receiptItem);
						discValuesForAbsDiscout = discValue;
						break;
					case DiscValueType.Money:
						discValueInMoney = RoundSum(receiptItem, receiptItem.Cost - (GetNewPrice(discValue, receiptItem, receiptItem.MinPrice)
											* receiptItem.Count), receiptItem.MinPrice);
						break;
					case DiscValueType.Price:
						discValueInMoney = RoundSum(receiptItem, receiptItem.Cost - (GetNewPrice(discValue, receiptItem, receiptItem.MinPrice)
											* receiptItem.Count), receiptItem.MinPrice);
						break;
					case DiscValueType.Percent:
						discValueInMoney = RoundSum(receiptItem, receiptItem.Cost - GetNewCost(discValue, receiptItem, receiptItem.MinPrice), receiptItem.MinPrice);
						if (displayDiscOffer && displaySetDisc)
						{
							// When the offer description holds a percent in the "Скидка {0} %"
							// form, that percent is parsed back so the two can be shown as one
							// sum. Example: "5" becomes new Percent(500). If parsing fails, the
							// error is ignored and needCalcPercentString stays false.
							if (receiptItem.OfferSum > 0.0m && receiptItem.OfferDescription.Contains("Скидка ") 
								&& receiptItem.OfferDescription.Contains(" %"))
							{
								try
								{
									decimal percentValue = decimal.Parse(receiptItem.OfferDescription.Replace("Скидка ", "")
																	.Replace(" %", ""));
									offerDiscount	 = new Percent((uint)(percentValue * 100));
									needCalcPercentString = true;
								}
								catch (Exception)
								{
								}
							}
							else if (receiptItem.OfferSum == 0.0m)
							{
								needCalcPercentString = true;					
							}
						}
						break;
					case DiscValueType.PrcLevel:
						// If the receipt discount changes the price level, the offer sum is
						// cleared.
						if (receiptItem.SetPriceLevel(discValue.PrcLevel))
							receiptItem.OfferSum = 0.0m;
						break;
				}

				// The receipt discount applies only if it is positive, and only if no offer price
				// level was set for this item or IgnoreRulesReceiptDiscount allows it anyway.
				if (discValueInMoney > 0.0m && (!isPriceLevelChanged || addReceiptDiscIgnore))
				{
					if (isAdditive)
					{
						// In additive mode the receipt discount is cut so that cost minus offer
						// minus discount does not fall below MinPrice times Count. Example: cost
						// 1000, floor 700, offer 200 and discount 150 give 650, so the discount
						// becomes 100.
						Money min = receiptItem.MinPrice * receiptItem.Count;
						if (receiptItem.Cost - receiptItem.OfferSum - discValueInMoney < min)
							discValueInMoney = receiptItem.Cost - min - receiptItem.OfferSum;
						receiptItem.ReceiptDiscountSum += discValueInMoney;

						if (displayDiscOffer && displaySetDisc && discValue.Type == DiscValueType.Percent && needCalcPercentString)
							receiptItem.OfferDescription = string.Format("Скидка {0} %", offerDiscount + discValue.PercentValue);
						else
							receiptItem.OfferDescription = "Скидка";
					}
					else
					{
						// In non-additive mode the receipt discount replaces the offer only if it
						// is at least as large. The offer sum is then zeroed.
						if (discValueInMoney >= receiptItem.OfferSum)
						{
							receiptItem.OfferSum = 0.0m;
							receiptItem.ReceiptDiscountSum = discValueInMoney;

							if (displayDiscOffer && displaySetDisc && discValue.Type == DiscValueType.Percent && needCalcPercentString)
								receiptItem.OfferDescription = string.Format("Скидка {0} %", discValue.PercentValue);
							else
								receiptItem.OfferDescription = "Скидка"; 
						}
					}
				}
			}
		}


		/// <summary>
		/// Расчет бонусов для позиции чека
		/// </summary>
		/// <param name="receipt"></param>
		/// <param name="receiptItem"></param>
		private void CalcBonus(Receipt receipt, ReceiptItem receiptItem)
		{
			// Bonuses are calculated only when the receipt discount has a client.
			if (receipt.ReceiptDiscount == null || receipt.ReceiptDiscount.Client == null)
				return;
			DiscValue discValue = null;
			QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.DiscValues dbDiscValue = null;

			receiptItem.BonusSum = 0.0m;
			receiptItem.BonusDescription = "";
			receiptItem.BonusId = 0;

			// The first offer whose bonus condition yields a value is used. dbDiscValue then holds
			// that offer, and its name and id go on the item.
			foreach (QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.DiscValues discValues in receiptItem.Offers)
			{
				try
				{
					dbDiscValue = discValues;
					discValue = conditionalParser.GetBonusValue(discValues, receipt, receiptItem);
					if (discValue != null)
						break;
				}
				catch (MPDomainException dex)
				{
					Log.Write(dex, this);
				}
			}

			if (discValue != null)
			{
				switch (discValue.Type)
				{

					case DiscValueType.AbsSumma:
						// Bonuses are calculated on top of the item's TotalDiscountSum, with
						// ExtMinPrice as the floor. For Money and Price, the discount already
						// given is spread per unit. An empty count gives zero, so no division
						// takes place.
						receiptItem.BonusSum = receiptItem.Cost - GetNewCost(discValue, receiptItem, receiptItem.TotalDiscountSum, 
																			receiptItem.ExtMinPrice);
						break;
					case DiscValueType.Money:
						Money num = (receiptItem.Count.IsEmpty ? 0.0m : (receiptItem.TotalDiscountSum / receiptItem.Count));
						if (discValue.IsArticleSet)
						{
							receiptItem.BonusSum = (receiptItem.Price - GetNewPrice(discValue, receiptItem, num, receiptItem.ExtMinPrice)) * 
													discValue.ArticleSetQuantity;
							receiptItem.BonusArticleSetCount = discValue.ArticleSetQuantity;
						}
						else
							receiptItem.BonusSum = receiptItem.Cost - (GetNewPrice(discValue, receiptItem, num, receiptItem.ExtMinPrice) * 
													receiptItem.Count);
						break;
					case DiscValueType.Price:
						Money cost = (receiptItem.Count.IsEmpty ? 0.0m :(receiptItem.TotalDiscountSum / receiptItem.Count));
						if (discValue.IsArticleSet)
						{
							receiptItem.BonusSum = (receiptItem.Price - GetNewPrice(discValue, receiptItem, cost, receiptItem.ExtMinPrice)) * 
													discValue.ArticleSetQuantity;
							receiptItem.BonusArticleSetCount = discValue.ArticleSetQuantity;
						}
						else
							receiptItem.BonusSum = receiptItem.Cost - (GetNewPrice(discValue, receiptItem, cost, receiptItem.ExtMinPrice) * 
													receiptItem.Count);
						break;
					case DiscValueType.Percent:
						receiptItem.BonusSum = receiptItem.Cost - GetNewCost(discValue, receiptItem, receiptItem.TotalDiscountSum, 
																	receiptItem.ExtMinPrice);
						if (discValue.IsArticleSet)
							receiptItem.BonusArticleSetCount = discValue.ArticleSetQuantity;
						break;
				}
				if (dbDiscValue != null)
				{
					receiptItem.BonusDescription = dbDiscValue.BonusName;
					receiptItem.BonusId = dbDiscValue.BonusId;
				}
			}
		}

		/// <summary>
		/// Расчет чековых бонусов для позиции чека
		/// </summary>
		/// <param name="receipt"></param>
		/// <param name="receiptItem"></param>
		private void CalcReceiptBonus(Receipt receipt, ReceiptItem receiptItem)
		{
			// Works like CalcReceiptDiscount, but for bonuses. AbsSumma is not handled here, so it
			// leaves discValueInMoney at zero and nothing is applied.
			if (receipt.ReceiptDiscount == null || receipt.ReceiptDiscount.Client == null)
				return;
			bool isAdditive = receipt.CurrentCashProfile.Parameters[CashPvg.ReceiptBonusAdditive];
			receiptItem.ReceiptBonusSum = 0.0m;
			DiscValue discValue = null;
			try
			{
				discValue = conditionalParser.GetBonusValue(receipt.ReceiptDiscount, receipt, receiptItem);
			}
			catch (MPDomainException dex)
			{
				Log.Write(dex,this);
			}



			if (discValue != null)
			{
				Money discValueInMoney = 0.0m;
				receipt.ReceiptBonusActive = true;

				switch (discValue.Type)
				{

					case DiscValueType.Money:
						Money cost = (receiptItem.Count.IsEmpty ? 0.0m : (receiptItem.TotalDiscountSum / receiptItem.Count));
						discValueInMoney = receiptItem.Cost - (GetNewPrice(discValue, receiptItem, cost, receiptItem.ExtMinPrice) * 
											receiptItem.Count);
						break;
					case DiscValueType.Price:
						Money num = (receiptItem.Count.IsEmpty ? 0.0m : (receiptItem.TotalDiscountSum / receiptItem.Count));
						discValueInMoney = receiptItem.Cost - (GetNewPrice(discValue, receiptItem, num, receiptItem.ExtMinPrice) * 
											receiptItem.Count);
						break;
					case DiscValueType.Percent:
						discValueInMoney = receiptItem.Cost - GetNewCost(discValue, receiptItem, receiptItem.TotalDiscountSum, 
									receiptItem.ExtMinPrice);
						break;
				}

				if (discValueInMoney > 0.0m)
				{
					if (isAdditive)
					{
						// The additive floor includes the discount already given. Example:
						// ExtMinPrice 50, count 10, TotalDiscountSum 100, cost 1000, bonus 200 and
						// receipt bonus 300 give 400 against a floor of 600, so the receipt bonus
						// becomes 200.
						Money min = receiptItem.ExtMinPrice * receiptItem.Count + receiptItem.TotalDiscountSum;
						if (receiptItem.Cost - receiptItem.BonusSum - discValueInMoney < min)
							discValueInMoney = receiptItem.Cost - min - receiptItem.BonusSum;
						receiptItem.ReceiptBonusSum = discValueInMoney;
					}
					else
					{
						// In non-additive mode the receipt bonus replaces the item bonus only if
						// it is at least as large.
						if (discValueInMoney >= receiptItem.BonusSum)
						{
							receiptItem.BonusSum = 0.0m;
							receiptItem.ReceiptBonusSum = discValueInMoney;
						}
					}
				}
			}
		}

		#endregion


		#region IDiscount Members


		/// <summary>
		/// Условный парсер создаётся вместе с объектом, подготовка не нужна
		/// </summary>
		public void Init()
		{
		}

		/// <summary>
		/// Рассчитывает скидки для позиций документа
		/// </summary>
		public void CalcDiscount(Receipt receipt, bool isPaymentMode)
		{

			//Обнулим счетчик поступивших товаров комплекта
			receipt.ResetArticleSetCount();
			//Обнулим список товарных позиций, участвующих в расчете абс. скидки на чек
			itemsForAbsDiscount.Clear();
			//Скидка на чек неактивна
			receipt.ReceiptDiscountActive = false;

			//Создадим переменные окружения для хранения счетчиков комплектов - нужно для точного расчета скидки с комплектов
			receipt.ReceiptTmpEnvironment[ReceiptEnvironments.ArtSetCounts] = new Dictionary<int, decimal>();
			// Fresh dictionaries for each pass, so article-set counts from an earlier calculation
			// do not carry into this one.
			receipt.ReceiptTmpEnvironment[ReceiptEnvironments.ArtSetGroupCounts] = new Dictionary<int, decimal>();
			receipt.ReceiptTmpEnvironment[ReceiptEnvironments.ArtSetRest] = new Dictionary<string, decimal>();

			foreach (ReceiptItem receiptItem in receipt.ReceiptItems)
			{
				// Reset per item, so a price level set by one item's offer does not block the
				// receipt discount on the next item.
				isPriceLevelChanged = false;

				// Cancelled items and addition items get no discount calculation at all.
				if (receiptItem.IsCancel)
					continue;
				if (receiptItem.IsAddition)
					continue;

				// Offers must come first, because CalcReceiptDiscount compares against or adds to
				// the OfferSum they leave.
				CalcOffer(receipt, receiptItem);
				CalcReceiptDiscount(receipt, receiptItem);
			}

			//Рассчет скидки на чек
			CalcAfterReceiptDiscount(receipt);
		}

		/// <summary>
		/// Получение ввода данных, переносимых в чек
		/// </summary>
		/// <param name="discValues"> Дисконт</param>
		/// <returns></returns>
		public DiscManualInputValue GetDiscManualInputValue(DiscValues discValues)
		{
			// Passes the request straight to the conditional parser.
			return conditionalParser.GetDiscManualInputValue(discValues);
		}


		/// <summary>
		/// Fixed display name for this discount implementation.
		/// </summary>
		public string DiscountName
		{
			get { return "Стандартная скидка"; }
		}

		/// <summary>
		/// Возвращает признак разрешена ли продажа товара
		/// </summary>
		/// <param name="receipt">Чек</param>
		/// <param name="receiptItem">Позиция чека</param>
		/// <param name="noSalePolicyName">Имя отработавшей политики</param>
		/// <returns></returns>
		public bool IsCanSale(Receipt receipt, ReceiptItem receiptItem, out string noSalePolicyName)
		{
			// The first offer with a non-empty SaleValue decides: no value means the sale is
			// forbidden. For an article set, the sale is allowed only while the set quantity
			// covers this item's count plus the count already in the receipt. Otherwise it is
			// allowed. If no offer decides, the sale is allowed, and the name left is that of the
			// last offer checked.
			noSalePolicyName = string.Empty;

			foreach (DiscValues discValue in receiptItem.Offers)
			{
				noSalePolicyName = discValue.SaleName;
				try
				{
					if (!string.IsNullOrEmpty(discValue.SaleValue))
					{
						DiscValue discVal = conditionalParser.GetSaleValue(discValue, receipt, receiptItem);
						if(discVal == null)
							return false;
						if (discVal.IsArticleSet)
						{
							// Adds this item's own count to what the receipt already holds for it.
							Quantity allCount = receipt.GetReceiptItemsCount(receiptItem) + receiptItem.Count;
							return discVal.ArticleSetQuantity >= allCount;
						}
						return true;
					}
					
				}
				catch (MPDomainException dex)
				{
					// An exception from one offer is logged and the next offer is checked.
					Log.Write(dex, this);
				}

			}
			return true;
		}

		/// <summary>
		/// Ответ IsCanSale в форме IDiscount: имя отработавшей политики при запрете
		/// </summary>
		CanSaleResult IDiscount.IsCanSale(Receipt receipt, ReceiptItem receiptItem)
		{
			string noSalePolicyName;
			// The policy name is filled in only when the sale is refused.
			CanSaleResult result = new CanSaleResult(IsCanSale(receipt, receiptItem, out noSalePolicyName));
			if (!result.Result)
				result.SalePolicyName = noSalePolicyName;
			return result;
		}

		/// <summary>
		/// Рассчитывает бонусы для позиций документа
		/// </summary>
		/// <param name="receipt">Чек</param>
		public void CalcBonus(Receipt receipt)
		{

			//Обнулим счетчик поступивших товаров комплекта
			receipt.ResetBonusArticleSetCount();
			//Бонусы по чеку неактивны
			receipt.ReceiptBonusActive = false;
			//Создадим переменные окружения для хранения счетчиков комплектов - нужно для точного расчета бонусов с комплектов
			receipt.ReceiptTmpEnvironment[ReceiptEnvironments.BonusArtSetCounts] = new Dictionary<int, decimal>();
			// Same reset as in CalcDiscount, but for the separate bonus article-set counters.
			receipt.ReceiptTmpEnvironment[ReceiptEnvironments.BonusArtSetGroupCounts] = new Dictionary<int, decimal>();
			receipt.ReceiptTmpEnvironment[ReceiptEnvironments.BonusArtSetRest] = new Dictionary<string, decimal>();

			foreach (ReceiptItem receiptItem in receipt.ReceiptItems)
			{
				if (receiptItem.IsCancel)
					continue;
				if (receiptItem.IsAddition)
					continue;

				// Item bonus first, because CalcReceiptBonus compares against or subtracts the
				// BonusSum it leaves.
				CalcBonus(receipt, receiptItem);
				CalcReceiptBonus(receipt, receiptItem);
			}
		}

		/// <summary>
		/// Рассчитывает бонус на текущий чек
		/// </summary>
		/// <param name="bonus">Бонус</param>
		/// <param name="closedLoopBonusData">Данные для расчета бонуса</param>
		/// <returns></returns>
		public Money CalcClosedLoopBonus(QuaneRen.MP2003.Entities.Bonus bonus, ClosedLoopBonusData closedLoopBonusData)
		{
			// Returns zero on null input, when the parser throws (the exception is logged), and
			// for any type other than the two bonus types.
			if (bonus == null || closedLoopBonusData == null)
				return 0.0m;

			DiscValue discValue = null;
			Money bonusSum = 0.0m;

			try
			{
				discValue = conditionalParser.GetClosedLoopBonusValue(bonus, closedLoopBonusData);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
			}

			if (discValue != null)
			{
				switch (discValue.Type)
				{
					case DiscValueType.BonusAbsSumma:
						bonusSum = discValue.MoneyValue;
						break;
					case DiscValueType.BonusPercent:
						// The bonus is the difference between the sum and the sum reduced by the
						// Percent value, using the Money and Percent subtraction operator.
						bonusSum = closedLoopBonusData.Summa - (closedLoopBonusData.Summa - discValue.PercentValue);
						break;
				}
			}
			return bonusSum;
		}

		/// <summary>
		/// Получить клиента по бонусной карте с скидкой
		/// </summary>
		public Client GetClient(string discountCardCode, string discountMask, int discountMaskPrefixCount)
		{
			// This implementation does not look up a client by card and always returns null.
			return null;
		}
		#endregion

		#region IDiscount Members


		/// <summary>
		/// Cancelling a receipt needs no action in this implementation.
		/// </summary>
		public void ReceiptCanceled(Receipt receipt)
		{
			
		}

		#endregion

		#region IDiscount Members


		/// <summary>
		/// Printing a receipt needs no action in this implementation.
		/// </summary>
		public void ReceiptPrinting(Receipt receipt)
		{
			
		}

		#endregion

		#region IDiscount Members


		/// <summary>
		/// Closing a receipt needs no action in this implementation.
		/// </summary>
		public void ReceiptClosing(Receipt receipt)
		{
			
		}

		#endregion
	}
}
