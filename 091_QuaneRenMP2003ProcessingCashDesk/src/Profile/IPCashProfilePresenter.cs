/*
 * Presenter contract with one call that shows an admin password view, returning a bool plus the
 * password string through an out parameter.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Profile
{
    public interface IPCashProfilePresenter : IGuiPresenter, IPresenter
    {
        bool ShowAdminPasswordView(out string adminPassword);
    }
}
