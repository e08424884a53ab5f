using System;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities
{
    /// <summary>
    /// Class describes a query result.
    /// </summary>
    public class QueryResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QueryResult"/> class.
        /// </summary>
        /// <param name="queryName">Name of the query.</param>
        public QueryResult(string queryName)
        {
            // A name is required, so a result always knows which query it belongs to.
            if (String.IsNullOrEmpty(queryName))
            {
                throw new ArgumentException("Query name isnt specified", "queryName");
            }

            this.queryName = queryName;
        }

        /// <summary>
        /// The result code of a successful query.
        /// </summary>
        public const int Success = 0;

        private readonly string queryName = string.Empty;
        private int resultCode;
        private string message = string.Empty;

        /// <summary>
        /// Gets the name of the query.
        /// </summary>
        public string QueryName
        {
            get { return queryName; }
        }

        /// <summary>
        /// Gets or sets the result code.
        /// </summary>
        /// <value>The code.</value>
        public int ResultCode
        {
            get
            {
                return resultCode;
            }
            set
            {
                resultCode = value;
            }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="QueryResult"/> is successful.
        /// </summary>
        public bool IsSuccessful
        {
            // Only code 0 counts as success. Code 13 is the code that asks for sign-in again.
            get
            {
                return resultCode == 0;
            }
        }
    }
}
