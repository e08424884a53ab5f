/*
 * A selectable panel that pairs a description label with a StringLabel value field and exposes the
 * value field's settings as its own properties. Typed text reaches the field through AddString.
 * The on-screen keyboard is opened by clicking the keyboard button or by double-clicking the
 * panel, but only while the panel is selected, and only when the top-level form is a BaseView that
 * has a KeyboardService.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
    public partial class StringParamPanel : SelectingPanel
    {
        public StringParamPanel()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, because virtualKeyboard does not exist before
            // that call.
            this.virtualKeyboard.MouseClick += virtualKeyboard_MouseClick;
        }

        public int DescriptionWidth
        {
            get
            {
                return lblDescription.Width;
            }
            set
            {
                int oldDescriptionWidth = lblDescription.Width;
                lblDescription.Width = value;
                // The value field moves and shrinks by the same amount, keeping its right edge
                // fixed. For example, widening the description from 100 to 150 makes the value 50
                // narrower and moves it 50 to the right.
                lblValue.Width = lblValue.Width - (lblDescription.Width - oldDescriptionWidth);
                lblValue.Left = lblValue.Left + (lblDescription.Width - oldDescriptionWidth);
            }
        }

        public bool IsPasswordType
        {
            get
            {
                return lblValue.IsPasswordType;
            }
            set
            {
                lblValue.IsPasswordType = value;
            }
        }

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

        public string StringValue
        {
            get
            {
                return lblValue.Text;
            }
            set
            {
                lblValue.Text = value;
            }
        }

        public bool IsNumeric
        {
            get { return lblValue.IsNumeric; }
            set { lblValue.IsNumeric = value; }
        } 
        
        public int MaxLenght 
        {
            get
            {
                return lblValue.MaxLenght;
            }
            set
            {
                lblValue.MaxLenght = value;
            }
        }
        public void AddString(string data)
        {
            lblValue.AddString(data);
        }

        public event EventHandler VirtualKeyboardClick;

        /// <summary>
        /// The keyboard is shown before the event is raised. Subscribers are notified even when
        /// ShowVirtualKeyboard returns early because the panel is not selected.
        /// </summary>
        protected virtual void OnVirtualKeyboardClick()
        {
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

        /// <summary>
        /// A double-click shows the keyboard but does not raise VirtualKeyboardClick.
        /// </summary>
        private void StringParamPanel_SelectPanelDoubleClick(object sender, EventArgs e)
        {
            ShowVirtualKeyboard();
        }

        private void ShowVirtualKeyboard()
        {
            if (!IsSelect)
                return;

            BaseView v = TopLevelControl as BaseView;
            if (v != null && v.KeyboardService != null)
            {
                if (IsNumeric)
                {
                    int number;
                    // In numeric mode the current value is passed as a starting number when it
                    // parses: "42" gives ShowNumberKeyboard(42), while "" or "12a" opens the
                    // keyboard with no value.
                    if (Int32.TryParse(StringValue, out number))
                        v.KeyboardService.ShowNumberKeyboard(number);
                    else
                        v.KeyboardService.ShowNumberKeyboard();
                }
                else
                    v.KeyboardService.ShowKeyboard(StringValue, IsPasswordType);
            }
        }
    }
}
