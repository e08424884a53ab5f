using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    /// <summary>
    /// Pair of credit and debit money totals.
    /// </summary>
    internal struct Turnover
	{
        public Money Credit;
        public Money Debet;		
	}
}
