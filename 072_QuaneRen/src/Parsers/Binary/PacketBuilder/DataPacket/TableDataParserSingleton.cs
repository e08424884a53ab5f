/*
 * Keeps one TableDataParser, built by the static constructor with DataCommonPackParser.Size and
 * shared through the static Instance property; creating an instance of this class adds nothing.
 */
using QuaneRen.Parsers.Binary.FieldTypes.BaseTypes;
using QuaneRen.Parsers.Binary.PacketBuilder.TableData;
using QuaneRen.Parsers.Binary.PacketBuilder.CommonDataPacket;

namespace QuaneRen.Parsers.Binary.PacketBuilder.DataPacket {
	internal class TableDataParserSingleton {
		private static readonly TableDataParser parser;

		static TableDataParserSingleton() {
			parser = new TableDataParser(DataCommonPackParser.Size);
		}

		public TableDataParserSingleton() {
		}

		public static TableDataParser Instance {
			get { return parser; }
		}
	}
}
