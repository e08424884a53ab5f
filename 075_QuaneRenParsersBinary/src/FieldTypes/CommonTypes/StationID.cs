using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes
{
	/// <summary>
	/// Уникальный идентификатор станции.
	/// </summary>
	public sealed class StationID : FieldString
	{
		/// <summary>
		/// The limit of 40 characters fixes the on-disk size of every StationID, so changing it
		/// changes the record layout.
		/// </summary>
		private const int maxSize = 40;

		/// <summary>
		/// Конструктор по умолчанию, идентификатор является пустой строкой
		/// </summary>
		public StationID() : base(maxSize)
		{
		}

		/// <summary>
		/// Создает идентификатор и устанавливает ему значение val, 
		/// которое интерпретируется как строка
		/// </summary>
		/// <param name="val">Идентификатор</param>
		public StationID(string val): base(maxSize, val)
		{
		}

		/// <summary>
		/// Возвращает размер в байтах типа StationID.
		/// </summary>
		/// <returns>Размер в байтах типа StationID.</returns>
		public static int GetByteSize()
		{
			// Uses the default encoding only.
			return FieldString.GetByteSize(maxSize);
		}
	}
}
