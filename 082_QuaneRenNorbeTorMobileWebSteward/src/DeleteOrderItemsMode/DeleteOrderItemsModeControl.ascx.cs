/*
 * Builds the screen for deleting items from an order. On every load it rebuilds the item list from
 * Controller.GetOrderItems, fills the cancel reason popup from Controller.LoadCancelReasons and
 * adds the order info header. Clicking a line records it with Controller.SetItemToDelete, then
 * either opens the reason popup or deletes at once with no reason. The Apply and Cancel buttons
 * hand off to the controller. Every handler logs its failure, shows a
 * ServerOperationFailedException as a warning with its message, and shows any other exception as
 * an error.
 */
#region using
using System;
using System.Collections.Generic;
using QuaneRen.NorbeTor.MobileWebSteward.CommonControls;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.HallViewMode;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
using QuaneRen.Globals;
#endregion

namespace QuaneRen.NorbeTor.MobileWebSteward.DeleteOrderItemsMode
{
  public class DeleteOrderItemsModeControl :
    MobileStewardModeControl<DeleteOrderItemsModeController, IDeleteOrderItemsModeController>
  {
    private OrderInfoControl orderInfoControl;
    /// <summary>
    /// Filled on each load and read by controlToAdd_OnClick to choose between the popup and an
    /// immediate delete.
    /// </summary>
    private List<CancelReason> cancelReasons;

    protected QuaneRen.POSWebPanels.LightBlueTopDockedPanel LightBlueTopDockedPanel1;
    protected System.Web.UI.WebControls.Label hallNameLable;
    protected System.Web.UI.WebControls.Label tableNameLabel;
    protected System.Web.UI.WebControls.Label orderNumberLabel;
    protected System.Web.UI.WebControls.PlaceHolder deleteOrderItemsModeHeaderPlaceHolder;
    protected QuaneRen.POSWebPanels.MulticolumnTableControl deleteOrderItemsPlaceHolder;
    protected System.Web.UI.WebControls.ImageButton deleteOrderItemsApplyButton;
    protected System.Web.UI.WebControls.ImageButton deleteOrderItemsCancelButton;
    protected System.Web.UI.WebControls.Panel cancelReasonSelectPanel;
    protected System.Web.UI.WebControls.PlaceHolder cancelReasonModelPanelPlaceHolder;
    protected System.Web.UI.WebControls.Button closeButton;
    protected AjaxControlToolkit.ModalPopupExtender modalPopupExtender;
    protected System.Web.UI.WebControls.Button invisibleButton;

    protected override void ProceedMobileStewardPageLoad(object sender, EventArgs e)
    {
      try
      {
        // The column count comes from application settings and is set before any item is added to
        // the table.
        deleteOrderItemsPlaceHolder.ColumnsCount = Properties.Settings.Default.ColumnsCountDeleteOrderItems;

        hallNameLable.Text = Controller.Hall.Name;
        tableNameLabel.Text = Controller.Table.Name;
        orderNumberLabel.Text = Controller.OrderBase.OrderNumber.ToString();

        IEnumerable<OrderedArticlePackItem> orderItems = Controller.GetOrderItems();
        // The controls are recreated on each load, postbacks included, because dynamically loaded
        // controls must exist again for their click events to be raised.
        foreach (OrderedArticlePackItem packItem in orderItems)
        {
          // A tariffied pack whose status is anything other than Closed is shown inactive. A
          // tariffied pack with status Closed is clickable but gets no Delete image, and a
          // non-tariffied pack is clickable and gets the Delete image.
          if (packItem.Pack.IsTariffication && packItem.Pack.TarifficationStatus != MP2003.Wrappers.SimpleReceiptItem.ReceiptItemTarifficationStatus.Closed)
          {
            InactiveOrderItemControl itemControl =
              (InactiveOrderItemControl)LoadControl(UrlHelper.InactiveOrderItemControl);
            itemControl.Initialize(packItem.Pack);
            itemControl.SetItemServedStateImage();
            deleteOrderItemsPlaceHolder.Controls.Add(itemControl);
          }
          else
          {
            OrderItemControl controlToAdd = (OrderItemControl)LoadControl(UrlHelper.OrderItemControl);
            controlToAdd.Initialize(packItem.Pack);
            controlToAdd.SetItemServedStateImage();
            if (!packItem.Pack.IsTariffication)
              controlToAdd.State.RightImage = ImageType.Delete;
            // The handler is attached before the control is added to any container, so
            // OrderItemControl's Page_Load, which enables its button from HasOnClickSubscribers,
            // finds it already in place.
            controlToAdd.OnClick +=
              new EventHandler<OrderItemControlEventArgs>(controlToAdd_OnClick);
            if (!packItem.HasModificators)
              deleteOrderItemsPlaceHolder.Controls.Add(controlToAdd);
            else
            {
              // A line with modificators is put together with them in one Panel, so the table
              // receives the group as a single child. The modificator controls get no click
              // handler.
              System.Web.UI.WebControls.Panel store = new System.Web.UI.WebControls.Panel();
              store.Controls.Add(controlToAdd);
              foreach (OrderedArticlePack modificatorItem in packItem.Modificators)
              {
                ModificatorControl modificatorControl =
                  (ModificatorControl)LoadControl(UrlHelper.ModificatorControl);
                modificatorControl.Initialize(modificatorItem);
                modificatorControl.SetItemServedStateImage();
                store.Controls.Add(modificatorControl);
              }
              deleteOrderItemsPlaceHolder.Controls.Add(store);
            }
          }
        }

        // Each reason becomes one entry in the popup's placeholder, with this control passed as
        // its parent.
        cancelReasons = new List<CancelReason>(Controller.LoadCancelReasons());
        foreach (CancelReason cancelReason in cancelReasons)
        {
          CancelReasonItem control =
            (CancelReasonItem)LoadControl(UrlHelper.DeleteOrderItemCancelReasonControl);
          control.SetCancelReason(cancelReason, this);
          cancelReasonModelPanelPlaceHolder.Controls.Add(control);
        }

        AddOrderInfoControl();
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
      deleteOrderItemsModeHeaderPlaceHolder.Controls.Add(orderInfoControl);
    }

    protected void deleteOrderItemsApplyButton_Click(object sender, EventArgs e)
    {
      try
      {
        // Only the ReturnToHallViewModeAfterEditing setting is passed; what applying means is left
        // to the controller.
        Controller.ApplyChanges(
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

    /// <summary>
    /// SetItemToDelete runs first because ProceedPackDeleting takes only a reason, not the item.
    /// When there are zero cancel reasons, the popup is skipped and deletion runs at once with a
    /// null reason.
    /// </summary>
    private void controlToAdd_OnClick(
      object sender, OrderItemControlEventArgs e)
    {
      try
      {
        Controller.SetItemToDelete(e.OrderItem);
        if (cancelReasons.Count > 0)
          modalPopupExtender.Show();
        else
          ProceedPackDeleting(null);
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
    /// Public so that a caller other than this control can pass the chosen reason. Inside this
    /// control it is called only with null, when no reasons exist.
    /// </summary>
    public void ProceedPackDeleting(CancelReason reason)
    {
      try
      {
        Controller.ProceedPackDeleting(reason);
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

    protected void deleteOrderItemsCancelButton_Click(object sender, EventArgs e)
    {
      try
      {
        Controller.CancelChanges();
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
