using System;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// Values 1–7 match the doc comments. SAreaID and WarehouseID are separate keys.
    /// </summary>
    public enum RestRequestKey
    {
        /// <summary>
        /// Идентификатор отправителя Integer 1
        /// </summary>
        SendUserID = 1,
        /// <summary>
        /// Имя пользователя отправителя String 2
        /// </summary>
        SendUserName = 2,
        /// <summary>
        /// Идентификатор товара Integer 3
        /// </summary>
        ItemID = 3,
        /// <summary>
        /// Дата запрашиваемых данных DateTime 4
        /// </summary>
        RequestDate = 4,
        /// <summary>
        /// Тип информации по товару Integer 5
        /// </summary>
        RequestItemType = 5,
        /// <summary>
        /// Идентификатор торового зала Integer 6
        /// </summary>
        SAreaID = 6,
        /// <summary>
        /// Идентификатор склада Integer 7
        /// </summary>
        WarehouseID = 7
    }
}
