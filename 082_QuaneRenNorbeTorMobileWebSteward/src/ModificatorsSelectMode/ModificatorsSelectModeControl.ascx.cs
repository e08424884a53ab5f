/*
 * Builds the modificator selection screen from three parts: an order summary header, a panel for
 * the most recently added modificator and a grid with one item per modificator the controller
 * loads. AddModificator adds through the controller, then reloads the summary and refreshes the
 * last-added panel. The apply and cancel buttons pass straight to the controller. Each entry point
 * logs its failures and shows server operation failures as warnings with their message; any other
 * exception is shown as an error.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.POSWebPanels;
using QuaneRen.NorbeTor.MobileWebSteward.CommonControls;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.Properties;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
using QuaneRen.Globals;

namespace QuaneRen.NorbeTor.MobileWebSteward.ModificatorsSelectMode
{
    public partial class ModificatorsSelectModeControl : MobileStewardModeControl<ModificatorsSelectModeController, IModificatorsSelectModeController>
    {
        /// <summary>
        /// Order summary in the header; it is created during page load and reloaded after each
        /// successful AddModificator.
        /// </summary>
        private OrderInfoControl _orderInfoControl;
        /// <summary>
        /// Panel for the controller's last added modificator; it is recreated on every page load
        /// and hidden when the controller has none.
        /// </summary>
        private ModificatorControl _lastAddedModificatorControl;

        #region Event Handlers

        protected override void ProceedMobileStewardPageLoad(object sender, EventArgs e)
        {
            try
            {
                modificatorsPlaceHolder.ColumnsCount = Settings.Default.ColumnsCountModificatorsView;

                // The panel is created before the list is built, because
                // RefreshLastAddedModificator, at the end of load and in AddModificator, needs an
                // instance to update.
                _lastAddedModificatorControl = (ModificatorControl)LoadControl(UrlHelper.ModificatorControl);
                _lastAddedModificatorControl.PanelCssClass = UrlStylesHelper.CommonPanelCssClassName;
                lastAddedModificatorPlaceHolder.Controls.Add(_lastAddedModificatorControl);

                // Clearing the header first means that after load it holds exactly one order info
                // control, the one assigned to _orderInfoControl.
                modificatorsSelectModeHeaderPlaceHolder.Controls.Clear();
                AddOrderInfoControl();

                var modificators = Controller.LoadModificators();

                foreach (var artInfoWrapper in modificators)
                {
                    ModificatorsSelectItemControl modificatorsSelectItemControl;
                    modificatorsSelectItemControl = (ModificatorsSelectItemControl)LoadControl(UrlHelper.ModificatorsSelectItemControl);
                    modificatorsSelectItemControl.Initialize(artInfoWrapper, this);
                    modificatorsPlaceHolder.Controls.Add(modificatorsSelectItemControl);
                }

                // The cancel panel appears only when the controller's flag allows cancelling.
                modificatorsSelectCancelPanel.Visible = Controller.CancelEnableFlag;
                RefreshLastAddedModificator();
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        private void AddOrderInfoControl()
        {
            _orderInfoControl = (OrderInfoControl)LoadControl(UrlHelper.OrderInfoControl);
            modificatorsSelectModeHeaderPlaceHolder.Controls.Add(_orderInfoControl);
        }

        /// <summary>
        /// With a last added modificator, the panel is filled with it, given the first-saved state
        /// image and shown; without one it is hidden.
        /// </summary>
        private void RefreshLastAddedModificator()
        {
            if (Controller.LastAddedModificator != null)
            {
                _lastAddedModificatorControl.Initialize(Controller.LastAddedModificator);
                _lastAddedModificatorControl.SetItemFirstSavedStateImage(true);
                _lastAddedModificatorControl.Visible = true;
            }
            else
            {
                _lastAddedModificatorControl.Visible = false;
            }
        }

        /// <summary>
        /// The failure is caught here, so a failed accept is logged and shown on this screen
        /// instead of escaping the request.
        /// </summary>
        protected void invoiceSelectApplyButton_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.AcceptAction();
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        protected void invoiceSelectCancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.CancelAction();
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        /// <summary>
        /// Public so other code can request adding a modificator by pack id. If the controller call
        /// throws, the summary reload and panel refresh are skipped, and the error is logged and
        /// shown.
        /// </summary>
        public void AddModificator(int packId)
        {
            try
            {
                Controller.AddModificator(packId);
                _orderInfoControl.ReloadOrderInfo();
                RefreshLastAddedModificator();
            }
            catch (ServerOperationFailedException ex)
            {
                Log.Write(ex, this);
                ShowWarning(ex.Message);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                ShowError(ex);
            }
        }

        #endregion
    }
}
