/*
 * Queries the Offer table four ways: by OfferId, by OfferCode, and all offers flagged for
 * automatic or for manual assignment. Each method builds a condition string and a matching
 * parameter collection and hands both to the base LoadData.
 */
using QuaneRen.MP2003.DataProviders;
using System.Data;
using Tables = QuaneRen.MP2003.CashDesk.Globals.Const.Tables;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway {

    public class OfferGateway : Gateway {
        public OfferGateway(DataHolder dataHolder, DataSet dataSet) : base(dataHolder, dataSet, Tables.Offer.TableName) { }
        public void LoadByOfferId(int offerId) {
            string cond = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.Offer.OfferId);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Offer.OfferId, Tables.Offer.OfferId, offerId));
            LoadData(cond, queryParams);
        }
        public void LoadAutoassignOffer() {
            // The flag value 1 is written into the condition itself, so the parameter collection
            // stays empty. The manual query below works the same way on OfferManual.
            string cond = string.Format("{0} = 1", Tables.Offer.OfferAutoassign);
            QueryParamCollection queryParams = new QueryParamCollection();
            LoadData(cond, queryParams);
        }
        public void LoadManualOffer() {
            string cond = string.Format("{0} = 1", Tables.Offer.OfferManual);
            QueryParamCollection queryParams = new QueryParamCollection();
            LoadData(cond, queryParams);
        }
        public void LoadByOfferCode(string offerCode) {
            // Same keyed pattern as LoadByOfferId, but the bound value is a string code.
            string cond = string.Format("{1}={0}{1}", QueryParam.ParamsPref, Tables.Offer.OfferCode);
            QueryParamCollection queryParams = new QueryParamCollection();
            queryParams.Add(new QueryParam(this.tableName, Tables.Offer.OfferCode, Tables.Offer.OfferCode, offerCode));
            LoadData(cond, queryParams);
        }
    }
}
