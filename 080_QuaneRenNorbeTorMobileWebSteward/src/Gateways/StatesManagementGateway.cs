using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.NorbeTor.MobileWebSteward.DataAccess;
using System.Data;

namespace QuaneRen.NorbeTor.MobileWebSteward.Gateways
{
    /// <summary>
    /// Шлюз для выполнения функций связанных с управлением состояниями
    /// </summary>
    public class StatesManagementGateway : BaseGateway
    {
        #region Constructors

        /// <summary>
        /// Every method here sends a GET request and discards the returned table; the call is made
        /// only for its effect on the desk's state and for the exceptions raised on failure.
        /// </summary>
        public StatesManagementGateway(RequestExecutor requestExecutor) : base(requestExecutor) { }

        #endregion

        #region Public Methods

        /// <summary>
        /// Метод для перехода в состояние просмотра некоторого столика
        /// </summary>
        /// <param name="hallId">Уникальный идентификатор зала</param>
        /// <param name="tableId">Уникальный идентификатор стола</param>
        public void EnterTableViewState(int hallId, int tableId) {
            // формируем сериализованный запрос для шлюза
            var request = CreateRequest(EnterTableViewStateConstants.MethodName, RequestType.Get);
            // Both ids go to the server as decimal strings, and a table is named by its hall
            // together with its own id.
            request.Parameters.Add(EnterTableViewStateConstants.HallIdParameter, hallId.ToString());
            request.Parameters.Add(EnterTableViewStateConstants.TableIdParameter, tableId.ToString());

            // получаем данные из запроса
            DataTable resultTable;
            // The result table is ignored; success means only that no exception was raised.
            GetCommonResponseTable(request, out resultTable);// при получении таблицы генерируем возможные исключения
        }

        /// <summary>
        /// Метод для перехода в состояние ожидания
        /// </summary>
        public void ExitTableViewState() {
            // формируем сериализованный запрос для шлюза
            var request = CreateRequest(ExitTableViewModeConstants.MethodName, RequestType.Get);

            // получаем данные из запроса
            DataTable resultTable;
            GetCommonResponseTable(request, out resultTable);// при получении таблицы генерируем возможные исключения
        }

        /// <summary>
        /// Метод для перехода в состояние просмотра некоторого заказа
        /// </summary>
        /// <param name="orderNumber">Номер заказа</param>
        public void EnterOrderEditState(int orderNumber) {
            // формируем сериализованный запрос для шлюза
            var request = CreateRequest(EnterOrderEditStateConstants.MethodName, RequestType.Get);
            // Opening an existing order never asks the desk to leave for the hall view first, so
            // the flag is always sent as "0".
            request.Parameters.Add(EnterOrderEditStateConstants.OrderNumberParameter, orderNumber.ToString());
            request.Parameters.Add(EnterOrderEditStateConstants.NeedToExitToHallViewState, "0");

            // получаем данные из запроса            
            DataTable resultTable;
            GetCommonResponseTable(request, out resultTable);// при получении таблицы генерируем возможные исключения
        }

        /// <summary>
        /// Метод для перехода в состояние создания нового заказа
        /// </summary>
        /// <param name="needToExitToHallViewState">Следует ли вернуться в состояние просмотра зала перед созданием заказа</param>
        public void EnterOrderCreateState(bool needToExitToHallViewState) {
            // формируем сериализованный запрос для шлюза
            var request = CreateRequest(EnterOrderEditStateConstants.MethodName, RequestType.Get);
            // Creating an order reuses the edit method name but sends no order number; the server
            // tells creation from editing by that absence, and the flag is sent as "1" or "0".
            request.Parameters.Add(EnterOrderEditStateConstants.NeedToExitToHallViewState, needToExitToHallViewState ? "1" : "0");

            // получаем данные из запроса
            DataTable resultTable;
            GetCommonResponseTable(request, out resultTable);// при получении таблицы генерируем возможные исключения
        }

        /// <summary>
        /// Метод для перехода в состояние ожидания
        /// </summary>
        public void ExitOrderEditState() {
            // формируем сериализованный запрос для шлюза
            var request = CreateRequest(ExitOrderEditStateConstants.MethodName, RequestType.Get);

            // получаем данные из запроса
            DataTable resultTable;
            GetCommonResponseTable(request, out resultTable);// при получении таблицы генерируем возможные исключения
        }

        #endregion
    }
}
