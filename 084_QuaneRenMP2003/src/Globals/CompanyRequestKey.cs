using System;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    /// SendUserID and SendUserName are 9 and 10 here, not 1 and 2 as in other request key enums.
    /// CompanyID and CompanyGrpID were appended last, so a key's number can't be inferred from its
    /// name.
    /// </summary>
    public enum CompanyRequestKey
    {
        /// <summary>
        /// Имя String 1
        /// </summary>
        CompanyName = 1,
        /// <summary>
        /// Короткое имя String 2
        /// </summary>
        CompanySName = 2,
        /// <summary>
        /// Владелец бизнесcа Integer 3
        /// </summary>
        CertificateNum = 3,
        /// <summary>
        /// Почтовый адрес String 4
        /// </summary>
        MailAddress = 4,
        /// <summary>
        /// Юридический адрес String 5
        /// </summary>
        JuridicalAddress = 5,
        /// <summary>
        /// Телефоны String 6
        /// </summary>
        Phones = 6,
        /// <summary>
        /// Регистрационный номер DateTime 7
        /// </summary>
        RegistryNum = 7,
        /// <summary>
        /// Учетный номер налогоплательщика String 8
        /// </summary>
        TaxIdentNum = 8,
        /// <summary>
        /// Отправитель Integer 9
        /// </summary>
        SendUserID = 9,
        /// <summary>
        /// Отправитель Integer 10
        /// </summary>
        SendUserName = 10,
        /// <summary>
        /// Плательщик НДС Boolean 11
        /// </summary>
        PayVAT = 11,
        /// <summary>
        /// Идентификатор компании Integer 12
        /// </summary>
        CompanyID = 12,
        /// <summary>
        /// Группа компании Integer
        /// </summary>
        CompanyGrpID = 13
    }
}
