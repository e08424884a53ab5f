using System;

namespace QuaneRen.MP2003.CommonUnits.EntityBase
{
    /// <summary>
    /// базовый класс для реализации сущьности
    /// </summary>
    /// <typeparam name="T">тип реализации сущьности</typeparam>
    public abstract class EntityBaseObject<T> : System.ComponentModel.INotifyPropertyChanged, ICloneableTo<T>, IEquatableByContent<T>, IPrimaryKeySupport
        where T : EntityBaseObject<T>
    {
        #region Поля

        /// <summary>
        /// состояние сущьности
        /// </summary>
        private EntityState state;
        #endregion

        #region реализация INotifyPropertyChanged
        /// <summary>
        /// событие изменения свойства
        /// </summary>
        private System.ComponentModel.PropertyChangedEventHandler propertyChanged;

        #endregion реализация INotifyPropertyChanged

        #region Методы
        /// <summary>
        /// возвращает первичный ключ сущьности
        /// </summary>
        /// <returns>возвращает первичный ключ сущьности</returns>
        public abstract PrimaryKey PrimaryKey { get; }

        /// <summary>
        /// создаёт копию экземпляра
        /// </summary>
        /// <returns>новый экземпляр</returns>
        public abstract T Clone();

        /// <summary>
        /// сравнение по содержанию
        /// </summary>
        /// <param name="target">экземпляр с которым распологается сравнение</param>
        /// <returns>результат сравнения</returns>
        public abstract bool EqualsByContent(T target);


        #endregion

        #region Конструкторы / Деструктор
        /// <summary>
        /// дефолтный конструктор
        /// </summary>
        protected EntityBaseObject()
        {
            // A freshly built entity starts as Actual, so it counts as unchanged until a property
            // notifies.
            state = EntityState.Actual;
        }

        /// <summary>
        /// конструктор с возможностью задания состояния
        /// </summary>
        /// <param name="state">состояние</param>
        protected EntityBaseObject(EntityState state)
        {
            this.state = state;
        }

        #endregion
        /// <summary>
        /// возвращает состояние сущьности
        /// </summary>
        /// <returns>сосотояние сущьности</returns>
        public EntityState State
        {
            get { return this.state; }
        }

        /// <summary>
        ///  задает новое состояние сущьности
        /// </summary>
        /// <param name="newState">новое состояние</param>
        public void SetState(EntityState newState)
        {
            // New wins over Changed: an entity not yet stored stays New when its properties
            // change, so it is still inserted rather than updated.
            if ((newState == EntityState.Changed) && (state == EntityState.New))
                return;
            this.state = newState;
        }

        /// <summary>
        /// копирует состояние в целевой объект и оповещает об изменении всех свойств
        /// </summary>
        public virtual void CloneTo(T target)
        {
            // The state is copied before the notification below, and that notification calls
            // SetState(Changed), so a copied Actual entity ends up Changed; a copied New one stays
            // New.
            target.state = this.state;
            // An empty property name tells listeners that every property may have changed.
            target.OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// сравнение по типу и первичному ключу
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Exact runtime types must match, so a base instance never equals a derived one with
            // the same key.
            if (GetType() != obj.GetType())
                return false;

            T param = (T)obj;

            // Identity is the primary key only; content differences are left to EqualsByContent.
            if (!object.Equals(this.PrimaryKey, param.PrimaryKey))
                return false;

            return true;

        }

        /// <summary>
        /// хеш код первичного ключа
        /// </summary>
        public override int GetHashCode()
        {
            // Must agree with Equals, so it hashes the same key; throws when the key is null.
            return PrimaryKey.GetHashCode();
        }

        #region INotifyPropertyChanged Members
        /// <summary>
        /// возникает при измении свойства
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
            // Synchronized locks the instance, so concurrent subscribe and unsubscribe do not lose
            // handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.propertyChanged += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.propertyChanged -= value; }
        }

        /// <summary>
        /// визывает событие изменения свойства
        /// </summary>
        /// <param name="property">свойство</param>
        protected virtual void OnPropertyChanged(string property)
        {
            // Any notified property marks the entity Changed (subject to the New rule in
            // SetState), even with no subscribers.
            this.SetState(EntityState.Changed);
            if (propertyChanged != null)
            {
                propertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(property));
            }
        }
        #endregion

    }
}
