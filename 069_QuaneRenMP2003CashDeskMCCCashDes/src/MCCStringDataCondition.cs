/*
 * A string-valued data condition for the discount condition parser. It reports its display name
 * from the resources and uses '=' as its expression symbol.
 */
using QuaneRen.MP2003.CashDesk.Discount.DiscParser;
using QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode;

namespace QuaneRen.MP2003.CashDesk.MCCCashDeskStd
{
    public class MCCStringDataCondition : StringDataConditionBase
    {
        public MCCStringDataCondition()
        { }

        internal MCCStringDataCondition(string condition)
        {
            // Only this internal constructor parses a value. Instances built through the public
            // constructor hold none.
            this.ParseDataValue(condition);
        }

        public override string Name
        {
            get { return CultureStrings.MCCClntSumName; }
        }

        /// <summary>
        /// Прверочное условие
        /// </summary>
        public override string DBData
        {
            get { return string.Empty; }
        }

        protected internal override ExpressionObject CreateInstance(string expression)
        {
            // The expression argument is ignored. The new instance comes from the parameterless
            // constructor, so ParseDataValue is not called for it.
            return new MCCStringDataCondition();
        }

        protected internal override char ExpressionSymbol
        {
            get
            {
                // This is the symbol the parser base class is given for this condition type.
                return '=';
            }
        }
    }
}
