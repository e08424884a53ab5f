/*
 * Exposes the cash desk's bank-terminal operations: sale, reversal, return, rollback of the last
 * transaction, day close, report, balance and connection test. Every operation builds an
 * Operation, runs it through a new BankOperations and maps the ResultOperation it gets back, onto
 * a TransactionResult for all operations except the connection test. Terminal and parsing failures
 * come back inside the result rather than as exceptions: a recorded error gets code -1 with the
 * exception message, or otherwise the terminal's own code and text. Day close also archives old
 * terminal logs first, and compares a configured file's bytes before and after the operation,
 * warning the operator about a restart when they differ.
 */
#region using

using System;
using GarvaNix.BaseTypes;
using Ionic.Zip;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using ReportType = GarvaNix.BaseTypes.ReportType;


#endregion

namespace GarvaNix
{
    /// <summary>
    /// Реализация работы с банковским терминалом. Работа осуществляется через библиотеку EPOS.dll
    /// </summary>
    public class GtBank : IBank
    {
        #region Public methods

        /// <summary>
        /// Операция продажи
        /// </summary>
        /// <param name="summ">Сумма операции</param>
        /// <param name="currency">Валюта операции</param>
        /// <returns>Результат выполнения</returns>
        public TransactionResult Payment(Decimal summ, String currency)
        {
            // A fresh instance per call gives each operation its own buffers, so no request or
            // reply text is shared between calls.
            var bKOperations = new BankOperations();
            // A sale sends the scenario, type, amount and currency; the amount goes out with at
            // most two decimals.
            ResultOperation result = bKOperations.ExecuteBankOperation(new Operation
                                                                           {
                                                                               OperationType = OperationType.Sale,
                                                                               Scenary = ScenaryType.Simple,
                                                                               Amount = summ,
                                                                               Currency = currency
                                                                           });

            // The sum and currency are echoed from the arguments, while the original code, cheque
            // text and printed count come from the terminal reply.
            var transactionResult = new TransactionResult
                                        {
                                            Type = BankOperationTypeEnum.Sale,
                                            Result = result.OperationResultType,
                                            Currency = currency,
                                            Summ = summ,
                                            OriginalCode = result.OriginalCode,
                                            Check = result.ChequeText,
                                            CountCheckPrinted = result.ChequeCount
                                        };

            // The IsException test covers the exception path, on which ExecuteBankOperation does
            // not set OperationResultType.
            if (result.OperationResultType == ResultType.Error || result.IsException)
            {
                // The confiscation flag set below is true only for result codes 200 through 299
                // inclusive, e.g. 250 sets it and 300 does not; on the exception path ResultCode
                // keeps ResultOperation's default.
                transactionResult.Error = result.IsException
                                              ? new Error {ErrorCode = -1, ErrorDescription = result.Exception.Message}
                                              : new Error
                                                    {ErrorCode = result.ResultCode, ErrorDescription = result.ResultText};

                // Appends the underlying cause's message directly after the wrapper's message,
                // with no separator between them.
                if (result.Exception != null && result.Exception.InnerException != null)
                {
                    transactionResult.Error.ErrorDescription += result.Exception.InnerException.Message;
                }

                //Если возникла ошибка 200-299, то карта изымется банком
                transactionResult.Error.IsConfiscationCard = (result.ResultCode >= 200 && result.ResultCode <= 299);
            }

            // The codes are formatted with the 0 pattern, so a reply code of 5 becomes "5" and -1
            // stays "-1"; on the exception path these fields hold ResultOperation's defaults.
            transactionResult.ResponseCode = new ResponseCode
                                                 {
                                                     ACode = result.OriginalCode.ToString("0"),
                                                     Pan = result.CardNumber,
                                                     RCode = result.ResultCode.ToString("0"),
                                                     Check = result.ChequeText
                                                 };

            return transactionResult;
        }

        /// <summary>
        /// Операция отмена транзакции
        /// </summary>
        /// <param name="summ">Сумма операции</param>
        /// <param name="aCode">Номер операции</param>
        /// <param name="currency">Валюта операции</param>
        /// <returns>Результат выполнения</returns>
        public TransactionResult PaymentCancel(Decimal summ, String aCode, String currency)
        {
            var bKOperations = new BankOperations();
            // Int32.Parse runs before ExecuteBankOperation's try block, so an empty or non-numeric
            // aCode throws to the caller instead of producing an error result; "000123" is sent as
            // 123.
            ResultOperation result = bKOperations.ExecuteBankOperation(new Operation
                                                                           {
                                                                               OperationType = OperationType.Reversal,
                                                                               Scenary = ScenaryType.Simple,
                                                                               Amount = summ,
                                                                               Currency = currency,
                                                                               OriginalCode = Int32.Parse(aCode)
                                                                           });

            // The sum and currency come from the arguments, while the original code and cheque
            // data come from the reply.
            var transactionResult = new TransactionResult
                                        {
                                            Type = BankOperationTypeEnum.Reversal,
                                            Result = result.OperationResultType,
                                            OriginalCode = result.OriginalCode,
                                            Currency = currency,
                                            Summ = summ,
                                            Check = result.ChequeText,
                                            CountCheckPrinted = result.ChequeCount
                                        };

            // Only OperationResultType decides here; for a reversal no inner-exception text is
            // appended and no confiscation flag is set.
            if (result.OperationResultType == ResultType.Error)
            {
                transactionResult.Result = ResultType.Error;
                transactionResult.Error = result.IsException
                                              ? new Error {ErrorCode = -1, ErrorDescription = result.Exception.Message}
                                              : new Error
                                                    {ErrorCode = result.ResultCode, ErrorDescription = result.ResultText};
            }

            // The response code is filled on both success and error.
            transactionResult.ResponseCode = new ResponseCode
                                                 {
                                                     ACode = result.OriginalCode.ToString("0"),
                                                     Pan = result.CardNumber,
                                                     RCode = result.ResultCode.ToString("0"),
                                                     Check = result.ChequeText
                                                 };

            return transactionResult;
        }

        /// <summary>
        /// Операция возврата товара
        /// </summary>
        /// <param name="summ">Сумма операции</param>
        /// <param name="currency">Валюта операции</param>
        /// <returns>Результат выполнения</returns>
        public TransactionResult Return(Decimal summ, String currency)
        {
            var bKOperations = new BankOperations();
            // A return sends the same fields as a sale and differs only in the operation type.
            ResultOperation result = bKOperations.ExecuteBankOperation(new Operation
                                                                           {
                                                                               OperationType = OperationType.Return,
                                                                               Scenary = ScenaryType.Simple,
                                                                               Amount = summ,
                                                                               Currency = currency
                                                                           });

            var transactionResult = new TransactionResult
                                        {
                                            Type = BankOperationTypeEnum.Sale,
                                            Result = result.OperationResultType,
                                            Currency = currency,
                                            Summ = summ,
                                            OriginalCode = result.OriginalCode,
                                            Check = result.ChequeText,
                                            CountCheckPrinted = result.ChequeCount
                                        };

            // The branch is chosen by OperationResultType alone, and the confiscation flag below
            // follows the same 200 to 299 range as for a sale.
            if (result.OperationResultType == ResultType.Error)
            {
                transactionResult.Error = result.IsException
                                              ? new Error {ErrorCode = -1, ErrorDescription = result.Exception.Message}
                                              : new Error
                                                    {ErrorCode = result.ResultCode, ErrorDescription = result.ResultText};

                //Если возникла ошибка 200-299, то карта изымется банком
                transactionResult.Error.IsConfiscationCard = (result.ResultCode >= 200 && result.ResultCode <= 299);
            }

            transactionResult.ResponseCode = new ResponseCode
                                                 {
                                                     ACode = result.OriginalCode.ToString("0"),
                                                     Pan = result.CardNumber,
                                                     RCode = result.ResultCode.ToString("0"),
                                                     Check = result.ChequeText
                                                 };

            return transactionResult;
        }

        /// <summary>
        /// Откат последней транзакции
        /// </summary>
        /// <param name="transactionResult">Транзакция для отмены</param>
        /// <returns>Результат выполнения</returns>
        public TransactionResult RollbackTransaction(TransactionResult transactionResult)
        {
            var bKOperations = new BankOperations();
            // ReverseLast carries no amount, currency or code, so the request holds only the
            // scenario and the type.
            ResultOperation result = bKOperations.ExecuteBankOperation(new Operation
                                                                           {
                                                                               OperationType =
                                                                                   OperationType.ReverseLast,
                                                                               Scenary = ScenaryType.Simple
                                                                           });

            // This result carries no operation type, sum or currency, only the outcome and the
            // cheque data.
            var transactionReportResult = new TransactionResult
                                              {
                                                  Result = result.OperationResultType,
                                                  Check = result.ChequeText,
                                                  CountCheckPrinted = result.ChequeCount
                                              };

            // The exception path gives code -1 with the wrapper's message; otherwise the
            // terminal's code and text are copied.
            if (result.OperationResultType == ResultType.Error)
            {
                transactionReportResult.Error = result.IsException
                                                    ? new Error
                                                          {
                                                              ErrorCode = -1,
                                                              ErrorDescription = result.Exception.Message
                                                          }
                                                    : new Error
                                                          {
                                                              ErrorCode = result.ResultCode,
                                                              ErrorDescription = result.ResultText
                                                          };
            }

            return transactionReportResult;
        }

        /// <summary>
        /// Операция закрытия дня
        /// </summary>
        /// <returns>Результат выполнения</returns>
        public TransactionResult SessionClose()
        {
            //Упаковываем все логи в архив ZIP
            ZipFilesLog();

            //Получаем содержимое файла на диске перед вызовом операции
            string contentBefore = GetFileData();

            var bKOperations = new BankOperations();
            // Day close sends only the scenario and the type; the reply's Totals block, when
            // present, becomes the result's Totals.
            ResultOperation result = bKOperations.ExecuteBankOperation(new Operation
                                                                           {
                                                                               OperationType = OperationType.CloseDay,
                                                                               Scenary = ScenaryType.Simple
                                                                           });

            var transactionReportResult = new TransactionResult
                                              {
                                                  Result = result.OperationResultType,
                                                  Totals = result.Total,
                                                  Check = result.ChequeText,
                                                  CountCheckPrinted = result.ChequeCount
                                              };

            if (result.OperationResultType == ResultType.Error)
            {
                transactionReportResult.Error = result.IsException
                                                    ? new Error
                                                          {
                                                              ErrorCode = -1,
                                                              ErrorDescription = result.Exception.Message
                                                          }
                                                    : new Error
                                                          {
                                                              ErrorCode = result.ResultCode,
                                                              ErrorDescription = result.ResultText
                                                          };
            }

            //Получаем содержимое файла на диске после вызова операции
            string contentAfter = GetFileData();

            //Проверяем, не обновился ли файл, если да - выводим сообщение о том, что будет выполнена перезагрузка
            if (contentBefore != contentAfter)
            {
                // GetFileData returns empty text off Unix or on any failure, so the warning
                // appears only when at least one read succeeded and the two snapshots differ. The
                // method then still returns the day-close result normally and restarts nothing
                // itself.
                CashDeskDomainService.GetUniqueInstance().ShowDomainMessage(MessageType.Warning, String.Format("Произошло обновление ПО банковского терминала [{0}]! Для корректной работы будет выполнена перезагрузку кассы!", "Демобанк"));
            }

            return transactionReportResult;
        }

        /// <summary>
        /// Отчет за период работы или за последнюю смену
        /// </summary>
        /// <param name="reportType"></param>
        /// <returns>Результат выполнения</returns>
        public TransactionResult Report(ReportType reportType)
        {
            var bKOperations = new BankOperations();
            // The short report asks for the cheque totals and every other report type for the full
            // cheque. The terminal reads these as numeric detail flags.
            ResultOperation result = bKOperations.ExecuteBankOperation(new Operation
                                                                           {
                                                                               OperationType = OperationType.DayReport,
                                                                               Scenary = ScenaryType.Simple,
                                                                               DetailReport = reportType == ReportType.ShortReport ? DetailReportType.ChequeTotals : DetailReportType.ChequeFull
                                                                           });

            // Totals is filled only when the reply contains a Totals element; otherwise it keeps
            // ResultOperation's default.
            var transactionReportResult = new TransactionResult
                                              {
                                                  Result = result.OperationResultType,
                                                  Totals = result.Total,
                                                  Check = result.ChequeText,
                                                  CountCheckPrinted = result.ChequeCount
                                              };

            if (result.OperationResultType == ResultType.Error)
            {
                transactionReportResult.Error = result.IsException
                                              ? new Error { ErrorCode = -1, ErrorDescription = result.Exception.Message }
                                              : new Error
                                              {
                                                  ErrorCode = result.ResultCode,
                                                  ErrorDescription = result.ResultText
                                              };
            }

            return transactionReportResult;
        }

        /// <summary>
        /// Тестирование соединения с банковским терминалом
        /// Вызов осуществляется при старте кассы
        /// </summary>
        /// <returns>True - работает, False - не работает</returns>
        public Boolean TestConnection()
        {
            var bKOperations = new BankOperations();
            // Sends a TestBank request with no optional elements.
            ResultOperation result = bKOperations.ExecuteBankOperation(new Operation
                                                                           {
                                                                               OperationType =
                                                                                   OperationType.TestBank ,
                                                                               Scenary = ScenaryType.Simple
                                                                           });

            // ExecuteBankOperation assigns Success only when the reply's ResultCode is 0, so any
            // other code gives false.
            return result.OperationResultType == ResultType.Success;
        }

        /// <summary>
        /// Запрос баланса картсчета
        /// </summary>
        /// <param name="currency">Валюта запроса</param>
        /// <returns>Результат выполнения</returns>
        public TransactionResult GetSummAcount(string currency)
        {
            var bKOperations = new BankOperations();
            // The balance request sends the scenario, type and currency; an empty currency leaves
            // out the Currency element.
            ResultOperation result = bKOperations.ExecuteBankOperation(new Operation
            {
                OperationType = OperationType.Balance,
                Scenary = ScenaryType.Simple,
                Currency = currency
            });

            // Totals and cheque data are copied from the reply in the same way as for the reports.
            var transactionReportResult = new TransactionResult
            {
                Result = result.OperationResultType,
                Totals = result.Total,
                Check = result.ChequeText,
                CountCheckPrinted = result.ChequeCount
            };

            if (result.OperationResultType == ResultType.Error)
            {
                transactionReportResult.Error = result.IsException
                                              ? new Error { ErrorCode = -1, ErrorDescription = result.Exception.Message }
                                              : new Error
                                              {
                                                  ErrorCode = result.ResultCode,
                                                  ErrorDescription = result.ResultText
                                              };
            }

            return transactionReportResult;
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Returns the Base64 text of the file named by the first target= attribute in
        /// GarvaNix.dll.config beside the application. It returns an empty string off Unix, when
        /// either file is missing, or on any exception.
        /// </summary>
        internal String GetFileData()
        {
            var fileData = String.Empty;
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    var file = String.Empty;

                    var fileConfig = String.Format("{0}GarvaNix.dll.config", AppDomain.CurrentDomain.BaseDirectory);

                    if (System.IO.File.Exists(fileConfig))
                    {
                        var xmlData = System.IO.File.ReadAllText(fileConfig);
                        var index = xmlData.IndexOf("target=", StringComparison.Ordinal);
                        // The index plus 8 skips the seven characters of target= and the opening
                        // quote, so for target="lib/x.so"/> the remaining text is lib/x.so"/>.
                        xmlData = xmlData.Remove(0, index + 8);
                        // Cuts one character before />, which removes the closing quote only when
                        // it sits directly before />; with target="lib/x.so"/> this gives
                        // lib/x.so.
                        file = xmlData.Substring(0, xmlData.IndexOf("/>", StringComparison.Ordinal) - 1);
                    }

                    if (!String.IsNullOrEmpty(file) && System.IO.File.Exists(file))
                    {
                        // Base64 turns the bytes into a string, so SessionClose can compare two
                        // snapshots with the string inequality operator.
                        fileData = Convert.ToBase64String(System.IO.File.ReadAllBytes(file));
                    }
                }
            }
            catch (Exception)
            {
            }
            return fileData;
        }

        /// <summary>
        /// On Unix, packs every *.LOG file in the relative LOG directory whose path lacks today's
        /// yyyyMMdd stamp into a zip archive next to it, then deletes the log. Any exception ends
        /// the loop and is swallowed, so files not yet reached stay as they were.
        /// </summary>
        internal void ZipFilesLog()
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    //Определяем текущую дату
                    var currentDate = DateTime.Now.ToString("yyyyMMdd");

                    //Получаем все LOG-файлы в каталоге LOG
                    var files = System.IO.Directory.GetFiles("LOG", "*.LOG");

                    //Цикл по всем найденным файлам
                    foreach (var file in files)
                    {
                        //Если имя файла содержит значения даты, отличной от текущей- упаковываем его в zip
                        if (!file.Contains(currentDate))
                        {
                            // The archive name replaces every ".LOG" in the path with ".zip", e.g.
                            // LOG/A.LOG becomes LOG/A.zip. Deletion runs only after Save returns,
                            // so a failed save throws before the log is removed.
                            using (var zip = new ZipFile())
                            {
                                //Добавляем файл в архив
                                zip.AddFile(file);

                                //Сохраняем архив
                                zip.Save(file.Replace(".LOG", ".zip"));

                                //Удаляем архивируемый файл
                                System.IO.File.Delete(file);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        #endregion
    }
}
