using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes
{
	/// <summary>
	/// Поле "Длина данных" презентационного уровня.
	/// </summary>
	public sealed class PacketLength : Field32
	{
		#region Конструкторы
			/// <summary>
			/// Конструктор класса.
			/// </summary>
		public PacketLength(){}
			/// <summary>
			/// Конструктор класса.
			/// </summary>
			/// <param name="val">Инициирующее значение.</param>
		public PacketLength(int val):base (val){}
        #endregion
	}
}
