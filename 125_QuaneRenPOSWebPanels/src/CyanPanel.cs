/*
 * Sets BasePanel's frame to 6px top and bottom borders and 5px sides, a fixed center color, and
 * the CyanPanelImages set of embedded images.
 */
using System.ComponentModel;
using System.Web.UI;

namespace QuaneRen.POSWebPanels
{
	[DefaultProperty("Text"), 
	ToolboxData("<{0}:CyanPanel runat=server></{0}:CyanPanel>")]
	public class CyanPanel : BasePanel
	{
		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters parameters = new SizeableTableBuilderParameters();
			// Build turns these into pixel strings: TopBorder 6 makes the header row cells 6px
			// high, and LeftBorder 5 makes the left column 5px wide.
			parameters.TopBorder = 6;
			parameters.LeftBorder = 5;
			parameters.RightBorder = 5;
			parameters.BottomBorder = 6;
			// Parsed here by ColorTranslator.FromHtml; Build writes it back out as the center
			// cell's background color.
			parameters.SetCenterContrinerBackgroundColorFromHtml("#5082bf");
			// Each name must match an embedded resource in the assembly, since Build resolves it
			// through GetWebResourceUrl; the Content images feed the Center sources.
			parameters.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.CyanPanelImages.HeaderLeft.png";
			parameters.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.CyanPanelImages.HeaderCenter.png";
			parameters.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.CyanPanelImages.HeaderRight.png";
			parameters.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.CyanPanelImages.ContentLeft.png";
			parameters.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.CyanPanelImages.ContentRight.png";
			parameters.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.CyanPanelImages.FooterLeft.png";
			parameters.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.CyanPanelImages.FooterCenter.png";
			parameters.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.CyanPanelImages.FooterRight.png";
			return parameters;
		}
	}
}
