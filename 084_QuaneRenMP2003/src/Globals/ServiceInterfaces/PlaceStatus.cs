namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
    /// <summary>
    /// State of a restaurant table as the restaurant service reports it: free, blocked by another cash desk,
    /// or with open orders. Empty/Closed/Opened and Block/Order are the names the cash desk and the waiter
    /// screens use for the same states.
    /// </summary>
    public enum PlaceStatus
    {
        Free = 0,
        Busy = 1,
        HasOrders = 2,
        Empty = Free,
        Closed = Busy,
        Block = Busy,
        Opened = HasOrders,
        Order = HasOrders
    }
}
