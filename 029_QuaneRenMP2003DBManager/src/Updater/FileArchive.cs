/*
 * Writes DataTable rows to tab-separated text files on disk, one file per table and partition,
 * inside a folder named after the archive name and the log date. Init, or the three-argument
 * constructor, must supply the path, name and date before Open is called. Open closes any previous
 * writer, builds the file path, creates the folder and opens the file for append in code page
 * 1251, writing a header of column names only when the file is new. Write then appends rows, and
 * Close releases the writer.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Windows.Forms;

using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DBManager.Updater
{
	/// <summary>
	/// Реализация дисковой архивации
	/// </summary>
	public class FileArchive : IArchive
	{
		private const string Delimiter="\t";

		private string arcPath="";
		private string arcName="";
		
		private DateTime logDate=DateTime.Now;
		private string arcFile="";
		private StreamWriter fileStream=null;

		#region constructors

		public FileArchive()
		{
		}

		public FileArchive(string path, string arcName, DateTime logDate)
		{
			Init(path, arcName, logDate);
		}
		#endregion
		
		#region public methods
		public void Init(string path, string name, DateTime date)
		{
			if(path.Length==0 || name.Length==0)
				throw new ArgumentException(CultureStrings.ArcParametersInvalid);
			this.arcPath=path;
			this.arcName=name;
			this.logDate=date;
		}

		public string ArcPath
		{
			get
			{
				return arcPath;
			}
		}

		public string ArcName
		{
			get
			{
				return this.arcName;
			}
		}

		public string StorageName
		{
			get
			{
				return arcFile;
			}
		}

		public long StorageSize
		{
			get
			{
				// The size is read from disk on each call; before Open, arcFile is empty and
				// FileInfo throws ArgumentException.
				FileInfo fileInfo=new FileInfo(arcFile);
				return Convert.ToInt64(fileInfo.Length);
			}
		}

		public DateTime LogDate
		{
			get
			{
				return logDate;
			}
		}
		
		public void Open(DataTable tableSchema, int partitionNum)
		{
			bool newFile=true;
			Close();
		
			if(arcPath.Length==0 || arcName.Length==0)
				throw new ArgumentException(CultureStrings.ArcServiceNotInitialized);

			// This changes the arcPath field itself, so ArcPath returns the path with the trailing
			// separator afterwards.
			if(arcPath[arcPath.Length-1]!=Path.DirectorySeparatorChar)
				arcPath=arcPath+Path.DirectorySeparatorChar;

			// The date is appended straight after the name as year_month_day__hour_minute_second.
			// The file inside is "Table_007.txt" for partition 7 and "Table_1234.txt" for
			// partition 1234.
			string curPath=arcPath + this.arcName + logDate.ToString("yyyy_MM_dd__HH_mm_ss");

			arcFile=string.Format("{0}{1}{2}_{3:000}.txt", curPath, 
				Path.DirectorySeparatorChar, tableSchema.TableName, partitionNum);
			
			CreateDirIfNeed(curPath);
			
			// Существует ли уже такой файл
			if(File.Exists(arcFile))
				newFile=false;

			// полезно бы в try блок, но файл с таким именем должен создаваться только однажды
			fileStream=new StreamWriter(File.Open(arcFile ,FileMode.Append,
										FileAccess.Write, FileShare.Read), 
										Encoding.GetEncoding(1251));
			
			if(newFile)
				MakeCaption(tableSchema);
		}

		public void Close()
		{
			if(fileStream!=null)
				fileStream.Close();

		}

		public void Write(DataTable table)
		{
			for(int i=0; i<table.Rows.Count; i++)
			{
				DataRow curRow=table.Rows[i];
				string line="";
				// кроссплатформенный способ перевода строки
				fileStream.Write(Environment.NewLine);
				for(int j=0; j<table.Columns.Count; j++)
				{
					// функция преобразования к строке
					// может быть встроенная Convert.ToString() нормально справляется
					// кроме типа DBNull или для переопределения int, float разделителя и количества знаков после запятой
					line+=Convert.ToString(curRow[j]).Replace("\t", " ").Replace("\r", " ").Replace("\n", " ");
					if(j<table.Columns.Count-1)
						line+=Delimiter;
				}
				fileStream.Write(line);
			}

			fileStream.Flush();
		}

		#endregion

		#region private 
		private void CreateDirIfNeed(string path)
		{
			if(Directory.Exists(path))
				return;
			Directory.CreateDirectory(path);
		}
		
		private void MakeCaption(DataTable tableSchema)
		{
			string str="";
			for(int i=0; i<tableSchema.Columns.Count; i++)
			{
				str+=tableSchema.Columns[i].ColumnName;
				if(i<tableSchema.Columns.Count-1)
					str+=Delimiter;
			}
			fileStream.Write(str);
			fileStream.Flush();
		}

		#endregion
	}
}
