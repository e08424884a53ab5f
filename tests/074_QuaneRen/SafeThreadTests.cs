using System;
using System.Threading;
using QuaneRen.Globals.Threads;
using Xunit;

namespace QuaneRen.Tests.Threads
{
	public class SafeThreadTests
	{
		class Worker : SafeThread
		{
			public bool Fail;
			public ManualResetEvent Running = new ManualResetEvent(false);

			protected override void ThreadProc()
			{
				Running.Set();
				if (Fail)
					throw new InvalidOperationException("device lost");
				// the stop event is polled, as the MobileDataServer workers do
				for (int i = 0; i < 1000 && !stopEvent.WaitOne(0, false); i++)
					Thread.Sleep(10);
			}

			protected override string StartComment() { return "start"; }
			protected override string ErrComment() { return "error"; }
			protected override string EndComment() { return "end"; }
		}

		[Fact]
		public void SecondStartIsRefusedAndStopEndsTheWorkerCleanly()
		{
			Worker worker = new Worker();
			SafeThread.EndEventArgs end = null;
			ManualResetEvent ended = new ManualResetEvent(false);
			worker.EndEvent += delegate(object sender, SafeThread.EndEventArgs args) { end = args; ended.Set(); };

			worker.Start();
			Assert.True(worker.Running.WaitOne(5000));
			SafeThreadException ex = Assert.Throws<SafeThreadException>(() => worker.Start());
			Assert.False(string.IsNullOrEmpty(ex.Message));

			worker.AsyncStop();
			Assert.True(ended.WaitOne(5000));
			Assert.False(end.IsErr);
			for (int i = 0; i < 1000 && worker.IsThreadRunning(); i++)
				Thread.Sleep(10);
			Assert.False(worker.IsThreadRunning());
		}

		[Fact]
		public void FailingWorkerReportsItsException()
		{
			Worker worker = new Worker();
			worker.Fail = true;
			SafeThread.EndEventArgs end = null;
			ManualResetEvent ended = new ManualResetEvent(false);
			worker.EndEvent += delegate(object sender, SafeThread.EndEventArgs args) { end = args; ended.Set(); };

			worker.Start();
			Assert.True(ended.WaitOne(5000));
			Assert.True(end.IsErr);
			Assert.Equal("device lost", end.Exception.Message);
		}
	}
}
