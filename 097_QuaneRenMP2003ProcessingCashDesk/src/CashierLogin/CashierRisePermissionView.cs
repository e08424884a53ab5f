/*
 * Collects a password, typed or sent by a device, and passes it with the sending device to the
 * controller to authorize a permission raise. When the ChildShowed event fires, Init applies
 * profile colours, registers the accept and cancel fast keys and shows the controller's permission
 * description. The OK button, the accept fast key and a complete device message all lead to
 * Authorization, which reports failures through the controller's message service and then clears
 * the entry. The cancel button and cancel fast key call the controller's Cancel.
 */
using System;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Dialogs;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.CashierLogin;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CashierLogin
{
    public class CashierRisePermissionView : CashierRisePermissionView1
    {
        public CashierRisePermissionView()
        {
            InitializeComponent();
        }

        #region Private Members...

        /// <summary>
        /// Device from the latest authorization message, handed to Controller.Authorization. It is
        /// null until a message arrives and is never cleared, so a later OK press still passes the
        /// last sending device.
        /// </summary>
        private Device device;

        /// <summary>
        /// Runs from the ChildShowed handler, not the constructor, so Controller must already be
        /// set when the view is shown, since PermissionDescription and the services are read
        /// through it.
        /// </summary>
        private void Init()
        {
            LocalCompManagment.ActivateApplication(this);

            captionPanel.BackColor = Profile.Colors[UserColors.POPUP_COLOR];
            SetColtrolFontColor(captionPanel, 
                                Profile.Colors[UserColors.POPUP_TEXT_COLOR]);

            // Shows the current input language as an upper-case two-letter code, for example "EN".
            languageButton.Text = InputLanguage.CurrentInputLanguage.Culture.
                TwoLetterISOLanguageName.ToUpper();

            // Starts each showing with an empty password.
            passwordLabel.Text = "";

            InitFastButton(okButton, FastKeys.ACEPT_BUTTON, false, false, true, true);
            InitFastButton(flatButtonCancel, FastKeys.CANCEL_BUTTON, false, false, true, true);

            RegisterFastKeys();

            lblDescription.Text = Controller.PermissionDescription;
        }

        private void Cancel()
        {
            Controller.Cancel();
        }

        private void Authorization()
        {
            // Controller errors are logged and shown as a message rather than escaping into the
            // click, key or device handler that called this.
            try
            {
                Controller.Authorization(passwordLabel.Text, device);
            }
            catch(Exception ex)
            {
                Log.Write(ex, this);
                Controller.MessageService.ShowError(ex.Message);
            }
            // Runs after both success and failure, so a rejected password is not submitted again
            // by a second OK press.
            passwordLabel.Text = string.Empty;
        }

        #endregion

        private void virtualKeyboard_Click(object sender, EventArgs e)
        {
            Controller.KeyboardService.ShowKeyboard(true);
        }

        /// <summary>
        /// Keeps the language button in step when the input language changes outside this form.
        /// </summary>
        private void CashierRisePermissionView_AppInputLanguageChanged(object sender, 
                                                                       InputLanguageChangedEventArgs e)
        {
            languageButton.Text = e.InputLanguage.Culture.
              TwoLetterISOLanguageName.ToUpper();
        }

        /// <summary>
        /// Steps to the next installed input language and wraps around. With three languages and
        /// the current one at index 2, it moves to index 0. If the current language is not in the
        /// list, nothing changes.
        /// </summary>
        private void languageButton_Click(object sender, EventArgs e)
        {
            int index = InputLanguage.InstalledInputLanguages.
                  IndexOf(InputLanguage.CurrentInputLanguage);
            if(index == -1)
            {
                return;
            }
            if(index < InputLanguage.InstalledInputLanguages.Count - 1)
            {
                InputLanguage.CurrentInputLanguage = 
                    InputLanguage.InstalledInputLanguages[index + 1];
            }
            else
            {
                if(InputLanguage.InstalledInputLanguages.Count > 0)
                {
                    InputLanguage.CurrentInputLanguage = 
                        InputLanguage.InstalledInputLanguages[0];
                }
            }
        }

        private void CashierRisePermissionView_ChildShowed(object sender, 
                                                           EventArgs e)
        {
            Init();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Authorization();
        }

        /// <summary>
        /// A fragment is appended to the label. A complete message replaces the label text and is
        /// authorized at once, without an OK press.
        /// </summary>
        private void CashierRisePermissionView_AutorizationMessage(object sender, 
                                                                   StringMessageEventArgs e)
        {
            device = e.Device;
            if(e.PieceOfMessage)
            {
                passwordLabel.AddString(e.Message);
            }
            else
            {
                passwordLabel.Text = e.Message;
                Authorization();
            }
        }

        /// <summary>
        /// Only the profile's accept and cancel keys are marked committed; any other key is left
        /// for other handlers.
        /// </summary>
        private void CashierRisePermissionView_FastKeyPressed(object sender, 
                                                              FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.ACEPT_BUTTON].Key)
            {
                Authorization();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.CANCEL_BUTTON].Key)
            {
                Cancel();
                e.IsCommit = true;
            }
        }

        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        #region Designer generated code

        private System.ComponentModel.IContainer components;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton virtualKeyboard;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton languageButton;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringLabel passwordLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton okButton;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonCancel;
        private System.Windows.Forms.Label lblDescription;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The password label is masked and capped at 50 characters. The form-level device,
        /// fast-key, shown and language events are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(
                typeof(CashierRisePermissionView));
            this.virtualKeyboard = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.languageButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.passwordLabel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.okButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.lblDescription = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomBoxPanel
            // 
            resources.ApplyResources(this.bottomBoxPanel, "bottomBoxPanel");
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.captionLabel, "captionLabel");
            // 
            // formIcon
            // 
            resources.ApplyResources(this.formIcon, "formIcon");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.flatButtonCancel);
            this.infoPanel.Controls.Add(this.okButton);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // topPanel
            // 
            resources.ApplyResources(this.topPanel, "topPanel");
            // 
            // captionPanel
            // 
            resources.ApplyResources(this.captionPanel, "captionPanel");
            // 
            // topButtonPanel
            // 
            resources.ApplyResources(this.topButtonPanel, "topButtonPanel");
            // 
            // rightIndentPanel
            // 
            resources.ApplyResources(this.rightIndentPanel, "rightIndentPanel");
            // 
            // virtualKeyboard
            // 
            this.virtualKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.virtualKeyboard, "virtualKeyboard");
            this.virtualKeyboard.Name = "virtualKeyboard";
            this.virtualKeyboard.TabStop = false;
            this.virtualKeyboard.UseVisualStyleBackColor = true;
            this.virtualKeyboard.Click += new System.EventHandler(this.virtualKeyboard_Click);
            // 
            // languageButton
            // 
            this.languageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.languageButton, "languageButton");
            this.languageButton.Name = "languageButton";
            this.languageButton.TabStop = false;
            this.languageButton.Click += new System.EventHandler(this.languageButton_Click);
            // 
            // passwordLabel
            // 
            this.passwordLabel.BackColor = System.Drawing.Color.White;
            this.passwordLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.passwordLabel, "passwordLabel");
            this.passwordLabel.IsPasswordType = true;
            this.passwordLabel.MaxLenght = 50;
            this.passwordLabel.Name = "passwordLabel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okButton.Name = "okButton";
            this.okButton.TabStop = false;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // flatButtonCancel
            // 
            this.flatButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonCancel, "flatButtonCancel");
            this.flatButtonCancel.Image = PictureResources.RedButton;
            this.flatButtonCancel.Name = "flatButtonCancel";
            this.flatButtonCancel.TabStop = false;
            this.flatButtonCancel.UseVisualStyleBackColor = true;
            this.flatButtonCancel.Click += new System.EventHandler(this.flatButtonCancel_Click);
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // CashierRisePermissionView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.virtualKeyboard);
            this.Controls.Add(this.languageButton);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "CashierRisePermissionView";
            this.AutorizationMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.CashierRisePermissionView_AutorizationMessage);
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.CashierRisePermissionView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.CashierRisePermissionView_ChildShowed);
            this.AppInputLanguageChanged += new System.EventHandler<System.Windows.Forms.InputLanguageChangedEventArgs>(this.CashierRisePermissionView_AppInputLanguageChanged);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomBoxPanel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.passwordLabel, 0);
            this.Controls.SetChildIndex(this.languageButton, 0);
            this.Controls.SetChildIndex(this.virtualKeyboard, 0);
            this.Controls.SetChildIndex(this.lblDescription, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
