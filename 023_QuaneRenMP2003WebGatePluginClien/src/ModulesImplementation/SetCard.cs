/*
 * Handles a client's request to change one of its cards' display name, salary-payment flag or lock
 * flag by saving a card-change request rather than editing the card row itself. ExecuteModule
 * first requires a registered session and a card whose client ID matches the session user. It then
 * sends the work to LocalSave or BackSave depending on the profile controller's LocalCardUpdate
 * setting. Both paths create a request for the given area and system ID and return success without
 * saving when no property to change was sent. Otherwise they fill the request items through the
 * shared SetRequest and save the request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbAccess;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
    internal sealed class SetCard : BaseModule
    {
        public SetCard()
            : base(SetCardConstants.ModuleName, false)
        {
        }

        /// <summary>
        /// The third constructor argument is true only for the area ID and card code, the two
        /// values the module reads unconditionally; the name, payment and lock values are optional
        /// and are checked with IsExist before use.
        /// </summary>
        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameters = new List<RequestParameter>();
            parameters.Add(new IntegerParameter(SetCardConstants.SAreaId, RequestSet.All, true, true));
            parameters.Add(new RequestParameter(SetCardConstants.CardIdParameterName, RequestSet.All, true, true));
            parameters.Add(new RequestParameter(SetCardConstants.CardNameParameterName, RequestSet.All, false, true));
            parameters.Add(new BooleanParameter(SetCardConstants.IsPaymentParameterName, RequestSet.All, false, true));
            parameters.Add(new BooleanParameter(SetCardConstants.IsLockedParameterName, RequestSet.All, false, true));
            return new ParameterSet(parameters);
        }

        public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
        {
            if (!IsSessionRegistered)
            {
                return PrepareDataSet(GlobalConstants.AuthenticationIsNeeded);
            }
            // The card, named by its code as in the request, must be the session's client's own.
            DataTable card = new DCardDbExecutor(dbContextManager, false).LoadByCode(parameterSet[SetCardConstants.CardIdParameterName].Value);
            // Only the first matching row is compared. An unknown card code and a card owned by
            // another client both return the same authentication-needed code as a missing session.
            if (card.Rows.Count == 0 || Convert.ToInt32(card.Rows[0][SyncConst.DCard.ClntID]) != UserIdentifier)
            {
                return PrepareDataSet(GlobalConstants.AuthenticationIsNeeded);
            }
            // The two branches differ only in the gateway used and in LocalSave also setting the
            // request's target system to the local system.
            if (ServicesLauncher.Instance.ProfileController.LocalCardUpdate)
            {
                return LocalSave(parameterSet, dbContextManager);
            }
            else
            {
                return BackSave(parameterSet, dbContextManager);
            }
        }

        public DataSet BackSave(ParameterSet parameterSet, IDbContextManager dbContextManager)
        {
            BackRequestGateway backRequestGateway = new BackRequestGateway(dbContextManager, new AllowAllPermissionChecker());

            int sAreaId = parameterSet[SetCardConstants.SAreaId].AsInteger.IntValue;
            // Save is reached only after the emptiness check below, so a request created here is
            // not passed to Save when nothing is to be changed.
            BackRequest request = backRequestGateway.CreateNew(sAreaId, ServicesLauncher.Instance.SystemId);
            request.RequestType = (int)RequestTypes.CardChangeProperty;
            // With name, payment and lock all absent there is nothing to change, so success is
            // reported and Save is skipped.
            if (!parameterSet[SetCardConstants.IsPaymentParameterName].IsExist && !parameterSet[SetCardConstants.IsLockedParameterName].IsExist && !parameterSet[SetCardConstants.CardNameParameterName].IsExist)
            {
                return PrepareDataSet(GlobalConstants.SuccessCode);
            }
            SetRequest(request, parameterSet);
            backRequestGateway.Save(request);

            return PrepareDataSet(GlobalConstants.SuccessCode);
        }

        public DataSet LocalSave(ParameterSet parameterSet, IDbContextManager dbContextManager)
        {
            LocalRequestGateway localRequestGateway = new LocalRequestGateway(dbContextManager, new AllowAllPermissionChecker());

            int sAreaId = parameterSet[SetCardConstants.SAreaId].AsInteger.IntValue;
            LocalRequest request = localRequestGateway.CreateNew(sAreaId, ServicesLauncher.Instance.SystemId);
            request.RequestType = (int)RequestTypes.CardChangeProperty;
            // BackSave sets no target system; this is the only field that differs between the two
            // request types built here.
            request.TargetSystem = (int)RequestTargetSystemTypes.LocalSystemId;

            if (!parameterSet[SetCardConstants.IsPaymentParameterName].IsExist && !parameterSet[SetCardConstants.IsLockedParameterName].IsExist && !parameterSet[SetCardConstants.CardNameParameterName].IsExist)
            {
                return PrepareDataSet(GlobalConstants.SuccessCode);
            }

            SetRequest(request, parameterSet);
            localRequestGateway.Save(request);

            return PrepareDataSet(GlobalConstants.SuccessCode);
        }

        /// <summary>
        /// Always adds the card code item first, then one item for each present property in the
        /// order name, payment, lock. For example, a request carrying only IsLocked=true gets two
        /// items: CardLongCode with the code and CardIsBlock with BoolToDbData(true).
        /// </summary>
        private void SetRequest(RequestBase request, ParameterSet parameterSet)
        {
            string cardId = parameterSet[SetCardConstants.CardIdParameterName].Value;
            request.AddRequestItem(new RequestItem((int)RequestItemTypes.CardLongCode, cardId));
            if (parameterSet[SetCardConstants.CardNameParameterName].IsExist)
            {
                string cardName = parameterSet[SetCardConstants.CardNameParameterName].Value;
                // The card name parameter is stored under the CardDisplayNumber item type.
                request.AddRequestItem(new RequestItem((int)RequestItemTypes.CardDisplayNumber, cardName));
            }
            if (parameterSet[SetCardConstants.IsPaymentParameterName].IsExist)
            {
                bool isPayment = parameterSet[SetCardConstants.IsPaymentParameterName].AsBoolean.BooleanValue;
                request.AddRequestItem(new RequestItem((int)RequestItemTypes.PaymentBySalary, DataMapperHelper.BoolToDbData(isPayment)));
            }
            if (parameterSet[SetCardConstants.IsLockedParameterName].IsExist)
            {
                bool isLocked = parameterSet[SetCardConstants.IsLockedParameterName].AsBoolean.BooleanValue;
                request.AddRequestItem(new RequestItem((int)RequestItemTypes.CardIsBlock, DataMapperHelper.BoolToDbData(isLocked)));
            }
        }
    }
}
