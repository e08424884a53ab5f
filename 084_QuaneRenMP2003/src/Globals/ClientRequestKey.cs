using System;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// Numbers 2–7 reappear with the same names in CreateClientWithCardRequestKey; keep the two in
    /// step.
    /// </summary>
    public enum ClientRequestKey
    {
        /// <summary>
        /// Идентификатор клиента Integer 1
        /// </summary>
        ClientID = 1,
        /// <summary>
        /// Идентификатор группы String 2
        /// </summary>
        GroupID = 2,
        /// <summary>
        /// Имя клиента Integer 3
        /// </summary>
        ClientName = 3,
        /// <summary>
        /// День рождения Datetime 4
        /// </summary>
        ClientBirthday = 4,
        /// <summary>
        /// Cостояние учетной записи Boolean 5
        /// </summary>
        Locked = 5,
        
        /// <summary>
        /// Email and Phone carry no type note, unlike the keys above.
        /// </summary>
        Email = 6,
        
        Phone = 7
    }
}
