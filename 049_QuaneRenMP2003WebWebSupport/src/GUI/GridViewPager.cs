/*
 * Session-scoped pager that shows one page of a List<T> at a time in a GridView, with MaxRowsCount
 * rows per page (20 by default). Initialize or InitializeControls wires the grid and the forward
 * and back buttons. Begin and end buttons and the page-number text controls are added by their own
 * methods, and the list comes from Initialize, InitializeList or List. Each navigation method
 * picks a page index and goes through Bind(int), which sets button visibility, slices the list,
 * stores the slice and index, and rebinds the grid. Because the instance lives in the session, the
 * list and current index carry over between requests.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.Web.WebSupport.Common;
using System.Web.UI;

namespace QuaneRen.MP2003.Web.WebSupport.GUI
{
	public class GridViewPager<T> : SessionSingleton<GridViewPager<T>>
	{
		GridView gridView = null;

		List<T> list;

		IButtonControl forwardButton = null;

		IButtonControl backButton = null;

		IButtonControl beginButton = null;

		IButtonControl endButton = null;

		ITextControl currentPageControl = null;
		ITextControl totalPageControl = null;

		/// <summary>
		/// Zero-based index of the last bound page; Bind() reuses it.
		/// </summary>
		int currentPageIndex = 0;

		/// <summary>
		/// Stays null until Bind runs, so CurrentPageList must not be read before then.
		/// </summary>
		List<T> currentPageList = null;

		int maxRowsCount = 20;

		public GridViewPager() : base()
		{}

		/// <summary>
		/// The controls are checked and wired before the list, so a null list throws after the
		/// button handlers are already attached.
		/// </summary>
		public void Initialize(GridView eGridView, List<T> eList, IButtonControl eForwardButton, IButtonControl eBackButton)
		{
			InitializeControls(eGridView, eForwardButton, eBackButton);

			if (eList == null)
				throw new ArgumentNullException("eList");

			this.list = eList;
		}

		/// <summary>
		/// Each call attaches another Click handler, so repeating it on the same buttons makes one
		/// click navigate more than once.
		/// </summary>
		public void InitializeControls(GridView eGridView, IButtonControl eForwardButton, IButtonControl eBackButton)
		{
			if (eGridView == null)
				throw new ArgumentNullException("gridView");

			if (eForwardButton == null)
				throw new ArgumentNullException("eForwardButton");

			if (eBackButton == null)
				throw new ArgumentNullException("eBackButton");

			gridView = eGridView;

			forwardButton = eForwardButton;
			forwardButton.Click += new EventHandler(OnForwardClick);

			backButton = eBackButton;
			backButton.Click += new System.EventHandler(OnBackClick);
		}

		public void InitializeList(List<T> eList)
		{
			if (eList == null)
				throw new ArgumentNullException("eList");

			this.list = eList;
		}

		/// <summary>
		/// The array is copied into a new list, so later changes to the array do not reach the
		/// pager.
		/// </summary>
		public void InitializeList(T[] eList)
		{
			if (eList == null)
				throw new ArgumentNullException("eList");

			InitializeList(new List<T>(eList));
		}

		public void Initialize(GridView eGridView, T[] eList, IButtonControl eForwardButton, IButtonControl eBackButton)
		{
			if (eList == null)
				throw new ArgumentNullException("eList");

			Initialize(eGridView, new List<T>(eList), eForwardButton, eBackButton);
		}

		public void InitializeBeginEndButtons(IButtonControl eBeginButton, IButtonControl eEndButton)
		{
			if (eBeginButton == null)
				throw new ArgumentNullException("eBeginButton");

			if (eEndButton == null)
				throw new ArgumentNullException("eEndButton");

			beginButton = eBeginButton;
			endButton = eEndButton;

			beginButton.Click += new EventHandler(OnBeginClick);
			endButton.Click += new EventHandler(OnEndClick);
		}

		public void InitializeCurrentTotalControls(ITextControl eCurrentPageControl, ITextControl eTotalPageControl)
		{
			if (eCurrentPageControl == null)
				throw new ArgumentNullException("eCurrentControl");

			if (eTotalPageControl == null)
				throw new ArgumentNullException("eTotalControl");

			currentPageControl = eCurrentPageControl;
			totalPageControl = eTotalPageControl;
		}
		
		/// <summary>
		/// Setting it does not rebind; the next Bind() uses the new value.
		/// </summary>
		public int CurrenPageIndex
		{
			get
			{
				return currentPageIndex;
			}
			set
			{
				currentPageIndex = value;
			}
		}

		/// <summary>
		/// No check is made on the value; a zero makes PageCount divide by zero.
		/// </summary>
		public int MaxRowsCount
		{
			get
			{
				return maxRowsCount;
			}
			set
			{
				maxRowsCount = value;
			}
		}

		public int PageCount
		{ 
			get
			{
				// Rounds up: 45 rows at 20 per page give 2 + 1 = 3, 40 rows give 2, and an empty
				// list gives 0.
				return list.Count / maxRowsCount + (list.Count % maxRowsCount > 0 ? 1 : 0);
			}
		}

		public IList<T> CurrentPageList
		{
			get
			{
				// A read-only wrapper over the stored slice, not a copy; the next Bind replaces
				// the slice.
				return currentPageList.AsReadOnly();
			}
		}

		public List<T> List
		{
			get
			{
				return list;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("List");

				list = value;
			}			
		}

		/// <summary>
		/// Binds this instance.
		/// </summary>
		public void Bind()
		{
			Bind(currentPageIndex);
		}

		public void Bind(int pageIndex)
		{
			// Negative indexes are refused; indexes past the end are lowered below.
			if (pageIndex < 0)
				throw new ArgumentOutOfRangeException("pageIndex");

			// Every button is shown first, and the first-page and last-page checks then hide
			// back/begin or forward/end as needed.
			SetMiddleElement();

			if (pageIndex == 0 || pageIndex < 0)
				SetFirstElement();

			int startImportIndex;

			// If the page would start past the end, the call retries one page lower, recursively.
			// With 45 rows and index 5, the starts 100, 80 and 60 are too large, and index 2
			// starts at 40. The visibility steps run again in each inner call, so the innermost
			// call's settings are the ones that remain.
			if (pageIndex * maxRowsCount <= list.Count)
				startImportIndex = pageIndex * maxRowsCount;
			else
			{
				Bind(--pageIndex);
				return;
			}

			int endImportIndex;

			// The comparison is strict, so a page that ends exactly at the list's end counts as
			// last. With 40 rows and start 20, 20 + 20 is not below 40, so 20 rows are taken and
			// forward/end are hidden. With 45 rows and start 40, the remaining 5 rows are taken.
			if (startImportIndex + maxRowsCount < list.Count)
				endImportIndex = maxRowsCount;
			else
			{
				endImportIndex = list.Count - startImportIndex;

				SetLastElement();
			}

			// GetRange returns a shallow copy of that span, so later changes to the list do not
			// show in the grid until the next Bind.
			currentPageList = list.GetRange(startImportIndex, endImportIndex);

			// The index is stored only after the slice succeeds, so a lowered index from the
			// recursion is the one kept.
			currentPageIndex = pageIndex;

			gridView.DataSource = currentPageList;
			gridView.DataBind();

			// The page number is written one-based; the total comes from PageCount.
			if (currentPageControl != null)
				currentPageControl.Text = Convert.ToString(CurrenPageIndex + 1);

			if (totalPageControl != null)
				totalPageControl.Text = Convert.ToString(PageCount);
		}

		public void BindToFirstElement()
		{
			currentPageIndex = 0;
			Bind();
		}

		public void BindToLastElement()
		{
			// Sets the last page index, e.g. 45 rows give PageCount 3 and index 2; an empty list
			// gives index 0.
			currentPageIndex = PageCount > 0 ? PageCount - 1 : 0;
			Bind();
		}

		public void Forward()
		{
			// Moving past the end does not throw, because Bind lowers the index. With 45 rows at
			// index 2, Bind(3) starts at 60 and falls back to 2.
			Bind(currentPageIndex + 1);
		}

		public void Back()
		{
			// Clamped at 0, so Back on the first page rebinds page 0 instead of throwing.
			Bind(currentPageIndex > 0 ? currentPageIndex - 1 : 0);
		}

		public int GetGlobalIndexByCurrentPageIndex(int currentPageElementIndex)
		{
			// Maps a row on the current page to its index in the whole list: 20 rows per page,
			// page 2 and row 3 give 43.
			return maxRowsCount * CurrenPageIndex + currentPageElementIndex;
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

		bool CanBind(int pageIndex)
		{
			return pageIndex * maxRowsCount >= list.Count - 1;
		}

		/// <summary>
		/// The back and forward buttons are used without a null check, so they must be set through
		/// Initialize or InitializeControls before Bind; the begin and end buttons are optional.
		/// </summary>
		void SetFirstElement()
		{

			((WebControl)backButton).Visible = false;
			
			if(beginButton != null)
			{
				((WebControl)beginButton).Visible = false;
			}
		}

		void SetLastElement()
		{
			((WebControl)forwardButton).Visible = false;
			
			if (endButton != null)
			{
				((WebControl)endButton).Visible = false;
			}
		}

		void SetMiddleElement()
		{
			((WebControl)forwardButton).Visible = true;
			((WebControl)backButton).Visible = true;
			
			if (endButton != null)
			{
				((WebControl)endButton).Visible = true;
			}

			if (beginButton != null)
			{
				((WebControl)beginButton).Visible = true;
			}
		}
	}
}
