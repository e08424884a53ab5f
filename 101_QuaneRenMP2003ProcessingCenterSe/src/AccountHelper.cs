using System;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.AuditClient;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.BaseMediator.Security;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// PIN check against the stored value. It throws instead of returning false, so a mismatch
	/// aborts the calling operation.
	/// </summary>
	internal sealed class AccountHelper
	{
		// Проверяет соответствие pin-кода, указанного заявителем, и фактического пин-кода из БД
		public static void CheckPINCode(string pinCodeToCheck, string loadedPINCode)
		{
			// для пустого пин-кода проверка не произодится
			if (loadedPINCode.Trim().Length == 0)
			{
				// An empty or all-space stored PIN turns the check off for that account, whatever
				// the caller supplies.
				return;
			}

			// Leading and trailing spaces are ignored on both sides, so " 1234 " matches "1234". A
			// null pinCodeToCheck throws a NullReferenceException here.
			if (pinCodeToCheck.Trim() != loadedPINCode.Trim())
			{
				throw new ProcessingException(CultureStrings.InvalidPINCode, 147029);
			}
		}
	}
}
