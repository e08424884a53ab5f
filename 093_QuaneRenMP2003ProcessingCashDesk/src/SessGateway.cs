/*
 * Loads, saves and creates cash sessions. Both LoadLast overloads ask the executor for the most
 * recent session, either overall or within one work day. CreateSess maps the first row and
 * attaches the session's end record through an internal SessEndGateway. CreateNew reserves a
 * session key and builds a session for a work day without writing it, and Save writes the session
 * row only.
 */
#region

using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;

#endregion

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
    /// <summary>
    /// Gateway for sessions
    /// </summary>
    public class SessGateway : BaseDbGateway, ISessGateway
    {
        private SessDbExecutor sessDbExecutor;
        /// <summary>
        /// An owned helper, used only to attach end records to loaded sessions.
        /// </summary>
        private SessEndGateway sessEndGateway;
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="contextManager">contextManager</param>
        public SessGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            sessDbExecutor = new SessDbExecutor(contextManager, false);
            sessEndGateway = new SessEndGateway(contextManager, permissionChecker);
        }

        #endregion

        #region Public methods

        /// <see cref="ISessGateway.LoadLast()"/>
        public Sess LoadLast()
        {
            var table = sessDbExecutor.LoadLast();
            // Returns null when there are no sessions at all; otherwise the first returned row is
            // mapped.
            return table.Rows.Count == 0 ? null : CreateSess(table.Rows[0]);
        }

        /// <see cref="ISessGateway.LoadLast(WorkDay)" />
        public Sess LoadLast(WorkDay workDay)
        {
            // The work day's ids are passed in the order WorkDayID, SAreaID, SystemID.
            var table = sessDbExecutor.LoadLast(workDay.WorkDayID, workDay.SAreaID, workDay.SystemID);
            return table.Rows.Count == 0 ? null : CreateSess(table.Rows[0]);
        }

        /// <summary>
        /// Saves session to DataBase
        /// </summary>
        /// <param name="sess">The sess.</param>
        public void Save(Sess sess)
        {
            // Writes only the session table; the end record is not saved here and has to go
            // through SessEndGateway.Save.
            sessDbExecutor.Save(SessMapper.CreateTable(sess));
        }


        /// <summary>
        /// Creates new session.
        /// </summary>
        /// <param name="workDay">WorkDay instance</param>
        /// <returns>New session instance</returns>
        public Sess CreateNew(WorkDay workDay)
        {
            // Reserves the next key of the session table. This method writes no session row, so
            // Save must be called to store the new session.
            int pk = ReservePK(SyncConst.Sess.TableName, SyncConst.Sess.SessID);
            return new Sess(pk, workDay);
        }
        /// <summary>
        /// Creates the sess.
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        /// <returns></returns>
        private Sess CreateSess(DataRow dataRow)
        {
            var sess = SessMapper.CreateFromRow(dataRow);
            // Each loaded session costs a second query for its end record, and SessEnd stays null
            // when no end record exists yet.
            sess.SessEnd = sessEndGateway.Load(sess);
            return sess;
        }

	    #endregion
	}
}
