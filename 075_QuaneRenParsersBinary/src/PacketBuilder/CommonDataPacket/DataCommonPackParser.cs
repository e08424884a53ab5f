namespace QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket
{
    using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
    using QuaneRen.Parsers.Binary.FieldTypes.CommonTypes;
    using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
    using QuaneRen.Parsers.Binary.PacketBuilder.CommonPacket;

    ///<summary>
    /// Класс для разбора бинарных пакетов данных.
    ///</summary>
    public class DataCommonPackParser
    {
        /// <summary>
        /// Позиции различных типов данных в бинарном кэше.
        /// </summary>
        private static readonly int firstPos = CommonPacketParser.Size, operationTypePos = firstPos, dataTypePos = operationTypePos + Field32.GetByteSize(), curNumberPos = dataTypePos + Field32.GetByteSize(), isEofPos = curNumberPos + Field32.GetByteSize();
        
        /// <summary>
        /// Размер данного кэша.
        /// </summary>
        private static readonly int size = firstPos + Field32.GetByteSize() + Field32.GetByteSize() + Field32.GetByteSize() + FieldBool.GetByteSize();

        /// <summary>
        /// Получить тип операции пакета.
        /// </summary>
        /// <param name="packet">Пакет.</param>
        /// <returns>Тип операции.</returns>
        public static OperationType GetOperationType(byte[] packet)
        {
            // The header is read at a fixed offset, so the packet must be at least Size bytes; the
            // calls do not check the array length.
            OperationType operationType = new OperationType();
            operationType.LoadVal(packet, operationTypePos);
            return operationType;
        }

        /// <summary>
        /// Получить тип данных пакета.
        /// </summary>
        /// <param name="packet"> Пакет.</param>
        /// <returns>Тип данных.</returns>
        public static DataType GetDataType(byte[] packet)
        {
            DataType dataType = new DataType();
            dataType.LoadVal(packet, dataTypePos);
            return dataType;
        }

        /// <summary>
        /// Получить текущий номер пакета.
        /// </summary>
        /// <param name="packet">Пакет.</param>
        /// <returns>Номер пакета.</returns>
        public static PacketCurNumber GetCurNumber(byte[] packet)
        {
            PacketCurNumber packetCurNumber = new PacketCurNumber();
            packetCurNumber.LoadVal(packet, curNumberPos);
            return packetCurNumber;
        }

        /// <summary>
        /// Получить признак того, что пакет является последним.
        /// </summary>
        /// <param name="packet">Пакет.</param>
        /// <returns>Признак.</returns>
        public static PacketIsEof GetIsEof(byte[] packet)
        {
            PacketIsEof packetIsEof = new PacketIsEof();
            packetIsEof.LoadVal(packet, isEofPos);
            return packetIsEof;
        }

        /// <summary>
        /// Заполнить бинарный блок данными.
        /// </summary>
        /// <param name="packet">Бинарный блок.</param>
        /// <param name="operationType">Тип операции.</param>
        /// <param name="dataType">Тип данных.</param>
        /// <param name="packetCurNumber">Текущий номер пакета.</param>
        /// <param name="packetIsEof">Признак последнего пакета.</param>
        public static void Fill(byte[] packet, OperationType operationType, DataType dataType, PacketCurNumber packetCurNumber, PacketIsEof packetIsEof)
        {
            // Only the data header is written here; the common header at offset 0 is filled
            // elsewhere. Each field takes its own range, so the order of the writes does not
            // matter.
            operationType.SaveBytes(packet, operationTypePos);
            dataType.SaveBytes(packet, dataTypePos);
            packetCurNumber.SaveBytes(packet, curNumberPos);
            packetIsEof.SaveBytes(packet, isEofPos);
        }

        /// <summary>
        /// Размер пакета.
        /// </summary>
        public static int Size
        {
            get
            {
                return size;
            }
        }
    }
}
