/*
 * Converts a DataTable to and from a data packet. The packet holds a common data header, then a
 * table data header with the name, encoding, record count and one property entry per column, then
 * the records. Column position ties every step together: CreatePacketFieldPropertyList,
 * CreateRecord and the record loop index columns by position, and GetTable rebuilds columns and
 * cells in that same order. String columns must declare MaxLength because it sets their slot size,
 * while byte[] columns get size 0 and an empty value in the record.
 */
using System;
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.FieldTypes.DataPacketTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;

using System.Data;
using System.Collections;

namespace QuaneRen.Parsers.Binary.PacketBuilder.TableData
{

	public class TableParser
	{
		#region Members

		PacketEncoding packetEncoding;
		/// <summary>
		/// Built with DataCommonPackParser.Size, the same value GetTable uses, so reading and
		/// writing agree on where table data begins after the common header.
		/// </summary>
		TableDataParser tableDataParser = new TableDataParser(DataCommonPackParser.Size);
		#endregion

		#region Constructor
		public TableParser(PacketEncoding packetEncoding)
		{
			this.packetEncoding = packetEncoding;
		}

		public PacketEncoding PacketEncoding
		{
			get{return packetEncoding;}
		}
		#endregion

		#region Static Methods

		public static DataTable GetTable(byte[] packet)
		{
			TableDataParser tableDataParser = new TableDataParser(DataCommonPackParser.Size);

			// Records are decoded with the encoding stored in the packet, not with any instance
			// setting.
			int encoding = tableDataParser.GetEncodingType(packet).Value;
			PacketFieldProp[] packetPropList = tableDataParser.GetFieldPropList(packet);
			string tableName = tableDataParser.GetTableName(packet).Value.Trim();
			
			DataTable dataTable = new DataTable(tableName);
			
			for (int i=0; i<packetPropList.Length; i++)
			{
				// Each column's name and type come from the property entry at index i, so column i
				// lines up with field i of every record below.
				PacketFieldProp fieldProp = tableDataParser.GetFieldProp(packet, i);
				DataColumn dataColumn = new DataColumn(fieldProp.FieldName.Value,
				TypeManager.ToFieldType(fieldProp.FieldType.Value));

				dataTable.Columns.Add(dataColumn);
			}
			//construct data in table			
			int recordCount = tableDataParser.GetRecNumber(packet).Value;
			for (int recN=0; recN<recordCount; recN++)
			{
				DataRow row = dataTable.NewRow();
				Field[] fieldList = tableDataParser.GetRecord(packet, recN, encoding, packetPropList);

				for (int f=0; f<packetPropList.Length; f++)
				{
					// A null ObjectValue, which nullable fields return when their flag is set, is
					// stored as DBNull.Value, the DataTable form of a missing value.
					if (fieldList[f].ObjectValue == null)
					{row[f] = System.DBNull.Value;}
					else
					{
						row[f] = fieldList[f].ObjectValue;
					}
				}

				dataTable.Rows.Add(row);
			}

			return dataTable;
		}

		#endregion

		#region Public Methods
		public byte[] CreatePacket(
			OperationType operType,
			DataType dataType,	
			PacketCurNumber packetCurNumber,
			PacketIsEof packetIsEof,			
			DataTable table)
		{
			// Sends every row, with startIndex 0 and count equal to the row count.
			byte[] packet = CreatePacket(operType, dataType, packetCurNumber, packetIsEof,
				table, 0, table.Rows.Count);
			return packet;
		}

		public byte[] CreatePacket(
			OperationType operType,
			DataType dataType,
			PacketCurNumber packetCurNumber,
			PacketIsEof packetIsEof,
			DataTable table,
			int startIndex,
			int count)
		{
            //create packet Field Prop from Data Table Schema
            PacketFieldProp[] propList = CreatePacketFieldPropertyList(table, packetEncoding.Value);
            // This also runs CheckSchema, so a string column without MaxLength throws
            // ArgumentException before any buffer is allocated.
            int recordSize = RecordSize(table, packetEncoding.Value);
            
            //size
			int[] fieldSizeList = tableDataParser.FieldSizeList(propList, packetEncoding.Value);
            byte[] packet = new byte[tableDataParser.Size(count, packetEncoding.Value, propList)];
            DataCommonPackParser.Fill(packet,
                operType, dataType, packetCurNumber, packetIsEof);
			// The header records count, the number of records held in this packet.
			tableDataParser.SetTableDataHeader(packet, 
                new PacketTableName(table.TableName),
                packetEncoding, 
                new PacketRecNumber(count), 
                propList);
			//records
			for (int recordN=startIndex; recordN<startIndex+count; recordN++)
			{
				// With startIndex 10 and count 5, rows 10 to 14 are read. A range that runs past
				// the last row makes Rows[recordN] throw IndexOutOfRangeException.
				DataRow row = table.Rows[recordN];
				Field[] record = CreateRecord(row, propList);
				// Records are placed by their position relative to startIndex, so they fit the buffer
				// sized for count records.
				tableDataParser.SetRecord(packet, record, recordN - startIndex, packetEncoding.Value, fieldSizeList, recordSize);
			}

			return packet;
		}

		public int GetRecordSize(DataTable tableSchema)
		{
			return RecordSize(tableSchema, packetEncoding.Value);
		}

		public int GetNumRecords(
			int packetMaxSize,
			DataTable tableSchema)
		{
			if (tableSchema.Columns.Count == 0)
			{
				return 0;
			}
			int packetSize = tableDataParser.TableDataHeaderSize(
				tableSchema.Columns.Count);
			if (packetMaxSize < packetSize)
			{
				return 0;
			}
			int recordSize = GetRecordSize(tableSchema);
			// Integer division rounds down: with a limit of 1000, a header of 200 and records of
			// 48 bytes, 800 / 48 gives 16.
			int recordCount = (packetMaxSize-packetSize)/recordSize;
			return recordCount;
		}

		#endregion

		#region Protected Methods

		protected static bool ContainsBlob(DataTable tableSchema)
		{
			foreach(DataColumn dataColumn in tableSchema.Columns)
			{
				if (dataColumn.DataType == typeof(byte[]))
					 return true;
			}
			return false;
		}

		protected static bool IsBlob(DataColumn col)
		{
			if (col.DataType == typeof(byte[])) 
				 return true;
			return false;
		}

		protected static DataColumn[] GetBlobColumns(DataTable table)
		{
			ArrayList list = new ArrayList();
			foreach(DataColumn dataColumn in table.Columns)
			{
				if (IsBlob(dataColumn))
				{
					list.Add(dataColumn);
				}
			}
			return (DataColumn[])list.ToArray(typeof(DataColumn));
		}

		/// <summary>
		/// Maps each byte[] column to the longest non-null value it holds across all rows; for
		/// example, lengths 3, DBNull and 10 give 10. A column whose cells are all null maps to 0.
		/// The table has no entries when there are no blob columns or no rows.
		/// </summary>
		protected static Hashtable FillBlobInfo(DataTable table)
		{
			Hashtable ht = new Hashtable();

			if (!ContainsBlob(table))
					return ht;
			
			DataColumn[] colList = GetBlobColumns(table);
			
			foreach(DataRow row in table.Rows)
			{
				foreach(DataColumn dataColumn in colList)
				{
					if (!ht.ContainsKey(dataColumn))
						ht[dataColumn] = 0;
					if (!(row[dataColumn] is System.DBNull) &&  row[dataColumn] != null)
					{
						byte[] v = (byte[])row[dataColumn];
						int fieldSize = System.Convert.ToInt32(ht[dataColumn]);
						if (fieldSize < v.Length)
							ht[dataColumn] = v.Length;
					}
				}
			}
			return ht;
		}

		/// <summary>
		/// Убеждается в том, что DataTable имеет соотвествующий алгоритму вид
		/// </summary>
		/// <param name="table"></param>
		protected static void CheckSchema(DataTable table)
		{
			//Для всех типов, кроме string длинна значения не отводится
			//В случае string MaxLength -1 - исключение
			foreach(DataColumn col in table.Columns)
			{
				// Only string columns need MaxLength. DataColumn uses -1 when no limit is set,
				// which is exactly the value this rejects.
				if (col.DataType == typeof(string))
				{
					if (col.MaxLength<0)
					{
						string message = String.Format(CultureStrings.MaxLengthNegative, col.ColumnName, table.TableName); 
						throw new ArgumentException(message);
					}
				}
			}
		}

		protected static int RecordSize(DataTable tableSchema, int encoding)
		{
			//check schema
			CheckSchema(tableSchema);
			//calculate record size
			int size = 0;

			foreach (DataColumn col in tableSchema.Columns)
			{
				// AllowDBNull picks the nullable kind, so the same column type can take a
				// different size, as with the extra null flag byte of FieldU64Null.
				FieldTypeEnum ftype = TypeManager.ToFieldTypeEnum(col.DataType, col.AllowDBNull);
				if (col.DataType == typeof(string))
				{
					// String columns pass MaxLength and the packet encoding to TypeManager, which
					// derives the slot size from both.
					size += TypeManager.GetByteSize(ftype, col.MaxLength, encoding);
				}
				else
				{	//Массивы как правило стоят в конце поэтому
					//длину их значений ставим в последьнюю очередь
					size += TypeManager.GetByteSize(ftype, 0, encoding);					
				}				
			}
			return size;
		}

		protected static PacketFieldProp[] CreatePacketFieldPropertyList(
									DataTable tableSchema, int encoding)
		{
			//check schema
			CheckSchema(tableSchema);
			ArrayList list = new ArrayList();

			foreach (DataColumn col in tableSchema.Columns)
			{
                int fieldSize=0;
				FieldTypeEnum ftype = TypeManager.ToFieldTypeEnum(col.DataType, col.AllowDBNull);

				// The property's size is MaxLength for strings, 0 for byte[] columns and the fixed
				// byte size for every other type.
				if (col.DataType == typeof(string))
				{
					if (col.MaxLength<0)
					{
						string message = String.Format(CultureStrings.MaxLengthNegative, tableSchema.TableName); 
						throw new ArgumentException(message);
					}
					fieldSize = col.MaxLength;
				}
				else if (IsBlob(col))
				{
					fieldSize = 0;
				}
				else
				{
					fieldSize = TypeManager.GetByteSize(ftype, 0, encoding);					
				}
				// Entries follow column order, which CreateRecord and GetTable rely on to match
				// field i with column i.
				PacketFieldProp packetField = new PacketFieldProp(col.ColumnName, ftype,
                    fieldSize);
				list.Add(packetField);
			}
			return (PacketFieldProp[])list.ToArray(typeof(PacketFieldProp));
		}

		protected static Field[] CreateRecord(DataRow row, PacketFieldProp[] packetPropList)
		{
			Field[] record = new Field[row.Table.Columns.Count];
			for (int i=0; i<row.Table.Columns.Count; i++)
			{
				// Blob cells are replaced by an empty byte array, so the row's own bytes are not
				// put into this record.
				if (IsBlob(row.Table.Columns[i]))
				{
					//BLOB will be place after all packet data
					record[i] = TypeManager.CreateField(packetPropList[i].FieldType.Value, packetPropList[i].FieldSize.Value, 
						new byte[0]);
				}
				else
				{
					// The field type and size come from the property entry at the same index, so
					// packetPropList must come from this row's table.
					record[i] = TypeManager.CreateField(packetPropList[i].FieldType.Value, packetPropList[i].FieldSize.Value, 
						row[i]);					
				}
			}
			return record;
		}

		#endregion
	}
}
