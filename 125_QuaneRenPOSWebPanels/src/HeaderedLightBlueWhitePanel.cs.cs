/*
 * Builds a panel with a text header above a white content area. HeaderText and HeaderCssClass keep
 * their values in ViewState, so they survive postbacks. GetParameters gives BasePanel a fixed set
 * of border sizes, a centre color and eight image resource names. GetHeaderControl turns the two
 * header properties into a Label, and leaves the header to BasePanel when no text is set.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QuaneRen.POSWebPanels
{
	[ToolboxData("<{0}:HeaderedLightBlueWhitePanel runat=server></{0}:HeaderedLightBlueWhitePanel>")]	
	[DefaultProperty("Text")]
	public class HeaderedLightBlueWhitePanel : BasePanel
	{
		[Category("Appearance")]
		[DefaultValue("")]
		[Localizable(true)]
		[Bindable(true)]
		public string HeaderText
		{
			get
			{
				// A missing entry, or one set to null, reads back as an empty string, so
				// GetHeaderControl can compare against string.Empty without a null check.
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
				// Same null-to-empty rule as HeaderText, so an unset class reads as "".
				string s = (string)ViewState["HeaderCssClass"];
				if (s != null)
					return s;
				return string.Empty;
			}

			set { ViewState["HeaderCssClass"] = value; }
		}

		#region Переопределенные члены

		protected override SizeableTableBuilderParameters GetParameters()
		{
			SizeableTableBuilderParameters p = new SizeableTableBuilderParameters();

			// The top border is 28 while the other three sides are 7. The plain panels in this
			// namespace use 7 on every side.
			p.TopBorder = 28;
			p.LeftBorder = 7;
			p.RightBorder = 7;
			p.BottomBorder = 7;

			p.SetCenterContrinerBackgroundColorFromHtml("#ffffff");
			// Eight slots are named here: three for the header row, two for the content row and
			// three for the footer row. The middle of the content row has no image and gets the
			// color set just above.
			p.HeaderLeftBackgroundSource = "QuaneRen.POSWebPanels.HeaderedLightBlueWhitePanelImages.HeaderLeft.png";
			p.HeaderCenterBackgroundSource = "QuaneRen.POSWebPanels.HeaderedLightBlueWhitePanelImages.HeaderCenter.png";
			p.HeaderRightBackgroundSource = "QuaneRen.POSWebPanels.HeaderedLightBlueWhitePanelImages.HeaderRight.png";
			p.CenterLeftBackgroundSource = "QuaneRen.POSWebPanels.HeaderedLightBlueWhitePanelImages.ContentLeft.png";
			p.CenterRightBackgroundSource = "QuaneRen.POSWebPanels.HeaderedLightBlueWhitePanelImages.ContentRight.png";
			p.FooterLeftBackgroundSource = "QuaneRen.POSWebPanels.HeaderedLightBlueWhitePanelImages.FooterLeft.png";
			p.FooterCenterBackgroundSource = "QuaneRen.POSWebPanels.HeaderedLightBlueWhitePanelImages.FooterCenter.png";
			p.FooterRightBackgroundSource = "QuaneRen.POSWebPanels.HeaderedLightBlueWhitePanelImages.FooterRight.png";

			return p;
		}

		protected override Control GetHeaderControl()
		{
			// A new Label is built on every call. For example, HeaderText "Orders" with no
			// HeaderCssClass gives a Label showing "Orders" with no class.
			if (HeaderText != string.Empty)
			{
				Label label = new Label();
				label.Text = HeaderText;
				// The class is assigned only when non-empty, so an unset HeaderCssClass leaves the
				// Label's default untouched.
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
