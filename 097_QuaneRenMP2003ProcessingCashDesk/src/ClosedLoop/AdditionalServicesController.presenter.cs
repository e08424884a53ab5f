/*
 * Ties the additional-services controller to its view through the shared PCashDeskPresenter base,
 * and publishes a ControllerInfo that describes it by name, description and picture. The
 * constructor only forwards its arguments, so any wiring between controller, presenter and view
 * lives in the base.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Reports;
using System.ComponentModel;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    /// <summary>
    /// The three generic arguments pair the controller, this presenter's interface and the view
    /// type that the base works with.
    /// </summary>
    public class AdditionalServicesPresenter :
        PCashDeskPresenter<global::QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop.AdditionalServicesController, IAdditionalServicesPresenter, AdditionalServicesView>,
        IAdditionalServicesPresenter
    {
        public AdditionalServicesPresenter(global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm.MainFormView mainForm, global::QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop.AdditionalServicesController controller)
            : base(mainForm, controller)
        {
        }

        public ControllerInfo ControllerInfo
        {
            get
            {
                // A new object is built on every read, so changes a caller makes to the returned
                // instance are not seen by later reads. SmallPicture is left null here.
                var ret = new ControllerInfo()
                {
                    Description = CultureStrings.AdditionalServicesControllerDesc,
                    Name = CultureStrings.AdditionalServicesControllerName,
                    Picture = PictureResources.FolderRefresh,
                    SmallPicture = null
                };
                return ret;
            }
        }

    }
}
