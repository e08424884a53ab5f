using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Запросы к учетным документам и проводкам (ACCOUNTDOC/ACCOUNTTRANS и их таблицы SYNC и ROOT).
	/// У документа UPDATENUM = 0, пока филиал не передал его корню; в ACCOUNTDOCSYNC UPDATENUM -
	/// состояние обработки (AccountSyncStatusCode).
	/// </summary>
	internal static class AccountDocQueryBuilder
	{
		private const string DocColumns = "ACCOUNTDOCID1,ACCOUNTDOCID2,CURRENCYID,CURRENCYRATE,DOCSUM,DCARDID,SAREAID,SYSTEMID,ACCOUNTDOCTIME,ACCOUNTDOCSOURCE,ACCOUNTDOCTYPE,PARENTDOCID1,PARENTDOCID2,TRANSITEMSCOUNT,UPDATENUM";
		private const string TransColumns = "ACCOUNTDOCID1,ACCOUNTDOCID2,ITEMORDER,ACCOUNTID1,ACCOUNTID2,TRANSSUM,DOCTRANSSUM,ACTIONTYPE,CURRENCYRATE,UPDATENUM";
		private const string DocByID = " where ACCOUNTDOCID1=:ACCOUNTDOCID1 and ACCOUNTDOCID2=:ACCOUNTDOCID2";
		private const string ByParent = " where PARENTDOCID1=:PARENTDOCID1 and PARENTDOCID2=:PARENTDOCID2";
		private const string AccountAK = "A.CLNTID=:CLNTID and A.ACCOUNTTYPEID=:ACCOUNTTYPEID and A.CURRENCYID=:CURRENCYID";
		private const string TimeRange = " and D.ACCOUNTDOCTIME between :PRM_TIME_FROM and :PRM_TIME_TO";

		private static PrepQuery Doc(string table, string text, params string[] fields)
		{
			return AccountQueryBuilder.Build(table, text, fields);
		}

		private static PrepQuery Insert(string table, string columns)
		{
			return Doc(table, String.Format("insert into {0} ({1}) values (:{2})", table, columns, columns.Replace(",", ",:")), columns.Split(','));
		}

		#region ACCOUNTDOC, ACCOUNTTRANS
		public static PrepQuery GetCreateAccountDocQuery()
		{
			return Insert(SyncConst.AccountDoc.TableName, DocColumns);
		}

		public static PrepQuery GetCreateAccountTransQuery()
		{
			return Insert(SyncConst.AccountTrans.TableName, TransColumns);
		}

		public static PrepQuery GetExistsAccountDocByIDQuery()
		{
			return Doc(SyncConst.AccountDoc.TableName, "select 1 from ACCOUNTDOC" + DocByID, "ACCOUNTDOCID1", "ACCOUNTDOCID2");
		}

		public static PrepQuery GetAccountDocByIDQuery()
		{
			return Doc(SyncConst.AccountDoc.TableName, "select * from ACCOUNTDOC" + DocByID, "ACCOUNTDOCID1", "ACCOUNTDOCID2");
		}

		public static PrepQuery GetAccountTransByDocIDQuery()
		{
			return Doc(SyncConst.AccountTrans.TableName, "select * from ACCOUNTTRANS" + DocByID + " order by ITEMORDER", "ACCOUNTDOCID1", "ACCOUNTDOCID2");
		}

		/// <summary>
		/// Проводки документа вместе с признаком локальности их счетов (для передачи корню).
		/// </summary>
		public static PrepQuery GetFullAccountTransByDocIDQuery()
		{
			return Doc(SyncConst.AccountTrans.TableName, "select T.*, A.ISLOCAL from ACCOUNTTRANS T join ACCOUNT A on A.ACCOUNTID1=T.ACCOUNTID1 and A.ACCOUNTID2=T.ACCOUNTID2 " +
				"where T.ACCOUNTDOCID1=:ACCOUNTDOCID1 and T.ACCOUNTDOCID2=:ACCOUNTDOCID2 order by T.ITEMORDER", "ACCOUNTDOCID1", "ACCOUNTDOCID2");
		}

		public static PrepQuery GetIsCancelDocExistsByParentIDQuery()
		{
			return Doc(SyncConst.AccountDoc.TableName, String.Format("select count(*) from ACCOUNTDOC{0} and ACCOUNTDOCTYPE={1}", ByParent, (int)AccountManagement.AccountDocType.CancelDocument),
				"PARENTDOCID1", "PARENTDOCID2");
		}

		public static PrepQuery GetIsPaymentRefundDocExistsByParentIDQuery()
		{
			return Doc(SyncConst.AccountDoc.TableName, String.Format("select count(*) from ACCOUNTDOC{0} and ACCOUNTDOCTYPE={1}", ByParent, (int)AccountManagement.AccountDocType.PaymentRefundDocument),
				"PARENTDOCID1", "PARENTDOCID2");
		}

		public static PrepQuery GetPaymentRefundDocByParentQuery()
		{
			return Doc(SyncConst.AccountDoc.TableName, String.Format("select * from ACCOUNTDOC{0} and ACCOUNTDOCTYPE={1}", ByParent, (int)AccountManagement.AccountDocType.PaymentRefundDocument),
				"PARENTDOCID1", "PARENTDOCID2");
		}

		/// <summary>
		/// Счета, по которым прошел документ, с их курсом и назначением вида счета.
		/// </summary>
		public static PrepQuery GetAccountsByDocTransQuery()
		{
			return Doc(SyncConst.AccountTrans.TableName, "select T.*, A.CLNTID, A.CURRENCYID, A.ACCOUNTTYPEID, A.ACCOUNTSUM, A.MAXCREDIT, A.ISLOCAL, A.ISBLOCKED, A.ISCLOSED, Y.ACCOUNTTYPEVALUE " +
				"from ACCOUNTTRANS T join ACCOUNT A on A.ACCOUNTID1=T.ACCOUNTID1 and A.ACCOUNTID2=T.ACCOUNTID2 join ACCOUNTTYPE Y on Y.ACCOUNTTYPEID=A.ACCOUNTTYPEID " +
				"where T.ACCOUNTDOCID1=:ACCOUNTDOCID1 and T.ACCOUNTDOCID2=:ACCOUNTDOCID2 order by T.ITEMORDER", "ACCOUNTDOCID1", "ACCOUNTDOCID2");
		}

		public static PrepQuery GetAccountDocIDByAccountAKQuery()
		{
			return Doc(SyncConst.Account.TableName, "select distinct D.ACCOUNTDOCID1, D.ACCOUNTDOCID2, D.ACCOUNTDOCTIME from ACCOUNTDOC D join ACCOUNTTRANS T on T.ACCOUNTDOCID1=D.ACCOUNTDOCID1 and T.ACCOUNTDOCID2=D.ACCOUNTDOCID2 " +
				"join ACCOUNT A on A.ACCOUNTID1=T.ACCOUNTID1 and A.ACCOUNTID2=T.ACCOUNTID2 where " + AccountAK + " order by D.ACCOUNTDOCTIME",
				"CLNTID", "ACCOUNTTYPEID", "CURRENCYID");
		}

		public static PrepQuery GetAccountDocIDByAccountAKAndDateQuery()
		{
			return Doc(SyncConst.Account.TableName, "select distinct D.ACCOUNTDOCID1, D.ACCOUNTDOCID2, D.ACCOUNTDOCTIME from ACCOUNTDOC D join ACCOUNTTRANS T on T.ACCOUNTDOCID1=D.ACCOUNTDOCID1 and T.ACCOUNTDOCID2=D.ACCOUNTDOCID2 " +
				"join ACCOUNT A on A.ACCOUNTID1=T.ACCOUNTID1 and A.ACCOUNTID2=T.ACCOUNTID2 where " + AccountAK + TimeRange + " order by D.ACCOUNTDOCTIME",
				"CLNTID", "ACCOUNTTYPEID", "CURRENCYID", "ACCOUNTDOCTIME=PRM_TIME_FROM", "ACCOUNTDOCTIME=PRM_TIME_TO");
		}

		private static PrepQuery Turnover(string condition, params string[] extra)
		{
			string[] fields = new string[4 + extra.Length];
			fields[0] = "CLNTID";
			fields[1] = "ACCOUNTTYPEID";
			fields[2] = "CURRENCYID";
			fields[3] = "ACTIONTYPE";
			extra.CopyTo(fields, 4);
			PrepQuery query = Doc(SyncConst.Account.TableName, "select sum(T.TRANSSUM) from ACCOUNTTRANS T join ACCOUNT A on A.ACCOUNTID1=T.ACCOUNTID1 and A.ACCOUNTID2=T.ACCOUNTID2 " +
				"join ACCOUNTDOC D on D.ACCOUNTDOCID1=T.ACCOUNTDOCID1 and D.ACCOUNTDOCID2=T.ACCOUNTDOCID2 where " + AccountAK + " and T.ACTIONTYPE=:ACTIONTYPE" + condition, new string[0]);
			foreach (string field in fields)
			{
				string[] parts = field.Split('=');
				string table = parts[0] == "ACTIONTYPE" ? SyncConst.AccountTrans.TableName : parts[0].StartsWith("ACCOUNTDOC") ? SyncConst.AccountDoc.TableName : SyncConst.Account.TableName;
				query.Parameters.Add(new QueryParam(table, parts[0], parts.Length > 1 ? parts[1] : parts[0]));
			}
			return query;
		}

		public static PrepQuery GetAccountTurnoverQuery()
		{
			return Turnover("");
		}

		public static PrepQuery GetAccountTurnoverByDateQuery()
		{
			return Turnover(TimeRange, "ACCOUNTDOCTIME=PRM_TIME_FROM", "ACCOUNTDOCTIME=PRM_TIME_TO");
		}

		public static PrepQuery GetAccountDocTurnoverQuery()
		{
			return Turnover(" and D.ACCOUNTDOCTYPE=:ACCOUNTDOCTYPE", "ACCOUNTDOCTYPE");
		}

		public static PrepQuery GetAccountDocTurnoverByDateQuery()
		{
			return Turnover(" and D.ACCOUNTDOCTYPE=:ACCOUNTDOCTYPE" + TimeRange, "ACCOUNTDOCTYPE", "ACCOUNTDOCTIME=PRM_TIME_FROM", "ACCOUNTDOCTIME=PRM_TIME_TO");
		}

		/// <summary>
		/// Документы филиала, еще не переданные корню.
		/// </summary>
		public static PrepQuery GetAccountDocByUpdateNumQuery()
		{
			return Doc(SyncConst.AccountDoc.TableName, "select * from ACCOUNTDOC where UPDATENUM=0 order by ACCOUNTDOCTIME");
		}

		public static PrepQuery MarkAccountDocAsReadByIDQuery()
		{
			return Doc(SyncConst.AccountDoc.TableName, "update ACCOUNTDOC set UPDATENUM=1" + DocByID, "ACCOUNTDOCID1", "ACCOUNTDOCID2");
		}

		/// <summary>
		/// Есть ли по счету документы, еще не переданные корню.
		/// </summary>
		public static PrepQuery AccountDocSentStatusQuery()
		{
			return Doc(SyncConst.AccountTrans.TableName, "select first 1 1 from ACCOUNTTRANS T join ACCOUNTDOC D on D.ACCOUNTDOCID1=T.ACCOUNTDOCID1 and D.ACCOUNTDOCID2=T.ACCOUNTDOCID2 " +
				"where T.ACCOUNTID1=:ACCOUNTID1 and T.ACCOUNTID2=:ACCOUNTID2 and D.UPDATENUM=0", "ACCOUNTID1", "ACCOUNTID2");
		}
		#endregion

		#region ACCOUNTDOCSYNC, ACCOUNTTRANSSYNC, ROOT
		public static PrepQuery IsAccountDocSyncExistsQuery()
		{
			return Doc(SyncConst.AccountDoc.SyncTableName, "select 1 from ACCOUNTDOCSYNC" + DocByID, "ACCOUNTDOCID1", "ACCOUNTDOCID2");
		}

		public static PrepQuery GetCreateAccountDocSyncQuery()
		{
			return Insert(SyncConst.AccountDoc.SyncTableName, DocColumns);
		}

		public static PrepQuery GetCreateAccountTransSyncQuery()
		{
			return Insert(SyncConst.AccountTrans.SyncTableName, TransColumns + ",ISLOCAL");
		}

		public static PrepQuery GetAccountsTransSyncQuery()
		{
			return Doc(SyncConst.AccountTrans.SyncTableName, "select * from ACCOUNTTRANSSYNC" + DocByID + " order by ITEMORDER", "ACCOUNTDOCID1", "ACCOUNTDOCID2");
		}

		public static PrepQuery SetAccountsDocSyncStatusCodeQuery()
		{
			return Doc(SyncConst.AccountDoc.SyncTableName, "update ACCOUNTDOCSYNC set UPDATENUM=:UPDATENUM" + DocByID, "ACCOUNTDOCID1", "ACCOUNTDOCID2", "UPDATENUM");
		}

		/// <summary>
		/// Новые документы филиалов, которые корень проводит по своим счетам.
		/// </summary>
		public static PrepQuery GetAccountsDocSyncToProcessQuery()
		{
			return Doc(SyncConst.AccountDoc.SyncTableName, String.Format("select * from ACCOUNTDOCSYNC where UPDATENUM={0} order by ACCOUNTDOCTIME", (long)AccountManagement.AccountSyncStatusCode.Created));
		}

		/// <summary>
		/// Документы, готовые к переносу в архивную базу корня.
		/// </summary>
		public static PrepQuery GetAccountsDocSyncForRootQuery()
		{
			return Doc(SyncConst.AccountDoc.SyncTableName, String.Format("select * from ACCOUNTDOCSYNC where UPDATENUM in ({0},{1}) order by ACCOUNTDOCTIME",
				(long)AccountManagement.AccountSyncStatusCode.SyncTrans, (long)AccountManagement.AccountSyncStatusCode.SyncDoc));
		}

		/// <summary>
		/// Документы, не проведенные корнем из-за ошибки, снова ставятся в обработку.
		/// </summary>
		public static PrepQuery ResetFailedAccountsDocSyncStatusCodeQuery()
		{
			return Doc(SyncConst.AccountDoc.SyncTableName, String.Format("update ACCOUNTDOCSYNC set UPDATENUM={0} where UPDATENUM in ({1},{2},{3})",
				(long)AccountManagement.AccountSyncStatusCode.Created, (long)AccountManagement.AccountSyncStatusCode.NotAllTransRecords,
				(long)AccountManagement.AccountSyncStatusCode.AccountNotFoundLocal, (long)AccountManagement.AccountSyncStatusCode.LocalAccountExpected));
		}

		public static PrepQuery DeleteRootProcessedAccountDocSyncQuery()
		{
			return Doc(SyncConst.AccountDoc.SyncTableName, String.Format("delete from ACCOUNTDOCSYNC where UPDATENUM={0} and ACCOUNTDOCTIME<:ACCOUNTDOCTIME",
				(long)AccountManagement.AccountSyncStatusCode.SyncDocOk), "ACCOUNTDOCTIME");
		}

		public static PrepQuery GetCreateAccountDocRootQuery()
		{
			return Insert(SyncConst.AccountDoc.RootTableName, DocColumns);
		}

		public static PrepQuery GetCreateAccountTransRootQuery()
		{
			return Insert(SyncConst.AccountTrans.RootTableName, TransColumns + ",ISLOCAL");
		}
		#endregion
	}
}
