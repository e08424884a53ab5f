using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport.Entities
{
    /// <summary>
    /// Параметр отчёта.
    /// </summary>
    public class ReportParam
    {
        private Guid paramID; // ID параметра.
        private Guid reportID; // ID отчёта.
        private string name = string.Empty; // Наименование параметра.
        private string description = string.Empty; // Подсказка параметра.
        private string paramValue = string.Empty; // Значение параметра.

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="reportID">ID отчёта.</param>
        public ReportParam(Guid reportID)
        {
            // The owning report ID is fixed at construction and has no setter, so a parameter
            // cannot be moved to another report afterwards.
            this.reportID = reportID;
            // Each new parameter gets a fresh random ID, so two parameters built for the same
            // report never share a ParamID, and a reloaded record cannot keep its stored ID.
            paramID = Guid.NewGuid();
        }

        /// <summary>
        /// ID.
        /// </summary>
        public Guid ParamID
        {
            get
            {
                return paramID;
            }
        }

        /// <summary>
        /// ID отчёта.
        /// </summary>
        public Guid ReportID
        {
            get
            {
                return reportID;
            }
        }

        /// <summary>
        /// Наименование.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            // No check here: null is accepted and replaces the empty-string default.
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Подсказка.
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// Значение.
        /// </summary>
        public string Value
        {
            get
            {
                return paramValue;
            }
            // Null is stored as given, so callers reading Value cannot rely on the empty-string
            // default once it has been assigned.
            set
            {
                paramValue = value;
            }
        }

    }
}
