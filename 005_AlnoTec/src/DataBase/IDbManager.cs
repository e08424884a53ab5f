/*
 * Gets and sets a single integer counter number for the caller.
 */
namespace AlnoTec.DataBase
{
    public interface IDbManager
    {
        int GetCounterNumber();
        void SetCounterNumber(int number);
    }
}
