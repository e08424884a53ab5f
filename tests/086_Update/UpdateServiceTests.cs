using System;
using System.Collections;
using FirebirdSql.Data.FirebirdClient;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Update;
using QuaneRen.Tests.Firebird;
using Xunit;

namespace QuaneRen.Tests.Update
{
	public class UpdateServiceTests
	{
		[Fact]
		public void SAManagerUpgradeTo46MovesBit64OfTheRightsAndKeepsTheRightsOfARowWithoutIt()
		{
			string path = FirebirdTestDb.Create("update086");
			Hashtable dbParams = FirebirdTestDb.Params(path);
			string connection = string.Format("DataSource={0};Database={1};User=SYSDBA;Password={2};Charset=UTF8",
				FirebirdTestDb.Server, path, FirebirdTestDb.Password);
			MPBaseMediator db = new MPBaseMediator();
			try
			{
				// user 1: RetailEdit (1014) 64|2 and AgreementConfirm (1015) 64|4; user 2: RetailEdit 2|4 without bit 64
				Query(connection, "CREATE TABLE SAUSERPVG (SAUSERPROFILEID INTEGER NOT NULL, SAUSERPVGKEY INTEGER NOT NULL, SAUSERPVGVALUE INTEGER, DELFLAG SMALLINT, PRIMARY KEY (SAUSERPROFILEID, SAUSERPVGKEY))");
				Query(connection, "INSERT INTO SAUSERPVG VALUES (1, 1014, 66, 0)");
				Query(connection, "INSERT INTO SAUSERPVG VALUES (1, 1015, 68, 0)");
				Query(connection, "INSERT INTO SAUSERPVG VALUES (2, 1014, 6, 0)");
				db.Open(dbParams);
				new UpdateService().Run(db, SystemType.SAManager, 4, 6);
				db.Close();
				Assert.Equal("1 1014 10;1 1015 5;2 1014 6;", Query(connection,
					"SELECT SAUSERPROFILEID || ' ' || SAUSERPVGKEY || ' ' || SAUSERPVGVALUE FROM SAUSERPVG ORDER BY 1"));
			}
			finally
			{
				new MPBaseMediator().DeleteDatabase(dbParams);
			}
		}

		private static string Query(string connection, string sql)
		{
			string result = "";
			using (FbConnection con = new FbConnection(connection))
			{
				con.Open();
				using (FbCommand cmd = new FbCommand(sql, con))
				using (FbDataReader reader = cmd.ExecuteReader())
					while (reader.Read())
						result += reader.GetString(0) + ";";
			}
			return result;
		}
	}
}
