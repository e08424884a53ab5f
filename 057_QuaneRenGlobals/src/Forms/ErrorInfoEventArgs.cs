/*
 * Carries one error message string, fixed at construction and exposed read-only through Message.
 */
using System;

namespace QuaneRen.Globals.Forms
{
	/// <summary>
	///  Simple message event args
	/// </summary>
	public class ErrorInfoEventArgs : System.EventArgs
	{
		private string message;

		public ErrorInfoEventArgs(string message)
		{
			this.message = message;
		}

		public string Message
		{
			get { return message; }
		}
	}
}
