/*
 * A card and client lookup form for the cash desk. The operator types a code, a device message
 * supplies it, or a list is opened through the controller. Button clicks and hot keys both go to
 * one set of private action methods. Each of these calls the Controller and reports any exception
 * through its MessageService. The Controller answers with FindCard, FindClient and ChildFormClosed
 * events, which refill the labels, set which buttons are visible, or clear the input. These
 * subscriptions and the hot keys are set up when ChildShowed fires, and the subscriptions are
 * removed again on ChildHided.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.Globals.CashDesk;

using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    /// <summary>	
    /// Форма просмотра карт и клиентов
    /// </summary>
    public class ClientView: ClientView1
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Exit button on infoPanel. A click calls Controller.Exit, the same as the Exit hot key.
        /// </summary>
        private FlatButton flatButtonCancel;
        /// <summary>
        /// Opens the card list. UpdateControlsForCard sets its visibility from
        /// IsChoiceCardAccessible, and the ChoiceCard hot key runs only while it is visible.
        /// </summary>
        private FlatButton flatButtonChoiceCard;
        /// <summary>
        /// Клавиша добавления карты
        /// </summary>
        private FlatButton flatButtonAddCard;
        /// <summary>
        /// Клавиша удаления карты
        /// </summary>
        private FlatButton flatButtonDelCard;
        /// <summary>
        /// Группа управления поиском клиента
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Клавиша добавления клиента
        /// </summary>
        private FlatButton flatButtonAddClient;
        /// <summary>
        /// Клавиша редактирования клиента
        /// </summary>
        private FlatButton flatButtonEditClient;
        /// <summary>
        /// Клавиша удаления клиента
        /// </summary>
        private FlatButton flatButtonDelClient;
        /// <summary>
        /// Клавиша редактирования карты
        /// </summary>
        private FlatButton flatButtonEditCard;
        /// <summary>
        /// Despite sitting next to the code field, this button opens the client list through
        /// SearchClient. Searching by the typed code is done by the NumEnter key or by a complete
        /// DiscountMessage.
        /// </summary>
        private FlatButton flatButtonSearch;
        /// <summary>
        /// Holds the card detail labels, their captions and flatButtonChoiceCard.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Номер карты
        /// </summary>
        private System.Windows.Forms.Label labelCardCode;
        /// <summary>
        /// The card labels are written only by UpdateControlsForCard, from strings the Controller
        /// has already formatted.
        /// </summary>
        private Label labelCardName;
        private Label labelPINCode;
        private Label labelCardIsPayment;
        /// <summary>
        /// Статус карты
        /// </summary>
        private Label labelCardLocked;
        /// <summary>
        /// Static captions in groupBox3; their text comes only from the resources in
        /// InitializeComponent.
        /// </summary>
        private Label label8;
        private Label label2;
        private Label label7;
        private Label label3;
        private Label label6;
        /// <summary>
        /// Группа информации о клиенте
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Имя клиента
        /// </summary>
        private Label labelClientName;
        /// <summary>
        /// Группа клиента
        /// </summary>
        private Label labelClientGroup;
        /// <summary>
        /// Статус клиента
        /// </summary>
        private Label labelClientLocked;
        /// <summary>
        /// Static captions in groupBox2, set from resources only.
        /// </summary>
        private Label label17;
        private Label label19;
        private Label label20;
        /// <summary>
        /// The code entry field. DiscountMessage fills it, SearchCard reads it, and ClearBlank or a
        /// successful search empties it. InitializeComponent caps it with MaxLenght 30.
        /// </summary>
        private StringLabel stringLabelCode;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Sends the current code text to KeyboardService.ShowKeyboard. It has no hot key in
        /// InitShortCuts.
        /// </summary>
        private FlatButton flatButtonKeyboard;
        /// <summary>
        /// Calls ClearBlank and is bound to the DeleteAll key; it sits on infoPanel next to the
        /// Exit button.
        /// </summary>
        private FlatButton flatButtonClear;
        /// <summary>
        /// Opens the client's form list. Its visibility follows IsClientFormAccessible, and it also
        /// gates the ChoiceClientForm hot key.
        /// </summary>
        private FlatButton flatButtonForms;
        /// <summary>
        /// Client birthday, phone and e-mail labels, filled by UpdateControlsForClient.
        /// </summary>
        private Label labelBirthday;
        private Label label4;
        private Label labelPhone;
        private Label labelEmail;
        /// <summary>
        /// Static captions in groupBox2, set from resources only.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        #region Конструктор
        /// <summary>
        /// Конструктор
        /// </summary>
        public ClientView()
        {
            //
            // Требуется для поддержки конструктора форм Windows Forms
            //
            InitializeComponent();
        }
        #endregion
        #region Методы

        /// <summary>
        /// Re-reads the Controller's current client and copies its text into the labels. It then
        /// shows or hides the client buttons and the add-card button by the access flags. Because
        /// the hot key handler checks Visible, hiding a button here also switches off its key.
        /// </summary>
        private void UpdateControlsForClient()
        {
            labelClientName.Text = Controller.ClientName;
            labelEmail.Text = Controller.ClientEmail;
            labelPhone.Text = Controller.ClientPhone;
            labelClientGroup.Text = Controller.ClientGroupName;
            labelClientLocked.Text = Controller.ClientLocked;
            labelBirthday.Text = Controller.ClientBirthday;
            flatButtonAddClient.Visible = Controller.IsAddClientAccessible;
            flatButtonEditClient.Visible = Controller.IsEditClientAccessible;
            flatButtonDelClient.Visible = Controller.IsDeleteClientAccessible;
            flatButtonForms.Visible = Controller.IsClientFormAccessible;
            flatButtonAddCard.Visible = Controller.IsAddCardAccessible;
        }
        /// <summary>
        /// The card counterpart of UpdateControlsForClient. It sets the card labels and the
        /// visibility of the choice, edit and delete card buttons, which in turn gate the matching
        /// hot keys.
        /// </summary>
        private void UpdateControlsForCard()
        {
            labelCardCode.Text = Controller.CardCode;
            labelCardName.Text = Controller.CardName;
            labelPINCode.Text = Controller.PINCode;
            labelCardIsPayment.Text = Controller.PaymentCard;
            labelCardLocked.Text = Controller.CardLocked;
            
            flatButtonChoiceCard.Visible = Controller.IsChoiceCardAccessible;
            flatButtonEditCard.Visible = Controller.IsEditCardAccessible;
            flatButtonDelCard.Visible = Controller.IsDeleteCardAccessible;
        }
        /// <summary>
        /// Очистка полей ввода
        /// </summary>
        private void ClearBlank()
        {
            // Only the entry field is emptied here. The detail labels change only when the
            // Controller later raises FindCard or FindClient.
            stringLabelCode.Text = string.Empty;
            Controller.ResetState();
        }
        /// <summary>
        /// Поиск карты
        /// </summary>
        private void SearchCard()
        {
            try
            {
                // Surrounding spaces are trimmed first, so " 1234 " is searched as "1234". The
                // field is cleared only when the Controller reports a match, so a code that finds
                // nothing stays visible to be corrected.
                bool cardfind = Controller.SearchCard(stringLabelCode.Text.Trim());
                if (cardfind) stringLabelCode.Text = string.Empty;
            }
            catch (Exception ex)
            {
                // The error is shown and logged here instead of leaving the click or key handler.
                // The same pattern guards every action method below.
                Controller.MessageService.ShowAndLogException(ex);
            }
        }
        /// <summary>
        /// Добавляет новую карту
        /// </summary>
        private void AddCard()
        {
            try
            {
                // Whether adding is allowed is not checked here. The button and hot key are gated
                // by IsAddCardAccessible before this is reached.
                Controller.CreateCard();
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }
        /// <summary>
        /// Редактирование карты
        /// </summary>
        private void EditCard()
        {
            try
            {
                Controller.EditCard();
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }
        /// <summary>
        /// Удаление карты
        /// </summary>
        private void DelCard()
        {
            try
            {
                // Deleting a card is done through Controller.LockCard.
                Controller.LockCard();
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }
        /// <summary>
        /// Добавление клиента
        /// </summary>
        private void AddClient()
        {
            try
            {
                Controller.CreateClient();
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }
        /// <summary>
        /// Редактирование клиента
        /// </summary>
        private void EditClient()
        {
            try
            {
                Controller.EditClient();
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }
        /// <summary>
        /// Удаление клиента
        /// </summary>
        private void DelClient()
        {
            try
            {
                // Deleting a client is done through Controller.LockClient.
                Controller.LockClient();
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }
        
        /// <summary>
        /// Поиск клиента
        /// </summary>
        private void SearchClient()
        {
            try
            {
                // Opens the client list; the typed code is not used.
                Controller.ShowClientList();
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }

        /// <summary>
        /// Выбор /поиск карты
        /// </summary>
        private void ChoiceCard()
        {
            try
            {
                // Opens the card list; the typed code is not used.
                Controller.ShowCardList();
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }
        /// <summary>
        /// Reached from flatButtonForms and from the ChoiceClientForm key when that button is
        /// visible.
        /// </summary>
        private void ChoiceClientForm()
        {
            try
            {
                Controller.ShowFormList();
            }
            catch (Exception exc)
            {
                Controller.MessageService.ShowAndLogException(exc);
            }
        }
        #endregion
        #region Методы реагирования на события контроллера

        /// <summary>
        /// The event arguments are ignored, and everything is re-read from the Controller's current
        /// state.
        /// </summary>
        private void Controller_FindCard(object sender, FindDCardEventArgs args)
        {
            UpdateControlsForCard();
        }
        private void Controller_FindClient(object sender, FindClientEventArgs args)
        {
            UpdateControlsForClient();
        }
        /// <summary>
        /// Only an OK result from a child form resets the input and Controller state. Any other
        /// result leaves the typed code and the shown data as they were.
        /// </summary>
        private void Controller_ChildFormClosed(object sender, FormResultEventArgs args)
        {
            if (args.FormResult == FormResult.OK) ClearBlank();
        }
        #endregion
        #region Методы реагирования на события

        /// <summary>
        /// Выход из формы
        /// </summary>
        /// <param name="sender">Объект, пославший сообщение</param>
        /// <param name="e"></param>
        private void flatButtonCancel_Click(object sender, System.EventArgs e)
        {
            Controller.Exit();
        }
        /// <summary>
        /// Обработчик нажатия "быстрых" клавиш
        /// </summary>
        /// <param name="sender">Объект, пославший сообщение</param>
        /// <param name="e"></param>
        private void ClientView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Branches are tested in order against the profile's key table, so if two FastKeys
            // entries share a key, the earlier branch handles it. A matched key sets IsCommit even
            // when its button is hidden and nothing runs, so the key is consumed. Keys that match
            // no branch leave IsCommit unchanged.
            if (e.Key == Profile.FastKeys[FastKeys.Exit].Key)
            {
                Controller.Exit();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.NumEnter].Key)
            {
                // NumEnter is the only key that searches by the typed code.
                SearchCard();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.DeleteAll].Key)
            {
                ClearBlank();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.SearchClient].Key)
            {
                SearchClient();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.AddCard].Key)
            {
                // Each action key checks the visibility set by UpdateControlsForCard or
                // UpdateControlsForClient, so access rules from the Controller apply to keys as
                // well as clicks.
                if (flatButtonAddCard.Visible) AddCard();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.EditCard].Key)
            {
                if (flatButtonEditCard.Visible) EditCard();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.DeleteCard].Key)
            {
                if (flatButtonDelCard.Visible) DelCard();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.AddClient].Key)
            {
                if (flatButtonAddClient.Visible) AddClient();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.EditClient].Key)
            {
                if (flatButtonEditClient.Visible) EditClient();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.DeleteClient].Key)
            {
                if (flatButtonDelClient.Visible) DelClient();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.ChoiceCard].Key)
            {
                if (flatButtonChoiceCard.Visible) ChoiceCard();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.ChoiceClientForm].Key)
            {
                if (flatButtonForms.Visible) ChoiceClientForm();
                e.IsCommit = true;
            }
        }
        /// <summary>
        /// Binds each button to its FastKeys entry through InitFastButton, using the flag pattern
        /// shown per button. NumEnter is bound without a button because it has no on-screen
        /// control.
        /// </summary>
        private void InitShortCuts()
        {
            InitFastButton(flatButtonCancel, FastKeys.Exit, false, false, true, true);
            InitFastButton(flatButtonClear, FastKeys.DeleteAll, false, false, true, true);
            InitFastButton(flatButtonSearch, FastKeys.SearchClient, false, false, false, true);
            InitFastButton(flatButtonAddCard, FastKeys.AddCard, false, false, true, false);
            InitFastButton(flatButtonEditCard, FastKeys.EditCard, false, false, true, false);
            InitFastButton(flatButtonDelCard, FastKeys.DeleteCard, false, false, true, false);

            InitFastButton(flatButtonAddClient, FastKeys.AddClient, false, false, true, false);
            InitFastButton(flatButtonEditClient, FastKeys.EditClient, false, false, true, false);
            InitFastButton(flatButtonDelClient, FastKeys.DeleteClient, false, false, true, false);

            InitFastButton(flatButtonChoiceCard, FastKeys.ChoiceCard, false, false, true, true);
            InitFastButton(flatButtonForms, FastKeys.ChoiceClientForm, false, false, true, true);

            InitFastButton(FastKeys.NumEnter, false);
        }
        /// <summary>
        /// Runs after InitShortCuts. The three Controller events are subscribed before ClearBlank
        /// resets the state, so any find event raised during that reset reaches the handlers.
        /// </summary>
        private void InitControllerEvents()
        {
            RegisterFastKeys();
            Controller.FindCard += Controller_FindCard;
            Controller.FindClient += Controller_FindClient;
            Controller.ChildFormClosed += Controller_ChildFormClosed;
            ClearBlank();
        }
        /// <summary>
        /// Runs each time the form is shown. ChildHided removes the three Controller subscriptions
        /// made here; keep the two in step so each handler stays attached exactly once while the
        /// form is shown.
        /// </summary>
        private void ClientView_ChildShowed(object sender, EventArgs e)
        {
            InitShortCuts();
            InitControllerEvents();
        }
        private void flatButtonAddClient_Click(object sender, EventArgs e)
        {
            AddClient();
        }
        private void flatButtonEditClient_Click(object sender, EventArgs e)
        {
            EditClient();
        }
        private void flatButtonAddCard_Click(object sender, EventArgs e)
        {
            AddCard();
        }
        private void flatButtonEditCard_Click(object sender, EventArgs e)
        {
            EditCard();
        }
        private void flatButtonDelCard_Click(object sender, EventArgs e)
        {
            DelCard();
        }
        private void flatButtonDelClient_Click(object sender, EventArgs e)
        {
            DelClient();
        }
        private void flatButtonSearch_Click(object sender, EventArgs e)
        {
            SearchClient();
        }

        private void flatButtonChoiceCard_Click(object sender, EventArgs e)
        {
            ChoiceCard();
        }

        /// <summary>
        /// Detaches the Controller handlers so a hidden form no longer refreshes its labels or
        /// clears its input. Fast key registration is not undone here.
        /// </summary>
        private void ClientView_ChildHided(object sender, EventArgs e)
        {
            Controller.FindCard -= Controller_FindCard;
            Controller.FindClient -= Controller_FindClient;
            Controller.ChildFormClosed -= Controller_ChildFormClosed;
        }

        private void flatButtonClear_Click(object sender, EventArgs e)
        {
            ClearBlank();
        }

        private void flatButtonKeyboard_Click(object sender, EventArgs e)
        {
            // Passes the current code text to KeyboardService.ShowKeyboard; this handler does not
            // write anything back to the field.
            Controller.KeyboardService.ShowKeyboard(stringLabelCode.Text);
        }
        private void flatButtonForms_Click(object sender, EventArgs e)
        {
            ChoiceClientForm();
        }
        /// <summary>
        /// Partial messages are appended to the field. A final message replaces the whole text and
        /// starts a card search. For example, pieces "12" then "34" show "1234", and a final
        /// message "1234" sets the field to "1234" and calls SearchCard.
        /// </summary>
        private void ClientView_DiscountMessage(object sender, StringMessageEventArgs e)
        {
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
        #endregion
        #region Убираем после редактирования дизайнером

        /// <summary>
        /// Disposes the designer component container when it exists, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout. Texts, sizes and positions come from the resource manager, and
        /// PictureResources supplies the button images. It wires the click handlers and the form's
        /// FastKeyPressed, ChildShowed, DiscountMessage and ChildHided events. Each
        /// SetChildIndex(…, 0) moves a control to the front, so the last one set, groupBox2, ends
        /// up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientView));
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonChoiceCard = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonAddCard = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonDelCard = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flatButtonKeyboard = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.label9 = new System.Windows.Forms.Label();
            this.stringLabelCode = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringLabel();
            this.flatButtonSearch = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonAddClient = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonEditClient = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonDelClient = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonEditCard = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelCardCode = new System.Windows.Forms.Label();
            this.labelCardName = new System.Windows.Forms.Label();
            this.labelPINCode = new System.Windows.Forms.Label();
            this.labelCardIsPayment = new System.Windows.Forms.Label();
            this.labelCardLocked = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelBirthday = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.flatButtonForms = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.labelClientName = new System.Windows.Forms.Label();
            this.labelClientGroup = new System.Windows.Forms.Label();
            this.labelClientLocked = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.flatButtonClear = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.labelEmail = new System.Windows.Forms.Label();
            this.labelPhone = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.flatButtonClear);
            this.infoPanel.Controls.Add(this.flatButtonCancel);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // flatButtonCancel
            // 
            resources.ApplyResources(this.flatButtonCancel, "flatButtonCancel");
            this.flatButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonCancel.Image = PictureResources.RedButton;
            this.flatButtonCancel.Name = "flatButtonCancel";
            this.flatButtonCancel.TabStop = false;
            this.flatButtonCancel.UseVisualStyleBackColor = true;
            this.flatButtonCancel.Click += new System.EventHandler(this.flatButtonCancel_Click);
            // 
            // flatButtonChoiceCard
            // 
            resources.ApplyResources(this.flatButtonChoiceCard, "flatButtonChoiceCard");
            this.flatButtonChoiceCard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonChoiceCard.Image = PictureResources.FolderSearch;
            this.flatButtonChoiceCard.Name = "flatButtonChoiceCard";
            this.flatButtonChoiceCard.TabStop = false;
            this.flatButtonChoiceCard.UseVisualStyleBackColor = true;
            this.flatButtonChoiceCard.Click += new System.EventHandler(this.flatButtonChoiceCard_Click);
            // 
            // flatButtonAddCard
            // 
            resources.ApplyResources(this.flatButtonAddCard, "flatButtonAddCard");
            this.flatButtonAddCard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonAddCard.Image = PictureResources.AddCardPicture;
            this.flatButtonAddCard.Name = "flatButtonAddCard";
            this.flatButtonAddCard.TabStop = false;
            this.flatButtonAddCard.UseVisualStyleBackColor = true;
            this.flatButtonAddCard.Click += new System.EventHandler(this.flatButtonAddCard_Click);
            // 
            // flatButtonDelCard
            // 
            resources.ApplyResources(this.flatButtonDelCard, "flatButtonDelCard");
            this.flatButtonDelCard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonDelCard.Image = PictureResources.DelCardPicture;
            this.flatButtonDelCard.Name = "flatButtonDelCard";
            this.flatButtonDelCard.TabStop = false;
            this.flatButtonDelCard.UseVisualStyleBackColor = true;
            this.flatButtonDelCard.Click += new System.EventHandler(this.flatButtonDelCard_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.flatButtonKeyboard);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.stringLabelCode);
            this.groupBox1.Controls.Add(this.flatButtonSearch);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // flatButtonKeyboard
            // 
            resources.ApplyResources(this.flatButtonKeyboard, "flatButtonKeyboard");
            this.flatButtonKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonKeyboard.Image = PictureResources.keybrd;
            this.flatButtonKeyboard.Name = "flatButtonKeyboard";
            this.flatButtonKeyboard.TabStop = false;
            this.flatButtonKeyboard.UseVisualStyleBackColor = false;
            this.flatButtonKeyboard.Click += new System.EventHandler(this.flatButtonKeyboard_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // stringLabelCode
            // 
            resources.ApplyResources(this.stringLabelCode, "stringLabelCode");
            this.stringLabelCode.BackColor = System.Drawing.Color.White;
            this.stringLabelCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stringLabelCode.MaxLenght = 30;
            this.stringLabelCode.Name = "stringLabelCode";
            // 
            // flatButtonSearch
            // 
            resources.ApplyResources(this.flatButtonSearch, "flatButtonSearch");
            this.flatButtonSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonSearch.Image = PictureResources.SearchPicture;
            this.flatButtonSearch.Name = "flatButtonSearch";
            this.flatButtonSearch.TabStop = false;
            this.flatButtonSearch.UseVisualStyleBackColor = false;
            this.flatButtonSearch.Click += new System.EventHandler(this.flatButtonSearch_Click);
            // 
            // flatButtonAddClient
            // 
            resources.ApplyResources(this.flatButtonAddClient, "flatButtonAddClient");
            this.flatButtonAddClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonAddClient.Image = PictureResources.AddClientPicture;
            this.flatButtonAddClient.Name = "flatButtonAddClient";
            this.flatButtonAddClient.TabStop = false;
            this.flatButtonAddClient.UseVisualStyleBackColor = true;
            this.flatButtonAddClient.Click += new System.EventHandler(this.flatButtonAddClient_Click);
            // 
            // flatButtonEditClient
            // 
            resources.ApplyResources(this.flatButtonEditClient, "flatButtonEditClient");
            this.flatButtonEditClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonEditClient.Image = PictureResources.EditClientPicture;
            this.flatButtonEditClient.Name = "flatButtonEditClient";
            this.flatButtonEditClient.TabStop = false;
            this.flatButtonEditClient.UseVisualStyleBackColor = true;
            this.flatButtonEditClient.Click += new System.EventHandler(this.flatButtonEditClient_Click);
            // 
            // flatButtonDelClient
            // 
            resources.ApplyResources(this.flatButtonDelClient, "flatButtonDelClient");
            this.flatButtonDelClient.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonDelClient.Image = PictureResources.DelClientPicture;
            this.flatButtonDelClient.Name = "flatButtonDelClient";
            this.flatButtonDelClient.TabStop = false;
            this.flatButtonDelClient.UseVisualStyleBackColor = true;
            this.flatButtonDelClient.Click += new System.EventHandler(this.flatButtonDelClient_Click);
            // 
            // flatButtonEditCard
            // 
            resources.ApplyResources(this.flatButtonEditCard, "flatButtonEditCard");
            this.flatButtonEditCard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonEditCard.Image = PictureResources.EditCardPicture;
            this.flatButtonEditCard.Name = "flatButtonEditCard";
            this.flatButtonEditCard.TabStop = false;
            this.flatButtonEditCard.UseVisualStyleBackColor = true;
            this.flatButtonEditCard.Click += new System.EventHandler(this.flatButtonEditCard_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.labelCardCode);
            this.groupBox3.Controls.Add(this.labelCardName);
            this.groupBox3.Controls.Add(this.labelPINCode);
            this.groupBox3.Controls.Add(this.labelCardIsPayment);
            this.groupBox3.Controls.Add(this.labelCardLocked);
            this.groupBox3.Controls.Add(this.flatButtonChoiceCard);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // labelCardCode
            // 
            resources.ApplyResources(this.labelCardCode, "labelCardCode");
            this.labelCardCode.BackColor = System.Drawing.Color.White;
            this.labelCardCode.Name = "labelCardCode";
            // 
            // labelCardName
            // 
            resources.ApplyResources(this.labelCardName, "labelCardName");
            this.labelCardName.BackColor = System.Drawing.Color.White;
            this.labelCardName.Name = "labelCardName";
            // 
            // labelPINCode
            // 
            resources.ApplyResources(this.labelPINCode, "labelPINCode");
            this.labelPINCode.BackColor = System.Drawing.Color.White;
            this.labelPINCode.Name = "labelPINCode";
            // 
            // labelCardIsPayment
            // 
            resources.ApplyResources(this.labelCardIsPayment, "labelCardIsPayment");
            this.labelCardIsPayment.BackColor = System.Drawing.Color.White;
            this.labelCardIsPayment.Name = "labelCardIsPayment";
            // 
            // labelCardLocked
            // 
            resources.ApplyResources(this.labelCardLocked, "labelCardLocked");
            this.labelCardLocked.BackColor = System.Drawing.Color.White;
            this.labelCardLocked.Name = "labelCardLocked";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.labelPhone);
            this.groupBox2.Controls.Add(this.labelEmail);
            this.groupBox2.Controls.Add(this.labelBirthday);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.flatButtonForms);
            this.groupBox2.Controls.Add(this.labelClientName);
            this.groupBox2.Controls.Add(this.labelClientGroup);
            this.groupBox2.Controls.Add(this.labelClientLocked);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // labelBirthday
            // 
            resources.ApplyResources(this.labelBirthday, "labelBirthday");
            this.labelBirthday.BackColor = System.Drawing.Color.White;
            this.labelBirthday.Name = "labelBirthday";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // flatButtonForms
            // 
            resources.ApplyResources(this.flatButtonForms, "flatButtonForms");
            this.flatButtonForms.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonForms.Image = PictureResources.AccountsControllerSmallPicture;
            this.flatButtonForms.Name = "flatButtonForms";
            this.flatButtonForms.TabStop = false;
            this.flatButtonForms.UseVisualStyleBackColor = true;
            this.flatButtonForms.Click += new System.EventHandler(this.flatButtonForms_Click);
            // 
            // labelClientName
            // 
            resources.ApplyResources(this.labelClientName, "labelClientName");
            this.labelClientName.BackColor = System.Drawing.Color.White;
            this.labelClientName.Name = "labelClientName";
            // 
            // labelClientGroup
            // 
            resources.ApplyResources(this.labelClientGroup, "labelClientGroup");
            this.labelClientGroup.BackColor = System.Drawing.Color.White;
            this.labelClientGroup.Name = "labelClientGroup";
            // 
            // labelClientLocked
            // 
            resources.ApplyResources(this.labelClientLocked, "labelClientLocked");
            this.labelClientLocked.BackColor = System.Drawing.Color.White;
            this.labelClientLocked.Name = "labelClientLocked";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // flatButtonClear
            // 
            this.flatButtonClear.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonClear, "flatButtonClear");
            this.flatButtonClear.Image = PictureResources.delete;
            this.flatButtonClear.Name = "flatButtonClear";
            this.flatButtonClear.TabStop = false;
            this.flatButtonClear.UseVisualStyleBackColor = true;
            this.flatButtonClear.Click += new System.EventHandler(this.flatButtonClear_Click);
            // 
            // labelEmail
            // 
            resources.ApplyResources(this.labelEmail, "labelEmail");
            this.labelEmail.BackColor = System.Drawing.Color.White;
            this.labelEmail.Name = "labelEmail";
            // 
            // labelPhone
            // 
            resources.ApplyResources(this.labelPhone, "labelPhone");
            this.labelPhone.BackColor = System.Drawing.Color.White;
            this.labelPhone.Name = "labelPhone";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.flatButtonEditCard);
            this.Controls.Add(this.flatButtonDelClient);
            this.Controls.Add(this.flatButtonEditClient);
            this.Controls.Add(this.flatButtonDelCard);
            this.Controls.Add(this.flatButtonAddClient);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.flatButtonAddCard);
            this.Name = "ClientView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.ClientView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.ClientView_ChildShowed);
            this.DiscountMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.ClientView_DiscountMessage);
            this.ChildHided += new System.EventHandler<System.EventArgs>(this.ClientView_ChildHided);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.flatButtonAddCard, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.flatButtonAddClient, 0);
            this.Controls.SetChildIndex(this.flatButtonDelCard, 0);
            this.Controls.SetChildIndex(this.flatButtonEditClient, 0);
            this.Controls.SetChildIndex(this.flatButtonDelClient, 0);
            this.Controls.SetChildIndex(this.flatButtonEditCard, 0);
            this.Controls.SetChildIndex(this.groupBox3, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
