/*
 * Declares the order-item deletion mode: it exposes the order, table and hall, lists the items and
 * cancel reasons, marks a pack, deletes it with a reason, and applies or cancels the changes.
 */
using System.Collections.Generic;

namespace QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderItemsMode
{
    public interface IDeleteOrderItemsModeController
    {
        OrderBase OrderBase { get; }

        Table Table { get; }

        Hall Hall { get; }

        IEnumerable<OrderedArticlePackItem> GetOrderItems();

        IEnumerable<CancelReason> LoadCancelReasons();

        void ApplyChanges(bool returnToHallViewModeAfterEditing);

        void CancelChanges();

        void SetItemToDelete(OrderedArticlePack pack);

        void ProceedPackDeleting(CancelReason reason);
    }
}
