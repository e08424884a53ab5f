/*
 * Ties a named query argument of a function to a table and a field. Both ids are fixed at
 * construction and read-only. Name, Table and Field must each be non-null, non-empty and at most
 * 50 characters, and the constructor assigns through those setters so bad values are rejected at
 * creation. Function finds parameters by ParameterDbId and checks FunctionId when adding one.
 */
using System;
using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain
{
    public class Parameter : ICloneable
    {
        #region fields

        /// <summary>
        /// These defaults are always overwritten by the constructor, and neither id has a setter.
        /// </summary>
        private int parameterDbId = DomainConstants.DefaultDbId;

        private int functionId = DomainConstants.DefaultDbId;

        private string name;
        private string table;
        private string field;

        #endregion

        #region c-tors

        private Parameter(){}

        public Parameter(int eParameterId, int eFunctionId,
            string eName, string eTable, string eField)
        {
            this.parameterDbId = eParameterId;
            this.functionId = eFunctionId;
            // Assigned in the order Name, Table, Field, so when several values are bad the Name
            // error is thrown first.
            this.Name = eName;
            this.Table = eTable;
            this.Field = eField;

        }
        #endregion

        #region props

        public int ParameterDbId
        {
            get
            {
                return this.parameterDbId;
            }
        }

        public int FunctionId
        {
            get
            {
                return this.functionId;
            }
        }
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("Name");
                }
                if (value == string.Empty)
                {
                    throw new ArgumentException("Name");
                }
                // For example, "CustomerId" (10 characters) passes, while a 51-character string
                // throws ArgumentException with the message "Name".
                if (value.Length > 50)
                {
                    throw new ArgumentException("Name");
                }
                this.name = value;
            }
        }

        public string Table
        {
            get
            {
                return this.table;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("Table");
                }
                if (value == string.Empty)
                {
                    throw new ArgumentException("Table");
                }
                if (value.Length > 50)
                {
                    throw new ArgumentException("Table");
                }
                this.table = value;
            }
        }
        public string Field
        {
            get
            {
                return this.field;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("Field");
                }
                if (value == string.Empty)
                {
                    throw new ArgumentException("Field");
                }
                if (value.Length > 50)
                {
                    throw new ArgumentException("Field");
                }
                this.field = value;
            }
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Copies by value through the validating constructor; the copy shares the original's
            // string instances, which cannot change.
            return new Parameter(this.parameterDbId, this.functionId, this.name, this.table, this.field);
        }

        #endregion
    }
}
