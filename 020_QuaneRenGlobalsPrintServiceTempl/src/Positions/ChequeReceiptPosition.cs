/*
 * Receipt line for one article with a name, code, count, price, sum and modifier flag, all
 * serialized with the position. The constructors chain from shortest to longest, and only the
 * overload taking name, count and group name calls the base; each later overload fills in its
 * extra fields. Four overridden properties turn the fields into the name, price, quantity and
 * worth texts declared by the base.
 */
using System;
using QuaneRen.Globals.Units;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Positions
{
    [Serializable()]
    public class ChequeReceiptPosition: ChequeBaseReceiptPosition
    {
        private string articleName = string.Empty;
        /// <summary>
        /// Zero means no code, and NameString then shows the name alone.
        /// </summary>
        private int articleCode = 0;
        private Quantity articleCount;
        private Money articleSum = new Money(0);
        private Money articlePrice = new Money(0);
        private bool isModificator = false;

        public ChequeReceiptPosition(string articleName, Quantity articleCount):
            this(articleName, articleCount, "")
        { }

        public ChequeReceiptPosition(string articleName, Quantity articleCount, int articleCode):
            this(articleName, articleCount, articleCode, "")
        { }

        public ChequeReceiptPosition(string articleName, Quantity articleCount,
            int articleCode, Money articlePrice, Money articleSum):
            this(articleName, articleCount, articleCode, articlePrice, articleSum, "")
        { }

        public ChequeReceiptPosition(string articleName, Quantity articleCount, string groupName) :
            base(groupName)
        {
            this.articleName = articleName;
            this.articleCount = articleCount;
        }

        public ChequeReceiptPosition(string articleName, Quantity articleCount,
            int articleCode, string groupName):
            this(articleName, articleCount, groupName)
        {
            this.articleCode = articleCode;
        }

        public ChequeReceiptPosition(string articleName, Quantity articleCount,
            int articleCode, Money articlePrice, Money articleSum, string groupName):
            this(articleName, articleCount, articleCode, groupName)
        {
            this.articlePrice = articlePrice;
            this.articleSum = articleSum;
        }

        public bool IsModificator
        {
            get { return isModificator; }
            set
            {
                if (isModificator == value) return;
                isModificator = value;
            }
        }
        public string ArticleName
        {
            get { return articleName; }
            set
            {
                if (articleName == value) return;
                articleName = value;
            }
        }
        public int ArticleCode
        {
            get { return articleCode; }
            set
            {
                if (articleCode == value) return;
                articleCode = value;
            }
        }
        public Quantity ArticleCount
        {
            get { return articleCount; }
            set
            {
                if (articleCount == value) return;
                articleCount = value;
            }
        }
        public Money ArticleSum
        {
            get { return articleSum; }
            set
            {
                if (articleSum == value) return;
                articleSum = value;
            }
        }
        public Money ArticlePrice
        {
            get { return articlePrice; }
            set
            {
                if (articlePrice == value) return;
                articlePrice = value;
            }
        }

        protected override string NameString
        {
            get
            {
                string articleName = this.ArticleName;
                // A zero code is treated as no code; otherwise it precedes the name, so code 12
                // and "Soup" give "12 Soup".
                if (ArticleCode != 0)
                    articleName = string.Format("{0} {1}", ArticleCode, articleName);
                // This is applied after the code, so a modifier line reads " -12 Soup", with a
                // leading space and dash.
                if (IsModificator)
                    articleName = string.Format(" -{0}", articleName);

                return articleName;
            }
        }
        protected override string PriceName
        {
            get
            {
                Money empty = default(Money);
                string result;

                // A price equal to default(Money) gives an empty price text, and the count is then
                // not marked either.
                if (ArticlePrice == empty)
                    return string.Empty;

                result = " " + ArticlePrice.ToString();
                // The trailing X is added only when a count is present, so price 50 and count 2
                // give " 50X", with the exact digits coming from Money.ToString.
                if (ArticleCount != default(Quantity))
                    result += "X";

                return result;
            }
        }
        protected override string QuantityName
        {
            get
            {
                Quantity empty = default(Quantity);

                // A default count prints as an empty string rather than as zero.
                if (ArticleCount == empty)
                    return string.Empty;

                return ArticleCount.ToString();
            }
        }
        protected override string WorthName
        {
            // The sum is always printed with one leading space, even when it is zero.
            get { return string.Format(" {0}", ArticleSum.ToString()); }
        }
    }
}
