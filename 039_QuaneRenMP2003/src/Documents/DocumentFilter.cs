using System;
using System.Reflection;
using System.Collections;

namespace QuaneRen.MP2003.Documents
{
	/// <summary>
	/// Класс для фильтрации результатов запросов к БД на получение документов по заданным признакам
	/// </summary>
	public sealed class DocumentFilter
	{
		#region Enums

		/// <summary>
		/// Состояние документа
		/// </summary>
		private DocumentFilter.DocumentState documentState;

		/// <summary>
		/// Группа типов документов
		/// </summary>
		public enum DocumentGroupType { None, OnlyCommon, OnlyTasks }

		/// <summary>
		/// Состояния документа
		/// </summary>
		public enum DocumentState { Any, Opened, Closed, Delete = Any, Active = Opened }

		/// <summary>
		/// Признак статуса удаленности документа
		/// </summary>
		public enum DelflagStatus { Skip, Deleted, Alive, DataAll = Skip, NoMarkedOnly = Alive, NoDeleted = Alive, False = Alive };

		#endregion

		#region Методы

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			// Exact type match; since the class is sealed this only rejects other types.
			if (GetType() != obj.GetType())
				return false;

			DocumentFilter f = (DocumentFilter)obj;

			// The date fields compare only by day because both setters keep just the Date part, so
			// 10:00 and 18:00 on one day are equal.
			if (this.dateFrom != f.dateFrom ||
				this.dateTo != f.dateTo ||
				this.firmID != f.firmID ||
				this.companyID != f.companyID ||
				this.primaryWarehouseID != f.primaryWarehouseID ||
				this.documentOwnerID != f.documentOwnerID ||
				this.docID != f.docID ||
				this.delflagStatus != f.delflagStatus ||
				this.docNumber != f.docNumber ||
				this.isDocFullNum != f.isDocFullNum ||
				this.documentState != f.documentState)
				return false;

			// Type sets compare as sets: with equal counts, every key of this table found in the
			// other means the same members, whatever the insertion order.
			if (this.documentTypes.Count != f.documentTypes.Count)
				return false;

			foreach (DictionaryEntry entry in this.documentTypes)
			{
				if (!f.documentTypes.ContainsKey(entry.Key))
					return false;
			}

			return true;
		}

		public static bool operator ==(DocumentFilter obj1, DocumentFilter obj2)
		{
			// object.Equals handles nulls first, so two null filters are equal and one null side
			// is unequal without calling the override.
			return Equals(obj1, obj2);
		}

		public static bool operator !=(DocumentFilter obj1, DocumentFilter obj2)
		{
			return !(obj1 == obj2);
		}

		public override int GetHashCode()
		{
			// A constant hash keeps equal filters hashing alike, including those whose type table
			// was filled in a different order; any hashed collection of filters puts them all in
			// one bucket.
			return 1;
		}

		/// <summary>
		/// Устанавливает коллекцию типов документов по заданной группе
		/// </summary>
		///  <param name="groupType">Двоичное значение типа группы документов</param>
		public void SetDocumentGroupType(DocumentGroupType groupType)
		{
			// Clearing first makes the call replace the set, not add to it; None leaves the filter
			// with no types.
			this.documentTypes.Clear();

			if (groupType == DocumentGroupType.None)
				return;

			// Public static fields of an enum are exactly its members, so every DocumentType is
			// visited.
			FieldInfo[] finfos = typeof(DocumentType).GetFields(BindingFlags.Static | BindingFlags.Public);
			foreach (FieldInfo finfo in finfos)
			{
				string strDocType = finfo.GetValue(null).ToString();
				// The member name is read back through Enum.Parse to get the typed value.
				DocumentType docType = (DocumentType)Enum.Parse(typeof(DocumentType), strDocType, true);
				if (groupType == DocumentGroupType.OnlyCommon && DocumentHelper.IsTaskDocument(docType))
					continue;
				if (groupType == DocumentGroupType.OnlyTasks && !DocumentHelper.IsTaskDocument(docType))
					continue;

				// The table is used as a set; the stored 0 is never read, and repeated types
				// collapse to one key.
				this.documentTypes[docType] = 0;
			}
		}
		#endregion


		#region Свойства

		/// <summary>
		/// Дата начала выполнения действия над документом
		/// </summary>
		public DateTime? DateFrom
		{
			get { return dateFrom; }
			set
			{
				// Only the calendar day is kept, so a bound like 15:30 becomes midnight of that
				// day.
				if (value.HasValue)
					dateFrom = value.Value.Date;
				else
					dateFrom = null;
			}
		}

		/// <summary>
		/// Дата окончания выполнения действия над документом
		/// </summary>
		public DateTime? DateTo
		{
			get{return dateTo;}
			set
			{
				if(value.HasValue)
					dateTo = value.Value.Date;
				else
					dateTo = null;
			}
		}

		/// <summary>
		/// Типы возвращаемых документов
		/// </summary>
		public DocumentType[] DocumentType
		{
			get
			{
				int i = 0;
				DocumentType[] types = new DocumentType[this.documentTypes.Count];
				// Hashtable order is not defined, so the returned array can list the types in any
				// order.
				foreach (DictionaryEntry entry in this.documentTypes)
				{
					types[i] = (DocumentType)entry.Key;
					i++;
				}

				return types;
			}
			set
			{
				// Assigning replaces the whole set; duplicates in the array are kept once. A null
				// array throws on the foreach after the set is already cleared.
				this.documentTypes.Clear();
				foreach (DocumentType docType in value)
					this.documentTypes[docType] = 0;
			}
		}

		/// <summary>
		/// Идентифкатор фирмы указанной в документе
		/// </summary>
		public int? FirmID
		{
			get{return firmID;}
			set{firmID = value;}
		}

		/// <summary>
		/// Идентифкатор юр.лица указанного в документе
		/// </summary>
		public int? CompanyID
		{
			get{return companyID;}
			set{companyID = value;}
		}

		/// <summary>
		/// Идентифкатор основного склада
		/// </summary>
		public int? PrimaryWarehouseID
		{
			get{return primaryWarehouseID;}
			set{primaryWarehouseID = value;}
		}

		/// <summary>
		/// Идентифкатор пользователя создавшего документ
		/// </summary>
		public int? DocumentOwnerID
		{
			get{return documentOwnerID;}
			set{documentOwnerID = value;}
		}

		/// <summary>
		/// Идентификтор отдельного документа
		/// </summary>
		public int? DocID
		{
			get
			{
				if (docID == null)
					return null;

				return docID.Value;
			}
			set{docID = value;}
		}

		/// <summary>
		/// Установка/получение статуса удаленности документа
		/// </summary>
		public DelflagStatus Delflag
		{
			get {return delflagStatus;}
			set {delflagStatus = value;}
		}

		/// <summary>
		/// Свойство установки/получения состояния документа
		/// </summary>
		public DocumentState DocState
		{
			get {return documentState;}
			set {documentState = value;}
		}

		/// <summary>
		/// Номер документа
		/// </summary>
		public string DocNumber
		{
			// Both sides trim; assigning null throws because Trim is called on the value.
			get { return docNumber.Trim(); }
			set { docNumber = value.Trim(); }
		}

		/// <summary>
		/// Признак полноты значения номера документа. Если True, то номер будет искаться с точным совп.
		/// </summary>
		public bool IsDocFullNum
		{
			// True by default, so a number is matched exactly unless this is turned off.
			get { return isDocFullNum; }
			set { isDocFullNum = value; }
		}

		#endregion

		#region Закрытые атрибуты

		/// <summary>
		/// Дата начала выполнения действия
		/// </summary>
		private DateTime? dateFrom = null;

		/// <summary>
		/// Дата окончания выполнения действия
		/// </summary>
		private DateTime? dateTo = null;

		/// <summary>
		/// Хэш-таблица типов документов
		/// </summary>
		private Hashtable documentTypes = new Hashtable();

		/// <summary>
		/// Идентификатор отправителя документа
		/// </summary>
		private int? firmID = null;

		/// <summary>
		/// Идентификатор поставщика документа
		/// </summary>
		private int? companyID = null;

		/// <summary>
		/// Идентификатор склада с которого надо сделать выборку
		/// </summary>
		private int? primaryWarehouseID = null;

		/// <summary>
		/// Идентификатор владельца документа
		/// </summary>
		private int? documentOwnerID = null;

		/// <summary>
		/// Идентификатор отдельного документа
		/// </summary>
        private int? docID = null;

		/// <summary>
		/// Состояние признака удаленности документов
		/// </summary>
		private DelflagStatus delflagStatus = DelflagStatus.Alive;

		/// <summary>
		/// Номер отдельного документа
		/// </summary>
		private string docNumber = "";

		/// <summary>
		/// Признак полноты значения номера документа
		/// </summary>
		private bool isDocFullNum = true;

		#endregion
	}
}
