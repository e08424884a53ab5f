/*
 * Connects the cash desk's fiscal-printer interface to a serial printer driver held in _driver,
 * and keeps the receipt state shared across calls. Most operations need Open to have created and
 * connected that driver, and they check IsOpened first. Receipts follow a fixed order:
 * BeginReceipt opens a document, then PrintReceiptItem and the discount, comment and barcode
 * methods add to it, and EndReceipt closes it. A sale is a fiscal receipt on the printer, while
 * refunds and service documents are printed as plain text. The fields _checkOpened, _checkType,
 * _textDoc, _barcode and the paired money formats carry state between those calls, under the
 * reentrant _sync lock. ResetNotConnection clears that state and closes any document the printer
 * still reports open. X and Z reports come from the printer itself; the sales, cashier and
 * department reports are built from stored receipt data through _dbManagerReoprt and printed line
 * by line as non-fiscal documents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.IO.Ports;
using CalsaTec.Arguments;
using CalsaTec.Enums;
using CalsaTec.Helper;
using CalsaTec.Manager;
using CalsaTec.ReportInfo;
using QuaneRen.Devices;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals;
using QuaneRen.Globals.TemplatePrintInfo;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.Globals.CashDesk;
using Log = QuaneRen.Globals.Log;
using PrinterType = CalsaTec.Helper.PrinterType;
using ReportType = QuaneRen.Devices.Printers.ReportType;

namespace CalsaTec
{
    /// <summary>
    /// Интерфейс драйвера
    /// </summary>
    public class SaFiscalPrinter : IFiscalPrinter
    {

        #region Переменные

        /// <summary>
        /// Настройки параметров устройства
        /// </summary>
        protected enum SettingsParameter
        { 
            /// <summary>
            /// Скорость
            /// </summary>
            Speed = 1,
            /// <summary>
            /// Тип принтера
            /// </summary>
            PrinterType
        }

        /// <summary>
        /// Интерфейс извлечения информации о чеках/операциях из хранилища
        /// </summary>
        private IDbManagerReoprt _dbManagerReoprt;

        /// <summary>
        /// Особенности принтера
        /// </summary>
        private readonly PrinterFeatures _features = new PrinterFeatures();

        /// <summary>
        /// Драйвер принтера
        /// </summary>
        private Sa97Manager _driver;

        /// <summary>
        /// Кол-во символов на дисплее
        /// </summary>
        private const int DisplayLen = 20;

        /// <summary>
        /// Кол-во позиций товара, допустимое в чеке
        /// </summary>
        private const int MaxRecItemCount = 1000;

        /// <summary>
        /// Скорость обмена с принтером
        /// </summary>
        private int _speed = 57600;

        /// <summary>
        /// Тип принтера
        /// </summary>
        private PrinterType _printerType = PrinterType.EpsonTM260;

        /// <summary>
        /// Флаг: открыт ли чек
        /// </summary>
        private bool _checkOpened;

        /// <summary>
        /// История печати заголовков
        /// </summary>
        private readonly List<string> _textDoc = new List<string>();

        /// <summary>
        /// Тип чека
        /// </summary>
        private ReceiptType _checkType;

        /// <summary>
        /// Штрих-код
        /// </summary>
        private string _barcode;

        /// <summary>
        /// Формат денег
        /// </summary>
        private string _moneyFormat = "F2";


        /// <summary>
        /// Формат чисел для фискального принтера
        /// </summary>
        private NoOptions.DigitsOptions _moneyFormatFiscal = NoOptions.DigitsOptions.Digits2;

        /// <summary>
        /// склько десятичных знаков при работе с деньгами
        /// </summary>
        private byte _decimalPlace = 2; 
         
        /// <summary>
        /// Валюта
        /// </summary>
        private string _currencyName = "руб";

        /// <summary>
        /// id валюты
        /// </summary>
        private int _currencyId = 1;

        /// <summary>
        /// код валюты
        /// </summary>
        private string _currencyCode = "BYN";

        /// <summary>
        /// имена типов оплат
        /// </summary>
        private readonly Dictionary<PaymentType, string> _namePayments = new Dictionary<PaymentType, string>();

        /// <summary>
        /// Печатать артикул
        /// </summary>
        private bool _printArtCode;

        /// <summary>
        /// Печатать название пачки на новой строке
        /// </summary>
        private bool _printPackNameNewLine;

        /// <summary>
        /// Печатать название пачки после названия товара
        /// </summary>
        private bool _printPackNameAfterArtName;

        /// <summary>
        /// Печатать штрихкод товара
        /// </summary>
        private bool _printGoodBarCode;

        /// <summary>
        /// Печатать полное название товара
        /// </summary>
        private bool _printFullGoodName;

        /// <summary>
        /// Печатать скидку каждой позиции чека
        /// </summary>
        private bool _printDiscountEachPosition;

        /// <summary>
        /// Печатать общую сумму с учетом скидки в позиции
        /// </summary>
        private bool _printTotalCostItemFromDiscount;

        /// <summary>
        /// Строка с общей суммой с учетом скидки
        /// </summary>
        private string _strTotalCostItemFromDiscount;

        /// <summary>
        /// Объект синхронизации
        /// </summary>
        private readonly object _sync = new object();

        /// <summary>
        /// Порт
        /// </summary>
        private Port _port;

        #endregion

        #region Методы

        /// <summary>
        /// Список поддерживаемых портов
        /// </summary>
        public PortType[] PortTypes
        {
            // A COM port is always offered. The file-based port type is added only when the
            // runtime reports a Unix platform, so IsPortSupported accepts that type on Unix and
            // rejects it everywhere else.
            get
            {
                // The list starts with the COM entry, so on Unix the file port type comes second
                // in the returned array.
                var types = new List<PortType> { PortType.ComPort };
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    types.Add(PortType.LinuxFile);
                return types.ToArray();
            }
        }

        /// <summary>
        /// Порт по умолчанию
        /// </summary>
        public Port DefaultPort
        {
            // Both platforms get a COM-port default. Only the port number differs: 0 when the
            // runtime reports Unix, 1 on every other platform.
            get
            {
                return new Port(PortType.ComPort,
                                Environment.OSVersion.Platform == PlatformID.Unix ? 0 : 1);
            }
        }

        /// <summary>
        /// Параметры устройства
        /// </summary>
        public Parameter[] Parameters
        {
            get
            {
                // The getter turns the current _speed and _printerType back into the same display
                // strings that the setter accepts, so a value read here can be written back
                // unchanged.
                lock (_sync)
                {
                    string valueSpeed;
                    // A speed outside the four listed rates is reported as 57600, the same value
                    // the setter falls back to.
                    switch (_speed)
                    {
                        case 57600:
                            valueSpeed = "57600";
                            break;
                        case 28800:
                            valueSpeed = "28800";
                            break;
                        case 19200:
                            valueSpeed = "19200";
                            break;
                        case 9600:
                            valueSpeed = "9600";
                            break;
                        default:
                            valueSpeed = "57600";
                            break;
                    }
                    string valuePrinterType;
                    // The three known printer types map to the strings listed as choices below;
                    // any other enum value takes the default branch.
                    switch (_printerType)
                    {
                        case PrinterType.CitizenCBM262II:
                            valuePrinterType = "Citizen CBM262II";
                            break;
                        case PrinterType.CitizenCTS310II:
                            valuePrinterType = "Citizen CT-S 310II";
                            break;
                        case PrinterType.EpsonTM260:
                            valuePrinterType = "Epson TM-260";
                            break;
                        default:
                            valuePrinterType = "CitizenCBM262II";
                            break;
                    }
                    // Each Parameter carries its key from SettingsParameter, the current value,
                    // the allowed choices and a localized caption, which is what a settings screen
                    // needs to offer a drop-down.
                    return new[]
                        {
                            new Parameter((int) SettingsParameter.Speed,
                                valueSpeed,
                                new[] {"57600", "28800", "19200", "9600"},
                                CultureString.Speed),
                            new Parameter((int) SettingsParameter.PrinterType,
                                valuePrinterType,
                                new[] { "Citizen CBM262II", "Citizen CT-S 310II", "Epson TM-260"},
                                CultureString.PrinterType),
                        };
                }
            }
            set
            {
                lock (_sync)
                {
                    // Entries are applied in order and unknown keys are ignored, so a later entry
                    // with the same key overwrites an earlier one. The new values take effect only
                    // on the next Open or ResetPrivate, because _speed and _printerType are read
                    // only when a driver is initialised.
                    foreach (Parameter parameter in value)
                    {
                        switch (parameter.Key)
                        {
                            case (int)SettingsParameter.Speed:
                                // An unrecognised speed string does not fail; it falls back to
                                // 57600.
                                switch (parameter.StringValue)
                                {
                                    case "57600":
                                        _speed = 57600;
                                        break;
                                    case "19200":
                                        _speed = 19200;
                                        break;
                                    case "28800":
                                        _speed = 28800;
                                        break;
                                    case "9600":
                                        _speed = 9600;
                                        break;
                                    default:
                                        _speed = 57600;
                                        break;
                                }
                                break;

                            case (int)SettingsParameter.PrinterType:
                                // An unrecognised model string selects the type set in the default
                                // case, which differs from the type the field holds before any
                                // parameters are applied.
                                switch (parameter.StringValue)
                                {
                                    case "Citizen CBM262II":
                                        _printerType = PrinterType.CitizenCBM262II;
                                        break;
                                    case "Citizen CT-S 310II":
                                        _printerType = PrinterType.CitizenCTS310II;
                                        break;
                                    case "Epson TM-260":
                                        _printerType = PrinterType.EpsonTM260;
                                        break;
                                    default:
                                        _printerType = PrinterType.CitizenCBM262II;
                                        break;
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Открыть соединение
        /// </summary>
        /// <param name="port">Порт</param>
        public void Open(Port port)
        {
            lock (_sync)
            {
                // The report storage backend is chosen from the cash-desk settings on every call.
                // One exact configuration string selects MsSqlDbManager and any other value
                // selects FbDbManagerReoprt. This assignment runs before the already-open check
                // below, so it happens even when Open then throws.
                _dbManagerReoprt = FileSettings.GetString("dbTypeCashDesk") == "dbMSSqlServer2000"
                                       ? (IDbManagerReoprt)new MsSqlDbManager()
                                       : new FbDbManagerReoprt();
                // Opening twice is refused. IsOpened asks the existing driver whether its link is
                // open, so a later Open is allowed once that link reports closed.
                if (IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterAlreadyOpen);
                Log.Write("Открытие соединения", Log.MessageType.Information, this);
                try
                {
                    // A new driver is built on each Open, with the full-name flag copied in from
                    // the field. The serial framing is fixed at no parity, 8 data bits and one
                    // stop bit. Port, speed and model come from the argument and from Parameters.
                    _driver = new Sa97Manager { PrintFullGoodName = _printFullGoodName };
                    _driver.Init(port.ToString(), _speed, Parity.None, 8, StopBits.One, _printerType);
                    _driver.Connect();
                    // _port is stored only after Connect succeeds. ResetPrivate reuses it to
                    // rebuild the driver after a failed item registration or a failed
                    // serial-number read.
                    _port = port;
                    // Any document the printer still reports open from earlier use is closed or
                    // cancelled, and local receipt state is cleared, so the first receipt after
                    // Open starts clean.
                    ResetNotConnection();
                    // The currency name and the number of decimal places are read back from the
                    // printer instead of kept from the field defaults, so all later amount
                    // formatting follows the device's own programming.
                    _currencyName = _driver.GetCurrencyName();
                    _decimalPlace = _driver.GetDecimalPlaceMoney();
                }
                catch (Exception ex)
                {
                    // Any failure in creating, initialising or connecting the driver is logged and
                    // rethrown as FiscalPrinterException, and the feature flags below are then
                    // left as they were.
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
                //округляем деньги до 2х или 0ей цифровых знаков
                _moneyFormatFiscal = _decimalPlace == 2 ? NoOptions.DigitsOptions.Digits2 : NoOptions.DigitsOptions.Digits0;
                // _moneyFormat (used with .NET ToString) and _moneyFormatFiscal (used by the
                // driver's number printing) must stay paired. Two decimals give F2 and Digits2;
                // any other count gives F0 and Digits0, so 0 and 3 decimals both print whole
                // numbers.
                _moneyFormat = _decimalPlace == 2 ? "F2" : "F0";
                // Features are filled only after a successful connect because TextDocLineLength
                // depends on the line width the driver reports. Reset and ResetPrivate write the
                // same flags again.
                _features.RefundCashless = true;
                _features.SetPaymentTypes = true;
                _features.ArtRegistration = false;
                _features.OnlineMode = true;
                // The limit of 1000 items is the same constant that CheckSizeReceipt compares pack
                // counts against and that PrintReceiptItem and ShowItemInfo use to scale
                // quantities.
                _features.MaxRecItemCount = MaxRecItemCount;
                _features.TextDocLineLength = _driver.MaxWidthPrintingLine;
                // Fiscal comments may span ten printed lines: with a 32-character line this allows
                // 320 characters. Reset and ResetPrivate do not recompute this value.
                _features.FiscalCommentLineLength = _features.TextDocLineLength * 10;
                _features.SeparateRecCounters = false;
                _features.CashBoxControl = true;
                _features.PrintNonFiscalDoc = true;
                _features.PrintCheckCopy = true;
                _features.PrintCommentsInCheck = true;
                _features.PaymentSumControl = true;
                _features.SetTaxes = true;
                // The customer display is taken as 20 characters wide; ShowItemInfo and
                // ShowDisplayLine cut their text to this length.
                _features.DisplayLen = DisplayLen;
                _features.PrintSavedSalesReport = false; // у данного принтера нет функций, позволяющих получить текст сохраненного отчета
                _features.IsReadRecCopy = true;
            }
        }

        /// <summary>
        /// Открыть соединение
        /// </summary>
        /// <param name="port">Порт</param>
        /// <param name="deviceVersion">Версия устройства</param>
        public void Open(Port port, string deviceVersion)
        {
            // Delegates to Open(port) without using the device version. Open already wraps its own
            // errors, so a failure arrives here as a FiscalPrinterException nested inside another
            // FiscalPrinterException.
            lock (_sync)
            {
                try
                {
                    Open(port);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Установить логотип печатающий перед чеком
        /// </summary>
        /// <param name="bmp">Логотип</param>
        public void SetLogo(Bitmap bmp)
        {
            lock (_sync)
            {
                // The open check comes before the null check, so a null bitmap on a closed printer
                // still throws. On an open printer, a null bitmap does nothing.
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                if (bmp == null)
                    return;
                try
                {
                    // Only one printer type takes a logo; for every other type the method returns
                    // without sending anything.
                    if (_driver.PrinterType == PrinterType.CitizenCBM262II)
                    {
                        // The converted image bytes are sent in blocks of 96, each with the
                        // ContinueLogo option. For 200 bytes the loop sends two blocks of 96, and
                        // the trailing check below sends the last 8.
                        var source = PrinterHelper.GetLogo(bmp);
                        var nSend = 0;
                        var send = new List<byte>();
                        foreach (byte data in source)
                        {
                            send.Add(data);
                            nSend++;
                            if (nSend != 96) continue;
                            _driver.SetLogo(send.ToArray(), LuOptions.LogoOptions.ContinueLogo);
                            nSend = 0;
                            send.Clear();
                        }
                        // Sends the partial last block. When the byte count is an exact multiple
                        // of 96, nothing is left and no empty block is sent.
                        if (nSend > 0)
                            _driver.SetLogo(send.ToArray(), LuOptions.LogoOptions.ContinueLogo);
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Программирует прогр. имена типов платежей
        /// </summary>
        /// <param name="paymentTypes">список имен платежей</param>
        public void SetPaymentTypes(Dictionary<PaymentType, string> paymentTypes)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                // Replaces the whole name table, so a payment type left out of the argument
                // disappears. EndReceipt, PaymentCheck and the cashier report index _namePayments
                // directly and throw KeyNotFoundException for any type they need that was not
                // supplied here.
                _namePayments.Clear();
                foreach (var payment in paymentTypes)
                {
                    _namePayments.Add(payment.Key, payment.Value);
                }
                // Once the local table is filled, the payment names are programmed into the
                // printer's credit counters and then into its counter names.
                _driver.SetCreditCounterName(_namePayments);
                _driver.SetCounterName();
            }
        }

        /// <summary>
        /// Программирование дополнительных платежей
        /// </summary>
        /// <param name="paymentsAdditional">Список дополнительных платежей</param>
        public void SetAdditionalPayment(Dictionary<PaymentType, bool> paymentsAdditional)
        {
            
        }
        
        /// <summary>
        /// Открыть рабочую смену
        /// </summary>
        public void OpenWorkDay()
        {
        }

        /// <summary>
        /// Закрыть соединение
        /// </summary>
        public void Close()
        {
            lock (_sync)
            {
                Log.Write("Закрытие соединения", Log.MessageType.Information, this);
                try
                {
                    // Disconnects only when the link is open, so calling Close on a closed or
                    // never-opened printer does nothing apart from the log entry. The driver
                    // object is kept after disconnecting.
                    if (IsOpened)
                    {
                        _driver.Disconnect();
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Печать отчета
        /// </summary>
        /// <param name="reportType">Тип отчета</param>
        public void PrintReport(ReportType reportType)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                try
                {
                    // ResetNotConnection first closes whatever document the printer reports open
                    // and clears queued text before the report command is sent.
                    ResetNotConnection();
                    // Only X and Z reports are handled; any other report type returns after the
                    // reset without printing.
                    switch (reportType)
                    {
                        //печать X-отчета
                        case ReportType.X:
                            Log.Write("Печать X-отчета", Log.MessageType.Information, this);
                            _driver.XReportPrint();
                            break;

                        //печать Z-отчета
                        case ReportType.Z:
                            Log.Write("Печать Z-отчета", Log.MessageType.Information, this);
                            _driver.ZReportPrint();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Печать отчета по диапазону номеров
        /// </summary>
        /// <param name="reportType">Тип отчета</param>
        /// <param name="beginNum">Номер первого отчета</param>
        /// <param name="endNum">Номер последнего отчета</param>
        public void PrintReport(ReportType reportType, int beginNum, int endNum)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                try
                {
                    ResetNotConnection();
                    // Only Z reports can be printed by number range. The numbers are narrowed to
                    // ushort before they reach the driver, so both must lie in 0–65535 to be
                    // passed unchanged.
                    if (reportType == ReportType.Z)
                    {
                        Log.Write("Печать Z-отчетов по номерам : с номера " + beginNum + " по номер " + endNum, Log.MessageType.Information, this);
                        _driver.DetailFiscalRZeport((ushort)beginNum, (ushort)endNum);
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Печать Z-отчета по диапазону дат
        /// </summary>
        /// <param name="reportType">Тип отчета</param>
        /// <param name="beginDate">Дата начала</param>
        /// <param name="endDate">Дата окончания</param>
        public void PrintReport(ReportType reportType, DateTime beginDate, DateTime endDate)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                try
                {
                    ResetNotConnection();
                    // Date-range printing also supports only Z reports; any other type leaves the
                    // printer untouched after the reset.
                    if (reportType == ReportType.Z)
                    {
                        Log.Write("Печать Z-отчетов по датам : с даты " + beginDate + " по дату " + endDate, Log.MessageType.Information, this);
                        _driver.DetailFiscalRZeport(beginDate, endDate);
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex); 
                }
            }
        }

        /// <summary>
        /// Печать нестандартного отчета
        /// </summary>
        /// <param name="reportId">Id отчета</param>
        /// <param name="parameters">Параметры</param>
        public void PrintExtReport(int reportId, object parameters)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Печать отчетов по датам",
                          Log.MessageType.Information, this);
                try
                {
                    // Report ids 1 to 3 build the sales, cashier and department reports from
                    // stored data and print each as one non-fiscal document. For these, parameters
                    // must be a DateTime[] holding the start and the end. Id 4 expects a
                    // Hashtable. Unknown ids print nothing. A cast or data failure is rethrown as
                    // FiscalPrinterException.
                    ResetNotConnection();
                    switch (reportId)
                    {
                        // отчет по товарам
                        case 1:
                            {
                                var dates = (DateTime[])parameters;
                                decimal totalSumGoods = 0;
                                // The report counter is read first and written back as number + 1
                                // only after the whole report has printed, so a failure part-way
                                // through leaves the stored number unchanged for the next attempt.
                                var reportNumber = _dbManagerReoprt.GetReportNumber(reportId);
                                _driver.PrintTextOnPrinter("# # # # # # # # # # # # # # # # #");
                                _driver.PrintTextOnPrinter("ОТЧЕТ ПО ТОВАРАМ №" + reportNumber);
                                _driver.PrintTextOnPrinter("# # # # # # # # # # # # # # # # #");
                                // The report window is printed as day-month-year with hours and
                                // minutes, taken from the first two entries of the DateTime array.
                                _driver.PrintTextOnPrinter(" С " +
                                                    dates[0].ToString("dd-MM-yyyy HH:mm"));
                                _driver.PrintTextOnPrinter("По " +
                                                    dates[1].ToString("dd-MM-yyyy HH:mm"));
                                _driver.PrintTextOnPrinter("--------------------");
                                _driver.PrintTextOnPrinter("-----ПРОДАЖА--------");
                                foreach (var item in _dbManagerReoprt.GetSalesGoods(dates[0], dates[1], false))
                                {
                                    // Quantities are shown in sale units. A SaleType of 1 keeps
                                    // SalesCount as it is; any other type divides it by PackCount,
                                    // so 12 units with a PackCount of 6 print as 2. The record's
                                    // SalesCount is overwritten in place.
                                    item.SalesCount = item.SaleType == 1 ? item.SalesCount : item.SalesCount / item.PackCount;
                                    // A count with a fractional part prints with three decimals
                                    // (Digits3); a whole count prints with none.
                                    _driver.PrintTextAndNumber(
                                        item.ArtName,
                                        item.SalesCount,
                                        item.SalesCount % 1 != 0 ? NoOptions.DigitsOptions.Digits3 : NoOptions.DigitsOptions.Digits0);
                                    _driver.PrintTextAndNumber(
                                        item.SalesBarc,
                                        item.SalesPrice,
                                        _moneyFormatFiscal);
                                    // The discount line appears only for non-zero discounts; the
                                    // sum line is always printed.
                                    if (item.SalesDisc != 0)
                                    {
                                        _driver.PrintTextAndNumber(
                                            "      СКИДКА",
                                            item.SalesDisc,
                                            _moneyFormatFiscal);
                                    }
                                    _driver.PrintTextAndNumber(
                                        "      СУММА",
                                        item.SalesSum,
                                        _moneyFormatFiscal);
                                    // The running total adds each sales sum here and subtracts
                                    // each refund sum in the second loop.
                                    totalSumGoods += item.SalesSum;
                                }
                                _driver.PrintTextOnPrinter("--------------------");
                                _driver.PrintTextOnPrinter("-----ВОЗВРАТ--------");
                                // Refund lines reuse the sales layout but print the count,
                                // discount and sum negated. Their sums are subtracted from the
                                // running total, so 500 in sales and 120 refunded prints a total
                                // of 380.
                                foreach (var item in _dbManagerReoprt.GetSalesGoods(dates[0], dates[1], true))
                                {
                                    item.SalesCount = item.SaleType == 1 ? item.SalesCount : item.SalesCount / item.PackCount;
                                    _driver.PrintTextAndNumber(
                                        item.ArtName,
                                        item.SalesCount * -1,
                                        item.SalesCount % 1 != 0 ? NoOptions.DigitsOptions.Digits3 : NoOptions.DigitsOptions.Digits0);
                                    _driver.PrintTextAndNumber(
                                        item.SalesBarc,
                                        item.SalesPrice,
                                        _moneyFormatFiscal);
                                    if (item.SalesDisc != 0)
                                    {
                                        _driver.PrintTextAndNumber(
                                            "      СКИДКА",
                                            item.SalesDisc * -1,
                                            _moneyFormatFiscal);
                                    }
                                    _driver.PrintTextAndNumber(
                                        "      СУММА",
                                        item.SalesSum * -1,
                                        _moneyFormatFiscal);
                                    totalSumGoods -= item.SalesSum;
                                }
                                _driver.PrintTextOnPrinter("--------------------");
                                // The closing total is the net of both loops and uses the same
                                // money format as the item sums.
                                _driver.PrintTextAndNumber(
                                    "     ОБЩАЯ СУММА",
                                    totalSumGoods,
                                    _moneyFormatFiscal);
                                _driver.PrintTextOnPrinter("--------------------");
                                _dbManagerReoprt.SetReportNumber(reportId, reportNumber + 1);
                                // Finishing with NotOpenCashDrawer ends the report document
                                // without opening the cash drawer.
                                _driver.FinishNotFiscalReceipt(NfOptions.CashDrawerOptions.NotOpenCashDrawer);
                                break;
                            }
                        // отчет по кассирам
                        case 2:
                            {
                                var dates = (DateTime[])parameters;
                                var reportNumber = _dbManagerReoprt.GetReportNumber(reportId);
                                _driver.PrintTextOnPrinter("# # # # # # # # # # # # # # # # #");
                                _driver.PrintTextOnPrinter("ОТЧЕТ ПО КАССИРАМИ №" + reportNumber);
                                _driver.PrintTextOnPrinter("# # # # # # # # # # # # # # # # #");
                                _driver.PrintTextOnPrinter(" С " +
                                                    dates[0].ToString("dd-MM-yyyy HH:mm"));
                                _driver.PrintTextOnPrinter("По " +
                                                    dates[1].ToString("dd-MM-yyyy HH:mm"));
                                _driver.PrintTextOnPrinter("--------------------");
                                // The grand totals below accumulate over every cashier and session
                                // pair, including pairs whose block is not printed because all of
                                // their figures are zero.
                                var sumChecks = 0;
                                decimal sumGoods = 0;
                                decimal sumCashPayment = 0;
                                decimal sumCredit1Payment = 0;
                                decimal sumCredit2Payment = 0;
                                decimal sumCredit3Payment = 0;
                                decimal sumCredit4Payment = 0;
                                decimal sumCredit5Payment = 0;
                                decimal sumAdditional1 = 0;
                                decimal sumAdditional2 = 0;
                                decimal sumAdditional3 = 0;
                                decimal sumChecksSale = 0;
                                var countChecksRefundTotal = 0;
                                decimal sumChecksRefund = 0;
                                decimal sumDiscounts = 0;
                                var countChecksCannelTransaction = 0;
                                decimal sumChecksCannelTransaction = 0;
                                // A minimum money unit of zero is replaced by 0.01, so RoundMoney
                                // never divides by zero when it prices cancelled goods.
                                var minMoney = _driver.GetMinMoney();
                                minMoney = minMoney == 0 ? 0.01M : minMoney;
                                // Sessions are fetched once for the whole date range and then
                                // crossed with every cashier, so each cashier and session pair is
                                // queried separately.
                                var sessions = _dbManagerReoprt.GetSession(dates[0], dates[1]);
                                foreach (var cashier in _dbManagerReoprt.GetCashiers())
                                {
                                    // isPrintCashier starts false for each cashier, so the cashier
                                    // heading can appear at most once per cashier, however many
                                    // sessions have data.
                                    bool isPrintCashier = false;
                                    foreach (var session in sessions)
                                    {
                                        // When the store has an opening cash-in for this cashier
                                        // in the session, it seeds the deposit total and counts as
                                        // one deposit. Later cash movements from GetCashIo add to
                                        // that total.
                                        var session1 = _dbManagerReoprt.GetSessionFromCashIo(session.SessId, cashier.CashierId, dates[0], dates[1]);
                                        decimal debit = session1 != null ? session1.SessCashIn : decimal.Zero;
                                        int countDebit = debit != 0 ? 1 : 0;
                                        decimal credit = 0;
                                        var countCredit = 0;
                                        // Every figure below is queried for the same session,
                                        // cashier and date window, and each is added to its grand
                                        // total as soon as it is read.
                                        var countChecks = _dbManagerReoprt.GetCountCheck(session.SessId, cashier.CashierId, false, false, 2, dates[0], dates[1], "0");
                                        sumChecks += countChecks;
                                        var countChecksRefund = _dbManagerReoprt.GetCountCheck(session.SessId, cashier.CashierId, true, false, 2, dates[0], dates[1], "0");
                                        countChecksRefundTotal += countChecksRefund;
                                        var countGoods = _dbManagerReoprt.GetCountGoods(session.SessId, cashier.CashierId, dates[0], dates[1]);
                                        sumGoods += countGoods;
                                        var sumChecksSaleOneCashier = _dbManagerReoprt.GetSumChecks(session.SessId, cashier.CashierId, false, false, 2, dates[0], dates[1], "0");
                                        sumChecksSale += sumChecksSaleOneCashier;
                                        var sumChecksRefundOneCashier = _dbManagerReoprt.GetSumChecks(session.SessId, cashier.CashierId, true, false, 2, dates[0], dates[1], "0");
                                        sumChecksRefund += sumChecksRefundOneCashier;
                                        // GetSumPayment is asked for one payment-type id per call.
                                        // The ids used are 1, 2, 3, 4, 6, 7, 8 and 9, and each
                                        // feeds its own per-cashier figure and grand total.
                                        var sumCashPaymentOneCashier = _dbManagerReoprt.GetSumPayment(session.SessId, cashier.CashierId, false, false, dates[0], dates[1], 1);
                                        sumCashPayment += sumCashPaymentOneCashier;
                                        var sumCredit1PaymentOneCashier = _dbManagerReoprt.GetSumPayment(session.SessId, cashier.CashierId, false, false, dates[0], dates[1], 2);
                                        sumCredit1Payment += sumCredit1PaymentOneCashier;
                                        var sumCredit2PaymentOneCashier = _dbManagerReoprt.GetSumPayment(session.SessId, cashier.CashierId, false, false, dates[0], dates[1], 3);
                                        sumCredit2Payment += sumCredit2PaymentOneCashier;
                                        var sumCredit3PaymentOneCashier = _dbManagerReoprt.GetSumPayment(session.SessId, cashier.CashierId, false, false, dates[0], dates[1], 4);
                                        sumCredit3Payment += sumCredit3PaymentOneCashier;
                                        var sumCredit4PaymentOneCashier = _dbManagerReoprt.GetSumPayment(session.SessId, cashier.CashierId, false, false, dates[0], dates[1], 6);
                                        sumCredit4Payment += sumCredit4PaymentOneCashier;
                                        var sumCredit5PaymentOneCashier = _dbManagerReoprt.GetSumPayment(session.SessId, cashier.CashierId, false, false, dates[0], dates[1], 7);
                                        sumCredit5Payment += sumCredit5PaymentOneCashier;
                                        var sumAdditional1OneCashier = _dbManagerReoprt.GetSumPayment(session.SessId, cashier.CashierId, false, false, dates[0], dates[1], 8);
                                        sumAdditional1 += sumAdditional1OneCashier;
                                        var sumAdditional2OneCashier = _dbManagerReoprt.GetSumPayment(session.SessId, cashier.CashierId, false, false, dates[0], dates[1], 9);
                                        sumAdditional2 += sumAdditional2OneCashier;
                                        // This remainder is derived rather than queried: the sales
                                        // turnover minus the cash, credit 2, credit 4, credit 5,
                                        // additional 1 and additional 2 figures. Credit 1 and
                                        // credit 3 are not subtracted. A turnover of 100 with 60
                                        // cash and 25 under credit 5 leaves 15.
                                        var sumAdditional3OneCashier = sumChecksSaleOneCashier -
                                            sumCashPaymentOneCashier -
                                            sumCredit2PaymentOneCashier - sumCredit4PaymentOneCashier -
                                            sumCredit5PaymentOneCashier - sumAdditional1OneCashier - sumAdditional2OneCashier;
                                        sumAdditional3 += sumAdditional3OneCashier;
                                        var sumDiscountsOneCashier = _dbManagerReoprt.GetSumDiscount(session.SessId, cashier.CashierId, false, false, dates[0], dates[1]);
                                        sumDiscounts += sumDiscountsOneCashier;
                                        var countChecksCannelTransactionOneCashier = _dbManagerReoprt.GetCountCheck(session.SessId, cashier.CashierId, false, true, 2, dates[0], dates[1], "");
                                        countChecksCannelTransaction += countChecksCannelTransactionOneCashier;
                                        var sumChecksCannelTransactionOneCashier = _dbManagerReoprt.GetSumChecks(session.SessId, cashier.CashierId, false, true, 0, dates[0], dates[1], "");
                                        sumChecksCannelTransaction += sumChecksCannelTransactionOneCashier;
                                        // Cancelled goods carry no stored sum, so each one is
                                        // priced as price times quantity in sale units (SalesType
                                        // 1 keeps the count, other types divide by PackCount) and
                                        // rounded to the minimum unit. A price of 3.333 × 3 =
                                        // 9.999 becomes 10.00 with a unit of 0.01.
                                        var cancelGoods = _dbManagerReoprt.GetCancelGoods(session.SessId, cashier.CashierId, dates[0], dates[1]);
                                        decimal sumCannelGoods = 0;
                                        foreach (var cancelGood in cancelGoods)
                                        {
                                            sumCannelGoods += RoundMoney(cancelGood.SalesPrice * (cancelGood.SalesType == 1 ? cancelGood.SalesCount : cancelGood.SalesCount / cancelGood.PackCount), minMoney);
                                        }
                                        var countChecksCannelOneCashier = _dbManagerReoprt.GetCountCheck(session.SessId, cashier.CashierId, false, true, 0, dates[0], dates[1], "0");
                                        // Cash movements are split by IsIn: 1 adds to deposits and
                                        // 0 adds to withdrawals, each with its own count. Any
                                        // other value is ignored.
                                        foreach (var cashio in _dbManagerReoprt.GetCashIo(session.SessId, cashier.CashierId, dates[0], dates[1]))
                                        {
                                            if (cashio.IsIn == 1)
                                            {
                                                debit += cashio.Sum;
                                                countDebit++;
                                            }
                                            else if (cashio.IsIn == 0)
                                            {
                                                credit += cashio.Sum;
                                                countCredit++;
                                            }
                                        }
                                        // A session block is printed only if at least one figure
                                        // is non-zero. For the payment breakdowns and the derived
                                        // remainder, only positive values count, so a negative
                                        // remainder on its own does not make the block print.
                                        if (debit != 0 || credit != 0 || countChecks != 0 || countChecksRefund != 0 ||
                                            countGoods != 0 || sumChecksSaleOneCashier != 0 || sumChecksRefundOneCashier != 0 ||
                                            sumCashPaymentOneCashier != 0 || sumDiscountsOneCashier != 0 ||
                                            countChecksCannelTransactionOneCashier != 0 || sumChecksCannelTransactionOneCashier != 0 ||
                                            countChecksCannelOneCashier != 0 || sumCannelGoods != 0 ||
                                            sumAdditional3OneCashier > 0 || sumCredit1PaymentOneCashier > 0 ||
                                            sumCredit2PaymentOneCashier > 0 || sumCredit3PaymentOneCashier > 0 ||
                                            sumCredit4PaymentOneCashier > 0 || sumCredit5PaymentOneCashier > 0 ||
                                            sumAdditional1OneCashier > 0 || sumAdditional2OneCashier > 0)
                                        {
                                            // The cashier's name and id are printed once, as a
                                            // heading before their first non-empty session.
                                            if (!isPrintCashier)
                                            {
                                                _driver.PrintTextOnPrinter("....................");
                                                _driver.PrintTextAndNumber(
                                                    cashier.CashierName,
                                                    cashier.CashierId,
                                                    NoOptions.DigitsOptions.Digits0);
                                                isPrintCashier = true;
                                            }
                                            // A ZrepFiscNum of -1 is replaced by LastZRepNum + 1,
                                            // so with a last Z report of 41 the session prints as
                                            // 42. Both strings must parse as decimals, or the
                                            // whole report fails.
                                            _driver.PrintTextAndNumber(
                                                "     Смена №:",
                                                decimal.Parse(session.ZrepFiscNum) == -1
                                                    ? decimal.Parse(LastZRepNum) + 1
                                                    : decimal.Parse(session.ZrepFiscNum),
                                                NoOptions.DigitsOptions.Digits0);
                                            _driver.PrintTextAndNumber(
                                                "Чеков продаж:",
                                                countChecks,
                                                NoOptions.DigitsOptions.Digits0);
                                            // Goods counts may be fractional, so the number of
                                            // decimals printed follows the value, as in the sales
                                            // report.
                                            _driver.PrintTextAndNumber(
                                                "     Товаров:",
                                                countGoods,
                                                countGoods % 1 != 0 ? NoOptions.DigitsOptions.Digits3 : NoOptions.DigitsOptions.Digits0);
                                            _driver.PrintTextAndNumber(
                                                "      Оборот:",
                                                sumChecksSaleOneCashier,
                                                _moneyFormatFiscal);
                                            // The payment breakdown lines print only for positive
                                            // amounts. Each label is right-aligned into 12
                                            // characters by "{0,12}:" and comes either from
                                            // _namePayments or from a fixed text, so every key
                                            // looked up here must exist in _namePayments.
                                            if (sumAdditional3OneCashier > 0)
                                            {
                                                _driver.PrintTextAndNumber(
                                                    string.Format(
                                                        "{0,12}:",
                                                        _namePayments[PaymentType.CashPayment]),
                                                    sumAdditional3OneCashier,
                                                    _moneyFormatFiscal);
                                            }
                                            if (sumCashPaymentOneCashier > 0)
                                            {
                                                _driver.PrintTextAndNumber(
                                                    string.Format(
                                                        "{0,12}:",
                                                        _namePayments[PaymentType.Additional1]),
                                                    sumCashPaymentOneCashier,
                                                    _moneyFormatFiscal);
                                            }
                                            if (sumCredit1PaymentOneCashier > 0)
                                            {
                                                _driver.PrintTextAndNumber(
                                                    string.Format(
                                                        "{0,12}:", "Бонусами"),
                                                    sumCredit1PaymentOneCashier,
                                                    _moneyFormatFiscal);
                                            }
                                            if (sumCredit2PaymentOneCashier > 0)
                                            {
                                                _driver.PrintTextAndNumber(
                                                    string.Format(
                                                        "{0,12}:",
                                                        _namePayments[PaymentType.ConsumedCard]),
                                                    sumCredit2PaymentOneCashier,
                                                    _moneyFormatFiscal);
                                            }
                                            if (sumCredit3PaymentOneCashier > 0)
                                            {
                                                _driver.PrintTextAndNumber(
                                                    string.Format(
                                                        "{0,12}:", "Не фискальный"),
                                                    sumCredit3PaymentOneCashier, 
                                                    _moneyFormatFiscal);
                                            }
                                            if (sumCredit4PaymentOneCashier > 0)
                                            {
                                                _driver.PrintTextAndNumber(
                                                    string.Format(
                                                        "{0,12}:", "Замкнутый контур"),
                                                    sumCredit4PaymentOneCashier,
                                                    _moneyFormatFiscal);
                                            }
                                            if (sumCredit5PaymentOneCashier > 0)
                                            {
                                                _driver.PrintTextAndNumber(
                                                    string.Format(
                                                        "{0,12}:",
                                                        _namePayments[PaymentType.BankCard]),
                                                    sumCredit5PaymentOneCashier,
                                                    _moneyFormatFiscal);
                                            }
                                            if (sumAdditional1OneCashier > 0)
                                            {
                                                _driver.PrintTextAndNumber(
                                                    string.Format(
                                                        "{0,12}:",
                                                        _namePayments[PaymentType.GiftCard]),
                                                    sumAdditional1OneCashier,
                                                    _moneyFormatFiscal);
                                            }
                                            if (sumAdditional2OneCashier > 0)
                                            {
                                                _driver.PrintTextAndNumber(
                                                    string.Format(
                                                        "{0,12}:",
                                                        _namePayments[PaymentType.Additional2]),
                                                    sumAdditional2OneCashier,
                                                    _moneyFormatFiscal);
                                            }
                                            // The discount, refund, cancelled-check,
                                            // cancelled-goods, deposit and withdrawal figures
                                            // always print, even when zero. Each pair is a count
                                            // line followed by an amount line with a blank label.
                                            _driver.PrintTextAndNumber(
                                                "Сумма скидки:",
                                                sumDiscountsOneCashier,
                                                _moneyFormatFiscal);
                                            _driver.PrintTextAndNumber(
                                                "    Возвраты:",
                                                countChecksRefund,
                                                NoOptions.DigitsOptions.Digits0);
                                            _driver.PrintTextAndNumber(
                                                " ",
                                                sumChecksRefundOneCashier,
                                                _moneyFormatFiscal);
                                            _driver.PrintTextAndNumber(
                                                "  Отм. чеков:",
                                                countChecksCannelTransactionOneCashier,
                                                NoOptions.DigitsOptions.Digits0);
                                            _driver.PrintTextAndNumber(
                                                " ",
                                                sumChecksCannelTransactionOneCashier,
                                                _moneyFormatFiscal);
                                            _driver.PrintTextAndNumber(
                                                "    Отменены:",
                                                countChecksCannelOneCashier,
                                                NoOptions.DigitsOptions.Digits0);
                                            _driver.PrintTextAndNumber(
                                                " ",
                                                sumCannelGoods,
                                                _moneyFormatFiscal);
                                            _driver.PrintTextAndNumber(
                                                "     Внесено:",
                                                countDebit,
                                                NoOptions.DigitsOptions.Digits0);
                                            _driver.PrintTextAndNumber(
                                                " ",
                                                debit,
                                                _moneyFormatFiscal);
                                            _driver.PrintTextAndNumber(
                                                "      Изъято:",
                                                countCredit,
                                                NoOptions.DigitsOptions.Digits0);
                                            _driver.PrintTextAndNumber(
                                                " ",
                                                credit,
                                                _moneyFormatFiscal);
                                        }
                                    }
                                }
                                _driver.PrintTextOnPrinter("--------------------");
                                // The grand-total section prints the accumulated figures from
                                // every cashier and session pair, not only from the blocks that
                                // were printed.
                                _driver.PrintTextAndNumber(
                                    "ВСЕГО ЧЕКОВ",
                                    sumChecks,
                                    NoOptions.DigitsOptions.Digits0);
                                _driver.PrintTextAndNumber(
                                    "ВСЕГО ТОВАРОВ",
                                    sumGoods,
                                    sumGoods % 1 != 0 ? NoOptions.DigitsOptions.Digits3 : NoOptions.DigitsOptions.Digits0);
                                _driver.PrintTextAndNumber(
                                    "ВСЕГО ОБОРОТ",
                                    sumChecksSale,
                                    _moneyFormatFiscal);
                                if (sumAdditional3 > 0)
                                {
                                    // Payment names are upper-cased for the totals. As in the
                                    // per-session block, a name missing from _namePayments throws
                                    // and aborts the report before the counter is advanced.
                                    _driver.PrintTextAndNumber(
                                        string.Format(
                                            "ВСЕГО {0}",
                                            _namePayments[PaymentType.CashPayment].ToUpper()),
                                        sumAdditional3,
                                        _moneyFormatFiscal);
                                }
                                if (sumCashPayment > 0)
                                {
                                    _driver.PrintTextAndNumber(
                                        string.Format(
                                            "ВСЕГО {0}",
                                            _namePayments[PaymentType.Additional1].ToUpper()),
                                        sumCashPayment,
                                        _moneyFormatFiscal);
                                }
                                if (sumCredit1Payment > 0)
                                {
                                    _driver.PrintTextAndNumber(
                                        string.Format(
                                            "ВСЕГО {0}", "Бонусами".ToUpper()),
                                        sumCredit1Payment,
                                        _moneyFormatFiscal);
                                }
                                if (sumCredit2Payment > 0)
                                {
                                    _driver.PrintTextAndNumber(
                                        string.Format(
                                            "ВСЕГО {0}",
                                            _namePayments[PaymentType.ConsumedCard].ToUpper()),
                                        sumCredit2Payment,
                                        _moneyFormatFiscal); 
                                }
                                if (sumCredit3Payment > 0)
                                {
                                    _driver.PrintTextAndNumber(
                                        string.Format(
                                            "ВСЕГО {0}", "Не фискальный".ToUpper()),
                                        sumCredit3Payment,
                                        _moneyFormatFiscal);
                                }
                                if (sumCredit4Payment > 0)
                                {
                                    _driver.PrintTextAndNumber(
                                        string.Format(
                                            "ВСЕГО {0}", "Замкнутый контур".ToUpper()),
                                        sumCredit4Payment,
                                        _moneyFormatFiscal);
                                }
                                if (sumCredit5Payment > 0)
                                {
                                    _driver.PrintTextAndNumber(
                                        string.Format(
                                            "ВСЕГО {0}",
                                            _namePayments[PaymentType.BankCard].ToUpper()),
                                        sumCredit5Payment,
                                        _moneyFormatFiscal);
                                }
                                if (sumAdditional1 > 0)
                                {
                                    _driver.PrintTextAndNumber(
                                        string.Format(
                                            "ВСЕГО {0}",
                                            _namePayments[PaymentType.GiftCard].ToUpper()),
                                        sumAdditional1,
                                        _moneyFormatFiscal);
                                }
                                if (sumAdditional2 > 0)
                                {
                                    _driver.PrintTextAndNumber(
                                        string.Format(
                                            "ВСЕГО {0}",
                                            _namePayments[PaymentType.Additional2].ToUpper()),
                                        sumAdditional2,
                                        _moneyFormatFiscal);
                                }
                                // As in the per-session block, the discount, refund and
                                // cancelled-check totals print even when zero.
                                _driver.PrintTextAndNumber(
                                    "СУММА СКИДОК",
                                    sumDiscounts,
                                    _moneyFormatFiscal);
                                _driver.PrintTextAndNumber(
                                    "ВСЕГО ВОЗВРАТОВ",
                                    countChecksRefundTotal,
                                    NoOptions.DigitsOptions.Digits0);
                                _driver.PrintTextAndNumber(
                                    " ",
                                    sumChecksRefund,
                                    _moneyFormatFiscal);
                                _driver.PrintTextAndNumber(
                                    "ВСЕГО ОТМЕНЕНО ЧЕКОВ",
                                    countChecksCannelTransaction,
                                    NoOptions.DigitsOptions.Digits0);
                                _driver.PrintTextAndNumber(
                                    " ",
                                    sumChecksCannelTransaction,
                                    _moneyFormatFiscal);
                                _driver.PrintTextOnPrinter("--------------------");
                                _dbManagerReoprt.SetReportNumber(reportId, reportNumber + 1);
                                _driver.FinishNotFiscalReceipt(NfOptions.CashDrawerOptions.NotOpenCashDrawer);
                                break;
                            }
                        //отчет по секциям
                        case 3:
                            {
                                var dates = (DateTime[])parameters;
                                decimal totalSum = 0;
                                decimal totalRefund = 0;
                                // The department report prints sales rows (SalesRefund 0), then
                                // refund rows (SalesRefund 1), then the difference between the
                                // two.
                                var reportNumber = _dbManagerReoprt.GetReportNumber(reportId);
                                _driver.PrintTextOnPrinter("# # # # # # # # # # # # # # # # #");
                                // The report number is formatted with a group separator ("#,0"),
                                // unlike the other two reports, which print it plainly.
                                _driver.PrintTextOnPrinter("ОТЧЕТ ПО СЕКЦИЯМ №" + reportNumber.ToString("#,0"));
                                _driver.PrintTextOnPrinter("# # # # # # # # # # # # # # # # #");
                                _driver.PrintTextOnPrinter(" С " +
                                                    dates[0].ToString("dd-MM-yyyy HH:mm"));
                                _driver.PrintTextOnPrinter("По " +
                                                    dates[1].ToString("dd-MM-yyyy HH:mm"));
                                _driver.PrintTextOnPrinter("--------------------");
                                _driver.PrintTextOnPrinter("-----ПРОДАЖА--------");
                                // Department rows and separately stored return lines are fetched
                                // up front, because the return lines are merged into the
                                // department list before the refund section prints.
                                var departmentSalesList = _dbManagerReoprt.GetDepartmentSales(dates[0], dates[1]);
                                var returnDepartmentSalesList = _dbManagerReoprt.GetReturnDepartmentSales(dates[0], dates[1]);
                                foreach (var item in departmentSalesList)
                                {
                                    // Only rows with SalesRefund 0 count as sales. Their count is
                                    // printed with the money format, so it shows the same number
                                    // of decimals as the amounts.
                                    if (item.SalesRefund == 0)
                                    {
                                        _driver.PrintTextAndNumber(
                                            item.Department,
                                            item.SalesCount,
                                            _moneyFormatFiscal);
                                        _driver.PrintTextAndNumber(
                                            "      СУММА",
                                            item.SalesSum,
                                            _moneyFormatFiscal);
                                        if (item.SalesDisc != 0)
                                        {
                                            _driver.PrintTextAndNumber(
                                                "      СКИДКА",
                                                item.SalesDisc,
                                                _moneyFormatFiscal);
                                        }
                                        totalSum += item.SalesSum;
                                    }
                                }
                                _driver.PrintTextOnPrinter("--------------------");
                                _driver.PrintTextAndNumber(
                                    "ИТОГО ПРОДАЖ",
                                    totalSum,
                                    _moneyFormatFiscal);
                                _driver.PrintTextOnPrinter("--------------------");
                                _driver.PrintTextOnPrinter("-----ВОЗВРАТ--------");
                                // The separately fetched return lines are folded into department
                                // 1's refund row. When that row exists, their sums and counts are
                                // added to it in place.
                                var isDepartment1Exists = departmentSalesList.Exists(o => o.DepartmentId == 1 && o.SalesRefund == 1);
                                if (isDepartment1Exists)
                                {
                                    var dep1 = departmentSalesList.Find(o => o.DepartmentId == 1 && o.SalesRefund == 1);
                                    foreach (var item in returnDepartmentSalesList)
                                    {
                                        dep1.SalesSum += item.Sum;
                                        dep1.SalesCount += item.Count;
                                    }
                                }
                                else
                                {
                                    // Otherwise a new "Отдел 1" refund row is built and inserted
                                    // only when there is at least one return line. It goes at
                                    // index 1 when a department 0 refund row exists, and at index
                                    // 0 otherwise.
                                    var indexInsert = departmentSalesList.Exists(o => o.DepartmentId == 0 && o.SalesRefund == 1) ? 1 : 0;
                                    var isExistsItemInReturn = false;
                                    var returnDep1 = new DepartmentSale
                                    {
                                        DepartmentId = 1,
                                        Department = "Отдел 1",
                                        SalesCount = decimal.Zero,
                                        SalesDisc = decimal.Zero,
                                        SalesRefund = 1,
                                        SalesSum = decimal.Zero
                                    };
                                    foreach (var item in returnDepartmentSalesList)
                                    {
                                        isExistsItemInReturn = true;
                                        returnDep1.SalesSum += item.Sum;
                                        returnDep1.SalesCount += item.Count;
                                    }
                                    if (isExistsItemInReturn)
                                        departmentSalesList.Insert(indexInsert, returnDep1);
                                }

                                // The refund rows, including a merged or inserted department 1
                                // row, are printed and summed into totalRefund.
                                foreach (var item in departmentSalesList)
                                {
                                    if (item.SalesRefund == 1)
                                    {
                                        _driver.PrintTextAndNumber(
                                            item.Department,
                                            item.SalesCount,
                                            _moneyFormatFiscal);
                                        _driver.PrintTextAndNumber(
                                            "      СУММА",
                                            item.SalesSum,
                                            _moneyFormatFiscal);
                                        if (item.SalesDisc != 0)
                                        {
                                            _driver.PrintTextAndNumber(
                                                "      СКИДКА",
                                                item.SalesDisc,
                                                _moneyFormatFiscal);
                                        }
                                        totalRefund += item.SalesSum;
                                    }
                                }
                                _driver.PrintTextOnPrinter("--------------------");
                                _driver.PrintTextAndNumber(
                                    "ИТОГО ВОЗВРАТ",
                                    totalRefund,
                                    _moneyFormatFiscal);
                                _driver.PrintTextOnPrinter("--------------------");
                                // The closing figure is total sales minus total refunds: 900 in
                                // sales and 150 in refunds print 750.
                                _driver.PrintTextAndNumber(
                                    "ОБЩАЯ СУММА",
                                    totalSum - totalRefund,
                                    _moneyFormatFiscal);
                                _driver.PrintTextOnPrinter("--------------------");
                                _dbManagerReoprt.SetReportNumber(reportId, reportNumber + 1);
                                _driver.FinishNotFiscalReceipt(NfOptions.CashDrawerOptions.NotOpenCashDrawer);
                                break;
                            }
                        //служебная печать суммы по отделу
                        case 4:
                            // Case 4 reads its inputs from a Hashtable under the keys sum, type
                            // and department. A missing type or department entry makes its
                            // unboxing cast throw, and the outer handler reports that as
                            // FiscalPrinterException.
                            var sum = (Money)((Hashtable)parameters)["sum"];
                            var type = (PaymentType)((Hashtable)parameters)["type"];
                            var department = (int)((Hashtable)parameters)["department"];
                            // The department sum is printed through the refund path. BeginReceipt
                            // with CheckRefund prints the centred refund title, and EndReceipt
                            // below prints the sum and the payment lines and then finishes the
                            // non-fiscal document with the drawer opened.
                            BeginReceipt(ReceiptType.CheckRefund, 0, 0, string.Empty, string.Empty);
                            var departmentStr = "Отдел " + department;
                            // The line is padded so the sum ends just before the currency name.
                            // With a 32-character line, "Отдел 3" (7 characters) and "12.50" (5),
                            // the padding is 32 − (7 + 4 + 5) = 16 spaces, followed by a space,
                            // the sum and the currency name.
                            var countSpacesPrintSum = _driver.MaxWidthPrintingLine - (departmentStr.Length + 4 + sum.ToString(_moneyFormat).Length);
                            var sumStr = string.Format(
                                "{0}{1} {2}{3}",
                                departmentStr,
                                new string(' ', countSpacesPrintSum),
                                sum.ToString(_moneyFormat),
                                _currencyName);
                            _driver.PrintTextOnPrinter(sumStr);
                            var paymentPrintSum = new PrinterPayment();
                            paymentPrintSum.SetSum(sum, type, decimal.Zero, -1);
                            // EndReceipt receives the sum as receiptSum as well, so its sum line
                            // matches the line printed just above.
                            EndReceipt(sum, paymentPrintSum);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Открыть тразакцию
        /// </summary>
        /// <param name="type">Тип транзакции</param>
        /// <param name="cashNum">Номер кассира</param>
        /// <param name="systemRecNum">Системный номер чека</param>
        /// <param name="comment">Комментарий</param>
        /// <param name="recNum">Фискальный номер чека</param>
        public void BeginReceipt(ReceiptType type,
           int cashNum,
           int systemRecNum,
           string comment,
           string recNum)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                // Only one document may be open at a time. _checkOpened is set at the end, after
                // the printer has accepted the start, so a failure leaves the flag clear and the
                // call can be retried.
                if (_checkOpened)
                    throw new FiscalPrinterException(CultureString.DocumentAlreadyOpen);
                Log.Write(string.Format(
                    "Открытие чека: комментарий: {0} тип: {1} номер кассы: {2}, сист.номер чека: {3} фиск.номер: {4}",
                    comment,
                    _checkType,
                    cashNum,
                    systemRecNum,
                    recNum), Log.MessageType.Information, this);
                try
                {
                    // This reset empties _textDoc, so client info and comments for this receipt
                    // must be queued after BeginReceipt, not before it.
                    ResetNotConnection();
                    // Only sales open a fiscal receipt on the printer. Refund and service
                    // documents are plain text and begin with the refund title centred on the
                    // line: a 7-character title on a 32-character line gets (32 − 7) / 2 = 12
                    // leading spaces. Other types send nothing here.
                    switch (type)
                    {
                        case ReceiptType.CheckSale:
                            _driver.BeginFiscalReceipt(FsOptions.BeginFiscalReceiptOptions.Registration);
                            break;
                        case ReceiptType.CheckRefund:
                        case ReceiptType.CheckServiceIn:
                            _driver.PrintTextOnPrinter(
                                new string(' ', (_driver.MaxWidthPrintingLine - CultureString.Refund.Length)/ 2) + CultureString.Refund);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
                _checkOpened = true;
                // _checkType keeps this value after the receipt ends. EndReceipt,
                // PrintReceiptItem, PrintBarcode and ResetNotConnection read it later, so they
                // follow the type of the last BeginReceipt.
                _checkType = type;
            }
        }

        /// <summary>
        /// Начать печать текстового документа
        /// </summary>
        public void BeginTextDoc()
        {
            // Only checks state and clears leftovers. It neither sets _checkOpened nor changes
            // _checkType, so a text document started this way is closed with EndReceipt(), not
            // with the payment overload.
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                if (_checkOpened)
                    throw new FiscalPrinterException(CultureString.DocumentAlreadyOpen);
                ResetNotConnection();
            }
        }

        /// <summary>
        /// Закрыть транзакцию
        /// </summary>
        /// <param name="receiptSum">Сумма чека</param>
        /// <param name="payment">Тип оплаты</param>
        public void EndReceipt(Money receiptSum, PrinterPayment payment)
        {
            lock (_sync)
            {
                // Closes the current document in three steps: prints the lines queued in _textDoc,
                // closes according to _checkType, then clears the queue and _checkOpened. It does
                // not check _checkOpened itself.
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                try
                {
                    Log.Write("Закрытие чека", Log.MessageType.Information, this);
                    byte countCharInLine = _driver.MaxWidthPrintingLine;
                    // A dashed separator of full line width is printed before the queued lines,
                    // but only when there are any.
                    if (_textDoc.Count > 0)
                    {
                        _driver.PrintTextOnPrinter(new string('-', countCharInLine));
                    }
                    foreach (var s in _textDoc)
                    {
                        //выявление объявлений о том что данная строка должна печататься жирным - доступно через тэг {bold}
                        bool isBoldText = s.Contains("{bold}");
                        // A {bold} tag may appear anywhere in a queued line. It is removed and
                        // then, when present, put back at the start of every printed piece, so
                        // each wrapped piece stays bold. Trailing spaces are trimmed before the
                        // line is measured.
                        var str = s.Replace("{bold}", string.Empty).
                            TrimEnd();
                        int index = 0;
                        // Long lines are cut into full-width pieces, with the rest printed last.
                        // With width 32, a 70-character line gives (70 − 1) / 32 = 2 full pieces
                        // and a 6-character tail. Exactly 64 characters gives 1 full piece and a
                        // 32-character tail, so no empty piece is printed.
                        while (index < (str.Length > 0 ? str.Length - 1 : 0) / countCharInLine)
                        {
                            _driver.PrintTextOnPrinter((isBoldText ? "{bold}" : string.Empty) + str.Substring(index * countCharInLine,
                                           (int)countCharInLine));
                            index++;
                        }
                        // The tail is always printed, so an empty queued line still produces one
                        // blank printed line.
                        _driver.PrintTextOnPrinter((isBoldText ? "{bold}" : string.Empty) + str.Substring(index * countCharInLine));
                    }
                    // A sale closes fiscally through PaymentCheck. Refund and service documents
                    // are finished as text with sum and payment lines. A non-fiscal check closes
                    // through EndReceipt(). Any other type sends no close command, but local state
                    // is still cleared below.
                    switch (_checkType)
                    {
                        case ReceiptType.CheckSale:
                            PaymentCheck(payment);
                            break;
                        case ReceiptType.CheckRefund:
                        case ReceiptType.CheckServiceIn:
                            try
                            {
                                _driver.PrintTextOnPrinter(new string('-', countCharInLine));
                                decimal amount = MoneyHelp.GetAmmount(receiptSum);
                                // Sum and payment lines are laid out as label, padding, amount and
                                // currency name. With width 32, a 6-character label and "25.00",
                                // the padding is 32 − 6 − 5 − 3 = 18 spaces; each payment line
                                // below uses the same layout.
                                _driver.PrintTextOnPrinter(string.Format(
                                    "{0}{1}{2}{3}",
                                    CultureString.Sum,
                                    new string(
                                        ' ',
                                        countCharInLine - CultureString.Sum.Length -
                                        amount.ToString(_moneyFormat).Length - 3),
                                    amount.ToString(_moneyFormat),
                                    _currencyName));
                                // Cash in a refund or service document is recorded as a cash
                                // take-out under the cash payment name (TakeOut2), not printed as
                                // a text line.
                                if (MoneyHelp.GetAmmount(payment.GetSum(PaymentType.CashPayment)) > 0)
                                {
                                    _driver.PaidInOutMoney(
                                        _namePayments[PaymentType.CashPayment],
                                        MoneyHelp.GetAmmount(payment.GetSum(PaymentType.CashPayment)),
                                        NoOptions.InOutOptions.TakeOut2);
                                }
                                if (MoneyHelp.GetAmmount(payment.GetSum(PaymentType.Additional1)) > 0)
                                {
                                    amount = MoneyHelp.GetAmmount(payment.GetSum(PaymentType.Additional1));
                                    _driver.PrintTextOnPrinter(string.Format(
                                        "{0}{1}{2}{3}",
                                        _namePayments[PaymentType.Additional1],
                                        new string(
                                            ' ',
                                            countCharInLine - _namePayments[PaymentType.Additional1].Length -
                                            amount.ToString(_moneyFormat).Length - 3),
                                        amount.ToString(_moneyFormat),
                                        _currencyName));
                                    // Unless the driver reports version "18", each printed
                                    // non-cash payment also adds 1 to extra counter 1 and its
                                    // amount to extra counter 2, so those counters collect the
                                    // number and total of these payments.
                                    if (_driver.Vers != "18")
                                    {
                                        _driver.AddAmountCounter(1, CtOptions.CounterOptions.ExtraCounter1);
                                        _driver.AddAmountCounter(MoneyHelp.GetAmmount(payment.GetSum(PaymentType.Additional1)), CtOptions.CounterOptions.ExtraCounter2);
                                    }
                                }
                                if (MoneyHelp.GetAmmount(payment.GetSum(PaymentType.ConsumedCard)) > 0)
                                {
                                    amount = MoneyHelp.GetAmmount(payment.GetSum(PaymentType.ConsumedCard));
                                    _driver.PrintTextOnPrinter(string.Format(
                                        "{0}{1}{2}{3}",
                                        _namePayments[PaymentType.ConsumedCard],
                                        new string(
                                            ' ',
                                            countCharInLine - _namePayments[PaymentType.ConsumedCard].Length -
                                            amount.ToString(_moneyFormat).Length - 3),
                                        amount.ToString(_moneyFormat),
                                        _currencyName));
                                    if (_driver.Vers != "18")
                                    {
                                        _driver.AddAmountCounter(1, CtOptions.CounterOptions.ExtraCounter1);
                                        _driver.AddAmountCounter(MoneyHelp.GetAmmount(payment.GetSum(PaymentType.ConsumedCard)), CtOptions.CounterOptions.ExtraCounter2);
                                    }
                                }
                                if (MoneyHelp.GetAmmount(payment.GetSum(PaymentType.BankCard)) > 0)
                                {
                                    amount = MoneyHelp.GetAmmount(payment.GetSum(PaymentType.BankCard));
                                    _driver.PrintTextOnPrinter(string.Format(
                                        "{0}{1}{2}{3}",
                                        _namePayments[PaymentType.BankCard],
                                        new string(
                                            ' ',
                                            countCharInLine - _namePayments[PaymentType.BankCard].Length -
                                            amount.ToString(_moneyFormat).Length - 3),
                                        amount.ToString(_moneyFormat),
                                        _currencyName));
                                    if (_driver.Vers != "18")
                                    {
                                        _driver.AddAmountCounter(1, CtOptions.CounterOptions.ExtraCounter1);
                                        _driver.AddAmountCounter(MoneyHelp.GetAmmount(payment.GetSum(PaymentType.BankCard)), CtOptions.CounterOptions.ExtraCounter2);
                                    }
                                }
                                if (MoneyHelp.GetAmmount(payment.GetSum(PaymentType.GiftCard)) > 0)
                                {
                                    amount = MoneyHelp.GetAmmount(payment.GetSum(PaymentType.GiftCard));
                                    _driver.PrintTextOnPrinter(string.Format(
                                        "{0}{1}{2}{3}",
                                        _namePayments[PaymentType.GiftCard],
                                        new string(
                                            ' ',
                                            countCharInLine - _namePayments[PaymentType.GiftCard].Length -
                                            amount.ToString(_moneyFormat).Length - 3),
                                        amount.ToString(_moneyFormat),
                                        _currencyName));
                                    if (_driver.Vers != "18")
                                    {
                                        _driver.AddAmountCounter(1, CtOptions.CounterOptions.ExtraCounter1);
                                        _driver.AddAmountCounter(MoneyHelp.GetAmmount(payment.GetSum(PaymentType.GiftCard)), CtOptions.CounterOptions.ExtraCounter2);
                                    }
                                }
                                if (MoneyHelp.GetAmmount(payment.GetSum(PaymentType.Additional2)) > 0)
                                {
                                    amount = MoneyHelp.GetAmmount(payment.GetSum(PaymentType.Additional2));
                                    _driver.PrintTextOnPrinter(string.Format(
                                        "{0}{1}{2}{3}",
                                        _namePayments[PaymentType.Additional2],
                                        new string(
                                            ' ',
                                            countCharInLine - _namePayments[PaymentType.Additional2].Length -
                                            amount.ToString(_moneyFormat).Length - 3),
                                        amount.ToString(_moneyFormat),
                                        _currencyName));
                                    if (_driver.Vers != "18")
                                    {
                                        _driver.AddAmountCounter(1, CtOptions.CounterOptions.ExtraCounter1);
                                        _driver.AddAmountCounter(MoneyHelp.GetAmmount(payment.GetSum(PaymentType.Additional2)), CtOptions.CounterOptions.ExtraCounter2);
                                    }
                                }
                                // The document is finished with the cash drawer opened, unlike the
                                // reports, which finish without opening it.
                                _driver.FinishNotFiscalReceipt(NfOptions.CashDrawerOptions.OpenCashDrawer);
                            }
                            catch (Exception ex)
                            {
                                Log.Write(ex, this);
                                throw new FiscalPrinterException(ex.Message, ex);
                            }
                            break;
                        case ReceiptType.CheckNotFiscal:
                            // A non-fiscal check ignores receiptSum and payment and closes through
                            // EndReceipt(), which also prints any pending barcode.
                            EndReceipt();
                            break;
                    }
                    // Local state is cleared only after a successful close. On a failure
                    // _checkOpened stays set, so the caller can retry EndReceipt or call
                    // CancelReceipt.
                    _textDoc.Clear();
                    _checkOpened = false;
                }
                catch (LostConnectException)
                {
                    // LostConnectException from PaymentCheck and an already-wrapped
                    // FiscalPrinterException pass through unchanged, so callers can tell a lost
                    // link apart from other errors. Everything else is logged and wrapped.
                    throw;
                }
                catch (FiscalPrinterException)
                {
                    throw;
                }
                catch (Exception ex)
                { 
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Закрыть не фискальный чек
        /// </summary>
        public void EndReceipt()
        {
            lock (_sync)
            {
                EndReceipt(true); // отрезать ленту
            }
        }

        /// <summary>
        /// Закрыть не фискальный чек
        /// </summary>
        /// <param name="printToControlType">Сэмулировать кол-во прогонов ленты в случае печати на контролке</param>
        public void EndReceipt(bool printToControlType)
        {
            lock (_sync)
            {
                // Closes a non-fiscal document. Lines queued in _textDoc are discarded here, not
                // printed; only the pending barcode and the printer's own document are handled.
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Закрытие нефискального чека", Log.MessageType.Information, this);
                try
                {
                    // A barcode stored by PrintBarcode or PrintTemplate is printed after a blank
                    // line, then cleared below.
                    if (!string.IsNullOrEmpty(_barcode))
                    {

                        PrintTextLine(" ");
                        _driver.BarcodeCode128Print(_barcode);
                    }
                    // The document is finished only if some status byte equals 2, and at most
                    // once, without opening the drawer.
                    foreach (byte b in _driver.GetStatusByte())
                    {
                        if (b == 2)
                        {
                            _driver.FinishNotFiscalReceipt(NfOptions.CashDrawerOptions.NotOpenCashDrawer);
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
                // The barcode, the open flag and the queue are reset only after success; on a
                // failure they keep their values for a retry.
                _barcode = "";
                _checkOpened = false;
                _textDoc.Clear();
            }
        }

        /// <summary>
        /// Отменить чек
        /// </summary>
        public void CancelReceipt()
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Отмена чека", Log.MessageType.Information, this);
                try
                {
                    // The cancel command is sent even when no receipt is open locally.
                    _driver.CancelReceipt();
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
                // Queued lines and the open flag are cleared only after the printer accepted the
                // cancel. A pending _barcode is not cleared here and would print at the next
                // EndReceipt().
                _textDoc.Clear();
                _checkOpened = false;
            }
        }

        /// <summary>
        /// Печать шаблона
        /// </summary>
        /// <param name="template">Шаблон</param>
        public void PrintTemplate(ITemplatePrintInfo template)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Печать шаблона", Log.MessageType.Information, this);
                try
                {
                    // The template is set up for tape output at the printer's line width, with
                    // every font ratio at 1, before it builds its pages.
                    template.IsTape = true;
                    template.PrinterType = QuaneRen.Globals.TemplatePrintInfo.PrinterType.Check;
                    // The page width comes from Features, which throws when the printer is not
                    // open.
                    template.PageSize = new Size(Features.TextDocLineLength, 0);
                    template.FontRatio = new FontRatio
                    {
                        MediumFontRatio =
                        {
                            RatioH = decimal.One,
                            RatioW = decimal.One
                        },
                        LargeFontRatio =
                        {
                            RatioH = decimal.One,
                            RatioW = decimal.One
                        }
                    };
                    // BeginTextDoc refuses to run while a receipt is open; otherwise it clears any
                    // leftover document on the printer before the template prints.
                    BeginTextDoc();
                    template.CreatePages();
                    // String items print immediately, in page order, through PrintTextLine, so
                    // inline {bc} barcodes and '\x1A' separators are honoured.
                    foreach (ITemplatePrintInfoPage item in template.Pages)
                    {
                        foreach (ITemplatePrintInfoPageItem page in item.PageItems)
                        {
                            if (page.PageItemType == PageItemType.String)
                            {
                                PrintTextLine(page.StringItem);
                            }
                            else if (page.PageItemType == PageItemType.BarCode)
                            {
                                // Each barcode item overwrites _barcode, so only the last one is
                                // kept, and EndReceipt() prints it once at the end.
                                _barcode = page.StringItem;
                            }
                        }
                    }
                    // Only TemplateException is converted, to DeviceException. Printer errors from
                    // the calls above already arrive as FiscalPrinterException and pass through
                    // unchanged.
                    EndReceipt();
                }
                catch (TemplateException ex)
                {
                    Log.Write(ex, this);
                    throw new DeviceException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Печать позиции чека
        /// </summary>
        /// <param name="artCode">Код артикула</param>
        /// <param name="artName">Название артикула</param>
        /// <param name="unitPrice">Цена артикула</param>
        /// <param name="count">Количество артикула</param>
        /// <param name="unitName">Единица измерения артикула</param>
        /// <param name="cost">Стоимость позиции</param>
        /// <param name="offerName">Название спец. предложения</param>
        /// <param name="discount">Сумма спец. предложения</param>
        /// <param name="recDiscount">Скидка на чек</param>
        /// <param name="taxGrp">Тип налога</param>
        /// <param name="artNum">Номер позиции</param>
        /// <param name="cancelled">Отменена ли позиция</param>
        /// <param name="barCode">ШК</param>
        /// <param name="packName">Имя пачки</param>
        /// <param name="isService">Услуга</param>
        public void PrintReceiptItem(int artCode,
                                     string artName,
                                     Money unitPrice,
                                     Quantity count,
                                     string unitName,
                                     Money cost,
                                     string offerName,
                                     Money discount,
                                     Money recDiscount,
                                     TaxGrp taxGrp,
                                     int artNum,
                                     bool cancelled,
                                     string barCode,
                                     string packName,
                                     bool isService = false)
        {
            lock (_sync)
            {
                // Adds one line to the open receipt. A sale registers the line fiscally with its
                // tax group and discount; a refund or service document formats it as text with the
                // cost right-aligned. Other receipt types print only the optional prefix lines.
                Log.Write(string.Format(
                    "Печать позиции чека: код товара: {0} имя: {1} цена: {2} количество: {3} ед.измерения: {4} стоимость: {5} спец.предложение: {6} скидка:\t{7} скидка на чек: {8} налог: {9} номер артикула: {10} отменено: {11}",
                    artCode,
                    artName,
                    unitPrice,
                    count,
                    unitName,
                    cost,
                    offerName,
                    discount,
                    recDiscount,
                    taxGrp,
                    artNum,
                    cancelled), Log.MessageType.Information, this);
                var name = artName;
                // With both pack-name options on, the pack name is printed as the item name and
                // the article name moves to its own line. The original name is kept in `name`
                // so that it can be moved into packName.
                if (_printPackNameNewLine && _printPackNameAfterArtName && !string.IsNullOrEmpty(packName))
                {
                    artName = packName;
                    packName = name;
                }
                // The optional prefix lines (article code, barcode, then pack name) each go
                // through PrintTextLine on their own line before the item itself.
                if (_printArtCode)
                    PrintTextLine(artCode.ToString("0"));
                if (_printGoodBarCode)
                    PrintTextLine(barCode);
                if (_printPackNameNewLine && !string.IsNullOrEmpty(packName))
                    PrintTextLine(packName);
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                // Items need an open receipt; without one this throws after any prefix lines have
                // already been printed.
                if (!_checkOpened)
                    throw new FiscalPrinterException(CultureString.DocumentNotOpen);
                // costItemWithDiscount is the discount to apply to this line. It is the item
                // discount plus the receipt discount when per-position discounts are on and that
                // discount is positive, so 1.00 and 0.50 give 1.50. PrintRecDiscount does nothing
                // in that mode, so the receipt discount is not applied twice.
                Money costItemWithDiscount = discount;
                if (_printDiscountEachPosition && recDiscount.DecimalAmount > 0)
                {
                    costItemWithDiscount += recDiscount;
                }
                // An empty offer name gets the default label, so the discount line always carries
                // a name.
                if (string.IsNullOrEmpty(offerName))
                    offerName = "Скидка";
                switch (_checkType)
                {
                    case ReceiptType.CheckSale:
                        // Tax groups 1 to 4 map one-to-one; any other value keeps the Tax1
                        // default.
                        FoOptions.TaxOptions taxOptions = FoOptions.TaxOptions.Tax1;
                        switch (taxGrp)
                        {
                            case TaxGrp.Tax1:
                                taxOptions = FoOptions.TaxOptions.Tax1;
                                break;
                            case TaxGrp.Tax2:
                                taxOptions = FoOptions.TaxOptions.Tax2;
                                break;
                            case TaxGrp.Tax3:
                                taxOptions = FoOptions.TaxOptions.Tax3;
                                break;
                            case TaxGrp.Tax4:
                                taxOptions = FoOptions.TaxOptions.Tax4;
                                break;
                        }
                        // Discrete and weight quantities pass their Amount unchanged. Every other
                        // quantity type is multiplied by MaxRecItemCount (1000), so an Amount of 2
                        // is sent as 2000.
                        var intCount = count.Type == Quantity.QuantityTypes.Discrete ||
                       count.Type == Quantity.QuantityTypes.Wieght
                           ? count.Amount
                           : count.Amount * MaxRecItemCount;
                        try
                        {
                            // The item is registered with its name, quantity and unit price; the
                            // line cost itself is not sent.
                            _driver.Registration(artName, intCount,
                                                MoneyHelp.GetAmmount(unitPrice),
                                                FoOptions.FiscalReceiptOptions.Registration,
                                                taxOptions, FoOptions.ExtraCounterOptions.NullExtraCounter);
                            // A discount is sent only when it is non-zero, and it applies to the
                            // last registered item.
                            if (MoneyHelp.GetAmmount(costItemWithDiscount) != 0)
                            {
                                _driver.Discount(MoneyHelp.GetAmmount(costItemWithDiscount), offerName,
                                            DiOptions.DiscountOptions.Discount,
                                            DiOptions.ReceiptPositionOptions.FromLastItem);
                                if (_printTotalCostItemFromDiscount)
                                {
                                    // The optional total line shows cost minus discount,
                                    // right-aligned. With width 32, a 10-character label, "9.50"
                                    // and a 3-character currency name, the padding is 32 − 4 − 3 −
                                    // 10 − 1 = 14 spaces. The label is measured without its {bold}
                                    // marker. _strTotalCostItemFromDiscount is set by Init only
                                    // when this option is on.
                                    string costItemWithDiscountStr = MoneyHelp.GetAmmount(cost - costItemWithDiscount).
                                        ToString(_moneyFormat);
                                    int countSpacesPrintSumWithDiscountPosition = _driver.MaxWidthPrintingLine -
                                        costItemWithDiscountStr.Length - _currencyName.Length -
                                        _strTotalCostItemFromDiscount.Replace("{bold}", string.Empty).
                                        Length - 1;
                                    _driver.PrintTextOnPrinter(
                                    string.Format(
                                        "{0}{1}{2} {3}",
                                        _strTotalCostItemFromDiscount,
                                        new string(' ', countSpacesPrintSumWithDiscountPosition),
                                        costItemWithDiscountStr,
                                        _currencyName));
                                }
                            }
                            // A cancelled item is still registered first, then reversed by a Void
                            // registration with the same name, quantity, price and tax, printed
                            // after an "Отмена" text line.
                            if (cancelled)
                            {
                                PrintTextLine("Отмена");
                                _driver.Registration(artName, intCount,
                                                MoneyHelp.GetAmmount(unitPrice),
                                                FoOptions.FiscalReceiptOptions.Void,
                                                taxOptions, FoOptions.ExtraCounterOptions.NullExtraCounter);
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Write(ex, this);
                            try
                            {
                                // After any registration error, ResetPrivate rebuilds the link,
                                // and its own failure is ignored. When it completes, its reset
                                // cancels the open receipt and clears _checkOpened, so the receipt
                                // must be started again. The finally block always throws the
                                // original registration error.
                                ResetPrivate();
                            }
                            catch (Exception)
                            {
                            }
                            finally
                            {
                                throw new FiscalPrinterException(ex.Message, ex);
                            }
                        }
                        break;

                    case ReceiptType.CheckRefund:
                    case ReceiptType.CheckServiceIn:
                        // For refund text the quantity string is built as follows: discrete and
                        // weight amounts are divided by 1000 and shown with three decimals (1500
                        // becomes "1.500"); other types appear as whole numbers, or as nothing
                        // when the amount is exactly 1.
                        string countNotFiscalCheck = count.Type == Quantity.QuantityTypes.Discrete ||
                       count.Type == Quantity.QuantityTypes.Wieght
                                              ? string.Format("{0:0.000}",
                                                              count.Amount / (decimal)1000)
                                              : count.Amount == 1
                                                ? string.Empty
                                                : string.Format("{0:0}",
                                                               count.Amount);
                        string textPrint;
                        // With a quantity, the text becomes the name, a space and "quantity x
                        // price", such as "Milk 2x1.20".
                        if (countNotFiscalCheck != string.Empty)
                        {
                            if (_driver.PrintFullGoodName)
                            {
                                countNotFiscalCheck = countNotFiscalCheck + "x" + MoneyHelp.GetAmmount(unitPrice).ToString(_moneyFormat);
                                textPrint = artName + " " + countNotFiscalCheck;
                            }
                            else
                            {
                                countNotFiscalCheck = countNotFiscalCheck + "x" + MoneyHelp.GetAmmount(unitPrice).ToString(_moneyFormat);
                                // In short-name mode the name is first cut to the width minus the
                                // quantity text minus the cost text. With width 32, "2x1.20" (6
                                // characters) and "2.40" (4) leave 22 characters for the name.
                                int truncateCountChar = _driver.MaxWidthPrintingLine - countNotFiscalCheck.Length -
                                                        MoneyHelp.GetAmmount(cost).ToString(_moneyFormat).Length;
                                textPrint = (artName.Length > truncateCountChar
                                                 ? artName.Substring(0, truncateCountChar)
                                                 : artName) + " " + countNotFiscalCheck;
                            }
                        }
                        else
                        {
                            // A single piece prints only the name, leaving the rest of the line
                            // for the cost.
                            textPrint = artName;
                        }
                        try
                        {
                            decimal costMoney = MoneyHelp.GetAmmount(cost);
                            if (_driver.PrintFullGoodName)
                            {
                                // Full-name mode pads so the cost block lands at the end of the
                                // last printed row. With width 32, a 40-character text and
                                // "10.00", (40 + 4 + 5) % 32 = 17, giving 15 spaces; with a
                                // 3-character currency name the result is 64 characters, exactly
                                // two rows.
                                int countSpacesPrint = _driver.MaxWidthPrintingLine -
                                            ((textPrint.Length + 4 + costMoney.ToString(_moneyFormat).Length) % _driver.MaxWidthPrintingLine);
                                textPrint = string.Format(
                                    "{0}{1} {2}{3}",
                                    textPrint,
                                    new string(' ', countSpacesPrint),
                                    costMoney.ToString(_moneyFormat),
                                    _currencyName);
                                // A composed line longer than the width is printed in width-sized
                                // slices, and the last slice may be shorter.
                                if (textPrint.Length > _driver.MaxWidthPrintingLine)
                                {
                                    do
                                    {
                                        int lenPrintStr = textPrint.Length > _driver.MaxWidthPrintingLine
                                                      ? _driver.MaxWidthPrintingLine : textPrint.Length;
                                        _driver.PrintTextOnPrinter(textPrint.Substring(0, lenPrintStr));
                                        textPrint = textPrint.Substring(lenPrintStr);
                                    }
                                    while (textPrint.Length > 0);
                                }
                                else
                                {
                                    _driver.PrintTextOnPrinter((textPrint));
                                }
                            }
                            else
                            {
                                // Short-name mode keeps everything on one line. When the text, 4
                                // reserved characters and the cost overflow the width, the text is
                                // cut by the overflow; otherwise it is padded. With width 32, a
                                // 20-character text and "5.00" give 32 − 20 − 4 − 4 = 4 spaces,
                                // and a 3-character currency name fills the line exactly.
                                if (_driver.MaxWidthPrintingLine < textPrint.Length + 4 + costMoney.ToString(_moneyFormat).Length)
                                {
                                    // Overflow example: width 32, a 30-character text and "12.00"
                                    // give 30 + 4 + 5 − 32 = 7, so the text is cut to 23
                                    // characters and the line is 23 + 1 + 5 + 3 = 32.
                                    int diffCountChar = textPrint.Length + 4 + costMoney.ToString(_moneyFormat).Length - _driver.MaxWidthPrintingLine;
                                    textPrint = textPrint.Substring(0, textPrint.Length - diffCountChar);
                                    textPrint = string.Format("{0} {1}{2}",
                                                              textPrint,
                                                              costMoney.ToString(_moneyFormat),
                                                              _currencyName);
                                }
                                else
                                {
                                    int countSpaces = _driver.MaxWidthPrintingLine - textPrint.Length - 4 -
                                                      costMoney.ToString(_moneyFormat).Length;
                                    textPrint = string.Format("{0}{1} {2}{3}",
                                                              textPrint,
                                                              new string(' ', countSpaces),
                                                              costMoney.ToString(_moneyFormat),
                                                              _currencyName);
                                }
                                _driver.PrintTextOnPrinter((textPrint));
                            }
                            // Refund and service text shows the discount as a negative amount on
                            // its own line. "Скидка " is 7 characters, so with width 32 and
                            // "-1.50" the padding is 32 − 10 − 5 = 17, and with a 3-character
                            // currency name the line is exactly 32 characters.
                            if (MoneyHelp.GetAmmount(costItemWithDiscount) != 0)
                            {
                                decimal costItemWithDiscountMoney = -MoneyHelp.GetAmmount(costItemWithDiscount);
                                _driver.PrintTextOnPrinter(
                                    string.Format("Скидка {0}{1}{2}",
                                                  new string(' ', _driver.MaxWidthPrintingLine - 10 - costItemWithDiscountMoney.ToString(_moneyFormat).Length),
                                                  costItemWithDiscountMoney.ToString(_moneyFormat),
                                                  _currencyName) );
                                if (_printTotalCostItemFromDiscount)
                                {
                                    // The total after discount uses the same right-aligned layout
                                    // as on the sale path and appears only when that option was
                                    // enabled in Init.
                                    string costItemWithDiscountStr = MoneyHelp.GetAmmount(cost - costItemWithDiscount).ToString(_moneyFormat);
                                    int countSpacesPrintSumWithDiscountPosition = _driver.MaxWidthPrintingLine -
                                        costItemWithDiscountStr.Length - _currencyName.Length -
                                        _strTotalCostItemFromDiscount.Replace("{bold}", string.Empty).
                                        Length - 1;
                                    _driver.PrintTextOnPrinter(
                                    string.Format(
                                        "{0}{1}{2} {3}",
                                        _strTotalCostItemFromDiscount,
                                        new string(' ', countSpacesPrintSumWithDiscountPosition),
                                        costItemWithDiscountStr,
                                        _currencyName));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.Write(ex, this);
                            throw new FiscalPrinterException(ex.Message, ex);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Печать текстовой строки
        /// </summary>
        /// <param name="line">Строка</param>
        public void PrintTextLine(string line)
        {
            string barcode;
            // An inline barcode written as {bc}code{bc} is taken out of the line:
            // "Total{bc}12345{bc} end" prints barcode 12345 and then the text "Total end". A
            // single tag, or an empty code between two tags, leaves the line unchanged and prints
            // no barcode.
            if (line.Contains("{bc}"))
            {
                barcode =
                    line.Contains("{bc}")
                        ? line.Substring(line.IndexOf("{bc}", StringComparison.Ordinal) + "{bc}".Length)
                        : string.Empty;
                barcode = barcode.Contains("{bc}")
                              ? barcode.Substring(0, barcode.IndexOf("{bc}", StringComparison.Ordinal))
                              : string.Empty;
                if (!string.IsNullOrEmpty(barcode))
                {
                    string str = line;

                    // Everything after the second tag is kept, so the text around the barcode is
                    // joined without the code. Any further {bc} pairs stay in the text as they
                    // are.
                    string textBeforeBarcode = str.Substring(0, str.IndexOf("{bc}", StringComparison.Ordinal));
                    str = str.Substring(str.IndexOf("{bc}", StringComparison.Ordinal) + "{bc}".Length);
                    str = str.Substring(str.IndexOf("{bc}", StringComparison.Ordinal) + "{bc}".Length);
                    line = textBeforeBarcode + str;
                    // The barcode goes through PrintBarcode, so in a non-fiscal document it is
                    // stored and printed at EndReceipt() instead of here.
                    PrintBarcode(barcode);
                }
            }

            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Печать текстовой строки : " + line, Log.MessageType.Information, this);
                try
                {
                    // A line containing the '\x1A' character is split on it and printed segment by
                    // segment. Segments that contain the two-byte sequence built from 27 and 0x69
                    // are not printed. For three such markers, the first two each close the
                    // current document through EndReceipt(), and the last is only skipped.
                    var arr = new List<string>(line.Split('\x1A'));
                    var escString = Encoding.Default.GetString(new byte [] { 27, 0x69 });
                    if (arr.Count > 1)
                    {
                        // escCount is the number of marker occurrences in the whole line, found
                        // from how much shorter the line gets when they are removed, divided by
                        // the marker length.
                        int escCount = (line.Length - line.Replace(escString.ToString(), "").Length)/escString.Length;
                        foreach (var s in arr)
                        {
                            if (s.Contains(escString))
                            {
                                if (escCount > 1)
                                {
                                    escCount--;
                                    EndReceipt();
                                }
                                continue;
                            }
                            _driver.PrintTextOnPrinter(s);
                            continue;
                        }
                    }
                    else
                    {
                        // A line without a '\x1A' separator goes to the printer unchanged, markers
                        // included.
                        _driver.PrintTextOnPrinter((line));
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Печать скидки на чек
        /// </summary>
        /// <param name="sum">Сумма скидки</param>
        /// <param name="discountName">Название скидки</param>
        public void PrintRecDiscount(Money sum, string discountName)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                if (!_checkOpened)
                    throw new FiscalPrinterException(CultureString.DocumentNotOpen);
                // Returns early when per-position discounts are on, because PrintReceiptItem has
                // already added the receipt discount to each item.
                if (_printDiscountEachPosition)
                    return;
                Log.Write("Получение информации о скидке : " + discountName, Log.MessageType.Information, this);
                if (string.IsNullOrEmpty(discountName))
                    discountName = "Скидка с чека";
                try
                {
                    // The discount applies to the whole receipt (FromReceipt), unlike the per-item
                    // discounts in PrintReceiptItem, which apply from the last item.
                    _driver.Discount(MoneyHelp.GetAmmount(sum), discountName, DiOptions.DiscountOptions.Discount,
                                    DiOptions.ReceiptPositionOptions.FromReceipt);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Печать информации о клиенте
        /// </summary>
        /// <param name="clientName">Имя клиента</param>
        public void PrintClientInfo(string clientName)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Печать информации о покупателе : " + clientName, Log.MessageType.Information, this);
                // The customer line is placed at the front of _textDoc, so EndReceipt prints it
                // before any bottom comments, whichever was called first. It is only queued, and
                // it is lost if ResetNotConnection runs before EndReceipt.
                var savedTextDoc = _textDoc.ToArray();
                _textDoc.Clear();
                _textDoc.Add((CultureString.Customer + clientName));
                _textDoc.AddRange(savedTextDoc);
            }
        }

        /// <summary>
        /// Печать информации в конце чека
        /// </summary>
        /// <param name="comments">Массив строк для печати</param>
        public void PrintBottomComment(string[] comments)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Печать коментариев в конце чека", Log.MessageType.Information, this);
                // Comments are appended in order and printed only by the EndReceipt(Money,
                // PrinterPayment) overload; EndReceipt() and CancelReceipt discard them.
                foreach (var commnt in comments)
                {
                    _textDoc.Add(commnt);
                }
            }
        }

        /// <summary>
        /// Печать штрихкода
        /// </summary>
        /// <param name="barcode">Штрихкод</param>
        public void PrintBarcode(string barcode)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Печать штрихкода : " + barcode, Log.MessageType.Information, this);
                // In a non-fiscal document the barcode is only stored, and a later call replaces
                // an earlier one; EndReceipt() prints it. The choice uses _checkType from the last
                // BeginReceipt.
                if (_checkType == ReceiptType.CheckNotFiscal)
                {
                    _barcode = barcode;
                    return;
                }
                try
                {
                    // Outside non-fiscal documents, a blank line is printed and the barcode
                    // follows at once as Code 128.
                    PrintTextLine(" ");
                    _driver.BarcodeCode128Print(barcode);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Перезагрузить принтер
        /// </summary>
        /// <param name="reconnect">Переподключиться</param>
        public void Reset(bool reconnect)
        {
            lock (_sync)
            {
                Log.Write("Перевод принтера в начальное состояние", Log.MessageType.Information, this);
                try
                {
                    // Refreshes the feature flags on the existing connection and runs
                    // ResetNotConnection to close any document on the printer. Errors are logged
                    // and not rethrown, including the not-open error and a failure on a driver
                    // that was never created.
                    _features.RefundCashless = true;
                    _features.SetPaymentTypes = true;
                    _features.ArtRegistration = false;
                    _features.OnlineMode = true;
                    _features.MaxRecItemCount = MaxRecItemCount;
                    _features.TextDocLineLength = _driver.MaxWidthPrintingLine;
                    _features.SeparateRecCounters = false;
                    _features.CashBoxControl = true;
                    _features.PrintNonFiscalDoc = true;
                    _features.PrintCheckCopy = true;
                    _features.PrintCommentsInCheck = true;
                    _features.PaymentSumControl = true;
                    _features.SetTaxes = true;
                    _features.DisplayLen = DisplayLen;
                    _features.PrintSavedSalesReport = false; // у данного принтера нет функций, позволяющих получить текст сохраненного отчета
                    _features.IsReadRecCopy = true;
                    ResetNotConnection();
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                }
            }
        }

        /// <summary>
        /// Перезагрузить принтер
        /// </summary>
        private void ResetPrivate()
        {
            lock (_sync)
            {
                Log.Write("Перевод принтера в начальное состояние", Log.MessageType.Information, this);
                try
                {
                    // Rebuilds the link from scratch. It disconnects the current driver, then
                    // creates and connects a new one with the saved _port, _speed, _printerType
                    // and full-name flag, reapplies the feature flags and closes any open
                    // document. If Disconnect throws, no new driver is created and the old one
                    // stays in _driver.
                    _driver.Disconnect();
                    _driver = new Sa97Manager { PrintFullGoodName = _printFullGoodName };
                    _driver.Init(_port.ToString(), _speed, Parity.None, 8, StopBits.One, _printerType);
                    _driver.Connect();
                    _features.RefundCashless = true;
                    _features.SetPaymentTypes = true;
                    _features.ArtRegistration = false;
                    _features.OnlineMode = true;
                    _features.MaxRecItemCount = MaxRecItemCount;
                    _features.TextDocLineLength = _driver.MaxWidthPrintingLine;
                    _features.SeparateRecCounters = false;
                    _features.CashBoxControl = true;
                    _features.PrintNonFiscalDoc = true;
                    _features.PrintCheckCopy = true;
                    _features.PrintCommentsInCheck = true;
                    _features.PaymentSumControl = true;
                    _features.SetTaxes = true;
                    _features.DisplayLen = DisplayLen;
                    _features.PrintSavedSalesReport = false; // у данного принтера нет функций, позволяющих получить текст сохраненного отчета
                    _features.IsReadRecCopy = true;
                    ResetNotConnection();
                }
                catch (Exception ex)
                {
                    // Failures are only logged, so callers such as the item-registration error
                    // path and the serial-number retry rely on their own error handling.
                    Log.Write(ex, this);
                }
            }
        }

        /// <summary>
        /// Перезагрузить принтер в начальное состояние без реконекта
        /// </summary>
        private void ResetNotConnection()
        {
            // Takes no lock itself and is called only from methods that already hold _sync. The
            // queue is emptied before the open check, so it is cleared even when the call then
            // throws the not-open error.
            _textDoc.Clear();
            if (!IsOpened)
                throw new FiscalPrinterException(CultureString.PrinterNotOpen);
            // Status bytes are scanned in order, and at most one close succeeds: a byte of 1
            // cancels the receipt and a byte of 2 finishes a non-fiscal document. When the last
            // receipt type was a service document, the first byte triggers the non-fiscal finish
            // whatever its value. A failing close is logged and the scan moves on.
            foreach (var status in _driver.GetStatusByte())
            {
                try
                {
                    if (status == 1 && _checkType != ReceiptType.CheckServiceIn)
                    {
                        _driver.CancelReceipt();
                        break;
                    }
                    if (status == 2 || _checkType == ReceiptType.CheckServiceIn)
                    {
                        _driver.FinishNotFiscalReceipt(NfOptions.CashDrawerOptions.NotOpenCashDrawer);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                }
            }
            // _checkOpened is cleared even when every close command failed.
            _checkOpened = false;
        }

        /// <summary>
        /// Инициализация принтера
        /// </summary>
        /// <param name="header">Строки для печати в заголовке</param>
        /// <param name="footer">Строки для печати в конце</param>
        /// <param name="firstHeader">Строки для печати в самом первом заголовке</param>
        /// <param name="endFooter">Строки для печати в самом последнем</param>
        /// <param name="recNumberForNoFiscalReceipt">Фискальный номер нефискального чека</param>
        /// <param name="recNumberForNoFiscalRefundReceipt">Фискальный номер нефискального чека возврата</param>
        /// <param name="options">Настройки печати</param>
        public void Init(string[] header,
                         string[] footer,
                         string[] firstHeader,
                         string[] endFooter,
                         string recNumberForNoFiscalReceipt,
                         string recNumberForNoFiscalRefundReceipt,
                         PrinterOptions options)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Инициализация принтера", Log.MessageType.Information, this);
                // Runs ResetNotConnection first, so any open document is closed and queued text is
                // dropped before the options are applied.
                ResetNotConnection();
                // Each flag is read from the PrinterOptions bit mask, and flags that are absent
                // are turned off, so Init replaces the previous settings instead of adding to
                // them.
                _printArtCode = (options & PrinterOptions.PrintArticleNum) != 0;
                _printDiscountEachPosition = (options & PrinterOptions.PrintDiscountEachPosition) != 0;
                _printGoodBarCode = (options & PrinterOptions.PrintGoodBarCode) != 0;
                _printFullGoodName = (options & PrinterOptions.PrintFullGoodName) != 0;
                _printPackNameNewLine = (options & PrinterOptions.PrintPackageNameForNewLine) != 0;
                _printPackNameAfterArtName = (options & PrinterOptions.PrintPackageNameAfterArticleName) != 0;
                _printTotalCostItemFromDiscount = ((options & PrinterOptions.PrintTotalCostItemFromDiscount) != 0);
                // The driver receives the full-name flag directly because PrintReceiptItem reads
                // it from _driver.PrintFullGoodName, not from the field; ResetPrivate copies the
                // field into each new driver.
                _driver.PrintFullGoodName = _printFullGoodName;
                // The label for the total after discount is read from the cash profile only when
                // that option is on. PrintReceiptItem uses it only in the same case.
                if (_printTotalCostItemFromDiscount)
                    _strTotalCostItemFromDiscount =
                        CashDeskDomainService.GetUniqueInstance().CurrentCashProfile.Parameters.GetStringParameter(
                            CashSPvg.CashSPvgSumText);
                try
                {
                    // Null arrays become one empty line, so every message slot below can be
                    // filled.
                    if (firstHeader == null) firstHeader = new[] { string.Empty };
                    if (footer == null) footer = new[] { string.Empty };
                    if (header == null) header = new[] { string.Empty };
                    if (endFooter == null) endFooter = new[] { string.Empty };
                    // Ten message slots are filled in a fixed layout: first header lines go to
                    // slots 1–3, header lines to 4–6, footer lines to 7–8 and end-footer lines to
                    // 9–10. Extra lines are ignored, and missing ones are written as empty strings
                    // that overwrite earlier programming. Every line is centred by
                    // FormatHeaderMessage.
                    _driver.SetPublicityMessage(firstHeader.Length > 0 ? FormatHeaderMessage(firstHeader[0]) : "",
                                                FiscalBlockParameters
                                                .PublicityMessageInReceipt1);
                    _driver.SetPublicityMessage(firstHeader.Length > 1 ? FormatHeaderMessage(firstHeader[1]) : "",
                                                FiscalBlockParameters
                                                .PublicityMessageInReceipt2);
                    _driver.SetPublicityMessage(firstHeader.Length > 2 ? FormatHeaderMessage(firstHeader[2]) : "",
                                                FiscalBlockParameters
                                                .PublicityMessageInReceipt3);
                    _driver.SetPublicityMessage(header.Length > 0 ? FormatHeaderMessage(header[0]) : "",
                                                FiscalBlockParameters
                                                .PublicityMessageInReceipt4);
                    _driver.SetPublicityMessage(header.Length > 1 ? FormatHeaderMessage(header[1]) : "",
                                                FiscalBlockParameters
                                                .PublicityMessageInReceipt5);
                    _driver.SetPublicityMessage(header.Length > 2 ? FormatHeaderMessage(header[2]) : "",
                                                FiscalBlockParameters
                                                .PublicityMessageInReceipt6);
                    _driver.SetPublicityMessage(footer.Length > 0 ? FormatHeaderMessage(footer[0]) : "",
                                                FiscalBlockParameters
                                                .PublicityMessageInReceipt7);
                    _driver.SetPublicityMessage(footer.Length > 1 ? FormatHeaderMessage(footer[1]) : "",
                                                FiscalBlockParameters
                                                .PublicityMessageInReceipt8);
                    _driver.SetPublicityMessage(endFooter.Length > 0 ? FormatHeaderMessage(endFooter[0]) : "",
                                                FiscalBlockParameters
                                                .PublicityMessageInReceipt9);
                    _driver.SetPublicityMessage(endFooter.Length > 1 ? FormatHeaderMessage(endFooter[1]) : "",
                                                FiscalBlockParameters
                                                .PublicityMessageInReceipt10);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Распечатать копию чека
        /// </summary>
        /// <param name="number">Номер чека/операции для печати</param>
        public void PrintRecCopy(int? number)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Печать копии чека", Log.MessageType.Information, this);
                try
                {
                    // When the driver reports version "18", nothing is printed and no error is
                    // raised.
                    if (_driver.Vers != "18")
                    {
                        // The copy is printed for the given number, or for LastRecNum when none is
                        // given; the first argument to PrintReceipt is always 0.
                        _driver.PrintReceipt(0, number.HasValue ? number.Value : long.Parse(LastRecNum));
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Считать содержимое чека
        /// </summary>
        /// <param name="number">Номер чека/операции для Печати</param>
        /// <returns>Содержимое чека</returns>
        public string ReadRecCopy(int? number)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Чтение содержимого чека " + (number.HasValue ? number.Value : long.Parse(LastRefRecNum)),
                          Log.MessageType.Information, this);
                try
                {
                    // Returns the journal text of a receipt from the current Z period
                    // (NextZRepNum), by number or LastRecNum. With driver version "18" it returns
                    // an empty string.
                    return _driver.Vers != "18"
                               ? _driver.GetJournalAnyReceipt(
                                   long.Parse(NextZRepNum),
                                   number.HasValue ? number.Value : long.Parse(LastRecNum))
                               : string.Empty;
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Печатать нулевой чек
        /// </summary>
        public void PrintNullRec()
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Печать нулевого чека", Log.MessageType.Information, this);
                try
                {
                    // Prints a zero receipt directly on the driver: it opens a fiscal receipt,
                    // prints the null-receipt text and then pays 0 in cash. It bypasses
                    // BeginReceipt, so _checkOpened and _checkType do not change.
                    _driver.BeginFiscalReceipt(FsOptions.BeginFiscalReceiptOptions.Registration);
                    _driver.PrintTextOnPrinter(CultureString.NullReceipt);
                    _driver.Payment("", 0, FfOptions.TypePaymentOptions.PayCash, FfOptions.ExtraCounterOptions.NullExtraCounter);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Открыть денежный ящик
        /// </summary>
        public void OpenDrawer()
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Открытие кассового ящика", Log.MessageType.Information, this);
                try
                {
                    // Drawer errors are logged but not rethrown, so a failed drawer open does not
                    // interrupt the caller; only a closed printer raises an exception.
                    _driver.OpenCashDrawer();
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                }
            }
        }

        /// <summary>
        /// Выполнить прогон чека
        /// </summary>
        public void Feed()
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Прогон чека на одну стоку", Log.MessageType.Information, this);
                try
                {
                    // Feeds the paper by printing a single space line.
                    _driver.PrintTextOnPrinter(" ");
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Служебное внесение наличных в денежный ящик
        /// </summary>
        /// <param name="sum">Сумма внесения</param>
        /// <param name="currencySum">Сумма в валюте для внесения</param>
        /// <param name="currencyId">Id валюты</param>
        public void CashIn(Money sum, decimal currencySum = 0, int currencyId = -1)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Служебное внесение : " + MoneyHelp.GetAmmount(sum), Log.MessageType.Information, this);
                try
                {
                    ResetNotConnection(); // закрыть незакрытый документ
                    // The amount from MoneyHelp.GetAmmount is sent with the PutIn1 option and the
                    // localized cash-in caption. The resets around it leave _checkOpened false
                    // afterwards.
                    _driver.PaidInOutMoney(CultureString.CashIn, MoneyHelp.GetAmmount(sum), NoOptions.InOutOptions.PutIn1);
                    ResetNotConnection(); // закрыть внесение-выплату
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Служебное вынесение наличных из денежного ящика
        /// </summary>
        /// <param name="sum">Сумма вынесения</param>
        /// <param name="currencySum">Сумма в валюте для вынесения</param>
        /// <param name="currencyId">Id валюты</param>
        public void CashOut(Money sum, decimal currencySum = 0, int currencyId = -1)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Служебное вынесение : " + MoneyHelp.GetAmmount(sum), Log.MessageType.Information, this);
                try
                {
                    ResetNotConnection(); // закрыть незакрытый документ
                    // Same steps as CashIn, with the TakeOut1 option and the cash-out caption.
                    // Cash in refund documents uses a different option, TakeOut2, in EndReceipt.
                    _driver.PaidInOutMoney(CultureString.CashOut, MoneyHelp.GetAmmount(sum), NoOptions.InOutOptions.TakeOut1);
                    ResetNotConnection(); // закрыть внесение-выплату
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Получить сумму наличных в денежном ящике
        /// </summary>
        /// <param name="currencyId">Id валюты</param>
        /// <returns>Сумма наличных в денежном ящике</returns>
        public decimal GetCashSum(int currencyId)
        {
            // Always throws, whatever currency is asked for; CashSum gives the single drawer
            // total.
            throw new FiscalPrinterException("Данная операция не поддерживается! Принтер не мультивалютный!"); 
        }

        /// <summary>
        /// Отобразить информацию об оплате
        /// </summary>
        /// <param name="recSum">Сумма для отображения на покупателя</param>
        /// <param name="recSumHint">Тект перед суммой для покупателя</param>
        /// <param name="changeSum">Сумма сдачи</param>
        /// <param name="changeSumHint">Тект перед суммой сдачи</param>
        public void ShowPaymentInfo(Money recSum, string recSumHint, Money changeSum, string changeSumHint)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Отображение информации об оплате чека на дисплее покупателя", Log.MessageType.Information, this);
                try
                {
                    // The receipt sum goes on the first display line and the change on the second,
                    // each as hint, colon, two spaces and the amount. Unlike ShowItemInfo, these
                    // lines are not cut to DisplayLen here.
                    _driver.ShowTextDisplay(recSumHint + ":  " + MoneyHelp.GetAmmount(recSum).ToString(_moneyFormat),
                                            changeSumHint + ":  " + MoneyHelp.GetAmmount(changeSum).ToString(_moneyFormat));
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Отобразить информацию о регистрации
        /// </summary>
        /// <param name="itemName">Название товара для покупателя</param>
        /// <param name="itemCount">Колоичество товара</param>
        /// <param name="itemCost">Цена товара</param>
        /// <param name="recSum">Стоимость позиции</param>
        public void ShowItemInfo(string itemName, Quantity itemCount, Money itemCost, Money recSum)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Отображение информации о товарной позициии на дисплее покупателя", Log.MessageType.Information, this);
                // The second line is built as quantity x price = sum, followed by the currency
                // caption. Discrete and weight amounts are divided by 1000 and shown with three
                // decimals, and other types appear as whole numbers, so 1500 at 2.00 gives
                // "1.500x2.00=3.00" and then the caption.
                var count = itemCount.Type == Quantity.QuantityTypes.Discrete ||
                        itemCount.Type == Quantity.QuantityTypes.Wieght
                            ? string.Format("{0:0.000}",
                                            (decimal)itemCount.Amount / MaxRecItemCount)
                            : string.Format("{0:0}",
                                            itemCount.Amount);
                var value = count + "x" + MoneyHelp.GetAmmount(itemCost).ToString(_moneyFormat) + "=" +
                            MoneyHelp.GetAmmount(recSum).ToString(_moneyFormat) +
                            CultureString.CurrencyName;
                // Both display lines are cut to 20 characters, so a long value loses its currency
                // caption first.
                if (value.Length > DisplayLen)
                {
                    value = value.Substring(0, DisplayLen);
                }
                if (itemName.Length > DisplayLen)
                {
                    itemName = itemName.Substring(0, DisplayLen);
                }
                try
                {
                    _driver.ShowTextDisplay(itemName, value);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Очистить дисплей
        /// </summary>
        public void ClearDisplay()
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Очистка дисплея покупателя", Log.MessageType.Information, this);
                try
                {
                    _driver.ShowTextDisplay(" ", " ");
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Отображение строки на дисплее покупателя
        /// </summary>
        /// <param name="line">Выводимая строка</param>
        /// <param name="displayLineType">Тип строки для вывода</param>
        public void ShowDisplayLine(string line, DisplayLineType displayLineType)
        {
            lock (_sync)
            {
                if (!IsOpened)
                    throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                Log.Write("Отображение строки на дисплее покупателя", Log.MessageType.Information, this);
                var firstLine = "";
                var secondLine = "";
                // In auto-scroll mode only the second line is used, cut to 20 characters, and the
                // first line is sent empty.
                if (displayLineType == DisplayLineType.OneLineAndAutoScroll)
                {
                    secondLine = line.Length > DisplayLen
                                     ? line.Substring(0, DisplayLen)
                                     : line;
                }
                else if (line.Length > DisplayLen)
                {
                    // Otherwise the text fills the first line and overflows into the second: a
                    // 30-character text shows characters 1–20 and 21–30, and anything beyond 40 is
                    // dropped.
                    firstLine = line.Substring(0, DisplayLen);
                    secondLine = line.Length > DisplayLen * 2
                                     ? line.Substring(DisplayLen, DisplayLen)
                                     : line.Substring(DisplayLen);
                }
                else
                {
                    firstLine = line;
                    secondLine = "";
                }
                try
                {
                    _driver.ShowTextDisplay(firstLine, secondLine);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    throw new FiscalPrinterException(ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Имя устройства
        /// </summary>
        public string DeviceName
        {
            // Both names are fixed strings; nothing is read from the printer.
            get
            {
                lock (_sync)
                {
                    return "SA-97-262FR";
                }
            }
        }

        /// <summary>
        /// Имя устройства пользователя
        /// </summary>
        public string DeviceFriendlyName
        {
            get
            {
                lock (_sync)
                {
                    return "SA-97-262FR";
                }
            }
        }

        /// <summary>
        /// Открыто ли устройство для работы
        /// </summary>
        public bool IsOpened
        {
            get
            {
                lock (_sync)
                {
                    try
                    {
                        // Returns false when no driver has been created yet, and otherwise the
                        // driver's own IsOpen answer. Errors from that check are wrapped, so every
                        // method that guards on IsOpened can throw FiscalPrinterException before
                        // doing any work.
                        return _driver != null && _driver.IsOpen();
                        
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Номер следующего чека
        /// </summary>
        public string NextRecNum
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение номера следующего чека", Log.MessageType.Information, this);
                    try
                    {
                        // The printer's receipt counter is taken as the next number, less one when
                        // a status byte of 1 or 2 is present. A counter of 120 with such a byte
                        // gives 119, and without one gives 120.
                        var recNumber = _driver.ReadReceiptNumber();
                        foreach (var status in _driver.GetStatusByte())
                        {
                            if (status == 1 || status == 2)
                            {
                                recNumber--;
                                break;
                            }
                        }
                        return recNumber.ToString("0");
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Номер следующего возвратного чека
        /// </summary>
        public string NextRefRecNum
        {
            get
            {
                lock (_sync)
                {
                    // Returns the same value as NextRecNum.
                    return NextRecNum;
                }
            }
        }

        /// <summary>
        /// Номер следующего Z-отчета
        /// </summary>
        public string NextZRepNum
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение номера следующего Z-отчета", Log.MessageType.Information, this);
                    try
                    {
                        // Read from the Zno field of ReadDataReceipt; LastZRepNum subtracts one
                        // from the same field.
                        var nextZRepNum = _driver.ReadDataReceipt().Zno;
                        return nextZRepNum.ToString("0");
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Номер последнего возвратного чека
        /// </summary>
        public string LastRefRecNum
        {
            get
            {
                lock (_sync)
                {
                    // Returns the same value as LastRecNum.
                    return LastRecNum;
                }
            }
        }

        /// <summary>
        /// Номер последнего чека
        /// </summary>
        public string LastRecNum
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение номера последнего чека", Log.MessageType.Information, this);
                    try
                    {
                        // Always the receipt counter minus one, whatever the status, so a counter
                        // of 120 gives 119. EndReceipt with the out parameter, PrintRecCopy and
                        // ReadRecCopy rely on it.
                        var recNumber = _driver.ReadReceiptNumber() - 1;
                        return recNumber.ToString("0");
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }
        /// <summary>
        /// Номер последнего Z-отчета
        /// </summary>
        public string LastZRepNum
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение номера последнего Z-отчета", Log.MessageType.Information, this);
                    try
                    {
                        // With Zno 42 this reports 41. The cashier report adds one back for
                        // sessions whose Z number is -1.
                        var lastZRepNum = _driver.ReadDataReceipt().Zno - 1;
                        return lastZRepNum.ToString("0");
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Смена открыта
        /// </summary>
        public bool SessionOpened
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение информации об открытии смены", Log.MessageType.Information, this);
                    byte[] statuses;
                    try
                    {
                        // Status is read once, and the property returns true if any byte equals 4.
                        // The Currencies setter uses this to refuse a currency rename while a
                        // session is open.
                        statuses = _driver.GetStatusByte();
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                    foreach (var status in statuses)
                    {
                        if (status == 4)
                            return true;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Фискальный режим
        /// </summary>
        public bool FiscalMode
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение информации о фискализации принтера", Log.MessageType.Information, this);
                    byte[] statuses;
                    try
                    {
                        // Status is read once, and the property returns true as soon as one byte
                        // equals 7.
                        statuses = _driver.GetStatusByte();
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                    foreach (var status in statuses)
                    {
                        // Status 7 is bit 6 of the status byte, Status6 (fiscal mode) in the status texts.
                        if (status == 7) 
                            return true;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Демонстрационный режим
        /// </summary>
        public bool DemoMode
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение информации о демо режиме принтера", Log.MessageType.Information, this);
                    byte[] statuses;
                    try
                    {
                        // True when any status byte equals 32.
                        statuses = _driver.GetStatusByte();
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                    foreach (var status in statuses)
                    {
                        if (status == 32)
                            return true;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Используется серверная версия СККНО
        /// </summary>
        public bool IsSknoConnectServer
        {
            // Always false, whatever the device state.
            get { return false; }
        }

        /// <summary>
        /// Имя кассира
        /// </summary>
        public string CashierName
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение имени кассира", Log.MessageType.Information, this);
                    try
                    {
                        // Reads the cashier name stored in the printer on every access; the value
                        // is not cached here.
                        return _driver.GetCashierName();
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
            set
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Программирование имени кассира", Log.MessageType.Information, this);
                    try
                    {
                        _driver.SetCashierName(value);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Минимальная денежная единица
        /// </summary>
        public Money MinMoney
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение минимальной денежной единицы", Log.MessageType.Information, this);
                    try
                    {
                        // The driver's minimum money unit is multiplied by 100 before it becomes a
                        // Money, so a driver value of 0.01 is passed to Money as 1. The Currencies
                        // getter divides DecimalAmount by 100 again.
                        return new Money(_driver.GetMinMoney() * 100);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
            set
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Программирование минимальной денежной единицы", Log.MessageType.Information, this);
                    try
                    {
                        // The setter sends MoneyHelp.GetAmmount(value) to the printer, without the
                        // factor of 100 the getter applies.
                        _driver.SetMinMoney(MoneyHelp.GetAmmount(value));
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Десятичных знаков в числе
        /// </summary>
        public byte DecimalPlaceMoney
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение минимальной денежной единицы", Log.MessageType.Information, this);
                    try
                    {
                        // Reads the value from the printer on every access. The cached
                        // _decimalPlace used for formatting is refreshed only by Open and by this
                        // property's setter.
                        return _driver.GetDecimalPlaceMoney();
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
            set
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Программирование минимальной денежной единицы", Log.MessageType.Information, this);
                    try
                    {
                        _driver.SetDecimalPlaceMoney(value);
                        // After writing, the value is read back so the cached formats match what
                        // the printer accepted. 2 gives F2 and Digits2, and any other value gives
                        // F0 and Digits0, so setting 3 formats amounts with no decimals.
                        _decimalPlace = _driver.GetDecimalPlaceMoney();
                        //округляем деньги до 2х или 0ей цифровых знаков
                        _moneyFormatFiscal = _decimalPlace == 2 ? NoOptions.DigitsOptions.Digits2 : NoOptions.DigitsOptions.Digits0;
                        _moneyFormat = _decimalPlace == 2 ? "F2" : "F0";
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Список валют принтера
        /// </summary>
        public List<PrinterCurrency> Currencies
        {
            get
            {
                // Always returns a single base currency built from the cached id, code, name and
                // decimal places, with the live minimum unit and a rate of 1. Reading MinMoney
                // makes this throw when the printer is not open.
                var currencies = new List<PrinterCurrency>();
                currencies.Add(
                    new PrinterCurrency
                        {
                            Id = _currencyId,
                            Code = _currencyCode,
                            DecimalPlace = _decimalPlace,
                            MinBanknote = MinMoney.DecimalAmount / 100,
                            Rate = 1,
                            Name = _currencyName,
                            IsBaseCurrency = true
                        }
                );
                return currencies;
            }
            set
            {
                // Only the base currency of the list is used, and the list must contain one;
                // otherwise Find returns null and the property access throws.
                var currency = value.Find(o => o.IsBaseCurrency);
                // The new name is programmed only while no session is open, and the id and code
                // are stored only in that case.
                if (!string.IsNullOrEmpty(currency.Name) && !SessionOpened)
                {
                    _currencyId = currency.Id;
                    _currencyCode = currency.Code;
                    _driver.SetCurrencyName(currency.Name);
                }
                // The cached name is always re-read from the printer, so it reflects the device
                // even when the rename was skipped.
                _currencyName = _driver.GetCurrencyName();
            }
        }

        /// <summary>
        /// Дата и время принтера
        /// </summary>
        public DateTime PrinterTime
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение время и даты принтера", Log.MessageType.Information, this);
                    string date;
                    string time;
                    try
                    {
                        date = _driver.GetDate();
                        time = _driver.GetTime();
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                    // Date and time are read separately and joined into one string, which is
                    // parsed exactly as yyyyMMddHHmmss with the invariant culture. The parse sits
                    // outside the try, so a malformed reply surfaces as a FormatException, not
                    // wrapped.
                    return DateTime.ParseExact(date + time, "yyyyMMddHHmmss",
                                               CultureInfo.InvariantCulture);
                }
            }
            set
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Программирование даты и времены принтера", Log.MessageType.Information, this);
                    try
                    {
                        // Date and time are programmed by two separate commands from the same
                        // value.
                        _driver.SetDate(value);
                        _driver.SetTime(value);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Серийный номер фискального модуля
        /// </summary>
        public string SerialNum
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение серийного номера", Log.MessageType.Information, this);
                    try
                    {
                        return _driver.ReadSerialNumber();
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            // On a read failure the link is rebuilt and the read retried once. If
                            // the retry also fails, its error is discarded and the first error is
                            // reported.
                            ResetPrivate(); // повторный запрос после переподключения
                            return _driver.ReadSerialNumber();
                        }
                        catch (Exception)
                        {
                        }
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Ставки налогов
        /// </summary>
        public Hashtable Taxes
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение информации о налоговых ставках", Log.MessageType.Information, this);
                    try
                    {
                        // Builds a table for the four tax groups from the printer. A tax option of
                        // 0 maps to IncludeInSum and any other value to AddToSum, and each group
                        // gets an empty list of extra percents.
                        return new Hashtable
                                   {
                                       {
                                           TaxGrp.Tax1,
                                           new PrinterTaxGrp(
                                               _driver.GetTaxOption(FiscalBlockParameters.TaxOption1)== 0
                                                    ? PrinterTaxGrp.TaxType.IncludeInSum
                                                    : PrinterTaxGrp.TaxType.AddToSum,
                                               new Percent((uint)_driver.GetTax(FiscalBlockParameters.TaxRate1)),
                                               new Percent[] {})
                                       },
                                       {
                                           TaxGrp.Tax2,
                                           new PrinterTaxGrp(
                                               _driver.GetTaxOption(FiscalBlockParameters.TaxOption2) == 0
                                                    ? PrinterTaxGrp.TaxType.IncludeInSum
                                                    : PrinterTaxGrp.TaxType.AddToSum,
                                               new Percent((uint)_driver.GetTax(FiscalBlockParameters.TaxRate2)),
                                               new Percent[] {})
                                       },
                                       {
                                           TaxGrp.Tax3,
                                           new PrinterTaxGrp(
                                               _driver.GetTaxOption(FiscalBlockParameters.TaxOption3) == 0
                                                    ? PrinterTaxGrp.TaxType.IncludeInSum
                                                    : PrinterTaxGrp.TaxType.AddToSum,
                                               new Percent((uint)_driver.GetTax(FiscalBlockParameters.TaxRate3)),
                                               new Percent[] {})
                                       },
                                       {
                                           TaxGrp.Tax4,
                                           new PrinterTaxGrp(
                                               _driver.GetTaxOption(FiscalBlockParameters.TaxOption4) == 0
                                                    ? PrinterTaxGrp.TaxType.IncludeInSum
                                                    : PrinterTaxGrp.TaxType.AddToSum,
                                               new Percent((uint)_driver.GetTax(FiscalBlockParameters.TaxRate4)),
                                               new Percent[] {})
                                       }
                                   };
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
            set
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Програмирование налоговых ставок", Log.MessageType.Information, this);
                    try
                    {
                        // Groups present in the table get their rate and inclusion option
                        // programmed. Groups missing from it have their rate set to 0, and their
                        // option is left as it was. Every entry must be a PrinterTaxGrp, or the
                        // cast throws.
                        if (value.Contains(TaxGrp.Tax1))
                        {
                            _driver.SetTax((decimal)((PrinterTaxGrp)(value[TaxGrp.Tax1])).Rate.Amount, FiscalBlockParameters.TaxRate1);
                            _driver.SetTaxOption(
                                (byte)
                                (((PrinterTaxGrp)(value[TaxGrp.Tax1])).Type == PrinterTaxGrp.TaxType.IncludeInSum ? 0 : 1),
                                FiscalBlockParameters.TaxOption1);
                        }
                        else
                        {
                            _driver.SetTax(0, FiscalBlockParameters.TaxRate1);
                        }
                        if (value.Contains(TaxGrp.Tax2))
                        {
                            _driver.SetTax((decimal)((PrinterTaxGrp)(value[TaxGrp.Tax2])).Rate.Amount, FiscalBlockParameters.TaxRate2);
                            _driver.SetTaxOption(
                                (byte)
                                (((PrinterTaxGrp)(value[TaxGrp.Tax2])).Type == PrinterTaxGrp.TaxType.IncludeInSum ? 0 : 1),
                                FiscalBlockParameters.TaxOption2);
                        }
                        else
                        {
                            _driver.SetTax(0, FiscalBlockParameters.TaxRate2);
                        }
                        if (value.Contains(TaxGrp.Tax3))
                        {
                            _driver.SetTax((decimal)((PrinterTaxGrp)(value[TaxGrp.Tax3])).Rate.Amount, FiscalBlockParameters.TaxRate3);
                            _driver.SetTaxOption(
                                (byte)
                                (((PrinterTaxGrp)(value[TaxGrp.Tax3])).Type == PrinterTaxGrp.TaxType.IncludeInSum ? 0 : 1),
                                FiscalBlockParameters.TaxOption3);
                        }
                        else
                        {
                            _driver.SetTax(0, FiscalBlockParameters.TaxRate3);
                        }
                        if (value.Contains(TaxGrp.Tax4))
                        {
                            _driver.SetTax((decimal)((PrinterTaxGrp)(value[TaxGrp.Tax4])).Rate.Amount, FiscalBlockParameters.TaxRate4);
                            _driver.SetTaxOption(
                                (byte)
                                (((PrinterTaxGrp)(value[TaxGrp.Tax4])).Type == PrinterTaxGrp.TaxType.IncludeInSum ? 0 : 1),
                                FiscalBlockParameters.TaxOption4);
                        }
                        else
                        {
                            _driver.SetTax(0, FiscalBlockParameters.TaxRate4);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Особенности принтера
        /// </summary>
        public PrinterFeatures Features
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Получение информации о поддерживаемых принтером возможностях", Log.MessageType.Information, this);
                    // Returns the shared _features object filled by Open, Reset or ResetPrivate;
                    // it requires an open printer.
                    return _features;
                }
            }
        }

        /// <summary>
        /// Сумма в денежном ящике
        /// </summary>
        public Money CashSum
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Чтение суммы в денежном ящике", Log.MessageType.Information, this);
                    try
                    {
                        // The drawer cash, sales turnover and refund totals come from driver
                        // counters and are multiplied by 100 before they become Money, the same
                        // scaling as MinMoney.
                        return new Money(_driver.GetSum(GtOptions.GtParametrs.CashSum) * 100);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Текущий оборот РЕАЛИЗАЦИИ за СМЕНУ
        /// </summary>
        public Money SalesSum
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Чтение текущего оборота реализации за смену", Log.MessageType.Information, this);
                    try
                    {
                        return new Money(_driver.GetSum(GtOptions.GtParametrs.SalesSum) * 100);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Текущий оборот ВОЗВРАТА за СМЕНУ
        /// </summary>
        public Money RefundSum
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Чтение текущего оборота возврата за смену", Log.MessageType.Information, this);
                    try
                    {
                        return new Money(_driver.GetSum(GtOptions.GtParametrs.RefundSum) * 100);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Суммы данных, имеющих налоговую группу, перед снятием Z-отчета
        /// </summary>
        public string RefundSumByTax
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Чтение сумм данных перед снятием Z-отчета", Log.MessageType.Information, this);
                    try
                    {
                        // Returns six comma-separated amounts in this order: credit 2, credit 3,
                        // drawer cash, refund sum, RefundSumCredit and credit 4. Decimal commas
                        // are replaced by dots so that commas only separate fields. With driver
                        // version "18" the last two are written as 0.
                        return ""
                          + _driver.GetSum(GtOptions.GtParametrs.PayCredit2).ToString(_moneyFormat).Replace(",", ".") + ","
                          + _driver.GetSum(GtOptions.GtParametrs.PayCredit3).ToString(_moneyFormat).Replace(",", ".") + ","
                          + _driver.GetSum(GtOptions.GtParametrs.CashSum).ToString(_moneyFormat).Replace(",", ".") + ","
                          + _driver.GetSum(GtOptions.GtParametrs.RefundSum).ToString(_moneyFormat).Replace(",", ".") + ","
                          + (_driver.Vers == "18" ? "0," : _driver.GetSum(GtOptions.GtParametrs.RefundSumCredit).ToString(_moneyFormat).Replace(",", ".") + ",")
                          + (_driver.Vers == "18" ? "0," : _driver.GetSum(GtOptions.GtParametrs.PayCredit4).ToString(_moneyFormat).Replace(",", "."));
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }

        }

        public string SalesSumByTax
        {
            get
            {
                lock (_sync)
                {
                    if (!IsOpened)
                        throw new FiscalPrinterException(CultureString.PrinterNotOpen);
                    Log.Write("Чтение сумм данных перед снятием Z-отчета", Log.MessageType.Information, this);
                    try
                    {
                        // Returns six comma-separated amounts: the sales sum, a fixed 0, receipt
                        // plus item discounts, credit 5 (0 with version "18"), cash payments and
                        // credit 1, with dots as decimal separators.
                        return ""
                          + _driver.GetSum(GtOptions.GtParametrs.SalesSum).ToString(_moneyFormat).Replace(",", ".") + ","
                          + "0,"
                          + (_driver.GetSum(GtOptions.GtParametrs.ReceiptDiscount) + _driver.GetSum(GtOptions.GtParametrs.ItemDiscount)).ToString(_moneyFormat).Replace(",", ".") + ","
                          + (_driver.Vers == "18" ? "0," : _driver.GetSum(GtOptions.GtParametrs.PayCredit5).ToString(_moneyFormat).Replace(",", ".") + ",")
                          + _driver.GetSum(GtOptions.GtParametrs.PayCash).ToString(_moneyFormat).Replace(",", ".") + ","
                          + _driver.GetSum(GtOptions.GtParametrs.PayCredit1).ToString(_moneyFormat).Replace(",", ".");
                    }
                    catch (Exception ex)
                    {
                        Log.Write(ex, this);
                        throw new FiscalPrinterException(ex.Message, ex);
                    }
                }
            }

        }

        /// <summary>
        /// Параметры
        /// </summary>
        /// <param name="portType"></param>
        /// <returns></returns>
        public Parameter[] GetParameters(PortType portType)
        {
            lock (_sync)
            {
                // The port type does not change the result, and GetDefaultParameters returns the
                // same current values, so once the setter has run, the "defaults" show the new
                // settings.
                return Parameters;
            }
        }

        /// <summary>
        /// Параметры по умолчанию
        /// </summary>
        /// <param name="portType"></param>
        /// <returns></returns>
        public Parameter[] GetDefaultParameters(PortType portType)
        {
            lock (_sync)
            {
                return GetParameters(portType);
            }
        }

        public void BeginReceipt(ReceiptType type, int cashNum, int systemRecNum, string comment, string recNum, string unc)
        {
            // Opens the receipt exactly as the five-argument overload does.
            BeginReceipt(type, cashNum, systemRecNum, comment, recNum);
        }

        // Фискального идентификатора чека у принтера нет: возвращается пустой, номер - последний номер чека.
        public string EndReceipt(Money receiptSum, PrinterPayment payment, out string recNumber)
        {
            EndReceipt(receiptSum, payment);
            recNumber = LastRecNum;
            return string.Empty;
        }

        public void PrintReceiptItem(PrinterReceiptItem item)
        {
            // Unpacks the item object into the long overload; only ReceiptItemType.Service sets
            // the service flag.
            PrintReceiptItem(item.ArtCode, item.ArtName, item.UnitPrice, item.Count, item.UnitName, item.Cost, item.OfferName,
                item.Discount, item.RecDiscount, item.TaxGrp, item.ArtNum, item.Cancelled, item.BarCode, item.PackName,
                item.ItemType == ReceiptItemType.Service);
        }

        // Принтер не ищет чеки: чек по штрихкоду не подтверждается, номер пустой.
        public string FindReceipt(ReceiptType type, string receiptBarcode, out string fiscalNumber)
        {
            fiscalNumber = string.Empty;
            return string.Empty;
        }

        public bool CheckSizeReceipt(int packs, int units, int si)
        {
            // Only the pack count is checked against the 1000-item limit, so 1000 passes and 1001
            // fails; units and si play no part.
            return packs <= _features.MaxRecItemCount;
        }

        public void SetOrder(PrinterOrderInfo orderInfo)
        {
            // Orders, billing and client withdrawals are not supported, and these methods always
            // throw.
            throw new FiscalPrinterException(CultureString.FunctionNotSupport);
        }

        public void BillOrder(int orderNum)
        {
            throw new FiscalPrinterException(CultureString.FunctionNotSupport);
        }

        public void CreateClientWithdraw(Money sum)
        {
            throw new FiscalPrinterException(CultureString.FunctionNotSupport);
        }

        /// <summary>
        /// Поддерживается ли порт
        /// </summary>
        /// <param name="portType"></param>
        /// <returns></returns>
        public bool IsPortSupported(PortType portType)
        {
            lock (_sync)
            {
                // Checks against PortTypes, so the file port type counts as supported only on
                // Unix.
                foreach (var type in PortTypes)
                {
                    if (type == portType)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Закрыть чек
        /// </summary>
        /// <param name="payment">платеж</param>
        private void PaymentCheck(PrinterPayment payment)
        {
            // Builds the mixed payment for a fiscal sale from the positive amounts, in a fixed
            // order: cash, Additional1, BankCard, GiftCard, Additional2 and ConsumedCard, each
            // mapped to its own driver payment type. Every type included needs a name in
            // _namePayments.
            var paymentArguments = new List<PaymentArgument>();
            if (MoneyHelp.GetAmmount(payment.GetSum(PaymentType.CashPayment)) > 0)
            {
                paymentArguments.Add(new PaymentArgument
                {
                    Coment = _namePayments[PaymentType.CashPayment],
                    Sum = MoneyHelp.GetAmmount(payment.GetSum(PaymentType.CashPayment)),
                    TypePayment = FfOptions.TypePaymentOptions.PayCash,
                    ExtraCounter = FfOptions.ExtraCounterOptions.NullExtraCounter
                });
            }
            if (MoneyHelp.GetAmmount(payment.GetSum(PaymentType.Additional1)) > 0)
            {
                paymentArguments.Add(new PaymentArgument
                {
                    Coment = _namePayments[PaymentType.Additional1],
                    Sum = MoneyHelp.GetAmmount(payment.GetSum(PaymentType.Additional1)),
                    TypePayment = FfOptions.TypePaymentOptions.PayCredit1,
                    ExtraCounter = FfOptions.ExtraCounterOptions.NullExtraCounter
                });
            }
            if (MoneyHelp.GetAmmount(payment.GetSum(PaymentType.BankCard)) > 0)
            {
                paymentArguments.Add(new PaymentArgument
                {
                    Coment = _namePayments[PaymentType.BankCard],
                    Sum = MoneyHelp.GetAmmount(payment.GetSum(PaymentType.BankCard)),
                    TypePayment = FfOptions.TypePaymentOptions.PayCredit3,
                    ExtraCounter = FfOptions.ExtraCounterOptions.NullExtraCounter
                });
            }
            // GiftCard and Additional2 map to credit 4 and credit 5, and they are left out
            // entirely when the driver reports version "18".
            if (MoneyHelp.GetAmmount(payment.GetSum(PaymentType.GiftCard)) > 0 && _driver.Vers != "18")
            {
                paymentArguments.Add(new PaymentArgument
                {
                    Coment = _namePayments[PaymentType.GiftCard],
                    Sum = MoneyHelp.GetAmmount(payment.GetSum(PaymentType.GiftCard)),
                    TypePayment = FfOptions.TypePaymentOptions.PayCredit4,
                    ExtraCounter = FfOptions.ExtraCounterOptions.NullExtraCounter
                });
            }
            if (MoneyHelp.GetAmmount(payment.GetSum(PaymentType.Additional2)) > 0 && _driver.Vers != "18")
            {
                paymentArguments.Add(new PaymentArgument
                {
                    Coment = _namePayments[PaymentType.Additional2],
                    Sum = MoneyHelp.GetAmmount(payment.GetSum(PaymentType.Additional2)),
                    TypePayment = FfOptions.TypePaymentOptions.PayCredit5,
                    ExtraCounter = FfOptions.ExtraCounterOptions.NullExtraCounter
                });
            }
            if (MoneyHelp.GetAmmount(payment.GetSum(PaymentType.ConsumedCard)) > 0)
            {
                paymentArguments.Add(new PaymentArgument
                {
                    Coment = _namePayments[PaymentType.ConsumedCard],
                    Sum = MoneyHelp.GetAmmount(payment.GetSum(PaymentType.ConsumedCard)),
                    TypePayment = FfOptions.TypePaymentOptions.PayCredit2,
                    ExtraCounter = FfOptions.ExtraCounterOptions.NullExtraCounter
                });
            }
            try
            {
                // When no amount is positive, a single zero cash payment is sent, so the receipt
                // still gets a payment entry, as with a receipt totalling 0.
                if (paymentArguments.Count == 0)
                {
                    paymentArguments.Add(new PaymentArgument
                    {
                        Coment = _namePayments[PaymentType.CashPayment],
                        Sum = 0,
                        TypePayment = FfOptions.TypePaymentOptions.PayCash,
                        ExtraCounter = FfOptions.ExtraCounterOptions.NullExtraCounter
                    });
                }
                // All the collected payments go to the driver in one call, in the order they were
                // added above.
                _driver.PaymentMixed(paymentArguments);
            }
            catch (PrinterException.DoesNotRespondException ex)
            {
                // A DoesNotRespondException becomes LostConnectException, which EndReceipt passes
                // on unchanged, so the caller can tell a lost link apart from a rejected payment.
                Log.Write(ex, this);
                throw new LostConnectException(ex.Message, ex);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new FiscalPrinterException(ex.Message, ex);
            } 
        }

        /// <summary>
        /// Округление денег с учетом минимальной денежной единицы
        /// </summary>
        /// <param name="money">Сумма для округления</param>
        /// <param name="precision">Минимальная денежная единица</param>
        private decimal RoundMoney(decimal money, decimal precision)
        {
            bool isNegativeCost = money < 0;
            // Rounds the magnitude to a multiple of precision, with halves rounded away from zero,
            // and then restores the sign. For example, 1.234 with 0.01 is 123.4 units, rounded to
            // 123, giving 1.23, while −1.236 is 123.6 units, rounded to 124, giving −1.24.
            decimal moneyOut = Math.Round(Math.Abs(money) / precision, 0, MidpointRounding.AwayFromZero) * precision;
            moneyOut += (decimal)(money - moneyOut >= precision / 2 ? 1 : 0);
            return isNegativeCost ? moneyOut * -1 : moneyOut;
        }

        public byte[] GetStatus()
        {
            lock (_sync)
            {
                // Returns the raw status bytes from the driver, without the open check the
                // properties perform.
                return _driver.GetStatusByte();
            }
        }

        /// <summary>
        /// Подготовка строки центровки для заголовочных строк чека
        /// </summary>
        /// <param name="str">Строки для центровки</param>
        /// <returns>Строка с пробелами вначале</returns>
        private string FormatHeaderMessage(string str)
        {
            // Centres the text by prefixing half the free width: with TextDocLineLength 32 and a
            // 4-character line, (32 − 4) / 2 = 14 spaces. Lines as long as the width or longer are
            // returned unchanged. It relies on Features having been filled by Open.
            int lenSpaces = (_features.TextDocLineLength - str.Length) / 2;
            return string.Format("{0}{1}", lenSpaces > 0 ? new string(' ', lenSpaces) : string.Empty, str);
        }

        #endregion
    }

}
