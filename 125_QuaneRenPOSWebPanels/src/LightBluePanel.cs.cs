/*
 * Supplies BasePanel with a light-blue frame. The single override returns equal 7-unit borders, a
 * blue centre color and the resource names of the eight frame images.
 */
using System.ComponentModel;
using System.Web.UI;

namespace QuaneRen.POSWebPanels
{
	[ToolboxData("<{0}:LightBluePanel runat=server></{0}:LightBluePanel>")]	
	[DefaultProperty("Text")]
	public class LightBluePanel : BasePanel
	{
		#region Переопределенные члены

		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters p = new SizeableTableBuilderParameters();

			// Every side uses the same value, as in InactivePanel and OrangePanel; only the color
			// and the image set differ between them.
			p.TopBorder = 7;
			p.LeftBorder = 7;
			p.RightBorder = 7;
			p.BottomBorder = 7;

			p.SetCenterContrinerBackgroundColorFromHtml("#DDE7F0");
			// The names follow one pattern, namespace plus "LightBluePanelImages" plus a slot
			// name. A renamed image has to be renamed here as well.
			p.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.LightBluePanelImages.HeaderLeft.png";
			p.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.LightBluePanelImages.HeaderCenter.png";
			p.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.LightBluePanelImages.HeaderRight.png";
			p.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.LightBluePanelImages.ContentLeft.png";
			p.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.LightBluePanelImages.ContentRight.png";
			p.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.LightBluePanelImages.FooterLeft.png";
			p.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.LightBluePanelImages.FooterCenter.png";
			p.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.LightBluePanelImages.FooterRight.png";

			return p;
		}

		#endregion
	}
}
