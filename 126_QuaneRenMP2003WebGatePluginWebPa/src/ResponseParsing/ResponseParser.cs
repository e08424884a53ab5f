using System;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ResponseParsing {
	/// <summary>
	/// Разбирает DataSet результата модуля: код результата (таблица ResultCodeSection) и
	/// таблица результата (ResultTable); DataSet из ModuleExecutorBase.PrepareResultCode /
	/// PrepareTable - код в колонке Result или таблица с кодом 0.
	/// </summary>
	public sealed class ResponseParser {
		private int resultCode;
		private DataTable resultTable;

		private ResponseParser() {
		}

		public static ResponseParser CreateDataSetResponseParser(DataSet resultDataSet) {
			if(resultDataSet == null) {
				throw new ArgumentNullException("resultDataSet");
			}
			ResponseParser parser = new ResponseParser();
			DataTable codeTable = resultDataSet.Tables[ResponseConstants.resultCodeSectionName];
			if(codeTable != null) {
				parser.resultCode = Convert.ToInt32(codeTable.Rows[0][ResponseConstants.resultCodeNodeName]);
				parser.resultTable = resultDataSet.Tables[ResponseConstants.resultTableName];
			}
			else if(resultDataSet.Tables.Count > 0) {
				DataTable table = resultDataSet.Tables[0];
				if(resultDataSet.DataSetName == resultCodeDataSetName && table.Columns.Contains(resultCodeColumnName)) {
					parser.resultCode = Convert.ToInt32(table.Rows[0][resultCodeColumnName]);
				}
				else {
					parser.resultTable = table;
				}
			}
			return parser;
		}

		public int ResultCode {
			get { return resultCode; }
		}

		public bool HasResultTable {
			get { return resultTable != null; }
		}

		public DataTable ResultTable {
			get { return resultTable; }
		}

		// имена из ModuleExecutorBase
		private static readonly string resultCodeDataSetName = @"ResultCoreDataSet";
		private static readonly string resultCodeColumnName = @"Result";
	}
}
