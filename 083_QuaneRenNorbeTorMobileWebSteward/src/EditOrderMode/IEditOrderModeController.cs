/*
 * Declares what the order-editing screen can do. It can read the current order, table and hall and
 * get the order's items. It can open invoice selection, quantity editing or item deletion, or go
 * back to the table view. It can also change one item's state, and choose an item and then start,
 * pause or stop its tariffication.
 */
using System.Collections.Generic;
using System.Web.UI;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using WebGateCashDeskPluginConstants;
using System.Web.UI.WebControls;
using System.Collections;
using System.Web.UI.HtmlControls;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.Support;
using System.Web;
using QuaneRen.Globals.Localization;
using QuaneRen.MP2003.Web.WebSupport;
using QuaneRen.MP2003.Web.WebSupport.MasterPageServices;
using QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode;

namespace QuaneRen.NorbeTor.MobileWebSteward.EditOrderMode
{
    public interface IEditOrderModeController
    {
        OrderBase OrderBase { get;}

        Table Table { get; }

        Hall Hall { get; }

        IEnumerable<OrderedArticlePackItem> LoadOrderItems();

        void EditOrder();

        void EditQuantity();

        void DeleteOrderItems();

        void BackToTableViewMode();

        OrderedArticlePack ChangeItemState(OrderedArticlePack item);

        /// <summary>
        /// Must be called before the start, pause and stop members, which act on the item chosen
        /// here.
        /// </summary>
        void SetActiveTarificationItem(OrderedArticlePack item);

        void StartTariffication();

        void PauseTariffication();

        void StopTariffication();
    }
}
