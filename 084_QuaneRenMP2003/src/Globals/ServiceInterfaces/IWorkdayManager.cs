namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
    /// <summary>
    /// The host's working day and session of a sales area and system, shared by its plug-ins.
    /// </summary>
    public interface IWorkdayManager
    {
        /// <summary>
        /// Lock held while the check and the open are made as one step.
        /// </summary>
        object Guard { get; }

        bool NeedReopenWorkdayOrSess(int sareaID, int systemID);

        void OpenWorkDay(int sareaID, int systemID, int cashierID, out int workDayID, out int sessionID);

        bool FindLastOpenedWorkDay(int sareaID, int systemID, out int workDayID, out int sessionID);
    }
}
