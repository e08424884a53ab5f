/*
 * Returns a Money value's DecimalAmount divided by 100.
 */
using QuaneRen.Globals.UI;
using QuaneRen.Globals.Units;

namespace CalvaTix
{
    public static class MoneyHelp
    {
        public static decimal GetDecimalAmmount(Money money)
        {
            // Decimal division keeps the fraction, so 1250 gives 12.5.
            return money.DecimalAmount/ 100;
        }
    }
}
