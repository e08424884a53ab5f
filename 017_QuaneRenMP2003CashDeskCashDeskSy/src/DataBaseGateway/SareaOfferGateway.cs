/*
 * Loads the offer-to-sales-area rows that match both an offer id and an area id. It builds an AND
 * filter and a two-entry parameter collection in the same order, then calls the inherited LoadData
 * on the shared DataSet.
 */
using System;
using System.Data;

using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    public class SareaOfferGateway : Gateway
    {
        public SareaOfferGateway(DataHolder dataHolder, DataSet dataSet)
            : base(dataHolder, dataSet,
            Const.Tables.SareaOffer.TableName)
        {
        }


        public void LoadByOfferIdAndSareaId(Int32 offerId, Int32 sareaId)
        {
            // With prefix P, offer column O and area column S, the filter reads "O=PO AND S=PS".
            String where = String.Format("{1}={0}{1} AND {2}={0}{2}", 
                QueryParam.ParamsPref, 
                Const.Tables.SareaOffer.OfferId, 
                Const.Tables.SareaOffer.SareaId);

            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam(tableName, 
                Const.Tables.SareaOffer.OfferId, 
                Const.Tables.SareaOffer.OfferId, offerId));

            // The area parameter is added after the offer parameter, in the same order as the
            // placeholders.
            parameters.Add(new QueryParam(tableName, 
                Const.Tables.SareaOffer.SareaId, 
                Const.Tables.SareaOffer.SareaId, sareaId));

            LoadData(where, parameters);
        }


    }
}
