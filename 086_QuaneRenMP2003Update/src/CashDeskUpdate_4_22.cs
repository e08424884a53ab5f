/*
 * Aligns the cash desk's CashReq rows with the active cash profile and then removes that table's
 * primary key, all as one transaction. Run goes straight to UpdateDB, which first reads the area
 * and system ids from the active local profile and then opens a transaction only if the caller has
 * none. When a profile is found, every CashReq row is stamped with those two ids; otherwise the
 * table is emptied. Dropping the primary key comes last. Any exception rolls back a transaction
 * this class opened and is then rethrown.
 */
using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using System.Data;

namespace QuaneRen.MP2003.Update
{
    /// <summary>
    /// В SELLERQUEUE добавлены: SAREAID, SYSTEMID
    /// </summary>
    class CashDeskUpdate_4_22
    {
        public void Run(IMPDataBase dataBase)
        {
            UpdateDB(dataBase);
        }

        private void UpdateDB(IMPDataBase dataBase)
        {
            // Records whether this method opened the transaction, so it commits or rolls back only
            // its own and leaves a caller's transaction for the caller.
            bool bTransBegin = false;
            try
            {
                int systemID, sareaID;
            
                IMPDbCommandExecuter dbCE = (IMPDbCommandExecuter)dataBase;

                // Загружаем систему из активного профиля кассового места
                bool found = LoadSystemID(dataBase, out sareaID, out systemID);
                // если нет транзакции, откроем свою
                if (!dataBase.InTransaction())
                {
                    dataBase.BeginTransaction();
                    bTransBegin = true;
                }
                if (found)
                {
                    PrepQuery query = CreateUpdateCashReqQuery(sareaID, systemID);
                    dbCE.ExecuteNonQuery(query);
                }
                else
                {
                    PrepQuery query = CreateClearCashReqQuery();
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
        static private PrepQuery CreateClearCashReqQuery()
        {
            QueryParamCollection pars =
                new QueryParamCollection();
            // With no where clause this deletes every row of the table.
            string qs = String.Format("delete from {0}",
               SyncConst.CashReq.TableName);

            return new PrepQuery( qs, pars );
        }
        static private PrepQuery CreateUpdateCashReqQuery(int sareaID, int systemID)
        {
            QueryParamCollection pars =
                new QueryParamCollection();
            // {0}{2} joins the parameter prefix with the column name, so each column is set from a
            // parameter named after itself. With no where clause, every row gets the same pair of
            // ids.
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

            return new PrepQuery( qs, pars );

        }

        private bool LoadSystemID(IMPDataBase dataBase, out int sareaID, out int systemID)
        {
            sareaID = 0;
            systemID = 0;
            
            // Selects the area and cash desk ids from the profile row whose active flag equals 1.
            // The cash desk id is what gets stored as the system id.
            string qs = String.Format(
                @"select {1},{2} from {0} where {3}=1",
                SyncConst.LocalCashProfile.TableName,
           	    SyncConst.LocalCashProfile.SareaId,
           	    SyncConst.LocalCashProfile.CashDeskId,
                SyncConst.LocalCashProfile.IActive);

            PrepQuery query = new PrepQuery(qs, new QueryParamCollection());
            DataTable dir = dataBase.GetDir(query, false);
            if (dir.Rows.Count==0)
                return false;
            // Only the first returned row is read, so any further active profiles are ignored.
            sareaID = Convert.ToInt32( dir.Rows[0][SyncConst.LocalCashProfile.SareaId] );
            systemID = Convert.ToInt32( dir.Rows[0][SyncConst.LocalCashProfile.CashDeskId] );
            return true;

        }

        private void DropPK(IMPDataBase dataBase)
        {
            ISchemaProvider provider = dataBase.CreateSchemaProvider();
            // Without a schema provider the primary key name cannot be found, so the update fails
            // and UpdateDB rolls back its transaction.
            if ( null == provider )
                throw new MPException( "Schema provider not supported" );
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
        

    }
}
