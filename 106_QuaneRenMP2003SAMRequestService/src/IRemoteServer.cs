using System.Collections.Generic;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.RemoteServiceBase;
using QuaneRen.MP2003.SAMRequestService.RequestEntities;
using QuaneRen.MP2003.SAMRequestService.Settings;

namespace QuaneRen.MP2003.SAMRequestService
{
    /// <summary>
    /// Defines methods for managing service from the outside. 
    /// Must only contain serializable members.
    /// </summary>
    public interface IRemoteServer : IRemoteServiceBase
    {
        #region From SOM ServiceManager 1.2.4 (IRemoteService)

        /// <summary>
        /// Start processing cycle.
        /// </summary>
        void Start();

        /// <summary>
        /// Stop processing cycle.
        /// </summary>
        void Stop();

        /// <summary>
        /// Provide service information
        /// </summary>
        /// <returns></returns>
        ServerState GetState();

        #endregion

        #region From SOM ServiceManager 1.2.4 (IRemoteServiceWithSettings)

        /// <summary>
        /// Load settings in SettingsContainer
        /// </summary>
        /// <returns></returns>
        SettingsContainer LoadSettings();

        /// <summary>
        /// Save changed settings
        /// </summary>
        /// <param name="settingsContainer">service settings information</param>
        void SaveSettings(SettingsContainer settingsContainer);

        #endregion

        /// <summary>
        /// Receive current DB parameters
        /// </summary>
        /// <returns></returns>
        DBParam GetDbParameter();

        /// <summary>
        /// Set new DB configration
        /// </summary>
        /// <param name="dbParameter">Service DB configration</param>
        /// <param name="container">RemoteService Configuration container</param>
        void SetDbParameters(DBParam dbParameter, out SettingsContainer container);

        /// <summary>
        /// Get service log information
        /// </summary>
        /// <param name="filter">Specifies Filter.</param>
        /// <returns/>
        ICollection<SystemEvent> GetSystemLog(SystemEventFilter filter);

        /// <summary>
        /// Get problem request.
        /// </summary>
        /// <returns></returns>
        IEnumerable<SAMProblemRequest> GetProblemRequests();

        /// <summary>
        /// Get problem request.
        /// </summary>
        /// <returns></returns>
        IEnumerable<SAMClientFormProblemRequest> GetClientFormProblemRequests();

        /// <summary>
        /// Initialize DB cleaning process
        /// </summary>
        void CleanDb();

        /// <summary>
        /// Stop DB cleaning process
        /// </summary>
        void StopDbCleaning();
    }
}
