/*
 * Supplies BasePanel with a plain grey frame. Its only override returns equal borders, a grey
 * centre color and eight resource names, and it has no header properties of its own.
 */
using System.ComponentModel;
using System.Web.UI;

namespace QuaneRen.POSWebPanels
{
	[ToolboxData("<{0}:InactivePanel runat=server></{0}:InactivePanel>")]	
	[DefaultProperty("Text")]
	public class InactivePanel : BasePanel
	{
		#region Переопределенные члены

		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters p = new SizeableTableBuilderParameters();

			// Every side is 7, unlike the headered panels, whose top border is taller.
			p.TopBorder = 7;
			p.LeftBorder = 7;
			p.RightBorder = 7;
			p.BottomBorder = 7;

			// The centre takes this grey color, and the eight strings below name the images for
			// the header, side and footer slots around it.
			p.SetCenterContrinerBackgroundColorFromHtml("#e9e9e9");
			p.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.InactivePanelImages.HeaderLeft.png";
			p.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.InactivePanelImages.HeaderCenter.png";
			p.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.InactivePanelImages.HeaderRight.png";
			p.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.InactivePanelImages.ContentLeft.png";
			p.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.InactivePanelImages.ContentRight.png";
			p.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.InactivePanelImages.FooterLeft.png";
			p.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.InactivePanelImages.FooterCenter.png";
			p.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.InactivePanelImages.FooterRight.png";

			return p;
		}

		#endregion
	}
}
