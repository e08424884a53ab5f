/*
 * Fills the area and system ids of every CashReq row on a TS server from its configuration tables,
 * then drops that table's primary key, all within one transaction. UpdateDB opens a transaction
 * only if none is active. It reads the system id from the server config and the area id from the
 * area client config, and clears CashReq as soon as either is missing. Only when both are present
 * are all rows stamped with the pair. The primary key drop always follows, and any exception rolls
 * back a transaction opened here before being rethrown.
 */
using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Update
{
    /// <summary>
    /// В SELLERQUEUE добавлены: SAREAID, SYSTEMID
    /// </summary>
    class TSServerUpdate_4_2
    {
        public void Run(IMPDataBase dataBase)
        {
            UpdateDB(dataBase);
        }

        private void UpdateDB(IMPDataBase dataBase)
        {
            // True only when this method began the transaction, so a caller's own transaction is
            // never committed or rolled back here.
            bool bTransBegin = false;
            try
            {
                // если нет транзакции, откроем свою
                if (!dataBase.InTransaction())
                {
                    dataBase.BeginTransaction();
                    bTransBegin = true;
                }
                IMPDbCommandExecuter dbCE = (IMPDbCommandExecuter)dataBase;
                // Загружаем систему из настроек сервера
                int? systemIDParam = this.LoadSystemID(dbCE);
                if (!systemIDParam.HasValue)
                {
                    // Clearing happens as soon as one id is missing. When both are missing, the
                    // second delete runs on an already empty table.
                    this.ClearCashReq(dbCE);
                }
                int? sAreaIdParam = this.LoadSAreaID(dbCE);
                if (!sAreaIdParam.HasValue)
                {
                    this.ClearCashReq(dbCE);
                }
                // Заполняем SAREAID и SYSTEMID в SELLERQUEUE
                if (systemIDParam.HasValue && sAreaIdParam.HasValue)
                {
                    PrepQuery query = CreateUpdateCashReqQuery(sAreaIdParam.Value,
                    systemIDParam.Value);
                    dbCE.ExecuteNonQuery(query);
                }

                this.DropPK(dataBase);

                // закроем транзакцию
                if (bTransBegin)
                {
                    dataBase.EndTransaction(true);
                }
            }
            catch
            {
                if (bTransBegin)
                {
                    dataBase.EndTransaction(false);
                }
                throw;
            }
        }
        static private PrepQuery CreateUpdateCashReqQuery(int sareaID, int systemID)
        {
            QueryParamCollection pars = new QueryParamCollection();
            // {0}{2} is the parameter prefix followed by the column name, giving each column its
            // own named parameter. With no where clause, every row receives the same area and
            // system id.
            string qs = String.Format(@"update {1} set {2}={0}{2}, {3}={0}{3}",
                QueryParam.ParamsPref, SyncConst.CashReq.TableName,
                SyncConst.CashReq.SareaId, SyncConst.CashReq.SystemId);
            pars.Add(new QueryParam
            (
                SyncConst.CashReq.TableName,
                SyncConst.CashReq.SareaId,
                SyncConst.CashReq.SareaId,
                sareaID
            ));
            pars.Add(new QueryParam
            (
                SyncConst.CashReq.TableName,
                SyncConst.CashReq.SystemId,
                SyncConst.CashReq.SystemId,
                systemID
            ));
            return new PrepQuery(qs, pars);
        }

        private int? LoadSystemID(IMPDbCommandExecuter dbCE)
        {
            // Reads the value column of the config row whose key matches the system id key. A
            // missing row or a NULL value yields null.
            string query = String.Format(@"select {1} from {0} where {2}={3}",
                SyncConst.TSServerCfg.TableName,
                SyncConst.TSServerCfg.Value,
                SyncConst.TSServerCfg.Key,
                SyncConst.TSServerCfg.SystemID);
            PrepQuery pquery = new PrepQuery(query, new QueryParamCollection());
            object obj = dbCE.GetScalar(pquery);
            if (obj == null || obj is System.DBNull)
                return null;
            return Convert.ToInt32(obj);
        }

        private int? LoadSAreaID(IMPDbCommandExecuter dbCE)
        {
            string query = String.Format(@"select {1} from {0} where {2}='{3}'",
                SyncConst.SAreaClientConfig.TableName,
                SyncConst.SAreaClientConfig.Value,
                SyncConst.SAreaClientConfig.Key,
                SyncConst.SAreaClientConfig.SAreaID);
            PrepQuery pquery = new PrepQuery(query, new QueryParamCollection());
            object obj = dbCE.GetScalar(pquery);
            // The value is treated as a string, and empty text counts as missing just like no row
            // or NULL. Otherwise Convert.ToInt32 parses it, so "12" gives 12.
            if (obj == null || obj is System.DBNull || ((string)obj).Length==0)
                return null;
            return Convert.ToInt32(obj);
        }

        private void DropPK(IMPDataBase dataBase)
        {
            ISchemaProvider provider = dataBase.CreateSchemaProvider();
            // With no schema provider the key name cannot be looked up, so the update throws and
            // the transaction is rolled back.
            if (null == provider)
                throw new MPException("Schema provider not supported");
            string pkName = provider.LoadPKName(
                SyncConst.CashReq.TableName
                );
            string query = String.Format(
                @"alter table {0} drop constraint {1}",
                SyncConst.CashReq.TableName,
                pkName);
            IMPDbCommandExecuter dbCE = (IMPDbCommandExecuter)dataBase;
            dbCE.ExecuteNonQuery(query);
        }

        private void ClearCashReq(IMPDbCommandExecuter dbCE)
        {
            // There is no where clause, so every row of the table is removed.
            string query = String.Format("delete from {0}",
               SyncConst.CashReq.TableName);
            dbCE.ExecuteNonQuery(query);
        }

    }
}
