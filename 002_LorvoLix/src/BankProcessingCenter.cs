/*
 * Drives card operations against a payment terminal through TrposClient. Each public method builds
 * a request with MessageBuilder, sends it, and classifies the reply through ProcessingResponseCode
 * into a TransactionResult or SessionResult. The shared state is the ECR number and a receipt
 * counter. Sale, refund, settlement, report and auto-cancel advance the counter when the host
 * approves, or on a decline unless the reply sets NotIncrement. When a reply asks for auto-cancel,
 * the pending record is cancelled first and the same request is resent under the advanced number.
 * Exceptions become error results, except in Return, which rethrows.
 */
using System;

using LorvoLix.Builders;
using LorvoLix.Builders.Enums;
using LorvoLix.BaseTypes;
using LorvoLix.ProcessingResponse;
using LorvoLix.Configuration;

namespace LorvoLix
{
	public class BankProcessingCenter : IBank, IDisposable
	{
		private readonly TrposClient _trposClient;
		/// <summary>
		/// Next receipt number to send. CurrentEcrRecNumber minus one is the last record the
		/// counter moved past, which is reported back as RCode and targeted by rollback.
		/// </summary>
		private readonly CounterEcrRecNumber _counterEcrRecNum;

		/// <summary>
		/// Terminal number put into every request. It is read on each call, so a change applies to
		/// the next message.
		/// </summary>
		private int _ecrNumber;
		public int EcrNumber {
			get {
				return this._ecrNumber;
			}
			set {
				this._ecrNumber = value;
			}
		}

		public BankProcessingCenter(TrposConfigurationInfo configurationInfo)
		{
			// The client is built once here and reused for every request this instance makes.
			this._trposClient = new TrposClient(configurationInfo.IpAddress, configurationInfo.Port, configurationInfo.TimerInterval);
			this._counterEcrRecNum = new CounterEcrRecNumber();
		}

		public TransactionResult Payment(int summ, string nationalCurrency)
		{
			TransactionResult transactionResult = new TransactionResult
			{
				Type = BankOperationTypeEnum.Sale,
				Currency = nationalCurrency,
				Summ = summ
			};
			try
			{
				// The request amount is also handed to the response parser, which reports through
				// MatchTags whether the reply carried the same amount.
				ResponseCode responseCode = ProcessingResponseCode.ProcessingResponse(_trposClient.SendAndReceiveMessage(MessageBuilder.BuildMessage(OperationsTypesEnum.Sale, _ecrNumber, _counterEcrRecNum.CurrentEcrRecNumber, summ, nationalCurrency, null, null)), summ);
				if (!responseCode.MatchTags)
				{
					ErrorInitial(ref transactionResult, "Ошибка совпадения сумм в запросе и ответе!");
				}
				if (responseCode.ToAutoCancel)
				{
					// Worked case: the counter is at 7 and a sale sent as 7 asks for auto-cancel.
					// Cancelling 7 succeeds and moves the counter to 8, so the sale is resent as
					// 8. If the cancel fails, the method returns at once without a check number or
					// ResponseCode.
					if (AutomaticCancel(_ecrNumber, _counterEcrRecNum.CurrentEcrRecNumber))
					{
						responseCode = ProcessingResponseCode.ProcessingResponse(_trposClient.SendAndReceiveMessage(MessageBuilder.BuildMessage(OperationsTypesEnum.Sale, _ecrNumber, _counterEcrRecNum.CurrentEcrRecNumber, summ, nationalCurrency, null, null)), summ);
					}
					else
					{
						ErrorInitial(ref transactionResult, "Ошибка! Автоотмена не выполнена!");
						return transactionResult;
					}
				}
				if (responseCode.NotDefined)
				{
					ErrorInitial(ref transactionResult, "Ошибка! Результат операции не определен. Операция не выполнена!");
				}
				else if (responseCode.Approved)
				{
					_counterEcrRecNum.Increment();
					transactionResult.Result = TransactionResultTypeEnum.Success;
				}
				else
				{
					// A decline still consumes the receipt number unless the reply says not to.
					if (!responseCode.NotIncrement)
					{
						_counterEcrRecNum.Increment();
					}
					ErrorInitial(ref transactionResult, "Ошибка! Отказано! Операция не выполнена!" + string.Format("Код {0} : {1}", responseCode.B9Code, responseCode.VisualHostResponse));
				}
				transactionResult.CheckNumber = responseCode.ACode;
				// After an approved sale sent as 8 the counter is 9, so RCode becomes "8". That is
				// the record number PaymentCancel and RollbackTransaction later target.
				responseCode.RCode = (_counterEcrRecNum.CurrentEcrRecNumber - 1).ToString("0");
				transactionResult.ResponseCode = responseCode;
				return transactionResult;
			}
			catch (Exception ex)
			{
				ErrorInitial(ref transactionResult, ex.Message);
				return transactionResult;
			}
		}

		/// <summary>
		/// rCode is the record number of the operation to cancel and must parse as an int.
		/// Otherwise int.Parse throws and the catch turns it into an error result.
		/// </summary>
		public TransactionResult PaymentCancel(int summ, string rCode, string nationalCurrency)
		{
			TransactionResult transactionResult = new TransactionResult
			{
				Type = BankOperationTypeEnum.Reversal,
				CheckNumber = rCode,
				Currency = nationalCurrency,
				Summ = summ
			};
			try
			{
				// Cancellation never advances the counter, so its RCode still points at the last
				// counted record.
				ResponseCode responseCode = ProcessingResponseCode.ProcessingResponse(_trposClient.SendAndReceiveMessage(MessageBuilder.BuildMessage(OperationsTypesEnum.Cancel, _ecrNumber, int.Parse(rCode), summ, nationalCurrency.ToLower(), null, null)), summ);
				if (!responseCode.MatchTags)
				{
					ErrorInitial(ref transactionResult, "Ошибка совпадения сумм в запросе и ответе!");
				}
				if (responseCode.Approved)
				{
					transactionResult.Result = TransactionResultTypeEnum.Success;
				}
				else if (responseCode.NotDefined)
				{
					ErrorInitial(ref transactionResult, "Ошибка! Результат операции не определен. Операция не выполнена!" + string.Format("Код {0} : {1}", responseCode.B9Code, responseCode.VisualHostResponse));
				}
				else if (!responseCode.ToNextOperation)
				{
					ErrorInitial(ref transactionResult, "Ошибка! Результат операции не определен. Операция не выполнена!" + string.Format("Код {0} : {1}", responseCode.B9Code, responseCode.VisualHostResponse));
				}
				else
				{
					// Reached only when the reply is neither approved nor undefined but
					// ToNextOperation is set. The terminal journal entry for the cancelled record
					// then decides, and on approval its ResponseCode replaces the first one.
					ResponseCode responseCode2 = ReadJournal(_ecrNumber, int.Parse(rCode));
					if (!responseCode2.Approved)
					{
						ErrorInitial(ref transactionResult, "Ошибка! Обратитесь к администартору! Операция не выполнена!");
					}
					else
					{
						transactionResult.Result = TransactionResultTypeEnum.Success;
						responseCode = responseCode2;
					}
				}
				responseCode.RCode = (_counterEcrRecNum.CurrentEcrRecNumber - 1).ToString("0");
				transactionResult.ResponseCode = responseCode;
				return transactionResult;
			}
			catch (Exception ex)
			{
				ErrorInitial(ref transactionResult, ex.Message);
				return transactionResult;
			}
		}

		public TransactionResult Return(int summ, string nationalCurrency)
		{
			TransactionResult transactionResult = new TransactionResult
			{
				Type = BankOperationTypeEnum.Return,
				Currency = nationalCurrency,
				Summ = summ
			};
			try
			{
				// Refund replies are parsed without an amount to compare against the request.
				ResponseCode responseCode = ProcessingResponseCode.ProcessingResponse(_trposClient.SendAndReceiveMessage(MessageBuilder.BuildMessage(OperationsTypesEnum.Refund, _ecrNumber, _counterEcrRecNum.CurrentEcrRecNumber, summ, nationalCurrency, null, null)), null);
				if (responseCode.ToAutoCancel)
				{
					if (AutomaticCancel(_ecrNumber, _counterEcrRecNum.CurrentEcrRecNumber))
					{
						responseCode = ProcessingResponseCode.ProcessingResponse(_trposClient.SendAndReceiveMessage(MessageBuilder.BuildMessage(OperationsTypesEnum.Refund, _ecrNumber, _counterEcrRecNum.CurrentEcrRecNumber, summ, nationalCurrency, null, null)), null);
					}
					else
					{
						ErrorInitial(ref transactionResult, "Ошибка! Автоотмена не выполнена!");
						return transactionResult;
					}
				}
				if (responseCode.NotDefined)
				{
					ErrorInitial(ref transactionResult, "Ошибка! Результат операции не определен. Операция не выполнена!");
				}
				else if (responseCode.Approved)
				{
					_counterEcrRecNum.Increment();
					transactionResult.Result = TransactionResultTypeEnum.Success;
				}
				else
				{
					if (!responseCode.NotIncrement)
					{
						_counterEcrRecNum.Increment();
					}
					ErrorInitial(ref transactionResult, "Ошибка! Отказано! Операция не выполнена!" + string.Format("Код {0} : {1}", responseCode.B9Code, responseCode.VisualHostResponse));
				}
				transactionResult.CheckNumber = responseCode.ACode;
				responseCode.RCode = (_counterEcrRecNum.CurrentEcrRecNumber - 1).ToString("0");
				transactionResult.ResponseCode = responseCode;
				return transactionResult;
			}
			catch (Exception ex)
			{
				ErrorInitial(ref transactionResult, ex.Message);
				// Unlike the other operations, the exception is rethrown after the error is
				// recorded, so callers of Return must handle it.
				throw;
			}
		}

		/// <summary>
		/// Commit sends nothing to the terminal and hands the result back as it is.
		/// </summary>
		public TransactionResult CommitTransaction(TransactionResult transactionResult) => transactionResult;

		public TransactionResult RollbackTransaction(TransactionResult transactionResult)
		{
			TransactionResult transactionResult2 = new TransactionResult();
			// Auto-cancels the record just before the counter, the one reported as RCode by the
			// last counted operation. An approved cancel advances the counter again.
			if (!AutomaticCancel(_ecrNumber, _counterEcrRecNum.CurrentEcrRecNumber - 1))
			{
				ErrorInitial(ref transactionResult2, "Ошибка! Автоотмена не выполнена!");
			}
			else
			{
				transactionResult2.Result = TransactionResultTypeEnum.Success;
			}
			return transactionResult2;
		}

		public SessionResult SessionClose()
		{
			SessionResult sessionResult = new SessionResult();
			try
			{
				// Settlement follows the same auto-cancel and counter rules as a sale, but its
				// outcome goes into a SessionResult.
				ResponseCode responseCode = ProcessingResponseCode.ProcessingResponse(_trposClient.SendAndReceiveMessage(MessageBuilder.BuildMessage(OperationsTypesEnum.Settlement, _ecrNumber, _counterEcrRecNum.CurrentEcrRecNumber)), null);
				if (responseCode.ToAutoCancel)
				{
					if (AutomaticCancel(_ecrNumber, _counterEcrRecNum.CurrentEcrRecNumber))
					{
						responseCode = ProcessingResponseCode.ProcessingResponse(_trposClient.SendAndReceiveMessage(MessageBuilder.BuildMessage(OperationsTypesEnum.Settlement, _ecrNumber, _counterEcrRecNum.CurrentEcrRecNumber)), null);
					}
					else
					{
						ErrorCloseSession(ref sessionResult, "Ошибка! Автоотмена не выполнена!");
						return sessionResult;
					}
				}
				if (responseCode.NotDefined)
				{
					ErrorCloseSession(ref sessionResult, "Ошибка! Результат операции не определен! Операция не выполнена!");
				}
				else if (responseCode.Approved)
				{
					sessionResult.Result = TransactionResultTypeEnum.Success;
					_counterEcrRecNum.Increment();
				}
				else
				{
					ErrorCloseSession(ref sessionResult, "Ошибка! Отказано!");
					if (!responseCode.NotIncrement)
					{
						_counterEcrRecNum.Increment();
					}
				}
				// The printed report text from the reply is copied whenever present, including on
				// a decline.
				if (!string.IsNullOrEmpty(responseCode.Check))
				{
					sessionResult.Check = responseCode.Check;
				}
				return sessionResult;
			}
			catch (Exception)
			{
				// Any exception yields a fixed message, and the exception text is dropped.
				ErrorCloseSession(ref sessionResult, "Ошибка! Отчет по карточкам не закрыт!");
				return sessionResult;
			}
		}

		public SessionResult SessionReport(SessionReportTypeEnum reportType)
		{
			SessionResult sessionResult = new SessionResult();
			try
			{
				// Report requests carry no record number, amount or currency, only the report
				// type. An approval or a counted decline still advances the counter.
				ResponseCode responseCode = ProcessingResponseCode.ProcessingResponse(_trposClient.SendAndReceiveMessage(MessageBuilder.BuildMessage(OperationsTypesEnum.Report, _ecrNumber, null, null, null, null, reportType)), null);
				if (responseCode.NotDefined)
				{
					ErrorCloseSession(ref sessionResult, "Ошибка! Результат операции не определен! Операция не выполнена!");
				}
				else if (responseCode.Approved)
				{
					sessionResult.Result = TransactionResultTypeEnum.Success;
					_counterEcrRecNum.Increment();
				}
				else
				{
					ErrorCloseSession(ref sessionResult, "Ошибка отчета!");
					if (!responseCode.NotIncrement)
					{
						_counterEcrRecNum.Increment();
					}
				}
				if (!string.IsNullOrEmpty(responseCode.Check))
				{
					sessionResult.Check = responseCode.Check;
				}
				return sessionResult;
			}
			catch (Exception)
			{
				ErrorCloseSession(ref sessionResult, "Ошибка отчета!");
				return sessionResult;
			}
		}

		public bool TestConnection()
		{
			try
			{
				// True only for an approved pinpad test. Any exception gives false.
				return ProcessingResponseCode.ProcessingResponse(_trposClient.SendAndReceiveMessage(MessageBuilder.BuildMessage(OperationsTypesEnum.PinpadTest, _ecrNumber)), null).Approved;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Sends an auto-cancel for the given record. The counter advances only on approval, and an
		/// exception counts as failure, so callers see just true or false.
		/// </summary>
		private bool AutomaticCancel(int ecrNumber, int ecrRecNumber)
		{
			try
			{
				if (ProcessingResponseCode.ProcessingResponse(_trposClient.SendAndReceiveMessage(MessageBuilder.BuildMessage(OperationsTypesEnum.AutoCancel, ecrNumber, ecrRecNumber)), null).Approved)
				{
					_counterEcrRecNum.Increment();
					return true;
				}
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Asks the terminal for the journal entry of one record. Exceptions pass to the caller,
		/// which in PaymentCancel is its own catch.
		/// </summary>
		private ResponseCode ReadJournal(int ecrNumber, int ecrRecNumber)
		{
			return ProcessingResponseCode.ProcessingResponse(_trposClient.SendAndReceiveMessage(MessageBuilder.BuildMessage(OperationsTypesEnum.ReadJournal, ecrNumber, ecrRecNumber)), null);
		}

		/// <summary>
		/// Marks the result as an error and attaches a new Error with the message, replacing any
		/// earlier one. Other fields stay as they were set.
		/// </summary>
		private static void ErrorInitial(ref TransactionResult transactionResult, string message)
		{
			transactionResult.Result = TransactionResultTypeEnum.Error;
			transactionResult.Error = new Error
			{
				ErrorDescription = message
			};
		}

		/// <summary>
		/// Session counterpart of ErrorInitial: sets the error result and a new Error carrying the
		/// message.
		/// </summary>
		private static void ErrorCloseSession(ref SessionResult sessionResult, string message)
		{
			sessionResult.Result = TransactionResultTypeEnum.Error;
			sessionResult.Error = new Error
			{
				ErrorDescription = message
			};
		}
	}
}
