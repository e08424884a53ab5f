/*
 * Enumerates the keys naming the kiosk server's settings: promo, wait-label and timeout texts,
 * plus a promo display timeout.
 */
using QuaneRen.Devices;
using QuaneRen.Devices.Kiosks;
using QuaneRen.Globals;

namespace QuaneRen.Devices.Kiosks.iCheck
{
  /// <summary>
  /// Kiosk server parameters.
  /// </summary>
  internal enum KioskParameterKeys
  {
    PromoText,
    WaitLabelText,
    TimeoutText,
    PromoShowTimeout,
  }
}
