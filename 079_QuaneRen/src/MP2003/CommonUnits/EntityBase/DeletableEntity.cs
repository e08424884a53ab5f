namespace QuaneRen.MP2003.CommonUnits.EntityBase
{
    /// <summary>
    /// базовый класса для сущьностей использование которых предполагается логического удаления из списка
    /// </summary>
    /// <typeparam name="T">тип определяющий конкретную реализацию</typeparam>
    public abstract class DeletableEntity<T> : EntityBaseObject<T>, IDeletable
        where T : DeletableEntity<T>
    {
        #region Поля
        /// <summary>
        /// признак удаления
        /// </summary>
        protected bool isDeleted;
        #endregion

        #region Свойства
        /// <summary>
        /// указивает наудалена ли сущьность
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return this.isDeleted;
            }
            set
            {
                // The field is set before notifying, so handlers read the new value; setting the
                // same value still marks the entity Changed.
                this.isDeleted = value;
                OnPropertyChanged("IsDeleted");
            }
        }
        #endregion

        #region Методы
        /// <summary>
        /// помечает сущьность как удалённую
        /// </summary>
        public void Delete()
        {
            // Goes through the property so deletion is notified and changes the state, unlike
            // writing the field directly.
            IsDeleted = true;
        }

        /// <summary>
        /// снимает пометку удаления
        /// </summary>
        public void Restore()
        {
            IsDeleted = false;
        }

        /// <summary>
        /// клонирует сущьность в целевой объект
        /// </summary>
        /// <param name="target">целевой объект</param>
        public override void CloneTo(T target)
        {
            base.CloneTo(target);
            // Copied after the base call, so this value is not announced to the target's
            // listeners.
            target.isDeleted = this.isDeleted;
        }
        #endregion
    }
}
