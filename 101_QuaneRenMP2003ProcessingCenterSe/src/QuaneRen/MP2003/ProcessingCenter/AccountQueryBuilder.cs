using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Запросы к счетам (ACCOUNT, ACCOUNTSYNC, ACCOUNTROOT) и справочникам видов счетов, валют и
	/// платежных схем. Параметр запроса называется как поле, ":" в тексте - префикс параметра.
	/// </summary>
	internal static class AccountQueryBuilder
	{
		private const string AccountColumns = "ACCOUNTID1,ACCOUNTID2,ACCOUNTTYPEID,CLNTID,CURRENCYID,ACCOUNTSUM,MAXCREDIT,ISBLOCKED,ISLOCAL,ISCLOSED,OPENTIME,CLOSETIME,DESCRIPTION,SYNCSTATUSFLAG,UPDATENUM";
		private const string FullAccount = "select A.*, T.ACCOUNTTYPEVALUE, T.ACCOUNTKINDVALUE from ACCOUNT A join ACCOUNTTYPE T on T.ACCOUNTTYPEID=A.ACCOUNTTYPEID";
		private const string ByID = " where ACCOUNTID1=:ACCOUNTID1 and ACCOUNTID2=:ACCOUNTID2";

		internal static PrepQuery Build(string table, string text, params string[] fields)
		{
			QueryParamCollection parameters = new QueryParamCollection();
			foreach (string field in fields)
			{
				string[] parts = field.Split('=');
				parameters.Add(new QueryParam(table, parts[0], parts.Length > 1 ? parts[1] : parts[0]));
			}
			return new PrepQuery(text.Replace(':', QueryParam.ParamsPref), parameters);
		}

		private static PrepQuery Account(string text, params string[] fields)
		{
			return Build(SyncConst.Account.TableName, text, fields);
		}

		private static string[] Insert(string table, string columns)
		{
			string[] fields = columns.Split(',');
			return new string[] { String.Format("insert into {0} ({1}) values (:{2})", table, columns, String.Join(",:", fields)) };
		}

		#region ACCOUNT
		public static PrepQuery GetAccountByIDQuery()
		{
			return Account("select * from ACCOUNT" + ByID, "ACCOUNTID1", "ACCOUNTID2");
		}

		public static PrepQuery GetAccountFKByIDQuery()
		{
			return GetAccountByIDQuery();
		}

		/// <summary>
		/// Счет вместе с назначением и видом его вида счета.
		/// </summary>
		public static PrepQuery GetFullAccountByIDQuery()
		{
			return Account(FullAccount + " where A.ACCOUNTID1=:ACCOUNTID1 and A.ACCOUNTID2=:ACCOUNTID2", "ACCOUNTID1", "ACCOUNTID2");
		}

		public static PrepQuery GetAccountForCancelByIDQuery()
		{
			return GetFullAccountByIDQuery();
		}

		public static PrepQuery GetClientByAccountQuery()
		{
			return Account("select CLNTID from ACCOUNT" + ByID, "ACCOUNTID1", "ACCOUNTID2");
		}

		public static PrepQuery IsAccountExistsQuery()
		{
			return Account("select count(*) from ACCOUNT" + ByID, "ACCOUNTID1", "ACCOUNTID2");
		}

		public static PrepQuery GetCreateAccountQuery()
		{
			string[] fields = AccountColumns.Split(',');
			return Account(Insert("ACCOUNT", AccountColumns)[0], fields);
		}

		public static PrepQuery GetCloseAccountQuery()
		{
			return Account("update ACCOUNT set ISCLOSED=1, CLOSETIME=:CLOSETIME, SYNCSTATUSFLAG=1, UPDATENUM=:UPDATENUM" + ByID,
				"ACCOUNTID1", "ACCOUNTID2", "CLOSETIME", "UPDATENUM");
		}

		public static PrepQuery LockAccountQuery()
		{
			return Account("update ACCOUNT set ISBLOCKED=1, SYNCSTATUSFLAG=1, UPDATENUM=:UPDATENUM" + ByID, "ACCOUNTID1", "ACCOUNTID2", "UPDATENUM");
		}

		public static PrepQuery UnlockAccountQuery()
		{
			return Account("update ACCOUNT set ISBLOCKED=0, SYNCSTATUSFLAG=1, UPDATENUM=:UPDATENUM" + ByID, "ACCOUNTID1", "ACCOUNTID2", "UPDATENUM");
		}

		public static PrepQuery SetAccountMaxCreditQuery()
		{
			return Account("update ACCOUNT set MAXCREDIT=:MAXCREDIT, SYNCSTATUSFLAG=1, UPDATENUM=:UPDATENUM" + ByID,
				"ACCOUNTID1", "ACCOUNTID2", "MAXCREDIT", "UPDATENUM");
		}

		/// <summary>
		/// Изменение суммы глобального счета филиалом: сам счет придет от корня.
		/// </summary>
		public static PrepQuery GetIncreaseAccountSumQuery()
		{
			return Account("update ACCOUNT set ACCOUNTSUM=ACCOUNTSUM+:ACCOUNTSUM" + ByID, "ACCOUNTID1", "ACCOUNTID2", "ACCOUNTSUM", "UPDATENUM");
		}

		public static PrepQuery GetDecreaseAccountSumQuery()
		{
			return Account("update ACCOUNT set ACCOUNTSUM=ACCOUNTSUM-:ACCOUNTSUM" + ByID, "ACCOUNTID1", "ACCOUNTID2", "ACCOUNTSUM", "UPDATENUM");
		}

		/// <summary>
		/// Изменение суммы с отметкой для синхронизации и номером обновления.
		/// </summary>
		public static PrepQuery GetIncreaseAccountSumAndSyncStatusFlagQuery()
		{
			return Account("update ACCOUNT set ACCOUNTSUM=ACCOUNTSUM+:ACCOUNTSUM, SYNCSTATUSFLAG=1, UPDATENUM=:UPDATENUM" + ByID,
				"ACCOUNTID1", "ACCOUNTID2", "ACCOUNTSUM", "UPDATENUM");
		}

		public static PrepQuery GetDecreaseAccountSumAndSyncStatusFlagQuery()
		{
			return Account("update ACCOUNT set ACCOUNTSUM=ACCOUNTSUM-:ACCOUNTSUM, SYNCSTATUSFLAG=1, UPDATENUM=:UPDATENUM" + ByID,
				"ACCOUNTID1", "ACCOUNTID2", "ACCOUNTSUM", "UPDATENUM");
		}

		public static PrepQuery GetFindOpenedAccountByAKQuery()
		{
			return Account("select * from ACCOUNT where ACCOUNTTYPEID=:ACCOUNTTYPEID and CURRENCYID=:CURRENCYID and CLNTID=:CLNTID and ISCLOSED=0",
				"ACCOUNTTYPEID", "CURRENCYID", "CLNTID");
		}

		public static PrepQuery GetFindOpenedActiveAccountByAKQuery()
		{
			return Account("select * from ACCOUNT where ACCOUNTTYPEID=:ACCOUNTTYPEID and CURRENCYID=:CURRENCYID and CLNTID=:CLNTID and ISCLOSED=0 and ISBLOCKED=0",
				"ACCOUNTTYPEID", "CURRENCYID", "CLNTID");
		}

		public static PrepQuery BuildOpenedAccountsByClientIDQuery()
		{
			return Account("select * from ACCOUNT where CLNTID=:CLNTID and ISCLOSED=0 order by OPENTIME", "CLNTID");
		}

		public static PrepQuery BuildOpenedUnlockedAccountsByClientIDQuery()
		{
			return Account("select * from ACCOUNT where CLNTID=:CLNTID and ISCLOSED=0 and ISBLOCKED=0 order by OPENTIME", "CLNTID");
		}

		public static PrepQuery GetAccountClientByCommentQuery(string comment)
		{
			PrepQuery query = Account("select distinct CLNTID from ACCOUNT where DESCRIPTION=:DESCRIPTION and ISLOCAL=:ISLOCAL", "DESCRIPTION", "ISLOCAL");
			query.Parameters[SyncConst.Account.Description].ParamValue = comment;
			return query;
		}

		/// <summary>
		/// Счета корня, измененные в диапазоне номеров обновления (для филиалов).
		/// </summary>
		public static PrepQuery GetAccountsByUpdateNumQuery()
		{
			return Account("select * from ACCOUNT where ISLOCAL=0 and UPDATENUM between :UpdateNumFromParam and :UpdateNumToParam order by UPDATENUM",
				"UPDATENUM=UpdateNumFromParam", "UPDATENUM=UpdateNumToParam");
		}

		/// <summary>
		/// Счета накопительного и бонусного видов клуба, измененные в диапазоне номеров обновления (суммы клиентов).
		/// </summary>
		public static PrepQuery GetAccountsForClntSumByUpdateNumQuery()
		{
			return Account("select * from ACCOUNT where ACCOUNTTYPEID in (:ACCUMACCOUNTTYPEID, :BONUSACCOUNTTYPEID) and UPDATENUM between :UpdateNumFromParam and :UpdateNumToParam order by UPDATENUM",
				"ACCOUNTTYPEID=ACCUMACCOUNTTYPEID", "ACCOUNTTYPEID=BONUSACCOUNTTYPEID", "UPDATENUM=UpdateNumFromParam", "UPDATENUM=UpdateNumToParam");
		}

		public static PrepQuery GetFullLocalAccountBySyncStatusFlagQuery()
		{
			return Account(FullAccount + " where A.ISLOCAL=1 and A.SYNCSTATUSFLAG<>0");
		}

		public static PrepQuery GetFullAllAccountBySyncStatusFlagQuery()
		{
			return Account(FullAccount + " where A.SYNCSTATUSFLAG<>0");
		}

		public static PrepQuery ClearAccountSyncStatusFlagByIDQuery()
		{
			return Account("update ACCOUNT set SYNCSTATUSFLAG=0" + ByID + " and SYNCSTATUSFLAG=:SYNCSTATUSFLAG",
				"ACCOUNTID1", "ACCOUNTID2", "SYNCSTATUSFLAG");
		}

		/// <summary>
		/// Обновление глобального счета филиала данными корня.
		/// </summary>
		public static PrepQuery UpdateSyncAccountParamByIDQuery()
		{
			return Account("update ACCOUNT set ACCOUNTSUM=:ACCOUNTSUM, CLOSETIME=:CLOSETIME, DESCRIPTION=:DESCRIPTION, ISBLOCKED=:ISBLOCKED, ISCLOSED=:ISCLOSED, MAXCREDIT=:MAXCREDIT, OPENTIME=:OPENTIME, UPDATENUM=:UPDATENUM" + ByID,
				"ACCOUNTID1", "ACCOUNTID2", "ACCOUNTSUM", "CLOSETIME", "DESCRIPTION", "ISBLOCKED", "ISCLOSED", "MAXCREDIT", "OPENTIME", "UPDATENUM");
		}
		#endregion

		#region ACCOUNTSYNC, ACCOUNTROOT
		private const string SyncColumns = AccountColumns + ",ACCOUNTTYPEVALUE,ACCOUNTKINDVALUE";

		private static PrepQuery SyncTable(string table, string text, params string[] fields)
		{
			return Build(table, text.Replace("ACCOUNT ", table + " "), fields);
		}

		public static PrepQuery IsAccountSyncExistsQuery()
		{
			return SyncTable(SyncConst.Account.SyncTableName, "select 1 from ACCOUNT " + ByID, "ACCOUNTID1", "ACCOUNTID2");
		}

		public static PrepQuery GetCreateAccountSyncQuery()
		{
			return Build(SyncConst.Account.SyncTableName, Insert(SyncConst.Account.SyncTableName, SyncColumns)[0], SyncColumns.Split(','));
		}

		public static PrepQuery UpdateAccountSyncAndSyncStatusFlagParamByIDQuery()
		{
			return SyncTable(SyncConst.Account.SyncTableName, "update ACCOUNT set ACCOUNTSUM=:ACCOUNTSUM, CLOSETIME=:CLOSETIME, DESCRIPTION=:DESCRIPTION, ISBLOCKED=:ISBLOCKED, ISCLOSED=:ISCLOSED, MAXCREDIT=:MAXCREDIT, OPENTIME=:OPENTIME, SYNCSTATUSFLAG=SYNCSTATUSFLAG+1" + ByID,
				"ACCOUNTID1", "ACCOUNTID2", "ACCOUNTSUM", "CLOSETIME", "DESCRIPTION", "ISBLOCKED", "ISCLOSED", "MAXCREDIT", "OPENTIME");
		}

		public static PrepQuery GetAccountsSyncQuery()
		{
			return SyncTable(SyncConst.Account.SyncTableName, "select * from ACCOUNT order by UPDATENUM");
		}

		public static PrepQuery DeleteAccountSyncByIDAndSyncStatusFlagQuery()
		{
			return SyncTable(SyncConst.Account.SyncTableName, "delete from ACCOUNT " + ByID + " and SYNCSTATUSFLAG=:SYNCSTATUSFLAG",
				"ACCOUNTID1", "ACCOUNTID2", "SYNCSTATUSFLAG");
		}

		public static PrepQuery IsAccountRootExistsQuery()
		{
			return SyncTable(SyncConst.Account.RootTableName, "select 1 from ACCOUNT " + ByID, "ACCOUNTID1", "ACCOUNTID2");
		}

		public static PrepQuery GetCreateAccountRootQuery()
		{
			return Build(SyncConst.Account.RootTableName, Insert(SyncConst.Account.RootTableName, SyncColumns)[0], SyncColumns.Split(','));
		}

		public static PrepQuery UpdateAccountRootParamByIDQuery()
		{
			return SyncTable(SyncConst.Account.RootTableName, "update ACCOUNT set ACCOUNTSUM=:ACCOUNTSUM, CLOSETIME=:CLOSETIME, DESCRIPTION=:DESCRIPTION, ISBLOCKED=:ISBLOCKED, ISCLOSED=:ISCLOSED, MAXCREDIT=:MAXCREDIT, OPENTIME=:OPENTIME" + ByID,
				"ACCOUNTID1", "ACCOUNTID2", "ACCOUNTSUM", "CLOSETIME", "DESCRIPTION", "ISBLOCKED", "ISCLOSED", "MAXCREDIT", "OPENTIME");
		}
		#endregion

		#region Справочники
		public static PrepQuery GetAccountTypeDataQuery()
		{
			return Build(SyncConst.AccountType.TableName, "select * from ACCOUNTTYPE where ACCOUNTTYPEID=:ACCOUNTTYPEID and DELFLAG=0", "ACCOUNTTYPEID");
		}

		public static PrepQuery GetAccountTypeQuery()
		{
			return GetAccountTypeDataQuery();
		}

		public static PrepQuery GetIsAccountTypeAliveQuery()
		{
			return Build(SyncConst.AccountType.TableName, "select 1 from ACCOUNTTYPE where ACCOUNTTYPEID=:ACCOUNTTYPEID and DELFLAG=0", "ACCOUNTTYPEID");
		}

		public static PrepQuery GetCurrencyDataQuery()
		{
			return Build(SyncConst.Currency.TableName, "select * from CURRENCY where CURRENCYID=:CURRENCYID and DELFLAG=0", "CURRENCYID");
		}

		public static PrepQuery GetCurrencyQuery()
		{
			return GetCurrencyDataQuery();
		}

		public static PrepQuery GetAllCurrencyDataQuery()
		{
			return GetCurrencyDataQuery();
		}

		public static PrepQuery GetIsCurrencyAliveQuery()
		{
			return Build(SyncConst.Currency.TableName, "select 1 from CURRENCY where CURRENCYID=:CURRENCYID and DELFLAG=0", "CURRENCYID");
		}

		/// <summary>
		/// Позиции платежной схемы в порядке списания, с курсом валюты и назначением вида счета.
		/// </summary>
		public static PrepQuery GetJointPaymentSchemeItemsQuery()
		{
			return Build(SyncConst.PaymentSchemeItems.TableName,
				"select I.ACCOUNTTYPEID, I.CURRENCYID, C.CURRENCYRATE, T.ACCOUNTTYPEVALUE, T.ACCOUNTKINDVALUE from PAYMENTSCHEMEITEMS I " +
				"join CURRENCY C on C.CURRENCYID=I.CURRENCYID join ACCOUNTTYPE T on T.ACCOUNTTYPEID=I.ACCOUNTTYPEID " +
				"where I.PAYMENTSCHEMEID=:PAYMENTSCHEMEID order by I.ORDERKEY", "PAYMENTSCHEMEID");
		}
		#endregion
	}
}
