using System.Data;

using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using static QuaneRen.MP2003.CashDesk.Globals.Const;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	public class LocalClntFormResultGateway : Gateway
	{
		#region Constructor

		public LocalClntFormResultGateway(DataHolder dataHolder, DataSet dataSet) :
			base(dataHolder, dataSet, SyncConst.LocalClntFormResult.TableName)
		{
		}

		#endregion

		#region public methods

		/// <summary>
		/// Reserves a key for the ClntFormResultID column. Table and key column names come from
		/// SyncConst.LocalClntFormResult.
		/// </summary>
		public int ReservePK()
		{
			return ReservePK(SyncConst.LocalClntFormResult.ClntFormResultID);
		}

		#endregion
	}
}
