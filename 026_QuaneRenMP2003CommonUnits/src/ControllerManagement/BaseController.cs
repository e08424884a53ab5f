/*
 * Base for controllers that hold a session and obtain data gateways from it. GetGateway reads the
 * Session property, so a subclass that overrides Session changes where gateways come from.
 */
namespace QuaneRen.MP2003.CommonUnits.ControllerManagement
{
    public abstract class BaseController
    {
        #region Fields

        private QuaneRen.MP2003.CommonUnits.SessionManagement.ISession session;

        #endregion

        #region Ctor

        /// <summary>
        /// The session is stored as given, with no null check. A null session surfaces only when
        /// GetGateway is first called, unless Session is overridden.
        /// </summary>
        public BaseController(QuaneRen.MP2003.CommonUnits.SessionManagement.ISession session)
        {
            this.session = session;
        }

        #endregion

        #region Protected Properties

        protected virtual QuaneRen.MP2003.CommonUnits.SessionManagement.ISession Session
        {
            get { return session; }
            set { session = value; }
        }
        #endregion

        #region Protected Methods

        protected TGateway GetGateway<TGateway>()
        {
            return Session.GetGateway<TGateway>();
        }
 
        #endregion
    }
}
