/*
 * Runs a numeric entry dialog. Each time the dialog is shown, Init reads the starting number and
 * maximum length from the controller and binds F10 and F11 as accept and cancel. On-screen buttons
 * and keyboard messages then edit numberLabel. Accepting or cancelling sets IsOk, hides the dialog
 * through the controller, and on accept can forward the typed text to the device manager. Init
 * must run before input, because it resets the flags the handlers depend on.
 */
using System;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.Globals.CashDesk;
using System.Windows.Forms;
using QuaneRen.MP2003.Entities.CashEntities;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.Entities.ProductEntities;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards
{
    public partial class NumberKeyboardView : NumberKeyboardView1
    {
        public NumberKeyboardView()
        {
            InitializeComponent();
        }

        #region Код запроса

        /// <summary>
        /// Runs on every ChildShowed, so a reused dialog starts fresh. If Number or MaxLen is null
        /// on the controller, the label keeps whatever value it already had.
        /// </summary>
        private void Init()
        {
            InitFastButton(FastKeys.FuncKeyF10, false);
            InitFastButton(FastKeys.FuncKeyF11, false);
            RegisterFastKeys();
            if (Controller.Number != null) Number = (int)Controller.Number;
            if (Controller.MaxLen != null) MaxLenght = (int)Controller.MaxLen;
            IsSendMessage = Controller.IsSendMessage;
            isOk = false;
            // Re-arms the rule that the first key clears the preloaded value instead of appending
            // to it.
            isFirstEnter = true;
        }

        #region Код запроса

        public int Number
        {
            get
            {
                // Text that does not parse as a whole number reads as 0. For example, "" and "1.5"
                // both give 0.
                int result = 0;
                int.TryParse(numberLabel.Text, out result);
                return result;
            }
            set
            {
                // Zero is shown as an empty label, so setting 0 and reading it back still gives 0.
                if (value == 0)
                {
                    numberLabel.Text = "";
                }
                else
                {
                    numberLabel.Text = value.ToString();

                }
            }
        }

        public int MaxLenght
        {
            get
            {
                return numberLabel.MaxLenght;
            }
            set
            {
                numberLabel.MaxLenght = value;
            }
        }

        #endregion

        private bool isOk;
        public bool IsOk
        {
            get
            {
                return isOk;
            }
        }
        public string FormCaption
        {
            set
            {
                captionLabel.Text = value;
            }
            get
            {
                return captionLabel.Text;
            }
        }

        public bool IsSendMessage { set; get; }

        /// <summary>
        /// The text is forwarded after the dialog is hidden. It is the raw label text, not the
        /// parsed Number, so a "." typed on the keypad is sent as well.
        /// </summary>
        private void FormOk()
        {
            isOk = true;
            Controller.Hide();
            if (IsSendMessage)
            {
                deviceManager.VirtualKeyboardInput(numberLabel.Text);
            }

        }

        private void FormCancel()
        {
            isOk = false;
            Controller.Hide();
        }
        /// <summary>
        /// Stays true from Init until the first digit button or keyboard message arrives.
        /// </summary>
        bool isFirstEnter = true;

        #endregion

        private void QuantityKeyboardForm_ChildShowed(object sender, EventArgs e)
        {
            Init();
        }

        private void QuantityKeyboardForm_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Compares the pressed key with the keys the Profile maps to F10 and F11. Setting
            // IsCommit marks the key as handled.
            if (e.Key == Profile.FastKeys[FastKeys.FuncKeyF10].Key)
            {
                FormOk();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.FuncKeyF11].Key)
            {
                FormCancel();
                e.IsCommit = true;
            }
        }

        private void flatButton9_MouseDown(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            if (c == null) return;
            // Only controls whose Tag is a string type a character. The Tag holds the digit or "."
            // to append.
            if (c.Tag is string)
            {
                if (isFirstEnter)
                {
                    numberLabel.Text = "";
                    isFirstEnter = false;
                }
                numberLabel.AddString((string)c.Tag);
            }
        }

        private void label2_MouseDown(object sender, MouseEventArgs e)
        {
            numberLabel.Text = "";
        }

        private void label3_MouseDown(object sender, MouseEventArgs e)
        {
            FormOk();
        }

        private void label4_MouseDown(object sender, MouseEventArgs e)
        {
            FormCancel();
        }

        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            // Sends a backspace control character, which AddString treats as deleting the last
            // character.
            numberLabel.AddString("\x08");
        }

        private void NumberKeyboardView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            if (isFirstEnter)
            {
                numberLabel.Text = "";
                isFirstEnter = false;
            }

            // A complete message replaces the text. A piece of a message is appended, so partial
            // messages build the value up.
            if (!e.PieceOfMessage)
            {
                numberLabel.Text = e.Message;
            }
            else
            {
                numberLabel.AddString(e.Message);
            }
        }
    }

    public class QuantityKeyboardView1 : DialogBoxBaseForm<Controllers.Keyboards.QuantityKeyboardController, IQuantityKeyboardPresenter>
    {
    }
}
