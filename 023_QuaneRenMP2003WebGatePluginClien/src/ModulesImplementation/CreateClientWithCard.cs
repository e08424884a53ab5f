/*
 * Accepts a request to create a client with a magnetic card and queues it as a request record; it
 * does not create the client row itself. ExecuteModule runs two checks first. The login must not
 * already exist as a card code, and the client group must exist. It then chooses LocalSave or
 * BackSave from the profile's LocalClientUpdate flag. Both paths create a request for the given
 * SAreaId and the current SystemId, tag it as CreateClientWithMagCard, fill it through SetRequest
 * and save it. The result is a DataSet carrying only a result code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbAccess;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
    internal sealed class CreateClientWithCard : BaseModule
    {
        public CreateClientWithCard()
            : base (CreateClientWithCardConstants.ModuleName, false)
        {
        }

        /// <summary>
        /// Declares the nine inputs this module reads; ExecuteModule and SetRequest look them up by
        /// the same constant names, so a renamed or removed entry here must be changed there too.
        /// </summary>
        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameters = new List<RequestParameter>();
            parameters.Add(new IntegerParameter(CreateClientWithCardConstants.ClientGroup, RequestSet.All, true, true));
            parameters.Add(new RequestParameter(CreateClientWithCardConstants.ClientName, RequestSet.All, true, true));
            parameters.Add(new DateTimeParameter(CreateClientWithCardConstants.Birthday, RequestSet.All, false, true));
            parameters.Add(new BooleanParameter(CreateClientWithCardConstants.BlockingFlag, RequestSet.All, false, true));
            parameters.Add(new IntegerParameter(CreateClientWithCardConstants.SAreaId, RequestSet.All, true, true));
            parameters.Add(new RequestParameter(CreateClientWithCardConstants.EMail, RequestSet.All, false, true));
            parameters.Add(new RequestParameter(CreateClientWithCardConstants.Phone, RequestSet.All, false, true));
            parameters.Add(new RequestParameter(CreateClientWithCardConstants.Login, RequestSet.All, true, true));
            parameters.Add(new RequestParameter(CreateClientWithCardConstants.Password, RequestSet.All, true, true));
            return new ParameterSet(parameters);
        }

        /// <summary>
        /// The checks run in a fixed order: a login already used as a card code returns
        /// LoginInUseResultCode before the group is looked at, and an unknown group returns
        /// GroupNotFound. In both cases nothing is saved.
        /// </summary>
        public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
        {
            // The login doubles as the card code: it is checked against existing card codes here
            // and later stored as the ClientCardCode item.
            string login = parameterSet[CreateClientWithCardConstants.Login].Value;
            if (CardCodeHelper.CheckCardCodeExistance(login, dbContextManager))
            {
                return PrepareDataSet(CreateClientWithCardConstants.LoginInUseResultCode);
            }
            int clientGroup = parameterSet[CreateClientWithCardConstants.ClientGroup].AsInteger.IntValue;
            if (!CardCodeHelper.CheckGroupExistance(clientGroup, dbContextManager))
            {
                return PrepareDataSet(CreateClientWithCardConstants.GroupNotFound);
            }
            // The profile setting alone picks the storage path; both paths fill the request with
            // the same items through SetRequest.
            if (ServicesLauncher.Instance.ProfileController.LocalClientUpdate)
            {
                return LocalSave(parameterSet, dbContextManager);
            }
            return BackSave(parameterSet, dbContextManager);
        }

        /// <summary>
        /// Builds a BackRequest through BackRequestGateway, using a permission checker that allows
        /// everything. Once Save returns, SuccessCode is reported; no other code is produced on
        /// this path.
        /// </summary>
        public DataSet BackSave(ParameterSet parameterSet, IDbContextManager dbContextManager)
        {
            BackRequestGateway gateway = new BackRequestGateway(dbContextManager, new AllowAllPermissionChecker());
            int sAreaId = parameterSet[CreateClientWithCardConstants.SAreaId].AsInteger.IntValue;
            BackRequest request = gateway.CreateNew(sAreaId, ServicesLauncher.Instance.SystemId);
            request.RequestType = (int)RequestType.CreateClientWithMagCard;

            SetRequest(request, parameterSet);
            gateway.Save(request);
            return PrepareDataSet(GlobalConstants.SuccessCode);
        }

        /// <summary>
        /// Same as BackSave but through LocalRequestGateway, and the request is also aimed at the
        /// ProcessingDelayed system.
        /// </summary>
        public DataSet LocalSave(ParameterSet parameterSet, IDbContextManager dbContextManager)
        {
            LocalRequestGateway gateway = new LocalRequestGateway(dbContextManager, new AllowAllPermissionChecker());
            int sAreaId = parameterSet[CreateClientWithCardConstants.SAreaId].AsInteger.IntValue;
            LocalRequest request = gateway.CreateNew(sAreaId, ServicesLauncher.Instance.SystemId);
            request.RequestType = (int)RequestType.CreateClientWithMagCard;
            // This target is the only field LocalSave sets that BackSave does not.
            request.TargetSystem = (int)ESystem.ProcessingDelayed;

            SetRequest(request, parameterSet);
            gateway.Save(request);
            return PrepareDataSet(GlobalConstants.SuccessCode);
        }


        /// <summary>
        /// Copies parameters into request items. Group, name, card code and password are always
        /// added, plus two items fixed to 0. The other four are added only when IsExist is true for
        /// them. For example, with no birthday, blocking flag, e-mail or phone, the request gets
        /// six items; with all present it gets ten.
        /// </summary>
        private void SetRequest(RequestBase request, ParameterSet parameterSet)
        {
            int clientGroup = parameterSet[CreateClientWithCardConstants.ClientGroup].AsInteger.IntValue;
            request.AddRequestItem(new RequestItem((int)RequestItems.ClientGroup, clientGroup));

            string clientName = parameterSet[CreateClientWithCardConstants.ClientName].Value;
            request.AddRequestItem(new RequestItem((int)RequestItems.ClientName, clientName));

            if (parameterSet[CreateClientWithCardConstants.Birthday].IsExist)
            {
                DateTime birthday = parameterSet[CreateClientWithCardConstants.Birthday].AsDateTime.DateTimeValue;
                // The birthday is stored as text produced by ToLogDate, not as a DateTime.
                request.AddRequestItem(new RequestItem((int)RequestItems.ClientBirthday, birthday.ToLogDate()));
            }
            if (parameterSet[CreateClientWithCardConstants.BlockingFlag].IsExist)
            {
                bool blockingFlag = parameterSet[CreateClientWithCardConstants.BlockingFlag].AsBoolean.BooleanValue;
                // The flag is converted with BoolToDbData before storing.
                request.AddRequestItem(new RequestItem((int)RequestItems.ClientBlockFlag, blockingFlag.BoolToDbData()));
            }
            if (parameterSet[CreateClientWithCardConstants.EMail].IsExist)
            {
                request.AddRequestItem(new RequestItem((int)RequestItems.ClientEMail, parameterSet[CreateClientWithCardConstants.EMail].Value));
            }
            if (parameterSet[CreateClientWithCardConstants.Phone].IsExist)
            {
                request.AddRequestItem(new RequestItem((int)RequestItems.ClientPhone, parameterSet[CreateClientWithCardConstants.Phone].Value));
            }
            // The login parameter becomes the card code item, and the password parameter becomes
            // ClientPW.
            request.AddRequestItem(new RequestItem((int)RequestItems.ClientCardCode, parameterSet[CreateClientWithCardConstants.Login].Value));
            request.AddRequestItem(new RequestItem((int)RequestItems.ClientPW, parameterSet[CreateClientWithCardConstants.Password].Value));
            // Currency and bonus notes are always written as 0, whatever the caller sends.
            request.AddRequestItem(new RequestItem((int)RequestItems.CurrencyOfCard, 0));
            request.AddRequestItem(new RequestItem((int)RequestItems.BonusClientNotes, 0));
        }
    }
}
