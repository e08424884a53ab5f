using System;
using System.Data;

using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataMapping
{
    /// <summary>
    /// Представляет класс для маппинга данных из объекта <see cref="DataSet"/>
    /// в объект <see cref="DiscountCard"/>.
    /// </summary>
    static class DiscountCardMapper
    {
        /// <summary>
        /// Преобразовывает данные из объекта <see cref="DataSet"/> в объект
        /// <see cref="DiscountCard"/>.
        /// </summary>
        /// <param name="dataset">
        /// Объект типа <see cref="DataSet"/>, представляющий исходный объект.
        /// </param>
        /// <returns>
        /// Объект <see cref="DiscountCard"/>, если существует идентификационная
        /// карта, соответствующая запросу, в противном случае возвращает
        /// <see langword="null"/>.
        /// </returns>
        public static DiscountCard GetEntity(DataSet dataset)
        {
            if (dataset == null)
            {
                return null;
            }

            if (!dataset.Tables.Contains(IdentificationCardQueryConst.QueryName))
            {
                return null;
            }

            // A present but empty table means no matching card and gives null, like a missing
            // table.
            if (dataset.Tables[IdentificationCardQueryConst.QueryName].Rows.Count == 0)
            {
                return null;
            }

            // используем первую полученную запись.

            DataRow row = dataset.Tables[IdentificationCardQueryConst.QueryName].Rows[0];

            // Id and code are not checked for DBNull, so a null there becomes DBNull's string
            // form, not an exception.
            string cardID = row[IdentificationCardQueryConst.DCardID].ToString();
            string cardCode = row[IdentificationCardQueryConst.DCardCode].ToString();

            DiscountCard discountCard = new DiscountCard(cardID, cardCode);

            if (!Convert.IsDBNull(row[IdentificationCardQueryConst.DCardName]))
                discountCard.CardName = row[IdentificationCardQueryConst.DCardName].ToString();

            if (!Convert.IsDBNull(row[IdentificationCardQueryConst.ClientName]))
                discountCard.ClientName = row[IdentificationCardQueryConst.ClientName].ToString();

            if (!Convert.IsDBNull(row[IdentificationCardQueryConst.ClientGroupName]))
                discountCard.GroupName = row[IdentificationCardQueryConst.ClientGroupName].ToString();

            // The birthday is kept as the string form of the raw value, so its format depends on
            // the source type and culture.
            if (!Convert.IsDBNull(row[IdentificationCardQueryConst.ClientBirthday]))
                discountCard.Birthday = row[IdentificationCardQueryConst.ClientBirthday].ToString();

            // The sum is read unconditionally and falls back to a default Money when null or
            // unparsable.
            discountCard.Sum = UnitsHelper.GetMoneyValue(row[IdentificationCardQueryConst.ClientSum]);

            return discountCard;
        }
    }
}
