using System;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.Entities.RequestEntities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.SAMRequestService.RequestEntities
{
    /// <summary>
    /// Проблемный запрос от внешней системы.
    /// </summary>
    [Serializable]
    public class SAMProblemRequest : SAMRequest,
                                     IClonableTo<SAMProblemRequest>,
                                     IEquatableByContent<SAMProblemRequest>
    {
        /// <summary>
        /// Тип проблемы.
        /// </summary>
        private ProblemRequestType problemType;
        /// <summary>
        /// Описание проблемы в виде текста.
        /// </summary>
        private string message;
        /// <summary>
        /// Время парсинга проблемного запроса.
        /// </summary>
        private DateTime parseTime;

        /// <summary>
        /// Конструктор для сериализации.
        /// </summary>
        private SAMProblemRequest()
        { }

        /// <summary>
        /// Создание объекта по параметрам.
        /// </summary>
        /// <param name="sAreaId">ID контекста беспроводной области. [KEY FIELD]</param>
        /// <param name="systemId">ID системы (устройства). [KEY FIELD]</param>
        /// <param name="requestId">ID запроса. [KEY FIELD]</param>
        /// <param name="type">Тип запроса.</param>
        /// <param name="time">Дата и время, когда был сгенерирован запрос.</param>
        /// <param name="itemsCount">Количество записей.</param>
        /// <param name="items">Объекты элементов запроса, которые являются первичными объектами.</param>
        /// <param name="delflag">Флаг удаления.</param>
        /// <param name="updateNumber">Счетчик обновлений.</param>
        /// <param name="problemType">Тип проблемы.</param>
        /// <param name="message">Описание проблемы в виде текста.</param>
        /// <param name="parseTime">Время парсинга проблемного запроса.</param>
        public SAMProblemRequest(int sAreaId, int systemId, int requestId, RequestType type, DateTime time, int itemsCount,
            IEnumerable<SAMRequestItem> items, int delflag, int updateNumber, ProblemRequestType problemType, string message, DateTime parseTime)
            :base(sAreaId, systemId, requestId, type, time, itemsCount, items, delflag, updateNumber)
        {
            this.problemType = problemType;
            // A null message is stored as an empty string, so a freshly built object never holds
            // null here; the Message setter does not repeat this and can store null later.
            this.message = (message != null) ? message : string.Empty;
            this.parseTime = parseTime;
        }

        /// <summary>
        /// Создание объекта по проблемному запросу.
        /// </summary>
        /// <param name="request">Проблемный запрос.</param>
        /// <param name="problemType">Тип проблемы.</param>
        /// <param name="message">Описание проблемы в виде текста.</param>
        /// <param name="parseTime">Время парсинга проблемного запроса.</param>
        public SAMProblemRequest(SAMRequest request, ProblemRequestType problemType, string message, DateTime parseTime)
            :this(request.SAreaId, request.SystemId, request.RequestId, request.Type, request.Time, request.ItemsCount, request.Items, request.Delflag, request.UpdateNumber, problemType, message, parseTime)
        {}

        #region FIELDS

        /// <summary>
        /// Тип проблемы.
        /// </summary>
        public ProblemRequestType ProblemType
        {
            get { return problemType; }
            set { problemType = value; }
        }

        /// <summary>
        /// Описание проблемы в виде текста.
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        /// <summary>
        /// Время парсинга проблемного запроса.
        /// </summary>
        public DateTime ParseTime
        {
            get { return parseTime; }
            set { parseTime = value; }
        }

        #endregion

        #region IClonableTo Members

        /// <summary>
        /// Создание независимой копии объекта,
        /// реализация метода <see cref="ICloneable"/>.
        /// </summary>
        /// <returns>Независимая копия объекта.</returns>
        public override object Clone()
        {
            // The private constructor gives a blank instance, and CloneTo fills every field, base
            // fields included.
            SAMProblemRequest result = new SAMProblemRequest();
            CloneTo(result);
            return result;
        }

        /// <summary>
        /// Создание независимой копии объекта в указанный экземпляр.
        /// </summary>
        /// <param name="target">Экземпляр, в который следует поместить копию объекта.</param>
        public void CloneTo(SAMProblemRequest target)
        {
            if (target == null)
                throw new ArgumentNullException("target");

            // Base fields are copied before the problem fields; the added fields are values or an
            // immutable string, so plain assignment keeps the copy independent.
            base.CloneTo(target);
            target.problemType = problemType;
            target.message = message;
            target.parseTime = parseTime;
        }

        #endregion

        #region IEquatableByContent Members

        /// <summary>
        /// Произведение сравнения объекта с указанным по содержанию.
        /// </summary>
        /// <param name="target">Объект для сравнения.</param>
        /// <returns>Результат сравнения (true/false).</returns>
        public bool EqualsByContent(SAMProblemRequest target)
        {
            // A null target is never equal, so the comparison returns false instead of throwing.
            if(target == null)
                return false;

            // The comparison stops at the first mismatch; parseTime is compared by ticks only, so
            // two times that differ only in Kind are equal.
            return base.EqualsByContent(target) &&
                   target.problemType == problemType &&
                   target.message == message &&
                   target.parseTime == parseTime;
        }

        #endregion
    }

}
