/*
 * Raised when a new session is requested while licences are denied on the session storage.
 */
using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport
{
  internal class LicensesDenyException : Exception
  {
    public LicensesDenyException()
    {
    }
  }
}
