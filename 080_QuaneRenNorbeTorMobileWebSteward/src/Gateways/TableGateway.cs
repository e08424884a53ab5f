using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.NorbeTor.MobileWebSteward.DataAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Mappers;
using System.Collections.Generic;
using System.Data;

namespace QuaneRen.NorbeTor.MobileWebSteward.Gateways
{
    /// <summary>
    /// Шлюз для выполнения действий связанных с загрузкой столов
    /// </summary>
    public class TableGateway : BaseGateway
    {
        #region Constructors

        public TableGateway(RequestExecutor eRequestExecutor) : base(eRequestExecutor) {
            // The mapper is built once per gateway with the state column name and the three state
            // values the server reports, so every call to LoadTables reads table state the same
            // way.
            tableMapper = new TableMapper(LoadTablesConstants.TableStateColumnName,
                                          LoadTablesConstants.FreeState,
                                          LoadTablesConstants.BlockState,
                                          LoadTablesConstants.OrderedState);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Метод возвращает список столов загруженных из базы данных
        /// </summary>
        /// <param name="hallId">Уникальный идентификатор зала</param>
        public IEnumerable<Table> LoadTables(int hallId) {
            // формируем сериализованный запрос для шлюза
            var request = CreateRequest(LoadTablesConstants.MethodName, RequestType.Get);
            // The hall id goes to the server as its decimal string form.
            request.Parameters.Add(LoadTablesConstants.HallIdParameter, hallId.ToString());

            // получаем данные из запроса
            DataTable resultTable;
            // The result is only used after this call returns; server and parsing errors surface
            // here as exceptions, so the mapper is never given a failed response.
            GetCommonResponseTable(request, out resultTable);// при получении таблицы генерируем возможные исключения

            // возвращаем результат
            return tableMapper.CreateFromTable(resultTable);
        }

        #endregion

        #region Private Fields 

        /// <summary>
        /// Set only in the constructor and reused for every load.
        /// </summary>
        private TableMapper tableMapper;


        #endregion        
    }
}
