namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain
{
    /// <summary>
    /// Информация об отчете FastReport.
    /// </summary>
    public class FastReportInfo
    {
        /// <summary>
        /// Both values are set only in the constructor.
        /// </summary>
        private string name;
        private string fileName;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="name">Название отчета.</param>
        /// <param name="fileName">Имя файла отчета.</param>
        public FastReportInfo(string name, string fileName)
        {
            this.name = name;
            this.fileName = fileName;
        }

        /// <summary>
        /// Название отчета.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Имя файла отчета.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
        }
    }
}
