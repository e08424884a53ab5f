/*
 * Declares an exception type that adds no members to Exception.
 */
using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport
{
    class LicensesNotEnoughException : Exception
    {
    }
}
