/*
 * A serializable type that adds nothing to OpenClosedLoopActionDocument and reuses all its client,
 * sum and flag state.
 */
using System;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument
{
	/// <summary>
	/// SerializableAttribute is not inherited, so without it this subclass could not be
	/// binary-serialized.
	/// </summary>
	[Serializable()]
	public class OpenCreditActionDocument : OpenClosedLoopActionDocument
	{
	}
}
