namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities
{
    /// <summary>
    /// Представляет сущность номенклатурной группы.
    /// </summary>
    public class Group
    {
        #region Variables
        private int groupID;
        private string name = string.Empty;
        /// <summary>
        /// Null marks a root group.
        /// </summary>
        private int? parentGroupID;
        #endregion Variables

        #region Constructors
        /// <summary>
        /// Инициализирует новый объект <see cref="Group"/> со значениями по
        /// умолчанию.
        /// </summary>
        /// <param name="groupID">
        /// Идентификатор группы.
        /// </param>
        /// <param name="parentGroupID">
        /// Идентификатор родительской группы.
        /// </param>
        public Group(int groupID, int? parentGroupID)
        {
            this.groupID = groupID;
            this.parentGroupID = parentGroupID;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Возвращает идентификатор группы.
        /// </summary>
        public int GroupID
        {
            get { return this.groupID; }
        }

        /// <summary>
        /// Возвращает или задает наименование группы.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Возвращает или задает идентификатор родительской группы.
        /// </summary>
        public int? ParentGroupID
        {
            get { return this.parentGroupID; }
            set { this.parentGroupID = value; }
        }

        /// <summary>
        /// Возвращает признак корневой группы.
        /// </summary>
        public bool IsRootGroup
        {
            // True only when no parent id is set; an id of 0 still counts as a parent.
            get { return !this.parentGroupID.HasValue; }
        }
        #endregion Properties
    }
}
