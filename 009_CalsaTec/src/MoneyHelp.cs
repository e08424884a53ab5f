/*
 * Divides a Money value's DecimalAmount by 100.
 */
namespace CalsaTec
{
    public static class MoneyHelp
    {
        public static decimal GetAmmount(QuaneRen.Globals.Units.Money money)
        {
            // Decimal division keeps fractions: 1250 gives 12.5.
            return money.DecimalAmount / 100;
        }
    }
}
