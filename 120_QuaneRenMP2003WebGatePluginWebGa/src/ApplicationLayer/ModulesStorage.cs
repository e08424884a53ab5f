/*
 * Maps a request's module name to an executor. Each recognized name yields a new
 * MPCashDeskExecutionHandler wrapping a fresh instance of the matching module class, together with
 * the caller's session id, the services factory from the ServicesLauncher singleton and the
 * encoding for body parameters. Names are tested one after another by exact, case-sensitive string
 * equality against each module's MethodName constant, and the first match returns. An unknown name
 * is logged as an error and then rejected with an ArgumentException, so every path either returns
 * a new executor or throws.
 */
using System;
using System.Text;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Execution;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ApplicationLayer
{
    internal static class ModulesStorage
    {
        public static CommonModule GetModuleExecutor(string moduleName, Guid userSession, Encoding bodyParameterEncoder)
        {
            // A null name is rejected up front with an ArgumentException carrying the parameter
            // name, instead of reaching the comparisons and the log message below.
            if (moduleName == null)
            {
                throw new ArgumentException("moduleName");
            }

            if (moduleName == LoginConstants.MethodName)
            {
                // Each branch builds a new module object on every call, so module instances are
                // not shared between requests; the session id passed in is what ties a call to a
                // user.
                return new MPCashDeskExecutionHandler(new Login(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == LogoutConstants.MethodName)
            {
                // Logout's execution unregisters the session through its base class and returns
                // only a success code.
                return new MPCashDeskExecutionHandler(new Logout(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == LoadHallsConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new LoadHalls(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == LoadTablesConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new LoadTables(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == LoadGroupsConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new LoadGroups(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == NomenclatureConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new Nomenclature(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == ArticleInfoConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new ArticleInfo(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == LoadTableOrderInfoConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new LoadTableOrderInfo(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == LoadOrderItemsConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new LoadOrderItems(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == DeleteOrderItemConstants.MethodName)
            {
                // DeleteOrderItem reads an item id plus three cancel-reason integers that may be
                // absent, and removes that item from the session's order edit state.
                return new MPCashDeskExecutionHandler(new DeleteOrderItem(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == DeleteOrderConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new DeleteOrder(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == LoadCancelReasonsConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new LoadCancelReasons(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == SetOrderItemsQuantityConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new SetOrderItemsQuantity(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == EnterTableViewStateConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new EnterTableViewState(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == ExitTableViewModeConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new ExitTableViewMode(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == EnterOrderEditStateConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new EnterOrderEditState(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == ExitOrderEditStateConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new ExitOrderEditState(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == AddOrderItemConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new AddOrderItem(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == SaveOrderConstants.MethodName)
            {
                // SaveOrder takes no request parameters and asks the session's order edit state to
                // save the order.
                return new MPCashDeskExecutionHandler(new SaveOrder(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == DeleteCreatedItemConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new DeleteCreatedItem(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == CancelOrderChangesConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new CancelOrderChanges(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == GetOrderInfoConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new GetOrderInfo(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == SetItemStatusConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new SetItemStatus(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == GetItemModificatorsConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new GetItemModificators(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == AddModificatorConstants.MethodName)
            {
                // AddModificator reads two integer parameters, a pack id and a parent item id, and
                // returns the table produced by the order edit state.
                return new MPCashDeskExecutionHandler(new AddModificator(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == HasModificatorsConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new HasModificators(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == DeleteItemModificatorsConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new DeleteItemModificators(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == SetTarifficationItemStatusConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new SetTarifficationItemStatus(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            if (moduleName == GetProfileParametersConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new GetProfileParameters(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            // A new module needs its own branch above the error path. Without one, its name falls
            // through to the log entry and exception below.
            if (moduleName == AddTarificationItemConstants.MethodName)
            {
                return new MPCashDeskExecutionHandler(new AddTarificationItem(), userSession, ServicesLauncher.Instance.ServicesFactory, bodyParameterEncoder);
            }

            // The unknown name is written to the log as an error before the exception is thrown,
            // so a failed lookup leaves a record even if the caller catches it. Both messages are
            // built from CultureStrings format strings with the name inserted.
            QuaneRen.Globals.Log.Write(string.Format(CultureStrings.ModuleAbsentInStorage, moduleName), QuaneRen.Globals.Log.MessageType.Error, typeof(ModulesStorage));
            throw new ArgumentException(string.Format(CultureStrings.IncorrectModuleName, moduleName));
        }
    }
}
