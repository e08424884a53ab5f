/// <summary>
/// Exposes upper and lower bounds for full and partial quantity differences, plus a flag that turns
/// the difference check on or off.
/// </summary>
public interface IQuantityDifferenceSupport
{
	int LowDifferenceBound { get; }
	
	int HiDifferenceBound { get; }
	
	int LowPartialDifferenceBound { get; }
	
	int HiPartialDifferenceBound { get; }
	
	bool CheckQuantityDifference { get; }
}
