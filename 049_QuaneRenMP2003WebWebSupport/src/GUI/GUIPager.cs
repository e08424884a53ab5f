/*
 * Adds button and text controls to a pager base. InitializeGUIControls wires the forward, back,
 * begin and end buttons to Forward, Back, BindToFirstElement and BindToLastElement. BindData
 * writes the one-based current page number and the page count into the two text controls before it
 * runs the base binding. The SetFirstElement, SetLastElement and SetMiddleElement overrides hide
 * or show the buttons. Until InitializeGUIControls runs, every control field is null and each
 * override skips it.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QuaneRen.MP2003.Web.WebSupport.GUI
{
	public class GUIPager<T> : Pager<T>
	{
		IButtonControl forwardButton = null;
		IButtonControl backButton = null;
		IButtonControl beginButton = null;
		IButtonControl endButton = null;

		ITextControl currentPageControl = null;
		ITextControl totalPageControl = null;

		public GUIPager() : base()
		{}

		/// <summary>
		/// All six arguments are required. The checks are interleaved with the wiring, so a null
		/// begin button throws after forward and back already have handlers. Each call adds another
		/// Click handler, so calling it twice with the same buttons would run each navigation twice
		/// per click.
		/// </summary>
		public void InitializeGUIControls(IButtonControl eForwardButton, IButtonControl eBackButton, IButtonControl eBeginButton, IButtonControl eEndButton, ITextControl eCurrentPageControl, ITextControl eTotalPageControl)
		{
			if (eForwardButton == null)
				throw new ArgumentNullException("eForwardButton");

			if (eBackButton == null)
				throw new ArgumentNullException("eBackButton");

			forwardButton = eForwardButton;
			backButton = eBackButton;
			forwardButton.Click += new EventHandler(OnForwardClick);
			backButton.Click += new EventHandler(OnBackClick);

			if (eBeginButton == null)
				throw new ArgumentNullException("eBeginButton");

			if (eEndButton == null)
				throw new ArgumentNullException("eEndButton");

			beginButton = eBeginButton;
			endButton = eEndButton;
			beginButton.Click += new EventHandler(OnBeginClick);
			endButton.Click += new EventHandler(OnEndClick);

			if (eCurrentPageControl == null)
				throw new ArgumentNullException("eCurrentControl");

			if (eTotalPageControl == null)
				throw new ArgumentNullException("eTotalControl");

			currentPageControl = eCurrentPageControl;
			totalPageControl = eTotalPageControl;
		}

		protected override void BindData()
		{
			if (currentPageControl != null)
				currentPageControl.Text = Convert.ToString(CurrenPageIndex + 1);

			if (totalPageControl != null)
				totalPageControl.Text = Convert.ToString(PageCount);

			base.BindData();
		}

		/// <summary>
		/// The casts require every button to be a WebControl, or an InvalidCastException is thrown.
		/// </summary>
		protected override void SetFirstElement()
		{
			if (backButton != null)
			{
				((WebControl)backButton).Visible = false;
			}

			if (beginButton != null)
			{
				((WebControl)beginButton).Visible = false;
			}
		}

		protected override void SetLastElement()
		{
			if (forwardButton != null)
			{
				((WebControl)forwardButton).Visible = false;
			}

			if (endButton != null)
			{
				((WebControl)endButton).Visible = false;
			}
		}

		/// <summary>
		/// Shows all four buttons again, which undoes any earlier hiding at the first or last page.
		/// </summary>
		protected override void SetMiddleElement()
		{
			if (forwardButton != null)
			{
				((WebControl)forwardButton).Visible = true;
			}

			if(backButton != null)
			{
				((WebControl)backButton).Visible = true;
			}

			if (endButton != null)
			{
				((WebControl)endButton).Visible = true;
			}

			if (beginButton != null)
			{
				((WebControl)beginButton).Visible = true;
			}
		}

		void OnForwardClick(object sender, EventArgs e)
		{
			Forward();
		}

		void OnBackClick(object sender, EventArgs e)
		{
			Back();
		}

		void OnBeginClick(object sender, EventArgs e)
		{
			BindToFirstElement();
		}

		void OnEndClick(object sender, EventArgs e)
		{
			BindToLastElement();
		}
	}
}
