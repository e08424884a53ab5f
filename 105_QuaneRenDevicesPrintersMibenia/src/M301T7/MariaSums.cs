namespace QuaneRen.Devices.Printers.Mibenia.M301T7
{
    using QuaneRen.Globals.Units;

    /// <summary>
    /// Суммы нефискального чека по группам налогов (принтер их не считает).
    /// </summary>
    public class MariaSums
    {
        public Money TaxA = new Money(0);
        public Money TaxB = new Money(0);
        public Money TaxC = new Money(0);
        public Money TaxD = new Money(0);
        public Money TaxE = new Money(0);
        public Money TaxFree = new Money(0);

        /// <summary>
        /// Добавить сумму в группу налога.
        /// </summary>
        public void AddSum(TaxGrp taxGrp, Money sum)
        {
            switch (taxGrp)
            {
                case TaxGrp.A: TaxA += sum; break;
                case TaxGrp.B: TaxB += sum; break;
                case TaxGrp.C: TaxC += sum; break;
                case TaxGrp.D: TaxD += sum; break;
                case TaxGrp.E: TaxE += sum; break;
                default: TaxFree += sum; break;
            }
        }

        public void Clear()
        {
            TaxA = TaxB = TaxC = TaxD = TaxE = TaxFree = new Money(0);
        }

        public Money Total
        {
            get { return TaxA + TaxB + TaxC + TaxD + TaxE + TaxFree; }
        }
    }
}
