/*
 * Renders a clickable order line with the same pack and side images as the inactive variant,
 * wrapped in a link button. A click is raised to subscribers through ProceedEvent as an
 * OrderItemControlEventArgs that carries the line's order item.
 */
#region using
using System;
using System.Web.UI.WebControls;
using QuaneRen.NorbeTor.MobileWebSteward.Properties;
using System.Web.UI;
#endregion

namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
  public class OrderItemControl : 
    OrderItemBaseControl
  {
    protected LinkButton orderItemButton;
    protected System.Web.UI.WebControls.Image orderItemLeftImage;
    protected PlaceHolder orderItemControlPlaceHolder;
    protected System.Web.UI.WebControls.Image orderItemRightImage;

    protected void Page_Load(object sender, EventArgs e)
    {
      SetState();
    }

    protected override void SetState()
    {
      // The button is enabled only when HasOnClickSubscribers is true, so a line with no listener
      // is shown but cannot be clicked.
      orderItemButton.Enabled = HasOnClickSubscribers;
      SetImageState(orderItemLeftImage, state.LeftImage);
      SetImageState(orderItemRightImage, state.RightImage);
    }

    protected override void AddPackControl(OrderedArticlePackControl packControl)
    {
      // Clearing first keeps exactly one pack control in the placeholder.
      orderItemControlPlaceHolder.Controls.Clear();
      orderItemControlPlaceHolder.Controls.Add(packControl);
    }

    protected void orderItemButton_Click(object sender, EventArgs e)
    {
      ProceedEvent(sender, new OrderItemControlEventArgs(orderItem));
    }
  }
}
