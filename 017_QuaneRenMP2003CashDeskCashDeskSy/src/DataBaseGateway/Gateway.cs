using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway
{
    /// <summary>
    /// Reference data gateway via SQL Server
    /// </summary>
    public abstract class Gateway
    {

        protected DataSet dataSet;
        protected DataHolder dataHolder;

        /// <summary>
        /// Complex save.
        /// </summary>
        /// <param name="gateways">Enumeration of gateways for reference</param>
        public void Save(params Gateway[] gateways)
        {
            List<DataHolder.SaveData> saveData = new List<DataHolder.SaveData>();
            foreach(Gateway gateway in gateways)
            {
                // Each gateway contributes its own table and data set, and all of them are saved
                // in one transaction.
                saveData.Add(new DataHolder.SaveData(gateway.tableName, gateway.dataSet));
            }
            dataHolder.Save(saveData.ToArray());
        }
        protected void GetDataHolder(DataHolder dataHolder)
        {
            // A null holder falls back to the shared singleton, so gateways built without one
            // share a single connection.
            if (dataHolder == null)
            {
                this.dataHolder = DataHolder.GetUniqueInstance();
            }
            else
            {
                this.dataHolder = dataHolder;
            }

        }

        protected string tableName = "";

        public Gateway(DataHolder dataHolder, DataSet dataSet, string tableName)
        {
            this.dataSet = dataSet;
            this.tableName = tableName;
            GetDataHolder(dataHolder);
        }

        /// <summary>
        /// Load data without deleted records.
        /// </summary>
        /// <param name="where">Filter expression.</param>
        protected virtual void LoadData(string where, QueryParamCollection parameters)
        {
            // Load
            dataHolder.LoadData(tableName, where, parameters, dataSet, true, true);
        }
        /// <summary>
        /// Load data without deleted records.
        /// </summary>
        /// <param name="where">Filter expression.</param>
        protected virtual void LoadData(PrepQuery query)
        {
            // Load
            dataHolder.LoadData(tableName, query, dataSet, true);
        }

        /// <summary>
        /// Add data without deleted records. Not clear data set.
        /// </summary>
        /// <param name="where">Filter expression.</param>
        protected void AddData(string where, QueryParamCollection parameters)
        {
            // Load
            dataHolder.LoadData(tableName, where, parameters, dataSet, true, false);
        }

        protected void AddData(PrepQuery query)
        {
            // Load
            dataHolder.LoadData(tableName, query, dataSet, false);
        }
        /// <summary>
        /// Загружает записи из БД в локальный кэш. 
        /// </summary>
        public virtual void LoadAllData()
        {
            // An empty where still gets the DELFLAG = 0 filter, so deleted rows are never loaded.
            dataHolder.LoadData(tableName, "", new QueryParamCollection(), dataSet, true, true);
        }
        /// <summary>
        /// Максимальное значение поля (без учета удаленных записей).
        /// </summary>
        /// <param name="fieldName">Имя поля.</param>
        /// <returns></returns>
        protected int GetMaxId(string fieldName)
        {
            // The filter is empty, so deleted rows count towards the maximum as well.
            return GetMaxId(fieldName, "", new QueryParamCollection());
        }
        /// <summary>
        /// Максимальное значение поля.
        /// </summary>
        /// <param name="fieldName">Имя поля.</param>
        /// <param name="where">Условие отбора.</param>
        /// <returns></returns>
        protected int GetMaxId(string fieldName, string where, QueryParamCollection parameters)
        {
            return dataHolder.GetMaxId(tableName, fieldName, where, parameters);
        }
        /// <summary>
        /// Delete data without store to data base
        /// </summary>
        public void DeleteBaseData()
        {
            // Clears the table straight in the database; the cached data set is not touched.
            dataHolder.DeleteData(tableName);
        }
        /// <summary>
        /// Удаление помеченных записей из dataset
        /// </summary>
        public void DeleteMarkedRecords()
        {
            dataHolder.DeleteData(tableName, dataSet);
        }

        /// <summary>
        /// Save changes to data base
        /// </summary>
        public void Save()
        {
            dataHolder.Save(tableName, dataSet);
        }
        /// <summary>
        /// Заменить всякую ухудушину в строковом параметре
        /// </summary>
        /// <param name="parameter">параметр</param>
        /// <returns></returns>
        protected string ParseStringParameter(string parameter)
        {
            // Doubles single quotes for values placed inline in SQL text; for example, O'Neil
            // becomes O''Neil.
            StringBuilder parampar = new StringBuilder(parameter);
            parampar.Replace("'", "''");
            return parampar.ToString();
        }
        /// <summary>
        /// Reservation primary key field value.
        /// </summary>
        /// <param name="fieldName">field name</param>
        /// <returns>value</returns>
        protected int ReservePK(string fieldName)
        {
            return dataHolder.ReservePK(tableName, fieldName);
        }
        /// <summary>
        /// Зарезервировать диапазон значений ключа.
        /// </summary>
        /// <param name="sareaId">Идентификатор торгового зала.</param>
        /// <param name="systemId">Идентификатор кассовой системы.</param>
        /// <param name="keyType">Тип ключа.</param>
        /// <param name="count">Количество.</param>
        /// <returns>Минимальное значения ключа в диапазоне зарезервированных значений.</returns>
        public int ReserveLocalKeys(int sareaId, int systemId, CashReqKey keyType, uint count)
        {
            return dataHolder.ReserveLocalKeys(sareaId, systemId, keyType, count);
        }
    }
}
