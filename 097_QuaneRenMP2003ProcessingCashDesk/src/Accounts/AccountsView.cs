using System;
using System.Windows.Forms;

using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Accounts
{
    /// <summary>
    /// Представление окна работы с картами пользователей.
    /// </summary>
    public partial class AccountsView : AcconuntsView1
    {
        #region Constructors
        /// <summary>
        /// Конструктор.
        /// </summary>
        public AccountsView()
        {
            InitializeComponent();
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Обновляет представление для нового клиента.
        /// </summary>
        private void UpdateControlsForClient()
        {
            // With no client, the name label is blanked. The Open account button is still
            // recalculated below.
            if (Controller.CurrentClient == null)
            {
                labelClientName.Text = String.Empty;
            }
            else
            {
                labelClientName.Text = Controller.CurrentClient.ClientName;
            }

            // The Open account button depends on the client state. The other account buttons are
            // set in UpdateControlsForAccount.
            flatButtonOpenAccount.Visible = Controller.IsOpenAccountAccessible();
        }

        /// <summary>
        /// Обновляет представление для активного счета.
        /// </summary>
        private void UpdateControlsForAccount()
        {
            // With no current account, every field of the blank is emptied. The buttons are still
            // recalculated, so the accessibility checks decide what stays visible.
            if (Controller.CurrentAccount == null)
            {
                ResetAccountBlank();
            }
            else
            {
                FillAccountBlank();
            }

            // Button visibility is what also gates the matching hotkeys in
            // AccountsView_FastKeyPressed.
            flatButtonCloseAccount.Visible = Controller.IsCloseAccountAccessible();
            flatButtonChangeAccont.Visible = Controller.IsChangeAccountAccessible();
            flatButtonAddToAccount.Visible = Controller.IsAddToAccountAccessible();
            flatButtonSubFromAccount.Visible = Controller.IsSubFromAccountAccessible();
            flatButtonMoveToAccount.Visible = Controller.IsMoveToAccountAccessible();
        }

        /// <summary>
        /// Обнуляет бланк со счетом.
        /// </summary>
        private void ResetAccountBlank()
        {
            labelNumber.Text = String.Empty;
            labelCurrency.Text = String.Empty;
            labelTypeName.Text = String.Empty;
            labelType.Text = String.Empty;
            labelKind.Text = String.Empty;
            labelLimit.Text = String.Empty;
            labelBalance.Text = String.Empty;
            labelIsLocal.Text = String.Empty;
            labelIsLocked.Text = String.Empty;
            labelOpenDate.Text = String.Empty;
        }

        /// <summary>
        /// Заполняет бланк со смчетом.
        /// </summary>
        private void FillAccountBlank()
        {
            labelNumber.Text = Controller.CurrentAccount.AccountNumber;
            labelCurrency.Text = Controller.CurrentAccount.CurrencyName;

            labelTypeName.Text = Controller.CurrentAccount.AccountTypeName;
            labelType.Text = Controller.CurrentAccount.AccountTypeDescription;
            labelKind.Text = Controller.CurrentAccount.AccountKindDescription;

            // Amounts show exactly two decimals in the current culture, for example 1234.5 becomes
            // "1234.50" and -20 becomes "-20.00".
            labelLimit.Text = String.Format("{0:f2}", Controller.CurrentAccount.DisplayMaxCredit);
            labelBalance.Text = String.Format("{0:f2}", Controller.CurrentAccount.Balance);
            labelIsLocal.Text = Controller.CurrentAccount.IsLocal ? CultureStrings.Yes : CultureStrings.No;
            labelIsLocked.Text = Controller.CurrentAccount.IsBlocked ? CultureStrings.Yes : CultureStrings.No;
            // The date follows the current culture's short date pattern and shows no time.
            labelOpenDate.Text = Controller.CurrentAccount.OpenTime.ToShortDateString();
        }

        /// <summary>
        /// Осуществляет поиск карты.
        /// </summary>
        private void SearchCard()
        {
            try
            {
                // The code is trimmed before the search. The field is emptied only when the search
                // succeeds. On a false result or an exception the typed code stays so the cashier
                // can correct it.
                bool result = Controller.SearchCard(stringLabelCode.Text.Trim());
                if (result)
                {
                    stringLabelCode.Text = String.Empty;
                }
            }
            catch (Exception ex)
            {
                // Each action wrapper shows and logs its exception without rethrowing it, so a
                // failed action leaves the screen open and usable.
                Controller.MessageService.ShowAndLogException(ex);
            }
        }
        
        /// <summary>
        /// Осуществляет закрытие счета.
        /// </summary>
        private void CloseAccount()
        {
            try
            {
                // The account passed here is the controller's current one. The Close account
                // button is visible only when IsCloseAccountAccessible allows it.
                Controller.CloseAccount(Controller.CurrentAccount);
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }
        
        /// <summary>
        /// Очищает бланк со средствами удостоверения.
        /// </summary>
        private void ClearBlank()
        {
            // The typed code is cleared first, then the controller state is reset.
            stringLabelCode.Text = String.Empty;
            Controller.ResetState();
        }

        /// <summary>
        /// Осуществляет смену счета.
        /// </summary>
        private void ChangeAccont()
        {
            try
            {
                Controller.ShowFindAccountForm();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        /// <summary>
        /// Осуществляет открытие счета.
        /// </summary>
        private void OpenAccount()
        {
            try
            {
                Controller.ShowOpenAccountForm();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        /// <summary>
        /// Осуществляет поиск клиента.
        /// </summary>
        private void SearchClient()
        {
            try
            {
                Controller.ShowClientList();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        /// <summary>
        /// Осуществляет начисленние средств на счет.
        /// </summary>
        private void ChargeAccount()
        {
            try
            {
                Controller.ShowChargeAccountForm();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        /// <summary>
        /// Осуществляет снятие с счета.
        /// </summary>
        private void WithdrawAccount()
        {
            try
            {
                Controller.ShowWithdrawAccountForm();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        /// <summary>
        /// Осуществляет перемещение средств между счетами.
        /// </summary>
        private void ShiftingAccount()
        {
            try
            {
                Controller.ShowShiftingAccountForm();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        #endregion Methods

        #region Event Handlers
        /// <summary>
        /// Обработчик нажатия кнопки "Закрыть".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void flatButtonClose_Click(object sender, EventArgs e)
        {
            // The Close button and the Close hotkey both leave through Controller.Exit.
            Controller.Exit();
        }
        
        /// <summary>
        /// Обработчик события "Показано дочернее окно".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void AccountsView_ChildShowed(object sender, EventArgs e)
        {
            // Hotkeys are bound each time the view is shown, together with the subscriptions
            // below.
            InitFastButton(flatButtonClose, FastKeys.Close, false, false, true, true);
            InitFastButton(flatButtonClear, FastKeys.Clear, false, false, true, true);
            InitFastButton(flatButtonSearch, FastKeys.Search, false, false, false, true);
            
            InitFastButton(flatButtonOpenAccount, FastKeys.OpenAccount, false, false, true, true);
            InitFastButton(flatButtonCloseAccount, FastKeys.CloseAccount, false, false, true, true);
            InitFastButton(flatButtonAddToAccount, FastKeys.AddMoneyToAccount, false, false, true, true);
            InitFastButton(flatButtonSubFromAccount, FastKeys.WithdrawMoneyFromAccount, false, false, true, true);
            InitFastButton(flatButtonMoveToAccount, FastKeys.MoveMoneyBetweenAccounts, false, false, true, false);
            InitFastButton(flatButtonChangeAccont, FastKeys.ChangeAccount, false, false, true, true);
            // Enter is bound without a button. It is handled in AccountsView_FastKeyPressed.
            InitFastButton(FastKeys.Enter, false);

            // Registration follows all the bindings above, so a key added later must be bound
            // before this call.
            RegisterFastKeys();
            
            // These subscriptions are matched one for one by the removals in
            // AccountsView_ChildHided. Without that removal, every further show would add another
            // copy of each handler, and the view would refresh several times per event.
            Controller.FindClient += Controller_FindClient;
            Controller.FindAccount += Controller_FindAccount;

            Controller.ChildFormClosed += Controller_ChildFormClosed;

            // The blank is cleared after the handlers are attached. If ResetState raises
            // FindClient or FindAccount, this view already hears it and refreshes its labels.
            ClearBlank();
        }
        /// <summary>
        /// Обработчик события "Нажата быстрая клавиша".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void AccountsView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // The branches are tried in order and the first key that matches wins, so if a profile
            // gives two actions the same key, the earlier branch takes it. Each branch marks the
            // key as committed.
            if (e.Key == Profile.FastKeys[FastKeys.Close].Key)
            {
                Controller.Exit();
                
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Enter].Key)
            {
                SearchCard();

                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Search].Key)
            {
                SearchClient();

                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Clear].Key)
            {
                ClearBlank();

                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.CloseAccount].Key)
            {
                // Account actions run from a hotkey only while their button is visible, so the
                // hotkey obeys the same accessibility checks as the button. The key is still
                // committed when the button is hidden, so it does nothing instead of passing on.
                if (flatButtonCloseAccount.Visible)
                {
                    CloseAccount();
                }
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.OpenAccount].Key)
            {
                if (flatButtonOpenAccount.Visible)
                {
                    OpenAccount();
                }
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.AddMoneyToAccount].Key)
            {
                if (flatButtonAddToAccount.Visible)
                {
                    ChargeAccount();
                }
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.WithdrawMoneyFromAccount].Key)
            {
                if (flatButtonSubFromAccount.Visible)
                {
                    WithdrawAccount();
                }
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.MoveMoneyBetweenAccounts].Key)
            {
                if (flatButtonMoveToAccount.Visible)
                {
                    ShiftingAccount();
                }
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.ChangeAccount].Key)
            {
                if (flatButtonChangeAccont.Visible)
                {
                    ChangeAccont();
                }
                e.IsCommit = true;
            }
        }
        
        /// <summary>
        /// Обработчик нажатия кнопки "Смена счета".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void flatButtonChangeAccont_Click(object sender, EventArgs e)
        {
            ChangeAccont();
        }
        
        /// <summary>
        /// Обработчик нажатия кнопки "Поиск клиента".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void flatButtonSearch_Click(object sender, EventArgs e)
        {
            SearchClient();
        }
        
        /// <summary>
        /// Обработчик нажатия кнопки "Открытие счета".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void flatButtonOpenAccount_Click(object sender, EventArgs e)
        {
            OpenAccount();
        }

        /// <summary>
        /// Обработчик нажатия кнопки "Закрытие счет".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void flatButtonCloseAccount_Click(object sender, EventArgs e)
        {
            CloseAccount();
        }
        
        /// <summary>
        /// Обработчик нажатия кнопки "Начисление средств на счет".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void flatButtonAddToAccount_Click(object sender, EventArgs e)
        {
            ChargeAccount();
        }
        
        /// <summary>
        /// Обработчик нажатия кнопки "Снятие средств со счета".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void flatButtonSubFromAccount_Click(object sender, EventArgs e)
        {
            WithdrawAccount();
        }
        
        /// <summary>
        /// Обработчик нажатия кнопки "Перемещение средств между счетами".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void flatButtonMoveToAccount_Click(object sender, EventArgs e)
        {
            ShiftingAccount();
        }

        /// <summary>
        /// Обработчик события "Спрятано дочернеее окно".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void AccountsView_ChildHided(object sender, EventArgs e)
        {
            // These removals undo the subscriptions made in AccountsView_ChildShowed. Both lists
            // must change together.
            Controller.FindClient -= Controller_FindClient;
            Controller.FindAccount -= Controller_FindAccount;

            Controller.ChildFormClosed -= Controller_ChildFormClosed;
        }

        /// <summary>
        /// Обработчик события "Активный клиент изменился.".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="args">Аргументы события.</param>
        private void Controller_FindClient(object sender, FindClientEventArgs args)
        {
            // CheckClientLock runs before the labels are refreshed. If it throws, the client name
            // and the Open account button are not updated.
            Controller.CheckClientLock(args.SelectedClient);
            
            UpdateControlsForClient();
        }
        
        /// <summary>
        /// Обработчик события "Активный счет изменился".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="args">Аргументы события.</param>
        private void Controller_FindAccount(object sender, FindAccountEventArgs args)
        {
            UpdateControlsForAccount();
        }

        /// <summary>
        /// Обработчик нажатия кнопки "Очистить".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void flatButtonClear_Click(object sender, EventArgs e)
        {
            ClearBlank();
        }

        /// <summary>
        /// Обработчик нажатия кнопки "Клавиатура".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void flatButtonKeyboard_Click(object sender, EventArgs e)
        {
            Controller.KeyboardService.ShowKeyboard(stringLabelCode.Text);
        }

        /// <summary>
        /// Обработчик события "Дочернее окно закрылось".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="args">Аргументы события.</param>
        private void Controller_ChildFormClosed(object sender, FormResultEventArgs args)
        {
            // Only a Save result clears the blank. Any other result keeps the current client and
            // account on screen.
            if (args.FormResult == FormResult.Save)
            {
                ClearBlank();
            }
        }

        
        /// <summary>
        /// Обработчик события "Получено сообщение с дискаунтера".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        new private void AccountsView_DiscountMessage(object sender, StringMessageEventArgs e)
        {
            // A partial message is appended to the code field. A complete message replaces the
            // field's text, including any pieces appended before it, and starts the card search.
            if (e.PieceOfMessage)
            {
                stringLabelCode.AddString(e.Message);
            }
            else
            {
                stringLabelCode.Text = e.Message;
                SearchCard();
            }
        }
        #endregion Event Handlers
    }
}
