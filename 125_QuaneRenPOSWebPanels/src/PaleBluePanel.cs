/*
 * Sets BasePanel's frame to an even 7px on every side, a fixed center color, and the
 * PaleBluePanelImages set of embedded images.
 */
using System.ComponentModel;
using System.Web.UI;

namespace QuaneRen.POSWebPanels
{
	[DefaultProperty("Text"), ToolboxData("<{0}:PaleBluePanel runat=server></{0}:PaleBluePanel>")]
	public class PaleBluePanel : BasePanel
	{
		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters parameters = new SizeableTableBuilderParameters();
			// Each becomes a "7px" CSS length in Build, setting the frame's row heights and column
			// widths.
			parameters.TopBorder = 7;
			parameters.LeftBorder = 7;
			parameters.RightBorder = 7;
			parameters.BottomBorder = 7;
			// Converted by ColorTranslator.FromHtml; Build writes it out again as the center
			// cell's background.
			parameters.SetCenterContrinerBackgroundColorFromHtml("#cfedfc");
			// Looked up as embedded resources through GetWebResourceUrl, so the names must match
			// the compiled resources exactly.
			parameters.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.PaleBluePanelImages.HeaderLeft.png";
			parameters.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.PaleBluePanelImages.HeaderCenter.png";
			parameters.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.PaleBluePanelImages.HeaderRight.png";
			parameters.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.PaleBluePanelImages.ContentLeft.png";
			parameters.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.PaleBluePanelImages.ContentRight.png";
			parameters.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.PaleBluePanelImages.FooterLeft.png";
			parameters.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.PaleBluePanelImages.FooterCenter.png";
			parameters.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.PaleBluePanelImages.FooterRight.png";
			return parameters;
		}
	}
}
