/*
 * Finds the clients whose accounts match a comment and the local flag, keeping only clients that
 * are still alive. The account query returns client IDs, then one prepared alive check is reused
 * for each row with its parameter rewritten, and the IDs that pass are collected into the result
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.AuditClient;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal class FindClientByCommentAction : AccountAction
    {
        private string accountComment;
        private bool isLocal;
        private List<int> result = new List<int>();

        public FindClientByCommentAction(string accountComment, bool isLocal, bool isRootServer) : base(isRootServer)
        {
            this.accountComment = accountComment;
            this.isLocal = isLocal;
        }

        public int[] Result
        {
            // ToArray returns a new copy on each read, so callers cannot change the internal list.
            get { return result.ToArray(); }
        }

        protected override void ProcessAccountAction(QuaneRen.MP2003.DataProviders.IMPDataBase dataBase)
        {
            lock (dataBase)
            {
                try
                {
                    DataTable tbl = dataBase.GetDir(BuildFindAccountClientQuery(), false);
                    if (tbl.Rows.Count == 0)
                    {
                        return;
                    }

                    PrepQuery query = ClientQueryBuilder.GetIsClientAliveQuery();
                    IMPDbCommandExecuter executor = (IMPDbCommandExecuter)dataBase;
                    foreach (DataRow row in tbl.Rows)
                    {
                        int clientID = Convert.ToInt32(row[SyncConst.Account.ClntID]);
                        query.Parameters[SyncConst.Clnt.ClntID].ParamValue = clientID;
                        object value = executor.GetScalar(query);
                        // Each passing row adds its client ID, so a client matching on several
                        // rows appears once per row.
                        if (value != null && !(value is DBNull))
                        {
                            result.Add(clientID);
                        }
                    }
                }
                catch (Exception eX)
                {
                    Log.Write(eX);
                    // The list is cleared before rethrowing, so a failure leaves no partial
                    // result; the exception is logged and passed on unchanged.
                    result.Clear();
                    throw;
                }
            }
        }

        private PrepQuery BuildFindAccountClientQuery()
        {
            PrepQuery query = AccountQueryBuilder.GetAccountClientByCommentQuery(accountComment);
            query.Parameters[SyncConst.Account.IsLocal].ParamValue = isLocal ? 1 : 0;
            return query;
        }
    }
}
