using System.Collections.Generic;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.CommonDataAccess {
	/// <summary>
	/// Пул подключений: GetAccessor отдает свободное или создает новое, Dispose подключения
	/// (PooledAccessor) возвращает его в пул или удаляет из пула.
	/// </summary>
	public abstract class DataAccessorsPool<T> where T : class {
		private readonly object locker = new object();
		private List<T> all = new List<T>();
		private Stack<T> free = new Stack<T>();

		protected abstract T CreateAccessor();

		public T GetAccessor() {
			lock(locker) {
				if(free.Count > 0) {
					return free.Pop();
				}
			}
			T accessor = CreateAccessor();
			lock(locker) {
				all.Add(accessor);
			}
			return accessor;
		}

		public void ReleaseAccessor(T accessor) {
			lock(locker) {
				if(all.Contains(accessor) && !free.Contains(accessor)) {
					free.Push(accessor);
				}
			}
		}

		public void RemoveFromPool(T accessor) {
			lock(locker) {
				all.Remove(accessor);
				free = new Stack<T>(new List<T>(free).FindAll(delegate(T item) { return item != accessor; }));
			}
		}
	}
}
