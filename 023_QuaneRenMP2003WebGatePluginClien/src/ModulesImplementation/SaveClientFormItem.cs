/*
 * Saves a logged-in client's answers to a client form. The items parameter is parsed as XML into
 * the mapper's base table and turned into ClientFormResultItems pairs of item id and value. A
 * profile setting loaded for the current profile then chooses which gateway stores the result.
 * Both branches fill the form id, client id, fill time and items, then call Save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbAccess;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.ProcessingCashDesk.DbMappers;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Entities;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Executors;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
  /// <summary>
  /// Модуль сохранения клиентской формы в базе данных рабочего места.
  /// </summary>
  internal sealed class SaveClientFormItem : BaseModule
  {
    #region Construction

    public SaveClientFormItem()
      : base(SaveClientFormItemConstants.ModuleName, true)
    { }
    
    #endregion

    #region BaseModule Members

    public override ParameterSet GetParameterSet()
    {
      List<RequestParameter> parameters = new List<RequestParameter>();

      parameters.Add(new IntegerParameter(SaveClientFormItemConstants.SAreaId, RequestSet.All, true, true));

      parameters.Add(
        new RequestParameter(SaveClientFormItemConstants.ItemsParameterName, RequestSet.All, true, false));

      parameters.Add(
        new IntegerParameter(SaveClientFormItemConstants.ClientFormIDParameterName, RequestSet.All, true, true));
      
      return new ParameterSet(parameters);
    }

    public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
    {
      // Nothing is parsed or written for a caller without a session.
      if (!IsSessionRegistered)
        return PrepareDataSet(GlobalConstants.AuthenticationIsNeeded);

      int ClientId = UserIdentifier;

      string itemsString = parameterSet[SaveClientFormItemConstants.ItemsParameterName].Value;

      TextReader txtReader = new StringReader(itemsString);

      // наличие некорректного входного xml-файла означает возникновение исключительной ситуации

      // вычитываем кдассы описаний итемов с объекта входного потока... 
      DataTable exchangeTable = ClientFormItemMapper.ClientFormItemsBaseTable;
      // DTD processing is prohibited and no resolver is set. A document containing a DTD throws
      // instead of being expanded.
      XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
      // Malformed XML throws here, and the exception leaves the module unhandled.
      exchangeTable.ReadXml(XmlReader.Create(txtReader, readerSettings));

      // создаём список итемов клиентских форм
      List<ClientFormItemBase> itemsList = new List<ClientFormItemBase>(ClientFormItemMapper.CreateBaseItemsFromTable(exchangeTable));

      // An empty item list is reported as success with no record written.
      if (itemsList.Count < 1)
      {
        return PrepareDataSet(GlobalConstants.SuccessCode);
      }

      List<ClientFormResultItems> results = new List<ClientFormResultItems>(itemsList.Count);
      // Each parsed item becomes one result entry, in the same order.
      foreach (ClientFormItemBase itemBase in itemsList)
      {
        ClientFormResultItems res = new ClientFormResultItems(itemBase.ClientFormItemId, itemBase.Value);        
        results.Add( res );        
      }

      // определяем какой профиль мы используем
      int curProfileId = ServicesLauncher.Instance.ProfileController.ProfileId;
      
      // определяем в какой источник будет сохраняться информация
      CashProfilePvgDbExecutor pvgExecutor = new CashProfilePvgDbExecutor(dbContextManager, false);
      // The profile id comes from the shared ServicesLauncher, so every request uses the
      // plugin-wide profile.
      DataTable pvgDataTable = pvgExecutor.Load(curProfileId, 130);

      // A missing setting row aborts the save with InvalidOperationException rather than picking a
      // destination.
      if (pvgDataTable.Rows.Count < 1)
      {
        throw new InvalidOperationException(CultureStrings.UnableToLoadProfileSettings);
      }

      // Only the value exactly 1 selects the local gateway. For example, 0 or 2 sends the result
      // through ClientFormResultGateway.
      bool toLocal = (Convert.ToInt32(pvgDataTable.Rows[0][SyncConst.CashProfilePvg.CashProfilePvgValue]) == 1);
      
      // работаем со специальной областью кампании
      int ClientSAreaId = parameterSet[SaveClientFormItemConstants.SAreaId].AsInteger.IntValue;

      // сохраняем результаты клиентской формы в источник
      if (!toLocal)
      {
        // Both gateways are built with AllowAllPermissionChecker, so the permission checker
        // refuses no save.
        ClientFormResultGateway gateway = new ClientFormResultGateway(dbContextManager, new AllowAllPermissionChecker());

        ClientFormResult result = gateway.CreateNew(ClientSAreaId, ServicesLauncher.Instance.SystemId);
        result.ClientFormID = parameterSet[SaveClientFormItemConstants.ClientFormIDParameterName].AsInteger.IntValue;
        result.ClientID = ClientId;
        // FillTime is the server's local time when the request is processed.
        result.FillTime = DateTime.Now;
        result.AddRangeResultItem(results);
        
        gateway.Save(result);
      }
      else
      {
        LocalClientFormResultGateway gateway = new LocalClientFormResultGateway(dbContextManager, new AllowAllPermissionChecker());

        LocalClientFormResult result = gateway.CreateNew(ClientSAreaId, ServicesLauncher.Instance.SystemId);
        result.ClientFormID = parameterSet[SaveClientFormItemConstants.ClientFormIDParameterName].AsInteger.IntValue;
        result.ClientID = ClientId;
        // The local result additionally carries TargetSystem, which the remote branch does not
        // set.
        result.TargetSystem = 4;
        result.FillTime = DateTime.Now;
        result.AddRangeResultItem( results );

        gateway.Save(result);
      }

      // Success is returned only after Save completes without throwing.
      return PrepareDataSet(GlobalConstants.SuccessCode);
    }
    #endregion
  }
}
