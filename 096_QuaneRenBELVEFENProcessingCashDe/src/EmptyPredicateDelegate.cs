/*
 * Parameterless callback returning a Boolean, for checks that need no input.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Globals
{
    public delegate Boolean EmptyPredicateDelegate();
}
