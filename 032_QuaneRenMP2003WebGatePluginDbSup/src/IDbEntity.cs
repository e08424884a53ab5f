using System;

namespace QuaneRen.MP2003.WebGate.Plugin.DbSupport
{
	/// <summary>
	/// The class constraint lets a handler return null when no entity matches the key.
	/// </summary>
	public delegate T LazyLoadHandler<T>(PrimaryKey primaryKey) where T : class;

	/// <summary>
	/// The interface that should be implemented by the object that can be serialized to and from the db table
	/// </summary>
	public interface IDbEntity : ICloneable
	{
		/// <summary>
		/// Gets the primary key of the object, that uniquely identifies organization.
		/// One could not get the primary key unititialized, so the primary key should be loaded from the store
		/// </summary>
		PrimaryKey PrimaryKey { get; }

		/// <summary>
		/// Compares two objects by their fields content 
		/// </summary>
		/// <param name="obj">The obj.</param>
		/// <returns></returns>
		bool ContentEquals(object obj);
	}



	/// <summary>
	/// Adds a typed ContentEquals alongside the object-based one from IDbEntity, so implementers
	/// provide both overloads, plus typed equality and CloneTo into an existing instance.
	/// </summary>
	public interface IDbEntity<T> : IDbEntity, ICloneable, IEquatable<T>, IClonableTo<T>
	{
		/// <summary>
		/// Compares current object instance to the contents of the other object 
		/// </summary>
		/// <param name="other">The other object instance.</param>
		/// <returns></returns>
		bool ContentEquals(T other);
	}
}
