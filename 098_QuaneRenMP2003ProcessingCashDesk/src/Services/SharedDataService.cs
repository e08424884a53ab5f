using System.Collections.Generic;

namespace QuaneRen.MP2003.ProcessingCashDesk.Services
{
	/// <summary>
	/// Данные, которые окна программы передают друг другу по имени (текущий клиент, карта).
	/// </summary>
	public class SharedDataService
	{
		private Dictionary<string, object> data = new Dictionary<string, object>();

		public void AddOrUpdate(string key, object value)
		{
			lock (data)
				data[key] = value;
		}

		public void Delete(string key)
		{
			lock (data)
				data.Remove(key);
		}

		public T Read<T>(string key)
		{
			lock (data)
			{
				object value;
				return data.TryGetValue(key, out value) ? (T)value : default(T);
			}
		}
	}
}
