/*
 * An empty dialog form typed to the keyboard controller and presenter interface; all its behaviour
 * comes from DialogBoxBaseForm.
 */
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Keyboards;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards
{
    public class KeyboardView1 : DialogBoxBaseForm<KeyboardController, IKeyboardPresenter>
    {
        public KeyboardView1()
        {
        }
    }
}
