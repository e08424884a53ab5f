/*
 * Writes a panel's children either spread across a multicolumn table or, when ColumnsCount is 1 or
 * less, one after another with no wrapper. In both paths each child is first rendered to HTML text
 * and re-added as a LiteralControl, so the original children stay in Controls. The panel's own tag
 * is never written.
 */
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QuaneRen.POSWebPanels
{
	[DefaultProperty("Text"), ToolboxData("<{0}:MulticolumnTableControl runat=server></{0}:MulticolumnTableControl>")]
	public class MulticolumnTableControl : Panel
	{
		[Bindable(true), Category("Appearance"), DefaultValue(""), Localizable(true)]
		public int ColumnsCount
		{
			// Unset reads as 1, the flat layout; zero or negative values also take the flat path
			// in Render.
			get { return (int?)ViewState["ColumnsCount"] ?? 1; }

			set { ViewState["ColumnsCount"] = value; }
		}

		protected override void Render(HtmlTextWriter writer)
		{
			using (PlaceHolder placeHolder = new PlaceHolder())
            {
            	if (ColumnsCount > 1)
				{
					// MulticolumnTableBuilder gets the column count and each literal in child
					// order through AddControl; its Table is then rendered, and the builder is
					// disposed.
					using (MulticolumnTableBuilder tableBuilder = new MulticolumnTableBuilder(ColumnsCount))
					{
						foreach (Control control in Controls)
						{
							StringBuilder renderedContentBuilder = new StringBuilder();
							using (TextWriter renderedContentWriter = new StringWriter(renderedContentBuilder))
							using (HtmlTextWriter htmlRenderedContentWriter = new HtmlTextWriter(renderedContentWriter))
							{
								control.RenderControl(htmlRenderedContentWriter);
								htmlRenderedContentWriter.Flush();
	
								string renderedContentText = renderedContentBuilder.ToString();
	
								LiteralControl renderedContentLiteral = new LiteralControl(renderedContentText);
								tableBuilder.AddControl(renderedContentLiteral);
							}
						}
	
						placeHolder.Controls.Add(tableBuilder.Table);
						placeHolder.RenderControl(writer);
					}
				}
				else
				{
					// Same render-to-text step as above, but the literals go straight into the
					// placeholder.
					foreach (Control control in Controls)
					{
						StringBuilder renderedContentBuilder = new StringBuilder();
						using (TextWriter renderedContentWriter = new StringWriter(renderedContentBuilder))
						using (HtmlTextWriter htmlRenderedContentWriter = new HtmlTextWriter(renderedContentWriter))
						{
							control.RenderControl(htmlRenderedContentWriter);
							htmlRenderedContentWriter.Flush();
	
							string renderedContentText = renderedContentBuilder.ToString();
	
							LiteralControl renderedContentLiteral = new LiteralControl(renderedContentText);
							placeHolder.Controls.Add(renderedContentLiteral);
						}
					}
					// Rendering the placeholder writes the literals in order, so the output is the
					// children's own markup back to back.
					placeHolder.RenderControl(writer);

				}

			}
		}
	}
}
