using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    /// <summary>
    /// Замкнутый цикл: поиск клиента по карте, его основной и бонусный счета и действия
    /// ClosedLoopController (открыть, пополнить, закрыть счет, услуги, счета-фактуры, список клиентов);
    /// у каждой кнопки быстрая клавиша профиля, подпись кнопки - текст клавиши
    /// </summary>
    public class ClosedLoopView : ClosedLoopView1
    {
        private Label labelCardCode;
        private Label labelClient;
        private Label labelBasicAccount;
        private Label labelBonusAccount;
        private FlowLayoutPanel panelButtons;
        private FlowLayoutPanel panelMain;
        private Dictionary<FlatButton, FastKeys> buttonKeys = new Dictionary<FlatButton, FastKeys>();
        private Dictionary<FastKeys, MethodInvoker> keyActions = new Dictionary<FastKeys, MethodInvoker>();

        public ClosedLoopView()
        {
            this.panelMain = new FlowLayoutPanel();
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.FlowDirection = FlowDirection.TopDown;
            this.panelMain.Font = new System.Drawing.Font("Arial", 14F);
            // код карты набирается на клавиатуре кассы (KeyBoardMessage) или приходит со считывателя карт (DiscountMessage)
            this.labelCardCode = new Label();
            this.labelCardCode.BorderStyle = BorderStyle.FixedSingle;
            this.labelCardCode.Width = 400;
            this.labelCardCode.Height = 30;
            this.labelClient = NewLabel();
            this.labelBasicAccount = NewLabel();
            this.labelBonusAccount = NewLabel();
            this.panelButtons = new FlowLayoutPanel();
            this.panelButtons.Width = 900;
            this.panelButtons.Height = 120;
            AddButton(FastKeys.Enter, this.SearchCard);
            AddButton(FastKeys.Search, delegate { Controller.ShowClientList(); });
            AddButton(FastKeys.PCashDeskOpenLoop, delegate { Controller.ShowOpenLoopForm(); });
            AddButton(FastKeys.PCashDeskChargeLoop, delegate { Controller.ShowChargeLoopForm(); });
            AddButton(FastKeys.PCashDeskCloseLoop, delegate { Controller.ShowCloseLoopForm(); });
            AddButton(FastKeys.PCashDeskAdditionalServices, delegate { Controller.ShowAdditionalServices(); });
            AddButton(FastKeys.PCashDeskInvoiceController, delegate { Controller.ShowInvoices(); });
            AddButton(FastKeys.Exit, delegate { Controller.Hide(); });
            // Esc очищает набранный код карты и клиента (без кнопки), как на экранах клиентов и счетов
            this.keyActions.Add(FastKeys.Clear, this.ClearCard);
            this.panelMain.Controls.AddRange(new Control[] { this.labelCardCode, this.labelClient,
                this.labelBasicAccount, this.labelBonusAccount, this.panelButtons });
            this.Controls.Add(this.panelMain);
            this.Controls.SetChildIndex(this.panelMain, 0);

            this.ChildShowed += new EventHandler<EventArgs>(this.ClosedLoopView_ChildShowed);
            this.FastKeyPressed += new EventHandler<FastKeyPressedEventArgs>(this.ClosedLoopView_FastKeyPressed);
            this.KeyBoardMessage += new EventHandler<StringMessageEventArgs>(this.ClosedLoopView_KeyBoardMessage);
            this.DiscountMessage += new EventHandler<StringMessageEventArgs>(this.ClosedLoopView_DiscountMessage);
        }

        private static Label NewLabel()
        {
            Label label = new Label();
            label.AutoSize = true;
            return label;
        }

        private void AddButton(FastKeys fastKey, MethodInvoker action)
        {
            FlatButton button = new FlatButton();
            button.Width = 200;
            button.Height = 50;
            button.Click += delegate { this.Run(action); };
            this.panelButtons.Controls.Add(button);
            this.buttonKeys.Add(button, fastKey);
            this.keyActions.Add(fastKey, action);
        }

        private void Run(MethodInvoker action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
            this.UpdateControls();
        }

        private void SearchCard()
        {
            // код очищается и после отказа (карта не найдена), чтобы следующий набор начинался заново
            Controller.SearchCard(this.labelCardCode.Text.Trim());
            this.labelCardCode.Text = String.Empty;
            this.UpdateControls();
        }

        private void ClearCard()
        {
            this.labelCardCode.Text = String.Empty;
            Controller.ResetState();
        }

        private static string AccountText(QuaneRen.MP2003.Entities.Account account)
        {
            return account == null ? "-" : String.Format("{0} {1} {2:f2}", account.AccountNumber, account.AccountTypeName, account.Balance);
        }

        private void UpdateControls()
        {
            this.labelClient.Text = Controller.CurrentClient == null ? "-" : Controller.CurrentClient.ClientName;
            this.labelBasicAccount.Text = AccountText(Controller.BasicAccount);
            this.labelBonusAccount.Text = AccountText(Controller.BonusAccount);
        }

        private void ClosedLoopView_ChildShowed(object sender, EventArgs e)
        {
            foreach (KeyValuePair<FlatButton, FastKeys> buttonKey in this.buttonKeys)
                InitFastButton(buttonKey.Key, buttonKey.Value, false, false, true, true);
            InitFastButton(FastKeys.Clear, false);
            RegisterFastKeys();
            this.UpdateControls();
            Controller.ClientChange += delegate { this.UpdateControls(); };
            Controller.ChildFormClosed += delegate
            {
                // после операции счета клиента перечитываются по его карте (общие данные "DCard")
                QuaneRen.MP2003.Entities.DCard card = Controller.ApplicationConroller.SharedData.Read<QuaneRen.MP2003.Entities.DCard>("DCard");
                if (card != null)
                    Controller.SearchCard(card.CardCode);
                this.UpdateControls();
            };
        }

        private void ClosedLoopView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // нажатая клавиша не набирается в код карты: она принята как быстрая (IsCommit)
            foreach (KeyValuePair<FastKeys, MethodInvoker> keyAction in this.keyActions)
                if (e.Key == Profile.FastKeys[keyAction.Key].Key)
                {
                    this.Run(keyAction.Value);
                    e.IsCommit = true;
                    return;
                }
        }

        private void ClosedLoopView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            this.labelCardCode.Text = e.PieceOfMessage ? this.labelCardCode.Text + e.Message : e.Message;
            if (!e.PieceOfMessage)
                this.SearchCard();
        }

        private void ClosedLoopView_DiscountMessage(object sender, StringMessageEventArgs e)
        {
            // клавиатура кассы в подсистеме Discount присылает тот же код и как KeyBoardMessage: он ищется один раз
            if (e.Device.DeviceType != QuaneRen.Devices.DeviceType.Keyboard)
                this.ClosedLoopView_KeyBoardMessage(sender, e);
        }
    }
}
