/*
 * Gateway for the SyncConst.LocalClntFormResultItems table. Only the constructor is declared, so
 * no key reservation is offered, unlike the result gateway.
 */
using System.Data;

using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	public class LocalClntFormResultItemsGateway : Gateway
	{
		#region Constructor

		public LocalClntFormResultItemsGateway(DataHolder dataHolder, DataSet dataSet) :
			base(dataHolder, dataSet, SyncConst.LocalClntFormResultItems.TableName)
		{
		}

		#endregion

	}
}
