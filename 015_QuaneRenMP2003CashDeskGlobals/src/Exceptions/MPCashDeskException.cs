using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.Globals.Exceptions
{
    /// <summary>
    /// Ошибка работы кассового модуля.
    /// </summary>
    [Serializable]
    public class MPCashDeskException : MPException
    {
        /// <summary>
        /// Инициализация класса (для сериализации).
        /// </summary>
        /// <param name="si">Данные сериализации.</param>
        /// <param name="ctx">Контекст сериализации.</param>
        public MPCashDeskException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPCashDeskException()
            : base()
        {
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPCashDeskException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPCashDeskException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Ошибка профиля кассового модуля.
    /// </summary>
    [Serializable]
    public class MPProfileException : MPCashDeskException
    {
        /// <summary>
        /// Тип ошибки.
        /// </summary>
        private ProfileExceptionType exceptionType;

        /// <summary>
        /// Тип ошибки.
        /// </summary>
        public enum ProfileExceptionType
        {
            /// <summary>
            /// Загрузка локального профиля.
            /// </summary>
            LoadLocalProfile,
            /// <summary>
            /// Загрузка пришедших данных.
            /// </summary>
            LoadOnlineProfile,
            /// <summary>
            /// Получение данных профиля.
            /// </summary>
            DataOnlineProfile,
            /// <summary>
            /// Сохранение профиля.
            /// </summary>
            SaveLocalProfile
        }

        /// <summary>
        /// Инициализация класса (для сериализации).
        /// </summary>
        /// <param name="si">Данные сериализации.</param>
        /// <param name="ctx">Контекст сериализации.</param>
        public MPProfileException(SerializationInfo si, StreamingContext ctx)
			: base(si, ctx) {
			exceptionType = (ProfileExceptionType)si.GetInt32("exceptionType");
		}

        public override void GetObjectData(SerializationInfo si, StreamingContext ctx)
        {
            base.GetObjectData(si, ctx);
            si.AddValue("exceptionType", (int)exceptionType);
        }

        /// <summary>
        /// Инициализация класса.
        /// </summary>
        /// <param name="exceptionType">Тип ошибки.</param>
        public MPProfileException(ProfileExceptionType exceptionType)
        {
            // This constructor leaves the message to the base default; only the error type tells
            // the failure apart.
            this.exceptionType = exceptionType;
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPProfileException(string message, ProfileExceptionType exceptionType)
            : base(message)
        {
            this.exceptionType = exceptionType;
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPProfileException(string message, Exception innerException, ProfileExceptionType exceptionType)
            : base(message, innerException)
        {
            this.exceptionType = exceptionType;
        }

        /// <summary>
        /// Тип ошибки.
        /// </summary>
        public ProfileExceptionType ExceptionType
        {
            // Callers branch on this value to tell which profile step failed: local load, online
            // load, online data or local save.
            get
            {
                return exceptionType;
            }
        }
    }

    /// <summary>
    /// Прерывание работы кассового модуля.
    /// </summary>
    [Serializable]
    public class MPCashDeskAbortException : MPCashDeskException
    {
        /// <summary>
        /// Инициализация класса (для сериализации).
        /// </summary>
        /// <param name="si">Данные сериализации.</param>
        /// <param name="ctx">Контекст сериализации.</param>
        public MPCashDeskAbortException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPCashDeskAbortException()
            : base()
        {
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPCashDeskAbortException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPCashDeskAbortException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Ошибка получения доменного имени кассового модуля.
    /// </summary>
    [Serializable]
    public class MPDomainException : MPCashDeskException
    {
        /// <summary>
        /// Признак того, что товар (упаковка) не найден.
        /// </summary>
        public bool ArtNotFound { get; set; }

        /// <summary>
        /// Инициализация класса (для сериализации).
        /// </summary>
        /// <param name="si">Данные сериализации.</param>
        /// <param name="ctx">Контекст сериализации.</param>
        public MPDomainException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPDomainException()
            : base()
        {
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPDomainException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPDomainException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Ошибка связи с устройством кассового модуля.
    /// </summary>
    [Serializable]
    public class MPDeviceNotConnectException : MPCashDeskException
    {
        /// <summary>
        /// Инициализация класса (для сериализации).
        /// </summary>
        /// <param name="si">Данные сериализации.</param>
        /// <param name="ctx">Контекст сериализации.</param>
        public MPDeviceNotConnectException(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPDeviceNotConnectException()
            : base()
        {
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPDeviceNotConnectException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Инициализация класса.
        /// </summary>
        public MPDeviceNotConnectException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

}
