/*
 * Base type for items of a document: each item keeps its owning Document and an item number, given
 * directly or read from a LOCALDOCITEMS row, and exposes DocID through that document.
 */
using System;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Domain
{
	/// <summary>
	/// Общий базовый класс для всех элементов документа.
	/// </summary>
	public abstract class DocumentItem
	{
		private Document document;
		private int docItemNum;

		protected DocumentItem(Document document, int docItemNum)
		{
			this.document = document;
			this.docItemNum = docItemNum;
		}

		/// <summary>
		/// Throws on a null row or on a row whose DOCID differs from the document's, so an item is
		/// never bound to another document's row.
		/// </summary>
		protected DocumentItem(Document document, DocumentDataSet.LOCALDOCITEMSRow docItemRow)
		{
			if (docItemRow == null)
				throw new ArgumentNullException("Parameter docItemRow is null");

			if (docItemRow.DOCID != document.DocID)
				throw new MPException(CultureStrings.DocIDMismatch);

			this.document = document;
			this.docItemNum = docItemRow.DOCITEMNUM;
		}

		public Document Document
		{
			get {return document;}
		}

		public int DocID
		{
			get {return document.DocID;}
		}

		public int DocItemNum
		{
			get {return docItemNum;}
			internal set {docItemNum = value;}
		}

		/// <summary>
		/// Defaults to false; only code in this assembly can change it.
		/// </summary>
		private bool raiseDocumentEvents;
		internal bool RaiseDocumentEvents
		{
			get	{return raiseDocumentEvents;}
			set	{raiseDocumentEvents = value;}
		}
	}
}
