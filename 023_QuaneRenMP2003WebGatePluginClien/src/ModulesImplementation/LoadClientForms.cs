/*
 * Returns the client forms of one special area to a logged-in client. The module requires a
 * registered session, reads the integer area id and passes it with a log-formatted current
 * timestamp to ClientFormDbExecutor.Load. The loaded table is returned unchanged with SuccessCode.
 */
using System;
using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
  /// <summary>
  /// Модуль загрузки клиентских форм.
  /// </summary>
  internal sealed class LoadClientForms : BaseModule
  {
    #region Construction

    public LoadClientForms()
      : base(LoadClientFormsConstants.ModuleName, false)
    { }
    
    #endregion

    #region BaseModule Members

    public override ParameterSet GetParameterSet()
    {
      List<RequestParameter> parameters = new List<RequestParameter>();

      parameters.Add(new IntegerParameter(LoadClientFormsConstants.SAreaId, RequestSet.All, true, true));

      return new ParameterSet(parameters);
    }

    public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
    {
      // Without a session, the module answers AuthenticationIsNeeded before any database access.
      if (!IsSessionRegistered)
        return PrepareDataSet(GlobalConstants.AuthenticationIsNeeded);

      int clientId = UserIdentifier;

      // Built from local time, not UTC, and passed to Load together with the area id.
      string logDate = DateTimeHelper.ToLogDate(DateTime.Now);

      // получаем идентификатор специальной области клиента
      int ClientSAreaId = parameterSet[LoadClientFormsConstants.SAreaId].AsInteger.IntValue;
        
      ClientFormDbExecutor executor = new ClientFormDbExecutor(dbContextManager, false);
      
      DataTable clientFormTable = executor.Load(ClientSAreaId, logDate);
            
      return PrepareDataSet(GlobalConstants.SuccessCode, clientFormTable);
    }
    #endregion
  }
}
