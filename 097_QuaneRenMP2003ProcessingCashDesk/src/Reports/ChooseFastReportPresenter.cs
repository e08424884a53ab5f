/*
 * Describes the fast-report chooser to the cash desk GUI. The generic base ties together its
 * controller, presenter interface and view type, and this class adds only the ControllerInfo
 * getter. That getter builds the entry's localized name and description, its large and small
 * pictures, and, when a profile is loaded, its keyboard shortcut.
 */
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUILogics;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
    public class ChooseFastReportPresenter : PCashDeskPresenter<ChooseFastReportController,IChooseFastReportPresenter,ChooseFastReportView>, IChooseFastReportPresenter
    {
        #region Initializations
        /// <summary>
        /// Hands the main form and controller to the base presenter and sets up nothing of its own.
        /// </summary>
        public ChooseFastReportPresenter(MainFormView mainForm, ChooseFastReportController controller) 
            : base(mainForm, controller){  }
        #endregion

        #region IControllerSetter Members
        public ControllerInfo ControllerInfo
        {
            get
            {
                // A new ControllerInfo is built on every read, so changes a caller makes to the
                // returned object are not kept.
                ControllerInfo info = new ControllerInfo();
                info.Description = CultureStrings.ChooseFastReportControllerDesc;
                info.Name = CultureStrings.ChooseFastReportControllerName;
                info.Picture = (System.Drawing.Image)PictureResources.FastReportPicture;
                info.SmallPicture = (System.Drawing.Image)PictureResources.ReportPictureSmall;
                // With no profile loaded, FastKey keeps its default value and the profile's key
                // table is never indexed.
                if (Profile != null)
                {
                    info.FastKey = Profile.FastKeys[FastKeys.ReportChooseFastReport];
                }
                return info;
            }
        }
        #endregion

    }


}
