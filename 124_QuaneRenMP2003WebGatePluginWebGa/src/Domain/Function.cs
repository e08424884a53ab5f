/*
 * Models a stored SQL query that belongs to a group, with its name, query text, query kind, a
 * shared-connection flag and a list of Parameter objects. The constructor and setters enforce null
 * and length limits. The class changes its parameter list through AddParameter, SetParam and
 * DeleteParam, while Parameters hands out only a read-only view. Clone builds a copy whose
 * parameters are cloned one by one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateSqlCore.Domain
{
    public class Function : ICloneable
    {

        #region fields

        /// <summary>
        /// Starts at DomainConstants.DefaultDbId, but the constructor always overwrites it, and
        /// DbId has no setter.
        /// </summary>
        private int dbId = DomainConstants.DefaultDbId;
        private int groupId= DomainConstants.DefaultDbId;
        private string name;
        private string queryText;
        private SQLQueryType queryType;
        private bool useSharedConnection;
        /// <summary>
        /// Holds the exact list passed to the constructor, not a copy, so whoever built that list
        /// still shares it.
        /// </summary>
        private List<Parameter> parameters;

        #endregion

        #region c-tors

        private Function(){}

        public Function(int eDbId, int eGroupId,
            string eName, string eQueryText, SQLQueryType eQueryType, bool eUseSharedConnection,
            List<Parameter> eParameters)
        {
            this.dbId = eDbId;
            this.groupId = eGroupId;
            // Assigned through the properties so the Name and QueryText checks apply. The
            // parameters null test comes after them, so a bad name is reported first.
            this.Name = eName;
            this.QueryText = eQueryText;
            this.queryType = eQueryType;
            this.useSharedConnection = eUseSharedConnection;
            if (eParameters == null)
            {
                throw new ArgumentException("eParameters");
            }
            this.parameters = eParameters;
        }

        #endregion

        #region props

        public int DbId
        {
            get
            {
                return this.dbId;
            }
        }

        public int GroupId
        {
            get
            {
                return this.groupId;
            }
            set
            {
                this.groupId = value;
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
                // Names of 1 to 50 characters pass; a 51-character name throws ArgumentException.
                if (value.Length > 50)
                {
                    throw new ArgumentException("Name");
                }
                this.name = value;
            }
        }

        public string QueryText
        {
            get
            {
                return this.queryText;
            }
            set
            {
                // Unlike Name, an empty query text is allowed; only null and lengths over 1024 are
                // rejected.
                if (value == null)
                {
                    throw new ArgumentException("QueryText");
                }
                if (value.Length > 1024)
                {
                    throw new ArgumentException("QueryText");
                }
                this.queryText = value;
            }
        }

        public SQLQueryType QueryType
        {
            get
            {
                return this.queryType;
            }
            set
            {
                this.queryType = value;
            }
        }

        public bool UseSharedConnection
        {
            get
            {
                return this.useSharedConnection;
            }
            set
            {
                useSharedConnection = value;
            }
        }

        public IList<Parameter> Parameters
        {
            get
            {
                // AsReadOnly wraps the live list, so callers see later changes but cannot add or
                // remove through the view.
                return this.parameters.AsReadOnly();
            }
        }
        #endregion

        #region public methods

        public void AddParameter(Parameter parameter)
        {
            // The parameter must already carry this function's id; for example, a Parameter with
            // FunctionId 7 can only join the function whose DbId is 7. Duplicate names are
            // rejected next.
            if (parameter.FunctionId != this.dbId)
            {
                throw new ArgumentException("AddParameter");
            }
            if (this.IsParameterNameExist(parameter.Name))
            {
                throw new ArgumentException("AddParameter");
            }
            this.parameters.Add(parameter);
        }

        public void SetParam(Parameter parameter)
        {
            // Matches by ParameterDbId, not by reference or name. The new object takes the old
            // one's index, so list order is kept.
            Parameter param = this.GetParamByDbId(parameter.ParameterDbId);
            if (param == null)
            {
                throw new ArgumentException("SetParam");
            }
            int index = this.parameters.IndexOf(param);
            this.parameters[index] = parameter;
        }

        public void DeleteParam(Parameter parameter)
        {
            // Removes the stored object found by id, which may be a different instance from the
            // argument.
            Parameter param = this.GetParamByDbId(parameter.ParameterDbId);
            if (param == null)
            {
                throw new ArgumentException("DeleteParam");
            }
            this.parameters.Remove(param);
        }

        public bool IsParameterNameExist(String parameterName)
        {
            // Linear scan using ordinal, case-sensitive string equality, so "Id" and "id" count as
            // different names.
            for (int i = 0; i < this.parameters.Count; i++)
            {
                if (parameterName == this.parameters[i].Name)
                {
                    return true;
                }
            }

            return false;
        }

        public Parameter GetParamByDbId(int dbId)
        {
            // Returns the first match in list order, or null, which SetParam and DeleteParam turn
            // into an ArgumentException.
            for (int i = 0; i < this.parameters.Count; i++)
            {
                if (dbId == this.parameters[i].ParameterDbId)
                {
                    return this.parameters[i];
                }
            }
            return null;
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // Each Parameter is cloned into a new list, so the copy does not share parameter
            // objects with the original. The constructor re-runs the name and query checks on the
            // copied values.
            List<Parameter> paramsList = new List<Parameter>();
            for (int i = 0; i < this.parameters.Count; i++)
            {
                paramsList.Add((Parameter)this.parameters[i].Clone());
            }
            return new Function(this.dbId, this.groupId, 
                this.name, this.queryText, this.queryType, this.useSharedConnection, paramsList);
        }

        #endregion
    }
}
