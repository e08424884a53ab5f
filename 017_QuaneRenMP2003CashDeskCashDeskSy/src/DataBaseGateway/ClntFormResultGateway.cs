using System.Data;

using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using static QuaneRen.MP2003.CashDesk.Globals.Const;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	public class ClntFormResultGateway : Gateway
	{
		#region Constructor

		public ClntFormResultGateway(DataHolder dataHolder, DataSet dataSet) :
			base(dataHolder, dataSet, SyncConst.ClntFormResult.TableName)
		{
		}

		#endregion

		#region public methods

		/// <summary>
		/// Reserves a key for the ClntFormResultID column. Table and key column names come from
		/// SyncConst.ClntFormResult.
		/// </summary>
		public int ReservePK()
		{
			return ReservePK(SyncConst.ClntFormResult.ClntFormResultID);
		}

		#endregion
	}
}
