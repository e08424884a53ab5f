using System;

namespace QuaneRen.MP2003.MobileDataServer.Proxy {

    /// <summary>
    /// Базовый класс для типов, представляющих бизнес-логические операции на
    /// стороне клиента.
    /// </summary>
    public abstract class BusinessLogicClientOperation {

        /// <summary>
        /// Событие, возникающие в процессе выполнения операций.
        /// </summary>
        public class InfoEventArgs : EventArgs {
            /// <summary>
            /// The text is fixed at construction; the readonly field keeps it unchanged for every
            /// handler.
            /// </summary>
            public InfoEventArgs(string info) {
                this.info = info;
            }

            /// <summary>
            /// Cвойство, в котором содержится информация о возникшем событии,
            /// она определяется результатом выполнения операции.
            /// </summary>
            public string Info {
                get {
                    return info;
                }
            }

            /// <summary>
            /// Cвойство, в котором содержится информация о возникшем событии,
            /// она определяется результатом выполнения операции.
            /// </summary>
            protected readonly string info;
        }

        /// <summary>
        ///     Обработка бизнес-логической операции, осуществляется в зависимости от
        ///     реализации конкретной операции.
        ///     Функция вызывается <see cref="BusinessLogicClient"/> после получения пакета
        ///     с данными от сервера.
        /// </summary>
        /// <param name="packet">
        ///     Пакет данных, присланный сервером.
        /// </param>
        /// <returns>
        ///     Пакет данных для отправки серверу или null, если операция закончена.
        /// </returns>
        public abstract byte[] Process(byte[] packet);

        /// <summary>
        ///     Возвращает результат выполнения операции.
        /// </summary>
        /// <returns>
        ///     Результат выполнения операции, тип зависит от конкретной операции.
        /// </returns>
        public abstract object GetResult();

        /// <summary>
        ///     Параметры операции.
        /// </summary>
        public abstract object Params {
            get; set;
        }

        /// <summary>
        /// Sets the flag under Guard; subclasses that also lock Guard see the flag change between
        /// their own locked steps.
        /// </summary>
        public virtual void SyncDispose() {
            lock (Guard) {
                isSyncDisposed = true;
            }
        }

        /// <summary>
        /// Reads the flag without taking the lock.
        /// </summary>
        protected virtual bool IsSyncDisposed {
            get {
                return isSyncDisposed;
            }
        }

        /// <summary>
        /// Reads the flag without the lock and throws ObjectDisposedException carrying the type
        /// name; it never clears the flag.
        /// </summary>
        protected void CheckSyncDisposed() {
            if (isSyncDisposed) {
                throw new ObjectDisposedException(this.GetType().ToString(),
                    CultureStrings.SyncDisposed);
            }
        }

        /// <summary>
        /// Lock object shared with subclasses; using it for long work blocks SyncDispose until that
        /// work ends.
        /// </summary>
        protected object Guard {
            get {
                return guard;
            }
        }

        /// <summary>
        /// Raises nothing when no one subscribes; BusinessLogicClient subscribes to this in its
        /// constructor.
        /// </summary>
        protected virtual void OnInfo(InfoEventArgs args) {
            if (InfoEvent != null) {
                InfoEvent(this, args);
            }
        }

        /// <summary>
        /// Делегат для реакции на события.
        /// </summary>
        public delegate void InfoEventHandler(object sender, InfoEventArgs args);

        /// <summary>
        /// Событие, возникающее после выполнения операции.
        /// </summary>
        public InfoEventHandler InfoEvent;

        /// <summary>
        /// A private object rather than this, so outside code cannot take the same lock.
        /// </summary>
        private object guard = new object();
        private bool isSyncDisposed;
    }
}
