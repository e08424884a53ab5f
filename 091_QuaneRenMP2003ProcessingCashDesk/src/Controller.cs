/*
 * Base controller tied to a presenter of type T. The presenter is looked up on first use and then
 * cached. Shared single instances (main form controller, profile, device manager, online services)
 * are reached through properties. The session returned is always the one SessionManager currently
 * reports.
 */
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.PresenterManagement;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Workflow;
using QuaneRen.MP2003.ProcessingCashDesk.OnlineServices;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
	public abstract class Controller<T> : BaseController where T: IPresenter
	{
		private T presenter = default(T);

        public Controller(ISession session)
            : base (session)
		{
		}

		public MainFormController ApplicationConroller
		{
			get { return MainFormController.Instance; }
		}

        public virtual IMessageService MessageService
        {
            // Reading this property also triggers the presenter lookup if it has not happened yet.
            get { return this.Presenter.MessageService; }
        }

        public virtual PCashProfile Profile
        {
            get { return PCashProfile.UniqueInstance; }
        }

		protected T Presenter
		{
			get
			{
				// The presenter is resolved only on first access and then reused, and the locator
				// receives this controller.
				if (presenter == null)
				{
					presenter = PresentersLocator.Instance.GetPresenter<T>(this);
				}
				return presenter;
			}
		}

		protected DeviceManager DeviceManager
		{
			get
			{
				return DeviceManager.GetUniqueInstance();
			}
		}

		protected OnlineServiceManager OnlineServiceManager
		{
			get 
			{
                return OnlineServiceManager.GetUniqueInstance();
			}
		}

        protected override ISession Session
        {
            get
            {
                // Returns SessionManager's current session on every read, not the value passed to
                // the setter or the constructor.
                return SessionManager.Instance.CurrentSession;
            }
            set
            {
                base.Session = value;
            }
        }
	}
}
