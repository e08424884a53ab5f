/*
 * Holds integer keys named after the plugin's settings. They cover session storage timing and
 * limits, the database connection, the restaurant service connection, the cash desk and profile,
 * and database pool tuning. Each value here is distinct. Because they are static readonly rather
 * than const, callers read them at run time instead of compiling the numbers into their own code.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.Settings
{
  internal static class SettingsContants
  {
    public static readonly int UserSessionStorageMonitorTimerPeriod = 2;
    public static readonly int UseUserSessionGlobalLifePeriod = 3;
    public static readonly int UserSessionGlobalLifePeriod = 4;
    public static readonly int UserOutOfUseLifePeriod = 6;

    public static readonly int DBType = 7;
    public static readonly int ServerLocation = 8;
    public static readonly int DBName = 9;
    public static readonly int Login = 10;
    public static readonly int Password = 11;

    public static readonly int RestaurantServiceAddress = 12;
    public static readonly int RestaurantServicePort = 13;
    public static readonly int RestaurantRequestTimeout = 14;

    public static readonly int CashDeskId = 15;
    public static readonly int ProfileId = 17;

    public static readonly int SessionsCount = 18;
    public static readonly int AllowSessionClosing = 19;
    public static readonly int OutOfUseLimitBeforeSessionClosing = 20;

    public static readonly int DbPoolMaxSize = 21;

    public static readonly int UseDbPoolMonitorPeriod = 22;

    public static readonly int DbPoolMonitorPeriod = 23;

    public static readonly int DbAccessorOutUseTimeLimit = 24;
  }
}
