/*
 * Adds show, modal show and hide on top of Controller, passing each to the GUI presenter. Hide
 * raises ControllerHide once the presenter has hidden. Callers use FormResult to pass back a
 * result value, and ControllerInfo comes from the presenter.
 */
using System;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.PresenterManagement;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers
{
	public abstract class GuiController<T> : Controller<T>, IGuiController where T: IGuiPresenter
	{
        FormResult formResult;
        protected ControllerInfo controllerInfo;

        public GuiController(ISession session)
            : base (session)
		{
		}

		#region IGuiController Members

        public event EventHandler<EventArgs> ControllerHide;

		public virtual void Show()
		{
			Presenter.Show();
		}

		public virtual void ShowModal()
		{
			Presenter.ShowModal();
		}

        public virtual void Hide()
		{
			Presenter.Hide();
            // The event is raised only after the presenter's Hide returns, so handlers run once
            // the view is already hidden.
            OnControllerHide();
		}

        public ControllerInfo ControllerInfo
		{
			// Reads the presenter's ControllerInfo, so the first read resolves the presenter.
			get { return Presenter.ControllerInfo; }
		}

        public virtual IKeyboardService KeyboardService
        {
            // Each read builds a new KeyboardService bound to the session current at that moment.
            get { return new KeyboardService(Session); }
        }

        public FormResult FormResult
        {
            get { return formResult; }
            set { formResult = value; }
        }

		#endregion

        protected virtual void OnControllerHide()
        {
            // With no subscribers the event field is null, so it is skipped.
            if (ControllerHide != null)
            {
                ControllerHide(this, EventArgs.Empty);
            }
        }
	}
}
