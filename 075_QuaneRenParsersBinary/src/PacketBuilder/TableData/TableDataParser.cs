/*
 * Reads and writes a table-data block in a byte array or a FileStream. The block has a fixed
 * header (table name, encoding, record count, field count) starting at basePos. One fixed-width
 * property entry (name, type, size) per field comes next, then equal-sized records packed back to
 * back. Each getter builds a new packet-field object and loads it from the offset computed here;
 * each setter saves a given object at that offset. The record layout comes from the property list:
 * TypeManager byte sizes give both the record size and each field's offset inside a record. A
 * reader therefore needs the field count and property list before records can be located.
 */
using System.IO;

using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;

namespace QuaneRen.Parsers.Binary.PacketBuilder.TableData
{
    public class TableDataParser
    {
        /// <summary>
        /// Offset in the packet or stream where table data starts. Every position computed below is
        /// absolute and already includes this offset.
        /// </summary>
        private readonly int basePos;

        /// <summary>
        /// Byte widths of the header and property items. They are the same for every instance, so
        /// they are read once from the field types.
        /// </summary>
        private static readonly int packetTableNameByteSize;
        private static readonly int packetEncodingByteSize;
        private static readonly int packetRecNumberByteSize;
        private static readonly int packetFieldNumberByteSize;
        private static readonly int packetFieldNameByteSize;
        private static readonly int packetFieldTypeByteSize;
        private static readonly int packetFieldSizeByteSize;

        /// <summary>
        /// Absolute offsets of the four header items and of the first property entry.
        /// </summary>
        private readonly int tableNamePos;
        private readonly int encodingTypePos;
        private readonly int recNumberPos;
        private readonly int fieldNumberPos;
        private readonly int fieldNamePos;

        /// <summary>
        /// Absolute end of the fixed header (basePos plus the four header items), not a length.
        /// Property entries start here.
        /// </summary>
        private readonly int tableDataHeaderSize;
        /// <summary>
        /// Width of one property entry: name, then type, then size.
        /// </summary>
        private static readonly int fieldPropSize;

        static TableDataParser()
        {
            packetTableNameByteSize = PacketTableName.GetByteSize();
            // Encoding, record count, field count and field size each take a Field32-sized slot,
            // while the field type takes a single FieldU8 slot.
            packetEncodingByteSize = Field32.GetByteSize();
            packetRecNumberByteSize = Field32.GetByteSize();
            packetFieldNumberByteSize = Field32.GetByteSize();
            packetFieldNameByteSize = PacketFieldName.GetByteSize();
            packetFieldTypeByteSize = FieldU8.GetByteSize();
            packetFieldSizeByteSize = Field32.GetByteSize();

            fieldPropSize = packetFieldNameByteSize + packetFieldTypeByteSize + packetFieldSizeByteSize;
        }

        public TableDataParser(int basePos)
        {
            this.basePos = basePos;

            // Starting from basePos makes this an end position. For example, basePos 10 with
            // header items totalling 20 gives 30.
            tableDataHeaderSize = basePos;
            tableDataHeaderSize += packetTableNameByteSize;
            tableDataHeaderSize += packetEncodingByteSize;
            tableDataHeaderSize += packetRecNumberByteSize;
            tableDataHeaderSize += packetFieldNumberByteSize;

            int tmpPos = basePos;

            tableNamePos = tmpPos;
            tmpPos += packetTableNameByteSize;
            encodingTypePos = tmpPos;
            tmpPos += packetEncodingByteSize;
            recNumberPos = tmpPos;
            tmpPos += packetRecNumberByteSize;
            fieldNumberPos = tmpPos;
            tmpPos += packetFieldNumberByteSize;
            // fieldNamePos ends up equal to tableDataHeaderSize: the first property entry begins
            // where the fixed header ends.
            fieldNamePos = tmpPos;
        }

        // Get ///////////////////////////////////////////////
        public PacketTableName GetTableName(byte[] packet)
        {
            // Nothing is cached; every call reads the bytes again.
            PacketTableName packetTableName = new PacketTableName();
            packetTableName.LoadVal(packet, tableNamePos);
            return packetTableName;
        }

        public PacketEncoding GetEncodingType(byte[] packet)
        {
            PacketEncoding packetEncoding = new PacketEncoding();
            packetEncoding.LoadVal(packet, encodingTypePos);
            return packetEncoding;
        }

        public PacketRecNumber GetRecNumber(byte[] packet)
        {
            PacketRecNumber packetRecNumber = new PacketRecNumber();
            packetRecNumber.LoadVal(packet, recNumberPos);
            return packetRecNumber;
        }

        public PacketFieldNumber GetFieldNumber(byte[] packet)
        {
            PacketFieldNumber packetFieldNumber = new PacketFieldNumber();
            packetFieldNumber.LoadVal(packet, fieldNumberPos);
            return packetFieldNumber;
        }

        /// <summary>
        /// The bound is the field count stored in the packet, read again on each call, not the
        /// length of any property array.
        /// </summary>
        public PacketFieldName GetFieldName(byte[] packet, int index)
        {
            // 2. Check
            if ((index < 0) || (index >= GetFieldNumber(packet).Value))
            {
                throw new ParserException(CultureStrings.InvalidFieldIndex);
            }

            PacketFieldName packetFieldName = new PacketFieldName();
            packetFieldName.LoadVal(packet, FieldNamePos(index));
            return packetFieldName;
        }

        public PacketFieldType GetFieldType(byte[] packet, int index)
        {
            // 2. Check
            if ((index < 0) || (index >= GetFieldNumber(packet).Value))
            {
                throw new ParserException(CultureStrings.InvalidFieldIndex);
            }

            PacketFieldType packetFieldType = new PacketFieldType();
            packetFieldType.LoadVal(packet, FieldTypePos(index));
            return packetFieldType;
        }

        public PacketFieldSize GetFieldSize(byte[] packet, int index)
        {
            // 2. Check
            if ((index < 0) || (index >= GetFieldNumber(packet).Value))
            {
                throw new ParserException(CultureStrings.InvalidFieldIndex);
            }
            PacketFieldSize packetFieldSize = new PacketFieldSize();
            packetFieldSize.LoadVal(packet, FieldSizePos(index));
            return packetFieldSize;
        }

        public PacketFieldProp GetFieldProp(byte[] packet, int index)
        {
            PacketFieldProp packetFieldProp = new PacketFieldProp();
            // Each of these three calls re-reads the field count for its own index check.
            packetFieldProp.FieldName.Value = GetFieldName(packet, index).Value;
            packetFieldProp.FieldSize.Value = GetFieldSize(packet, index).Value;
            packetFieldProp.FieldType.Value = GetFieldType(packet, index).Value;
            return packetFieldProp;
        }

        public PacketFieldProp[] GetFieldPropList(byte[] packet)
        {
            int fieldNumber = GetFieldNumber(packet).Value;
            // Rejects a negative count, or one whose property entries would run past the end of
            // the data, before allocating an array of that size. A corrupt count then raises
            // ParserException instead of a huge allocation or an out-of-range read.
            if (!FieldNumberFits(fieldNumber, packet.Length))
            {
                throw new ParserException(CultureStrings.InvalidFieldIndex);
            }

            PacketFieldProp[] packetFieldPropList = new PacketFieldProp[fieldNumber];
            for (int i = 0; i < fieldNumber; i++)
            {
                packetFieldPropList[i] = GetFieldProp(packet, i);
            }

            return packetFieldPropList;
        }

        /// <summary>
        /// index is a record number and is not checked against the stored record count. Field
        /// widths depend on encoding through TypeManager, so encoding and fieldPropList must match
        /// what the records were written with.
        /// </summary>
        public Field[] GetRecord(byte[] packet, int index, int encoding, PacketFieldProp[] fieldPropList)
        {
            Field[] recFields = new Field[fieldPropList.Length];
            // Record size and in-record offsets are recomputed on every call, so a caller reading
            // many records repeats this work each time.
            int recordSize = RecordSize(fieldPropList, encoding);
            int[] fieldSizeList = FieldSizeList(fieldPropList, encoding);
            for (int i = 0; i < fieldPropList.Length; i++)
            {
                // Absolute position = end of the property table + index × recordSize + the field's
                // offset in the record.
                int fieldPos = FieldInRecPos(index, i, fieldSizeList, recordSize);
                recFields[i] = TypeManager.GetField(packet, fieldPos, fieldPropList[i].FieldType.Value, fieldPropList[i].FieldSize.Value, encoding);
            }
            return recFields;
        }

        #region File

        /// <summary>
        /// Same offsets as the array overloads, used as absolute stream positions via Seek.
        /// </summary>
        public PacketTableName GetTableName(FileStream fileStream)
        {
            PacketTableName packetTableName = new PacketTableName();
            packetTableName.LoadVal(fileStream, tableNamePos);
            return packetTableName;
        }

        public PacketEncoding GetEncodingType(FileStream fileStream)
        {
            PacketEncoding packetEncoding = new PacketEncoding();
            packetEncoding.LoadVal(fileStream, encodingTypePos);
            return packetEncoding;
        }

        public PacketRecNumber GetRecNumber(FileStream fileStream)
        {
            PacketRecNumber packetRecNumber = new PacketRecNumber();
            packetRecNumber.LoadVal(fileStream, recNumberPos);
            return packetRecNumber;
        }

        public PacketFieldNumber GetFieldNumber(FileStream fileStream)
        {
            PacketFieldNumber packetFieldNumber = new PacketFieldNumber();
            packetFieldNumber.LoadVal(fileStream, fieldNumberPos);
            return packetFieldNumber;
        }

        public PacketFieldName GetFieldName(FileStream fileStream, int index)
        {
            // 2. Check
            if ((index < 0) || (index >= GetFieldNumber(fileStream).Value))
            {
                throw new ParserException(CultureStrings.InvalidFieldIndex);
            }
            PacketFieldName packetFieldName = new PacketFieldName();
            packetFieldName.LoadVal(fileStream, FieldNamePos(index));
            return packetFieldName;
        }

        public PacketFieldType GetFieldType(FileStream fileStream, int index)
        {
            // 2. Check
            if ((index < 0) || (index >= GetFieldNumber(fileStream).Value))
            {
                throw new ParserException(CultureStrings.InvalidFieldIndex);
            }

            PacketFieldType packetFieldType = new PacketFieldType();
            packetFieldType.LoadVal(fileStream, FieldTypePos(index));
            return packetFieldType;
        }

        public PacketFieldSize GetFieldSize(FileStream fileStream, int index)
        {
            // 2. Check
            if ((index < 0) || (index >= GetFieldNumber(fileStream).Value))
            {
                throw new ParserException(CultureStrings.InvalidFieldIndex);
            }
            PacketFieldSize packetFieldSize = new PacketFieldSize();
            packetFieldSize.LoadVal(fileStream, FieldSizePos(index));
            return packetFieldSize;
        }

        public PacketFieldProp GetFieldProp(FileStream fileStream, int index)
        {
            PacketFieldProp packetFieldProp = new PacketFieldProp();
            packetFieldProp.FieldName.Value = GetFieldName(fileStream, index).Value;
            packetFieldProp.FieldSize.Value = GetFieldSize(fileStream, index).Value;
            packetFieldProp.FieldType.Value = GetFieldType(fileStream, index).Value;
            return packetFieldProp;
        }

        public PacketFieldProp[] GetFieldPropList(FileStream fileStream)
        {
            int fieldNumber = GetFieldNumber(fileStream).Value;
            // The stream length is a long, and FieldNumberFits works in long arithmetic to match.
            if (!FieldNumberFits(fieldNumber, fileStream.Length))
            {
                throw new ParserException(CultureStrings.InvalidFieldIndex);
            }

            PacketFieldProp[] packetFieldPropList = new PacketFieldProp[fieldNumber];
            for (int i = 0; i < fieldNumber; i++)
            {
                packetFieldPropList[i] = GetFieldProp(fileStream, i);
            }

            return packetFieldPropList;
        }

        public Field[] GetRecord(FileStream fileStream, int index, int encoding, PacketFieldProp[] fieldPropList)
        {
            Field[] recFields = new Field[fieldPropList.Length];
            int recordSize = RecordSize(fieldPropList, encoding);
            int[] fieldSizeList = FieldSizeList(fieldPropList, encoding);
            for (int i = 0; i < fieldPropList.Length; i++)
            {
                int fieldPos = FieldInRecPos(index, i, fieldSizeList, recordSize);
                recFields[i] = TypeManager.GetField(fileStream, fieldPos, fieldPropList[i].FieldType.Value, fieldPropList[i].FieldSize.Value, encoding);
            }
            return recFields;
        }
        #endregion
        // Get ///////////////////////////////////////////////

        // Set ///////////////////////////////////////////////
        public void SetTableName(byte[] packet, PacketTableName packetTableName)
        {
            // Setters do no bounds checks; the caller sizes the array, for example with Size.
            packetTableName.SaveBytes(packet, tableNamePos);
        }

        public void SetEncodingType(byte[] packet, PacketEncoding packetEncoding)
        {
            packetEncoding.SaveBytes(packet, encodingTypePos);
        }

        public void SetRecNumber(byte[] packet, PacketRecNumber packetRecNumber)
        {
            packetRecNumber.SaveBytes(packet, recNumberPos);
        }

        public void SetFieldNumber(byte[] packet, PacketFieldNumber packetFieldNumber)
        {
            packetFieldNumber.SaveBytes(packet, fieldNumberPos);
        }

        /// <summary>
        /// Unlike GetFieldName, there is no check against the stored field count, so any index
        /// writes at its computed offset.
        /// </summary>
        public void SetFieldName(byte[] packet, PacketFieldName packetFieldName, int index)
        {
            packetFieldName.SaveBytes(packet, FieldNamePos(index));
        }

        public void SetFieldType(byte[] packet, PacketFieldType packetFieldType, int index)
        {
            packetFieldType.SaveBytes(packet, FieldTypePos(index));
        }

        public void SetFieldSize(byte[] packet, PacketFieldSize packetFieldSize, int index)
        {
            packetFieldSize.SaveBytes(packet, FieldSizePos(index));
        }

        /// <summary>
        /// Each part has its own fixed offset, so the three writes do not depend on their order.
        /// </summary>
        public void SetFieldProp(byte[] packet, PacketFieldProp packetFieldProp, int index)
        {
            SetFieldName(packet, packetFieldProp.FieldName, index);
            SetFieldType(packet, packetFieldProp.FieldType, index);
            SetFieldSize(packet, packetFieldProp.FieldSize, index);
        }

        public void SetFieldProp(byte[] packet, PacketFieldProp[] packetFieldPropList)
        {
            for (int i = 0; i < packetFieldPropList.Length; i++)
            {
                SetFieldProp(packet, packetFieldPropList[i], i);
            }
        }

        /// <summary>
        /// fieldSizeList holds in-record start offsets as built by FieldSizeList, not widths. It
        /// and recordSize must come from the same property list and encoding. The loop follows
        /// fieldSizeList.Length, so packetRecord needs at least that many entries.
        /// </summary>
        public void SetRecord(byte[] packet, Field[] packetRecord, int index, int encoding, int[] fieldSizeList, int recordSize)
        {
            for (int i = 0; i < fieldSizeList.Length; i++)
            {
                int fieldPos = FieldInRecPos(index, i, fieldSizeList, recordSize);
                packetRecord[i].SaveBytes(packet, fieldPos, encoding);
            }
        }

        public void SetTableDataHeader(byte[] packet, PacketTableName packetTableName, PacketEncoding packetEncoding,
            PacketRecNumber packetRecNumber, PacketFieldProp[] packetPropList)
        {
            SetTableName(packet, packetTableName);
            SetEncodingType(packet, packetEncoding);
            SetRecNumber(packet, packetRecNumber);
            // The field count is taken from the list length, so the stored count always matches
            // the number of entries written.
            SetFieldNumber(packet, new PacketFieldNumber(packetPropList.Length));
            SetFieldProp(packet, packetPropList);
        }

        #region File

        public void SetTableName(FileStream fileStream, PacketTableName packetTableName)
        {
            packetTableName.SaveBytes(fileStream, tableNamePos);
        }

        public void SetEncodingType(FileStream fileStream, PacketEncoding packetEncoding)
        {
            packetEncoding.SaveBytes(fileStream, encodingTypePos);
        }

        public void SetRecNumber(FileStream fileStream, PacketRecNumber packetRecNumber)
        {
            packetRecNumber.SaveBytes(fileStream, recNumberPos);
        }

        public void SetFieldNumber(FileStream fileStream, PacketFieldNumber packetFieldNumber)
        {
            packetFieldNumber.SaveBytes(fileStream, fieldNumberPos);
        }

        public void SetFieldName(FileStream fileStream, PacketFieldName packetFieldName, int index)
        {
            packetFieldName.SaveBytes(fileStream, FieldNamePos(index));
        }

        public void SetFieldType(FileStream fileStream, PacketFieldType packetFieldType, int index)
        {
            packetFieldType.SaveBytes(fileStream, FieldTypePos(index));
        }

        public void SetFieldSize(FileStream fileStream, PacketFieldSize packetFieldSize, int index)
        {
            packetFieldSize.SaveBytes(fileStream, FieldSizePos(index));
        }

        public void SetFieldProp(FileStream fileStream, PacketFieldProp packetFieldProp, int index)
        {
            SetFieldName(fileStream, packetFieldProp.FieldName, index);
            SetFieldType(fileStream, packetFieldProp.FieldType, index);
            SetFieldSize(fileStream, packetFieldProp.FieldSize, index);
        }

        public void SetFieldProp(FileStream fileStream, PacketFieldProp[] packetFieldPropList)
        {
            for (int i = 0; i < packetFieldPropList.Length; i++)
            {
                SetFieldProp(fileStream, packetFieldPropList[i], i);
            }
        }

        public void SetRecord(FileStream fileStream, Field[] packetRecord, int index, int encoding, int[] fieldSizeList, int recordSize)
        {
            for (int i = 0; i < fieldSizeList.Length; i++)
            {
                int fieldPos = FieldInRecPos(index, i, fieldSizeList, recordSize);
                packetRecord[i].SaveBytes(fileStream, fieldPos, encoding);
            }
        }

        /// <summary>
        /// Here the field count is passed separately. If it differs from packetPropList.Length, a
        /// later GetFieldPropList reads a different number of entries than were written.
        /// </summary>
        public void SetTableDataHeader(FileStream fileStream, PacketTableName packetTableName, PacketEncoding packetEncoding, PacketRecNumber packetRecNumber,
            PacketFieldNumber packetFieldNumber, PacketFieldProp[] packetPropList)
        {
            SetTableName(fileStream, packetTableName);
            SetEncodingType(fileStream, packetEncoding);
            SetRecNumber(fileStream, packetRecNumber);
            SetFieldNumber(fileStream, packetFieldNumber);
            SetFieldProp(fileStream, packetPropList);
        }
        #endregion


        /// <summary>
        /// Returns an absolute end position that includes basePos. For example, a property table
        /// ending at 100 with 13-byte records and 5 records gives 165.
        /// </summary>
        public int Size(int recAmount, int packEnc, PacketFieldProp[] fieldPropList)
        {
            int fieldNumber = fieldPropList.Length;
            int headerSize = TableDataHeaderSize(fieldNumber);
            int recordSize = RecordSize(fieldPropList, packEnc);
            int size = headerSize + recAmount * recordSize;

            return size;
        }

        /// <summary>
        /// Despite the name, this returns each field's start offset inside a record as a running
        /// sum. For example, widths 4, 8 and 1 give [0, 4, 12].
        /// </summary>
        public int[] FieldSizeList(PacketFieldProp[] fieldPropList, int encoding)
        {
            int[] fieldSizeList = new int[fieldPropList.Length];
            int pos = 0;

            for (int i = 0; i < fieldPropList.Length; i++)
            {
                fieldSizeList[i] = pos;
                pos += TypeManager.GetByteSize(fieldPropList[i].FieldType.Value, fieldPropList[i].FieldSize.Value, encoding);
            }

            return fieldSizeList;
        }

        /// <summary>
        /// Sum of the TypeManager widths; the widths 4, 8 and 1 give 13.
        /// </summary>
        public int RecordSize(PacketFieldProp[] fieldPropList, int packetEncoding)
        {
            int recordSize = 0;

            for (int i = 0; i < fieldPropList.Length; i++)
            {
                PacketFieldProp packetFieldProp = fieldPropList[i];
                recordSize += TypeManager.GetByteSize(packetFieldProp.FieldType.Value, packetFieldProp.FieldSize.Value, packetEncoding);
            }

            return recordSize;
        }

        /// <summary>
        /// packMaxLen is measured from the packet start, the same basis as the header end. The
        /// method returns how many whole records fit and shrinks packMaxLen to exactly the header
        /// plus those records. For example, packMaxLen 100, header end 35 and record size 13 leave
        /// 65 bytes, so 5 records fit and packMaxLen becomes 100.
        /// </summary>
        public int GetMaxRecNumber(ref int packMaxLen, int packEnc, PacketFieldProp[] fieldPropList)
        {
            int fieldNumber = fieldPropList.Length;
            int headerSize = TableDataHeaderSize(fieldNumber);
            int recordSize = RecordSize(fieldPropList, packEnc);
            // Max record space in packet
            int recSpace = packMaxLen - headerSize;

            // Check packMaxLen
            if (recSpace < 0)
            {
                throw new ParserException(CultureStrings.PacketMaxSizeTooSmall);
            }
            // Calculate recAmount
            if (recordSize > 0)
            {
                recSpace /= recordSize;
            }
            else // error
            {
                recSpace = 0;
            }
            // Recalculate packMaxLen
            packMaxLen = headerSize + recSpace * recordSize;

            return recSpace;
        }

        /// <summary>
        /// Bytes left after the header and one full record. For example, 100 − 35 − 13 = 52. It
        /// throws when not even one record fits.
        /// </summary>
        public int GetMaxBinFieldSpace(int packMaxLen, int packEnc, PacketFieldProp[] fieldPropList)
        {
            int fieldNumber = fieldPropList.Length;
            int headerSize = TableDataHeaderSize(fieldNumber);
            int recordSize = RecordSize(fieldPropList, packEnc);
            // Max record space in packet
            int recSpace = packMaxLen - headerSize - recordSize;

            // Check packMaxLen
            if (recSpace < 0)
            {
                throw new ParserException(CultureStrings.PacketMaxSizeTooSmall);
            }
            return recSpace;
        }

        #region Calculate Pos

        /// <summary>
        /// Long arithmetic keeps a very large count from overflowing int and passing the check by
        /// wrapping.
        /// </summary>
        private bool FieldNumberFits(int fieldNumber, long length)
        {
            return (fieldNumber >= 0) && ((long)tableDataHeaderSize + (long)fieldNumber * fieldPropSize <= length);
        }

        /// <summary>
        /// Absolute end of the property table, which is also where record 0 begins.
        /// </summary>
        public int TableDataHeaderSize(int fieldNumber)
        {
            int headerSize = tableDataHeaderSize + fieldNumber * fieldPropSize;
            return headerSize;
        }

        /// <summary>
        /// For example, with fieldNamePos 30 and fieldPropSize 9, index 2 starts at 48.
        /// </summary>
        public int FieldNamePos(int index)
        {
            int pos = fieldNamePos + index * fieldPropSize;
            return pos;
        }

        /// <summary>
        /// Within an entry the type follows the name, and the size follows the type (see
        /// FieldSizePos).
        /// </summary>
        public int FieldTypePos(int index)
        {
            int pos = FieldNamePos(index) + packetFieldNameByteSize;
            return pos;
        }

        public int FieldSizePos(int index)
        {
            int pos = FieldTypePos(index) + packetFieldTypeByteSize;
            return pos;
        }

        /// <summary>
        /// fieldAmount fixes where records begin, because the property table sits between the
        /// header and the records.
        /// </summary>
        public int RecordPos(int index, int recordSize, int fieldAmount)
        {
            int pos = TableDataHeaderSize(fieldAmount);
            pos += index * recordSize;
            return pos;
        }

        /// <summary>
        /// fieldSizeList.Length serves as the field count for locating the records, so it must
        /// equal the number of stored property entries.
        /// </summary>
        public int FieldInRecPos(int recIndex, int fieldIndex, int[] fieldSizeList, int recordSize)
        {
            int pos = RecordPos(recIndex, recordSize, fieldSizeList.Length);
            pos += fieldSizeList[fieldIndex];
            return pos;
        }
        #endregion
    }
}
