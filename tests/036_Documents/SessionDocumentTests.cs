using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.Documents;
using QuaneRen.MP2003.Documents.Gateways;
using QuaneRen.MP2003.Documents.Domain;
using QuaneRen.MP2003.Documents.Services;
using QuaneRen.Tests.Globals;
using Xunit;

namespace QuaneRen.Tests.Documents
{
	/// <summary>A session of the documents domain on the local database, and documents written through 038.</summary>
	public class SessionDocumentTests
	{
		[Fact]
		public void SavedDocumentReadsBackWithItsItems()
		{
			string result = (string)FreshStart.Run(FreshStart.CopyOfBaseFolder(), SaveAndLoad, LocalDatabase.SchemaPath());
			Assert.Equal("user 1 Ivanov|N-17 InventoryTask|Comment=counted|1:5:3|2:6:4", result);
		}

		[Fact]
		public void DocumentBlockedByOneUserIsRefusedToAnother()
		{
			string result = (string)FreshStart.Run(FreshStart.CopyOfBaseFolder(), BlockTwice, LocalDatabase.SchemaPath());
			Assert.Equal("True|False|1@PDA-1|released", result);
		}

		[Fact]
		public void DeletedDocumentIsFoundOnlyWhenDeletedOnesAreAskedFor()
		{
			string result = (string)FreshStart.Run(FreshStart.CopyOfBaseFolder(), FindDeleted, LocalDatabase.SchemaPath());
			Assert.Equal("alive 1|deleted: alive 0, all 1|restored: alive 1", result);
		}

		[Fact]
		public void CreatedTransferRecordIsStoredBySave()
		{
			string result = (string)FreshStart.Run(FreshStart.CopyOfBaseFolder(), CreateAndSaveTransLog, LocalDatabase.SchemaPath());
			Assert.Equal("10 Insert", result);
		}

		[Fact]
		public void ClearingAWarehouseNullsItsIDAndEmptiesItsNameOnly()
		{
			Type helper = typeof(Document).Assembly.GetType("QuaneRen.MP2003.Documents.Domain.DomainDocumentHelper");
			string result = "";
			foreach (string method in new string[] { "ClearPrimaryWarehouseHeader", "ClearSecondaryWarehouseHeader" })
			{
				DocumentDataSet ds = new DocumentDataSet();
				foreach (DocumentHeaderKey key in new DocumentHeaderKey[] { DocumentHeaderKey.PrimaryWarehouseID, DocumentHeaderKey.PrimaryWarehouseName,
					DocumentHeaderKey.SecondaryWarehouseID, DocumentHeaderKey.SecondaryWarehouseName })
					ds.LOCALDOCHEADER.Rows.Add(10, (int)key, "w" + (int)key);
				helper.GetMethod(method).Invoke(null, new object[] { ds.LOCALDOCHEADER });
				foreach (DocumentDataSet.LOCALDOCHEADERRow row in ds.LOCALDOCHEADER.Rows)
					result += (row.IsFIELDVALUENull() ? "null" : "'" + row.FIELDVALUE + "'") + " ";
			}
			Assert.Equal("null '' 'w65' 'w66' 'w14' 'w30' null '' ", result);
		}

		static DocumentDataSet NewDocument()
		{
			DocumentDataSet ds = new DocumentDataSet();
			DocumentDataSet.LOCALDOCRow doc = ds.LOCALDOC.NewLOCALDOCRow();
			doc.DOCID = 10;
			doc.DOCNUM = "N-17";
			doc.DOCDATE = DateTimeHelper.ToLogDate(new DateTime(2026, 12, 1));
			doc.DOCTYPE = (int)DocumentType.InventoryTask;
			doc.DOCSTATUS = (int)DocumentStatus.New;
			doc.DELFLAG = 0;
			ds.LOCALDOC.AddLOCALDOCRow(doc);
			DocumentDataSet.LOCALDOCHEADERRow header = ds.LOCALDOCHEADER.NewLOCALDOCHEADERRow();
			header.DOCID = 10;
			header.FIELDKEY = (int)DocumentHeaderKey.Comment;
			header.FIELDVALUE = "counted";
			ds.LOCALDOCHEADER.AddLOCALDOCHEADERRow(header);
			for (int i = 1; i <= 2; i++)
			{
				DocumentDataSet.LOCALDOCITEMSRow item = ds.LOCALDOCITEMS.NewLOCALDOCITEMSRow();
				item.DOCID = 10;
				item.DOCITEMNUM = i;
				item.ARTID = 4 + i;
				item.ARTCODE = 100 + i;
				item.ARTNAME = "Article " + i;
				item.PACKID = 40 + i;
				item.PACKNAME = "pcs";
				item.PACKDTYPE = 0;
				item.QUANTMASK = 0;
				item.UNITID = 1;
				item.UNITNAME = "pcs";
				item.TAXGRPRATE = 20;
				item.QUANTITY = 2 + i;
				item.PRICE = 10m;
				item.PRICEVAT = 12m;
				item.ITEMSUM = 10m * (2 + i);
				item.ITEMSUMVAT = 12m * (2 + i);
				ds.LOCALDOCITEMS.AddLOCALDOCITEMSRow(item);
			}
			return ds;
		}

		/// <summary>
		/// A data provider of 038 on the database that the settings name, as the domain's own.
		/// </summary>
		static DataProvider Connected()
		{
			DataProvider provider = new DataProvider();
			provider.Connect(false);
			return provider;
		}

		static void SaveAndLoad()
		{
			LocalDatabase.Prepare((string)FreshStart.Argument);
			Session session = ManagementService.GetUniqueInstance().OpenSession("111", false);
			try
			{
				new DocumentGateway(Connected()).SaveDocument(NewDocument(), true, false);

				DocumentFilter filter = new DocumentFilter();
				filter.DocNumber = "N-17";
				Document[] found = Document.Find(filter, true, session);
				GoodDocument doc = (GoodDocument)found[0];
				string result = "user " + session.CurUser.UserID + " " + session.CurUser.FullName + "|" + doc.DocNumber + " " + doc.DocType
					+ "|Comment=" + doc.Comment;
				foreach (GoodItem item in doc.DocumentItems)
					result += "|" + item.DocItemNum + ":" + item.ArtID + ":" + item.PackQuantity.Amount;
				FreshStart.Result = result;
			}
			finally
			{
				ManagementService.GetUniqueInstance().CloseAllSessions();
			}
		}

		static void CreateAndSaveTransLog()
		{
			LocalDatabase.Prepare((string)FreshStart.Argument);
			Session session = ManagementService.GetUniqueInstance().OpenSession("111", false);
			try
			{
				TaskTransLog.Create(10, session).Save();
				TaskTransLog stored = TaskTransLog.Find(10, session);
				FreshStart.Result = stored == null ? "not stored" : stored.TaskDocID + " " + stored.SyncStatus;
			}
			finally
			{
				ManagementService.GetUniqueInstance().CloseAllSessions();
			}
		}

		static void FindDeleted()
		{
			LocalDatabase.Prepare((string)FreshStart.Argument);
			DocumentGateway gateway = new DocumentGateway(Connected());
			gateway.SaveDocument(NewDocument(), true, false);
			string result = "alive " + Count(gateway, DocumentFilter.DelflagStatus.NoDeleted);
			gateway.MarkDocumentDeleted(10);
			result += "|deleted: alive " + Count(gateway, DocumentFilter.DelflagStatus.NoDeleted) + ", all " + Count(gateway, DocumentFilter.DelflagStatus.DataAll);
			gateway.RestoreDocument(10);
			FreshStart.Result = result + "|restored: alive " + Count(gateway, DocumentFilter.DelflagStatus.NoDeleted);
		}

		static int Count(DocumentGateway gateway, DocumentFilter.DelflagStatus status)
		{
			return gateway.FindDocuments(DocumentType.InventoryTask, "N-17", true, status).Rows.Count;
		}

		static void BlockTwice()
		{
			LocalDatabase.Prepare((string)FreshStart.Argument);
			ManagementService.GetUniqueInstance().OpenSession("111", false);
			try
			{
				DocumentGateway gateway = new DocumentGateway(Connected());
				gateway.SaveDocument(NewDocument(), true, false);
				bool first = gateway.TryBlock(10, 1, "PDA-1");
				bool second = gateway.TryBlock(10, 2, "PDA-2");
				DocumentGateway.DocBlockInfo? info = gateway.GetBlockingInfo(10);
				gateway.ReleaseBlock(10);
				FreshStart.Result = first + "|" + second + "|" + info.Value.userID + "@" + info.Value.mashineName + "|"
					+ (gateway.GetBlockingInfo(10) == null ? "released" : "still blocked");
			}
			finally
			{
				ManagementService.GetUniqueInstance().CloseAllSessions();
			}
		}
	}
}
