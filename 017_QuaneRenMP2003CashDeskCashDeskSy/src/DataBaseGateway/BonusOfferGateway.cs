/*
 * Gateway over the BonusOffer table with one keyed lookup: it builds a condition and one parameter
 * for BonusOfferId and passes both to the base LoadData.
 */
using QuaneRen.MP2003.DataProviders;
using System.Data;
using Tables = QuaneRen.MP2003.CashDesk.Globals.Const.Tables;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway {

    public class BonusOfferGateway : Gateway {
        public BonusOfferGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.BonusOffer.TableName) { }
        public void LoadByBonusOfferId(int bonusOfferId) {
            // For column C and prefix P the text becomes C=PC, so the placeholder name equals the
            // column name given as the third QueryParam argument.
            string cond = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.BonusOffer.BonusOfferId);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.BonusOffer.BonusOfferId, Tables.BonusOffer.BonusOfferId, bonusOfferId));
            LoadData(cond, queryParams);
        }
    }
}
