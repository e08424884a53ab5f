/*
 * Drives sale, cancel, refund and rollback operations against a payment terminal and builds shift
 * reports from the journal. Each operation builds a TransactionResult, sends an 8-byte Un and a
 * MessageBuilder message through PosUdpClient, and parses the reply with ProcessingResponseCode.
 * The outcome is written to the journal held by JournalOperationsManager, and every exception
 * becomes an Error on the returned result instead of reaching the caller. The reports walk that
 * journal, ask the terminal about entries whose outcome is uncertain, and total sales, refunds and
 * their cancellations. SessionClose clears the journal only after its report text has been built.
 * The generator and the UDP client keep per-call state in fields, so an instance serves one call
 * at a time.
 */
using System;
using System.Text;
using AlriLia.BaseTypes;
using AlriLia.Configuration;
using AlriLia.JournalOfOperations;
using AlriLia.Builders.Enums;
using AlriLia.ProcessingResponse;
using AlriLia.Builders;

namespace AlriLia
{
	/// <summary>
	/// Класс реализации работы с банком
	/// </summary>
	/// <remarks>
	/// Внутри вызывается класс для записи журнала. Класс JournalOperationsManager.
	/// Метод передаёт суму и валюту.
	/// Далее на основе информации из банка возвращает ответ - транзакцию.
	/// Код сделан по средствам УДП.
	///</remarks>
	public class BankOperations : IBank, IDisposable
	{
		#region Constructor

		/// <summary>
		/// Конструктор!
		/// </summary>
		/// <param name="configurationInfo">
		/// настроечный класс
		/// </param>
		public BankOperations(PosConfigurationInfo configurationInfo)
		{
			// PosUdpClient uses TimerInterval both as its socket receive timeout and as the pause
			// between resends, and AttemptCounts as the cap on send attempts. An empty or
			// unparsable IpAddress throws here, so a misconfigured instance is never built.
			_posUdpClient = new PosUdpClient(configurationInfo.IpAddress, configurationInfo.Port, configurationInfo.TimerInterval, configurationInfo.AttemptCounts);

			// Every operation and report shares this one journal. It lives under BankFolderPath
			// and is read back by GetSessionReportCheck.
			_journalOperatoinManager = new JournalOperationsManager(configurationInfo.BankFolderPath);

			// One generator serves both Payment and Return, and each advances it before reading
			// CurrentUn.
			_unGenerator = new Builders.UnGenerator();
		}
		#endregion

		#region Bank Transaction

		/// <summary>
		/// Оплата
		/// </summary>
		public TransactionResult Payment(int summ, string currency)
		{
			// Advancing first gives this sale its own Un. The same value becomes the packet's
			// 8-byte key and the journal entry's UN.
			_unGenerator.GenerateNew();

			TransactionResult transactionResult = new TransactionResult()
			{
				Type = BankOperationTypeEnum.Sale,
				Un = _unGenerator.CurrentUn,
				Currency = currency,
				Summ = summ
			};


			try
			{
				// A null reply means the client gave up after its retries or hit a non-socket
				// error, and the terminal may still have carried out the sale.
				var result =
					_posUdpClient.SendAndReceiveMessage(UnGenerator.ToBytes(transactionResult.Un),
														MessageBuilder.BuildMessage(Builders.Enums.OperationsTypesEnum.Sale, summ, currency));

				if (result == null)
				{
					// ResponseCode is still null here, so the entry is journaled with empty PAN
					// and RRN. That empty RRN is what later makes GetSessionReportCheck ask the
					// terminal about it.
					this.WriteToJoutnalOperations(transactionResult);

					// This method's own catch below handles the throw, so the caller receives this
					// text as the Error description rather than as an exception.
					throw new Exception("Количество попыток получить сигнал исчерпано.\n Ошибка связи. Возможно операция была проведена.\n Проверте её статус в журнале. При необходимости отмените.\n");
				}

				var posResult = ProcessingResponseCode.ProcessingResponse(result);

				if (posResult.Approved)
				{
					transactionResult.Result = ResultType.Success;
				}
				else
				{
					// A declined sale keeps its ResponseCode, but because Result is Error,
					// WriteToJoutnalOperations does not journal it.
					ErrorInitial(ref transactionResult, "Отказано! Операция не выполнена!\n" +
						string.Format("Тип операции {0} \n",
							posResult.TypeOperation));
				}

				// This must be assigned before journaling, because a null ResponseCode would make
				// WriteToJoutnalOperations record the sale as one with an unknown outcome.
				transactionResult.ResponseCode = posResult;

				this.WriteToJoutnalOperations(transactionResult);

				return transactionResult;
			}
			catch (Exception ex)
			{
				// Any failure ends up here, including one from message building or response
				// parsing, and nothing is rethrown.
				ErrorInitial(ref transactionResult, ex.Message);

				return transactionResult;
			}
		}

		/// <summary>
		/// Отмена оплаты
		/// </summary>
		public TransactionResult PaymentCancel(int summ, string acode, string currency)
		{
			// No Un is drawn from the generator, because the cancel is keyed by the caller's
			// acode.
			TransactionResult transactionResult = new TransactionResult()
			{
				Type = BankOperationTypeEnum.Reversal,
				Currency = currency,
				Summ = summ
			};

			try
			{
				// A non-numeric acode, or one beyond ulong range, throws here and returns as an
				// Error before anything is sent. For example, "12345" gives Un 12345.
				transactionResult.Un = ulong.Parse(acode);

				var result =
					_posUdpClient.SendAndReceiveMessage(UnGenerator.ToBytes(acode),
														MessageBuilder.BuildMessage(OperationsTypesEnum.Cancel, summ, currency));

				if (result == null)
				{
					// The entry is journaled as a Reversal with an empty RRN, so the shift report
					// queries the terminal about it.
					this.WriteToJoutnalOperations(transactionResult);

					throw new Exception("Количество попыток получить сигнал исчерпано.\n Ошибка связи. Возможно операция была проведена.\n Проверте её статус в журнале. При необходимости отмените.\n");
				}

				var posResult = ProcessingResponseCode.ProcessingResponse(result);

				if (posResult.Approved)
				{
					transactionResult.Result = ResultType.Success;
				}
				else
				{
					ErrorInitial(ref transactionResult, "Ошибка! Обратитесь к администартору! Операция не выполнена!");
				}

				transactionResult.ResponseCode = posResult;

				this.WriteToJoutnalOperations(transactionResult);

				return transactionResult;
			}
			catch (Exception ex)
			{
				ErrorInitial(ref transactionResult, ex.Message);

				return transactionResult;
			}
		}

		/// <summary>
		/// Возврат
		/// </summary>
		public TransactionResult Return(int summ, string currency)
		{
			// The flow matches Payment but sends a Refund message with the Return type. A fresh Un
			// is drawn, so a refund never reuses a sale's Un.
			_unGenerator.GenerateNew();
            
			TransactionResult transactionResult = new TransactionResult()
			{
				Type = BankOperationTypeEnum.Return,
				Un = _unGenerator.CurrentUn,
				Currency = currency,
				Summ = summ
			};

			try
			{
				var result =
					_posUdpClient.SendAndReceiveMessage(UnGenerator.ToBytes(transactionResult.Un),
														MessageBuilder.BuildMessage(OperationsTypesEnum.Refund, summ, currency));

				if (result == null)
				{
					this.WriteToJoutnalOperations(transactionResult);

					throw new Exception("Количество попыток получить сигнал исчерпано.\n Ошибка связи. Возможно операция была проведена.\n Проверте её статус в журнале. При необходимости отмените.\n");
				}

				var posResult = ProcessingResponseCode.ProcessingResponse(result);
				if (posResult.Approved)
				{
					transactionResult.Result = ResultType.Success;
				}
				else
				{
					// The decline text carries the terminal's TypeOperation and RRN.
					ErrorInitial(ref transactionResult, "Ошибка! Отказано! Операция не выполнена!" +
						string.Format("Код {0} : {1}",
						posResult.TypeOperation,
						posResult.RRN));
				}

				transactionResult.ResponseCode = posResult;

				this.WriteToJoutnalOperations(transactionResult);

				return transactionResult;
			}
			catch (Exception ex)
			{
				ErrorInitial(ref transactionResult, ex.Message);

				return transactionResult;
			}
		}

		/// <summary>
		/// Откат транзакции
		/// </summary>
		public TransactionResult RollbackTransaction(TransactionResult transactionResult)
		{
			// The returned result is new and holds only Result and, on failure, Error. The amount,
			// currency and Un of the rolled-back operation are not copied into it.
			TransactionResult result = new TransactionResult();
			// AutomaticCancel needs transactionResult.ResponseCode, so a result that never got a
			// terminal reply always reports failure here.
			if (!AutomaticCancel(transactionResult))
			{

				ErrorInitial(ref result, "Ошибка! Автоотмена не выполнена!\n Выполните отмену вручную!");
			}
			else
			{
				result.Result = ResultType.Success;
			}

			return result;
		}

		/// <summary>
		/// Закрытие дня
		/// </summary>
		public TransactionResult SessionClose(string bankName, int lineLength)
		{
			TransactionResult result = new TransactionResult();
			try
			{
				string text = string.Empty;
				text += JournalOperationsManager.CreateFullLine("БАНК:", bankName, lineLength);
				text += JournalOperationsManager.CreateFullLine("КОНЕЦ СМЕНЫ:", DateTime.Now.ToString("dd.MM.yyyy HH:mm"), lineLength);

				// With printOperations true, every journal entry is listed before the totals, and
				// building this list can send requests to the terminal.
				text += GetSessionReportCheck(lineLength,true);

				text += JournalOperationsManager.CreateMidLine("_________________", lineLength);
				text += JournalOperationsManager.CreateMidLine("(подпись кассира)", lineLength);

				result.Result = ResultType.Success;

				result.Check = text; 
			}
			catch (Exception ex)
			{
				result.Result = ResultType.Error;
                result.Error=new Error(){ErrorDescription = ex.Message};
				// The early return skips ClearJournal, so a failed close leaves the journal intact
				// and can be retried.
				return result;
			}
			// The journal is cleared only after the closing report text exists, so the next shift
			// starts from an empty journal.
			_journalOperatoinManager.ClearJournal();

			return result;
		}

		/// <summary>
		/// Отчёт по сессии
		/// </summary>
		public TransactionResult SessionReport(ReportType reportType, string bankName, int lineLength)
		{
			TransactionResult result = new TransactionResult();

			try
			{
				string check = string.Empty;
				check += JournalOperationsManager.CreateFullLine("БАНК:", bankName, lineLength);

				// ShortReport prints totals only, and OperationRegister also lists each operation.
				// Any other ReportType yields just the bank line. Unlike SessionClose, this method
				// leaves the journal untouched.
				switch (reportType)
				{
					case ReportType.ShortReport:
						check += JournalOperationsManager.CreateFullLine("КРАТКИЙ ОТЧЁТ:", DateTime.Now.ToString("dd.MM.yyyy HH:mm"), lineLength);

						check += this.GetSessionReportCheck(lineLength, false);

						break;
					case ReportType.OperationRegister:
						check += JournalOperationsManager.CreateFullLine("РЕЕСТР ОПЕРАЦИЙ:", DateTime.Now.ToString("dd.MM.yyyy HH:mm"), lineLength);

						check += this.GetSessionReportCheck(lineLength,true);
						break;
				}

				result.Result = ResultType.Success;
				result.Check = check;

				return result;
			}
			catch (Exception ex)
			{
				result.Result = ResultType.Error;
                result.Error = new Error() { ErrorDescription = ex.Message };
				return result;
			}
		}

		public bool TestConnection()
		{
			// Returns true without contacting the terminal.
			return true;

		}

		#endregion

		#region Implementation of IDisposable

		/// <summary>
		/// To dispose this instance
		/// </summary>
		public void Dispose()
		{
		}
		#endregion

		#region Реализация логики взаимодействия с банком

		/// <summary>
		/// Запись в файл лога, при успешной операции
		/// </summary>
		/// <param name="transactionResult">результат операции</param>
		private void WriteToJoutnalOperations(TransactionResult transactionResult)
		{
		    // A null ResponseCode marks an operation whose reply never came. It is journaled with
		    // empty PAN and RRN and the local clock's time, so the report knows to query the
		    // terminal about it.
		    if (transactionResult.ResponseCode == null)
		    {
		        JournalItem journalItem = new JournalItem
		        {
		            PAN = "",
		            RRN = "",
		            Time = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
		            UN = Builders.UnGenerator.ToString(transactionResult.Un),
		            TransactionAmount = transactionResult.Summ,
		            Type = (byte)transactionResult.Type,
		            Currency = transactionResult.Currency
		        };
                _journalOperatoinManager.AddJournalItem(journalItem); 
                return;
		    }

			// When a reply exists, only approved operations are journaled, using the terminal's
			// PAN, RRN and Time. Declined operations leave no entry.
			if (transactionResult.Result == ResultType.Success)
			{
				JournalItem journalItem = new JournalItem
				{
					PAN = transactionResult.ResponseCode.Pan,
					RRN = transactionResult.ResponseCode.RRN,
					Time = transactionResult.ResponseCode.Time,
					UN = Builders.UnGenerator.ToString(transactionResult.Un),
					TransactionAmount = transactionResult.Summ,
					Type = (byte)transactionResult.Type,
					Currency = transactionResult.Currency
				};

				_journalOperatoinManager.AddJournalItem(journalItem);
			}
		}

		/// <summary>
		/// Получение чека по текующей сессии
		/// </summary>
		private string GetSessionReportCheck(int lineLength, bool printOperations)
		{
			// Totals come from the journal entries. Entries without an RRN are resolved by asking
			// the terminal for the operation's state under its UN.
			var listOperation = _journalOperatoinManager.GetListOperation();
			// The capacity is an estimate of about three lines per entry plus ten lines for the
			// header and totals.
			StringBuilder resultReceipt = new StringBuilder(3 * lineLength * listOperation.Count + 10 * lineLength);
			// Writes a rule of lineLength dashes followed by '\x1A', and the same pair closes the
			// list below.
			resultReceipt.Append(new string('-', lineLength) + '\x1A');
			// j is incremented before each printed entry, so numbering starts at 1 and also counts
			// cancellation lines.
			int j = 0;//Счётчик

			// Four count/amount pairs are kept: sales, refunds, cancelled sales and cancelled
			// refunds. The final total is built from all four.
			int transactionCounter = 0;
			decimal transactionAmount = 0;

			int returnCounter = 0;
			decimal returnAmount = 0;

			int cancelTransactionCounter = 0;
			decimal cancelTransactionAmount = 0;

			int cancelReturnCounter = 0;
			decimal cancelReturnAmount = 0;

			foreach (var item in listOperation)//Для всех операций в журнале
			{
				// A non-empty RRN means the terminal confirmed the operation when it ran. Entries
				// without one go to the else branch for a state query.
				if (!string.IsNullOrEmpty(item.RRN))
					switch (item.Type)//Если тип 
					{
						// Reversal and Incomplete entries are neither printed nor counted.
						// Cancellations are accounted for through Completion entries or the
						// terminal's cancel flag.
						case (byte)BankOperationTypeEnum.Reversal://Если это Отмена, то по этой операции печать не используем!
							continue;
						case (byte)BankOperationTypeEnum.Incomplete://И это по факту отмена!
							continue;
						// After a sale is printed and counted, it jumps to the Unknown case, which
						// checks whether it was later cancelled.
						case (byte)BankOperationTypeEnum.Sale://Если это оплата
							resultReceipt.Append(this.CreateStringsForOperation(++j, item, true, lineLength));

							transactionAmount += item.TransactionAmount;
							++transactionCounter;

							goto case (byte)BankOperationTypeEnum.Unknown;
						// Refunds take the same path, so a cancelled refund is also detected
						// there.
						case (byte)BankOperationTypeEnum.Return://Если это возврат
							resultReceipt.Append(this.CreateStringsForOperation(++j, item, true, lineLength));

							returnAmount += item.TransactionAmount;
							++returnCounter;

							goto case (byte)BankOperationTypeEnum.Unknown;
						// A confirmed Completion entry is printed and added to the cancelled-sale
						// totals. The loop then moves on without a terminal query.
						case (byte)BankOperationTypeEnum.Completion:
							resultReceipt.Append(this.CreateStringsForOperation(++j, item, true, lineLength));

							cancelTransactionAmount += item.TransactionAmount;
							++cancelTransactionCounter;
							continue;
						case (byte)BankOperationTypeEnum.Unknown:
							{
								// No Completion entry in the journal shares this UN, so the
								// terminal is asked directly. The null message makes the packet
								// carry only the header and the Un.
								if (listOperation.Find(i => i.UN == item.UN && i.Type == (byte)BankOperationTypeEnum.Completion) == null)
								{
									//По этой операции нет отмены
									var result =
										_posUdpClient.SendAndReceiveMessage(UnGenerator.ToBytes(item.UN), null);

									// A lost reply aborts the whole report, and SessionClose and
									// SessionReport catch it and return an Error.
									if (result == null)
										throw new Exception("Количество попыток получить сигнал исчерпано.\n Ошибка связи. Возможно операция была проведена.\n Проверте её статус в журнале. При необходимости отмените.\n");

									ResponseCode responseCode = ProcessingResponseCode.ProcessingResponse(result);
								    // Unless DoNotShowCoins is set, the terminal's amount is
								    // divided by 100 before printing and totalling. For example, a
								    // reply of 15000 becomes 150.
								    if (!QuaneRen.Globals.Units.Money.DoNotShowCoins)
								    {
								        responseCode.Summa = responseCode.Summa/100;
								    }



                                    // An approved reply with FlagCancel 1 is treated as a
                                    // cancellation done on the terminal itself. It is printed with
                                    // an unknown time and added to the totals matching the
                                    // original type.
                                    if (responseCode.Approved && responseCode.FlagCancel == 1)
                                    {
                                        resultReceipt.Append(this.CreateStringsForOperation(++j, new JournalItem()
                                        {
                                            Currency = item.Currency,
                                            PAN = responseCode.Pan,
                                            RRN = responseCode.RRN,
                                            TransactionAmount = responseCode.Summa,
                                            Type = (byte)BankOperationTypeEnum.Completion
                                        }, false, lineLength));

                                        // An entry that reached here through the Unknown case
                                        // itself matches neither branch, so it is printed but not
                                        // counted.
                                        switch (item.Type)
                                        {
                                            case (byte)BankOperationTypeEnum.Sale:
                                                cancelTransactionCounter++;
                                                cancelTransactionAmount += responseCode.Summa;
                                                break;
                                            case (byte)BankOperationTypeEnum.Return:
                                                cancelReturnCounter++;
                                                cancelReturnAmount += responseCode.Summa;
                                                break;
                                        }
                                    }


								}
								else if ((listOperation.Find(i => i.UN == item.UN && i.Type == (byte)BankOperationTypeEnum.Completion && !string.IsNullOrEmpty(i.RRN)) == null) &&
											(listOperation.Find(i => i.UN == item.UN && i.Type == (byte)BankOperationTypeEnum.Completion && string.IsNullOrEmpty(i.RRN)) != null))//Если есть только отмена с пустым RRN
								{
									#region Запрос про операцию и Её состояние

									//По этой операции есть только отмена без RRN
									var result =
										_posUdpClient.SendAndReceiveMessage(UnGenerator.ToBytes(item.UN),
																			null);

									if (result == null)
										throw new Exception("Количество попыток получить сигнал исчерпано.\n Ошибка связи. Возможно операция была проведена.\n Проверте её статус в журнале. При необходимости отмените.\n");

									ResponseCode responseCode = ProcessingResponseCode.ProcessingResponse(result);
								    //Перевод суммы из копеек
                                    if (!QuaneRen.Globals.Units.Money.DoNotShowCoins)
                                    {
                                        responseCode.Summa = responseCode.Summa / 100;
                                    }


									if (responseCode.Approved && responseCode.FlagCancel == 1)
									{
										resultReceipt.Append(this.CreateStringsForOperation(++j, new JournalItem()
										{
											Currency = item.Currency,
											PAN = responseCode.Pan,
											RRN = responseCode.RRN,
											TransactionAmount = responseCode.Summa,
											Type = (byte)BankOperationTypeEnum.Completion
										}, false, lineLength));

										// Unlike the branch above, this one uses the journal
										// amount, and the cancellation always counts against
										// sales, whatever the original type.
										cancelTransactionAmount += item.TransactionAmount;
										++cancelTransactionCounter;

									}

									#endregion
								}
							}
							continue;
						// Other types produce no output.
						default:
							continue;
					}
				else
				{
					#region Запрос про операцию и Её состояние

					// Completion entries without an RRN are skipped here, because they are
					// resolved through the entry they cancel.
					if (item.Type != (byte)BankOperationTypeEnum.Completion)
					{
						var result =
							_posUdpClient.SendAndReceiveMessage(UnGenerator.ToBytes(item.UN),
																null);

						if (result == null)
							throw new Exception("Количество попыток получить сигнал исчерпано.\n Ошибка связи. Возможно операция была проведена.\n Проверте её статус в журнале. При необходимости отмените.\n");

						ResponseCode responseCode = ProcessingResponseCode.ProcessingResponse(result);
					    //Перевод суммы из копеек
					    if (!QuaneRen.Globals.Units.Money.DoNotShowCoins)
					    {
					        responseCode.Summa = responseCode.Summa/100;
					    }


                        // A reply that is not approved prints and counts nothing, so such an
                        // operation does not appear in the report.
                        if (responseCode.Approved)
                        {
                            // The line is printed with the terminal's data and type but with the
                            // journal's time, which is the local time of the attempt.
                            resultReceipt.Append(this.CreateStringsForOperation(++j, new JournalItem()
                            {
                                Currency = item.Currency,
                                PAN = responseCode.Pan,
                                RRN = responseCode.RRN,
                                TransactionAmount = responseCode.Summa,
                                Type = responseCode.TypeOperation,
                                Time = item.Time
                            }, true, lineLength));

                            // Counting follows the journal's type, so a Reversal entry that the
                            // terminal approves is printed but not totalled.
                            switch (item.Type)
                            {
                                case (byte)BankOperationTypeEnum.Sale:
                                    transactionAmount += item.TransactionAmount;
                                    transactionCounter++;
                                    break;
                                case (byte)BankOperationTypeEnum.Return:
                                    returnAmount += item.TransactionAmount;
                                    returnCounter++;
                                    break;
                            }

                            // When the reply is both approved and flagged as cancelled, a second,
                            // cancellation line follows with an unknown time.
                            if (responseCode.FlagCancel == 1)
                            {
                                resultReceipt.Append(this.CreateStringsForOperation(++j, new JournalItem()
                                {
                                    Currency = item.Currency,
                                    PAN = responseCode.Pan,
                                    RRN = responseCode.RRN,
                                    TransactionAmount = responseCode.Summa,
                                    Type = (byte)BankOperationTypeEnum.Completion
                                }, false, lineLength));

                                switch (item.Type)
                                {
                                    case (byte)BankOperationTypeEnum.Sale:
                                        cancelTransactionCounter++;
                                        cancelTransactionAmount += responseCode.Summa;
                                        break;
                                    case (byte)BankOperationTypeEnum.Return:
                                        cancelReturnCounter++;
                                        cancelReturnAmount += responseCode.Summa;
                                        break;
                                }
                            }
                            else
                            {
                                // The operation is approved and not cancelled, yet it was never
                                // confirmed when it ran, so the entry gets this note.
                                resultReceipt.Append(JournalOperationsManager.CreateMidLine("Возможно Сбойная Операция", lineLength));
                            }
                        }
					}
					#endregion
				}
			}

		    // For the short report, the entry lines are thrown away and a fresh builder holds only
		    // the totals. The terminal queries above still run, so both report kinds make the same
		    // requests.
		    if (printOperations)
			    resultReceipt.Append(new string('-', lineLength) + '\x1A');
		    else
		    {
			    resultReceipt = new StringBuilder(6 * lineLength);
				resultReceipt.Append(new string('-', lineLength) + '\x1A');
		    }
			resultReceipt.Append("ИТОГ ПО ОПЕРАЦИЯМ:" + '\x1A');

			// Each total line appears only when it is non-zero. The cancelled-sale line checks its
			// amount rather than its count.
			if (transactionCounter > 0)
			{
				resultReceipt.Append(JournalOperationsManager.CreateFullLine("ОПЛАТА          " + transactionCounter.ToString("0") + ":",
					transactionAmount.ToString(QuaneRen.Globals.Units.Money.DoNotShowCoins ? "N0" : "N2"),
					lineLength));
			}
			if (cancelTransactionAmount > 0)
			{
				resultReceipt.Append(JournalOperationsManager.CreateFullLine("ОТМЕНА ОПЛАТЫ   " + cancelTransactionCounter.ToString("0") + ":",
					cancelTransactionAmount.ToString(QuaneRen.Globals.Units.Money.DoNotShowCoins ? "N0" : "N2"),
					lineLength));
			}
			if (returnCounter > 0)
			{
				resultReceipt.Append(JournalOperationsManager.CreateFullLine("ВОЗВРАТ         " + returnCounter.ToString("0") + ":",
					returnAmount.ToString(QuaneRen.Globals.Units.Money.DoNotShowCoins ? "N0" : "N2"),
					lineLength));
			}
			if (cancelReturnCounter > 0)
			{
				resultReceipt.Append(JournalOperationsManager.CreateFullLine("ОТМЕНА ВОЗВРАТА " + cancelReturnCounter.ToString("0") + ":",
					cancelReturnAmount.ToString(QuaneRen.Globals.Units.Money.DoNotShowCoins ? "N0" : "N2"),
					lineLength));
			}

			// The net total is sales − cancelled sales − refunds + cancelled refunds. For example,
			// sales 1000, cancelled 200, refunds 300 and no cancelled refunds give 500.
			resultReceipt.Append(JournalOperationsManager.CreateFullLine("ИТОГО: ",
				(transactionAmount - cancelTransactionAmount - returnAmount + cancelReturnAmount).ToString(QuaneRen.Globals.Units.Money.DoNotShowCoins ? "N0" : "N2"),
				lineLength));



			return resultReceipt.ToString();
		}

		/// <summary>
		/// Создание строчек для Журнала
		/// </summary>
		/// <param name="number">номер</param>
		/// <param name="item">объект</param>
		/// <param name="isTimeKnown">время известно?</param>
		/// <returns>строка</returns>
		private string CreateStringsForOperation(int number, JournalItem item, bool isTimeKnown, int lineLength)
		{
			// The first line holds the running number and the time. Lines built from a terminal
			// reply have no journal time and show "Время Неизвестно" instead.
			string result = JournalOperationsManager.CreateFullLine(number.ToString("0"), isTimeKnown ? item.Time :
							"Время Неизвестно", lineLength);

			if (!isTimeKnown)//Если время неизвестно значит операция отменялась по памяти с терминала
			{
				result += JournalOperationsManager.CreateMidLine("Отмена производилась с терминала", lineLength);
			}

			// The second line holds the PAN on the left and, on the right, the amount with the
			// currency name, formatted N0 or N2 according to DoNotShowCoins.
			result += JournalOperationsManager.CreateFullLine(item.PAN, item.TransactionAmount.ToString(QuaneRen.Globals.Units.Money.DoNotShowCoins ? "N0" : "N2") + JournalOperationsManager.GetCurrencyName(item.Currency), lineLength);

			// Only Sale, Return and Completion get an RRN line. Any other type, such as an
			// unexpected TypeOperation from the terminal, prints without one.
			switch (item.Type)
			{
				case (byte)BankOperationTypeEnum.Sale:
					result += JournalOperationsManager.CreateFullLine("RRN:" + item.RRN, "ОПЛАТА", lineLength);
					break;
				case (byte)BankOperationTypeEnum.Return:
					result += JournalOperationsManager.CreateFullLine("RRN:" + item.RRN, "ВОЗВРАТ", lineLength);
					break;
				case (byte)BankOperationTypeEnum.Completion:
					result += JournalOperationsManager.CreateFullLine("RRN:" + item.RRN, "ОТМЕНА", lineLength);
					break;
			}

			return result;
		}

		/// <summary>
		/// Автоматическая отмена
		/// </summary>
		/// <param name="prevOperation">предыдущая операция</param>
		private bool AutomaticCancel(TransactionResult prevOperation)
		{
			try
			{
				// The cancel is keyed by the Un in the previous reply's ResponseCode and repeats
				// that operation's amount and currency.
				ResponseCode posResult =
					ProcessingResponseCode.ProcessingResponse(_posUdpClient.SendAndReceiveMessage(
						Builders.UnGenerator.ToBytes(prevOperation.ResponseCode.UN),
						MessageBuilder.BuildMessage(Builders.Enums.OperationsTypesEnum.Cancel,
													prevOperation.Summ, prevOperation.Currency)));

				// Only the approval is checked; the reply's other fields are ignored.
				if (posResult.Approved)
				{
					return true;
				}

				return false;
			}
			catch (Exception)
			{

				// Any exception is reported only as false, such as a null ResponseCode on
				// prevOperation or a failed exchange.
				return false;
			}
		}

		/// <summary>
		/// Инициализация ошибки.
		/// </summary>
		/// <param name="transactionResult">результат транзакции</param>
		/// <param name="message">сообщение</param>
		private static void ErrorInitial(ref TransactionResult transactionResult, string message)
		{
			transactionResult.Result = ResultType.Error;
			// Only Result and Error are overwritten, so any ResponseCode already set is kept.
			transactionResult.Error = new Error() { ErrorDescription = message };
		}

		#endregion

		#region Fields

		/// <summary>
		/// Payment and Return share this generator, and its current Un changes on every
		/// GenerateNew.
		/// </summary>
		private readonly Builders.UnGenerator _unGenerator;

		/// <summary>
		/// This client is reused for every exchange and keeps the socket and Un of the call in
		/// progress in its own fields.
		/// </summary>
		private readonly PosUdpClient _posUdpClient;

		private readonly JournalOperationsManager _journalOperatoinManager;

		#endregion

		public int EcrNumber { get; set; }
	}
}
