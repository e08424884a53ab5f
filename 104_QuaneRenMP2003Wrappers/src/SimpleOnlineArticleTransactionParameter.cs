/*
 * Describes one parameter of an online article transaction: its ID, caption and value, and three
 * flags. The flags say whether the parameter must be filled in, shown on the user's form, or shown
 * on the customer indicator. The internal constructor copies a domain
 * OnlineArticleTransactionParameter, while the public overloads let a driver declare parameters.
 * Those overloads all lead to the five-argument constructor, which supplies defaults for any flags
 * left out.
 */
using System;
using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;

namespace QuaneRen.MP2003.Wrappers
{
	/// <summary>
	/// Элемент параметров онлайновой транзакции
	/// </summary>
	[Serializable]
	public class SimpleOnlineArticleTransactionParameter
	{
		private int id;
		private string description;
		private string value;
		private bool needFill;
		private bool formOut;
		private bool indicatorOut;

		internal SimpleOnlineArticleTransactionParameter(OnlineArticleTransactionParameter parameter)
		{
			this.id = parameter.Id;
			this.description = parameter.Description;
			// Only this constructor copies a value, so a wrapper built from a domain parameter
			// starts with whatever the domain object held.
			this.value = parameter.Value;
			this.needFill = parameter.NeedFill;
			this.formOut = parameter.FormOut;
			this.indicatorOut = parameter.IndicatorOut;
		}

		/// <summary>
		/// Конструктор. Используется драйвером.
		/// </summary>
		public SimpleOnlineArticleTransactionParameter(int id, string description, bool indicatorOut, bool needFill, bool formOut)
		{
			// Every shorter overload ends here. With only id and description, indicatorOut is
			// false, needFill is true and formOut is false. Adding indicatorOut keeps needFill
			// true, and adding needFill leaves only formOut at false. Value is never assigned
			// here, so it starts null.
			this.id = id;
			this.description = description;
			this.needFill = needFill;
			this.indicatorOut = indicatorOut;
			this.formOut = formOut;
		}

		/// <summary>
		/// Конструктор. Используется драйвером.
		/// </summary>
		public SimpleOnlineArticleTransactionParameter(int id, string description, bool indicatorOut, bool needFill) : this(id, description, indicatorOut, needFill, false)
		{
		}

		/// <summary>
		/// Конструктор. Используется драйвером.
		/// </summary>
		public SimpleOnlineArticleTransactionParameter(int id, string description) : this(id, description, false, true, false)
		{
		}

		/// <summary>
		/// Конструктор. Используется драйвером.
		/// </summary>
		public SimpleOnlineArticleTransactionParameter(int id, string description, bool indicatorOut) : this(id, description, indicatorOut, true, false)
		{
		}

		/// <summary>
		/// ID параметра (уникален в пределах банковского транзакции)
		/// </summary>
		public int Id
		{
			get
			{
				return id;
			}
		}

		/// <summary>
		/// Параметр обязательный для заполнения?
		/// </summary>
		public bool NeedFill
		{
			get
			{
				return needFill;
			}
		}

		/// <summary>
		/// Показывает, что нужно вывести на форму пользователя с просьбой ввести данный параметр?
		/// </summary>
		public bool FormOut
		{
			get
			{
				return formOut;
			}
		}

		/// <summary>
		/// Показывает, что параметр нужно вывести на индикатор покупателя
		/// </summary>
		public bool IndicatorOut
		{
			get
			{
				return indicatorOut;
			}
		}

		/// <summary>
		/// Описание параметра
		/// </summary>
		public string Description
		{
			get
			{
				return description;
			}
		}

		/// <summary>
		/// Значение (если параметр содержит что угодно кроме строки, использутся (string)obj
		/// </summary>
		public string Value
		{
			get
			{
				return value;
			}
			// Value is the only member that can change after construction.
			set
			{
				this.value = value;
			}
		}
	}
}
