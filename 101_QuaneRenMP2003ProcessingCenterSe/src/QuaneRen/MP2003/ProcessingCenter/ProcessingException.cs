using System;
using System.Runtime.Serialization;

namespace QuaneRen.MP2003.ProcessingCenter
{
	/// <summary>
	/// Ошибка процессинга. Передается клиенту через Remoting вместе с кодом ошибки (147xxx для
	/// ошибок учетной логики, см. ErrorCodes).
	/// </summary>
	[Serializable]
	public class ProcessingException : Exception
	{
		private int errorCode;

		public ProcessingException(string message) : base(message)
		{
		}

		public ProcessingException(string message, int errorCode) : base(message)
		{
			this.errorCode = errorCode;
		}

		public ProcessingException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public ProcessingException(string message, int errorCode, Exception innerException) : base(message, innerException)
		{
			this.errorCode = errorCode;
		}

		protected ProcessingException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			errorCode = info.GetInt32("ErrorCode");
		}

		public int ErrorCode
		{
			get { return errorCode; }
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("ErrorCode", errorCode);
		}
	}
}

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Коды ошибок учетной логики процессинга (ProcessingException.ErrorCode).
	/// </summary>
	internal static class ErrorCodes
	{
		public const int Code147005 = 147005;
		public const int Code147011 = 147011;
		public const int Code147016 = 147016;
		public const int Code147018 = 147018;
		public const int Code147020 = 147020;
		public const int Code147021 = 147021;
		public const int Code147022 = 147022;
		public const int Code147023 = 147023;
		public const int Code147024 = 147024;
		public const int Code147025 = 147025;
		public const int Code147026 = 147026;
		public const int Code147027 = 147027;
		public const int Code147039 = 147039;
		public const int Code147047 = 147047;
	}

	/// <summary>
	/// Коды ошибок открытия счета.
	/// </summary>
	internal static class Error
	{
		public const int AccountAlreadyExists = 147001;
		public const int AccountMaxCreditSetDenied = 147008;
		public const int ClientIsUnknown = 147011;
		public const int CurrencyNotFound = 147016;
		public const int AccountTypeNotFound = 147017;
		public const int ClientGrpNotFound = 147018;
		public const int GlobalAccountCreateInLocalDenied = 147019;
	}

	/// <summary>
	/// Коды ошибок учетной логики для действий над счетом.
	/// </summary>
	internal enum LogicExceptionCode
	{
		AccountNotFound = 147002,
		AccountIsClosed = 147003,
		AccountIsBlocked = 147004,
		GlobalAccountOnLocalLockDenied = 147014,
		CurrencyNotFound = 147016,
		DCardNotFound = 147020,
		DCardIsNotPayment = 147021,
		DCardIsLocked = 147022,
		PaymentSchemeIsEmpty = 147023
	}

	/// <summary>
	/// Коды событий журнала очистки таблиц процессинга.
	/// </summary>
	internal enum ProcErrorCodes
	{
		PC800CommonError = 80800,
		PC200CommonWarning = 80200
	}

	internal enum ProcLogCodes
	{
		PC00CommonMessage = 80000
	}

	/// <summary>
	/// Службы процессинга, от которых приходят информационные события.
	/// </summary>
	public enum ProcessingServiceTypes
	{
		AccountService,
		ACCSync,
		AccountSyncProcess,
		IntegrationService,
		LoyaltyIntegration
	}

	/// <summary>
	/// Степень нагрузки на сеть при очистке таблиц.
	/// </summary>
	internal enum NetworkLoadTypes
	{
		Low,
		Full
	}
}
