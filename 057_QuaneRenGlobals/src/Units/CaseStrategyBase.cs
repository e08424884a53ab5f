/*
 * Rewrites the letter case of a StringBuilder in place through three shared strategy instances,
 * which callers such as MoneyConverter hand to ApplyCaps. AllUpper upper-cases every character
 * with invariant rules, FirstUpper only the first one, and AllLow leaves the text as it is.
 */
using System;
using System.Text;


namespace QuaneRen.Globals.Units 
{
	public abstract class CaseStrategyBase 
	{
		public static readonly CaseStrategyBase AllUpper = new AllUpperCaseStrategy();

		public static readonly CaseStrategyBase AllLow = new AllLowCaseStrategy();

		public static readonly CaseStrategyBase FirstUpper = new FirstUpperCaseStrategy();

		public abstract void Apply(StringBuilder sb);		

		private class AllUpperCaseStrategy: CaseStrategyBase 
		{
			public override void Apply(StringBuilder sb)
			{
				for (int i = 0; i < sb.Length; i++)
				{
					sb[i] = char.ToUpperInvariant(sb[i]);
				}
			}
		}

		private class AllLowCaseStrategy: CaseStrategyBase 
		{
			public override void Apply(StringBuilder sb) 
			{
				// do nothing
			}
		}

		private class FirstUpperCaseStrategy: CaseStrategyBase 
		{
			public override void Apply(StringBuilder sb)
			{
				// An empty buffer has no index 0, so the indexer throws here.
				sb[0] = char.ToUpperInvariant(sb[0]);
			}
		}	
	}		
}
