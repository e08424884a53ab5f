// Stand-in for the MobileDataServer host's working-day service (IWorkdayManager; the host is not
// part of the sources). It keeps the cash desk domain's working day and session of a sales area
// and system in the domain's tables (WORKDAY/WORKDAYEND, SESS/SESSEND of pos.sql): a day or
// session is open while it has no end row. Keys come from PKHOLDER as the domain's gateways take them.
using System;
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals.ServiceInterfaces;

namespace QuaneRen.MP2003.MobileDataServer.StandIn
{
    internal class WorkdayManager : IWorkdayManager
    {
        private readonly object guard = new object();

        public object Guard
        {
            get { return guard; }
        }

        public bool NeedReopenWorkdayOrSess(int sareaID, int systemID)
        {
            int workDayID, sessionID;
            return !FindLastOpenedWorkDay(sareaID, systemID, out workDayID, out sessionID);
        }

        /// <summary>
        /// Opens a working day (unless one is open) and a session in it.
        /// </summary>
        public void OpenWorkDay(int sareaID, int systemID, int cashierID, out int workDayID, out int sessionID)
        {
            lock (guard)
            {
                MPBaseMediator db = Open();
                try
                {
                    string now = DateTime.Now.ToString("yyyyMMddHHmmss");
                    object open = db.GetScalar(Query(
                        "select max(WORKDAYID) from WORKDAY w where SAREAID={0}SAREAID and SYSTEMID={0}SYSTEMID and DELFLAG=0"
                        + " and not exists (select 1 from WORKDAYEND e where e.WORKDAYID=w.WORKDAYID)", sareaID, systemID));
                    if (open == null || open is DBNull)
                    {
                        workDayID = db.ReservePK("WORKDAY", "WORKDAYID");
                        PrepQuery insert = Query("insert into WORKDAY (WORKDAYID, SYSTEMID, SAREAID, WORKDAYSTART, CASHIERID)"
                            + " values ({0}ID, {0}SYSTEMID, {0}SAREAID, {0}STAMP, {0}CASHIERID)", sareaID, systemID);
                        SetIDs(insert, workDayID, now, cashierID);
                        db.ExecuteNonQuery(insert);
                    }
                    else
                    {
                        workDayID = Convert.ToInt32(open);
                    }
                    sessionID = db.ReservePK("SESS", "SESSID");
                    PrepQuery sess = Query("insert into SESS (SESSID, SYSTEMID, SAREAID, WORKDAYID, SESSSTART, SESSCASHIN, SESSCASHINIT, CASHIERID)"
                        + " values ({0}ID, {0}SYSTEMID, {0}SAREAID, {0}WORKDAYID, {0}STAMP, 0, 0, {0}CASHIERID)", sareaID, systemID);
                    SetIDs(sess, sessionID, now, cashierID);
                    sess.Parameters.Add(new QueryParam("SESS", "WORKDAYID", "WORKDAYID"));
                    sess.Parameters.SetValue("WORKDAYID", workDayID);
                    db.ExecuteNonQuery(sess);
                }
                finally
                {
                    db.Close();
                }
            }
        }

        /// <summary>
        /// The last working day of the area and system with no end row, and its last open session.
        /// </summary>
        public bool FindLastOpenedWorkDay(int sareaID, int systemID, out int workDayID, out int sessionID)
        {
            workDayID = 0;
            sessionID = 0;
            MPBaseMediator db = Open();
            try
            {
                DataTable table = ((IMPDbCommandExecuter)db).GetDir(Query(
                    "select s.WORKDAYID, s.SESSID from SESS s join WORKDAY w on w.WORKDAYID=s.WORKDAYID"
                    + " where s.SAREAID={0}SAREAID and s.SYSTEMID={0}SYSTEMID and s.DELFLAG=0 and w.DELFLAG=0"
                    + " and not exists (select 1 from SESSEND e where e.SESSID=s.SESSID)"
                    + " and not exists (select 1 from WORKDAYEND e where e.WORKDAYID=w.WORKDAYID)"
                    + " order by s.SESSID desc", sareaID, systemID), false);
                if (table.Rows.Count == 0)
                    return false;
                workDayID = Convert.ToInt32(table.Rows[0]["WORKDAYID"]);
                sessionID = Convert.ToInt32(table.Rows[0]["SESSID"]);
                return true;
            }
            finally
            {
                db.Close();
            }
        }

        private static MPBaseMediator Open()
        {
            MPBaseMediator db = new MPBaseMediator();
            db.Open(null, false, false);
            return db;
        }

        private static PrepQuery Query(string text, int sareaID, int systemID)
        {
            QueryParamCollection parameters = new QueryParamCollection();
            parameters.Add(new QueryParam("SESS", "SAREAID", "SAREAID"));
            parameters.Add(new QueryParam("SESS", "SYSTEMID", "SYSTEMID"));
            PrepQuery query = new PrepQuery(string.Format(text, QueryParam.ParamsPref), parameters);
            query.Parameters.SetValue("SAREAID", sareaID);
            query.Parameters.SetValue("SYSTEMID", systemID);
            return query;
        }

        private static void SetIDs(PrepQuery query, int id, string stamp, int cashierID)
        {
            query.Parameters.Add(new QueryParam("SESS", "SESSID", "ID"));
            query.Parameters.Add(new QueryParam("SESS", "SESSSTART", "STAMP"));
            query.Parameters.Add(new QueryParam("SESS", "CASHIERID", "CASHIERID"));
            query.Parameters.SetValue("ID", id);
            query.Parameters.SetValue("STAMP", stamp);
            query.Parameters.SetValue("CASHIERID", cashierID);
        }
    }
}
