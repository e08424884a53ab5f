namespace QuaneRen.MP2003.Globals.CashDesk
{
    /// <summary>
    /// SYSLOGPROFILETYPE of a sys-log profile: log every event, none, or the events marked in SYSLOGEVENT.
    /// </summary>
    public enum SysLogMode
    {
        LogAll = 0,
        LogNone = 1,
        LogSelected = 2
    }
}
