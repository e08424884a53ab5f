/*
 * Runs a subclass's ThreadProc on one worker thread at a time, logs its start and its end or
 * failure, and raises EndEvent when it finishes. Start and AsyncStop serialize on
 * startStopMonitor. AsyncStop only signals stopEvent, which subclasses can watch from ThreadProc.
 */
using System;
using System.Threading;

namespace QuaneRen.Globals.Threads {
	public abstract class SafeThread {
		public SafeThread() {}

		public void Start() {
			lock(startStopMonitor) {
				if(IsThreadRunning()) throw new SafeThreadException(SafeThreadException.invalidThreadOperationOrder);

				// Clears any stop signal left from a previous run, so the new run does not stop at
				// once.
				stopEvent.Reset();
				try {
					thread=new Thread(new ThreadStart(SafeThreadMethod));
					thread.Start();
				} catch(Exception) {
					// Clearing thread lets Start be retried after the thread fails to start.
					thread=null;
					throw;
				}
			}
		}

		public void AsyncStop() {
			lock(startStopMonitor) {
				if(!IsThreadRunning()) return;
				stopEvent.Set();
			}
		}

		public bool IsThreadRunning() {
			if(thread==null) return false;
			return true;
		}
				

		protected virtual void OnEnd(EndEventArgs args) { if(EndEvent!=null) EndEvent(this, args); }

		public event EndEventHandler EndEvent;

		public delegate void EndEventHandler(object sender, EndEventArgs args);

		public class EndEventArgs : EventArgs {
			public EndEventArgs(bool isErr, Exception exception) {
				this.isErr=isErr;
				this.exception=exception;
			}

			public Exception Exception { get { return exception; } }

			public bool IsErr { get { return isErr; } }

			protected readonly Exception exception;
			protected readonly bool isErr;
		}

		protected void SafeThreadMethod() {
			bool isErr=false;
			Exception err=null;
			
			try {
				Log.Write(StartComment(), Log.MessageType.Debug, this);

				ThreadProc();
			} catch(Exception ex) {
				isErr=true;
				err=ex;
			} finally {
				if(isErr) {
					Log.Write(err, this);
					Log.Write(ErrComment(), Log.MessageType.Stop, this);
				} else Log.Write(EndComment(), Log.MessageType.Debug, this);

				OnEnd(new EndEventArgs(isErr, err));

				// thread is cleared only after EndEvent handlers return, so IsThreadRunning is
				// still true inside them and calling Start from a handler throws.
				lock(startStopMonitor) thread=null;
			}
		}

		protected abstract void ThreadProc();

		protected abstract string StartComment();

		protected abstract string ErrComment();

		protected abstract string EndComment();

		private object startStopMonitor=new object();
		private Thread thread=null;

		protected AutoResetEvent stopEvent=new AutoResetEvent(false);
	}
}
