using System;
using System.Data;
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataMapping
{
    /// <summary>
    /// Представляет класс для маппинга данных из объекта <see cref="DataSet"/>
    /// в коллекцию объектов <see cref="SalesArea"/>.
    /// </summary>
    static class SAreaMapper
    {
        /// <summary>
        /// Преобразовывает данные объекта <see cref="DataSet"/> в коллекцию
        /// объектов <see cref="SalesArea"/>.
        /// </summary>
        /// <param name="dataset">
        /// Объект типа <see cref="DataSet"/>, представляющий исходный объект.
        /// </param>
        /// <returns>
        /// Массив объектов <see cref="SalesArea"/>.
        /// </returns>
        public static SalesArea[] GetEntities(DataSet dataset)
        {
            // Null means no data or no sales area table; an empty table gives an empty array
            // instead.
            if (dataset == null)
            {
                return null;
            }

            if (!dataset.Tables.Contains(SaleAreasQueryConst.QueryName))
            {
                return null;
            }

            List<SalesArea> salesAreaList = new List<SalesArea>();

            foreach (DataRow row in dataset.Tables[SaleAreasQueryConst.QueryName].Rows)
            {
                // The id has no DBNull check and throws on null; name and address stay as they are
                // when null.
                int sAreaID = Convert.ToInt32(row[SaleAreasQueryConst.SAreaID]);
                SalesArea salesArea = new SalesArea(sAreaID);

                if (!Convert.IsDBNull(row[SaleAreasQueryConst.SAreaName]))
                {
                    salesArea.Name = row[SaleAreasQueryConst.SAreaName].ToString();
                }
                if (!Convert.IsDBNull(row[SaleAreasQueryConst.SAreaAddress]))
                {
                    salesArea.Address = row[SaleAreasQueryConst.SAreaAddress].ToString();
                }

                salesAreaList.Add(salesArea);
            }

            return salesAreaList.ToArray();
        }
    }
}
