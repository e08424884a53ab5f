/*
 * Builds a panel with a text header over a pale content area. Its header text and CSS class live
 * in ViewState and survive postbacks. GetParameters supplies this look's border sizes, centre
 * color and image resource names to BasePanel. GetHeaderControl wraps any header text in a Label
 * and otherwise defers to the base class.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QuaneRen.POSWebPanels
{
	[ToolboxData("<{0}:HeaderedVioletPanel runat=server></{0}:HeaderedVioletPanel>")]	
	[DefaultProperty("Text")]
	public class HeaderedVioletPanel : BasePanel
	{
		#region Свойства

		[Category("Appearance")]
		[DefaultValue("")]
		[Localizable(true)]
		[Bindable(true)]
		public string HeaderText
		{
			get
			{
				// Null or absent ViewState values become string.Empty, which is the value
				// GetHeaderControl tests for.
				string s = (string)ViewState["HeaderText"];
				if (s != null)
					return s;
				return string.Empty;
			}

			set { ViewState["HeaderText"] = value; }
		}

		[Category("Appearance")]
		[DefaultValue("")]
		[Localizable(true)]
		[Bindable(true)]
		public string HeaderCssClass
		{
			get
			{
				// Reads back as empty until a class is assigned.
				string s = (string)ViewState["HeaderCssClass"];
				if (s != null)
					return s;
				return string.Empty;
			}

			set { ViewState["HeaderCssClass"] = value; }
		}

		#endregion

		#region Переопределенные члены

		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters p = new SizeableTableBuilderParameters();

			// The borders are uneven: 23 on top, 9 on the left and right, and 7 at the bottom. The
			// wider top differs from the 28 used by HeaderedLightBlueWhitePanel.
			p.TopBorder = 23;
			p.LeftBorder = 9;
			p.RightBorder = 9;
			p.BottomBorder = 7;

			// The centre color comes from an HTML hex string, while the eight images around it are
			// named by namespace-qualified resource strings.
			p.SetCenterContrinerBackgroundColorFromHtml("#edf2f6");
			p.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.HeaderedVioletPanelImages.HeaderLeft.png";
			p.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.HeaderedVioletPanelImages.HeaderCenter.png";
			p.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.HeaderedVioletPanelImages.HeaderRight.png";
			p.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.HeaderedVioletPanelImages.ContentLeft.png";
			p.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.HeaderedVioletPanelImages.ContentRight.png";
			p.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.HeaderedVioletPanelImages.FooterLeft.png";
			p.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.HeaderedVioletPanelImages.FooterCenter.png";
			p.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.HeaderedVioletPanelImages.FooterRight.png";

			return p;
		}
		
		protected override Control GetHeaderControl()
		{
			// Empty HeaderText, the default, falls through to the base header. Any other text
			// yields a Label, which gets a CssClass only when HeaderCssClass is non-empty.
			if (HeaderText != string.Empty)
			{
				Label label = new Label();
				label.Text = HeaderText;
				if (HeaderCssClass != string.Empty)
				{
					label.CssClass = HeaderCssClass;
				}
				return label;
			}
			else
			{
				return base.GetHeaderControl();
			}
		}

		#endregion
	}
}
