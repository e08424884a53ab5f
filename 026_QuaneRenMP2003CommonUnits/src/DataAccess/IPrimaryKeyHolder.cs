/*
 * Contract for reserving primary key values for a table field, one at a time or in batches, and
 * for synchronising keys.
 */
namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	public interface IPrimaryKeyHolder
	{
		void SyncKeys();
		int[] ReservePK(string tableName, string fieldName, int count);
		int ReservePK(string tableName, string fieldName);
	}
}
