/*
 * Opens credit accounts for a client through an action document. Show(Client) builds a new
 * OpenCreditActionDocument holding the client and its pawning sum. OpenAccounts adds the comment
 * and runs it. RunActionDocument passes the document to CommonOpenLoopController, deletes the
 * stored copy and closes with Ok. RestoreActionDocument runs a previously saved document straight
 * away. The public Hide throws, so every close goes through the private Hide(FormResult), which
 * sets the result first.
 */
using System;

using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop
{
	using Client = QuaneRen.MP2003.Entities.Client;

	/// <summary>
	/// 
	/// </summary>
	public class OpenCreditLoopController : GuiController<IOpenCreditLoopPresenter>
	{
        /// <summary>
        /// 
        /// </summary>
        private OpenCreditActionDocument actionDocument = null;

        /// <summary>
        /// 
        /// </summary>
        private CommonOpenLoopController commonOpenLoopController;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="session"></param>
        public OpenCreditLoopController(ISession session) : base(session)
		{
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="formResult"></param>
        private void Hide(FormResult formResult)
        {
            // The result is set before base.Hide so the caller can read it when the form closes.
            FormResult = formResult;

            base.Hide();
        }

        /// <summary>
        /// 
        /// </summary>
        public override void Hide()
        {
            throw new Exception("The method is not implemented.");
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="comment"></param>
        public void OpenAccounts(string comment)
        {
            // Needs Show or RestoreActionDocument to have run first, because actionDocument starts
            // as null.
            actionDocument.Comment = comment;

            RunActionDocument();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="currentClient"></param>
        public void Show(Client currentClient)
        {
            actionDocument = new OpenCreditActionDocument();
            actionDocument.Client = currentClient;
            // Computed after Client is assigned, since the PawningSum property reads
            // actionDocument.Client.
            actionDocument.PawningSum = PawningSum;
            
            Show();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="actionDocument"></param>
		public void RestoreActionDocument(OpenCreditActionDocument actionDocument)
        {
            this.actionDocument = actionDocument;
            RunActionDocument();
        }

        /// <summary>
        /// 
        /// </summary>
        private void RunActionDocument()
        {
            // If OpenAccounts throws, the stored document is neither deleted nor closed, and the
            // form stays open.
            CommonOpenLoopController.OpenAccounts(actionDocument);

            DeleteActionDocument();

            Hide(FormResult.Ok);
        }

        /// <summary>
        /// 
        /// </summary>
        private CommonOpenLoopController CommonOpenLoopController
        {
            get
            {
                if (commonOpenLoopController == null)
                {
                    commonOpenLoopController = new CommonOpenLoopController(Session);
                }

                return commonOpenLoopController;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void Cancel()
        {
            // A saved document is not discarded silently. Confirming the not-closed warning
            // finishes the document through RunActionDocument. Declining it and then confirming
            // the clear question deletes the document and closes with Cancel. Declining both shows
            // the warning again. An unsaved document just closes with Cancel.
            if (actionDocument.DocumentSaved)
            {
                while (!MessageService.ShowWarningConfirm(CultureStrings.ActionDocumentNotClosed))
                {
                    if (MessageService.ShowWarningConfirm(CultureStrings.ClearActionDocumenQuestion))
                    {
                        DeleteActionDocument();
                        Hide(FormResult.Cancel);
                        return;
                    }
                }

                RunActionDocument();
            }
            else
            {
                Hide(FormResult.Cancel);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private Money PawningSum
        {
            get
            {
                // A Regular client gets a pawning sum of 0. Any other client type gets the sum
                // from CommonOpenLoopController.
                return (actionDocument.Client.ClientTypeValue == QuaneRen.MP2003.ProcessingCenter.AccountManagement.ClientGrpType.Regular) ?
                    new Money(0) : CommonOpenLoopController.PawningSum; 
            }
        }

        /// <summary>
        /// 
        /// </summary>
        private void DeleteActionDocument()
        {
            ActionDocumentService.UniqueInstance.OpenCreditActionDocument.Delete();

            // DocumentSaved is reset so a later Cancel closes without the warning loop.
            actionDocument.DocumentSaved = false;
        }
    }
}
