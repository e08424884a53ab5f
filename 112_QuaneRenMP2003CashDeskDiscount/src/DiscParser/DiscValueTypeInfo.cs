using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
	/// <summary>
	/// Информация о типе скидки
	/// </summary>
	public class DiscValueTypeInfo
	{
		/// <summary>
		/// The fields are set only in the constructor and exposed read-only, so an instance never
		/// changes after creation.
		/// </summary>
		private DiscValueType discValueType;
		private string description;

		/// <summary>
		/// Конструктор класса
		/// </summary>
		internal DiscValueTypeInfo(DiscValueType discValueType, string description)
		{
			this.discValueType	= discValueType;
			this.description	= description;
		}

		/// <summary>
		/// Описание типа
		/// </summary>
		public string Description
		{
			get { return description; }
		}

		/// <summary>
		/// Тип скидки
		/// </summary>
		public DiscValueType DiscValueType
		{
			get { return discValueType; }
		}
	}
}
