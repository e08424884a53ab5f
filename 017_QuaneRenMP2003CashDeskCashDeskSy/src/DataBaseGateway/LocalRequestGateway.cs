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
		/// Reserves a key for the RequestID column. The table name comes from SyncConst, but the
		/// key column comes from Tables.LocalRequest.
		/// </summary>
		public int ReservePK()
		{
			return ReservePK(Tables.LocalRequest.RequestID);
		}

		#endregion
	}
}
