namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile
{
    /// <summary>
    /// Информация о профиле кассы, полученная с сервера (онлайн).
    /// </summary>
    public struct OnlineProfileInfo
    {
        /// <summary>
        /// The struct is read-only: both values are set once in the constructor and have no
        /// setters. A null profileId means the server returned a profile without an id.
        /// </summary>
        private int? profileId;
        private string profileName;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="profileName">Название профиля кассы.</param>
        /// <param name="profileId">Ид профиля кассы.</param>
        public OnlineProfileInfo(string profileName, int? profileId)
        {
            this.profileName = profileName;
            this.profileId = profileId;
        }

        /// <summary>
        /// Ид профиля кассы.
        /// </summary>
        public int? ProfileId
        {
            get { return profileId; }
        }

        /// <summary>
        /// Название профиля кассы.
        /// </summary>
        public string ProfileName
        {
            get { return profileName; }
        } 
    }
}
