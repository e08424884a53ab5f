/*
 * Brings tasks into a goods document; the flag says whether quantities are cleared.
 */
using static QuaneRen.MP2003.Globals.UserPermission;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
	public interface ITaskProvider
	{
		void ImportTasks(bool clearQuantity);

		GoodDocument Document { get; }
	}
}
