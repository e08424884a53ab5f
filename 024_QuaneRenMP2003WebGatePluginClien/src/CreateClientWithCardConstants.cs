/*
 * Static strings for the CreateClientWithCard module: the module name and nine key strings for
 * group, name, birthday, blocking flag, SAreaId, e-mail, phone, login and password, plus two
 * result codes, 9 and 10.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class CreateClientWithCardConstants
    {
        public static string ModuleName = "CreateClientWithCard";
        /// <summary>
        /// The field is called ClientGroup, but its key text is "GroupId", the same text as
        /// LoadClientGroupConstants.GroupIdParameterName.
        /// </summary>
        public static string ClientGroup = "GroupId";
        public static string ClientName = "Name";
        public static string Birthday = "Birthday";
        public static string BlockingFlag = "BlockingFlag";
		public static string SAreaId = "SAreaId";
        public static string EMail = "EMail";
        public static string Phone = "Phone";
        public static string Login = "Login";
        public static string Password = "Password";
        public static int LoginInUseResultCode = 9;
        public static int GroupNotFound = 10;
    }
}
