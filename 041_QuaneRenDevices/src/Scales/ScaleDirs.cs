using System;
using System.Runtime.Serialization;

namespace QuaneRen.Devices.Scales
{
    /// <summary>
    /// Таблицы весов
    /// </summary>
    public class ScaleDirs
    {
        /// <summary>
        /// Таблица товаров
        /// </summary>
        public class Article
        {
            /// <summary>
            /// Имя
            /// </summary>
            public const string TableName = "SCALEART";
            /// <summary>
            /// Признак удаления (0 - присутствует в таблице, 1 - удален из таблицы)
            /// </summary>
            public const string DelFlag = "DELFLAG";
            /// <summary>
            /// Номер в БД
            /// </summary>
            public const string ArtNum = "ARTNUM";
            /// <summary>
            /// Код, присвоенный кассой
            /// </summary>
            public const string ArtCode = "ARTCODE";
            /// <summary>
            /// Наименование
            /// </summary>
            public const string ArtName = "ARTNAME";
            /// <summary>
            /// Сокращенное наименование
            /// </summary>
            public const string ArtSName = "ARTSNAME";
            /// <summary>
            /// Цена
            /// </summary>
            public const string ArtPrice = "ARTPRICE";
            /// <summary>
            /// Внешний идентификатор доп. текста
            /// </summary>
            public const string ETxtId = "ETXTID";
            /// <summary>
            /// Содержимое доп. текста
            /// </summary>
            public const string ETxtText = "ETXTTEXT";
            /// <summary>
            /// Внешний идентификатор группы товаров
            /// </summary>
            public const string DeptId = "DEPTID";
            /// <summary>
            /// Тип товара
            /// </summary>
            public const string ArtType = "ARTTYPE";
            /// <summary>
            /// Срок годности
            /// </summary>
            public const string ShelfLife = "SHELFLIFE";
            /// <summary>
            /// Внешний идетификатор типа тары [необязательный]
            /// </summary>
            public const string TareId = "TAREID";
            /// <summary>
            /// Вес упаковки тары [необязательный]
            /// </summary>
            public const string TareWeight = "TAREWEIGHT";
        };

        /// <summary>
        /// Таблица товарооборота
        /// </summary>
        public class ArticleSales
        {
            /// <summary>
            /// Имя
            /// </summary>
            public const string TableName = "SCALEARTREP";
            /// <summary>
            /// Номер товара
            /// </summary>
            public const string ArtNum = "ARTNUM";
            /// <summary>
            /// Суммарный вес товара, проданного по данному счету
            /// </summary>
            public const string Weight = "WEIGHT";
            /// <summary>
            /// Выручка с суммарного веса, проданного по данному счету
            /// </summary>
            public const string Revenue = "REVENUE";
        };

        /// <summary>
        /// Таблица товарооборота операторов
        /// </summary>
        public class OperatorSales
        {
            /// <summary>
            /// Имя
            /// </summary>
            public const string TableName = "SCALECASHIERREP";
            /// <summary>
            /// Код оператора, совпадает со значением, заданным в таблице CASHIER
            /// </summary>
            public const string CashierId = "CASHIERID";
            /// <summary>
            /// Суммарный вес товаров данного оператора
            /// </summary>
            public const string Weight = "WEIGHT";
            /// <summary>
            /// Выручка с суммарного веса, проданного данным оператором
            /// </summary>
            public const string Revenue = "REVENUE";
        };

        /// <summary>
        /// Таблица дополнительных текстов товаров
        /// </summary>
        public class ExtendedText
        {
            /// <summary>
            /// Имя
            /// </summary>
            public const string TableName = "SCALEETXT";
            /// <summary>
            /// Признак удаления (0 - присутствует в таблице, 1 - удален из таблицы)
            /// </summary>
            public const string DelFlag = "DELFLAG";
            /// <summary>
            /// Идентификатор доп. текста
            /// </summary>
            public const string ETxtId = "ETXTID";
            /// <summary>
            /// Содержимое доп. текста
            /// </summary>
            public const string ETxtText = "ETXTTEXT";
        }

        /// <summary>
        /// Таблица упаковки товара
        /// </summary>
        public class Tare
        {
            /// <summary>
            /// Имя
            /// </summary>
            public const string TableName = "SCALETARE";
            /// <summary>
            /// Признак удаления (0 - присутствует в таблице, 1 - удален из таблицы)
            /// </summary>
            public const string DelFlag = "DELFLAG";
            /// <summary>
            /// Номер в БД
            /// </summary>
            public const string TareId = "TAREID";
            /// <summary>
            /// Вес упаковки
            /// </summary>
            public const string TareWeight = "TAREWEIGHT";
        }

		/// <summary>
		/// Таблица операторов
		/// </summary>
		public class Operator
		{
			/// <summary>
			/// Имя
			/// </summary>
			public const string TableName = "SCALECASHIER";
			/// <summary>
			/// Признак удаления (0 - присутствует в таблице, 1 - удален из таблицы)
			/// </summary>
			public const string DelFlag = "DELFLAG";
			/// <summary>
			/// Код оператора, присвоенный кассой
			/// </summary>
			public const string CashierId = "CASHIERID";
			/// <summary>
			/// Имя оператора
			/// </summary>
			public const string CashierName = "CASHIERNAME";
		}

        /// <summary>
		/// Таблица задания функциональных клавиш
		/// </summary>
		public class FixedKey
		{
			/// <summary>
			/// Имя
			/// </summary>
            public const string TableName = "SCALEFASTKEYS";
			/// <summary>
			/// Признак удаления (0 - присутствует в таблице, 1 - удален из таблицы)
			/// </summary>
			public const string DelFlag = "DELFLAG";
			/// <summary>
			/// Идентификатор продукта в БД
			/// </summary>
			public const string ArtNum = "ARTNUM";
			/// <summary>
			/// Номер задаваемой клавиши ( от 0 до (MAXKEYNUMBER – 1) )
			/// </summary>
			public const string KeyNumber = "KEYNUMBER";
		}
    }

    /// <summary>
    /// Класс необходим для передачи информации о массе продукта
    /// </summary>
    public class WeightInputedEventArgs : EventArgs
    {
        /// <summary>
        /// Weight keeps the Quantity with its unit as passed by the scale driver.
        /// </summary>
        private QuaneRen.Globals.Units.Quantity weight;

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="weight">Вес</param>
        public WeightInputedEventArgs(QuaneRen.Globals.Units.Quantity weight)
        {
            this.weight = weight;
        }

        /// <summary>
        /// Вес
        /// </summary>
        public QuaneRen.Globals.Units.Quantity Weight
        {
            get
            {
                return this.weight;
            }
        }
    }

    /// <summary>
    /// Класс необходим для передачи информации о сообщениях
    /// с весов отличных от показаний веса
    /// </summary>
    public class ScaleMessageArgs : EventArgs
    {
        /// <summary>
        /// Starts empty; the constructor replaces it with the given text, which may be null.
        /// </summary>
        private string msg = "";

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="msg">Сообщение</param>
        public ScaleMessageArgs(string msg)
        {
            this.msg = msg;
        }

        /// <summary>
        /// Возвращает сообщение
        /// </summary>
        public string Message
        {
            get
            {
                return this.msg;
            }
        }
    }

    /// <summary>
    /// Исключительная ситуация связанная с весами
    /// </summary>
    [Serializable]

    public class ScaleException : DeviceException
    {
        /// <summary>
        /// Конструктор исключения по-умолчанию
        /// </summary>
        public ScaleException()
            : base()
        {
        }

        /// <summary>
        /// Конструктор исключения с заданным понятным человеку сообщением, 
        /// поясняющим причину возникновения исключительной ситуации
        /// </summary>
        /// <param name="message">Строка, содержащая понятное человеку сообщение</param>
        public ScaleException(string message)
        : base(message)
        {
        }

        /// <summary>
        /// Конструктор исключения с заданным понятным человеку сообщением, 
        /// поясняющим причину возникновения исключительной ситуации,
        /// а также с указанием на ошибку, вызвавшую возникновение исключения
        /// </summary>
        /// <param name="message">Строка, содержащая понятное человеку сообщение</param>
        /// <param name="innerException">Внутреннее исключение, вызвавшее исключительную ситуацию</param>
        public ScaleException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Конструктор для сериализации\десериализации исключения с указанным контекстом
        /// </summary>
        /// <param name="si">Информация, необходимая для создания исключения</param>
        /// <param name="ctx">Контекст потока, из которого будет сериализовано\десериализовано выбрасываемое исключение</param>
        public ScaleException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
        }

    }

}
