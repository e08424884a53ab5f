/*
 * Mutable holder for one log entry's context: system kind, cashier, event code, sales area and
 * system ids, each behind a plain get/set property. A new instance holds zeros and
 * SystemType.Unknown.
 */
namespace QuaneRen.MP2003.Globals {
	public class MPLogInfo {
		private int cashierID=0;
		private int eventCode=0;
		private int sAreaID=0;
		private int systemID=0;
		private SystemType sysType=SystemType.Unknown;

		public MPLogInfo() {
		}

		//public properties
		public SystemType SysType {
			get{ 
				return sysType;
			}
			set {
				sysType=value;
			}
		}
		public int CashierID {
			get{ 
				return cashierID;
			}
			set {
				cashierID=value;
			}
		}
		public int EventCode {
			get{ 
				return eventCode;
			}
			set {
				eventCode=value;
			}
		}
		public int SAreaID {
			get{ 
				return sAreaID;
			}
			set {
				sAreaID=value;
			}
		}
		public int SystemID {
			get{ 
				return systemID;
			}
			set {
				systemID=value;
			}
		}

		//methods
		public MPLogInfo Copy() {
			// Assigns the private fields directly; all five are value types, so the copy shares
			// nothing with the original.
			MPLogInfo res=new MPLogInfo();
			res.cashierID=this.cashierID;
			res.eventCode=this.eventCode;
			res.sAreaID=this.sAreaID;
			res.systemID=this.systemID;
			res.sysType=this.sysType;
			return res;
		}
	}
}
