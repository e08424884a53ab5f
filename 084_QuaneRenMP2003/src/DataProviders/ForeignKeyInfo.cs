/*
 * Holds one foreign key: its name, the parent and child table names, and the two column lists,
 * which are paired by position. The constructor only checks that the lists have the same length.
 * After that, the values are read through getters and nothing here changes them.
 */
using System;

using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DataProviders
{
    /// <summary>
    /// Summary description for ForeignKeyInfo.
    /// </summary>
    public class ForeignKeyInfo
    {
        private string fkName;
        private string parentTableName;
        private string childTableName;
        private string[] parentTableColumns;
        private string[] childTableColumns;

        public ForeignKeyInfo(string fkName, string parentTableName, string childTableName, string[] parentTableColumns, string[] childTableColumns)
        {
            // For example, parent columns {A, B} against child column {X} throws. A null array
            // also fails here, before any field is set.
            if (parentTableColumns.Length != childTableColumns.Length)
                throw new ArgumentException(Globals.CultureStrings.FKColumnsCountMismatch);

            this.fkName = fkName;
            this.parentTableName = parentTableName;
            this.childTableName = childTableName;
            this.parentTableColumns = parentTableColumns;
            this.childTableColumns = childTableColumns;
        }

        public string ForeignKeyName { get { return fkName; } }
        public string ParentTableName { get { return parentTableName; } }
        public string ChildTableName { get { return childTableName; } }
        public string[] ParentTableColumns { get { return parentTableColumns; } }
        public string[] ChildTableColumns { get { return childTableColumns; } }
	}
}
