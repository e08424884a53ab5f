/*
 * Serves as the abstract base for cash-desk forms. It subscribes to the shared DeviceManager and
 * re-raises that manager's device messages as its own events, but only while the form is the top
 * form and not yet closed. Forms nest through ChildForm, and key handling, showing, hiding and
 * fast-key enabling are passed down to the child before this form acts. Fast keys bound to buttons
 * are kept in a permanent list and a temporary list. RegisterFastKeys rebuilds the current set
 * from the permanent keys plus, for the top form only, the temporary ones. A user-reason close is
 * cancelled unless Close() on this class was called, and after closing the device handlers are
 * detached asynchronously.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms
{
    public abstract class PCashDeskBaseForm<TController, TPresenter> : PCashDeskView<TController, TPresenter>
           where TController: GuiController<TPresenter>
           where TPresenter : IGuiPresenter
    {
        /// <summary>
        /// Shared instance taken from DeviceManager.GetUniqueInstance in Init; all device input
        /// reaches the form through its events, and the handlers are detached again after Closed.
        /// </summary>
        protected DeviceManager deviceManager;
        /// <summary>
        /// Keys registered right now; RegisterFastKeys rebuilds it and FastKeyDown searches it to
        /// decide whether a pressed key is a fast key.
        /// </summary>
        protected ArrayList currentFastKeys = new ArrayList();
        /// <summary>
        /// Keys that stay registered whether or not this form is on top.
        /// </summary>
        protected ArrayList permanentFastKeys = new ArrayList();
        /// <summary>
        /// Keys registered only while IsTopForm is true.
        /// </summary>
        protected ArrayList temporaryFastKeys = new ArrayList();
        /// <summary>
        /// Maps a FastKey to its FlatButton so registration can enable or disable the button; the
        /// first button given for a key keeps the entry.
        /// </summary>
        protected Hashtable fastButtons = new Hashtable();
        /// <summary>
        /// Nesting depth; passed into MPFormInfo and checked in OnKeyDown when no form is active.
        /// </summary>
        private int currentLevel = 0;
        protected bool fastKeyEnabled = true;        
        protected bool isTopForm = false;
        /// <summary>
        /// When true, OnFormActivated does not raise FormActivated.
        /// </summary>
        protected bool isHiding = false;
        /// <summary>
        /// Only a main form answers DeviceManager.KeyDown in manager_KeyDown.
        /// </summary>
        protected bool isMainForm = false;
        /// <summary>
        /// A modal form makes FastKeyDown return true even when no fast key was committed.
        /// </summary>
        protected bool isModal = false;
        /// <summary>
        /// Set in the Closed handler; stops device messages and FastKeyPressed from being raised
        /// afterwards.
        /// </summary>
        protected bool isClosed = false;
        /// <summary>
        /// Set by Close(); FormClosing lets a UserClosing close through only when this is true.
        /// </summary>
        private bool isNeedClose = false;		
        /// <summary>
        /// When true, FastKeyDown returns true after handling the key, whatever was committed.
        /// </summary>
        protected bool blockFastKey = false;
        protected BaseView ownerForm = null;
        protected BaseView childForm = null;        
        
        public PCashDeskBaseForm()
            : base()
        {
            // The designer panels are created before Init, because later profile setup in InitView
            // and the size properties read them.
            this.InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// Setting a child makes this form non-top, and clearing it makes it top again. Through
        /// IsTopForm this re-registers fast keys and raises FormActivated or FormDeactivated.
        /// </summary>
        public override BaseView ChildForm
        {
            get { return this.childForm; }
            set 
            { 
                this.childForm = value;
                this.IsTopForm = this.childForm == null;
            }
        }

        /// <summary>
        /// Hides Form.Close rather than overriding it, so a call through a Form-typed reference
        /// skips setting the flag. The flag must be set before base.Close, because FormClosing
        /// reads it.
        /// </summary>
        public void Close()
        {
            this.isNeedClose = true;
            base.Close();
        }        

        #region Methods

        /// <summary>
        /// Recurses down the child chain to the deepest form, which reports where its own child
        /// should go: ChildLocation, ChildSize, its level and itself.
        /// </summary>
        public override  MPFormInfo ChildInfo
        {
            get 
            {
                if (ChildForm != null)
                    return this.ChildForm.ChildInfo;
                else
                    return new MPFormInfo(this.ChildLocation, this.ChildSize, this.CurrentLevel, this); ;
            }
        }

        public bool IsTopForm
        {
            get { return isTopForm; }
            set 
            {
                // Only a real change resets DeviceManager input and raises an activation event, so
                // setting the same value twice raises nothing.
                bool changed = (this.isTopForm != value);
                this.isTopForm = value;
                if (changed)
                {
                    this.deviceManager.ResetInputEvents();
                    if (this.isTopForm)
                        this.OnFormActivated();
                    else
                        this.OnFormDeactivated();                  
                }
                // Runs on every set, so temporary keys are added or dropped as top status changes
                // even when the value is unchanged.
                this.RegisterFastKeys();                
            }
        }

        public override bool FastKeyEnabled
        {
            get
            {
                return fastKeyEnabled;
            }
            set
            {
                // Disabling unregisters every current key and disables its button. Enabling
                // rebuilds the set with RegisterFastKeys.
                this.fastKeyEnabled = value;
                if (this.fastKeyEnabled)
                    RegisterFastKeys();
                else
                    UnRegisterFastKeys();                
                // Passes the flag down so the whole child chain is switched together.
                if (childForm != null)
                    childForm.FastKeyEnabled = this.fastKeyEnabled;
            }
        }

        public override void ChildHide()
        {
        }

        public override void ChildShow(MPFormInfo info)
        {
        }
       
        /// <summary>
        /// Hides the child chain first, then this form; ShowCashDeskForm shows them in the same
        /// child-first order.
        /// </summary>
        public override void HideCashDeskForm()
        {
            if (ChildForm != null)
                ChildForm.HideCashDeskForm();
            this.Hide();
        }

        public override void ShowCashDeskForm()
        {
            if (ChildForm != null)
                ChildForm.ShowCashDeskForm();
            base.Show();
        }

        #region Fast Key

        /// <summary>
        /// Offers the key to the child first. If the child commits it, this form does not handle
        /// it. Returns true when fast keys are disabled, when blockFastKey is set, when the form is
        /// modal, or when the child committed; otherwise it returns whether this form committed.
        /// Example: a non-modal form with no child gets NumPad5, which is mapped to D5; if D5 is
        /// current and the FastKeyPressed handlers leave IsCommit false, the result is false.
        /// </summary>
        public override bool FastKeyDown(object sender, System.Windows.Forms.KeyEventArgs e, out bool fastKeyCommited)
        {
            bool chldCommited = false;
            fastKeyCommited = false;
            if (!this.FastKeyEnabled)
                return true;

            if (ChildForm != null)
                chldCommited = ChildForm.FastKeyDown(sender, e, out fastKeyCommited);

            // KeyData includes modifier bits, so the keypad mapping below matches only keys
            // pressed without Shift, Ctrl or Alt.
            Keys key = e.KeyData;

            // Folds keypad digits, plus and minus onto the main-keyboard codes, so a profile key
            // defined as D0..D9, Oemplus or OemMinus fires from either keyboard.
            switch (key)
            {
                case Keys.NumPad0: key = Keys.D0;break;
                case Keys.NumPad1: key = Keys.D1; break;
                case Keys.NumPad2: key = Keys.D2; break;
                case Keys.NumPad3: key = Keys.D3; break;
                case Keys.NumPad4: key = Keys.D4; break;
                case Keys.NumPad5: key = Keys.D5; break;
                case Keys.NumPad6: key = Keys.D6; break;
                case Keys.NumPad7: key = Keys.D7; break;
                case Keys.NumPad8: key = Keys.D8; break;
                case Keys.NumPad9: key = Keys.D9; break;
                case Keys.Add: key = Keys.Oemplus; break;
                case Keys.Subtract: key = Keys.OemMinus; break;
            }
            //является ли нажатая клавиша быстрой
            bool isFastKey = false;
            foreach (FastKey fk in this.currentFastKeys)
                if (fk.Key == key)
                {
                    isFastKey = true;
                    break;
                }

            //если дочерняя форма не обработала клавишу, то обрабатываем её у себя
            if (!chldCommited)
                if (isFastKey)
                {
                    // Tells the device manager that a fast key was taken before the FastKeyPressed
                    // handlers run.
                    this.deviceManager.FastKeyCommited = true;
                    fastKeyCommited = this.OnFastKeyPressed(key);
                }
            if (blockFastKey)
                return true;

            // A non-modal form whose child did not commit reports its own result; every other case
            // reports the key as handled.
            if ((!this.isModal)&&(!chldCommited))
                return fastKeyCommited;
            return true;
        }            


        #endregion

        /// <summary>
        /// Инициализация.
        /// </summary>                
        private void Init()
        {
            #region Init DeviceManager

            // One DeviceManager is shared by all forms, so each form subscribes its own handlers
            // here and they all receive every message; the IsTopForm checks in the handlers decide
            // which form reacts.
            this.deviceManager = DeviceManager.GetUniqueInstance();
            this.Closed += new EventHandler(CashDeskBaseForm_Closed);
            this.deviceManager.KeyDown += new EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.KeyDownEventArgs>(manager_KeyDown);
            this.deviceManager.AutorizationMessage += new EventHandler<StringMessageEventArgs>(deviceManager_AutorizationMessage);
            this.deviceManager.DiscountMessage += new EventHandler<StringMessageEventArgs>(deviceManager_DiscountMessage);
            this.deviceManager.KeyBoardMessage += new EventHandler<StringMessageEventArgs>(deviceManager_KeyBoardMessage);
            this.deviceManager.SumEnterMessage += new EventHandler<StringMessageEventArgs>(deviceManager_SummaMessage);
            this.deviceManager.ScaleMessage += new EventHandler<StringMessageEventArgs>(deviceManager_ScaleMessage);
            this.deviceManager.ArticleMessage += new EventHandler<StringMessageEventArgs>(deviceManager_ArticleMessage);

            // Language changes are re-raised through OnAppInputLanguageChanged, which also bubbles
            // them to the owner form.
            this.InputLanguageChanged += new InputLanguageChangedEventHandler(CashDeskBaseForm_InputLanguageChanged);
            this.FormClosing += new FormClosingEventHandler(CashDeskBaseForm_FormClosing);

            // KeyPreview lets OnKeyDown see keys before the focused control does, so fast keys
            // work from any control.
            this.KeyPreview = true;
            this.ControlBox = false;
            #endregion            
        }


        /// <summary>
        /// Устанавливает настройки контролов согласно установленному профилю.
        /// </summary>
        protected override void InitView()
        {
            // Runs the base setup first, then applies profile colours and layout only when a
            // profile is present; with no profile the designer defaults stay.
            base.InitView();
            if (this.Profile != null)
            {
                this.captionPanel.BackColor = Profile.Colors[UserColors.BorderColor];
                this.BackColor = Profile.Colors[UserColors.BackColor];

                this.SetColtrolFontColor(this, Profile.Colors[UserColors.FontColor]);
                this.SetColtrolFontColor(captionPanel, Profile.Colors[UserColors.CaptionTextColor]);

                // The top button panel is hidden when the profile asks for the default screen
                // size.
                this.topButtonPanel.Visible = !this.Profile.Parameters[QuaneRen.MP2003.Globals.CashDesk.CashPvg.UseScreenWithDefaultSize];
                if (this.Profile.Parameters[QuaneRen.MP2003.Globals.CashDesk.CashPvg.UseVideoWatch])
                {
                    // With video watch on, the caption's right indent takes the profile width, or
                    // 64 when the parameter has no value.
                    this.rightIndentPanel.Width = this.Profile.Parameters.GetIntParameter(QuaneRen.MP2003.Globals.CashDesk.CashPvg.VideoWatchScreenWidth)
                                                        .HasValue ?
                                                            this.Profile.Parameters.GetIntParameter(QuaneRen.MP2003.Globals.CashDesk.CashPvg.VideoWatchScreenWidth).Value :
                                                            64;
                }
            }
        }        

        #region Events

        /// <summary>
        /// Each device handler follows the same pattern. It skips messages already being processed,
        /// acts only while this form is on top and open, and runs the re-raise on the view thread
        /// through DoOperationTheViewThread. The OnX method checks isClosed again, because the form
        /// may close between queuing and running.
        /// </summary>
        void deviceManager_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            if (!e.AlreadyWorking)
            {
                if (this.IsTopForm && (!this.isClosed))
                    this.DoOperationTheViewThread(new MethodInvoker(
                        delegate() { this.OnKeyBoardMessage(sender, e); }));
            }
        }

        void deviceManager_DiscountMessage(object sender, StringMessageEventArgs e)
        {
            if (!e.AlreadyWorking)
            {
                if (this.IsTopForm && (!this.isClosed))
                    this.DoOperationTheViewThread(new MethodInvoker(
                        delegate() { this.OnDiscountMessage(sender, e); }));
            }
        }

        void deviceManager_AutorizationMessage(object sender, StringMessageEventArgs e)
        {
            if (!e.AlreadyWorking)
            {
                if (this.IsTopForm && (!this.isClosed))
                    this.DoOperationTheViewThread(new MethodInvoker(
                        delegate() { this.OnAutorizationMessage(sender, e); }));
            }
        }

        void deviceManager_SummaMessage(object sender, StringMessageEventArgs e)
        {
            if (!e.AlreadyWorking)
            {
                if (this.IsTopForm && (!this.isClosed))
                    this.DoOperationTheViewThread(new MethodInvoker(
                        delegate() { this.OnSummaMessage(sender, e); }));
            }
        }

        void deviceManager_ScaleMessage(object sender, StringMessageEventArgs e)
        {
            if (!e.AlreadyWorking)
            {
                if (this.IsTopForm && (!this.isClosed))
                    this.DoOperationTheViewThread(new MethodInvoker(
                        delegate() { this.OnScaleMessage(sender, e); }));
            }
        }

        void deviceManager_ArticleMessage(object sender, StringMessageEventArgs e)
        {
            if (!e.AlreadyWorking)
            {
                if (this.IsTopForm && (!this.isClosed))
                    this.DoOperationTheViewThread(new MethodInvoker(
                        delegate() { this.OnArticleMessage(sender, e); }));
            }
        }

        /// <summary>
        /// Only UserClosing is blocked; other close reasons always go through. Close() on this
        /// class sets isNeedClose so its own close is allowed.
        /// </summary>
        private void CashDeskBaseForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = e.CloseReason == CloseReason.UserClosing && (!this.isNeedClose);
        }

        /// <summary>
        /// Only the main form routes DeviceManager key presses into FastKeyDown and writes the
        /// commit result back to the event args. Passing the args as KeyEventArgs requires
        /// KeyDownEventArgs to derive from it.
        /// </summary>
        void manager_KeyDown(object sender, KeyDownEventArgs e)
        {
            if (this.isMainForm)
            {
                bool fastKeyCommited;
                this.FastKeyDown(sender, e, out fastKeyCommited);
                e.FastKeyCommited = fastKeyCommited;
            }
        }       

        /// <summary>
        /// Both mouse handlers ignore senders that are not buttons and buttons whose Tag is not a
        /// FastKey. InitFastButton sets the Tag.
        /// </summary>
        void button_MouseLeave(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button == null) return;

            FastKey key = button.Tag as FastKey;
            if (key == null) return;
            this.OnFastKeyLeave(this, key);
        }

        /// <summary>
        /// MouseMove fires repeatedly while the pointer moves, so OnFastKeyEnter is raised on each
        /// move, not once on entry.
        /// </summary>
        void button_MouseMove(object sender, MouseEventArgs e)
        {
            Button button = sender as Button;
            if (button == null) return;

            FastKey key = button.Tag as FastKey;
            if (key == null) return;
            this.OnFastKeyEnter(this, key);
        }

        private void CashDeskBaseForm_InputLanguageChanged(object sender, InputLanguageChangedEventArgs e)
        {
            this.OnAppInputLanguageChanged(e);
        }

        /// <summary>
        /// Marks the form closed and resets input at once, so no further messages are re-raised.
        /// The seven handlers are then removed on a thread-pool thread by the delegate's
        /// BeginInvoke.
        /// </summary>
        private void CashDeskBaseForm_Closed(object sender, EventArgs e)
        {
            this.isClosed = true;
            this.deviceManager.ResetInputEvents();
            MethodInvoker invpkr = new MethodInvoker(
                delegate()
                {
                    this.deviceManager.KeyDown -= new EventHandler<KeyDownEventArgs>(manager_KeyDown);
                    this.deviceManager.AutorizationMessage -= new EventHandler<StringMessageEventArgs>(deviceManager_AutorizationMessage);
                    this.deviceManager.DiscountMessage -= new EventHandler<StringMessageEventArgs>(deviceManager_DiscountMessage);
                    this.deviceManager.KeyBoardMessage -= new EventHandler<StringMessageEventArgs>(deviceManager_KeyBoardMessage);
                    this.deviceManager.SumEnterMessage -= new EventHandler<StringMessageEventArgs>(deviceManager_SummaMessage);
                    this.deviceManager.ScaleMessage -= new EventHandler<StringMessageEventArgs>(deviceManager_ScaleMessage);
                    this.deviceManager.ArticleMessage -= new EventHandler<StringMessageEventArgs>(deviceManager_ArticleMessage);
                }
            );
            invpkr.BeginInvoke(null, null);
        }        

        #endregion

        #region Внутренние методы

        #region Propertyes

        /// <summary>
        /// Рассчитывает размер дочерней формы. высота дочерней формы равна высоте родительской, за вычетом панели информации,
        /// панели заголовка формы, и линии верхней границы.
        /// </summary>
        protected virtual System.Drawing.Size ChildSize
        {
            // Full width; the height loses the info panel, the caption and 2 border pixels.
            // Example: designer height 336 - 40 - 33 - 2 = 261.
            get { return new System.Drawing.Size(this.Width, this.Height - this.infoPanel.Height - this.captionPanel.Height - 2); }
        }

        /// <summary>
        /// Клавиши Up/Down профиля переводят выбор списка на строку вверх или вниз, не выходя за его пределы.
        /// </summary>
        /// <returns>true, если нажата одна из этих клавиш</returns>
        protected bool MoveListSelection(ListBox list, Keys key)
        {
            // Down gives step 1, Up gives -1, any other key gives 0. The move is applied only if
            // the new index stays within the item range. Example: with 3 items at index 2, Down
            // gives 3, which is not below 3, so nothing changes but the method still returns true;
            // with no selection (-1), Down selects index 0.
            int step = key == Profile.FastKeys[FastKeys.Down].Key ? 1 : key == Profile.FastKeys[FastKeys.Up].Key ? -1 : 0;
            if (step != 0 && list.SelectedIndex + step >= 0 && list.SelectedIndex + step < list.Items.Count)
                list.SelectedIndex += step;
            return step != 0;
        }

        /// <summary>
        /// Рассчитывает координаты дочерней формы.
        /// </summary>
        protected virtual System.Drawing.Point ChildLocation
        {
            // X is always 0; Y is the form's top plus the caption height plus 1 for the top border
            // line. Example: Location.Y 100 with caption 33 gives 134.
            get { return new System.Drawing.Point(0, this.Location.Y + this.captionPanel.Height + 1); }
        }

        #endregion

        #endregion

        #region Protected Methods        

        /// <summary>
        /// Инициализирует быструю клавишу, назначенную кнопке.
        /// </summary>
        /// <param name="resize">Регулировать ли автоматически размер кнопки (в зависимости от текста)</param>
        public override void InitFastButton(FlatButton button, FastKeys fastKey, bool permanent, bool resize,
            bool addDescription, bool addShortDescription)
        {
            // Registers nothing by itself. The key only becomes active on the next
            // RegisterFastKeys, which runs when IsTopForm or FastKeyEnabled is set.
            FastKey fk = this.Profile.FastKeys[fastKey];
            if (!this.fastButtons.ContainsKey(fk))
                this.fastButtons.Add(fk, button);
            // Builds the text as short description, then " - ", then full description. Example:
            // short "F2" and description "Pay" with both flags give "F2 - Pay"; with only
            // addDescription the text is "Pay".
            button.Text = "";
            if (addShortDescription)
                button.Text = fk.ShortDescription;
            button.Tag = fk;                
            // Handlers are removed before they are added, so calling this again for the same
            // button does not attach them twice.
            button.MouseLeave -= new EventHandler(button_MouseLeave);
            button.MouseMove -= new MouseEventHandler(button_MouseMove);
            
            button.MouseLeave += new EventHandler(button_MouseLeave);
            button.MouseMove += new MouseEventHandler(button_MouseMove);

            if (addDescription)
            {
                if (addShortDescription)
                {
                    button.Text = button.Text + " - "; //текст кнопки в виде: КОД- "описание"
                }
            }
            if (addDescription)
            {
                button.Text = button.Text + fk.Description;
            }
            if (resize)
            {
                // Width is the button height plus the measured text width plus 6. Example: height
                // 30 and text 50 give 86, and with video watch on and no space parameter another
                // 20 makes 106.
                Graphics gr = button.CreateGraphics();
                Size sz = gr.MeasureString(button.Text, button.Font).ToSize();
                button.Width = button.Height + sz.Width + 6;
                if (this.Profile.Parameters[CashPvg.UseVideoWatch])
                {
                    button.Width += this.Profile.Parameters.GetIntParameter(CashPvg.VideoWatchFastKeysVideoSpace).HasValue ?
                        this.Profile.Parameters.GetIntParameter(CashPvg.VideoWatchFastKeysVideoSpace).Value : 20;
                }
                gr.Dispose();
            }
            // The lists are checked separately, so calling again with the other permanent flag
            // leaves the key in both lists.
            if (permanent)
            {
                if (!this.permanentFastKeys.Contains(fk))
                    this.permanentFastKeys.Add(fk);
            }
            else
            {
                if (!this.temporaryFastKeys.Contains(fk))
                    this.temporaryFastKeys.Add(fk);
            }
        }

        /// <summary>
        /// Registers the key for this form without a button, so no button is enabled or disabled
        /// for it.
        /// </summary>
        public override void InitFastButton(FastKeys fastKey, bool permanent)
        {
            FastKey fk = this.Profile.FastKeys[fastKey];
            if (permanent)
            {
                if (!this.permanentFastKeys.Contains(fk))
                    this.permanentFastKeys.Add(fk);
            }
            else
            {
                if (!this.temporaryFastKeys.Contains(fk))
                    this.temporaryFastKeys.Add(fk);
            }
        }
        
        public override void InitFastButton(FlatButton button, FastKeys fastKey, bool permanent)
        {
            // Defaults to resizing the button and showing only the short description.
            InitFastButton(button, fastKey, permanent, true, false, true);
        }

        /// <summary>
        /// Отменяет назначение всех быстрых клавиш для данной формы.
        /// </summary>
        protected void ClearFastKeys()
        {
            // Leaves currentFastKeys and the profile's current keys untouched; they are dropped
            // when RegisterFastKeys next unregisters the old set.
            this.permanentFastKeys.Clear();
            this.temporaryFastKeys.Clear();
        }

        /// <summary>
        /// Регистрирует быстрые клавиши.
        /// </summary>
        protected void RegisterFastKeys()
        {
            // The previous set is unregistered first, so the profile's current keys and the button
            // states never keep keys from the old set.
            this.UnRegisterFastKeys();
            this.currentFastKeys.Clear();
            this.currentFastKeys.AddRange(this.permanentFastKeys);
            if (this.IsTopForm)
                this.currentFastKeys.AddRange(this.temporaryFastKeys);
            foreach (FastKey fk in this.currentFastKeys)
            {
                // The profile's current-key registry is shared, so this form's keys are added to
                // it alongside those of other registered forms.
                this.Profile.FastKeys.AddCurrentFastKey(fk.FastKeyValue);
                // Keys registered without a button have no map entry; the indexer then returns
                // null and the key is skipped.
                FlatButton button = (FlatButton)this.fastButtons[fk];
                if (button != null)
                    button.Enabled = true;
            }
        }

        /// <summary>
        /// Отменяет регистрацию быстрых клавиш.
        /// </summary>
        protected void UnRegisterFastKeys()
        {            
            foreach (FastKey fk in this.currentFastKeys)
            {
                this.Profile.FastKeys.RemoveCurrentFastKey(fk.FastKeyValue);                
                FlatButton button = (FlatButton)this.fastButtons[fk];
                if (button != null)
                    button.Enabled = false;
            }
        }

        /// <summary>
        /// Отменяет назначение быстрой клавиши для данной формы.
        /// </summary>
        protected void ClearFastKey(FastKeys fastKey)
        {
            // Removes the key from the profile, from all three lists and from the button map. The
            // button itself is not disabled, but it is no longer re-enabled by registration.
            FastKey fk = this.Profile.FastKeys[fastKey];
            this.Profile.FastKeys.RemoveCurrentFastKey(fk.FastKeyValue);
            this.currentFastKeys.Remove(fk);
            if (this.permanentFastKeys.Contains(fk))
                this.permanentFastKeys.Remove(fk);
            if (this.temporaryFastKeys.Contains(fk))
                this.temporaryFastKeys.Remove(fk);
            if (this.fastButtons.ContainsKey(fk))
                this.fastButtons.Remove(fk);
        }

        #region Color        

        /// <summary>
        /// Устанавливает цвет шрифта для данного контрола и всех дочерних
        /// </summary>
        protected void SetColtrolFontColor(Control control, Color color)
        {
            // Recurses through every nested control, so panels and their children all get the
            // colour.
            control.ForeColor = color;
            foreach (Control ctrl in control.Controls)
                SetColtrolFontColor(ctrl, color);
        }

        #endregion

        #region Key Down        


        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Forwards a key when this form is the active form, when no form is active and this is
            // level 0, or when it is the top form. base.OnKeyDown is not called, so subscribers to
            // this form's KeyDown event are not raised.
            if (Form.ActiveForm == this || (Form.ActiveForm == null && this.CurrentLevel == 0) ||
                this.IsTopForm)
            {
                // Cleared before forwarding, so FastKeyDown can set it again for this press only.
                this.deviceManager.FastKeyCommited = false;
                this.deviceManager.OnFormKeyDown(e);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Every key character goes to the device manager; base.OnKeyPress is not called, so
            // the form's KeyPress event is not raised.
            this.deviceManager.OnKeyPress(e.KeyChar);
        }        

        /// <summary>
        /// Текущий уровень вложенности формы
        /// </summary>
        protected int CurrentLevel
        {
            get { return currentLevel; }
            set { currentLevel = value; }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region Events
        /// <summary>
        /// Клавиатура.
        /// </summary>
        [Category("DeviceManager"),
        Description("")]
        public event EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs> KeyBoardMessage;
        /// <summary>
        /// Each of these OnX methods re-checks isClosed on the view thread before raising its
        /// event.
        /// </summary>
        private void OnKeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            if ((this.KeyBoardMessage != null) && (!this.isClosed))
                this.KeyBoardMessage(sender, e);
        }

        /// <summary>
        /// Карта скидок.
        /// </summary>
        [Category("DeviceManager"),
        Description("")]
        public event EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs> DiscountMessage;
        private void OnDiscountMessage(object sender, StringMessageEventArgs e)
        {
            if ((this.DiscountMessage != null) && (!this.isClosed))
                this.DiscountMessage(sender, e);
        }

        /// <summary>
        /// Сканер штриходов (авторизации).
        /// </summary>
        [Category("DeviceManager"),
        Description("")]
        public event EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs> AutorizationMessage;
        private void OnAutorizationMessage(object sender, StringMessageEventArgs e)
        {
            if ((this.AutorizationMessage != null) && (!this.isClosed))
                this.AutorizationMessage(sender, e);
        }

        /// <summary>
        /// Строка с суммой.
        /// </summary>
        [Category("DeviceManager"),
        Description("")]
        public event EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs> SummaMessage;
        private void OnSummaMessage(object sender, StringMessageEventArgs e)
        {
            if ((this.SummaMessage != null) && (!this.isClosed))
                this.SummaMessage(sender, e);
        }

        /// <summary>
        /// Весы.
        /// </summary>
        [Category("DeviceManager"),
        Description("")]
        public event EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs> ScaleMessage;
        private void OnScaleMessage(object sender, StringMessageEventArgs e)
        {
            if ((this.ScaleMessage != null) && (!this.isClosed))
                this.ScaleMessage(sender, e);
        }

        /// <summary>
        /// Штриходы товара.
        /// </summary>
        [Category("DeviceManager"),
        Description("")]
        public event EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs> ArticleMessage;
        private void OnArticleMessage(object sender, StringMessageEventArgs e)
        {
            if ((this.ArticleMessage != null) && (!this.isClosed))
                this.ArticleMessage(sender, e);
        }
        /// <summary>
        /// Событие вызывается при перемещении мыши над быстрой клавишей.
        /// </summary>
        [Category("CashDesk"),
        Description("Событие вызывается при перемещении мыши над быстрой клавишей.")]
        public event EventHandler<FastKeyEventArgs> FastKeyEnter;
        /// <summary>
        /// Raises the event here, then bubbles it up the owner chain with the original sender, so
        /// every ancestor hears a hover over a child's button.
        /// </summary>
        public override void OnFastKeyEnter(object sender, FastKey key)
        {
            FastKeyEventArgs e = new FastKeyEventArgs(key);
            if (this.FastKeyEnter != null)
                this.FastKeyEnter(sender, e);
            if (this.OwnerForm != null)
                this.OwnerForm.OnFastKeyEnter(sender, key);
        }

        /// <summary>
        /// Событие вызывается при уходе мыши с быстрой клавиши.
        /// </summary>
        [Category("CashDesk"),
        Description("Событие вызывается при уходе мыши с быстрой клавиши.")]
        public event EventHandler<FastKeyEventArgs> FastKeyLeave;

        /// <summary>
        /// Mirrors OnFastKeyEnter: raises locally, then passes up to the owner with the same
        /// sender.
        /// </summary>
        public override void OnFastKeyLeave(object sender, FastKey key)
        {
            FastKeyEventArgs e = new FastKeyEventArgs(key);
            if (this.FastKeyLeave != null)
                this.FastKeyLeave(sender, e);
            if (this.OwnerForm != null)
                this.OwnerForm.OnFastKeyLeave(sender, key);

        }

        /// <summary>
        /// Событие вызывается при нажатии активной быстрой клавиши.
        /// </summary>
        [Category("CashDesk"),
        Description("Событие вызывается при нажатии активной быстрой клавиши.")]
        public event EventHandler<FastKeyPressedEventArgs> FastKeyPressed;
        /// <summary>
        /// Handlers claim the key by setting IsCommit. With no handlers, or once the form is
        /// closed, the result is whatever IsCommit holds on a new args object.
        /// </summary>
        protected virtual bool OnFastKeyPressed(Keys key)
        {
            FastKeyPressedEventArgs e = new FastKeyPressedEventArgs(key);
            if ((this.FastKeyPressed != null) && (!this.isClosed))
                this.FastKeyPressed(this, e);
            return e.IsCommit;
        }

        /// <summary>
        /// Событие вызывается при изменение языка.
        /// </summary>
        [Category("CashDesk"),
        Description("Событие вызывается при изменение языка.")]
        public event EventHandler<InputLanguageChangedEventArgs> AppInputLanguageChanged;

        /// <summary>
        /// Raised here first and then passed up through OwnerForm, so the whole owner chain sees
        /// the change.
        /// </summary>
        public override void OnAppInputLanguageChanged(InputLanguageChangedEventArgs e)
        {
            if (this.AppInputLanguageChanged != null)
                this.AppInputLanguageChanged(this, e);
            if (this.OwnerForm != null)
                this.OwnerForm.OnAppInputLanguageChanged(e);

        }

        /// <summary>
        /// Событие вызывается при активации формы(т. е. когда форма становится самой верхней).
        /// </summary>
        [Category("CashDesk"),
        Description("Событие вызывается при активации формы(т. е. когда форма становится самой верхней).")]
        public event EventHandler<EventArgs> FormActivated;
        /// <summary>
        /// Called from the IsTopForm setter when the form becomes top; suppressed while isHiding is
        /// set.
        /// </summary>
        protected virtual void OnFormActivated()
        {
            if ((!this.isHiding) && (this.FormActivated != null))
                this.FormActivated(this, EventArgs.Empty);
        }

        /// <summary>
        /// Событие вызывается при деактивации формы(т. е. когда форма перестаёт быть самой верхней).
        /// </summary>
        [Category("CashDesk"),
        Description("Событие вызывается при деактивации формы(т. е. когда форма перестаёт быть самой верхней).")]
        public event EventHandler<EventArgs> FormDeactivated;
        protected virtual void OnFormDeactivated()
        {
            if (this.FormDeactivated != null)
                this.FormDeactivated(this, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// Returns null when there is no controller, so callers must handle a missing service.
        /// </summary>
        public override IKeyboardService KeyboardService
        {
            get
            {
                if (Controller == null)
                    return null;
                return Controller.KeyboardService;
            }
        }

        /// <summary>
        /// Target for bubbling fast-key hover and language events; null ends the chain.
        /// </summary>
        protected BaseView OwnerForm
        {
            get
            {
                return ownerForm;
            }
            set
            {
                ownerForm = value;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.infoPanel = new System.Windows.Forms.Panel();
            this.topPanel = new System.Windows.Forms.Panel();
            this.captionPanel = new System.Windows.Forms.Panel();
            this.topButtonPanel = new System.Windows.Forms.Panel();
            this.rightIndentPanel = new System.Windows.Forms.Panel();
            this.captionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 295);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(528, 1);
            this.bottomPanel.TabIndex = 7;
            // 
            // infoPanel
            // 
            this.infoPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.infoPanel.Location = new System.Drawing.Point(0, 296);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.Size = new System.Drawing.Size(528, 40);
            this.infoPanel.TabIndex = 6;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 33);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(528, 1);
            this.topPanel.TabIndex = 9;
            // 
            // captionPanel
            // 
            this.captionPanel.Controls.Add(this.topButtonPanel);
            this.captionPanel.Controls.Add(this.rightIndentPanel);
            this.captionPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionPanel.Location = new System.Drawing.Point(0, 0);
            this.captionPanel.Name = "captionPanel";
            this.captionPanel.Size = new System.Drawing.Size(528, 33);
            this.captionPanel.TabIndex = 8;
            // 
            // topButtonPanel
            // 
            this.topButtonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.topButtonPanel.Location = new System.Drawing.Point(328, 0);
            this.topButtonPanel.Name = "topButtonPanel";
            this.topButtonPanel.Size = new System.Drawing.Size(200, 33);
            this.topButtonPanel.TabIndex = 4;
            // 
            // rightIndentPanel
            // 
            this.rightIndentPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightIndentPanel.Location = new System.Drawing.Point(528, 0);
            this.rightIndentPanel.Name = "rightIndentPanel";
            this.rightIndentPanel.Size = new System.Drawing.Size(0, 33);
            this.rightIndentPanel.TabIndex = 5;
            // 
            // PCashDeskBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(201)))));
            this.ClientSize = new System.Drawing.Size(528, 336);
            this.ForeColor = System.Drawing.Color.Black;
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.captionPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.infoPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PCashDeskBaseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PCashDeskBaseForm";
            this.captionPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The designer panels: captionPanel holds topButtonPanel and rightIndentPanel, and
        /// infoPanel and captionPanel heights feed ChildSize and ChildLocation.
        /// </summary>
        protected System.Windows.Forms.Panel bottomPanel;
        protected System.Windows.Forms.Panel infoPanel;
        protected System.Windows.Forms.Panel topPanel;
        protected System.Windows.Forms.Panel captionPanel;
        protected System.Windows.Forms.Panel topButtonPanel;
        protected System.Windows.Forms.Panel rightIndentPanel;
    }
}
