/*
 * Acts as a message mode: ShowStateErrorMessage stores a caption, a message text and an action,
 * then makes this controller the current mode. The caption doubles as the mode name, which the
 * modes controller puts in the page caption. ProceedApplyAction runs the stored action when the
 * user confirms.
 */
using System;

using QuaneRen.MP2003.Web.WebSupport.ContentManagment;
using QuaneRen.MP2003.Web.WebSupport.ControlModesManagment;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using QuaneRen.NorbeTor.MobileWebSteward.Support;

namespace QuaneRen.NorbeTor.MobileWebSteward.MessagesViewMode
{
	public class MessagesViewModeController : 
		InternalSessionSingleton<MessagesViewModeController>, IMessagesViewModeController, IMobileStewardController
	{
		/// <summary>
		/// The actions passed in EventListener and ErrorProvider either log out or restart
		/// authentication.
		/// </summary>
		public delegate void ApplyActionDelegate();

		private string modeCaption;
		private string message;
		private ApplyActionDelegate applyActionDelegate;

		public MessagesViewModeController()
		{}

		public void ShowStateErrorMessage(string modeCaption, string message, ApplyActionDelegate applyActionDelegate)
		{
			if (modeCaption == null)
				throw new ArgumentNullException("modeCaption");

			if (message == null)
				throw new ArgumentNullException("message");

			if (applyActionDelegate == null)
				throw new ArgumentNullException("applyActionDelegate");

			this.modeCaption = modeCaption;
			this.message = message;
			// All three values are stored before SetMode so they are in place when the page
			// reloads.
			this.applyActionDelegate = applyActionDelegate;

			SessionSingleton<MobileStewardModesController>.Instance.SetMode(this);
		}

		#region IBaseModeController members

		Guid IBaseModeController.Guid
		{
			get { return new Guid("E017559E-3C47-474c-920D-023B5FE30935"); }
		}

		string IBaseModeController.Name
		{
			get { return modeCaption; }
		}

		#endregion

		#region IContentController members

		System.Web.UI.Control IContentController.CreateControl(System.Web.UI.TemplateControl parentControl)
		{
			return parentControl.LoadControl(UrlHelper.MessagesViewModeControl);
		}

		void IContentController.SetState()
		{}

		void IContentController.Unload()
		{}

		#endregion

		#region IMessagesViewModeController members

		string IMessagesViewModeController.Message
		{
			get { return message; }
		}

		void IMessagesViewModeController.ProceedApplyAction()
		{
			// Calls whatever delegate the last ShowStateErrorMessage stored; each new message
			// replaces the previous action.
			this.applyActionDelegate();
		}

		#endregion
	}
}
