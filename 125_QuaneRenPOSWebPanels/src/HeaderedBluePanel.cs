/*
 * Sets BasePanel's frame to a 27px top border, 9px sides and a 9px bottom, a fixed center color,
 * and the HeaderedBluePanelImages set.
 */
using System.ComponentModel;
using System.Web.UI;

namespace QuaneRen.POSWebPanels
{
	[DefaultProperty("Text"), ToolboxData("<{0}:HeaderedBluePanel runat=server></{0}:HeaderedBluePanel>")]
	public class HeaderedBluePanel : BasePanel
	{
		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters parameters = new SizeableTableBuilderParameters();
			// TopBorder sets the height of all three header row cells, including HeaderCell, where
			// BasePanel puts any header control, so that row is 27px tall here against 9px for the
			// footer.
			parameters.TopBorder = 27;
			parameters.LeftBorder = 9;
			parameters.RightBorder = 9;
			parameters.BottomBorder = 9;
			// Stored as a Color and written later by Build as the center container cell's
			// background.
			parameters.SetCenterContrinerBackgroundColorFromHtml("#5082c1");
			// Names are resolved as embedded resources through GetWebResourceUrl, so each must
			// match a resource compiled into the assembly.
			parameters.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.HeaderedBluePanelImages.HeaderLeft.png";
			parameters.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.HeaderedBluePanelImages.HeaderCenter.png";
			parameters.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.HeaderedBluePanelImages.HeaderRight.png";
			parameters.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.HeaderedBluePanelImages.ContentLeft.png";
			parameters.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.HeaderedBluePanelImages.ContentRight.png";
			parameters.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.HeaderedBluePanelImages.FooterLeft.png";
			parameters.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.HeaderedBluePanelImages.FooterCenter.png";
			parameters.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.HeaderedBluePanelImages.FooterRight.png";
			return parameters;
		}
	}
}
