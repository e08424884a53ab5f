/*
 * A numeric on-screen keypad for entering a goods quantity, shown through the inherited Controller
 * and filled from the Controller each time it is shown. Clicked keypad labels, keyboard fast keys
 * and scale messages all feed text into quantityLabel, which holds the value being edited. Ok or
 * Cancel records the outcome in isOk and hides the Controller. On Ok, if IsSendMessage is set, the
 * value is also passed to deviceManager as virtual keyboard input. Callers read the result through
 * IsOk and Count.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using ST.Client.UI;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards
{
    /// <summary>
    /// Форма для задания количества товара с клавиатуры.
    /// </summary>
    public class QuantityKeyboardView : QuantityKeyboardView1
    {
        #region Конструктор

        /// <summary>
        /// Default constructor.
        /// </summary>
        public QuantityKeyboardView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on every ChildShowed, so each showing reloads its state from the Controller. A null
        /// Controller.Quantity or MaxQuantity leaves the label's current value or limit unchanged
        /// instead of clearing it.
        /// </summary>
        private void Init()
        {
            InitFastButton(MP2003.Globals.CashDesk.FastKeys.QuantityOk, false);
            InitFastButton(MP2003.Globals.CashDesk.FastKeys.QuantityCancel, false);
            RegisterFastKeys();

            if (Controller.Quantity != null)
            {
                Count = Controller.Quantity.Value;
            }

            if (Controller.MaxQuantity != null)
            {
                MaxCount = Controller.MaxQuantity.Value;
            }

            IsSendMessage = Controller.IsSendMessage;

            // Resetting here keeps an Ok from an earlier showing from counting as Ok for this one.
            isOk = false;
        }
        #endregion

        #region Приватные свойства и члены

        /// <summary>
        /// Значение товара.
        /// </summary>
        public QuaneRen.Globals.Units.Quantity Count
        {
            get
            {
                return quantityLabel.QuantityValue;
            }

            set
            {
                quantityLabel.QuantityValue = value;
            }
        }

        /// <summary>
        /// Максимальное значение количества.
        /// </summary>
        public QuaneRen.Globals.Units.Quantity MaxCount
        {
            set
            {
                quantityLabel.MaxQuantity = value;
            }
        }

        /// <summary>
        /// Is Ok.
        /// </summary>
        public bool IsOk
        {
            get
            {
                // True only when Ok was chosen and quantityLabel also reports the quantity as
                // committed, so an Ok alone is not enough.
                return isOk && quantityLabel.IsCommitQuantity;
            }
        }

        /// <summary>
        /// Is need send to device.
        /// </summary>
        public bool IsSendMessage
        {
            get
            {
                return isSendMessage;
            }

            set
            {
                isSendMessage = value;
            }
        }

        /// <summary>
        /// Обработка нажатия параметра Ок на форме
        /// </summary>
        private void FormOk()
        {
            // isOk is set before hiding, so code that reacts to the hide already sees IsOk's first
            // condition as true.
            isOk = true;
            Controller.Hide();

            if (IsSendMessage)
            {
                // The value is sent only after the form is hidden, and the "F" format string is
                // passed to the Quantity type's own ToString.
                deviceManager.VirtualKeyboardInput(this.quantityLabel.QuantityValue.ToString("F"));
            }
        }

        /// <summary>
        /// Обработка нажатия параметра Cancel на форме
        /// </summary>
        private void FormCancel()
        {
            isOk = false;
            Controller.Hide();
        }

        /// <summary>
        /// Заголовок формы
        /// </summary>
        public string FormCaption
        {
            get
            {
                return captionLabel.Text;
            }

            set
            {
                captionLabel.Text = value;
            }
        }

        void QuantityKeyboardForm_ChildShowed(object sender, EventArgs e)
        {
            Init();
        }

        private Label flatButton1;
        private Label flatButton2;
        private Label flatButton3;
        private Label flatButton4;
        private Label flatButton5;
        private Label flatButton6;
        private Label flatButton7;
        private Label flatButton8;
        private Label flatButton9;
        private Label flatButton10;
        private Label flatButton11;
        private Label flatButton12;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.QuantityLabel quantityLabel;

        /// <summary>
        /// A partial message is always appended. A complete message is appended with the second
        /// flag set, but only when it comes from a scale device or the current quantity is counted
        /// in pieces. Otherwise it is dropped.
        /// </summary>
        void QuantityKeyboardView_ScaleMessage(object sender, StringMessageEventArgs e)
        {
            if (!e.PieceOfMessage)
            {
                if (e.Device.DeviceType == Devices.DeviceType.Scale || (quantityLabel.QuantityValue.Type == QuaneRen.Globals.Units.Quantity.QuantityTypes.Piece))
                {
                    quantityLabel.AddString(e.Message, true);
                }
            }
            else
            {
                quantityLabel.AddString(e.Message);
            }
        }

        /// <summary>
        /// Compares the pressed key with the profile's Ok and Cancel keys. IsCommit is set only on
        /// a match, so other keys are left for other handlers.
        /// </summary>
        void QuantityKeyboardForm_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.QuantityOk].Key)
            {
                FormOk();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[MP2003.Globals.CashDesk.FastKeys.QuantityCancel].Key)
            {
                FormCancel();
                e.IsCommit = true;
            }
        }

		/// <summary>
		/// Shared MouseDown handler for the digit and decimal-point labels. Each label's Tag holds
		/// the text it adds, for example flatButton12 adds "1" and flatButton9 adds ".".
		/// flatButton3 has no Tag and no handler, so it adds nothing.
		/// </summary>
		void flatButton9_MouseDown(object sender, MouseEventArgs e)
		{
			Control control = sender as Control;

			if(control == null)
				return;

            // A sender with a non-string Tag is ignored, so a wired label without a Tag adds no
            // text.
            if (control.Tag is string)
            {
                quantityLabel.AddString((string)(control.Tag));
            }
		}

        #region Приватные свойства и члены
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        #endregion

        #region Приватные поля
        private bool isOk;
        private bool isSendMessage;
        #endregion

        #region Методы
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards.QuantityKeyboardView));
            this.flatButton1 = new System.Windows.Forms.Label();
            this.flatButton2 = new System.Windows.Forms.Label();
            this.flatButton3 = new System.Windows.Forms.Label();
            this.flatButton4 = new System.Windows.Forms.Label();
            this.flatButton5 = new System.Windows.Forms.Label();
            this.flatButton6 = new System.Windows.Forms.Label();
            this.flatButton7 = new System.Windows.Forms.Label();
            this.flatButton8 = new System.Windows.Forms.Label();
            this.flatButton9 = new System.Windows.Forms.Label();
            this.flatButton10 = new System.Windows.Forms.Label();
            this.flatButton11 = new System.Windows.Forms.Label();
            this.flatButton12 = new System.Windows.Forms.Label();
            this.quantityLabel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.QuantityLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.captionPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomBoxPanel
            // 
            resources.ApplyResources(this.bottomBoxPanel, "bottomBoxPanel");
            // 
            // levelIcon
            // 
            resources.ApplyResources(this.levelIcon, "levelIcon");
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.captionLabel, "captionLabel");
            // 
            // formIcon
            // 
            resources.ApplyResources(this.formIcon, "formIcon");
            // 
            // captionPanel
            // 
            resources.ApplyResources(this.captionPanel, "captionPanel");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // topButtonPanel
            // 
            resources.ApplyResources(this.topButtonPanel, "topButtonPanel");
            // 
            // rightIndentPanel
            // 
            resources.ApplyResources(this.rightIndentPanel, "rightIndentPanel");
            // 
            // infoPanel
            // 
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // flatButton1
            // 
            this.flatButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButton1, "flatButton1");
            this.flatButton1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButton1.ForeColor = System.Drawing.Color.White;
            this.flatButton1.Name = "flatButton1";
            this.flatButton1.Tag = "4";
            this.flatButton1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flatButton9_MouseDown);
            // 
            // flatButton2
            // 
            this.flatButton2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButton2, "flatButton2");
            this.flatButton2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButton2.ForeColor = System.Drawing.Color.White;
            this.flatButton2.Name = "flatButton2";
            this.flatButton2.Tag = "3";
            this.flatButton2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flatButton9_MouseDown);
            // 
            // flatButton3
            // 
            this.flatButton3.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.flatButton3, "flatButton3");
            this.flatButton3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButton3.ForeColor = System.Drawing.Color.White;
            this.flatButton3.Name = "flatButton3";
            // 
            // flatButton4
            // 
            this.flatButton4.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButton4, "flatButton4");
            this.flatButton4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButton4.ForeColor = System.Drawing.Color.White;
            this.flatButton4.Name = "flatButton4";
            this.flatButton4.Tag = "8";
            this.flatButton4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flatButton9_MouseDown);
            // 
            // flatButton5
            // 
            this.flatButton5.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButton5, "flatButton5");
            this.flatButton5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButton5.ForeColor = System.Drawing.Color.White;
            this.flatButton5.Name = "flatButton5";
            this.flatButton5.Tag = "5";
            this.flatButton5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flatButton9_MouseDown);
            // 
            // flatButton6
            // 
            this.flatButton6.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButton6, "flatButton6");
            this.flatButton6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButton6.ForeColor = System.Drawing.Color.White;
            this.flatButton6.Name = "flatButton6";
            this.flatButton6.Tag = "0";
            this.flatButton6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flatButton9_MouseDown);
            // 
            // flatButton7
            // 
            this.flatButton7.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButton7, "flatButton7");
            this.flatButton7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButton7.ForeColor = System.Drawing.Color.White;
            this.flatButton7.Name = "flatButton7";
            this.flatButton7.Tag = "9";
            this.flatButton7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flatButton9_MouseDown);
            // 
            // flatButton8
            // 
            this.flatButton8.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButton8, "flatButton8");
            this.flatButton8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButton8.ForeColor = System.Drawing.Color.White;
            this.flatButton8.Name = "flatButton8";
            this.flatButton8.Tag = "7";
            this.flatButton8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flatButton9_MouseDown);
            // 
            // flatButton9
            // 
            this.flatButton9.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButton9, "flatButton9");
            this.flatButton9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButton9.ForeColor = System.Drawing.Color.White;
            this.flatButton9.Name = "flatButton9";
            this.flatButton9.Tag = ".";
            this.flatButton9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flatButton9_MouseDown);
            // 
            // flatButton10
            // 
            this.flatButton10.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButton10, "flatButton10");
            this.flatButton10.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButton10.ForeColor = System.Drawing.Color.White;
            this.flatButton10.Name = "flatButton10";
            this.flatButton10.Tag = "6";
            this.flatButton10.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flatButton9_MouseDown);
            // 
            // flatButton11
            // 
            this.flatButton11.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButton11, "flatButton11");
            this.flatButton11.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButton11.ForeColor = System.Drawing.Color.White;
            this.flatButton11.Name = "flatButton11";
            this.flatButton11.Tag = "2";
            this.flatButton11.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flatButton9_MouseDown);
            // 
            // flatButton12
            // 
            this.flatButton12.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButton12, "flatButton12");
            this.flatButton12.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButton12.ForeColor = System.Drawing.Color.White;
            this.flatButton12.Name = "flatButton12";
            this.flatButton12.Tag = "1";
            this.flatButton12.MouseDown += new System.Windows.Forms.MouseEventHandler(this.flatButton9_MouseDown);
            // 
            // quantityLabel
            // 
            this.quantityLabel.BackColor = System.Drawing.Color.White;
            this.quantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.quantityLabel, "quantityLabel");
            this.quantityLabel.MaxLength = ((uint)(100u));
            this.quantityLabel.MaxQuantity = ((QuaneRen.Globals.Units.Quantity)(resources.GetObject("quantityLabel.MaxQuantity")));
            this.quantityLabel.Name = "quantityLabel";
            this.quantityLabel.QuantityValue = ((QuaneRen.Globals.Units.Quantity)(resources.GetObject("quantityLabel.QuantityValue")));
            this.quantityLabel.UseClearEscape = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel12);
            this.panel1.Controls.Add(this.panel11);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel12
            // 
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.Name = "panel12";
            // 
            // panel11
            // 
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.Name = "panel11";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.flatButton7);
            this.panel2.Controls.Add(this.flatButton4);
            this.panel2.Controls.Add(this.flatButton8);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label1
            // 
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label1, "label1");
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            this.label1.Tag = "9";
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.panel7);
            this.panel3.Controls.Add(this.flatButton10);
            this.panel3.Controls.Add(this.flatButton5);
            this.panel3.Controls.Add(this.flatButton1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // label2
            // 
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label2, "label2");
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            this.label2.Tag = "9";
            this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label2_MouseDown);
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.panel8);
            this.panel4.Controls.Add(this.flatButton2);
            this.panel4.Controls.Add(this.flatButton11);
            this.panel4.Controls.Add(this.flatButton12);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // label3
            // 
            this.label3.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label3, "label3");
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            this.label3.Tag = "9";
            this.label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label3_MouseDown);
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.label4);
            this.panel5.Controls.Add(this.panel10);
            this.panel5.Controls.Add(this.flatButton3);
            this.panel5.Controls.Add(this.flatButton9);
            this.panel5.Controls.Add(this.flatButton6);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // label4
            // 
            this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.label4, "label4");
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            this.label4.Tag = "9";
            this.label4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label4_MouseDown);
            // 
            // panel10
            // 
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.Name = "panel10";
            // 
            // panel9
            // 
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.quantityLabel);
            this.Name = "QuantityKeyboardForm";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.QuantityKeyboardForm_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.QuantityKeyboardForm_ChildShowed);
            this.ScaleMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.QuantityKeyboardView_ScaleMessage);
            this.Controls.SetChildIndex(this.quantityLabel, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            this.Controls.SetChildIndex(this.panel5, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.captionPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#region Нажатие мыши по элементам формы
        /// <summary>
		/// Обработка нажатия кнопки очистки на форме
		/// </summary>
		void label2_MouseDown(object sender, MouseEventArgs e)
		{
            // Builds a zero Quantity that keeps the current Type and PartialType, so clearing a
            // weighed or piece value does not change its unit.
            quantityLabel.QuantityValue = new QuaneRen.Globals.Units.Quantity(0, quantityLabel.QuantityValue.Type, quantityLabel.QuantityValue.PartialType);
		}

		/// <summary>
		/// Обработка нажатия кнопки Enter на форме
		/// </summary>
		void label3_MouseDown(object sender, MouseEventArgs e)
		{
			FormOk();
		}

		/// <summary>
		/// Обработка нажатия Cancel на форме
		/// </summary>
		void label4_MouseDown(object sender, MouseEventArgs e)
		{
			FormCancel();
		}

        /// <summary>
        /// Обработка нажатия BackSpace на форме
        /// </summary>
        void label1_MouseDown(object sender, MouseEventArgs e)
        {
            // A backspace character is handed to quantityLabel, which decides how to remove the
            // last entered character.
            quantityLabel.AddString("\b");
        }
		#endregion
        #endregion
        #endregion
    }
}
