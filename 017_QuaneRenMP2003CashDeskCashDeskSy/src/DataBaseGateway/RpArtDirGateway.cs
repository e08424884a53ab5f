/*
 * Loads article directory rows by article key and reports the largest article number. It overrides
 * LoadData so that every LoadData call on this gateway, including LoadByArtKey, goes straight to
 * DataHolder.LoadData with this table and DataSet.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class RpArtDirGateway : Gateway
    {
        public RpArtDirGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.RpArtDir.TableName)
        {
        }


        /// <summary>
        /// GetMaxId is called again on every read, so the value reflects the data at the time it is
        /// read rather than a cached number.
        /// </summary>
        public int MaxArtNum
        {
            get
            {
                return GetMaxId(Const.Tables.RpArtDir.ArtNum);
            }
        }

        /// <summary>
        ///  Загружает информацию о товаре по ключу товара
        /// </summary>
        /// <param name="artKey">ключ (уникальный код) товара</param>
        public void LoadByArtKey(string artKey)
        {
            // The key is a string, but it is still passed as a parameter; with prefix P and key
            // column K, the text is "K=PK".
            string strQuery = String.Format("{1}={0}{1}", 
                QueryParam.ParamsPref, 
                Const.Tables.RpArtDir.ArtKey);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, 
                Const.Tables.RpArtDir.ArtKey, 
                Const.Tables.RpArtDir.ArtKey, 
                artKey));

            LoadData(strQuery, parameters);

        }

        /// <summary>
        /// Because this override is virtual, the call in LoadByArtKey is dispatched here instead of
        /// to the base version.
        /// </summary>
        protected override void LoadData(string where, QueryParamCollection parameters)
        {
            dataHolder.LoadData(tableName, where, parameters, dataSet, false, true);
        }
    }
}
