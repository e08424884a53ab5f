/*
 * Base for document actions that carries the checkedDocument flag, readable by subclasses through
 * CheckedDocument, besides the root-server flag.
 */
namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal abstract class DocumentAction : AccountAction
	{
		private bool checkedDocument;

		public DocumentAction(bool checkedDocument, bool isRootServer) : base(isRootServer)
		{
			this.checkedDocument = checkedDocument;
		}

		protected bool CheckedDocument
		{
			get { return checkedDocument; }
		}
	}
}
