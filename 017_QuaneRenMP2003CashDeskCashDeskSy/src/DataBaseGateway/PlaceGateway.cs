/*
 * Loads Place rows matching a hall id and a place id together into the shared DataSet.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using static QuaneRen.MP2003.CashDesk.Globals.Const;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class PlaceGateway : Gateway
    {
        public PlaceGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.Place.TableName) { }

        public void LoadByHallIdAndPlaceId(int hallId, int placeId)
        {
            // Both conditions must hold, so a place id paired with the wrong hall matches no row.
            // For hall 2 and place 7, the HallId marker receives 2 and the PlaceId marker receives
            // 7.
            string where = string.Format("{1}={0}{1} AND {2}={0}{2}", QueryParam.ParamsPref, Tables.Place.HallId, Tables.Place.PlaceId);
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, Tables.Place.HallId, Tables.Place.HallId, hallId));
            parameters.Add(new QueryParam(tableName, Tables.Place.PlaceId, Tables.Place.PlaceId, placeId));
            LoadData(where, parameters);
        }
    }
}
