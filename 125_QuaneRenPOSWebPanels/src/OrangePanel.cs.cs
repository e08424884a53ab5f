/*
 * Supplies BasePanel with an orange frame. GetParameters returns equal borders, a pale orange
 * centre color and eight namespace-qualified image resource names, and nothing else is overridden.
 */
using System.ComponentModel;
using System.Web.UI;

namespace QuaneRen.POSWebPanels
{
	[ToolboxData("<{0}:OrangePanel runat=server></{0}:OrangePanel>")]	
	[DefaultProperty("Text")]
	public class OrangePanel : BasePanel
	{
		#region Переопределенные члены

		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters p = new SizeableTableBuilderParameters();

			// All four sides are 7, matching the other frames that have no header.
			p.TopBorder = 7;
			p.LeftBorder = 7;
			p.RightBorder = 7;
			p.BottomBorder = 7;

			p.SetCenterContrinerBackgroundColorFromHtml("#ffe7a1");
			// One image per slot: three across the header, two at the content sides and three
			// across the footer. The middle takes the color set above.
			p.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.OrangePanelImages.HeaderLeft.png";
			p.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.OrangePanelImages.HeaderCenter.png";
			p.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.OrangePanelImages.HeaderRight.png";
			p.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.OrangePanelImages.ContentLeft.png";
			p.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.OrangePanelImages.ContentRight.png";
			p.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.OrangePanelImages.FooterLeft.png";
			p.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.OrangePanelImages.FooterCenter.png";
			p.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.OrangePanelImages.FooterRight.png";

			return p;
		}

		#endregion
	}
}
