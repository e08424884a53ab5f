/*
 * Declares a callback that receives an AccountAction together with an Exception value.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal delegate void AccountActionCallback(AccountAction accountAction, Exception ex);
}
