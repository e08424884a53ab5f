using System;
using System.Collections;
using System.IO;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.Tests.Documents
{
	/// <summary>
	/// The DocManager's local database as its settings name it: a SQL CE file made from
	/// db/doclibs-local.sql and the program's settings tables, with two users (passwords "111"
	/// and "222"). Call Prepare in a fresh start.
	/// </summary>
	internal static class LocalDatabase
	{
		public static string SchemaPath()
		{
			for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
			{
				string path = Path.Combine(dir.FullName, Path.Combine("db", "doclibs-local.sql"));
				if (File.Exists(path))
					return path;
			}
			throw new FileNotFoundException("db/doclibs-local.sql");
		}

		public static void Prepare(string schemaPath)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			FileSettings.Init(Path.Combine(dir, "DocMobile.xml"));
			FileSettings.SetParameter(DBConst.dbType, "SQLCE2005");
			FileSettings.SetParameter(DBConst.dbName, Path.Combine(dir, "local.sdf"));
			foreach (string key in new string[] { DBConst.srvLocation, DBConst.login, DBConst.psw })
				FileSettings.SetParameter(key, "");

			Hashtable param = new Hashtable();
			param[DBConst.dbType] = "SQLCE2005";
			param[DBConst.dbName] = Path.Combine(dir, "local.sdf");
			MPBaseMediator db = new MPBaseMediator();
			db.CreateDatabase(param);
			db.Open(param, false, false);
			try
			{
				foreach (string line in File.ReadAllLines(schemaPath))
					if (line.StartsWith("create "))
						db.ExecuteNonQuery(line.TrimEnd(';'));
				db.ExecuteNonQuery("create table MDSCFG (CFGKEY int not null primary key, CFGVALUE nvarchar(255))");
				db.ExecuteNonQuery("create table MDSDOCMANAGERCFG (CFGKEY int not null primary key, CFGVALUE nvarchar(255))");
				db.ExecuteNonQuery("insert into SAUSERPROFILE (SAUSERPROFILEID, SAUSERPROFILENAME, DELFLAG, UPDATENUM) values (1, 'Storekeeper', 0, 0)");
				db.ExecuteNonQuery("insert into SAUSER (SAUSERID, SAUSERPROFILEID, SAUSERPASSWORD, SAUSERNAME, SAUSERDISABLED, USERSAREACONTROL, DELFLAG, UPDATENUM) values (1, 1, '111', 'Ivanov', 0, 0, 0, 0)");
				db.ExecuteNonQuery("insert into SAUSER (SAUSERID, SAUSERPROFILEID, SAUSERPASSWORD, SAUSERNAME, SAUSERDISABLED, USERSAREACONTROL, DELFLAG, UPDATENUM) values (2, 1, '222', 'Petrov', 0, 0, 0, 0)");
			}
			finally
			{
				db.Close();
			}
		}
	}
}
