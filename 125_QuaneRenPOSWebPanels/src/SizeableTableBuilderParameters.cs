/*
 * Holds the settings a BasePanel subclass passes to SizeableTableBuilder: four border sizes in
 * pixels, the center cell color, and eight embedded-resource names for the frame images (corners
 * plus the header, footer and side edges). It is a plain mutable bag with no validation. Fields
 * keep their defaults (zero, null, default Color) until the subclass's GetParameters sets them.
 */
using System.Drawing;

namespace QuaneRen.POSWebPanels
{
	public class SizeableTableBuilderParameters
	{
		private int topBorder;
		private int leftBorder;
		private int rightBorder;
		private int bottomBorder;
		private int hundredPercents;

		private Color centerContrinerBackgroundColor;

		private string headerLeftBackgroundSource;
		private string headerCenterBackgroundSource;
		private string headerRightBackgroundSource;
		private string centerLeftBackgroundSource;
		private string centerRightBackgroundSource;
		private string footerLeftBackgroundSource;
		private string footerCenterBackgroundSource;
		private string footerRightBackgroundSource;

		/// <summary>
		/// Parses an HTML color string such as "#5082bf" with ColorTranslator.FromHtml and stores
		/// the result in CenterContrinerBackgroundColor.
		/// </summary>
		public void SetCenterContrinerBackgroundColorFromHtml(string htmlColorString)
		{
			CenterContrinerBackgroundColor = ColorTranslator.FromHtml(htmlColorString);
		}

		/// <summary>
		/// A pixel count; Build formats it as "{0}px", so 6 becomes "6px" for the header row
		/// height.
		/// </summary>
		public int TopBorder
		{
			get { return topBorder; }

			set { topBorder = value; }
		}

		public int LeftBorder
		{
			get { return leftBorder; }

			set { leftBorder = value; }
		}

		public int RightBorder
		{
			get { return rightBorder; }

			set { rightBorder = value; }
		}

		public int BottomBorder
		{
			get { return bottomBorder; }

			set { bottomBorder = value; }
		}

		public int HundredPercents
		{
			get { return hundredPercents; }

			set { hundredPercents = value; }
		}

		/// <summary>
		/// Build writes this back to HTML form with ColorTranslator.ToHtml for the center cell's
		/// background-color.
		/// </summary>
		public Color CenterContrinerBackgroundColor
		{
			get { return centerContrinerBackgroundColor; }

			set { centerContrinerBackgroundColor = value; }
		}

		/// <summary>
		/// Manifest resource name, e.g. "QuaneRen.POSWebPanels.CyanPanelImages.HeaderLeft.png",
		/// passed to GetWebResourceUrl for the top-left cell's background.
		/// </summary>
		public string HeaderLeftBackgroundSource
		{
			get { return headerLeftBackgroundSource; }

			set { headerLeftBackgroundSource = value; }
		}

		public string HeaderCenterBackgroundSource
		{
			get { return headerCenterBackgroundSource; }

			set { headerCenterBackgroundSource = value; }
		}

		public string HeaderRightBackgroundSource
		{
			get { return headerRightBackgroundSource; }

			set { headerRightBackgroundSource = value; }
		}

		public string CenterLeftBackgroundSource
		{
			get { return centerLeftBackgroundSource; }

			set { centerLeftBackgroundSource = value; }
		}

		public string CenterRightBackgroundSource
		{
			get { return centerRightBackgroundSource; }

			set { centerRightBackgroundSource = value; }
		}

		/// <summary>
		/// Unlike the footer center image, the left and right footer images are placed on a div
		/// inside the cell, not on the cell itself.
		/// </summary>
		public string FooterLeftBackgroundSource
		{
			get { return footerLeftBackgroundSource; }

			set { footerLeftBackgroundSource = value; }
		}

		public string FooterCenterBackgroundSource
		{
			get { return footerCenterBackgroundSource; }

			set { footerCenterBackgroundSource = value; }
		}

		public string FooterRightBackgroundSource
		{
			get { return footerRightBackgroundSource; }

			set { footerRightBackgroundSource = value; }
		}
	}
}
