namespace QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes
{
    using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
    
    ///<summary>
    /// Тип операции.
    ///</summary>
    public class OperationType : Field32
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        public OperationType() : base()
        {
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="val">Значение.</param>
        public OperationType(int val) : base(val)
        {
        }
    }
}
