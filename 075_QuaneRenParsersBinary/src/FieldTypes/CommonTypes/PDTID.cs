using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes
{
	/// <summary>
	/// Уникальный идентификатор товара.
	/// </summary>
	public sealed class PDTID : FieldString
	{
		/// <summary>
		/// The limit of 20 characters fixes the on-disk size of every PDTID, so changing it changes
		/// the record layout of existing tables.
		/// </summary>
		private const int maxSize = 20;

		/// <summary>
		/// Конструктор по умолчанию, идентификатор является пустой строкой
		/// </summary>
		public PDTID() : base(maxSize)
		{
		}

		/// <summary>
		/// Создает идентификатор и устанавливает ему значение val, 
		/// которое интерпретируется как строка
		/// </summary>
		/// <param name="val">Идентификатор</param>
		public PDTID(string val): base(maxSize, val)
		{
		}

		/// <summary>
		/// Возвращает размер в байтах типа PDTID.
		/// </summary>
		/// <returns>Размер в байтах типа PDTID.</returns>
		public static int GetByteSize()
		{
			// Uses the default encoding, so this size matches only tables written with it.
			return FieldString.GetByteSize(maxSize);
		}
	}
}
