namespace QuaneRen.MP2003.WebGate.Plugin.DbSupport
{
	/// <summary>
	/// Encapsulates the ability to clone instance of objects into other
	/// </summary>
	public interface IClonableTo<T>
	{
		/// <summary>
		/// Clones the current instance to the target object of the same type
		/// </summary>
		/// <param name="target">The target.</param>
		void CloneTo(T target);

	}
}
