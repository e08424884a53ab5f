/*
 * Holds one process-wide OnlineServiceManager that owns the refund-receipt service client.
 * GetUniqueInstance creates it lazily. Init must run before RefundRec is used, because until then
 * the property returns null.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.Globals.CashDesk;


namespace QuaneRen.MP2003.ProcessingCashDesk.OnlineServices
{
    /// <summary>
    /// Диспетчер онлайновых сервисов.
    /// Синглтон.
    /// </summary>
    public class OnlineServiceManager
    {
        #region Fields

        private RefundRecOnlineService refundRec;

        private static OnlineServiceManager uniqueInstance;

        #endregion

        #region Ctor

        private OnlineServiceManager()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a new client from the profile's data server path and the SQL_AdvReplyTimeout
        /// parameter, converted from seconds to milliseconds: 30 becomes 30000. A second call
        /// replaces the earlier client.
        /// </summary>
        public void Init(PCashProfile profile)
        {
            refundRec = new RefundRecOnlineService(
                profile.CurrentLocalProfile.DataServerPath,                
                profile.Parameters.GetIntParameter(CashPvg.SQL_AdvReplyTimeout).Value * 1000);
        }

        #endregion

        #region Properties

        public RefundRecOnlineService RefundRec
        {
            get
            {
                return refundRec;
            }
        }

        #endregion


        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static OnlineServiceManager GetUniqueInstance()
        {
            if (uniqueInstance == null)
            {
                uniqueInstance = new OnlineServiceManager();
            }
            return uniqueInstance;
        }
    }
}
