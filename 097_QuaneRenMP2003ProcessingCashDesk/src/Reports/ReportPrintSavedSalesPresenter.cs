/*
 * Pairs a child form for printing saved-sales reports with the presenter that describes that
 * report to the main form. The presenter hands the main form and controller to its base class. It
 * then reports its display name, description, images and optional fast key through ControllerInfo,
 * read from resources and the current profile.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports.SavedSalesReports;
using QuaneRen.MP2003.ProcessingCashDesk.DiscountCards;
using QuaneRen.MP2003.ProcessingCashDesk.ProcessingCashDeskEntities;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using PictureResources = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Properties.Resources;
using CultureStrings = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Properties.CultureResources;
using Interop = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI;
using CScreens = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports.SavedSalesReports;
using MLanguage = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MultiLanguages;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
    /// <summary>
    /// Only the empty constructor is added here, so this form's behavior comes from ChildBaseForm.
    /// </summary>
    public class ReportPrintSavedSalesView1 : ChildBaseForm<ReportPrintSavedSalesController, IReportPrintSavedSalesPresenter>
    {
        public ReportPrintSavedSalesView1()
        {
           
        }

    }

    public class ReportPrintSavedSalesPresenter : PCashDeskPresenter
        <ReportPrintSavedSalesController, IReportPrintSavedSalesPresenter, ReportPrintSavedSalesView>, 
        IReportPrintSavedSalesPresenter
    {
        #region <<=== constructors ===>>

        public ReportPrintSavedSalesPresenter(MainFormView mainForm, ReportPrintSavedSalesController controller)
            : base(mainForm, controller)
        {
        }

        #endregion

        #region <<=== public properties ===>>

        /// <summary>
        /// Each read builds a new ControllerInfo, so edits to a returned instance do not carry over
        /// to the next read.
        /// </summary>
        public ControllerInfo ControllerInfo
        {
            get
            {
                ControllerInfo ca = new ControllerInfo();

                ca.Description = CultureStrings.ReportPrintSavedSalesControllerDesc;
                ca.Name = CultureStrings.ReportPrintSavedSalesControllerName;
                ca.Picture = PictureResources.ReportSavedSalesPicture;
                ca.SmallPicture = PictureResources.ReportPictureSmall;

                // Without a profile, FastKey keeps the value set by ControllerInfo's constructor
                // and no key lookup happens.
                if (Profile != null)
                    ca.FastKey = Profile.FastKeys[FastKeys.PrintSavedSales];

                return ca;
            }
        }

        #endregion

    }

}
