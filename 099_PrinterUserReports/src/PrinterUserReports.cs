using QuaneRen.MP2003.CashDesk.CashDeskGUI;

namespace PrinterUserReports
{

    /// <summary>
    /// Реализация интерфейса для формы печати пользовательских отчетов
    /// </summary>
    public class PrinterUserReports : IPrinterUserReports
    {
        /// <summary>
        /// Returns a new form on each call; the caller owns and shows it.
        /// </summary>
        public ChildBaseForm GetForm()
        {
            return new PrinterUserRepotrsForm();
        }
    }
}
