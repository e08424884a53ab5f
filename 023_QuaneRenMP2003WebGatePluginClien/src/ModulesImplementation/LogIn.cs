/*
 * Logs a client in by card code and optional PIN. The card row is loaded by code, the PIN rule is
 * applied, and on success RegisterClientSession binds the session to the card's client id. The
 * client's own row is returned as the response.
 */
using System;
using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ModulesImplementation
{
  /// <summary>
  /// Модуль авторизации пользователя.
  /// </summary>
  internal sealed class LogIn : BaseModule
  {
    #region Construction

    public LogIn()
      : base(LogInConstants.ModuleName, false)
    { }
    
    #endregion

    #region BaseModule Members

    public override ParameterSet GetParameterSet()
    {
      List<RequestParameter> parameters = new List<RequestParameter>();
      
      parameters.Add( 
        new RequestParameter(LogInConstants.CardCodeParameterName, RequestSet.All, true, true) );

      // Unlike the card code, this parameter is built with its third flag false, and ExecuteModule
      // relies on IsExist to tell whether it was sent.
      parameters.Add( 
        new RequestParameter(LogInConstants.CardPinParameterName, RequestSet.All, false, true) );


      return new ParameterSet(parameters);
    }

    public override DataSet ExecuteModule(ParameterSet parameterSet, IDbContextManager dbContextManager)
    {
      string cardCode = parameterSet[LogInConstants.CardCodeParameterName].Value;

      DCardDbExecutor executor = new DCardDbExecutor(dbContextManager, false);
      
      DataTable cardType = executor.LoadByCode(cardCode);

      // An unknown card code fails login and leaves the session untouched.
      if (cardType.Rows.Count == 0)
        return PrepareDataSet(LogInConstants.LoginFailedCode);

      // A PIN counts as set only when it is neither DBNull nor an empty string. A null or ""
      // stored PIN takes the no-PIN branch.
      if (cardType.Rows[0][SyncConst.DCard.PINCode] != DBNull.Value &&
          cardType.Rows[0][SyncConst.DCard.PINCode].ToString() != String.Empty)
      {
        string checkPinCode = cardType.Rows[0][SyncConst.DCard.PINCode].ToString();
        // The request fails if the PIN is absent or if it differs from the stored text. For
        // example, a stored "1234" rejects "01234".
        if ((!parameterSet[LogInConstants.CardPinParameterName].IsExist) ||
            (parameterSet[LogInConstants.CardPinParameterName].Value != checkPinCode))
        {
          return PrepareDataSet(LogInConstants.LoginFailedCode);
        }

        return RegisterClientSession(Convert.ToInt32(cardType.Rows[0][SyncConst.DCard.ClntID]), dbContextManager);
      }
      else
      {
        // For a card without a PIN, sending any PIN parameter at all fails the login.
        if (parameterSet[LogInConstants.CardPinParameterName].IsExist)
          return PrepareDataSet(LogInConstants.LoginFailedCode);

        return RegisterClientSession(Convert.ToInt32(cardType.Rows[0][SyncConst.DCard.ClntID]), dbContextManager);
      }
    }

    #endregion 
   
    #region Helpers

    /// <summary>
    /// If CheckUserSession accepts the client id, that session is made current. Otherwise, any
    /// registered session is unregistered first, so at most one is held, and then a new one is
    /// registered.
    /// </summary>
    private DataSet RegisterClientSession(int clientId, IDbContextManager dbContextManager)
    {
      if (CheckUserSession(clientId))
      {
        SetCurrentSession(clientId);
      }
      else
      {
        if (IsSessionRegistered)
          UnregisterSesison();
        
        RegisterSession(clientId);
      }

      // получаем данные по карте для передачи в ответе на запрос
      ClientDbExecutor clientExecutor = new ClientDbExecutor(dbContextManager, false);

      // The client row, not the card row, goes back with SuccessCode.
      DataTable clientTable = clientExecutor.LoadByID(clientId);

      return PrepareDataSet(GlobalConstants.SuccessCode, clientTable);
    }
    #endregion
  }
}
