/*
 * Takes a charge sum for an account and, for Cash or CountedCard payments, the amount handed over
 * by the client, then shows the change and passes the sum and payment type to
 * Controller.ChargeAccount. ChildShowed binds the fast keys and then runs Init, which sets up the
 * payment buttons, selects the sum panel and loads the starting sum. Buttons and fast keys lead to
 * SaveData, Cancel or Exit, and keyboard messages are typed into whichever panel CurrentPanel
 * holds. Value-change events recompute the change through UpdateMoneyPanels and refresh the
 * customer indicator. The handlers share paymentMode, currentPanel and isNewValue.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop {
    using System;
    using System.Windows.Forms;
    using QuaneRen.Globals;
    using QuaneRen.Globals.Units;
    using CultureStrings = QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CultureStrings;
    using MP2003.Globals.CashDesk;
    using Controllers.ClosedLoop;
    using Entities.Cache.Good;
    using GUIControlls;
    using Entities.DocumentPrint;
    using GUIForms;
    using DeviceManagement;

    /// <summary>
    /// Форма для приема денег в счет долга по клубному счету
    /// </summary>
    public partial class ChargeLoopView : ChargeLoopView1 {

        /// <summary>
        /// Set when the income panel becomes selected. The next keyboard message zeroes the income
        /// before appending, so typing replaces the value copied from the sum instead of extending
        /// it.
        /// </summary>
        bool isNewValue;
        /// <summary>
        /// Read from Controller in Init and replaced on each payment-button change. It decides
        /// whether income and change are shown, and it is passed to ChargeAccount.
        /// </summary>
        PaymentType paymentMode;
        /// <summary>
        /// Panel that receives keyboard input. It stays null until Init assigns it.
        /// </summary>
        SelectingPanel currentPanel;

        #region .ctor

        public ChargeLoopView () {
          // Only builds controls. Setup that needs Controller waits for Init, which runs from
          // ChildShowed.
          InitializeComponent();
        }
        #endregion

        #region Методы

        /// <summary>
        /// Отметка в панели вводной информации 
        /// </summary>
        SelectingPanel CurrentPanel {
          get {
            return currentPanel;
          }
          set {
            // Clears the old highlight so that only one panel is marked selected.
            if ( currentPanel != null ) {
              currentPanel.IsSelect = false;
            }

            currentPanel = value;
            // The value must not be null, because its IsSelect is set without a null check.
            currentPanel.IsSelect = true;
          }
        }

        /// <summary>
        /// Инициализация компонентов
        /// </summary>
        private void Init () {
                
            // Puts the buttons in their entry state; SaveData switches them to Exit only after a
            // successful charge.
            flatButtonOk.Visible = true;
            flatButtonCancel.Visible = true;
            flatButtonExit.Visible = false;

            // Must be set before ShowRest, which uses it to decide whether the income panel is
            // visible.
            paymentMode = Controller.PaymentMode;
            ShowRest();

            paymentTypeControl.ChoiceColor = Profile.Colors[ UserColors.ClosedLoop_GivingBack ];

            // Hides payment buttons whose tag type is not in EnabledPaymentList. For each visible
            // one, the button itself is stored as the value for that type so it can be looked up
            // below.
            foreach ( Control control in paymentTypeControl.panelMain.Controls ) {
              FlatButton button = control as FlatButton;
              if ( button != null && button.Tag is PaymentType ) {
                PaymentType paymentType = (PaymentType)button.Tag;
                button.Visible = Controller.EnabledPaymentList.ContainsKey( paymentType );
                if ( button.Visible ) {
                  Controller.EnabledPaymentList[paymentType] = button;
                }
              }
            }

            FlatButton flatButtonTemp = null;                
            // Simulates a click on the button for the controller's current mode. If that mode is
            // not enabled, no button is clicked.
            if ( Controller.EnabledPaymentList.ContainsKey(paymentMode) ) {
              flatButtonTemp = (FlatButton)Controller.EnabledPaymentList[paymentMode];
            }
            if ( flatButtonTemp != null ) {
              InvokeOnClick( flatButtonTemp, EventArgs.Empty );
            }

            paymentTypeControl.CheckPermissionMethod = Controller.IsPaymentTypeChangeEnabled;
            // The sum panel is selected first, so typed digits go to the sum.
            CurrentPanel = moneyParamPanelSum;
            moneyParamPanelSum.MoneyValue = Controller.GetInitSum();

            DeviceManager.GetUniqueInstance().IndicatorManager.Clear();
            // The indicator shows the pay sum formatted with "F".
            DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage( String.Format( CultureStrings.PaySum, this.moneyParamPanelSum.MoneyValue.ToString( "F" ) ) );
        }
        #endregion

        #region Выход

        /// <summary>
        /// Выход
        /// </summary>
        private void Exit() {
          // Controller exceptions are shown and logged here instead of escaping into the button or
          // key handler.
          try {
            Controller.Exit();
          }
          catch ( Exception e ) {
            Controller.MessageService.ShowAndLogException(e);
          }
        }
        #endregion

        #region Отказ

        /// <summary>
        /// Отказ
        /// </summary>
        private void Cancel() {
          try {
            Controller.Cancel();
          }
          catch ( Exception e ) {
            Controller.MessageService.ShowAndLogException(e);
          }
        }
        #endregion

        #region Сохранение данных

        /// <summary>
        /// Сохранение данных
        /// </summary>
        private void SaveData() {
          try {

            // If the sum exceeds what the account allows, only a warning is shown; nothing is
            // charged and the form stays editable.
            if ( Controller.CheckDeptExcess(this.moneyParamPanelSum.MoneyValue) ) {
              Controller.MessageService.ShowWarning(CultureStrings.ChargeSumIsGreaterAccountSum);
              return;
            }

            Controller.ChargeAccount(moneyParamPanelSum.MoneyValue, paymentMode);
            // After the charge, moneyLabelIncome keeps the charged sum while the entry panels are
            // cleared and hidden. Ok and Cancel give way to Exit, and the fast-key handler checks
            // Visible, so only Close still acts.
            moneyLabelIncome.MoneyValue = moneyParamPanelSum.MoneyValue;                
            moneyParamPanelSum.MoneyValue = new Money();
            moneyParamPanelIncome.MoneyValue = new Money();                
            moneyParamPanelSum.Visible = false;
            moneyParamPanelIncome.Visible = false;                
            moneyLabelRest.Visible = false;
            this.labelRest.Visible = moneyLabelRest.Visible;
            flatButtonOk.Visible = false;
            flatButtonCancel.Visible = false;
            flatButtonExit.Visible = true;
            DeviceManager.GetUniqueInstance().IndicatorManager.Clear();
          }
          catch ( Exception e ) {
            Controller.MessageService.ShowAndLogException(e);
          }
        }
        #endregion

        #region Отображение сдачи

        private void ShowRest() {
          // Income and change apply only to Cash and CountedCard.
          bool boolValue = paymentMode == PaymentType.CountedCard || paymentMode == PaymentType.Cash;
          moneyParamPanelIncome.Visible = boolValue;
          // Change is shown only when positive. For example, income 1000 and sum 750 give 250,
          // which is shown; income 700 gives -50, which is hidden.
          moneyLabelRest.Visible = boolValue && moneyLabelRest.MoneyValue > new Money( 0 );
          this.labelRest.Visible = moneyLabelRest.Visible;
                            
          // Moves the selection back to the sum when the income panel is hidden while selected, so
          // keyboard input never goes to a hidden panel.
          if ( boolValue == false && moneyParamPanelIncome.IsSelect == true ) {
            this.CurrentPanel = moneyParamPanelSum;
          }
        }
        #endregion

        #region Обработка сдачи

        private void UpdateMoneyPanels() {
          // Change is income minus sum, and it can be negative.
          moneyLabelRest.MoneyValue = moneyParamPanelIncome.MoneyValue - moneyParamPanelSum.MoneyValue;
          // Runs after the new change is set, so change visibility follows the new value.
          ShowRest();
          DeviceManager.GetUniqueInstance().IndicatorManager.Clear();
          DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage( String.Format( CultureStrings.PaySum, this.moneyParamPanelSum.MoneyValue.ToString( "F" ) ) );

          // The change message is sent with the extra argument 1. A zero or negative change is
          // shown as 0 instead of a negative amount.
          if (moneyLabelRest.MoneyValue > new Money( 0 )) {
            DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage( String.Format( CultureStrings.RestSum, moneyLabelRest.MoneyValue.ToString( "F" ) ), 1 );
          }
          else {
            DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage( String.Format( CultureStrings.RestSum, new Money( 0 ).ToString( "F" ) ), 1 );
          }
        }
        #endregion

        #region Переход на предыдущий тип платежа

        /// <summary>
        /// Переход на предыдущий тип платежа
        /// </summary>
        private void PreviousType() {
          // Finds the current mode among the visible buttons in their order and clicks the one
          // before it. At the first button, or if the mode is not found, nothing happens and the
          // choice does not wrap around.
          FlatButton[] array = paymentTypeControl.GetOrderedVisibleButtons();
          for ( int i = 0; i < array.Length; i++ ) {
            if ( (PaymentType)array[i].Tag == paymentMode && i > 0 ) {                    
              InvokeOnClick( (Control)array[i-1], EventArgs.Empty );
              return;
            }
          }
        }
        #endregion

        #region Переход на следующий тип платежа

        /// <summary>
        /// Переход на следующий тип платежа
        /// </summary>
        private void NextType() {
          // Mirror of PreviousType: clicks the next visible button and does nothing at the last
          // one.
          FlatButton[] array = paymentTypeControl.GetOrderedVisibleButtons();
          for ( int i = 0; i < array.Length; i++ ) {
            if ( (PaymentType)array[i].Tag == paymentMode && i < array.Length-1 ) {                    
              InvokeOnClick( (Control)array[i+1], EventArgs.Empty );
              return;
            }
          }
        }
        #endregion

        #region Переход на предыдущий входной параметр

        /// <summary>
        /// Переход на предыдущий входной параметр
        /// </summary>
        private void PreviousParameter() {            
          // Moves up only to a visible UpPanel. Per the designer links, the sum panel has none and
          // the income panel points up to the sum.
          if ( CurrentPanel != null && CurrentPanel.UpPanel != null && CurrentPanel.UpPanel.Visible ) {
            CurrentPanel = CurrentPanel.UpPanel;
          }
        }
        #endregion

        #region Переход на следующий входной параметр

        /// <summary>
        /// Переход на следующий входной параметр
        /// </summary>
        private void NextParameter() {
          // The sum panel's DownPanel is the income panel, so moving down works only while income
          // is visible, that is, for Cash or CountedCard.
          if ( CurrentPanel != null && CurrentPanel.DownPanel != null && CurrentPanel.DownPanel.Visible ) {
            CurrentPanel = CurrentPanel.DownPanel;
          }
        }
        #endregion
          

        #region Обработчики событий

        /// <summary>
        /// Обработчик события - Нажата кнопка Отказ
        /// </summary>
        private void flatButtonCancel_Click(object sender, EventArgs e) {
          Cancel();
        }

        /// <summary>
        /// Обработчик события - Активация дочернего окна
        /// </summary>
        private void CardFormView_ChildShowed( object sender, EventArgs e ) {
          // Fast buttons and keys are bound and registered before Init runs, so the keys work as
          // soon as the form is initialised.
          InitFastButton( flatButtonOk, FastKeys.Ok, false, false, true, true );
          InitFastButton( flatButtonCancel, FastKeys.Cancel, false, false, true, true );
          InitFastButton( flatButtonExit, FastKeys.Close, false, false, true, true );
          InitFastButton( FastKeys.PreviousMethod, false );
          InitFastButton( FastKeys.NextMethod, false );
          InitFastButton( FastKeys.NextCaret, false );
          InitFastButton( FastKeys.PreviousCaret, false );
          RegisterFastKeys();
          Init();
        }

        /// <summary>
        /// Обработчик события - Нажатие быстрой клавиши
        /// </summary>
        private void CardFormView_FastKeyPressed( object sender, FastKeyPressedEventArgs e ) {
          // Each matched key sets IsCommit, even when its button is hidden and no action runs.
          // Keys that match nothing leave IsCommit unchanged.
          if ( e.Key == Profile.FastKeys[FastKeys.Cancel].Key ) {
            if ( flatButtonCancel.Visible ) { Cancel(); }
            e.IsCommit = true;
            return;
          }

          if ( e.Key == Profile.FastKeys[FastKeys.Ok].Key ) {
            if ( flatButtonOk.Visible ) { SaveData(); }
            e.IsCommit = true;
            return;
          }

          if ( e.Key == Profile.FastKeys[FastKeys.Close].Key ) {
            if ( flatButtonExit.Visible ) { Exit(); }
            e.IsCommit = true;
            return;
          }

          if ( e.Key == Profile.FastKeys[FastKeys.NextMethod].Key ) {
            NextType();
            e.IsCommit = true;
            return;
          }

          if ( e.Key == Profile.FastKeys[FastKeys.PreviousMethod].Key ) {
            PreviousType();
            e.IsCommit = true;
            return;
          }

          if ( e.Key == Profile.FastKeys[FastKeys.NextCaret].Key ) {
            NextParameter();
            e.IsCommit = true;
            return;
          }

          if ( e.Key == Profile.FastKeys[FastKeys.PreviousCaret].Key ) {
            PreviousParameter();
            e.IsCommit = true;
          }
        }

        /// <summary>
        /// Обработчик события - Поступление сообщения от клавиатуры ПК
        /// </summary>
        private void CardFormView_KeyBoardMessage( object sender, DeviceManagement.StringMessageEventArgs e ) {
          // Input that arrives before Init has chosen a panel is dropped.
          if ( CurrentPanel == null ) {
            return;
          }

          if (CurrentPanel.Enabled && CurrentPanel is MoneyParamPanel)
          {

            // First input after the income panel is selected clears the value copied from the sum.
            if ( moneyParamPanelIncome.IsSelect && isNewValue ) {
              moneyParamPanelIncome.MoneyValue = new Money( 0 );
              isNewValue = false;
            }

            // A whole message replaces the panel value. A message marked PieceOfMessage is
            // appended to the current value.
            if (!e.PieceOfMessage)
            {
              ((MoneyParamPanel)CurrentPanel).MoneyValue = new Money(0);
            }
            
            ((MoneyParamPanel)CurrentPanel).AddString( e.Message );
          }
      
        }

        /// <summary>
        /// Обработчик события - Нажата кнопка Принять
        /// </summary>
        private void flatButtonOk_Click( object sender, EventArgs e ) {
          SaveData();
        }

        /// <summary>
        /// Обработчик события - Нажата кнопка Выход
        /// </summary>
        private void flatButtonExit_Click( object sender, EventArgs e ) {
          Exit();
        }

        /// <summary>
        /// Обработчик события - Изменен тип платежа
        /// </summary>
        private void paymentTypeControl_ChangePaymentType( object sender, EventArgs e ) {
          FlatButton button = sender as FlatButton;
          // Events whose sender is not a FlatButton are ignored. Otherwise the button's tag
          // becomes the new payment mode.
          if ( button == null ) {
            return;
          }
          paymentMode = (PaymentType)button.Tag;
          ShowRest();
        }

        /// <summary>
        /// Обработчик события - Одно из регулируемых полей выбрано мышкой
        /// </summary>
        private void SelectingPanel_SelectPanelMouseDown( object sender, EventArgs e ) {
          SelectingPanel panel = sender as SelectingPanel;
          // Only SelectingPanel senders can take the selection.
          if ( panel == null ) {
            return;
          }
          CurrentPanel = panel;
        }

        /// <summary>
        /// Обработка события - Изменена сумма операции зачисления
        /// </summary>
        private void moneyParamPanelSum_ValueChanged( object sender, EventArgs e ) {
          // A new sum is copied into the income, so the change starts at 0 until the client's
          // amount is typed.
          moneyParamPanelIncome.MoneyValue = moneyParamPanelSum.MoneyValue;
          UpdateMoneyPanels();
        }

        /// <summary>
        /// Обработчик события - Изменено значение суммы от клиента
        /// </summary>
        private void moneyParamPanelIncome_ValueChanged( object sender, EventArgs e ) {
          UpdateMoneyPanels();
        }

        /// <summary>
        /// Обработчик события - Изменение режима выбора суммы от клиента
        /// </summary>
        private void moneyParamPanelIncome_SelectModeChanged( object sender, EventArgs e ) {
          // Reacts only when the panel becomes selected, not when it loses the selection.
          if ( moneyParamPanelIncome.IsSelect ) {
            isNewValue = true;
          }
        }
        #endregion
    }
}
