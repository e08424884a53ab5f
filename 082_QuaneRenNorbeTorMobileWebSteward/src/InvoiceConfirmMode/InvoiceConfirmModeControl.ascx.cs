/*
 * Confirmation screen for an order's items at one table: it lists each ordered pack, grouping a
 * pack with its modifier packs in a shared panel. It lets the user apply or cancel the selection,
 * go back, or act on one unsaved item. Unsaved packs get clickable OrderItemControl and
 * ModificatorControl lines wired to control_OnClick, while saved packs get
 * InactiveOrderItemControl lines without a click handler. A click stores the pack in
 * Controller.SelectedPack, then either opens the action popup or goes straight to the quantity
 * editor. An accepted change from the editor returns through AcceptQuantityChangesAction.
 */
using System;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.POSWebPanels;
using QuaneRen.NorbeTor.MobileWebSteward.CommonControls;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.Properties;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;

namespace QuaneRen.NorbeTor.MobileWebSteward.InvoiceConfirmMode
{
	public class InvoiceConfirmModeControl
		: MobileStewardModeControl<InvoiceConfirmModeController, IInvoiceConfirmModeController>
	{
		protected Label hallNameLable;
		protected Label tableNameLabel;
		protected Label orderNumberStaticLabel;
		protected Label orderNumberLabel;
		protected PlaceHolder invoiceConfirmModeHeaderPlaceHolder;
		protected MulticolumnTableControl invoiceConfirmModePlaceHolder;
		protected ImageButton applyButton;
		protected ImageButton cancelButton;
		protected ImageButton backToInvoiceSelectionButton;
		protected Panel actionSelectPanel;
		protected LinkButton addModificatorButton;
		protected LinkButton editButton;
		protected LinkButton deleteButton;
		protected Button closeButton;
		protected ModalPopupExtender modalPopupExtender;
		protected Button invisibleButton;
		protected PlaceHolder invoiceConfirmModeQuantityEditPlaceHolder;

		private QuantityEditControl quantityEditControl;
		private OrderInfoControl orderInfoControl;

		protected override void ProceedMobileStewardPageLoad(object sender, EventArgs e)
		{
			try
			{
				// The column count comes from settings and is set before the item controls are
				// added.
				invoiceConfirmModePlaceHolder.ColumnsCount = Settings.Default.ColumnsCountInvoiceSelect;
				hallNameLable.Text = Controller.Hall.Name;
				tableNameLabel.Text = Controller.Table.Name;
			    // With no order yet, both the caption and the number are hidden rather than
			    // showing an empty number.
			    if (Controller.OrderBase != null)
			        orderNumberLabel.Text = Controller.OrderBase.OrderNumber.ToString();
			    else
			    {
			        orderNumberStaticLabel.Visible = false;
			        orderNumberLabel.Visible = false;
			    }
			    var orderItems = Controller.LoadOrderItems();
                foreach (var orderedArticlePackItem in orderItems)
				{
				    // The pack's IsSaved flag splits the list: unsaved packs become editable
				    // lines, and saved ones become read-only lines showing a served or
				    // tariffication icon.
				    if (!orderedArticlePackItem.Pack.IsSaved)
				    {
                        OrderItemControl item = (OrderItemControl)LoadControl(UrlHelper.OrderItemControl);
                        item.Initialize(orderedArticlePackItem.Pack);
                        // Only these unsaved lines get the click handler; the saved lines built
                        // below never reach control_OnClick.
                        item.OnClick += control_OnClick;
                        invoiceConfirmModePlaceHolder.Controls.Add(item);
                        // The Edit or Add icon goes on the left; for tariffication packs the right
                        // icon becomes the time icon.
                        item.SetItemFirstSavedStateImage(true);
				        if (!orderedArticlePackItem.HasModificators)
				            invoiceConfirmModePlaceHolder.Controls.Add(item);
				        else
				        {
                            // A pack with modifiers is wrapped together with them in one Panel so
                            // they render as a group in the grid.
                            Panel modificatorsPanel = new Panel();
				            modificatorsPanel.Controls.Add(item);
                            foreach (var modificator in orderedArticlePackItem.Modificators)
                            {
                                OrderedArticlePack pack = modificator;
                                ModificatorControl modificatorControl = (ModificatorControl) LoadControl(UrlHelper.ModificatorControl);
                                modificatorControl.Initialize(pack);
                                // ModificatorControl enables its button only when OnClick has a
                                // subscriber, so this subscription is what makes a modifier line
                                // clickable.
                                modificatorControl.OnClick += control_OnClick;
                                invoiceConfirmModePlaceHolder.Controls.Add(modificatorControl);
                                modificatorControl.SetItemFirstSavedStateImage(true);
                                modificatorsPanel.Controls.Add(modificatorControl);
                            }
                            invoiceConfirmModePlaceHolder.Controls.Add(modificatorsPanel);
				        }
				    }
				    else
				    {
				        InactiveOrderItemControl control = (InactiveOrderItemControl)LoadControl(UrlHelper.InactiveOrderItemControl);
				        control.Initialize(orderedArticlePackItem.Pack);
				        control.SetItemServedStateImage();
                        if (!orderedArticlePackItem.HasModificators)
                            invoiceConfirmModePlaceHolder.Controls.Add(control);
                        else
                        {
                            Panel modificatorsPanel = new Panel();
                            modificatorsPanel.Controls.Add(control);
                            foreach (var modificator in orderedArticlePackItem.Modificators)
                            {
                                OrderedArticlePack pack = modificator;
                                InactiveOrderItemControl modificatorControl = (InactiveOrderItemControl)LoadControl(UrlHelper.InactiveOrderItemControl);
                                modificatorControl.Initialize(pack);
                                modificatorControl.SetItemServedStateImage();
                                // Read-only modifier lines are styled through a CSS class instead
                                // of using ModificatorControl.
                                modificatorControl.PanelCssClass = UrlStylesHelper.ModificatorPanelCssClassName;
                                modificatorsPanel.Controls.Add(modificatorControl);
                            }
                            invoiceConfirmModePlaceHolder.Controls.Add(modificatorsPanel);
                        }
				    }
					
				}
			    AddOrderInfoControl();
				// Click events run after Load in the page lifecycle, and this field starts empty
				// on each request, so the quantity editor is loaded here on every request for
				// editButton_Click to use.
				quantityEditControl = (QuantityEditControl)LoadControl(UrlHelper.QuantityEditControl);
				invoiceConfirmModeQuantityEditPlaceHolder.Controls.Add(quantityEditControl);
			}
			catch (ServerOperationFailedException exception)
			{
				Log.Write(exception, this);
				ShowWarning(exception.Message);
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				ShowError(exception);
			}
		}

        private void AddOrderInfoControl()
        {
            orderInfoControl = (OrderInfoControl)LoadControl(UrlHelper.OrderInfoControl);
            invoiceConfirmModeHeaderPlaceHolder.Controls.Add(orderInfoControl);
        }

		#region Event Handlers

		protected void backToInvoiceSelectionButton_Click(object sender, EventArgs e)
		{
			try
			{
				Controller.SetSelectMode();
			}
			catch (ServerOperationFailedException exception)
			{
				Log.Write(exception, this);
				ShowWarning(exception.Message);
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				ShowError(exception);
			}
		}

		protected void applyButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Apply and cancel act on the controller's whole selection; no pack argument is
				// passed.
				Controller.ApplySelect();
			}
			catch (ServerOperationFailedException exception)
			{
				Log.Write(exception, this);
				ShowWarning(exception.Message);
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				ShowError(exception);
			}
		}

		protected void cancelButton_Click(object sender, EventArgs e)
		{
			try
			{
				Controller.CancelSelect();
			}
			catch (ServerOperationFailedException exception)
			{
				Log.Write(exception, this);
				ShowWarning(exception.Message);
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				ShowError(exception);
			}
		}

		protected void addModificatorButton_Click(object sender, EventArgs e)
		{
			try
			{
				Controller.AddModificators();
			}
			catch (ServerOperationFailedException exception)
			{
				Log.Write(exception, this);
				ShowWarning(exception.Message);
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				ShowError(exception);
			}
		}

		protected void editButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Works on Controller.SelectedPack, which control_OnClick sets before calling
				// here; the delegate routes the editor's accepted quantity back through
				// AcceptQuantityChangesAction.
				quantityEditControl.SetPack(Controller.SelectedPack,
					new QuantityEditor.QuantityEditorController.AcceptChangesDelegate(AcceptQuantityChangesAction));
				quantityEditControl.ModalPopupExtender.Show();
			}
			catch (ServerOperationFailedException exception)
			{
				Log.Write(exception, this);
				ShowWarning(exception.Message);
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				ShowError(exception);
			}
		}

		protected void deleteButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Removes whichever pack control_OnClick last stored as SelectedPack.
				Controller.RemovePack(Controller.SelectedPack);
			}
			catch (ServerOperationFailedException exception)
			{
				Log.Write(exception, this);
				ShowWarning(exception.Message);
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				ShowError(exception);
			}
		}

		private void control_OnClick(object sender, OrderItemControlEventArgs e)
		{
			try
			{
				Controller.SelectedPack = e.OrderItem;
                // Actions are offered only for a pack that is neither saved nor first-saved;
                // otherwise the click goes straight to the quantity editor without the action
                // popup.
                bool enabledActions = !e.OrderItem.IsSaved && !e.OrderItem.IsFirstSaved;
				if (!enabledActions)
				{
				    editButton_Click(sender, e);
				    return;
				}

                // This parses as (IsModificator || !HasModificators) ? false : enabledActions, and
                // enabledActions is true at this point. Example: a main pack with modifiers shows
                // the button, while a modifier or a pack without modifiers hides it.
                addModificatorButton.Visible = e.OrderItem.IsModificator
				                               || !e.OrderItem.HasModificators ? false : enabledActions;
				// Tariffication packs have no quantity edit action.
				editButton.Visible = !e.OrderItem.IsTariffication;
				modalPopupExtender.Show();
			}
			catch (ServerOperationFailedException exception)
			{
				Log.Write(exception, this);
				ShowWarning(exception.Message);
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				ShowError(exception);
			}
		}

		private void AcceptQuantityChangesAction(OrderedArticlePack pack, Quantity changedQuantity)
		{
			try
			{
				// Called by the quantity editor when a change is accepted; it passes the pack and
				// the new quantity to the controller.
				Controller.AcceptQuantityChangesAction(pack, changedQuantity);
			}
			catch (ServerOperationFailedException exception)
			{
				Log.Write(exception, this);
				ShowWarning(exception.Message);
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				ShowError(exception);
			}
		}

		#endregion
	}
}
