using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
    /// <summary>
    /// Поле "Тип передаваемых данных".
    /// </summary>
    public class DataType : Field32
    {
        #region Конструкторы
            /// <summary>
            /// Конструктор класса.
            /// </summary>
            public DataType(){}
            /// <summary>
            /// Конструктор класса.
            /// </summary>
            /// <param name="val">Инициирующее значение.</param>
            public DataType(int val):base (val){}
        #endregion
    }
}
