/*
 * Holds the values passed between a terminal and its caller: extended parameters with a
 * description, a filled Value and optional receipt data, and account name and sum pairs returned
 * by GetAccountsInfo.
 */
using System;
using System.Windows.Forms;

using QuaneRen.Globals.Units;
using QuaneRen.Devices.BankTerminals;

namespace QuaneRen.Devices.BankTerminals
{
	public class TransactionInfoParameter
	{
		private int id;
		private string description;
		private string value;
		private bool needFill;
		private bool isPassword;
		private object receiptEnvironmentValue;
		/// <summary>
		/// Guid.Empty until set, and receiptEnvironmentValue is null until set.
		/// </summary>
		private Guid receiptEnvironmentKey;

		/// <summary>
		/// Leaves isPassword false and Value null; id, needFill and isPassword can't change after
		/// construction.
		/// </summary>
		public TransactionInfoParameter( int id, string description, bool needFill)
		{
			this.id = id;
			this.description = description;
			this.needFill = needFill;
		}

		public TransactionInfoParameter( int id, string description, bool needFill, bool isPassword)
		{
			this.id = id;
			this.description = description;
			this.needFill = needFill;
			this.isPassword = isPassword;
		}

		public bool IsPassword{ get{return this.isPassword;} }
		public int Id{ get{return this.id;} }
		public bool NeedFill{ get{return this.needFill;} }
		public string Description
		{
			get{return this.description;}
			set{this.description = value;}
		}

		public string Value
		{
			get{return this.value;}
			set{this.value = value;}
		}

		public object ReceiptEnvironmentValue
		{
			get{return this.receiptEnvironmentValue;}
			set{this.receiptEnvironmentValue = value;}
		}

		public Guid ReceiptEnvironmentKey
		{
			get{return this.receiptEnvironmentKey;}
			set{this.receiptEnvironmentKey = value;}
		}
	}

	/// <summary>
	/// Read-only after construction; name and sum are taken as given, with no checks.
	/// </summary>
	public class AccountInfo
	{
		private string accountName;
		private Money accountSumma;

		public AccountInfo( string accountName, Money accountSumma)
		{
			this.accountName = accountName;
			this.accountSumma = accountSumma;
		}

		public Money AccountSumma{ get{return this.accountSumma;} }
		public string AccountName{ get{return this.accountName;} }
	}
}
