namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities
{
    /// <summary>
    /// Представляет сущность дополнительного свойства товарной единицы.
    /// </summary>
    public class PackProperty
    {
        #region Variables
        private int packID;
        private int propertyID;
        private string propertyValue;
        private string description;
        /// <summary>
        /// Defaults to true, so a property stays under user control unless the row says otherwise.
        /// </summary>
        private bool userControl = true;
        #endregion Variables

        #region Constructors
        /// <summary>
        /// Инициализирует новый экземпляр объекта <see cref="PackProperty"/> со
        /// значениями по умолчанию.
        /// </summary>
        /// <param name="packID">
        /// Идентификатор товарной единицы.
        /// </param>
        public PackProperty(int packID)
        {
            // Only the pack id is fixed; value and description stay null until set.
            this.packID = packID;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// Возвращает идентификатор товарной единицы.
        /// </summary>
        public int PackID
        {
            get { return packID; }
        }

        /// <summary>
        /// Возвращает или задает идентификатор дополнительного свойства.
        /// </summary>
        public int PropertyID
        {
            get { return propertyID; }
            set { propertyID = value; }
        }

        /// <summary>
        /// Возвращает или задает значение свойства.
        /// </summary>
        public string PropertyValue
        {
            get { return propertyValue; }
            set { propertyValue = value; }
        }

        /// <summary>
        /// Возвращает или задает описание значения свойства.
        /// </summary>
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// Возвращает или задает признак контрольного свойства.
        /// </summary>
        public bool UserControl
        {
            get { return this.userControl; }
            // The mapper sets this to true only when the column holds exactly 1; any other
            // non-null number gives false.
            set { this.userControl = value; }
        }
        #endregion Properties
    }
}
