/*
 * Reacts to failed requests to the plugin. Certain response codes send the session back to
 * authentication or to a message screen. Interaction exceptions are logged and shown as a message,
 * while data set parsing errors are only logged. Each message screen carries an action that either
 * logs out or restarts authentication when the user confirms.
 */
using System;

using QuaneRen.MP2003.Web.WebSupport.HttpClient;
using QuaneRen.NorbeTor.MobileWebSteward.LoginMode;
using QuaneRen.NorbeTor.MobileWebSteward.Support;
using QuaneRen.NorbeTor.MobileWebSteward.MessagesViewMode;
using ResultCodesConstants = QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ResultCodesConstants;
using QuaneRen.Globals;
using QuaneRen.NorbeTor.MobileWebSteward.DataAccess;

namespace QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess
{
	public class EventListener : RequestExecuterEventListener
	{
		/*=========================================
			PUBLIC METHODS
		=========================================*/

        public override void ProceedResponseCode(int responseCode, HttpClientRequest request)
		{
			// The three codes are tested by separate ifs; a code matching none of them changes
			// nothing.
			if (responseCode == ResultCodesConstants.AuthenticationIsNeeded)
			{
				InternalSessionSingleton<LoginModeController>.Instance.ProceedAuthentication();
			}

			if (responseCode == ResultCodesConstants.PluginInvalidState)
			{
				string message = "Плагин СПП и Web сервер находятся в несовместимых состояниях!";

				// The action bound here is Logout on the login controller instance fetched at this
				// moment.
				InternalSessionSingleton<MessagesViewModeController>.Instance.ShowStateErrorMessage(
					"Ошибка состояния СПП",
					message,
					new MessagesViewModeController.ApplyActionDelegate(InternalSessionSingleton<LoginModeController>.Instance.Logout));
			}

            if (responseCode == ResultCodesConstants.RestaurantServiceInteractionError)
            {
                string message = 
                    "При взаимодествии плагина СПП и сервиса ресторана возникла ошибка!";

                // Only this case is written to the log before the message is shown.
                Log.Write(message, Log.MessageType.Error, this);

                InternalSessionSingleton<MessagesViewModeController>.Instance.ShowStateErrorMessage(
                    "Ошибка связи",
                    message,
                    new MessagesViewModeController.ApplyActionDelegate(InternalSessionSingleton<LoginModeController>.Instance.Logout));
            }
        }

		public override void ProceedServerInteractException(
			Exception exception, HttpClientRequest request)
		{
            Log.Write(exception, this);

			// Falls back to a fixed text when the exception has no message.
			string message = exception.Message != null ? exception.Message : "Отсутствует связь с плагином СПП!";

			InternalSessionSingleton<MessagesViewModeController>.Instance.ShowStateErrorMessage(
				"Ошибка связи с СПП",
				message,
			new MessagesViewModeController.ApplyActionDelegate(ProceedAuthenticating));
		}

        public override void ProceedDataSetParsingError(Exception exception, string responseString, 
            HttpClientRequest request)
        {
            Log.Write(exception, this);
        }

		/// <summary>
		/// Static, so the login controller instance is fetched when the action runs rather than
		/// when the message is shown.
		/// </summary>
		private static void ProceedAuthenticating()
		{
			InternalSessionSingleton<LoginModeController>.Instance.ProceedAuthentication();
		}
	}
}
