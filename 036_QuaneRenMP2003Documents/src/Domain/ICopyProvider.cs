/*
 * Makes a copy of a document and reports which document type that copy will have.
 */
using static QuaneRen.MP2003.Globals.UserPermission;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
	public interface ICopyProvider
	{
		Document CopyDocument();

		DocumentType GetCopiedDocType();
	}
}
