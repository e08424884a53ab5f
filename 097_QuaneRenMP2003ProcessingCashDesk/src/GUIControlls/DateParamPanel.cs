/*
 * Shows one date parameter row, with a description label on the left, a date field in the middle
 * and a keyboard button on the right, and takes its selection behaviour from SelectingPanel. The
 * date can be set directly through DateValue or SetDate, or it can be edited through the hosting
 * BaseView's KeyboardService. That service opens when the keyboard button is clicked or the panel
 * is double-clicked, but only while the panel is selected. Text returned by the keyboard service
 * replaces the date only if it parses as dd.MM.yyyy.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
	public class DateParamPanel : SelectingPanel
    {
		private Panel panel1;
		protected DateLabel lblValue;
		protected Label lblDescription;
		protected FlatButton virtualKeyboard;
		private Panel panel3;
		private Panel panel2;
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DateParamPanel));
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblValue = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.DateLabel();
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
			this.lblValue.DateValue = new System.DateTime(2010, 3, 26, 13, 9, 46, 170);
			this.lblValue.Font = new System.Drawing.Font("Arial", 15.75F);
			this.lblValue.Location = new System.Drawing.Point(262, 5);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(222, 30);
			this.lblValue.TabIndex = 18;
			((Control)this.lblValue).Text = "26.03.2010";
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
			// DateParamPanel
			// 
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.virtualKeyboard);
			this.Name = "DateParamPanel";
			this.Size = new System.Drawing.Size(527, 40);
			this.SelectPanelDoubleClick += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelDoubleClickEventHandler(this.StringParamPanel_SelectPanelDoubleClick);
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
		
		public DateParamPanel()
            :
            base()
        {
			InitializeComponent();
            virtualKeyboard.MouseClick += new MouseEventHandler(virtualKeyboard_MouseClick);
            
        }

        /// <summary>
        /// Ширина название параметра массстабированая,
        /// поле значения уменьшается или уменьшается
        /// </summary>
        public int DescriptionWidth
        {
            get
            {
                return lblDescription.Width;
            }
            set
            {
                // Widening the description by N shrinks the value field by N and moves it N to the
                // right, so its right edge stays fixed; for example, setting the description from
                // 200 to 250 turns a 222-wide field at 262 into one 172 wide at 312.
                int desWidth = lblDescription.Width;
                lblDescription.Width = value;
                lblValue.Width = lblValue.Width - (lblDescription.Width - desWidth);
                lblValue.Left = lblValue.Left + (lblDescription.Width - desWidth);
            }
        }

        [Localizable(true)]
        public string Description
        {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }
        
        public DateTime DateValue
        {
            get { return this.lblValue.DateValue; }
            set { this.lblValue.DateValue = value; }
        }

        public bool IsCommitDate
        {
            get { return lblValue.IsCommitDate; }
        }

		public void AddString(string data)
		{
			lblValue.AddString(data);
		}

		public void SetDate(string data)
		{
			lblValue.SetDate(data);
		}

		#region VirtualKeyboardEvent
		public event EventHandler VirtualKeyboardClick;
		protected virtual void OnVirtualKeyboardClick()
		{
			// Editing runs before the event is raised, so VirtualKeyboardClick subscribers see the
			// date after any change.
			ShowVirtualKeyboard();
			if (VirtualKeyboardClick != null)
			{
				VirtualKeyboardClick(this, EventArgs.Empty);
			}
		}

		private void virtualKeyboard_MouseClick(object sender, MouseEventArgs e)
		{
			OnVirtualKeyboardClick();
		}
		#endregion
		private void StringParamPanel_SelectPanelDoubleClick(object sender, EventArgs e)
		{
			ShowVirtualKeyboard();
		}

		private void ShowVirtualKeyboard()
		{
			// An unselected panel ignores both the button click and the double-click.
			if (!IsSelect)
			{
				return;
			}

			string newValueStr; 
			// The keyboard service is found on the top-level form, and the current field text is
			// passed as the starting value; if that form is not a BaseView, has no service, or
			// GetString returns false, the date is left as it was.
			BaseView baseForm = TopLevelControl as BaseView; 
			if (baseForm != null && baseForm.KeyboardService!=null && 
				baseForm.KeyboardService.GetString(out newValueStr, ((Control)lblValue).Text))
			{
				DateTime resDate;

				// A null format provider means the current culture; input that does not match
				// dd.MM.yyyy exactly leaves DateValue unchanged.
				if (DateTime.TryParseExact(newValueStr, "dd.MM.yyyy", null, System.Globalization.DateTimeStyles.None, out resDate))
				{ 
					DateValue = resDate;
				}
			}
		}
	}
}
