using System.Data;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using static QuaneRen.MP2003.CashDesk.Globals.Const;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	public class LocalRequestGateway : Gateway
	{
		#region Constructor

		public LocalRequestGateway(DataHolder dataHolder, DataSet dataSet) :
			base(dataHolder, dataSet, SyncConst.LocalRequest.TableName)
		{
		}

		#endregion

		#region public methods

		/// <summary>
		/// Reserves a key for the RequestID column. Table and key column names come from
		/// SyncConst.LocalRequest.
		/// </summary>
		public int ReservePK()
		{
			return ReservePK(SyncConst.LocalRequest.RequestID);
		}

		#endregion
	}
}
