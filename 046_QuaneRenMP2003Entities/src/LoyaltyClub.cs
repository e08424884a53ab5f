/*
 * Plain serializable record of a loyalty club: its id, name, currency, the AccumAccountTypeID and
 * BonusAccountTypeID account types, and whether a PIN is asked. Every member is a field with a
 * get/set pair and no value is checked, so a new instance holds zeros, a null name and false.
 */
using System;

namespace QuaneRen.MP2003.Entities
{
	/// <summary>
	/// Summary description for LoyaltyClub.
	/// </summary>
	[Serializable]
	public class LoyaltyClub
	{
		private int loyaltyClubID;
		private int currencyID;
		private int accumAccountTypeID;
		private int bonusAccountTypeID;
	
		private string loyaltyClubName;
		private bool askPINCode;

		public bool AskPINCode
		{
			get { return askPINCode; }
			set { askPINCode = value; }
		}

		public string LoyaltyClubName
		{
			get { return loyaltyClubName; }
			set { loyaltyClubName = value; }
		}

		public int BonusAccountTypeID
		{
			get { return bonusAccountTypeID; }
			set { bonusAccountTypeID = value; }
		}

		public int AccumAccountTypeID
		{
			get { return accumAccountTypeID; }
			set { accumAccountTypeID = value; }
		}

		public int CurrencyID
		{
			get { return currencyID; }
			set { currencyID = value; }
		}

		public int LoyaltyClubID
		{
			get { return loyaltyClubID; }
			set { loyaltyClubID = value; }
		}

		public LoyaltyClub()
		{
		}
	}
}
