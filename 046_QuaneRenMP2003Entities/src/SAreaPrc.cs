/*
 * Fixed pair of sales area id and price level id, collected by PrcLevel in its SAreas list.
 */
using System;

namespace QuaneRen.MP2003.Entities
{
	[Serializable]
	public class SAreaPrc
	{
		private int sareaID;
		private int prcLevelID;

		public SAreaPrc(int sareaID, int prcLevelID)
		{
			this.sareaID = sareaID;
			this.prcLevelID = prcLevelID;
		}

		public int SareaID
		{
			get {return sareaID;}
		}

		public int PrcLevelID
		{
			get {return prcLevelID;}
		}
	}
}
