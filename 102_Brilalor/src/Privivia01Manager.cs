/*
 * Drives a fiscal receipt printer over a serial port using a framed text protocol. Most operations
 * build a WriteArgument from a command code and a payload of fields, each field followed by byte
 * 28. WriteCommand wraps that payload with start byte 2, a two-byte checksum and end byte 3.
 * ReadCommand then collects the reply through BytesToRead, checks it, and turns a non-zero error
 * code into a PriviviaPrinterException whose text comes from the CultureString resources. Device
 * settings are exposed as properties built on the string, byte and decimal parameter helpers,
 * which use the Gp and Pr commands. Each exchange runs under the re-entrant lock on _sync, and
 * Connect must open the port before any command can be written. Text is encoded in code page 866,
 * a single-byte encoding, so every payload size computed from a string length matches its byte
 * count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Resources;
using System.Text;
using System.Threading;
using Brilalor.Arguments;
using Brilalor.Enums;
using Brilalor.Helper;
using Brilalor.PrinterException;

namespace Brilalor
{
    /// <summary>
    /// One instance per serial port. The port name, parity, data bits and stop bits are kept in
    /// fields so ResetConnection can rebuild the SerialPort after a speed change or a RAM reset.
    /// _baudRate is the only port setting that changes after construction, and the Rs232Speed
    /// setter is the only place that changes it.
    /// </summary>
    public class Privivia01Manager
    {
        /// <summary>
        /// The _port
        /// </summary>
        private SerialPort _port;

        /// <summary>
        /// Кодировка для работы с принтером
        /// </summary>
        private static readonly Encoding EncodingAscii = Encoding.GetEncoding("cp866");

        /// <summary>
        /// Имя порта
        /// </summary>
        private readonly string _portName;

        /// <summary>
        /// The _parity
        /// </summary>
        private readonly Parity _parity;

        /// <summary>
        /// The _data bits
        /// </summary>
        private readonly int _dataBits;

        /// <summary>
        /// The _stop bits
        /// </summary>
        private readonly StopBits _stopBits;

        /// <summary>
        /// The _sync
        /// </summary>
        private readonly object _sync = new object();

        /// <summary>
        /// Таймаут ответа на запрос
        /// </summary>
        private int _timeOutReadToByte;

        /// <summary>
        /// The _time OUT
        /// </summary>
        private readonly int _timeOut = 100;

        /// <summary>
        /// The _baud rate
        /// </summary>
        private int _baudRate;

        /// <summary>
        /// Initializes a new instance of the <see cref="Privivia01Manager" /> class.
        /// </summary>
        /// <param name="portName">Name of the port.</param>
        /// <param name="baudRate">The baud rate.</param>
        /// <param name="timeOutReadToByte">Таймаут ответа в секундах</param>
        /// <param name="printerType">Тип принтера</param>
        public Privivia01Manager(string portName, int baudRate, int timeOutReadToByte = 5, PrinterType printerType = PrinterType.CitizenCts310Ii)
        {
            lock (_sync)
            {
                // PrinterType is read only by ReplaceHeaderLine, which picks a rewrite of header
                // and footer text for the two printer types it knows.
                PrinterType = printerType;
                // Given in seconds. BytesToRead and ReadReceipt multiply it by 1000 to get their
                // wait budget in roughly milliseconds, so the default of 5 allows about five
                // seconds of silence before PriviviaPrinterDoesNotRespond is thrown.
                _timeOutReadToByte = timeOutReadToByte;
                _portName = portName;
                // No parity, 8 data bits and one stop bit are fixed here; only the port name and
                // the baud rate come from the caller. The port is created but not opened, so
                // Connect must be called before any command.
                _parity = Parity.None;
                _dataBits = 8;
                _stopBits = StopBits.One;
                _baudRate = baudRate;
                // Each instance owns its own port. The lock only guards this instance's own _sync
                // object.
                _port = new SerialPort(_portName, _baudRate, _parity, _dataBits, _stopBits);
            }
        }

        /// <summary>
        /// Открывает соединения с принтером.
        /// </summary>
        public void Connect()
        {
            lock (_sync)
            {
                // With a null port nothing is opened inside the lock, and the check after the lock
                // reports the failure.
                if (_port != null)
                {
                    if (!_port.IsOpen)
                    {
                        try
                        {
                            // Open only opens the local port. No command is sent, so this does not
                            // prove that a device is answering on the line.
                            _port.Open();
                        }
                        catch (Exception e)
                        {
                            // Any failure to open, such as a port name that does not exist or a
                            // port held by another process, surfaces as PriviviaPrinterException
                            // with the original exception kept as the inner one.
                            throw new PriviviaPrinterException(e.Message, e);
                        }
                    }
                    else
                    {
                        // Opening twice is treated as an error, not ignored, so code that may
                        // reconnect should check IsOpen first.
                        throw new PriviviaPrinterException(CultureString.PrinterAlreadyOpen);
                    }
                }
            }
            // After the lock is released there is a pause of _timeOut (100 ms), and then the port
            // state is checked once more.
            Thread.Sleep(_timeOut);
            if ((_port == null) || (!_port.IsOpen))
                throw new PriviviaPrinterException("Не удалось открыть принтер");
        }

        /// <summary>
        /// Закрывает соединения с принтером.
        /// </summary>
        public void Disconnect()
        {
            lock (_sync)
            {
                // Closing a port that is already closed or was never opened does nothing; only a
                // failing Close is reported, wrapped in PriviviaPrinterException.
                if ((_port != null) && (_port.IsOpen))
                {
                    try
                    {
                        _port.Close();
                    }
                    catch (Exception e)
                    {
                        throw new PriviviaPrinterException(e.Message, e);
                    }
                }
            }
        }

        /// <summary>
        /// Метод проверки подключения к принтеру
        /// </summary>
        /// <returns></returns>
        public bool IsOpen()
        {
            lock (_sync)
            {
                // Reflects only the local port state. No command is sent, so a device that is
                // switched off but still attached to an open port reads as open.
                return _port != null && _port.IsOpen;
            }
        }

        /// <summary>
        /// Печать Z-отчета
        /// </summary>
        public void ZReportPrint(DrawerOptions options)
        {
            // IsOneStation reads the OthersParameters setting from the device, which adds a round
            // trip before every Z report. When the journal flag is set, the journal tape is
            // printed first.
            if (IsOneStation)
            {
                // PrintJurnal takes and releases the lock on its own, so the journal print and the
                // Z report command run under two separate lock acquisitions.
                PrintJurnal();
            }
            lock (_sync)
            {
                // The drawer option enum value is encoded by PrinterHelper.Bytetobyte3 and becomes
                // the single field of the Fr command.
                var options1 = PrinterHelper.Bytetobyte3((byte)options);
                var argument = new WriteArgument
                {
                    Command = Commands.Fr,
                    Data = new byte[options1.Length + 1]
                };
                Buffer.BlockCopy(options1, 0, argument.Data, 0, options1.Length);
                argument.Data[options1.Length] = 28;
                // For NotOpenCashDrawer the payload built above is thrown away, and Fr is sent
                // with no data field at all. Every other option is sent as one field.
                if (options == DrawerOptions.NotOpenCashDrawer)
                {
                    argument.Data = null;
                }
                // Every exchange follows this order: write, then read. The reply must be read
                // before the next command is sent, because WriteCommand first clears any unread
                // input and would discard it.
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Итоги по фискальным З-отчетам
        /// </summary>
        /// <param name="fromNo"></param>
        /// <param name="toNo"></param>
        public void TotalFiscalZReport(int fromNo, int toNo)
        {
            lock (_sync)
            {
                var argument = new WriteArgument { Command = Commands.Sn };
                // The "#" format prints the integer with no grouping and prints nothing for 0, so
                // a bound of 0 becomes an empty field. For 12 and 15 the payload is "12", 28,
                // "15", 28, six bytes in all.
                var frNumber = EncodingAscii.GetBytes(fromNo.ToString("#"));
                var toNumber = EncodingAscii.GetBytes(toNo.ToString("#"));
                // Room for both numbers plus one separator after each; the second number starts
                // right after the first separator.
                argument.Data = new byte[frNumber.Length + toNumber.Length + 2];
                Buffer.BlockCopy(frNumber, 0, argument.Data, 0, frNumber.Length);
                argument.Data[frNumber.Length] = 28;
                Buffer.BlockCopy(toNumber, 0, argument.Data, frNumber.Length + 1, toNumber.Length);
                argument.Data[frNumber.Length + toNumber.Length + 1] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Итоги по фискальным З-отчетам
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        public void TotalFiscalZReport(DateTime fromDate, DateTime toDate)
        {
            lock (_sync)
            {
                // Fixed 18 bytes: the start date as yyyyMMdd at 0 to 7, a separator at 8, the end
                // date at 9 to 16 and a separator at 17. The time of day in both arguments is
                // ignored.
                var argument = new WriteArgument { Command = Commands.Sd, Data = new byte[18] };
                Buffer.BlockCopy(EncodingAscii.GetBytes(fromDate.ToString("yyyyMMdd")), 0, argument.Data, 0, 8);
                argument.Data[8] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(toDate.ToString("yyyyMMdd")), 0, argument.Data, 9, 8);
                argument.Data[17] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Детальный отчёт по фискальным Z-отчётам
        /// </summary>
        /// <param name="fromNo"></param>
        /// <param name="toNo"></param>
        public void DetailFiscalRZeport(int fromNo, int toNo)
        {
            lock (_sync)
            {
                // Same layout as the number-range TotalFiscalZReport, sent with the In command.
                var argument = new WriteArgument { Command = Commands.In };
                var frNumber = EncodingAscii.GetBytes(fromNo.ToString("#"));
                var toNumber = EncodingAscii.GetBytes(toNo.ToString("#"));
                argument.Data = new byte[frNumber.Length + toNumber.Length + 2];
                Buffer.BlockCopy(frNumber, 0, argument.Data, 0, frNumber.Length);
                argument.Data[frNumber.Length] = 28;
                Buffer.BlockCopy(toNumber, 0, argument.Data, frNumber.Length + 1, toNumber.Length);
                argument.Data[frNumber.Length + toNumber.Length + 1] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Детальный отчёт по фискальным Z-отчётам
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        public void DetailFiscalRZeport(DateTime fromDate, DateTime toDate)
        {
            lock (_sync)
            {
                // Same 18-byte date layout as the date-range TotalFiscalZReport, sent with the Id
                // command.
                var argument = new WriteArgument { Command = Commands.Id, Data = new byte[18] };
                Buffer.BlockCopy(EncodingAscii.GetBytes(fromDate.ToString("yyyyMMdd")), 0, argument.Data, 0, 8);
                argument.Data[8] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(toDate.ToString("yyyyMMdd")), 0, argument.Data, 9, 8);
                argument.Data[17] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Печать X-отчета без гашения
        /// </summary>
        public void XReportPrint(DrawerOptions options)
        {
            lock (_sync)
            {
                // Built like ZReportPrint with the Nr command, but without the journal step.
                // NotOpenCashDrawer again sends the command with no payload.
                var options1 = PrinterHelper.Bytetobyte3((byte)options);
                var argument = new WriteArgument
                {
                    Command = Commands.Nr,
                    Data = new byte[options1.Length + 1]
                };
                Buffer.BlockCopy(options1, 0, argument.Data, 0, options1.Length);
                argument.Data[options1.Length] = 28;
                if (options == DrawerOptions.NotOpenCashDrawer)
                {
                    argument.Data = null;
                }
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Печатает ленту
        /// </summary>
        public void PrintJurnal()
        {
            lock (_sync)
            {
                try
                {
                    // Pz carries no payload.
                    var argument = new WriteArgument { Command = Commands.Pz };
                    WriteCommand(argument);
                    // Journal mode makes BytesToRead stop counting down while the line is silent.
                    // The read therefore waits for the reply however long printing takes, and
                    // bytes 21, 6 and 22 still just restart the wait.
                    ReadCommand(true);
                }
                catch (PriviviaPrinterException e)
                {
                    // Error 26 is recognised by comparing the message text with GetError(26) and
                    // is swallowed, so that device error counts as success. Both sides come from
                    // the same resource lookup. Any other PriviviaPrinterException is rethrown
                    // unchanged.
                    if (!e.Message.Equals(GetError(26)))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Вывод информации на экран покупателя
        /// </summary>
        /// <param name="options"></param>
        public void WriteData(WriteDataOptions options)
        {
            lock (_sync)
            {
                // The enum value becomes the single field of the Wr command.
                var options1 = PrinterHelper.Bytetobyte3((byte)options);
                var argument = new WriteArgument
                {
                    Command = Commands.Wr,
                    Data = new byte[options1.Length + 1]
                };
                Buffer.BlockCopy(options1, 0, argument.Data, 0, options1.Length);
                argument.Data[options1.Length] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Авторизация
        /// </summary>
        /// <param name="password"></param>
        public void Authorization(string password)
        {
            lock (_sync)
            {
                var argument = new WriteArgument
                {
                    Command = Commands.Pa,
                    Data = new byte[password.Length + 1]
                };
                // The payload is the password bytes plus a separator. Code page 866 is
                // single-byte, so password.Length is also the encoded length, and a character
                // outside the code page still takes one byte. A null password throws
                // NullReferenceException.
                Buffer.BlockCopy(EncodingAscii.GetBytes(password), 0, argument.Data, 0, password.Length);
                argument.Data[password.Length] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Копия чека по номеру чека
        /// </summary>
        /// <param name="receiptNumber"></param>
        public void PrintReceiptCopy(int receiptNumber)
        {
            // The "#" format turns receipt number 0 into an empty field.
            var receipt = receiptNumber.ToString("#");
            // The current Z number is read from the ZNumber counter in its own locked exchange,
            // before this method takes the lock. The request then pairs the given receipt number
            // with the device's current Z number.
            var zNumber = ReadFiscalDeviceCounters(FiscalDeviceCounters.ZNumber).ToString("#");
            lock (_sync)
            {
                var argument = new WriteArgument
                {
                    Command = Commands.Pj,
                    Data = new byte[receipt.Length + zNumber.Length + 2]
                };
                // Field order is the Z number first and the receipt number second, each followed
                // by 28.
                Buffer.BlockCopy(EncodingAscii.GetBytes(zNumber), 0, argument.Data, 0, zNumber.Length);
                argument.Data[zNumber.Length] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(receipt), 0, argument.Data, zNumber.Length + 1, receipt.Length);
                argument.Data[zNumber.Length + receipt.Length + 1] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Фискализация.
        /// </summary>
        /// <param name="unp">УНП. Минимальная допустимая длина – 9 символов (с кодом страны РБ), максимальная – 11 с кодом 
        /// налоговой по месту нахождения</param>
        public void Fiscalization(string unp)
        {
            // Exactly nine characters are accepted, and each must pass char.IsDigit. Both checks
            // throw the Error13 message before anything is sent to the device.
            if (unp.Length != 9)
            {
                throw new PriviviaPrinterException(CultureString.Error13);
            }
            foreach (var c in unp)
            {
                if (!char.IsDigit(c))
                {
                    throw new PriviviaPrinterException(CultureString.Error13);
                }
            }
            // The prefix is Cyrillic text, and code page 866 encodes each letter as one byte, so
            // unp.Length still equals the encoded length: 13 for a valid input.
            unp = "УНП:" + unp;
            // SerialNumber is a separate exchange with the device, done before this lock is taken,
            // and its result is sent back as the first field.
            var sn = SerialNumber;
            lock (_sync)
            {
                // Payload: serial number, 28, prefixed UNP, 28. With an eight-character serial
                // number that is 8 + 1 + 13 + 1 = 23 bytes.
                var argument = new WriteArgument
                {
                    Command = Commands.Sf,
                    Data = new byte[sn.Length + unp.Length + 2]
                };
                Buffer.BlockCopy(EncodingAscii.GetBytes(sn), 0, argument.Data, 0, sn.Length);
                argument.Data[sn.Length] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(unp), 0, argument.Data, (sn.Length + 1), unp.Length);
                argument.Data[sn.Length + 1 + unp.Length] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Перерегистрация ФУ
        /// </summary>
        /// <param name="unp">УНП. Минимальная допустимая длина – 9 символов (с кодом страны РБ), 
        /// максимальная – 11 с кодом налоговой по месту нахождения</param>
        public void ReFiscalization(string unp)
        {
            // Same nine-digit check and prefix as Fiscalization, but the Rn command carries only
            // the prefixed UNP, without the serial number.
            if (unp.Length != 9)
            {
                throw new PriviviaPrinterException(CultureString.Error13);
            }
            foreach (var c in unp)
            {
                if (!char.IsDigit(c))
                {
                    throw new PriviviaPrinterException(CultureString.Error13);
                }
            }
            unp = "УНП:" + unp;
            lock (_sync)
            {
                var argument = new WriteArgument
                {
                    Command = Commands.Rn,
                    Data = new byte[unp.Length + 1]
                };
                Buffer.BlockCopy(EncodingAscii.GetBytes(unp), 0, argument.Data, 0, unp.Length);
                argument.Data[unp.Length] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Установить серийный номер
        /// </summary>
        /// <param name="serialNum"></param>
        /// <exception cref="PriviviaPrinterException"></exception>
        internal void SetSerialNum(string serialNum)
        {
            lock (_sync)
            {
                // Exactly eight characters, each passing char.IsDigit. Unlike in Fiscalization,
                // these checks run inside the lock; a failure throws Error13 before anything is
                // written.
                if (serialNum.Length != 8)
                    throw new PriviviaPrinterException(CultureString.Error13);
                foreach (var c in serialNum)
                {
                    if (!char.IsDigit(c))
                    {
                        throw new PriviviaPrinterException(CultureString.Error13);
                    }
                }
                var argument = new WriteArgument
                {
                    Command = Commands.Kf,
                    Data = new byte[serialNum.Length + 1]
                };
                Buffer.BlockCopy(EncodingAscii.GetBytes(serialNum), 0, argument.Data, 0, serialNum.Length);
                argument.Data[serialNum.Length] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Запустить тест фискального устройства
        /// </summary>
        /// <param name="device"></param>
        public void TestFiscalDevice(TestFiscalDeviceOptions device)
        {
            lock (_sync)
            {
                // The test option enum is encoded by Bytetobyte3 and sent as the single field of
                // Td.
                var device1 = PrinterHelper.Bytetobyte3((byte)device);
                var argument = new WriteArgument
                {
                    Command = Commands.Td,
                    Data = new byte[device1.Length + 1]
                };
                Buffer.BlockCopy(device1, 0, argument.Data, 0, device1.Length);
                argument.Data[device1.Length] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// по RAM
        /// </summary>
        public void RamReset()
        {
            lock (_sync)
            {
                var argument = new WriteArgument { Command = Commands.Rm };
                WriteCommand(argument);
                // The 15-second sleep happens inside the lock, so every other call on this
                // instance is blocked until the reset reply has been read.
                Thread.Sleep(15000);
                // Reset mode gives BytesToRead a budget of only 50 units. It also lets ReadCommand
                // return an empty result when nothing, or an unframed reply, arrives. A framed
                // reply that carries an error code still throws.
                ReadCommand(false, true);

                Thread.Sleep(_timeOut);
                // After a short pause the port is closed and rebuilt at the stored baud rate.
                ResetConnection();
            }
        }

        /// <summary>
        /// сброс состояния
        /// </summary>
        public void OperationReset()
        {
            lock (_sync)
            {
                // Rs carries no payload; only an error in the reply is acted on.
                var argument = new WriteArgument { Command = Commands.Rs };
                WriteCommand(argument);
                ReadCommand();
            }
        }
        /// <summary>
        /// Начать печать открытого чека
        /// </summary>
        public void BeginFiscalReceipt()
        {
            lock (_sync)
            {
                // The single option field is the literal 0 passed through Bytetobyte3.
                var enumToArray = PrinterHelper.Bytetobyte3(0);
                var argument = new WriteArgument
                {
                    Command = Commands.Fs,
                    Data = new byte[enumToArray.Length + 1]
                };
                Buffer.BlockCopy(enumToArray, 0, argument.Data, 0, enumToArray.Length);
                argument.Data[enumToArray.Length] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Начать печать не фискального чека без фискализации
        /// </summary>
        public void BeginNotFiscalReceipt()
        {
        }

        /// <summary>
        /// Добавить позицию в открытый фискальный чек
        /// </summary>
        /// <param name="name"></param>
        /// <param name="qty"></param>
        /// <param name="price"></param>
        /// <param name="tax"></param>
        public void ReceiptItem(string name, decimal qty, decimal price, Taxes tax)
        {
            lock (_sync)
            {
                // The "#.###" format keeps up to three decimals and drops trailing zeros and a
                // leading zero. The comma replace forces a dot in cultures that write a comma. So
                // 1.50 becomes "1.5", 0.5 becomes ".5", 2 becomes "2" and 0 becomes an empty
                // field. More decimals are rounded by the format.
                var qty1 = qty.ToString("#.###").Replace(",", ".");
                var price1 = price.ToString("#.###").Replace(",", ".");
                var tax1 = PrinterHelper.Bytetobyte3((byte)tax);
                // Fields in order: name, quantity, price and tax code, each followed by 28, so the
                // payload is the four lengths plus 4. For the name "Bread", quantity 2 and price
                // 1.25 with a one-byte tax code, that is 5 + 1 + 4 + 1 + 4 = 15 bytes.
                var argument = new WriteArgument
                {
                    Command = Commands.Fo,
                    Data = new byte[name.Length + qty1.Length + price1.Length + tax1.Length + 4]
                };
                Buffer.BlockCopy(EncodingAscii.GetBytes(name), 0, argument.Data, 0, name.Length);
                argument.Data[name.Length] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(qty1), 0, argument.Data, (name.Length + 1), qty1.Length);
                argument.Data[name.Length + qty1.Length + 1] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(price1), 0, argument.Data, (name.Length + qty1.Length + 2), price1.Length);
                argument.Data[name.Length + qty1.Length + price1.Length + 2] = 28;
                Buffer.BlockCopy(tax1, 0, argument.Data, (name.Length + qty1.Length + price1.Length + 3), tax1.Length);
                // The last separator goes at the sum of all four field lengths plus the three
                // earlier separators, which is the final byte of the array.
                argument.Data[name.Length + price1.Length + qty1.Length + 3 + tax1.Length] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Аннулировать строку фиксального чека
        /// </summary>
        /// <param name="name"></param>
        /// <param name="qty"></param>
        /// <param name="price"></param>
        /// <param name="tax"></param>
        public void CancelReceiptItem(string name, decimal qty, decimal price, Taxes tax)
        {
            lock (_sync)
            {
                var qty1 = qty.ToString("#.###").Replace(",", ".");
                var price1 = price.ToString("#.###").Replace(",", ".");
                // The only difference from ReceiptItem: the tax enum value plus 8 is encoded and
                // sent with the same Fo command. The outer byte cast wraps silently if the sum
                // goes past 255.
                var tax1 = PrinterHelper.Bytetobyte3((byte)((byte)tax + 8));
                var argument = new WriteArgument
                {
                    Command = Commands.Fo,
                    Data = new byte[name.Length + qty1.Length + price1.Length + tax1.Length + 4]
                };
                Buffer.BlockCopy(EncodingAscii.GetBytes(name), 0, argument.Data, 0, name.Length);
                argument.Data[name.Length] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(qty1), 0, argument.Data, (name.Length + 1), qty1.Length);
                argument.Data[name.Length + qty1.Length + 1] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(price1), 0, argument.Data, (name.Length + qty1.Length + 2), price1.Length);
                argument.Data[name.Length + qty1.Length + price1.Length + 2] = 28;
                Buffer.BlockCopy(tax1, 0, argument.Data, (name.Length + qty1.Length + price1.Length + 3), tax1.Length);
                argument.Data[name.Length + price1.Length + qty1.Length + 3 + tax1.Length] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Закрытие фискального чека
        /// </summary>
        /// <param name="arguments"></param>
        public void EndFiscalReceipt(List<Payments> arguments)
        {
            lock (_sync)
            {
                // Two passes: the first sizes the buffer and the second fills it. Both passes must
                // format each sum and payment type the same way, or the offsets would not match
                // the array size.
                var allLength = 0;
                foreach (var payments in arguments)
                {
                    // Comments longer than 40 characters are cut on the caller's own Payments
                    // objects, so the shortened text remains visible after the call. A null
                    // comment throws NullReferenceException.
                    if (payments.Coment.Length > 40) payments.Coment = payments.Coment.Substring(0, 40);
                    var payment = PrinterHelper.Bytetobyte3((byte)payments.TypePayment);
                    // Each payment takes comment, 28, sum, 28, payment type, 28, which is the
                    // three lengths plus 3. A payment with an empty comment and sum 10 takes 0 + 1
                    // + 2 + 1 + type length + 1 bytes.
                    allLength += (payments.Coment.Length + payments.Sum.ToString("#.###").Replace(",", ".").Length +
                                     payment.Length + 3);
                }
                // An empty list gives a zero-length payload, so Ff is sent with no fields at all.
                var argument = new WriteArgument
                {
                    Command = Commands.Ff,
                    Data = new byte[allLength]
                };
                // start walks through the buffer. After the last payment it equals allLength,
                // which is why the first pass must count exactly what the second pass writes.
                var start = 0;
                foreach (var payments in arguments)
                {
                    var payment = PrinterHelper.Bytetobyte3((byte)payments.TypePayment);
                    var sum = payments.Sum.ToString("#.###").Replace(",", ".");
                    Buffer.BlockCopy(EncodingAscii.GetBytes(payments.Coment), 0, argument.Data, start, payments.Coment.Length);
                    start += payments.Coment.Length;
                    argument.Data[start] = 28;
                    start += 1;
                    Buffer.BlockCopy(EncodingAscii.GetBytes(sum), 0, argument.Data, start, sum.Length);
                    start += sum.Length;
                    argument.Data[start] = 28;
                    start += 1;
                    Buffer.BlockCopy(payment, 0, argument.Data, start, payment.Length);
                    start += payment.Length;
                    argument.Data[start] = 28;
                    start += 1;
                }
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Аннулирование открытого чека
        /// </summary>
        /// <returns></returns>
        public decimal CancelReceipt()
        {
            lock (_sync)
            {
                // Fc carries no payload. The reply's data holds the amount, which is returned as a
                // decimal.
                var argument = new WriteArgument { Command = Commands.Fc };
                WriteCommand(argument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.CancelReceipt);
                }
                // The trailing byte of the data is dropped, and the dot in the reply is replaced
                // by a comma before decimal.Parse. decimal.Parse uses the current culture's number
                // format.
                var res = decimal.Parse(EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1).Replace(".", ","));
                return res;
            }
        }

        /// <summary>
        /// Скидка / надбавка на операцию
        /// </summary>
        /// <param name="sum">сумма надбавки / скидки</param>
        /// <param name="text">текст печатаемый в чеке</param>
        public void DiscountItem(decimal sum, string text)
        {
            // An amount of zero sends nothing to the device.
            if (sum == 0) return;
            lock (_sync)
            {
                // Only the magnitude is sent; the sign selects the type code, 3 for a negative
                // amount and 2 for a positive one. So -1.5 is sent as "1.5" with type 3.
                var sum1 = Math.Abs(sum).ToString("#.###").Replace(",", ".");
                var type = PrinterHelper.Bytetobyte3((byte)(sum < 0 ? 3 : 2));
                // Field order is amount, type, text here, unlike the item commands, where the text
                // comes first.
                var argument = new WriteArgument
                {
                    Command = Commands.Di,
                    Data = new byte[text.Length + sum1.Length + type.Length +3]
                };
                Buffer.BlockCopy(EncodingAscii.GetBytes(sum1), 0, argument.Data, 0, sum1.Length);
                argument.Data[sum1.Length] = 28;
                Buffer.BlockCopy(type, 0, argument.Data, (sum1.Length + 1), type.Length);
                argument.Data[sum1.Length + type.Length + 1] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, (sum1.Length + type.Length + 2), text.Length);
                argument.Data[text.Length + sum1.Length + type.Length + 2] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Скидка / надбавка на чек
        /// </summary>
        /// <param name="sum">сумма надбавки / скидки</param>
        /// <param name="text">текст печатаемый в чеке</param>
        public void DiscountReceipt(decimal sum, string text)
        {
            if (sum == 0) return;
            lock (_sync)
            {
                var sum1 = Math.Abs(sum).ToString("#.###").Replace(",", ".");
                // Same as DiscountItem over the same Di command, but with type code 1 for a
                // negative amount and 0 for a positive one.
                var type = PrinterHelper.Bytetobyte3((byte)(sum < 0 ? 1 : 0));
                var argument = new WriteArgument
                {
                    Command = Commands.Di,
                    Data = new byte[text.Length + sum1.Length + type.Length + 3]
                };
                Buffer.BlockCopy(EncodingAscii.GetBytes(sum1), 0, argument.Data, 0, sum1.Length);
                argument.Data[sum1.Length] = 28;
                Buffer.BlockCopy(type, 0, argument.Data, (sum1.Length + 1), type.Length);
                argument.Data[sum1.Length + type.Length + 1] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, (sum1.Length + type.Length + 2), text.Length);
                argument.Data[text.Length + sum1.Length + type.Length + 2] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Печатает свой текст
        /// </summary>
        /// <param name="text"></param>
        public void PrintText(string text)
        {
            // These two strings are passed to SendEscPos as hexadecimal text, named for switching
            // bold on and off.
            const string prepareBold = "1B4501";
            const string endBold = "1B4500";
            var flag = false;
            // Every "{bold}" marker is removed wherever it stands, and the whole line prints bold.
            // The bold-on sequence is its own exchange, sent before this method's lock is taken.
            if (text.Contains("{bold}"))
            {
                flag = true;
                text = text.Replace("{bold}", string.Empty);
                SendEscPos(prepareBold);
            }
            lock (_sync)
            {
                // Data is text.Length + 1 bytes long. The encoded text fills all but the last
                // slot, and the last slot gets the 28 separator.
                var argument = new WriteArgument
                {
                    Command = Commands.Nt,
                    Data = new byte[text.Length + 1]
                };
                var tt = EncodingAscii.GetBytes(text);
                Buffer.BlockCopy(tt, 0, argument.Data, 0, tt.Length);
                argument.Data[argument.Data.Length - 1] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
            // Bold is switched off only if it was switched on. If printing the text throws, this
            // step does not run.
            if (flag)
            {
                SendEscPos(endBold);
            }
        }

        /// <summary>
        /// Выводит информацию на 2 строчный дисплей
        /// </summary>
        /// <param name="line1">Первая строчка</param>
        /// <param name="line2">Вторая строчка</param>
        public void ShowTextToDisplay(string line1, string line2)
        {
            lock (_sync)
            {
                // The inner lock re-enters the monitor this thread already holds, so it adds no
                // further exclusion.
                lock (_sync)
                {
                    // Each line is cut to 20 characters, and the first is padded with spaces to
                    // exactly 20, so the second line always starts at position 21 with no
                    // separator between them. For example, "Total" becomes "Total" followed by 15
                    // spaces. The second line is not padded.
                    if (line1.Length > 20)
                        line1 = line1.Substring(0, 20);
                    if (line2.Length > 20)
                        line2 = line2.Substring(0, 20);
                    line1 += new string(' ', 20 - line1.Length);
                    var argument = new WriteArgument
                    {
                        Command = Commands.Nd,
                        Data = new byte[line1.Length + line2.Length + 1]
                    };
                    Buffer.BlockCopy(EncodingAscii.GetBytes(line1), 0, argument.Data, 0, line1.Length);
                    Buffer.BlockCopy(EncodingAscii.GetBytes(line2), 0, argument.Data, line1.Length, line2.Length);
                    argument.Data[line1.Length + line2.Length] = 28;
                    WriteCommand(argument);
                    ReadCommand();
                }
            }
        }

        /// <summary>
        /// Внесение/выемка
        /// </summary>
        /// <param name="sum"></param>
        public void PaidInOut(decimal sum)
        {
            lock (_sync)
            {
                // The description is always empty, so the payload starts with a bare 28.
                const string description = "";
                var sum1 = Math.Abs(sum).ToString("#.###").Replace(",", ".");
                // Type 82 is used for a positive amount and 80 for zero or a negative one. The
                // amount itself is sent without a sign, so -20 is sent as "20" with type 80, and
                // zero becomes an empty field.
                var type = PrinterHelper.Bytetobyte3((byte)(sum > 0 ? 82 : 80));
                var argument = new WriteArgument
                {
                    Command = Commands.No,
                    Data = new byte[description.Length + sum1.Length + type.Length + 3]
                };
                Buffer.BlockCopy(EncodingAscii.GetBytes(description), 0, argument.Data, 0, description.Length);
                argument.Data[description.Length] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(sum1), 0, argument.Data, (description.Length + 1), sum1.Length);
                argument.Data[description.Length + sum1.Length + 1] = 28;
                Buffer.BlockCopy(type, 0, argument.Data, (description.Length + sum1.Length + 2), type.Length);
                argument.Data[description.Length + sum1.Length + type.Length + 2] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
            // After the exchange, and outside the lock, the non-fiscal receipt is closed with the
            // drawer opened, as a second command.
            EndNotFiscalReceipt(DrawerOptions.OpenCashDrawer);
        }

        /// <summary>
        /// Закрытиe нe фиcкального чека
        /// </summary>
        public void EndNotFiscalReceipt(DrawerOptions options)
        {
            lock (_sync)
            {
                // Same payload rule as ZReportPrint: NotOpenCashDrawer sends Nf without data, and
                // any other option is sent as one field.
                var options1 = PrinterHelper.Bytetobyte3((byte)options);
                var argument = new WriteArgument
                {
                    Command = Commands.Nf,
                    Data = new byte[options1.Length + 1]
                };
                Buffer.BlockCopy(options1, 0, argument.Data, 0, options1.Length);
                argument.Data[options1.Length] = 28;
                if (options == DrawerOptions.NotOpenCashDrawer)
                {
                    argument.Data = null;
                }
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Печать в чеке сумму денежных средств
        /// </summary>
        /// <param name="text"></param>
        /// <param name="sum"></param>
        /// <param name="digits"></param>
        public void PrintTextAndNumber(string text, decimal sum, DigitsOptions digits)
        {
            lock (_sync)
            {
                // Shares the No command with PaidInOut and RefundCash. Here the sum keeps its
                // sign, and the third field is the digits option rather than a type code.
                var sumD = sum.ToString("#.###").Replace(",", ".");
                var dig = PrinterHelper.Bytetobyte3((byte)digits);
                var argument = new WriteArgument
                {
                    Command = Commands.No,
                    Data = new byte[text.Length + sumD.Length + dig.Length + 3]
                };
                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, 0, text.Length);
                argument.Data[text.Length] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(sumD), 0, argument.Data, (text.Length + 1), sumD.Length);
                argument.Data[text.Length + sumD.Length + 1] = 28;
                Buffer.BlockCopy(dig, 0, argument.Data, (text.Length + sumD.Length + 2), dig.Length);
                argument.Data[text.Length + sumD.Length + dig.Length + 2] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Выдача денежных средств
        /// </summary>
        /// <param name="sum"></param>
        /// <param name="text"></param>
        public void RefundCash(decimal sum, string text)
        {
            lock (_sync)
            {
                // Only the magnitude is sent, with the fixed type code 84 as the third field after
                // the text and the sum.
                var sum1 = Math.Abs(sum).ToString("#.###").Replace(",", ".");
                var type = PrinterHelper.Bytetobyte3(84);
                var argument = new WriteArgument
                {
                    Command = Commands.No,
                    Data = new byte[text.Length + sum1.Length + type.Length + 3]
                };
                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, 0, text.Length);
                argument.Data[text.Length] = 28;
                Buffer.BlockCopy(EncodingAscii.GetBytes(sum1), 0, argument.Data, (text.Length + 1), sum1.Length);
                argument.Data[text.Length + sum1.Length + 1] = 28;
                Buffer.BlockCopy(type, 0, argument.Data, (text.Length + sum1.Length + 2), type.Length);
                argument.Data[text.Length + sum1.Length + type.Length + 2] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Чтение универсального счетчика
        /// </summary>
        /// <param name="counter"></param>
        /// <returns></returns>
        public decimal ReadFiscalDeviceCounters(FiscalDeviceCounters counter)
        {
            lock (_sync)
            {
                // Gt is sent with the counter id as its one field. The reply data, minus its
                // trailing byte, is the counter value as text.
                var counter1 = PrinterHelper.Bytetobyte3((byte)counter);
                var argument = new WriteArgument
                {
                    Command = Commands.Gt,
                    Data = new byte[counter1.Length + 1]
                };
                Buffer.BlockCopy(counter1, 0, argument.Data, 0, counter1.Length);
                argument.Data[counter1.Length] = 28;
                WriteCommand(argument);
                var readArgument = ReadCommand();
                // A reply with no data is an error here, because there is nothing to parse.
                if (readArgument.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.EmptyDataException);
                }
                return decimal.Parse(EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1).Replace(".", ","));
            }
        }

        /// <summary>
        /// Вывод на дисплей покупателя даты и времени
        /// </summary>
        public void ShowDateTimeToDisplay()
        {
            lock (_sync)
            {
                // No payload is sent; the reply is only checked for an error code.
                var argument = new WriteArgument { Command = Commands.Dt };
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Отсылка соманд в формате ESC/POS. Осторожно!
        /// </summary>
        public void SendEscPos(string value)
        {
            lock (_sync)
            {
                // A space is appended only to reserve one byte, and the next line overwrites it
                // with the 28 separator, so the payload is the value's bytes followed by 28. The
                // string is sent as characters and is not turned into raw bytes here.
                var argument = new WriteArgument { Command = Commands.Eс, Data = EncodingAscii.GetBytes(value + " ") };
                argument.Data[argument.Data.Length - 1] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Установка параметров печати штрих-кода.
        /// </summary>
        /// <param name="horizontalSize">Ширина штрихового символа по горизонтали</param>
        /// <param name="height">Высота печати штриххового символа</param>
        /// <param name="printingPosition">Местоположение печати символа</param>
        /// <param name="charPrintPosition">Положение символов выводимого У1160 штрих-кода</param>
        public void SetSettingPrintBarcode(int horizontalSize, int height, int printingPosition, int charPrintPosition)
        {
            // Each setting is formatted as two hex digits after the command prefix, matching the
            // hex-character form of the command.
            SendEscPos(string.Format("1D77{0:X2}", horizontalSize));
            SendEscPos(string.Format("1D68{0:X2}", height));
            // Four separate exchanges. If one of them throws, the settings sent before it stay
            // applied.
            SendEscPos(string.Format("1B61{0:X2}", printingPosition));
            SendEscPos(string.Format("1D48{0:X2}", charPrintPosition));
        }

        /// <summary>
        /// Печать штрих-кода Code 128
        /// </summary>
        /// <param name="barcode"></param>
        public void PrintCode128(string barcode)
        {
            // PrinterHelper.GetCode128 builds the command string from the barcode text using the
            // same cp866 encoding. The result goes out as one ESC/POS exchange.
            SendEscPos(PrinterHelper.GetCode128(barcode, EncodingAscii));
        }

        /// <summary>
        /// Открытия денежного ящика
        /// </summary>
        public void OpenCashDrawer(bool isPrintCheck)
        {
            // With isPrintCheck false, the status check is skipped and a raw ESC/POS sequence is
            // sent instead of the Od command.
            if (isPrintCheck)
            {
                // Reading Status is its own exchange under its own lock acquisition; the check and
                // the Od command follow under a second one.
                var status = Status;
                lock (_sync)
                {
                    // The drawer opens only when neither a fiscal nor a non-fiscal receipt is
                    // open. Otherwise a plain Exception, not a PriviviaPrinterException, is
                    // thrown.
                    if ((status & Enums.Status.FiscalReceiptBegin) == 0 && (status & Enums.Status.NotFiscalReceiptBegin) == 0)
                    {
                        var argument = new WriteArgument { Command = Commands.Od };
                        WriteCommand(argument);
                        ReadCommand();
                    }
                    else throw new Exception("Невозможно открыть денежный ящик в открытом чеке!");
                }
            }
            else SendEscPos("1B70001020");
        }

        /// <summary>
        /// Накопление количественного регистраторов
        /// </summary>
        /// <returns></returns>
        /// <exception cref="PriviviaPrinterException"></exception>
        public decimal ReadAccumulatedTotal()
        {
            lock (_sync)
            {
                var argument = new WriteArgument { Command = Commands.Rg };
                WriteCommand(argument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.EmptyDataException);
                }
                // Unlike the other numeric replies, spaces are removed and the text is parsed with
                // the invariant culture. The dot is therefore read as the decimal point without
                // being swapped for a comma.
                return decimal.Parse(EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1).Replace(" ", string.Empty), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Чтение накопления с начала чека
        /// </summary>
        /// <returns></returns>
        /// <exception cref="PriviviaPrinterException"></exception>
        public SsDataArgument ReadDataReceipt()
        {
            lock (_sync)
            {
                var s = new SsDataArgument();
                var argument = new WriteArgument { Command = Commands.Ss };
                WriteCommand(argument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.EmptyDataException);
                }
                // The data is split on byte 28 with empty entries removed, so an empty field
                // disappears and every later field moves down one position. Fewer than nine fields
                // makes the indexing below throw IndexOutOfRangeException.
                var data = EncodingAscii.GetString(readArgument.Data).Split(new[] { EncodingAscii.GetString(new byte[] { 28 }) }, StringSplitOptions.RemoveEmptyEntries);
                // Fields in order: Z number, receipt number, receipt sum as a long integer, then
                // six tax sums parsed as decimals with the dot swapped for a comma.
                s.Zno = int.Parse(data[0]);
                s.ReceiptNo = int.Parse(data[1]);
                s.ReceiptSum = long.Parse(data[2]);
                s.Tax1Sum = decimal.Parse(data[3].Replace(".", ","));
                s.Tax2Sum = decimal.Parse(data[4].Replace(".", ","));
                s.Tax3Sum = decimal.Parse(data[5].Replace(".", ","));
                s.Tax4Sum = decimal.Parse(data[6].Replace(".", ","));
                s.Tax5Sum = decimal.Parse(data[7].Replace(".", ","));
                s.Tax6Sum = decimal.Parse(data[8].Replace(".", ","));
                return s;
            }
        }

        /// <summary>
        /// Печать доп информации в чеке
        /// </summary>
        /// <param name="text"></param>
        public void PrintInfoPaymentOperation(string text)
        {
            lock (_sync)
            {
                var argument = new WriteArgument
                {
                    Command = Commands.Bi,
                    Data = new byte[text.Length + 1]
                };
                // The text plus a separator is the only field of the Bi command.
                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, 0, text.Length);
                argument.Data[text.Length] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Читает содержимое глобального буфера принтера
        /// </summary>
        /// <param name="receiptNumber"></param>
        /// <returns></returns>
        public string ReadReceipt(long receiptNumber)
        {
            lock (_sync)
            {
                // The "#" format turns receipt 0 into an empty field.
                var recStr = receiptNumber.ToString("#");
                var argument = new WriteArgument
                {
                    Command = Commands.Rj,
                    Data = new byte[recStr.Length + 1]
                };
                Buffer.BlockCopy(EncodingAscii.GetBytes(recStr), 0, argument.Data, 0, recStr.Length);
                argument.Data[recStr.Length] = 28;
                // This reply is not read through ReadCommand. The device sends the journal as
                // several chunks, each one acknowledged here, until a status frame ends the
                // stream.
                WriteCommand(argument);
                var sourceList = new List<byte>();
                // The loop ends when the device sends a status frame, either success or an error
                // that is thrown, or when no byte has come for the read timeout.
                var lastByteTime = DateTime.Now;
                while (true)
                {
                    // Polls every millisecond. The else branch at the bottom throws once nothing
                    // has arrived for the timeout since the last byte.
                    Thread.Sleep(1);
                    if (_port.BytesToRead > 0)
                    {
                        var answer = new List<byte>();
                        var bytes = new byte[1];
                        // A chunk is complete when it has at least three bytes and either its last
                        // byte is 3, or its third-last and second-last bytes are 13 and 10. In the
                        // second case the last byte is the chunk's checksum.
                        while (answer.Count < 3 || ((answer[answer.Count - 1] != 3) && ((answer[answer.Count - 3] != 13) || (answer[answer.Count - 2] != 10))))
                        {
                            if (_port.BytesToRead > 0)
                            {
                                _port.Read(bytes, 0, 1);
                                answer.Add(bytes[0]);
                                lastByteTime = DateTime.Now;
                            }
                            else
                            {
                                // Silence inside a chunk is measured against the same timeout,
                                // counted from the last byte received.
                                if ((DateTime.Now - lastByteTime).TotalMilliseconds > _timeOutReadToByte * 1000)
                                    throw new PriviviaPrinterDoesNotRespond(CultureString.NotReadCountBytes);
                                Thread.Sleep(1);
                            }
                        }
                        // A chunk framed by STX and ETX is the device's final status frame rather
                        // than a journal chunk. Its error code starts at character 4 and is one or
                        // two characters long, and 0 ends the read.
                        if ((answer[0] == 2) && (answer[answer.Count - 1] == 3))
                        {
                            var err = new byte();
                            try
                            {
                                err = byte.Parse(EncodingAscii.GetString(answer.ToArray()).Substring(4, answer[5] == 28 ? 1 : 2));
                            }
                            catch (Exception)
                            {
                                // A status code that cannot be parsed is handled like a bad chunk:
                                // input is cleared, byte 21 is sent and the loop waits for more.
                                ClearPort();
                                _port.Write(new[] { (byte)21 }, 0, 1);
                                continue;
                            }
                            // Status 0 ends the read, and the chunks collected so far are
                            // returned.
                            if (err == 0)
                            {
                                break;
                            }
                            // Codes above the count of known messages get the generic
                            // unknown-error text instead of a lookup.
                            if (err > byte.Parse(CultureString.CountError))
                            {
                                throw new PriviviaPrinterException(CultureString.UnknownError);
                            }
                            throw new PriviviaPrinterException(GetError(err));
                        }
                        // For a data chunk, the last byte is a one-byte checksum over all bytes
                        // before it. A chunk that matches is kept without that byte.
                        if (answer[answer.Count - 1] == PrinterHelper.GetCrc(answer.ToArray(), 0, answer.Count - 1))
                        {
                            var rr = new byte[answer.Count - 1];
                            Buffer.BlockCopy(answer.ToArray(), 0, rr, 0, answer.Count - 1);
                            sourceList.AddRange(rr);
                            // Any leftover input is dropped before answering, and then byte 6
                            // accepts the chunk.
                            ClearPort();
                            _port.Write(new[] { (byte)6 }, 0, 1);
                        }
                        else
                        {
                            // On a checksum mismatch the chunk is discarded and byte 21 is sent
                            // instead of 6.
                            ClearPort();
                            _port.Write(new[] { (byte)21 }, 0, 1);
                        }
                    }
                    else if ((DateTime.Now - lastByteTime).TotalMilliseconds > _timeOutReadToByte * 1000)
                        throw new PriviviaPrinterDoesNotRespond(CultureString.NotReadCountBytes);
                }
                // Chunks are joined in arrival order and decoded as cp866, and the line endings
                // inside them are kept.
                return EncodingAscii.GetString(sourceList.ToArray());
            }
        }

        /// <summary>
        /// Добавляет заначение в счетчик
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="counter"></param>
        public void AddAmountCounter(decimal amount, ExtraCounters counter)
        {
            lock (_sync)
            {
                // Fields are the amount, then the counter id. The "#.###" format turns an amount
                // of 0 into an empty field.
                var counterByte = PrinterHelper.Bytetobyte3((byte)counter);
                var am = amount.ToString("#.###").Replace(",", ".");
                var argument = new WriteArgument
                {
                    Command = Commands.Cs,
                    Data = new byte[am.Length + counterByte.Length + 2]
                };
                Buffer.BlockCopy(EncodingAscii.GetBytes(am), 0, argument.Data, 0, am.Length);
                argument.Data[am.Length] = 28;
                Buffer.BlockCopy(counterByte, 0, argument.Data, (am.Length + 1), counterByte.Length);
                argument.Data[am.Length + counterByte.Length + 1] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Сброс открытого чека (фискального или нефискального)
        /// </summary>
        public void StateReset()
        {
            // Status is read once. A fiscal receipt is cancelled and the method returns; otherwise
            // an open non-fiscal receipt is closed without opening the drawer. With neither open,
            // nothing is sent.
            var status = Status;
            if ((status & Enums.Status.FiscalReceiptBegin) != 0)
            {
                CancelReceipt();
                return;
            }
            if ((status & Enums.Status.NotFiscalReceiptBegin) != 0)
            {
                EndNotFiscalReceipt(DrawerOptions.NotOpenCashDrawer);
            }
        }

        /// <summary>
        /// Печать нулевого чека
        /// </summary>
        public void PrintTestReceipt()
        {
            // Three separate locked exchanges: open a fiscal receipt, print the resource text,
            // then close it with one cash payment of 0, whose sum formats to an empty field.
            BeginFiscalReceipt();
            PrintText(CultureString.NullReceipt);
            EndFiscalReceipt(new List<Payments>
            {
                new Payments { Coment = string.Empty, Sum = 0, TypePayment = PaymentType.PayCash }
            });
        }

        /// <summary>
        /// Статус реального состояния принтера.
        /// </summary>
        public Status Status
        {
            get
            {
                lock (_sync)
                {
                    // The St reply text is parsed as a byte and cast to the Status flags, so
                    // several flags can be set at once. OpenCashDrawer and StateReset test them
                    // one at a time.
                    var argument = new WriteArgument { Command = Commands.St };
                    WriteCommand(argument);
                    var readArgument = ReadCommand();
                    if (readArgument.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }
                    // The data minus its trailing byte must be a number from 0 to 255, or
                    // byte.Parse throws.
                    return (Status)byte.Parse(EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1));
                }
            }
        }

        /// <summary>
        /// Страна устройства в текущий момент
        /// </summary>
        public string CountryDevice
        {
            get
            {
                lock (_sync)
                {
                    var argument = new WriteArgument { Command = Commands.Cc };
                    WriteCommand(argument);
                    var readArgument = ReadCommand();
                    if (readArgument.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }
                    // Returned as raw text without the trailing byte.
                    return EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1);
                }
            }
        }

        /// <summary>
        /// Crc32 чека
        /// </summary>
        public string Crc32
        {
            get
            {
                lock (_sync)
                {
                    var argument = new WriteArgument { Command = Commands.Cr };
                    WriteCommand(argument);
                    var readArgument = ReadCommand();
                    if (readArgument.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }
                    // Returned as text exactly as the device sends it; nothing is computed
                    // locally.
                    return EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1);
                }
            }
        }

        /// <summary>
        /// Номер Чека
        /// </summary>
        public int ReceiptNumber
        {
            get
            {
                lock (_sync)
                {
                    var argument = new WriteArgument { Command = Commands.Fk };
                    WriteCommand(argument);
                    var readArgument = ReadCommand();
                    if (readArgument.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }
                    // The Fk reply is parsed as an int using the current culture.
                    return int.Parse(EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1));
                }
            }
        }

        /// <summary>Тип принтера
        /// Gets the type of the printer.
        /// </summary>
        /// <value>
        /// The type of the printer.
        /// </value>
        public PrinterType PrinterType { get; private set; }

        /// <summary>
        /// Количество печатаемых символов в строке из запаса шрифтов Нормального шрифта.
        /// Свойство имеет один байт со значением ASCII (от «2» до «5» - для рулонов с шириной 37 мм, 45 мм,  57 мм, 
        /// от «2» до 14» - 76 мм, от «16» до «28» - 80 мм, 110 мм)
        /// </summary>
        public byte MaxWidthPrintingLine
        {
            get
            {
                // Stored as a byte parameter. The setter sends the number as decimal text through
                // SetByteParam.
                return GetByteParam(FiscalDeviseParamOptions.MaxWidthPrintingLine);
            }
            set
            {
                SetByteParam(value, FiscalDeviseParamOptions.MaxWidthPrintingLine);
            }
        }

        /// <summary>
        /// Количество печатаемых символов в нефискальном чеке, чрез Nt печать(21 - 22)
        /// </summary>
        public byte MaxWidthPrintingLineNoFiscal
        {
            get
            {
                // Derived locally as five less than the normal width. A width below 5 wraps around
                // in the default unchecked context; for example, 3 gives 254.
                return (byte)(MaxWidthPrintingLine - 5);
            }
        }

        /// <summary>
        /// Gets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        /// <exception cref="PriviviaPrinterException"></exception>
        public string SerialNumber
        {
            get
            {
                lock (_sync)
                {
                    var argument = new WriteArgument { Command = Commands.Ic };
                    WriteCommand(argument);
                    var readArgument = ReadCommand();
                    if (readArgument.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }
                    // The first three characters and the trailing byte are dropped. A 12-byte data
                    // block yields the eight characters at positions 3 to 10.
                    return EncodingAscii.GetString(readArgument.Data).Substring(3, readArgument.Data.Length - 4);
                }
            }
        }

        /// <summary>
        /// CheckSum версии
        /// </summary>
        /// <value>
        /// The check sum and version.
        /// </value>
        public VersionArgument CheckSumAndVersion
        {
            get
            {
                lock (_sync)
                {
                    var res = new VersionArgument();
                    var argument = new WriteArgument { Command = Commands.Vr };
                    WriteCommand(argument);
                    var readArgument = ReadCommand();
                    if (readArgument.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }
                    // The checksum is the first two characters and the version is the single
                    // character at index 3, both upper-cased; index 2 is skipped.
                    res.CheckSum = (EncodingAscii.GetString(readArgument.Data).Substring(0, 2)).ToUpper();
                    res.Version = (EncodingAscii.GetString(readArgument.Data).Substring(3, 1)).ToUpper();
                    return res;
                }
            }
        }

        /// <summary>
        /// Дата-время (срез времени)
        /// </summary>
        /// <value>
        /// The date time.
        /// </value>
        public DateTime DateTime
        {
            get
            {
                // The date parameter is read as yyyyMMdd and the time parameter as HHmm; only the
                // first 8 and 4 characters are used.
                var date = GetStringParam(FiscalDeviseParamOptions.Date).Substring(0, 8);
                var time = GetStringParam(FiscalDeviseParamOptions.Time).Substring(0, 4);
                var dateTime = DateTime.ParseExact(date + time, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                // The device time has no seconds, so the seconds of the local clock at the moment
                // of reading are added.
                return dateTime.AddSeconds(System.DateTime.Now.Second);
            }
            set
            {
                var date = GetStringParam(FiscalDeviseParamOptions.Date).Substring(0, 8);
                var time = GetStringParam(FiscalDeviseParamOptions.Time).Substring(0, 4);
                // Both current values are read first, and each part is written only if it differs.
                // That gives up to two Pr exchanges, date first; the seconds of the value are
                // ignored.
                if (value.ToString("yyyyMMdd") != date)
                {
                    SetStringParam(value.ToString("yyyyMMdd"), FiscalDeviseParamOptions.Date);
                }
                if (value.ToString("HHmm") != time)
                {
                    SetStringParam(value.ToString("HHmm"), FiscalDeviseParamOptions.Time);
                }
            }
        }

        /// <summary>
        /// Идентификационный параметр кассира
        /// </summary>
        /// <value>
        /// The read cashier.
        /// </value>
        public string CashierName
        {
            get
            {
                // A direct pass-through to the IdentificationParameter text, in both directions.
                return GetStringParam(FiscalDeviseParamOptions.IdentificationParameter);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.IdentificationParameter);
            }
        }

        /// <summary>
        /// Параметры эксплуатации
        /// </summary>
        /// <value>
        /// The operating parameter.
        /// </value>
        public OperatingParameter OperatingParameter
        {
            get
            {
                // The stored byte is cast to the OperatingParameter enum without any check for
                // undefined bits.
                return (OperatingParameter)GetByteParam(FiscalDeviseParamOptions.OperatingParameter);
            }
            set
            {
                SetByteParam((byte)value, FiscalDeviseParamOptions.OperatingParameter);
            }
        }

        /// <summary>
        /// Параметры подключения периферии
        /// </summary>
        /// <value>
        /// The peripheral parameter.
        /// </value>
        public PeripheryParameter PeripheryParameter
        {
            get
            {
                return (PeripheryParameter)GetByteParam(FiscalDeviseParamOptions.Periphery);
            }

            set
            {
                SetByteParam((byte)value, FiscalDeviseParamOptions.Periphery);
            }
        }

        /// <summary>
        /// Номер терминала
        /// </summary>
        /// <value>
        /// The terminal number.
        /// </value>
        public byte TerminalNumber
        {
            get
            {
                return GetByteParam(FiscalDeviseParamOptions.TerminalNumber);
            }
            set
            {
                SetByteParam(value, FiscalDeviseParamOptions.TerminalNumber);
            }
        }

        /// <summary>
        /// Пустых строк после кассового чека
        /// </summary>
        public byte EmptyLinesAfterReceipt
        {
            get
            {
                return GetByteParam(FiscalDeviseParamOptions.EmptyLinesAfterReceipt);
            }
            set
            {
                SetByteParam(value, FiscalDeviseParamOptions.EmptyLinesAfterReceipt);
            }
        }

        /// <summary>
        /// Место обреза
        /// </summary>
        public byte CutingPlace
        {
            get
            {
                return GetByteParam(FiscalDeviseParamOptions.CutingPlace);
            }
            set
            {
                SetByteParam(value, FiscalDeviseParamOptions.CutingPlace);
            }
        }

        /// <summary>
        /// Интервал проверки телереклама
        /// </summary>
        public byte DisplayPublicityTimeout
        {
            get
            {
                return GetByteParam(FiscalDeviseParamOptions.DisplayPublicityTimeout);
            }
            set
            {
                SetByteParam(value, FiscalDeviseParamOptions.DisplayPublicityTimeout);
            }
        }

        /// <summary>
        /// Длительность импульса ДЯ
        /// </summary>
        public byte DrawerImpulse
        {
            get
            {
                return GetByteParam(FiscalDeviseParamOptions.DrawerImpulse);
            }
            set
            {
                SetByteParam(value, FiscalDeviseParamOptions.DrawerImpulse);
            }
        }

        /// <summary>
        /// скорость RS232
        /// </summary>
        public Rs232Speed Rs232Speed
        {
            get
            {
                return (Rs232Speed)GetByteParam(FiscalDeviseParamOptions.Rs232Speed);
            }
            set
            {
                lock (_sync)
                {
                    var enumToArray = PrinterHelper.Bytetobyte3(32);
                    // The new speed is sent as the enum's numeric value in decimal text, as the
                    // second field after the parameter id.
                    var baudRate = ((byte)value).ToString("#");
                    var argument = new WriteArgument
                    {
                        Command = Commands.Pr,
                        Data = new byte[baudRate.Length + enumToArray.Length + 2]
                    };
                    Buffer.BlockCopy(enumToArray, 0, argument.Data, 0, enumToArray.Length);
                    argument.Data[enumToArray.Length] = 28;
                    //insert command Options and Array
                    Buffer.BlockCopy(EncodingAscii.GetBytes(baudRate), 0, argument.Data, (enumToArray.Length + 1), baudRate.Length);
                    argument.Data[baudRate.Length + enumToArray.Length + 1] = 28;
                    WriteCommand(argument);
                    // The reply is read in reset mode, so a missing or unframed answer is
                    // accepted; only a framed reply carrying an error code throws.
                    ReadCommand(false, true);
                    // _baudRate is updated to match, so ResetConnection reopens the port at the
                    // new speed. An enum value not listed here leaves the old rate in place.
                    switch (value)
                    {
                        case Rs232Speed.S115200:
                            _baudRate = 115200;
                            break;

                        case Rs232Speed.S57600:
                            _baudRate = 57600;
                            break;

                        case Rs232Speed.S28800:
                            _baudRate = 28800;
                            break;

                        case Rs232Speed.S19200:
                            _baudRate = 19200;
                            break;

                        case Rs232Speed.S9600:
                            _baudRate = 9600;
                            break;

                        case Rs232Speed.S4800:
                            _baudRate = 4800;
                            break;
                        default:
                            break;
                    }
                    // After a 100 ms pause the port is rebuilt at the stored rate, all while the
                    // lock is still held.
                    Thread.Sleep(_timeOut);
                    ResetConnection();
                }
            }
        }

        /// <summary>
        /// + Сдвиг выводимого текста вправо
        /// </summary>
        public byte PrinterTextShift
        {
            get
            {
                return GetByteParam(FiscalDeviseParamOptions.PrinterTextShift);
            }
            set
            {
                SetByteParam(value, FiscalDeviseParamOptions.PrinterTextShift);
            }
        }

        /// <summary>
        /// Телереклама
        /// </summary>
        public string DisplayPublicityText
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.DisplayPublicityText);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.DisplayPublicityText);
            }
        }

        /// <summary>
        /// Скорость бегущей строки
        /// </summary>
        public byte DisplayPublicitySpeed
        {
            get
            {
                return GetByteParam(FiscalDeviseParamOptions.DisplayPublicitySpeed);
            }
            set
            {
                SetByteParam(value, FiscalDeviseParamOptions.DisplayPublicitySpeed);
            }
        }

        /// <summary>
        /// Название для тары суммы
        /// </summary>
        public string TaraAmountName
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.TaraAmountName);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.TaraAmountName);
            }
        }

        /// <summary>
        /// Название для тары количества
        /// </summary>
        public string TaraQuantityName
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.TaraQuantityName);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.TaraQuantityName);
            }
        }

        /// <summary>
        /// Десятичная степень формата денежного регистра
        /// </summary>
        public byte DecimalPlace
        {
            get
            {
                // PrinterHelper converts between the stored form and the exposed value in both
                // directions; the getter and setter use the matching pair.
                return PrinterHelper.GetDecimalPlaceFromRead(GetByteParam(FiscalDeviseParamOptions.DecimalPlace));
            }
            set
            {
                SetByteParam(PrinterHelper.GetDecimalPlaceFromSet(value), FiscalDeviseParamOptions.DecimalPlace);
            }
        }

        /// <summary>
        /// Пароль на изменение настроек
        /// </summary>
        public string PasswordForChange
        {
            set
            {
                // Write-only: there is no getter, so the stored password cannot be read back
                // through this class.
                SetStringParam(value, FiscalDeviseParamOptions.PasswordForChange);
            }
        }

        /// <summary>
        /// Название основной валюты
        /// </summary>
        public string MainValutaName
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.MainValutaName);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.MainValutaName);
            }
        }

        /// <summary>
        /// Прочие параметры
        /// </summary>
        public OthersParameters OthersParameters
        {
            get
            {
                // Read and written as a whole byte. IsOneStation builds on it with a
                // read-modify-write.
                return (OthersParameters)GetByteParam(FiscalDeviseParamOptions.PrinterAndOthersParameters);
            }
            set
            {
                SetByteParam((byte)value, FiscalDeviseParamOptions.PrinterAndOthersParameters);
            }
        }

        /// <summary>
        /// Минимальная Купюра
        /// </summary>
        public decimal MinBanknote
        {
            get
            {
                return GetDecimalParam(FiscalDeviseParamOptions.MinimumBanknote);
            }
            set
            {
                // Any value below 1, including negatives and fractions such as 0.5, is stored as
                // 0.
                if (value < 1) value = 0;
                SetDecimalParam(value, FiscalDeviseParamOptions.MinimumBanknote);
            }
        }

        /// <summary>
        /// Параметры сжатия строки чека
        /// </summary>
        public byte CompressionLine
        {
            get
            {
                return GetByteParam(FiscalDeviseParamOptions.ReceiptPrintingParameters);
            }
            set
            {
                SetByteParam(value, FiscalDeviseParamOptions.ReceiptPrintingParameters);
            }
        }

        /// <summary>
        /// Параметры принтера и дисплея
        /// </summary>
        public PrinterAndDisplayArgument PrinterAndDisplayParameters
        {
            get
            {
                // Two bits per speed. Neither bit set means 9600, only the first means 19200, only
                // the second means 38400 and both mean 57600, for the printer and the display
                // alike. A set port bit means USB and a clear one means RS232.
                var printerAndDisplayParams = (PrinterAndDisplayParams)GetByteParam(FiscalDeviseParamOptions.PrinterAndDisplayParameters);
                var dis = new PrinterAndDisplayArgument
                {
                    PrinterPort = (printerAndDisplayParams & PrinterAndDisplayParams.PrinterPort) == PrinterAndDisplayParams.Empty ? PrinterPort.Rs232 : PrinterPort.Usb,
                    PrinterSpeed =
                        ((printerAndDisplayParams & PrinterAndDisplayParams.SpeedPrinter1) != PrinterAndDisplayParams.Empty
                            ? ((printerAndDisplayParams & PrinterAndDisplayParams.SpeedPrinter2) != PrinterAndDisplayParams.Empty
                                ? PrinterSpeed.S57600
                                : PrinterSpeed.S19200)
                            : ((printerAndDisplayParams & PrinterAndDisplayParams.SpeedPrinter2) != PrinterAndDisplayParams.Empty
                                ? PrinterSpeed.S38400
                                : PrinterSpeed.S9600)),
                    DisplaySpeed = ((printerAndDisplayParams & PrinterAndDisplayParams.SpeedDisplay1) != PrinterAndDisplayParams.Empty
                            ? ((printerAndDisplayParams & PrinterAndDisplayParams.SpeedDisplay2) != PrinterAndDisplayParams.Empty
                                ? DisplaySpeed.S57600
                                : DisplaySpeed.S19200)
                            : ((printerAndDisplayParams & PrinterAndDisplayParams.SpeedDisplay2) != PrinterAndDisplayParams.Empty
                                ? DisplaySpeed.S38400
                                : DisplaySpeed.S9600))
                };
                return dis;
            }
            set
            {
                // Built from Empty, so the whole byte is replaced and any other bits stored in
                // this parameter are cleared. A speed outside the three cases leaves both of its
                // bits clear, which reads back as 9600.
                var printerAndDisplayParams = PrinterAndDisplayParams.Empty;
                if (value.PrinterPort == PrinterPort.Usb)
                {
                    printerAndDisplayParams |= PrinterAndDisplayParams.PrinterPort;
                }
                switch (value.PrinterSpeed)
                {
                    case PrinterSpeed.S19200:
                        printerAndDisplayParams |= PrinterAndDisplayParams.SpeedPrinter1;
                        break;

                    case PrinterSpeed.S38400:
                        printerAndDisplayParams |= PrinterAndDisplayParams.SpeedPrinter2;
                        break;

                    case PrinterSpeed.S57600:
                        printerAndDisplayParams = printerAndDisplayParams | PrinterAndDisplayParams.SpeedPrinter2 | PrinterAndDisplayParams.SpeedPrinter1;
                        break;
                }
                switch (value.DisplaySpeed)
                {
                    case DisplaySpeed.S19200:
                        printerAndDisplayParams |= PrinterAndDisplayParams.SpeedDisplay1;
                        break;

                    case DisplaySpeed.S38400:
                        printerAndDisplayParams |= PrinterAndDisplayParams.SpeedDisplay2;
                        break;

                    case DisplaySpeed.S57600:
                        printerAndDisplayParams = printerAndDisplayParams | PrinterAndDisplayParams.SpeedDisplay2 | PrinterAndDisplayParams.SpeedDisplay1;
                        break;
                }
                SetByteParam((byte)printerAndDisplayParams, FiscalDeviseParamOptions.PrinterAndDisplayParameters);
            }
        }

        /// <summary>
        /// Таймаут запроса возобновления
        /// </summary>
        public byte PaperTimeout
        {
            get
            {
                return GetByteParam(FiscalDeviseParamOptions.PaperTimeout);
            }
            set
            {
                SetByteParam(value, FiscalDeviseParamOptions.PaperTimeout);
            }
        }

        /// <summary>
        /// Таймаут запроса повтора
        /// </summary>
        public byte ReceiptRepeatTimeout
        {
            get
            {
                return GetByteParam(FiscalDeviseParamOptions.ReceiptRepeatTimeout);
            }
            set
            {
                SetByteParam(value, FiscalDeviseParamOptions.ReceiptRepeatTimeout);
            }
        }

        /// <summary>
        /// Количество печатаемых строк на ленте контрольной
        /// </summary>
        /// <exception cref="System.Exception">OverflowException</exception>
        public int CountLineControlPaper
        {
            get
            {
                // The explicit decimal-to-int cast drops the fraction and throws OverflowException
                // outside the int range.
                return (int)GetDecimalParam(FiscalDeviseParamOptions.CountLineControlPaper);
            }
            set
            {
                // The int is written with four decimals; for example, 300 is sent as "300.0000".
                SetDecimalParam(value, FiscalDeviseParamOptions.CountLineControlPaper);
            }
        }

        /// <summary>
        /// Тип налогового учета
        /// </summary>
        public byte TaxCountingType
        {
            get
            {
                return GetByteParam(FiscalDeviseParamOptions.TaxCountingType);
            }
            set
            {
                // Only 0 and 1 are accepted. Anything larger throws before any exchange takes
                // place.
                if (value > 1)
                {
                    throw new PriviviaPrinterException(CultureString.Error13);
                }
                SetByteParam(value, FiscalDeviseParamOptions.TaxCountingType);
            }
        }

        /// <summary>
        /// Использовать вместе ЭКЛЗ
        /// </summary>
        public bool IsOneStation
        {
            get
            {
                // Each read is a device exchange through OthersParameters; nothing is cached.
                return (OthersParameters & Enums.OthersParameters.ElectronicJournalIncluded) != 0;
            }
            set
            {
                // A read-modify-write of the OthersParameters byte. Setting ORs the flag in;
                // clearing XORs it out only when it is present, so the other flags are kept. The
                // read and the write are separate lock acquisitions.
                var others = OthersParameters;
                if (value)
                {
                    others |= Enums.OthersParameters.ElectronicJournalIncluded;
                }
                else
                {
                    if ((others & Enums.OthersParameters.ElectronicJournalIncluded) != 0)
                    {
                        others ^= Enums.OthersParameters.ElectronicJournalIncluded;
                    }
                }
                OthersParameters = others;
            }
        }

        /// <summary>
        /// Текущая сумма чека
        /// </summary>
        public decimal CurentReceiptSum
        {
            get
            {
                lock (_sync)
                {
                    // Ft is sent with the literal option 1, and the reply is parsed like the other
                    // decimal replies.
                    var type = PrinterHelper.Bytetobyte3(1);
                    var argument = new WriteArgument
                    {
                        Command = Commands.Ft,
                        Data = new byte[type.Length + 1]
                    };
                    Buffer.BlockCopy(type, 0, argument.Data, 0, type.Length);
                    argument.Data[type.Length] = 28;
                    WriteCommand(argument);
                    var readArgument = ReadCommand();
                    if (readArgument.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }
                    return decimal.Parse(EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1).Replace(".", ","));
                }
            }
        }

        /// <summary>
        /// Each of these counter and credit name properties is a direct get and set pair over the
        /// string helpers, for the FiscalDeviseParamOptions value named in its body. Nothing is
        /// validated or cached, so every access is one exchange.
        /// </summary>
        public string PutIn1CounterName
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.PutIn2CounterName);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.PutIn2CounterName);
            }
        }

        public string PutOut1CounterName
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.PutOut2CounterName);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.PutOut2CounterName);
            }
        }

        public string PutIn2CounterName
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.PutIn3CounterName);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.PutIn3CounterName);
            }
        }

        public string PutOut2CounterName
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.PutOut3CounterName);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.PutOut3CounterName);
            }
        }

        public string PutIn3CounterName
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.PutIn4CounterName);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.PutIn4CounterName);
            }
        }

        public string PutOut3CounterName
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.PutOut4CounterName);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.PutOut4CounterName);
            }
        }

        public string PutIn4CounterName
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.PutIn5CounterName);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.PutIn5CounterName);
            }
        }

        public string PutOut4CounterName
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.PutOut5CounterName);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.PutOut5CounterName);
            }
        }

        public string Credit1Name
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.CounterCredit1);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.CounterCredit1);
            }
        }

        public string Credit2Name
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.CounterCredit2);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.CounterCredit2);
            }
        }

        public string Credit3Name
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.CounterCredit3);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.CounterCredit3);
            }
        }

        public string Credit4Name
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.CounterCredit4);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.CounterCredit4);
            }
        }

        public string Credit5Name
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.CounterCredit5);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.CounterCredit5);
            }
        }

        /// <summary>
        /// Tax rates go through SetDecimalParam, which always writes four decimals, so 20 is sent
        /// as "20.0000". The getters parse the reply like the other decimal replies.
        /// </summary>
        public decimal TaxRate1
        {
            get
            {
                return GetDecimalParam(FiscalDeviseParamOptions.TaxRate1);
            }
            set
            {
                SetDecimalParam(value, FiscalDeviseParamOptions.TaxRate1);
            }
        }

        public decimal TaxRate2
        {
            get
            {
                return GetDecimalParam(FiscalDeviseParamOptions.TaxRate2);
            }
            set
            {
                SetDecimalParam(value, FiscalDeviseParamOptions.TaxRate2);
            }
        }

        public decimal TaxRate3
        {
            get
            {
                return GetDecimalParam(FiscalDeviseParamOptions.TaxRate3);
            }
            set
            {
                SetDecimalParam(value, FiscalDeviseParamOptions.TaxRate3);
            }
        }

        public decimal TaxRate4
        {
            get
            {
                return GetDecimalParam(FiscalDeviseParamOptions.TaxRate4);
            }
            set
            {
                SetDecimalParam(value, FiscalDeviseParamOptions.TaxRate4);
            }
        }

        public decimal TaxRate5
        {
            get
            {
                return GetDecimalParam(FiscalDeviseParamOptions.TaxRate5);
            }
            set
            {
                SetDecimalParam(value, FiscalDeviseParamOptions.TaxRate5);
            }
        }

        /// <summary>
        /// Заголовочные строки чека
        /// </summary>
        /// <value>
        /// The header1.
        /// </value>
        public string HeaderLine1
        {
            // The getter returns the stored text as it is; only the setter goes through
            // ReplaceHeaderLine. Text read back can therefore differ from the text that was set.
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.HeaderLine1);
            }
            set
            {
                SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.HeaderLine1);
            }
        }

        public string HeaderLine2
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.HeaderLine2);
            }
            set
            {
                SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.HeaderLine2);
            }
        }

        public string HeaderLine3
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.HeaderLine3);
            }
            set
            {
                SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.HeaderLine3);
            }
        }

        public string HeaderLine4
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.HeaderLine4);
            }
            set
            {
                SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.HeaderLine4);
            }
        }

        public string HeaderLine5
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.HeaderLine5);
            }
            set
            {
                SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.HeaderLine5);
            }
        }

        public string HeaderLine6
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.HeaderLine6);
            }
            set
            {
                SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.HeaderLine6);
            }
        }

        /// <summary>
        /// Footer lines are stored in the PublicityMessage parameters and pass through the same
        /// ReplaceHeaderLine step as the headers.
        /// </summary>
        public string FooterLine1
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.PublicityMessage1);
            }
            set
            {
                SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.PublicityMessage1);
            }
        }

        public string FooterLine2
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.PublicityMessage2);
            }
            set
            {
                SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.PublicityMessage2);
            }
        }

        public string FooterLine3
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.PublicityMessage3);
            }
            set
            {
                SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.PublicityMessage3);
            }
        }

        public string FooterLine4
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.PublicityMessage4);
            }
            set
            {
                SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.PublicityMessage4);
            }
        }

        /// <summary>
        /// Twenty plain name slots, one string parameter each, with one exchange per access and no
        /// rewriting of the text.
        /// </summary>
        public string AddCounterName1
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter1);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter1);
            }
        }
        public string AddCounterName2
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter2);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter2);
            }
        }
        public string AddCounterName3
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter3);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter3);
            }
        }
        public string AddCounterName4
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter4);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter4);
            }
        }
        public string AddCounterName5
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter5);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter5);
            }
        }
        public string AddCounterName6
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter6);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter6);
            }
        }
        public string AddCounterName7
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter7);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter7);
            }
        }
        public string AddCounterName8
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter8);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter8);
            }
        }
        public string AddCounterName9
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter9);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter9);
            }
        }
        public string AddCounterName10
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter10);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter10);
            }
        }
        public string AddCounterName11
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter11);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter11);
            }
        }
        public string AddCounterName12
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter12);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter12);
            }
        }
        public string AddCounterName13
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter13);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter13);
            }
        }
        public string AddCounterName14
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter14);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter14);
            }
        }
        public string AddCounterName15
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter15);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter15);
            }
        }
        public string AddCounterName16
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter16);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter16);
            }
        }
        public string AddCounterName17
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter17);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter17);
            }
        }
        public string AddCounterName18
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter18);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter18);
            }
        }
        public string AddCounterName19
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter19);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter19);
            }
        }
        public string AddCounterName20
        {
            get
            {
                return GetStringParam(FiscalDeviseParamOptions.Counter20);
            }
            set
            {
                SetStringParam(value, FiscalDeviseParamOptions.Counter20);
            }
        }

        /// <summary>
        /// Записывает комманду
        /// </summary>
        /// <param name="argument"></param>
        /// <exception cref="PriviviaPrinterException"></exception>
        private void WriteCommand(WriteArgument argument)
        {
            // Frame layout: 2, two command bytes, 28, payload, two checksum bytes, 3, so the array
            // is the payload length plus 7. With a 3-byte payload, endCommand ends at 7, the
            // checksum fills 7 and 8, and the end byte sits at 9.
            var lenData = 0;
            if (argument.Data != null)
            {
                lenData = argument.Data.Length;
            }
            var commandList = new byte[lenData + 7];
            commandList[0] = 2;
            // Only the first two bytes of the encoded command code are placed in the frame.
            var command = PrinterHelper.Bytetobyte3((byte)argument.Command);
            commandList[1] = command[0];
            commandList[2] = command[1];
            commandList[3] = 28;
            var endCommand = 4;
            if (argument.Data != null)
            {
                foreach (var dataItem in argument.Data)
                {
                    commandList[endCommand] = dataItem;
                    endCommand++;
                }
            }
            // The checksum is computed from index 1, so the start byte is left out. Bytetobyte2Lrc
            // turns the value into the two bytes that are sent.
            var crc = PrinterHelper.Bytetobyte2Lrc(PrinterHelper.GetCrc(commandList, 1, endCommand));
            commandList[endCommand] = crc[0];
            commandList[endCommand + 1] = crc[1];
            commandList[endCommand + 2] = 3;
            try
            {
                // Unread input is discarded first, so the following read sees only the reply to
                // this command.
                ClearPort();
                _port.Write(commandList, 0, commandList.Length);
            }
            catch (Exception e)
            {
                // Write failures, including a write to a closed port, become
                // PriviviaPrinterException with the cause kept as the inner exception.
                throw new PriviviaPrinterException(CultureString.NotWriteResult, e);
            }
        }
        private void ClearPort()
        {
            // Reads and discards whatever is buffered at this moment; bytes that arrive afterwards
            // are not affected.
            var q = _port.BytesToRead;
            if (q > 0)
            {
                var bytes = new byte[q];
                _port.Read(bytes, 0, q);
            }
        }
        /// <summary>
        /// Читает Ответ
        /// </summary>
        /// <returns></returns>
        /// <exception cref="PriviviaPrinterException"></exception>
        private ReadArgument ReadCommand(bool isPrintJuornal = false, bool isReset = false)
        {
            // BytesToRead returns the bytes from the first 2 through the next 3, or whatever was
            // collected if it ran out of time in reset mode.
            var dataListToByte = BytesToRead(isPrintJuornal, isReset);
            // A reply must start with 2 and end with 3. In reset mode anything else yields an
            // empty ReadArgument instead of an error.
            if ((dataListToByte.Length == 0) || (dataListToByte[0] != 2) || (dataListToByte[dataListToByte.Length - 1] != 3))
            {
                if (isReset) return new ReadArgument();
                throw new PriviviaPrinterException(CultureString.CorruptedPacketData);
            }
            // The error code sits at index 4. It is one byte when index 5 is the 28 separator and
            // two bytes otherwise. It is checked before the checksum, so a reply carrying an error
            // throws even if its checksum would not match.
            var errorAnswer = PrinterHelper.Byte3Tobyte(dataListToByte[5] == 28
                ? new[] { dataListToByte[4] }
                : new[] { dataListToByte[4], dataListToByte[5] });
            if (errorAnswer != 0)
            {
                if (errorAnswer > byte.Parse(CultureString.CountError))
                {
                    throw new PriviviaPrinterException(CultureString.UnknownError);
                }
                throw new PriviviaPrinterException(GetError(errorAnswer));
            }
            // The received checksum is the two bytes before the end byte; the computed one starts
            // after the start byte, as in WriteCommand.
            var crccalc = PrinterHelper.GetCrc(dataListToByte, 1, dataListToByte.Length - 3);
            var crcrec = PrinterHelper.Byte2TobyteLrc(new[] { dataListToByte[dataListToByte.Length - 3], dataListToByte[dataListToByte.Length - 2] });
            if (crccalc != crcrec)
            {
                throw new PriviviaPrinterException(CultureString.CorruptedPacketData);
            }
            var res = new ReadArgument();
            // The data starts after the error field's separator, at 6 or 7, and stops before the
            // checksum; replies of 10 bytes or fewer leave Data unset. Example: a 14-byte reply
            // with a one-digit error gives 14 - 9 = 5 data bytes from index 6, including the
            // trailing byte that callers cut off.
            if (dataListToByte.Length > 10)
            {
                // 28h  ( FS )  Разделитель полей
                res.Data =
                    new byte[dataListToByte.Length - (dataListToByte[5] == 28 ? 9 : 10)];
                Buffer.BlockCopy(dataListToByte, dataListToByte[5] == 28 ? 6 : 7,
                    res.Data, 0,
                    dataListToByte.Length - (dataListToByte[5] == 28 ? 9 : 10));
            }
            // Error is always 0 here, because any other value has already thrown.
            res.Error = errorAnswer;
            return res;
        }
        /// <summary>
        /// Получить текст ошибки
        /// </summary>
        /// <param name="numErr">Номер ошибки.</param>
        /// <returns></returns>
        private string GetError(byte numErr)
        {
            // Messages come from the CultureString resources under the key "Error" plus the
            // number. A missing key yields the unknown-error text.
            var manager = new ResourceManager("Brilalor.Helper.CultureString", GetType().Assembly);
            // For code 28, an extra Re exchange fetches the extended code. If an SD card message
            // exists it is appended to the base message; otherwise the plain message is used. This
            // runs while the caller still holds the lock.
            if (numErr == 28)
            {
                var fromSdCard = ExtendedErrorCode.SdCardError;
                if (!string.IsNullOrEmpty(fromSdCard))
                {
                    return $"{CultureString.Error28} {fromSdCard}";
                }
            }
            return (string)manager.GetObject("Error" + numErr) ?? CultureString.UnknownError;
        }

        /// <summary>
        /// Описывает код ошибки
        /// </summary>
        /// <param name="numErr"></param>
        /// <returns></returns>
        private string GetSdError(byte numErr)
        {
            var manager = new ResourceManager("Brilalor.Helper.CultureString", GetType().Assembly);
            // Returns an empty string when the resources have no entry for the code.
            return (string)manager.GetObject("SdError" + numErr) ?? string.Empty;
        }

        /// <summary>
        /// Описывает код ошибки
        /// </summary>
        /// <param name="numErr"></param>
        /// <returns></returns>
        private string GetFmError(byte numErr)
        {
            var manager = new ResourceManager("Brilalor.Helper.CultureString", GetType().Assembly);
            // Same lookup as GetSdError, with the "FMError" key prefix.
            return (string)manager.GetObject("FMError" + numErr) ?? string.Empty;
        }

        /// <summary>
        /// Читает полученный ответ
        /// </summary>
        /// <returns></returns>
        /// <exception cref="PriviviaPrinterException"></exception>
        private byte[] BytesToRead(bool isPrintJuornal, bool isReset)
        {
            // The budget is roughly milliseconds. Each idle poll costs 1 while a frame is being
            // received or during the first 100 iterations, and 100 after that. With the default 5
            // seconds, the first 100 polls use 100 units and about 49 slow polls use the rest,
            // close to five seconds in all.
            var i = _timeOutReadToByte * 1000;
            if (isReset)
            {
                // Reset mode allows only 50 units, about 50 ms of silence.
                i = 50;
            }
            var source = new List<byte>();
            var j = 0;
            while (i > 0)
            {
                j++;
                if (_port.BytesToRead > 0)
                {
                    var byteRead = (byte)_port.ReadByte();
                    if (byteRead == 22)
                    {
                        // печать ленты во время выпуска Z-отчета или не хватает бумаги в ленте контрольной
                        Thread.Sleep(2000);
                        i = _timeOutReadToByte * 1000;
                        continue;
                    }
                    // Bytes 21 and 6 are never stored, even inside a frame. Each one causes a
                    // 2-second pause and restores the full budget.
                    if (byteRead == 21 || byteRead == 6)
                    {
                        Thread.Sleep(2000);
                        i = _timeOutReadToByte * 1000;
                        continue;
                    }
                    // Anything before the first 2 is ignored; from then on, every byte except 21,
                    // 6 and 22 is stored.
                    if (source.Count > 0 || (source.Count == 0 && byteRead == 2))
                    {
                        //записываем только выранные комманды
                        source.Add(byteRead);
                    }
                    // The first 3 after the frame has started ends the read.
                    if (source.Count > 0 && byteRead == 3)
                    {
                        break;
                    }
                }
                else
                {
                    Thread.Sleep(source.Count > 0 || j < 100 ? 1 : 100);
                    // In journal mode silence does not use up the budget, so only a completed
                    // frame ends the loop.
                    if (isPrintJuornal)
                        continue;
                    i = source.Count > 0 || j < 100 ? i - 1 : i - 100;
                }
            }

            // This particular five-byte reply is reported as a wrong RS232 speed rather than as a
            // corrupted packet.
            if (source.Count == 5 && source[0] == 129 && source[1] == 68 && source[2] == 132 && source[3] == 130 && source[4] == 36)
            {
                throw new PriviviaPrinterException(CultureString.SpeedRs232NotCorrect);
            }

            // Outside reset mode, an empty result after the budget runs out means the device did
            // not answer.
            if (!isReset && source.Count == 0)
            {
                throw new PriviviaPrinterDoesNotRespond(CultureString.NotReadCountBytes);
            }
            return source.ToArray();
        }

        /// <summary>
        /// Записать значение в строковом типе параметра
        /// </summary>
        /// <param name="str"></param>
        /// <param name="option"></param>
        private void SetStringParam(string str, FiscalDeviseParamOptions option)
        {
            lock (_sync)
            {
                // Pr payload: parameter id, 28, value, 28. The value's length is used as its byte
                // count, which holds for the single-byte cp866 encoding. A null string throws
                // NullReferenceException.
                var enumToArray = PrinterHelper.Bytetobyte3((byte)option);
                var argument = new WriteArgument
                {
                    Command = Commands.Pr,
                    Data = new byte[str.Length + enumToArray.Length + 2]
                };
                Buffer.BlockCopy(enumToArray, 0, argument.Data, 0, enumToArray.Length);
                argument.Data[enumToArray.Length] = 28;
                //insert command Options and Array
                Buffer.BlockCopy(EncodingAscii.GetBytes(str), 0, argument.Data, (enumToArray.Length + 1), str.Length);
                argument.Data[str.Length + enumToArray.Length + 1] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Вернуть значение в строковом типе параметра
        /// </summary>
        /// <param name="option"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Пустая дата из FKK</exception>
        private string GetStringParam(FiscalDeviseParamOptions option)
        {
            lock (_sync)
            {
                // Gp is sent with the parameter id. The value is the reply data minus its trailing
                // byte.
                var param = PrinterHelper.Bytetobyte3((byte)option);
                var argument = new WriteArgument
                {
                    Command = Commands.Gp,
                    Data = new byte[param.Length + 1]
                };
                Buffer.BlockCopy(param, 0, argument.Data, 0, param.Length);
                argument.Data[param.Length] = 28;
                WriteCommand(argument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.EmptyDataException);
                }
                return EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1);
            }
        }

        /// <summary>
        /// Записывает значение в столбце decimal
        /// </summary>
        /// <param name="value"></param>
        /// <param name="option"></param>
        private void SetDecimalParam(decimal value, FiscalDeviseParamOptions option)
        {
            lock (_sync)
            {
                var enumToArray = PrinterHelper.Bytetobyte3((byte)option);
                // The "0.0000" format always writes four decimals and a leading zero, so 0.5
                // becomes "0.5000", and the comma replace forces a dot.
                var decimalInArray = value.ToString("0.0000").Replace(",", ".");
                var argument = new WriteArgument
                {
                    Command = Commands.Pr,
                    Data = new byte[decimalInArray.Length + enumToArray.Length + 2]
                };
                Buffer.BlockCopy(enumToArray, 0, argument.Data, 0, enumToArray.Length);
                argument.Data[enumToArray.Length] = 28;
                //insert command Options and Array
                Buffer.BlockCopy(EncodingAscii.GetBytes(decimalInArray), 0, argument.Data, (enumToArray.Length + 1),
                    decimalInArray.Length);
                argument.Data[decimalInArray.Length + enumToArray.Length + 1] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Вернуть типа decimal с таблицы FKK
        /// </summary>
        /// <param name="option"></param>
        /// <exception cref="System.Exception">Пустая дата из FKK</exception>
        private decimal GetDecimalParam(FiscalDeviseParamOptions option)
        {
            lock (_sync)
            {
                var param = PrinterHelper.Bytetobyte3((byte)option);
                var argument = new WriteArgument
                {
                    Command = Commands.Gp,
                    Data = new byte[param.Length + 1]
                };
                Buffer.BlockCopy(param, 0, argument.Data, 0, param.Length);
                argument.Data[param.Length] = 28;
                WriteCommand(argument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.EmptyDataException);
                }
                // Parsed like the other decimal replies: the dot is swapped for a comma, then
                // decimal.Parse runs with the current culture.
                return decimal.Parse(EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1).Replace(".", ","));
            }
        }

        /// <summary>
        /// Записывает значение в столбце byte
        /// </summary>
        /// <param name="value"></param>
        /// <param name="option"></param>
        private void SetByteParam(byte value, FiscalDeviseParamOptions option)
        {
            lock (_sync)
            {
                var enumToArray = PrinterHelper.Bytetobyte3((byte)option);
                // The "#" format writes 0 as an empty field, so setting a byte parameter to 0
                // sends no digits. Other values go out in decimal, such as 12 as "12".
                var byteInArray = value.ToString("#");
                var argument = new WriteArgument
                {
                    Command = Commands.Pr,
                    Data = new byte[byteInArray.Length + enumToArray.Length + 2]
                };
                Buffer.BlockCopy(enumToArray, 0, argument.Data, 0, enumToArray.Length);
                argument.Data[enumToArray.Length] = 28;
                //insert command Options and Array
                Buffer.BlockCopy(EncodingAscii.GetBytes(byteInArray), 0, argument.Data, (enumToArray.Length + 1),
                    byteInArray.Length);
                argument.Data[byteInArray.Length + enumToArray.Length + 1] = 28;
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Вернуть тип byte с таблицы FKK
        /// </summary>
        /// <param name="option"></param>
        /// <exception cref="System.Exception">Пустая дата из FKK</exception>
        private byte GetByteParam(FiscalDeviseParamOptions option)
        {
            lock (_sync)
            {
                var param = PrinterHelper.Bytetobyte3((byte)option);
                var argument = new WriteArgument
                {
                    Command = Commands.Gp,
                    Data = new byte[param.Length + 1]
                };
                Buffer.BlockCopy(param, 0, argument.Data, 0, param.Length);
                argument.Data[param.Length] = 28;
                WriteCommand(argument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.EmptyDataException);
                }
                // The text must be a number from 0 to 255; otherwise byte.Parse throws
                // FormatException or OverflowException.
                return byte.Parse(EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1));
            }
        }

        private void ResetConnection()
        {
            // The old port is closed and not reused; a new SerialPort is opened with the current
            // _baudRate. This method takes no lock itself; its callers already hold it. A failure
            // in Open propagates unwrapped.
            _port.Close();
            Thread.Sleep(_timeOut);
            _port = new SerialPort(_portName, _baudRate, _parity, _dataBits, _stopBits);
            _port.Open();
        }

        private ExtendedErrorCode ExtendedErrorCode
        {
            get
            {
                // Both messages start empty, but any failure in the exchange or parsing below
                // throws out through GetError instead of returning them.
                var res = new ExtendedErrorCode { FmError = string.Empty, SdCardError = string.Empty };
                var argument = new WriteArgument { Command = Commands.Re };
                WriteCommand(argument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.EmptyDataException);
                }
                // The first field is the SD card code and the second the FM code, each mapped to
                // text by its resource prefix. A missing field throws IndexOutOfRangeException.
                var data = EncodingAscii.GetString(readArgument.Data).Split(new[] { EncodingAscii.GetString(new byte[] { 28 }) }, StringSplitOptions.RemoveEmptyEntries);
                res.SdCardError = GetSdError(byte.Parse(data[0]));
                res.FmError = GetFmError(byte.Parse(data[1]));
                return res;
            }
        }
        /// <summary>
        /// Заменяет название валюты (необходимо для нормального отображения заголовка чека)
        /// </summary>
        /// <param name="headerLine"></param>
        /// <returns></returns>
        private string ReplaceHeaderLine(string headerLine)
        {
            // Both "l_" and "L_" are rewritten to "D1_" for CitizenCts310Ii and to "E_" for
            // EpsonTm260; other printer types get the text unchanged. For example, "Price l_"
            // becomes "Price D1_" on the Citizen type.
            if (PrinterType == PrinterType.CitizenCts310Ii)
            {
                headerLine = headerLine.Replace("l_", "D1_").Replace("L_", "D1_");
            }
            else if (PrinterType == PrinterType.EpsonTm260)
            {
                headerLine = headerLine.Replace("l_", "E_").Replace("L_", "E_");
            }
            return headerLine;
        }
    }
}
