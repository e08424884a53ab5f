namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
	/// <summary>
	/// State of a table in the hall as the restaurant service reports it to a cash desk.
	/// </summary>
	public enum PlaceStatus
	{
		/// <summary> no orders and no other desk holds it </summary>
		Free,
		/// <summary> another cash desk holds it </summary>
		Busy,
		/// <summary> has open orders </summary>
		HasOrders,
		// Names the cash desk (Empty, Closed, Opened) and the waiter screens (Block, Order) use.
		Empty = Free,
		Closed = Busy,
		Block = Busy,
		Opened = HasOrders,
		Order = HasOrders
	}
}
