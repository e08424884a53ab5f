/*
 * Carries the mail server address, port, sender address and report database connection string,
 * starting from the plugin defaults; SettingsProvider fills it from stored configuration and
 * MailProcessor reads it while building and sending each report.
 */
namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer
{
    internal class ConfigParams
    {

        private string senderEmail = PluginData.DefaultSenderEmail;
        public string SenderEmail
        {
            get { return this.senderEmail; }
            set { this.senderEmail = value; }
        }

        private string serverAddress = PluginData.DefaultServerAddress;
        public string ServerAddress
        {
            get { return this.serverAddress; }
            set { this.serverAddress = value; }
        }

        private int serverPort = PluginData.DefaultServerPort;
        public int ServerPort
        {
            get { return this.serverPort; }
            set { this.serverPort = value; }
        }

        /// <summary>
        /// Starts empty rather than from a default, so reports get an empty connection string
        /// unless configuration key 4 supplies one.
        /// </summary>
        private string dbConnectionString = string.Empty;
        public string DBConnectionString
        {
            get { return this.dbConnectionString; }
            set { this.dbConnectionString = value; }
        }
    }
}
