namespace LorvoLix.DataBase
{
    /// <summary>
    /// Работа с БД на прямую
    /// !!!ТОЛЬКО ДЛЯ СПЕЦИАЛЬНЫХ СЛУЧАЕВ!!!
    /// </summary>
    public interface IDbManager
    {
        /// <summary>
        /// Вернуть последний номер чека Сбора и записать в базу
        /// </summary>
        int GetCounterNumber();
        /// <summary>
        /// Stores the given value as the receipt counter read back by GetCounterNumber.
        /// </summary>
        void SetCounterNumber(int number);
    }
}
