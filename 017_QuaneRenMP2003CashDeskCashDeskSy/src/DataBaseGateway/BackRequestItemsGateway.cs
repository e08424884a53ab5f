/*
 * Gateway over the table named by SyncConst.BackRequestItems.TableName. It adds nothing to the
 * base Gateway, so it has no ReservePK of its own.
 */
using System.Data;

using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	public class BackRequestItemsGateway : Gateway
	{
		#region Constructor

		public BackRequestItemsGateway(DataHolder dataHolder, DataSet dataSet) :
			base(dataHolder, dataSet, SyncConst.BackRequestItems.TableName)
		{
		}

		#endregion

	}
}
