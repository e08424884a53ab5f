using System;
using QuaneRen.Globals.Threads;

namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
	/// <summary>
	/// The running part of a MobileDataServer service plug-in.
	/// </summary>
	public interface IRunableService
	{
		void Start();

		void Stop();

		bool IsRunning { get; }

		/// <summary>
		/// Raised when the service ends, with the error that ended it.
		/// </summary>
		event EventHandler<SafeThread.EndEventArgs> EndService;
	}
}
