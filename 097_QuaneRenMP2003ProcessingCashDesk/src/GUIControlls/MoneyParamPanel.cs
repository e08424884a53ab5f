/*
 * A SelectingPanel row that shows a caption label, a MoneyLabel with the amount and a
 * virtual-keyboard button, with thin docked panels as spacing. The amount is read and written
 * through the MoneyLabel, and both MoneyValue and AddString raise ValueChanged afterwards. A click
 * on the keyboard button or a double click on the panel asks the top-level BaseView's
 * KeyboardService for a sum, but only while the panel is selected, and stores the result through
 * MoneyValue.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.Globals.Units;
using System.Drawing;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
	// <summary>
	// Панель денежного ввода
	// </summary>
	public class MoneyParamPanel : SelectingPanel
	{
		#region Видимые компоненты
		private Panel panel1;
		protected MoneyLabel lblValue;
		protected Label lblDescription;
		protected FlatButton virtualKeyboard;
		private Panel panel3;
		private Panel panel2;


		#endregion

		// <summary>
		// Отображение кнопки виртуальной клавиатуры
		// </summary>
		public bool ShowVirtualKeyboard
		{
			// Goes through FlatButton's own Visible, which returns the stored flag rather than the
			// effective visibility.
			get { return virtualKeyboard.Visible; }
			set { virtualKeyboard.Visible = value; }
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoneyParamPanel));
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblValue = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel();
			this.lblDescription = new System.Windows.Forms.Label();
			this.virtualKeyboard = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pnlPicture.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.selectPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlPicture
			// 
			this.pnlPicture.Location = new System.Drawing.Point(0, 5);
			this.pnlPicture.Size = new System.Drawing.Size(62, 30);
			// 
			// selectPicture
			// 
			this.selectPicture.Size = new System.Drawing.Size(62, 30);
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(484, 5);
			this.panel1.TabIndex = 16;
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 35);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(484, 5);
			this.panel2.TabIndex = 17;
			// 
			// lblValue
			// 
			this.lblValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblValue.BackColor = System.Drawing.Color.White;
			this.lblValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblValue.Font = new System.Drawing.Font("Arial", 15.75F);
			this.lblValue.Location = new System.Drawing.Point(262, 5);
			this.lblValue.MaxMoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("lblValue.MaxMoneyValue")));
			this.lblValue.MoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("lblValue.MoneyValue")));
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(222, 30);
			this.lblValue.TabIndex = 18;
			this.lblValue.Text = "0,00 ";
			this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDescription
			// 
			this.lblDescription.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblDescription.Font = new System.Drawing.Font("Arial", 14.25F);
			this.lblDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblDescription.Location = new System.Drawing.Point(62, 5);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(200, 30);
			this.lblDescription.TabIndex = 19;
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// virtualKeyboard
			// 
			this.virtualKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
			this.virtualKeyboard.Dock = System.Windows.Forms.DockStyle.Right;
			this.virtualKeyboard.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.virtualKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("virtualKeyboard.Image")));
			this.virtualKeyboard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.virtualKeyboard.Location = new System.Drawing.Point(489, 0);
			this.virtualKeyboard.Name = "virtualKeyboard";
			this.virtualKeyboard.Size = new System.Drawing.Size(38, 40);
			this.virtualKeyboard.TabIndex = 24;
			this.virtualKeyboard.TabStop = false;
			this.virtualKeyboard.UseVisualStyleBackColor = true;
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel3.Location = new System.Drawing.Point(484, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(5, 40);
			this.panel3.TabIndex = 25;
			// 
			// MoneyParamPanel
			// 
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.virtualKeyboard);
			this.Name = "MoneyParamPanel";
			this.Size = new System.Drawing.Size(527, 40);
			this.SelectPanelDoubleClick += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelDoubleClickEventHandler(this.MoneyParamPanel_SelectPanelDoubleClick);
			this.Controls.SetChildIndex(this.virtualKeyboard, 0);
			this.Controls.SetChildIndex(this.panel3, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.panel2, 0);
			this.Controls.SetChildIndex(this.pnlPicture, 0);
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.Controls.SetChildIndex(this.lblValue, 0);
			this.pnlPicture.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.selectPicture)).EndInit();
			this.ResumeLayout(false);
		}
		public MoneyParamPanel()
			: base()
		{
			InitializeComponent();
			// Subscribed after InitializeComponent, because the button is created there.
			virtualKeyboard.MouseClick += new MouseEventHandler(virtualKeyboard_MouseClick);
		}
		// <summary>
		// Ширина надписи названия
		// </summary>
		public int DescriptionWidth
		{
			get
			{
				return lblDescription.Width;
			}
			set
			{
				// The value field shrinks and shifts by the same amount the caption grows, so its
				// right edge stays put: a width change from 200 to 250 moves lblValue from Left
				// 262, Width 222 to Left 312, Width 172.
				int width = lblDescription.Width;
				lblDescription.Width = value;
				lblValue.Width = lblValue.Width - (lblDescription.Width - width);
				lblValue.Left = lblValue.Left + (lblDescription.Width - width);
			}
		}
		// <summary>
		// Описание
		// </summary>
		[Localizable(true)]
		public string Description
		{
			get
			{
				return lblDescription.Text;
			}
			set
			{
				lblDescription.Text = value;
			}
		}
		// <summary>
		// Нужно ли отображать название валюты
		// </summary>
		public bool ShowCurrencyName
		{
			get
			{
				return lblValue.ShowCurrencyName;
			}
			set
			{
				lblValue.ShowCurrencyName = value;
			}
		}
		// <summary>
		// Значение денег
		// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Money MoneyValue
		{
			get
			{
				return lblValue.MoneyValue;
			}
			set
			{
				lblValue.MoneyValue = value;
				// Raised even when the MoneyLabel rejected the value for exceeding its maximum.
				OnValueChanged();
			}
		}
		// <summary>
		// Выравнивание текста
		// </summary>
		public ContentAlignment TextAlign
		{
			get
			{
				return lblValue.TextAlign;
			}
			set
			{
				lblValue.TextAlign = value;
			}
		}
		// <summary>
		// Шрифт поля ввода
		// </summary>
		public Font TextEditFont
		{
			get { return lblValue.Font; }
			set { lblValue.Font = value; }
		}
		// <summary>
		// Добавить текст в денежное поле
		// </summary>
		// <param name="data"></param>
		public void AddString(string data)
		{
			// The event fires once, after all characters, whether or not the label accepted any of
			// them.
			lblValue.AddString(data);
			// произошло событие 
			OnValueChanged();
		}
		// <summary>
		// Клик по кнопке виртуальной клавиатуры
		// </summary>
		public event EventHandler VirtualKeyboardClick;
		protected virtual void OnVirtualKeyboardClick()
		{
			// Runs the keyboard before notifying subscribers, so handlers see any amount it set.
			ShowMoneyVirtualKeyboard();
			if (VirtualKeyboardClick != null)
				VirtualKeyboardClick(this, EventArgs.Empty);
		}
		// <summary>
		// Клик по виртуальной клавиатуре
		// </summary>
		private void virtualKeyboard_MouseClick(object sender, MouseEventArgs e)
		{
			OnVirtualKeyboardClick();
		}
		// <summary>
		// Двойной клик по панели
		// </summary>
		private void MoneyParamPanel_SelectPanelDoubleClick(object sender, EventArgs e)
		{
			ShowMoneyVirtualKeyboard();
		}
		// <summary>
		// Отобразить виртуальную клавиатуру
		// </summary>
		private void ShowMoneyVirtualKeyboard()
		{
			// Clicks on a panel that is not selected are ignored.
			if (!IsSelect)
				return;
			Money val = new Money();
			BaseView form = TopLevelControl as BaseView;
			// The current amount goes in as the starting value, and the result is stored only when
			// GetSumma returns true; going through MoneyValue also raises ValueChanged.
			if (form != null && form.KeyboardService != null && form.KeyboardService.GetSumma(out val, MoneyValue))
				MoneyValue = val;
		}
		// <summary>
		// Изменение значения 
		// </summary>
		public event EventHandler ValueChanged;
		protected virtual void OnValueChanged()
		{
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}
	}
}
