using System;
using QuaneRen.MP2003.Globals;
using Xunit;

namespace QuaneRen.Tests.MP2003Globals
{
	public class EnumNamesTests
	{
		/// <summary>
		/// dbType, MPDBINFO's system type and the role are stored as names and read back with
		/// Enum.Parse ignoring case (MPBaseMediator, DBUpdater): a name that differs from another
		/// only in case must stand for the same value.
		/// </summary>
		[Theory]
		[InlineData(typeof(DBType))]
		[InlineData(typeof(SystemType))]
		[InlineData(typeof(RoleType))]
		public void EveryStoredNameReadsBackAsItsOwnValue(Type enumType)
		{
			foreach (string name in Enum.GetNames(enumType))
			{
				object value = Enum.Parse(enumType, name);
				Assert.Equal(value, Enum.Parse(enumType, name.ToLowerInvariant(), true));
				Assert.Equal(value, Enum.Parse(enumType, value.ToString(), true));
			}
		}

		/// <summary>
		/// A settings file written by one program names the engine its own way; the provider that
		/// DatabaseFactory picks reports the engine under its own name.
		/// </summary>
		[Theory]
		[InlineData("FB", DBType.dbFirebird)]
		[InlineData("FB25SSLoc", DBType.dbFirebird)]
		[InlineData("Firebird", DBType.dbFirebird)]
		[InlineData("MSSQL", DBType.dbMSSqlServer2000)]
		[InlineData("SQLServer", DBType.dbMSSqlServer2000)]
		[InlineData("SqlCE", DBType.dbMSSqlCE2005)]
		[InlineData("Oracle", DBType.dbOracle)]
		public void EngineNamesOfTheProgramsMeetTheProvidersEngine(string stored, DBType engine)
		{
			Assert.Equal(engine, (DBType)Enum.Parse(typeof(DBType), stored, true));
		}
	}
}
