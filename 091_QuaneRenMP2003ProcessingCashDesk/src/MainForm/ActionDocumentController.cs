/*
 * Recovers saved action documents of seven kinds: closing and opening deposits and credits,
 * invoice refunds, receipt refunds and account charges. LoadSavedDocument has to run first; it
 * loads each kind into the shared ActionDocumentService and hands each one the helper it needs.
 * RestoreActionDocuments then goes through the kinds in a fixed order and asks the user about each
 * pending document. A restore is passed to the controller for that operation, and a refusal
 * deletes the document. Each kind is handled by a loop that repeats until the service has no
 * current document of that kind.
 */
using System;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.CashDeskSys.ModuleManagement;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ProcessingEntities;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PrintManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ReceiptManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm
{
    public class ActionDocumentController : CommonController
    {

        public ActionDocumentController(ISession session)
            : base(session)
        { }

        /// <summary>
        /// Close deposit and close credit share one PrintController. The open and charge kinds get
        /// a client loader gateway, and the refund kinds get a receipt controller.
        /// </summary>
        public void LoadSavedDocument()
        {
            PrintController printController = new PrintController(Session);
            ActionDocumentService.CloseDepositActionDocument.Load(printController);
            ActionDocumentService.CloseCreditActionDocument.Load(printController);
            ActionDocumentService.OpenDepositActionDocument.Load(GetGateway<IClientLoader>());
            ActionDocumentService.OpenCreditActionDocument.Load(GetGateway<IClientLoader>());
            ActionDocumentService.RefundReceiptActionDocument.Load(new ReceiptController(Session));
            ActionDocumentService.InvoiceRefundReceiptActionDocument.Load(new InvoiceReceiptController(Session));
            ActionDocumentService.ChargeAccountActionDocument.Load(GetGateway<IClientLoader>());
        }

        /// <summary>
        /// Order: close deposit, close credit, open deposit, open credit, invoice refund, receipt
        /// refund, charge. An exception in one kind is caught inside that kind's own loop and does
        /// not leave this method.
        /// </summary>
        public void RestoreActionDocuments()
        {
            RestoreCloseDepositActionDocument();
            RestoreCloseCreditActionDocument();
            RestoreOpenDepositActionDocument();
            RestoreOpenCreditActionDocument();
            InvoiceRefundReceiptActionDocument();
            RefundReceiptActionDocument();
            ChargeAccountActionDocument();
        }


        /// <summary>
        /// Every access goes to the single UniqueInstance, so loading and restoring act on the same
        /// documents.
        /// </summary>
        private ActionDocumentService ActionDocumentService
        {
            get
            {
                return ActionDocumentService.UniqueInstance;
            }
        }

        private void RestoreCloseDepositActionDocument()
        {
            // The loop ends only when CurrentDocument becomes null, which the delete or restore
            // step has to bring about. After a caught exception, the user is asked about the same
            // document again.
            while (ActionDocumentService.CloseDepositActionDocument.CurrentDocument != null)
            {
                try
                {
                    if (!ConfirmRestore(CultureStrings.RestoreCloseDepositActionDocumenQuestion))
                    {
                        // Reached only after the user confirmed clearing in ConfirmRestore.
                        ActionDocumentService.CloseDepositActionDocument.Delete();
                    }
                    else
                    {
                        // A new controller is created for each attempt and receives the document
                        // the service still holds.
                        CloseDepositAccountController accountContoller = new CloseDepositAccountController(Session);
                        accountContoller.RestoreActionDocument(ActionDocumentService.CloseDepositActionDocument.CurrentDocument);
                    }
                }
                catch (Exception exc)
                {
                    // Shows and logs the error, then the while condition is checked again.
                    MessageService.ShowAndLogException(exc);
                }
            }
        }
        /// <summary>
        /// Same ask-and-loop pattern for close-credit documents, restored through
        /// CloseCreditAccountController.
        /// </summary>
        private void RestoreCloseCreditActionDocument()
        {
            while (ActionDocumentService.CloseCreditActionDocument.CurrentDocument != null)
            {
                try
                {
                    if (!ConfirmRestore(CultureStrings.RestoreCloseCreditActionDocumenQuestion))
                    {
                        ActionDocumentService.CloseCreditActionDocument.Delete();
                    }
                    else
                    {
                        CloseCreditAccountController accountContoller = new CloseCreditAccountController(Session);
                        accountContoller.RestoreActionDocument(ActionDocumentService.CloseCreditActionDocument.CurrentDocument);
                    }
                }
                catch (Exception exc)
                {
                    MessageService.ShowAndLogException(exc);
                }
            }
        }


        /// <summary>
        /// Same pattern for open-deposit documents, restored through OpenDepositLoopController.
        /// </summary>
        private void RestoreOpenDepositActionDocument()
        {
            while (ActionDocumentService.OpenDepositActionDocument.CurrentDocument != null)
            {
                try
                {
                    if (!ConfirmRestore(CultureStrings.RestoreOpenDepositActionDocumenQuestion))
                    {
                        ActionDocumentService.OpenDepositActionDocument.Delete();
                    }
                    else
                    {
                        OpenDepositLoopController accountContoller = new OpenDepositLoopController(Session);
                        accountContoller.RestoreActionDocument(ActionDocumentService.OpenDepositActionDocument.CurrentDocument);
                    }
                }
                catch (Exception exc)
                {
                    MessageService.ShowAndLogException(exc);
                }
            }
        }


        /// <summary>
        /// Same pattern for open-credit documents, restored through OpenCreditLoopController.
        /// </summary>
        private void RestoreOpenCreditActionDocument()
        {
            while (ActionDocumentService.OpenCreditActionDocument.CurrentDocument != null)
            {
                try
                {
                    if (!ConfirmRestore(CultureStrings.RestoreOpenCreditActionDocumenQuestion))
                    {
                        ActionDocumentService.OpenCreditActionDocument.Delete();
                    }
                    else
                    {
                        OpenCreditLoopController accountContoller = new OpenCreditLoopController(Session);
                        accountContoller.RestoreActionDocument(ActionDocumentService.OpenCreditActionDocument.CurrentDocument);
                    }
                }
                catch (Exception exc)
                {
                    MessageService.ShowAndLogException(exc);
                }
            }
        }


        /// <summary>
        /// Restores or deletes pending invoice refund receipt documents through InvoicesController,
        /// with the same ask-and-loop pattern.
        /// </summary>
        private void InvoiceRefundReceiptActionDocument()
        {
            while (ActionDocumentService.InvoiceRefundReceiptActionDocument.CurrentDocument != null)
            {
                try
                {
                    if (!ConfirmRestore(CultureStrings.RestoreInvoiceRefundReceiptActionDocumenQuestion))
                    {
                        ActionDocumentService.InvoiceRefundReceiptActionDocument.Delete();
                    }
                    else
                    {
                        InvoicesController accountContoller = new InvoicesController(Session);
                        accountContoller.RestoreActionDocument(ActionDocumentService.InvoiceRefundReceiptActionDocument.CurrentDocument);
                    }
                }
                catch (Exception exc)
                {
                    MessageService.ShowAndLogException(exc);
                }
            }
        }

        /// <summary>
        /// Same pattern for receipt refund documents, restored through RefundBodyController.
        /// </summary>
        private void RefundReceiptActionDocument()
        {
            while (ActionDocumentService.RefundReceiptActionDocument.CurrentDocument != null)
            {
                try
                {
                    if (!ConfirmRestore(CultureStrings.RestoreRefundReceiptActionDocumenQuestion))
                    {
                        ActionDocumentService.RefundReceiptActionDocument.Delete();
                    }
                    else
                    {
                        RefundBodyController accountContoller = new RefundBodyController(Session);
                        accountContoller.RestoreActionDocument(ActionDocumentService.RefundReceiptActionDocument.CurrentDocument);
                    }
                }
                catch (Exception exc)
                {
                    MessageService.ShowAndLogException(exc);
                }
            }
        }


        /// <summary>
        /// Same pattern for account charge documents, restored through ChargeLoopController.
        /// </summary>
        private void ChargeAccountActionDocument()
        {
            while (ActionDocumentService.ChargeAccountActionDocument.CurrentDocument != null)
            {
                try
                {
                    if (!ConfirmRestore(CultureStrings.RestoreChargeAccountActionDocumenQuestion))
                    {
                        ActionDocumentService.ChargeAccountActionDocument.Delete();
                    }
                    else
                    {
                        ChargeLoopController accountContoller = new ChargeLoopController(Session);
                        accountContoller.RestoreActionDocument(ActionDocumentService.ChargeAccountActionDocument.CurrentDocument);
                    }
                }
                catch (Exception exc)
                {
                    MessageService.ShowAndLogException(exc);
                }
            }
        }


        /// <summary>
        /// Returns true when the user agrees to restore. Answering no brings a second confirmation
        /// about clearing the document. Confirming it returns false, and declining it repeats the
        /// first question, so the method returns only after an explicit restore or an explicit
        /// clear. Example: no, no, yes gives true; no, yes gives false.
        /// </summary>
        private bool ConfirmRestore(string msg)
        {
            while (!MessageService.ShowQuestion(msg, CultureStrings.ActionDocumenServiceCaption))
            {
                if (MessageService.ShowWarningConfirm(CultureStrings.ClearActionDocumenQuestion))
                {
                    return false;
                }
            }
            return true;
        }


    }
}
