using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.FieldTypes.CommonTypes;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;

namespace QuaneRen.Parsers.Binary.PacketBuilder.DataPacket
{
    /// <summary>
    /// Класс, предназначенный для построения бинарного пакета данных с табличным представлением информации, 
    /// хранящим одно сообщение.
    /// </summary>
    public class MessageDataPackParser
    {
        /// <summary>
        /// Конструирует бинарный пакет данных с табличным представлением информации, 
        /// хранящим одно сообщение.
        /// </summary>
        /// <param name="message">Текст сообщения.</param>
        /// <param name="operationType">Тип операции.</param>
        /// <param name="dataType">Тип передаваемых данных.</param>
        /// <param name="encoding">Кодировка данных.</param>
        /// <returns>Собранный бинарный пакет данных без информации о длине.</returns>
        public static byte[] CreatePacket(string message, int operationType, int dataType, int encoding)
        {
            // The table part starts right after the common data header, so the offset must match
            // what DataCommonPackParser.Fill writes at the end.
            TableDataParser tableParser = new TableDataParser(DataCommonPackParser.Size);

            // The string field's maximum length equals the message length, so the field is exactly
            // as long as the message; a null message throws here.
            Field[] rec = new Field[] { new FieldString(message.Length, message) };
            // An empty field name and a length equal to the message character count; GetMessage
            // relies on this single string column.
            PacketFieldProp[] fieldProps = new PacketFieldProp[] { new PacketFieldProp("", FieldTypeEnum.eString, message.Length) };
            int[] sizeList = tableParser.FieldSizeList(fieldProps, encoding);
            int recordSize = tableParser.RecordSize(fieldProps, encoding);
            // Total buffer for one record in this encoding, with the common header included
            // through the offset given to the table parser.
            int size = tableParser.Size(1, encoding, fieldProps);
            byte[] bytes = new byte[size];

            // The header is written first so that it fixes the field layout SetRecord then fills
            // according to sizeList and recordSize.
            tableParser.SetTableDataHeader(bytes, new PacketTableName(""), new PacketEncoding(encoding), new PacketRecNumber(1), fieldProps);
            tableParser.SetRecord(bytes, rec, 0, encoding, sizeList, recordSize);

            // The common header is filled last: one packet, numbered 1 and marked as the end of
            // data. The packet length field is left out, so the caller must add it.
            DataCommonPackParser.Fill(bytes, new OperationType(operationType), new DataType(dataType), new PacketCurNumber(1), new PacketIsEof(true));

            return bytes;
        }

        /// <summary>
        /// Reads back a packet built by CreatePacket: the encoding is taken from the packet itself,
        /// and the first field of record 0 is taken as the message.
        /// </summary>
        public static string GetMessage(byte[] packet)
        {
            TableDataParser tableParser = new TableDataParser(DataCommonPackParser.Size);
            int encoding     = tableParser.GetEncodingType(packet).Value;
            PacketFieldProp[] fieldProps = tableParser.GetFieldPropList(packet);
            Field[] rec = tableParser.GetRecord(packet, 0, encoding, fieldProps);
            // The cast throws InvalidCastException if the first column is not a string field.
            string message = ((FieldString)rec[0]).Value;

            return message;
        }
    }
}
