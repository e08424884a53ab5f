/*
 * A modal quantity editor for one ordered pack. SetPack or SetCanceledPack first stores the pack
 * and its callbacks in the session-wide QuantityEditorController and then fills the labels. The
 * apply and cancel handlers therefore read the pack back from that session object, not from this
 * control's fields. Apply parses the text box, builds a Quantity of the pack's own type and hands
 * it to the controller. An unparsable or non-positive number instead reopens the popup with the
 * error label shown.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.NorbeTor.MobileWebSteward.QuantityEditor;

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
    public class QuantityEditControl
        : UserControl
    {
        protected Panel quantityEditControlPanel;
        protected Label articleNameLabel;
        protected Label packPrice;
        protected Label Label1;
        protected Label editedPackName;
        protected Button oneButton;
        protected Button zeroButton;
        protected Label errorFormatLabel;
        protected Button applyButton;
        protected Button closeButton;
        protected Button cancelButton;
        protected ModalPopupExtender modalPopupExtender;
        protected Button quantityEditInvisibleButton;
        protected TextBox quantityTextBox;

        protected void Page_Load()
        {
            // The error label is hidden at the start of each request, so it is visible only in the
            // response to a failed apply.
            errorFormatLabel.Visible = false;
        }

        public void SetPack(OrderedArticlePack pack, QuantityEditorController.AcceptChangesDelegate acceptChangesDelegate)
        {
            SessionSingleton<QuantityEditorController>.Instance.SetupdateInfo(pack, acceptChangesDelegate);

            SetPack(pack);
        }

        public void SetCanceledPack(OrderedArticlePack pack, QuantityEditorController.AcceptChangesDelegate acceptChangesDelegate,
            QuantityEditorController.CancelChangesDelegate cancelChangesDelegate)
        {
            SessionSingleton<QuantityEditorController>.Instance.SetCanceledUpdateInfo(pack, acceptChangesDelegate, cancelChangesDelegate);

            cancelButton.Visible = true;
            // Cancel mode shows the cancel button, hides the close button and points the popup's
            // OK control at the invisible button instead.
            modalPopupExtender.OkControlID = "quantityEditInvisibleButton";
            closeButton.Visible = false;

            SetPack(pack);
        }

        private void SetPack(OrderedArticlePack pack)
        {
            articleNameLabel.Text = pack.ArticleName;
            packPrice.Text = pack.Price.ToString("C");
            quantityTextBox.Text = pack.CountView.ToString();
            editedPackName.Text = pack.UnitName;

            // The quantity box takes focus so the count can be typed at once.
            quantityTextBox.Focus();
        }
        public ModalPopupExtender ModalPopupExtender
        {
            get { return modalPopupExtender; }
        }

        protected void applyButton_Click(object sender, EventArgs e)
        {
            OrderedArticlePack editedPack = SessionSingleton<QuantityEditorController>.Instance.EditedPack;

            Quantity newPackQuantity = new Quantity();
            try
            {
                // Dots are turned into commas before conversion, and Convert.ToDecimal uses the
                // current culture. Under a culture with a comma decimal separator, "1.5" and "1,5"
                // therefore both give 1.5.
                decimal count = Convert.ToDecimal(quantityTextBox.Text.Replace(".", ","));
                // Zero and negative counts are thrown into the same catch as format errors, so
                // they get the same error label.
                if (count <= 0)
                    throw new Exception();

                // Only the last branch carries PartialType into the new Quantity; the count and
                // weight branches pass just the number and the type.
                if (editedPack.Quantity.Type == Quantity.QuantityTypes.Count)
                    newPackQuantity = new Quantity(count, editedPack.Quantity.Type);
                else if (editedPack.Quantity.Type == Quantity.QuantityTypes.Weigth)
                    newPackQuantity = new Quantity(count, editedPack.Quantity.Type);
                else
                    newPackQuantity = new Quantity(count, editedPack.Quantity.Type, editedPack.Quantity.PartialType);
            }
            catch
            {
                errorFormatLabel.Visible = true;
                // Show displays the popup again in this response so the value can be corrected,
                // and return skips ApplyQuantityChanges.
                modalPopupExtender.Show();
                return;
            }


            SessionSingleton<QuantityEditorController>.Instance.ApplyQuantityChanges(newPackQuantity);
        }

        protected void cancelButton_Click(object sender, EventArgs e)
        {
            SessionSingleton<QuantityEditorController>.Instance.CancelChanges();
        }

        protected void oneButton_Click(object sender, EventArgs e)
        {
            // The box is prefilled with "1," and Show displays the popup again after this
            // postback.
            quantityTextBox.Text = "1,";
            modalPopupExtender.Show();
        }

        protected void zeroButton_Click(object sender, EventArgs e)
        {
            // Applying "0," without further digits fails the count <= 0 check, so the user must
            // type more digits after the comma.
            quantityTextBox.Text = "0,";
            modalPopupExtender.Show();
        }
    }
}
