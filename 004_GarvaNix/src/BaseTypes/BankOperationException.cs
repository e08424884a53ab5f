/*
 * Exception type for failed bank operations, built on ApplicationException with the usual three
 * constructors.
 */
using System;

namespace GarvaNix.BaseTypes
{
	/// <summary>
	/// Исключение операции с банком
	/// </summary>
	public class BankOperationException : ApplicationException
	{
		public BankOperationException ()
		{
		}

		public BankOperationException (String message)
			: base(message)
		{
		}

		/// <summary>
		/// Keeps the underlying failure as the inner exception for callers.
		/// </summary>
		public BankOperationException (String message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
