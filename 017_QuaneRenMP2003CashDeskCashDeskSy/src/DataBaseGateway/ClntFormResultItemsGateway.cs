/*
 * Binds the base Gateway to SyncConst.ClntFormResultItems.TableName and adds no members, so all
 * loading and saving comes from Gateway.
 */
using System.Data;

using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	public class ClntFormResultItemsGateway : Gateway
	{
		#region Constructor

		public ClntFormResultItemsGateway(DataHolder dataHolder, DataSet dataSet) :
			base(dataHolder, dataSet, SyncConst.ClntFormResultItems.TableName)
		{
		}

		#endregion
	}
}
