/*
 * Turns rows of the request tables into entities for the service, leaving all SQL to a
 * RequestDbExecutor and row conversion to a RequestMapper. Loading reads request rows first, then
 * fetches each row's items, and for problem requests also its log row, before the mapper builds
 * the entity. The marking and deleting methods unpack an entity's three-part key and call the
 * matching executor methods. Problem requests are read under code -2. Requests lacking integrity
 * are marked with -1 and later reset to 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Entities.RequestEntities;
using QuaneRen.MP2003.SAMRequestService.RequestEntities;

namespace QuaneRen.MP2003.SAMRequestService.RequestDataAccess
{
	public class RequestGateway : BaseDbGateway
	{
		private IDbContextManager contextManager;
		private RequestDbExecutor dbExecutor;
		private RequestMapper mapper;

		public RequestGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			: base(contextManager, permissionChecker)
		{
			if (contextManager == null)
				throw new ArgumentNullException("contextManager");

			// The same manager is handed to every executor call, so the executor's inner contexts
			// come from the one that opens the outer contexts here.
			this.contextManager = contextManager;
			dbExecutor = new RequestDbExecutor();
			mapper = new RequestMapper();
		}

		/// <summary>
		/// After the request query, LoadRequest issues one item query per row, so N request rows
		/// cost N+1 selects.
		/// </summary>
		public IEnumerable<SAMRequest> LoadRequests(int topCount)
		{
			using (contextManager.CreateContext())
			{
				DataTable requestTable = dbExecutor.LoadRequests(contextManager, topCount);

				var requests = new List<SAMRequest>(requestTable.Rows.Count);
				foreach (DataRow requestRow in requestTable.Rows)
				{
					requests.Add(LoadRequest(requestRow));
				}

				return requests;
			}
		}

		public IEnumerable<SAMProblemRequest> LoadProblemRequests()
		{
			using (contextManager.CreateContext())
			{
				// Only rows whose update number is exactly -2 come back, even though
				// MarkRequestAsProblem writes whatever code its caller passes.
				DataTable requestTable = dbExecutor.LoadProblemRequests(contextManager, -2);

				var requests = new List<SAMProblemRequest>(requestTable.Rows.Count);
				foreach (DataRow requestRow in requestTable.Rows)
				{
				  requests.Add(LoadProblemRequest(requestRow));
				}

				return requests;
			}
		}

		public void MarkRequestAsProblem(SAMRequest request, RequestUpdateNumberCodes updateNumberValue, ProblemRequestType problemType, string message)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			// Enum values are cast to int for the executor, and the logged time is the local clock
			// at the moment of the call.
			dbExecutor.MarkRequestAsProblem(contextManager, request.SAreaId, request.SystemId, request.RequestId, (int)updateNumberValue, (int)problemType, message, DateTime.Now);
		}

		public void DeleteRequest(SAMRequest request)
		{
			if (request == null)
				throw new ArgumentNullException("request");

			// Removes item rows, then the request row, then its log rows, all for the same key
			// under one outer context.
			using (contextManager.CreateContext())
			{
				dbExecutor.DeleteRequestItems(contextManager, request.SAreaId, request.SystemId, request.RequestId);
				dbExecutor.DeleteRequest(contextManager, request.SAreaId, request.SystemId, request.RequestId);
				dbExecutor.DeleteRequestRequetsLogItem(contextManager, request.SAreaId, request.SystemId, request.RequestId);
			}
		}

    public void MarkRequestAsNonItegrity(SAMRequest request)
    {
      if (request == null)
        throw new ArgumentNullException("request");

      using (contextManager.CreateContext())
      {
        // -1 keeps the request out of LoadRequests, which skips negative update numbers.
        dbExecutor.MarkRequestAsNonItegrity(contextManager, request.SAreaId, request.SystemId, request.RequestId, -1);
      }
    }

    public void MarkBackNonItegrityRequests()
    {
      using (contextManager.CreateContext())
      {
        // Turns every -1 back into 0, making those requests eligible for LoadRequests again.
        dbExecutor.MarkBackNonItegrityRequests(contextManager, -1, 0);
      }
    }

		private SAMRequest LoadRequest(DataRow requestRow)
		{
			int sAreaId, systemId, requestId;
			mapper.GetRequestPrimaryKey(requestRow, out sAreaId, out systemId, out requestId);

			DataTable requestItemsTable = dbExecutor.LoadRequestItems(contextManager, sAreaId, systemId, requestId);
			IEnumerable<SAMRequestItem> items = mapper.CreateItemsFromTable(requestItemsTable);

			return mapper.CreateRequest(requestRow, items);
		}

    private SAMProblemRequest LoadProblemRequest(DataRow requestRow)
    {
      int sAreaId, systemId, requestId;
      mapper.GetRequestPrimaryKey(requestRow, out sAreaId, out systemId, out requestId);

      DataTable requestItemsTable = dbExecutor.LoadRequestItems(contextManager, sAreaId, systemId, requestId);
      IEnumerable<SAMRequestItem> items = mapper.CreateItemsFromTable(requestItemsTable);

      DataTable requestLogTable = dbExecutor.LoadRequestLogItem(contextManager, sAreaId, systemId, requestId);
      // A problem request must have a log row; if one has none, InvalidOperationException aborts
      // the whole LoadProblemRequests call. If several exist, only the first is used.
      if (requestLogTable.Rows.Count < 1)
        throw new InvalidOperationException(CultureStrings.DbIntegrityErrorNoRequestLogRecord);

      return mapper.CreateProblemRequest(requestRow, items, requestLogTable.Rows[0]);
    }
	}
}
