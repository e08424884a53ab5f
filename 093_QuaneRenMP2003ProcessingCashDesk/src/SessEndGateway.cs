/*
 * Reads and writes the end record of a session, keyed by session id, system id and sarea id. Load
 * returns null when nothing matches, and SessGateway stores that result as the session's SessEnd.
 */
#region

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;

#endregion

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
    /// <summary>
    /// Gateway for session end records
    /// </summary>
    public class SessEndGateway : BaseDbGateway, ISessEndGateway
    {
        private SessEndDbExecutor sessEndDbExecutor;
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="contextManager">contextManager</param>
        public SessEndGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            sessEndDbExecutor = new SessEndDbExecutor(contextManager, false);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Loads session end.
        /// </summary>
        public SessEnd Load(int sessID, int systemID, int sareaID)
        {
            // The argument order here is session id, system id, sarea id.
            var table = sessEndDbExecutor.Load(sessID, systemID, sareaID);
            // No row gives null rather than an exception, and with several rows only the first is
            // mapped.
            return table.Rows.Count == 0 ? null : SessEndMapper.CreateFromRow(table.Rows[0]);
        }

        /// <see cref="ISessEndGateway.Load(Sess)" />
        public SessEnd Load(Sess sess)
        {
            // Unpacks the session's three ids in the order the other overload expects: SessID,
            // SystemID, SAreaID.
            return Load(sess.SessID, sess.SystemID, sess.SAreaID);
        }


        /// <summary>
        /// Saves session end to DataBase
        /// </summary>
        /// <param name="sessEnd">The sessEnd.</param>
        public void Save(SessEnd sessEnd)
        {
            // Writes only the mapped end record and touches no session row.
            sessEndDbExecutor.Save(SessEndMapper.CreateTable(sessEnd));
        }

        #endregion
    }
}
