/*
 * Renders an order line that cannot be clicked. It has no button, marks its State inactive on
 * load, and draws the pack and its side images through the base class hooks SetState and
 * AddPackControl.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
  public class InactiveOrderItemControl :
    OrderItemBaseControl
  {
    protected QuaneRen.POSWebPanels.InactivePanel inactiveOrderItemControlPanel;
    protected System.Web.UI.WebControls.Image inactiveOrderItemLeftImage;
    protected PlaceHolder inactiveOrderItemControlPlaceHolder;
    protected System.Web.UI.WebControls.Image inactiveOrderItemRightImage;

    protected void Page_Load(object sender, EventArgs e)
    {
      // The flag is set on every load, so each instance of this control is inactive.
      State.IsActive = false;
    }

    protected override void SetState()
    {
      SetImageState(inactiveOrderItemLeftImage, state.LeftImage);
      SetImageState(inactiveOrderItemRightImage, state.RightImage);
    }

    protected override void AddPackControl(OrderedArticlePackControl packControl)
    {
      // Clearing first keeps exactly one pack control in the placeholder, even if this is called
      // again.
      inactiveOrderItemControlPlaceHolder.Controls.Clear();
      inactiveOrderItemControlPlaceHolder.Controls.Add(packControl);
    }

    public string PanelCssClass
    {
      get { return inactiveOrderItemControlPanel.CssClass; }
      set { inactiveOrderItemControlPanel.CssClass = value; }
    }
  }
}
