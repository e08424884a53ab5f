/*
 * Signals a call made while the states are not in the arrangement that call requires.
 */
using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.States
{
  internal class StateException : Exception
  {
    public StateException()
    {
    }
  }
}
