/*
 * Lets a cashier pick one of a client's accounts. Show(Client) stores the client, clears any
 * earlier choice and opens the form. While the form is open, LoadClientAccounts fetches that
 * client's accounts from a remote account service behind a wait indicator. SetSelectedAccount
 * records the pick and closes the form, after which SelectedAccount returns it.
 * FindAccountEventArgs only carries one chosen account.
 */
using System;

using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCenter.Service;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts
{
	using Client = QuaneRen.MP2003.Entities.Client;

    /// <summary>
    /// 
    /// </summary>
    public class FindAccountController : GuiController<IFindAccountPresenter>
    {
        /// <summary>
        /// 
        /// </summary>
        private IAccountService accountService;

        /// <summary>
        /// 
        /// </summary>
        private Account selectedAccount;

        /// <summary>
        /// 
        /// </summary>
        private Client client;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="session"></param>
        public FindAccountController(ISession session) : base(session)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        public Account SelectedAccount
        {
            get
            {
                return selectedAccount;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="account"></param>
        public void SetSelectedAccount(Account account)
        {
            // The choice is stored before Hide, so code that reads SelectedAccount once the form
            // closes sees it.
            this.selectedAccount = account;

            Hide();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="client"></param>
        public void Show(Client client)
        {
            this.client = client;
            // Cleared on each opening, so closing the form without a pick leaves SelectedAccount
            // null instead of a stale account.
            selectedAccount = null;

            // Calls the base Show directly because this class's own parameterless Show throws.
            base.Show();
        }

        /// <summary>
        /// 
        /// </summary>
        public override void Show()
        {
            // Opening without a client is blocked, since LoadClientAccounts reads client.ClientID.
            throw new Exception("The method is not implemented.");
        }

        /// <summary>
        /// Получение счетов клиента
        /// </summary>
        public Account[] LoadClientAccounts()
        {
            Account[] accounts = null;
            try
            {
                Presenter.ShowWait(CultureStrings.ProcessingServerWait,
                                   delegate
                                       {
                                           // The assignment happens inside the delegate passed to
                                           // ShowWait, so accounts stays null if the load fails.
                                           accounts = AccountService.LoadAccounts(client.ClientID, false);
                                       });
            }
            catch (Exception ex)
            {
                // If the caught exception wraps another, only the inner one is shown and logged.
                // In either case the method then returns null rather than throwing.
                if (ex.InnerException == null)
                    MessageService.ShowAndLogException(ex);
                else
                    MessageService.ShowAndLogException(ex.InnerException);
            }

            return accounts;
        }
        
        /// <summary>
        /// 
        /// </summary>
        private IAccountService AccountService
        {
            get
            {
                // The service is created on first use and then reused. The reconnect count falls
                // back to 5 when the profile has no ServiceReconnectCount value.
                if(accountService == null)
                {
                    this.accountService = AccountFactory.CreateRemoteService(
                        this.Profile.Parameters[CashSPvg.ProcessingCenterUrl],
                        this.Profile.Parameters.GetIntParameter(CashPvg.ServiceReconnectCount).HasValue ? 
                        this.Profile.Parameters.GetIntParameter(CashPvg.ServiceReconnectCount).Value : 5);
                }
                return this.accountService;
            }
        }
    }

    /// <summary>
    /// 
    /// </summary>
    public class FindAccountEventArgs : EventArgs
    {
        /// <summary>
        /// 
        /// </summary>
        private Account selectedAccount;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="selectedAccount"></param>
        public FindAccountEventArgs(Account selectedAccount)
        {
            this.selectedAccount = selectedAccount;
        }

        /// <summary>
        /// 
        /// </summary>
        public Account SelectedAccount
        {
            get
            {
                return selectedAccount;
            }
        }
    }
}
