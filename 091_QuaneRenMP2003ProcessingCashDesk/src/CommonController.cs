/*
 * Declares a controller tied to an ICommonPresenter that adds no members of its own; everything it
 * does comes from the base Controller class.
 */
using Presenters;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Entities.Proccessing;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Services.PaymentServiceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.CardProcessing;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ProcessingHost;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Services.DocumentPrintServiceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Services.CardProcessingServiceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;


namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
    public class CommonController: Controller<ICommonPresenter>
    {
        /// <summary>
        /// The session is passed unchanged to the base constructor, which handles everything else.
        /// </summary>
        public CommonController(ISession session):
            base(session)
        {
        }
    }
}
