using System;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// Article fields use 3–8 and pack fields use 9–18. Numbers match the doc comments.
    /// </summary>
    public enum ArtRequestKey
    {
        /// <summary>
        /// Идентификатор источника запроса Integer 1
        /// </summary>
        SendUserID = 1,
        /// <summary>
        /// Имя источника запроса String 2
        /// </summary>
        SendUserName = 2,
        /// <summary>
        /// Идентификатор Integer 3
        /// </summary>
        ArtID = 3,
        /// <summary>
        /// Наименование String 4
        /// </summary>
        ArtName = 4,
        /// <summary>
        /// Сокращенное наименование String 5
        /// </summary>
        ArtSName = 5,
        /// <summary>
        /// Идентификатор группы Integer 6
        /// </summary>
        GrpID = 6,
        /// <summary>
        /// Ссылка на группу налогов Integer 7
        /// </summary>
        TaxGrpID = 7,
        /// <summary>
        /// Код Integer 8
        /// </summary>
        ArtCode = 8,

        /// <summary>
        /// Идентификатор Integer 9
        /// </summary>
        PackID = 9,
        /// <summary>
        /// Идентификатор штиха-кода Integer 10
        /// </summary>
        BarcID = 10,
        /// <summary>
        /// Ссылка на единицу учета остатка Integer 11
        /// </summary>
        UnitID = 11,
        /// <summary>
        /// Наименование Integer 12
        /// </summary>
        PackName = 12,
        /// <summary>
        /// Маска используется для округления количества Integer 13
        /// </summary>
        QuantMask = 13,
        /// <summary>
        /// Тип скидки для упаковки Integer 14
        /// </summary>
        PackDType = 14,
        /// <summary>
        /// Cтандартная упаковка Boolean 15
        /// </summary>
        IsDefault = 15,
        /// <summary>
        /// Флаг удаленной Boolean 16
        /// </summary>
        ArtDelflag = 16,
        /// <summary>
        /// Флаг удаленной Boolean 17
        /// </summary>
        PackDelflag = 17,
        /// <summary>
        /// Цена упаковки (с учетом налогов) для зала Double 18
        /// </summary>
        PackPriceVAT = 18, // Цена упаковки (с учетом налогов) для зала
        /// <summary>
        /// Keys 19–21 carry no type note, unlike the keys above.
        /// </summary>
        SAreaID = 19,
        PrcLevelID = 20,
        QuantityInPack = 21
    }

}
