using System;
using QuaneRen.Globals.Units;
using static QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Описывает данные тарифной строки.
	/// </summary>
	[Serializable]
	class TariffCalculation
	{
		Money price;
		Quantity count;

		/// <summary>
		/// Конструктор класса.
		/// </summary>
		/// <param name="price">Цена за единицу.</param>
		/// <param name="count">Количество единиц.</param>
		public TariffCalculation(Money price, Quantity count)
		{
			this.price = price;
			this.count = count;
		}
		
		/// <summary>
		/// Количество единиц.
		/// </summary>
		public Quantity Count
		{
			get { return count; }
		}
		
		/// <summary>
		/// Цена за единицу.
		/// </summary>
		public Money Price
		{
			get { return price; }
		}
	}
}
