/*
 * Supplies BasePanel with a white frame through its one override. It returns equal borders, a
 * white centre and eight image resource names.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Drawing;

namespace QuaneRen.POSWebPanels
{
	[ToolboxData("<{0}:WhitePanel runat=server></{0}:WhitePanel>")]	
	[DefaultProperty("Text")]
	public class WhitePanel : BasePanel
	{
		#region Переопределенные члены

		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters p = new SizeableTableBuilderParameters();

			p.TopBorder = 7;
			p.LeftBorder = 7;
			p.RightBorder = 7;
			p.BottomBorder = 7;

			// The color is assigned directly as System.Drawing Color.White, rather than parsed
			// from an HTML string as the other panels do.
			p.CenterContrinerBackgroundColor = Color.White;
			p.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.WhitePanelImages.HeaderLeft.png";
			// Several of these images are .jpg while the rest are .png. Each name must match its
			// file's real extension, because the strings name exact resources.
			p.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.WhitePanelImages.HeaderCenter.jpg";
			p.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.WhitePanelImages.HeaderRight.png";
			p.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.WhitePanelImages.ContentLeft.jpg";
			p.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.WhitePanelImages.ContentRight.jpg";
			p.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.WhitePanelImages.FooterLeft.png";
			p.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.WhitePanelImages.FooterCenter.jpg";
			p.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.WhitePanelImages.FooterRight.png";

			return p;
		}

		#endregion
	}
}
