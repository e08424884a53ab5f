/*
 * Drives a fiscal register over a serial port by sending framed text commands and parsing the
 * framed replies. Most operations fill a WriteArgument whose Data is a run of text fields, each
 * usually closed by byte 28 (ASCII FS). WriteCommand wraps that Data as STX, two command bytes,
 * FS, data, two checksum bytes and ETX. ReadCommand, fed by BytesToRead, then checks the reply's
 * error code and checksum and hands back the payload. A write and its read run under the _sync
 * lock so threads cannot interleave frames on the port. Connect has to run before any command,
 * since it opens the port and caches the line width used by the text-layout helpers. A fiscal
 * receipt runs BeginReceipt, item and discount calls, AddPayment for each payment, then
 * EndReceipt, which sends the queued payments and empties the queues.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using FenvaVio.Arguments;
using FenvaVio.Enums;
using FenvaVio.Helper;
using FenvaVio.PrinterException;

namespace FenvaVio
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Privivia01Manager : ComInterface.IPrivivia01Manager
    {
        #region Constants

        /// <summary>
        /// Code page 866 is a single-byte encoding, so for text it can represent, a string's Length
        /// equals its encoded byte count. The buffer sizes throughout this class are computed from
        /// string lengths and rely on that.
        /// </summary>
        private static readonly Encoding EncodingAscii = Encoding.GetEncoding("cp866");

        #endregion

        #region Fields

        /// <summary>
        /// Guards the port: command methods hold it across WriteCommand and ReadCommand so one
        /// request and its reply are not mixed with another thread's. Monitor locks are reentrant,
        /// which is why nested calls on the same thread, such as GetError from inside ReadCommand,
        /// do not block.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// Created by Connect and replaced by ResetConnection; it is null until Connect runs.
        /// </summary>
        private SerialPort _port;
        /// <summary>
        /// The port settings from Connect are kept so ResetConnection can build an identical
        /// SerialPort after a device reset or speed change.
        /// </summary>
        private string _portName;
        private Parity _parity;
        private int _dataBits;
        private StopBits _stopBits;
        /// <summary>
        /// Rewritten by the Rs232DeviceSpeed setter before ResetConnection reopens the port at the
        /// new rate.
        /// </summary>
        private int _baudRate;
        /// <summary>
        /// Pause in milliseconds, used after Connect opens the port, before ResetConnection in
        /// RamReset and the speed setter, and between close and open inside ResetConnection.
        /// </summary>
        private int _timeOut = 100;
        /// <summary>
        /// Reply timeout in seconds. BytesToRead and ReadReceipt multiply it by 1000 to get their
        /// millisecond budget, so the default 5 from Connect gives 5000 ms.
        /// </summary>
        private int _timeOutReadToByte;
        /// <summary>
        /// Cached line width, read from the device in Connect and refreshed by the
        /// MaxWidthPrintingLine setter. MaxWidthPrintingLineNoFiscal derives from it without
        /// another device round trip.
        /// </summary>
        public int _maxWidthPrintingLine;
        /// <summary>
        /// Plain payments queued by AddPayment; EndReceipt sends them as one Ff command and clears
        /// the list.
        /// </summary>
        private List<Arguments.Payment> _payments = new List<Arguments.Payment>();
        /// <summary>
        /// Multi-currency payments queued by the other AddPayment overload. EndReceipt refuses to
        /// close a receipt when both queues hold entries.
        /// </summary>
        private List<PaymentMultiCurrency> _paymentMultiCurrencies = new List<PaymentMultiCurrency>();

        #endregion

        #region ctor, dtor

        /// <summary>
        /// Конструктор
        /// </summary>
        public Privivia01Manager()
        {
        }

        #endregion

        #region Events
        /// <summary>
        /// Событие "Нет бумаги в принтере". Задержка 2 секунды, после чего снова пишется команда в порт для проверки об отсутсвии бумаги.
        /// </summary>
        public event EventHandler ShowPaperError;

        /// <summary>
        /// Raised by BytesToRead after a ShowPaperError, once the read that saw the paper signal
        /// ends, whether it returns or throws; the sender is null.
        /// </summary>
        public event EventHandler EndShowPaperError;
        #endregion

        #region ComInterface.IPrivivia01Manager

        /// <summary>
        /// Открытие порта для работы с принтером
        /// </summary>
        /// <param name="portName">Имя порта</param>
        /// <param name="baudRate">Скорость порта</param>
        /// <param name="timeOutReadToByte">Задержка ожидания ответа от не менее, чем timeOutReadToByte время*1000</param>
        /// <param name="printerType">Тип принтера</param>
        public void Connect(string portName, int baudRate, int timeOutReadToByte = 5, PrinterType printerType = PrinterType.CitizenCts310Ii)
        {
            // Everything up to opening the port and the first width query runs under _sync, so no
            // other command can use the new port before it is ready.
            lock (_sync)
            {
                // Stored for ReplaceHeaderLine, which rewrites header and footer text differently
                // for each printer type.
                PrinterType = printerType;
                _timeOutReadToByte = timeOutReadToByte;
                _portName = portName;
                // Framing is fixed at 8 data bits, no parity and one stop bit; only the name and
                // speed come from the caller.
                _parity = Parity.None;
                _dataBits = 8;
                _stopBits = StopBits.One;
                _baudRate = baudRate;
                // Built fresh on each call from the stored settings; the object is still closed at
                // this point.
                _port = new SerialPort(_portName, _baudRate, _parity, _dataBits, _stopBits);

                if (_port != null)
                {
                    if (!_port.IsOpen)
                    {
                        try
                        {
                            // Open throws if the port name is wrong or the port is in use; that
                            // and any failure of the width read below end in the catch.
                            _port.Open();
                            // The first exchange with the device happens here. A wrong speed or a
                            // silent device surfaces as a PriviviaPrinterException from this read,
                            // wrapped by the catch below.
                            _maxWidthPrintingLine = MaxWidthPrintingLine;
                        }
                        catch (Exception exception)
                        {
                            // Closing here keeps a port whose device did not answer from staying
                            // open. The original exception is kept as the inner exception.
                            _port.Close();
                            throw new PriviviaPrinterException(exception.Message, exception);
                        }
                    }
                    else
                    {
                        throw new PriviviaPrinterException(CultureString.PrinterAlreadyOpen);
                    }
                }
            }

            // Pauses _timeOut milliseconds (100 by default) outside the lock before the final
            // check.
            Thread.Sleep(_timeOut);
            
            // Final guard: a port that was closed during the pause, or never opened, is reported
            // as a failed open.
            if (_port == null || !_port.IsOpen)
            {
                throw new PriviviaPrinterException("Не удалось открыть принтер");
            }
        }

        /// <summary>
        /// Закрытие порта принтера
        /// </summary>
        public void Disconnect()
        {
            // Does nothing when Connect was never called or the port is already closed. A failure
            // while closing is rethrown wrapped in PriviviaPrinterException.
            lock (_sync)
            {
                if (_port != null && _port.IsOpen)
                {
                    try
                    {
                        _port.Close();
                    }
                    catch (Exception exception)
                    {
                        throw new PriviviaPrinterException(exception.Message, exception);
                    }
                }
            }
        }

        #region Client command
        
        /// <summary>
        /// Формирование Z- отчета
        /// </summary>
        /// <param name="options">Опция формирования Z- отчета</param>
        public void ZReportPrint(CheckOptions options)
        {
            lock (_sync)
            {
                // The option enum value is cast to a byte and encoded by PrinterHelper.Bytetobyte3
                // into the bytes sent as the first field.
                byte[] options2 = PrinterHelper.Bytetobyte3((byte)options);

                // Data is sized for the encoded option plus the closing FS byte.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Fr,
                    Data = new byte[options2.Length + 1]
                };

                Buffer.BlockCopy(options2, 0, argument.Data, 0, options2.Length);
                // Byte 28 (ASCII FS) closes the field; fields are closed this way throughout the
                // class.
                argument.Data[options2.Length] = 28;

                // With NotOpenCashDrawer the built argument is discarded and the command goes out
                // with no data. WriteCommand then sends only STX, command, FS, checksum and ETX.
                if (options == CheckOptions.NotOpenCashDrawer)
                {
                    argument.Data = null;
                }

                // ReadCommand throws PriviviaPrinterException for a non-zero error code in the
                // reply, so returning normally means the reply reported no error.
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Итоговый фискальный отчет (краткий)
        /// </summary>
        /// <param name="fromNo">Номер первого Z-отчета</param>
        /// <param name="toNo">Номер последнего Z-отчета</param>
        public void TotalFiscalZReport(int fromNo, int toNo)
        {
            lock (_sync)
            {
                // Data is filled below once the two number strings are known, since their lengths
                // set the buffer size.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Sn,
                };

                // Numbers go as plain decimal text with no padding. fromNo 5 and toNo 12 give 5,
                // FS, 12, FS, five bytes in all, which is why the array is the two lengths plus 2.
                byte[] byteFromNo = EncodingAscii.GetBytes(fromNo.ToString("0"));
                byte[] byteToNo = EncodingAscii.GetBytes(toNo.ToString("0"));
                
                argument.Data = new byte[byteFromNo.Length + byteToNo.Length + 2];
                Buffer.BlockCopy(byteFromNo, 0, argument.Data, 0, byteFromNo.Length);
                // The FS after the first number sits right at its length, so the second number
                // starts one byte later.
                argument.Data[byteFromNo.Length] = 28;

                Buffer.BlockCopy(byteToNo, 0, argument.Data, byteFromNo.Length + 1, byteToNo.Length);
                // The last byte closes the second field; for 5 and 12 that is index 4.
                argument.Data[byteFromNo.Length + byteToNo.Length + 1] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Итоговый фискальный отчет (краткий)
        /// </summary>
        /// <param name="fromDate">Первый день формирования Z-отчета в формате ГГГГММДД</param>
        /// <param name="toDate">Последний день формирования Z-отчета в формате ГГГГММДД</param>
        public void TotalFiscalZReport(DateTime fromDate, DateTime toDate)
        {
            lock (_sync)
            {
                // Fixed 18-byte layout: eight date digits, FS, eight date digits, FS. The start
                // date lands at 0..7 and the end date at 9..16.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Sd,
                    Data = new byte[18]
                };

                // The copy length of 8 assumes the formatted date is eight characters, as yyyyMMdd
                // gives for four-digit years.
                Buffer.BlockCopy(EncodingAscii.GetBytes(fromDate.ToString("yyyyMMdd")), 0, argument.Data, 0, 8);
                argument.Data[8] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(toDate.ToString("yyyyMMdd")), 0, argument.Data, 9, 8);
                argument.Data[17] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Итоговый фискальный отчет (полный)
        /// </summary>
        /// <param name="fromNo">Номер первого Z-отчета</param>
        /// <param name="toNo">Номер последнего Z-отчета</param>
        public void DetailFiscalZReport(int fromNo, int toNo)
        {
            lock (_sync)
            {
                // Same two-number layout as the short TotalFiscalZReport; only the command differs
                // (In for the full report).
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.In,
                };

                // fromNo 100 and toNo 250 give 100, FS, 250, FS, eight bytes.
                byte[] byteFromNo = EncodingAscii.GetBytes(fromNo.ToString("0"));
                byte[] byteToNo = EncodingAscii.GetBytes(toNo.ToString("0"));

                argument.Data = new byte[byteFromNo.Length + byteToNo.Length + 2];
                Buffer.BlockCopy(byteFromNo, 0, argument.Data, 0, byteFromNo.Length);
                argument.Data[byteFromNo.Length] = 28;

                Buffer.BlockCopy(byteToNo, 0, argument.Data, byteFromNo.Length + 1, byteToNo.Length);
                argument.Data[byteFromNo.Length + byteToNo.Length + 1] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }
        
        /// <summary>
        /// Итоговый фискальный отчет (полный)
        /// </summary>
        /// <param name="fromDate">Первый день формирования Z-отчета в формате ГГГГММДД</param>
        /// <param name="toDate">Последний день формирования Z-отчета в формате ГГГГММДД</param>
        public void DetailFiscalZReport(DateTime fromDate, DateTime toDate)
        {
            lock (_sync)
            {
                // Same 18-byte date layout as the short date-range report, sent with the Id
                // command.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Id,
                    Data = new byte[18]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(fromDate.ToString("yyyyMMdd")), 0, argument.Data, 0, 8);
                argument.Data[8] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(toDate.ToString("yyyyMMdd")), 0, argument.Data, 9, 8);
                argument.Data[17] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Формирование Х- отчета
        /// </summary>
        /// <param name="options">Опция формирования Х- отчета</param>
        public void XReportPrint(CheckOptions options)
        {
            lock (_sync)
            {
                byte[] options2 = PrinterHelper.Bytetobyte3((byte)options);

                // Same layout and NotOpenCashDrawer handling as ZReportPrint, sent with the Nr
                // command.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Nr,
                    Data = new byte[options2.Length + 1]
                };

                Buffer.BlockCopy(options2, 0, argument.Data, 0, options2.Length);
                argument.Data[options2.Length] = 28;

                if (options == CheckOptions.NotOpenCashDrawer)
                {
                    argument.Data = null;
                }

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Печать определенных данных фискального признака текущего/последнего чека в электронный журнал
        /// </summary>
        public void PrintJurnal()
        {
            lock (_sync)
            {
                try
                {
                    // Pz carries no arguments.
                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Pz,
                    };

                    // Written and read inside the try so that a device error from ReadCommand
                    // reaches the filter below.
                    WriteCommand(argument);
                    ReadCommand();
                }
                catch (PriviviaPrinterException ex)
                {
                    // One device error is tolerated: if the message equals the text GetError(26)
                    // builds, the exception is swallowed and the method returns normally; any
                    // other error propagates. GetError queries the extended error codes again to
                    // build that text, so the match is on the complete message.
                    if (!ex.Message.Equals(GetError(26)))
                    {
                        throw;
                    }
                    
                }
            }
        }

        /// <summary>
        /// Запись установленных(выбранных) параметров в электронный журнал
        /// </summary>
        /// <param name="options">Опции записи в электронный журнал</param>
        public void WriteData(WriteDataOptions options)
        {
            lock (_sync)
            {
                // WriteData sends the options enum as one encoded field closed by FS.
                byte[] optSend = PrinterHelper.Bytetobyte3((byte)options);

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Wr,
                    Data = new byte[optSend.Length + 1]
                };

                // The encoded options field is followed by a single FS; no other fields are sent.
                Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Авторизация доступа
        /// </summary>
        /// <param name="password">Пароль оператора</param>
        public void Authorization(string password)
        {
            lock (_sync)
            {
                // Sized from password.Length, which equals the cp866 byte count. An empty password
                // sends just the FS byte.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Pa,
                    Data = new byte[password.Length + 1]
                };

                // The copy assumes GetBytes returns password.Length bytes; cp866 maps each
                // character it covers to one byte.
                Buffer.BlockCopy(EncodingAscii.GetBytes(password), 0, argument.Data, 0, password.Length);
                argument.Data[password.Length] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Печать копии чека
        /// </summary>
        /// <param name="receiptNumber">Номер чека</param>
        public void PrintReceiptCopy(int receiptNumber)
        {
            // The Z number is fetched first with its own Gt exchange, outside this method's lock,
            // and formatted without decimals; a counter of 42 gives 42.
            string receiptNumberString = receiptNumber.ToString("0");
            double counter = ReadFiscalDeviceCounters(FiscalDeviceCounters.ZNumber);
            // Format 0 rounds to a whole number, so a fractional counter value would be rounded
            // before sending.
            string zNumber = counter.ToString("0");
            
            lock (_sync)
            {
                // Two fields plus two FS bytes size the buffer.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Pj,
                    Data = new byte[receiptNumberString.Length + zNumber.Length + 2]
                };

                // Order on the wire is Z number, FS, receipt number, FS. For Z 42 and receipt 7
                // that is 42, FS, 7, FS.
                Buffer.BlockCopy(EncodingAscii.GetBytes(zNumber), 0, argument.Data, 0, zNumber.Length);
                argument.Data[zNumber.Length] = 28;

                // The receipt number starts one byte past the Z number's FS.
                Buffer.BlockCopy(EncodingAscii.GetBytes(receiptNumberString), 0, argument.Data, zNumber.Length + 1, receiptNumberString.Length);
                argument.Data[zNumber.Length + receiptNumberString.Length + 1] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Перерегистрация ФР в налоговом органе (с внесением новых данных)
        /// </summary>
        /// <param name="unp">УНП (для продажи с последующим выставлением счета)</param>
        /// <param name="model">Название модели СКНО</param>
        /// <param name="skkoRegNumber">Регистрационный номер СККО</param>
        /// <param name="sknoNumber">№ СКНО</param>
        public void Fiscalization(string unp, string model, string skkoRegNumber, string sknoNumber)
        {
            // The UNP must be exactly nine characters that char.IsDigit accepts; otherwise Error13
            // is thrown before anything is sent.
            if (unp.Length != 9)
            {
                throw new PriviviaPrinterException(CultureString.Error13);
            }

            foreach (char c in unp)
            {
                if (!char.IsDigit(c))
                {
                    throw new PriviviaPrinterException(CultureString.Error13);
                }
            }

            // The prefix makes the field 13 characters: four prefix characters plus nine digits.
            unp = "УНП:" + unp;

            // Reading the serial number is its own device exchange with its own lock, done before
            // this method takes _sync.
            string serialNumber = SerialNumber;

            // The model name may be at most 20 characters and is then left-padded with '0' to
            // exactly 20, so ABC becomes 17 zeros followed by ABC.
            if (model.Length > 20)
            {
                throw new PriviviaPrinterException(CultureString.Error13);
            }

            model = string.Format("{0}{1}", new string('0', 20 - model.Length), model);

            lock (_sync)
            {
                // Five fields, each closed by FS, hence the +5: serial number, UNP, model, SKKO
                // registration number and SKNO number.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Sf,
                    Data = new byte[serialNumber.Length + unp.Length + model.Length + skkoRegNumber.Length + sknoNumber.Length + 5]
                };

                // Each field's offset is the sum of the earlier lengths plus one FS per earlier
                // field.
                Buffer.BlockCopy(EncodingAscii.GetBytes(serialNumber), 0, argument.Data, 0, serialNumber.Length);
                argument.Data[serialNumber.Length] = 28;

                // The UNP field, with its prefix, starts one byte past the serial number's FS.
                Buffer.BlockCopy(EncodingAscii.GetBytes(unp), 0, argument.Data, serialNumber.Length + 1, unp.Length);
                argument.Data[serialNumber.Length + unp.Length + 1] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(model), 0, argument.Data, serialNumber.Length + unp.Length + 2, model.Length);
                argument.Data[serialNumber.Length + unp.Length + model.Length + 2] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(skkoRegNumber), 0, argument.Data, serialNumber.Length + unp.Length + model.Length + 3, skkoRegNumber.Length);
                argument.Data[serialNumber.Length + unp.Length + model.Length + skkoRegNumber.Length + 3] = 28;

                // The last field ends at total length minus 1, where the closing FS goes.
                Buffer.BlockCopy(EncodingAscii.GetBytes(sknoNumber), 0, argument.Data, serialNumber.Length + unp.Length + model.Length + skkoRegNumber.Length + 4, sknoNumber.Length);
                argument.Data[serialNumber.Length + unp.Length + model.Length + skkoRegNumber.Length + sknoNumber.Length + 4] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Перерегистрация ФР в налоговом органе (с внесением новых данных)
        /// </summary>
        /// <param name="unp">УНП (для продажи с последующим выставлением счета)</param>
        /// <param name="model">Название модели СКНО</param>
        /// <param name="skkoRegNumber">Регистрационный номер СККО</param>
        /// <param name="sknoNumber">№ СКНО</param>
        public void ReFiscalization(string unp, string model, string skkoRegNumber, string sknoNumber)
        {
            // Same validation and padding as Fiscalization, but the serial number is not sent, so
            // there are four fields and the command is Rn.
            if (unp.Length != 9)
            {
                throw new PriviviaPrinterException(CultureString.Error13);
            }

            foreach (char c in unp)
            {
                if (!char.IsDigit(c))
                {
                    throw new PriviviaPrinterException(CultureString.Error13);
                }
            }

            // Same prefix and 13-character field as in Fiscalization.
            unp = "УНП:" + unp;

            if (model.Length > 20)
            {
                throw new PriviviaPrinterException(CultureString.Error13);
            }

            // Same zero padding to 20 characters.
            model = string.Format("{0}{1}", new string('0', 20 - model.Length), model);

            lock (_sync)
            {
                // Four fields and four FS bytes: UNP, model, SKKO number and SKNO number.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Rn,
                    Data = new byte[unp.Length + model.Length + skkoRegNumber.Length + sknoNumber.Length + 4]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(unp), 0, argument.Data, 0, unp.Length);
                argument.Data[unp.Length] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(model), 0, argument.Data, unp.Length + 1, model.Length);
                argument.Data[unp.Length + model.Length + 1] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(skkoRegNumber), 0, argument.Data, unp.Length + model.Length + 2, skkoRegNumber.Length);
                argument.Data[unp.Length + model.Length + skkoRegNumber.Length + 2] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(sknoNumber), 0, argument.Data, unp.Length + model.Length + skkoRegNumber.Length + 3, sknoNumber.Length);
                argument.Data[unp.Length + model.Length + skkoRegNumber.Length + sknoNumber.Length + 3] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Установить заводской номер фискального устройства
        /// </summary>
        /// <param name="serialNum">Заводской номер фискального устройства</param>
        private void SetSerialNum(string serialNum)
        {
            // The serial number must be exactly eight digits. The checks run inside the lock but
            // before anything is written, so invalid input causes no device traffic.
            lock (_sync)
            {
                if (serialNum.Length != 8)
                {
                    throw new PriviviaPrinterException(CultureString.Error13);
                }

                // Each character must be a digit; the first non-digit ends the check with Error13.
                foreach (char c in serialNum)
                {
                    if (!char.IsDigit(c))
                    {
                        throw new PriviviaPrinterException(CultureString.Error13);
                    }
                }

                // Kf sends the eight digits and one FS, nine bytes.
                WriteArgument argument = new WriteArgument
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
        /// Проверка работы ФУ, протянуть чековую ленту, уронить сообщение на дисплей
        /// </summary>
        /// <param name="device">Опция устройства</param>
        public void TestFiscalDevice(TestFiscalDeviceOptions device)
        {
            lock (_sync)
            {
                // TestFiscalDevice sends the device option as one encoded field closed by FS.
                byte[] optSend = PrinterHelper.Bytetobyte3((byte)device);

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Td,
                    Data = new byte[optSend.Length + 1]
                };

                Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Команда вызова программы автозагрузки. Ответ отсылается до установки всех режимов работы СКНО.
        /// </summary>
        public void RamReset()
        {
            lock (_sync)
            {
                // Rm carries no data.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Rm
                };

                // The reset request goes out normally; the reply is read only after the wait
                // below.
                WriteCommand(argument);
                // Fixed 15-second wait before reading, with _sync held, so other threads calling
                // into this object block for the whole wait.
                Thread.Sleep(15000);
                // isReset shrinks the read budget to 100 ms and makes ReadCommand return an empty
                // ReadArgument instead of throwing when no valid frame arrives.
                ReadCommand(true);
                // Another short pause before closing the port.
                Thread.Sleep(_timeOut);
                // The port is closed and reopened with the stored settings after the reset.
                ResetConnection();
            }
        }

        /// <summary>
        /// Команда программного сброса ФУ при отдельных сбоях
        /// </summary>
        public void OperationReset()
        {
            lock (_sync)
            {
                // Rs carries no data; errors from the device surface from ReadCommand.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Rs,
                };

                WriteCommand(argument);
                ReadCommand();
            }
        }

        #region Фискальный чек
        /// <summary>
        /// Начало формирования фискального чека
        /// </summary>
        /// <param name="type">Тип чека</param>
        /// <param name="receiptNumber">Не обязательный для корректировочного чека, номер корректируемого чека</param>
        public void BeginReceipt(ReceiptType type, int receiptNumber = 0)
        {
            lock (_sync)
            {
                // Payments left over from an earlier receipt are dropped, so EndReceipt sends only
                // what is added for this one.
                ClearPayment();
                // The receipt type is encoded the same way as other enum options.
                byte[] optSend = PrinterHelper.Bytetobyte3((byte)type);
                // The number is formatted even for types that do not send it; 0 gives 0.
                var ReceiptNo = receiptNumber.ToString("0");

                // For Nulabel the receipt number is appended as a second field: type field, FS,
                // number, FS. Other types send only the type field, and receiptNumber is ignored.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Fs,
                    Data = new byte[optSend.Length + 1 + (type == ReceiptType.Nulabel ? ReceiptNo.Length + 1 : 0)]
                };

                // The type field comes first in both forms.
                Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                if (type == ReceiptType.Nulabel)
                {
                    // The receipt number follows the type's FS; for 17 the payload ends with 1, 7,
                    // FS.
                    Buffer.BlockCopy(EncodingAscii.GetBytes(ReceiptNo), 0, argument.Data, optSend.Length + 1, ReceiptNo.Length);
                    argument.Data[optSend.Length + 1 + ReceiptNo.Length] = 28;
                }

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Начало формирования не фискального чека
        /// </summary>
        public void BeginNotFiscalReceipt()
        {}
        /// <summary>
        /// Регистрация покупки
        /// </summary>
        /// <param name="name">Наименование</param>
        /// <param name="qty">Количество</param>
        /// <param name="price">Цена</param>
        /// <param name="tax">Ставка налога</param>
        /// <param name="barCodeType">Тип штрих-кода</param>
        /// <param name="barcode">Штрих-код</param>
        public void ReceiptItem(string name, double qty, double price, TaxType tax, BarCodeType barCodeType, string barcode)
        {
            lock (_sync)
            {
                // Barcodes longer than 13 characters are cut to their first 13.
                if (barcode.Length > 13)
                {
                    barcode = barcode.Substring(0, 13);
                }
                
                // Formatting with the current culture may put a comma in the decimal place;
                // Replace turns it into a dot, so 1,5 becomes 1.5. The pattern drops trailing
                // zeros, giving 2.5 for 2.50 and 3 for 3.0.
                string qtyString = qty.ToString("0.##################").Replace(",", ".");
                string priceString = price.ToString("0.##################").Replace(",", ".");
                // Tax and barcode type are sent as encoded enum values, not as text.
                byte[] taxByte = PrinterHelper.Bytetobyte3((byte)tax);
                byte[] barCodeTypeByte = PrinterHelper.Bytetobyte3((byte)barCodeType);
               
                // Six fields, each closed by FS: name, quantity, price, tax, barcode type and
                // barcode. For name Bread, qty 1 and price 2.35 the text parts add 5 + 1 + 4
                // bytes, plus the two encoded enum fields, the barcode and six separators.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Fo,
                    Data = new byte[name.Length + qtyString.Length + priceString.Length + taxByte.Length + barcode.Length + barCodeTypeByte.Length + 6]
                };
                
                // Offsets accumulate: each field starts one byte past the previous field's FS.
                Buffer.BlockCopy(EncodingAscii.GetBytes(name), 0, argument.Data, 0, name.Length);
                argument.Data[name.Length] = 28;
              
                // Quantity starts one byte past the name's FS.
                Buffer.BlockCopy(EncodingAscii.GetBytes(qtyString), 0, argument.Data, name.Length + 1, qtyString.Length);
                argument.Data[name.Length + qtyString.Length + 1] = 28;
                
                Buffer.BlockCopy(EncodingAscii.GetBytes(priceString), 0, argument.Data, name.Length + qtyString.Length + 2, priceString.Length);
                argument.Data[name.Length + priceString.Length + qtyString.Length + 2] = 28;
                
                Buffer.BlockCopy(taxByte, 0, argument.Data, name.Length + qtyString.Length + priceString.Length + 3, taxByte.Length);
                argument.Data[name.Length + priceString.Length + qtyString.Length + 3 + taxByte.Length] = 28;

                Buffer.BlockCopy(barCodeTypeByte, 0, argument.Data, name.Length + qtyString.Length + priceString.Length + taxByte.Length + 4, barCodeTypeByte.Length);
                argument.Data[name.Length + priceString.Length + qtyString.Length + 4 + taxByte.Length + barCodeTypeByte.Length] = 28;

                // The barcode is the last field. An empty barcode still gets its FS, so the
                // payload keeps six separators.
                Buffer.BlockCopy(EncodingAscii.GetBytes(barcode), 0, argument.Data, name.Length + qtyString.Length + priceString.Length + taxByte.Length + barCodeTypeByte.Length + 5, barcode.Length);
                argument.Data[name.Length + priceString.Length + qtyString.Length + 5 + taxByte.Length + barCodeTypeByte.Length + barcode.Length] = 28;
                
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Отмена регистрации покупки
        /// </summary>
        /// <param name="name">Наименование</param>
        /// <param name="qty">Количество</param>
        /// <param name="price">Цена</param>
        /// <param name="tax">Ставка налога</param>
        /// <param name="barCodeType">Тип штрих-кода</param>
        /// <param name="barcode">Штрих-код</param>
        public void CancelReceiptItem(string name, double qty, double price, TaxType tax, BarCodeType barCodeType, string barcode)
        {
            lock (_sync)
            {
                if (barcode.Length > 13)
                {
                    barcode = barcode.Substring(0, 13);
                }

                // Quantity and price are formatted exactly as in ReceiptItem, with the dot decimal
                // separator.
                string qtyString = qty.ToString("0.##################").Replace(",", ".");
                string priceString = price.ToString("0.##################").Replace(",", ".");
                // This is the difference from ReceiptItem: the tax code is raised by 8 before
                // encoding, so tax 2 is sent as 10. The command Fo and the field layout are the
                // same.
                byte[] taxByte = PrinterHelper.Bytetobyte3((byte)((byte)tax + 8));
                byte[] barCodeTypeByte = PrinterHelper.Bytetobyte3((byte)barCodeType);

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Fo,
                    Data = new byte[name.Length + qtyString.Length + priceString.Length + taxByte.Length + barCodeTypeByte.Length + barcode.Length + 6]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(name), 0, argument.Data, 0, name.Length);
                argument.Data[name.Length] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(qtyString), 0, argument.Data, name.Length + 1, qtyString.Length);
                argument.Data[name.Length + qtyString.Length + 1] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(priceString), 0, argument.Data, name.Length + qtyString.Length + 2, priceString.Length);
                argument.Data[name.Length + priceString.Length + qtyString.Length + 2] = 28;

                Buffer.BlockCopy(taxByte, 0, argument.Data, name.Length + qtyString.Length + priceString.Length + 3, taxByte.Length);
                argument.Data[name.Length + priceString.Length + qtyString.Length + 3 + taxByte.Length] = 28;

                Buffer.BlockCopy(barCodeTypeByte, 0, argument.Data, name.Length + qtyString.Length + priceString.Length + taxByte.Length + 4, barCodeTypeByte.Length);
                argument.Data[name.Length + priceString.Length + qtyString.Length + 4 + taxByte.Length + barCodeTypeByte.Length] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(barcode), 0, argument.Data, name.Length + qtyString.Length + priceString.Length + taxByte.Length + barCodeTypeByte.Length + 5, barcode.Length);
                argument.Data[name.Length + priceString.Length + qtyString.Length + 5 + taxByte.Length + barCodeTypeByte.Length + barcode.Length] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Добавление типа оплаты
        /// </summary>
        /// <param name="payment">Информация об оплате</param>
        public void AddPayment(Arguments.Payment payment)
        {
            // Only queues the payment in memory; nothing is sent until EndReceipt.
            _payments.Add(payment);
        }

        /// <summary>
        /// Добавление типа оплаты в мультивалюте
        /// </summary>
        /// <param name="payment">Информация об оплате в мультивалюте</param>
        public void AddPayment(PaymentMultiCurrency payment)
        {
            // Queued separately from plain payments; EndReceipt chooses the Ff2 command when only
            // this queue has entries.
            _paymentMultiCurrencies.Add(payment);
        }

        /// <summary>
        /// Очистить добавленные данные об оплате перед формированием фискального чека
        /// </summary>
        public void ClearPayment()
        {
            // Empties both queues; called by BeginReceipt, by CancelReceipt and after every
            // EndReceipt attempt.
            _payments.Clear();
            _paymentMultiCurrencies.Clear();
        }

        /// <summary>
        /// Закрытие чека.
        /// Если добавлены оплаты, то используется метод закрытия без мультивалюты.
        /// Если добавлены оплаты в мультивалюте, то используется метод закрытия с мультивалютой.
        /// Если добавлены и оплаты, и мультивалютные оплаты, то кидается исключение (дубли предусмотреть).
        /// </summary>
        public void EndReceipt()
        {
            try
            {
                // Mixing plain and multi-currency payments is rejected before anything is sent.
                // The finally block still clears both queues, so the caller has to add the
                // payments again.
                if (_payments.Count > 0 && _paymentMultiCurrencies.Count > 0)
                {
                    throw new PriviviaPrinterException(CultureString.PaymentNotCorrect);
                }

                // With the mixed case excluded, at most one of the two queues has entries here.
                if (_payments.Count > 0)
                {
                    // The lock covers only the device exchange; the queue checks above run without
                    // it.
                    lock (_sync)
                {
                    int paymentsCount = 0;

                    // First pass: trim and measure, so the buffer can be allocated once at its
                    // exact size.
                    foreach (var payment in _payments)
                    {
                        // Comments over 40 characters are cut in place on the caller's Payment
                        // object. This has to happen in the sizing pass so both passes see the
                        // same length.
                        if (payment.Coment.Length > 40)
                        {
                            payment.Coment = payment.Coment.Substring(0, 40);
                        }

                        // The encoded type bytes are recomputed in the second pass; both passes
                        // must encode the same value to keep the offsets right.
                        byte[] tipOplataByte = PrinterHelper.Bytetobyte3((byte)payment.TypePayment);
                        string summaString = payment.Sum.ToString("0.##################").Replace(",", ".");
                        // Per payment: comment, FS, sum text, FS, payment type, FS. A comment Cash
                        // (4) with Sum 10 (2 characters) adds 4 + 2 + type bytes + 3.
                        paymentsCount += payment.Coment.Length + summaString.Length + tipOplataByte.Length + 3;
                    }

                    // The buffer is exactly the measured length, so the second pass must write the
                    // same number of bytes the first pass counted.
                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Ff,
                        Data = new byte[paymentsCount]
                    };

                    // The second pass reuses the counter as the write offset and fills the buffer
                    // in the same order the first pass measured.
                    paymentsCount = 0;

                    foreach (var payment in _payments)
                    {
                        byte[] tipOplataByte = PrinterHelper.Bytetobyte3((byte)payment.TypePayment);

                        // The copy length is the string length, which matches the cp866 byte
                        // count.
                        Buffer.BlockCopy(EncodingAscii.GetBytes(payment.Coment), 0, argument.Data, paymentsCount, payment.Coment.Length);
                        paymentsCount += payment.Coment.Length;

                        // FS after the comment; the offset then moves past it.
                        argument.Data[paymentsCount] = 28;
                        paymentsCount++;

                        // The sum is formatted again exactly as in the first pass.
                        string summaString = payment.Sum.ToString("0.##################").Replace(",", ".");
                        Buffer.BlockCopy(EncodingAscii.GetBytes(summaString), 0, argument.Data, paymentsCount, summaString.Length);
                        paymentsCount += summaString.Length;

                        argument.Data[paymentsCount] = 28;
                        paymentsCount++;

                        // Payment type field, then its FS, which ends this payment's group.
                        Buffer.BlockCopy(tipOplataByte, 0, argument.Data, paymentsCount, tipOplataByte.Length);
                        paymentsCount += tipOplataByte.Length;

                        argument.Data[paymentsCount] = 28;
                        paymentsCount++;
                    }

                    // All plain payments go in one Ff command.
                    WriteCommand(argument);
                    ReadCommand();
                }
                }
                else if (_paymentMultiCurrencies.Count > 0)
                {
                    lock (_sync)
                    {
                        // Same two-pass scheme as the plain payments, with two more fields per
                        // payment.
                        int paymentsCount = 0;

                        foreach (var payment in _paymentMultiCurrencies)
                        {
                            if (payment.Coment.Length > 40)
                            {
                                payment.Coment = payment.Coment.Substring(0, 40);
                            }

                            // Currency codes are cut to three characters in place, like the
                            // comment above.
                            if (payment.CurrencyCode.Length > 3)
                            {
                                payment.CurrencyCode = payment.CurrencyCode.Substring(0, 3);
                            }

                            byte[] tipOplataByte = PrinterHelper.Bytetobyte3((byte)payment.TypePayment);
                            // Sum and delivery use the same dot-decimal format; a delivery of 0 is
                            // sent as 0.
                            string summaString = payment.Sum.ToString("0.##################").Replace(",", ".");
                            string deliveryString = payment.Delivery.ToString("0.##################").Replace(",", ".");

                            // Five fields per payment (comment, sum, delivery, currency code and
                            // payment type), each followed by FS.
                            paymentsCount += payment.Coment.Length +
                                             summaString.Length +
                                             deliveryString.Length +
                                             payment.CurrencyCode.Length +
                                             tipOplataByte.Length + 5;
                        }

                        // Ff2 carries all the multi-currency payments in one command.
                        WriteArgument argument = new WriteArgument
                        {
                            Command = Commands.Ff2,
                            Data = new byte[paymentsCount]
                        };
                        // Reset to 0 and reused as the write offset for the second pass.
                        paymentsCount = 0;

                        foreach (var payment in _paymentMultiCurrencies)
                        {
                            Buffer.BlockCopy(EncodingAscii.GetBytes(payment.Coment), 0, argument.Data, paymentsCount, payment.Coment.Length);
                            paymentsCount += payment.Coment.Length;

                            argument.Data[paymentsCount] = 28;
                            paymentsCount++;

                            string summaString = payment.Sum.ToString("0.##################").Replace(",", ".");
                            Buffer.BlockCopy(EncodingAscii.GetBytes(summaString), 0, argument.Data, paymentsCount, summaString.Length);
                            paymentsCount += summaString.Length;

                            argument.Data[paymentsCount] = 28;
                            paymentsCount++;

                            // Delivery is the third field, after comment and sum.
                            string deliveryString = payment.Delivery.ToString("0.##################").Replace(",", ".");
                            Buffer.BlockCopy(EncodingAscii.GetBytes(deliveryString), 0, argument.Data, paymentsCount, deliveryString.Length);
                            paymentsCount += deliveryString.Length;

                            argument.Data[paymentsCount] = 28;
                            paymentsCount++;

                            // Currency code field, already cut to three characters.
                            Buffer.BlockCopy(EncodingAscii.GetBytes(payment.CurrencyCode), 0, argument.Data, paymentsCount, payment.CurrencyCode.Length);
                            paymentsCount += payment.CurrencyCode.Length;

                            argument.Data[paymentsCount] = 28;
                            paymentsCount++;

                            // Payment type comes last, then FS.
                            byte[] tipOplataByte = PrinterHelper.Bytetobyte3((byte)payment.TypePayment);
                            Buffer.BlockCopy(tipOplataByte, 0, argument.Data, paymentsCount, tipOplataByte.Length);
                            paymentsCount += tipOplataByte.Length;

                            argument.Data[paymentsCount] = 28;
                            paymentsCount++;
                        }

                        WriteCommand(argument);
                        ReadCommand();
                    }
                }
                else
                {
                    // Neither queue has entries, so nothing is sent.
                    throw new PriviviaPrinterException(CultureString.PaymentNotFound);
                }
            }
            finally
            {
                // Runs on success and on every failure, including the validation throws above, so
                // queued payments do not carry over to the next call.
                ClearPayment();
            }
        }
        /// <summary>
        /// Отмена фискального чека. Возвращает сумму чека
        /// </summary>
        /// <returns>Сумма чека</returns>
        public double CancelReceipt()
        {
            lock (_sync)
            {
                // Fc carries no data.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Fc,
                };

                WriteCommand(argument);
                ReadArgument data = ReadCommand();

                // A reply without a payload is reported as a failed cancel, and the payment queues
                // are left as they were.
                if (data.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.CancelReceipt);
                }

                // The payment queues are cleared only after a successful cancel that returned a
                // payload.
                ClearPayment();
                // The last payload byte is dropped, spaces are removed and the rest is parsed with
                // the invariant culture, so 1 234.50 followed by the closing byte reads as 1234.5.
                return double.Parse(EncodingAscii.GetString(data.Data).Substring(0, data.Data.Length - 1).Replace(" ", string.Empty), CultureInfo.InvariantCulture);
            }
        }
        
        /// <summary>
        /// Регистрация дополнительного расхода или скидки на блюдо
        /// </summary>
        /// <param name="sum">сумма,  +-99999999.99</param>
        /// <param name="text">название</param>
        public void DiscountItem(double sum, string text)
        {
            // A zero amount sends nothing and returns at once.
            if (sum == 0d)
            {
                return;
            }

            lock (_sync)
            {
                // The sign goes into the option code and the amount is sent unsigned: -5.5 sends
                // 5.5 with option 3, and +5.5 sends 5.5 with option 2.
                string sumString = Math.Abs(sum).ToString("0.##################").Replace(",", ".");
                // Option codes for item-level discounts are 2 and 3; DiscountReceipt uses 0 and 1
                // with the same Di command.
                byte[] sumOptionByte = PrinterHelper.Bytetobyte3((byte)(sum < 0 ? 3 : 2));

                // Three fields plus three FS bytes.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Di,
                    Data = new byte[text.Length + sumString.Length + sumOptionByte.Length + 3]
                };

                // Field order is amount, FS, option, FS, text, FS.
                Buffer.BlockCopy(EncodingAscii.GetBytes(sumString), 0, argument.Data, 0, sumString.Length);
                argument.Data[sumString.Length] = 28;

                Buffer.BlockCopy(sumOptionByte, 0, argument.Data, sumString.Length + 1, sumOptionByte.Length);
                argument.Data[sumString.Length + sumOptionByte.Length + 1] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, sumString.Length + sumOptionByte.Length + 2, text.Length);
                // The text field is last; an empty text still gets its closing FS.
                argument.Data[text.Length + sumString.Length + sumOptionByte.Length + 2] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Регистрация дополнительного расхода или скидки на фискальный чек
        /// </summary>
        /// <param name="sum">сумма,  +-99999999.99</param>
        /// <param name="text">название</param>
        public void DiscountReceipt(double sum, string text)
        {
            if (sum == 0d)
            {
                return;
            }

            lock (_sync)
            {
                string sumString = Math.Abs(sum).ToString("0.##################").Replace(",", ".");
                // Same layout as DiscountItem, but receipt-level discounts use option 1 for a
                // negative sum and 0 for a positive one.
                byte[] sumOptionByte = PrinterHelper.Bytetobyte3((byte)(sum < 0 ? 1 : 0));

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Di,
                    Data = new byte[text.Length + sumString.Length + sumOptionByte.Length + 3]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(sumString), 0, argument.Data, 0, sumString.Length);
                argument.Data[sumString.Length] = 28;

                Buffer.BlockCopy(sumOptionByte, 0, argument.Data, sumString.Length + 1, sumOptionByte.Length);
                argument.Data[sumString.Length + sumOptionByte.Length + 1] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, sumString.Length + sumOptionByte.Length + 2, text.Length);
                argument.Data[text.Length + sumString.Length + sumOptionByte.Length + 2] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }
        #endregion


        /// <summary>
        /// Печатает строку
        /// </summary>
        /// <param name="text">Текст</param>
        public void PrintText(string text)
        {
            // The {bold} marker is removed wherever it appears in the text, and its presence
            // switches bold on around this one line.
            bool isBold = false;
            if (text.Contains("{bold}"))
            {
                isBold = true;
                text = text.Replace("{bold}", string.Empty);
                // Sent before _sync is taken. SendEscPos locks on its own, so the bold sequence
                // and the text are two separate exchanges.
                SendEscPos("1B4501");
            }

            lock (_sync)
            {
                // Built after the marker is removed, so the buffer matches the stripped text.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Nt,
                    Data = new byte[text.Length + 1]
                };

                // The buffer is text.Length + 1; with cp866 the encoded text fills it up to the
                // last byte, which becomes FS.
                byte[] encodingText = EncodingAscii.GetBytes(text);
                Buffer.BlockCopy(encodingText, 0, argument.Data, 0, encodingText.Length);
                argument.Data[argument.Data.Length - 1] = 28;
                
                WriteCommand(argument);
                ReadCommand();
            }

            if (isBold)
            {
                // The second escape sequence follows the printed line only when the marker was
                // found.
                SendEscPos("1B4500");
            }
        }

        /// <summary>
        /// Вывести текст на дисплей покупателя
        /// </summary>
        /// <param name="line1">Текст первой строки дисплея</param>
        /// <param name="line2">Текст второй строки дисплея</param>
        public void ShowTextToDisplay(string line1, string line2)
        {
            // The second lock on the same object is a re-entry for the thread that already holds
            // it, since Monitor locks are reentrant.
            lock (_sync)
            {
            lock (_sync)
            {
                // Each display line is capped at 20 characters.
                if (line1.Length > 20)
                {
                    line1 = line1.Substring(0, 20);
                }

                if (line2.Length > 20)
                {
                    line2 = line2.Substring(0, 20);
                }

                // Only the first line is padded with spaces to 20, so the second line starts at
                // byte 20; line2 keeps its own length. For ABC and XY the payload is ABC, 17
                // spaces, XY and one FS, 23 bytes.
                line1 += new string(' ', 20 - line1.Length);
                
                // The Nd payload is the 20-column first line, the second line and one FS.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Nd,
                    Data = new byte[line1.Length + line2.Length + 1]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(line1), 0, argument.Data, 0, line1.Length);
                // The two lines are joined with no separator between them; one FS closes the whole
                // payload.
                Buffer.BlockCopy(EncodingAscii.GetBytes(line2), 0, argument.Data, line1.Length, line2.Length);
                argument.Data[line1.Length + line2.Length] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }
        }

        /// <summary>
        /// Внесение или изъятие наличными в денежном ящике. (счётчик №0)
        /// </summary>
        /// <param name="sum">сумма,  +-99999999.99</param>
        public void PaidInOutCurrencyBase(double sum)
        {
            // Zero is ignored; otherwise the sign picks one of two option codes and the absolute
            // amount is sent.
            if (sum == 0d)
            {
                return;
            }

            lock (_sync)
            {
                // The text field is left empty, so the payload starts with a bare FS: FS, amount,
                // FS, option, FS.
                string text = string.Empty;
                string sumString = Math.Abs(sum).ToString("0.##################").Replace(",", ".");
                // Positive sums use option 82 and negative ones 80; 150.5 and -150.5 both send
                // 150.5 and differ only in this code.
                byte[] sumOptionByte = PrinterHelper.Bytetobyte3((byte)(sum > 0 ? 82 : 80));
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.No,
                    Data = new byte[text.Length + sumString.Length + sumOptionByte.Length + 3]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, 0, text.Length);
                argument.Data[text.Length] = 28;

                // The amount is the second field, starting right after the leading FS.
                Buffer.BlockCopy(EncodingAscii.GetBytes(sumString), 0, argument.Data, text.Length + 1, sumString.Length);
                argument.Data[text.Length + sumString.Length + 1] = 28;

                Buffer.BlockCopy(sumOptionByte, 0, argument.Data, text.Length + sumString.Length + 2, sumOptionByte.Length);
                // The option field is last.
                argument.Data[text.Length + sumString.Length + sumOptionByte.Length + 2] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Внесение или изъятие наличными в денежном ящике. (счётчик №1)
        /// </summary>
        /// <param name="sum">сумма,  +-99999999.99</param>
        public void PaidInOutCurrency1(double sum)
        {
            if (sum == 0d)
            {
                return;
            }

            lock (_sync)
            {
                string text = string.Empty;
                string sumString = Math.Abs(sum).ToString("0.##################").Replace(",", ".");
                // Same layout as PaidInOutCurrencyBase; only the option pair differs, 70 for a
                // positive sum and 69 for a negative one.
                byte[] sumOptionByte = PrinterHelper.Bytetobyte3((byte)(sum > 0 ? 70 : 69));
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.No,
                    Data = new byte[text.Length + sumString.Length + sumOptionByte.Length + 3]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, 0, text.Length);
                argument.Data[text.Length] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(sumString), 0, argument.Data, text.Length + 1, sumString.Length);
                argument.Data[text.Length + sumString.Length + 1] = 28;

                Buffer.BlockCopy(sumOptionByte, 0, argument.Data, text.Length + sumString.Length + 2, sumOptionByte.Length);
                argument.Data[text.Length + sumString.Length + sumOptionByte.Length + 2] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Внесение или изъятие наличными в денежном ящике. (счётчик №2)
        /// </summary>
        /// <param name="sum">сумма,  +-99999999.99</param>
        public void PaidInOutCurrency2(double sum)
        {
            if (sum == 0d)
            {
                return;
            }

            lock (_sync)
            {
                string text = string.Empty;
                string sumString = Math.Abs(sum).ToString("0.##################").Replace(",", ".");
                // Option 49 for a positive sum and 53 for a negative one; otherwise identical to
                // PaidInOutCurrencyBase.
                byte[] sumOptionByte = PrinterHelper.Bytetobyte3((byte)(sum > 0 ? 49 : 53));
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.No,
                    Data = new byte[text.Length + sumString.Length + sumOptionByte.Length + 3]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, 0, text.Length);
                argument.Data[text.Length] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(sumString), 0, argument.Data, text.Length + 1, sumString.Length);
                argument.Data[text.Length + sumString.Length + 1] = 28;

                Buffer.BlockCopy(sumOptionByte, 0, argument.Data, text.Length + sumString.Length + 2, sumOptionByte.Length);
                argument.Data[text.Length + sumString.Length + sumOptionByte.Length + 2] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Внесение или изъятие наличными в денежном ящике. (счётчик №3)
        /// </summary>
        /// <param name="sum">сумма,  +-99999999.99</param>
        public void PaidInOutCurrency3(double sum)
        {
            if (sum == 0d)
            {
                return;
            }

            lock (_sync)
            {
                string text = string.Empty;
                string sumString = Math.Abs(sum).ToString("0.##################").Replace(",", ".");
                // Option 50 for a positive sum and 54 for a negative one.
                byte[] sumOptionByte = PrinterHelper.Bytetobyte3((byte)(sum > 0 ? 50 : 54));
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.No,
                    Data = new byte[text.Length + sumString.Length + sumOptionByte.Length + 3]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, 0, text.Length);
                argument.Data[text.Length] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(sumString), 0, argument.Data, text.Length + 1, sumString.Length);
                argument.Data[text.Length + sumString.Length + 1] = 28;

                Buffer.BlockCopy(sumOptionByte, 0, argument.Data, text.Length + sumString.Length + 2, sumOptionByte.Length);
                argument.Data[text.Length + sumString.Length + sumOptionByte.Length + 2] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Внесение или изъятие наличными в денежном ящике. (счётчик №4)
        /// </summary>
        /// <param name="sum">сумма,  +-99999999.99</param>
        public void PaidInOutCurrency4(double sum)
        {
            if (sum == 0d)
            {
                return;
            }

            lock (_sync)
            {
                string text = string.Empty;
                string sumString = Math.Abs(sum).ToString("0.##################").Replace(",", ".");
                // Option 51 for a positive sum and 55 for a negative one.
                byte[] sumOptionByte = PrinterHelper.Bytetobyte3((byte)(sum > 0 ? 51 : 55));
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.No,
                    Data = new byte[text.Length + sumString.Length + sumOptionByte.Length + 3]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, 0, text.Length);
                argument.Data[text.Length] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(sumString), 0, argument.Data, text.Length + 1, sumString.Length);
                argument.Data[text.Length + sumString.Length + 1] = 28;

                Buffer.BlockCopy(sumOptionByte, 0, argument.Data, text.Length + sumString.Length + 2, sumOptionByte.Length);
                argument.Data[text.Length + sumString.Length + sumOptionByte.Length + 2] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Внесение или изъятие наличными в денежном ящике. (счётчик №5)
        /// </summary>
        /// <param name="sum">сумма,  +-99999999.99</param>
        public void PaidInOutCurrency5(double sum)
        {
            if (sum == 0d)
            {
                return;
            }

            lock (_sync)
            {
                string text = string.Empty;
                string sumString = Math.Abs(sum).ToString("0.##################").Replace(",", ".");
                // Option 52 for a positive sum and 56 for a negative one.
                byte[] sumOptionByte = PrinterHelper.Bytetobyte3((byte)(sum > 0 ? 52 : 56));
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.No,
                    Data = new byte[text.Length + sumString.Length + sumOptionByte.Length + 3]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, 0, text.Length);
                argument.Data[text.Length] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(sumString), 0, argument.Data, text.Length + 1, sumString.Length);
                argument.Data[text.Length + sumString.Length + 1] = 28;

                Buffer.BlockCopy(sumOptionByte, 0, argument.Data, text.Length + sumString.Length + 2, sumOptionByte.Length);
                argument.Data[text.Length + sumString.Length + sumOptionByte.Length + 2] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Завершение формирования не фискального чека.
        /// </summary>
        public void EndNotFiscalReceipt(CheckOptions options)
        {
            // Closes a non-fiscal receipt; the options argument follows the same rule as in the
            // reports.
            lock (_sync)
            {
                byte[] optSend = PrinterHelper.Bytetobyte3((byte)options);

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Nf,
                    Data = new byte[optSend.Length + 1]
                };

                Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                // NotOpenCashDrawer sends Nf with no data, which is the form StateReset and
                // PrintTestReceipt use.
                if (options == CheckOptions.NotOpenCashDrawer)
                {
                    argument.Data = null;
                }

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Печатает строку
        /// </summary>
        /// <param name="subStr1">подстрока 1</param>
        /// <param name="subStr2">подстрока 2</param>
        public void PrintText(string subStr1, string subStr2)
        {
            // Lays out two strings on one line of MaxWidthPrintingLineNoFiscal characters, left
            // text first and right text flush right. The right part is capped at width minus 1
            // characters, so at least one column stays for the left part or a space.
            if (subStr2.Length >= MaxWidthPrintingLineNoFiscal)
            {
                subStr2 = subStr2.Substring(0, MaxWidthPrintingLineNoFiscal - 1);
            }

            // If both parts do not fit with a gap, the left part is cut so one space separates
            // them. At width 40, with a 30-character right part and a 15-character left part, the
            // left part is cut to 9.
            if (subStr1.Length + subStr2.Length >= MaxWidthPrintingLineNoFiscal)
            {
                subStr1 = subStr1.Substring(0, MaxWidthPrintingLineNoFiscal -subStr2.Length - 1);
            }
            
            // Padding fills the line to exactly the width: Total (5) and 12.50 (5) at width 40
            // give 5 + 30 spaces + 5.
            string text = string.Format("{0}{1}{2}", subStr1, new string(' ', MaxWidthPrintingLineNoFiscal - subStr1.Length - subStr2.Length), subStr2);
            PrintText(text);
        }

        /// <summary>
        /// Печатает строку
        /// </summary>
        /// <param name="text">текст</param>
        /// <param name="symbolLine">символ между текстом</param>
        public void PrintTextCenter(string text, char symbolLine)
        {
            // Text longer than the width is cut to the width, leaving no filler.
            if (text.Length > MaxWidthPrintingLineNoFiscal)
            {
                text = text.Substring(0, MaxWidthPrintingLineNoFiscal);
            }

            // The left filler is half the spare columns rounded down, and the right filler takes
            // the rest. Width 40 and a 5-character text give 17 on the left and 18 on the right.
            string subStr = string.Format("{0}{1}{2}", new string(symbolLine, (MaxWidthPrintingLineNoFiscal - text.Length) / 2), 
                                            text, 
                                            new string(symbolLine, MaxWidthPrintingLineNoFiscal - text.Length - (MaxWidthPrintingLineNoFiscal - text.Length) / 2));
            PrintText(subStr);
        }

        /// <summary>
        /// Читает количественные характеристики фискального устройства
        /// </summary>
        /// <param name="counter">Счётчик</param>
        /// <returns>Запрашиваемое значение из счётчика</returns>
        public double ReadFiscalDeviceCounters(FiscalDeviceCounters counter)
        {
            // Gt sends the counter selector as one field; the reply payload is the counter value
            // as text.
            lock (_sync)
            {
                // The counter enum is encoded as the single option field.
                byte[] optSend = PrinterHelper.Bytetobyte3((byte)counter);

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Gt,
                    Data = new byte[optSend.Length + 1]
                };

                Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                WriteCommand(argument);
                var data = ReadCommand();

                if (data.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.EmptyDataException);
                }

                // The last payload byte is dropped, spaces are removed and the rest is parsed with
                // the invariant culture, so a value that uses a space as group separator still
                // parses.
                return double.Parse(EncodingAscii.GetString(data.Data).Substring(0, data.Data.Length - 1).Replace(" ", string.Empty), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Вывод на дисплей покупателя даты и времени
        /// </summary>
        public void ShowDateTimeToDisplay()
        {
            // Dt carries no data.
            lock (_sync)
            {
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Dt
                };

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Отправить esc/pos команду
        /// </summary>
        /// <param name="value">esc/pos команда</param>
        public void SendEscPos(string value)
        {
            // The value is sent as its text characters, not converted to raw bytes; the hex-digit
            // string goes to the device exactly as typed.
            lock (_sync)
            {
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Eс,
                    Data = EncodingAscii.GetBytes(value + " ")
                };

                // The appended space only makes room for one extra byte, which is then overwritten
                // with FS: a six-character value becomes seven bytes.
                argument.Data[argument.Data.Length - 1] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Установка параметров печати штрих-кода
        /// </summary>
        /// <param name="horizontalSize">Горизонтальный размер</param>
        /// <param name="height">Высота штрих-кода</param>
        /// <param name="printingPosition">Позиция печати: 0 – центр, 1 – влево, 2 – вправо</param>
        /// <param name="charPrintPosition">Позиция символов: 0 – скрыть, 1 – выше, 2 – ниже, 3 – сверху и снизу</param>
        public void SetSettingPrintBarcode(int horizontalSize, int height, int printingPosition, int charPrintPosition)
        {
            // Each value is sent as two hex digits after its ESC/POS prefix in hex text. For
            // example, a height of 80 gives "1D6850".
            SendEscPos(string.Format("1D77{0:X2}", horizontalSize));
            SendEscPos(string.Format("1D68{0:X2}", height));
            SendEscPos(string.Format("1B61{0:X2}", printingPosition));
            SendEscPos(string.Format("1D48{0:X2}", charPrintPosition));
        }

        /// <summary>
        /// Печать штрих-кода CODE128
        /// </summary>
        /// <param name="barcode">Штрих-код</param>
        public void PrintCode128(string barcode)
        {
            // The string from PrinterHelper.GetCode128, given the barcode and the cp866 encoding,
            // is sent through SendEscPos like any other escape command.
            SendEscPos(PrinterHelper.GetCode128(barcode, EncodingAscii));
        }

        /// <summary>
        /// Открывает денежный ящик
        /// </summary>
        /// <param name="isPrintCheck">Если истина - командой что печатает чек. Иначе командой печати не печатающей чек</param>
        public void OpenCashDrawer(bool isPrintCheck)
        {
            // With isPrintCheck the drawer is opened by the device's Od command, which this method
            // refuses while the fiscal or non-fiscal receipt flag is set. Otherwise a raw escape
            // sequence is sent with no status check.
            if (isPrintCheck)
            {
                // Status is a full Sy exchange with its own lock, read before this method takes
                // _sync.
                Status status = Status;

                lock (_sync)
                {
                    // Both the fiscal and the non-fiscal receipt-open flags must be clear.
                    if ((status.StatusFiscal & StatusFiscal.FiscalReceiptBegin) == 0 &&
                        (status.StatusFiscal & StatusFiscal.NotFiscalReceiptBegin) == 0)
                    {
                        WriteArgument argument = new WriteArgument
                        {
                            Command = Commands.Od
                        };
                        WriteCommand(argument);
                        ReadCommand();
                    }
                    else
                    {
                        throw new PriviviaPrinterException("Невозможно открыть денежный ящик в открытом чеке!");
                    }
                }
            }
            else
            {
                // Sent as an escape sequence without querying the status first.
                SendEscPos("1B70001020");
            }
        }

        /// <summary>
        /// Читает данные текущего чека
        /// Номер Z-отчета и RAM 
        /// Номер чека
        /// Сумма чека
        /// Оборот НДС (по ставкам НДС в копейках) и без НДС на момент формирования отчета 
        /// </summary>
        /// <returns>Данные чека</returns>
        public CheckData ReadDataReceipt()
        {
            lock (_sync)
            {
                // The reply payload is nine FS-separated fields, read by position.
                CheckData checkData = new CheckData();

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Ss
                };

                WriteCommand(argument);
                ReadArgument data = ReadCommand();

                if (data.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.EmptyDataException);
                }

                // The separator string is the cp866 decoding of byte 28. RemoveEmptyEntries drops
                // the empty piece after the trailing FS, so it adds no extra index.
                string[] words = EncodingAscii.GetString(data.Data).Split(new string[] { EncodingAscii.GetString(new byte[] { 28 }) }, StringSplitOptions.RemoveEmptyEntries);
                // Field 0 is the Z number and field 1 the receipt number; both are parsed as
                // integers with the current culture.
                checkData.Zno = int.Parse(words[0]);
                checkData.ReceiptNo = int.Parse(words[1]);
                // Fields 2 to 8 are amounts: receipt sum, five tax amounts, then the untaxed
                // amount. Spaces are stripped and each is parsed with the invariant culture.
                checkData.ReceiptSum = double.Parse(words[2].Replace(" ", string.Empty), CultureInfo.InvariantCulture);
                checkData.Tax1Sum = double.Parse(words[3].Replace(" ", string.Empty), CultureInfo.InvariantCulture);
                checkData.Tax2Sum = double.Parse(words[4].Replace(" ", string.Empty), CultureInfo.InvariantCulture);
                checkData.Tax3Sum = double.Parse(words[5].Replace(" ", string.Empty), CultureInfo.InvariantCulture);
                checkData.Tax4Sum = double.Parse(words[6].Replace(" ", string.Empty), CultureInfo.InvariantCulture);
                checkData.Tax5Sum = double.Parse(words[7].Replace(" ", string.Empty), CultureInfo.InvariantCulture);
                // Field 8 is the last one read. Fields beyond it are ignored, and fewer than nine
                // fields throw IndexOutOfRangeException.
                checkData.TaxFreeSum = double.Parse(words[8].Replace(" ", string.Empty), CultureInfo.InvariantCulture);

                return checkData;
            }
        }

        #endregion

        #region All get/set
     
        /// <summary>
        /// Bi sends the text as one field closed by FS; the buffer size assumes one byte per
        /// character, which cp866 gives.
        /// </summary>
        public void PrintInfoPaymentOperation(string text)
        {
            lock (_sync)
            {
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Bi,
                    Data = new byte[text.Length + 1]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, argument.Data, 0, text.Length);
                argument.Data[text.Length] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Читает чек заданного номера из электронного журнала
        /// </summary>
        public string ReadReceipt(int receiptNumber)
        {
            lock (_sync)
            {
                // The reply to this command arrives in several chunks that are acknowledged one by
                // one; the loop below gathers them until a status frame reports error 0.
                string optSend = receiptNumber.ToString("0");

                // The receipt number is sent as plain decimal text followed by FS.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Rj,                                                                            
                    Data = new byte[optSend.Length + 1]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(optSend), 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                // The request frame goes out through WriteCommand, but the reply is read by hand
                // instead of through ReadCommand.
                WriteCommand(argument);
                List<byte> receive = new List<byte>();
                // Start of the idle timer. It is reset whenever a byte arrives, so the timeout
                // measures silence, not total transfer time.
                DateTime lastByteTime = DateTime.Now;

                do
                {
                    Thread.Sleep(1);
                    
                    // Bytes waiting means a new chunk has started; otherwise the idle timer is
                    // checked below.
                    if (_port.BytesToRead > 0)
                    {
                        // A fresh buffer per chunk; completed chunks are moved into receive.
                        List<byte> returnData = new List<byte>();
                        var readByte = new byte[1];

                        // ФУ выдаёт данные порционно, конечный размер заранее не известен, поэтому читаем до 0x03 или до CR LF
                        while (returnData.Count < 3 || (returnData[returnData.Count - 1] != 0x03 && (returnData[returnData.Count - 3] != 0x0D || returnData[returnData.Count - 2] != 0x0A)))
                        {
                            // The chunk ends either on ETX or when the byte after CR LF arrives,
                            // that byte being the chunk checksum: text, CR, LF, k stops right
                            // after k.
                            if (_port.BytesToRead > 0)
                            {
                                // Bytes are read one at a time so the end-of-chunk test can run
                                // after each.
                                _port.Read(readByte, 0, 1);
                                returnData.Add(readByte[0]);
                                lastByteTime = DateTime.Now;
                            }
                            else
                            {
                                // Silence longer than _timeOutReadToByte seconds in the middle of
                                // a chunk aborts the read.
                                if ((DateTime.Now - lastByteTime).TotalMilliseconds > _timeOutReadToByte * 1000)
                                {
                                    throw new PriviviaPrinterDoesNotRespond(CultureString.NotReadCountBytes);
                                }
                                Thread.Sleep(1);
                            }
                        }

                        // A chunk that is a full STX...ETX frame is the closing status frame; its
                        // error code starts at offset 4 and is one or two characters long.
                        if (returnData[0] == 0x02 && returnData[returnData.Count - 1] == 0x03)
                        {
                            byte readByteError;

                            try
                            {
                                // The error code is the one or two characters from index 4,
                                // depending on whether index 5 is FS, and is parsed as a decimal
                                // number.
                                readByteError = byte.Parse(EncodingAscii.GetString(returnData.ToArray()).Substring(4, returnData[5] == 28 ? 1 : 2));
                            }
                            catch (Exception)
                            {
                                // An unreadable error code is answered with NAK after flushing
                                // input, and the loop waits for the device to send again.
                                ClearPort();
                                _port.Write(new byte[] { 0x15 }, 0, 1); //NAK
                                continue;
                            }

                            // Error 0 ends the transfer, and the gathered text is returned.
                            if (readByteError == 0)
                            {
                                break;
                            }
                            // Codes above the number stored in the CountError resource have no
                            // message, so the generic UnknownError is used.
                            if (readByteError > byte.Parse(CultureString.CountError))
                            {
                                throw new PriviviaPrinterException(CultureString.UnknownError);
                            }
                            // Known non-zero codes become a PriviviaPrinterException with the text
                            // GetError builds.
                            throw new PriviviaPrinterException(GetError(readByteError));
                        }

                        // A data chunk ends with a one-byte checksum that PrinterHelper.GetCrc
                        // must reproduce over the bytes before it.
                        if (returnData[returnData.Count - 1] == PrinterHelper.GetCrc(returnData.ToArray(), 0, returnData.Count - 1))
                        {
                            // The chunk minus its checksum byte is kept, CR LF included, so the
                            // returned text keeps its line breaks.
                            byte[] elem = new byte[returnData.Count - 1];
                            Buffer.BlockCopy(returnData.ToArray(), 0, elem, 0, returnData.Count - 1);
                            receive.AddRange(elem);

                            // Input is flushed before ACK so the next chunk starts clean.
                            ClearPort();
                            _port.Write(new byte[] { 0x06 }, 0, 1); //ACK

                        }
                        else
                        {
                            // On a checksum mismatch the chunk is discarded and NAK is sent so the
                            // device repeats it.
                            ClearPort();
                            _port.Write(new byte[] { 0x15 }, 0, 1); //NAK
                        }
                    }
                    else if ((DateTime.Now - lastByteTime).TotalMilliseconds > _timeOutReadToByte * 1000)
                    {
                        // No new chunk started within the timeout window after the last byte seen.
                        throw new PriviviaPrinterDoesNotRespond(CultureString.NotReadCountBytes);
                    }
                }
                while (true);
                
                // All kept chunks are decoded together as one cp866 string.
                return EncodingAscii.GetString(receive.ToArray());
            }
        }

        /// <summary>
        /// Добавление сумм к расширенным счётчикам
        /// </summary>
        /// <param name="amount">Добавляемая сумма</param>
        /// <param name="counter">Выбор счётчика</param>
        public void AddAmountCounter(double amount, ExtraCounters counter)
        {
            lock (_sync)
            {
                // Amount, FS, counter, FS. The amount keeps its sign and uses the dot-decimal
                // format.
                byte[] counters = PrinterHelper.Bytetobyte3((byte)counter);
                string amountString = amount.ToString("0.##################").Replace(",", ".");
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Cs,
                    Data = new byte[amountString.Length + counters.Length + 2]
                };

                Buffer.BlockCopy(EncodingAscii.GetBytes(amountString), 0, argument.Data, 0, amountString.Length);
                argument.Data[amountString.Length] = 28;

                Buffer.BlockCopy(counters, 0, argument.Data, amountString.Length + 1, counters.Length);
                argument.Data[amountString.Length + counters.Length + 1] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Сброс состояния командой
        /// </summary>
        public void StateReset()
        {
            // Reads status once, then cancels an open fiscal receipt or closes an open non-fiscal
            // one without opening the drawer. The fiscal flag is checked first; with neither flag
            // set nothing more is sent.
            Status status = Status;

            if ((status.StatusFiscal & StatusFiscal.FiscalReceiptBegin) != 0)
            {
                CancelReceipt();
            }
            else if ((status.StatusFiscal & StatusFiscal.NotFiscalReceiptBegin) != 0)
            {
                EndNotFiscalReceipt(CheckOptions.NotOpenCashDrawer);
            }
        }

        /// <summary>
        /// Распечатать тестовый чек
        /// </summary>
        public void PrintTestReceipt()
        {
            // Prints the TestReceipt resource text as a non-fiscal receipt and closes it without
            // opening the drawer.
            BeginNotFiscalReceipt();
            PrintText(CultureString.TestReceipt);
            EndNotFiscalReceipt(CheckOptions.NotOpenCashDrawer);
        }
        /// <summary>
        /// Открыть смену (для счётчиков сменных итогов и кассира в текущей смене)
        /// </summary>
        public void OpenWorkDay()
        {
            // Ns with no data.
            lock (_sync)
            {
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Ns
                };
                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Открыть смену без контролирования окончания срока действия ЭЦП СКНО(для регистрации СКНО)
        /// </summary>
        public void OpenWorkDayNotControlScno()
        {
            // Refuses unless the status reports the SKNO shift as already open; that status read
            // is its own exchange, done before the lock.
            if ((Status.StatusSkno & StatusSkno.IsOpenWorkDay) == 0)
            {
                throw new PriviviaPrinterException("Смена в СКНО не открыта!");
            }

            lock (_sync)
            {
                // The same Ns command as OpenWorkDay, but with a single option field of 1.
                byte[] optSend = PrinterHelper.Bytetobyte3(1);

                // Ns with data: the option field and FS, instead of the empty Ns of OpenWorkDay.
                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Ns,
                    Data = new byte[optSend.Length + 1]
                };

                Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Смена пароля
        /// </summary>
        /// <param name="newPassword">Новый пароль оператора</param>
        /// <param name="oldPassword">Старый пароль оператора</param>
        public void PasswordForChange(string newPassword, string oldPassword)
        {
            // Two separate exchanges: authorization with the old password, then a parameter write
            // of the new one. If authorization fails, ReadCommand throws and the new password is
            // not sent.
            Authorization(oldPassword);
            SetStringParam(newPassword, FiscalDeviseParamOptions.PasswordForChange);
        }
        #endregion
        #endregion

        #region Get/Set

        /// <summary>
        /// Определяет состояние порта (вкл/откл)
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // Reads the port state under _sync; it is false before Connect because _port is
                // still null.
                lock (_sync)
                {
                    return _port != null && _port.IsOpen;
                }
            }
        }

        /// <summary>
        /// Выполняет запрос состояния фискального устройства
        /// </summary>
        /// <returns>Данные статуса</returns>
        public Status Status
        {
            get
            {
                lock (_sync)
                {
                    // Each read of this property is a full Sy round trip to the device.
                    Status returnData = new Status();

                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Sy
                    };


                    WriteCommand(argument);

                    ReadArgument readData = ReadCommand();

                    // A reply with no payload throws instead of returning a default Status.
                    if (readData.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }


                    /*"Состояние СКНО:байт1{28}
                      Состояние СКНО:байт2{28}
                      Использование внешнего СКНО{28}
                      Внешнее состояние СКНО:байт2{28}
                      Внешнее состояние СКНО:байт1"
                     */

                    string[] words = EncodingAscii.GetString(readData.Data).Split(new string[] { EncodingAscii.GetString(new byte[] { 28 }) }, StringSplitOptions.RemoveEmptyEntries);

                    // Each status field is a decimal number; int.Parse throws if the device sends
                    // anything else.
                    int intInternalSknoMold = int.Parse(words[0]);
                    int intInternalSknoNew = int.Parse(words[1]);
                    // Field 2 equal to 1 sets IsUseSkno; any other number gives false.
                    bool isSknoPresent = int.Parse(words[2]) == 1;
                    int intExternalSknoNew = int.Parse(words[3]);
                    int intExternalSknoMold = int.Parse(words[4]);

                    // Internal flags: the first field is the low byte and the second the high
                    // byte, so fields 4 and 2 give 4 + 2 * 256 = 516.
                    returnData.StatusFiscal = (StatusFiscal)(intInternalSknoMold + intInternalSknoNew * 256);
                    returnData.IsUseSkno = isSknoPresent;
                    // External flags come in the opposite order, with the high byte in field 3 and
                    // the low byte in field 4, so field 4 is added unscaled.
                    returnData.StatusSkno = (StatusSkno)(intExternalSknoMold + intExternalSknoNew * 256);

                    return returnData;
                }
            }
        }

        /// <summary>
        /// Читает название страны фискального устройства
        /// </summary>
        public string CountryDevice
        {
            get
            {
                // Cc carries no data; the payload minus its last byte is returned as text.
                lock (_sync)
                {
                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Cc
                    };
                    WriteCommand(argument);
                    ReadArgument data = ReadCommand();

                    if (data.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }

                    return EncodingAscii.GetString(data.Data).Substring(0, data.Data.Length - 1);          
                }
            }
        }

        /// <summary>
        /// Читает контрольную сумму фискального устройства
        /// </summary>
        public string Crc32
        {
            get
            {
                // Cr carries no data; the payload minus its last byte is returned as text, not as
                // a number.
                lock (_sync)
                {
                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Cr
                    };
                    WriteCommand(argument);
                    ReadArgument data = ReadCommand();

                    if (data.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }

                    return EncodingAscii.GetString(data.Data).Substring(0, data.Data.Length - 1);
                }
            }
        }

        /// <summary>
        /// Номер текущего чека
        /// </summary>
        public int ReceiptNumber
        {
            get
            {
                // Fk carries no data; the payload minus its last byte is parsed as an integer with
                // the current culture.
                lock (_sync)
                {
                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Fk
                    };
                    WriteCommand(argument);
                    ReadArgument data = ReadCommand();

                    if (data.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }

                    return int.Parse(EncodingAscii.GetString(data.Data).Substring(0, data.Data.Length - 1));
                }
            }
        }
        
        /// <summary>
        /// Тип принтера
        /// </summary>
        public PrinterType PrinterType { get; private set; }

        /// <summary>
        /// Максимальная ширина строки, в символах
        /// </summary>
        public byte MaxWidthPrintingLine
        {
            // Each get queries the device; it does not read the cached _maxWidthPrintingLine.
            get { return GetByteParam(FiscalDeviseParamOptions.MaxWidthPrintingLine); }
            set
            {
                SetByteParam(value, FiscalDeviseParamOptions.MaxWidthPrintingLine);
                // After writing, the value is read back into the cache, so the cache holds what
                // the device reports rather than what was requested.
                _maxWidthPrintingLine = GetByteParam(FiscalDeviseParamOptions.MaxWidthPrintingLine);
            }
        }

        /// <summary> 
        /// Максимальная ширина нефискального чека, в символах 
        /// </summary> 
        public byte MaxWidthPrintingLineNoFiscal
        {
            // Uses the cache, so it reflects the width as of Connect or the last set; a cached
            // width of 42 gives 40.
            get { return (byte)(_maxWidthPrintingLine-2); }
        }
        
        /// <summary>
        /// Заводской номер
        /// </summary>
        public string SerialNumber
        {
            get
            {
                // Ic with selector 0x30 (the ASCII digit 0) is sent for the serial number.
                lock (_sync)
                {
                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Ic,
                        Data = new byte[2]
                    };

                    // Data is the selector byte and FS. The four Ic properties differ only in this
                    // byte and in how they trim the reply.
                    argument.Data[0] = 0x30;
                    argument.Data[1] = 28;

                    WriteCommand(argument);
                    ReadArgument data = ReadCommand();
                    if (data.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }

                    // The first three payload bytes and the last one are dropped, so a 12-byte
                    // payload yields 8 characters.
                    return EncodingAscii.GetString(data.Data).Substring(3, data.Data.Length - 4);
                }
            }
        }

        /// <summary>
        /// Модель фискального устройства
        /// </summary>
        public string ModelName
        {
            get
            {
                lock (_sync)
                {
                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Ic,
                        Data = new byte[2]
                    };

                    // Selector 0x31; unlike SerialNumber, only the last byte is dropped.
                    argument.Data[0] = 0x31;
                    argument.Data[1] = 28;


                    WriteCommand(argument);
                    ReadArgument data = ReadCommand();

                    if (data.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }

                    return EncodingAscii.GetString(data.Data).Substring(0, data.Data.Length - 1);
                }
            }
        }

        /// <summary>
        /// Регистрационный номер СККО 
        /// </summary>
        public string SkkoRegNumber
        {
            get
            {
                lock (_sync)
                {
                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Ic,
                        Data = new byte[2]
                    };

                    // Selector 0x32, with the same trimming as ModelName.
                    argument.Data[0] = 0x32;
                    argument.Data[1] = 28;


                    WriteCommand(argument);
                    ReadArgument data = ReadCommand();

                    if (data.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }

                    return EncodingAscii.GetString(data.Data).Substring(0, data.Data.Length - 1);
                }
            }
        }

        /// <summary>
        /// Заводской номер СКНО
        /// </summary>
        public string SknoNumber
        {
            get
            {
                lock (_sync)
                {
                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Ic,
                        Data = new byte[2]
                    };

                    // Selector 0x33, with the same trimming as ModelName.
                    argument.Data[0] = 0x33;
                    argument.Data[1] = 28;


                    WriteCommand(argument);
                    ReadArgument data = ReadCommand();

                    if (data.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }

                    return EncodingAscii.GetString(data.Data).Substring(0, data.Data.Length - 1);
                }
            }
        }

        /// <summary>
        /// Читает контрольную сумму и версию фискального устройства
        /// </summary>
        public VersionDevice CheckSumAndVersion
        {
            get
            {
                lock (_sync)
                {
                    // Vr carries no data; the reply payload holds both values.
                    VersionDevice versionDevice = new VersionDevice();
                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Vr
                    };
                    WriteCommand(argument);
                    ReadArgument data = ReadCommand();

                    if (data.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }

                    // The checksum is the first two payload characters and the version the
                    // character at index 3; the character at index 2 is skipped. Both are
                    // upper-cased, and a payload under four characters throws
                    // ArgumentOutOfRangeException.
                    versionDevice.CheckSum = EncodingAscii.GetString(data.Data).Substring(0, 2).ToUpper();
                    versionDevice.Version = EncodingAscii.GetString(data.Data).Substring(3, 1).ToUpper();
                
                    return versionDevice;
                }
            }
        }

        #region Параметры

        /// <summary>
        /// Время
        /// </summary>
        public DateTime DateTime
        {
            get
            {
                // Date and time are two separate parameter reads: the date's first eight
                // characters and the time's first four.
                string datestr = GetStringParam(FiscalDeviseParamOptions.Date).Substring(0, 8);
                string timestr = GetStringParam(FiscalDeviseParamOptions.Time).Substring(0, 4);
                // The device values hold minutes only, so the parse yields a time with zero
                // seconds.
                DateTime time = DateTime.ParseExact(datestr + timestr, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                // The seconds of the local clock are added, so the result has the device's minute
                // with the host's second.
                return time.AddSeconds(System.DateTime.Now.Second);
            }

            set
            {
                //параметры времени для печати
                string datestr = GetStringParam(FiscalDeviseParamOptions.Date).Substring(0, 8);
                string timestr = GetStringParam(FiscalDeviseParamOptions.Time).Substring(0, 4);

                // The setter reads both parameters first and writes only those that differ, so
                // setting the same minute sends nothing more. Seconds in value are ignored.
                if (value.ToString("yyyyMMdd") != datestr)
                {
                    // The date is written as eight digits, yyyyMMdd.
                    SetStringParam(value.ToString("yyyyMMdd"), FiscalDeviseParamOptions.Date);
                }

                if (value.ToString("HHmm") != timestr)
                {
                    // The time is written as four digits, HHmm; seconds are not sent.
                    SetStringParam(value.ToString("HHmm"), FiscalDeviseParamOptions.Time);
                }
            }
        }

        /// <summary>
        /// Текущая дата и время СКНО
        /// </summary>
        public DateTime DateTimeSkno
        {
            get
            {
                // The SKNO clock comes as twelve characters, from two-digit year through seconds,
                // parsed with the invariant culture.
                string datestr = GetStringParam(FiscalDeviseParamOptions.SknoDateTime).Substring(0, 12);
                Console.WriteLine(datestr);
                return DateTime.ParseExact(datestr, "yyMMddHHmmss", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// ФИО кассира
        /// </summary>
        public string CashierName
        {
            // CashierName is stored in the IdentificationParameter slot.
            get { return GetStringParam(FiscalDeviseParamOptions.IdentificationParameter); }

            set { SetStringParam(value, FiscalDeviseParamOptions.IdentificationParameter); }
        }

        /// <summary>
        /// Операционные параметры
        /// </summary>
        public OperatingParameter OperatingParameter
        {
            // Byte-valued parameters: the enum is sent as the decimal text of its byte value and
            // read back with byte.Parse.
            get { return (OperatingParameter) GetByteParam(FiscalDeviseParamOptions.OperatingParameter); }

            set { SetByteParam((byte) value, FiscalDeviseParamOptions.OperatingParameter);}
        }
        
        /// <summary>
        /// Кредитная оплата и дополнительные параметры
        /// </summary>
        public CreditPaymentAdditional CreditPaymentAdditional
        {
            get { return (CreditPaymentAdditional)GetByteParam(FiscalDeviseParamOptions.CreditPaymentAdditional);}

            set { SetByteParam((byte)value, FiscalDeviseParamOptions.CreditPaymentAdditional);}
        }

        /// <summary>
        /// Периферия
        /// </summary>
        public PeripheryParameter PeripheryParameter
        {
            get { return (PeripheryParameter)GetByteParam(FiscalDeviseParamOptions.Periphery); }

            set { SetByteParam((byte)value, FiscalDeviseParamOptions.Periphery); }
        }

        /// <summary>
        /// Номер терминала (для расчетов платежными карточками)
        /// </summary>
        public byte TerminalNumber
        {
            get { return GetByteParam(FiscalDeviseParamOptions.TerminalNumber); }

            set { SetByteParam(value, FiscalDeviseParamOptions.TerminalNumber); }
        }

        /// <summary>
        /// Количество пустых строк после фискального чека
        /// </summary>
        public byte EmptyLinesAfterReceipt
        {
            get { return GetByteParam(FiscalDeviseParamOptions.EmptyLinesAfterReceipt); }

            set { SetByteParam(value, FiscalDeviseParamOptions.EmptyLinesAfterReceipt); }
        }

        /// <summary>
        /// Позиция среза ленты после фискального чека
        /// </summary>
        public byte CutingPlace
        {
            get { return GetByteParam(FiscalDeviseParamOptions.CutingPlace); }

            set { SetByteParam(value, FiscalDeviseParamOptions.CutingPlace); }
        }

        /// <summary>
        /// Время задержки на дисплее покупателя запрограммированного текста, в секундах
        /// </summary>
        public byte DisplayPublicityTimeout
        {
            get { return GetByteParam(FiscalDeviseParamOptions.DisplayPublicityTimeout); }

            set { SetByteParam(value, FiscalDeviseParamOptions.DisplayPublicityTimeout); }
        }

        /// <summary>
        /// Длительность импульса открытия денежного ящика, в 10ms
        /// </summary>
        public byte DrawerImpulse
        {
            get { return GetByteParam(FiscalDeviseParamOptions.DrawerImpulse); }

            set { SetByteParam(value, FiscalDeviseParamOptions.DrawerImpulse); }
        }

        /// <summary>
        /// Скорость обмена по RS-232
        /// </summary>
        public Rs232Speed Rs232DeviceSpeed
        {
            // Reading goes through the generic byte parameter; writing uses the custom sequence
            // below because the link changes speed.
            get { return (Rs232Speed)GetByteParam(FiscalDeviseParamOptions.Rs232Speed); }

            set 
            {
                // The whole speed change runs under _sync, so no other command can use the port
                // while it is closed and reopened.
                lock (_sync)
                {
                    // Parameter number 32 is written directly rather than through SetByteParam.
                    byte[] optSend = PrinterHelper.Bytetobyte3(32);
                    // The enum's byte value is sent as decimal text.
                    string data = ((byte)value).ToString("0");

                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Pr,
                        Data = new byte[data.Length + optSend.Length + 2]
                    };

                    Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                    argument.Data[optSend.Length] = 28;

                    Buffer.BlockCopy(EncodingAscii.GetBytes(data), 0, argument.Data, optSend.Length + 1, data.Length);
                    argument.Data[data.Length + optSend.Length + 1] = 28;

                    WriteCommand(argument);
                    // The lenient reset read is used here: a 100 ms budget and no exception when
                    // no frame arrives.
                    ReadCommand(true);

                    // Maps the enum to the host baud rate. A value outside these six cases leaves
                    // _baudRate unchanged, so the port reopens at the old speed.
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
                    }

                    // Pauses _timeOut milliseconds before ResetConnection, which pauses again
                    // between close and open.
                    Thread.Sleep(_timeOut);
                    // The port is reopened at the new _baudRate with the other stored settings.
                    ResetConnection();
                }
            }
        }

        /// <summary>
        /// Номер строки, начиная с которой нужно начинать печатать чек (с учетом максимальной ширины строки)
        /// </summary>
        public byte PrinterTextShift
        {
            get { return GetByteParam(FiscalDeviseParamOptions.PrinterTextShift); }

            set { SetByteParam(value, FiscalDeviseParamOptions.PrinterTextShift); }
        }

        /// <summary>
        /// Текст сообщения на дисплее покупателя
        /// </summary>
        public string DisplayPublicityText
        {
            get { return GetStringParam(FiscalDeviseParamOptions.DisplayPublicityText); }

            set { SetStringParam(value, FiscalDeviseParamOptions.DisplayPublicityText); }
        }

        /// <summary>
        /// Скорость бегущей строки дисплея покупателя
        /// </summary>
        public byte DisplayPublicitySpeed
        {
            get { return GetByteParam(FiscalDeviseParamOptions.DisplayPublicitySpeed); }

            set { SetByteParam(value, FiscalDeviseParamOptions.DisplayPublicitySpeed); }
        }

        /// <summary>
        /// Название строки тары на сумму
        /// </summary>
        public string TaraAmountName
        {
            get { return GetStringParam(FiscalDeviseParamOptions.TaraAmountName); }

            set { SetStringParam(value, FiscalDeviseParamOptions.TaraAmountName); }
        }

        /// <summary>
        /// Название строки тары на количество
        /// </summary>
        public string TaraQuantityName
        {
            get { return GetStringParam(FiscalDeviseParamOptions.TaraQuantityName); }

            set { SetStringParam(value, FiscalDeviseParamOptions.TaraQuantityName); }
        }

        /// <summary>
        /// Принтер и дополнительные параметры
        /// </summary>
        public OthersParameters OthersParameters
        {
            get { return (OthersParameters)GetByteParam(FiscalDeviseParamOptions.PrinterAndOthersParameters); }

            set { SetByteParam((byte)value, FiscalDeviseParamOptions.PrinterAndOthersParameters);}
        }

        /// <summary>
        /// Сжатие строки чека 
        /// </summary>
        public byte CompressionLine
        {
            // CompressionLine reads and writes the ReceiptPrintingParameters slot.
            get { return GetByteParam(FiscalDeviseParamOptions.ReceiptPrintingParameters); }

            set { SetByteParam(value, FiscalDeviseParamOptions.ReceiptPrintingParameters); }
        }

        /// <summary>
        /// Параметры подключения и печати принтера и дисплея
        /// </summary>
        public PrinterAndDisplaySetting PrinterAndDisplayParameters
        {
            get
            {
                PrinterAndDisplaySetting returnData = new PrinterAndDisplaySetting();
                // The byte packs the printer port flag and two two-bit speed selectors.
                PrinterAndDisplayParams optRead = (PrinterAndDisplayParams)GetByteParam(FiscalDeviseParamOptions.PrinterAndDisplayParameters);

                // The PrinterPort bit set means USB; clear means COM port.
                returnData.PrinterPort = ((optRead & PrinterAndDisplayParams.PrinterPort) == PrinterAndDisplayParams.PrinterPort) ? PrinterPort.Usb : PrinterPort.ComPort;

                // Printer speed bits: none gives 9600, SpeedPrinter1 alone 19200, SpeedPrinter2
                // alone 38400, and both 57600.
                if ((optRead & PrinterAndDisplayParams.SpeedPrinter1) == 0 && (optRead & PrinterAndDisplayParams.SpeedPrinter2) == 0)
                {
                    returnData.PrinterSpeed = PrinterSpeed.S9600;
                }
                else if ((optRead & PrinterAndDisplayParams.SpeedPrinter1) != 0 && (optRead & PrinterAndDisplayParams.SpeedPrinter2) == 0)
                {
                    returnData.PrinterSpeed = PrinterSpeed.S19200;
                }
                else if ((optRead & PrinterAndDisplayParams.SpeedPrinter1) == 0 && (optRead & PrinterAndDisplayParams.SpeedPrinter2) != 0)
                {
                    returnData.PrinterSpeed = PrinterSpeed.S38400;
                }
                else
                {
                    returnData.PrinterSpeed = PrinterSpeed.S57600;
                }

                // Display speed bits follow a different table: none gives 9600, SpeedDisplay1
                // alone 19200, SpeedDisplay2 alone 57600, and both 115200.
                if ((optRead & PrinterAndDisplayParams.SpeedDisplay1) == 0 && (optRead & PrinterAndDisplayParams.SpeedDisplay2) == 0)
                {
                    returnData.DisplaySpeed = DisplaySpeed.S9600;
                }
                else if ((optRead & PrinterAndDisplayParams.SpeedDisplay1) != 0 && (optRead & PrinterAndDisplayParams.SpeedDisplay2) == 0)
                {
                    returnData.DisplaySpeed = DisplaySpeed.S19200;
                }
                else if ((optRead & PrinterAndDisplayParams.SpeedDisplay1) == 0 && (optRead & PrinterAndDisplayParams.SpeedDisplay2) != 0)
                {
                    returnData.DisplaySpeed = DisplaySpeed.S57600;
                }
                else
                {
                    returnData.DisplaySpeed = DisplaySpeed.S115200;
                }

                return returnData;
            }

            set
            {
                // Starts from Empty rather than the device's current byte, so only the port and
                // speed bits set below are sent.
                PrinterAndDisplayParams printerAndDisplayParams = PrinterAndDisplayParams.Empty;

                if (value.PrinterPort == PrinterPort.Usb)
                {
                    printerAndDisplayParams |= PrinterAndDisplayParams.PrinterPort;
                }

                // 9600 for either device sets no speed bit, which matches the read table;
                // PrinterSpeed.S57600 sets both printer bits.
                if (value.PrinterSpeed == PrinterSpeed.S19200)
                {
                    printerAndDisplayParams |= PrinterAndDisplayParams.SpeedPrinter1;
                }
                else if (value.PrinterSpeed == PrinterSpeed.S38400)
                {
                    printerAndDisplayParams |= PrinterAndDisplayParams.SpeedPrinter2;
                }
                else if (value.PrinterSpeed == PrinterSpeed.S57600)
                {
                    printerAndDisplayParams |= PrinterAndDisplayParams.SpeedPrinter2;
                    printerAndDisplayParams |= PrinterAndDisplayParams.SpeedPrinter1;
                }

                if (value.DisplaySpeed == DisplaySpeed.S19200)
                {
                    printerAndDisplayParams |= PrinterAndDisplayParams.SpeedDisplay1;
                }
                else if (value.DisplaySpeed == DisplaySpeed.S57600)
                {
                    printerAndDisplayParams |= PrinterAndDisplayParams.SpeedDisplay2;
                }
                else if (value.DisplaySpeed == DisplaySpeed.S115200)
                {
                    printerAndDisplayParams |= PrinterAndDisplayParams.SpeedDisplay2;
                    printerAndDisplayParams |= PrinterAndDisplayParams.SpeedDisplay1;
                }

                // The combined flags are written as one byte parameter.
                SetByteParam((byte)printerAndDisplayParams, FiscalDeviseParamOptions.PrinterAndDisplayParameters);
            }
        }

        /// <summary>
        /// Таймаут ожидания извлечения бумаги из принтера
        /// </summary>
        public byte ControlPaperTimeout
        {
            get { return GetByteParam(FiscalDeviseParamOptions.PaperTimeout); }

            set { SetByteParam(value, FiscalDeviseParamOptions.PaperTimeout); }
        }

        /// <summary>
        /// Допустимое время (в секундах) от момента аппаратного закрытия чека до повторов, через которое запрещается повторяющаяся печать, при включенном электронном журнале
        /// </summary>
        public byte ReceiptRepeatTimeout
        {
            get { return GetByteParam(FiscalDeviseParamOptions.ReceiptRepeatTimeout); }

            set { SetByteParam(value, FiscalDeviseParamOptions.ReceiptRepeatTimeout); }
        }

        /// <summary>
        /// Общее количество строк на чековой ленте для контроля за ее расходованием
        /// </summary>
        public int CountLineControlPaper
        {
            // The decimal parameter is cast to int, which truncates any fractional part.
            get { return (int)GetDecimalParam(FiscalDeviseParamOptions.CountLineControlPaper); }

            // The int converts to double for SetDecimalParam and is sent without decimals, so 5000
            // goes as 5000.
            set { SetDecimalParam(value, FiscalDeviseParamOptions.CountLineControlPaper); }
        }

        /// <summary>
        /// Параметры учета налогов
        /// </summary>
        public TaxOptions TaxOptions
        {
            get { return (TaxOptions)GetByteParam(FiscalDeviseParamOptions.TaxOptions); }

            set { SetByteParam((byte)value, FiscalDeviseParamOptions.TaxOptions); }
        }
        
        /// <summary>
        /// Вести ли электронный журнал в Flash памяти устройства. Если стоит бит ON, то включен, если OFF - выключен.
        /// </summary>
        public bool IsOneStation
        {
            get
            {
                // Tests the ElectronicJournalIncluded bit of OthersParameters, one Gp exchange per
                // read.
                return (OthersParameters & OthersParameters.ElectronicJournalIncluded) != 0;
            }

            set
            {
                // Read-modify-write: the current byte is fetched so that the other bits of
                // OthersParameters are written back unchanged.
                OthersParameters oth = OthersParameters;
                if (value)
                {
                    oth |= OthersParameters.ElectronicJournalIncluded;
                }
                else
                {
                    // The XOR runs only when the bit is set, so here it can only clear the bit.
                    if ((oth & OthersParameters.ElectronicJournalIncluded) != 0)
                    {
                        oth ^= OthersParameters.ElectronicJournalIncluded;

                    }
                }

                // The updated byte goes back through the OthersParameters setter.
                OthersParameters = oth;
            }
        }

        /// <summary>
        /// Текущая выручка (оборот по всем операциям после закрытия дня)
        /// </summary>
        public double AccumulatedTotal
        {
            get
            {
                // Rg carries no data. The payload is parsed like the other amounts: last byte
                // dropped, spaces removed, invariant culture.
                lock (_sync)
                {
                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Rg
                    };

                    WriteCommand(argument);
                    ReadArgument data = ReadCommand();

                    if (data.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }

                    return double.Parse(EncodingAscii.GetString(data.Data).Substring(0, data.Data.Length - 1).Replace(" ", string.Empty), CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Сумма в текущем фискальном чеке
        /// </summary>
        public double CurentReceiptSum
        {
            get
            {
                lock (_sync)
                {
                    // Ft is sent with a single option field of 1, and the reply is parsed as an
                    // amount.
                    const byte inData = 1;
                    byte[] data = PrinterHelper.Bytetobyte3(inData);

                    WriteArgument argument = new WriteArgument
                    {
                        Command = Commands.Ft,
                        Data = new byte[data.Length + 1]
                    };

                    Buffer.BlockCopy(data, 0, argument.Data, 0, data.Length);
                    argument.Data[data.Length] = 28;

                    WriteCommand(argument);
                    ReadArgument readdata = ReadCommand();

                    if (readdata.IsEmptyData())
                    {
                        throw new PriviviaPrinterException(CultureString.EmptyDataException);
                    }

                    return double.Parse(EncodingAscii.GetString(readdata.Data).Substring(0, readdata.Data.Length - 1).Replace(" ", string.Empty), CultureInfo.InvariantCulture);
                }
            }
        }
        
        #region Multi Currency

        /// <summary>
        /// Название базовой валюты
        /// </summary>
        public string CurrencyBaseName
        {
            // Currency names and codes are plain string parameters, read and written as given.
            get { return GetStringParam(FiscalDeviseParamOptions.CurrencyBaseName); }
            set { SetStringParam(value, FiscalDeviseParamOptions.CurrencyBaseName); }
        }

        /// <summary>
        /// Название валюты 1
        /// </summary>
        public string Currency1Name
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Currency1Name); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Currency1Name); }
        }

        /// <summary>
        /// Название валюты 2
        /// </summary>
        public string Currency2Name
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Currency2Name); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Currency2Name); }
        }

        /// <summary>
        /// Название валюты 3
        /// </summary>
        public string Currency3Name
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Currency3Name); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Currency3Name); }
        }

        /// <summary>
        /// Название валюты 4
        /// </summary>
        public string Currency4Name
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Currency4Name); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Currency4Name); }
        }

        /// <summary>
        /// Название валюты 5
        /// </summary>
        public string Currency5Name
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Currency5Name); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Currency5Name); }
        }

        /// <summary>
        /// Код базовой валюты (по ISO)
        /// </summary>
        public string CurrencyBaseCode
        {
            // Codes go to the device as given; unlike the currency codes in multi-currency
            // payments, they are not cut to three characters.
            get { return GetStringParam(FiscalDeviseParamOptions.CurrencyBaseCode); }
            set { SetStringParam(value, FiscalDeviseParamOptions.CurrencyBaseCode); }
        }

        /// <summary>
        /// Код валюты 1 (по ISO)
        /// </summary>
        public string Currency1Code
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Currency1Code); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Currency1Code); }
        }

        /// <summary>
        /// Код валюты 2 (по ISO)
        /// </summary>
        public string Currency2Code
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Currency2Code); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Currency2Code); }
        }

        /// <summary>
        /// Код валюты 3 (по ISO)
        /// </summary>
        public string Currency3Code
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Currency3Code); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Currency3Code); }
        }

        /// <summary>
        /// Код валюты 4 (по ISO)
        /// </summary>
        public string Currency4Code
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Currency4Code); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Currency4Code); }
        }

        /// <summary>
        /// Код валюты 5 (по ISO)
        /// </summary>
        public string Currency5Code
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Currency5Code); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Currency5Code); }
        }

        /// <summary>
        /// Минимальный номинал купюры базовой валюты
        /// </summary>
        public double CurrencyBaseMinBanknote
        {
            // Banknote values are read as decimal parameters with the invariant culture.
            get { return GetDecimalParam(FiscalDeviseParamOptions.CurrencyBaseMinBanknote); }
            set
            {
                // Amounts below 1 are sent as 0: 0.5 becomes 0, while 1 and above pass unchanged.
                if (value < 1)
                {
                    value = 0;
                }
                SetDecimalParam(value, FiscalDeviseParamOptions.CurrencyBaseMinBanknote);
            }
        }

        /// <summary>
        /// Минимальный номинал купюры валюты 1
        /// </summary>
        public double Currency1MinBanknote
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.Currency1MinBanknote); }
            set
            {
                if (value < 1)
                {
                    value = 0;
                }
                SetDecimalParam(value, FiscalDeviseParamOptions.Currency1MinBanknote);
            }
        }

        /// <summary>
        /// Минимальный номинал купюры валюты 2
        /// </summary>
        public double Currency2MinBanknote
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.Currency2MinBanknote); }
            set
            {
                if (value < 1)
                {
                    value = 0;
                }
                SetDecimalParam(value, FiscalDeviseParamOptions.Currency2MinBanknote);
            }
        }

        /// <summary>
        /// Минимальный номинал купюры валюты 3
        /// </summary>
        public double Currency3MinBanknote
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.Currency3MinBanknote); }
            set
            {
                if (value < 1)
                {
                    value = 0;
                }
                SetDecimalParam(value, FiscalDeviseParamOptions.Currency3MinBanknote);
            }
        }

        /// <summary>
        /// Минимальный номинал купюры валюты 4
        /// </summary>
        public double Currency4MinBanknote
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.Currency4MinBanknote); }
            set
            {
                if (value < 1)
                {
                    value = 0;
                }
                SetDecimalParam(value, FiscalDeviseParamOptions.Currency4MinBanknote);
            }
        }

        /// <summary>
        /// Минимальный номинал купюры валюты 5
        /// </summary>
        public double Currency5MinBanknote
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.Currency5MinBanknote); }
            set
            {
                if (value < 1)
                {
                    value = 0;
                }
                SetDecimalParam(value, FiscalDeviseParamOptions.Currency5MinBanknote);
            }
        }

        /// <summary>
        /// Количество знаков после десятичной точки для базовой валюты
        /// </summary>
        public byte CurrencyBaseDecimalPlace
        {
            // The stored byte and the decimal-place count are converted each way by PrinterHelper,
            // through GetDecimalPlaceFromRead and GetDecimalPlaceFromSet.
            get { return PrinterHelper.GetDecimalPlaceFromRead(GetByteParam(FiscalDeviseParamOptions.CurrencyBaseDecimalPlace)); }
            set { SetByteParam(PrinterHelper.GetDecimalPlaceFromSet(value), FiscalDeviseParamOptions.CurrencyBaseDecimalPlace); }
        }

        /// <summary>
        /// Количество знаков после десятичной точки для валюты 1
        /// </summary>
        public byte Currency1DecimalPlace
        {
            get { return PrinterHelper.GetDecimalPlaceFromRead(GetByteParam(FiscalDeviseParamOptions.Currency1DecimalPlace)); }
            set { SetByteParam(PrinterHelper.GetDecimalPlaceFromSet(value), FiscalDeviseParamOptions.Currency1DecimalPlace); }
        }

        /// <summary>
        /// Количество знаков после десятичной точки для валюты 2
        /// </summary>
        public byte Currency2DecimalPlace
        {
            get { return PrinterHelper.GetDecimalPlaceFromRead(GetByteParam(FiscalDeviseParamOptions.Currency2DecimalPlace)); }
            set { SetByteParam(PrinterHelper.GetDecimalPlaceFromSet(value), FiscalDeviseParamOptions.Currency2DecimalPlace); }
        }

        /// <summary>
        /// Количество знаков после десятичной точки для валюты 3
        /// </summary>
        public byte Currency3DecimalPlace
        {
            get { return PrinterHelper.GetDecimalPlaceFromRead(GetByteParam(FiscalDeviseParamOptions.Currency3DecimalPlace)); }
            set { SetByteParam(PrinterHelper.GetDecimalPlaceFromSet(value), FiscalDeviseParamOptions.Currency3DecimalPlace); }
        }

        /// <summary>
        /// Количество знаков после десятичной точки для валюты 4
        /// </summary>
        public byte Currency4DecimalPlace
        {
            get { return PrinterHelper.GetDecimalPlaceFromRead(GetByteParam(FiscalDeviseParamOptions.Currency4DecimalPlace)); }
            set { SetByteParam(PrinterHelper.GetDecimalPlaceFromSet(value), FiscalDeviseParamOptions.Currency4DecimalPlace); }
        }

        /// <summary>
        /// Количество знаков после десятичной точки для валюты 5
        /// </summary>
        public byte Currency5DecimalPlace
        {
            get { return PrinterHelper.GetDecimalPlaceFromRead(GetByteParam(FiscalDeviseParamOptions.Currency5DecimalPlace)); }
            set { SetByteParam(PrinterHelper.GetDecimalPlaceFromSet(value), FiscalDeviseParamOptions.Currency5DecimalPlace); }
        }

        /// <summary>
        /// Курс базовой валюты
        /// </summary>
        public double CurrencyBaseRate
        {
            get
            {
                // The base currency rate is the constant 1.0; the setter below discards its value
                // and sends nothing.
                return 1.0;
            }
            set
            {}
        }

        /// <summary>
        /// Курс валюты 1
        /// </summary>
        public double Currency1Rate
        {
            // Rates are decimal parameters, sent with a dot separator and read with the invariant
            // culture.
            get { return GetDecimalParam(FiscalDeviseParamOptions.Currency1Rate); }
            set { SetDecimalParam(value, FiscalDeviseParamOptions.Currency1Rate); }
        }

        /// <summary>
        /// Курс валюты 2
        /// </summary>
        public double Currency2Rate
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.Currency2Rate); }
            set { SetDecimalParam(value, FiscalDeviseParamOptions.Currency2Rate); }
        }

        /// <summary>
        /// Курс валюты 3
        /// </summary>
        public double Currency3Rate
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.Currency3Rate); }
            set { SetDecimalParam(value, FiscalDeviseParamOptions.Currency3Rate); }
        }

        /// <summary>
        /// Курс валюты 4
        /// </summary>
        public double Currency4Rate
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.Currency4Rate); }
            set { SetDecimalParam(value, FiscalDeviseParamOptions.Currency4Rate); }
        }

        /// <summary>
        /// Курс валюты 5
        /// </summary>
        public double Currency5Rate
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.Currency5Rate); }
            set { SetDecimalParam(value, FiscalDeviseParamOptions.Currency5Rate); }
        }

        #endregion

        #region Additional counter

        /// <summary>
        /// Название расширенного счетчика внесений для базовой валюты (счётчик № 1)
        /// </summary>
        public string PutIn1CounterName
        {
            // Counter names map one option number up: public counter 1 uses the PutIn2CounterName
            // slot, and counter 4 uses PutIn5CounterName.
            get { return GetStringParam(FiscalDeviseParamOptions.PutIn2CounterName); }
            set { SetStringParam(value, FiscalDeviseParamOptions.PutIn2CounterName); }
        }

        /// <summary>
        /// Название расширенного счетчика выплат для базовой валюты (счётчик № 1)
        /// </summary>
        public string PutOut1CounterName
        {
            get { return GetStringParam(FiscalDeviseParamOptions.PutOut2CounterName); }
            set { SetStringParam(value, FiscalDeviseParamOptions.PutOut2CounterName); }
        }

        /// <summary>
        /// Название расширенного счетчика внесений для базовой валюты (счётчик № 2)
        /// </summary>
        public string PutIn2CounterName
        {
            get { return GetStringParam(FiscalDeviseParamOptions.PutIn3CounterName); }
            set { SetStringParam(value, FiscalDeviseParamOptions.PutIn3CounterName); }
        }

        /// <summary>
        /// Название расширенного счетчика выплат для базовой валюты (счётчик № 2)
        /// </summary>
        public string PutOut2CounterName
        {
            get { return GetStringParam(FiscalDeviseParamOptions.PutOut3CounterName); }
            set { SetStringParam(value, FiscalDeviseParamOptions.PutOut3CounterName); }
        }

        /// <summary>
        /// Название расширенного счетчика внесений для базовой валюты (счётчик № 3)
        /// </summary>
        public string PutIn3CounterName
        {
            get { return GetStringParam(FiscalDeviseParamOptions.PutIn4CounterName); }
            set { SetStringParam(value, FiscalDeviseParamOptions.PutIn4CounterName); }
        }

        /// <summary>
        /// Название расширенного счетчика выплат для базовой валюты (счётчик № 3)
        /// </summary>
        public string PutOut3CounterName
        {
            get { return GetStringParam(FiscalDeviseParamOptions.PutOut4CounterName); }
            set { SetStringParam(value, FiscalDeviseParamOptions.PutOut4CounterName); }
        }

        /// <summary>
        /// Название расширенного счетчика внесений для базовой валюты (счётчик № 4)
        /// </summary>
        public string PutIn4CounterName
        {
            get { return GetStringParam(FiscalDeviseParamOptions.PutIn5CounterName); }
            set { SetStringParam(value, FiscalDeviseParamOptions.PutIn5CounterName); }
        }

        /// <summary>
        /// Название расширенного счетчика выплат для базовой валюты (счётчик № 4)
        /// </summary>
        public string PutOut4CounterName
        {
            get { return GetStringParam(FiscalDeviseParamOptions.PutOut5CounterName); }
            set { SetStringParam(value, FiscalDeviseParamOptions.PutOut5CounterName); }
        }

        /// <summary>
        /// Название счетчика оплаты кредитной картой тип 1
        /// </summary>
        public string Credit1Name
        {
            // Card counter names use the CounterCredit1 to CounterCredit5 slots directly.
            get { return GetStringParam(FiscalDeviseParamOptions.CounterCredit1); }
            set { SetStringParam(value, FiscalDeviseParamOptions.CounterCredit1); }
        }

        /// <summary>
        /// Название счетчика оплаты кредитной картой тип 2
        /// </summary>
        public string Credit2Name
        {
            get { return GetStringParam(FiscalDeviseParamOptions.CounterCredit2); }
            set { SetStringParam(value, FiscalDeviseParamOptions.CounterCredit2); }
        }

        /// <summary>
        /// Название счетчика оплаты кредитной картой тип 3
        /// </summary>
        public string Credit3Name
        {
            get { return GetStringParam(FiscalDeviseParamOptions.CounterCredit3); }
            set { SetStringParam(value, FiscalDeviseParamOptions.CounterCredit3); }
        }

        /// <summary>
        /// Название счетчика оплаты кредитной картой тип 4
        /// </summary>
        public string Credit4Name
        {
            get { return GetStringParam(FiscalDeviseParamOptions.CounterCredit4); }
            set { SetStringParam(value, FiscalDeviseParamOptions.CounterCredit4); }
        }

        /// <summary>
        /// Название счетчика оплаты кредитной картой тип 5
        /// </summary>
        public string Credit5Name
        {
            get { return GetStringParam(FiscalDeviseParamOptions.CounterCredit5); }
            set { SetStringParam(value, FiscalDeviseParamOptions.CounterCredit5); }
        }

        #endregion

        #region Tax

        /// <summary>
        /// Установленный процент налога 1
        /// </summary>
        public double TaxRate1
        {
            // Tax rates are decimal parameters, so 20 is sent as 20 and 0.5 as 0.5.
            get { return GetDecimalParam(FiscalDeviseParamOptions.TaxRate1); }
            set { SetDecimalParam(value, FiscalDeviseParamOptions.TaxRate1); }
        }

        /// <summary>
        /// Установленный процент налога 2
        /// </summary>
        public double TaxRate2
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.TaxRate2); }
            set { SetDecimalParam(value, FiscalDeviseParamOptions.TaxRate2); }
        }

        /// <summary>
        /// Установленный процент налога 3
        /// </summary>
        public double TaxRate3
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.TaxRate3); }
            set { SetDecimalParam(value, FiscalDeviseParamOptions.TaxRate3); }
        }

        /// <summary>
        /// Установленный процент налога 4
        /// </summary>
        public double TaxRate4
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.TaxRate4); }
            set { SetDecimalParam(value, FiscalDeviseParamOptions.TaxRate4); }
        }

        /// <summary>
        /// Установленный процент налога 5
        /// </summary>
        public double TaxRate5
        {
            get { return GetDecimalParam(FiscalDeviseParamOptions.TaxRate5); }
            set { SetDecimalParam(value, FiscalDeviseParamOptions.TaxRate5); }
        }

        #endregion

        #region Публичных строки

        /// <summary>
        /// Содержание строки1 шапки при печати документов.
        /// </summary>
        public string HeaderLine1
        {
            // The getter returns the stored text as the device holds it, without reversing the
            // substitution the setter applies.
            get { return GetStringParam(FiscalDeviseParamOptions.HeaderLine1); }
            // ReplaceHeaderLine rewrites printer-specific markers according to PrinterType before
            // the text is stored.
            set { SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.HeaderLine1); }
        }

        /// <summary>
        /// Содержание строки2 шапки при печати документов.
        /// </summary>
        public string HeaderLine2
        {
            get { return GetStringParam(FiscalDeviseParamOptions.HeaderLine2); }
            set { SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.HeaderLine2); }
        }

        /// <summary>
        /// Содержание строки3 шапки при печати документов.
        /// </summary>
        public string HeaderLine3
        {
            get { return GetStringParam(FiscalDeviseParamOptions.HeaderLine3); }
            set { SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.HeaderLine3); }
        }

        /// <summary>
        /// Содержание строки4 шапки при печати документов.
        /// </summary>
        public string HeaderLine4
        {
            get { return GetStringParam(FiscalDeviseParamOptions.HeaderLine4); }
            set { SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.HeaderLine4); }
        }

        /// <summary>
        /// Содержание строки5 шапки при печати документов.
        /// </summary>
        public string HeaderLine5
        {
            get { return GetStringParam(FiscalDeviseParamOptions.HeaderLine5); }
            set { SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.HeaderLine5); }
        }

        /// <summary>
        /// Содержание строки6 шапки при печати документов.
        /// </summary>
        public string HeaderLine6
        {
            get { return GetStringParam(FiscalDeviseParamOptions.HeaderLine6); }
            set { SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.HeaderLine6); }
        }

        /// <summary>
        /// Содержание строки1 подвала при печати документов.
        /// </summary>
        public string FooterLine1
        {
            // Footer lines are stored in the PublicityMessage slots and get the same substitution
            // as header lines.
            get { return GetStringParam(FiscalDeviseParamOptions.PublicityMessage1); }
            set { SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.PublicityMessage1); }
        }

        /// <summary>
        /// Содержание строки2 подвала при печати документов.
        /// </summary>
        public string FooterLine2
        {
            get { return GetStringParam(FiscalDeviseParamOptions.PublicityMessage2); }
            set { SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.PublicityMessage2); }
        }

        /// <summary>
        /// Содержание строки3 подвала при печати документов.
        /// </summary>
        public string FooterLine3
        {
            get { return GetStringParam(FiscalDeviseParamOptions.PublicityMessage3); }
            set { SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.PublicityMessage3); }
        }

        /// <summary>
        /// Содержание строки4 подвала при печати документов.
        /// </summary>
        public string FooterLine4
        {
            get { return GetStringParam(FiscalDeviseParamOptions.PublicityMessage4); }
            set { SetStringParam(ReplaceHeaderLine(value), FiscalDeviseParamOptions.PublicityMessage4); }
        }

        #endregion

        #region Добавленных счётчиков

        /// <summary>
        /// Имя для доп. счётчика номер 1.
        /// </summary>
        public string AddCounterName1
        {
            // Extra counter names 1 to 20 map to Counter1 to Counter20 one to one.
            get { return GetStringParam(FiscalDeviseParamOptions.Counter1); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter1); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 2.
        /// </summary>
        public string AddCounterName2
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter2); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter2); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 3.
        /// </summary>
        public string AddCounterName3
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter3); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter3); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 4.
        /// </summary>
        public string AddCounterName4
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter4); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter4); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 5.
        /// </summary>
        public string AddCounterName5
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter5); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter5); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 6.
        /// </summary>
        public string AddCounterName6
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter6); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter6); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 7.
        /// </summary>
        public string AddCounterName7
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter7); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter7); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 8.
        /// </summary>
        public string AddCounterName8
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter8); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter8); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 9.
        /// </summary>
        public string AddCounterName9
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter9); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter9); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 10.
        /// </summary>
        public string AddCounterName10
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter10); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter10); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 11.
        /// </summary>
        public string AddCounterName11
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter11); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter11); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 12.
        /// </summary>
        public string AddCounterName12
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter12); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter12); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 13.
        /// </summary>
        public string AddCounterName13
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter13); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter13); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 14.
        /// </summary>
        public string AddCounterName14
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter14); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter14); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 15.
        /// </summary>
        public string AddCounterName15
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter15); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter15); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 16.
        /// </summary>
        public string AddCounterName16
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter16); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter16); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 17.
        /// </summary>
        public string AddCounterName17
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter17); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter17); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 18.
        /// </summary>
        public string AddCounterName18
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter18); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter18); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 19.
        /// </summary>
        public string AddCounterName19
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter19); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter19); }
        }

        /// <summary>
        /// Имя для доп. счётчика номер 20.
        /// </summary>
        public string AddCounterName20
        {
            get { return GetStringParam(FiscalDeviseParamOptions.Counter20); }
            set { SetStringParam(value, FiscalDeviseParamOptions.Counter20); }
        }

        #endregion
      
        #endregion

        #endregion

        #region Private methods

        /// <summary>
        /// Wraps a command and its data in a frame and writes it. It does not read the reply, so
        /// callers follow it with ReadCommand.
        /// </summary>
        private void WriteCommand(WriteArgument argument)
        {
            // Null Data is allowed and gives a frame with nothing between the header FS and the
            // checksum.
            int dataLength = 0;
            if (argument.Data != null)
            {
                dataLength = argument.Data.Length;
            }
            // With no data the frame is 7 bytes: STX at 0, command at 1-2, FS at 3, checksum at
            // 4-5 and ETX at 6. Three data bytes give 10.
            byte[] data = new byte[dataLength + 7]; //STX+команда+FS+данные+CRC+ETX = количество Data + 7

            data[0] = 0x02;//stx

            // The command enum is encoded by PrinterHelper.Bytetobyte3, and its first two bytes
            // are used as the command code.
            byte[] temp = PrinterHelper.Bytetobyte3((byte)argument.Command);
            data[1] = temp[0];
            data[2] = temp[1];
            // Byte 28 after the command separates it from the data, also when Data is null.
            data[3] = 28;
            // i is the write position; after the copy it points at the first checksum byte.
            short i = 4;

            if (argument.Data != null)
            {
                foreach (byte b in argument.Data)
                {
                    data[i] = b;
                    i++;
                }
            }

            // The checksum is computed by PrinterHelper.GetCrc from index 1 with bound i, so STX
            // is excluded. Bytetobyte2Lrc then splits it into two bytes.
            byte[] crc = PrinterHelper.Bytetobyte2Lrc(PrinterHelper.GetCrc(data, 1, i));

            data[i] = crc[0];
            data[i + 1] = crc[1];

            // ETX closes the frame; BytesToRead stops at the first 0x03 it sees after STX.
            data[i + 2] = 0x03;//etx

            try
            {
                // Pending input is discarded first so the next ReadCommand sees only the reply to
                // this frame.
                ClearPort();
                _port.Write(data, 0, data.Length);
            }
            catch (Exception exception)
            {
                // Port errors are wrapped with the NotWriteResult message, with the original as
                // inner exception.
                throw new PriviviaPrinterException(CultureString.NotWriteResult, exception);
            }
        }

        /// <summary>
        /// Очищает буффер порта
        /// </summary>
        private void ClearPort()
        {
            // Reads and discards whatever is buffered; with nothing buffered it does nothing.
            int countPrtBuffer = _port.BytesToRead;

            if (countPrtBuffer > 0)
            {
                var temp = new byte[countPrtBuffer];
                _port.Read(temp, 0, countPrtBuffer);
            }
        }

        /// <summary>
        /// Reads one reply frame, validates it and extracts the payload. The frame is STX, command,
        /// FS, an error code of one or two bytes, FS, payload, two checksum bytes, ETX.
        /// </summary>
        private ReadArgument ReadCommand(bool isReset = false)
        {
            // BytesToRead returns the bytes from STX through ETX, or an empty array on a lenient
            // reset read that got nothing.
            byte[] data = BytesToRead(isReset);

            if (data.Length == 0 || data[0] != 0x02 || data[data.Length - 1] != 0x03)//проблема с подключением. скорость и порт подключения к устройству не совпадают
            {
                // Reset reads tolerate a missing or malformed frame and return an empty
                // ReadArgument.
                if (isReset)
                {
                    return new ReadArgument();
                }
                throw new PriviviaPrinterException(CultureString.CorruptedPacketData);
            }

            // If byte 5 is FS, the error code is the single byte at 4; otherwise it is the two
            // bytes at 4 and 5. PrinterHelper.Byte3Tobyte turns them into a number.
            byte error = PrinterHelper.Byte3Tobyte(data[5] == 28 ? new[] { data[4] } : new[] { data[4], data[5] });

            if (error != 0)
            {
                // Codes above the CountError resource value have no message and get UnknownError.
                if (error > byte.Parse(CultureString.CountError))
                {
                    throw new PriviviaPrinterException(CultureString.UnknownError);
                }
                // Error 35 is not reported: the method reads again, waiting for a further frame
                // without sending anything, and returns that frame's result.
                if (error == 35)
                {
                    return ReadCommand();
                }
                throw new PriviviaPrinterException(GetError(error));
            }

            // The checksum is checked after the error code. It covers from index 1 up to the two
            // checksum bytes before ETX.
            if (PrinterHelper.GetCrc(data, 1, data.Length - 3) != PrinterHelper.Byte2TobyteLrc(new[] { data[data.Length - 3], data[data.Length - 2] }))
            {
                throw new PriviviaPrinterException(CultureString.CorruptedPacketData);
            }

            ReadArgument returnData = new ReadArgument();
            // The payload starts after the FS that follows the error code and runs up to the
            // checksum. A 12-byte frame with a one-byte code yields 3 payload bytes; frames of 10
            // bytes or fewer leave Data unset.
            if (data.Length > 10)
            {
                // The payload length subtracts the header (6 or 7 bytes) and the checksum and ETX
                // (3 bytes): 9 or 10 in all.
                returnData.Data = new byte[data.Length - (data[5] == 28 ? 9 : 10)];
                Buffer.BlockCopy(data, data[5] == 28 ? 6 : 7, returnData.Data, 0, data.Length - (data[5] == 28 ? 9 : 10));
            }
            // Error is 0 at this point; non-zero codes either threw or returned the re-read result
            // above.
            returnData.Error = error;
            return returnData;
        }

        /// <summary>
        /// Builds a message from the resource named Error plus the code, then appends the extended
        /// SKNO, SD card and FM texts. It runs an Re exchange with the device first, so calling it
        /// sends a command.
        /// </summary>
        private string GetError(byte numErr)
        {
            ExtendedErrorCode extended = ExtendedErrorCode;

            // The resource set is looked up by name in this assembly. Keys are built from the
            // code, so code 13 looks up Error13.
            ResourceManager resManager = new ResourceManager("FenvaVio.Helper.CultureString", GetType().Assembly);

            // A missing or empty Error entry falls back to UnknownError. Each non-empty extended
            // text follows after a space, in SKNO, SD card, FM order.
            return string.Format("{0}{1}{2}{3}", (string.IsNullOrEmpty((string)resManager.GetObject("Error" + numErr)) ? CultureString.UnknownError : resManager.GetObject("Error" + numErr)),
                string.IsNullOrEmpty(extended.SknoError) ? string.Empty : " " + extended.SknoError,
                string.IsNullOrEmpty(extended.SdCardError) ? string.Empty : " " + extended.SdCardError,
                string.IsNullOrEmpty(extended.FmError) ? string.Empty : " " + extended.FmError);
        }

        /// <summary>
        /// A missing SdError entry gives an empty string, which GetError then leaves out.
        /// </summary>
        private string GetSdError(byte numErr)
        {
            ResourceManager resManager = new ResourceManager("FenvaVio.Helper.CultureString", GetType().Assembly);
            return (string)resManager.GetObject("SdError" + numErr) ?? string.Empty;
        }

        /// <summary>
        /// Same lookup with the SknoError prefix.
        /// </summary>
        private string GetSknoError(byte numErr)
        {
            ResourceManager resManager = new ResourceManager("FenvaVio.Helper.CultureString", GetType().Assembly);
            return (string)resManager.GetObject("SknoError" + numErr) ?? string.Empty;
        }

        /// <summary>
        /// Same lookup with the FMError prefix, spelled with an upper-case FM.
        /// </summary>
        private string GetFmError(byte numErr)
        {
            ResourceManager resManager = new ResourceManager("FenvaVio.Helper.CultureString", GetType().Assembly);
            return (string)resManager.GetObject("FMError" + numErr) ?? string.Empty;
        }

        /// <summary>
        /// Collects one reply frame from the port byte by byte, from STX to the first ETX, within a
        /// millisecond budget.
        /// </summary>
        private byte[] BytesToRead(bool isReset)
        {
            // The budget is _timeOutReadToByte seconds in milliseconds. Only idle polling spends
            // it, so a steady stream of bytes does not time out.
            int totalTimeWait = _timeOutReadToByte * 1000;
            if (isReset)
            {
                // A reset read gets 100 ms.
                totalTimeWait = 100;
            }

            byte[] readByte;
            List<byte> returnData = new List<byte>();

            int count = 0;
            bool isShowPaperError = false;
            try
            {
                while (totalTimeWait > 0)
                {
                    // count tracks loop passes for the polling schedule below.
                    count++;

                    if (_port.BytesToRead > 0)
                    {
                        // ReadByte is called only when bytes are waiting, so it does not block
                        // here.
                        byte readofBuffer = (byte)_port.ReadByte();
                        // ASCII SYN, NAK, ACK and CAN are treated as the device being busy
                        // wherever they appear in the stream, and they are not added to the frame.
                        if (readofBuffer == 0x16 || readofBuffer == 0x15 || readofBuffer == 0x06 || readofBuffer == 0x18)
                        {
                            // CAN also raises ShowPaperError, at most once per call.
                            if (readofBuffer == 0x18 && !isShowPaperError)
                            {
                                this.ShowPaperError?.Invoke(null, EventArgs.Empty);
                                isShowPaperError = true;
                            }

                            // Each such byte costs a 2-second sleep and restores the full budget,
                            // so the read keeps waiting as long as the device keeps sending them.
                            Thread.Sleep(2000);
                            totalTimeWait = _timeOutReadToByte*1000;
                            continue;
                        }

                        // Bytes before the first STX are dropped; after it, everything except the
                        // busy bytes is kept.
                        if (returnData.Count > 0 || (returnData.Count == 0 && readofBuffer == 0x2))
                        {
                            returnData.Add(readofBuffer);
                        }

                        // The first ETX after STX ends the frame.
                        if (returnData.Count > 0 && readofBuffer == 0x3)
                        {
                            break;
                        }
                    }
                    else
                    {
                        // Idle polling is fast (1 ms) during the first 100 passes or once a frame
                        // has begun, and slow (100 ms) otherwise, and the same amount is taken off
                        // the budget. With 5000 ms and no reply, about 100 ms goes in fast polls
                        // and the rest in 49 slow ones.
                        Thread.Sleep(returnData.Count > 0 || count < 100 ? 1 : 100);
                        totalTimeWait -= returnData.Count > 0 || count < 100 ? 1 : 100;
                    }
                }
            }
            finally
            {
                // EndShowPaperError is raised even when the read throws, provided ShowPaperError
                // was raised.
                if (isShowPaperError)
                {
                    this.EndShowPaperError?.Invoke(null, EventArgs.Empty);
                }
            } 

            if (returnData.Count == 5 && returnData[0] == 0x81 && returnData[1] == 0x44 && returnData[2] == 0x84 && returnData[3] == 0x82 && returnData[4] == 0x24)
            {
                throw new PriviviaPrinterException(CultureString.SpeedRs232NotCorrect);
            }

            // A normal read that saw no STX throws PriviviaPrinterDoesNotRespond; a reset read
            // returns the empty array.
            if (!isReset && returnData.Count == 0)
            {
                throw new PriviviaPrinterDoesNotRespond(CultureString.NotReadCountBytes);
            }

            readByte = returnData.ToArray();
            return readByte;
        }

        /// <summary>
        /// Writes a text parameter with Pr: option, FS, text, FS. The text length is used as the
        /// byte count, which the cp866 single-byte encoding satisfies.
        /// </summary>
        private void SetStringParam(string str, FiscalDeviseParamOptions option)
        {
            lock (_sync)
            {
        
                // The option enum goes first as the selector field.
                byte[] optSend = PrinterHelper.Bytetobyte3((byte)option);

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Pr,
                    Data = new byte[str.Length + optSend.Length + 2]
                };


                Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                // The string is copied at str.Length bytes, and the final FS sits right after it.
                Buffer.BlockCopy(EncodingAscii.GetBytes(str), 0, argument.Data, optSend.Length + 1, str.Length);
                argument.Data[str.Length + optSend.Length + 1] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Reads a parameter with Gp: option, FS. The payload minus its last byte is returned
        /// without trimming.
        /// </summary>
        private string GetStringParam(FiscalDeviseParamOptions option)
        {
            lock (_sync)
            {
                // Get requests carry only the selector and FS.
                byte[] optSend = PrinterHelper.Bytetobyte3((byte)option);

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Gp,
                    Data = new byte[optSend.Length + 1]
                };

                Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                WriteCommand(argument);
                ReadArgument data = ReadCommand();

                if (data.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.EmptyDataException);
                }

                return EncodingAscii.GetString(data.Data).Substring(0, data.Data.Length - 1);
            }
        }

        /// <summary>
        /// Writes a number as dot-decimal text: 12.5 sends 12.5, and 3.0 sends 3.
        /// </summary>
        private void SetDecimalParam(double value, FiscalDeviseParamOptions option)
        {
            lock (_sync)
            {
                byte[] optSend = PrinterHelper.Bytetobyte3((byte)option);
                // Formatted with the current culture, then commas are replaced with dots.
                string data = value.ToString("0.##################").Replace(",", ".");

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Pr,
                    Data = new byte[data.Length + optSend.Length + 2]
                };

                Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(data), 0, argument.Data, optSend.Length + 1, data.Length);
                argument.Data[data.Length + optSend.Length + 1] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        /// <summary>
        /// Spaces are removed before the invariant-culture parse.
        /// </summary>
        private double GetDecimalParam(FiscalDeviseParamOptions option)
        {
            lock (_sync)
            {
                byte[] optSend = PrinterHelper.Bytetobyte3((byte)option);

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Gp,
                    Data = new byte[optSend.Length + 1]
                };

                Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                WriteCommand(argument);
                ReadArgument data = ReadCommand();

                if (data.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.EmptyDataException);
                }

                return double.Parse(EncodingAscii.GetString(data.Data).Substring(0, data.Data.Length - 1).Replace(" ", string.Empty), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Writes a byte as decimal text: 7 sends 7, and 200 sends 200.
        /// </summary>
        private void SetByteParam(byte value, FiscalDeviseParamOptions option)
        {
            lock (_sync)
            {
                byte[] optSend = PrinterHelper.Bytetobyte3((byte)option);
                // Format 0 gives the plain decimal digits.
                string data = value.ToString("0");

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Pr,
                    Data = new byte[data.Length + optSend.Length + 2]
                };

                Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                Buffer.BlockCopy(EncodingAscii.GetBytes(data), 0, argument.Data, optSend.Length + 1, data.Length);
                argument.Data[data.Length + optSend.Length + 1] = 28;

                WriteCommand(argument);
                ReadCommand();
            }
        }

        private byte GetByteParam(FiscalDeviseParamOptions option)
        {
            lock (_sync)
            {
                byte[] optSend = PrinterHelper.Bytetobyte3((byte)option);

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Gp,
                    Data = new byte[optSend.Length + 1]
                };

                Buffer.BlockCopy(optSend, 0, argument.Data, 0, optSend.Length);
                argument.Data[optSend.Length] = 28;

                WriteCommand(argument);
                ReadArgument data = ReadCommand();

                if (data.IsEmptyData())
                {
                    throw new PriviviaPrinterException(CultureString.EmptyDataException);
                }
           
                // byte.Parse throws for values above 255.
                return byte.Parse(EncodingAscii.GetString(data.Data).Substring(0, data.Data.Length - 1));
            }
        }

        /// <summary>
        /// Closes the port, waits _timeOut, then opens a new SerialPort with the stored settings,
        /// which may now include a new baud rate. It takes no lock; both of its callers hold _sync.
        /// </summary>
        private void ResetConnection()
        {
            _port.Close();
            Thread.Sleep(_timeOut);
            // A new SerialPort replaces the closed one in _port.
            _port = new SerialPort(_portName, _baudRate, _parity, _dataBits, _stopBits);
            // Open throws if the port is unavailable; the exception is not wrapped here.
            _port.Open();
        }

        /// <summary>
        /// Расширенный код ошибок
        /// </summary>
        private ExtendedErrorCode ExtendedErrorCode
        {
            get
            {
                // The texts start empty so GetError can append nothing when the query yields no
                // payload.
                ExtendedErrorCode returnData = new ExtendedErrorCode {FmError = string.Empty, SdCardError = string.Empty, SknoError = string.Empty};

                WriteArgument argument = new WriteArgument
                {
                    Command = Commands.Re
                };
                // Re carries no data; the exchange runs without its own lock, inside whichever
                // caller holds _sync.
                WriteCommand(argument);
                ReadArgument data = ReadCommand();

                // No payload means no extended codes; the empty texts are returned and GetError
                // appends nothing.
                if (data.IsEmptyData())
                {
                    return returnData;
                }

                // Three FS-separated codes (SD card, FM, SKNO), each mapped to its resource text.
                string[] words = EncodingAscii.GetString(data.Data).Split(new string[] { EncodingAscii.GetString(new byte[] { 28 }) }, StringSplitOptions.RemoveEmptyEntries);

                // byte.Parse reads each code as decimal text.
                returnData.SdCardErrorCode = byte.Parse(words[0]);
                returnData.SdCardError = GetSdError(returnData.SdCardErrorCode);

                returnData.FmErrorCode = byte.Parse(words[1]);
                returnData.FmError = GetFmError(returnData.FmErrorCode);

                returnData.SknoErrorCode = byte.Parse(words[2]);
                returnData.SknoError = GetSknoError(returnData.SknoErrorCode);
                return returnData;
            }
        }

        /// <summary>
        /// Rewrites l_ and L_ markers for the configured printer: D1_ for
        /// PrinterType.CitizenCts310Ii and E_ for PrinterType.EpsonTm260. Other printer types keep
        /// the text unchanged. Both cases are replaced, so lower and upper forms end up the same.
        /// </summary>
        private string ReplaceHeaderLine(string headerLine)
        {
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
        #endregion
    }
}
