/*
 * Builds and parses the binary packets exchanged for receipts, screen-saver settings and directory
 * synchronisation. Every packet begins with a common header written by DataCommonPackParser.Fill,
 * which holds the operation, data type, packet number and end flag. Table packets then add a table
 * header of name, encoding, record count and field descriptions, followed by records written with
 * SetRecord. Builders size the buffer first with Size, FieldSizeList and RecordSize, then write
 * the headers and records. Parsers read the encoding and field list back from the packet before
 * they decode records. Receipt packets go through one lazily created DataPackParserReceipt, while
 * the other classes use TableDataParserSingleton.Instance or the common header alone.
 */
using System;
using System.Collections;
using QuaneRen.Parsers.Binary.FieldTypes;
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.MP2003.MobileDataServer.Proxy;
using QuaneRen.MP2003.MobileDataServer.Proxy.ReceiptServiceProxy;

namespace QuaneRen.Parsers.Binary.PacketBuilder.DataPacket
{
    #region DataPackParserReceipt
    
    /// <summary>
    /// Builds and reads receipt and screen-saver packets. Its table data starts at tableDataPos,
    /// which is the length of the common header, so the table header follows that header directly.
    /// </summary>
    class DataPackParserReceipt : TableDataParser
    {
        /// <summary>
        /// Upper bound in bytes handed to the base record-count calculation in GetMaxRecNumber.
        /// </summary>
        private const int PACKET_MAX_SIZE = 64000;
        /// <summary>
        /// Offset where table data begins. The static constructor sets it once to
        /// DataCommonPackParser.Size, before any instance exists.
        /// </summary>
        static readonly int tableDataPos;
        /// <summary>
        /// Field layout that CreateTimePacket uses for every screen-saver packet, indexed by
        /// ScrSaverParamsEnum.
        /// </summary>
        static readonly PacketFieldProp[] timePackFieldProp = null;
        static DataPackParserReceipt _this = null;

        /// <summary>
        /// Private, so instances come only from GetUniqueInstance; the static constructor has
        /// already set tableDataPos by the time this passes it to the base.
        /// </summary>
        private DataPackParserReceipt() : base(tableDataPos) {}
        
        /// <summary>
        /// Synchronized on a static method locks on the type, so two threads cannot both see _this
        /// as null and create two instances.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static DataPackParserReceipt GetUniqueInstance()
        {
            if (_this == null) _this = new DataPackParserReceipt();
            return _this;
        }
        
        public byte[] CreateNewReceiptPacket()
        {
            // Only the common header is allocated, because tableDataPos equals
            // DataCommonPackParser.Size. The packet therefore carries no table header or records,
            // just the receipt operation, the new-receipt data type, packet number 1 and the end
            // flag.
            byte[] packet = new byte[tableDataPos];
            CommonDataPacket.DataCommonPackParser.Fill(packet, new Binary.FieldTypes.DataPacketTypes.OperationType((int)PacketOperEnum.eReceipt), new Binary.FieldTypes.DataPacketTypes.DataType((int)ReceiptDataTypeEnum.eReceiptNew), new Binary.FieldTypes.DataPacketTypes.PacketCurNumber(1), new Binary.FieldTypes.DataPacketTypes.PacketIsEof(true));
            return packet;
        }
        
        /// <summary>
        /// Adding and cancelling differ only in the data type written to the common header; both go
        /// through CreateAddCancelItemPacket.
        /// </summary>
        public byte[] CreateAddItemPacket(string code, int encoding)
        {
            return CreateAddCancelItemPacket(code, ReceiptDataTypeEnum.eReceiptAddItem, encoding);
        }

        public byte[] CreateCancelItemPacket(string code, int encoding)
        {
            return CreateAddCancelItemPacket(code, ReceiptDataTypeEnum.eReceiptCancelItem, encoding);
        }

        public byte[] CreateItemsListPacket(Field[][] recordList, PacketFieldProp[] fieldPropList, int packCurNumber, bool packIsEof, int encoding)
        {
            // Sizes are computed before anything is written. The buffer covers recordList.Length
            // records, and sizeList and recSize give the field and record widths that SetRecord
            // uses to place record rec. An empty recordList gives headers only, with a record
            // count of 0.
            int packSize = this.Size(recordList.Length, encoding, fieldPropList);
            byte[] packet = new byte[packSize];
            int[] sizeList = this.FieldSizeList(fieldPropList, encoding);
            int recSize = this.RecordSize(fieldPropList, encoding);

            // packCurNumber and packIsEof let a long item list span several packets;
            // GetMaxRecNumber tells how many records fit in one.
            CommonDataPacket.DataCommonPackParser.Fill(packet, new Binary.FieldTypes.DataPacketTypes.OperationType((int)PacketOperEnum.eReceipt), new Binary.FieldTypes.DataPacketTypes.DataType((int)ReceiptDataTypeEnum.eReceiptCurrentItems), new Binary.FieldTypes.DataPacketTypes.PacketCurNumber(packCurNumber), new Binary.FieldTypes.DataPacketTypes.PacketIsEof(packIsEof));
            this.SetTableDataHeader(packet, new Binary.FieldTypes.DataPacketTypes.PacketTableName(""), new Binary.FieldTypes.DataPacketTypes.PacketEncoding(encoding), new Binary.FieldTypes.DataPacketTypes.PacketRecNumber(recordList.Length), fieldPropList);

            for (int rec = 0; rec < recordList.Length; rec++)
            {
                this.SetRecord(packet, recordList[rec], rec, encoding, sizeList, recSize);
            }

            return packet;
        }

        public byte[] CreateTimeReqPacket(int encoding)
        {
            // Zero records and no fields, so the buffer holds the common and table headers only.
            // Of the table header, only the encoding is set here, not its name, count or field
            // list.
            int packSize = this.Size(0, encoding, new PacketFieldProp[0]);
            byte[] packet = new byte[packSize];

            CommonDataPacket.DataCommonPackParser.Fill(packet, new Binary.FieldTypes.DataPacketTypes.OperationType((int)PacketOperEnum.ePropertyGet), new Binary.FieldTypes.DataPacketTypes.DataType((int)ReceiptDataTypeEnum.ePropertyGetScrSaver), new Binary.FieldTypes.DataPacketTypes.PacketCurNumber(1), new Binary.FieldTypes.DataPacketTypes.PacketIsEof(true));
            this.SetEncodingType(packet, new Binary.FieldTypes.DataPacketTypes.PacketEncoding(encoding));
            return packet;
        }

        /// <summary>
        /// Writes one record laid out by timePackFieldProp, so each value goes to its
        /// ScrSaverParamsEnum index: show at 0, time at 1, interval at 2 and turnOffScaner at 3.
        /// </summary>
        public byte[] CreateTimePacket(bool show, TimeSpan time, TimeSpan interval, bool turnOffScaner, int encoding)
        {
            int[] sizeList = this.FieldSizeList(timePackFieldProp, encoding);
            int recSize = this.RecordSize(timePackFieldProp, encoding);
            int packSize = this.Size(1, encoding, timePackFieldProp);
            byte[] packet = new byte[packSize];

            CommonDataPacket.DataCommonPackParser.Fill(packet, new Binary.FieldTypes.DataPacketTypes.OperationType((int)PacketOperEnum.eSetProperty), new Binary.FieldTypes.DataPacketTypes.DataType((int)ReceiptDataTypeEnum.eSetPropertyScrSaver), new Binary.FieldTypes.DataPacketTypes.PacketCurNumber(1), new Binary.FieldTypes.DataPacketTypes.PacketIsEof(true));
            this.SetTableDataHeader(packet, new Binary.FieldTypes.DataPacketTypes.PacketTableName(""), new Binary.FieldTypes.DataPacketTypes.PacketEncoding(encoding), new Binary.FieldTypes.DataPacketTypes.PacketRecNumber(1), timePackFieldProp);

            // The record must match timePackFieldProp in length and order, because SetRecord
            // places its fields with sizeList and recSize, both computed from that list.
            Field[] record = new Field[timePackFieldProp.Length];
            record[(int)ScrSaverParamsEnum.eShow] = new Binary.FieldTypes.BaseTypes.FieldBool(show);
            record[(int)ScrSaverParamsEnum.eTime] = new Binary.FieldTypes.BaseTypes.FieldTimeSpan(time);
            record[(int)ScrSaverParamsEnum.eInterval] = new Binary.FieldTypes.BaseTypes.FieldTimeSpan(interval);
            record[(int)ScrSaverParamsEnum.eTurnOffScaner] = new Binary.FieldTypes.BaseTypes.FieldBool(turnOffScaner);

            this.SetRecord(packet, record, 0, encoding, sizeList, recSize);

            return packet;
        }
        
        public string GetCode(byte[] packet)
        {
            // The encoding is read from the packet before decoding, since record layout depends on
            // it. The first field of record 0 is taken as a string, as CreateAddCancelItemPacket
            // writes it.
            int encoding = ((Field32)this.GetEncodingType(packet)).Value;
            PacketFieldProp[] fieldPropList = this.GetFieldPropList(packet);

            Field[] record = this.GetRecord(packet, 0, encoding, fieldPropList);
            return ((Binary.FieldTypes.BaseTypes.FieldString)record[0]).Value;
        }

        public Field[][] GetItemsList(byte[] packet)
        {
            // Record count, field list and encoding all come from the packet's own header; a count
            // of 0 returns an empty array.
            int recNumber = ((Field32)this.GetRecNumber(packet)).Value;
            PacketFieldProp[] fieldPropList = this.GetFieldPropList(packet);
            int encoding = ((Field32)this.GetEncodingType(packet)).Value;

            Field[][] recordList = new Field[recNumber][]; 

            for (int i = 0; i < recNumber; i++)
            {
                recordList[i] = this.GetRecord(packet, i, encoding, fieldPropList);
            }

            return recordList;
        }

        public void GetTime(byte[] packet, out bool show, out TimeSpan time, out TimeSpan interval, out bool turnOffScaner)
        {
            // Reads back what CreateTimePacket writes, using the field list stored in the packet.
            // A field of another type at one of the four indexes makes its cast throw
            // InvalidCastException.
            int encoding = ((Field32)this.GetEncodingType(packet)).Value;
            PacketFieldProp[] fieldPropList = this.GetFieldPropList(packet);

            Field[] record = this.GetRecord(packet, 0, encoding, fieldPropList);
            show = ((Binary.FieldTypes.BaseTypes.FieldBool)record[(int)ScrSaverParamsEnum.eShow]).Value;
            time = ((Binary.FieldTypes.BaseTypes.FieldTimeSpan)record[(int)ScrSaverParamsEnum.eTime]).Value;
            interval = ((Binary.FieldTypes.BaseTypes.FieldTimeSpan)record[(int)ScrSaverParamsEnum.eInterval]).Value;
            turnOffScaner = ((Binary.FieldTypes.BaseTypes.FieldBool)record[(int)ScrSaverParamsEnum.eTurnOffScaner]).Value;
        }

        public int GetMaxRecNumber(PacketFieldProp[] fieldPropList, int encoding)
        {
            // A local copy goes by ref, so the constant stays unchanged whatever the base method
            // does with the value.
            int maxPacketSize = PACKET_MAX_SIZE;
            return base.GetMaxRecNumber(ref maxPacketSize, encoding, fieldPropList);
        }

        public int GetEncoding(byte[] packet)
        {
            return ((Field32)this.GetEncodingType(packet)).Value;
        }

        public void GetPacketNumbers(byte[] packet, out int currNumber, out bool isEof)
        {
            // Reads only the common header, so it applies to every packet built in this file,
            // including those from NoDataPackParser.
            currNumber = ((Field32)DataCommonPackParser.GetCurNumber(packet)).Value;
            isEof = ((FieldBool)DataCommonPackParser.GetIsEof(packet)).Value;
        }
        
        
        static DataPackParserReceipt()
        {
            // Runs once, before the class is first used. tableDataPos is set here so that the
            // private constructor can pass it to the base. The four screen-saver field
            // descriptions are then built with size 0 at their enum indexes.
            tableDataPos = DataCommonPackParser.Size;

            timePackFieldProp = new PacketFieldProp[4];
            timePackFieldProp[(int)ScrSaverParamsEnum.eShow] = CreateFieldProp(ScrSaverParamsEnum.eShow.ToString(), FieldTypeEnum.eBool, 0);
            timePackFieldProp[(int)ScrSaverParamsEnum.eTime] = CreateFieldProp(ScrSaverParamsEnum.eTime.ToString(), FieldTypeEnum.eTimeSpan, 0);
            timePackFieldProp[(int)ScrSaverParamsEnum.eInterval] = CreateFieldProp(ScrSaverParamsEnum.eInterval.ToString(), FieldTypeEnum.eTimeSpan, 0);
            timePackFieldProp[(int)ScrSaverParamsEnum.eTurnOffScaner] = CreateFieldProp(ScrSaverParamsEnum.eTurnOffScaner.ToString(), FieldTypeEnum.eBool, 0);
        }

        private byte[] CreateAddCancelItemPacket(string code, ReceiptDataTypeEnum dataType, int encoding)
        {
            // Builds one unnamed string field whose declared size is the code length. For code
            // "12345" the size is 5, and FieldString(5, "12345") fills it exactly.
            PacketFieldProp[] fieldPropList = new PacketFieldProp[1] { new PacketFieldProp() };
            fieldPropList[0].FieldName.Value = "";
            fieldPropList[0].FieldType.Value = Binary.FieldTypes.BaseTypes.FieldTypeEnum.eString;
            // code must not be null, since its Length sets both the field size and the record
            // value.
            fieldPropList[0].FieldSize.Value = code.Length;

            int[] sizeList = this.FieldSizeList(fieldPropList, encoding);
            int recSize = this.RecordSize(fieldPropList, encoding);
            int packSize = this.Size(1, encoding, fieldPropList);
            byte[] packet = new byte[packSize];

            // The only difference between add and cancel packets is the dataType written into the
            // common header here.
            CommonDataPacket.DataCommonPackParser.Fill(packet, new Binary.FieldTypes.DataPacketTypes.OperationType((int)PacketOperEnum.eReceipt), new Binary.FieldTypes.DataPacketTypes.DataType((int)dataType), new Binary.FieldTypes.DataPacketTypes.PacketCurNumber(1), new Binary.FieldTypes.DataPacketTypes.PacketIsEof(true));
            this.SetTableDataHeader(packet, new Binary.FieldTypes.DataPacketTypes.PacketTableName(""), new Binary.FieldTypes.DataPacketTypes.PacketEncoding(encoding), new Binary.FieldTypes.DataPacketTypes.PacketRecNumber(1), fieldPropList);

            Field[] record = new Field[1];
            record[0] = new Binary.FieldTypes.BaseTypes.FieldString(code.Length, code);

            this.SetRecord(packet, record, 0, encoding, sizeList, recSize);

            return packet;
        }

        /// <summary>
        /// Helper for the static constructor that sets name, type and size on a new
        /// PacketFieldProp.
        /// </summary>
        static PacketFieldProp CreateFieldProp(string fieldName, FieldTypeEnum fieldType, int fieldSize)
        {
            PacketFieldProp fieldProp = new PacketFieldProp();
            fieldProp.FieldName.Value = fieldName;
            fieldProp.FieldType.Value = fieldType;
            fieldProp.FieldSize.Value = fieldSize;
            return fieldProp;
        }

        /// <summary>
        /// The values double as field indexes in timePackFieldProp and in the time record;
        /// eEnumSize equals 4, the number of fields.
        /// </summary>
        enum ScrSaverParamsEnum
        {
            eShow,
            eTime,
            eInterval,
            eTurnOffScaner,
            eEnumSize
        }
    }

    #endregion

    #region DataPackParserDirSync

    /// <summary>
    /// Directory-synchronisation packets. Request packets carry no records, while list and file
    /// packets carry table records; all of them use the shared TableDataParserSingleton.Instance.
    /// </summary>
    class DataPackParserDirSync
    {
        const int PACKET_MAX_SIZE = 64000;

        public static byte[] CreateFileListReqPacket(PacketOperEnum operationType, int dataType, int encoding)
        {
            // An empty table name and no records, so only the header fields identify the request.
            return NoRecDataPackParser.CreatePacket(operationType, dataType, "", encoding);
        }
        
        public static byte[] CreateFileListPacket(PacketOperEnum operationType, int dataType, Field[][] recordList, PacketFieldProp[] fieldPropList, int packCurNumber, bool packIsEof, int encoding)
        {
            // Same layout as CreateItemsListPacket, except that operation and data type come from
            // the caller and the shared parser does the work.
            TableDataParser parser = TableDataParserSingleton.Instance;
            int packSize = parser.Size(recordList.Length, encoding, fieldPropList);
            byte[] packet = new byte[packSize];
            int[] sizeList = parser.FieldSizeList(fieldPropList, encoding);
            int recSize = parser.RecordSize(fieldPropList, encoding);

            QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket.DataCommonPackParser.Fill(packet,new Binary.FieldTypes.DataPacketTypes.OperationType((int)operationType), new Binary.FieldTypes.DataPacketTypes.DataType(dataType), new Binary.FieldTypes.DataPacketTypes.PacketCurNumber(packCurNumber), new Binary.FieldTypes.DataPacketTypes.PacketIsEof(packIsEof));
            parser.SetTableDataHeader(packet, new Binary.FieldTypes.DataPacketTypes.PacketTableName(""), new Binary.FieldTypes.DataPacketTypes.PacketEncoding(encoding), new Binary.FieldTypes.DataPacketTypes.PacketRecNumber(recordList.Length), fieldPropList);

            for (int rec = 0; rec < recordList.Length; rec++)
            {
                parser.SetRecord(packet, recordList[rec], rec, encoding, sizeList, recSize);
            }

            return packet;
        }
        
        public static byte[] CreateFileReqPacket(PacketOperEnum operationType, int dataType, string fileName, int encoding)
        {
            // The file name travels in the table-name slot of the table header, which
            // ParseFileReqPacket reads back.
            return NoRecDataPackParser.CreatePacket(operationType, dataType, fileName, encoding);
        }

        public static byte[] CreateFilePacket(PacketOperEnum operationType, int dataType, FieldBin filePart, int packCurNumber, bool packIsEof, int encoding)
        {
            // A single field whose type and size come from filePart, so the packet length follows
            // the chunk length. GetFieldBinMaxLength gives the largest chunk that fits.
            PacketFieldProp[] fieldPropList = new PacketFieldProp[1] { new PacketFieldProp("", filePart.FieldType, filePart.DataLength) };
            Field[][] recordList = new Field[1][] { new Field[1] { filePart } };

            TableDataParser parser = TableDataParserSingleton.Instance;
            int packSize = parser.Size(recordList.Length, encoding, fieldPropList);
            byte[] packet = new byte[packSize];
            int[] sizeList = parser.FieldSizeList(fieldPropList, encoding);
            int recSize = parser.RecordSize(fieldPropList, encoding);

            QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket.DataCommonPackParser.Fill(packet, new Binary.FieldTypes.DataPacketTypes.OperationType((int)operationType), new Binary.FieldTypes.DataPacketTypes.DataType(dataType), new Binary.FieldTypes.DataPacketTypes.PacketCurNumber(packCurNumber), new Binary.FieldTypes.DataPacketTypes.PacketIsEof(packIsEof));
            parser.SetTableDataHeader(packet, new Binary.FieldTypes.DataPacketTypes.PacketTableName(""), new Binary.FieldTypes.DataPacketTypes.PacketEncoding(encoding), new Binary.FieldTypes.DataPacketTypes.PacketRecNumber(recordList.Length), fieldPropList);

            // recordList holds exactly one record, so this loop writes filePart once as record 0.
            for (int rec = 0; rec < recordList.Length; rec++)
            {
                parser.SetRecord(packet, recordList[rec], rec, encoding, sizeList, recSize);
            }

            return packet;
        }

        public static int GetMaxRecNumber(PacketFieldProp[] fieldPropList, int encoding)
        {
            // Same by-ref local copy as in DataPackParserReceipt, so PACKET_MAX_SIZE itself is
            // never changed.
            int maxPacketSize = PACKET_MAX_SIZE;
            return TableDataParserSingleton.Instance.GetMaxRecNumber(ref maxPacketSize, encoding, fieldPropList);
        }

        public static int GetFieldBinMaxLength(int encoding)
        {
            // Space left for one binary field in a packet of PACKET_MAX_SIZE bytes with no other
            // fields, turned into a data length by FieldBin.GetLength.
            return FieldBin.GetLength(TableDataParserSingleton.Instance.GetMaxBinFieldSpace(PACKET_MAX_SIZE, encoding, new PacketFieldProp[0]));
        }

        public static void ParseFileListReqPacket(byte[] packet, out int encoding)
        {
            TableDataParser parser = TableDataParserSingleton.Instance;
            // Only the encoding is read, because CreateFileListReqPacket writes no records.
            encoding = ((Field32)parser.GetEncodingType(packet)).Value;
        }

        public static void ParseFileReqPacket(byte[] packet, out string fileName)
        {
            TableDataParser parser = TableDataParserSingleton.Instance;
            fileName = ((Binary.FieldTypes.BaseTypes.FieldString)parser.GetTableName(packet)).Value;
        }

        public static System.Collections.ArrayList ParseFileInfoListPacket(byte[] packet)
        {
            TableDataParser parser = TableDataParserSingleton.Instance;
            int recNumber = ((Field32)parser.GetRecNumber(packet)).Value;
            int encoding = ((Field32)parser.GetEncodingType(packet)).Value;
            PacketFieldProp[] fieldPropList = parser.GetFieldPropList(packet);

            // Each element added is one Field[] record, in packet order; the list's capacity is
            // set to the record count up front.
            ArrayList fileInfoList = new ArrayList(recNumber);
            
            for (int i = 0; i < recNumber; i++)
            {
                fileInfoList.Add(parser.GetRecord(packet, i, encoding, fieldPropList));
            }
            
            return fileInfoList;
        }

        public static byte[] ParseFilePartPacket(byte[] packet)
        {
            TableDataParser parser = TableDataParserSingleton.Instance;
            int encoding = ((Field32)parser.GetEncodingType(packet)).Value;
            PacketFieldProp[] fieldPropList = parser.GetFieldPropList(packet);
            Field[] record = parser.GetRecord(packet, 0, encoding, fieldPropList);
            // Takes the first field of record 0 as the binary chunk, matching the single-field
            // layout that CreateFilePacket writes.
            return ((Binary.FieldTypes.BaseTypes.FieldBin)record[0]).Value;
        }
    }

    #endregion
    
    #region NoDataPackParser

    /// <summary>
    /// Packets made of the common header alone, DataCommonPackParser.Size bytes, with no table
    /// header.
    /// </summary>
    class NoDataPackParser : Binary.PacketBuilder.CommonDataPacket.DataCommonPackParser
    {
        public static byte[] CreatePacket(PacketOperEnum operationType, int dataType, int curPackNumber, bool isEofPacket)
        {
            byte[] packet = new byte[DataCommonPackParser.Size];
            DataCommonPackParser.Fill(packet, new QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes.OperationType((int)operationType), new QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes.DataType(dataType), new Binary.FieldTypes.DataPacketTypes.PacketCurNumber(curPackNumber), new Binary.FieldTypes.DataPacketTypes.PacketIsEof(isEofPacket));
            return packet;
        }
    }

    #endregion
    
    #region NoRecDataPackParser

    class NoRecDataPackParser
    {
        public static byte[] CreatePacket(PacketOperEnum operationType, int dataType, string tableName, int encoding)
        {
            TableDataParser parser = TableDataParserSingleton.Instance;
            PacketFieldProp[] fieldPropList = new PacketFieldProp[0];

            int[] sizeList = parser.FieldSizeList(fieldPropList, encoding);
            int recSize = parser.RecordSize(fieldPropList, encoding);
            int packSize = parser.Size(0, encoding, fieldPropList);
            byte[] packet = new byte[packSize];
            // Here the table header is written before the common header, into a buffer sized for
            // zero records. The common header always marks packet 1 and the end of data.
            parser.SetTableDataHeader(packet, new Binary.FieldTypes.DataPacketTypes.PacketTableName(tableName), new Binary.FieldTypes.DataPacketTypes.PacketEncoding(encoding), new Binary.FieldTypes.DataPacketTypes.PacketRecNumber(0), fieldPropList);
            QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket.DataCommonPackParser.Fill(packet, new QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes.OperationType((int)operationType), new QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes.DataType(dataType), new QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes.PacketCurNumber(1), new QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes.PacketIsEof(true));

            return packet;
        }
    }
    #endregion
}
