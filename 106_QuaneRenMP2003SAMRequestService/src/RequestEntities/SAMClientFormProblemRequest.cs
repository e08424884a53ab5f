using System;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.SAMRequestService.ClientFormEntities;

namespace QuaneRen.MP2003.SAMRequestService.RequestEntities
{
    /// <summary>
    /// Проблемный запрос от внешней системы, представленный в виде анкеты.
    /// </summary>
    [Serializable]
    public class SAMClientFormProblemRequest : SAMClientFormResult,
                                               IClonableTo<SAMClientFormProblemRequest>,
                                               IEquatableByContent<SAMClientFormProblemRequest>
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
        private SAMClientFormProblemRequest()
        { }

        /// <summary>
        /// Создание объекта по параметрам.
        /// </summary>
        /// <param name="sAreaId">ID контекста беспроводной области. [KEY FIELD]</param>
        /// <param name="systemId">ID системы (устройства). [KEY FIELD]</param>
        /// <param name="clientFormResultId">ID результата выполнения анкеты сервисом. [KEY FIELD]</param>
        /// <param name="clientFormId">ID анкеты.</param>
        /// <param name="clientId">ID клиента.</param>
        /// <param name="itemsCount">Количество ответов в результате выполнения анкеты</param>
        /// <param name="fillTime">Время заполнения анкеты.</param>
        /// <param name="delflag">Флаг удаления.</param>
        /// <param name="updateNumber">Счетчик обновлений.</param>
        /// <param name="items">Ответы на вопросы анкеты.</param>
        /// <param name="problemType">Тип проблемы.</param>
        /// <param name="message">Описание проблемы в виде текста.</param>
        /// <param name="parseTime">Время парсинга проблемного запроса.</param>
        public SAMClientFormProblemRequest(int sAreaId, int systemId, int clientFormResultId, int clientFormId, int? clientId, int itemsCount, DateTime fillTime, int delflag, int updateNumber, IEnumerable<SAMClientFormResultItem> items, ProblemRequestType problemType, string message, DateTime parseTime)
            : base(sAreaId, systemId, clientFormResultId, clientFormId, clientId, itemsCount, fillTime, delflag, updateNumber, items)
        {
            this.problemType = problemType;
            // A null message is stored as an empty string, so a freshly built object never holds
            // null here and content comparison treats a missing message and an empty one alike.
            this.message = (message != null) ? message : string.Empty;
            this.parseTime = parseTime;
        }

        /// <summary>
        /// Создание объекта по проблемному запросу от внешней системы, представленному в виде анкеты..
        /// </summary>
        /// <param name="request">Проблемный запрос от внешней системы, представленный в виде анкеты.</param>
        /// <param name="problemType">Тип проблемы.</param>
        /// <param name="message">Описание проблемы в виде текста.</param>
        /// <param name="parseTime">Время парсинга проблемного запроса.</param>
        public SAMClientFormProblemRequest(SAMClientFormResult request, ProblemRequestType problemType, string message, DateTime parseTime)
            : base(request.SAreaId, request.SystemId, request.ClientFormResultId, request.ClientFormId, request.ClientId, request.ItemsCount, request.FillTime, request.Delflag, request.UpdateNumber, request.Items)
        {
            // The base part is copied field by field from the given request, so its key fields,
            // items and counters match the source; the request must not be null, or reading its
            // properties throws before this body runs.
            this.problemType = problemType;
            // Null becomes an empty string here as in the other constructor; the Message setter
            // has no such guard and can still store null afterwards.
            this.message = (message != null) ? message : string.Empty;
            this.parseTime = parseTime;
        }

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
            // The parameterless constructor leaves every field at its default, and CloneTo then
            // overwrites them all, so the copy does not depend on constructor logic.
            SAMClientFormProblemRequest result = new SAMClientFormProblemRequest();
            CloneTo(result);
            return result;
        }

        /// <summary>
        /// Создание независимой копии объекта в указанный экземпляр.
        /// </summary>
        /// <param name="target">Экземпляр, в который следует поместить копию объекта.</param>
        public void CloneTo(SAMClientFormProblemRequest target)
        {
            if (target == null)
                throw new ArgumentNullException("target");

            // Base fields are copied first; the three problem fields are plain values or an
            // immutable string, so assigning them gives an independent copy.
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
        public bool EqualsByContent(SAMClientFormProblemRequest target)
        {
            // A null target is never equal, so this returns false instead of throwing.
            if (target == null)
                return false;

            // The base comparison runs first and the && chain stops at the first mismatch. The
            // message is compared by value with string ==, and parseTime with DateTime ==, which
            // compares ticks only and ignores Kind, so a local and a UTC time with the same ticks
            // count as equal.
            return base.EqualsByContent(target) &&
                   target.problemType == problemType &&
                   target.message == message &&
                   target.parseTime == parseTime;
        }

        #endregion
    }
}
