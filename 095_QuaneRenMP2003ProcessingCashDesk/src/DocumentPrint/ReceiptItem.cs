using System;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.Devices.Printers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint
{
	/// <summary>
	/// Класс, хранящий информацию о позиции расходной накладной
	/// </summary>
	[Serializable()]
	public class ReceiptItem:ICloneable
	{
		// Конструктор с полным набором параметров
		public ReceiptItem(Article article, Money price, Quantity count, string offerDescription, Money offerSum, 
			Money receiptDiscountSum, bool isCancel):
			this(article.ArtCode, string.IsNullOrEmpty(article.SName) ? article.Name : article.SName, 
				price, count, article.CurrentPack.Unit.UnitName, offerDescription, offerSum,
				receiptDiscountSum, (TaxGrp)article.TaxGroup.TaxGroupID, isCancel)
		{
			// Pack data is taken from the article's current pack at creation time, so later pack
			// changes on the article do not reach this line.
			packId = article.CurrentPack.DbId;
			packName = article.CurrentPack.Name;
		}	
		// Конструктор для увеличения кол-ва позиции, добавленной через стандартную форму
		public ReceiptItem(ReceiptItem item, Quantity count, Money offerSum, Money receiptDiscountSum, 
			bool isCancel):
			this(item.articleCode, item.shortArticleName, item.price, count, item.unitName, 
				item.offerDescription, offerSum, receiptDiscountSum, item.tax, isCancel)
		{
			// Pack data is carried over from the source item, because the delegated constructor
			// does not take pack arguments.
			packId = item.packId;
			packName = item.packName;
		}		
		// Конструктор по значениям полей позиции
		public ReceiptItem(int articleCode, string shortArticleName, Money price, Quantity count, string unitName, 
			string offerDescription, Money offerSum, Money receiptDiscountSum, TaxGrp tax, bool isCancel)
		{
			// offerSum and receiptDiscountSum come in as given and replace the zero defaults.
			// Bonus sums stay zero until set through their properties.
			this.articleCode = articleCode;
			this.shortArticleName = shortArticleName;
			this.price = price;
			this.count = count;
			this.unitName = unitName;
			this.offerSum = offerSum;
			this.tax = tax;
			this.isCancel = isCancel;
			this.receiptDiscountSum = receiptDiscountSum;
			this.offerDescription = offerDescription;
		}
		private int articleCode;										// Код товара
		private string shortArticleName;								// Краткое название товара
		private Money price;											// Цена товара
		private Quantity count;											// Кол-во
		private string unitName;										// Краткое название ед.измерения
		/// <summary>
		/// The money fields start at zero so the sum properties and Plus/Minus never work on an
		/// unset Money.
		/// </summary>
		private Money offerSum = new Money(0);                          // Итоговая сумма скидок по позиции
		private Money receiptDiscountSum = new Money(0);                // Итоговая сумма скидок по чеку на позицию
		private TaxGrp tax;												// Номер налоговой группы
		private Money receiptBonusSum = new Money(0);					// Итоговая сумма бонусной "компенсации" по чеку на позицию
		private Money bonusSum = new Money(0);							// Итоговая сумма "компенсации" бонусами по позиции
		private Money bonusPaymentSum = new Money(0);					// Сумма, списанная с бонусного счета
		// Устанавливается при вставке позиции в БД
		// Используется для печати штрих-кода на чеке
		private int systemArticleCode; 
		private bool isCancel;											// "Отменяющая" гарнитуру
		private string offerDescription;								// описание примененной акции
		private string barCode;											// запоминается штрихкод для распознавания товара
		private bool isNoQuantity;										// С весового штрихкода - кол-во вводилось сканером
		private int packQuant;											// если задано кол-во в упаковке и с весовго штрихкода - переводим в шт.
																		// запоминается основное количество , чтобы вывести на печать
		private bool printedPrimary = true;								// Была ли гарнитура напечатана на основном чеке
		private bool printedSecondary;                                  // Была ли гарнитура напечатана на слайп-чеке
		private int offerId;											// id акции
		private int packId;												// id упаковки
		private string packName;										// название упаковки

        /// <summary>
		/// Код товара
		/// </summary>
		public int ArticleCode
		{ get { return articleCode; } }        
		/// <summary>
		/// Краткое название товара
		/// </summary>
		public string ShortArticleName
		{ get { return shortArticleName; } }        
		/// <summary>
		/// Цена товара
		/// </summary>
		public Money Price
		{ get { return price; } }        
		/// <summary>
		/// Кол-во
		/// </summary>
		public Quantity Count
		{ get { return count; } }        
		/// <summary>
		/// Краткое название ед.измерения
		/// </summary>
		public string UnitName
		{ get { return unitName; } }        
		/// <summary>
		/// Стоимость позиции
		/// </summary>
		public Money Cost
		{ get { return Count * Price; } }
		/// <summary>
		/// Итоговая стоимость позиции
		/// </summary>
		public Money TotalCost
		{ get { return Cost - TotalDiscountSum; } }
		/// <summary>
		/// описание примененной акции
		/// </summary>
		public string OfferDescription
		{ get { return offerDescription; } }
		/// <summary>
		/// Итоговая сумма скидок по позиции
		/// </summary>
		public Money OfferSum
		{ get { return offerSum; } }
		/// <summary>
		/// запоминается штрихкод для распознавания товара
		/// </summary>
		public string BarCode
		{ 
			get { return barCode; }
			set { barCode = value; }
		}
		/// <summary>
		/// Итоговая сумма скидок по чеку на позицию
		/// </summary>
		public Money ReceiptDiscountSum
		{ 
			get { return receiptDiscountSum; }
			set { receiptDiscountSum = value; }
		} 
		/// <summary>
		/// Номер налоговой группы
		/// </summary>
		public TaxGrp Tax
		{ get { return tax; } }
		/// <summary>
		/// С весового штрихкода - кол-во вводилось сканером
		/// </summary>
		public bool IsNoQuantity
		{ 
			get { return isNoQuantity; }
			set { isNoQuantity = value; }
		}
		/// <summary>
		/// если задано кол-во в упаковке и с весовго штрихкода - переводим в шт.
		/// запоминается основное количество , чтобы вывести на печать
		/// </summary>
		public int PackQuant
		{ 
			get { return packQuant; }
			set { packQuant = value; }
		}
		/// <summary>
		/// Устанавливается при вставке позиции в БД
		/// Используется для печати штрих-кода на чеке
		/// </summary>
		public int SystemArticleCode
		{ get { return systemArticleCode; } }

		/// <summary>
		/// "Отменяющая" гарнитуру
		/// </summary>
		public bool IsCancel
		{ get { return isCancel; } }
		/// <summary>
		/// Ключ для определения - является ли позиция, полученная из БД взаимно уничтожающей
		/// относительно проводимой
		/// </summary>
		public string SystemArticleCodeKey
		{
			// The key is the plain concatenation of code, short name, quantity type, tax group and
			// whole-unit price, with no separators. Example: code 123, name "Milk", type 1, tax 2,
			// price 45.6 give "123Milk1246". The "0" format rounds the price, so prices that round
			// alike give the same key.
			get 
			{ 
				return articleCode.ToString() + shortArticleName + 
					((int)Count.Type).ToString() + ((int)tax).ToString() +
					price.DecimalAmount.ToString("0"); 
			} 
		}
		/// <summary>
		/// Установка кода товара в БД и краткого названия товара из ключа
		/// </summary>
		/// <param name="systemArticleCode">commodity_id товара в БД</param>
		/// <param name="systemArticleCodeKey">Ключ позиции, полученный из БД</param>
		public void SetSystemArticleCode(int systemArticleCode, string systemArticleCodeKey)
		{
			// The short name is cut out of the key by subtracting the lengths of this item's own
			// code, tax, quantity type and rounded price. Example: with key "123Milk1246", nameStart = 3
			// and nameLength = 11 - 3 - 1 - 1 - 2 = 4, so the name is "Milk". The key must have been built
			// from an item with the same code, tax, type and rounded price. Otherwise the name is
			// cut wrongly, or Substring throws ArgumentOutOfRangeException when nameLength is negative or
			// runs past the end.
			this.systemArticleCode = systemArticleCode;
			int nameStart = articleCode.ToString().Length;
			int nameLength = systemArticleCodeKey.Length - nameStart - ((int)tax).ToString().Length - 
				((int)Count.Type).ToString().Length - price.DecimalAmount.ToString("0").Length;
			shortArticleName = systemArticleCodeKey.Substring(nameStart, nameLength);			
		}
		/// <summary>
		/// Существующую гарнитуру переделываем в новую позицию
		/// </summary>
		/// <param name="receiptItem">Новая позиция</param>
		public void PlusReceiptItem(ReceiptItem receiptItem)
		{
			// Only quantity and the discount and bonus sums are added. Price, names, tax, pack and
			// bonusPaymentSum keep this item's values, so the two items are expected to describe
			// the same article at the same price.
			count += receiptItem.count;
			offerSum += receiptItem.offerSum;
			receiptDiscountSum += receiptItem.receiptDiscountSum;
			bonusSum += receiptItem.bonusSum;
			receiptBonusSum += receiptItem.receiptBonusSum;
		}
		/// <summary>
		/// Существующую гарнитуру "убираем" на сумму новой позиции
		/// </summary>
		/// <param name="receiptItem">Новая позиция</param>
		public void MinusReceiptItem(ReceiptItem receiptItem)
		{
			// Mirror of PlusReceiptItem with the same fields. Nothing stops the count or the sums
			// from going below zero.
			count -= receiptItem.count;	
			offerSum -= receiptItem.offerSum;
			receiptDiscountSum -= receiptItem.receiptDiscountSum;
			bonusSum -= receiptItem.bonusSum;
			receiptBonusSum -= receiptItem.receiptBonusSum;
		}
		/// <summary>
		/// Итоговая сумма скидок по позиции и по чеку на позицию
		/// </summary>
		public Money TotalDiscountSum
		{ get { return OfferSum + ReceiptDiscountSum; } }
		/// <summary>
		/// Итоговая сумма бонусного "возмещения" по позиции и по чеку на позицию
		/// </summary>
		public Money TotalBonusSum
		{ get { return BonusSum + ReceiptBonusSum; } }
		/// <summary>
		/// Итоговая сумма "компенсации" бонусами по позиции
		/// </summary>
		public Money BonusSum
		{ 
			get { return bonusSum; }
			set { bonusSum = value; }
		}
		/// <summary>
		/// Итоговая сумма бонусной "компенсации" по чеку на позицию
		/// </summary>
		public Money ReceiptBonusSum
		{ 
			get { return receiptBonusSum; }
			set { receiptBonusSum = value; }
		}
		/// <summary>
		/// Сумма, списанная с бонусного счета
		/// </summary>
		public Money BonusPaymentSum
		{ get { return bonusPaymentSum; } }
		/// <summary>
		/// id акции, по которой проведена гарнитура 
		/// </summary>
		public int OfferId
		{ 
			get { return offerId; } 
			set { offerId = value; }
		}
		/// <summary>
		/// id упаковки
		/// </summary>
		public int PackId
		{ 
			get { return packId; }
			set { packId = value; }
		}
		/// <summary>
		/// Название упаковки
		/// </summary>
		public string PackName
		{ 
			get { return packName; }
			set { packName = value; }
		}
		/// <summary>
		/// Была ли гарнитура напечатана на основном чеке
		/// </summary>
		public bool PrintedPrimary
		{ 
			get { return printedPrimary; } 
			set { printedPrimary = value; }
		}
		/// <summary>
		/// Была ли гарнитура напечатана на слайп-чеке
		/// </summary>
		public bool PrintedSecondary
		{ get { return printedSecondary; } set { printedSecondary = value; } }
		/// <summary>
		/// Builds the copy through the private parameterless constructor and sets the fields
		/// directly, so no field defaults or constructor logic apply. Money and Quantity values are
		/// assigned as they are.
		/// </summary>
		public object Clone()
		{
			ReceiptItem clone = new ReceiptItem();
			clone.articleCode = this.articleCode;
			clone.shortArticleName = this.shortArticleName;
			clone.price = this.price;
			clone.count = this.count;
			clone.unitName = this.unitName;
			clone.offerSum = this.offerSum;
			clone.tax = this.tax;
			clone.systemArticleCode = this.systemArticleCode;
			clone.isCancel = this.isCancel;
			clone.receiptDiscountSum = this.receiptDiscountSum;
			clone.offerDescription = this.offerDescription;
			clone.barCode = this.barCode;
			clone.isNoQuantity = this.isNoQuantity;
			clone.packQuant = this.packQuant;
			clone.receiptBonusSum = this.receiptBonusSum;
			clone.bonusSum = this.bonusSum;
			clone.offerId = this.offerId;
			clone.packId = this.packId;
			clone.packName = this.packName;
			clone.bonusPaymentSum = this.bonusPaymentSum;
			clone.printedPrimary = this.printedPrimary;
			clone.printedSecondary = this.printedSecondary;
			return clone;
		}
		/// <summary>
		/// Exists only for Clone, so outside code must always supply the item values.
		/// </summary>
		private ReceiptItem()
		{
		}
	}
}
