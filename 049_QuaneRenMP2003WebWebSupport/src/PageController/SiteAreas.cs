using System;
using System.Collections.Generic;
using System.Web;

namespace QuaneRen.MP2003.Web.WebSupport.PageController
{
	/// <summary>
	/// Cоздает область, в которую входит одна страница. Наследованием от этого класса создается более сложная область - по структуре или по свойствам.
	/// </summary>
	public class SiteAreaBase
	{
		//Обработчик запросов, адресованных этой области
		protected ISiteAreaHandler handler;

		private List<string> areaPathes;
		private bool isActive;
		
		/// <summary>
		/// Only this constructor checks for a null handler; the protected constructors leave
		/// handler for the derived class to set.
		/// </summary>
		private SiteAreaBase(ISiteAreaHandler handler)
		{
			if (handler == null)
				throw new ArgumentNullException("handler");
			this.handler = handler;
		}

		/// <summary>
		/// Конструктор для простейшей области (состоящей из одной страницы)
		/// </summary>
		/// <param name="realtivePath">Путь к странице, входящей в область</param>
		/// <param name="handler">Ссылка на объект класса-наследника от SiteAreaHandler</param>
		public SiteAreaBase(string realtivePath, ISiteAreaHandler handler) : this(handler)
		{
			areaPathes = new List<string>();
			// Paths are stored in lower case so IsPathInArea can compare without regard to case; a
			// null path throws here.
			areaPathes.Add(realtivePath.ToLower());
		}

		/// <summary>
		/// Конструктор для многостраничной области
		/// </summary>
		/// <param name="realtivePathes">Пути к страницам, объединенным в область</param>
		/// <param name="handler">Ссылка на объект класса-наследника от SiteAreaHandler</param>
		public SiteAreaBase(IEnumerable<string> realtivePathes, ISiteAreaHandler handler) : this(handler)
		{
			areaPathes = new List<string>();
			foreach (string item in realtivePathes)
				areaPathes.Add(item.ToLower());
		}

		/// <summary>
		/// Конструктор для простейшей области (состоящей из одной страницы). Используется наследниками класса. 
		/// Этот конструктор отличается от открытого конструктора отсутствием параметра handler, 
		/// </summary>
		/// <param name="realtivePath">Путь к странице, входящей в область</param>
		/// <remarks>При собственной реализации обработчика HttpModule класс-наследник должен сам заполнить поле handler</remarks>
		protected SiteAreaBase(string realtivePath)
		{
			areaPathes = new List<string>();
			areaPathes.Add(realtivePath.ToLower());
		}

		/// <summary>
		/// Конструктор для многостраничной области. Используется наследниками класса. 
		/// Этот конструктор отличается от открытого конструктора отсутствием параметра handler, 
		/// </summary>
		/// <param name="realtivePathes">Пути к страницам, входящим в область</param>
		/// <remarks>При собственной реализации обработчика HttpModule класс-наследник должен сам заполнить поле handler</remarks>
		protected SiteAreaBase(IEnumerable<string> realtivePathes)
		{
			areaPathes = new List<string>();
			foreach (string item in realtivePathes)
				areaPathes.Add(item.ToLower());
		}

		protected List<string> AreaPathesList
		{
			get
			{
				return areaPathes;
			}
		}

		public IEnumerable<string> AreaPathes
		{
			get
			{
				return areaPathes;
			}
		}

		public bool IsActive
		{
			get
			{
				return isActive;
			}
		}

		public bool IsPathInArea(string relativePath)
		{
			// Exact match of the whole relative path after lower-casing, with no prefix or
			// wildcard matching.
			return areaPathes.Contains(relativePath.ToLower());
		}

		internal void OnAreaRequest(HttpRequest request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			handler.HandleAreaRequest(request);
		}

		internal void EnterArea(SiteAreaBase previosArea, HttpRequest request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			// IsActive becomes true only after the handler returns; if the handler throws, the
			// area stays inactive.
			handler.HandleEnterArea(previosArea, request);
			isActive = true;
		}

		internal void ExitArea(SiteAreaBase targetArea, HttpRequest request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			handler.HandleExitArea(targetArea, request);
			isActive = false;
		}
		
		public bool CompareHandlers(ISiteAreaHandler handlerToCompare)
		{
			// Compares by reference, so two equal handler objects still count as different.
			return object.ReferenceEquals(handler, handlerToCompare);
		}
	}

	/// <summary>
	/// Класс-обертка для SiteAreaBase. Создает простую область с методами в качестве обработчика
	/// </summary>
	public class CommonSiteArea : SiteAreaBase, ISiteAreaHandler
	{
		/// <summary>
		/// Конструктор для простейшей области (состоящей из одной страницы). В качестве обработчика будет 
		/// использоваться экземпляр класса CommonSiteArea, реализующий обработчик при помощи методов.
		/// </summary>
		/// <param name="realtivePath">Путь к странице, входящей в область</param>
		public CommonSiteArea(string realtivePath) : base(realtivePath) { handler = this; }

		/// <summary>
		/// Конструктор для многостраничной области. В качестве обработчика будет 
		/// использоваться экземпляр класса CommonSiteArea, реализующий обработчик при помощи методов.
		/// </summary>
		/// <param name="realtivePathes">Пути к страницам, объединенным в область</param>
		public CommonSiteArea(IEnumerable<string> realtivePathes) : base(realtivePathes) { handler = this; }

		#region ISiteAreaHandler Members

		public virtual void HandleAreaRequest(HttpRequest request) {}
		public virtual void HandleEnterArea(SiteAreaBase previosArea, HttpRequest request) { }
		public virtual void HandleExitArea(SiteAreaBase targetArea, HttpRequest request) { }

		#endregion
	}
}
