/*
 * Declares syncing keys and reserving one or several integer keys per table field.
 */
namespace QuaneRen.MP2003.DataProviders {
	public interface IMPBaseKeysHolder {
		void SyncKeys();
		int[] ReservePK(string tableName, string fieldName, int count);
		int ReservePK(string tableName, string fieldName);
    }
}
