using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes
{
	/// <summary>
	/// Тип пакета.
	/// </summary>
	public sealed class PacketType : FieldU8
	{
		/// <summary>
		/// Конструктор по умолчанию.
		/// </summary>
		public PacketType()
		{
		}

		/// <summary>
		/// Создает значение пакета с определенным значением.
		/// </summary>
		/// <param name="val">
		/// Тип пакета в виде перечисления.
		/// </param>
		public PacketType(PacketTypeEnum val)
		{
			// The enum is stored as its byte value through the base field.
			Value = val;
		}

		/// <summary>
		/// Значение типа пакета как перечисление.
		/// </summary>
		new public PacketTypeEnum Value
		{
			get
			{
				// The cast does not check whether the byte is a defined PacketTypeEnum member, so
				// an unknown byte yields an undefined enum value.
				return (PacketTypeEnum)base.Value;
			}
			set
			{
				// Enum values above 255 would be truncated by the byte cast.
				base.Value = (byte)value;
			}
		}
	}
}
