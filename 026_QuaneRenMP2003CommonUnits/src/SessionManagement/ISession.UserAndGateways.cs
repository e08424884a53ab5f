/*
 * Part of the session contract covering its user, identifier, open state, creation and opening
 * times, and typed gateway lookup.
 */
using System;
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.CommonUnits.SessionManagement
{
	public partial interface ISession
	{
		User User { get; }
		Guid Guid { get; }

		bool IsOpened { get; }

		DateTime CreationTime { get; }
		DateTime OpenTime { get; }

		TGateway GetGateway<TGateway>();
	}
}
