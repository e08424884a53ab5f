/*
 * Declares what a data source must offer for this plugin: reading sales areas, product groups and
 * articles, looking up a discount card, signing a user in, and building, reading, clearing, paying
 * for and putting aside a receipt. Receipt and sign-in operations report their outcome through an
 * out QueryResult.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support
{
    public interface IDataAccess
    {
        SalesArea GetSArea(int sareaID);

        SalesArea[] GetAllSAreas();

        Group[] GetAllGroups();

        Group[] GetChildGroups(Group parentGroup);

        Article[] GetGroupArticles(SalesArea sarea, Group group);

        DiscountCard GetDCard(string cardCode);

        void ClearSessionCookies();

        /// <summary>
        /// Returns nothing, so the caller learns whether sign-in worked only from result.
        /// </summary>
        void TakeUserAuthentication(int sareaID, int slotID, string userName,
                                    string password, out QueryResult result);

        PackProperty[] AddItemToReceipt(int packID, decimal quantity,
                                        out QueryResult result);

        /// <summary>
        /// Same as the overload above, but also passes a discount card code.
        /// </summary>
        PackProperty[] AddItemToReceipt(int packID, decimal quantity, string cardCode,
                                        out QueryResult result);

        /// <summary>
        /// Unlike AddItemToReceipt, the caller supplies the pack properties, and no array is
        /// returned.
        /// </summary>
        void AddOnlineItemToReceipt(int packID, decimal quantity,
                                    ICollection<PackProperty> packProperties,
                                    out QueryResult result);

        void AddOnlineItemToReceipt(int packID, decimal quantity, string cardCode,
                                    ICollection<PackProperty> packProperties,
                                    out QueryResult result);

        void RemoveItemFromReceipt(int packID, out QueryResult result);

        /// <summary>
        /// Takes a quantity, unlike the overload above, which takes only the pack ID.
        /// </summary>
        void RemoveItemFromReceipt(int packID, decimal quantity, out QueryResult result);

        ReceiptTotal ReadReceipt(out QueryResult result);

        void ClearReceipt(out QueryResult result);

        ReceiptTotal ExecutePayment(int paymentType, out QueryResult result);

        /// <summary>
        /// Same as the overload above, but also passes a discount card code.
        /// </summary>
        ReceiptTotal ExecutePayment(int paymentType, string cardCode,
                                    out QueryResult result);

        ReceiptTotal PutAsideReceipt(out QueryResult result);
    }
}
