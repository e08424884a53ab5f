/*
 * Draws a web panel as a framed table instead of writing the panel's own tag. Render gets
 * SizeableTableBuilderParameters from the subclass and lets SizeableTableBuilder build the frame.
 * It then fills the frame's cells: an optional header control goes in the top cell, and the center
 * cell holds, in order, an optional pre-content control, an inner div with the rendered children,
 * and an optional post-content control. InnerCssClass and InnerStyle style that inner div.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QuaneRen.POSWebPanels
{
	public abstract class BasePanel : Panel
	{
		protected abstract SizeableTableBuilderParameters GetParameters();

		[Bindable(true)]
		[DefaultValue("")]
		[Localizable(true)]
		[Category("Appearance")]
		public string InnerCssClass
		{
			// Kept in ViewState so it survives postbacks; when unset it reads as empty, which
			// Render takes as no class.
			get { return (string)ViewState["InnerCssClass"] ?? String.Empty; }

			set { ViewState["InnerCssClass"] = value; }
		}

		[DefaultValue("")]
		[Localizable(true)]
		[Bindable(true)]
		[Category("Appearance")]
		public string InnerStyle
		{
			get { return (string)ViewState["InnerStyle"] ?? String.Empty; }

			set { ViewState["InnerStyle"] = value; }
		}

		protected virtual Control GetPreContentControl()
		{
			return null;
		}

		protected virtual Control GetPostContentControl()
		{
			return null;
		}
		protected virtual Control GetHeaderControl()
		{
			return null;
		}

		protected override void Render(HtmlTextWriter writer)
		{
			using (PlaceHolder placeHolder = new PlaceHolder())
			{
				SizeableTableBuilderParameters parameters = GetParameters();
				using (SizeableTableBuilder tableBuilder = new SizeableTableBuilder(parameters, this))
				{
					// The builder's constructor has already copied this class and inline style
					// onto the table or its wrapper, so clearing them now moves rather than
					// repeats them; clearing before building the builder would lose them.
					CssClass = String.Empty;
					Attributes.CssStyle.Clear();

					Control headerControl = GetHeaderControl();
					if (null != headerControl)
					{
						tableBuilder.HeaderCell.Controls.Add(headerControl);
					}

					Control preContentControl = GetPreContentControl();
					if (null != preContentControl)
					{
						tableBuilder.CenterContainerCell.Controls.Add(preContentControl);
					}

					Panel panel = new Panel();
					if (String.Empty != InnerStyle)
					{
						panel.Attributes.CssStyle.Value = InnerStyle;
					}
					if (String.Empty != InnerCssClass)
					{
						panel.CssClass = InnerCssClass;
					}			
					panel.Attributes.CssStyle.Add(HtmlTextWriterStyle.Width, "100%");
					panel.Attributes.CssStyle.Add(HtmlTextWriterStyle.Height, "auto");

					// Each child is rendered to a string and wrapped in a new LiteralControl,
					// because adding the child itself to the inner panel would take it out of
					// Controls while this loop walks that collection.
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
							panel.Controls.Add(renderedContentLiteral);
						}
					}

					tableBuilder.CenterContainerCell.Controls.Add(panel);

					Control postContentControl = GetPostContentControl();
					if (null != postContentControl)
					{
						tableBuilder.CenterContainerCell.Controls.Add(postContentControl);
					}
					// The outermost element takes this panel's UniqueID, so the emitted markup
					// carries this control's unique id.
					tableBuilder.ControlToRender.ID = UniqueID;
					placeHolder.Controls.Add(tableBuilder.ControlToRender);
					placeHolder.RenderControl(writer);
				}
			}
		}
	}
}
