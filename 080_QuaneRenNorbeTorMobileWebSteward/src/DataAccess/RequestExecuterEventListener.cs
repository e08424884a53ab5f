using System;
using System.Data;
using QuaneRen.MP2003.Web.WebSupport.HttpClient;

namespace QuaneRen.NorbeTor.MobileWebSteward.DataAccess
{
    /// <summary>
    /// Класс обрабатывающий события исполнителя и выводящих определённые сообщения
    /// </summary>
    public class RequestExecuterEventListener
    {
        #region Public Methods

        /// <summary>
        /// Метод обрабатывает ошибку времени выполнения запроса к серверу
        /// </summary>
        public virtual void ProceedServerInteractException(Exception exception, HttpClientRequest request) { }

        /// <summary>
        /// Метод обрабатывает ошибку при разборе ответа сервера
        /// </summary>
        public virtual void ProceedDataSetParsingError(Exception exception, string responseString, HttpClientRequest request) { }

        /// <summary>
        /// Метод обрабатывает ошибку при попытке извлечения ответа в виде набора таблиц
        /// </summary>
        public virtual void ProceedResponseDataTablesError(Exception exception, DataSet responseDataSet, HttpClientRequest request) { }

        /// <summary>
        /// Метод обрабатывает код ответного сообщения
        /// </summary>
        public virtual void ProceedResponseCode(int responseCode, HttpClientRequest request) { }

        #endregion
    }
}
