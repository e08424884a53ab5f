using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PrintManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PrintManagement
{
    /// <summary>
    /// Диалог формы печати (вопрос кассиру при ошибке печати: повторить, ок, отменить)
    /// </summary>
    public class PrintView1 : DialogBoxBaseForm<PrintController, IPrintPresenter>
    {
        public PrintView1()
        {
        }
    }

    /// <summary>
    /// Presenter of PrintController: shows PrintView with the question of the failed print.
    /// </summary>
    public class PrintPresenter : PCashDeskPresenter<PrintController, IPrintPresenter, PrintView>, IPrintPresenter
    {
        public PrintPresenter(MainFormView mainForm, PrintController controller)
            : base(mainForm, controller)
        {
        }

        public ControllerInfo ControllerInfo
        {
            get
            {
                ControllerInfo ci = new ControllerInfo();
                ci.Description = CultureStrings.PrintControllerDescription;
                ci.Name = CultureStrings.PrintControllerName;
                ci.Picture = PictureResources.PrinterPicture;
                ci.SmallPicture = PictureResources.PrinterPictureSmall;
                return ci;
            }
        }
    }
}
