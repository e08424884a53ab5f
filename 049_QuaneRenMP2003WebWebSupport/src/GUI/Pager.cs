namespace QuaneRen.MP2003.Web.WebSupport.GUI
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Іставляет набор методов для постраничного вывода информации.
	/// Типизация позволяет использовать любые коллекции, не импользуя преобразований типов.
	/// Используется совместно со встраиваемым ресурсом "Pager.aspx"
	/// </summary>
	/// <typeparam name="T">Базовый класс коллекии, реализующей IEnumerable</typeparam>
	public class Pager<T> : IPager
	{
		#region Constructors
		/// <summary>
		/// Конструктор по умолчанию.
		/// </summary>
		public Pager()
		{
		}

		#endregion

		#region Class Methods
		public void Initialize(List<T> eList)
		{
			if (eList == null)
				throw new ArgumentNullException("eList");

			this.list = eList;
			// Moves the current page back when the new list is shorter; with an empty list this
			// gives -1.
			if(CurrenPageIndex > PageCount - 1)
				CurrenPageIndex = PageCount - 1;
		}

		public void Initialize(T[] eList)
		{
			if (eList == null)
				throw new ArgumentNullException("eList");

			this.Initialize(new List<T>(eList));
		}

		#endregion

		#region Class Properties

		/// <summary>
		/// Текуший индекс страницы (начинается с 0)
		/// </summary>
		public int CurrenPageIndex
		{
			get { return currentPageIndex; }
			set { currentPageIndex = value; }
		}

		/// <summary>
		/// Максимальное количество строк на одной странице
		/// </summary>
		public int MaxRowsCount
		{
			get { return maxRowsCount; }
			set { maxRowsCount = value; }
		}

		public int PageCount
		{
			get
			{
				// Rounds up, e.g. 45 items at 20 per page gives 2 + 1 = 3 pages; a MaxRowsCount of
				// 0 throws here.
				return this.list.Count / this.maxRowsCount +
					(this.list.Count % this.maxRowsCount > 0 ? 1 : 0);
			}
		}

		public IList<T> CurrentPageList
		{
			get
			{
				// Valid only after Bind has run; before that currentPageList is null.
				return this.currentPageList.AsReadOnly();
			}
		}

		public List<T> List
		{
			get
			{
				return this.list;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("List");

				this.list = value;
			}
		}

		public bool IsFirst
		{
			get
			{
				return this.CurrenPageIndex == 0;
			}
		}

		public bool IsLast
		{
			get
			{
				return this.CurrenPageIndex == this.PageCount - 1;
			}
		}

		#endregion

		#region Class IPager Methods

		public void Bind()
		{
			Bind(currentPageIndex);
		}

		public void Bind(int pageIndex)
		{
			if (pageIndex < 0)
			{
				pageIndex = 0;
			}
			// The hooks run in order middle, then first, then last, so a one-page list gets all
			// three.
			SetMiddleElement();
			if (pageIndex == 0 || pageIndex < 0)
			{
				SetFirstElement();
			}

			int start;
			// Index 0 is always accepted; an index past the end goes back one page at a time
			// through recursion.
			if (pageIndex * this.maxRowsCount <= this.list.Count)
			{
				start = pageIndex * maxRowsCount;
			}
			else
			{
				this.Bind(pageIndex = pageIndex - 1);
				return;
			}

			int count;
			// The last page takes whatever remains; a page that ends exactly at the list's end is
			// also treated as last.
			if (start + maxRowsCount < this.list.Count)
				count = maxRowsCount;
			else
			{
				count = this.list.Count - start;
				SetLastElement();
			}
			this.currentPageList = this.list.GetRange(start, count);
			this.currentPageIndex = pageIndex;
			BindData();
		}

		/// <summary>
		/// Переходит на первую страницу
		/// </summary>
		public void BindToFirstElement()
		{
			currentPageIndex = 0;
			Bind();
		}

		/// <summary>
		/// Переходит на последнюю страницу
		/// </summary>
		public void BindToLastElement()
		{
			currentPageIndex = this.PageCount - 1;
			Bind();
		}

		/// <summary>
		/// Переходит на следующую страницу
		/// </summary>
		public void Forward()
		{
			Bind(currentPageIndex + 1);
		}

		/// <summary>
		/// Переходит на предыдущую страницу
		/// </summary>
		public void Back()
		{
			Bind(currentPageIndex > 0 ? (currentPageIndex - 1) : 0);
		}

		/// <summary>
		/// Возвращает глобальный (не зависимый от текущей страницы) индекс элемента по его индексу на текущей странице
		/// </summary>
		/// <param name="currentPageElementIndex">Индекс элемента на текущей странице, 
		/// например номер DataGridItem'а, по которому перешли на страницу</param>
		public int GetGlobalIndexByCurrentPageIndex(int currentPageElementIndex)
		{
			// E.g. page 2 with 20 rows per page, row 5 gives 45.
			return this.maxRowsCount * this.CurrenPageIndex + currentPageElementIndex;
		}

		private bool CanBind(int pageIndex)
		{
			if (pageIndex * maxRowsCount < list.Count - 1)
				return false;
			return true;
		}

		#endregion

		#region Class IPager protected methods

		protected virtual void BindData()
		{

		}

		protected virtual void SetFirstElement()
		{

		}

		protected virtual void SetLastElement()
		{

		}

		protected virtual void SetMiddleElement()
		{

		}

		#endregion

		#region ClassPrivate Members

		private List<T> list;              //обрабатываемый список
		private List<T> currentPageList;   //список, соот. показываем. элемент. на текущей странице
		private int currentPageIndex;      //индекс текущей страницы
		private int maxRowsCount = 20;     //количество элементов на странице

		#endregion
	}
}
