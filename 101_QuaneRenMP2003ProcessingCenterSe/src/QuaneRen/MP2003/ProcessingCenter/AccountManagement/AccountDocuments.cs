using System;
using QuaneRen.MP2003.ProcessingCenter.Service;

namespace QuaneRen.MP2003.ProcessingCenter.AccountManagement
{
	/// <summary>
	/// Учетный документ: передается клиентом процессинга в IAccountService.ProcessDocument и
	/// проводится соответствующим действием сервиса.
	/// </summary>
	[Serializable]
	public abstract class AccountDocument
	{
		private AccountDocType accountDocType;
		private AccountDocSource accountDocSource;
		private Guid docID;
		private int? sAreaID;
		private int? systemID;

		protected AccountDocument(AccountDocType accountDocType, AccountDocSource accountDocSource, Guid docID)
		{
			this.accountDocType = accountDocType;
			this.accountDocSource = accountDocSource;
			this.docID = docID;
		}

		public AccountDocType AccountDocType
		{
			get { return accountDocType; }
		}

		public AccountDocSource AccountDocSource
		{
			get { return accountDocSource; }
		}

		public Guid DocID
		{
			get { return docID; }
		}

		public int? SAreaID
		{
			get { return sAreaID; }
			set { sAreaID = value; }
		}

		public int? SystemID
		{
			get { return systemID; }
			set { systemID = value; }
		}

		/// <summary>
		/// Наименование документа (для сообщений): его тип.
		/// </summary>
		public virtual string AccountDocName
		{
			get { return accountDocType.ToString(); }
		}

		/// <summary>
		/// Проверка реквизитов документа перед проводкой.
		/// </summary>
		public virtual void Check()
		{
		}

		protected static void CheckSum(decimal docSum)
		{
			if (docSum <= 0)
				throw new ProcessingException(string.Format(CultureStrings.InvalidRequestVal, "DocSum", docSum));
		}
	}

	/// <summary>
	/// Документ с одной проводкой по одному счету.
	/// </summary>
	[Serializable]
	public abstract class SimpleActionDocument : AccountDocument
	{
		private Guid accountID;
		private decimal docSum;

		protected SimpleActionDocument(AccountDocType accountDocType, AccountDocSource docSource, Guid docID, Guid accountID, decimal docSum)
			: base(accountDocType, docSource, docID)
		{
			this.accountID = accountID;
			this.docSum = docSum;
		}

		public Guid AccountID
		{
			get { return accountID; }
			set { accountID = value; }
		}

		public decimal DocSum
		{
			get { return docSum; }
		}

		public override void Check()
		{
			base.Check();
			CheckSum(docSum);
		}
	}

	/// <summary>
	/// Начисление на счет.
	/// </summary>
	[Serializable]
	public class AddDocument : SimpleActionDocument
	{
		public AddDocument(AccountDocSource docSource, Guid docID, Guid accountID, decimal docSum)
			: base(AccountDocType.AddDocument, docSource, docID, accountID, docSum)
		{
		}
	}

	/// <summary>
	/// Списание со счета.
	/// </summary>
	[Serializable]
	public class SubDocument : SimpleActionDocument
	{
		public SubDocument(AccountDocSource docSource, Guid docID, Guid accountID, decimal docSum)
			: base(AccountDocType.SubDocument, docSource, docID, accountID, docSum)
		{
		}
	}

	/// <summary>
	/// Возврат на счет.
	/// </summary>
	[Serializable]
	public class AccountRefundDocument : SimpleActionDocument
	{
		public AccountRefundDocument(AccountDocSource docSource, Guid docID, Guid accountID, decimal docSum)
			: base(AccountDocType.AccountRefundDocument, docSource, docID, accountID, docSum)
		{
		}
	}

	/// <summary>
	/// Оплата по дисконтной карте клиента через платежную схему.
	/// </summary>
	[Serializable]
	public class PaymentDocument : AccountDocument
	{
		private string dCardCode;
		private int currencyID;
		private int paymentSchemeID;
		private decimal docSum;
		private string pinCode;

		public PaymentDocument(AccountDocSource docSource, Guid docID, string dCardCode, int currencyID, int paymentSchemeID, decimal docSum)
			: base(AccountDocType.PaymentDocument, docSource, docID)
		{
			this.dCardCode = dCardCode;
			this.currencyID = currencyID;
			this.paymentSchemeID = paymentSchemeID;
			this.docSum = docSum;
		}

		/// <summary>
		/// The argument order of the processing cash desk (091): scheme and currency before the card code.
		/// </summary>
		public PaymentDocument(AccountDocSource docSource, Guid docID, int paymentSchemeID, int currencyID, string dCardCode, decimal docSum)
			: this(docSource, docID, dCardCode, currencyID, paymentSchemeID, docSum)
		{
		}

		public string DCardCode
		{
			get { return dCardCode; }
		}

		public int CurrencyID
		{
			get { return currencyID; }
		}

		public int PaymentSchemeID
		{
			get { return paymentSchemeID; }
		}

		public decimal DocSum
		{
			get { return docSum; }
		}

		public string PinCode
		{
			get { return pinCode; }
			set { pinCode = value; }
		}

		public override void Check()
		{
			base.Check();
			CheckSum(docSum);
		}
	}

	/// <summary>
	/// Возврат оплаты (частичный или полный) на счета, с которых она была списана.
	/// </summary>
	[Serializable]
	public class PaymentRefundDocument : AccountDocument
	{
		private Guid paymentDocID;
		private decimal docSum;

		public PaymentRefundDocument(AccountDocSource docSource, Guid docID, Guid paymentDocID, decimal docSum)
			: base(AccountDocType.PaymentRefundDocument, docSource, docID)
		{
			this.paymentDocID = paymentDocID;
			this.docSum = docSum;
		}

		public Guid PaymentDocID
		{
			get { return paymentDocID; }
		}

		public decimal DocSum
		{
			get { return docSum; }
		}

		public override void Check()
		{
			base.Check();
			CheckSum(docSum);
		}
	}

	/// <summary>
	/// Возврат по платежной схеме клиента, которому принадлежит карта.
	/// </summary>
	[Serializable]
	public class SchemeRefundDocument : AccountDocument
	{
		private string dCardCode;
		private int currencyID;
		private int paymentSchemeID;
		private decimal docSum;

		public SchemeRefundDocument(AccountDocSource docSource, Guid docID, string dCardCode, int currencyID, int paymentSchemeID, decimal docSum)
			: base(AccountDocType.SchemeRefundDocument, docSource, docID)
		{
			this.dCardCode = dCardCode;
			this.currencyID = currencyID;
			this.paymentSchemeID = paymentSchemeID;
			this.docSum = docSum;
		}

		public string DCardCode
		{
			get { return dCardCode; }
		}

		public int CurrencyID
		{
			get { return currencyID; }
		}

		public int PaymentSchemeID
		{
			get { return paymentSchemeID; }
		}

		public decimal DocSum
		{
			get { return docSum; }
		}

		public override void Check()
		{
			base.Check();
			CheckSum(docSum);
		}
	}

	/// <summary>
	/// Отмена ранее проведенного документа.
	/// </summary>
	[Serializable]
	public class CancelDocument : AccountDocument
	{
		private Guid docIDToCancel;

		public CancelDocument(AccountDocSource docSource, Guid docID, Guid docIDToCancel)
			: base(AccountDocType.CancelDocument, docSource, docID)
		{
			this.docIDToCancel = docIDToCancel;
		}

		public Guid DocIDToCancel
		{
			get { return docIDToCancel; }
		}
	}

	/// <summary>
	/// Перемещение суммы с одного счета на другой.
	/// </summary>
	[Serializable]
	public abstract class MoveDocumentBase : AccountDocument
	{
		private Guid accountIDFrom;
		private Guid accountIDTo;
		private decimal docSum;

		protected MoveDocumentBase(AccountDocType accountDocType, AccountDocSource docSource, Guid docID, Guid accountIDFrom, Guid accountIDTo, decimal docSum)
			: base(accountDocType, docSource, docID)
		{
			this.accountIDFrom = accountIDFrom;
			this.accountIDTo = accountIDTo;
			this.docSum = docSum;
		}

		public Guid AccountIDFrom
		{
			get { return accountIDFrom; }
		}

		public Guid AccountIDTo
		{
			get { return accountIDTo; }
		}

		public decimal DocSum
		{
			get { return docSum; }
		}

		public override void Check()
		{
			base.Check();
			CheckSum(docSum);
		}
	}

	/// <summary>
	/// Перемещение между счетами одной валюты.
	/// </summary>
	[Serializable]
	public class MoveDocument : MoveDocumentBase
	{
		public MoveDocument(AccountDocSource docSource, Guid docID, Guid accountIDFrom, Guid accountIDTo, decimal docSum)
			: base(AccountDocType.MoveDocument, docSource, docID, accountIDFrom, accountIDTo, docSum)
		{
		}
	}

	/// <summary>
	/// Перемещение между счетами разных валют (конвертация по курсам).
	/// </summary>
	[Serializable]
	public class ConversionDocument : MoveDocumentBase
	{
		public ConversionDocument(AccountDocSource docSource, Guid docID, Guid accountIDFrom, Guid accountIDTo, decimal docSum)
			: base(AccountDocType.ConversionDocument, docSource, docID, accountIDFrom, accountIDTo, docSum)
		{
		}
	}
}
