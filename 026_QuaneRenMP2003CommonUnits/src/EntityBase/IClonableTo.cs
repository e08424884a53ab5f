/*
 * Copy-into contract for ICloneable types, constrained so that T is itself cloneable to T.
 */
using System;

namespace QuaneRen.MP2003.CommonUnits.EntityBase
{
	public interface IClonableTo<T> : ICloneable
		where T : IClonableTo<T>
	{
		void CloneTo(T target);
	}
}
