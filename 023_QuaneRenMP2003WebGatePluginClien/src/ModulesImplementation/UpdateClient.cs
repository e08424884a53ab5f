/*
 * Turns a client update call into a saved request. It first checks the session, then uses a
 * profile flag to choose between a local request and a back request. Either kind is filled by
 * SetRequest with the owner id and whichever optional fields were sent, then saved, and success is
 * reported.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.DbAccess;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
    sealed class UpdateClient : BaseModule
    {
        public UpdateClient() : base(UpdateClientConstants.ModuleName, false)
        {
        }


        /// <summary>
        /// SAreaId is the only parameter declared with true as its third argument and the only one
        /// read without an IsExist check. The name, blocking flag, e-mail and phone are used only
        /// if they were sent.
        /// </summary>
        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> paramList = new List<RequestParameter>();

            paramList.Add(new RequestParameter(UpdateClientConstants.ClientName,
                RequestSet.All, false, true));
            paramList.Add(new BooleanParameter(UpdateClientConstants.BlockingFlag,
                RequestSet.All, false, true));
            paramList.Add(new IntegerParameter(UpdateClientConstants.SAreaId,
                RequestSet.All, true, true));
            paramList.Add(new RequestParameter(UpdateClientConstants.EMail,
                RequestSet.All, false, true));
            paramList.Add(new RequestParameter(UpdateClientConstants.Phone,
                RequestSet.All, false, true)); 

            return new ParameterSet(paramList);
        }

        public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
        {
            // Without a registered session no request is created, and the caller gets the
            // AuthenticationIsNeeded code instead of success.
            if (!IsSessionRegistered)
                return PrepareDataSet(GlobalConstants.AuthenticationIsNeeded);

            // LocalClientUpdate comes from the shared profile controller, so this one setting
            // switches every update between the two save paths.
            if (ServicesLauncher.Instance.ProfileController.LocalClientUpdate)
            {
                return LocalSave(parameterSet, dbContextManager);
            }
            else
            {
                return BackSave(parameterSet, dbContextManager);
            }            
        }

        #region Методы

        /// <summary>
        /// Creates a back request for the given service area id and the launcher's SystemId, fills
        /// it through SetRequest, and saves it through BackRequestGateway.
        /// </summary>
        public DataSet BackSave(ParameterSet parameterSet, IDbContextManager dbContextManager)
        {
            BackRequestGateway backHelper =
                new BackRequestGateway(dbContextManager, new AllowAllPermissionChecker());

            int saId = parameterSet[UpdateClientConstants.SAreaId].AsInteger.IntValue;

            BackRequest backRequest = backHelper.CreateNew(saId, ServicesLauncher.Instance.SystemId);

            backRequest.RequestType = (int)RequestTypes.ObjectUpdate; //запрос на обновление клиента

            SetRequest(backRequest, parameterSet);

            backHelper.Save(backRequest);

            return PrepareDataSet(GlobalConstants.SuccessCode);
        }

        /// <summary>
        /// Follows the same steps as BackSave but uses the local gateway, with one extra step: the
        /// target system is set to PCashDeskTargets before the items are added.
        /// </summary>
        public DataSet LocalSave(ParameterSet parameterSet, IDbContextManager dbContextManager)
        {
            LocalRequestGateway localHelper =
                new LocalRequestGateway(dbContextManager, new AllowAllPermissionChecker());

            int saId = parameterSet[UpdateClientConstants.SAreaId].AsInteger.IntValue;

            LocalRequest localRequest = localHelper.CreateNew(saId, ServicesLauncher.Instance.SystemId);

            localRequest.RequestType = (int)RequestTypes.ObjectUpdate; //запрос на обновление клиента

            localRequest.TargetSystem = (int)CommonTypes.PCashDeskTargets;

            SetRequest(localRequest, parameterSet);

            localHelper.Save(localRequest);

            return PrepareDataSet(GlobalConstants.SuccessCode);
        }

        /// <summary>
        /// Adds one item per field. OwnerID is always added, taken from the session's
        /// UserIdentifier rather than from the request. The name, blocking flag, e-mail and phone
        /// are each added only if sent. For example, a request carrying only a phone yields two
        /// items: OwnerID and OwnerPhone.
        /// </summary>
        private void SetRequest(RequestBase request, ParameterSet parameterSet)
        {
            int ownerId = UserIdentifier;
            request.AddRequestItem(new RequestItem((int)RequestItemTypes.OwnerID, ownerId));

            if (parameterSet[UpdateClientConstants.ClientName].IsExist)
            {
                string clientName = parameterSet[UpdateClientConstants.ClientName].Value;
                request.AddRequestItem(new RequestItem((int)RequestItemTypes.OwnerName, clientName));
            }

            if (parameterSet[UpdateClientConstants.BlockingFlag].IsExist)
            {
                bool blockingFlag = parameterSet[UpdateClientConstants.BlockingFlag].AsBoolean.BooleanValue;
                // The flag is stored as the value produced by DataMapperHelper.BoolToDbData, not
                // as a raw bool.
                request.AddRequestItem(new RequestItem((int)RequestItemTypes.OwnerBlockingFlag,
                    DataMapperHelper.BoolToDbData(blockingFlag)));
            }

            if (parameterSet[UpdateClientConstants.EMail].IsExist)
            {
                request.AddRequestItem(new RequestItem((int)RequestItemTypes.OwnerEMail,
                    parameterSet[UpdateClientConstants.EMail].Value));
            }

            if (parameterSet[UpdateClientConstants.Phone].IsExist)
            {
                request.AddRequestItem(new RequestItem((int)RequestItemTypes.OwnerPhone,
                    parameterSet[UpdateClientConstants.Phone].Value));
            }
        }

        #endregion
    }
}
