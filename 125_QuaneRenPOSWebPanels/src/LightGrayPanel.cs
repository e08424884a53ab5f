/*
 * Sets BasePanel's frame to an even 7px on every side, a fixed center color, and the
 * LightGrayPanelImages set of embedded images.
 */
using System.ComponentModel;
using System.Web.UI;

namespace QuaneRen.POSWebPanels
{
	[DefaultProperty("Text"), ToolboxData("<{0}:LightGrayPanel runat=server></{0}:LightGrayPanel>")]
	public class LightGrayPanel : BasePanel
	{
		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters parameters = new SizeableTableBuilderParameters();
			// Build formats each value as "{0}px", so 7 becomes "7px" for the header and footer
			// row heights and the side column widths.
			parameters.TopBorder = 7;
			parameters.LeftBorder = 7;
			parameters.RightBorder = 7;
			parameters.BottomBorder = 7;
			// Parsed once per render by ColorTranslator.FromHtml and used as the center cell's
			// background color.
			parameters.SetCenterContrinerBackgroundColorFromHtml("#F6F7F2");
			// Embedded resource names looked up through GetWebResourceUrl; each must exist in the
			// assembly under exactly this name.
			parameters.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.LightGrayPanelImages.HeaderLeft.png";
			parameters.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.LightGrayPanelImages.HeaderCenter.png";
			parameters.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.LightGrayPanelImages.HeaderRight.png";
			parameters.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.LightGrayPanelImages.ContentLeft.png";
			parameters.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.LightGrayPanelImages.ContentRight.png";
			parameters.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.LightGrayPanelImages.FooterLeft.png";
			parameters.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.LightGrayPanelImages.FooterCenter.png";
			parameters.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.LightGrayPanelImages.FooterRight.png";
			return parameters;
		}
	}
}
