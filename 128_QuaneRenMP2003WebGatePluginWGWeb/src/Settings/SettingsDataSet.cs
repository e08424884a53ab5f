using System;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings
{
	/// <summary>
	/// Типизированный DataSet настроек плагина (хранится в WGPLUGINSETTINGS): таблица PLUGINPARAM
	/// с ключом и значением параметра.
	/// </summary>
	[Serializable]
	public class SettingsDataSet : DataSet
	{
		private PLUGINPARAMDataTable tablePLUGINPARAM;

		public SettingsDataSet()
		{
			DataSetName = "SettingsDataSet";
			tablePLUGINPARAM = new PLUGINPARAMDataTable();
			Tables.Add(tablePLUGINPARAM);
		}

		public PLUGINPARAMDataTable PLUGINPARAM
		{
			get { return tablePLUGINPARAM; }
		}

		public class PLUGINPARAMDataTable : DataTable
		{
			public PLUGINPARAMDataTable() : base(PluginParamTable.TableName)
			{
				DataColumn key = Columns.Add(PluginParamTable.PluginParamKey, typeof(int));
				Columns.Add(PluginParamTable.PluginParamValue, typeof(object));
				PrimaryKey = new DataColumn[] { key };
			}

			public PLUGINPARAMRow NewPLUGINPARAMRow()
			{
				return (PLUGINPARAMRow)NewRow();
			}

			public void AddPLUGINPARAMRow(PLUGINPARAMRow row)
			{
				Rows.Add(row);
			}

			protected override Type GetRowType()
			{
				return typeof(PLUGINPARAMRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new PLUGINPARAMRow(builder);
			}
		}

		public class PLUGINPARAMRow : DataRow
		{
			internal PLUGINPARAMRow(DataRowBuilder builder) : base(builder)
			{
			}

			public int PLUGINPARAMKEY
			{
				get { return (int)this[PluginParamTable.PluginParamKey]; }
				set { this[PluginParamTable.PluginParamKey] = value; }
			}

			public object PLUGINPARAMVALUE
			{
				get { return this[PluginParamTable.PluginParamValue]; }
				set { this[PluginParamTable.PluginParamValue] = value ?? DBNull.Value; }
			}
		}
	}
}
