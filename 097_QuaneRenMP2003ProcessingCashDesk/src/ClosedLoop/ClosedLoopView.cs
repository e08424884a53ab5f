using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    /// <summary>
    /// Замкнутый цикл: поиск клиента по карте, его основной и бонусный счета и действия
    /// ClosedLoopController (открыть, пополнить, закрыть счет, услуги, счета-фактуры, список клиентов)
    /// </summary>
    public class ClosedLoopView : ClosedLoopView1
    {
        private Label labelCardCode;
        private Label labelClient;
        private Label labelBasicAccount;
        private Label labelBonusAccount;
        private FlowLayoutPanel panelButtons;
        private FlowLayoutPanel panelMain;

        public ClosedLoopView()
        {
            this.panelMain = new FlowLayoutPanel();
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.FlowDirection = FlowDirection.TopDown;
            this.panelMain.Font = new System.Drawing.Font("Arial", 14F);
            // код карты набирается на клавиатуре кассы или приходит со считывателя (KeyBoardMessage)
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
            AddButton("Найти карту", this.SearchCard);
            AddButton("Клиенты", delegate { Controller.ShowClientList(); });
            AddButton("Открыть счет", delegate { Controller.ShowOpenLoopForm(); });
            AddButton("Пополнить", delegate { Controller.ShowChargeLoopForm(); });
            AddButton("Закрыть счет", delegate { Controller.ShowCloseLoopForm(); });
            AddButton("Услуги", delegate { Controller.ShowAdditionalServices(); });
            AddButton("Счета-фактуры", delegate { Controller.ShowInvoices(); });
            AddButton("Выход", delegate { Controller.Hide(); });
            this.panelMain.Controls.AddRange(new Control[] { this.labelCardCode, this.labelClient,
                this.labelBasicAccount, this.labelBonusAccount, this.panelButtons });
            this.Controls.Add(this.panelMain);
            this.Controls.SetChildIndex(this.panelMain, 0);

            this.ChildShowed += new EventHandler<EventArgs>(this.ClosedLoopView_ChildShowed);
            this.KeyBoardMessage += new EventHandler<StringMessageEventArgs>(this.ClosedLoopView_KeyBoardMessage);
        }

        private static Label NewLabel()
        {
            Label label = new Label();
            label.AutoSize = true;
            return label;
        }

        private void AddButton(string text, MethodInvoker action)
        {
            FlatButton button = new FlatButton();
            button.Text = text;
            button.Width = 200;
            button.Height = 50;
            button.Click += delegate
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
            };
            this.panelButtons.Controls.Add(button);
        }

        private void SearchCard()
        {
            if (Controller.SearchCard(this.labelCardCode.Text.Trim()))
                this.labelCardCode.Text = String.Empty;
            this.UpdateControls();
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

        private void ClosedLoopView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            this.labelCardCode.Text = e.PieceOfMessage ? this.labelCardCode.Text + e.Message : e.Message;
            if (!e.PieceOfMessage)
                this.SearchCard();
        }
    }
}
