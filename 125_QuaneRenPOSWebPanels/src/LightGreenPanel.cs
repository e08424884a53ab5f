/*
 * Sets BasePanel's frame to an even 7px on every side, a fixed center color, and the
 * LightGreenPanelImages set of embedded images.
 */
using System.ComponentModel;
using System.Web.UI;

namespace QuaneRen.POSWebPanels
{
	[DefaultProperty("Text"), ToolboxData("<{0}:LightGreenPanel runat=server></{0}:LightGreenPanel>")]
	public class LightGreenPanel : BasePanel
	{
		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters parameters = new SizeableTableBuilderParameters();
			// Build turns 7 into "7px": the header cells get that height, and the left and right
			// columns get that width.
			parameters.TopBorder = 7;
			parameters.LeftBorder = 7;
			parameters.RightBorder = 7;
			parameters.BottomBorder = 7;
			// Parsed by ColorTranslator.FromHtml and painted as the center container cell's
			// background.
			parameters.SetCenterContrinerBackgroundColorFromHtml("#EBF7E1");
			// Embedded resource names that Build hands to GetWebResourceUrl, eight in all: three
			// header, two side and three footer images.
			parameters.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.LightGreenPanelImages.HeaderLeft.png";
			parameters.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.LightGreenPanelImages.HeaderCenter.png";
			parameters.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.LightGreenPanelImages.HeaderRight.png";
			parameters.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.LightGreenPanelImages.ContentLeft.png";
			parameters.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.LightGreenPanelImages.ContentRight.png";
			parameters.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.LightGreenPanelImages.FooterLeft.png";
			parameters.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.LightGreenPanelImages.FooterCenter.png";
			parameters.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.LightGreenPanelImages.FooterRight.png";
			return parameters;
		}
	}
}
