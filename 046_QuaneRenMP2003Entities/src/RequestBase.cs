/*
 * Base for requests made of keyed items tied to an area, system and request ID. Items are added
 * one at a time, refused on a repeated key, stamped with the request's IDs and handed out as a
 * copied array.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.Entities {
	public abstract class RequestBase {
		private int sareaID;
		private int systemID;
		private int requestID;
		private int requestType;
		private DateTime requestTime;
		private List<RequestItem> requestItems = new List<RequestItem>(8);

		public RequestBase(int sareaID, int systemID, int requestID) {
			this.sareaID = sareaID;
			this.systemID = systemID;
			this.requestID = requestID;
		}

		public int SareaID { get { return sareaID; } }

		public int SystemID { get { return systemID; } }

		public int RequestID {
			get { return requestID; }
		}

		public int RequestType {
			get { return requestType; }
			set { requestType = value; }
		}

		public DateTime RequestTime {
			get { return requestTime; }
			set { requestTime = value; }
		}

		public int ItemCount {
			get { return requestItems.Count; }
		}

		public RequestItem[] RequestItems {
			get { return requestItems.ToArray(); }
		}

		/// <summary>
		/// The duplicate check runs first, so a rejected item is neither stamped nor added.
		/// </summary>
		public void AddRequestItem(RequestItem requestItem) {
			CheckRequestItemExisting(requestItem);
			requestItem.SareaID = SareaID;
			requestItem.SystemID = SystemID;
			requestItem.RequestID = RequestID;
			requestItems.Add(requestItem);
		}

		/// <summary>
		/// Linear scan over the existing items; with keys 1 and 4 present, adding key 4 throws
		/// ArgumentException while key 2 passes.
		/// </summary>
		void CheckRequestItemExisting(RequestItem newRequestItem) {
			foreach(RequestItem oldRequestItem in requestItems) {
				if(oldRequestItem.RequestKey == newRequestItem.RequestKey)
					throw new ArgumentException(CultureStrings.RequestItemKeyIsExist);
			}
		}
	}
}
