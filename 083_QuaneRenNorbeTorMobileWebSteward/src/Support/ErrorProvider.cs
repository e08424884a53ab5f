/*
 * Shows a generic error message screen whose confirm action logs the steward out, giving callers
 * one common way to report an unexpected application error.
 */
using QuaneRen.NorbeTor.MobileWebSteward.LoginMode;
using QuaneRen.NorbeTor.MobileWebSteward.MessagesViewMode;

namespace QuaneRen.NorbeTor.MobileWebSteward.Support
{
	public static class ErrorProvider
	{
		public static void HandleApplicationError()
		{
			InternalSessionSingleton<MessagesViewModeController>.Instance.ShowStateErrorMessage(
						"Ошибка",
			    		"В приложении произошла непредвиденная ошибка!",
						new MessagesViewModeController.ApplyActionDelegate(
						InternalSessionSingleton<LoginModeController>.Instance.Logout));
		}
	}
}
