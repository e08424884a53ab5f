using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
	/// <summary>
	/// Размер поля.
	/// </summary>
	public sealed class PacketFieldSize : Field32
	{
		/// <summary>
		/// Конструктор по умолчанию.
		/// </summary>
		public PacketFieldSize() : base()
		{
		}

		/// <summary>
		/// Создает объект с заданным значением.
		/// </summary>
		/// <param name="val">Значение.</param>
		public PacketFieldSize(int val) : base(val)
		{
		}
	}
}
