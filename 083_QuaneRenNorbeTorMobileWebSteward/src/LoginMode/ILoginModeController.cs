namespace QuaneRen.NorbeTor.MobileWebSteward.LoginMode
{
    /// <summary>
    /// Интерфейс, описывающий класс бизнес-логики для режима логина
    /// </summary>
    public interface ILoginModeController
    {
        /// <summary>
        /// Выполняет проверку пароля опрашиваемого из текущей сессии. При удачном входе переходит к выбору залов.
        /// </summary>
        /// <param name="stewardPassword">Пароль опрашиваемого</param>
        /// <returns>True - временный пароль был введен верно. Переход к выбору залов. False - временный пароль был введен неверно (необходимо сообщение об ошибке).</returns>
        bool ProceedLogin(string stewardPassword);
    }
}
