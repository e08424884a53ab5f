/*
 * Renders one modifier line of an order as a clickable button with left and right status icons,
 * built on OrderItemBaseControl. The base class's Initialize hands over the pack display control
 * that goes into the placeholder. The base class's state changes call SetState, which redraws the
 * icons and sets whether the button is enabled.
 */
using System;
using System.Web.UI.WebControls;
using QuaneRen.POSWebPanels;

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
    public class ModificatorControl : OrderItemBaseControl
    {
        protected LinkButton modificatorButton;
        protected OrangePanel modificatorControlPanel;
        protected Image modificatorLeftImage;
        protected PlaceHolder modificatorControlPlaceHolder;
        protected Image modificatorRightImage;

        protected void Page_Load(object sender, EventArgs e)
        {
            SetState();
        }

        protected override void SetState()
        {
            // If no handler has been added to OnClick when this runs, the button is rendered
            // disabled.
            modificatorButton.Enabled = HasOnClickSubscribers;
            SetImageState(modificatorLeftImage, state.LeftImage);
            SetImageState(modificatorRightImage, state.RightImage);
        }

        protected override void AddPackControl(OrderedArticlePackControl packControl)
        {
            // Clearing first means a repeated Initialize replaces the pack display instead of
            // stacking a second one.
            modificatorControlPlaceHolder.Controls.Clear();
            modificatorControlPlaceHolder.Controls.Add(packControl);
        }

        protected void modificatorButton_Click(object sender, EventArgs e)
        {
            ProceedEvent(sender, new OrderItemControlEventArgs(orderItem));
        }

        public string PanelCssClass
        {
            get { return modificatorControlPanel.CssClass; }
            set { modificatorControlPanel.CssClass = value; }
        }
    }
}
