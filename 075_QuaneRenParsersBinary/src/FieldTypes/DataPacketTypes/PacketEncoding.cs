using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
    /// <summary>
    /// Поле "Кодировка данных".
    /// </summary>    
    public sealed class PacketEncoding : Field32
    {
        #region Конструкторы
            /// <summary>
            /// Конструктор класса.
            /// </summary>
            public PacketEncoding(){}
            /// <summary>
            /// Конструктор класса.
            /// </summary>
            /// <param name="val">Инициирующее значение.</param>
            public PacketEncoding(int val):base (val){}
        #endregion        
    }
}
