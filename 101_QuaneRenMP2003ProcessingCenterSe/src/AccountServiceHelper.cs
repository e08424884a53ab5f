/*
 * Maps an account document to the action that processes it by switching on its AccountDocType, and
 * parses GUID strings leniently.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.AuditClient;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.BaseMediator.Security;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCenter.Rates;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal static class AccountServiceHelper
	{
		internal static AccountAction CreateAccountAction(AccountDocument accountDoc, bool isRoot)
		{
			// Shorter overload that passes false for checkedDocument.
			return CreateAccountAction(accountDoc, false, isRoot);
		}
		internal static AccountAction CreateAccountAction(AccountDocument accountDoc, bool checkedDocument, bool isRoot)
		{
			// Each case casts with as, so a document whose type field disagrees with its class
			// reaches the action as null. Add, sub and account-refund documents share
			// SimpleAccountAction, and move and conversion documents share MoveAccountAction; the
			// open-account-with-sum action takes no checkedDocument flag.
			switch (accountDoc.AccountDocType)
			{
				case AccountDocType.PaymentDocument:
					return new PaymentAction(accountDoc as PaymentDocument, checkedDocument, isRoot);
				case AccountDocType.CancelDocument:
					return new CancelAccountAction(accountDoc as CancelDocument, checkedDocument, isRoot);
				case AccountDocType.AddDocument:
					return new SimpleAccountAction(accountDoc as AddDocument, checkedDocument, isRoot);
				case AccountDocType.SubDocument:
					return new SimpleAccountAction(accountDoc as SubDocument, checkedDocument, isRoot);
				case AccountDocType.AccountRefundDocument:
					return new SimpleAccountAction(accountDoc as AccountRefundDocument, checkedDocument, isRoot);
				case AccountDocType.SchemeRefundDocument:
					return new SchemeRefundAccountAction(accountDoc as SchemeRefundDocument, checkedDocument, isRoot);
				case AccountDocType.PaymentRefundDocument:
					return new PaymentRefundAccountAction(accountDoc as PaymentRefundDocument, checkedDocument, isRoot);
				case AccountDocType.MoveDocument:
					return new MoveAccountAction(accountDoc as MoveDocument, checkedDocument, isRoot);
				case AccountDocType.ConversionDocument:
					return new MoveAccountAction(accountDoc as ConversionDocument, checkedDocument, isRoot);
				case AccountDocType.OpenAccountWithSumDocument:
					return new OpenAccountWithSumAction(accountDoc as OpenAccountWithSumDocument, isRoot);
				default:
					// Any other type throws a ProcessingException naming the document.
					throw new ProcessingException(string.Format(CultureStrings.UnknownAccountDocument, accountDoc.AccountDocName));
			}
		}
		/// <summary>
		/// Returns Guid.Empty instead of throwing when the text is not a valid GUID, for example
		/// "abc"; only FormatException is caught, so a null argument still throws
		/// ArgumentNullException from the Guid constructor.
		/// </summary>
		internal static Guid BuildGuid(string guidToBuild)
		{
			try
			{
				return new Guid(guidToBuild);
			}
			catch (FormatException)
			{
				return Guid.Empty;
			}
		}
	}
}
