/*
 * Session-scoped controller that tracks which site area a user's requests fall in and runs the
 * areas' exit, request and enter handling as the user moves between them. Initialize gives this
 * instance its list of areas and also adds their paths, lower-cased, to a static list that every
 * instance and session shares; ContainsAreaAppRelativeFilePath checks that list under a lock.
 * HandlePageRequest needs Initialize to have run first, because the area search walks the
 * instance's list. The per-session currentArea remembers the last entered area between requests.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.Web.WebSupport.Common;
using System.Web;

namespace QuaneRen.MP2003.Web.WebSupport.PageController
{
	public class CommonPageController<T> : SessionSingleton<T>
		where T : CommonPageController<T>, new()
	{
		static bool wasInitialized = false;

		static List<string> wholeSiteAreaPathes = new List<string>();

		static object locker = new object();

		private List<SiteAreaBase> areas;
		
		protected SiteAreaBase currentArea = null;

		public CommonPageController() : base()
		{
		}

		public void Initialize(IEnumerable<SiteAreaBase> areas)
		{
			if (areas == null)
				throw new ArgumentNullException("areas");

			// The lock guards the shared static list and flag, since many sessions can initialize
			// at once.
			lock (locker)
			{
				// Copies the sequence, so later changes to the caller's collection are not seen.
				this.areas = new List<SiteAreaBase>(areas);
				// The flag is static, so after any one session initializes it reads true for all
				// sessions; nothing resets it.
				wasInitialized = true;

				foreach (SiteAreaBase area in areas)
				{
					// Paths are lower-cased and de-duplicated, and they accumulate across calls
					// without ever being removed.
					foreach (string areaPath in area.AreaPathes)
						if (!wholeSiteAreaPathes.Contains(areaPath.ToLower()))
							wholeSiteAreaPathes.Add(areaPath.ToLower());
				}
			}
		}	

		public static bool ContainsAreaAppRelativeFilePath(string path)
		{
			if (path == null)
				throw new ArgumentNullException("path");

			bool res;

			// The match is exact but ignores case, since both sides are lower-cased:
			// "~/Admin/Default.aspx" matches a stored "~/admin/default.aspx".
			lock (locker)
				res = wholeSiteAreaPathes.Contains(path.ToLower());

			return res;
		}

		public static bool WasInitialized
		{
			get
			{
				return wasInitialized;
			}
		}

		internal void HandlePageRequest(HttpRequest request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			ProceedPageRequest(request);
		}

		private SiteAreaBase FindAreaByAppRelativeCurrentExecutionFilePath(string path)
		{
			// Areas are tried in list order, and the first that accepts the path wins.
			foreach (SiteAreaBase area in areas)
				if (area.IsPathInArea(path))
					return area;

			return null;
		}

		protected void ProceedPageRequest(HttpRequest request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			SiteAreaBase requestArea = FindAreaByAppRelativeCurrentExecutionFilePath(request.AppRelativeCurrentExecutionFilePath);

			if (requestArea == null)
			{
				HandleOutsideAreaRequest(request);
				return;
			}

			SiteAreaBase areaOfOrigin = null;

			// Leaving for another area: the old area is told its target before the new area sees
			// the request.
			if (currentArea != null && currentArea != requestArea)
			{
				areaOfOrigin = currentArea;
				currentArea.ExitArea(requestArea, request);
				currentArea = null;
			}

			// Runs on every request in an area, and before EnterArea when the area is new.
			requestArea.OnAreaRequest(request);

			// At this point currentArea is either null or the request's area, so entering happens
			// only on a change. Moving from A to B runs A.ExitArea(B), then B.OnAreaRequest, then
			// B.EnterArea(A). A first request to B has an origin of null. A repeat request to B
			// runs only OnAreaRequest.
			if (currentArea != requestArea)
			{
				requestArea.EnterArea(areaOfOrigin, request);
				currentArea = requestArea;
			}
		}

		protected virtual void HandleOutsideAreaRequest(HttpRequest request)
		{
			// A page outside every area counts as leaving the current one, with a null target.
			if(currentArea != null)
			{
				currentArea.ExitArea(null, request);
				currentArea = null;				
			}
		}
	}
}
