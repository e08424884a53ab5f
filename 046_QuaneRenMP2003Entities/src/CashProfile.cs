namespace QuaneRen.MP2003.Entities
{
    using System;

    /// <summary>
    /// Настройки кассового профиля
    /// </summary>
    [Serializable]
    public class CashProfile
    {
        /// <summary>
        /// Идентификатор профиля
        /// </summary>
        private int cashProfileID;

        /// <summary>
        /// Имя профиля
        /// </summary>
        private string cashProfileName;

        /// <summary>
        /// Null means no syslog profile is assigned; the constructor never sets it.
        /// </summary>
        private int? syslogProfileID;


        public CashProfile(int cashProfileID, string cashProfileName)
        {
            this.cashProfileID = cashProfileID;
            this.cashProfileName = cashProfileName;
        }

        /// <summary>
        /// Возвращает идентификатор кассового профиля
        /// </summary>
        public int CashProfileID
        {
            get { return cashProfileID; }
        }

        /// <summary>
        /// Возвращает и устанавливает Имя кассового профиля
        /// </summary>
        public string CashProfileName
        {
            get { return cashProfileName; }
            set { cashProfileName = value; }
        }

        public int? SyslogProfileID
        {
            get { return syslogProfileID; }
            set { syslogProfileID = value; }
        }
    }
}
