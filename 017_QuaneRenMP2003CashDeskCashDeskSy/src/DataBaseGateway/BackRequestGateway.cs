using System.Data;

using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using static QuaneRen.MP2003.CashDesk.Globals.Const;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	public class BackRequestGateway : Gateway
	{
		#region Constructor

		public BackRequestGateway(DataHolder dataHolder, DataSet dataSet) :
			base(dataHolder, dataSet, SyncConst.BackRequest.TableName)
		{
		}

		#endregion

		#region public methods

		/// <summary>
		/// Reserves a key for the RequestID column. Table and key column names come from
		/// SyncConst.BackRequest.
		/// </summary>
		public int ReservePK()
		{
			return ReservePK(SyncConst.BackRequest.RequestID);
		}

		#endregion
	}
}
