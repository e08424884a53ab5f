/*
 * Abstract serializable entity base that tracks an EntityState, Actual by default. Clone throws
 * NotImplementedException unless a subclass overrides it.
 */
using System;

namespace QuaneRen.MP2003.CommonUnits.EntityBase
{
	[Serializable]
	public abstract class EntityBaseObject: ICloneable
	{
		EntityState state;

		protected EntityBaseObject()
		{
			state = EntityState.Actual;
		}

		protected EntityBaseObject(EntityState state)
		{
			this.state = state;
		}

		public virtual EntityState State
		{
			get { return state; }
		}

		public void SetState(EntityState newState)
		{
			// A Created entity stays Created when asked to become Changed. Every other transition
			// is applied, including a return to Actual.
			if (newState == EntityState.Changed && state == EntityState.Created)
				return;
			
			state = newState;
		}

		#region ICloneable Members

		public virtual object Clone()
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
