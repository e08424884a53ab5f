/*
 * Loads the SAREAMSGSUB rows that match both a MsgSubID Guid and an integer SareaID, by building a
 * parameterised where clause and handing it to the base LoadData.
 */
using System;
using System.Data;

using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
	/// <summary>
	/// Зависимости сообщений от событий
	/// </summary>
	public class SareaMsgSubGateway: Gateway
	{
		#region Constructor

		public SareaMsgSubGateway(DataHolder dataHolder, DataSet dataSet):
			base(dataHolder,dataSet,SyncConst.SAREAMSGSUB.TableName)
		{
		}
		#endregion

		#region public methods

		public void LoadByMsgSubIdAndSareaId(Guid msgSubId, int sareaId)
		{
			// Format puts each column name both before the equals sign and after the parameter
			// prefix, so the clause reads MsgSubID=prefix+MsgSubID and SareaID=prefix+SareaID. The
			// parameters below use the column names as their names, so they match.
			string where = String.Format("{1}={0}{1} and {2}={0}{2}",
				QueryParam.ParamsPref, SyncConst.SAREAMSGSUB.MsgSubID, SyncConst.SAREAMSGSUB.SareaID);

			QueryParamCollection prms = new QueryParamCollection();
			// The Guid is passed as its string form, while the SareaID is passed as an int.
			prms.Add(new QueryParam(tableName, SyncConst.SAREAMSGSUB.MsgSubID, SyncConst.SAREAMSGSUB.MsgSubID, msgSubId.ToString()));
			prms.Add(new QueryParam(tableName, SyncConst.SAREAMSGSUB.SareaID, SyncConst.SAREAMSGSUB.SareaID, sareaId));

			LoadData(where, prms);
		}

		#endregion
	}
}
