/*
 * Empty settings class with only a parameterless constructor, holding no state or behaviour.
 */
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Services;

namespace QuaneRen.MP2003.Documents.Domain
{
    public class UserSettings
    {
        #region ;
        public UserSettings()
        {
        }
        #endregion
    }
}
