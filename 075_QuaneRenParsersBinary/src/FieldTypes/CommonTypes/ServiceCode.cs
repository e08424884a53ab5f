using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes
{
	/// <summary>
	/// Поле "Код сервиса" для канального уровня.
	/// </summary>
	public class ServiceCode:FieldU8
	{
		#region Конструкторы
			/// <summary>
			/// Конструктор класса.
			/// </summary>
			public ServiceCode(){}
			/// <summary>
			///  Конструктор класса.
			/// </summary>
			/// <param name="val">Инициирующее значение.</param>
			public ServiceCode(ServiceCodeEnum val)
			{
				// Sets the value through the enum property below, which casts it to byte; enum
				// values above 255 lose their high bits.
				this.Value = val;
			}
		#endregion
		#region Свойства и методы
            /// <summary>
            /// Значение поля.
            /// </summary>
            public new ServiceCodeEnum Value
            {
                // A byte that is not defined in the enum still casts without error and comes back
                // as an undefined enum value.
                get{ return (ServiceCodeEnum)base.Value;}
                set{base.Value = (byte)((int)value);}
            }
        #endregion
	}
}
