using System;
using System.Collections.Generic;
using System.Threading;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Очередь действий, которые рабочие потоки сервиса разбирают по одному. Каждый элемент несет
	/// событие, по которому ждущий вызывающий узнает о завершении действия.
	/// </summary>
	internal sealed class ActionQueue<T>
	{
		private readonly Queue<ActionItem> queue;

		public ActionQueue(int capacity)
		{
			queue = new Queue<ActionItem>(capacity);
		}

		public void Enqueue(ActionItem item)
		{
			lock (queue)
			{
				queue.Enqueue(item);
			}
		}

		/// <summary>
		/// Следующий элемент очереди или null, если очередь пуста.
		/// </summary>
		public ActionItem Dequeue()
		{
			lock (queue)
			{
				return queue.Count == 0 ? null : queue.Dequeue();
			}
		}

		public sealed class ActionItem
		{
			private readonly T action;
			private readonly EventWaitHandle notifier;
			private Exception runtimeException;

			public ActionItem(T action, EventWaitHandle notifier)
			{
				this.action = action;
				this.notifier = notifier;
			}

			public T Action
			{
				get { return action; }
			}

			public Exception RuntimeException
			{
				get { return runtimeException; }
				set { runtimeException = value; }
			}

			public void NotifyActionFinished()
			{
				lock (this)
				{
					if (notifier.SafeWaitHandle != null && !notifier.SafeWaitHandle.IsClosed)
						notifier.Set();
				}
			}

			public void CloseNotifier()
			{
				lock (this)
				{
					notifier.Close();
				}
			}
		}
	}

	/// <summary>
	/// Монопольный доступ к объектам по их ключу (клиенту, документу) из нескольких рабочих потоков.
	/// </summary>
	internal abstract class ObjectAccessManager<T>
	{
		private readonly List<T> locked = new List<T>();

		public bool TryLock(T key, int timeout)
		{
			return TryLock(new T[] { key }, timeout);
		}

		/// <summary>
		/// Захватывает все ключи сразу; false, если за timeout мс они не освободились.
		/// </summary>
		public bool TryLock(T[] keys, int timeout)
		{
			DateTime deadline = DateTime.Now.AddMilliseconds(timeout);
			lock (locked)
			{
				while (true)
				{
					bool free = true;
					foreach (T key in keys)
					{
						if (locked.Contains(key))
						{
							free = false;
							break;
						}
					}
					if (free)
					{
						locked.AddRange(keys);
						return true;
					}
					TimeSpan rest = deadline - DateTime.Now;
					if (rest <= TimeSpan.Zero)
						return false;
					Monitor.Wait(locked, rest);
				}
			}
		}

		public void Release(T key)
		{
			Release(new T[] { key });
		}

		public void Release(T[] keys)
		{
			lock (locked)
			{
				foreach (T key in keys)
					locked.Remove(key);
				Monitor.PulseAll(locked);
			}
		}
	}

	/// <summary>
	/// Транзакция хранилища на время блока using: без Commit откатывается при Dispose. Внутри уже
	/// открытой транзакции (составное действие) ничего не начинает и не завершает.
	/// </summary>
	internal sealed class TransactionContext : IDisposable
	{
		private IMPDataBase dataBase;
		private readonly bool isOwner;

		public TransactionContext(IMPDataBase dataBase)
		{
			this.dataBase = dataBase;
			isOwner = !dataBase.InTransaction();
			if (isOwner)
				dataBase.BeginTransaction();
		}

		public void Commit()
		{
			if (isOwner && dataBase != null)
				dataBase.EndTransaction(true);
			dataBase = null;
		}

		public void Dispose()
		{
			if (isOwner && dataBase != null && dataBase.InTransaction())
				dataBase.EndTransaction(false);
			dataBase = null;
		}
	}

	/// <summary>
	/// Преобразование значений полей таблиц счетов в перечисления учетной логики.
	/// </summary>
	internal static class TypeConverter
	{
		public static AccountTargetType ToAccountType(int value)
		{
			return (AccountTargetType)value;
		}

		public static ClientGrpType ToClientGrpType(int value)
		{
			return (ClientGrpType)value;
		}

		public static AccountActionType ToAccountActionType(int value)
		{
			return (AccountActionType)value;
		}

		public static AccountDocSource ToAccountDocSource(int value)
		{
			return (AccountDocSource)value;
		}

		public static AccountDocType ToAccountDocType(int value)
		{
			return (AccountDocType)value;
		}

		public static RequestType ToRequestType(int value)
		{
			return (RequestType)value;
		}

		public static AccountSyncStatusCode ToSyncStatusCode(long value)
		{
			return (AccountSyncStatusCode)value;
		}
	}

	/// <summary>
	/// Информационное сообщение службы процессинга.
	/// </summary>
	[Serializable]
	public class ProcessingInfoEventArgs : EventArgs
	{
		private readonly ProcessingServiceTypes serviceType;
		private readonly string message;

		public ProcessingInfoEventArgs(ProcessingServiceTypes serviceType, string message)
		{
			this.serviceType = serviceType;
			this.message = message;
		}

		public ProcessingServiceTypes ServiceType
		{
			get { return serviceType; }
		}

		public string Message
		{
			get { return message; }
		}
	}

	/// <summary>
	/// Начало цикла обработки службы.
	/// </summary>
	[Serializable]
	public class ProcessingStartCycleEventArgs : EventArgs
	{
		private readonly ProcessingServiceTypes serviceType;

		private bool cancel;

		public ProcessingStartCycleEventArgs(ProcessingServiceTypes serviceType)
		{
			this.serviceType = serviceType;
		}

		/// <summary>
		/// Подписчик может отменить начинающийся цикл.
		/// </summary>
		public bool Cancel
		{
			get { return cancel; }
			set { cancel = value; }
		}

		public ProcessingServiceTypes ServiceType
		{
			get { return serviceType; }
		}
	}

	/// <summary>
	/// Окончание цикла обработки службы.
	/// </summary>
	[Serializable]
	public class ProcessingStopCycleEventArgs : EventArgs
	{
		private readonly ProcessingServiceTypes serviceType;

		public ProcessingStopCycleEventArgs(ProcessingServiceTypes serviceType)
		{
			this.serviceType = serviceType;
		}

		public ProcessingServiceTypes ServiceType
		{
			get { return serviceType; }
		}
	}

	/// <summary>
	/// Состояние синхронизации одного подключенного филиала (для списка клиентов корня).
	/// </summary>
	[Serializable]
	public class ProcessingSyncInfo
	{
		public int SystemID;
		public string HostName;
		public string SystemName;
		public DateTime RegiterTime;
		public DateTime LastActivityTime;
		public DateTime? LastSyncTime;
		public int ReceivedPackets;
		public int SentPackets;
		public AccountSyncStatus SyncStatus;
		public Exception LastError;
	}

	/// <summary>
	/// Учетный документ филиала, передаваемый корню (запись ACCOUNTDOCSYNC).
	/// </summary>
	[Serializable]
	public class AccountDocSync
	{
		public long AccountDocID1;
		public long AccountDocID2;
		public int AccountDocSource;
		public string AccountDocTime;
		public int AccountDocType;
		public int CurrencyID;
		public decimal CurrencyRate;
		public string DCardID;
		public decimal DocSum;
		public long? ParentDocID1;
		public long? ParentDocID2;
		public int? SAreaID;
		public int? SystemID;
		public int TransItemsCount;
		public long UpdateNum;
	}

	/// <summary>
	/// Проводка документа филиала (запись ACCOUNTTRANSSYNC).
	/// </summary>
	[Serializable]
	public class AccountTransSync
	{
		public long AccountDocID1;
		public long AccountDocID2;
		public long AccountID1;
		public long AccountID2;
		public int ActionType;
		public decimal CurrencyRate;
		public decimal DocTransSum;
		public int IsLocal;
		public int ItemOrder;
		public decimal TransSum;
		public long UpdateNum;
	}
}
