/*
 * A presenter with no form of its own that binds the main form view to CommonController through
 * the generic Presenter base; the attribute marks it for static creation, and it adds nothing
 * beyond its constructor.
 */
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.CommonUnits.PresenterManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms
{
    /// <summary>
    /// Класс, являщийся презентером стандартных действий 
    /// Класс не имеет соответствующей формы
    /// </summary>
    [PresenterCreateType(PresenterCreateType.Static)]
    public class CommonPresenter : Presenter<CommonController, ICommonPresenter>, ICommonPresenter
    {
        #region Конструктор
        public CommonPresenter(MainFormView mainForm, CommonController controller)
            : base(mainForm, controller) { }
        #endregion
    }
}
