using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.CommonTypes
{
    /// <summary>
    /// Поле "Номер пакета" презентационного уровня.
    /// </summary>
    public sealed class PacketID : Field32
    {
        #region Конструкторы
            /// <summary>
            /// Конструктор класса.
            /// </summary>
            public PacketID(){}
            /// <summary>
            /// Конструктор класса.
            /// </summary>
            /// <param name="val">Инициирующее значение.</param>
            public PacketID(int val):base (val){}
        #endregion
    }
}
