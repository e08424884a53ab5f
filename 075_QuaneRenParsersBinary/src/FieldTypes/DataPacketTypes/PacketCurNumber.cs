namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
    using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;

    ///<summary>
    /// Номер пакета.
    ///</summary>
    public class PacketCurNumber : Field32
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public PacketCurNumber() : base()
        {
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="val">Значение.</param>
        public PacketCurNumber(int val) : base(val)
        {
        }
    }
}
