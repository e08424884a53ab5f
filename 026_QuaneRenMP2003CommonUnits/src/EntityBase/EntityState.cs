namespace QuaneRen.MP2003.CommonUnits.EntityBase
{
    public enum EntityState
    {
		/// <summary>
		/// Created wins over Changed; see EntityBaseObject.SetState.
		/// </summary>
		Created, Actual, Changed, Deleted,
		/// <summary>
		/// The name that the generic entity base of 079 gives to Created.
		/// </summary>
		New = Created
    }
}
