/*
 * Declares a message screen: the text to show and the action run when it is accepted.
 */
namespace QuaneRen.NorbeTor.MobileWebSteward.MessagesViewMode
{
    public interface IMessagesViewModeController
    {
        string Message { get; }

        void ProceedApplyAction();
    }
}
