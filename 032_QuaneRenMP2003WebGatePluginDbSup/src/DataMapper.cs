using System;
using System.Collections.Generic;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.DbSupport
{
	/// <summary>
	/// Зтот тип описывает класс который отвечает за создания экземпляров определенного
	/// типа на основе данных из строки датасета. Наследники этого класса могут создавать
	/// объекты по разному.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public abstract class DataMapper<T>
	{

		#region Abstract methods

		/// <summary>
		/// Метод создает объект на основе данных, содержащихся в DataRow
		/// </summary>
		/// <param name="dataRow">
		/// Строка, содержащая данные для создания объекта
		/// </param>
		/// <returns>
		/// Созданный объект.
		/// </returns>
		public abstract T CreateObjectFromRow(DataRow dataRow);

		#endregion

		#region Public methods

		/// <summary>
		/// Метод конвертирует таблицу данных в массив определенных объектов.
		/// </summary>
		/// <param name="dataTable">Таблица с данными на основе которых следует создать
		/// массив объектов</param>
		/// <returns>Массив обекта</returns>
		public T[] GetArrayFromTable(DataTable dataTable)
		{
			// The array length is fixed from the row count, so every row yields exactly one
			// element in table order; an empty table gives an empty array, and a null table throws
			// NullReferenceException here.
			T[] tAr = new T[dataTable.Rows.Count];
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				// Whatever the derived class returns is stored as is, including null, and an
				// exception from it stops the conversion with no partial array returned.
				tAr[i] = CreateObjectFromRow(dataTable.Rows[i]);
			}
			return tAr;
		}

		/// <summary>
		/// Метод конвертирует таблицу данных в массив определенных объектов.
		/// </summary>
		/// <param name="dataTable">Tаблица с данными на основе которых следует создать
		/// массив объектов</param>
		/// <returns>Массив обекта</returns>
		public List<T> GetListFromTable(DataTable dataTable)
		{
			// Capacity is preset to the row count so the list never regrows while filling; order
			// and null handling match GetArrayFromTable.
			List<T> list = new List<T>(dataTable.Rows.Count);
			foreach (DataRow dataRow in dataTable.Rows)
				list.Add(CreateObjectFromRow(dataRow));
			return list;
		}
		#endregion
	}


	/// <summary>
	/// Этот тип описывает класс который отвечает за создания экземпляров определенного
	/// типа на основе данных из строки датасета и определенных параметров. 
	/// Наследники этого класса могут создавать объекты по разному.
	/// </summary>
	/// <typeparam name="T"> Тип создаваемых объектов</typeparam>
	public abstract class ParamerizedDataMapper<T>
	{

		#region Abstract methods

		/// <summary>
		/// Метод создает объект на основе данных, содержащихся в DataRow
		/// </summary>
		/// <param name="dataRow">
		/// Строка, содержащая данные для создания объекта.
		/// </param>
		/// <param name="parameters">
		/// Массив произвольных данных.
		/// </param>
		/// <returns>
		/// Созданный объект.
		/// </returns>
		public abstract T CreateObjectFromRow(DataRow dataRow, params object[] parameters);

		#endregion

		#region Public methods

		/// <summary>
		/// Метод конвертирует таблицу данных в массив определенных объектов.
		/// </summary>
		/// <param name="dataTable">Tаблица с данными на основе которых следует создать
		/// массив объектов</param>
		/// <param name="parameters">Параметрв на основе которых нужно создать объекты. Ь число и порядок
		/// параметров определяется конкретной реализацией</param>
		/// <returns>Массив обекта</returns>
		public T[] GetArrayFromTable(DataTable dataTable, params object[] parameters)
		{
			// The same parameters array is passed unchanged to every row, so a derived class must
			// not assume a fresh array per call or mutate it expecting isolation between rows.
			T[] tAr = new T[dataTable.Rows.Count];
			for (int i = 0; i < dataTable.Rows.Count; i++)
				tAr[i] = CreateObjectFromRow(dataTable.Rows[i], parameters);
			return tAr;
		}

		/// <summary>
		/// Метод конвертирует таблицу данных в массив определенных объектов.
		/// </summary>
		/// <param name="dataTable">Tаблица с данными на основе которых следует создать
		/// список объектов</param>
		/// <param name="parameters">Параметры на основе которых нужно создать объекты. Число и порядок
		/// параметров определяется конкретной реализацией</param>
		/// <returns>Список обекта</returns>
		public List<T> GetListFromTable(DataTable dataTable, params object[] parameters)
		{
			// One element per row in table order; the shared parameters array reaches each
			// CreateObjectFromRow call, and an empty table returns an empty list with zero
			// capacity.
			List<T> list = new List<T>(dataTable.Rows.Count);
			foreach (DataRow dataRow in dataTable.Rows)
				list.Add(

					CreateObjectFromRow(dataRow, parameters));
			return list;
		}

		#endregion
	}


	/// <summary>
	/// Класс описывает дилегат, который создает определенный объект на основе єнного
	/// типа из объекта передаваемого в парметре.
	/// </summary>
	/// <typeparam name="T">Тип создаваемого объекта</typeparam>
	public class DelegatedDataMapper<T> : DataMapper<T>
	{
		private ObjectCreationDelegate creationDelegate;

		public DelegatedDataMapper(ObjectCreationDelegate eCreationDelegate)
		{
			// Rejecting null here means CreateObjectFromRow can call the delegate without a check.
			if (eCreationDelegate == null)
				throw new ArgumentNullException("eCreationDelegate");
			creationDelegate = eCreationDelegate;
		}

		/// <summary>
		/// Implemetayion of base class mehtod
		/// </summary>
		/// <param name="dataRow">
		/// Строка, содержащая данные для создания объекта
		/// </param>
		/// <returns>
		/// Созданный объект.
		/// </returns>
		public override T CreateObjectFromRow(DataRow dataRow)
		{
			// The delegate's result and exceptions pass straight through; no wrapping or null
			// check is applied.
			return creationDelegate(dataRow);
		}

		/// <summary>
		/// Делегат отвечает за создания объекта определенного типа из обекта другого типа
		/// переданого в параметре.
		/// </summary>
		/// <param name="dataRow">Объект из которого следует создать объект другого типа</param>
		/// <returns></returns>
		public delegate T ObjectCreationDelegate(DataRow dataRow);
	}


	/// <summary>
	/// Класс описывает дилегат, который создает определенный объект на основе єнного
	/// типа из объекта переданого в парметре.
	/// </summary>
	/// <typeparam name="T">Тип создаваемого объекта</typeparam>
	public class DelegatedParametrizedDataMapper<T> : ParamerizedDataMapper<T>
	{
		private ParametrizedObjectCreationDelegate parametrizedCreationDelegate;

		public DelegatedParametrizedDataMapper(ParametrizedObjectCreationDelegate eParametrizedDelegate)
		{
			// Checked once at construction so every later row conversion can invoke the delegate
			// directly.
			if (eParametrizedDelegate == null)
				throw new ArgumentNullException("eParametrizedDelegate");
			parametrizedCreationDelegate = eParametrizedDelegate;
		}

		public override T CreateObjectFromRow(DataRow dataRow, params object[] pararmeters)
		{
			// Parameters are forwarded as the same array, so the delegate sees exactly what
			// GetArrayFromTable or GetListFromTable received.
			return parametrizedCreationDelegate(dataRow, pararmeters);
		}

		/// <summary>
		/// Делегат отвечает за создания объекта определенного типа из обекта другого типа
		/// переданого в параметре.
		/// </summary>
		/// <param name="dataRow">Объект из которого следует создать объект другого типа</param>
		/// <param name="parmeters">Одномерный массив объектов который описывает передаваемые параметры</param>
		/// <returns></returns>
		public delegate T ParametrizedObjectCreationDelegate(DataRow dataRow, params object[] parmeters);
	}



}
