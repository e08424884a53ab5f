namespace QuaneRen.MP2003.Documents
{
	using System;
	using MP2003.Globals;
	using QuaneRen.Globals.Units;

	/// <summary>
	/// Класс преобразования значений между типами enum и их численным представлениями
	/// </summary>
	public class TypeConverter
	{
		/// <summary>
		/// Преобразует численное обозначение к соответствующему типу документа
		/// </summary>
		/// <param name="docType">Численное обозначение типа документа</param>
		/// <returns>Перечислимый тип документа</returns>
		public static DocumentType ToDocumentType(int docType)
		{
			// Enum.IsDefined checks the boxed int against the declared members, so a stored code
			// with no member is rejected here instead of becoming an out-of-range enum value after
			// the cast.
			if (!Enum.IsDefined(typeof(DocumentType), docType))
			{
				// The unknown code is formatted into the localized message, so the log shows the
				// exact stored number.
				throw new MPException(string.Format(CultureStrings.DocTypeUnknown, docType));
			}

			return (DocumentType)docType; 
		}

		/// <summary>
		/// Преобразует численное обозначение к соответствующему статусу документа
		/// </summary>
		/// <param name="docStatus">Численное обозначение типа документа</param>
		/// <returns>Перечислимый тип статуса документа</returns>
		public static DocumentStatus ToDocumentStatus(int docStatus)
		{
			if (!Enum.IsDefined(typeof(DocumentStatus), docStatus))
			{
				throw new MPException(string.Format(CultureStrings.DocStatusUnknown, docStatus));
			}

			return (DocumentStatus)docStatus;
		}

		/// <summary>
		/// Преобразует численное обозначение к соответствующему типу состояния документа
		/// </summary>
		/// <param name="docState">Численное обозначение типа состояния документа</param>
		/// <returns>Перечислимый тип состояния документа</returns>
		public static DocumentFilter.DocumentState ToDocumentState(int docState)
		{
			// This filter state enum has no message of its own, so an unknown code reports the
			// document status text.
			if (!Enum.IsDefined(typeof(DocumentFilter.DocumentState), docState))
			{
				throw new MPException(string.Format(CultureStrings.DocStatusUnknown, docState));
			}

			return (DocumentFilter.DocumentState)docState;
		}

		/// <summary>
		/// Преобразует численное обозначение к соответствующему типу ключа документа
		/// </summary>
		/// <param name="headerKey">Численное обозначение типа ключа документа</param>
		/// <returns>Перечислимый тип ключа заголовка документа</returns>
		public static DocumentHeaderKey ToDocumentHeaderKey(int headerKey)
		{
			if (!Enum.IsDefined(typeof(DocumentHeaderKey), headerKey))
			{
				throw new MPException(string.Format(CultureStrings.DocHeaderKeyUnknown, headerKey));
			}

			return (DocumentHeaderKey)headerKey;
		}

		/// <summary>
		/// Преобразует численное обозначение к соответствующему типу округления торговой единицы
		/// </summary>
		/// <param name="partialType">Численное обозначение типа округления торговой единицы</param>
		/// <returns>Перечислимый тип округления торговой единицы</returns>
		public static Quantity.PartialTypes ToPartialTypes(int partialType)
		{
			if (!Enum.IsDefined(typeof(Quantity.PartialTypes), partialType))
			{
				throw new MPException(string.Format(CultureStrings.PartialTypeUnknown, partialType));
			}

			return (Quantity.PartialTypes)partialType;
		}

		/// <summary>
		/// Преобразует численное обозначение к соответствующему типу округленной торговой единицы
		/// </summary>
        /// <param name="quantityTypes">Численное обозначение округленной торговой единицы</param>
		/// <returns>Перечислимый тип округленной торговой единицы</returns>
		public static Quantity.QuantityTypes ToQuantityTypes(int quantityTypes)
		{
			if (!Enum.IsDefined(typeof(Quantity.QuantityTypes), quantityTypes))
			{
				// Note the resource name is spelled QuantitylTypeUnknown; renaming it must keep
				// the property and the resource key in step.
				throw new MPException(string.Format(CultureStrings.QuantitylTypeUnknown, quantityTypes));
			}

			return (Quantity.QuantityTypes)quantityTypes;
		}

		/// <summary>
		///	Преобразует численное обозначение к соответствующему статусу планового документа
		/// </summary>
		/// <param name="taskStatus">Численное обозначение статуса планового документа</param>
		/// <returns>Перечислимый тип статуса планового документа</returns>
		public static TaskStatus ToTaskStatus(int taskStatus)
		{
			if (!Enum.IsDefined(typeof(TaskStatus), taskStatus))
			{
				throw new MPException(string.Format(CultureStrings.TaskStatusUnknown, taskStatus));
			}

			return (TaskStatus)taskStatus;
		}

		/// <summary>
		///	Преобразует численное обозначение к соответствующему типу цены
		/// </summary>
		/// <param name="priceType">Численное обозначение типа цены</param>
		/// <returns>Перечислимый тип цены</returns>
		public static PriceType ToPriceType(int priceType)
		{
			if (!Enum.IsDefined(typeof(PriceType), priceType))
			{
				throw new MPException(string.Format(CultureStrings.PriceTypeUnknown, priceType));
			}

			return (PriceType)priceType;
		}

		/// <summary>
		/// Структура для конвертирования значений в Int32
		/// </summary>
		public struct TInt32
		{
			/// <summary>
			/// Works like int.Parse wrapped in a catch: on null, empty, non-numeric or out-of-range
			/// text it returns false with intVal set to 0. Any exception counts as failure, so
			/// "abc" and "99999999999" both give false and 0.
			/// </summary>
			public static bool TryParse(string strVal, out int intVal)
			{
				try
				{                    
					intVal = int.Parse(strVal);
					return true;
				}
				catch (Exception)
				{
					intVal = 0;
					return false;
				}
			}
		}
	}
}
