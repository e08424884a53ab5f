/*
 * Declares creating and deleting a database from a Hashtable of parameters.
 */
using System.Collections;

namespace QuaneRen.MP2003.DataProviders {
	public interface IMPDataBaseService {
		void CreateDatabase(Hashtable param);
		void DeleteDatabase(Hashtable param);
	}
}
