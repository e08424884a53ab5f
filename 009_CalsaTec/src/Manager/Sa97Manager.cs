using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Resources;
using System.Text;
using System.Threading;
using CalsaTec.Arguments;
using CalsaTec.Enums;
using CalsaTec.Helper;
using CalsaTec.PrinterException;
using CommandException = CalsaTec.PrinterException.CommandException;
using ConnectException = CalsaTec.PrinterException.ConnectException;
using ReadException = CalsaTec.PrinterException.ReadException;
using WriteException = CalsaTec.PrinterException.WriteException;

namespace CalsaTec.Manager
{
    class Sa97Manager
    {
        private readonly object _sync = new object();

        private string PortName { get; set; }
        private int BaudRate { get; set; }
        private Parity Parity { get; set; }
        private short DataBits { get; set; }
        private StopBits StopBits { get; set; }

        private byte _maxWidthPrintingLine = 40;
        public byte MaxWidthPrintingLine
        {
            get
            {
                if (Vers == "18") return (byte)(_maxWidthPrintingLine - 5);
                return _maxWidthPrintingLine;
            }
            private set { _maxWidthPrintingLine = value; }
        }
        public PrinterType PrinterType { get; private set; }
        public bool PrintFullGoodName { get; set; }
        private byte _decimalPlace = 2;

        private static SerialPort _port;

        private static readonly Encoding EncodingAscii = Encoding.GetEncoding(866);
        public string Vers = "";

        public Sa97Manager()
        {
        }


        public bool IsOpen()
        {
            lock (_sync)
            {
                if (_port != null)
                {
                    return _port.IsOpen;
                }
                return false;
            }
        }

        public Sa97Manager(string portName, int baudRate, Parity parity, Int16 dataBits, StopBits stopBits, PrinterType printerType)
        {
            lock (_sync)
            {
                Init(portName, baudRate, parity, dataBits, stopBits, printerType);
            }
        }

        public void Init(string portName, int baudRate, Parity parity, Int16 dataBits, StopBits stopBits, PrinterType printerType)
        {
            lock (_sync)
            {
                PortName = portName;
                BaudRate = baudRate;
                Parity = parity;
                DataBits = dataBits;
                StopBits = stopBits;
                PrinterType = printerType;
                _port = new SerialPort(PortName, BaudRate, Parity, DataBits, StopBits);
            }
        }

        public void Connect()
        {
            lock (_sync)
            {
                if (_port != null)
                {
                    if (!_port.IsOpen)
                    {
                        try
                        {
                            _port.Open();
                        }
                        catch (Exception ex)
                        {
                            throw new ConnectException(ex.Message, ex);
                        }
                    }
                    else
                    {
                        throw new ConnectException(CultureString.PrinterAlreadyOpen);
                    }
                }
            }
            Thread.Sleep(10);
            if (!IsAcknowledges())
            {
                throw new CommandException(CultureString.IsAcknowledgesException);
            }
            if ((_port == null) || (!_port.IsOpen))
            {
                throw new ConnectException("Не удалось открыть принтер");
            }
            GetDecimalPlaceMoney();
            GetMaxWidthPrintingLine();
            Vers = ReadCheckSumAndVersion().Version;
            SetHorizontSizeBarcode();
        }

        public void Disconnect()
        {
            lock (_sync)
            {
                if (_port != null)
                {
                    if (_port.IsOpen)
                    {
                        try
                        {
                            _port.Close();
                        }
                        catch (Exception ex)
                        {
                            throw new ConnectException(ex.Message, ex);
                        }
                    }
                }
            }
        }

        public string ReadSerialNumber()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                var writeArgument = new WriteArgument { Command = Commands.IC };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                return EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1);
            }
        }

        public Int64 ReadReceiptNumber()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                var writeArgument = new WriteArgument { Command = Commands.FK };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                var currentReceiptNumber = PrinterHelper.BcdToInt64(readArgument.Data);

                return currentReceiptNumber;
            }
        }

        public decimal CancelReceipt()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                var writeArgument = new WriteArgument { Command = Commands.FC };
                WriteCommand(writeArgument);
                if (Vers == "18")
                {
                    ReadCommand();
                    return 0;
                }
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.CancelReceipt);
                }

                var sum = GetSumDecPlace(PrinterHelper.BcdToInt64(readArgument.Data));
                return sum;
            }
        }

        public decimal ReadSum(FtOptions.SumPosition sum, FtOptions.ReceiptSumPosition receiptSum, FtOptions.TaxesPosition taxe, FtOptions.DevicePosition device)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.FT, Data = new[] { (Byte)((byte)sum + (byte)receiptSum + (byte)taxe + (byte)device) } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                var accumulatedSum = GetSumDecPlace(PrinterHelper.BcdToInt64(readArgument.Data));

                return accumulatedSum;
            }
        }

        public decimal GetSum(GtOptions.GtParametrs param)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GT, Data = new[] { (Byte)param } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                return GetSumDecPlace(PrinterHelper.BcdToInt64(readArgument.Data));
            }
        }

        public Int64 GetRateEuro()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new byte[] { 48 } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                var rateEuro = PrinterHelper.BcdToInt64(readArgument.Data);
                return rateEuro;
            }
        }

        public decimal GetMinMoney()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new byte[] { 50 } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                var minMoney = GetSumDecPlace(PrinterHelper.BcdToInt64(readArgument.Data));
                return minMoney;
            }
        }

        public void SetMinMoney(decimal minMoney)
        {
            var currentMinMoney = GetMinMoney();
            if ((currentMinMoney == 0 && minMoney == 0.01M) || currentMinMoney == minMoney)
            {
                return;
            }
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PA, Data = new byte[("000000").Length + 1] };
                #region ПИН Администратора

                var bytePin = EncodingAscii.GetBytes("000000");
                Buffer.BlockCopy(bytePin, 0, writeArgument.Data, 0, "000000".Length);
                writeArgument.Data[writeArgument.Data.Length - 1] = 0;

                #endregion

                WriteCommand(writeArgument);
                ReadCommand();
            }
            Thread.Sleep(10);
            lock (_sync)
            {
                if (minMoney < 1)
                {
                    minMoney = 0;
                }
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[7] };

                writeArgument.Data[0] = 50;
                var blockS = PrinterHelper.Int64ToBcd(GetSumDecPlace(minMoney), 6);
                Buffer.BlockCopy(blockS, 0, writeArgument.Data, 1, 6);

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public byte GetDecimalPlaceMoney()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new byte[] { 40 } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                _decimalPlace = readArgument.Data[0];
                return readArgument.Data[0];
            }
        }

        public void SetDecimalPlaceMoney(byte decimalPlece)
        {
            if (GetDecimalPlaceMoney() == decimalPlece)
            {
                return;
            }
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PA, Data = new byte[("000000").Length + 1] };
                #region ПИН Администратора

                var bytePin = EncodingAscii.GetBytes("000000");
                Buffer.BlockCopy(bytePin, 0, writeArgument.Data, 0, "000000".Length);
                writeArgument.Data[writeArgument.Data.Length - 1] = 0;

                #endregion

                WriteCommand(writeArgument);
                ReadCommand();
            }
            Thread.Sleep(10);
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[2] };

                writeArgument.Data[0] = 40; //40 - номер параметра - кол-во знаков после разделителя
                writeArgument.Data[1] = decimalPlece; //0 - нет копеек, 2 - копейки есть.

                WriteCommand(writeArgument);
                ReadCommand();
            }
            Thread.Sleep(10);
            GetDecimalPlaceMoney();
        }

        public string GetCurrencyName()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new byte[] { 42 } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                var nameCurrency = EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1);
                return nameCurrency;
            }
        }

        public void SetCurrencyName(string name)
        {
            if (GetCurrencyName() == name)
            {
                return;
            }
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PA, Data = new byte[("000000").Length + 1] };
                #region ПИН Администратора

                var bytePin = EncodingAscii.GetBytes("000000");
                Buffer.BlockCopy(bytePin, 0, writeArgument.Data, 0, "000000".Length);
                writeArgument.Data[writeArgument.Data.Length - 1] = 0;

                #endregion

                WriteCommand(writeArgument);
                ReadCommand();
            }
            Thread.Sleep(10);
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[name.Length + 2] };

                writeArgument.Data[0] = 42;
                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(name), 0, writeArgument.Data, 1, name.Length);
                writeArgument.Data[writeArgument.Data.Length - 1] = 0;

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void SetRateEuro(Int64 rate)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[7] };

                writeArgument.Data[0] = 48;
                var blockS = PrinterHelper.Int64ToBcd(rate, 6);
                Buffer.BlockCopy(blockS, 0, writeArgument.Data, 1, 6);

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public decimal GetTax(FiscalBlockParameters tax)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new[] { (Byte)tax } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                return GetSumDecPlace(PrinterHelper.BcdToInt64(readArgument.Data));
            }
        }

        public void SetTax(decimal taxSum, FiscalBlockParameters tax)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[7] };

                writeArgument.Data[0] = (byte)tax;
                var blockS = PrinterHelper.Int64ToBcd(GetSumDecPlace(taxSum), 6);
                Buffer.BlockCopy(blockS, 0, writeArgument.Data, 1, 6);

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public byte GetTaxOption(FiscalBlockParameters tax)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new[] { (Byte)tax } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                return readArgument.Data[0];
            }
        }

        public void SetTaxOption(byte option, FiscalBlockParameters tax)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[2] };

                writeArgument.Data[0] = (byte)tax;
                writeArgument.Data[1] = option;

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public string GetDate()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new byte[] { 9 } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                var date = EncodingAscii.GetString(readArgument.Data).Substring(0, 8);
                return date;
            }
        }

        public void SetDate(DateTime date)
        {
            if (date.ToString("yyyyMMdd") == GetDate())
            {
                return;
            }
            Thread.Sleep(10);
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[10] };
                writeArgument.Data[0] = 9;
                Buffer.BlockCopy(EncodingAscii.GetBytes(date.ToString("yyyyMMdd")), 0, writeArgument.Data, 1, 8);
                writeArgument.Data[writeArgument.Data.Length - 1] = 0;
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public string GetTime()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new byte[] { 10 } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                var time = EncodingAscii.GetString(readArgument.Data).Substring(0, 6);
                return time;
            }
        }

        public void SetTime(DateTime date)
        {
            if (date.ToString("HHmmss") == GetTime())
            {
                return;
            }
            Thread.Sleep(10);
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[8] };
                writeArgument.Data[0] = 10;

                Buffer.BlockCopy(EncodingAscii.GetBytes(date.ToString("HHmmss")), 0, writeArgument.Data, 1, 6);
                writeArgument.Data[writeArgument.Data.Length - 1] = 0;
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public string GetCashierName()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new byte[] { 11 } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                var nameCashier = EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1);
                return nameCashier;
            }
        }

        public void SetCashierName(string name)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[name.Length + 2] };

                writeArgument.Data[0] = 11;
                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(name), 0, writeArgument.Data, 1, name.Length);
                writeArgument.Data[writeArgument.Data.Length - 1] = 0;

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public string GetPublicityMessageDisplay()
        {
            lock (_sync)
            {
                if (!IsAcknowledges())
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new byte[] { 34 } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                return EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1);
            }
        }

        public void SetPublicityMessageDisplay(string message)
        {
            lock (_sync)
            {
                if (!IsAcknowledges())
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                if (message.Length > 180)
                {
                    message = message.Substring(0, 180);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[message.Length + 2] };

                writeArgument.Data[0] = 34;
                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(message), 0, writeArgument.Data, 1, message.Length);
                writeArgument.Data[writeArgument.Data.Length - 1] = 0;
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public byte GetTerminalNumber()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new byte[] { 13 } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                return readArgument.Data[0];
            }
        }

        public void SetTerminalNumber(byte terminalNumber)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[2] };

                writeArgument.Data[0] = 13;
                writeArgument.Data[1] = terminalNumber;

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public string GetPublicityMessage(FiscalBlockParameters lineNum)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new[] { (Byte)lineNum } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                var text = EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1);

                return text;
            }
        }

        public void SetPublicityMessage(string line, FiscalBlockParameters lineNum)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                if (line.Length > MaxWidthPrintingLine)
                {
                    line = line.Substring(0, MaxWidthPrintingLine);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR };

                if (PrinterType == PrinterType.CitizenCTS310II)
                {
                    line = line.Replace("l_", "D_").Replace("L_", "D_");
                }
                else if (PrinterType == PrinterType.EpsonTM260)
                {
                    line = line.Replace("l_", "E_").Replace("L_", "E_");
                }

                if (line.Contains("l_") || line.Contains("L_"))
                {
                    line = line.Trim();
                    writeArgument.Data = new byte[line.Length + 1];
                }
                else if (line.Contains("E_") || line.Contains("D_"))
                {
                    line = line.Trim();
                    writeArgument.Data = new byte[line.Length + 4];
                }
                else
                {
                    writeArgument.Data = new byte[line.Length + 2];
                }

                writeArgument.Data[0] = (byte)lineNum;
                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(line), 0, writeArgument.Data, 1, line.Length);
                writeArgument.Data[writeArgument.Data.Length - 1] = 0;

                if (line.Contains("l_"))
                {
                    writeArgument.Data[line.IndexOf("l_", StringComparison.Ordinal) + 1] = 176;
                }
                else if (line.Contains("L_"))
                {
                    writeArgument.Data[line.IndexOf("L_", StringComparison.Ordinal) + 1] = 177;
                }
                else if (line.Contains("E_"))
                {
                    writeArgument.Data[line.IndexOf("E_", StringComparison.Ordinal) + 1] = 179;
                    writeArgument.Data[line.IndexOf("E_", StringComparison.Ordinal) + 2] = 48;
                    writeArgument.Data[line.IndexOf("E_", StringComparison.Ordinal) + 3] = 1;
                    writeArgument.Data[line.IndexOf("E_", StringComparison.Ordinal) + 4] = 1;
                }
                else if (line.Contains("D_"))
                {
                    writeArgument.Data[line.IndexOf("D_", StringComparison.Ordinal) + 1] = 28;
                    writeArgument.Data[line.IndexOf("D_", StringComparison.Ordinal) + 2] = 112;
                    writeArgument.Data[line.IndexOf("D_", StringComparison.Ordinal) + 3] = 1;
                    writeArgument.Data[line.IndexOf("D_", StringComparison.Ordinal) + 4] = 48;
                }

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public byte GetMaxWidthPrintingLine()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new byte[] { 26 } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                MaxWidthPrintingLine = readArgument.Data[0];
                return readArgument.Data[0];
            }
        }

        public void SetMaxWidthPrintingLine(byte count)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[2] };

                writeArgument.Data[0] = 26;
                writeArgument.Data[1] = count;

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public byte GetShiftPrintingLine()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new byte[] { 33 } };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                return readArgument.Data[0];
            }
        }

        public void SetShiftPrintingLine(byte count)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[2] };

                writeArgument.Data[0] = 33;
                writeArgument.Data[1] = count;

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void FinishNotFiscalReceipt(NfOptions.CashDrawerOptions cashDrawer)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.NF, Data = new[] { (Byte)cashDrawer } };
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void BeginFiscalReceipt(FsOptions.BeginFiscalReceiptOptions beginFiscalReceipt)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.FS, Data = new[] { (Byte)beginFiscalReceipt } };
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void Registration(string name, int qty, decimal price, FoOptions.FiscalReceiptOptions fiscalReceipt, FoOptions.TaxOptions tax, FoOptions.ExtraCounterOptions extraCounter)
        {
            #region Вывод лишней инф-и

            int max;
            if (qty != 1000)
            {
                max = MaxWidthPrintingLine - $" {((decimal)qty / 1000)}x{price.ToString(_decimalPlace == 0 ? "F0" : "F2")} {(price * qty / 1000).ToString(_decimalPlace == 0 ? "F0" : "F2")} H1".Length;
            }
            else
            {
                max = MaxWidthPrintingLine - $" {price.ToString(_decimalPlace == 0 ? "F0" : "F2")} H1".Length;
            }


            if (PrintFullGoodName && name.Length > max)
            {
                var l = (name.Length - max) / MaxWidthPrintingLine;
                if (((name.Length - max) % MaxWidthPrintingLine) != 0)
                {
                    l ++;
                }
                for (int i = 0; i < l; i++)
                {
                    var t = name.Substring(i * MaxWidthPrintingLine, Math.Min(MaxWidthPrintingLine, name.Length - i * MaxWidthPrintingLine));
                    PrintTextOnPrinter(t);
                }
                name = name.Length > l * MaxWidthPrintingLine ? name.Substring((l * MaxWidthPrintingLine)) : "";
            }

            #endregion

            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.FO, Data = new byte[name.Length + 14] };

                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(name), 0, writeArgument.Data, 0, name.Length);
                writeArgument.Data[name.Length] = 0;

                var blockQty = PrinterHelper.Int64ToBcd(qty, 6);
                Buffer.BlockCopy(blockQty, 0, writeArgument.Data, name.Length + 1, 6);

                var blockSum = PrinterHelper.Int64ToBcd(GetSumDecPlace(price), 6);
                Buffer.BlockCopy(blockSum, 0, writeArgument.Data, name.Length + 7, 6);

                writeArgument.Data[name.Length + 13] = (Byte)((Byte)fiscalReceipt + (Byte)tax + (Byte)extraCounter);

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void Payment(string name, decimal sum, FfOptions.TypePaymentOptions typePayment, FfOptions.ExtraCounterOptions extraCounter)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.FF, Data = new byte[name.Length + 8] };

                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(name), 0, writeArgument.Data, 0, name.Length);
                writeArgument.Data[name.Length] = 0;

                var blockSum = PrinterHelper.Int64ToBcd(GetSumDecPlace(sum), 6);
                Buffer.BlockCopy(blockSum, 0, writeArgument.Data, name.Length + 1, 6);

                writeArgument.Data[name.Length + 7] = (byte)((byte)typePayment + (byte)extraCounter);

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void Discount(decimal sum, string text, DiOptions.DiscountOptions discount, DiOptions.ReceiptPositionOptions receiptPosition)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.DI, Data = new byte[text.Length + 8] };

                var blockSum = PrinterHelper.Int64ToBcd(GetSumDecPlace(sum), 6);
                Buffer.BlockCopy(blockSum, 0, writeArgument.Data, 0, 6);

                writeArgument.Data[6] = (byte)((byte)discount + (byte)receiptPosition);

                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, writeArgument.Data, 7, text.Length);
                writeArgument.Data[text.Length + 7] = 0;

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void OpenCashDrawer()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.EC, Data = EncodingAscii.GetBytes("1B70001020 ") };
                writeArgument.Data[writeArgument.Data.Length - 1] = 0;
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void OpenCashDrawerCheck()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.OD };
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void SetCreditCounterName(Dictionary<QuaneRen.Devices.Printers.PaymentType, string> names)
        {
            lock (_sync)
            {
                if (Vers != "18")
                {
                    string[] countersCredit = {
                        $"{names[QuaneRen.Devices.Printers.PaymentType.Card]}",
                        $"{names[QuaneRen.Devices.Printers.PaymentType.Check]}",
                        $"{names[QuaneRen.Devices.Printers.PaymentType.Coupon]}",
                        $"{names[QuaneRen.Devices.Printers.PaymentType.Certificate]}",
                        $"{names[QuaneRen.Devices.Printers.PaymentType.Bonus]}"
                    };
                    foreach (var t in countersCredit)
                    {
                        var tax = new FiscalBlockParameters();
                        if (t == countersCredit[0])
                        {
                            tax = FiscalBlockParameters.CounterCredit1;
                        }
                        else if (t == countersCredit[1])
                        {
                            tax = FiscalBlockParameters.CounterCredit2;
                        }
                        else if (t == countersCredit[2])
                        {
                            tax = FiscalBlockParameters.CounterCredit3;
                        }
                        else if (t == countersCredit[3])
                        {
                            tax = FiscalBlockParameters.CounterCredit4;
                        }
                        else if (t == countersCredit[4])
                        {
                            tax = FiscalBlockParameters.CounterCredit5;
                        }
                        if (!IsAcknowledges(0))
                        {
                            throw new CommandException(CultureString.IsAcknowledgesException);
                        }
                        WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new[] { (Byte)tax } };
                        WriteCommand(writeArgument);
                        var readArgument = ReadCommand();
                        if (readArgument.IsEmptyData())
                        {
                            throw new ReadException(CultureString.EmptyDataException);
                        }

                        if (EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1) != t)
                        {
                            {
                                if (!IsAcknowledges(0))
                                {
                                    throw new CommandException(CultureString.IsAcknowledgesException);
                                }
                                writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[t.Length + 2] };
                                writeArgument.Data[0] = (Byte)tax;
                                //ASCII string
                                Buffer.BlockCopy(EncodingAscii.GetBytes(t), 0, writeArgument.Data, 1, t.Length);
                                writeArgument.Data[writeArgument.Data.Length - 1] = 0;
                                WriteCommand(writeArgument);
                                ReadCommand();
                            }
                        }
                    }
                }
            }
        }

        public void SetCounterName()
        {
            lock (_sync)
            {
                if (Vers != "18")
                {
                    string[] counters ={
                    $"КОЛ ВОЗВР ПО БЕЗНАЛУ",
                    $"ВОЗВРАТ ПО БЕЗНАЛУ"
                        };
                    foreach (var t in counters)
                    {
                        var tax = new FiscalBlockParameters();
                        if (t == counters[0])
                        {
                            tax = FiscalBlockParameters.Counter1;
                        }
                        else if (t == counters[1])
                        {
                            tax = FiscalBlockParameters.Counter2;
                        }
                        if (!IsAcknowledges(0))
                        {
                            throw new CommandException(CultureString.IsAcknowledgesException);
                        }
                        WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new[] { (Byte)tax } };
                        WriteCommand(writeArgument);
                        var readArgument = ReadCommand();
                        if (readArgument.IsEmptyData())
                        {
                            throw new ReadException(CultureString.EmptyDataException);
                        }

                        if (EncodingAscii.GetString(readArgument.Data).Substring(0, readArgument.Data.Length - 1) != t)
                        {
                            {
                                if (!IsAcknowledges(0))
                                {
                                    throw new CommandException(CultureString.IsAcknowledgesException);
                                }
                                writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[t.Length + 2] };
                                writeArgument.Data[0] = (Byte)tax;
                                //ASCII string
                                Buffer.BlockCopy(EncodingAscii.GetBytes(t), 0, writeArgument.Data, 1, t.Length);
                                writeArgument.Data[writeArgument.Data.Length - 1] = 0;
                                WriteCommand(writeArgument);
                                ReadCommand();
                            }
                        }
                    }
                }
            }
        }

        public void SetHorizontSizeBarcode()
        {
            SendEscPos($"1D77{(PrinterType == PrinterType.CitizenCBM262II ? 2 : 1):00} ");
            SendEscPos($"1D68{50:00} ");
            SendEscPos($"1D48{2:00} ");
        }

        public void SendEscPos(string value)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.EC, Data = EncodingAscii.GetBytes(value) };
                writeArgument.Data[writeArgument.Data.Length - 1] = 0;
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void BarcodeCode128Print(string barcode)
        {
            SendEscPos($"1B61{1:00} ");
            SendEscPos($"{PrinterHelper.GetCode128(barcode, EncodingAscii)} ");
            SendEscPos($"1B61{0:00} ");
        }

        public void ZReportPrint()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.FR };
                WriteCommand(writeArgument);
                ReadCommand(true);
            }
        }

        public void DetailFiscalRZeport(ushort fromNo, ushort toNo)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.IN };
                var from = PrinterHelper.Int16ToBytes(fromNo);
                var to = PrinterHelper.Int16ToBytes(toNo);
                if (from.Length == 0)
                {
                    from = new byte[2];
                }
                else if (from.Length == 1)
                {
                    from = new[] { from[0], (byte)0 };
                }
                if (to.Length == 0)
                {
                    to = new byte[2];
                }
                else if (to.Length == 1)
                {
                    to = new[] { to[0], (byte)0 };
                }
                writeArgument.Data = new byte[4];

                Buffer.BlockCopy(from, 0, writeArgument.Data, 0, 2);
                Buffer.BlockCopy(to, 0, writeArgument.Data, from.Length, 2);


                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void DetailFiscalRZeport(DateTime fromDate, DateTime toDate)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.ID, Data = new byte[18] };

                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(fromDate.ToString("yyyyMMdd")), 0, writeArgument.Data, 0, 8);
                writeArgument.Data[8] = 0;
                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(toDate.ToString("yyyyMMdd")), 0, writeArgument.Data, 9, 8);
                writeArgument.Data[17] = 0;

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void TotalFiscalZReport(ushort fromNo, ushort toNo)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.SN };
                var from = PrinterHelper.Int16ToBytes(fromNo);
                var to = PrinterHelper.Int16ToBytes(toNo);

                if (from.Length == 0)
                {
                    from = new byte[2];
                }
                else if (from.Length == 1)
                {
                    from = new[] { from[0], (byte)0 };
                }
                if (to.Length == 0)
                {
                    to = new byte[2];
                }
                else if (to.Length == 1)
                {
                    to = new[] { to[0], (byte)0 };
                }
                writeArgument.Data = new byte[4];

                Buffer.BlockCopy(from, 0, writeArgument.Data, 0, 2);
                Buffer.BlockCopy(to, 0, writeArgument.Data, from.Length, 2);

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void TotalFiscalZReport(DateTime fromDate, DateTime toDate)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.SD, Data = new byte[18] };

                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(fromDate.ToString("yyyyMMdd")), 0, writeArgument.Data, 0, 8);
                writeArgument.Data[8] = 0;
                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(toDate.ToString("yyyyMMdd")), 0, writeArgument.Data, 9, 8);
                writeArgument.Data[17] = 0;

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void PrintTextOnPrinter(string text)
        {
            var isBold = false;
            if (text.Contains("{bold}"))
            {
                isBold = true;
                text = text.Replace("{bold}", string.Empty);
                SendEscPos("1B4501 ");
            }

            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.NT, Data = EncodingAscii.GetBytes(text + " ") };
                writeArgument.Data[writeArgument.Data.Length - 1] = 0;
                WriteCommand(writeArgument);
                ReadCommand();
            }

            if (isBold)
            {
                SendEscPos("1B4500 ");
            }
        }

        public void PaidInOutMoney(string text, decimal number, NoOptions.InOutOptions inOut)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.NO, Data = new byte[text.Length + 8] };

                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, writeArgument.Data, 0, text.Length);
                writeArgument.Data[text.Length] = 0;

                var blockSum = PrinterHelper.Int64ToBcd(GetSumDecPlace(number), 6);
                Buffer.BlockCopy(blockSum, 0, writeArgument.Data, text.Length + 1, 6);

                writeArgument.Data[text.Length + 7] = (byte)(inOut);

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void PrintTextAndNumber(string text, decimal number, NoOptions.DigitsOptions digits)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.NO, Data = new byte[text.Length + 8] };

                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, writeArgument.Data, 0, text.Length);
                writeArgument.Data[text.Length] = 0;

                if (digits == NoOptions.DigitsOptions.Digits3)
                {
                    number = number * 1000;
                }

                if (digits == NoOptions.DigitsOptions.Digits2)
                {
                    number = number * 100;
                }

                var blockSum = PrinterHelper.Int64ToBcd((Int64)number, 6);
                Buffer.BlockCopy(blockSum, 0, writeArgument.Data, text.Length + 1, 6);

                writeArgument.Data[text.Length + 7] = (byte)digits;

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void XReportPrint()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.NR };
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void ShowDateTimeDisplay()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.DT };
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void TestFiscalDevice(TDOptions.TestOptions options)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.TD, Data = new[] { (byte)options } };
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public VersionArgument ReadCheckSumAndVersion()
        {
            lock (_sync)
            {
                var result = new VersionArgument();
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                var writeArgument = new WriteArgument { Command = Commands.VR };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                result.CheckSum = string.Format(Convert.ToString(readArgument.Data[0], 16) + Convert.ToString(readArgument.Data[1], 16)).ToUpper();

                result.Version = string.Format(Convert.ToString(readArgument.Data[2], 16)).ToUpper();

                return result;
            }
        }

        public void PaymentMixed(List<PaymentArgument> arguments)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                var sizeData = 0;
                foreach (var paymentArgument in arguments)
                {
                    sizeData += paymentArgument.Coment.Length;
                }
                var writeArgument = new WriteArgument { Command = Commands.FF, Data = new byte[sizeData + (arguments.Count * 8)] };

                sizeData = 0;
                foreach (var paymentArgument in arguments)
                {
                    Buffer.BlockCopy(EncodingAscii.GetBytes(paymentArgument.Coment), 0, writeArgument.Data, sizeData, paymentArgument.Coment.Length);
                    sizeData += paymentArgument.Coment.Length;

                    writeArgument.Data[sizeData] = 0;
                    sizeData++;

                    Buffer.BlockCopy(PrinterHelper.Int64ToBcd(GetSumDecPlace(paymentArgument.Sum), 6), 0, writeArgument.Data, sizeData, 6);
                    sizeData += 6;

                    writeArgument.Data[sizeData] = (byte)((byte)paymentArgument.TypePayment + (byte)paymentArgument.ExtraCounter);
                    sizeData++;
                }

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void SetLogo(byte[] image, LuOptions.LogoOptions logoOptions)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.LU, Data = new byte[image.Length + 2] };
                writeArgument.Data[0] = (byte)logoOptions;
                writeArgument.Data[1] = (byte)image.Length;
                Buffer.BlockCopy(image, 0, writeArgument.Data, 2, image.Length);
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public SSDataArgument ReadDataReceipt()
        {
            lock (_sync)
            {
                var sargument = new SSDataArgument();
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                var writeArgument = new WriteArgument { Command = Commands.SS };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }

                var b = new byte[6];

                Buffer.BlockCopy(readArgument.Data, 0, b, 0, 6);
                sargument.Zno = PrinterHelper.BcdToInt64(b);

                Buffer.BlockCopy(readArgument.Data, 6, b, 0, 6);
                sargument.ReceiptNo = PrinterHelper.BcdToInt64(b);

                Buffer.BlockCopy(readArgument.Data, 12, b, 0, 6);
                sargument.ReceiptSum = GetSumDecPlace(PrinterHelper.BcdToInt64(b));

                Buffer.BlockCopy(readArgument.Data, 18, b, 0, 6);
                sargument.Tax1Sum = GetSumDecPlace(PrinterHelper.BcdToInt64(b));

                Buffer.BlockCopy(readArgument.Data, 24, b, 0, 6);
                sargument.Tax2Sum = GetSumDecPlace(PrinterHelper.BcdToInt64(b));

                Buffer.BlockCopy(readArgument.Data, 30, b, 0, 6);
                sargument.Tax3Sum = GetSumDecPlace(PrinterHelper.BcdToInt64(b));

                Buffer.BlockCopy(readArgument.Data, 36, b, 0, 6);
                sargument.Tax4Sum = GetSumDecPlace(PrinterHelper.BcdToInt64(b));

                if (Vers != "18")
                {
                    Buffer.BlockCopy(readArgument.Data, 42, b, 0, 6);
                    sargument.X1 = PrinterHelper.BcdToInt64(b);

                    Buffer.BlockCopy(readArgument.Data, 48, b, 0, 6);
                    sargument.X2 = PrinterHelper.BcdToInt64(b);
                }

                return sargument;
            }
        }

        public void ShowTextDisplay(string line1, string line2)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                if (line1.Length > 20)
                {
                    line1 = line1.Substring(0, 20);
                }
                if (line2.Length > 20)
                {
                    line2 = line2.Substring(0, 20);
                }
                line1 += new string(' ', 20 - line1.Length);
                WriteArgument writeArgument = new WriteArgument { Command = Commands.ND, Data = new byte[line1.Length + line2.Length + 2] };

                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(line1), 0, writeArgument.Data, 0, line1.Length);
                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(line2), 0, writeArgument.Data, line1.Length, line2.Length);
                writeArgument.Data[line1.Length + line2.Length + 1] = 0;

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public decimal ReadGtCounter()
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.RG };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                return GetSumDecPlace(PrinterHelper.BcdToInt64(readArgument.Data));
            }
        }

        public void PrintInfoPaymentOperation(string text)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                if (text.Length > 140)
                {
                    text = text.Substring(0, 140);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.BI, Data = new byte[text.Length + 1] };

                //ASCII string
                Buffer.BlockCopy(EncodingAscii.GetBytes(text), 0, writeArgument.Data, 0, text.Length);
                writeArgument.Data[text.Length] = 0;

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void ReadRegistrationNumber(RpOptions.DevicePosition device)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.RP, Data = new[] { (byte)device } };
                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void AddAmountCounter(decimal amount, CtOptions.CounterOptions counter)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.CT, Data = new byte[7] };

                var blockSum = PrinterHelper.Int64ToBcd(GetSumDecPlace(amount), 6);
                Buffer.BlockCopy(blockSum, 0, writeArgument.Data, 0, 6);

                writeArgument.Data[6] = (byte)counter;

                WriteCommand(writeArgument);
                try
                {
                    ReadCommand();
                }
                catch (Exception)
                {
                    //ignored
                }
            }
        }

        public void PrintReceipt(long zNumber, long receiptNumber)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PJ, Data = new byte[12] };

                var blockZ = PrinterHelper.Int64ToBcd(zNumber, 6);
                Buffer.BlockCopy(blockZ, 0, writeArgument.Data, 0, 6);

                var blockR = PrinterHelper.Int64ToBcd(receiptNumber, 6);
                Buffer.BlockCopy(blockR, 0, writeArgument.Data, 6, 6);

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public string GetJournalAnyReceipt(long zNumber, long receiptNumber)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.RJ, Data = new byte[12] };

                var blockZ = PrinterHelper.Int64ToBcd(zNumber, 6);
                Buffer.BlockCopy(blockZ, 0, writeArgument.Data, 0, 6);

                var blockR = PrinterHelper.Int64ToBcd(receiptNumber, 6);
                Buffer.BlockCopy(blockR, 0, writeArgument.Data, 6, 6);

                WriteCommand(writeArgument);

                var countTry = 0;
                var isRead = false;
                var bytes = new List<byte>();
                do
                {
                    var countBytes = _port.BytesToRead;
                    if (countBytes > 0)
                    {
                        var b = new byte[countBytes];
                        _port.Read(b, 0, b.Length);
                        bytes.AddRange(b);

                        if (countBytes == 1)
                        {
                            if (b[0] == 0x04)
                            {
                                throw new ReadException(CultureString.NotReadResult);
                            }
                        }
                        else
                        {
                            countTry = 0;
                        }

                        if (bytes.Contains(3))
                        {
                            isRead = true;
                        }
                    }
                    Thread.Sleep(1000);
                    countTry++;
                } while (!isRead && countTry < 10);

                if (!isRead)
                {
                    throw new ReadException(CultureString.NotReadResult);
                }
                var receipt = EncodingAscii.GetString(bytes.ToArray());
                return receipt;
            }
        }

        public void PrintJournal(long receiptNumber1, long receiptNumber2)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PK, Data = new byte[12] };

                var blockR1 = PrinterHelper.Int64ToBcd(receiptNumber1, 6);
                Buffer.BlockCopy(blockR1, 0, writeArgument.Data, 0, 6);

                var blockR2 = PrinterHelper.Int64ToBcd(receiptNumber2, 6);
                Buffer.BlockCopy(blockR2, 0, writeArgument.Data, 6, 6);

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public void PrintJournal(long zNumber)
        {
            lock (_sync)
            {
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                WriteArgument writeArgument = new WriteArgument { Command = Commands.PZ, Data = new byte[6] };

                var blockZ = PrinterHelper.Int64ToBcd(zNumber, 6);
                Buffer.BlockCopy(blockZ, 0, writeArgument.Data, 0, 6);

                WriteCommand(writeArgument);
                ReadCommand();
            }
        }

        public OperatingParameter OperatingParameter
        {
            get
            {
                lock (_sync)
                {
                    if (!IsAcknowledges(0))
                    {
                        throw new CommandException(CultureString.IsAcknowledgesException);
                    }
                    WriteArgument writeArgument = new WriteArgument { Command = Commands.GP, Data = new byte[] { 12 } };
                    WriteCommand(writeArgument);
                    var readArgument = ReadCommand();
                    if (readArgument.IsEmptyData())
                    {
                        throw new ReadException(CultureString.EmptyDataException);
                    }
                    return (OperatingParameter)readArgument.Data[0];
                }
            }
            set
            {
                lock (_sync)
                {
                    if (!IsAcknowledges(0))
                    {
                        throw new CommandException(CultureString.IsAcknowledgesException);
                    }
                    WriteArgument writeArgument = new WriteArgument { Command = Commands.PR, Data = new byte[2] };

                    writeArgument.Data[0] = 12;
                    writeArgument.Data[1] = (byte)value;

                    WriteCommand(writeArgument);
                    ReadCommand();
                }
            }
        }

        public string[] GetStatus()
        {
            lock (_sync)
            {
                var result = new List<string>();
                var statuses = GetStatusByte();
                foreach (var t in statuses)
                {
                    result.Add(GetStatus((byte) (t - 1)));
                }
                return result.ToArray();
            }
        }

        public byte[] GetStatusByte()
        {
            lock (_sync)
            {
                var result = new List<byte>();
                if (!IsAcknowledges(0))
                {
                    throw new CommandException(CultureString.IsAcknowledgesException);
                }
                var writeArgument = new WriteArgument { Command = Commands.IC };
                WriteCommand(writeArgument);
                var readArgument = ReadCommand();
                if (readArgument.IsEmptyData())
                {
                    throw new ReadException(CultureString.EmptyDataException);
                }
                var statuses = PrinterHelper.GetStatus(readArgument.Statuse);
                for (var i = 0; i < statuses.Length; i++)
                {
                    var status = statuses[i];
                    if (status == 0) continue;
                    result.Add(status);
                }
                return result.ToArray();
            }
        }

        private void ClearPort()
        {
            var cont = _port.BytesToRead;
            if (cont > 0)
            {
                var b = new byte[cont];
                _port.Read(b, 0, cont);
            }
        }

        private string GetError(byte numErr)
        {
            return (string)new ResourceManager("CalsaTec.Helper.CultureString", GetType().Assembly).GetObject("SAError" + numErr);
        }

        private string GetStatus(byte numStatus)
        {
            return (string)new ResourceManager("CalsaTec.Helper.CultureString", GetType().Assembly).GetObject("Status" + numStatus);
        }

        private bool IsAcknowledges(int count = 0)
        {
            ClearPort();
            _port.Write(new byte[] { 0x0A }, 0, 1);
            var buffer = new byte[1];
            if (IsBytesToRead(1))
            {
                _port.Read(buffer, 0, 1);
            }
            if (buffer[0] == 0x51)
            {
                return true;
            }
            if (count == 2)
            {
                return false;
            }
            Thread.Sleep(10);
            return IsAcknowledges(count = count + 1);
        }

        private bool IsBytesToRead(int countBytes)
        {
            for (var i = 0; i < 5000; i++)
            {
                var f = i > 100 ? 99 : 0;
                if (_port.BytesToRead != countBytes)
                {
                    if (i >= 4999)
                    {
                        throw new DoesNotRespondException(CultureString.NotReadCountBytes);
                    }
                    i += f;
                    Thread.Sleep(f + 1);
                }
                else
                {
                    return true;
                }
            }
            return false;
        }

        private void WriteCommand(WriteArgument argument)
        {
            var countReceivedData = 0;
            if (argument.Data != null)
            {
                countReceivedData = argument.Data.Length;
            }
            var p = new byte[((countReceivedData + 2) * 2) + 2];

            p[0] = 0x23;
            var arrayByteCode = PrinterHelper.Bytetobyte2((byte)argument.Command);
            p[1] = arrayByteCode[0];
            p[2] = arrayByteCode[1];
            Int16 t = 3;
            if (argument.Data != null)
            {
                foreach (var pArgument in argument.Data)
                {
                    arrayByteCode = PrinterHelper.Bytetobyte2(pArgument);
                    p[t] = arrayByteCode[0];
                    p[t + 1] = arrayByteCode[1];
                    t += 2;
                }
            }
            var arrayByteCrc = PrinterHelper.Bytetobyte2(PrinterHelper.GetCRC(p, 1, t));
            p[t] = arrayByteCrc[0];
            p[t + 1] = arrayByteCrc[1];
            p[t + 2] = 0x0D;
#if(DEBUG)
            Console.WriteLine(PrinterHelper.ToHexString(p));
#endif
            try
            {
                ClearPort();
                _port.Write(p, 0, p.Length);
            }
            catch (Exception ex)
            {
                throw new WriteException(CultureString.NotWriteResult, ex);
            }
        }

        private ReadArgument ReadCommand(bool isZreport = false)
        {
            var all = BytesToRead(isZreport);
            var hexChars = new byte[all.Length];
            var i = 0;
            foreach (var b in all)
            {
                if (b == 0x23) continue;
                if (b == 0x0D) break;
                hexChars[i] = b;
                i++;
            }
            var together = new byte[i / 2];
            for (var j = 0; j < (i / 2); j++)
            {
                var b = new[] { hexChars[j * 2], hexChars[j * 2 + 1] };
                together[j] = PrinterHelper.Byte2Tobyte(b);
            }

            if (together[0] != 0)
            {
                if (together[0] > byte.Parse(CultureString.SACountError))
                {
                    throw new CommandException(CultureString.UnknownError);
                }
                throw new CommandException(GetError(together[0]));
            }

            if (all != null && PrinterHelper.GetCRC(all, 1, all.Length - 3) != together[together.Length - 1])
            {
                throw new ControlSumException(CultureString.CorruptedPacketData);
            }

            var readArgument = new ReadArgument();
            if (together.Length > 3)
            {
                readArgument.Data = new byte[together.Length - 3];
                Buffer.BlockCopy(together, 2, readArgument.Data, 0, together.Length - 3);
            }
            readArgument.Error = together[0];
            readArgument.Statuse = together[1];

            return readArgument;
        }

        private byte[] BytesToRead(bool isZreport)
        {
            var all = new byte[0];
            for (var i = 0; i < 5000; i++)
            {
                var f = i > 100 ? 99 : 0;
                var countBytes = _port.BytesToRead;
                if (countBytes > 0)
                {
                    var b = new byte[countBytes];
                    var arg = new byte[countBytes + all.Length];
                    _port.Read(b, 0, countBytes);
                    Buffer.BlockCopy(all, 0, arg, 0, all.Length);
                    Buffer.BlockCopy(b, 0, arg, all.Length, countBytes);
                    all = arg;
                }

                if (all.Length != 0)
                {
                    if ((all[0] == 0x06) || (all[0] == 0x15) || (all[0] == 0x16))
                    {
                        Thread.Sleep(2000);
                        if (all.Length > 1)
                        {
                            var c = new byte[all.Length - 1];
                            Buffer.BlockCopy(all, 1, c, 0, all.Length - 1);
                            all = c;
                        }
                        else
                        {
                            all = new byte[] { };
                        }
                    }
                }

                if ((all.Length == 0) || ((all.Length != 0) && (all[(all.Length - 1)] != 0x0D)))
                {
                    if (isZreport && PrinterType == PrinterType.CitizenCTS310II)
                    {
                        i -= f + 1;
                    }
                    if (i >= 5000)
                    {
                        throw new DoesNotRespondException(CultureString.NotReadCountBytes);
                    }
                    i += f;
                    Thread.Sleep(f + 1);
                }
                else if ((all.Length != 0) && (all[all.Length - 1] == 0x0D))
                {
#if (DEBUG)
                    Console.WriteLine(PrinterHelper.ToHexString(all));
#endif
                    return all;
                }

            }

            throw new DoesNotRespondException(CultureString.NotReadCountBytes);
        }

        private decimal GetSumDecPlace(long value)
        {
            return _decimalPlace == 0 ? value : ((decimal)value / 100);
        }

        private Int64 GetSumDecPlace(decimal value)
        {
            return (Int64)(_decimalPlace == 0 ? value : (value * 100));
        }
    }
}
