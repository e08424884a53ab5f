/*
 * Loads limited-size article search results for one price level. It can optionally keep only
 * default rows and can match a substring of the article name. These methods write their values
 * straight into the filter text instead of using a parameter collection. They call a
 * DataHolder.LoadData overload that takes colRecord as a row limit.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class FindArtGateway : Gateway
    {
        public FindArtGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.FindArt.TableName)
        {
        }


        /// <summary>
        /// Загружает до colRecord товаров с ценами по прайс-листу.
        /// ПРИМЕЧАНИЕ: при использовании такой выборки каждый товар
        /// может встречаться несколько раз, если для него заданы
        /// цены по разным прайс-листам.
        /// </summary>
        public void LoadTop(int prcLevelId, int colRecord)
        {
            // The price level is formatted inline, so for price level 5 and column L the filter is
            // "L=5".
            string where = String.Format("{0}={1}",
                Const.Tables.FindArt.PrcLevelId, prcLevelId);

            // colRecord is passed on as the upper bound on the number of rows loaded.
            dataHolder.LoadData(tableName, where, dataSet, false, true, colRecord);
        }



        public void LoadTopByIsDefault(int prcLevelId, int colRecord)
        {
            // For price level 5, level column L and default column D, the text becomes "L=5 and
            // D=1".
            string where = String.Format("{0}={1} and {2}=1",
                Const.Tables.FindArt.PrcLevelId, prcLevelId,
                Const.Tables.FindArt.IdDefault);

            dataHolder.LoadData(tableName, where, dataSet, false, true, colRecord);
        }


        /// <summary>
        /// Загружает до colRecord товаров с содержащих артикул и указанными ценами.
        /// </summary>
        public void LoadByArtName(string artName, int prcLevelId, int colRecord)
        {

            // Applying UPPER to both sides makes the LIKE match ignore case. The % on each side
            // lets the parsed name match anywhere in the article name. For parsed text x, name
            // column N and level 3, the filter reads "UPPER(N) LIKE UPPER('%x%') AND L=3".
            string where = String.Format("UPPER({1}) LIKE UPPER('%{2}%') AND {3}={4}",
                QueryParam.ParamsPref,
                Const.Tables.FindArt.ArtName, ParseStringParameter(artName),
                Const.Tables.FindArt.PrcLevelId, prcLevelId);

            dataHolder.LoadData(tableName, where, dataSet, false, true, colRecord);
        }


        public void LoadByArtNameByIsDefault(string artName, int prcLevelId, int colRecord)
        {

            // The indices are out of argument order on purpose: {4} is the default column and {5}
            // is prcLevelId. For parsed text x and level 3, this gives "UPPER(N) LIKE UPPER('%x%')
            // AND L=3 and D=1".
            string where = String.Format("UPPER({1}) LIKE UPPER('%{2}%') AND {3}={5} and {4}=1",
                QueryParam.ParamsPref,
                Const.Tables.FindArt.ArtName, ParseStringParameter(artName),
                Const.Tables.FindArt.PrcLevelId,
                Const.Tables.FindArt.IdDefault, prcLevelId);

            dataHolder.LoadData(tableName, where, dataSet, false, true, colRecord);
        }
    }
}
