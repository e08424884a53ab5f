/*
 * Base form for menu screens: a fill-docked menu panel between two 200-pixel side panels, with a
 * Back button on the left. InitView gives the controller's menu controllers to the panel and binds
 * the back fast key. Each fast key press either goes back or is passed on to the panel.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using System.ComponentModel;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms
{
    public class MenuBaseForm<TController, TPresenter> : ChildBaseForm<TController, TPresenter> where TController : MenuController<TPresenter> 
        where TPresenter : IGuiPresenter
    {
        private IContainer components;
        private FlatButton btnBack;
        private Panel panel1;
        private Panel panel2;
        private MenuPanel pnlMenu;

        public MenuBaseForm()
        {
            InitializeComponent();
            btnBack.Image = PictureResources.BackButtonImage;
        }

        protected override void InitView()
        {
            base.InitView();

            // The panel is built with no controllers and only gets them here, once Controller is
            // available.
            pnlMenu.MenuControllers = Controller.MenuControllers;

            InitFastButton(btnBack, MP2003.Globals.CashDesk.FastKeys.BackToParentMenu, false, false, true, false);
            RegisterFastKeys();
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
            Back();
        }

        private void MenuBaseForm_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // The back key is matched against the profile's binding, and IsCommit marks it as
            // handled. Any other key goes to the menu panel.
            if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.BackToParentMenu].Key)
            {
                Back();
                e.IsCommit = true;
            }
            else
            {
                pnlMenu.OnFastKeyPressed(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnBack = new FlatButton();
            panel1 = new Panel();
            panel2 = new Panel();
            pnlMenu = new MenuPanel();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.captionPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 599);
            this.bottomPanel.Visible = false;
            // 
            // infoPanel
            // 
            this.infoPanel.Location = new System.Drawing.Point(0, 600);
            this.infoPanel.Size = new System.Drawing.Size(800, 0);
            this.infoPanel.Visible = false;
            // 
            // btnBack
            // 
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnBack.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBack.Location = new System.Drawing.Point(0, 484);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(200, 81);
            this.btnBack.TabIndex = 10;
            this.btnBack.TabStop = false;
            this.btnBack.Text = "Назад";
            this.btnBack.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnBack);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 565);
            this.panel1.TabIndex = 11;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(600, 34);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(200, 565);
            this.panel2.TabIndex = 12;
            // 
            // pnlMenu
            // 
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMenu.Location = new System.Drawing.Point(200, 34);
            this.pnlMenu.MenuControllers = null;
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(400, 565);
            this.pnlMenu.TabIndex = 13;
            // 
            // MenuBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "MenuBaseForm";
            this.Text = "MenuBaseForm";
            this.FastKeyPressed += new System.EventHandler<FastKeyPressedEventArgs>(this.MenuBaseForm_FastKeyPressed);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.pnlMenu, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.captionPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
