/*
 * Gateway bound to SyncConst.LocalRequestItems.TableName. It has no members beyond its constructor
 * and relies wholly on the base Gateway.
 */
using System.Data;

using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	public class LocalRequestItemsGateway : Gateway
	{
		#region Constructor

		public LocalRequestItemsGateway(DataHolder dataHolder, DataSet dataSet) :
			base(dataHolder, dataSet, SyncConst.LocalRequestItems.TableName)
		{
		}

		#endregion

	}
}
