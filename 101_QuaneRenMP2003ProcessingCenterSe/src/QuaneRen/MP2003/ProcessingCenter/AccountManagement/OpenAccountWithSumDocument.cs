/*
 * Document pairing an account-opening action with the add document that follows it. Its type is
 * OpenAccountWithSum, and its source and ID are taken from the add document. Both parts are only
 * held and returned.
 */
using System;

using QuaneRen.MP2003.ProcessingCenter;
using QuaneRen.Globals;
using QuaneRen.MP2003.Storage;

using QuaneRen.MP2003.ProcessingCenter.Service;

namespace QuaneRen.MP2003.ProcessingCenter.AccountManagement
{
	internal sealed class OpenAccountWithSumDocument: AccountDocument
	{
		private OpenAccountAction openAccountAction;
		private AddDocument addDocument;
		
		public OpenAccountWithSumDocument(OpenAccountAction openAccountAction, AddDocument addDocument):
			base(AccountDocType.OpenAccountWithSum, addDocument.AccountDocSource, addDocument.DocID)
		{
			// Both parts are required; a null open action throws ArgumentNullException.
			if (openAccountAction == null)
				throw new ArgumentNullException("openAccountAction is null");
			if (addDocument == null)
				throw new ArgumentNullException("addDocument is null");
				
			this.openAccountAction = openAccountAction;
			this.addDocument = addDocument;
		}

		public OpenAccountAction OpenAccountAction
		{
			get
			{
				return this.openAccountAction;
			}
		}

		public AddDocument AddDocument
		{
			get
			{
				return this.addDocument;
			}
		}

		public override string AccountDocName
		{
			get
			{
				return Service.CultureStrings.OpenAccountAndAddDocName;
			}
		}
	}
}
