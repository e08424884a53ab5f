/*
 * A strip of five payment-type buttons (cash, card, credit, bonus, non-fiscal), each tagged with
 * its PaymentType in the constructor. All five share FlatButton_Click, which consults the optional
 * permission check, resets every button in the main panel to the control's back color, highlights
 * the pressed one with ChoiceColor and raises ChangePaymentType with that button as sender, so a
 * subscriber can read the chosen type from the sender's Tag. GetOrderedVisibleButtons returns the
 * visible buttons in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using PaymentType = QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentType;
using Color = System.Drawing.Color;

using QuaneRen.MP2003.ProcessingCashDesk.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
    public partial class PaymentTypeControl: Panel
    {
        private Object lockedObject = new Object();

        private EventHandler<EventArgs> changePaymentType;
        public event EventHandler<EventArgs> ChangePaymentType
        {
            add
            {
                lock (lockedObject)
                {
                    changePaymentType += value;
                }
            }
            remove
            {
                lock (lockedObject)
                {
                    changePaymentType -= value;
                }
            }
        }
        
        /// <summary>
        /// Default highlight for the chosen button.
        /// </summary>
        Color choiceColor = Color.FromKnownColor(KnownColor.MenuBar);
        public Color ChoiceColor
        {
            get { return choiceColor; }
            set { choiceColor = value; }
        }

        /// <summary>
        /// When null no check is made; when it returns false the click is ignored, with no colour
        /// change and no event.
        /// </summary>
        private EmptyPredicateDelegate checkPermissionMethod;
        public EmptyPredicateDelegate CheckPermissionMethod
        {
            get { return checkPermissionMethod; }
            set { checkPermissionMethod = value; }
        }

        public PaymentTypeControl()
        {
            InitializeComponent();
            //Инициализация тегов кнопок
            flatButtonCash.Tag = PaymentType.Cash;
            flatButtonCard.Tag = PaymentType.Card;
            flatButtonCredit.Tag = PaymentType.Credit;
            flatButtonBonus.Tag = PaymentType.Bonus;
            flatButtonNoFiscal.Tag = PaymentType.NoFiscal;
        }

        /// <summary>
        /// Order is fixed as cash, card, credit, bonus, non-fiscal, whatever the layout; e.g. with
        /// card hidden the result is cash, credit, bonus, non-fiscal.
        /// </summary>
        public FlatButton[] GetOrderedVisibleButtons()
        {
            List<FlatButton> viewButtons = new List<FlatButton>(5);
            if (flatButtonCash.Visible)
                viewButtons.Add(flatButtonCash);
            if (flatButtonCard.Visible)
                viewButtons.Add(flatButtonCard);
            if (flatButtonCredit.Visible)
                viewButtons.Add(flatButtonCredit);
            if (flatButtonBonus.Visible)
                viewButtons.Add(flatButtonBonus);
            if (flatButtonNoFiscal.Visible)
                viewButtons.Add(flatButtonNoFiscal);
            return viewButtons.ToArray();
        }

        /// <summary>
        /// Passes the pressed button as sender rather than this control.
        /// </summary>
        protected virtual void OnChangePaymentType(Object sender, EventArgs args) 
        {
            EventHandler<EventArgs> handler = changePaymentType;
            if (handler != null)
                handler(sender, args);
        }
        
        void FlatButton_Click(object sender, EventArgs e) {
            FlatButton senderButton = sender as FlatButton;
            if (senderButton == null)
                return;
            if (CheckPermissionMethod != null && !CheckPermissionMethod())
                return;
            // Only FlatButtons inside panelMain are reset; the caption label is skipped.
            foreach (Control item in panelMain.Controls)
            {
                FlatButton button = item as FlatButton;
                if (button != null)
                    button.BackColor = BackColor;
            }
            // Set after the reset loop so exactly one button in the panel carries the highlight.
            senderButton.BackColor = ChoiceColor;
            OnChangePaymentType(senderButton, EventArgs.Empty);
        }
    }
}
