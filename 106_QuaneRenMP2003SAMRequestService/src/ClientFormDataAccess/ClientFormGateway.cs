/*
 * Reads client-form requests and their items from the database and turns them into entity objects.
 * It also writes back status changes: marking a request as not whole, restoring such marks,
 * flagging a problem, and deleting a request with its items and log record. Every call uses
 * ClientFormDbExecutor for the queries and ClientFormMapper to turn rows into entities; both are
 * created in the constructor and shared by all calls. Most public methods open a context from the
 * shared context manager for their whole duration, and the private loaders run inside the context
 * their caller opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using System.Data;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.SAMRequestService.ClientFormEntities;
using QuaneRen.MP2003.SAMRequestService.RequestDataAccess.Command;
using QuaneRen.MP2003.SAMRequestService.RequestDataAccess;
using QuaneRen.MP2003.SAMRequestService.RequestEntities;
using QuaneRen.MP2003.SAMRequestService.RequestDataAccess.Management;

namespace QuaneRen.MP2003.SAMRequestService.ClientFormDataAccess
{
    public class ClientFormGateway : BaseDbGateway
    {
        /// <summary>
        /// The null check on contextManager runs after the base constructor has already received
        /// it. The executor and mapper are built here rather than passed in, so each gateway owns
        /// its own pair.
        /// </summary>
        public ClientFormGateway(IDbContextManager contextManager,
            IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            if (contextManager == null)
                throw new ArgumentNullException("contextManager");

            this.contextManager = contextManager;
            dbExecutor = new ClientFormDbExecutor();
            mapper = new ClientFormMapper();
        }

        /// <summary>
        /// Загружает заявки из базы данных.
        /// </summary>
        /// <param name="topCount">Максимальное кол-во заявок для загрузки.</param>
        /// <returns></returns>
        public IEnumerable<SAMClientFormResult> LoadRequests(int topCount)
        {
            // The one context spans the header query and the per-row item queries made by
            // LoadRequest, so N header rows cost N+1 executor calls. Example: topCount 10 with 4
            // matching rows gives one header load and four item loads.
            using (contextManager.CreateContext())
            {
                DataTable table = dbExecutor.LoadRequests(contextManager, topCount);
                // The list is sized to the row count; an empty table yields an empty list, not
                // null.
                List<SAMClientFormResult> result = new List<SAMClientFormResult>(table.Rows.Count);
                foreach (DataRow row in table.Rows)
                {
                    result.Add(LoadRequest(row));
                }
                return result;
            }
        }

        public void MarkRequestAsNonItegrity(SAMClientFormResult request)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            using (contextManager.CreateContext())
            {
                // The executor receives only the request's three-part key and the non-integrity
                // update number; the entity in memory is left unchanged.
                dbExecutor.MarkRequestAsNonItegrity(contextManager,
                    request.SAreaId,
                    request.SystemId,
                    request.ClientFormResultId,
                    (int)CurrentUpdateNumberForProcessing);
            }
        }

        public void MarkBackNonItegrityRequests()
        {
            using (contextManager.CreateContext())
            {
                // Passes the non-integrity update number together with the Used del-flag code;
                // which rows change is decided by the executor's query.
                dbExecutor.MarkBackNonItegrityRequests(contextManager,
                    (int)CurrentUpdateNumberForProcessing,
                    (int)RequestDelFlagCodes.Used);
            }
        }

        /// <summary>
        /// Extracts the key first because the items query needs it, then builds the request with
        /// those items attached. Runs in whatever context the caller opened.
        /// </summary>
        private SAMClientFormResult LoadRequest(DataRow requestRow)
        {
            int sAreaId;
            int systemId;
            int clientFormResultId;
            mapper.GetRequestPrimaryKey(requestRow, out sAreaId, out systemId, out clientFormResultId);

            DataTable requestItems = dbExecutor.LoadRequestItems(contextManager, sAreaId, systemId, clientFormResultId);
            IEnumerable<SAMClientFormResultItem> items = mapper.CreateItemsFromTable(requestItems);
            return mapper.CreateRequest(requestRow, items);
        }

        public void MarkRequestAsProblem(SAMClientFormResult request, RequestUpdateNumberCodes updateNumberValue, ProblemRequestType problemType, string message)
        {
            if(request == null)
                throw new ArgumentNullException("request");

            // Stamps the problem with local time from DateTime.Now, and passes the update number
            // and problem type as their integer codes along with the message.
            dbExecutor.MarkRequestAsProblem(contextManager,
                request.SAreaId,
                request.SystemId,
                request.ClientFormResultId,
                (int)updateNumberValue,
                (int)problemType,
                message,
                DateTime.Now);
        }

        public bool CheckClientFormItem(int clientFormId, int clientFormItemId)
        {
            // True when the executor returns at least one row for the form id and item id; zero
            // rows means false.
            return dbExecutor.LoadClientFormItems(contextManager, clientFormId, clientFormItemId).Rows.Count > 0;
        }

        public void DeleteRequest(SAMClientFormResult request)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            using (contextManager.CreateContext())
            {
                // Items are deleted before their parent request row, and the log record last; all
                // three calls run inside the one context opened above.
                dbExecutor.DeleteRequestItems(contextManager,
                    request.SAreaId,
                    request.SystemId,
                    request.ClientFormResultId);

                dbExecutor.DeleteRequest(contextManager,
                    request.SAreaId,
                    request.SystemId,
                    request.ClientFormResultId);

                dbExecutor.DeleteRequestRequetsLogItem(contextManager,
                    request.SAreaId,
                    request.SystemId,
                    request.ClientFormResultId);
            }
        }

        public IEnumerable<SAMClientFormProblemRequest> LoadProblemRequests()
        {
            using (contextManager.CreateContext())
            {
                // Only rows with the Problem del-flag code are requested.
                DataTable problemTable = dbExecutor.LoadProblemRequests(contextManager, (int)RequestDelFlagCodes.Problem);
                List<SAMClientFormProblemRequest> result = new List<SAMClientFormProblemRequest>(problemTable.Rows.Count);
                foreach (DataRow row in problemTable.Rows)
                {
                    result.Add(LoadProblemRequest(row));
                }
                return result;
            }
        }

        /// <summary>
        /// Works like LoadRequest but also needs the import log record. A problem request with no
        /// log row throws InvalidOperationException, which also ends LoadProblemRequests; if
        /// several log rows come back, only the first is used.
        /// </summary>
        private SAMClientFormProblemRequest LoadProblemRequest(DataRow requestRow)
        {
            int sAreaId;
            int systemId;
            int clientFormResultId;
            mapper.GetRequestPrimaryKey(requestRow, out sAreaId, out systemId, out clientFormResultId);

            DataTable requestItems = dbExecutor.LoadRequestItems(contextManager, sAreaId, systemId, clientFormResultId);
            IEnumerable<SAMClientFormResultItem> items = mapper.CreateItemsFromTable(requestItems);

            DataTable requestLogItem = dbExecutor.LoadRequestLogItem(contextManager, sAreaId, systemId, clientFormResultId);
            if (requestLogItem.Rows.Count < 1)
            {
                throw new InvalidOperationException(CultureStrings.DbIntegrityErrorNoRequestLogRecord);
            }
            return mapper.CreateProblemRequest(requestRow, items, requestLogItem.Rows[0]);
        }

        /// <summary>
        /// Shared by all calls; every executor call receives it, so its queries run in the context
        /// opened by the calling method.
        /// </summary>
        private IDbContextManager contextManager;

        private ClientFormDbExecutor dbExecutor;

        private ClientFormMapper mapper;

        /// <summary>
        /// Update number that marks a request taken for processing but not yet found whole.
        /// </summary>
        private const RequestUpdateNumberCodes CurrentUpdateNumberForProcessing = RequestUpdateNumberCodes.NonIntegrityRequest;
    }
}
