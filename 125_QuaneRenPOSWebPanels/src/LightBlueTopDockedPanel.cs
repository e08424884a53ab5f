/*
 * Sets BasePanel's frame to an even 7px on every side, a fixed center color, and the
 * LightBlueTopDockedPanelImages set; its sizes match the other 7px panels, so only its color and
 * images set it apart.
 */
using System.ComponentModel;
using System.Web.UI;

namespace QuaneRen.POSWebPanels
{
	[DefaultProperty("Text"), ToolboxData("<{0}:LightBlueTopDockedPanel runat=server></{0}:LightBlueTopDockedPanel>")]
	public class LightBlueTopDockedPanel : BasePanel
	{
		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters parameters = new SizeableTableBuilderParameters();
			// With equal borders, the header and footer rows are 7px high and the side columns 7px
			// wide; the footer corner divs, for example, come out 7px by 7px.
			parameters.TopBorder = 7;
			parameters.LeftBorder = 7;
			parameters.RightBorder = 7;
			parameters.BottomBorder = 7;
			// Becomes the center container cell's background, behind the inner content div.
			parameters.SetCenterContrinerBackgroundColorFromHtml("#DDE7F0");
			// Resolved by GetWebResourceUrl against the assembly's embedded resources; the
			// ContentLeft and ContentRight images fill the side cells of the middle row.
			parameters.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.LightBlueTopDockedPanelImages.HeaderLeft.png";
			parameters.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.LightBlueTopDockedPanelImages.HeaderCenter.png";
			parameters.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.LightBlueTopDockedPanelImages.HeaderRight.png";
			parameters.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.LightBlueTopDockedPanelImages.ContentLeft.png";
			parameters.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.LightBlueTopDockedPanelImages.ContentRight.png";
			parameters.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.LightBlueTopDockedPanelImages.FooterLeft.png";
			parameters.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.LightBlueTopDockedPanelImages.FooterCenter.png";
			parameters.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.LightBlueTopDockedPanelImages.FooterRight.png";
			return parameters;
		}
	}
}
