/*
 * One key/value entry of a request. The key is fixed at construction and is what RequestBase uses
 * to reject duplicates; the area, system and request IDs stay zero until
 * RequestBase.AddRequestItem fills them in.
 */
using System;

namespace QuaneRen.MP2003.Entities {
	[Serializable]
	public class RequestItem {
		private int sareaID;
		private int systemID;
		private int requestID;
		private int requestKey;
		private object requestValue;

		public RequestItem(int requestKey, object requestValue) {
			this.requestKey = requestKey;
			this.requestValue = requestValue;
		}

		public int SareaID {
			get { return sareaID; }
			set { sareaID = value; }
		}

		public int SystemID {
			get { return systemID; }
			set { systemID = value; }
		}

		public int RequestID {
			get { return requestID; }
			set { requestID = value; }
		}

		public int RequestKey {
			get { return requestKey; }
		}

		public object RequestValue {
			get { return requestValue; }
			set { requestValue = value; }
		}
	}
}
