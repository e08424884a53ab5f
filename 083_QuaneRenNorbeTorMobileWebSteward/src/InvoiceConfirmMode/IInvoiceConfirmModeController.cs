/*
 * Declares the confirmation step of selection. It exposes the order, table and hall, lists the
 * chosen items and keeps a selected pack. It can apply a quantity change, remove a pack or open
 * modifier selection, then apply the selection, cancel it or return to selecting.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.TableViewMode;
using QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode;
using QuaneRen.NorbeTor.MobileWebSteward.QuantityEditor;
using QuaneRen.Globals.Units;

namespace QuaneRen.NorbeTor.MobileWebSteward.InvoiceConfirmMode
{
    public interface IInvoiceConfirmModeController
    {
        OrderBase OrderBase { get; }

        Table Table { get; }

        Hall Hall { get; }

        void SetSelectMode();

        List<OrderedArticlePackItem> LoadOrderItems();

        OrderedArticlePack SelectedPack { get; set; }

        void AcceptQuantityChangesAction(OrderedArticlePack pack, Quantity changedQuantity);

        void RemovePack(OrderedArticlePack pack);

        void AddModificators();

        void ApplySelect();

        void CancelSelect();
    }
}
