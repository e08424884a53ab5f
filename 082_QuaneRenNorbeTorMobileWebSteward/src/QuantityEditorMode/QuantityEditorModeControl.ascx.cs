/*
 * Builds the screen for changing item quantities in an order. Each load builds a header with hall,
 * table, order number and order info, a footer QuantityEditControl, the item list from
 * Controller.GetPacks, and the cancel reason popup. Clicking an editable line opens the quantity
 * editor and gives it AcceptChangesAction as its callback, which either accepts the change at once
 * or sets the controller's need-for-reason flag. When that flag is set, the load opens the reason
 * popup, and a chosen reason comes back through ProceedChangingWithCancelReason. A
 * ServerOperationFailedException is shown as a warning and any other failure as an error, both
 * logged.
 */
#region using
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using QuaneRen.NorbeTor.MobileWebSteward.CommonControls;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.QuantityEditor;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
#endregion

namespace QuaneRen.NorbeTor.MobileWebSteward.QuantityEditorMode
{
  public class QuantityEditorModeControl :
    MobileStewardModeControl<QuantityEditorModeController, IQuantityEditorModeController>
  {
    private QuantityEditControl quantityEditControl;
    private List<OrderedArticlePackItem> packs;
    private OrderInfoControl orderInfoControl;
    /// <summary>
    /// Filled on each load. AcceptChangesAction checks its count to decide whether a reduced
    /// quantity needs a reason.
    /// </summary>
    private List<CancelReason> cancelReasons;

    protected PlaceHolder headerPlaceHolder;
    protected QuaneRen.POSWebPanels.MulticolumnTableControl quantityEditModeItemsPlaceHolder;
    protected ImageButton quantityEditModeApplyButton;
    protected ImageButton quantityEditModeCancelButton;
    protected PlaceHolder footerPlaceHolder;
    protected System.Web.UI.WebControls.Panel cancelReasonSelectPanel;
    protected PlaceHolder cancelReasonModelPanelPlaceHolder;
    protected System.Web.UI.WebControls.Button closeButton;
    protected AjaxControlToolkit.ModalPopupExtender modalPopupExtender;
    protected System.Web.UI.WebControls.Button invisibleButton;

    protected override void ProceedMobileStewardPageLoad(object sender, EventArgs e)
    {
      try
      {
        quantityEditModeItemsPlaceHolder.ColumnsCount = Properties.Settings.Default.ColumnsCountQuantityEdit;

        HallTableOrderControl hallTableOrderControl = (HallTableOrderControl)LoadControl(UrlHelper.HallTableOrderControl);
        hallTableOrderControl.SetItems(Controller.Hall, Controller.Table, Controller.OrderBase);

        headerPlaceHolder.Controls.Add(hallTableOrderControl);

        AddOrderInfoControl();

        // The editor is created on every load, before any line click can be handled, because
        // itemControl_OnClick relies on it.
        quantityEditControl = (QuantityEditControl)LoadControl(UrlHelper.QuantityEditControl);
        footerPlaceHolder.Controls.Add(quantityEditControl);

        // Clearing first leaves only the controls added below in the item table.
        quantityEditModeItemsPlaceHolder.Controls.Clear();

        packs = new List<OrderedArticlePackItem>(Controller.GetPacks());
        foreach (OrderedArticlePackItem packItem in packs)
        {
          // Unlike on the delete screen, every tariffied pack is inactive here, whatever its
          // tariffication status.
          if (packItem.Pack.IsTariffication)
          {
            InactiveOrderItemControl itemControl =
              (InactiveOrderItemControl)LoadControl(UrlHelper.InactiveOrderItemControl);
            itemControl.Initialize(packItem.Pack);
            itemControl.SetItemServedStateImage();
            quantityEditModeItemsPlaceHolder.Controls.Add(itemControl);
          }
          else
          {
            OrderItemControl itemControl = (OrderItemControl)LoadControl(UrlHelper.OrderItemControl);
            itemControl.Initialize(packItem.Pack);
            itemControl.SetItemServedStateImage();
            // Saved packs show the Edit image and unsaved packs the Check image, and both kinds
            // stay clickable.
            if (packItem.Pack.IsSaved)
              itemControl.State.RightImage = ImageType.Edit;
            else
              itemControl.State.RightImage = ImageType.Check;
            // The handler is attached before the control joins any container, so
            // OrderItemControl's Page_Load enables its button.
            itemControl.OnClick += new EventHandler<OrderItemControlEventArgs>(itemControl_OnClick);
            if (!packItem.HasModificators)
              quantityEditModeItemsPlaceHolder.Controls.Add(itemControl);
            else
            {
              // A line with modificators is put together with them in one Panel, so the table
              // receives the group as a single child. The modificators themselves get no click
              // handler.
              System.Web.UI.WebControls.Panel store = new System.Web.UI.WebControls.Panel();
              store.Controls.Add(itemControl);
              foreach (OrderedArticlePack modificatorItem in packItem.Modificators)
              {
                ModificatorControl modificatorControl = (ModificatorControl)LoadControl(UrlHelper.ModificatorControl);
                modificatorControl.Initialize(modificatorItem);
                modificatorControl.SetItemServedStateImage();
                store.Controls.Add(modificatorControl);
              }
              quantityEditModeItemsPlaceHolder.Controls.Add(store);
            }
          }
        }

        // Each reason becomes one popup entry, with this control passed back as its parent.
        cancelReasons = new List<CancelReason>(Controller.GetCancelReasons());
        foreach (CancelReason cancelReason in cancelReasons)
        {
          QuantityEditorCancelReasonControl control =
            (QuantityEditorCancelReasonControl)LoadControl(UrlHelper.QuantityEditorCancelReasonControl);
          control.SetCancelReason(cancelReason, this);
          cancelReasonModelPanelPlaceHolder.Controls.Add(control);
        }

        // The popup is opened here, during load, when the controller reports that a reason is
        // needed; AcceptChangesAction only sets that flag.
        if (Controller.NeedToSelectCancelReason)
          modalPopupExtender.Show();
      }
      catch (ServerOperationFailedException err)
      {
        Log.Write(err, this);
        ShowWarning(err.Message);
      }
      catch (Exception err)
      {
        Log.Write(err, this);
        ShowError(err);
      }
    }

    private void AddOrderInfoControl()
    {
      orderInfoControl = (OrderInfoControl)LoadControl(UrlHelper.OrderInfoControl);
      headerPlaceHolder.Controls.Add(orderInfoControl);
    }

    protected void quantityEditModeApplyButton_Click(object sender, EventArgs e)
    {
      try
      {
        Controller.ApplyQuantityEditing(
          Properties.Settings.Default.ReturnToHallViewModeAfterEditing);
      }
      catch (ServerOperationFailedException err)
      {
        Log.Write(err, this);
        ShowWarning(err.Message);
      }
      catch (Exception err)
      {
        Log.Write(err, this);
        ShowError(err);
      }
    }

    protected void quantityEditModeCancelButton_Click(object sender, EventArgs e)
    {
      try
      {
        Controller.Cancel();
      }
      catch (ServerOperationFailedException err)
      {
        Log.Write(err, this);
        ShowWarning(err.Message);
      }
      catch (Exception err)
      {
        Log.Write(err, this);
        ShowError(err);
      }
    }

    /// <summary>
    /// Gives the clicked item and the AcceptChangesAction callback to the editor, then opens the
    /// editor's own popup.
    /// </summary>
    private void itemControl_OnClick(object sender, OrderItemControlEventArgs e)
    {
      try
      {
        quantityEditControl.SetPack(e.OrderItem, AcceptChangesAction);
        quantityEditControl.ModalPopupExtender.Show();
      }
      catch (ServerOperationFailedException err)
      {
        Log.Write(err, this);
        ShowWarning(err.Message);
      }
      catch (Exception err)
      {
        Log.Write(err, this);
        ShowError(err);
      }
    }

    /// <summary>
    /// Records the pack and the new quantity first, then decides. When at least one cancel reason
    /// exists and the quantity is below pack.RestForCanceledItemCount, the controller is told a
    /// reason is needed; otherwise the change is accepted with a null reason. For example, with
    /// reasons loaded and RestForCanceledItemCount at 3, a new quantity of 2 needs a reason, while
    /// 3 is accepted at once. With no reasons loaded, even 0 is accepted at once.
    /// </summary>
    private void AcceptChangesAction(OrderedArticlePack pack, Quantity changedQuantity)
    {
      try
      {
        Controller.SetItemToSet(pack, changedQuantity);
        if (cancelReasons.Count > 0 && changedQuantity < pack.RestForCanceledItemCount)
          Controller.SetNeedCancelReason();
        else
          Controller.AcceptChangesAction(null);
      }
      catch (ServerOperationFailedException err)
      {
        Log.Write(err, this);
        ShowWarning(err.Message);
      }
      catch (Exception err)
      {
        Log.Write(err, this);
        ShowError(err);
      }
    }

    /// <summary>
    /// Receives the reason chosen in the popup and passes it to the controller's
    /// AcceptChangesAction. This is the same call that is made with null when no reason is needed.
    /// </summary>
    public void ProceedChangingWithCancelReason(CancelReason reason)
    {
      try
      {
        Controller.AcceptChangesAction(reason);
      }
      catch (ServerOperationFailedException err)
      {
        Log.Write(err, this);
        ShowWarning(err.Message);
      }
      catch (Exception err)
      {
        Log.Write(err, this);
        ShowError(err);
      }
    }
  }
}
