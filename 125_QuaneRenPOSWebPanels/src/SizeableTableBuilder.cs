/*
 * Builds a three-row, three-column table that draws a framed box, using
 * SizeableTableBuilderParameters and a host WebControl. The corner and edge cells carry embedded
 * background images sized by the border widths, and the middle cell holds content on a solid
 * color. All building happens in the constructor, so ControlToRender, HeaderCell and
 * CenterContainerCell are ready as soon as it returns. Callers fill those cells and render
 * ControlToRender.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QuaneRen.POSWebPanels
{
	internal class SizeableTableBuilder : IDisposable
	{
		private SizeableTableBuilderParameters parameters;
		/// <summary>
		/// Host control whose Page resolves the image URLs and whose style and class were passed
		/// into Build.
		/// </summary>
		private	WebControl control;

		/// <summary>
		/// The outermost built control: a div carrying the host's class around the table, or the
		/// table itself.
		/// </summary>
		private Control controlToRender;

		private Table table;
		private TableCell centerContainerCell;
		private TableCell headerCell;

		/// <summary>
		/// Rejects null arguments with ArgumentNullException, then builds at once; control.Page
		/// must already be set, because Build asks its ClientScript for URLs.
		/// </summary>
		public SizeableTableBuilder(SizeableTableBuilderParameters parameters, WebControl control)
		{
			if (null == parameters)
				throw new ArgumentNullException("parameters");
			if (null == control)
				throw new ArgumentNullException("control");
			this.parameters = parameters;
			this.control = control;

			Build(control.Attributes.CssStyle.Value, control.CssClass);
		}

		public Control ControlToRender
		{
			get { return controlToRender; }
		}

		public TableCell CenterContainerCell
		{
			get { return centerContainerCell; }
		}

		public TableCell HeaderCell
		{
			get { return headerCell; }
		}

		private void Build(string cssStyle, string className)
		{
			// Each size becomes a CSS length, e.g. TopBorder 7 gives "7px" and LeftBorder 5 gives
			// "5px".
			string topBorder = String.Format("{0}px", parameters.TopBorder);
			string leftBorder = String.Format("{0}px", parameters.LeftBorder);
			string rightBorder = String.Format("{0}px", parameters.RightBorder);
			string bottomBorder = String.Format("{0}px", parameters.BottomBorder);
			string hundredPercents = "100%";

			table = new Table();
			
			// A non-empty host class goes on a new div wrapping the table, and that div replaces
			// the table as ControlToRender; a null or empty class leaves the table unwrapped.
			if (className != null && className != String.Empty)
			{
				Panel panel = new Panel();
				panel.CssClass = className;
				panel.Controls.Add(table);
				this.controlToRender = panel;
			}
			else
			{
				this.controlToRender = table;
			}
			// Zero padding and spacing keep the image cells touching, so the frame images meet
			// without gaps.
			table.CellPadding = 0;
			table.CellSpacing = 0;

			table.Attributes.CssStyle.Clear();
			table.Attributes.CssStyle.Add(HtmlTextWriterStyle.Height, "auto");
			table.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, "100%");

			// The host's inline style text is appended after the default height and width, so it
			// is carried onto the table.
			if (cssStyle != null && cssStyle != String.Empty)
			{
				table.Attributes.CssStyle.Value += cssStyle;
			}

			TableRow headerRow = new TableRow();
			table.Rows.Add(headerRow);

			TableCell headerLeftCell = new TableCell();
			headerLeftCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Height, topBorder);
			headerLeftCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, leftBorder);
			// GetType() is this builder's type, so the resource name is looked up among this
			// assembly's embedded resources.
			string headerLeftBackgroundUrl = control.Page.ClientScript.GetWebResourceUrl(GetType(),
				parameters.HeaderLeftBackgroundSource);
			headerLeftCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.BackgroundImage, headerLeftBackgroundUrl);
			headerRow.Cells.Add(headerLeftCell);

			// The top middle cell is stretched to 100% width and exposed as HeaderCell, so
			// BasePanel can put a header control in it.
			this.headerCell = new TableCell();
			this.headerCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Height, topBorder);
			this.headerCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, hundredPercents);
			string headerCenterBackgroundUrl = control.Page.ClientScript.GetWebResourceUrl(GetType(),
				parameters.HeaderCenterBackgroundSource);
			this.headerCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.BackgroundImage, headerCenterBackgroundUrl);
			headerRow.Cells.Add(this.headerCell);

			TableCell headerRightCell = new TableCell();
			headerRightCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Height, topBorder);
			headerRightCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, rightBorder);
			string headerRightBackgroundUrl = control.Page.ClientScript.GetWebResourceUrl(GetType(),
				parameters.HeaderRightBackgroundSource);
			headerRightCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.BackgroundImage, headerRightBackgroundUrl);
			headerRow.Cells.Add(headerRightCell);

			TableRow centerRow = new TableRow();
			table.Rows.Add(centerRow);

			// The side cells of the middle row take 100% height, so the edge images run the full
			// height of the content.
			TableCell centerLeftCell = new TableCell();
			centerLeftCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Height, hundredPercents);
			centerLeftCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, leftBorder);
			string centerLeftBackgroundUrl = control.Page.ClientScript.GetWebResourceUrl(GetType(),
				parameters.CenterLeftBackgroundSource);
			centerLeftCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.BackgroundImage, centerLeftBackgroundUrl);
			centerRow.Cells.Add(centerLeftCell);

			// This content cell is exposed as CenterContainerCell. Its background is the parameter
			// color written by ColorTranslator.ToHtml rather than an image, and align center
			// centers its children horizontally.
			this.centerContainerCell = new TableCell();
			this.centerContainerCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Height, hundredPercents);
			this.centerContainerCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, "auto");
			this.centerContainerCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.BackgroundColor,
				ColorTranslator.ToHtml(parameters.CenterContrinerBackgroundColor));
			this.centerContainerCell.Attributes.Add("align", "center");
			centerRow.Cells.Add(this.centerContainerCell);

			TableCell centerRightCell = new TableCell();
			centerRightCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Height, hundredPercents);
			centerRightCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, rightBorder);
			string centerRightBackgroundUrl = control.Page.ClientScript.GetWebResourceUrl(GetType(),
				parameters.CenterRightBackgroundSource);
			centerRightCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.BackgroundImage, centerRightBackgroundUrl);
			centerRow.Cells.Add(centerRightCell);

			TableRow footerRow = new TableRow();
			table.Rows.Add(footerRow);

			// The bottom corners are sized through a block div instead of the cell; font-size 0px
			// keeps the div's text line height from making it taller than BottomBorder.
			TableCell footerLeftCell = new TableCell();
			Panel footerLeftPanel = new Panel();
			footerLeftPanel.Attributes.CssStyle.Add(HtmlTextWriterStyle.Height, bottomBorder);
			footerLeftPanel.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, leftBorder);
			footerLeftPanel.Attributes.CssStyle.Add(HtmlTextWriterStyle.Display, "block");
			footerLeftPanel.Attributes.CssStyle.Add(HtmlTextWriterStyle.FontSize, "0px");
			string footerLeftBackgroundUrl = control.Page.ClientScript.GetWebResourceUrl(GetType(),
				parameters.FooterLeftBackgroundSource);
			footerLeftPanel.Attributes.CssStyle.Add(HtmlTextWriterStyle.BackgroundImage, footerLeftBackgroundUrl);
			footerLeftCell.Controls.Add(footerLeftPanel);
			footerRow.Cells.Add(footerLeftCell);

			// The bottom middle cell is sized directly, with BottomBorder as its height and 100%
			// width, like the header cell.
			TableCell footerCenterCell = new TableCell();
			footerCenterCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Height, bottomBorder);
			footerCenterCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, hundredPercents);
			string footerCenterBackgroundUrl = control.Page.ClientScript.GetWebResourceUrl(GetType(),
				parameters.FooterCenterBackgroundSource);
			footerCenterCell.Attributes.CssStyle.Add(HtmlTextWriterStyle.BackgroundImage, footerCenterBackgroundUrl);
			footerCenterCell.Attributes.Add("align", "center");
			footerRow.Cells.Add(footerCenterCell);

			TableCell footerRightCell = new TableCell();
			Panel footerRightPanel = new Panel();
			footerRightPanel.Attributes.CssStyle.Add(HtmlTextWriterStyle.Height, bottomBorder);
			footerRightPanel.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, rightBorder);
			footerRightPanel.Attributes.CssStyle.Add(HtmlTextWriterStyle.Display, "block");
			footerRightPanel.Attributes.CssStyle.Add(HtmlTextWriterStyle.FontSize, "0px");
			string footerRightBackgroundUrl = control.Page.ClientScript.GetWebResourceUrl(GetType(),
				parameters.FooterRightBackgroundSource);
			footerRightPanel.Attributes.CssStyle.Add(HtmlTextWriterStyle.BackgroundImage, footerRightBackgroundUrl);
			footerRightCell.Controls.Add(footerRightPanel);
			footerRow.Cells.Add(footerRightCell);
		}

		/// <summary>
		/// Called by BasePanel's using block after the output is written; it disposes
		/// ControlToRender, the div or table handed to the caller.
		/// </summary>
		public void Dispose()
		{
			if (this.controlToRender != null)
			{
				this.controlToRender.Dispose();
			}
			else
			{
				this.table.Dispose();
			}
		}
	}
}
