using QuaneRen.Globals.Units;
namespace QuaneRen.Devices.Printers
{
    /// <summary>
    /// Value type describing one tax group. Two groups are equal when type, rate and the set of
    /// member rates all match, whatever the order of those member rates.
    /// </summary>
    public struct PrinterTaxGrp
    {
        public enum TaxType { InTaxType, OverTaxType, DownMarkup,
            Included = InTaxType, Include = InTaxType, IncludeInSum = InTaxType,
            Summary = OverTaxType, UpMarkup = OverTaxType, AddToSum = OverTaxType,
            Base = InTaxType }

        private TaxType type;
        private Percent rate;
        private Percent[] taxes;
        
        public PrinterTaxGrp(TaxType type, Percent rate, params Percent[] taxes)
        {
            this.type = type;
            this.rate = rate;
            this.taxes = taxes;
        }

        /// <summary>
        /// Получить встроенный или надбавочный налог.
        /// </summary>
        public TaxType Type { get { return type; } }

        /// <summary>
        /// Получить ставку налога.
        /// </summary>
        public Percent Rate { get { return rate; } }

        /// <summary>
        /// Получить ставки налогов, входящих в описываемую группу.
        /// </summary>
        public Percent[] Taxes { get { return taxes; } }

        /// <summary>
        /// Проверка эквивалентности.
        /// </summary>
        /// <param name="obj">Группа налогов для сравнения.</param>
        /// <returns>true, если все поля эквивалентны.</returns>
        public bool Equals(PrinterTaxGrp obj)
        {
            if (!type.Equals(obj.type)) return false;
            if (!rate.Equals(obj.rate)) return false;

            // A null Taxes array and an empty one count as equal to each other.
            if ((taxes == null || taxes.Length == 0) && (obj.taxes == null || obj.taxes.Length == 0)) return true;

            if (obj.taxes == null || taxes == null) return false;
            if (taxes.Length != obj.taxes.Length) return false;

            // Each rate on either side only has to appear somewhere in the other array, and duplicates are
            // not counted. So {5, 5, 10} and {5, 10, 10} compare equal, because the lengths match
            // and every element is found.
            return ContainsAll(obj.taxes, taxes) && ContainsAll(taxes, obj.taxes);
        }

        /// <summary>
        /// True when every rate of <paramref name="rates"/> appears somewhere in <paramref name="where"/>.
        /// </summary>
        private static bool ContainsAll(Percent[] where, Percent[] rates)
        {
            bool finded = false;
            foreach (Percent p1 in rates)
            {
                finded = false;
                foreach (Percent p2 in where)
                {
                    if (p1 == p2)
                    {
                        finded = true;
                        break;
                    }
                }
                if (!finded) return false;
            }

            return true;
        }

        /// <summary>
        /// Check for equality!
        /// </summary>
        /// <param name="p1">Operand 1.</param>
        /// <param name="p2">Operand 2.</param>
        /// <returns>True, if equivalent.</returns>
        public static bool operator ==(PrinterTaxGrp p1, PrinterTaxGrp p2)
        {
            return p1.Equals(p2);
        }

        /// <summary>
        /// Check for inequality!
        /// </summary>
        /// <param name="p1">Operand 1.</param>
        /// <param name="p2">Operand 2.</param>
        /// <returns>True, if not equivalent.</returns>
        public static bool operator !=(PrinterTaxGrp p1, PrinterTaxGrp p2)
        {
            return !(p1 == p2);
        }

        /// <summary>
        /// Check for equality!
        /// </summary>
        /// <param name="obj">Объект, с которым производится сравнение</param>
        /// <returns>True, если равны</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is PrinterTaxGrp)) return false;

            return Equals((PrinterTaxGrp)obj);
        }

        /// <summary>
        /// Calc HashCode
        /// </summary>
        /// <returns>Hash-code for instance</returns>
        public override int GetHashCode()
        {            
            // Hashes on the rate alone. Equals also requires the rates to match, so groups that
            // are equal always hash alike.
            return (int)rate.Amount; 
        }
    }
}
