/*
 * Presents the charge-loop controller through the PCashDeskPresenter base and reports its display
 * metadata as a ControllerInfo. The constructor hands the main form and controller to the base
 * unchanged and keeps no state of its own.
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
using QuaneRen.MP2003.ProcessingCashDesk.Helpers;
using FastReport;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    /// <summary>
    /// Implements IChargeLoopPresenter, which is also passed to the base as its presenter type, so
    /// the base and the view refer to this class through that interface.
    /// </summary>
    public class ChargeLoopPresenter :
        PCashDeskPresenter<global::QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop.ChargeLoopController, IChargeLoopPresenter, ChargeLoopView>,
        IChargeLoopPresenter

    {
        public ChargeLoopPresenter(global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm.MainFormView mainForm, global::QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop.ChargeLoopController controller)
            : base(mainForm, controller)
        {
        }

        public ControllerInfo ControllerInfo
        {
            get
            {
                // This is built fresh on every get from CultureStrings and PictureResources.
                // Unlike the additional-services presenter, it sets the same ChargeAccountPicture
                // as both Picture and SmallPicture.
                var ret = new ControllerInfo()
                {
                    Description = CultureStrings.ChargeLoopControllerDesc,
                    Name = CultureStrings.ChargeLoopControllerName,
                    Picture = PictureResources.ChargeAccountPicture,
                    SmallPicture = PictureResources.ChargeAccountPicture
                };
                return ret;
            }
        }

    }
}
