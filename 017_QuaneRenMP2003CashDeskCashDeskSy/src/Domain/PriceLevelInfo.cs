using System;
using static QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.Domain
{
	/// <summary>
	/// Описывает структуру, хранящую информацию об уровне цен
	/// </summary>
	[Serializable]
	public class PriceLevelInfo 
	{
		#region Fields

		/// <summary>
		/// Both values are fixed at construction and exposed read-only.
		/// </summary>
		private string priceLevelName; // имя уровня цен из таблицы SYSTEM.LEVELS соотв. выбранному продукту
		private int priceLevelId; // id-шник уровня

		#endregion

		#region Internal properties

		/// <summary>
		/// Конструктор структуры
		/// </summary>
		/// <param name="priceLevelName">PriceLevelName</param>
		/// <param name="priceLevelId">PriceLevelId</param>
		internal PriceLevelInfo(string priceLevelName, int priceLevelId)
		{
			this.priceLevelName = priceLevelName;
			this.priceLevelId = priceLevelId;
		}


		#endregion
		#region Public properties

		/// <summary>
		/// Имя уровня цен
		/// </summary>
		public string PriceLevelName
		{
			get {return priceLevelName;}
		}

		/// <summary>
		/// Индекс уровня цен
		/// </summary>
		public int PriceLevelId
		{
			get {	return priceLevelId; }
		}

		#endregion
	}
}
