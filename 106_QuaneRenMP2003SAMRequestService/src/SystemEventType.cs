using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.SAMRequestService
{
    /// <summary>
    /// Defines types of system events.
    /// </summary>
    public enum SystemEventType
    {
        /// <summary>
        /// Specifies message.
        /// </summary>
        Message = 0,

        /// <summary>
        /// Specifies warning.
        /// </summary>
        Warning,

        /// <summary>
        /// Specifies error.
        /// </summary>
        Error
    }
}
