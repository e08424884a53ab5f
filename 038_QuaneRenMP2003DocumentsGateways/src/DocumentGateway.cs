using System;
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.Documents.Gateways
{
	/// <summary>
	/// Local documents: LOCALDOC with its LOCALDOCHEADER and LOCALDOCITEMS rows, the DOC,
	/// DOCHEADER and DOCITEMS export rows of a closed document, and the block a user holds on a
	/// document (BLOCKSAUSERID and BLOCKSTATION of LOCALDOC).
	/// </summary>
	public sealed class DocumentGateway : Gateway
	{
		/// <summary>
		/// Who holds the block on a document.
		/// </summary>
		public struct DocBlockInfo
		{
			public int userID;
			public string mashineName;
		}

		public DocumentGateway(DataProvider dataProvider) : base(dataProvider)
		{
		}

		#region documents

		public void LoadDocument(int docID, DocumentDataSet dataSet, bool loadItems)
		{
			lock (dataProvider)
			{
				dataProvider.LoadData(dataSet.LOCALDOC, ByDocID(SyncConst.LocalDoc.TableName, docID));
				dataProvider.LoadData(dataSet.LOCALDOCHEADER, ByDocID(SyncConst.LocalDocHeader.TableName, docID));
				if (loadItems)
					dataProvider.LoadData(dataSet.LOCALDOCITEMS, ByDocID(SyncConst.LocalDocItems.TableName, docID));
			}
		}

		/// <summary>
		/// Writes the document row and replaces its header rows; the item rows are replaced only
		/// when saveItems is set. A closed document also writes its DOC, DOCHEADER and DOCITEMS
		/// rows.
		/// </summary>
		public void SaveDocument(DocumentDataSet dataSet, bool saveItems, bool close)
		{
			lock (dataProvider)
			{
				foreach (DocumentDataSet.LOCALDOCRow row in dataSet.LOCALDOC.Rows)
				{
					Execute(Text("delete from {1} where {2}={0}{2}", SyncConst.LocalDocHeader.TableName, SyncConst.LocalDocHeader.DocID), row.DOCID);
					if (saveItems)
						Execute(Text("delete from {1} where {2}={0}{2}", SyncConst.LocalDocItems.TableName, SyncConst.LocalDocItems.DocID), row.DOCID);
				}
				dataProvider.SaveData(dataSet.LOCALDOC);
				dataProvider.SaveData(dataSet.LOCALDOCHEADER);
				if (saveItems)
					dataProvider.SaveData(dataSet.LOCALDOCITEMS);
				if (close)
				{
					dataProvider.SaveData(dataSet.DOC);
					dataProvider.SaveData(dataSet.DOCHEADER);
					dataProvider.SaveData(dataSet.DOCITEMS);
				}
			}
		}

		public DocumentDataSet.LOCALDOCDataTable FindDocuments(DocumentFilter filter)
		{
			DocumentDataSet.LOCALDOCDataTable table = new DocumentDataSet().LOCALDOC;
			lock (dataProvider)
				dataProvider.LoadData(table, new DBQueryBuilder().BuildQuery(filter));
			return table;
		}

		public DocumentDataSet.LOCALDOCDataTable FindDocuments(DocumentType docType, string docNum, bool isDocFullNum,
			DocumentFilter.DelflagStatus delflagStatus)
		{
			DocumentFilter filter = new DocumentFilter();
			filter.DocumentType = new DocumentType[] { docType };
			filter.DocNumber = docNum;
			filter.IsDocFullNum = isDocFullNum;
			filter.Delflag = delflagStatus;
			return FindDocuments(filter);
		}

		public bool HasDocument(int docID)
		{
			lock (dataProvider)
				return dataProvider.GetScalar(ByDocID(SyncConst.LocalDoc.TableName, docID, SyncConst.LocalDoc.DocID)) != null;
		}

		public DocumentType GetDocumentType(int docID)
		{
			object docType;
			lock (dataProvider)
				docType = dataProvider.GetScalar(ByDocID(SyncConst.LocalDoc.TableName, docID, SyncConst.LocalDoc.DocType));
			if (docType == null)
				throw new NotFoundException(string.Format(CultureStrings.DocNotFound, docID));
			return (DocumentType)Convert.ToInt32(docType);
		}

		public void SetDocumentStatus(int docID, int docStatus)
		{
			SetField(docID, SyncConst.LocalDoc.DocStatus, docStatus);
		}

		public void MarkDocumentDeleted(int docID)
		{
			SetField(docID, SyncConst.DelFlagField, 1);
		}

		public void RestoreDocument(int docID)
		{
			SetField(docID, SyncConst.DelFlagField, 0);
		}

		/// <summary>
		/// Removes the document with its header and item rows.
		/// </summary>
		public void DeleteDocument(int docID)
		{
			lock (dataProvider)
			{
				Execute(Text("delete from {1} where {2}={0}{2}", SyncConst.LocalDocItems.TableName, SyncConst.LocalDocItems.DocID), docID);
				Execute(Text("delete from {1} where {2}={0}{2}", SyncConst.LocalDocHeader.TableName, SyncConst.LocalDocHeader.DocID), docID);
				Execute(Text("delete from {1} where {2}={0}{2}", SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocID), docID);
			}
		}

		public int[] LoadDocIDByParentID(int parentDocID)
		{
			return LoadDocIDs(Text("select {2} from {1} where {3}={0}{3}", SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocID,
				SyncConst.LocalDoc.ParentDocID), parentDocID);
		}

		public int[] LoadDocIDByParentID(int parentDocID, DocumentType docType)
		{
			return LoadDocIDs(Text("select {2} from {1} where {3}={0}{3} and {4}={0}{4}", SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocID,
				SyncConst.LocalDoc.ParentDocID, SyncConst.LocalDoc.DocType), parentDocID, (int)docType);
		}

		#endregion

		#region blocking

		/// <summary>
		/// Takes the block for the user unless another user holds it. Returns false when the
		/// document is blocked by someone else.
		/// </summary>
		public bool TryBlock(int docID, int userID, string machineName)
		{
			if (machineName != null && machineName.Length > SyncConst.LocalDoc.BlockStationMaxLength)
				machineName = machineName.Substring(0, SyncConst.LocalDoc.BlockStationMaxLength);
			lock (dataProvider)
			{
				if (!HasDocument(docID))
					throw new NotFoundException(string.Format(CultureStrings.DocNotFound, docID));
				PrepQuery query = Text("update {1} set {3}={0}{3}, {4}={0}{4} where {2}={0}{2} and ({3} is null or {3}={0}{3})",
					SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocID, SyncConst.LocalDoc.BlockSAUserID, SyncConst.LocalDoc.BlockStation);
				query.Parameters.SetValue(SyncConst.LocalDoc.DocID, docID);
				query.Parameters.SetValue(SyncConst.LocalDoc.BlockSAUserID, userID);
				query.Parameters.SetValue(SyncConst.LocalDoc.BlockStation, machineName);
				return dataProvider.ExecuteNonQuery(query) > 0;
			}
		}

		public void ReleaseBlock(int docID)
		{
			lock (dataProvider)
				Execute(Text("update {1} set {3}=null, {4}=null where {2}={0}{2}", SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocID,
					SyncConst.LocalDoc.BlockSAUserID, SyncConst.LocalDoc.BlockStation), docID);
		}

		/// <summary>
		/// Loads the user that holds the block; the table stays empty when nobody does.
		/// </summary>
		public void GetBlockingUser(int docID, CompanyDataSet.SAUSERDataTable table)
		{
			lock (dataProvider)
			{
				table.Clear();
				// The parameter belongs to LOCALDOC, so it is built with that table.
				PrepQuery query = Text("select {4}.* from {4}, {1} where {1}.{2}={0}{2} and {4}.{5}={1}.{3}", SyncConst.LocalDoc.TableName,
					SyncConst.LocalDoc.DocID, SyncConst.LocalDoc.BlockSAUserID, SyncConst.SAUser.TableName, SyncConst.SAUser.SAUserID);
				query.Parameters.SetValue(SyncConst.LocalDoc.DocID, docID);
				dataProvider.LoadData(table, query);
			}
		}

		public DocBlockInfo? GetBlockingInfo(int docID)
		{
			DataTable table;
			lock (dataProvider)
			{
				PrepQuery query = ByDocID(SyncConst.LocalDoc.TableName, docID);
				table = dataProvider.LoadData(query, false);
			}
			if (table.Rows.Count == 0)
				throw new NotFoundException(string.Format(CultureStrings.DocNotFound, docID));
			DataRow row = table.Rows[0];
			if (row[SyncConst.LocalDoc.BlockSAUserID] is DBNull)
				return null;
			DocBlockInfo info = new DocBlockInfo();
			info.userID = Convert.ToInt32(row[SyncConst.LocalDoc.BlockSAUserID]);
			info.mashineName = Convert.ToString(row[SyncConst.LocalDoc.BlockStation]);
			return info;
		}

		#endregion

		#region items

		public void LoadDocumentItems(int docID, DocumentDataSet.LOCALDOCITEMSDataTable table)
		{
			lock (dataProvider)
				dataProvider.LoadData(table, ByDocID(SyncConst.LocalDocItems.TableName, docID));
		}

		public void LoadDocumentItemsByPackID(int docID, int packID, DocumentDataSet.LOCALDOCITEMSDataTable table)
		{
			LoadItemsBy(docID, SyncConst.LocalDocItems.PackID, packID, table);
		}

		public void LoadDocumentItemsByCode(int docID, string artCode, DocumentDataSet.LOCALDOCITEMSDataTable table)
		{
			LoadItemsBy(docID, SyncConst.LocalDocItems.ArtCode, artCode, table);
		}

		public void LoadDocumentItemsByBarcode(int docID, string barcode, DocumentDataSet.LOCALDOCITEMSDataTable table)
		{
			LoadItemsBy(docID, SyncConst.LocalDocItems.Barcode, barcode, table);
		}

		/// <summary>
		/// Loads only the named columns of the document's items.
		/// </summary>
		public DataTable LoadDocumentItemsFields(int docID, string[] fieldNames)
		{
			PrepQuery query = ByDocID(SyncConst.LocalDocItems.TableName, docID, string.Join(",", fieldNames));
			lock (dataProvider)
				return dataProvider.LoadData(query, false);
		}

		/// <summary>
		/// Counts the items whose pack is unknown (DocumentHelper.UnknownID).
		/// </summary>
		public int GetNumUnknownDocItems(int docID)
		{
			PrepQuery query = Text("select count(*) from {1} where {2}={0}{2} and {3}={0}{3}", SyncConst.LocalDocItems.TableName,
				SyncConst.LocalDocItems.DocID, SyncConst.LocalDocItems.PackID);
			query.Parameters.SetValue(SyncConst.LocalDocItems.DocID, docID);
			query.Parameters.SetValue(SyncConst.LocalDocItems.PackID, DocumentHelper.UnknownID);
			lock (dataProvider)
				return Convert.ToInt32(dataProvider.GetScalar(query));
		}

		public void AddDocumentItems(DocumentDataSet.LOCALDOCITEMSDataTable table)
		{
			lock (dataProvider)
				dataProvider.SaveData(table);
		}

		public void DeleteDocumentItems(int docID)
		{
			lock (dataProvider)
				Execute(Text("delete from {1} where {2}={0}{2}", SyncConst.LocalDocItems.TableName, SyncConst.LocalDocItems.DocID), docID);
		}

		#endregion

		#region helpers

		private void LoadItemsBy(int docID, string field, object value, DocumentDataSet.LOCALDOCITEMSDataTable table)
		{
			PrepQuery query = Text("select * from {1} where {2}={0}{2} and {3}={0}{3}", SyncConst.LocalDocItems.TableName,
				SyncConst.LocalDocItems.DocID, field);
			query.Parameters.SetValue(SyncConst.LocalDocItems.DocID, docID);
			query.Parameters.SetValue(field, value);
			lock (dataProvider)
				dataProvider.LoadData(table, query);
		}

		private void SetField(int docID, string field, int value)
		{
			PrepQuery query = Text("update {1} set {3}={0}{3} where {2}={0}{2}", SyncConst.LocalDoc.TableName, SyncConst.LocalDoc.DocID, field);
			query.Parameters.SetValue(SyncConst.LocalDoc.DocID, docID);
			query.Parameters.SetValue(field, value);
			lock (dataProvider)
				dataProvider.ExecuteNonQuery(query);
		}

		private int[] LoadDocIDs(PrepQuery query, params object[] values)
		{
			for (int i = 0; i < values.Length; i++)
				query.Parameters.SetValue(i, values[i]);
			DataTable table;
			lock (dataProvider)
				table = dataProvider.LoadData(query, false);
			int[] result = new int[table.Rows.Count];
			for (int i = 0; i < result.Length; i++)
				result[i] = Convert.ToInt32(table.Rows[i][0]);
			return result;
		}

		private void Execute(PrepQuery query, int docID)
		{
			query.Parameters.SetValue(0, docID);
			dataProvider.ExecuteNonQuery(query);
		}

		/// <summary>
		/// "select {fields} from {table} where DOCID=:DOCID" with the document ID bound.
		/// </summary>
		private static PrepQuery ByDocID(string tableName, int docID, string fields)
		{
			PrepQuery query = Text("select " + fields + " from {1} where {2}={0}{2}", tableName, SyncConst.LocalDoc.DocID);
			query.Parameters.SetValue(SyncConst.LocalDoc.DocID, docID);
			return query;
		}

		private static PrepQuery ByDocID(string tableName, int docID)
		{
			return ByDocID(tableName, docID, "*");
		}

		/// <summary>
		/// Formats the text with {0} as the parameter prefix and {1} as the table; every later
		/// placeholder that stands after "{0}" becomes a parameter named after its column, in
		/// the order given.
		/// </summary>
		private static PrepQuery Text(string format, string tableName, params string[] fields)
		{
			object[] args = new object[fields.Length + 2];
			args[0] = QueryParam.ParamsPref;
			args[1] = tableName;
			fields.CopyTo(args, 2);
			QueryParamCollection parameters = new QueryParamCollection();
			for (int i = 0; i < fields.Length; i++)
				if (format.IndexOf("{0}{" + (i + 2) + "}") >= 0)
					parameters.Add(new QueryParam(tableName, fields[i], fields[i]));
			return new PrepQuery(string.Format(format, args), parameters);
		}

		#endregion
	}
}
