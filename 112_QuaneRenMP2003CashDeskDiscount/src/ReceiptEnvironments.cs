/*
 * Holds fixed Guid keys as static readonly fields naming distinct receipt environment entries;
 * instances carry no state.
 */
using System;

namespace QuaneRen.MP2003.CashDesk.Discount
{
	/// <summary>
	/// Summary description for ReceiptEnvironments.
	/// </summary>
	public class ReceiptEnvironments
	{
		public ReceiptEnvironments()
		{
		}

		/// <summary>
		/// Each value is parsed once at type initialization and cannot be reassigned, so all
		/// callers compare against the same key.
		/// </summary>
		public static readonly Guid ArtSetCounts = new Guid("{3A732C2D-025D-43ea-B462-8C8B08D825FE}");
		public static readonly Guid ArtSetGroupCounts = new Guid("{553E2334-CE66-4cae-9786-322774E43785}");
		public static readonly Guid BonusArtSetCounts = new Guid("{05FDC763-F96A-4c3d-A499-6E6C73905305}");
		public static readonly Guid BonusArtSetGroupCounts = new Guid("{72859914-9B24-40d7-A337-F4D4707515AE}");
		public static readonly Guid ArtSetRest = new Guid("{43B48B37-523A-41cc-8F48-79FB21A68532}");
		public static readonly Guid BonusArtSetRest = new Guid("{71127159-3112-4830-995F-BFD99AE959DE}");
	}
}
