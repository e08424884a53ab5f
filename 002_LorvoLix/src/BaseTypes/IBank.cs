using System;

namespace LorvoLix.BaseTypes
{
    /// <summary>
    /// Интерфейс для банковского эквайринга.
    /// </summary>
    public interface IBank : IDisposable
    {
        /// <summary>
        /// Выполняет операцию "Оплата".
        /// </summary>
        /// <param name="summ">Сумма оплаты в копейках.</param>
        /// <param name="nationalCurrency">Национальная валюта (Для БанкАрт опционально).</param>
        TransactionResult Payment(int summ, string nationalCurrency);
        /// <summary>
        /// Выполняет операцию "Отмена платежа".
        /// </summary>
        /// <param name="summ">Сумма оплаты в копейках.</param>
        /// <param name="checkNumber">Номер чека, по которому был произведён платеж.</param>
        /// <param name="nationalCurrency">Национальная валюта (Для БанкАрт опционально).</param>
        TransactionResult PaymentCancel(int summ, string checkNumber, string nationalCurrency);
        /// <summary>
        /// Выполняет операцию "Возврат платежа"
        /// </summary>
        /// <param name="summ">Сумма возврата в копейках.</param>
        /// <param name="nationalCurrency">Национальная валюта (Для БанкАрт опционально).</param>
        TransactionResult Return(int summ, string nationalCurrency);
        /// <summary>
        /// Завершает транзакцию.
        /// </summary>
        /// <param name="transactionResult">Ответ от метода оплаты для получения последних значений от эквайринга.</param>
        TransactionResult CommitTransaction(TransactionResult transactionResult);
        /// <summary>
        /// Отменяет транзакцию.
        /// </summary>
        /// <param name="transactionResult">Ответ от метода оплаты для получения последних значений от эквайринга.</param>
        TransactionResult RollbackTransaction(TransactionResult transactionResult);
        /// <summary>
        /// Закрывает смены.
        /// </summary>
        SessionResult SessionClose();
        /// <summary>
        /// Устарело. Использовать SessionClose
        /// Закрытие операционного дня на терминале эквайринга. Полный/сокращенный.
        /// </summary>
        /// <param name="reportType">Тип закрытия.</param>
        SessionResult SessionReport(SessionReportTypeEnum reportType);
        /// <summary>
        /// Проверка связи с эквайрингом.
        /// </summary>
        bool TestConnection();

        /// <summary>
        /// Номер эквайринга
        /// </summary>
        int EcrNumber { get; set; }
    }
}
