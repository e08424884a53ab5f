/*
 * Carries an outcome to event handlers: an error flag, a message and a result, set once by the
 * constructor and read-only.
 */
namespace QuaneRen.MP2003.DocManager.Enviroment
{
	internal class DataProviderEventArgs : System.EventArgs
	{
		private bool isError;
		private string msg;
		private object result;

		public DataProviderEventArgs(bool isError, string msg, object result)
		{
			this.isError = isError;
			this.msg = msg;
			this.result = result;
		}

		public bool IsError
		{
			get{ return isError; }
		}

		public string Message
		{
			get{ return msg; }
		}

		/// <summary>
		/// Untyped, so handlers must cast it themselves.
		/// </summary>
		public object Result
		{
			get{ return result; }
		}
	}

}
