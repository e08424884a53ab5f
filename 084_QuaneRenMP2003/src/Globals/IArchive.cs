using System;
using System.Data;

namespace QuaneRen.MP2003.Globals
{
    public interface IArchive
    {
        void Init(string path, string arcName, DateTime logDate);
        /// <summary>
        /// Takes the table schema and a partition number apart from the data tables passed to
        /// Write.
        /// </summary>
        void Open(DataTable tableSchema, int partitionNum);
        void Close();

        void Write(DataTable table);

        string ArcPath { get; }
        string ArcName { get; }

        string StorageName { get; }
        long StorageSize { get; }
        DateTime LogDate { get; }
    }
}
