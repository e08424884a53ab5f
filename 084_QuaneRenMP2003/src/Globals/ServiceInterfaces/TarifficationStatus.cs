namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
    /// <summary>
    /// State of a tariffication session (computer).
    /// </summary>
    public enum TarifficationStatus
    {
    }
}
