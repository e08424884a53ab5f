/*
 * Shows the closed-loop additional services as a grid of article buttons, and sells an article
 * either when its button is clicked or when a numeric code arrives in the code label. Each time
 * the view is shown, the ChildShowed handler registers the fast keys, and then InitForm rebuilds
 * the buttons from Controller.Articles, sizing each one with ButtonSize. Fast keys and the scroll,
 * close and keyboard buttons all go through the same small helpers. Sale errors are shown and
 * logged without hiding the view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    public partial class AdditionalServicesView : ClosedLoop.AdditionalServicesView1
    {
        public AdditionalServicesView() 
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the article buttons. The children are copied to an array first because
        /// disposing a control removes it from its parent's Controls collection, which would
        /// otherwise change the collection while it is being enumerated.
        /// </summary>
        private void InitForm()
        {
            flowLayoutPanel.SuspendLayout();
            try
            {
                Control[] childControls = new Control[flowLayoutPanel.Controls.Count];
                flowLayoutPanel.Controls.CopyTo(childControls, 0);
                foreach (Control childControl in childControls)
                    childControl.Dispose();
                
                flowLayoutPanel.Controls.Clear();
                foreach (ArtInfo art in Controller.Articles)
                    flowLayoutPanel.Controls.Add(CreateButton(art));
            }
            catch (Exception ex)
            {
                // On any failure while building, the error is shown and logged and the view is
                // hidden.
                Controller.MessageService.ShowAndLogException(ex);
                Exit();
            }
            finally
            {
                // Runs even after a failure, so the panel's layout is not left suspended.
                flowLayoutPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// Stretches the 205x88 base size so that a whole number of buttons, each with a 6 pixel
        /// margin, fills the panel, and spreads the leftover pixels over each row and column with
        /// integer division. For example, width 850 gives qw = 4 and sw = 6, so the width is 205 +
        /// 6/4 = 206; height 400 gives ww = 4 and wh = 24, so the height is 88 + 24/4 = 94.
        /// </summary>
        private System.Drawing.Size ButtonSize
        {
            get
            {
                int w = flowLayoutPanel.Width;
                int bw = 205;
                int cm = 6;
                
                int qw = w / (bw + cm);
                int sw = w - qw * (bw + cm);

                int h = flowLayoutPanel.Height;
                int bh = 88;
                int ch = 6;

                int ww = h / (bh + ch);
                int wh = h - ww * (bh + ch);

                // Incomming parameters
                    // w - the width of the panel
                    // bw - the width of the button
                    // cm - the margina for the button
                    // h - the height of the panel
                    // bh - the height of the button
                    // ch - the margina for the button
                // Outgoing parameters
                    // qw - the count of relation of the width
                    // sw - the left width of the width
                    // ww - the count of relation of the height
                    // wh - the left width of the height

                // Formulas
                    // qw = w / (bw + cm)
                    // sw = w - qw * (bw + cm)
                    // ww = h / (bh + ch)
                    // wh = h - ww * (bh + ch)

                return new Size(bw + sw / qw, bh + wh / ww);
            }
        }

        /// <summary>
        /// Builds one button per article. The ArtInfo is kept in Tag for artButton_Click, and the
        /// text reads as the name followed by the price and currency name in parentheses.
        /// </summary>
        private FlatButton CreateButton(ArtInfo art)
        {
            FlatButton flatButton = new FlatButton();
            flatButton.Text = string.Format("{0} ({1} {2})", art.Name, art.Price, Controller.GetCurrencyName());
            flatButton.Tag = art;
            flatButton.Image = art.Picture;
            flatButton.BackColor = Color.Transparent;
            flatButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            flatButton.Cursor = Cursors.Hand;
            flatButton.FlatStyle = FlatStyle.Popup;
            flatButton.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            flatButton.ImageAlign = ContentAlignment.MiddleLeft;
            flatButton.Size = ButtonSize;
            flatButton.TabIndex = 0;
            flatButton.TabStop = false;
            flatButton.Click += new EventHandler(artButton_Click);
            return flatButton;
        }

        /// <summary>
        /// Sells the clicked article. Errors are shown and logged, and the view stays open.
        /// </summary>
        private void SpecifyService(ArtInfo art)
        {
            try
            {
                Controller.SaleArtice(art);
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        /// <summary>
        /// Sells by the code currently in stringLabelCode; reached from the Ok fast key and from a
        /// complete ArticleMessage.
        /// </summary>
        private void ObtainService()
        {
            try
            {
                Controller.SaleArtice(stringLabelCode.Text);
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }
    
        /// <summary>
        /// Hides the view through the controller; used by Esc, the close button and a failed
        /// InitForm.
        /// </summary>
        private void Exit()
        {
            Controller.Hide();
        }

        /// <summary>
        /// The down button and the ScrollDown fast key both land here and call ScrollUp on the
        /// panel; PreviousElement is the mirror case.
        /// </summary>
        private void NextElement()
        {
            flowLayoutPanel.ScrollUp();
        }

        private void PreviousElement()
        {
            flowLayoutPanel.ScrollDown();
        }

        /// <summary>
        /// Fast keys are registered before InitForm runs, and the buttons are rebuilt from the
        /// current article list on every showing.
        /// </summary>
        private void AdditionalServicesView_ChildShowed(object sender, EventArgs e)
        {
            InitFastButton(flatButtonClose, FastKeys.Esc, false, false, true, true);
            InitFastButton(FastKeys.ScrollUp, false);
            InitFastButton(FastKeys.ScrollDown, false);
            InitFastButton(FastKeys.Ok, false);

            RegisterFastKeys();
            InitForm();
        }

        private void AdditionalServicesView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Compares the pressed key with the profile's mapping for each fast key. Setting
            // IsCommit marks a matched key as handled; unmatched keys leave it unchanged.
            if (e.Key == Profile.FastKeys[FastKeys.Esc].Key)
            {
                Exit();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.ScrollDown].Key)
            {
                NextElement();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.ScrollUp].Key)
            {
                PreviousElement();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Ok].Key)
            {
                ObtainService();
                e.IsCommit = true;
            }
        }

        private void flatButtonRDown_Click(object sender, EventArgs e) { NextElement(); }
        private void flatButtonRUp_Click(object sender, EventArgs e) { PreviousElement(); }
        private void flatButtonClose_Click(object sender, EventArgs e) { Exit(); }

        /// <summary>
        /// Ignores senders that are not a FlatButton or whose Tag holds no ArtInfo.
        /// </summary>
        private void artButton_Click(object sender, EventArgs e)
        {
            FlatButton flatButton = sender as FlatButton;
            if (flatButton == null)
                return;
            if (flatButton.Tag is ArtInfo)
                SpecifyService((ArtInfo)flatButton.Tag);
        }

        /// <summary>
        /// Opens the number keyboard seeded with the typed code when that code parses as an int.
        /// Empty text, or a ten-digit code above int.MaxValue, opens the keyboard without a value.
        /// </summary>
        private void flatButtonKeyboard_Click(object sender, EventArgs e)
        {
            int number;
            if (int.TryParse(stringLabelCode.Text, out number))
                Controller.KeyboardService.ShowNumberKeyboard(number);
            else
                Controller.KeyboardService.ShowNumberKeyboard();
        }

        /// <summary>
        /// A partial message is appended to the code; a full message replaces the code and triggers
        /// the sale at once.
        /// </summary>
        private void AdditionalServicesView_ArticleMessage(object sender, StringMessageEventArgs e)
        {
            if (e.PieceOfMessage)
                stringLabelCode.AddString(e.Message);
            else
            {
                stringLabelCode.Text = e.Message;
                ObtainService();
            }
        }
    }
}
