/*
 * Renders page navigation for an IPager: first, previous, next and last image buttons, each with a
 * disabled twin, plus up to two numbered links on each side of the current page number. Initialize
 * stores the pager and a BindHandler, then draws the numbers. Every click handler keeps the same
 * order: set CurrenPageIndex, call pager.Bind, redraw the numbers, then call the handler so the
 * owning page can rebind its own content.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using QuaneRen.MP2003.Web.WebSupport.GUI;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
	public partial class PagerControl : UserControl
	{
		protected void Page_Load(object sender, EventArgs e)
		{
			
		}
		
		public void Initialize(IPager ePager, BindHandler eBindHandler)
		{
			if (ePager == null)
				throw new ArgumentNullException("ePager");
			if (eBindHandler == null)
				throw new ArgumentNullException("eBindHandler");

			bindHandler = eBindHandler;
			pager = ePager;
			ReflectPageNumbers();
			DataBind();
		}

		public IPager Pager
		{
			get
			{
				return pager;
			}
		}

		private void ReflectPageNumbers()
		{
			// Indexes are zero-based but labels one-based: at index 4 the label shows 5, the left
			// links 4 and 3, and the right links 6 and 7.
			currentLabel.Text = (pager.CurrenPageIndex + 1).ToString();
			
			if (pager.CurrenPageIndex > 0)
			{
				oneStepLeft.Visible = true;
				oneStepLeft.Text = pager.CurrenPageIndex.ToString();
				previousButton.Visible = true;
				previousButtonDisable.Visible = false;
				firstButton.Visible = true;
				firstButtonDisable.Visible = false;
			}
			else
			{
				oneStepLeft.Visible = false;
				previousButton.Visible = false;
				previousButtonDisable.Visible = true;
				firstButton.Visible = false;
				firstButtonDisable.Visible = true;
			};
			
			if (pager.CurrenPageIndex > 1)
			{
				twoStepsLeft.Visible = true;
				twoStepsLeft.Text = (pager.CurrenPageIndex - 1).ToString();
			}
			else
				twoStepsLeft.Visible = false;
			
			// Right-side links need pages past the current one: with PageCount 5 at index 3 the
			// one-step link and next/last show, but the two-step link does not, since 3 + 2 is not
			// below 5.
			if ((pager.CurrenPageIndex < pager.PageCount) && (pager.CurrenPageIndex + 1 < pager.PageCount))
			{
				oneStepRight.Visible = true;
				oneStepRight.Text = (pager.CurrenPageIndex + 2).ToString();
				nextButton.Visible = true;
				nextButtonDisable.Visible = false;
				lastButton.Visible = true;
				lastButtonDisable.Visible = false;
			}
			else
			{
				oneStepRight.Visible = false;
				nextButton.Visible = false;
				nextButtonDisable.Visible = true;
				lastButton.Visible = false;
				lastButtonDisable.Visible = true;
			}
			
			if ((pager.CurrenPageIndex < pager.PageCount + 1) && (pager.CurrenPageIndex + 2 < pager.PageCount))
			{
				twoStepsRight.Visible = true;
				twoStepsRight.Text = (pager.CurrenPageIndex + 3).ToString();	
			}
			else
				twoStepsRight.Visible = false;

			// The left ellipsis shows past index 2; the right one when more than three pages
			// remain counting the current one, e.g. PageCount 10 at index 6 leaves 4, so it shows.
			threeDotsLeft.Visible = pager.CurrenPageIndex > 2;
			threeDotsRight.Visible = pager.PageCount - pager.CurrenPageIndex > 3;
		}
		
		/// <summary>
		/// These flags expose pager state as booleans; ThreeDotsLeftVisibility and
		/// TreeDotsRightVisibility repeat the conditions ReflectPageNumbers applies to the ellipsis
		/// labels.
		/// </summary>
		public bool BackDisabledVisibility
		{
			get
			{
				return pager.IsFirst;
			}
		}
		
		public bool ThreeDotsLeftVisibility
		{
			get
			{
				return pager.CurrenPageIndex > 2;
			}
		}
		
		public bool TreeDotsRightVisibility
		{
			get
			{
				return pager.PageCount - pager.CurrenPageIndex > 3;
			}
		}
		
		public bool NextVisibility
		{
			get
			{
				return !pager.IsLast;
			}
		}

		protected void twoStepsLeft_Click(object sender, EventArgs e)
		{
			pager.CurrenPageIndex = pager.CurrenPageIndex - 2;
			pager.Bind();
			ReflectPageNumbers();
			bindHandler();
		}

		protected void oneStepLeft_Click(object sender, EventArgs e)
		{
			pager.CurrenPageIndex = pager.CurrenPageIndex - 1;
			pager.Bind();
			ReflectPageNumbers();
			bindHandler();
		}

		protected void oneStepRight_Click(object sender, EventArgs e)
		{
			pager.CurrenPageIndex = pager.CurrenPageIndex + 1;
			pager.Bind();
			ReflectPageNumbers();
			bindHandler();
		}

		protected void twoStepsRight_Click(object sender, EventArgs e)
		{
			pager.CurrenPageIndex = pager.CurrenPageIndex + 2;
			pager.Bind();
			ReflectPageNumbers();
			bindHandler();
		}

		protected void firstButton_Click(object sender, ImageClickEventArgs e)
		{
			pager.CurrenPageIndex = 0;
			pager.Bind();
			ReflectPageNumbers();
			bindHandler();
		}

		protected void previousButton_Click(object sender, ImageClickEventArgs e)
		{
			pager.CurrenPageIndex = pager.CurrenPageIndex - 1;
			pager.Bind();
			ReflectPageNumbers();
			bindHandler();
		}

		protected void nextButton_Click(object sender, ImageClickEventArgs e)
		{
			pager.CurrenPageIndex = pager.CurrenPageIndex + 1;
			pager.Bind();
			ReflectPageNumbers();
			bindHandler();
		}

		protected void lastButton_Click(object sender, ImageClickEventArgs e)
		{
			// PageCount - 1 is the last zero-based index.
			pager.CurrenPageIndex = pager.PageCount - 1;
			pager.Bind();
			ReflectPageNumbers();
			bindHandler();
		}

		private IPager pager;
		private BindHandler bindHandler;
	}
}
