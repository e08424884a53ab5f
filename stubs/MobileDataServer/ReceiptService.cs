// Stand-in for the MobileDataServer terminal endpoint: the receipt service of the info kiosks
// (the ReceiptServiceProxy operations of 072, used by the InfoKiosk 061). Each kiosk (PDT ID) has
// one receipt: a new receipt empties it, a scanned barcode adds the goods priced from the server
// database (EXBARC, PACK, ART, PACKPRC of the price level 1) and is answered with the whole
// receipt, a cancelled barcode removes one of them. The screen saver parameters come from the
// settings file (off when not given), its pictures from the ScrSaver folder beside the program.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using QuaneRen.Globals;
using QuaneRen.Parsers.Binary.FieldTypes;
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.DataPacket;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;

namespace QuaneRen.MP2003.MobileDataServer.StandIn
{
    internal class ReceiptService
    {
        /// <summary>
        /// Operation types of the kiosk's data packets (PacketOperEnum) and data types of the
        /// receipt service (ReceiptDataTypeEnum, RcptScrSvrDataTypeEnum).
        /// </summary>
        public const int ReceiptOperation = 0;
        public const int PropertyGetOperation = 11;
        public const int ScrSaverOperation = 1;
        private const int Error = 0;
        private const int Confirm = 1;
        private const int ReceiptNew = 2;
        private const int ReceiptAddItem = 3;
        private const int ReceiptCancelItem = 4;
        private const int ReceiptItemsList = 5;
        private const int ScrSaverTime = 7;
        private const int GetFileList = 2;
        private const int FileList = 3;
        private const int GetFile = 4;
        private const int FilePart = 5;

        /// <summary>
        /// Settings file keys of the screen saver: show (true/false), time without a scan in
        /// minutes, picture interval in seconds, turn off the scanner (true/false).
        /// </summary>
        public const string ScrSaverShowKey = "scrSaverShow";
        public const string ScrSaverTimeKey = "scrSaverTime";
        public const string ScrSaverIntervalKey = "scrSaverInterval";
        public const string ScrSaverTurnOffScannerKey = "scrSaverTurnOffScanner";
        private const int PicturePartSize = 60000;

        private static readonly Dictionary<string, List<object[]>> receipts = new Dictionary<string, List<object[]>>();

        private ServerDatabase database;
        private byte[] picture;
        private int picturePart;

        public ReceiptService(ServerDatabase database)
        {
            this.database = database;
        }

        public byte[] Process(byte[] packet, string kiosk)
        {
            int operationType = DataCommonPackParser.GetOperationType(packet).Value;
            int dataType = DataCommonPackParser.GetDataType(packet).Value;
            int encoding = dataType == ReceiptNew || operationType == ScrSaverOperation ? 1200 : new TableDataParser(DataCommonPackParser.Size).GetEncodingType(packet).Value;
            try
            {
                if (operationType == ScrSaverOperation)
                    return Pictures(operationType, dataType, packet, encoding);
                lock (receipts)
                {
                    if (!receipts.ContainsKey(kiosk))
                        receipts[kiosk] = new List<object[]>();
                    List<object[]> receipt = receipts[kiosk];
                    switch (dataType)
                    {
                        case ReceiptNew:
                            receipt.Clear();
                            byte[] confirm = new byte[DataCommonPackParser.Size];
                            DataCommonPackParser.Fill(confirm, new OperationType(operationType), new DataType(Confirm), new PacketCurNumber(1), new PacketIsEof(true));
                            return confirm;
                        case ReceiptAddItem:
                            receipt.Add(FindGoods(Code(packet)));
                            return ItemsList(operationType, receipt, encoding);
                        case ReceiptCancelItem:
                            string code = Code(packet);
                            int index = receipt.FindLastIndex(delegate(object[] item) { return (string)item[0] == code; });
                            if (index < 0)
                                throw new Exception("Товара нет в чеке: " + code);
                            receipt.RemoveAt(index);
                            return ItemsList(operationType, receipt, encoding);
                        case ScrSaverTime:
                            return ScreenSaver(operationType, encoding);
                        default:
                            throw new Exception("Неизвестный запрос " + dataType);
                    }
                }
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
                return MessageDataPackParser.CreatePacket(error.Message, operationType, Error, encoding);
            }
        }

        private static string Code(byte[] packet)
        {
            return Convert.ToString(TableParser.GetTable(packet).Rows[0][0]).Trim();
        }

        /// <summary>
        /// Barcode, article code, name, price and unit of the goods of the barcode.
        /// </summary>
        private object[] FindGoods(string barcode)
        {
            DataTable goods = database.Select("GOODS", "select ART.ARTCODE, ART.ARTNAME, PACKPRC.PACKPRICE, UNIT.UNITNAME from EXBARC " +
                "join PACK on PACK.PACKID = EXBARC.PACKID join ART on ART.ARTID = PACK.ARTID join UNIT on UNIT.UNITID = PACK.UNITID " +
                "join PACKPRC on PACKPRC.PACKID = PACK.PACKID and PACKPRC.PRCLEVELID = 1 where EXBARC.EXBARCBODY = {0}", barcode);
            if (goods.Rows.Count == 0)
                throw new Exception("Товар не найден: " + barcode);
            DataRow row = goods.Rows[0];
            return new object[] { barcode, Convert.ToString(row["ARTCODE"]), Convert.ToString(row["ARTNAME"]), Convert.ToDecimal(row["PACKPRICE"]), Convert.ToString(row["UNITNAME"]) };
        }

        /// <summary>
        /// The whole receipt in one packet, one record an item (fields in the order of
        /// ReceiptFieldsEnum: barcode, article code, name, price, unit, discount, cost, count, receipt sum).
        /// </summary>
        private static byte[] ItemsList(int operationType, List<object[]> receipt, int encoding)
        {
            decimal sum = 0;
            foreach (object[] item in receipt)
                sum += (decimal)item[3];
            DataTable table = new DataTable("RECEIPT");
            foreach (string column in new string[] { "BARCODE", "ARTCODE", "ARTNAME", "PRICE", "UNITNAME", "DISCOUNT", "COST", "COUNT", "RECEIPTSUM" })
                table.Columns.Add(column, typeof(string));
            foreach (object[] item in receipt)
            {
                string price = ((decimal)item[3]).ToString("0.00", CultureInfo.InvariantCulture);
                table.Rows.Add(item[0], item[1], item[2], price, item[4], "0.00", price, "1", sum.ToString("0.00", CultureInfo.InvariantCulture));
            }
            DocService.PrepareStrings(table);
            return new TableParser(new PacketEncoding(encoding)).CreatePacket(new OperationType(operationType),
                new DataType(ReceiptItemsList), new PacketCurNumber(1), new PacketIsEof(true), table);
        }

        /// <summary>
        /// The screen saver of the settings file: show, time, interval, turn off the scanner.
        /// </summary>
        private static byte[] ScreenSaver(int operationType, int encoding)
        {
            PacketFieldProp[] props = new PacketFieldProp[] {
                new PacketFieldProp("eShow", FieldTypeEnum.eBool, 0), new PacketFieldProp("eTime", FieldTypeEnum.eTimeSpan, 0),
                new PacketFieldProp("eInterval", FieldTypeEnum.eTimeSpan, 0), new PacketFieldProp("eTurnOffScaner", FieldTypeEnum.eBool, 0) };
            return Packet(operationType, ScrSaverTime, 1, true, encoding, props, new Field[][] { new Field[] {
                new FieldBool(bool.Parse(Setting(ScrSaverShowKey, "false"))), new FieldTimeSpan(TimeSpan.FromMinutes(int.Parse(Setting(ScrSaverTimeKey, "0")))),
                new FieldTimeSpan(TimeSpan.FromSeconds(int.Parse(Setting(ScrSaverIntervalKey, "0")))), new FieldBool(bool.Parse(Setting(ScrSaverTurnOffScannerKey, "false"))) } });
        }

        private static string Setting(string key, string none)
        {
            return FileSettings.IsInitialized ? FileSettings.GetString(key, none) : none;
        }

        /// <summary>
        /// The pictures of the ScrSaver folder beside the program: their list (name, size), then each
        /// picture the kiosk asks for, in parts that the kiosk confirms one by one.
        /// </summary>
        private byte[] Pictures(int operationType, int dataType, byte[] packet, int encoding)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScrSaver");
            switch (dataType)
            {
                case GetFileList:
                    FileInfo[] files = Directory.Exists(folder) ? new DirectoryInfo(folder).GetFiles() : new FileInfo[0];
                    int length = 1;
                    foreach (FileInfo file in files)
                        length = Math.Max(length, file.Name.Length);
                    Field[][] records = new Field[files.Length][];
                    for (int i = 0; i < files.Length; i++)
                        records[i] = new Field[] { new FieldString(length, files[i].Name), new Field64(files[i].Length) };
                    return Packet(operationType, FileList, 1, true, encoding, new PacketFieldProp[] {
                        new PacketFieldProp("", FieldTypeEnum.eString, length), new PacketFieldProp("", FieldTypeEnum.eInt64, 0) }, records);
                case GetFile:
                    string name = new TableDataParser(DataCommonPackParser.Size).GetTableName(packet).Value.Trim();
                    picture = File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(name)));
                    picturePart = 0;
                    break;
                case Confirm:
                    picturePart++;
                    break;
                default:
                    throw new Exception("Неизвестный запрос " + dataType);
            }
            int offset = picturePart * PicturePartSize;
            byte[] part = new byte[Math.Min(PicturePartSize, picture.Length - offset)];
            Array.Copy(picture, offset, part, 0, part.Length);
            FieldBin bin = new FieldBin(part);
            return Packet(operationType, FilePart, picturePart, offset + part.Length >= picture.Length, encoding,
                new PacketFieldProp[] { new PacketFieldProp("", bin.FieldType, bin.DataLength) }, new Field[][] { new Field[] { bin } });
        }

        private static byte[] Packet(int operationType, int dataType, int number, bool isEof, int encoding, PacketFieldProp[] props, Field[][] records)
        {
            TableDataParser parser = new TableDataParser(DataCommonPackParser.Size);
            byte[] packet = new byte[parser.Size(records.Length, encoding, props)];
            DataCommonPackParser.Fill(packet, new OperationType(operationType), new DataType(dataType), new PacketCurNumber(number), new PacketIsEof(isEof));
            parser.SetTableDataHeader(packet, new PacketTableName(""), new PacketEncoding(encoding), new PacketRecNumber(records.Length), props);
            for (int i = 0; i < records.Length; i++)
                parser.SetRecord(packet, records[i], i, encoding, parser.FieldSizeList(props, encoding), parser.RecordSize(props, encoding));
            return packet;
        }
    }
}
