using System;

namespace QuaneRen.BELVEFEN.ProcessingCashDesk.Globals
{
    /// <summary>
    /// A condition that takes no arguments and returns true or false.
    /// </summary>
    public delegate Boolean EmptyPredicateDelegate();
}
