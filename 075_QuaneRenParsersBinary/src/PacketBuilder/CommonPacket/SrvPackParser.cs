namespace QuaneRen.Parsers.Binary.PacketBuilder.CommonPacket
{
    using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
    using QuaneRen.Parsers.Binary.FieldTypes.CommonTypes;

    /// <summary>
    /// Класс для разбора служебного бинарного пакета (для взаимодействия между STS).
    /// </summary>
    public sealed class SrvPackParser
    {
        /// <summary>
        /// Позиция сервисного кода.
        /// </summary>
        private static readonly int firstPos = CommonPacketParser.Size, serviceCodePos = firstPos;

        /// <summary>
        /// Размер служебного пакета.
        /// </summary>
        private static readonly int size = firstPos + FieldU8.GetByteSize();

        /// <summary>
        /// Получить сервисный код пакета.
        /// </summary>
        /// <param name="packet">Пакет.</param>
        /// <returns>Сервисный код.</returns>
        public static ServiceCode GetServiceCode(byte[] packet)
        {
            // The packet must be at least Size bytes long, because the code is read at offset
            // CommonPacketParser.Size.
            ServiceCode serviceCode = new ServiceCode();
            serviceCode.LoadVal(packet, serviceCodePos);
            return serviceCode;
        }
        
        /// <summary>
        /// Создать служебный пакет.
        /// </summary>
        /// <param name="packetPDTID">Тэг глобальной маршрутизации.</param>
        /// <param name="packetStationID">Тэг приложения.</param>
        /// <param name="packetContextID">Тэг маршрутитизации.</param>
        /// <param name="packetID">Идентификатор пакета.</param>
        /// <param name="serviceCode">Сервисный код пакета.</param>
        /// <returns>Созданный пакет.</returns>
        public static byte[] CreatePacket(
            PDTID packetPDTID, 
            StationID packetStationID, 
            ContextID packetContextID, 
            PacketID packetID, 
            ServiceCode serviceCode)
        {
            // The array starts zeroed, and both writers below fill only their own byte ranges, so
            // the order of the two calls does not matter.
            byte[] result = new byte[size];
            serviceCode.SaveBytes(result, serviceCodePos);
            // The packet type is always eService here, whatever the caller passes in the other
            // header tags.
            CommonPacketParser.Fill(result, packetPDTID, packetStationID, packetContextID, packetID, new PacketType(PacketTypeEnum.eService));
            return result;
        }

        /// <summary>
        /// Получить размер сервисного пакета.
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
