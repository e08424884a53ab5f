/*
 * Holds a single process-wide first-in, first-out queue of tasks, with every operation locked so
 * the timer thread and other threads can share it. Dequeue returns null when empty instead of
 * throwing.
 */
using System.Collections.Generic;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer.InternalAction
{
	/// <summary>
	/// Represents a queue of tasks for ReportMailer.
	/// </summary>
	internal sealed class TaskQueue
	{
		#region Singletone Fields

		private static TaskQueue instance;

		#endregion

		#region Instance Fields
		
		private Queue<TaskFeature> queue;
		private readonly object queueLocker = new object();

		#endregion

		#region Instance Constructors

		private TaskQueue() {
			queue = new Queue<TaskFeature>();
		}

		#endregion

		#region Static Methods

		public static TaskQueue GetInstance() {
			// Stores the new queue only if none exists yet, so concurrent first callers all
			// receive the same instance.
			System.Threading.Interlocked.CompareExchange<TaskQueue>(ref instance, new TaskQueue(), null);
			return instance;
		}

		#endregion

		#region Instance Methods

		public void Enqueue(TaskFeature feature) {
			lock(queueLocker) {
				queue.Enqueue(feature);
			}
		}

		public void Clear() {
			lock(queueLocker) {
				queue.Clear();
			}
		}

		public TaskFeature Dequeue() {
			lock(queueLocker) {
				// Returning null avoids Queue's exception on empty, so callers can poll in a loop.
				if(queue.Count == 0) {
					return null;
				}
				return queue.Dequeue();
			}
		}

		public int Count {
			get {
				lock(queueLocker) {
					return queue.Count;
				}
			}
		}

		#endregion
	}
}
