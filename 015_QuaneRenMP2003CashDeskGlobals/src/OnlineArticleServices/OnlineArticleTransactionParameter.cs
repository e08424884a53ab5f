using System;

namespace QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices
{
    /// <summary>
    /// Параметр операции с услугой.
    /// </summary>
    [Serializable]
    public class OnlineArticleTransactionParameter
    {
        /// <summary>
        /// Идентификатор параметра.
        /// </summary>
        private int id;
        /// <summary>
        /// Заполнение параметра.
        /// </summary>
        private bool needFill;
        /// <summary>
        /// Вывод анкеты.
        /// </summary>
        private bool formOut;
        /// <summary>
        /// Вывод на табло.
        /// </summary>
        private bool indicatorOut;
        /// <summary>
        /// Описание параметра.
        /// </summary>
        private string description;
        /// <summary>
        /// Значение для вывода.
        /// </summary>
        private string value;

        /// <summary>
        /// Инициализация класса.
        /// </summary>
        /// <param name="id">Идентификатор параметра.</param>
        /// <param name="description">Описание параметра.</param>
        /// <param name="indicatorOut">Вывод на табло.</param>
        /// <param name="needFill">Заполнение параметра.</param>
        /// <param name="formOut">Вывод анкеты.</param>
        public OnlineArticleTransactionParameter(
            int id,
            string description,
            bool indicatorOut,
            bool needFill, bool formOut)
        {
            // The value field is not set here; it stays null until a caller assigns Value.
            this.id = id;
            this.description = description;
            this.needFill = needFill;
            this.indicatorOut = indicatorOut;
            this.formOut = formOut;
        }

        /// <summary>
        /// Инициализация класса.
        /// </summary>
        /// <param name="id">Идентификатор параметра.</param>
        /// <param name="description">Описание параметра.</param>
        /// <param name="indicatorOut">Вывод на табло.</param>
        /// <param name="needFill">Заполнение параметра.</param>
        public OnlineArticleTransactionParameter(
            int id,
            string description,
            bool indicatorOut,
            bool needFill)
            : this(id, description, indicatorOut, needFill, false)
        {
        }

        /// <summary>
        /// Инициализация класса.
        /// </summary>
        /// <param name="id">Идентификатор параметра.</param>
        /// <param name="description">Описание параметра.</param>
        public OnlineArticleTransactionParameter(
            int id,
            string description)
            : this(id, description, false, true, false)
        {
        }

        /// <summary>
        /// Инициализация класса.
        /// </summary>
        /// <param name="id">Идентификатор параметра.</param>
        /// <param name="description">Описание параметра.</param>
        /// <param name="indicatorOut">Вывод на табло.</param>
        public OnlineArticleTransactionParameter(
            int id,
            string description,
            bool indicatorOut)
            : this(id, description, indicatorOut, true, false)
        {
        }

        /// <summary>
        /// Идентификатор параметра.
        /// </summary>
        public int Id
        {
            get
            {
                return id;
            }
        }

        /// <summary>
        /// Заполнение параметра.
        /// </summary>
        public bool NeedFill
        {
            get
            {
                return needFill;
            }
        }

        /// <summary>
        /// Вывод анкеты.
        /// </summary>
        public bool FormOut
        {
            get
            {
                return formOut;
            }
        }

        /// <summary>
        /// Вывод на табло.
        /// </summary>
        public bool IndicatorOut
        {
            get
            {
                return indicatorOut;
            }
        }

        /// <summary>
        /// Описание параметра.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
        }

        /// <summary>
        /// Значение для вывода.
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }
            // Value is the only mutable member, so the same parameter instance carries what the
            // user entered.
            set
            {
                this.value = value;
            }
        }
    }
}
