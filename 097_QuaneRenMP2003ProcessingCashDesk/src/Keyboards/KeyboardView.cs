namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards
{
    /// <summary>
    /// Экранная клавиатура (строка): её оформленного окна нет в исходниках, здесь пустая оболочка KeyboardView1.
    /// </summary>
    public class KeyboardView : KeyboardView1
    {
    }
}
