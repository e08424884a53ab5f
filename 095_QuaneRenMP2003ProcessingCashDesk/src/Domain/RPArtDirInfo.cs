namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain
{
    /// <summary>
    /// Информация об артикуле для печати по умолчанию.
    /// </summary>
    public class RPArtDirInfo
    {
        /// <summary>
        /// Both values are set only in the constructor, and the properties are read-only.
        /// </summary>
        private string artKey;
        private int artNum;
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="artKey">Ключ.</param>
        /// <param name="artNum">Номер артикула.</param>
        public RPArtDirInfo(string artKey, int artNum)
        {
            this.artKey = artKey;
            this.artNum = artNum;
        }

        /// <summary>
        /// Ключ.
        /// </summary>
        public string ArtKey
        {
            get { return artKey; }
        }

        /// <summary>
        /// Номер артикула.
        /// </summary>
        public int ArtNum
        {
            get { return artNum; }
        }
    }
}
