using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
	/// <summary>
	/// Свойства поля.
	/// </summary>
	public sealed class PacketFieldProp
	{
		/// <summary>
		/// Имя поля.
		/// </summary>
		private PacketFieldName fieldName= new PacketFieldName();
		/// <summary>
		/// Тип поля.
		/// </summary>
		private PacketFieldType fieldType= new PacketFieldType();
		/// <summary>
		/// Размер поля.
		/// </summary>
		private PacketFieldSize fieldSize= new PacketFieldSize();

		/// <summary>
		/// Конструктор по умолчанию.
		/// </summary>
		public PacketFieldProp()
		{
		}

		/// <summary>
		/// Создает объект со свойствами.
		/// </summary>
		/// <param name="fieldName">Имя поля.</param>
		/// <param name="fieldType">Тип поля.</param>
		/// <param name="fieldSize">Размер поля.</param>
		public PacketFieldProp(string fieldName, FieldTypeEnum fieldType, int fieldSize)
		{
			// The values are copied into fields owned by this object, so later changes to the
			// arguments do not affect it.
			this.fieldName.Value = fieldName;
			this.fieldType.Value = fieldType;
			this.fieldSize.Value = fieldSize;
		}

		/// <summary>
		/// Клонирующий конструктор класса PacketFieldProp.
		/// </summary>
		/// <param name="prop">Класс PacketFieldProp, которую необходимо склонировать.</param>
		public PacketFieldProp(PacketFieldProp prop)
		{
			// Copies the values rather than sharing the inner field objects, so the clone and the
			// source change independently.
			fieldName.Value = prop.fieldName.Value;
			fieldType.Value = prop.fieldType.Value;
			fieldSize.Value = prop.fieldSize.Value;
		}

		/// <summary>
		/// Имя поля.
		/// </summary>
		public PacketFieldName FieldName
		{
			get
			{
				return this.fieldName;
			}
		}
		/// <summary>
		/// Тип поля.
		/// </summary>
		public PacketFieldType FieldType
		{
			get
			{
				return this.fieldType;
			}
		}
		/// <summary>
		/// Размер поля.
		/// </summary>
		public PacketFieldSize FieldSize
		{
			get
			{
				return this.fieldSize;
			}
		}
	}
}
