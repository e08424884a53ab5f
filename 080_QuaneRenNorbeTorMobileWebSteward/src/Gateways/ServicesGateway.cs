/*
 * Handles session-level calls: login with a password, area id and profile id; logout; and loading
 * profile parameters. Each method builds a request and sends it via GetCommonResponseTable. It
 * then reads the result code or maps the response row with StewardMapper or
 * ProfileParametersMapper. Logout clears session cookies only when the server reports success.
 */
using System;
using System.Data;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;
using QuaneRen.MP2003.Web.WebSupport;
using HttpClient = QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.NorbeTor.MobileWebSteward.DataAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Mappers;

namespace QuaneRen.NorbeTor.MobileWebSteward.Gateways
{
    /// <summary>
    /// Сервисный гейтвей
    /// </summary>
    public class ServicesGateway : BaseGateway
    {
        #region Поля

        private StewardMapper stewardMapper;
        private ProfileParametersMapper mapper = new ProfileParametersMapper();

        #endregion

        #region Конструктор

        public ServicesGateway(RequestExecutor eRequestExecutor)
            : base(eRequestExecutor)
        {
            stewardMapper = new StewardMapper();
        }

        #endregion

        #region Методы

        /// <summary>
        /// Returns true when the code is SuccessCode or UserAlreadyAuthenticated, with steward
        /// mapped from the first row. Returns false on IncorrectPassword, with steward left null.
        /// Any other code throws ResponseCodeException carrying that code.
        /// </summary>
        public bool ProceedLogin(string password, out Steward steward, int sAreaId, int profileId)
        {
            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            // Assigned before the request, so the out parameter already holds null on the false
            // return path.
            steward = null;

            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(LoginConstants.MethodName, RequestType.Get);

            request.Parameters.Add(LoginConstants.PasswordParameterName, password);
            request.Parameters.Add(LoginConstants.SAreaIdParameter, sAreaId.ToString());
            request.Parameters.Add(LoginConstants.ProfileIdParameter, profileId.ToString());

            DataTable responseTable;
            int resultCode = GetCommonResponseTable(request, out responseTable);

            if (resultCode == ResultCodesConstants.SuccessCode || resultCode == ResultCodesConstants.UserAlreadyAuthenticated)
            {
                steward = stewardMapper.CreateFromRow(responseTable.Rows[0]);
                return true;
            }
            else if (resultCode == ResultCodesConstants.IncorrectPassword)
            {
                return false;
            }
            else
            {
                throw new ResponseCodeException(resultCode);
            }
        }

        public void ProceedLogout()
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(LogoutConstants.MethodName, RequestType.Get);

            DataTable responseTable;
            int resultCode = GetCommonResponseTable(request, out responseTable);

            // Any other result code leaves the cookies in place and returns without error.
            if (resultCode == ResultCodesConstants.SuccessCode)
            {
                ClearSessionCookies();
            }
        }

        public ProfileParameters GetProfileParameters()
        {
            HttpClient.HttpClientRequest request = BaseGateway.CreateRequest(GetProfileParametersConstants.MethodName, RequestType.Get);

            DataTable responseTable;
            GetCommonResponseTable(request, out responseTable);

            // Exactly one row is required; otherwise InvalidOperationException is thrown before
            // mapping.
            if (responseTable.Rows.Count != 1)
            {
                throw new InvalidOperationException();
            }

            return mapper.CreateFromRow(responseTable.Rows[0]);
        }

        #endregion
    }
}
