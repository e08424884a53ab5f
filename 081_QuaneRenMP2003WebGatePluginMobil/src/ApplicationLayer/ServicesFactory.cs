/*
 * Builds the data-access object for the mobile adviser and hands it out through DataAccessor, with
 * the instance itself obtained via SessionSingleton<ServicesFactory>.Instance. The HttpDataAccess
 * gets the server address, port and timeout from the application settings, plus a callback that
 * restarts the login.
 */
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;
using MwabProperties = QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Properties;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.ApplicationLayer
{
    /// <summary>
    /// Класс, инкапсулирующий загрузку классов приложения
    /// </summary>
    internal class ServicesFactory : SessionSingleton<ServicesFactory>
    {
        /// <summary>
        /// Assigned only in the constructor and never replaced, so every caller of DataAccessor on
        /// this instance shares the same object.
        /// </summary>
        private HttpDataAccess httpDataAccess;

        public ServicesFactory()
        {
            // LoginController.ProceedAuthentication becomes the authentication callback; taking
            // the LoginController instance here does not loop back, because LoginController's
            // constructor does not use ServicesFactory.
            httpDataAccess = new HttpDataAccess(MwabProperties.Settings.Default.IpAddress,
                                                MwabProperties.Settings.Default.Port,
                                                MwabProperties.Settings.Default.Timeout,
                                                new HttpDataAccess.AuthenticationDelegate(SessionSingleton<LoginController>.Instance.ProceedAuthentication));
        }

        /// <summary>
        /// Доступ к механизмам доступа к данным
        /// </summary>
        public IDataAccess DataAccessor
        {
            get { return httpDataAccess; }
        }
    }
}
