/*
 * Tracks which fast keys are currently active, picking them from a table indexed by FastKeys and
 * returning them sorted by short description without regard to case.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.Globals
{
    public sealed partial class CashProfile
    {
		private sealed class FastKeyComparer : IComparer
		{
			#region IComparer Members

			int IComparer.Compare(object x, object y)
			{
				// Both arguments are cast to FastKey, so the list must hold only FastKey items.
				return new CaseInsensitiveComparer().Compare(((FastKey)x).ShortDescription,((FastKey)y).ShortDescription);
			}

			#endregion
		}

        public partial class CashFastKey
		{
            public void AddCurrentFastKey(FastKeys fastKey)
			{
				// Adding is idempotent: an entry already present is not added twice.
				if (!currentFastKeys.Contains(fastKeys[fastKey]))
				{
					currentFastKeys.Add(fastKeys[fastKey]);
				}
			}

			public void RemoveCurrentFastKey(FastKeys fastKey)
			{
				currentFastKeys.Remove(fastKeys[fastKey]);
			}

			public FastKey[] CurrentFastKeys
			{
				get
				{
					// Sorting reorders the stored list itself on each read.
					currentFastKeys.Sort(new FastKeyComparer());

					return (FastKey[])currentFastKeys.ToArray(typeof(FastKey));
				}
			}

			public FastKey this[FastKeys key]
			{
				get
				{
					return (FastKey)fastKeys[key];
				}
			}
		}
    }
}
