/*
 * Logs a cashier in by finding a non-deleted cashier row whose key matches the submitted password.
 * It then unregisters any session this caller already holds, loads the requested cash profile and
 * the cashier's group, and registers and initializes a new user session. All of this runs under
 * one static lock so that concurrent logins don't interleave their unregister and register steps.
 * Failures while loading the profile or group, and refused licenses, are logged and returned as an
 * OperationFailed data set. An unknown password returns IncorrectPassword.
 */
using System;
using System.Collections.Generic;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.DbAccess;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
	/// <summary>
	/// Реализует модуль входа кассира в систему
	/// </summary>
	class Login : MPCashDeskModuleExecutor
	{
		/// <summary>
		/// Static, so every Login instance shares this one lock and login requests run one at a
		/// time.
		/// </summary>
		private static object loginLocker = new object();

		/// <summary>
		/// Конструктор
		/// </summary>
		public Login() : 
			base(LoginConstants.MethodName, false)
		{
		}

		/// <summary>
		/// Возвращает перечень параметров, необходимых для работы модуля
		/// </summary>
		/// <returns></returns>
		public override ParameterSet GetParameterSet()
		{
            List<RequestParameter> paramSet = new List<RequestParameter>();

            // The password is a plain string parameter. The area and profile identifiers below are
            // integer parameters so that they can be read through AsInteger.
            paramSet.Add(new RequestParameter(
                LoginConstants.PasswordParameterName,
                RequestSet.All,
                true,
                true));

            paramSet.Add(new IntegerParameter(
                LoginConstants.SAreaIdParameter,
                RequestSet.All,
                true,
                true));

            paramSet.Add(new IntegerParameter(
                LoginConstants.ProfileIdParameter,
                RequestSet.All,
                true,
                true));


            return new ParameterSet(paramSet);

		}

		/// <summary>
		/// Выполняет действия по выполнению модуля
		/// </summary>
		/// <param name="parameterSet">Переданный пользователем набор параметров</param>
		/// <param name="context">Контекст подключения к БД</param>
		/// <returns>Результат работы модуля</returns>
		public override DataSet ExecuteModule(ParameterSet parameterSet, IDbAccessContext context)
		{
            

            lock (loginLocker)
            {
                #region базовый запрос

                // With table T, prefix P, key column K and deletion flag D, this yields "SELECT *
                // FROM T WHERE K=PK AND D=0". The password is therefore passed as a bound query
                // parameter, and rows marked deleted are excluded.
                string queryFormat = "SELECT * FROM {0} WHERE {2}={1}{2} AND {3}=0";
                string query = string.Format(
                    queryFormat,
                    SyncConst.Cashier.TableName,
                    QueryParam.ParamsPref,
                    SyncConst.Cashier.CashierKey,
                    SyncConst.DelFlagField);

                #endregion

                string pass = parameterSet[LoginConstants.PasswordParameterName].Value;

                QueryParamCollection queryParamCollection = new QueryParamCollection();

                // The parameter is named after the key column, which matches the {1}{2}
                // placeholder in the query text.
                queryParamCollection.Add(new QueryParam(SyncConst.Cashier.TableName, SyncConst.Cashier.CashierKey, SyncConst.Cashier.CashierKey, pass));
                PrepQuery prepQuery;
                prepQuery = new PrepQuery(query, queryParamCollection);

                DataTable dt = context.ExecSql(prepQuery);

                // Only the first matching row is used. When nothing matches, control falls through
                // to the IncorrectPassword result.
                if (dt.Rows.Count > 0)
                {
                    int cassirID = Convert.ToInt32(dt.Rows[0][SyncConst.Cashier.CashierID]);
                    string cassirName = dt.Rows[0][SyncConst.Cashier.CashierName].ToString();
                    // Convert.ToInt32 always yields a value here, so the nullable group id is
                    // never null when .Value is read below.
                    int? cashierGrpId = Convert.ToInt32(dt.Rows[0][SyncConst.Cashier.CashierGrpId]);
                    
                    // Текущий кассир может уже работать в системе (уже залогинился, когда мы попытались залогиниться повторно под ним). Чтобы его разлогинить, снимаем регистрацию текущей сессии.
                    if (IsSessionRegistered)
                    {
                        // Whichever cashier the registered session belongs to, it is unregistered
                        // before the new login proceeds.
                        if (UserIdentifier == cassirID)
                        {
                            UnregisterSesison();
                        }
                        else 
                        {
                            UnregisterSesison();
                        }
                    }


                    UregisterUserSession(cassirID);

                    #region Инициализация сессии
                    int sAreaId = parameterSet[LoginConstants.SAreaIdParameter].AsInteger.IntValue;
                    int profileId = parameterSet[LoginConstants.ProfileIdParameter].AsInteger.IntValue;
                    CashierGroup cashierGrp = null;
                    try
                    {
                        // The profile and group are loaded before the session is registered. A bad
                        // profile or a missing cashier group therefore returns an error without
                        // registering a new session.
                        ServicesLauncher.Instance.CashProfileHelper.LoadProfile(profileId);
                        
                        CashierGroupGateway cashierGrpGtw = new CashierGroupGateway(this.ContextManager, new AllowAllPermissionChecker());
                        // The gateway is built with AllowAllPermissionChecker, so loading the
                        // group is not limited by permission checks.
                        cashierGrp = cashierGrpGtw.Load(cashierGrpId.Value);

                        if (cashierGrp == null)
                            throw new InvalidOperationException(CultureStrings.UnableToLoadCashierPermissions);
                        
                    }
                    catch (Exception ex)
                    {
                        return CreateOperationErrorDataSet(ex.Message);
                    }

                    UserSessionImplementation userSession;

                    try
                    {
                        // Registration can throw the two license exceptions below, and each one is
                        // mapped to its own message.
                        userSession = (UserSessionImplementation)RegisterSession(cassirID);
                    }
                    catch (LicensesDenyException)
                    {
                        return CreateOperationErrorDataSet(CultureStrings.LicensesDeny);
                    }
                    catch (LicensesNotEnoughException)
                    {
                        return CreateOperationErrorDataSet(CultureStrings.LicensesNotEnought);
                    }
                    // Initialize runs only after registration succeeds. It receives the area, the
                    // cashier name, the shared profile helper loaded above and the group.
                    userSession.Initialize(sAreaId, cassirName, ServicesLauncher.Instance.CashProfileHelper, cashierGrp);

                    #endregion

                    // On success the result carries the cashier row read by the query.
                    return PrepareDataSet(
                        ResultCodesConstants.SuccessCode,
                        dt);
                }

                return PrepareDataSet(ResultCodesConstants.IncorrectPassword);
            }
		}

        /// <summary>
        /// формирует DataSet с ошибкой и протоколирует это в лог
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        DataSet CreateOperationErrorDataSet(string message)
        {
            // Every error is written to the log before the error table is built, and the result
            // always carries the OperationFailed code.
            Log.Write(message, Log.MessageType.Error, this);
            ErrorTableHelper helper = new ErrorTableHelper();
            OperationException error = new OperationException(message);

            DataTable errorTable = helper.PrepareErrorTable(error);

            return PrepareDataSet(
                ResultCodesConstants.OperationFailed,
                errorTable);
        }
	}
}
