/*
 * Drives a label-printing scale through a MassaKVPMScaleProtocol that exchanges request and reply
 * packets. After Open, WriteDir writes rows of the SCALEART table as article records, and ReadDir
 * reads the SCALEARTREP sales report into a DataTable. ClearAllDirs and ClearReports send
 * file-reset requests. Each of these operations first checks IsOpened and treats any reply command
 * other than the expected acknowledgement as an error. The bar-code prefix is the only setting:
 * Parameters, GetParameters and GetDefaultParameters expose it, and it is written into every
 * article record.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections;

using QuaneRen.Devices;
using QuaneRen.Globals;

#endregion

namespace QuaneRen.Devices.Scales.MassaK.MassaKVPM {
    /// <summary>
    /// Класс весов "Масса-К ТВ ПВМ"
    /// </summary>
    public class MassaKVPMScale : ILabelPrintScale {
        /// <summary>
        /// All packets go through this one protocol object; Open and Close forward to it.
        /// </summary>
        private readonly MassaKVPMScaleProtocol scale = new MassaKVPMScaleProtocol();

        /// <summary>
        /// Set only after scale.Open returns, so a failed Open leaves the driver closed; Close
        /// clears it.
        /// </summary>
        private bool isOpen;

        private enum ParametersKey {
            BarCodePrefix = 1
        }

        /// <summary>
        /// Changed through the Parameters setter and sent in each article record by WriteArticle,
        /// so a change applies to rows written afterwards.
        /// </summary>
        private byte barCodePrefix = barCodePrefixDefault;

        /// <summary>
        /// Lies within the 0x00–0x63 range that the parameter descriptions declare.
        /// </summary>
        private const byte barCodePrefixDefault = 0x1D;

        /// <summary>
        /// Событие получения сообщения от весов.
        /// </summary>
        public event ScaleMessageEventHandler ScaleMessage;

        /// <summary>
        /// Вызывается по получению сообщения от весов
        /// </summary>
        /// <param name="message">Сообщение от весов</param>
        protected void OnScaleMessage(string message) {
            if (ScaleMessage != null) {
                ScaleMessage(this, new ScaleMessageArgs(message));
            }
        }

        /// <summary>
        /// Устройство открыто?
        /// </summary>
        public bool IsOpened => isOpen;

        /// <summary>
        /// Элементы справочников, которые поддерживает устройство
        /// </summary>
        public string[] NomDirsList {
            // Builds a new array on each read; HasDir, and through it WriteDir and ReadDir,
            // compare names against it.
            get {
                var nomDirs = new ArrayList();
                nomDirs.Add("SCALEART");
                return (string[]) nomDirs.ToArray(typeof(string)); // Справочник товаров
            }
        }

        /// <summary>
        /// Отчеты, которые поддерживает устройство
        /// </summary>
        public string[] ReportDirsList {
            // Its first entry also names the table that CreateArticleSalesTable builds.
            get {
                var repDirs = new ArrayList();
                repDirs.Add("SCALEARTREP"); // Продажи товаров

                return (string[]) repDirs.ToArray(typeof(string));
            }
        }

        /// <summary>
        /// Открывает весы
        /// </summary>
        public void Open(Port port) {
            // A second Open without Close throws instead of reopening.
            if (isOpen) {
                throw new DeviceException(CultureStrings.DeviceAlreadyOpen);
            }
            scale.Open(port);
            isOpen = true;
        }

        /// <summary>
        /// Закрывает весы
        /// </summary>
        public void Close() {
            // If scale.Close throws, isOpen keeps its value.
            scale.Close();
            isOpen = false;
        }

        /// <summary>
        /// Проверяет, есть ли у устройства справочник, поддержка которого реализована в драйвере
        /// </summary>
        public bool HasDir(string dirName) {
            // Uses an exact, case-sensitive match against both the directory list and the report
            // list; a name found in either counts as supported.
            string[] dirNames = NomDirsList;
            for (int i = 0; i < dirNames.Length; i++) {
                if (dirNames[i] == dirName) {
                    return true;
                }
            }
            dirNames = ReportDirsList;
            for (int i = 0; i < dirNames.Length; i++) {
                if (dirNames[i] == dirName) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Тип порта, с которым данный весы могут работать
        /// </summary>
        public PortType[] PortTypes => new[] { PortType.Tcp, PortType.Com };

        /// <summary>
        /// Системное имя устройства
        /// </summary>
        public string DeviceName => "8F4ACD6B-0090-463a-90A6-DE37831E658A";

        /// <summary>
        /// Человекопонятное имя устройства
        /// </summary>
        public string DeviceFriendlyName => CultureStrings.MassaKVPMDeviceFriendlyName;

        /// <summary>
        /// Возвращает параметры устройства
        /// </summary>
        public Parameter[] GetParameters(PortType portType) {
            // Describes the current prefix under key 1 with the range 0x00–0x63.
            var prms = new List<Parameter> {
                new Parameter(
                    (int) ParametersKey.BarCodePrefix, barCodePrefix, 0x00, 0x63, CultureStrings.BarCodePrefixDescription,
                    false)
            };
            // Only Tcp and Com return the list; any other port type throws ScaleException.
            switch (portType) {
                case PortType.Tcp:
                case PortType.Com:
                    return prms.ToArray();
                default:
                    throw new ScaleException(CultureStrings.PortTypeCorrupt);
            }
        }

        /// <summary>
        /// Возвращает значения параметров устройства по умолчанию
        /// </summary>
        public Parameter[] GetDefaultParameters(PortType portType) {
            // Same as GetParameters but with the default prefix, so callers can reset the setting.
            var prms = new List<Parameter> {
                new Parameter(
                    (int) ParametersKey.BarCodePrefix, barCodePrefixDefault, 0x00, 0x63, CultureStrings.BarCodePrefixDescription,
                    false)
            };
            switch (portType) {
                case PortType.Tcp:
                case PortType.Com:
                    return prms.ToArray();
                default:
                    throw new ScaleException(CultureStrings.PortTypeCorrupt);
            }
        }

        /// <summary>
        /// Порт типа устройства по умолчанию
        /// </summary>
        public Port DefaultPort => new Port(PortType.Tcp, 5001, "127.0.0.1");

        /// <summary>
        /// Проверяет, поддерживается ли тип порта устройством
        /// </summary>
        public bool IsPortSupported(PortType portType) {
            foreach (PortType pt in PortTypes) {
                if (pt == portType) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Параметры устройства
        /// </summary>
        public Parameter[] Parameters {
            get {
                var prms = new List<Parameter> {
                    new Parameter(
                        (int) ParametersKey.BarCodePrefix, barCodePrefix, 0x00, 0x63, CultureStrings.BarCodePrefixDescription, false)
                };
                return prms.ToArray();
            }
            set {
                // Only the BarCodePrefix key is applied; entries with other keys are skipped.
                foreach (Parameter prm in value) {
                    var key = (ParametersKey) prm.Key;
                    switch (key) {
                        case ParametersKey.BarCodePrefix:
                            // The integer value is narrowed to a byte; the new value applies to
                            // articles written after this.
                            barCodePrefix = (byte) prm.IntValue;
                            break;
                    }
                }
            }
        }

        #region ILabelPrintScale implementation

        public void WriteDir(System.Data.DataRow record) {
            // Checks run in order: open, then a supported name, then a writer for that name.
            if (!IsOpened) {
                throw new ScaleException(CultureStrings.DeviceNotOpen);
            }
            if (!HasDir(record.Table.TableName)) {
                throw new ScaleException(string.Format(CultureStrings.DirNotSupported, record.Table.TableName));
            }
            // SCALEARTREP passes HasDir but has no writer, so it reaches the default branch and
            // throws.
            switch (record.Table.TableName) {
                case "SCALEART":
                    WriteArticle(record);
                    break;
                default:
                    throw new ScaleException(string.Format(CultureStrings.DirNotSupported, record.Table.TableName));
            }
        }

        public System.Data.DataTable ReadDir(string dirName) {
            if (!IsOpened) {
                throw new ScaleException(CultureStrings.DeviceNotOpen);
            }
            // SCALEART passes HasDir but only the sales report can be read, so it reaches the
            // final throw.
            if (!HasDir(dirName)) {
                throw new ScaleException(string.Format(CultureStrings.DirNotSupported, dirName));
            }
            switch (dirName) {
                case "SCALEARTREP":
                    return ReadArticleSales();
            }
            throw new ScaleException(string.Format(CultureStrings.DirNotSupported, dirName));
        }

        /// <summary>
        /// Очищает весы
        /// </summary>
        public void ClearAllDirs() {
            if (!IsOpened) {
                throw new ScaleException(CultureStrings.DeviceNotOpen);
            }

            // Builds a WriteFiles request with record number 0, whose mask selects the article and
            // keyboard files; the scale must answer ACKResetFiles.
            var req = new MassaKVPMScalePacket(MassaKVPMScaleCommand.WriteFiles, 0, 0);
            req.AddFilesMask(MassaKVPMScaleFilesMask.Article | MassaKVPMScaleFilesMask.Keyboard);
            MassaKVPMScalePacket res = scale.SendPacket(req);
            if (res.Command != MassaKVPMScaleCommand.ACKResetFiles) {
                throw new DeviceException(CultureStrings.ErrorSendCommand);
            }
        }

        /// <summary>
        /// Очищает весы от отчетов
        /// </summary>
        public void ClearReports() {
            if (!IsOpened) {
                throw new ScaleException(CultureStrings.DeviceNotOpen);
            }

            var req = new MassaKVPMScalePacket(MassaKVPMScaleCommand.WriteFiles, 0, 0);
            // Same request as in ClearAllDirs, but the mask selects only the totals file.
            req.AddFilesMask(MassaKVPMScaleFilesMask.Total);
            MassaKVPMScalePacket res = scale.SendPacket(req);
            if (res.Command != MassaKVPMScaleCommand.ACKResetFiles) {
                throw new DeviceException(CultureStrings.ErrorSendCommand);
            }
        }

        /// <summary>
        /// Очищает один из справочников весов
        /// </summary>
        public void ClearDir(string dirName) {
            if (!IsOpened) {
                throw new ScaleException(CultureStrings.DeviceNotOpen);
            }
        }

        #endregion

        /// <summary>
        /// Записывает в устройство запись из переданного справочника
        /// </summary>
        private void WriteArticle(System.Data.DataRow record) {
            // Rows marked as deleted are skipped without contacting the scale or raising an error.
            if (Convert.ToInt32(record["DELFLAG"]) == 1) {
                return;
            }

            // ARTNUM is the record number in the article file. The Add calls below write the
            // record body in sequence, so their order and widths define the layout.
            var req = new MassaKVPMScalePacket(MassaKVPMScaleCommand.WriteFile, Convert.ToInt32(record["ARTNUM"]),
                                               MassaKVPMScaleFiles.FileArticle);
            req.AddInt16(1);
            req.AddByte(1);
            req.AddByte(1);
            // The current bar-code prefix goes into each record.
            req.AddByte(barCodePrefix);
            // ARTPRICE and TAREWEIGHT are sent as 32-bit integers as they stand, with no unit
            // conversion.
            req.AddInt32(Convert.ToInt32(record["ARTPRICE"])); // Цена
            req.AddInt32(Convert.ToInt32(record["TAREWEIGHT"])); // Вес тары

            req.AddInt32(Convert.ToInt32(record["ARTCODE"]));
            req.AddInt32(0);
            req.AddInt16(0);
            // A DBNull shelf life sends 0; any other value is multiplied by 60*24, so 3 becomes
            // 4320.
            req.AddInt32((record["SHELFLIFE"] is DBNull) ? 0 : (Convert.ToInt32(record["SHELFLIFE"])*60*24)); // Срок хранения
            req.AddInt16(0);
            req.AddFixedString("    ");
            req.AddInt16(0);
            req.AddInt16(0);

            string Name = "";
            // The short name is used when it is present and non-empty. Otherwise ARTNAME is cast
            // directly, so that column must hold a string.
            if (!(record["ARTSNAME"] is DBNull) && (((string) record["ARTSNAME"]).Length > 0)) {
                Name = (string) record["ARTSNAME"];
            }
            else {
                Name = (string) record["ARTNAME"];
            }
            req.AddString(Name); // Наименование товара
            // The short name is also sent as its own field, as an empty string when it is DBNull.
            req.AddString(((record["ARTSNAME"] is DBNull)) ? "" : ((string) record["ARTSNAME"]));
            req.AddString("");

            // Any reply other than ACKWriteFile raises DeviceException.
            MassaKVPMScalePacket res = scale.SendPacket(req);
            if (res.Command != MassaKVPMScaleCommand.ACKWriteFile) {
                throw new DeviceException(CultureStrings.ErrorSendCommand);
            }
        }

        /// <summary>
        /// Записывает в устройство запись из переданного справочника
        /// </summary>
        private void WriteFixedKey(System.Data.DataRow record) {
            if (Convert.ToInt32(record["DELFLAG"]) == 1) {
                return;
            }

            // The key number is the record number in the fixed-key file; the record body is the
            // article number followed by two zero bytes.
            int keyNumber = Convert.ToInt32(record["KEYNUMBER"]); // Номер кнопки
            int articleNumber = Convert.ToInt32(record["ARTNUM"]); // Номер товара
            var req = new MassaKVPMScalePacket(MassaKVPMScaleCommand.WriteFile, keyNumber,
                                               MassaKVPMScaleFiles.FileFixedKey);
            req.AddInt32(articleNumber);
            req.AddByte(0);
            req.AddByte(0);

            MassaKVPMScalePacket res = scale.SendPacket(req);
            if (res.Command != MassaKVPMScaleCommand.ACKWriteFile) {
                throw new DeviceException(CultureStrings.ErrorSendCommand);
            }
        }

        /// <summary>
        /// Считывает из устройства запись заданного справочника
        /// </summary>
        private System.Data.DataTable ReadArticleSales() {
            System.Data.DataTable data = CreateArticleSalesTable();
            int cur = 1, cnt = 0; // Cur - текущий индекс; Cnt - количество
            // cur starts at 1 and cnt at 0, so at least one request is sent; the loop ends when a
            // reply reports an index equal to its count.
            while (cur != cnt) {
                // Every request is the same, so moving through the records depends on the index
                // the scale returns.
                var req = new MassaKVPMScalePacket(MassaKVPMScaleCommand.ReadFile, 0, MassaKVPMScaleFiles.FileArticleSales);
                MassaKVPMScalePacket res = scale.SendPacket(req);
                if (res.Command != MassaKVPMScaleCommand.ACKReadFile) {
                    throw new DeviceException(CultureStrings.ErrorSendCommand);
                }
                // Reads the current index from bytes 1–2 and the count from bytes 3–4 of the reply
                // data.
                cur = res.ByteArrayToInt16(res.ResponseData, 1);
                cnt = res.ByteArrayToInt16(res.ResponseData, 3);
                const int size = 28;
                // Records start at byte 7 and take 28 bytes each, and only whole records are read;
                // reply data of 63 bytes gives two records, at 7 and 35.
                for (int offset = 7; offset + size <= res.ResponseData.Length; offset += size) {
                    System.Data.DataRow row = data.NewRow();
                    // The article number sits at the start of the record and the weight 16 bytes
                    // further on; REVENUE is always 0.
                    row["ARTNUM"] = res.ByteArrayToInt32(res.ResponseData, offset);
                    row["REVENUE"] = 0;
                    row["WEIGHT"] = res.ByteArrayToInt32(res.ResponseData, offset + 16);
                    data.Rows.Add(row);
                }
            }
            return data;
        }

        /// <summary>
        /// Создает таблицу данных для справочника с записями о товарах
        /// </summary>
        private System.Data.DataTable CreateArticleSalesTable() {
            // Named SCALEARTREP, so the table matches the directory name passed to ReadDir.
            var data = new System.Data.DataTable(ReportDirsList[0]);
            data.Columns.Add("ARTNUM", typeof(int));
            data.Columns.Add("REVENUE", typeof(int));
            data.Columns.Add("WEIGHT", typeof(int));
            return data;
        }
    }
}
