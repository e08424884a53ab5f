/*
 * Abstract row-to-object mapper. Subclasses implement CreateFromRow, and CreateFromTable applies
 * it to each row of a table in order, collecting the results into a list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
    public abstract class BaseDataMapper<T>
    {
        #region Public Methods

        public abstract T CreateFromRow(DataRow row);

        public IEnumerable<T> CreateFromTable(DataTable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }
            // The list is pre-sized to the row count, and an empty table yields an empty list. An
            // exception from CreateFromRow aborts the whole call with no partial result.
            List<T> indFields = new List<T>(table.Rows.Count);
            foreach (DataRow row in table.Rows)
            {
                indFields.Add(CreateFromRow(row));
            }
            return indFields;
        }
        #endregion

        #region Protected Methods
        protected BaseDataMapper()
        {
        }

        #endregion
    }
}
