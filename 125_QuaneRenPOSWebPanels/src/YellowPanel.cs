/*
 * Sets BasePanel's frame to an even 7px on every side, a fixed center color, and the
 * YellowPanelImages set of embedded images.
 */
using System.ComponentModel;
using System.Web.UI;

namespace QuaneRen.POSWebPanels
{
	[DefaultProperty("Text"), ToolboxData("<{0}:YellowPanel runat=server></{0}:YellowPanel>")]
	public class YellowPanel : BasePanel
	{
		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters parameters = new SizeableTableBuilderParameters();
			// Build formats each as "7px": the header and footer rows get that height, and the
			// side columns that width.
			parameters.TopBorder = 7;
			parameters.LeftBorder = 7;
			parameters.RightBorder = 7;
			parameters.BottomBorder = 7;
			// Stored as a Color through ColorTranslator.FromHtml and painted behind the center
			// content.
			parameters.SetCenterContrinerBackgroundColorFromHtml("#fff9b8");
			// Resource names resolved by GetWebResourceUrl in this assembly; a mismatch with the
			// embedded file names changes the URL Build produces.
			parameters.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.YellowPanelImages.HeaderLeft.png";
			parameters.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.YellowPanelImages.HeaderCenter.png";
			parameters.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.YellowPanelImages.HeaderRight.png";
			parameters.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.YellowPanelImages.ContentLeft.png";
			parameters.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.YellowPanelImages.ContentRight.png";
			parameters.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.YellowPanelImages.FooterLeft.png";
			parameters.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.YellowPanelImages.FooterCenter.png";
			parameters.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.YellowPanelImages.FooterRight.png";
			return parameters;
		}
	}
}
