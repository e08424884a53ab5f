/*
 * Orders fast keys by their short key label, ignoring case.
 */
using System.Collections;
using System.Collections.Generic;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile
{
    public class FastKeyComparer : IComparer<FastKey>
    {
        #region IComparer<FastKey> Members

        public int Compare(FastKey x, FastKey y)
        {
            // A new CaseInsensitiveComparer, using the current culture, is made on every call; a
            // null FastKey throws NullReferenceException.
            return new CaseInsensitiveComparer().Compare(x.ShortDescription, y.ShortDescription);
        }

        #endregion
    }

}
