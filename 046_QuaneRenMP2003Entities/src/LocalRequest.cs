using System;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Summary description for LocalRequest.
	/// </summary>
	[Serializable]
	public class LocalRequest : RequestBase
	{
		/// <summary>
		/// Тип системы который должен получить запрос
		/// </summary>
		private int targetSystem = 0;

		/// <summary>
		/// Sets only the base identifiers; TargetSystem stays 0 until assigned.
		/// </summary>
		public LocalRequest(
			int sareaID,
			int systemID,
			int requestID
			)
			: base(sareaID, systemID, requestID)
		{			
		}

		public int TargetSystem
		{
			get { return targetSystem; }
			set { targetSystem = value; }
		}
	}
}
